using System;
using System.IO; // for Serialization

namespace TesterInterfaceBase
{
    /// <summary>
    /// Parameter/result class used to store optical and electrical measurements for the DBFiber software.  
    /// These results are used for output to SQL or CSV
    /// </summary>
    public class MeasParam : Param
    {
        #region Nested Enumerations
        /// <summary>
        /// Stored as a short when serialized, so the numeric value of each member is part of the
        /// saved format; append new members at the end rather than reordering.
        /// </summary>
        public enum ValueQualify
        {
            NotSet,      // Qualifier for a value that is not yet "assigned"
            Good,        // All is well
            Invalid,     // Something isn't right - automatically fail the test as invalid
            Questionable,// will probably output the CVS but also fail the test as invalid
            PoorQuality,
            BadMedium,
            UnderRange, // value out of range - Measurement equipment limit reached
            OverRange,  // value out of range - Measurement equipment limit reached
            CantMeasure,
            TooHigh,    // Test conditions limit, for calibration, fiber, reflection tests, test conditions can be exceeded
            TooLow,     // Test conditions limit, for calibration, fiber, reflection tests, test conditions can be exceeded
            NoMargin,   // ie Fiber attenuation limit - fiber was longer than spec, consider bad reference method used
            Open,       // ie Connector test: open and or no fiber plugged in.
            NoReflection,
            LaserFP,
            LaserVCSEL,
            MinLimit,
            TestNotRun,
            TooShort,
            ManualEntry,
            TestCoupler // fiber of a multi-fiber test used as the test coupler, not measured
        }
        // Validity of a value in the step in order from lowest to greatest precedent.
        // The later a state appears in the list the more chance the result was influenced by other conditions
        public static ValueQualify[] valueQualifyPrecedentOrder = new ValueQualify[]
        {
            ValueQualify.Invalid,  // our worst results
            ValueQualify.BadMedium ,
            ValueQualify.CantMeasure,
            ValueQualify.Open,
            ValueQualify.NoReflection,
            ValueQualify.TooHigh,
            ValueQualify.TooLow,
            ValueQualify.TooShort,
            ValueQualify.OverRange,
            ValueQualify.UnderRange,
            ValueQualify.PoorQuality,
            ValueQualify.Questionable,
            ValueQualify.ManualEntry,
            ValueQualify.MinLimit,
            ValueQualify.NoMargin,
            ValueQualify.LaserFP,
            ValueQualify.LaserVCSEL,
            ValueQualify.TestNotRun,
            ValueQualify.Good,  // almost at the end here .... no precedent really. Just something if found to be present
            ValueQualify.NotSet, // should actually be null but this helps the code out and pretty much is the same thing.
            // lowest precedence, can be influenced by all other results.
        };
        #endregion

        #region Class Constants
        /// <summary>
        /// Matches the precision of 3 that the constructors without a precision argument assign
        /// directly.
        /// </summary>
        private const int DEFAULT_PRECISION = 3;
        #endregion

        #region Class Methods
        /// <summary>
        /// Rounds val to newPrecision decimals using the same half-away-from-zero rule as Scale,
        /// e.g. 1.2345 at precision 2 gives 1.23. NaN is returned unchanged.
        /// </summary>
        public static double ConvertPrecision(double val, int newPrecision)
        {
            if (!double.IsNaN(val))
            {
                // A temporary Good-qualified instance is built only to reuse
                // ValuePrecisionAdjusted; units play no part in the rounding.
                MeasParam measParamTemp = new MeasParam(0, val, MeasUnits.NotSet, newPrecision);
                val = measParamTemp.ValuePrecisionAdjusted;
            }
            return val;
        }
        public static bool Valid(MeasParam mp) { return (mp != null && mp.IsValid); }
        public static bool Invalid(MeasParam mp) { return (mp == null || !mp.IsValid); }
        public static MeasParam Clone(MeasParam measParam)
        {
            if (measParam == null)
                return null;
            return measParam.Clone() as MeasParam;
        }
        /// <summary>
        /// Two invalid or null values count as equal. Otherwise the tolerance is the larger of the
        /// two precision factors, e.g. 1.23 (precision 2) and 1.2345 (precision 4) differ by
        /// 0.0045, which is within 0.01, so they are equal.
        /// </summary>
        public static bool EqualWithinPrecision(MeasParam val1, MeasParam val2)
        {
            if (MeasParam.Invalid(val1) && MeasParam.Invalid(val2))
                return true; // both invalid!
            if (MeasParam.Valid(val1) && MeasParam.Valid(val2))
            {
                double pf1 = val1.PrecisionFactor;
                double pf2 = val2.PrecisionFactor;
                double pf = pf2 > pf1 ? pf2 : pf1;
                double diff = val1.Value - val2.Value;
                if (diff < 0)
                    diff *= -1;
                return (diff <= pf);
            }
            return false;
        }

