namespace TesterInterfaceBase
{
	/// <summary>
	/// Start and stop distances along the fiber, measured from one end.
	/// </summary>
	public class OtdrSpanLocation : OtdrSerializer
	{
		public MeasParam Start;
		public MeasParam Stop;
		public FiberEnd End;

		protected override int CurrentVersion
		{
			get{ return 1;}
		}

		// Setting the precision via a function allows changing precision at any time the host deems the precision should change
		static public int Precision(MeasUnits lengthUnits) 
		{ 
			// Feet round to 1 decimal place, meters to 2.
			return ((lengthUnits == MeasUnits.Feet) ? 1 : 2); 
		}

		public OtdrSpanLocation()
		{
			// Default constructor
			End = FiberEnd.None;
		}

		public OtdrSpanLocation(MeasParam start, MeasParam stop, FiberEnd end)
		{
			Start = (start != null) ? (start.Clone() as MeasParam) : null;
			Stop = (stop != null) ? (stop.Clone() as MeasParam) : null;
			End = end;
		}

		public OtdrSpanLocation Clone()
		{
			return new OtdrSpanLocation(this.Start, this.Stop, End);
		}
		
		public override string ToString()
		{
			return string.Format("{0} to {1} {2}", Start, Stop, (End == FiberEnd.End1) ? "End1" : "End2");
		}

		public bool IsDifferentFrom(OtdrSpanLocation other)
		{
			/*
			 * Compares two locations to see if they are the same or different - uses
			 * IsValid and precision of measurements to compare locations
			 * 
			 * It is assume both locations are in the same units (m or feet) although that is not explicitly checked
			 */
			if (other == null)
			{
				// A null other counts as not valid, so the result is different exactly when this
				// location is valid.
				return this.IsValid;	// different if other is not valid
			}
			if (!this.IsValid && !other.IsValid)
			{
				return false;	// same when both are undefined
			}
			if (this.IsValid && other.IsValid)
			{
				// equal (not different) when start and stop are same within the expected precision of the location
				if (!MeasParam.EqualWithinPrecision(this.Start, other.Start))
				{
					return true;
				}
				if (!MeasParam.EqualWithinPrecision(this.Stop, other.Stop))
				{
					return true;
				}
				return false;
			}

			return true; // different if one is valid and the other is not valid
		}

		static public bool Valid(OtdrSpanLocation spanLoc)	{return (spanLoc != null && spanLoc.IsValid);}

		static public bool IsDifferent(OtdrSpanLocation loc1, OtdrSpanLocation loc2)
		{
			// Two locations that are both not valid count as equal. Two valid ones also differ
			// when their End differs.
			return Valid(loc1) != Valid(loc2) || (Valid(loc1) && Valid(loc2) &&
				 (loc1.IsDifferentFrom(loc2) || loc1.End != loc2.End));
		}

		// Properties NO associated fields
		public bool IsValid
		{
			// Both start and stop must be valid
			get { return MeasParam.Valid(Start) && MeasParam.Valid(Stop); }
		}

		public bool InFeet
		{
			get 
			{
				if (!IsValid)
				{
					return false;
				}
				// The units are taken from Start alone; Stop is assumed to match.
				return (Start.Units == MeasUnits.Feet);
			}
		}

		public MeasParam Length
		{
			get
			{
				if (!IsValid)
				{
					return null;
				}
				// Can be negative when Start is greater than Stop; see ReverseIfNeeded.
				return Stop - Start;
			}
		}

		public bool IsEnd1
		{
			get { return this.End == FiberEnd.End1; }
		}

		public void ToFeet()
		{
			if (!InFeet)
			{
				if (Start != null)
				{
					Start = MeasUnitConverter.ToFeet(Start);
				}
				if (Stop != null)
				{
					Stop = MeasUnitConverter.ToFeet(Stop);
				}
			}
		}

		public void ToMeters()
		{
			if (InFeet)
			{
				if (Start != null)
				{
					Start = MeasUnitConverter.ToMeters(Start);
				}
				if (Stop != null)
				{
					Stop = MeasUnitConverter.ToMeters(Stop);
				}
			}
		}

		/// <summary>
		/// For example, with a length of 1000 and a span of 100 to 250 on End1, the result is 750
		/// to 900 on End2.
		/// </summary>
		public void ToOtherEnd(MeasParam fiberLengthOtherEnd)
		{
			/*
			 * Converts THIS location measured in an OtdrO1 into an OtdrO2 location,
			 * and vice versa, assuming that the End value is converted too.
			 * 
			 * The result is the exact same physical location, but flipped left/right.
			 */
			if (IsValid && fiberLengthOtherEnd != null)
			{
				if (fiberLengthOtherEnd.Units != Start.Units)
				{
					// need to get all quantities into the same units
					if (Start.Units == MeasUnits.Meters)
					{
						// The converter returns the converted value, which replaces fiberLengthOtherEnd.
						fiberLengthOtherEnd = MeasUnitConverter.ToMeters(fiberLengthOtherEnd);
					}
					else
					{
						fiberLengthOtherEnd = MeasUnitConverter.ToFeet(fiberLengthOtherEnd);
					}
				}
				MeasParam newStart = fiberLengthOtherEnd - this.Stop;
				MeasParam newStop = fiberLengthOtherEnd - this.Start;
				this.Start = newStart;
				this.Stop = newStop;
				this.End = (this.End == FiberEnd.End1) ? FiberEnd.End2 : FiberEnd.End1;
			}
		}

		/// <summary>
		/// Unlike ToOtherEnd, this keeps End unchanged. It changes this object and also returns a
		/// new copy.
		/// </summary>
		public OtdrSpanLocation Flip(MeasParam fiberLength)
		{
			// quantities must be both defined, and in that case are expected to be in the same units (feet or meters)
			if (IsValid && MeasParam.Valid(fiberLength))
			{
				if (fiberLength.Units != Start.Units)
				{
					// need to get all quantities into the same units
					if (Start.Units == MeasUnits.Meters)
					{
						fiberLength = MeasUnitConverter.ToMeters(fiberLength);
					}
					else
					{
						fiberLength = MeasUnitConverter.ToFeet(fiberLength);
					}
				}
				// For example, with a length of 1000 and a span of 100 to 250, the result is 750
				// to 900.
				MeasParam start = fiberLength - this.Stop;
				MeasParam stop = fiberLength - this.Start;
				this.Start = start;
				this.Stop = stop;
				return new OtdrSpanLocation(start, stop, End);
			}
			return null;
		}

		public void ReverseIfNeeded()
		{
			// note that this can happen eg. if someones makes a picker start at a small length and then move it
			// to go through the fiberEnd position off the far side of the cable
			if (IsValid && Start > Stop)
			{
				MeasParam tmp = Start;
				Start = Stop;
				Stop = tmp;
			}
		}

		protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
		{
			// The stored order is End, then Start, then Stop.
			OtdrSerializer.PackUnpack(ref End, writer, reader);
			OtdrSerializer.PackUnpack(ref Start, ref status, writer, reader);
			OtdrSerializer.PackUnpack(ref Stop, ref status, writer, reader);
		}
	}
}
