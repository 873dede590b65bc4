using System;

namespace TesterInterfaceBase
{
    public static class MeasUnitConverter
    {
        /// <summary>
        /// 1 metre = 3.28084 feet. The float cast means the double overloads also use float
        /// precision for this factor.
        /// </summary>
        public static float  M2F { get { return (float)3.28084; } }
 
        /// <summary>
        /// Convert floating-point meters to feet.
        /// </summary>   
        public static float ToFeet(float meters)
        {
            if (float.IsNaN(meters))
                return float.NaN;
            // For example, 100 m gives about 328.084 ft.
            return meters * M2F;
        }

        /// <summary>
        /// Convert floating-point meters to feet.
        /// </summary>   
        public static double ToFeet(double meters)
        {
            if (double.IsNaN(meters))
                return double.NaN;
            return meters * M2F;
        }
        /// <summary>
        /// Convert floating-point feet to meters.
        /// </summary>
        public static float ToMeters(float feet)
        {
            if (float.IsNaN(feet))
                return float.NaN;
            // For example, 328.084 ft gives about 100 m.
            return feet / M2F;
        }

        /// <summary>
        /// Convert floating-point feet to meters.
        /// </summary>
        public static double ToMeters(double feet)
        {
            if (double.IsNaN(feet))
                return double.NaN;
            return feet / M2F;
        }

        /// <summary>
        /// convert from meters to feet
        /// </summary>
        /// <param name="lengthParam"></param>
        /// <returns></returns>
        public static MeasParam ToFeet(MeasParam lengthParam)
        {
            // This test also rejects null, so a null argument returns null.
            if (lengthParam is MeasParam)
            {
                if (lengthParam.Units == MeasUnits.Feet)
                    return (MeasParam)lengthParam.Clone();
                if (lengthParam.Units == MeasUnits.Meters || lengthParam.Units == MeasUnits.NotSet)
                {
                    MeasParam retVal = new MeasParam(lengthParam.Id);
                    retVal.Units = MeasUnits.Feet;
                    retVal.Qualify = lengthParam.Qualify;
                    // One fewer decimal place in feet, never below 0. For example, precision 2 in
                    // metres becomes 1 in feet.
                    if (lengthParam.Precision > 0)
                        retVal.Precision = lengthParam.Precision - 1; // if units are more accurate, precision gets less
                    else
                        retVal.Precision = 0;

                    // check validity of the measured value
                    if (lengthParam.IsValid)
                        retVal.Value = lengthParam.Value * M2F;

                    return retVal;
                }
            }
            // Reached for null or for units other than Feet, Meters and NotSet.
            return null;
        }
        /// <summary>
        /// Convert distance in feet to meters 
        /// </summary>
        /// <param name="lengthParam"></param>
        /// <returns></returns>
        public static MeasParam ToMeters(MeasParam lengthParam)
        {
            if (lengthParam is MeasParam)
            {
                if (lengthParam.Units == MeasUnits.Meters)
                    return (MeasParam)lengthParam.Clone();
                if (lengthParam.Units == MeasUnits.Feet || lengthParam.Units == MeasUnits.NotSet)
                {
                    MeasParam retVal = new MeasParam(lengthParam.Id);
                    retVal.Units = MeasUnits.Meters;
                    retVal.Qualify = lengthParam.Qualify;
                    // One more decimal place in metres, the reverse of the rule in ToFeet.
                    retVal.Precision = lengthParam.Precision + 1; // if units are less accurate, precision gets more

                    if (lengthParam.IsValid)
                        retVal.Value = lengthParam.Value / M2F;

                    return retVal;
                }
            }
            return null;
        }

        /// <summary>
        /// For any target other than metres or feet, the same instance is returned unconverted.
        /// </summary>
        public static MeasParam ConvertLengthUnits(MeasParam lengthParam, MeasUnits units)
        {
            switch (units)
            {
                case MeasUnits.Meters:
                    return ToMeters(lengthParam);
                case MeasUnits.Feet:
                    return ToFeet(lengthParam);
            }
            return lengthParam;
        }

        /// <summary>
        /// Convert length measurement to feet.
        /// </summary>
        /// <param name="length">Length measurement in possibly different units.</param>
        public static void ToFeet(SingleMeasurement length)
        {
            // check arguments
            if (length == null || length.Units != MeasUnits.Meters)
                return;

            // convert measured
            if (length.Measured is MeasParam)
                length.AddParam(ToFeet(length.Measured));
            // convert hi limit
            if (length.LimitHi is MeasParam)
                length.AddParam(ToFeet(length.LimitHi));
            // convert low limit
            if (length.LimitLo is MeasParam)
                length.AddParam(ToFeet(length.LimitLo));
            // convert hi margin
            if (length.MarginHi is MeasParam)
                length.AddParam(ToFeet(length.MarginHi));
            // convert low margin
            if (length.MarginLo is MeasParam)
                length.AddParam(ToFeet(length.MarginLo));
        }
        /// <summary>
        /// Convert length measurement to meters.
        /// </summary>
        /// <param name="length">Length measurement in possibly different units.</param>
        public static void ToMeters(SingleMeasurement length)
        {
            // check arguments
            if (length == null || length.Units != MeasUnits.Feet)
                return;
            // convert measured
            if (length.Measured is MeasParam)
                length.AddParam(ToMeters(length.Measured));
            // convert hi limit
            if (length.LimitHi is MeasParam)
                length.AddParam(ToMeters(length.LimitHi));
            // convert low limit
            if (length.LimitLo is MeasParam)
                length.AddParam(ToMeters(length.LimitLo));
            // convert hi margin
            if (length.MarginHi is MeasParam)
                length.AddParam(ToMeters(length.MarginHi));
            // convert low margin
            if (length.MarginLo is MeasParam)
                length.AddParam(ToMeters(length.MarginLo));
        }

