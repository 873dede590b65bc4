/*
 * Creates the empty layout elements for MPO inspection report sections on one ReportPage: tables,
 * text blocks and image slots with fixed widths, margins, fonts and brushes taken from
 * ReportConfigOptions. The caller builds one instance per page, calls a builder to add elements to
 * the currently open strip, then fills the returned elements with text and images. Widths are in
 * inches and several derive from the constants at the top.
 */
using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare
{
	/// <summary>
	/// Contains all the Report specific configuration for: 
	/// MPO Autotest, Group of MPO Tests, Stability of MPO Tests, XminX of MPO Tests
	/// </summary>
	/// 
	public class ReportConfigMpoImage
	{
		//Widths of strips on Page for Image Row
		private const float ImageEndWdith = 1.2f;
		/// <summary>
		/// Image width when only one end is shown; ImageEndWdith is used when both ends share a
		/// row.
		/// </summary>
		private const float SingleImageEndWdith = 1.75f;
		/// <summary>
		/// Gap between neighboring images in an image strip.
		/// </summary>
		private const float Raw_DefectImageSpacing = 0.2f;
		/// <summary>
		/// Gap placed before the End 2 columns and images.
		/// </summary>
		private const float End1_End2_Spacing = 1.5f;

		private ReportPage				m_page;
		private ReportConfigOptions		m_configOptions;

		public ReportConfigMpoImage(ReportPage page, ReportConfigOptions configOptions)
		{
			m_page = page;
			m_configOptions = configOptions;

			// Null options are replaced by defaults, so later members can read m_configOptions;
			// m_page itself is not checked here.
			if (configOptions == null)
			{
				// default format without other args
				m_configOptions = new ReportConfigOptions();
			}
		}

		#region MPO Summary Configuration
		public ReportTable MpoSummaryTable(int mpoTestCount)
		{
			// Only this builder and the title builder return null for a missing page or options;
			// the other builders use m_page directly.
			if (m_page == null || m_configOptions == null)
			{
				return null;
			}
			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
			// One 5-inch column; row 0 takes the bold title font and rows 1 to mpoTestCount are
			// indented 0.1 inch, so a count of 0 gives a table with only the title row.
			table.NewColumn(5, ReportUnits.Inches);
			table.NewRows(mpoTestCount + 1); // + 1 For title
			table.Cell[0, 0].OverrideDefaultFont(m_configOptions.TitleBoldFont);
			for(int i = 1; i <= mpoTestCount; ++i)
			{
				table.Cell[i, 0].SetIndent(0.1f, ReportUnits.Inches);
			}
			return table;
		}
		#endregion

		#region Composite MPO Configuration
		public ReportText MpoCompositeTitleTextElement()
		{
			if (m_page == null || m_configOptions == null)
			{
				return null;
			}
			ReportText text = m_page.NewText(false, ReportPageStrip.Corner.TopLeft, true);
			// The title block is 6 inches wide and uses the bold title font.
			text.SetWidth(6, ReportUnits.Inches);
			text.Font = m_configOptions.TitleBoldFont;
			return text;
		}

		public ReportTable MpoCompositeTestHeader(int rows)
		{
			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
			table.DefaultTextFont = m_configOptions.SmallerCellFont;
			// Text is top-aligned in each row.
			table.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;
			table.NewColumn(3, ReportUnits.Inches);
			table.NewRows(rows);
			return table;
		}

		/// <summary>
		/// One row with three columns: a 3-inch column for the status and spec text, a 1.75-inch
		/// column with a 0.3-inch left margin and a 1.95-inch column with a 0.5-inch left margin
		/// for the two image labels.
		/// </summary>
		public ReportTable MpoSingleFIberTestHeader()
		{
			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
			table.DefaultTextFont = m_configOptions.SmallerCellFont;
			table.NewColumn(3, ReportUnits.Inches); //to show spec
			table.NewColumn(SingleImageEndWdith, ReportUnits.Inches); //to show image
			table.Column[1].SetLeftMargin(0.3f, ReportUnits.Inches);
			table.NewColumn(1.95f, ReportUnits.Inches); //to show image 
			table.Column[2].SetLeftMargin(0.5f, ReportUnits.Inches);
			table.NewRows(1);
			return table;
		}

		/// <summary>
		/// Writes the status into cell 0,0 in bold: red when EnumMapper.IsFailing reports a
		/// failure, green for Pass, black otherwise.
		/// </summary>
		public void MpoSetStatusCell(ref ReportTable table, ResultStatus statusEnum, string status)
		{
			table.Cell[0, 0].OverrideDefaultFont(m_configOptions.TitleBoldFont);				
			table.Cell[0, 0].OverrideDefaultTextBrush(EnumMapper.IsFailing(statusEnum) ? m_configOptions.RedBrush : (statusEnum == ResultStatus.Pass ? m_configOptions.GreenBrush : m_configOptions.BlackBrush));
			table.Cell[0, 0].SetText(status);
		}

		public ReportImage MpoCompositeImage(float aspectRatio)
		{
			ReportImage image = m_page.NewImage(null, ReportPageStrip.Corner.TopLeft, true);
			// Four inches wide; the height follows from the given aspect ratio.
			image.SetImageRenderWidth(4, aspectRatio, ReportUnits.Inches);
			return image;
		}
		#endregion

		/// <summary>
		/// Header slots for one fiber; Status stays null when the fiber status is not set and
		/// valid.
		/// </summary>
		public class FibHdrElements
		{
			public ReportText CableId;
			public ReportText FiberNumber;
			public ReportImage Status;
		}

		public FibHdrElements MpoIndividualFiberHeaderRow(float statusImageAspectRatio, ResultStatus status)
		{
			FibHdrElements elements = new FibHdrElements();

			//Cable ID
			elements.CableId = m_page.NewText(false, ReportPageStrip.Corner.TopLeft, true);
			elements.CableId.SetWidth(1.5f, ReportUnits.Inches);
			elements.CableId.Font = m_configOptions.HeadingFont;
			if (elements.CableId.Margin != null)
			{
				elements.CableId.Margin.SetTopMargin(0.05f, ReportUnits.Inches);
			}

			//Fiber Number
			elements.FiberNumber = m_page.NewText(false, ReportPageStrip.Corner.TopLeft, true);
			elements.FiberNumber.SetWidth(2, ReportUnits.Inches);
			elements.FiberNumber.Font = m_configOptions.HeadingFont;
			elements.FiberNumber.HorizontalAlignment = ReportText.HorzAlignment.Right;
			if (elements.FiberNumber.Margin != null)
			{
				elements.FiberNumber.Margin.SetTopMargin(0.05f, ReportUnits.Inches);
				elements.FiberNumber.Margin.SetRightMargin(0.05f, ReportUnits.Inches);
			}
				
			//Status Icon - no status of result pffset defined
			if (EnumMapper.IsSetAndValid(status))
			{
				//Image
				elements.Status = m_page.NewImage(null, ReportPageStrip.Corner.TopLeft, true);
				// The icon is 0.25 inch wide.
				elements.Status.SetImageRenderWidth(0.25f, statusImageAspectRatio, ReportUnits.Inches);
			}

			return elements;
		}

		public ReportTable IndividualFiberEndSummaryRow(ResultStatus end1Status, ResultStatus end2Status)
		{
			// TotalWidthInches = 1.2 * 2 + 0.2 = 2.6, so status text columns are 2.6 * 0.4 + 0.3 =
			// 1.34 inches, test-name columns 2.6 * 0.6 = 1.56 inches, and the End 2 name column
			// 1.56 + 1.5 = 3.06 inches.
			const float TotalWidthInches = ImageEndWdith * 2 + Raw_DefectImageSpacing;

			float strip2and3Width = TotalWidthInches * 0.4f + 0.3f;
			float statusStripWidth = TotalWidthInches * 0.6f;

			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
			table.NewColumn(statusStripWidth, ReportUnits.Inches);
			table.NewColumn(strip2and3Width, ReportUnits.Inches);
			table.NewColumn(statusStripWidth + End1_End2_Spacing, ReportUnits.Inches);
			table.NewColumn(strip2and3Width, ReportUnits.Inches);

			table.Column[1].SetLeftMargin(0.15f, ReportUnits.Inches);
			table.Column[2].SetLeftMargin(End1_End2_Spacing, ReportUnits.Inches);
			table.Column[3].SetLeftMargin(0.15f, ReportUnits.Inches);

			table.NewRow();

			//Test Name
			table.Cell[0, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
			//Status
			if((int)end1Status == 0 || end1Status == ResultStatus.Fail)
			{
				table.Cell[0, 1].OverrideDefaultTextBrush(m_configOptions.RedBrush);
			}
			else if(end1Status == ResultStatus.Pass)
			{
				table.Cell[0, 1].OverrideDefaultTextBrush(m_configOptions.GreenBrush);
			}
			else
			{
				table.Cell[0, 1].OverrideDefaultTextBrush(m_configOptions.BlueBrush);
			}
            //Test Name
            table.Cell[0, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
			//Status
			if ((int)end2Status == 0 || end2Status == ResultStatus.Fail)
			{
				table.Cell[0, 3].OverrideDefaultTextBrush(m_configOptions.RedBrush);
			}
			else if (end2Status == ResultStatus.Pass)
			{
				table.Cell[0, 3].OverrideDefaultTextBrush(m_configOptions.GreenBrush);
			}
			else
			{
				table.Cell[0, 3].OverrideDefaultTextBrush(m_configOptions.BlueBrush);
			}

			return table;
		}

		/// <summary>
		/// One label row with four columns: 1.2 inches with a 0.3-inch margin, 1.4 with 0.5, 2.7
		/// with 1.8 and 1.4 with 0.5, so the last two labels sit to the right of the gap between
		/// ends.
		/// </summary>
		public ReportTable IndividualFiberImageTypeRow()
		{
			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
			table.DefaultTextFont = m_configOptions.SmallerCellFont;

			table.NewColumn(ImageEndWdith, ReportUnits.Inches);
			table.Column[0].SetLeftMargin(0.3f, ReportUnits.Inches);
			table.NewColumn(1.4f, ReportUnits.Inches);
			table.Column[1].SetLeftMargin(0.5f, ReportUnits.Inches);
			table.NewColumn(2.7f, ReportUnits.Inches);
			table.Column[2].SetLeftMargin(1.8f, ReportUnits.Inches);
			table.NewColumn(1.4f, ReportUnits.Inches);
			table.Column[3].SetLeftMargin(0.5f, ReportUnits.Inches);

			table.NewRow();

			return table;
		}
		/// <summary>
		/// Image slots for one row; slots for an end that was not requested stay null.
		/// </summary>
		public class FiberImageRowElements
		{
			public ReportImage End1ImageWithOverlays, End1ImageRaw;
			public ReportImage End2ImageWithOverlays, End2ImageRaw;
		}
		/// <summary>
		/// Images for an MPD test - generally follow this format where Row is Strip and everything happensLeftToRight
		/// EndElements can be End1, End2, or just 1 if only one end is being rendered - pass appropriate variables / presenter
		/// End1WithDefects04Raw Blank_or_End2WithDefects15Raw
		/// Blank_or_End2WithDefects26Raw Blank_or_End2WithDefects37Raw
		/// </summary>
		public FiberImageRowElements IndividualFiberImageRow(float aspectRatio, FiberEnd end = FiberEnd.None)
		{
			FiberImageRowElements elements = new FiberImageRowElements();
			float width = (end == FiberEnd.None ? ImageEndWdith : SingleImageEndWdith);
			
			//1.End1 Elem1 and Elem3
			m_page.SetOpenStripElementSpacing(Raw_DefectImageSpacing, ReportUnits.Inches);

			// Slots are added left to right in this order: End 1 overlay, End 1 raw, then End 2
			// overlay, End 2 raw.
			if (end != FiberEnd.End2)
			{
				elements.End1ImageWithOverlays = m_page.NewImage(null, ReportPageStrip.Corner.TopLeft, true);
				elements.End1ImageRaw = m_page.NewImage(null, ReportPageStrip.Corner.TopLeft, true);
				elements.End1ImageWithOverlays.SetImageRenderWidth(width, aspectRatio, ReportUnits.Inches);
				elements.End1ImageRaw.SetImageRenderWidth(width, aspectRatio, ReportUnits.Inches);
			}
			if (end != FiberEnd.End1)
			{
				// 2.End2 Elem2 and Elem4
				elements.End2ImageWithOverlays = m_page.NewImage(null, ReportPageStrip.Corner.TopLeft, true);
				elements.End2ImageRaw = m_page.NewImage(null, ReportPageStrip.Corner.TopLeft, true);
				elements.End2ImageWithOverlays.SetImageRenderWidth(width, aspectRatio, ReportUnits.Inches);
				elements.End2ImageRaw.SetImageRenderWidth(width, aspectRatio, ReportUnits.Inches);
			}
			if (end == FiberEnd.None)
			{
				// Only in the two-end row does the End 2 overlay image get the 1.5-inch left
				// margin that separates it from End 1.
				elements.End2ImageWithOverlays.SetLeftMarginInches(End1_End2_Spacing);
			}
			return elements;
		}
	}
}
