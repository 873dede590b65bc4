using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TesterInterfaceBase
{
    // This structure used solely within PowerTest to hold all measurements for a single
    // wavelength.  The structure is set up this way in anticipation of adding power
    // offsets in dBm, uW and mW.  Something we had promised in the past, and now
    // made available to us as a side effect of using the OTDR as a light source.  This
    // structure has exactly one measurement for each wavelength.
    public class PowerWlMsmts
    {
        /// <summary>
        /// One slot for each unit; a second measurement in the same unit replaces the first.
        /// </summary>
        private SingleMeasurement m_dbm = null;
        private SingleMeasurement m_uw = null;
        private SingleMeasurement m_mw = null;

        // Return the count of different measurement types that are in this list.  Current
        // support is for exactly one Units type each, giving a maximum value of 3
        public int Count
        {
            get
            {
                int count = 0;
                if (m_dbm != null)
                {
                    count++;
                }
                if (m_uw != null)
                {
                    count++;
                }
                if (m_mw != null)
                {
                    count++;
                }
                return count;
            }
        }

        public void AddMsmt(SingleMeasurement pwrMsmt)
        {
            if (pwrMsmt != null)
            {
                MeasParam p = pwrMsmt.Measured;
                if (p != null)
                {
                    // Measurements in other units, or with no Measured value, are dropped without
                    // notice.
                    switch (p.Units)
                    {
                        case MeasUnits.Dbm:
                            m_dbm = pwrMsmt;
                            break;
                        case MeasUnits.Uw:
                            m_uw = pwrMsmt;
                            break;
                        case MeasUnits.Mw:
                            m_mw = pwrMsmt;
                            break;
                    }
                }
            }
        }

        public SingleMeasurement GetMsmt(MeasUnits units)
        {
            switch (units)
            {
                case MeasUnits.Dbm:
                    return m_dbm;
                case MeasUnits.Uw:
                    return m_uw;
                case MeasUnits.Mw:
                    return m_mw;
                default:
                    break;
            }
            return null;
        }

        public SingleMeasurement GetMsmt()
        {
            // The order of preference is dBm, then µW, then mW.
            if (m_dbm != null)
            {
                return m_dbm;
            }
            if (m_uw != null)
            {
                return m_uw;
            }
            if (m_mw != null)
            {
                return m_mw;
            }

            return null;
        }

        public bool ContainsMinimumPower()
        {
            // True if any unit's measurement holds this parameter.
            if (m_dbm != null && m_dbm[SingleMeasurement.ParamID.MinimumPower] != null)
            {
                return true;
            }
            if (m_uw != null && m_uw[SingleMeasurement.ParamID.MinimumPower] != null)
            {
                return true;
            }
            if (m_mw != null && m_mw[SingleMeasurement.ParamID.MinimumPower] != null)
            {
                return true;
            }
            return false;
        }

        public bool ContainsMaximumPower()
        {
            if (m_dbm != null && m_dbm[SingleMeasurement.ParamID.MaximumPower] != null)
            {
                return true;
            }
            if (m_uw != null && m_uw[SingleMeasurement.ParamID.MaximumPower] != null)
            {
                return true;
            }
            if (m_mw != null && m_mw[SingleMeasurement.ParamID.MaximumPower] != null)
            {
                return true;
            }
            return false;
        }

        public bool ContainsReferencePower()
        {
            if (m_dbm != null && m_dbm[SingleMeasurement.ParamID.ReferencePower] != null)
            {
                return true;
            }
            if (m_uw != null && m_uw[SingleMeasurement.ParamID.ReferencePower] != null)
            {
                return true;
            }
            if (m_mw != null && m_mw[SingleMeasurement.ParamID.ReferencePower] != null)
            {
                return true;
            }
            return false;
        }

        public bool ContainsRefPowerLoss()
        {
            if (m_dbm != null && m_dbm[SingleMeasurement.ParamID.RefPowerLoss] != null)
            {
                return true;
            }
            if (m_uw != null && m_uw[SingleMeasurement.ParamID.RefPowerLoss] != null)
            {
                return true;
            }
            if (m_mw != null && m_mw[SingleMeasurement.ParamID.RefPowerLoss] != null)
            {
                return true;
            }
            return false;
        }

        public bool ContainsRefPowerLossMin()
        {
            if (m_dbm != null && m_dbm[SingleMeasurement.ParamID.RefPowerLossMin] != null)
            {
                return true;
            }
            if (m_uw != null && m_uw[SingleMeasurement.ParamID.RefPowerLossMin] != null)
            {
                return true;
            }
            if (m_mw != null && m_mw[SingleMeasurement.ParamID.RefPowerLossMin] != null)
            {
                return true;
            }
            return false;
        }

        public bool ContainsRefPowerLossMax()
        {
            if (m_dbm != null && m_dbm[SingleMeasurement.ParamID.RefPowerLossMax] != null)
            {
                return true;
            }
            if (m_uw != null && m_uw[SingleMeasurement.ParamID.RefPowerLossMax] != null)
            {
                return true;
            }
            if (m_mw != null && m_mw[SingleMeasurement.ParamID.RefPowerLossMax] != null)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Power Meter Test results.  This information is not available from OFF One Event, but may be
    /// available in the future from a MiniOLP.
    /// </summary>
    public class PowerTest : ResultTest
    {
        public enum MsmtType
        {
            NotSet = 0,
            MsmtDbm = 1,
            MsmtUw = 2,
            MsmtMw = 3
        };

        private List<PowerWlMsmts> m_powerMsmts;
        private SortedWavelengthList m_wavelengths;
        private Polarity m_polarity;

        public PowerTest(TestIDFiber testType)
            : base((TestID)testType)
        {
            // Index i of this list matches index i of m_wavelengths, so the two lists must always
            // change together.
            m_powerMsmts = new List<PowerWlMsmts>(2); // A list with a number of entries equal to the wavelengths tested.
            m_wavelengths = new SortedWavelengthList();
        }

        /// Total number of defined wavelengths
        public int WavelengthCount
        {
            get
            {
                return m_wavelengths.Count;
            }
        }

        public Polarity TestPolarity
        {
            get
            {
                return m_polarity;
            }
            set
            {
                m_polarity = value;
            }
        }

        // Returns the wavelength at the specified index
        // wlIdx - Index into array of wavelengths (not the wavelength)
        public float GetWavelength(int wlIdx)
        {
            return m_wavelengths.GetWavelength(wlIdx);
        }

        // Add a power measurement to the collection of measurements for this test.
        // Power measurements with a wavelength that is already defined are handled
        // as a separate measurement of the same wavelength, since they are made in
        // different units (dBm, uW, and/or mW).
        // Parameter 1: SingleMeasurement to be added.
        public void AddPowerMsmt(SingleMeasurement powerMsmt)
        {
            if (powerMsmt != null)
            {
                float wl = powerMsmt.Wavelength;
                // A wavelength is matched by exact float equality, so 1310 and 1310.0001 make two
                // separate entries.
                int wlIdx = m_wavelengths.GetWavelengthIndex(wl);
                if (wlIdx != -1)
                {   // An entry for this wavelength exists, simply add this measurement
                    // If the two lists are out of step, the measurement is dropped.
                    if (wlIdx < m_powerMsmts.Count)
                    {
                        m_powerMsmts[wlIdx].AddMsmt(powerMsmt);
                    }
                }
                else
                {
                    // AddWavelength returns the sorted position, so the new entry is inserted at
                    // the same index to keep both lists lined up. A wavelength of 0 gives -1, and
                    // the measurement is then dropped.
                    wlIdx = m_wavelengths.AddWavelength(wl);
                    PowerWlMsmts wlmsmt = new PowerWlMsmts();
                    wlmsmt.AddMsmt(powerMsmt);
                    if (wlIdx < 0)
                    {
                        // No wavelength entry was made, so no measurement entry is made either.
                    }
                    else if (wlIdx <= m_powerMsmts.Count)
                    {
                        m_powerMsmts.Insert(wlIdx, wlmsmt);
                    }
                    else
                    {
                        m_powerMsmts.Add(wlmsmt);
                    }
                }
            }
        }

        /// <summary>
        /// Returns SingleMeasurement object for power measurement for a wavelength.
        /// Units are whatever the test tender has specified.
        /// Parameter 1: wlIdx - Index of array of Wavelength Measurements (not the wavelength)
        /// </summary>
        /// <param name="wlIdx"></param>
        /// <returns></returns>
        public SingleMeasurement GetPowerMsmt(int wlIdx)
        {
            if (wlIdx >= 0 && wlIdx < m_powerMsmts.Count)
            {
                PowerWlMsmts wlinst = m_powerMsmts[wlIdx];
                if (wlinst != null)
                {
                    return wlinst.GetMsmt();    // No preferred unit specified, return what we have
                }
            }
            return null;
        }

        /// <summary>
        /// Returns SingleMeasurement object for power measurement for a wavelength.
        /// Units are specified by the caller.
        /// Parameter 1: wlIdx - Array Index of Wavelength Measurements (not the wavelength)
        /// Parameter 2: Measurement Units: dBm, uW, or mW.
        /// Parameter 3: AutoRange uw and mW - Converts to mW if value is greater than 999.5 while in uW.
        ///              Convert to uW if value is less than 1 while in mW.
        /// </summary>
        /// <param name="wlIdx"></param>
        /// <param name="units"></param>
        /// <param name="convertIfNeeded"></param>
        /// <param name="autoRangeUw"></param>
        /// <returns></returns>
        public SingleMeasurement GetPowerMsmt(int wlIdx, MeasUnits units, bool convertIfNeeded, bool autoRangeUw)
        {
            // Auto-ranging is disabled here; autorange power should be
            // handled at the time of display.
            autoRangeUw = false;
            if (wlIdx >= 0 && wlIdx < m_powerMsmts.Count)
            {
                PowerWlMsmts wlinst = m_powerMsmts[wlIdx];
                if (wlinst == null)
                {
                    return null;
                }
                SingleMeasurement sm = wlinst.GetMsmt(units);

                // The measurement is converted from whichever unit is present, chosen in dBm, µW,
                // mW order.
                if (sm == null && convertIfNeeded)
                {
                    sm = wlinst.GetMsmt();      // First try to get a measurement
                    if (sm != null)                 // in a different set of units,
                    {
                        sm = ConvertMeasurement(sm, units);     // then convert to the requested units.
                    }
                }
                if (sm != null && units != MeasUnits.Dbm && autoRangeUw)
                {
                    AutoRangeUwMw(sm);
                }
                return sm;
            }
            return null;
        }

        public bool ContainsMinimumPower()
        {
            foreach (PowerWlMsmts wlmsmts in m_powerMsmts)
            {
                if (wlmsmts.ContainsMinimumPower())
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsMaximumPower()
        {
            foreach (PowerWlMsmts wlmsmts in m_powerMsmts)
            {
                if (wlmsmts.ContainsMaximumPower())
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsReferencePower()
        {
            foreach (PowerWlMsmts wlmsmts in m_powerMsmts)
            {
                if (wlmsmts.ContainsReferencePower())
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsRefPowerLoss()
        {
            foreach (PowerWlMsmts wlmsmts in m_powerMsmts)
            {
                if (wlmsmts.ContainsRefPowerLoss())
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsRefPowerLossMin()
        {
            foreach (PowerWlMsmts wlmsmts in m_powerMsmts)
            {
                if (wlmsmts.ContainsRefPowerLossMin())
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsRefPowerLossMax()
        {
            foreach (PowerWlMsmts wlmsmts in m_powerMsmts)
            {
                if (wlmsmts.ContainsRefPowerLossMax())
                {
                    return true;
                }
            }
            return false;
        }

        // Generate a test Brief for this Power Test.
        protected override TestBrief GenerateBrief()
        {
            // First version.  Copied from PowerMeasurements
            TestBrief brief = new TestBrief(m_testType, 3);

            // Only the preferred-unit measurement of each wavelength goes into the brief.
            foreach (PowerWlMsmts wl in m_powerMsmts)
            {
                SingleMeasurement sm = wl.GetMsmt();
                if (sm != null)
                {
                    brief.WorstMeasurements.Add(sm);
                }
            }

            return brief;
        }

        /// <summary>
        /// Create a new SingleMeasurement with the requested Power Units.  If the units are
        /// already set to the units present in sm, a clone of sm is returned.
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="units"></param>
        /// <returns></returns>
        public static SingleMeasurement ConvertMeasurement(SingleMeasurement sm, MeasUnits units)
        {
            if (sm == null)
            {
                return null;
            }
            // The clone is changed, never the caller's measurement.
            SingleMeasurement newsm = sm.Clone();
            MeasParam param = newsm.Measured;
            if (param == null)
            {
                return null;
            }
            if (param.Units == units)
            {
                return newsm;
            }
            switch (units)
            {
                case MeasUnits.Dbm:
                    {
                        if (param.Units == MeasUnits.Uw)
                        {
                            param.Value = Uw2Dbm(param.Value);
                        }
                        else if (param.Units == MeasUnits.Mw)
                        {
                            param.Value = Mw2Dbm(param.Value);
                        }
                        else
                        {
                            // Returns null when the source unit is not a power unit.
                            return null;
                        }
                        break;
                    }

                case MeasUnits.Uw:
                    {
                        if (param.Units == MeasUnits.Dbm)
                        {
                            param.Value = Dbm2Uw(param.Value);
                        }
                        else if (param.Units == MeasUnits.Mw)
                        {
                            param.Value = Mw2Uw(param.Value);
                        }
                        else
                        {
                            return null;
                        }
                        break;
                    }

                case MeasUnits.Mw:
                    if (param.Units == MeasUnits.Dbm)
                    {
                        param.Value = Dbm2Mw(param.Value);
                    }
                    else if (param.Units == MeasUnits.Uw)
                    {
                        param.Value = Uw2Mw(param.Value);
                    }
                    else
                    {
                        return null;
                    }
                    break;
            }
            param.Units = units;
            return newsm;
        }

        /// <summary>
        /// If already in UW and >= 1000 uW, convert to MW and change
        /// units.  If already in MW and < 1 mW, conver to UW and change
        /// units.  (Subsequently used to determine if a certain value
        /// is in range, which should often be the case when converting
        /// from DBm).
        /// </summary>
        /// <param name="sm"></param>
        public static void AutoRangeUwMw(SingleMeasurement sm)
        {
            if (sm == null)
            {
                return;
            }
            MeasParam param = sm.Measured;
            if (param == null)
            {
                return;
            }
            double value = (double)param;
            // A comparison with NaN is always false, so this check never returns early; a NaN
            // value passes through both branches without change.
            if (value == Double.NaN)
            {
                return;
            }
            if (param.Units == MeasUnits.Uw && value >= 1000.0)
            {
                param.Value = Uw2Mw(value);
                param.Units = MeasUnits.Mw;
            }
            else if (param.Units == MeasUnits.Mw && value < 1.0)
            {
                param.Value = Mw2Uw(value);
                param.Units = MeasUnits.Uw;
            }
        }

        public static double Uw2Dbm(double uw)
        {
            // µW to dBm: 1000 µW gives 10*(3-3) = 0 dBm; 1 µW gives -30 dBm. Zero gives negative
            // infinity.
            return 10.0 * (Math.Log10(uw) - 3.0);
        }

        public static double Dbm2Uw(double dbm)
        {
            // dBm to µW: 0 dBm gives 10^3 = 1000 µW; -10 dBm gives 100 µW.
            return Math.Pow(10.0, dbm / 10.0 + 3.0);
        }

        public static double Uw2Mw(double uw)
        {
            return uw / 1000.0;
        }

        public static double Mw2Uw(double mw)
        {
            return mw * 1000.0;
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
