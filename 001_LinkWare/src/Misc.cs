#region Using Directives

using System;

#endregion

namespace LinkWare
{
    #region Enumerations

    /// <summary>
    /// NotFound is the first member and so has the value 0. It is therefore what
    /// default(DeadZoneSection) and an unassigned field hold, and a section that was never located
    /// reads as not found.
    /// </summary>
    public enum DeadZoneSection
    {
        NotFound,
        LeadEdge,
        Peak,
        TrailEdge,
        End
    }

    /// <summary>
    /// Values are positional like LwHelpTopic, and NotSet is 0, so an unassigned ReportUnits reads
    /// as NotSet rather than as a real unit. Append new units after ReportPageUnits.
    /// </summary>
    public enum ReportUnits
    {
        NotSet,                    //NotSet
        Pixels,                    //GraphicsUnit.Pixels
        Inches,                    //GraphicsUnit.Inch
        Characters,                //this is a unit of measurement that we made up to make spacing easier to discuss and review (remember that the actual font changes from system to system).
        PercentOfPage,             //this is a percentage of the report page (target printing media)
        Points,                    //GraphicsUnit.Point
        Millimieters,              //GraphicsUnit.Millimeter
        /// <summary>
        /// This refers to whatever unit Report cached, not a fixed scale. A size stated in it needs
        /// that cached unit before it can be converted.
        /// </summary>
        ReportPageUnits            //the current Graphics.PageUnit cached in Report. This is useful because the Graphics.PageUnit may change between Graphics objects.
    }

    /// <summary>
    /// ActualSize is 0 and is therefore the default for an unassigned ZoomMode.
    /// </summary>
    internal enum ZoomMode
    {
        ActualSize,
        FullPage,
        PageWidth,
        TwoPages,
        Custom
    }

    #endregion

    #region Delegates

    public delegate void DisableUpdateHandler(bool disable);
    public delegate void DisplayOptionsChangedHandler( TraceOverlayOptions options );
    /// <summary>
    /// The first argument gives the index of the first item in the group, and the second gives the
    /// index of the active fiber.
    /// </summary>
    public delegate void GroupChangedHandler(int indexFirstGroupIem, int indexActiveFiber);
    /// <summary>
    /// y is passed separately from the LocationInfo, so handlers get the vertical value alongside
    /// the new location.
    /// </summary>
    public delegate void MarkerLocationChangedHandler( GraphMarker.Type markerType, LocationInfo newLocation, double y );
    public delegate void OtdrEventChangeHandler(int eventIndex);
    /// <summary>
    /// This delegate is used by the trace viewer so that a span operation can prompt if necessary to save span info.
    /// </summary>
    /// <param name="spanIsValid">True if the span measurements are valid.</param>
    /// <param name="multipleTracesDisplayed">True if multiple traces are currently displayed - False if only a single trace is displayed.</param>
    /// <param name="applyToAllDisplayedTraces">True if the span will be applied to all the traces currently displayed - False if they
    /// should remain unchanged.</param>
    /// <returns>False if the span procedure should not continue and should give up - True otherwise.</returns>
    public delegate bool PromptToSaveSpanDelegate(bool spanIsValid, bool multipleTracesDisplayed, ref bool applyToAllDisplayedTraces);
    /// <summary>
    /// Handlers receive the analyzer object itself.
    /// </summary>
    public delegate void SpanMsmtsChangedHandler( TraceSegmentAnalyzer spanMeasurements );
    #endregion

    #region Interfaces

    /// <summary>
    /// Check SupportsCableIDUpdate before calling UpdateCableIDs. An implementer that returns false
    /// is not expected to accept new IDs.
    /// </summary>
    public interface ICableIdUpdater
    {
        bool SupportsCableIDUpdate();
        /// <summary>
        /// The list is passed by reference, so the implementer and the caller share the same List
        /// instance.
        /// </summary>
        void UpdateCableIDs( System.Collections.Generic.List<string> newCableIds );
    }

    /// <summary>
    /// Cleanup is meant to be called before a detail dialog is discarded.
    /// </summary>
    public interface ICleanableDetailDialog
    {
        void Cleanup();
    }

    /// <summary>
    /// Interface used to Get/Set information about the specified axis.
    /// This would be internally derived from the actual graphing
    /// library.
    /// </summary>
    public interface IGraphAxis
    {
        #region Properties

        /// <summary>
        /// The title of the axis (typically the units).
        /// </summary>
        string Title
        {
            get;
            set;
        }

