/*
 * Lays out report text as a one-column ReportTable wrapped in an optional border and margin.
 * AddTextRow splits the text into table rows and copies each cell's lines into a flat line list.
 * SetLocation places the table inside the border and margin and records a position for every line
 * in that same order. Sizes are derived from the table plus border and margin rather than set
 * directly. The border locations are then worked out from the element rectangle and the line
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using LinkWare;

namespace LinkWare
{
	/// <summary>
	/// Text element whose wrapping and line positions come from an inner single-column table.
	/// </summary>
	public class ReportText : ReportElement
	{
		/// <summary>
		/// Public mirror of the column alignment, so callers need not use table types.
		/// </summary>
		public enum HorzAlignment { Left, Center, Right };

		/// <summary>
		/// Holds all rows; column 0 is the only column used.
		/// </summary>
		ReportTable m_table;
		/// <summary>
		/// Lines of every row in row order, as the cells report them after setting text.
		/// </summary>
		List<string> m_lineText;
		/// <summary>
		/// Position of each line, index-matched to m_lineText; rebuilt only by SetLocation.
		/// </summary>
		List<PointF> m_lineLoc;
		ReportBorder m_border;
		ReportMargin m_margin;

		public ReportText(ReportWriter.TextMeasurer measureText, ReportWriter.ConvertToReportUnits convertX, ReportWriter.ConvertToReportUnits convertY)
			: base(measureText, convertX, convertY)
		{
			m_table = new ReportTable(measureText, convertX, ConvertY);
			
			// need to have at least one column in table
			m_table.NewColumn();
			
			// init list of text we are going to write
			m_lineText = new List<string>(10);
			m_lineLoc = new List<PointF>(10);
		}

		public Brush BackgroundBrush
		{
			get { return m_table.BackgroundBrush; }
			set { m_table.BackgroundBrush = value; }
		}

		public ReportBorder Border
		{
			get { return m_border; }
			set { m_border = value; }
		}

		public ReportMargin Margin
		{
			get { return m_margin; }
			set { m_margin = value; }
		}

		public Font Font
		{
			get
			{
				if( m_table.DefaultTextFonts != null && m_table.DefaultTextFonts.Count > 0 )
					return m_table.DefaultTextFonts[0];
				else
					return null;
			}
			set
			{
				// Replaces any existing font list with this single font and sets it on column 0
				// too.
				m_table.DefaultTextFonts = new List<Font>();
				m_table.DefaultTextFonts.Add( value );
				m_table.Column[0].DefaultTextFont = value;
			}
		}

		public Brush TextBrush
		{
			get
			{
				return m_table.DefaultTextBrush;
			}
			set
			{
				m_table.DefaultTextBrush = value;
				m_table.Column[0].DefaultTextBrush = value;
			}
		}

		public HorzAlignment HorizontalAlignment
		{
			get
			{
				switch( m_table.Column[0].HorizontalAlignment )
				{
					// Any alignment other than Center or Right reads as Left.
					default:
					case ReportTableColumn.HorizontalAlign.Left:
						return HorzAlignment.Left;
					case ReportTableColumn.HorizontalAlign.Center:
						return HorzAlignment.Center;
					case ReportTableColumn.HorizontalAlign.Right:
						return HorzAlignment.Right;				
				}
			}
			set
			{
				switch( value )
				{
					case HorzAlignment.Left:
					default:
						m_table.Column[0].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
						break;
					case HorzAlignment.Center:
						m_table.Column[0].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
						break;
					case HorzAlignment.Right:
						m_table.Column[0].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
						break;
				}
			}
		}

		public override void SetWidth(float width, ReportUnits units)
		{
			// Converts the outer width to page units, then removes border and margin so the column
			// gets the inner width. For example, 300 with border total 4 and margins 10 and 10
			// gives 276. Border and margin must be assigned before this call, because they are
			// read now and not later.
			float theWidth = ConvertX(width, units);
			if (m_border != null)
				theWidth -= m_border.GetTotalWidth();
			if (m_margin != null)
			{
				theWidth -= m_margin.Left;
				theWidth -= m_margin.Right;
			}
			m_table.Column[0].SetColWidth(theWidth, ReportUnits.ReportPageUnits);
		}

		public void SetWidthRange(float minWidth, float maxWidth, ReportUnits units)
		{
			// Same deduction as SetWidth, applied to both ends of the range.
			float otherWidths = 0.0F;
			if (m_border != null)
				otherWidths += m_border.GetTotalWidth();
			if (m_margin != null)
			{
				otherWidths += m_margin.Left;
				otherWidths += m_margin.Right;
			}
			float theMinWidth = ConvertX(minWidth, units) - otherWidths;
			float theMaxWidth = ConvertX(maxWidth, units) - otherWidths;
			m_table.Column[0].SetColWidthRange(theMinWidth, theMaxWidth, ReportUnits.ReportPageUnits);
		}

		public void AddTextRow(string text)
		{
			// text may have line breaks embedded within it. The text is split at every "\r\n"
			//    and each resulting piece becomes its own row in the table.
			string[] separator = { "\r\n" };
			// Only "\r\n" splits; a lone "\n" stays inside a piece. An empty string still yields
			// one empty row, and a null text throws.
			string[] lines = text.Split(separator, StringSplitOptions.None);
			foreach (string line in lines)
			{
				// we'll add one line to the text for every row we add to the table;
				int r = m_table.NewRow();
				// Top alignment and zero margins keep the rows stacked with no gaps between them.
				m_table.Row[r].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
				m_table.Row[r].SetTopMargin(0.0F, ReportUnits.ReportPageUnits);
				m_table.Row[r].SetBottomMargin(0.0F, ReportUnits.ReportPageUnits);
				m_table.Cell[r, 0].SetText(line);
			
				// A cell can report several lines for one piece of text, so every line is copied.
				for (int i = 0; i < m_table.Cell[r, 0].LineCount; i++)
				{	
					m_lineText.Add(m_table.Cell[r, 0].LineText(i));
				}
			}
		}

		public List<string> RemoveLastTextRow()
		{
			if (m_table.RowCount > 0)
			{
				int r = m_table.RowCount - 1;
				// The row's line count says how many entries at the end of m_lineText belong to
				// it.
				int numLines = m_table.Row[r].GetLines();
				if (numLines > 0)
				{
					int firstLine = m_lineText.Count - numLines;
					List<string> lastRow = m_lineText.GetRange(firstLine, numLines);
					m_lineText.RemoveRange(firstLine, numLines);
					m_table.RemoveLastRow();
					return lastRow;
				}
			}
			// Returned when there are no rows, or when the last row reports no lines; in that case
			// nothing is removed.
			return null;
		}

		public int LineCount
		{
			get { return m_lineText.Count; }
		}

		public string GetLineText(int i)
		{
			if (i >= 0 && i < m_lineText.Count)
				return m_lineText[i];
			// An out-of-range index gives an empty string, not an exception.
			return "";
		}

		public PointF GetLineLocation(int i)
		{
			if (i >= 0 && i < m_lineLoc.Count)
				return m_lineLoc[i];
			// An out-of-range index gives PointF.Empty.
			return PointF.Empty;
		}

		public override void SetSize(SizeF sz, ReportUnits units)
		{
			// Size of Text is determined by size of Table. So ignore this command.
		}

		public override void SetWidth(float width, ReportUnits units, float h2wRatio)
		{
			// Size of Text is determined by size of Table. So ignore this command.
		}

		public override void SetHeight(float height, ReportUnits units)
		{
			// Size of Text is determined by size of Table. So ignore this command.
		}

		public override void SetHeight(float height, ReportUnits units, float w2hRatio)
		{
			// Size of Text is determined by size of Table. So ignore this command.
		}

		public override SizeF GetSize()
		{
			return new SizeF(GetWidth(), GetHeight());
		}

		public override float GetWidth()
		{
			// Inverse of SetWidth: inner table width plus border and both margins.
			float width = m_table.GetWidth();
			if (m_border != null)
				width += m_border.GetTotalWidth();
			if (m_margin != null)
			{
				width += m_margin.Left;
				width += m_margin.Right;
			}
			return width;
		}

		public override float GetHeight()
		{
			float height = m_table.GetHeight();
			if (m_border != null)
				height += m_border.GetTotalHeight();
			if (m_margin != null)
			{
				height += m_margin.Top;
				height += m_margin.Bottom;
			}
			return height;
		}

		public override void SetLocation(PointF loc)
		{
			// m_location keeps the outer corner; loc is a struct copy, so the offsets below change
			// only the table position.
			m_location = loc;
			
			// adjust location if there is a border or margin
			if (m_border != null)
			{
				loc.X += m_border.GetLeftWidth();
				loc.Y += m_border.GetTopHeight();
			}
			if (m_margin != null)
			{
				loc.X += m_margin.Left;
				loc.Y += m_margin.Top;
			}
			
			// set table location
			m_table.SetLocation(loc);

			// Rebuilt in the same row and line order as m_lineText, so indexes match.
			m_lineLoc.Clear();
			for (int r = 0; r < m_table.RowCount; r++)
			{
				for (int i = 0; i < m_table.Cell[r, 0].LineCount; i++)
				{
					m_lineLoc.Add(m_table.Cell[r, 0].LineLocation(i));
				}
			}
		}

		public PointF GetTopBorderLocation()
		{
			// Returns INVALID_LOC when there is no border or the top side is excluded.
			if (m_border == null || !m_border.IncludeTopSide)
				return ReportElement.INVALID_LOC;
			return GetRectangle().Location;
		}

		public PointF GetBottomBorderLocation()
		{
			if (m_border == null || !m_border.IncludeBottomSide)
				return ReportElement.INVALID_LOC;
			RectangleF rect = GetRectangle();
			// Moves from the rectangle top down to where the bottom border begins.
			rect.Y += GetHeight() - m_border.GetBottomHeight();
			return rect.Location;
		}

		public PointF GetLeftBorderLocation(int lineIdx)
		{
			if (m_border == null || !m_border.IncludeLeftSide)
				return ReportElement.INVALID_LOC;
			PointF loc = GetLineLocation(lineIdx);
			if (loc == ReportElement.INVALID_LOC)
				return ReportElement.INVALID_LOC;
			// Steps back from the line's x through the left margin and the left border width.
			if (m_margin != null)
				loc.X -= m_margin.Left;
			loc.X -= m_border.GetLeftWidth();
			return loc;
		}

		public PointF GetRightBorderLocation(int lineIdx)
		{
			if (m_border == null || !m_border.IncludeRightSide)
				return ReportElement.INVALID_LOC;
			PointF loc = GetLineLocation(lineIdx);
			if (loc == ReportElement.INVALID_LOC)
				return ReportElement.INVALID_LOC;
			// For example, a line at x 107 with table width 276, right border width 2 and right
			// margin 10 gives 391.
			loc.X += m_table.GetWidth();
			loc.X -= m_border.GetRightWidth();
			if (m_margin != null)
				loc.X += m_margin.Right;
			return loc;
		}
	}
}
