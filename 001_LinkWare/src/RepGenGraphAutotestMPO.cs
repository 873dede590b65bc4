/*
 * Lays out an MPO inspection report across pages in resumable steps: the caller hands each new
 * ReportPage to AddContentToPage, which continues from where the previous call stopped. Three
 * fields hold the position: whether the summary block is done, how far the End 1 and End 2
 * composite sections have got, and how many per-fiber sections are placed. Each section opens a
 * row with StartRowOnReportPage, fills tables, texts and image slots built by ReportConfigMpoImage
 * with values from ReportPresenterMpoImage, and closes the row with AddRowToReportPage. When a row
 * does not fit, that helper removes the strips already placed for the section, and the method
 * returns false so the same section is retried on the next page.
 */
using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare
{
	public class RepGenGraphAutotestMPO
	{
		/// <summary>Track progress of render composite images for summary & loss table processing</summary>
		private enum ImagesAddedState
		{
			NONE = 0,
			IMAGE1, //END1 Will always be added first in case of Single Test
			DONE
		}

		/// <summary>
		/// Source of every text, status, flag and image written to the page; built once in the
		/// constructor from the test record.
		/// </summary>
		private ReportPresenterMpoImage m_presenter;
		private bool					m_mpoSummaryAdded;
		private ImagesAddedState		m_mpoCompsiteImagesAdded;
		/// <summary>
		/// One-based number of the last fiber fully placed, which is also the zero-based index of
		/// the next fiber to try: after fibers 1 to 3 fit it holds 3 and the loop resumes at index
		/// 3, fiber 4.
		/// </summary>
		private int						m_individualFiberNumberAdded;
		
		private ReportConfigOptions		m_configOptions;
		/// <summary>
		/// Page passed to the latest AddContentToPage call; the row helpers and the composite
		/// layout work on it.
		/// </summary>
		private ReportPage				m_page;

		public RepGenGraphAutotestMPO(TestRecord testRec, ReportConfigOptions configOptions, bool mergedTest, bool textReport)
		{
			m_presenter = new ReportPresenterMpoImage(testRec, textReport);
			m_mpoCompsiteImagesAdded = ImagesAddedState.NONE;
			m_individualFiberNumberAdded = 0;
			m_configOptions = configOptions;
			// The summary counts as already added for merged tests and for tests that are not
			// multi-fiber, so the summary block is only drawn for a multi-fiber test that is not
			// merged.
			m_mpoSummaryAdded = mergedTest || !m_presenter.MultiFiber;
		}

		public bool AddContentToPage(ReportPage page)
		{
			m_page = page;
			// A new layout builder is made on each call because it is bound to the page it adds
			// elements to.
			ReportConfigMpoImage config = new ReportConfigMpoImage(page, m_configOptions);

			if (!m_mpoSummaryAdded)
			{
				// The flag is set right after this single attempt, so later calls never try the
				// summary again.
				AddMpoSummaryContent(config);
				m_mpoSummaryAdded = true;
			}
			
			if (m_mpoCompsiteImagesAdded != ImagesAddedState.DONE)
			{
				// End 1 is skipped once the state is IMAGE1, so a page that already holds End 1
				// but not End 2 does not repeat it on the next call.
				if (m_presenter.HasImageEnd1 && m_mpoCompsiteImagesAdded != ImagesAddedState.IMAGE1)
				{
					if (AddCompositeImageContent(config, FiberEnd.End1))
					{
						m_mpoCompsiteImagesAdded = ImagesAddedState.IMAGE1;
					}
				}

				// End 2 is tried only once End 1 is placed or absent; the state only reaches DONE
				// when End 2 fits or does not exist.
				if ((!m_presenter.HasImageEnd1 || m_mpoCompsiteImagesAdded == ImagesAddedState.IMAGE1) &&
					(!m_presenter.HasImageEnd2 || AddCompositeImageContent(config, FiberEnd.End2)))
				{
					m_mpoCompsiteImagesAdded = ImagesAddedState.DONE;
				}

				// Gives true only for a single-fiber test whose composites are done; a multi-fiber
				// test returns false here even when done, so the next call starts the per-fiber
				// sections on a new page.
				return (m_mpoCompsiteImagesAdded == ImagesAddedState.DONE) && !m_presenter.MultiFiber;
			}

			for (int index = m_individualFiberNumberAdded; index < m_presenter.FiberCount; ++index)
			{
				int fiberNumber = index + 1;
				if (AddFiberImageContent(fiberNumber, config))
				{
					m_individualFiberNumberAdded = fiberNumber;
				}
				else
				{
					// The counter is left unchanged, so the next call restarts this whole fiber on
					// the next page.
					return false;
				}
			}

			return true;
		}

		public int Progress
		{
			get
			{
				// Counts finished steps, where a skipped summary also counts as one: a 12-fiber
				// test that is not merged ends at 1 + 1 + 12 = 14.
				return (m_mpoSummaryAdded ? 1 : 0) + (m_mpoCompsiteImagesAdded == ImagesAddedState.DONE ? 1 : 0) + m_individualFiberNumberAdded;
			}
		}

		private bool AddMpoSummaryContent(ReportConfigMpoImage config)
		{
			// Leaves 0.4 inch after the summary row; a page with no room makes the method return
			// false before anything is built.
			if (!StartRowOnReportPage(0.4f))
			{
				return false;
			}

			// The table has Count + 1 rows: the title in row 0 and each summary line in rows 1 to
			// Count.
			ReportTable summaryTable = config.MpoSummaryTable(m_presenter.Summary.TestSummary.Count);
			summaryTable.Cell[0, 0].SetText(m_presenter.Summary.Title);
			for (int i = 0, row = 1; i < m_presenter.Summary.TestSummary.Count; ++i, ++row)
			{
				summaryTable.Cell[row, 0].SetText(m_presenter.Summary.TestSummary[i]);
			}

			return AddRowToReportPage(true);
		}

		public bool AddCompositeImageContent(ReportConfigMpoImage config, FiberEnd end)
		{
			// Header table row count when the status sits in the header table's first row; the
			// single-fiber graphical layout lowers it to 11.
			const int strip1IndThTwo = 12;
			// Strips to remove if the final row fails; starting at 1 drops the title strip too, so
			// the title never stays on a page without its content.
			const int partialRowsofPage = 1;

			ReportPresenterMpoCompositeImage presenter = end == FiberEnd.End1 ? m_presenter.CompositeImageEnd1 : m_presenter.CompositeImageEnd2;
			// An invalid end counts as placed, so the caller's state still advances past it.
			if (!presenter.Valid) return true;				
			if (!StartRowOnReportPage(0.05f)) return false;
			//Labelling for Composite image Horizontal section
			config.MpoCompositeTitleTextElement().AddTextRow(presenter.TestHeader.TestTitle);
			if (!AddRowToReportPage(true)) return false;
			
			int stripsToRemove = partialRowsofPage;
			int numRows = strip1IndThTwo;
			if (!StartRowOnReportPage(0.2f)) return false;

			// For a single-fiber graphical test the status and the two image labels get their own
			// one-row table above the header, instead of the status filling row 0 of the header
			// table.
			bool hasMpoCompositeStatusBasedVertical = !this.m_presenter.MultiFiber && this.m_presenter.Graphical;    // for single test of md and graphical, composite table is composed of two rows
			if (hasMpoCompositeStatusBasedVertical)
			{
				m_page.SetSpacingToNextStrip(0, ReportUnits.Pixels);
				ReportTable statusTable = config.MpoSingleFIberTestHeader();    // for single test of md and graphical, composite table is composed of two rows
				config.MpoSetStatusCell(ref statusTable, presenter.Status, presenter.TestHeader.Status);
				if (m_presenter.ShowImagesWithOverlays(end, 0))
				{
					statusTable.Cell[0, 1].SetText(m_presenter.ImageWithDefectsText);    //Inspection End image1 labelling
				}
				statusTable.Cell[0, 2].SetText(m_presenter.ImageRawText);    //Inspection End image2 labelling
				--numRows;
				// This forced row removes only the title if it fails; afterwards the count becomes
				// 2, so a failure at the end removes both the title and the status strips.
				if (!AddRowToReportPage(true, stripsToRemove)) return false;
				if (!m_page.StartStrip(ReportPageStrip.Orientation.Horizontal)) return false;
				++stripsToRemove;
			}

			ReportTable table = config.MpoCompositeTestHeader(numRows);
			// Without the separate status table, row 0 holds the status, so the header fields
			// start at row 1.
			int row = 0;
			if (!hasMpoCompositeStatusBasedVertical)
			{
				config.MpoSetStatusCell(ref table, presenter.Status, presenter.TestHeader.Status);
				++row;
			}
			table.Cell[row++, 0].SetText(presenter.TestHeader.EndType);
			table.Cell[row++, 0].SetText(presenter.TestHeader.TestLimit);
			table.Cell[row++, 0].SetText(presenter.TestHeader.LimitsVersion);
			table.Cell[row++, 0].SetText(presenter.TestHeader.DateTme);
			if (presenter.TestHeader.HasOperator)
			{
				table.Cell[row++, 0].SetText(presenter.TestHeader.Operator);
			}
			// Tester details are written from the next free row onward.
			presenter.TestHeader.reportTesterInfo(ref table, row, m_presenter.Indent, 0, m_presenter.Graphical);

			//XML only renders graphical composite images
			if (m_presenter.Graphical)
			{
				if (m_presenter.MultiFiber)
				{
					// The image slot is sized first, then the composite image is rendered at that
					// slot's size in whole pixels.
					ReportImage compositeImage = config.MpoCompositeImage(presenter.HtoW_AspectRatio);
					SizeF size = compositeImage.GetSize();
					compositeImage.ImageItem = presenter.ImageWithOverlays(new Size((int)size.Width, (int)size.Height));
				}
				else
				{
					// A single-fiber test uses the fiber-0 image row for this end only, which uses
					// the wider single-end image width.
					ReportConfigMpoImage.FiberImageRowElements images = config.IndividualFiberImageRow(m_presenter.SingleImage[0].AspectRatio, end);
					if (end == FiberEnd.End1)
					{
						AddImageEnd1(ref images);
					}
					else
					{
						AddImageEnd2(ref images);
					}
				}
			}
			// The last row is not forced, so when it does not fit, the strips counted in
			// stripsToRemove are taken back off the page.
			return AddRowToReportPage(false, stripsToRemove);
		}

		/// <summary>
		/// Lays out one fiber in up to four strips: a header with fiber number and status icon, an
		/// end summary, then image labels and images when graphical. currentStripTh counts this
		/// fiber's strips already placed and is passed to AddRowToReportPage, so a later failure
		/// removes them and no partial fiber is left behind: if the image row fails, 3 strips are
		/// removed.
		/// </summary>
		public bool AddFiberImageContent(int fiberNumber, ReportConfigMpoImage config)
		{
			const int firstStripTh = 0;
			int currentStripTh = firstStripTh;

			int fiberIndex = fiberNumber - 1;
			if (this.StartRowOnReportPage(0f))
			{
				ReportPresenterMpoSingleFiberImage presenter = this.m_presenter.SingleImage[fiberIndex];
				ReportConfigMpoImage.FibHdrElements hdrElements = config.MpoIndividualFiberHeaderRow(presenter.StatusImageAspectRatio, presenter.Status);
				// The cable ID text stays empty.
				hdrElements.CableId.AddTextRow("");
				hdrElements.FiberNumber.AddTextRow(presenter.FiberNumberLabel);
				// Status is null when the fiber status is not set and valid, so the icon is only
				// assigned when the slot exists.
				if (this.m_presenter.Graphical && hdrElements.Status != null)
				{
					hdrElements.Status.ImageItem = presenter.StatusImage;
				}

				if (!this.AddRowToReportPage(false, currentStripTh))
				{
					return false;
				}

				++currentStripTh;
			}
			if (this.StartRowOnReportPage(0.05f))
			{
				ReportTable summaryTable = config.IndividualFiberEndSummaryRow(this.m_presenter.SingleImage[fiberIndex].StatusEnd1, this.m_presenter.SingleImage[fiberIndex].StatusEnd2);
				int row = 0;
				int col = 0;
				// Columns 0 and 1 hold End 1; End 2 shifts to columns 2 and 3, so End 2 always
				// lands in the right-hand pair even when End 1 is absent.
				int col2 = 1;
				if(this.m_presenter.HasImageEnd1)
				{
					summaryTable.Cell[row, col].SetText(this.m_presenter.SingleImage[fiberIndex].End1TestName);
					summaryTable.Cell[row, col2].SetText(this.m_presenter.SingleImage[fiberIndex].StatusEnd1Text);
				}
				if (this.m_presenter.HasImageEnd2)
				{
					col += 2;
					col2 += 2;
					summaryTable.Cell[row, col].SetText(this.m_presenter.SingleImage[fiberIndex].End2TestName);
					summaryTable.Cell[row, col2].SetText(this.m_presenter.SingleImage[fiberIndex].StatusEnd2Text);
				}

				if (!this.AddRowToReportPage(false, currentStripTh))
				{
					return false;
				}

				++currentStripTh;
			}
			else
			{
				return false;
			}
			if (this.m_presenter.Graphical)
			{
				if (this.StartRowOnReportPage(0.05f))
				{
					ReportTable imageTypeTable = config.IndividualFiberImageTypeRow();
					int row = 0;
					int col = 0;
					if (this.m_presenter.HasImageEnd1)
					{
						// The defects label is written only when overlays are shown; the raw label
						// is always written.
						if(this.m_presenter.ShowImagesWithOverlays(FiberEnd.End1, fiberIndex))
							imageTypeTable.Cell[row, col].SetText(this.m_presenter.ImageWithDefectsText);			//Inspection End image1 labelling
						++col;
						imageTypeTable.Cell[row, col].SetText(this.m_presenter.ImageRawText);		//Inspection End image2 labelling
						++col;
					}
					else
					{
						// Skips the End 1 pair so End 2 labels still fall in columns 2 and 3.
						col += 2;
					}
					if (this.m_presenter.HasImageEnd2)
					{
						if (this.m_presenter.ShowImagesWithOverlays(FiberEnd.End2, fiberIndex))
							imageTypeTable.Cell[row, col].SetText(this.m_presenter.ImageWithDefectsText);			//Inspection End image1 labelling
						++col;
						imageTypeTable.Cell[row, col].SetText(this.m_presenter.ImageRawText);	//Inspection End image2 labelling
					}

					if (!this.AddRowToReportPage(false, currentStripTh))
					{
						return false;
					}

					++currentStripTh;
				}
				else
				{
					return false;
				}
				if (this.StartRowOnReportPage(0.2f))
				{
					// FiberEnd.None makes the builder create slots for both ends at the narrower
					// two-end width.
					ReportConfigMpoImage.FiberImageRowElements imageItems = config.IndividualFiberImageRow(this.m_presenter.SingleImage[fiberIndex].AspectRatio, FiberEnd.None);
					if (this.m_presenter.HasImageEnd1)
					{
						this.AddImageEnd1(ref imageItems, fiberIndex);
					}
					if (this.m_presenter.HasImageEnd2)
					{
						this.AddImageEnd2(ref imageItems, fiberIndex);
					}

					if (!this.AddRowToReportPage(false, currentStripTh))
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Fills the End 1 slots; fibIdx defaults to 0, the index the single-fiber composite path
		/// uses. The overlay image, drawn with the presenter's defect, ring and grid flags, is only
		/// set when overlays are shown for this fiber, while the raw image is always set.
		/// </summary>
		private void AddImageEnd1(ref ReportConfigMpoImage.FiberImageRowElements images, int fibIdx = 0)
		{
			if (m_presenter.ShowImagesWithOverlays(FiberEnd.End1, fibIdx))
				images.End1ImageWithOverlays.ImageItem = m_presenter.SingleImage[fibIdx].End1ImageWithOverlays(m_presenter.ShowDefects, m_presenter.ShowRings, m_presenter.ShowGrid);
			images.End1ImageRaw.ImageItem = m_presenter.SingleImage[fibIdx].End1Image;
		}

		/// <summary>
		/// Same as AddImageEnd1 for the End 2 slots.
		/// </summary>
		private void AddImageEnd2(ref ReportConfigMpoImage.FiberImageRowElements images, int fibIdx = 0)
		{
			if (m_presenter.ShowImagesWithOverlays(FiberEnd.End2, fibIdx))
				images.End2ImageWithOverlays.ImageItem = m_presenter.SingleImage[fibIdx].End2ImageWithOverlays(m_presenter.ShowDefects, m_presenter.ShowRings, m_presenter.ShowGrid);
			images.End2ImageRaw.ImageItem = m_presenter.SingleImage[fibIdx].End2Image;
		}

		/// <summary>
		/// Proxy to hide logic checking that there's room remaining on page
		/// </summary>
		private bool StartRowOnReportPage(float marginInchesAfterRow)
		{
			// A false result means no row could be opened, and callers end the current section
			// with false.
			return m_page.StartNewRow(marginInchesAfterRow);
		}

		/// <summary>
		/// Proxy to nicely abstract finishing Strip within the Page object
		/// </summary>
		private bool AddRowToReportPage(bool forceOnPage, int stripsToRemove = 0)
		{
			// Only Fit.OK counts as success; on any other result the last stripsToRemove strips
			// already on the page are removed before returning false.
			bool fitOnPageOk = m_page.FinishStrip(ReportPage.Side.Left, true, forceOnPage) == ReportPage.Fit.OK;
			if (!fitOnPageOk)
			{
				while (stripsToRemove-- > 0)
				{
					m_page.RemoveLastStrip();
				}
			}
			return fitOnPageOk;
		}
	}
}