        /// <summary>
        /// Values that are equal within precision count as less-or-equal before the strict
        /// comparison runs. If only one side is valid the result is false.
        /// </summary>
        public static bool LessThanOrEqualsWithinPrecision(MeasParam val1, MeasParam val2)
        {
            if (EqualWithinPrecision(val1, val2))
                return true;
            if (MeasParam.Valid(val1) && MeasParam.Valid(val2))
            {
                return (val1.Value < val2.Value);
            }
            return false;
        }

        #endregion

        #region Data
        /// <summary>
        /// NaN together with NotSet marks a value that has not been measured yet.
        /// </summary>
        private double m_value = double.NaN;
        private ValueQualify m_qualify = ValueQualify.NotSet;
        private int m_precision = 3;
        private MeasUnits m_units = MeasUnits.NotSet;
        #endregion

        #region Constructors
        public MeasParam()
            : base(0)
        {
            m_value = double.NaN;
            m_qualify = ValueQualify.NotSet;
            m_units = MeasUnits.NotSet;
            m_precision = 3;
        }
        public MeasParam(int _id)
            : base(_id)
        {
            m_value = double.NaN;
            m_qualify = ValueQualify.NotSet;
            m_units = MeasUnits.NotSet;
            m_precision = 3;
        }
        /// <summary>
        /// A NaN reading is qualified Invalid immediately so that IsValid reports it as unusable.
        /// </summary>
        public MeasParam(int _id, double _val)
            : base(_id)
        {
            m_value = _val;
            m_qualify = double.IsNaN(_val) ? ValueQualify.Invalid : ValueQualify.Good;
            m_units = MeasUnits.NotSet;
            m_precision = 3;
        }

        /// <summary>
        /// The qualifier is taken as given, even when _val is NaN.
        /// </summary>
        public MeasParam(int _id, double _val, MeasUnits _units, ValueQualify _qualify)
            : base(_id)
        {
            m_value = _val;
            m_qualify = _qualify;
            m_units = _units;
            m_precision = 3;
        }

        /// <summary>
        /// The precision goes through the property rather than the field, so any rule added to the
        /// setter also applies here.
        /// </summary>
        public MeasParam(int _id, double _val, MeasUnits _units, int _precision)
            : base(_id)
        {
            m_value = _val;
            m_qualify = double.IsNaN(_val) ? ValueQualify.Invalid : ValueQualify.Good;
            m_units = _units;
            Precision = _precision;
        }

        public MeasParam(int _id, double _val, MeasUnits _units, ValueQualify _qualify, int _precision)
            : base(_id)
        {
            m_value = _val;
            m_qualify = _qualify;
            m_units = _units;
            Precision = _precision;
        }

        #endregion

        #region Overrides and Operators

        public override string ToString()
        {
            string buffer;
            // Rounded to the precision and NaN when the qualifier is not valid, so a valid
            // qualifier holding a NaN value also prints "Invalid".
            double val = ValuePrecisionAdjusted;
            if (double.IsNaN(val))
                buffer = "Invalid";
            else
                buffer = val.ToString();
            if (Units != MeasUnits.NotSet)
            {
                switch (Units)
                {
                    // Dbm deliberately adds no suffix.
                    case MeasUnits.Dbm: break;
                    case MeasUnits.Db: buffer += " dB"; break;
                    case MeasUnits.DbPerKm: buffer += " dB/km"; break;
                    case MeasUnits.Feet: buffer += " ft"; break;
                    case MeasUnits.Meters: buffer += " m"; break;
                    default: break;
                }
            }
            return buffer;
        }

