using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LinkWare
{
	/// <summary>
	/// Works with IGraphics to draw hidden group border single border lines with fill option details controlled by
	/// parameters passed to the constructor.  For use with drawing borders around hidden groups in either the event map
	/// at the top of the report or in the Status Overview dialog.
	/// </summary>
	/// <remarks><para>For use with IGraphics so that written straight to a Graphics object or to an ISvgWriter object
	/// with a single Draw() call.</para></remarks>
	public class EventMapHiddenGroupBorder
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="pen">What to draw with.</param>
		/// <param name="firstEvtIdx">First event in the group.</param>
		/// <param name="lastEvtIdx">Last event in the group.</param>
		public EventMapHiddenGroupBorder(Pen pen, int firstEvtIdx, int lastEvtIdx)
		{
			// The pen is only referenced here. This class never disposes it, so whoever created it
			// keeps ownership.
			m_pen = pen;
			m_firstEventIdx = firstEvtIdx;
			m_lastEventIdx = lastEvtIdx;
		}
		/// <summary>
		/// Gets the group's first event index.
		/// </summary>
		public int FirstEventIndex
		{
			get { return m_firstEventIdx; }
		}
		/// <summary>
		/// Gets the group's last event index.
		/// </summary>
		public int LastEventIndex
		{
			get { return m_lastEventIdx; }
		}
		/// <summary>
		/// Set for the left edge of the border.
		/// </summary>
		public float Left
		{
			set { m_rect.X = value; }
		}
		/// <summary>
		/// Set for the top edge of the border.
		/// </summary>
		public float Top
		{
			set { m_rect.Y = value; }
		}
		/// <summary>
		/// Set for the right edge of the border.
		/// </summary>
		public float Right
		{
			// Width is measured from the current left edge, so set Left before Right. With Left 10
			// and Right 25 the width is 15; a Right at or left of Left gives a width of 0.
			set { m_rect.Width = value > m_rect.Left ? value - m_rect.Left : 0; }
		}
		/// <summary>
		/// Set for the bottom edge of the border.
		/// </summary>
		/// <remarks><para>Contrary to what one might think, by plugging in the height into the rectangle's height, the bottom
		/// of the rectangle--i.e., my border--is not affected.</para></remarks>
		public float Bottom
		{
			// Height is measured from the current top edge, so set Top before Bottom. With Top 40
			// and Bottom 70 the height is 30; a Bottom at or above Top gives a height of 0.
			set { m_rect.Height = value > m_rect.Top ? value - m_rect.Top : 0; }
		}
		/// <summary>
		/// Set if the top of the rectangle is not to be drawn because it's the same as the bottom of a balloon tail
		/// (i.e., the first event in the group is tied to its result balloon).
		/// </summary>
		public bool HideTop
		{
			set { m_hideTop = value; }
		}
		/// <summary>
		/// Set if the bottom of the rectangle is not to be drawn because it's the same as the top of a balloon tail
		/// (i.e., the last event in the group is tied to its result balloon).
		/// </summary>
		public bool HideBottom
		{
			set { m_hideBottom = value; }
		}
		/// <summary>
		/// Draws the border.
		/// </summary>
		/// <param name="g">Graphics wrapper to draw with.</param>
		public void Draw(IGraphics g)
		{
			// A zero width or height (for example Right set at or left of Left) makes the
			// rectangle empty, and nothing is drawn.
			if (g == null || m_pen == null || m_rect.IsEmpty)
				return;

			if (!m_hideTop && !m_hideBottom)
			{   // easy case: the whole thing
				g.DrawRectangle(m_pen, m_rect);
				return;
			}

			// Otherwise, do the complicated line of the whole thing.
			PointF pt1 = m_rect.Location;
			PointF pt2 = new PointF(pt1.X, pt1.Y + m_rect.Height);
			g.DrawLine(m_pen, pt1, pt2);
			// Shifting both points by the width turns the left side into the right side.
			pt1.X += m_rect.Width;
			pt2.X += m_rect.Width;
			g.DrawLine(m_pen, pt1, pt2);

			if (!m_hideTop)
			{
				pt1 = m_rect.Location;
				pt2 = new PointF(pt1.X + m_rect.Width, pt1.Y);
				g.DrawLine(m_pen, pt1, pt2);
			}

			if (!m_hideBottom)
			{
				pt1 = m_rect.Location;
				// The bottom edge lies at Y + Height, with the same width as the top.
				pt1.Y += m_rect.Height;
				pt2 = pt1;
				pt2.X += m_rect.Width;
				g.DrawLine(m_pen, pt1, pt2);
			}
		}
		
		#region Privates/Internals
		private int m_firstEventIdx, m_lastEventIdx;	// the indexes of the group's first and last events
		private Pen m_pen;					// what we draw with
		private RectangleF m_rect;			// the rectangle
		private bool m_hideTop, m_hideBottom;		// if we're supposed to hide one of the lines that make up the rectangle
		#endregion
	}

	/// <summary>
	/// For use with IGraphics. Similar to hidden group borders, but has no sides and is only used for drawing a
	/// vertical bar down the left side of a test to the top balloon edge/hidden group border.  This is used only
	/// in the external event map because otherwise, the "events" would be too hard to distinguish.
	/// </summary>
	public class EventMapLine
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="pen">What to draw with.</param>
		public EventMapLine(Pen pen)
		{
			// The pen is only referenced here and is never disposed by this class.
			m_linePen = pen;
		}
		/// <summary>
		/// Constructor.  Use this one if you already have a line height.
		/// </summary>
		/// <param name="pen">What to draw with.</param>
		/// <param name="height">Its lenght.</param>
		public EventMapLine(Pen pen, float height)
		{
			m_linePen = pen;
			m_verticalHeight = height;
		}
		/// <summary>
		/// Line length.  Ignored if the start Y is set after this value.
		/// </summary>
		public float Height
		{
			get { return m_verticalHeight; }
			set { m_verticalHeight = value; }
		}
		/// <summary>
		/// Increases (or decreases if the delta is negative) the line...
		/// </summary>
		/// <param name="deltaH"></param>
		public void IncreaseHeight(float deltaH)
		{
			m_verticalHeight += deltaH;
		}
		/// <summary>
		/// The X/Y coords of where we start drawing.
		/// </summary>
		public PointF Location
		{
			get { return m_location; }
			set { m_location = value; }
		}
		/// <summary>
		/// Draws the line.
		/// </summary>
		/// <param name="g">Graphics wrapper to draw with.</param>
		public void Draw(IGraphics g)
		{
			if (g == null || m_linePen == null)
				return;

			PointF start = m_location;
			// A negative height draws the line upward from Location.
			PointF end = new PointF(start.X, start.Y + m_verticalHeight);
			g.DrawLine(m_linePen, start, end);
		}
		#region Privates/Internals
		private Pen m_linePen;
		private float m_verticalHeight;
		private PointF m_location;
		#endregion
	}

	/// <summary>
	/// Bundles the vertical/horizontal alignments.
	/// </summary>
	public class EventMapAlignment
	{
		/// <summary>
		/// Possible vertical alignments.
		/// </summary>
		public enum Vert
		{
			Top,
			Center,
			Bottom,
		}
		/// <summary>
		/// Possible horizontal alignments.
		/// </summary>
		public enum Horz
		{
			Left,
			Center,
			Right,
		}
		// Our data members.
		public Vert Vertical;
		public Horz Horizontal;
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public EventMapAlignment()
		{
			Vertical = Vert.Top;
			Horizontal = Horz.Left;
		}
		/// <summary>
		/// Sets alignments.
		/// </summary>
		/// <param name="horzAlign">Horizontal alignment, default in the parameter list.</param>
		/// <param name="vertAlign">Vertical alignment, default is Top.</param>
		public EventMapAlignment(Horz horzAlign, Vert vertAlign = Vert.Top)
		{
			Vertical = vertAlign;
			Horizontal = horzAlign;
		}
		/// <summary>
		/// Determines if the alignments refer to the left/top point of something.
		/// </summary>
		public bool IsLeftTop
		{
			get { return (Vertical == Vert.Top && Horizontal == Horz.Left); }
		}
		/// <summary>
		/// Determines if the alignments refer to the right side of something.
		/// </summary>
		public bool IsRight
		{
			get { return Horizontal == Horz.Right; }
		}
		/// <summary>
		/// Determines if the alignments refer to the horizontal center of something.
		/// </summary>
		public bool IsCenterHorz
		{
			get { return (Horizontal == Horz.Center); }
		}
		/// <summary>
		/// Determines if the alignments refer to the botom of something.
		/// </summary>
		public bool IsBottom
		{
			get { return Vertical == Vert.Bottom; }
		}
		/// <summary>
		/// Determines if the alignments refer to the vertical center of something.
		/// </summary>
		public bool IsCenterVert
		{
			get { return (Vertical == Vert.Center); }
		}
		/// <summary>
		/// Given an anchor point (i.e., the center or left/top position of something) and the size of another thing, returns
		/// the calculated left/top of the other thing so that the other thing is aligned to its anchor point.
		/// </summary>
		/// <param name="anchorPt">Anchor point.</param>
		/// <param name="sz">Other thing's size.</param>
		/// <returns></returns>
		public PointF GetTopLeft(PointF anchorPt, SizeF sz)
		{
			// Left and Top leave the anchor unchanged. With anchor X 100 and width 40, Center
			// gives 80 and Right gives 60. Vertical works the same way: anchor Y 50 and height 20
			// give 40 for Center and 30 for Bottom.
			if (IsCenterHorz)
				anchorPt.X -= sz.Width / 2;
			else if (IsRight)
				anchorPt.X -= sz.Width;

			if (IsCenterVert)
				anchorPt.Y -= sz.Height / 2;
			else if (IsBottom)
				anchorPt.Y -= sz.Height;

			return anchorPt;
		}
		/// <summary>
		/// Static version of GetTopLeft(), for use where creating an instance of this class might not be a good idea.
		/// </summary>
		/// <param name="horzAlign"></param>
		/// <param name="vertAlign"></param>
		/// <param name="pt"></param>
		/// <param name="sz"></param>
		/// <returns></returns>
		public static PointF TopLeft(Horz horzAlign, Vert vertAlign, PointF pt, SizeF sz)
		{
			// Uses the same offsets as GetTopLeft, taking the alignments as arguments instead of
			// from an instance.
			if (horzAlign == Horz.Center)
				pt.X -= sz.Width / 2;
			else if (horzAlign == Horz.Right)
				pt.X -= sz.Width;

			if (vertAlign == Vert.Center)
				pt.Y -= sz.Height / 2;
			else if (vertAlign == Vert.Bottom)
				pt.Y -= sz.Height;

			return pt;
		}
	}

	/// <summary>
	/// There is more than one type of event map (i.e., the external map at the top of the report and the internal map
	/// in the Status Overview and detail dialogs), so we factor out the common aspects here.
	/// </summary>
	public class EventMapInfo
	{
		#region Public Constants
		/// <summary>
		/// Possible output types.
		/// </summary>
		public enum OutputType
		{
			DetailDlg,
			Report,
		}
		#endregion
		
		#region Public Data
		public EventMapDrawingTools Tools;

		public bool Valid
		{
			get { return m_valid; }
		}
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Constructor.
		/// </summary>
		public EventMapInfo(ReportWriter.TextMeasurer measureText, ReportWriter.ConvertToReportUnits convertX, ReportWriter.ConvertToReportUnits convertY)
		{
			Options = new EventMapOptions();
			MeasureText = measureText;
			ConvertX = convertX;
			ConvertY = convertY;
			m_valid = false;
		}
		/// <summary>
		/// Checks if all the data members were set.
		/// </summary>
		/// <returns></returns>
		public bool Validate()
		{
			m_valid = false;
			if (Tools == null || !Tools.Valid)
				return false;
			if (MeasureText == null)
				return false;
			if (ConvertX == null)
				return false;
			if (ConvertY == null)
				return false;
			// A converter that yields zero for the tail width or icon height makes the whole info
			// invalid. Balloons always exists because of its field initializer. Map is a struct,
			// so IconHeight stays 0 unless it is assigned.
			if (Options.Balloons.TailWidth == 0)
				return false;
			// The graph size is only required when the selected balloon shows a graph. Fault maps
			// turn the graph off, so this check never fails them.
			if (Options.Balloons.Selected.ShowGraph && Options.Balloons.Selected.GraphSize == SizeF.Empty)
				return false;
			if (Options.Map.IconHeight == 0)
				return false;
			m_valid = true;
			return true;
		}
		/// <summary>
		/// Determines if we hace to draw a fault map.
		/// </summary>
		public bool IsFaultMap
		{
			get { return Tools.IsFaultMap; }
		}
		/// <summary>
		/// Creates and populates a structure of options and drawing tools for a detail dialog (the internal event map).
		/// </summary>
		/// <param name="convertX"></param>
		/// <param name="convertY"></param>
		/// <returns></returns>
		public static EventMapInfo CreateForDetail(ReportWriter.TextMeasurer measureText, ReportWriter.ConvertToReportUnits convertX, ReportWriter.ConvertToReportUnits convertY, bool isFaultMap)
		{
			return CreateInfo(OutputType.DetailDlg, measureText, convertX, convertY, isFaultMap);
		}
		/// <summary>
		/// Creates and populates a structure of options and drawing tools for a report (the external event map).
		/// </summary>
		/// <param name="convertX"></param>
		/// <param name="convertY"></param>
		/// <returns></returns>
		public static EventMapInfo CreateForReport(ReportWriter.TextMeasurer measureText, ReportWriter.ConvertToReportUnits convertX, ReportWriter.ConvertToReportUnits convertY, bool isFaultMap)
		{
			return CreateInfo(OutputType.Report, measureText, convertX, convertY, isFaultMap);
		}
		/// <summary>
		/// Cleans up my resources.
		/// </summary>
		public void Dispose()
		{
			// Disposing the tools also leaves this info invalid. Because Tools is set to null, a
			// second call does nothing more.
			if (Tools != null)
			{
				Tools.Dispose();
				Tools = null;
			}
			m_valid = false;
		}
		#endregion
		
		#region Protected/Private
		private static EventMapInfo CreateInfo(OutputType type, ReportWriter.TextMeasurer measureText, ReportWriter.ConvertToReportUnits convertX, ReportWriter.ConvertToReportUnits convertY, bool isFaultMap)
		{
			// Returns null instead of a partly built object when any delegate is missing.
			if (measureText == null || convertX == null || convertY == null)
				return null;

			EventMapInfo ge = new EventMapInfo(measureText, convertX, convertY);
			bool forDlg = (type == OutputType.DetailDlg);

			// The fault flag is passed on so the tool colours match the map type.
			ge.Tools = (forDlg ? EventMapDrawingTools.CreateForDisplay(convertX, isFaultMap) : EventMapDrawingTools.CreateForReport(convertX, isFaultMap));

			// Distances go through the X or Y converter from inches into report units. Margin,
			// MsmtLabelLeftMargin and MsmtNameToValSpacing are stored as given, without
			// conversion.
			ge.Options.OverallLabelsToMapSpacing = convertY(.2f, ReportUnits.Inches);
			ge.Options.Map.HiddenGroupBorderSpacing = convertX(.04f, ReportUnits.Inches);
			ge.Options.Map.IconHeight = convertY((forDlg ? .25f : .25f), ReportUnits.Inches);
			ge.Options.Balloons.TailWidth = convertX((forDlg ? .5f : .5f), ReportUnits.Inches);
			ge.Options.Balloons.TailFillHeight = convertY((forDlg ? .3f : .3f), ReportUnits.Inches);
			ge.Options.Balloons.Spacing = convertY(.1f, ReportUnits.Inches);
			ge.Options.Balloons.Margin = (forDlg ? .02f : .02f);
			ge.Options.Balloons.MsmtLabelLeftMargin = (forDlg ? .3f : .17f);
			ge.Options.Balloons.MsmtNameToValSpacing = (forDlg ? .1f : .03f);

			ge.Options.Balloons.Nonselected.ShowLossRL = !forDlg;
			ge.Options.Balloons.Nonselected.ShowAttnCoeff = false;
			ge.Options.Balloons.Nonselected.ShowPortQuality = false;

			// Fault maps never show the selected-balloon graph.
			ge.Options.Balloons.Selected.ShowGraph = !isFaultMap;
			ge.Options.Balloons.Selected.OneWaveLengthPerGraph = !forDlg;
			// Port quality appears only in the detail dialog, and only for a non-fault map.
			ge.Options.Balloons.Selected.ShowPortQuality = (forDlg && !isFaultMap);
			ge.Options.Balloons.Selected.ShowAttnCoeff = false;
			ge.Options.Balloons.Selected.ShowEventDetail = false;
			// The graph is 4 x 2.2 inches in the dialog and 2.2 x 1.35 inches in the report, each
			// side converted on its own axis.
			ge.Options.Balloons.Selected.GraphSize = new SizeF(convertX((forDlg ? 4f : 2.2f), ReportUnits.Inches),
				convertY((forDlg ? 2.2f : 1.35f), ReportUnits.Inches));
			ge.Options.Balloons.Selected.GraphSpacing = convertY(.1f, ReportUnits.Inches);

			// The object is returned even when validation fails, so callers should check Valid.
			ge.Validate();
			return ge;
		}

		private new bool m_valid;
		public EventMapOptions Options;
		public ReportWriter.TextMeasurer MeasureText;
		public ReportWriter.ConvertToReportUnits ConvertX;
		public ReportWriter.ConvertToReportUnits ConvertY;
		#endregion

		#region Public Types

		public class EventMapOptions
		{
			public BalloonOptions Balloons = new BalloonOptions();
			public MapOptions Map;
			public float OverallLabelsToMapSpacing;
		}
		public class BalloonOptions
		{
			public BalloonOptionsSelected Selected;
			public BalloonOptsNonSelected Nonselected;
			public float TailWidth, TailFillHeight, Margin, Spacing, MsmtLabelLeftMargin, MsmtNameToValSpacing;
		}
		public struct BalloonOptionsSelected
		{
			public bool ShowGraph, OneWaveLengthPerGraph, ShowPortQuality, ShowAttnCoeff, ShowEventDetail;
			public SizeF GraphSize;
			public float GraphSpacing;
		}
		public struct BalloonOptsNonSelected
		{
			public bool ShowLossRL, ShowAttnCoeff, ShowPortQuality;
		}
		public struct MapOptions
		{
			public float IconHeight, HiddenGroupBorderSpacing;
		}
		#endregion
	}

	/// <summary>
	/// Drawing tools structure.
	/// </summary>
	public class EventMapDrawingTools
	{
		#region Public Types
		/// <summary>
		/// Variables names and values for measurements.
		/// </summary>
		public enum MsmtText
		{
			Name, Value, Count,
		}
		/// <summary>
		/// Output type (drawing for the detail dlg/internal map or drawing for the report/external map).
		/// </summary>
		public enum OutputType
		{
			DetailDlg,
			Report,
		}
		/// <summary>
		/// Whether or not the event is selected.
		/// </summary>
		public enum Selected
		{
			No, Yes, Count,
		}
		/// <summary>
		/// Statuses.
		/// </summary>
		public enum Status
		{
			Info, Pass, Fail, Count,
		}
		#endregion
		
		#region Public Data
		public Font MapLabelFont = null;	// for drawing the event map scale text
		public Brush TextBrush = null;
		public Pen DottedHGPen;				// for drawing dotted hidden group borders
		public Pen LinkBlackPen;			// for drawing links to status fault map event locations at the bottom of the detail dialog
		public Pen LinkGrayPen;
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Constructor for use where the class is instantiated and we need to externally populate the data members... ugh!
		/// </summary>
		public EventMapDrawingTools()
		{
			// Every array is sized from the Count members of the enums, so adding a status or
			// selection value grows them and the loops in Validate and Dispose.
			m_borderPens = new Pen[(int)Selected.Count, (int)Status.Count];
			m_tailFillBrushes = new Brush[(int)Status.Count];
			m_eventTypeFont = new Font[(int)Selected.Count];
			m_eventLocationFont = new Font[(int)Selected.Count];
			m_eventMsmtFont = new Font[(int)Selected.Count, (int)MsmtText.Count];
			m_overallMsmtFont = new Font[(int)MsmtText.Count];

			// These three are created here rather than in Create, so they exist even when the
			// other members are filled in from outside. Dispose releases them without a null
			// check, so call Dispose only once.
			m_balloonFillBrush = new SolidBrush(Color.FromArgb(242, 243, 247));
			m_splitterRatioFont = new Font("Arial", 8, FontStyle.Bold);
			m_splitterRatioBrush = new SolidBrush(Color.White);
			m_valid = false;
		}
		/// <summary>
		/// Determines if the structure was fully populated.
		/// </summary>
		public bool Valid
		{
			get { return m_valid; }
		}
		/// <summary>
		/// Determines if we're populated.
		/// </summary>
		/// <returns></returns>
		public bool Validate()
		{
			// Valid is cleared first so that any early return leaves it false.
			m_valid = false;

			if (MapLabelFont == null)
				return false;
			if (TextBrush == null)
				return false;
			if (DottedHGPen == null)
				return false;
			if (LinkBlackPen == null)
				return false;
			if (LinkGrayPen == null)
				return false;

			// Every status needs a pen for both selected and unselected balloons.
			for (int s = 0; s < (int)Selected.Count; ++s)
			{
				for (int st = 0; st < (int)Status.Count; ++st)
				{
					if (m_borderPens[s, st] == null)
						return false;
				}
			}
			
			for (int st = 0; st < (int)Status.Count; ++st)
			{
				if (m_tailFillBrushes[st] == null)
					return false;
			}

			// Measurement fonts are needed for every selected and unselected, name and value
			// combination.
			for (int sel = 0; sel < (int)Selected.Count; ++sel)
			{
				for (int msmt = 0; msmt < (int)MsmtText.Count; ++msmt)
				{
					if (m_eventMsmtFont[sel, msmt] == null)
						return false;
				}
			}

			foreach(Font[] list in new Font[][] {m_eventTypeFont, m_eventLocationFont, m_overallMsmtFont})
			{
				for (int sel = 0; sel < (int)Selected.Count; ++sel)
				{
					if (list[sel] == null)
						return false;
				}
			}

			m_valid = true;
			return true;
		}
		/// <summary>
		/// Cleanup my resources.
		/// </summary>
		public void Dispose()
		{
			if (MapLabelFont != null)
			{
				MapLabelFont.Dispose();
				MapLabelFont = null;
			}
			if (TextBrush != null)
			{
				TextBrush.Dispose();
				TextBrush = null;
			}
			if (DottedHGPen != null)
			{
				DottedHGPen.Dispose();
				DottedHGPen = null;
			}
			if (LinkBlackPen != null)
			{
				LinkBlackPen.Dispose();
				LinkBlackPen = null;
			}
			if (LinkGrayPen != null)
			{
				LinkGrayPen.Dispose();
				LinkGrayPen = null;
			}

			// Each disposed slot is set to null, so the loops skip it on a later pass.
			for (int s = 0; s < (int)Selected.Count; ++s)
			{
				for (int st = 0; st < (int)Status.Count; ++st)
				{
					if (m_borderPens[s, st] != null)
					{
						m_borderPens[s, st].Dispose();
						m_borderPens[s, st] = null;
					}
				}
			}

			for (int st = 0; st < (int)Status.Count; ++st)
			{
				if (m_tailFillBrushes[st] != null)
				{
					m_tailFillBrushes[st].Dispose();
					m_tailFillBrushes[st] = null;
				}
			}

			for (int sel = 0; sel < (int)Selected.Count; ++sel)
			{
				for (int msmt = 0; msmt < (int)MsmtText.Count; ++msmt)
				{
					if (m_eventMsmtFont[sel, msmt] != null)
					{
						m_eventMsmtFont[sel, msmt].Dispose();
						m_eventMsmtFont[sel, msmt] = null;
					}
				}
			}

			foreach(Font[] list in new Font[][] {m_eventTypeFont, m_eventLocationFont, m_overallMsmtFont})
			{
				for (int sel = 0; sel < (int)Selected.Count; ++sel)
				{
					if (list[sel] != null)
					{
						list[sel].Dispose();
						list[sel] = null;
					}
				}
			}

			m_splitterRatioFont.Dispose();
			m_splitterRatioFont = null;
			m_splitterRatioBrush.Dispose();
			m_splitterRatioBrush = null;
			m_balloonFillBrush.Dispose();
			m_balloonFillBrush = null;
			m_valid = false;
		}
		/// <summary>
		/// Determines if this is for a fault map.
		/// </summary>
		public bool IsFaultMap
		{
			// For most things, the color schemes are switched for fault maps, so we need to know if we're currently
			// here for such a thing.
			get { return m_faultMap;  }
			set { m_faultMap = value; }
		}
		/// <summary>
		/// Populates the structure with drawing tools for what's to be shown onscreen.
		/// </summary>
		public static EventMapDrawingTools CreateForDisplay(ReportWriter.ConvertToReportUnits convert, bool isFaultMap)
		{
			return Create(OutputType.DetailDlg, convert, isFaultMap);
		}
		/// <summary>
		/// Populates the structure with drawing tools for what's to be written to a report.
		/// </summary>
		public static EventMapDrawingTools CreateForReport(ReportWriter.ConvertToReportUnits convert, bool isFaultMap)
		{
			return Create(OutputType.Report, convert, isFaultMap);
		}
		/// <summary>
		/// Sets the border pen for a certain status, with or without a selected event.
		/// </summary>
		public void SetBalloonBorderPen(bool selected, Status status, Pen pen)
		{
			int sel = (selected ? (int)Selected.Yes : (int)Selected.No);
			// The previous pen in the slot is not disposed. The new one becomes owned by this
			// object and is released in Dispose.
			m_borderPens[sel, (int)status] = pen;
		}
		/// <summary>
		/// Retrieves the balloon border pen for a status, selected or not.
		/// </summary>
		public Pen GetBalloonBorderPen(bool selected, Status status)
		{
			int sel = (selected ? (int)Selected.Yes : (int)Selected.No);
			return m_borderPens[sel, (int)status];
		}
		/// <summary>
		/// Sets the balloon's fill color based on status (balloon tails)
		/// </summary>
		/// <param name="status"></param>
		public void SetBalloonTailBrush(Status status, Brush brush)
		{
			// As with pens, a replaced brush is not disposed, and the one stored here is released
			// in Dispose.
			m_tailFillBrushes[(int)status] = brush;
		}
		/// <summary>
		/// Retrieves the balloon tail brush for a certain status.
		/// </summary>
		public Brush GetBalloonTailBrush(Status status)
		{
			return m_tailFillBrushes[(int)status];
		}
		/// <summary>
		/// Sets the font for the event type for selected/un-selected events.
		/// </summary>
		public void SetEventTypeFont(bool selected, Font font)
		{
			int sel = (selected ? (int)Selected.Yes : (int)Selected.No);
			m_eventTypeFont[sel] = font;
		}
		/// <summary>
		/// Retrieves the event type font.
		/// </summary>
		public Font GetEventTypeFont(bool selected)
		{
			int sel = (selected ? (int)Selected.Yes : (int)Selected.No);
			return m_eventTypeFont[sel];
		}
		/// <summary>
		/// Sets the font for the event location for selected/not-selected events.
		/// </summary>
		public void SetEventLocationFont(bool selected, Font font)
		{
			int sel = (selected ? (int)Selected.Yes : (int)Selected.No);
			m_eventLocationFont[sel] = font;
		}
		/// <summary>
		/// Retrieves the font for an event location.
		/// </summary>
		public Font GetEventLocationFont(bool selected)
		{
			int sel = (selected ? (int)Selected.Yes : (int)Selected.No);
			return m_eventLocationFont[sel];
		}
		/// <summary>
		/// Sets the font for the overall measurement names/values
		/// </summary>
		public void SetOverallMsmtFont(bool name, Font font)
		{
			// true selects the Name slot and false the Value slot.
			int msmt = (name ? (int)MsmtText.Name : (int)MsmtText.Value);
			m_overallMsmtFont[msmt] = font;
		}
		public Font GetOverallMsmtFont(bool name)
		{
			int msmt = (name ? (int)MsmtText.Name : (int)MsmtText.Value);
			return m_overallMsmtFont[msmt];
		}
		/// <summary>
		/// Sets the event's measurement text font.
		/// </summary>
		public void SetEventMsmtFont(bool selected, bool name, Font font)
		{
			// The first flag picks the selected or unselected row, and the second picks the name
			// or value column.
			int sel = (selected ? (int)Selected.Yes : (int)Selected.No);
			int msmt = (name ? (int)MsmtText.Name : (int)MsmtText.Value);
			m_eventMsmtFont[sel, msmt] = font;
		}
		/// <summary>
		/// Retrieves the measurement text font for an event.
		/// </summary>
		public Font GetEventMsmtFont(bool selected, bool name)
		{
			int sel = (selected ? (int)Selected.Yes : (int)Selected.No);
			int msmt = (name ? (int)MsmtText.Name : (int)MsmtText.Value);
			return m_eventMsmtFont[sel, msmt];
		}
		/// <summary>
		/// For the balloon fill color.
		/// </summary>
		public Brush BalloonFillBrush
		{
			get { return m_balloonFillBrush; }
		}
		/// <summary>
		/// For drawing the splitter ratio diagram at the top left of multiple-event reports.  Here, we draw text in a
		/// transparent manner, but that's a no-go for SVG display and can look weird in report editing windows, so we
		/// output these two drawing helper variables here.
		/// </summary>
		public Brush SplitterRatioBrush
		{
			get { return m_splitterRatioBrush; }
		}
		public Font SplitterRatioFont
		{
			get { return m_splitterRatioFont; }
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Populates the structure.
		/// </summary>
		private static EventMapDrawingTools Create(OutputType output, ReportWriter.ConvertToReportUnits convert, bool isFaultMap)
		{
			EventMapDrawingTools gd = new EventMapDrawingTools() { IsFaultMap = isFaultMap };

			// Sizes are in points. Report output uses smaller text than the on-screen dialog
			// throughout.
			float size = (output == OutputType.Report ? 7 : 9);
			gd.MapLabelFont = new Font("Arial", size, FontStyle.Regular);
			gd.TextBrush = new SolidBrush(Color.Black);

			size = (output == OutputType.Report ? 8 : 12);
			gd.SetOverallMsmtFont(true, new Font("Arial", size, FontStyle.Bold));
			gd.SetOverallMsmtFont(false, new Font("Arial", size, FontStyle.Regular));

			size = (output == OutputType.Report ? 8 : 12);
			gd.SetEventTypeFont(true, new Font("Arial", size, FontStyle.Bold));
			size = (output == OutputType.Report ? 8 : 10);
			gd.SetEventLocationFont(true, new Font("Arial", size, FontStyle.Regular));

			size = (output == OutputType.Report ? 7 : 10);
			gd.SetEventTypeFont(false, new Font("Arial", size, FontStyle.Bold));
			size = (output == OutputType.Report ? 7 : 8);
			gd.SetEventLocationFont(false, new Font("Arial", size, FontStyle.Regular));

			size = (output == OutputType.Report ? 8 : 10);
			gd.SetEventMsmtFont(true, true, new Font("Arial", size, FontStyle.Bold));
			gd.SetEventMsmtFont(true, false, new Font("Arial", size, FontStyle.Regular));
			size = (output == OutputType.Report ? 7 : 8);
			gd.SetEventMsmtFont(false, true, new Font("Arial", size, FontStyle.Bold));
			gd.SetEventMsmtFont(false, false, new Font("Arial", size, FontStyle.Regular));

			gd.DottedHGPen = new Pen(Color.Black);
			gd.DottedHGPen.DashStyle = DashStyle.Dot;

			// Link pens are 0.05 inch wide, converted with the single X converter, so their width
			// follows horizontal units.
			float width = convert(.05f, ReportUnits.Inches);
			gd.LinkBlackPen = new Pen(Color.Black, width);
			gd.LinkGrayPen = new Pen(Color.FromArgb(148, 150, 152), width);

			// Unselected borders are 0.04 inch. Selected borders are also 0.04 inch in the report
			// but 0.06 inch in the dialog, so the selected balloon only stands out by width on
			// screen.
			width = convert(.04f, ReportUnits.Inches);
			float wide = (output == OutputType.Report ? .04f : .06f);
			wide = convert(wide, ReportUnits.Inches);

			// For each status, one colour serves both the border pens and the tail fill, and fault
			// maps switch to a different set of colours.
			Color passColor = (isFaultMap ? Color.FromArgb(78, 82, 105) : Color.FromArgb(17, 166, 74));

			Pen p = new Pen(passColor, width);
			gd.SetBalloonBorderPen(false, Status.Pass, p);
			p = new Pen(passColor, wide);
			gd.SetBalloonBorderPen(true, Status.Pass, p);

			Color failColor = (isFaultMap ? Color.FromArgb(251, 201, 65) : Color.FromArgb(205, 31, 54));

			p = new Pen(failColor, width);
			gd.SetBalloonBorderPen(false, Status.Fail, p);
			p = new Pen(failColor, wide);
			gd.SetBalloonBorderPen(true, Status.Fail, p);

			Color infoColor = (isFaultMap ? Color.FromArgb(5, 152, 239) : Color.FromArgb(90, 95, 122));

			p = new Pen(infoColor, width);
			gd.SetBalloonBorderPen(false, Status.Info, p);
			p = new Pen(infoColor, wide);
			gd.SetBalloonBorderPen(true, Status.Info, p);

			// Each brush gets its own instance, so disposing one status's brush does not touch the
			// pens.
			gd.SetBalloonTailBrush(Status.Pass, new SolidBrush(passColor));
			gd.SetBalloonTailBrush(Status.Fail, new SolidBrush(failColor));
			gd.SetBalloonTailBrush(Status.Info, new SolidBrush(infoColor));

			// Every slot that Validate checks is filled above, so Valid should end up true here.
			// The result is still returned whichever way it comes out.
			gd.Validate();
			return gd;
		}
		/// <summary>
		/// Private data member.
		/// </summary>
		private Pen[,] m_borderPens = null;
		private Brush[] m_tailFillBrushes = null;
		private Font[] m_eventTypeFont = null;
		private Font[] m_eventLocationFont = null;
		private Font[,] m_eventMsmtFont = null;
		private Font[] m_overallMsmtFont = null;
		private Font m_splitterRatioFont;
		private Brush m_splitterRatioBrush;
		private Brush m_balloonFillBrush;
		private bool m_faultMap;
		private new bool m_valid = false;
		#endregion
	}
}