        /// <summary>
        /// Convert series measurement to feet.
        /// </summary>
        public static void ToFeet(SeriesMeasurement sm)
        {
            // Only a series in metres is converted, so calling this twice does not scale the
            // values twice.
            if (sm == null || sm.XAxisUnits != MeasUnits.Meters)
                return;

            // convert x points if any
            if (sm != null && sm.Count > 0)
            {
                // convert the X points 
                double[] xPts = new double[sm.Count];
                for (int i = 0; i < sm.Count; i++)
                {
                    // Only X values are scaled. Y values keep their own units.
                    xPts[i] = sm.GetX(i) * M2F;
                }
                // update the meas
                sm.SetXPoints(xPts);
                // update the units
                sm.XAxisUnits = MeasUnits.Feet;
            }

            // x-axis limits
            if (!double.IsNaN(sm.OtdrSpanStartX))
                sm.OtdrSpanStartX = sm.OtdrSpanStartX * M2F;
            // NaN span limits are left as NaN.
            if (!double.IsNaN(sm.OtdrSpanStopX))
                sm.OtdrSpanStopX = sm.OtdrSpanStopX * M2F;
        }

        /// <summary>
        /// Each series is checked on its own, so series already in feet are left unchanged.
        /// </summary>
        public static void ToFeet(PlotData pd)
        {
            if (pd != null && pd.Count > 0)
            {
                foreach (SeriesMeasurement sm in pd) 
                    ToFeet(sm);
            }
        }

        /// <summary>
        /// Returns the argument itself when it is already in dBm, otherwise a converted clone. It
        /// returns null when the input is null or in any other unit.
        /// </summary>
        public static SingleMeasurement ToDbm(SingleMeasurement powerMsmt)
        {
            // preconditions
            if (powerMsmt == null || powerMsmt.Measured == null)
                return null;
            // No clone is made here, so changes to the result also change the argument.
            if (powerMsmt.Measured.Units == MeasUnits.Dbm)
                return powerMsmt;

            // clone the argument, and convert its value
            SingleMeasurement dbmMsmt = powerMsmt.Clone();
            MeasParam dbmMsmtMeasured = dbmMsmt.Measured;
            switch (dbmMsmtMeasured.Units)
            {
                case MeasUnits.Uw: dbmMsmtMeasured.Value = Uw2Dbm(dbmMsmtMeasured.Value); break;
                case MeasUnits.Mw: dbmMsmtMeasured.Value = Mw2Dbm(dbmMsmtMeasured.Value); break;
                // Returning here drops the clone, so the argument is never modified.
                default: return null; // and leave the units alone
            }
            dbmMsmtMeasured.Units = MeasUnits.Dbm;
            return dbmMsmt;
        }

        public static SingleMeasurement ToUw(SingleMeasurement powerMsmt)
        {
            // preconditions
            if (powerMsmt == null || powerMsmt.Measured == null)
                return null;
            if (powerMsmt.Measured.Units == MeasUnits.Uw)
                return powerMsmt;

            // clone the argument, and convert its value
            SingleMeasurement uwMsmt = powerMsmt.Clone();
            MeasParam uwMsmtMeasured = uwMsmt.Measured;
            switch (uwMsmtMeasured.Units)
            {
                case MeasUnits.Dbm: uwMsmtMeasured.Value = Dbm2Uw(uwMsmtMeasured.Value); break;
                case MeasUnits.Mw: uwMsmtMeasured.Value = Mw2Uw(uwMsmtMeasured.Value); break;
                default: return null; // and leave the units alone
            }
            uwMsmtMeasured.Units = MeasUnits.Uw;
            return uwMsmt;
        }

        public static SingleMeasurement ToMw(SingleMeasurement powerMsmt)
        {
            // preconditions
            if (powerMsmt == null || powerMsmt.Measured == null)
                return null;
            if (powerMsmt.Measured.Units == MeasUnits.Mw)
                return powerMsmt;

            // clone the argument, and convert its value
            SingleMeasurement mwMsmt = powerMsmt.Clone();
            MeasParam mwMsmtMeasured = mwMsmt.Measured;
            switch (mwMsmtMeasured.Units)
            {
                case MeasUnits.Dbm: mwMsmtMeasured.Value = Dbm2Mw(mwMsmtMeasured.Value); break;
                case MeasUnits.Uw: mwMsmtMeasured.Value = Uw2Mw(mwMsmtMeasured.Value); break;
                default: return null; // and leave the units alone
            }
            mwMsmtMeasured.Units = MeasUnits.Mw;
            return mwMsmt;
        }

        public static double Uw2Dbm(double uw)
        {
            // 1000 µW = 1 mW = 0 dBm, and 1 µW = -30 dBm. An input of 0 gives negative infinity,
            // and a negative input gives NaN.
            return 10 * (Math.Log10(uw) - 3); // /1000uW = 1mW
        }
        public static double Dbm2Uw(double dbm)
        {
            // For example, 0 dBm gives 1000 µW and -30 dBm gives 1 µW.
            return Math.Pow(10, dbm / 10 + 3); // x1000uW = 1mW
        }
        public static double Uw2Mw(double uw)
        {
            return uw / 1000; // uW/1000 = 1mW
        }
        public static double Mw2Uw(double mw)
        {
            return mw * 1000; // 1mW = 1000uW
        }
        public static double Dbm2Mw(double dbm)
        {
            return Uw2Mw(Dbm2Uw(dbm));
        }
        public static double Mw2Dbm(double mw)
        {
            return Uw2Dbm(Mw2Uw(mw));
        }
    }
}