        public void Load(MeasParam other)
        {
            if (other != null)
            {
                this.m_value = other.m_value;
                this.m_qualify = other.m_qualify;
                this.m_units = other.m_units;
                this.Precision = other.Precision;
            }
        }

        public override ParamType GetParamType() { return ParamType.MeasParamType; }
        public override Param Clone()
        {
            // Built from the fields so the qualifier and precision are copied exactly as they are,
            // with no re-derivation from the value.
            return new MeasParam(m_id, m_value, m_units, m_qualify, m_precision);
        }

        public double Value
        {
            get { return m_value; }
            // The qualifier is derived from the value only while it is still NotSet. An explicit
            // qualifier is never overwritten, even when value is NaN.
            set
            {
                m_value = value;
                if (this.m_qualify == ValueQualify.NotSet)
                    this.m_qualify = double.IsNaN(value) ? ValueQualify.Invalid : ValueQualify.Good;
            }
        }

        /// <summary>
        /// Scales, rounds half away from zero, then divides back, e.g. 0.1235 at precision 3 gives
        /// 124, which becomes 0.124.
        /// </summary>
        public double ValuePrecisionAdjusted
        {
            get
            {
                // Returning NaN keeps ToString and ConvertPrecision from showing values whose
                // qualifier is not valid.
                if (!IsValid)
                    return double.NaN;
                double val = (double)this.Scale();
                switch (Precision)
                {
                    case 1: val = val / 10.0; break;
                    case 2: val = val / 100.0; break;
                    case 3: val = val / 1000.0; break;
                    default: for (int p = Precision; p > 0; p--) { val = val / 10.0; } break;
                }
                return val;
            }

        }
        public MeasUnits Units
        {
            get { return m_units; }
            set
            {
                m_units = value;
            }
        }
        public ValueQualify Qualify
        {
            get { return m_qualify; }
            set
            {
                m_qualify = value;
            }
        }
        public int Precision
        {
            get { return m_precision; }
            set
            {
                m_precision = value;
            }
        }
        /// <summary>
        /// Equals 10^-precision, e.g. 0.001 at precision 3. A precision of zero or less gives 1.0.
        /// </summary>
        public double PrecisionFactor
        {
            get
            {
                double factor = 1.0;
                for (int i = m_precision; i > 0; --i)
                {
                    factor /= 10.0;
                }
                return factor;
            }
        }
        public bool IsValid
        {
            // This describes what 'IsValid' means for a MeasParam,
            // it doesn't describe whether the value is pass or fail, only that the value was measured and is considered as a valid representation of a measurement.  
            // The qualifier can still fail EvalTest with IEC criteria
            get
            {
                // The out-of-range and questionable qualifiers still count as valid, while NotSet,
                // Invalid, TestNotRun and the other failure states do not.
                return (m_qualify == ValueQualify.Good ||
                        m_qualify == ValueQualify.Questionable ||
                        m_qualify == ValueQualify.PoorQuality ||
                        m_qualify == ValueQualify.UnderRange ||
                        m_qualify == ValueQualify.OverRange ||
                        m_qualify == ValueQualify.NoMargin ||
                        m_qualify == ValueQualify.LaserFP ||
                        m_qualify == ValueQualify.LaserVCSEL ||
                        m_qualify == ValueQualify.MinLimit ||
                        m_qualify == ValueQualify.ManualEntry);
            }
        }
        public bool IsGood
        {
            // This describes what 'IsGood' means for a MeasParam,
            // it doesn't describe whether the value is pass or fail, only that the value was measured and is considered as a valid representation of a perfect measurement
            get
            {
                // A narrower subset of IsValid: Questionable, PoorQuality, UnderRange and
                // OverRange are valid but not good.
                return (m_qualify == ValueQualify.Good ||
                        m_qualify == ValueQualify.NoMargin ||
                        m_qualify == ValueQualify.LaserFP ||
                        m_qualify == ValueQualify.LaserVCSEL ||
                        m_qualify == ValueQualify.MinLimit ||
                        m_qualify == ValueQualify.ManualEntry);
            }
        }
        public void SetInvalid()
        {
            m_qualify = ValueQualify.Invalid;
            m_value = double.NaN;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Averages on scaled integers at the finer of the two precisions. For a positive sum with
        /// an odd total the result rounds up, e.g. 1.23 and 1.24 give 247, then 124, then 1.24. A
        /// negative sum truncates toward zero instead.
        /// </summary>
        public static double AverageValue(MeasParam val1, MeasParam val2)
        {
            if (val1 == null || val2 == null || !val1.IsValid || !val2.IsValid)
                return double.NaN;
            int precision = val2.Precision > val1.Precision ? val2.Precision : val1.Precision;
            int scaled1 = val1.Scale(precision);
            int scaled2 = val2.Scale(precision);
            int sum = scaled1 + scaled2;
            int average = sum / 2;
            // I always want to round up, hence this check the number is positive.
            if (sum > 0)
            {
                if ((sum % 2) > 0)
                {
                    average++; // rounding up of a .5 result....
                }
            }
            return MeasParam.Descale(average, precision);
        }
        /// <summary>
        /// Unlike AverageValue, this one averages the raw doubles and falls back to whichever
        /// single input is valid. The result keeps val1's Id and Units.
        /// </summary>
        public static MeasParam Average(MeasParam val1, MeasParam val2)
        {
            if (val1 != null && val2 != null && val1.IsValid && val2.IsValid)
            {
                int precision = val2.Precision > val1.Precision ? val2.Precision : val1.Precision;
                // Relies on an explicit MeasParam-to-double conversion that the base class
                // provides.
                double t1 = (double)val1;
                double t2 = (double)val2;
                double t = (t1 + t2) / 2d;
                return new MeasParam(val1.Id, t, val1.Units, precision);
            }
            else if (val1 != null && val1.IsValid)
            {
                return val1.Clone() as MeasParam;
            }
            else if (val2 != null && val2.IsValid)
            {
                return val2.Clone() as MeasParam;
            }
            return null;
        }
        /// <summary>
        /// Returns one of the inputs itself, not a copy, so changing the result changes that
        /// argument.
        /// </summary>
        public static MeasParam Max(MeasParam val1, MeasParam val2)
        {
            if (val1 != null && val2 != null && val1.IsValid && val2.IsValid)
            {
                // Goes through the base operator, which is expected to call the IsLessThan and
                // EqualValues overrides.
                if (val2 > val1)
                    return val2;
                else
                    return val1;
            }
            if (val1 != null && val1.IsValid)
            {
                return val1;
            }
            if (val2 != null && val2.IsValid)
            {
                return val2;
            }
            return null;
        }
        /// <summary>
        /// Like Max, returns the original instance rather than a clone.
        /// </summary>
        public static MeasParam Min(MeasParam val1, MeasParam val2)
        {
            if (val1 != null && val2 != null && val1.IsValid && val2.IsValid)
            {
                if (val2 < val1)
                    return val2;
                else
                    return val1;
            }
            if (val1 != null && val1.IsValid)
            {
                return val1;
            }
            if (val2 != null && val2.IsValid)
            {
                return val2;
            }
            return null;
        }

        /// <summary>
        /// Halves on the scaled integer so the result stays on the precision grid. Odd positive
        /// values round up, e.g. 0.005 at precision 3 gives 5, then 3, then 0.003.
        /// </summary>
        public double DivideBy2()
        {
            if (!this.IsValid)
                return double.NaN;
            int scaled = this.Scale();
            int halved = scaled / 2;
            // I always want to round up, hence this check the number is positive.
            if (scaled > 0)
            {
                if ((scaled % 2) > 0)
                {
                    halved++; // rounding up of a .5 result....
                }
            }
            return MeasParam.Descale(halved, Precision);
        }

        /// <summary>
        /// Converts to string, including the sign of the value according to the data type used in this instance
        /// </summary>
        /// <returns></returns>
        public override string ConvertToString()
        {
            // We don't want to print out invalid numbers
            if (!IsValid || double.IsNaN(m_value))
                return "";

            // we need the 'scaled' value for this instance, (scaled to whole numbers)
            int scaled = Scale();

            // prepare to take care of any negative sign, and remove the 'minus' as we don't want to confuse ourselves
            bool negativeSign = false;
            // The sign is removed so the digit-padding logic below only ever handles positive
            // digit strings.
            if (scaled < 0)
            {
                scaled = scaled * -1;
                negativeSign = true;
            }

            // check for zero to avoid converting '0' to '-0' and wasting time below validating format.
            if (scaled == 0)
                return ConvertZeroToString(m_numberFormat);

            // makes the number into a string (text)
            string scaledAsText = scaled.ToString();

            // no precision? - this wasn't a decimal, just an int!  We don't need .digits ... 
            if (Precision == 0)
            {
                if (negativeSign)// we need to add back on a minus sign
                    scaledAsText = scaledAsText.Insert(0, "-"); // add it back.
                return scaledAsText;
            }

            // OK above we converted to a number of digits, 
            // however we will have strings such as '0500' which should be '0.0500'  
            // Here we 'fix' it!
            int digitsLeftOfPoint = scaledAsText.Length - Precision;

            // ie  loss of precision here, we did something like 1.009 - > .01 in the calcuation; ---> so add '0.'
            if (digitsLeftOfPoint == 0)
            {
                if (m_numberFormat == PeriodStyle.Comma)
                    scaledAsText = scaledAsText.Insert(0, "0,");
                else
                    scaledAsText = scaledAsText.Insert(0, "0.");
            }
            else if (digitsLeftOfPoint > 0)
            {
                if (m_numberFormat == PeriodStyle.Comma)
                    scaledAsText = scaledAsText.Insert(digitsLeftOfPoint, ",");
                else
                    scaledAsText = scaledAsText.Insert(digitsLeftOfPoint, ".");
            }
            else // ... digitsLeftOfPoint < 0
            {
                string stringStarter = m_numberFormat == PeriodStyle.Comma ? "0," : "0.";
                // Runs at least once, which is safe because this branch is only entered when the
                // count is negative.
                do
                {
                    stringStarter += "0"; // we started with either 0, or 0. 
                    digitsLeftOfPoint++;
                }
                while (digitsLeftOfPoint < 0); // we needed to add zeros before our scaledAsText
                scaledAsText = scaledAsText.Insert(0, stringStarter);
            }

            // in the case of negative sign - we need to add back on a minus sign
            if (negativeSign)
                scaledAsText = scaledAsText.Insert(0, "-"); // add it back to the front

            // return the text
            return scaledAsText;
        }
        /// <summary>
        /// Returns the raw value, unrounded and regardless of the qualifier.
        /// </summary>
        public override double ConvertToDouble() { return m_value; }
        public override float ConvertToFloat()
        {
            if (!double.IsNaN(m_value))
                return (float)m_value;
            return float.NaN;
        }
        public override int ConvertToInt()
        {
            // The cast truncates toward zero, and NaN maps to 0.
            if (!double.IsNaN(m_value))
                return (int)m_value;
            return 0;
        }
        public override long ConvertToLong()
        {
            if (!double.IsNaN(m_value))
                return (long)m_value;
            return 0L;
        }
        protected override bool EqualValues(Param compare)
        {
            MeasParam mp = compare as MeasParam;
            if (mp == null)
                return false;
            // A derived type compared with a MeasParam counts as equal.
            if (this.GetType() != compare.GetType())
                return true;
            // Two invalid values count as equal no matter what values they hold.
            if (IsValid)
            {
                if (!mp.IsValid)
                    return false;
            }
            else if (mp.IsValid)
                return false;
            // Values with different units are treated as equal instead of being compared.
            if (mp.Units != this.Units)
                return true;
            double diff = mp.Value - Value;
            if (diff < 0)
                diff *= -1;
            // A fixed absolute tolerance that does not depend on Precision.
            return (diff < 0.00001f);
        }
        protected override bool IsLessThan(Param compare)
        {
            MeasParam mp = compare as MeasParam;
            if (mp == null)
                return false;
            if (this.GetType() != compare.GetType())
                return false;
            // An invalid value always sorts below a valid one. Two invalid values fall through and
            // are compared numerically.
            if (IsValid)
            {
                // no test cases - always the larger value!
                if (!mp.IsValid)
                    return false;
            }
            else if (mp.IsValid)
                return true;
            if (mp.Units != this.Units)
                return false;
            // One extra digit of precision is used so that values which round to the same step can
            // still be ordered.
            int pre = this.Precision >= mp.Precision ? Precision + 1 : mp.Precision + 1;
            int lhs = this.Scale(pre);
            int rhs = mp.Scale(pre);
            return (lhs < rhs);
        }
        /// <summary>
        /// Unlike the operators, returns false whenever either side is invalid.
        /// </summary>
        public bool IsGreaterThan(MeasParam other)
        {
            if (other == null || !IsValid || !other.IsValid)
                return false;
            int pre = this.Precision >= other.Precision ? Precision : other.Precision;
            return (this.Scale(pre) > other.Scale(pre));
        }

        /// <summary>
        /// Implements IntValue property - for external use
        /// </summary>
        /// <returns></returns>
        public int ValueScaled(int precision) { return Scale(precision); }

        /// <summary>
        /// multiply by powers of 10 - to make the value into a whole number scaled by the precision set for the value.
        /// for example, 0.1 with precision 2 -> 10 (scaled by .01)... 0.121324 with precision 3 -> 121 
        /// </summary>
        /// <param name="precision"></param>
        /// <returns></returns>
        private int Scale(int precision)
        {
            // Temporarily swaps the instance precision in place. This is not safe if the same
            // instance is used from more than one thread.
            int oldPrecision = this.m_precision;
            m_precision = precision;
            int val = this.Scale();
            m_precision = oldPrecision;
            return val;
        }


        /// <summary>
        /// I had typefunc 'int ValueScaled() {return Scale(Precision);}' but this has confused compilers when refering to the Scale with and without parameter.  
        /// ValueScaled(int) is replacing it in viod() for external code.
        /// </summary>
        /// <returns></returns>
        private int Scale()
        {
            double val = this.Value;
            Int32 count = this.Precision;
            // A negative precision skips the loop, leaving the value unscaled.
            while (count > 0)
            {
                val *= 10f;
                count -= 1;
            }
            // round up - I don't always want to truncate....
            if (val < 0)
                val += -0.5f;
            else
                val += 0.5f;
            return (Int32)val;
        }
        /// <summary>
        /// KEEP - use this when one of these classes gets added for saving reading scaled values - GDB can save long so we want to keep the scales...
        /// For temp we can convert back to MeasParams
        /// </summary>
        /// <param name="scaledVal"></param>
        public void SetScaledValue(int scaledVal)
        {
            // The qualifier is left as it is, so a NotSet value stays NotSet.
            m_value = Descale(scaledVal, m_precision);
        }

        public static double Descale(int scaledVal, int precision)
        {
            double descaleVal = (double)scaledVal;
            switch (precision)
            {
                case 1: descaleVal = descaleVal / 10.0; break;
                case 2: descaleVal = descaleVal / 100.0; break;
                case 3: descaleVal = descaleVal / 1000.0; break;
                case 4: descaleVal = descaleVal / 10000.0; break;
                default: for (int p = precision; p > 0; p--) { descaleVal = descaleVal / 10.0; } break;
            }
            return descaleVal;
        }

        /// <summary>
        /// Mismatched units, a null operand or an invalid operand give an empty NotSet instance
        /// with a NaN value, not null.
        /// </summary>
        public static MeasParam operator -(MeasParam left, MeasParam right)
        {
            if (left == null || right == null || !left.IsValid || !right.IsValid || left.Units != right.Units)
                return new MeasParam();
            ValueQualify qual = SubtractQualifiers(left.Qualify, right.Qualify);

            int pre = left.Precision > right.Precision ? left.Precision : right.Precision;
            // The subtraction uses integers at the finer precision so the result is exact on that
            // grid.
            int val = left.Scale(pre) - right.Scale(pre);
            double val2 = Descale(val, pre);
            MeasParam val3 = new MeasParam(0, val2, left.Units, qual, pre);
            return val3;
        }

        /// <summary>
        /// Subtracting reverses the direction of the right-hand qualifier before it is merged with the left-hand one.
        /// </summary>
        /// <param name="leftQualifier"></param>
        /// <param name="rightQualifier"></param>
        /// <returns></returns>
        private static ValueQualify SubtractQualifiers(ValueQualify leftQualifier, ValueQualify rightQualifier)
        {
            // Subtracting a high reading gives a low result, so TooHigh/TooLow and Over/UnderRange
            // are swapped before merging.
            if (rightQualifier == ValueQualify.TooHigh)
                rightQualifier = ValueQualify.TooLow;
            else if (rightQualifier == ValueQualify.TooLow)
                rightQualifier = ValueQualify.TooHigh;
            if (rightQualifier == ValueQualify.UnderRange)
                rightQualifier = ValueQualify.OverRange;
            else if (rightQualifier == ValueQualify.OverRange)
                rightQualifier = ValueQualify.UnderRange;
            return MergeQualifiers(leftQualifier, rightQualifier);
        }
        /// <summary>
        /// On a tie the first qualifier is kept.
        /// </summary>
        private static ValueQualify MergeQualifiers(ValueQualify qualifier1, ValueQualify qualifier2)
        {
            int q1Pre = QualifierPrecedent(qualifier1);
            int q2Pre = QualifierPrecedent(qualifier2);
            if (q1Pre < q2Pre)
                return qualifier2;
            return qualifier1;
        }
        /// <summary>
        /// Earlier entries in the precedence array get higher numbers, so Invalid ranks highest and
        /// NotSet lowest. A qualifier that is missing from the array gets 0.
        /// </summary>
        private static int QualifierPrecedent(ValueQualify qualifier)
        {
            int len = valueQualifyPrecedentOrder.Length;
            for (int q = 0; q < len; q++)
            {
                if (qualifier == valueQualifyPrecedentOrder[q])
                {
                    return len - q;
                }
            }
            return 0;
        }

        private string ConvertZeroToString(PeriodStyle perType)
        {
            // special case zero
            if (this.Precision == 0)
                return "0";

            // build the 'scaled' number back into text with decimal point, precision (and sign) 
            string zero = perType == PeriodStyle.Comma ? "0," : "0.";
            for (int p = 0; p < Precision; p++)
            {
                zero += "0";
            }
            return zero;
        }

        /// <summary>
        /// The field order and widths here must match Deserialize exactly: a double, a short
        /// qualifier, an int precision and a short units value.
        /// </summary>
        public override SerializeStatus Serialize(System.IO.BinaryWriter writer)
        {
            if (writer == null)
                return SerializeStatus.InternalError;
            try
            {
                SerializeStatus ok = base.Serialize(writer);
                if (ok == SerializeStatus.OK)
                {
                    writer.Write(m_value);
                    writer.Write((short)m_qualify);
                    writer.Write(m_precision);
                    writer.Write((short)m_units);
                }
                return ok;
            }
            catch
            {
                return SerializeStatus.StreamError;
            }
        }

        protected override SerializeStatus Deserialize(System.IO.BinaryReader reader)
        {
            if (reader == null)
                return SerializeStatus.InternalError;
            try
            {
                SerializeStatus ok = base.Deserialize(reader);
                if (ok == SerializeStatus.OK)
                {
                    m_value = reader.ReadDouble();
                    // The value is cast without checking, so an unknown number becomes an
                    // undefined enum value.
                    m_qualify = (ValueQualify)reader.ReadInt16();
                    m_precision = reader.ReadInt32();
                    m_units = (MeasUnits)reader.ReadInt16();
                }
                return ok;
            }
            catch
            {
                return SerializeStatus.StreamError;
            }
        }
        #endregion
    }
}
