using System;
using System.Linq;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public class LocationInfo
    {
        /// <summary>
        /// In the display length units, rounded to Precision decimal places when built through a
        /// constructor; NaN means not set.
        /// </summary>
        public double Value;
        /// <summary>
        /// -1 means the location is not tied to an event.
        /// </summary>
        public int EventIndex;
        public OtdrEvent Event;
        public int Precision;

        public bool IsValid { get { return !double.IsNaN(Value); } }

        public bool OnEvent { get { return Event != null && EventIndex != -1; } }

        /// <summary>
        /// Constructor for a location that may be associated with an event.
        /// </summary>
        /// <param name="loc">Location in the display length units, May be double.NaN</param>
        /// <param name="eventIdx">Index of the event this location is associated with.</param>
        /// <param name="otdrEvent">The event this location is associated with.</param>
        /// <param name="precision">Number of decimal places.</param>
        public LocationInfo(double loc = double.NaN, int eventIdx = -1, OtdrEvent otdrEvent = null, int precision = 2)
        {
            // Rounding here means two locations built from nearly equal raw values, such as 12.344
            // and 12.3449 at precision 2, compare equal in ValueChanged.
            if(!double.IsNaN(loc))
            loc = new MeasParam(0, loc, MeasUnits.Meters, precision).ValuePrecisionAdjusted;  
            this.Value = loc;
            this.EventIndex = eventIdx;
            this.Event = otdrEvent;
            this.Precision = precision;
            
        }

        /// <summary>
        /// Constructor used when there is no location info associated to an event.
        /// </summary>
        /// <param name="loc">Location of a point on the fiber.</param>
        /// <param name="precision">Number of integral decimal numbers to report</param>
        public LocationInfo(double loc, int precision)
        {
            if(!double.IsNaN(loc))
                loc = new MeasParam(0, loc, MeasUnits.Meters, precision).ValuePrecisionAdjusted;

            this.Value = loc;
            this.EventIndex = -1;
            this.Event = null;
            this.Precision = precision;
        }

		/// <summary>
		/// Constructor from MeasParam.
		/// </summary>
		/// <param name="locationParam">Param.</param>
		public LocationInfo(MeasParam locationParam)
		{
            // A null or invalid parameter gives NaN with precision 2, and the value is taken as
            // given without converting its units to meters.
            this.Value = (locationParam != null && locationParam.IsValid ? locationParam.ValuePrecisionAdjusted : double.NaN);
            this.Precision = (locationParam != null ? locationParam.Precision : 2);
			this.EventIndex = -1;
			this.Event = null;
		}

        public LocationInfo Clone()
        {
            // The event object is shared rather than copied, and the value is rounded again at the
            // same precision.
            return new LocationInfo(Value, EventIndex, Event, Precision);
        }

        /// <summary>
        /// Get Location Text for display. Includes event info if one is associated.
        /// </summary>
        public string LocationText
        {
            get
            {
                // Only EventIndex is checked, so an index other than -1 with a null Event throws
                // here; OnEventText has the same rule.
                if(EventIndex != -1)
                    return string.Format("{0} [{1}: {2}]", LocationValueText, Txt.ON_EVENT, EnumString.Text(Event.Type));

                return LocationValueText;
            }
        }

        /// <summary>
        /// Get just the location formated for display in the specified units.
        /// </summary>
        public string LocationValueText
        {
            get
            {
                if (double.IsNaN(Value))
                    return Txt.NOT_SET;

                return DataString.Text(Value, Precision, UnitMgr.LengthUnits);
            }
        }

        /// <summary>
        /// Get On Event Text.
        /// </summary>
        public string OnEventText
        {
            get
            {
                if(EventIndex == -1)
                    return "";

                return string.Format("{0}:  {1}", Txt.ON_EVENT, EnumString.Text(this.Event.Type));
            }
        }

        /// <summary>
        /// Check if the location value changed compared to the specified one.
        /// </summary>
        /// <param name="compareTo"></param>
        /// <returns></returns>
        public bool ValueChanged(LocationInfo compareTo)
        {
            if(compareTo == null)
                return true;

            // NaN never equals NaN, so two unset locations always report a change.
            return this.Value != compareTo.Value;
        }

        /// <summary>
        /// Check if the specified LocationInfo is not null an if it is valid
        /// </summary>
        /// <param name="locInfo"></param>
        /// <returns></returns>
        public static bool Valid(LocationInfo locInfo)
        {
            return locInfo != null && locInfo.IsValid;
        }

        /// <summary>
        /// Used to calculate a distance between two locations.
        /// </summary>
        /// <param name="loc2">Location to subtract from.</param>
        /// <param name="loc1">Location to subtract.</param>
        /// <returns>Distance between the specified location points.</returns>
        public static LocationInfo operator - (LocationInfo loc2, LocationInfo loc1)
        {
            // The result is tied to no event; if either side is invalid it stays NaN.
            LocationInfo location = new LocationInfo(double.NaN);            

			if (loc1 != null && loc2 != null && loc1.IsValid && loc2.IsValid) 
			{
				location.Value = loc2.Value - loc1.Value;
				// The value is set directly, so the difference is not rounded again; for example
				// 250.5 minus 100.25 gives 150.25 with the left operand's precision.
				location.Precision = loc2.Precision;
			}

            return location;
        }

        /// <summary>
        /// Converts LocationInfo to MeasParam.
        /// </summary>
        /// <param name="locInfo">Location info.</param>
        /// <returns>MeasParam form of the location info, or null if locInfo is null.</returns>
        public static explicit operator MeasParam(LocationInfo locInfo) 
        {
            if(locInfo == null)
                return null;

            // The value is already in the current display length units, so it is labelled with
            // them.
            return new MeasParam(0, locInfo.Value, UnitMgr.LengthUnits, locInfo.Precision);            
        }

        /// <summary>
        /// Converts MeasParam to LocationInfo.
        /// </summary>
        /// <param name="locMeasParam">MeasParam to convert.</param>
        /// <returns>LocationInfo form of the input parameter, or null if the parameter is null.</returns>
        public static explicit operator LocationInfo(MeasParam locMeasParam)
        {
            // The event association of the source location is not carried over, and the value is
            // taken as given without converting units.
            return locMeasParam != null ? new LocationInfo(locMeasParam.Value, -1, null, locMeasParam.Precision) : null;
        }
    } // End of LocationInfo
}
