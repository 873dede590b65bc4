using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// indicates that a full trace and a subset of a full trace can be made from a series of measurments
    /// this is done to improve speed .  90% of the points in Cleave and RibbonTester traces are very close to 
    /// each other and creating a full trace scaled area and full trace graph is very sutble.
    /// We can create a full trace and then a series of traces for each span.
    /// </summary>
    public class GraphConfigOtrdTraceParams
    {
        public SeriesMeasurement trace = null;   //the series to use to create the graph
        public SeriesMeasurement beforeSpanTrace = null;   //include the points before this (in visible intensity order) in the trace
        public SeriesMeasurement afterSpanTrace = null;   //include the points after this (in visible intensity order) in the trace

        public Color color;
        public string name;
        public int pointCount;
        public bool startOfFullTraceIncluded;
        public bool endOfFullTraceIncluded;

        public double minX, maxX, minY, maxY;

        /// <summary>
        /// constructor that starts the full trace 
        /// </summary>
        public GraphConfigOtrdTraceParams(SeriesMeasurement fullTrace, Color traceColor, string traceName)
        {
            // A null series leaves every field at its default: trace null, color empty, pointCount
            // zero, both start/end flags false.
            if (fullTrace == null) return;

            trace = fullTrace;
            // The traceColor argument is never read; color always comes from the wavelength,
            // truncated to an int.
            color = GraphConfig.OtdrTraceColor((int)fullTrace.Wavelength);
            name = traceName;
            pointCount = fullTrace.Count;
            // A full trace always covers both ends of itself.
            startOfFullTraceIncluded = true;
            endOfFullTraceIncluded = true;
            // The ranges are copied once here; later changes to the series do not update them.
            minX = fullTrace.MinimumX;
            maxX = fullTrace.MaximumX;
            minY = fullTrace.MinimumY;
            maxY = fullTrace.MaximumY;

        }

        public bool IsFullTrace //True if the full trace is to be drawned
        {
            // Only the span bounds are checked, so a null-series instance with no bounds still
            // reports true.
            get { return (beforeSpanTrace == null && afterSpanTrace == null ); }
        }
    }
}
