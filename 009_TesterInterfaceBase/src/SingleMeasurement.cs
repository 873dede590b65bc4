using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
	/// <summary>
	/// One test result: the test type, a pass/fail status, and a keyed ParamCollection holding the
	/// measured value, limits, margins and other attributes. Margins are derived lazily from the
	/// measured value and limits, then cached in the collection.
	/// </summary>
	public class SingleMeasurement
	{
		private TestID m_testType;
		private ResultStatus m_status;
		private ParamCollection m_params;

		public SingleMeasurement() : base()
		{
			m_params = new ParamCollection();

			m_testType = TestID.NotSet;
			m_status = ResultStatus.NotSet;
		}
		
		public SingleMeasurement(TestID testType)
		{ 
			m_params = new ParamCollection();
 
			m_testType = testType;
			m_status = ResultStatus.NotSet;
		}

		// Both the copper and fiber instantiations specify a custom copy method, i.e. 'Clone()'
		// This single instantiation supports a compatible Clone function as well as a custom one.
		public SingleMeasurement Clone()
		{
			SingleMeasurement workItem = new SingleMeasurement();
	
			workItem.m_testType = this.m_testType;
			workItem.m_status = this.m_status;
			workItem.m_params = this.m_params.Clone();

			return workItem;
		}

		// Both the copper and fiber instantiations specify a custom comparison method, i.e. 'IsSameAs()'
		// This instantiation supports a custom IsSameAs function, but does not define a custom 'Equals().
		public bool IsSameAs(SingleMeasurement other)
		{
			if (other == null)
			{
				return false;
			}
			if (this == other)
			{
				return true;
			}

			if (m_testType != other.m_testType)
				return false;
			if (m_status != other.m_status)
				return false;
			if (!m_params.IsSameAs(other.m_params))
				return false;

			return true;
		}

		/// <summary>
		/// Does this measurement contain valid data for the measurement itself
		/// and/or a valid result status.?
		/// </summary>
		public bool HasValidMeasurementOrStatus
		{
			get
			{
				MeasParam m = Measured;
				if (m != null)
				{
					return (m.IsValid || EnumMapper.IsSetAndValid(m_status));
				}
				return EnumMapper.IsSetAndValid(m_status);
			}
		}

		public TestID TestType
		{
			get { return m_testType; }
			set
			{
				m_testType = value;
			}
		}

		public ResultStatus Status
		{
			get { return m_status; }
			set { m_status = value; }
		}

		// This function checks both the pass/fail status andd the 
		// limit-html status (pass/fail)
		public ResultStatus GetValLimStatus()
		{
			MeasParam meas_val = this.Measured;
			MeasParam limit_hi = this.LimitHi;
			MeasParam limit_lo = this.LimitLo;

			// Assume that if we don't know better.
			ResultStatus overall_stat = ResultStatus.Invalid;

			if ((meas_val != null) && meas_val.IsValid)
			{
				// Make sure the comparison is always done with whatever
				// precision is currently appropriate for the measurement's
				// units, regardless of the precision of the limit or
				// as originally specified for the measurement.
				if ((limit_hi != null) && limit_hi.IsValid)
					overall_stat = (meas_val.ValueScaled(meas_val.Precision) > limit_hi.ValueScaled(meas_val.Precision)) ? ResultStatus.Fail : ResultStatus.Pass;

				if ((limit_lo != null) && limit_lo.IsValid)
				{
					ResultStatus lo_stat = meas_val.ValueScaled(meas_val.Precision) < limit_lo.ValueScaled(meas_val.Precision) ? ResultStatus.Fail : ResultStatus.Pass;

					// When both limits apply, whichever status has the lower enum value wins. This
					// combination relies on the ordering of ResultStatus.
					if (lo_stat < overall_stat)
						overall_stat = lo_stat;
				}
			}

			return overall_stat;
		}

		public Param this[ParamID paramID]
		{
			get
			{
				return m_params[(int)paramID];
			}
		}

		public MeasParam Measured
		{
			get
			{
				return GetMeasParam(ParamID.MeasValue);
			}
		}

		public void UpdateMeasuredValue(MeasParam updatedMeasVal)
		{
			if (updatedMeasVal != null)
			{
				MeasParam measVal = this.Measured;
				if (measVal == null)
				{
					// This is expected to be the only place where a 
					// measured value can be added to a measurement.
					updatedMeasVal.Id = (int)ParamID.MeasValue;
					AddParam(updatedMeasVal);
				}
				else
				{
					measVal.Load(updatedMeasVal);
				}

				// If measured value sets change...
				RemoveMarginHi();
				RemoveMarginLo();
				m_status = this.GetValLimStatus();
			}
		}

		public void UpdateMeasuredValue(double val, int precision = -1)
		{
			MeasParam measVal = this.Measured;
			if (measVal == null)
			{
				// This is expected to be the only place where a 
				// measured value can be added to a measurement.
				measVal = new MeasParam((int)ParamID.MeasValue, val);

				measVal.Precision = 2;

				AddParam(measVal);
				m_status = this.GetValLimStatus();
 			}
			else
			{
				measVal.Value = val;
				// A real number written over a value that was not valid marks it Good. Writing NaN
				// leaves the qualifier as it was.
				if (!double.IsNaN(val) && !measVal.IsValid)
				{
					measVal.Qualify = MeasParam.ValueQualify.Good;
				}

				// Precision only ever increases here; a lower requested precision is ignored.
				if (precision > measVal.Precision)
				{
					// The only way to set a higher level of precision in an 
					// analytical instrument is through explicit specification 
					// in the testing or the DAQ process or during data analysis.
					measVal.Precision = precision;
				}
				// Requests for lower precision are ignored, so that upstream
				// processes cannot always set the lowest level of precision.

				// If measured value sets change...
				RemoveMarginHi();
				RemoveMarginLo();
				m_status = this.GetValLimStatus();
			}
		}

		public MeasParam Limit // Returns the preferred limit
		{
			get
			{
				MeasParam limitHi = this.LimitHi;
				MeasParam limitLo = this.LimitLo;

				// Caution - new/unexpected qualifiers can cause ill-defined states
				if (limitLo != null && limitLo.Qualify != MeasParam.ValueQualify.MinLimit)
				{
					limitLo.Qualify = MeasParam.ValueQualify.MinLimit;
				}

				// Returns the limit that allows the minimum amount of margin.
				if ((limitHi != null) && (limitLo == null))
				{
					// If only the hi-limit is defined...
					return limitHi;
				}

				if ((limitLo != null) && (limitHi == null))
				{
					// If only the lo-limit is defined...
					return limitLo;
				}

				if ((limitLo == null) && (limitHi == null))
				{
					// No limits; nothing to return!
					return null;
				}

				// If both lo- *AND* hi- limits are defined, we need to
				// figure out whether margins are defined and how 
				// they compare to margins.
				MeasParam marginHi = this.MarginHi;
				MeasParam marginLo = this.MarginLo;
				if ((marginHi != null) && (marginLo != null))
				{
					// If margin hi & lo are inverted, they are not
					// what we need.
					bool isInverted = marginLo < marginHi;

					// Normally, the lesser of the two defines the worst-case
					if (!isInverted)
					{
						// Return worst hi limit
						return limitHi;
					}
					else
					{
						// Return worst lo limit
						return limitLo;
					}
				}
				else if ((marginHi == null) && (marginLo == null))
				{
					// Decision is arbitrary; return the strictest limit
					return limitHi;
				}
				else if ((marginHi != null) && (marginLo == null))
				{
					// No margin low; return high
					return limitHi;
				}
				else
				{
					// No margin high; return low
					return limitLo;
				}
			}
		}

		// RULES FOR DEFAULTS
		// Sometimes a default value is needed even though no limits are
		// explicitly defined.
		// If no limits are defined at all, there are no margins at all.
		// When there are limits defined but no margins, we can use the
		// raw limit values to identified which should be used as a
		// default. When margins are defined, they are specified relative
		// to DAQ values, not the limits that were in place when the measurement
		// was made. If the olimits have chnaged since the DAQ they may not
		// match up to the margins very well.

		public MeasParam LimitDefaultHi // Returns the preferred limit
		{
			get
			{
				MeasParam limitHi = this.LimitHi;
				MeasParam limitLo = this.LimitLo;

				// Caution - new/unexpected qualifiers can cause ill-defined states
				if (limitLo != null && limitLo.Qualify != MeasParam.ValueQualify.MinLimit)
				{
					limitLo.Qualify = MeasParam.ValueQualify.MinLimit;
				}

				// Returns the limit that allows the minimum amount of margin.
				if ((limitHi != null) && (limitLo == null))
				{
					// If only the hi-limit is defined...
					return limitHi;
				}

				if ((limitLo != null) && (limitHi == null))
				{
					// If only the lo-limit is defined...
					return limitLo;
				}

				if ((limitLo == null) && (limitHi == null))
				{
					// No limits; nothing to return!
					return null;
				}

				// If both lo- *AND* hi- limits are defined, we need to
				// return a default value.
				// If the low margin is negative, return the lower limit;
				// otherwise return the higher limit
				if ((float)this.MarginLo < 0.0f)
					return limitLo;

				return limitHi;
			}
		}

		public MeasParam LimitLo
		{
			get
			{
				return GetMeasParam(ParamID.LimitLo);
			}
		}

		public MeasParam LimitHi
		{
			get 
			{ 
				return GetMeasParam(ParamID.LimitHi); 
			}
		}

		public MeasParam MarginLo
		{
			get
			{ 
				// If no margin is stored, one is calculated and added. From then on it stays
				// cached until RemoveMarginLo is called or the measured value is updated.
				MeasParam margin = GetMeasParam(ParamID.MarginLo);
				if (margin == null)
				{
					// if not explicitly defined, create a default
					// if it doesn't exist.
					margin = this.CalculateMarginLo();
					if (margin != null)
					{
						AddParam(margin);
					}
				}
				return margin;
			}
		}

		public MeasParam MarginHi
		{
			get 
			{
				// Same lazy calculate-and-cache rule as MarginLo, using the high limit.
				MeasParam margin = GetMeasParam(ParamID.MarginHi);
				if (margin == null)
				{
					// if not explicitly defined, create a default
					// if it doesn't exist.
					margin = this.CalculateMarginHi();
					if (margin != null)
					{
						AddParam(margin);
					}
				}
				return margin;
			}
		}

		public void RemoveMarginHi()
		{
			m_params.Remove((int)ParamID.MarginHi);
		}

		public void RemoveMarginLo()
		{
			m_params.Remove((int)ParamID.MarginLo);
		}

		public void RemoveLimitHi()
		{
			m_params.Remove((int)ParamID.LimitHi);
		}

		public void RemoveLimitLo()
		{
			m_params.Remove((int)ParamID.LimitLo);
		}

		public MeasParam Margin // Returns the preferred margin
		{
			get
			{
				MeasParam marginHi = this.MarginHi;
				MeasParam marginLo = this.MarginLo;

				// Returns the margin with the lowest value (if units are 
				// equal) or the value in 1/100ths (if units are different).
				if ((marginHi != null) && (marginLo != null))
				{ 
					// Relies on MeasParam's comparison operator. When the two margins are equal,
					// the low margin is returned.
					return (marginHi < marginLo) ? marginHi : marginLo;
				}
				else if (marginHi != null)
				{
					// Only margin hi defined
					return marginHi;
				}
				else if (marginLo != null)
				{
					// Only margin lo defined
					return marginLo;
				}

				// Neither margin is defined; nothing to return
				return null;
			}
		}

		public MeasParam MarginDefaultHi // Returns the preferred margin
		{
			get
			{
				MeasParam marginHi = this.MarginHi;

				if (marginHi != null)
				{ 
					return marginHi;
				}

				// Otherwise margin lo, or nothing if neither is defined
				return this.MarginLo;
			}
		}

		public MeasParam MarginDefaultLo
		{
			get
			{
				MeasParam marginLo = this.MarginLo;
				if (marginLo != null)
				{
					return marginLo;
				}

				// Otherwise margin hi, or nothing if neither is defined
				return this.MarginHi;
			}
		}

		/// <summary>
		/// Specifying measurement units for display of Value/Limit/Min. 
		/// In instances where Value/Limit/Min is not set, Units is
		/// expected to be undefined too.
		/// </summary>
		public MeasUnits Units
		{
			get
			{
				if (this.Measured != null)
				{
					return this.Measured.Units;
				}
				else
				{
					return MeasUnits.NotSet;
				}
			}
		}

		public CopperEnd CopperEnd
		{
			// An ID value stored that is not defined in CopperEnd reads back as NotSet, because of
			// the Enum.IsDefined check.
			get { return (CopperEnd)GetParam(ParamID.End, typeof(CopperEnd), (int)CopperEnd.None); }
			// CopperEnd and FiberEnd share ParamID.End, so setting one overwrites the other.
			set { AddParam(ParamID.End, (int)value); }
		}

		public FiberEnd FiberEnd
		{
			get { return (FiberEnd)GetParam(ParamID.End, typeof(FiberEnd), (int)FiberEnd.None); }
			set { AddParam(ParamID.End, (int)value); }
		}

		public int MeasurementType 
		{
			get { return GetParam(ParamID.MsmtType, 0); }
			set { AddParam(ParamID.MsmtType, value); }
		}

		// Valid only for copper measurements
		public PairID Pair
		{
			get { return (PairID)GetParam(ParamID.PairID, typeof(PairID), (int)PairID.NotSet); }
			set { AddParam(ParamID.PairID, (int)value); }
		}

		public float Frequency
		{
			get { return GetParam(ParamID.Frequency, 0.0f); }
			set { AddParam(ParamID.Frequency, value); }
		}

		public bool IsWorstMarginSpecified
		{
			get { return GetParam(ParamID.WorstMarginSpecified, false); }
			set { AddParam(ParamID.WorstMarginSpecified, value); }
		}

		public float Wavelength
		{
			get { return GetParam(ParamID.Wavelength, 0.0f); }
			set { AddParam(ParamID.Wavelength, value); }
		}

		public LightSrcType LightSource
		{
			get { return (LightSrcType)GetParam(ParamID.LightSourceType, typeof(LightSrcType), (int)LightSrcType.None); }
			set { AddParam(ParamID.LightSourceType, (int)value); }
		}

		public MeasParam LossReference
		{
			get { return GetMeasParam(ParamID.LossReference); }
		}

		public DateTime LossReferenceDate
		{
			get { return GetParam(ParamID.LossReferenceDate, LwDataDate.Default1970); }
			set { AddParam(ParamID.LossReferenceDate, value); }
		}

		public float Length
		{
			get { return GetParam(ParamID.Length, float.NaN); }
			set { AddParam(ParamID.Length, value); }
		}

		public MeasParam MinimumPower
		{
			get { return GetMeasParam(ParamID.MinimumPower); }
		}

		public MeasParam MaximumPower
		{
			get { return GetMeasParam(ParamID.MaximumPower); }
		}

		public MeasParam ReferencePower
		{
			get { return GetMeasParam(ParamID.ReferencePower); }
		}

		public MeasParam ReferencePowerLoss
		{
			get { return GetMeasParam(ParamID.RefPowerLoss); }
		}

		public MeasParam ReferencePowerLossMin
		{
			get { return GetMeasParam(ParamID.RefPowerLossMin); }
		}

		public MeasParam ReferencePowerLossMax
		{
			get { return GetMeasParam(ParamID.RefPowerLossMax); }
		}

		/// <summary>
		/// Determines whether this measurement has a lower margin than a specified measurement.
		/// </summary>
		public bool IsMarginLessThan(SingleMeasurement compareMeas)
		{
			if (compareMeas != null) // has to be valid, otherwise return false
			{
				MeasParam thisMargin = this.Margin;
				MeasParam testMargin = compareMeas.Margin;
				// A null own margin always gives false, so a measurement without margins never
				// ranks lower.
				if (thisMargin != null) // invalid margins will be returned as null, not provided an invalid parameter
				{
					// invalid margins will return false, therefore forcing an invalid margin to never be returned
					return thisMargin < testMargin; 
				}
			}
			return false;
		}

		/// <summary>
		/// Determines whether this measurement has a lower measured value than a specified measurement.
		/// </summary>
		public bool IsValueLessThan(SingleMeasurement compareMeas)
		{
			if (compareMeas != null) // has to be valid, otherwise return false
			{
				MeasParam thisValue = this.Measured;
				MeasParam testValue = compareMeas.Measured;
				if (thisValue != null) // invalid values will be returned as null, not provided an invalid parameter
				{
					// invalid values will return false, therefore forcing an invalid measurement to never be returned
					return thisValue < testValue;
				}
			}
			return false;
		}

		/// <summary>
		/// Determines whether this measurement has a higher measured value than a specified measurement.
		/// </summary>
		public bool IsValueGreaterThan(SingleMeasurement compareMeas)
		{
			if (compareMeas != null) // has to be valid, otherwise return false
			{
				MeasParam thisValue = this.Measured;
				MeasParam testValue = compareMeas.Measured;
				if (thisValue != null) // invalid values will be returned as null, not provided an invalid parameter
				{
					// invalid values will return false, therefore forcing an invalid measurement to never be returned
					return thisValue > testValue;
				}
			}
			return false;
		}

		public bool IsValueEqualTo(SingleMeasurement compareMeas)
		{
			if (compareMeas != null) // has to be valid, otherwise return false
			{
				MeasParam thisValue = this.Measured;
				MeasParam testValue = compareMeas.Measured;
				if (thisValue != null) // invalid values will be returned as null, not provided an invalid parameter
				{
					// invalid values will return false, therefore forcing an invalid measurement to never be returned
					return thisValue == testValue;
				}
			}
			return false;
		}

		public bool IsWorseThan(SingleMeasurement compareMeas)
		{
			// Any measurement counts as worse than a missing one.
			if (compareMeas == null)
				return true;

			// A lower status enum value counts as worse; margins and values only break ties.
			if (this.Status < compareMeas.Status)
				return true;
			else if (this.Status > compareMeas.Status)
				return false;

			// At or above Invalid a margin is not used, and the comparison goes straight to
			// the measured values.
			if (this.Status < ResultStatus.Invalid)
			{
				// Even if margin info cannot be determined, we always
				// have measured values and we still apply those.

				MeasParam thisMargin = this.Margin;
				MeasParam testMargin = compareMeas.Margin;
				if ((thisMargin != null) && (testMargin != null))
				{
					// A smaller margin is worse. When only this side's margin is valid and the
					// other side has no valid measured value, this side counts as worse.
					if (thisMargin.IsValid && testMargin.IsValid)
						return (thisMargin < testMargin);
					else if (thisMargin.IsValid ) 
					{
						if ((compareMeas.Measured == null) || !compareMeas.Measured.IsValid)
							return true;

						// Doesn't hurt to fall through to the
						// measured value comparison.
					}
				}
			}

			// If status is the same or margins not specified, check values instead.
			return IsValueGreaterThan(compareMeas);
		}

		public SingleMeasurement.ValueComparePrecedent GetValueComparePrecedent()
		{
			// Without a usable value there is no precedence, so the value comparison treats the
			// measurement as least severe.
			if ((Measured == null) || double.IsNaN(Measured.Value))
				return SingleMeasurement.ValueComparePrecedent.NotSet;

			// Zero counts as positive.
			bool isPositive = this.Measured.Value >= 0.0;

			switch (Status)
			{
				case ResultStatus.NotSet:
				case ResultStatus.Invalid:
				// These statuses are ranked as failing precedents, above any ordinary positive or
				// negative one.
				case ResultStatus.FailAcceptable:
				{
					if (!isPositive)
						return SingleMeasurement.ValueComparePrecedent.NegFail;
					else
						return SingleMeasurement.ValueComparePrecedent.PosFail;
				}
				default:
				{
					if (!isPositive)
						return SingleMeasurement.ValueComparePrecedent.Negative;
					else
						return SingleMeasurement.ValueComparePrecedent.Positive;
				}
			}
		}

		public bool IsValueWorseThan(SingleMeasurement compareMeas)
		{
			if (compareMeas == null)
				return true;

			SingleMeasurement.ValueComparePrecedent testPrecedent = compareMeas.GetValueComparePrecedent();
			SingleMeasurement.ValueComparePrecedent thisPrecedent = this.GetValueComparePrecedent();
			
			// if thisMeas is NotSet
			if (thisPrecedent == SingleMeasurement.ValueComparePrecedent.NotSet)
				return false;

			// else if testMeas is NotSet
			if (testPrecedent == SingleMeasurement.ValueComparePrecedent.NotSet)
				return true;

			// else if we are comparing two positive states...
			if (((thisPrecedent & SingleMeasurement.ValueComparePrecedent.Positive) > 0) &&
			    ((testPrecedent & SingleMeasurement.ValueComparePrecedent.Positive) > 0))
			{
				// return highest value
				return (this.Measured > compareMeas.Measured);
			}
			else if (thisPrecedent != testPrecedent)
			{
				// return the first one worse than the second one
				return thisPrecedent > testPrecedent;
			}

			// else we are comparing measurements with the same preceddent...
			// return lowest value
			return (this.Measured < compareMeas.Measured);
		}

		public void EqualizePrecision()
		{
			// Reading MarginHi/MarginLo here can create and cache margin params before their
			// precision is raised.
			MeasParam[] measParams = { this.Measured, this.LimitHi, this.LimitLo, this.MarginHi, this.MarginLo };
			int highestPrecision = 0;
			foreach (MeasParam param in measParams)
			{
				if (param != null)
				{
					if (param.Precision > highestPrecision)
						highestPrecision = param.Precision;
				}
			}
			foreach (MeasParam param in measParams)
			{
				if (param != null)
				{
					// Every present param is raised to the largest precision found. Example:
					// precisions 1, 2 and 3 all become 3.
					param.Precision = highestPrecision;
				}
			}
		}

		public SerializeStatus Serialize(BinaryWriter writer)
		{
			if (writer == null)
				return SerializeStatus.InternalError;

			try
			{
				// Stream layout: Int16 test type, Int16 status, then the parameter collection.
				// Deserialize must read in exactly this order.
				writer.Write((Int16)m_testType);
				writer.Write((Int16)m_status);
				return m_params.Serialize(writer);
			}
			catch
			{
				return SerializeStatus.StreamError;
			}
		}

		public SerializeStatus Deserialize(BinaryReader reader)
		{
			if (reader == null)
				return SerializeStatus.InternalError;

			try
			{
				m_testType = (TestID)reader.ReadInt16();
				m_status = (ResultStatus)reader.ReadInt16();

				// The test type and status are already overwritten if reading the parameters fails
				// afterwards.
				return m_params.Deserialize(reader);
			}
			catch
			{
				return SerializeStatus.StreamError;
			}
		}

		// A query is a collection of parameters with enough attributes
		// to identify a particular measurement as opposed to all
		// measurements. Queries typically have fewer parameters
		// than a complete measurement description and ignore any given
		// parameter where no value is given since 0 and -1 tend to
		// have meaningful values for a particular parameter.
		public bool Matches( ParamCollection query )
		{
			if (m_params == null) { return false; }
			return m_params.Matches( query );
		}


		/* Implementation functions */
		public bool HasParam(ParamID id)
		{
			if (m_params == null) { return false; }
			return m_params.HasID( (int)id );
		}

		public Param GetParam(ParamID id)
		{
			if (m_params == null) { return null; }
			return m_params[( (int)id ) ];
		}

		private int GetParam( ParamID id, int defaultVal )
		{
			if (m_params == null) { return defaultVal; }
			return m_params.GetValue( (int)id, defaultVal );
		}

		private float GetParam( ParamID id, float defaultVal )
		{
			if (m_params == null) { return defaultVal; }
			return m_params.GetValue( (int)id, defaultVal );
		}

		private int GetParam( ParamID id, Type enumType, int defaultVal )
		{
			if (m_params == null) { return defaultVal; }
			int enumVal = m_params.GetValue( (int)id, defaultVal );
			// Stored integers not defined in enumType fall back to defaultVal, so callers always
			// get a named enum value or the default.
			return Enum.IsDefined( enumType, enumVal ) ? enumVal : defaultVal;
		}

		private bool GetParam( ParamID id, bool defaultVal )
		{
			if (m_params == null) { return defaultVal; }
			return m_params.GetValue( (int)id, defaultVal );
		}

		private DateTime GetParam( ParamID id, DateTime defaultVal )
		{
			if (m_params == null) { return defaultVal; }
			return m_params.GetValue( (int)id, defaultVal );
		}

		private MeasParam GetMeasParam(ParamID id)
		{
			return GetParam( id ) as MeasParam;
		}

		public void AddParam( Param measParam )
		{
			if (m_params != null) { m_params.Set( measParam ); }
		}

		private void AddParam( ParamID id, int val)
		{
			if (m_params != null) { m_params.SetValue( (int)id, val ); }
		}

		private void AddParam( ParamID id, float val)
		{
			if (m_params != null) { m_params.SetValue( (int)id, val ); }
		}

		private void AddParam( ParamID id, bool val)
		{
			if (m_params != null) { m_params.SetValue( (int)id, val ); }
		}

		private void AddParam( ParamID id, DateTime val)
		{
			if (m_params != null) { m_params.SetValue( (int)id, val ); }
		}

		/// <summary>
		/// Initializes both the hi and lo margins, where sensible.
		/// Target margins are initialized based on the current
		/// measurement relative to the correspoding hi/lo limit, 
		/// if set.
		/// </summary>
		private MeasParam CalculateMarginLo()
		{
			MeasParam limitLo = this.LimitLo;
			if (limitLo == null)
				return null;

			MeasParam meas = this.Measured;
			if (meas == null)
				return null;

			MeasParam newMargin = new MeasParam((int)ParamID.MarginLo);
			// The low margin is the value minus the limit. Example: value 5.0 and low limit 3.0
			// give a margin of 2.0; a negative result means below the limit.
			newMargin.Value = meas.Value - limitLo.Value;
			newMargin.Units = meas.Units;
			newMargin.Precision = meas.Precision;
			// A limit qualified NoMargin still yields a margin param, but one marked Invalid, so
			// margin comparisons ignore it.
			if (limitLo.Qualify == MeasParam.ValueQualify.NoMargin)
			{
				newMargin.Qualify = MeasParam.ValueQualify.Invalid;
			}
			else
			{
				newMargin.Qualify = meas.Qualify;
			}
			return newMargin;
		}

		private MeasParam CalculateMarginHi()
		{
			MeasParam limitHi = this.LimitHi;
			if (limitHi == null)
				return null;

			MeasParam meas = this.Measured;
			if (meas == null)
				return null;

			MeasParam newMargin = new MeasParam((int)ParamID.MarginHi);
			// The high margin is the limit minus the value. Example: limit 10.0 and value 7.5 give
			// 2.5; a negative result means over the limit.
			newMargin.Value = limitHi.Value - meas.Value;
			newMargin.Units = meas.Units;
			newMargin.Precision = meas.Precision;
			if (limitHi.Qualify == MeasParam.ValueQualify.NoMargin)
			{
				newMargin.Qualify = MeasParam.ValueQualify.Invalid;
			}
			else
			{
				newMargin.Qualify = meas.Qualify;
			}
			return newMargin;
		}


		/// <summary>
		/// These values are the integer keys inside ParamCollection and in the serialized stream.
		/// Reordering them changes what stored data maps to.
		/// </summary>
		public enum ParamID
		{
			NotSet = 0,
			MeasValue,
			LimitLo,
			LimitHi,
			MarginLo,
			MarginHi,
			End,
			MsmtType,
			PairID,
			Frequency,
			WorstMarginSpecified,
			Wavelength,
			LightSourceType,
			LossReference,
			LossReferenceDate,
			MinimumPower,
			MaximumPower,
			ReferencePower,
			RefPowerLoss,
			RefPowerLossMin,
			RefPowerLossMax,
			Length
		};

		public String Unit { get; set; }
		public string SignalValue { get; set; }

		/// <summary>
		/// Bit 1 = negative, bit 2 = positive, bit 4 = failing. The numeric order is used directly
		/// to rank severity in IsValueWorseThan.
		/// </summary>
		public enum ValueComparePrecedent
		{
			NotSet = 0,
			Negative = (1),
			Positive = (1 << 1),
			NegFail = (1 | (1 << 2)),
			PosFail = ((1 << 1) | (1 << 2))
		};
	}
}