        /// <summary>
        /// The minimum axis value.
        /// </summary>
        Double Min
        {
            get;
            set;
        }

        /// <summary>
        /// The maximum axis value.
        /// </summary>
        Double Max
        {
            get;
            set;
        }

        /// <summary>
        /// The range of the axis (Max - Min)
        /// </summary>
        Double Range
        {
            // Range is read-only and derived: Min 0 with Max 10 gives a Range of 10. It changes
            // whenever Min or Max is set.
            get;
        }

        /// <summary>
        /// The distance (in scale units) represented by one major grid line.
        /// If AutoGrid is enabled, calculate what makes sense and set value
        /// when Get is called (otherwise return current setting.
        /// </summary>
        Double MajorStep
        {
            // When AutoGrid is on, reading MajorStep may compute and store a new step, so a get
            // can change the axis state. Setting a step is only meaningful while AutoGrid is off.
            get;
            set;
        }

        /// <summary>
        /// The distance (in scale units) represented by one minor grid line.
        /// If AutoGrid is enabled, calculate what makes sense and set value
        /// when Get is called (otherwise return current setting.
        /// </summary>
        Double MinorStep
        {
            // Reading this follows the same rule as MajorStep: with AutoGrid on, the get may
            // overwrite the stored value.
            get;
            set;
        }

        /// <summary>
        /// Yes by default (could be disabled to expose either minor or
        /// major grid step).
        /// </summary>
        bool AutoGrid
        {
            get;
            set;
        }

        /// <summary>
        /// The number of digits after the decimal displayed on the scale.
        /// </summary>
        int Precision
        {
            get;
            set;
        }

        /// <summary>
        /// The point size for the title of the specified axis.
        /// </summary>
        float TitlePointSize
        {
            // This property, TicLabelPointSize and ShowTitle are write-only. Callers cannot read
            // the current value back and must keep their own copy if they need it.
            set;
        }

        /// <summary>
        /// The point size for the tick labels on the specified axis.
        /// </summary>
        float TicLabelPointSize
        {
            set;
        }

        /// <summary>
        /// Show the title of this axis.
        /// </summary>
        bool ShowTitle
        {
            set;
        }

        /// <summary>
        /// Show the major grid lines for this axis.
        /// </summary>
        bool ShowMajorGridLine
        {
            get;
            set;
        }

        /// <summary>
        /// Show the minor grid lines for this axis
        /// </summary>
        bool ShowMinorGridLine
        {
            get;
            set;
        }

        /// <summary>
        /// Show the major tic marks for this axis (only outside tics are supported).
        /// </summary>
        bool ShowMajorTicMarks
        {
            get;
            set;
        }

        /// <summary>
        /// Show the minor tic marks for this axis (only outside tics are supported).
        /// </summary>
        bool ShowMinorTicMarks
        {
            get;
            set;
        }

        /// <summary>
        /// Is this the X axis?
        /// </summary>
        bool IsXAxis
        {
            get;
        }

        /// <summary>
        /// Is this the Y (or tertiary) axis?
        /// </summary>
        bool IsYAxis
        {
            get;
        }

        #endregion
    }

    /// <summary>
    /// Every coordinate and size passed to or returned from these members is in PageUnits. Mixing
    /// units from another graphics object gives wrong placement.
    /// </summary>
    public interface IGraphics
    {
        #region Properties

        /// <summary>
        /// Represents the horizontal measure of resolution.
        /// </summary>
        float DpiX
        {
            get;
        }

        /// <summary>
        /// Represents the vertical measure of resolution.
        /// </summary>
        float DpiY
        {
            get;
        }

        /// <summary>
        /// The current units of measure for the graphics object.
        /// </summary>
        System.Drawing.GraphicsUnit PageUnits
        {
            get;
        }

        /// <summary>
        /// The size of the output page (in PageUnits).
        /// </summary>
        System.Drawing.Size PageSize
        {
            // The size is a System.Drawing.Size and so holds whole numbers only. Fractional page
            // dimensions are truncated, unlike the RectangleF and PointF arguments of the drawing
            // methods.
            get;
        }

