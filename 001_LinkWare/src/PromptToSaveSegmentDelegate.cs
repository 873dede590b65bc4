/*
 * Declares callback signatures for asking whether to save a trace segment and for reporting
 * changed segment measurements.
 */
using System.Windows.Forms;

namespace LinkWare
{
    /// <summary>
    /// Because the flag is passed by ref, the callee can set whether its answer applies to all
    /// displayed traces.
    /// </summary>
    public delegate bool PromptToSaveSegmentDelegate(bool segmentIsValid, bool multipleTracesDisplayed, ref bool applyToAllDisplayedTraces);
    public delegate void SegmentMsmtsChangedHandler(TraceSegmentAnalyzer segmentMeasurements);
}
