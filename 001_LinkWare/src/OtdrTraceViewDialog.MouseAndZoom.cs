/*
 * Tracks where the mouse is over an OTDR trace graph and manages the graph's zoom level.
 * MouseGraphState holds flags for whether the pointer is off the graph, moving or hovering, which
 * trace it is over, and which marker kind it is over; callers set these through its methods and
 * read them through its properties. ZoomMgr keeps the current magnification against a fixed table
 * of steps. Its zoom methods return a ZoomArgs holding an axis scale factor and an adjusted centre
 * point, and they raise ZoomChanged. Update and UpdateZoomAxis read the graph's axis rectangles
 * back into the manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace LinkWare
{
    public partial class OtdrTraceViewDialog : Form
    {
        /// <summary>
        /// Static, so the value is shared by every instance of the dialog and lasts for the life of
        /// the process.
        /// </summary>
        private static int PanelLeftWidth = -1;
        private static int PanelBottomHeight = -1;

        public enum AddToGraphMethod
        {
            DoNothing,
            SelectedItem,
            SelectedRange,
            NextGroup,
            PrevGroup,
            ToggleItem,
        }

        private delegate void ShowPrintDialog();

        public enum ToolTipState
        {
            NotShownMouseMoving,
            NotShownMouseStill,
            ShowingMouseStill,
            ShowingMouseStarting,
            ShowingMouseMoving,
        }
    }

    /// <summary>
    /// Holds one set of mouse flags. Moving, TraceAtMouse, setting OnCursor to true, and
    /// SetMarkerAtMouse each rewrite part of that set. Reset and NotOnGraph clear all of it.
    /// </summary>
    public class MouseGraphState
    {
        private bool m_notOnGraph;
        private bool m_moving;
        private bool m_hovering;
        /// <summary>
        /// Null when the pointer is not over a trace. IsOnTrace, IsOnActiveTrace and
        /// TraceAtMouseName all test this field.
        /// </summary>
        private OtdrTraceInfo m_traceAtMouse;
        private bool m_onCursor;
        private bool m_onMark;
        private bool m_onLaunch;
        private bool m_onTail;
        private bool m_onNoiseFloor;
        private bool m_onSegmentStart;
        private bool m_onSegementEnd;

        public MouseGraphState()
        {
            Reset();
        }

        public void Reset()
        {
            m_notOnGraph = true;
            m_moving = false;
            m_hovering = false;
            m_traceAtMouse = null;
            ClearOnMarkers();
        }

        public void NotOnGraph()
        {
            Reset();
        }

        public bool IsNotOnGraph
        {
            get { return m_notOnGraph; }
        }

        public bool IsOnGraph
        {
            get { return !m_notOnGraph; }
        }

        /// <summary>
        /// Reset runs first, so any trace or marker recorded earlier is cleared before the moving
        /// flag is set.
        /// </summary>
        public void Moving()
        {
            Reset();
            m_moving = true;
            m_notOnGraph = false;
        }

        public bool IsMoving
        {
            get { return m_moving; }
        }

        /// <summary>
        /// Marks the pointer as on the graph and still, but leaves the hovering flag as it is.
        /// </summary>
        private void StillOnGraph()
        {
            m_notOnGraph = false;
            m_moving = false;
        }

        /// <summary>
        /// Only a pointer that is currently moving can become hovering. From any other state,
        /// nothing changes.
        /// </summary>
        public void Hovering()
        {
            if (m_moving)
            {
                m_hovering = true;
                m_moving = false;
            }
        }

        public bool IsHovering
        {
            get { return m_hovering; }
        }

        public void TraceAtMouse(OtdrTraceInfo ti)
        {
            StillOnGraph();
            m_traceAtMouse = ti;
        }

        public bool IsOnTrace
        {
            get { return (m_traceAtMouse != null); }
        }

        public bool IsOnActiveTrace
        {
            get { return (m_traceAtMouse != null) && (m_traceAtMouse.IsActive); }
        }

        public string TraceAtMouseName
        {
            // Puts the fibre ID and the trace name on two lines separated by CRLF, ready for a
            // tooltip. Returns null when no trace is under the mouse.
            get { return (m_traceAtMouse != null) ? string.Format("{0}\r\n{1}", m_traceAtMouse.FiberID, m_traceAtMouse.TraceName(false)) : null; }
        }

        public bool IsOnOpenGraph
        {
            // OnMark is not part of OnOtherMarker, so a pointer resting on a Mark marker still
            // counts as open graph as long as no trace, cursor or other marker is flagged.
            get { return !IsMoving && !IsNotOnGraph && !IsOnTrace && !OnCursor && !OnOtherMarker; }
        }

        public bool OnCursor
        {
            get { return m_onCursor; }
            set
            {
                // Setting the value to true also marks the pointer as on the graph and still.
                // Setting it to false changes only this flag.
                m_onCursor = value;
                if (m_onCursor)
                    StillOnGraph();
            }
        }

        /// <summary>
        /// Clears all marker flags, then sets one flag from the first marker. A NoiseFloor marker
        /// in first place is replaced by the enum's zero value, and with a second marker present
        /// that marker's type is used instead. The noise-floor flag is set separately from every
        /// marker in the list, so it can be true together with one other flag. A null or empty list
        /// leaves all flags false.
        /// </summary>
        public void SetMarkerAtMouse(List<GraphMarker> markers)
        {
            ClearOnMarkers();
            if (markers != null && markers.Count > 0)
            {
                var markerType = markers[0].MarkerType != GraphMarker.Type.NoiseFloor ? markers[0].MarkerType : 0;
                if (markerType == 0 && markers.Count > 1)
                    markerType = markers[1].MarkerType;
                switch (markerType)
                {
                    case GraphMarker.Type.Cursor:
                        m_onCursor = true;
                        break;
                    case GraphMarker.Type.Mark:
                        m_onMark = true;
                        break;
                    case GraphMarker.Type.Launch:
                        m_onLaunch = true;
                        break;
                    case GraphMarker.Type.Receive:
                        m_onTail = true;
                        break;
                    case GraphMarker.Type.SpanMarker1:
                        m_onSegmentStart = true;
                        break;
                    case GraphMarker.Type.SpanMarker2:
                        m_onSegementEnd = true;
                        break;

                }
                // Runs after the switch so that a noise floor under the mouse is reported
                // whichever marker won the switch.
                m_onNoiseFloor = markers.Exists(marker => marker.MarkerType == GraphMarker.Type.NoiseFloor);
            }
        }

        public bool OnLaunch
        {
            get { return m_onLaunch; }
        }

        public bool OnTail
        {
            get { return m_onTail; }
        }

        public bool OnNoiseFloor
        {
            get { return m_onNoiseFloor; }
        }

        public bool OnMark
        {
            get { return m_onMark; }
        }

        public bool OnSegmentStart
        {
            get { return m_onSegmentStart; }
        }

        public bool OnSegmentEnd
        {
            get { return m_onSegementEnd; }
        }

        public bool OnOtherMarker
        {
            get { return OnLaunch || OnTail || OnNoiseFloor || m_onSegmentStart || OnSegmentEnd; }
        }

        /// <summary>
        /// Cursor, Mark and both span markers count as movable. Launch, Receive and NoiseFloor do
        /// not.
        /// </summary>
        public bool OnMovableMarker
        {
            get { return OnCursor || OnMark || OnSegmentStart || OnSegmentEnd; }
        }

        private void ClearOnMarkers()
        {
            m_onCursor = false;
            m_onMark = false;
            m_onLaunch = false;
            m_onTail = false;
            m_onSegmentStart = false;
            m_onSegementEnd = false;
            m_onNoiseFloor = false;
        }
    }

    /// <summary>
    /// Returned by the ZoomMgr zoom methods. AxisFactor scales the current axis span, ZoomCenterPt
    /// gives the new centre, and UnZoomFirst asks for the previous zoom to be cleared before the
    /// factor is applied.
    /// </summary>
    public class ZoomArgs
    {
        public double AxisFactor;
        public PointF ZoomCenterPt;
        public bool UnZoomFirst;

        public ZoomArgs()
        {
            // NaN on both coordinates means no centre was set. SetZoom(double) returns it
            // unchanged for magnifications below 1.
            ZoomCenterPt = new PointF(float.NaN, float.NaN);
        }
    }

    public class ZoomMgr
    {
        private const int NO_ZOOM_INDEX = 0;
        /// <summary>
        /// Ascending magnification steps, with 22 entries at indexes 0 to 21. Index 0 (1.0) means
        /// not zoomed, and the last entry (128.0) is the largest step.
        /// </summary>
        private static readonly double[] m_magnifications = new double[]
        {
            1.0, 
            1.25, 1.5, 2.0, 2.5, 3.0, 4.0, 5.0, 6.0, 8.0, 10.0, 12.0, 16.0, 20.0, 25.0, 32.0, 40.0, 50.0, 64.0, 80.0, 100.0, 128.0
        };
        /// <summary>
        /// Maps each MagListIndex position to a step in m_magnifications. Positions 0 to 7 select
        /// the values 1, 2, 4, 8, 16, 32, 64 and 128.
        /// </summary>
        private static readonly int[] m_magnificationListIndexes = new int[] { 0, 3, 6, 9, 12, 15, 18, 21 };

        public delegate void ZoomChangeHandler(ZoomMgr sender);

        public enum MagListIndex
        {
            x100, x200, x400, x800, x1600, x3200, x6400, x12800,
            Custom,
            Invalid
        };

        /// <summary>
        /// Index points into m_magnifications. A custom value holds the index of the first step
        /// above it, and a value above every step holds the table length. ValueNonZed is the value
        /// that GetZoomArgs divides from when it computes a scale factor.
        /// </summary>
        public class Magnification
        {
            public int Index;
            public double Value;
            public bool IsCustom;
            public bool UserDrawn;
            public double ValueNonZed;

            public Magnification(int magIndex, double magValue)
            {
                Index = magIndex;
                Value = magValue;
                IsCustom = false;
                UserDrawn = false;
                ValueNonZed = Value;
            }
        }

        private AxisRectangle m_fullScaleAxisRect;
        private AxisRectangle m_zoomedAxisRect;
        private Magnification m_magnification;

        public event ZoomChangeHandler ZoomChanged;

        /// <summary>
        /// Only the unzoomed rectangle is captured here. The zoomed rectangle stays null until
        /// Update or UpdateZoomAxis sets it, or until a zoom method clones the full-scale
        /// rectangle.
        /// </summary>
        public ZoomMgr(Graph graph)
        {
            m_fullScaleAxisRect = graph.GetUnzoomedAxisRectangle();
            m_zoomedAxisRect = null;
            m_magnification = new Magnification(NO_ZOOM_INDEX, 1.0);
        }

        /// <summary>
        /// Reads both axis rectangles back from the graph and turns their ratio into a step index,
        /// for example after the user drags a zoom box. Pass userDrawnZoom to keep the earlier
        /// ValueNonZed and set UserDrawn. The next GetZoomArgs call then sets UnZoomFirst and
        /// scales from that earlier value.
        /// </summary>
        public void Update(Graph graph, bool userDrawnZoom = false)
        {
            m_fullScaleAxisRect = graph.GetUnzoomedAxisRectangle();
            m_zoomedAxisRect = graph.GetZoomedAxisRectangle();
            TesterInterfaceBase.PointDouble mag = m_zoomedAxisRect.Magnification(m_fullScaleAxisRect);
            // True when the X and Y magnifications differ by more than the IsSame tolerance.
            var closeTo1 = !IsSame(mag.X, mag.Y);
            var newMagVal = mag.X;
            if (closeTo1)
            { // Go with the magnification that is both over 1 the most or under 1 the most.
                // Example: with X = 2 and Y = 3, Y is used. With X = 3 and Y = 2, X is kept. With
                // X = 0.5 and Y = 0.4, Y is used.
                if ((mag.Y > 1.0f && mag.Y > mag.X) || (mag.Y <= 1.0f && mag.Y < mag.X))
                    newMagVal = mag.Y;
            }
            var oldMagVal = m_magnification.ValueNonZed;
            m_magnification = UpdateMagnification(newMagVal);
            if (userDrawnZoom)
            {
                m_magnification.UserDrawn = true;
                m_magnification.ValueNonZed = oldMagVal;
            }
            else
                m_magnification.ValueNonZed = newMagVal;
            OnZoomChanged();
        }

        public bool IsZoomed()
        {
            return m_magnification.Value != 1.0;
        }

        public bool IsMaxZoomedIn()
        {
            // Also true when Index equals the table length, which UpdateMagnification gives for
            // values above 128.
            return m_magnification.Index >= m_magnifications.Length - 1;
        }

        public bool IsMaxZoomedOut()
        {
            return m_magnification.Index <= 0;
        }

        /// <summary>
        /// Builds the display strings for the eight list steps through ZoomValueToText, giving "1 :
        /// 1", "2 : 1" and so on up to "128 : 1".
        /// </summary>
        public string[] MagnificationOptionsList()
        {
            var magnificationList = new string[m_magnificationListIndexes.Length];
            for (int ii = 0; ii < m_magnificationListIndexes.Length; ii++)
            {
                int magnificationIndex = m_magnificationListIndexes[ii];
                magnificationList[ii] = ZoomValueToText(m_magnifications[magnificationIndex]);
            }
            return magnificationList;
        }

        public double MagnificationValue
        {
            get { return m_magnification.Value; }
        }
        
        public double MaxMagnificationValue
        {
            get { return m_magnifications[m_magnifications.Length - 1]; }
        }

        public double MinMagnificationValue
        {
            get { return m_magnifications[0]; }
        }

        public string MagnificationText
        {
            get { return ZoomValueToText(MagnificationValue); }
        }

        public string MaxMagnificationText
        {
            get { return ZoomValueToText(MaxMagnificationValue); }
        }

        public string MinMagnificationText
        {
            get { return ZoomValueToText(MinMagnificationValue); }
        }

        /// <summary>
        /// Custom is checked first, because a custom value can hold the same Index as a list step.
        /// A non-custom step that is not in the list, such as 1.25 at index 1, gives Invalid.
        /// </summary>
        public MagListIndex MagnificationListIndex
        {
            get 
            {
                if (m_magnification.IsCustom)
                    return MagListIndex.Custom;
                if (m_magnification.Index == m_magnificationListIndexes[0])
                    return MagListIndex.x100;
                if (m_magnification.Index == m_magnificationListIndexes[1])
                    return MagListIndex.x200;
                if (m_magnification.Index == m_magnificationListIndexes[2])
                    return MagListIndex.x400;
                if (m_magnification.Index == m_magnificationListIndexes[3])
                    return MagListIndex.x800;
                if (m_magnification.Index == m_magnificationListIndexes[4])
                    return MagListIndex.x1600;
                if (m_magnification.Index == m_magnificationListIndexes[5])
                    return MagListIndex.x3200;
                if (m_magnification.Index == m_magnificationListIndexes[6])
                    return MagListIndex.x6400;
                if (m_magnification.Index == m_magnificationListIndexes[7])
                    return MagListIndex.x12800;
                return MagListIndex.Invalid;
            }
        }

        public void UpdateZoomAxis(Graph graph)
        {
            if (graph != null)
                m_zoomedAxisRect = graph.GetZoomedAxisRectangle();
            else m_zoomedAxisRect = null;
        }

        /// <summary>
        /// Keeps the magnification and only moves the view. A ZoomArgs with factor 1.0 is returned
        /// only when the adjusted centre falls outside the current zoomed rectangle. Otherwise the
        /// result is null and no event is raised.
        /// </summary>
        public ZoomArgs Scroll(TesterInterfaceBase.PointDouble centerPt)
        {
            if (m_magnification.Index >= 0 && m_magnification.Index < m_magnifications.Length)
            {
                if (m_zoomedAxisRect == null)
                    m_zoomedAxisRect = m_fullScaleAxisRect.Clone();
                PointF zoomCenterPt = m_zoomedAxisRect.AdjustZoomCenter(1.0, centerPt, m_fullScaleAxisRect);
                if (!m_zoomedAxisRect.ContainsPoint(zoomCenterPt))
                {
                    var zoomArgs = new ZoomArgs();
                    zoomArgs.AxisFactor = 1.0;
                    zoomArgs.ZoomCenterPt = zoomCenterPt;
                    zoomArgs.UnZoomFirst = false;
                    return zoomArgs;
                }
            }
            return null;
        }

        public ZoomArgs ZoomIn(TesterInterfaceBase.PointDouble centerPt)
        {
            if (m_magnification.Index >= 0 && m_magnification.Index < m_magnifications.Length)
            {
                if (m_zoomedAxisRect == null)
                    m_zoomedAxisRect = m_fullScaleAxisRect.Clone();
                // A custom value already holds the index of the step above it, so it moves onto
                // that step. For example, 3.5 sits at index 6 and zooms to 4.0. A non-custom 4.0
                // at index 6 moves to index 7 (5.0).
                int magIndex = (m_magnification.IsCustom) ? m_magnification.Index : m_magnification.Index + 1;
                if (magIndex >= m_magnifications.Length)
                    return null;
                double magVal = m_magnifications[magIndex];
                // GetZoomArgs must run before the state below is overwritten, because it reads the
                // old ValueNonZed and UserDrawn. Example: going from 2.0 to 2.5 gives an
                // AxisFactor of 0.8.
                var zoomArgs = GetZoomArgs(magVal);
                zoomArgs.ZoomCenterPt = m_zoomedAxisRect.AdjustZoomCenter(zoomArgs.AxisFactor, centerPt, m_fullScaleAxisRect);
                m_magnification.Index = magIndex;
                m_magnification.Value = magVal;
                m_magnification.ValueNonZed = magVal;
                m_magnification.UserDrawn = false;
                m_magnification.IsCustom = false;
                OnZoomChanged();
                return zoomArgs;
            }
            return null;
        }

        public ZoomArgs ZoomOut()
        {
            int magIndex = Math.Max(m_magnification.Index - 1, 0);
            // Index 1 or lower goes back to 1.0. An index of 0 also yields 1.0, so zooming out
            // when not zoomed still raises events, and the index stays at 0.
            double magVal = (magIndex > 0) ? m_magnifications[magIndex] : 1.0;

            if (magVal >= 1.0)
            {
                if (m_magnification.UserDrawn || m_magnification.IsCustom)
                {
                    var mag = m_zoomedAxisRect.Magnification(m_fullScaleAxisRect);
                    // A drawn or custom zoom may sit between steps and may differ per axis. This
                    // walks down until the step is no larger than both axis magnifications. Both
                    // tests stop at index 0.
                    while ((mag.X < magVal || mag.Y < magVal) && magIndex > 0)
                    {
                        --magIndex;
                        magVal = m_magnifications[magIndex];
                    }
                }
                // Both this check and the walk loop sit behind the magVal test. The loop reads
                // m_zoomedAxisRect before this null check.
                if (m_zoomedAxisRect == null)
                    m_zoomedAxisRect = m_fullScaleAxisRect.Clone();
                var zoomArgs = GetZoomArgs(magVal);
                // The centre passed in is the zoomed rectangle's own centre, so zooming out keeps
                // the view centred where it is.
                zoomArgs.ZoomCenterPt = m_zoomedAxisRect.AdjustZoomCenter(zoomArgs.AxisFactor, m_zoomedAxisRect.Center, m_fullScaleAxisRect);
                m_magnification.Index = magIndex;
                m_magnification.Value = magVal;
                m_magnification.ValueNonZed = magVal;
                m_magnification.IsCustom = false;
                m_magnification.UserDrawn = false;
                OnZoomChanged();
                return zoomArgs;
            }
            return null;
        }

        /// <summary>
        /// Resets the state to index 0 at 1.0 and returns the value in force before the reset, so
        /// the caller can undo the scaling. The axis rectangles are left unchanged.
        /// </summary>
        public double UnZoom()
        {
            var magValue = m_magnification.ValueNonZed;
            m_magnification = new Magnification(NO_ZOOM_INDEX, 1.0);
            OnZoomChanged();
            return magValue;
        }

        public ZoomArgs SetZoom(MagListIndex magIndex, TesterInterfaceBase.PointDouble zoomCenter)
        {

            if (magIndex != MagListIndex.Invalid && magIndex != MagListIndex.Custom)
            {
                if (m_zoomedAxisRect == null)
                    m_zoomedAxisRect = m_fullScaleAxisRect.Clone();
                int magIdx = m_magnificationListIndexes[(int)magIndex];
                // Picking the step already in use gives null and no event, unless the current
                // value is custom, in which case it snaps onto the chosen step.
                if (magIdx != m_magnification.Index || m_magnification.IsCustom)
                {
                    double magVal = m_magnifications[magIdx];
                    var zoomArgs = GetZoomArgs(magVal);
                    zoomArgs.ZoomCenterPt = m_zoomedAxisRect.AdjustZoomCenter(zoomArgs.AxisFactor, zoomCenter, m_fullScaleAxisRect);
                    m_magnification.Index = magIdx;
                    m_magnification.Value = magVal;
                    m_magnification.ValueNonZed = magVal;
                    m_magnification.IsCustom = false;
                    m_magnification.UserDrawn = false;
                    OnZoomChanged();
                    return zoomArgs;
                }
            }
            return null;
        }

        /// <summary>
        /// Accepts any value of 1 or more, including one between steps. UpdateMagnification then
        /// marks such a value custom. A value below 1 returns neutral arguments (factor 1, NaN
        /// centre), leaves the state as it is and raises no event.
        /// </summary>
        public ZoomArgs SetZoom(double magnification, TesterInterfaceBase.PointDouble zoomCenter)
        {
            if (magnification < 1.0f)
                return new ZoomArgs() { AxisFactor = 1.0f, UnZoomFirst = false, ZoomCenterPt = new PointF(float.NaN, float.NaN) };
            if (m_zoomedAxisRect == null)
                m_zoomedAxisRect = m_fullScaleAxisRect.Clone();
            var zoomArgs = GetZoomArgs(magnification);
            zoomArgs.ZoomCenterPt = m_zoomedAxisRect.AdjustZoomCenter(zoomArgs.AxisFactor, zoomCenter, m_fullScaleAxisRect);
            m_magnification = UpdateMagnification(magnification);
            m_magnification.ValueNonZed = magnification;
            m_magnification.UserDrawn = false;
            OnZoomChanged();
            return zoomArgs;
        }

        /// <summary>
        /// Returns null when the value is within tolerance of the current one, or outside the 1.0
        /// to 128.0 range of the table. No event is raised in that case.
        /// </summary>
        public ZoomArgs CustomZoom(double magValue, TesterInterfaceBase.PointDouble zoomCenter)
        {
            if (!IsSame(magValue, m_magnification.Value) && magValue >= MinMagnificationValue && magValue <= MaxMagnificationValue)
            {
                if (m_zoomedAxisRect == null)
                    m_zoomedAxisRect = m_fullScaleAxisRect.Clone();
                ZoomArgs zoomArgs = GetZoomArgs(magValue);
                zoomArgs.ZoomCenterPt = m_zoomedAxisRect.AdjustZoomCenter(zoomArgs.AxisFactor, zoomCenter, m_fullScaleAxisRect);
                m_magnification = UpdateMagnification(magValue);
                m_magnification.ValueNonZed = m_magnification.Value;
                m_magnification.UserDrawn = false;
                OnZoomChanged();
                return zoomArgs;
            }
            return null;
        }

        /// <summary>
        /// The factor is the old value divided by the new one, so zooming in gives a factor below
        /// 1. Example: from 4.0 to 8.0 gives 0.5. A NaN or non-positive target gives factor 1 and
        /// no unzoom.
        /// </summary>
        private ZoomArgs GetZoomArgs(double newMagnification)
        {
            var zoomArgs = new ZoomArgs();
            if (double.IsNaN(newMagnification) || newMagnification <= 0.0)
            {
                zoomArgs.UnZoomFirst = false;
                zoomArgs.AxisFactor = 1.0;
            }
            else
            {
                zoomArgs.AxisFactor = m_magnification.ValueNonZed / newMagnification;
                zoomArgs.UnZoomFirst = m_magnification.UserDrawn;
            }
            return zoomArgs;
        }

        private void OnZoomChanged()
        {
            if (ZoomChanged != null)
                ZoomChanged(this);
        }

        /// <summary>
        /// Values below 10 show one decimal when their fraction is about 0.05 or more, otherwise an
        /// integer. Values below 130 are truncated. Larger values are rounded down to tens, then
        /// hundreds, then "k" thousands. Examples: 1.25 gives "1.3 : 1", 4.0 gives "4 : 1", 250
        /// gives "250 : 1" and 12500 gives "12k : 1". NaN, zero or negative values give an empty
        /// string.
        /// </summary>
        public static string ZoomValueToText(double zoomValue)
        {
            string magText;
            if (!double.IsNaN(zoomValue) && zoomValue > 0.0)
            {
                if (zoomValue < 10.0)
                {
                    if (zoomValue - (int)zoomValue > 0.05f - 0.00000099999999f)
                    {
                        // Adding 0.05 before formatting with one decimal moves a fraction such as
                        // 0.25 up to the next tenth.
                        magText = string.Format("{0:f1} : 1", zoomValue + 0.05f);
                    }
                    else
                    {
                        magText = string.Format("{0} : 1", (int)zoomValue);
                    }
                }
                else if (zoomValue < 130.0f)
                    magText = string.Format("{0} : 1", (int)zoomValue);
                else if (zoomValue < 1000)
                {
                    int val = (int)(zoomValue / 10.0);
                    magText = string.Format("{0} : 1", val * 10);
                }
                else if (zoomValue < 10000)
                {
                    int val = (int)(zoomValue / 100.0);
                    magText = string.Format("{0} : 1", val * 100);
                }
                else
                {
                    int val = (int)(zoomValue / 1000.0);
                    magText = string.Format("{0}k : 1", val);
                }
            }
            else magText = "";
            return magText;
        }

        /// <summary>
        /// Finds the first step that is no smaller than the value and marks the result custom
        /// unless the two match within the IsSame tolerance. Example: 3.5 gives index 6 (4.0) with
        /// IsCustom set, and 4.0 gives index 6 without it. NaN or non-positive values give null.
        /// </summary>
        private static Magnification UpdateMagnification(double newMagVal)
        {
            if (double.IsNaN(newMagVal) || newMagVal <= 0f)
                return null;
            var mag = new Magnification(-1, newMagVal);
            for (int ii = 0; ii < m_magnifications.Length; ii++)
            {
                if (newMagVal <= m_magnifications[ii])
                {
                    mag.Index = ii;
                    mag.IsCustom = !IsSame(newMagVal, m_magnifications[ii]);
                    break;
                }
            }
            // No step is large enough, so the index is set one past the last entry. IsMaxZoomedIn
            // also treats this as fully zoomed in.
            if (mag.Index == -1)
                mag.Index = m_magnifications.Length;
            return mag;
        }

        /// <summary>
        /// Treats two values as equal when they differ by less than about 1e-5. A NaN on either
        /// side never counts as equal.
        /// </summary>
        private static bool IsSame(double val1, double val2)
        {
            if (double.IsNaN(val1) || double.IsNaN(val2))
                return false;
            var diff = val1 > val2 ? val1 - val2 : val2 - val1;
            return diff < 0.000009999999f;
        }

    }
}