        /// <summary>
        /// This is an attempt to correct for the fact that measured text sizes
        /// don't necessarially come out the same once they get rendered.
        /// The result appears to be portal specific (at least for browser rendering)
        /// and is in addition to what ever point correction we might already have
        /// factored into the font to acheive correct proportions.
        /// </summary>
        float TextSizeCorrection
        {
            // This is write-only, so the correction in force cannot be queried. Set it before
            // measuring or drawing text that depends on it.
            set;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Draw the specified image into the specified rectangle (in page units).
        /// </summary>
        /// <param name="image"></param>
        /// <param name="rect"></param>
        void DrawImage( System.Drawing.Image image, System.Drawing.RectangleF rect );
        /// <summary>
        /// Draw a line from point 1 to point 2 using the specified pen (in page units).
        /// </summary>
        /// <param name="pen"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        void DrawLine( System.Drawing.Pen pen, System.Drawing.PointF pt1, System.Drawing.PointF pt2 );
        /// <summary>
        /// Draw lines between the succesive points specified by pts (in page units).
        /// </summary>
        /// <param name="pen"></param>
        /// <param name="pts"></param>
        void DrawLines( System.Drawing.Pen pen, System.Drawing.PointF[] pts );
        /// <summary>
        /// Draw the specified string using the specified font, brush and point (in page units).
        /// </summary>
        /// <param name="s"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="point"></param>
        void DrawString( string s, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.PointF point );
        /// <summary>
        /// Draw the specified string using the sepecified font, brush, point and format (in page units).
        /// </summary>
        /// <param name="s"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="point"></param>
        /// <param name="format"></param>
        void DrawString( string s, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.PointF point, System.Drawing.StringFormat format );
        /// <summary>
        /// Draw the specified rectangle using the specified pen (in page units).
        /// </summary>
        /// <param name="pen"></param>
        /// <param name="rect"></param>
        void DrawRectangle( System.Drawing.Pen pen, System.Drawing.RectangleF rect );
        /// <summary>
        /// Fill the specified rectangle using the specified brush (in page units).
        /// </summary>
        /// <param name="brush"></param>
        /// <param name="rect"></param>
        void FillRectangle( System.Drawing.Brush brush, System.Drawing.RectangleF rect );
        /// <summary>
        /// Fill the specified (array or successive) points using the specified brush into the specified rectangle (in page units).
        /// </summary>
        /// <param name="brush"></param>
        /// <param name="pts"></param>
        void FillPolygon( System.Drawing.Brush brush, System.Drawing.PointF[] pts );
        /// <summary>
        /// Measure the width and height of the specified string using the specified font (result is in page units).
        /// </summary>
        /// <param name="s"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        System.Drawing.SizeF MeasureText( string s, System.Drawing.Font font );

        /// <summary>
        /// Render the test result graph into the specified rectangle (in page units).
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        void DrawGraph(Graph g, System.Drawing.RectangleF rect);
        #endregion
    }

    /// <summary>
    /// Each location here is get-only. A location is meaningful only when its validity flag below
    /// is true: SpanMarkersValid for the span markers, CursorValid for the cursor and MarkValid for
    /// the mark.
    /// </summary>
    public interface IMarkersStateData
    {
        #region Properties

        /// <summary>
        /// The location information for the cursor.
        /// </summary>
        LocationInfo CursorLocation
        {
            get;
        }

        /// <summary>
        /// The location information for the span mark.
        /// </summary>
        LocationInfo MarkLocation
        {
            get;
        }

        /// <summary>
        /// The location information for the span start marker.
        /// </summary>
        LocationInfo SpanStartMarkerLocation
        {
            get;
        }

        /// <summary>
        /// The location information for the span stop marker.
        /// </summary>
        LocationInfo SpanStopMarkerLocation
        {
            get;
        }

        /// <summary>
        /// The location information for the launch marker.
        /// </summary>
        LocationInfo LaunchMarkerLocation
        {
            get;
        }

        /// <summary>
        /// The location information for the tail marker.
        /// </summary>
        LocationInfo TailMarkerLocation
        {
            get;
        }

        /// <summary>
        /// The location information for the align marker.
        /// </summary>
        LocationInfo AlignMarkerLocation
        {
            get;
        }

        /// <summary>
        /// The location information for the noise floor marker.
        /// </summary>
        LocationInfo NoiseFloorLocation
        {
            get;
        }

        /// <summary>
        /// A flag to indicate that the current span measurements are valid.
        /// </summary>
        bool SpanMarkersValid
        {
            // While this is false, SpanStartMarkerLocation and SpanStopMarkerLocation should not
            // be used for measurements.
            get;
        }

        /// <summary>
        /// A flag to indicate if the cursor location is valid.
        /// </summary>
        bool CursorValid
        {
            get;
        }

        /// <summary>
        /// A flag to indicate if the span mark location is valid.
        /// </summary>
        bool MarkValid
        {
            get;
        }        
        #endregion
    }

    #endregion
}
