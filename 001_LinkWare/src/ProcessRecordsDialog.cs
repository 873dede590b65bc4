/*
 * Runs a modal, state-driven dialog that searches a LinkWare file for records a RecordProcessor
 * can handle, lets the user process all of them or a chosen subset, then offers a print preview or
 * a PDF report of the result. ShowDialog(lwFile) wires the processor's error and progress
 * callbacks to this form. Load starts a one-shot timer so the search begins only after the window
 * is up. From then on m_state decides what each button and closing the form do. The search and
 * processing run on the UI thread; the TaskManager is given DoEvents and UpdateProgressBar so the
 * window keeps repainting and a close can set its Canceled flag mid-run.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TextLib;
using LinkWareData;

namespace LinkWare
{
	public class ProcessRecordsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Normal path is Initial, Finding, then Found or NotFound, then Processing and Done;
		/// button and close handlers switch on the current value.
		/// </summary>
		private enum State
		{
			Initial,
			Finding,
			Found,
			NotFound,
			Selecting,
			Processing,
			Done,
			Canceled
		}

		private System.ComponentModel.IContainer components;

		RecordProcessor m_recProcessor = null;
		/// <summary>
		/// Shared by the search and the processing pass; FormClosing sets its Canceled flag while
		/// either is running.
		/// </summary>
		TaskManager m_taskMgr = null;

		string m_lwfileName = "";
		private LabelX labelX1State;
		private LabelX labelX1Status;
		private ProgressBar progressBar1;
		private ButtonX buttonX1Right;
		private ButtonX buttonX1Middle;
		private ButtonX buttonX1Left;
		private Timer timer1;
		private PrintDocument printDocument1;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		/// <summary>
		/// Created in ShowDialog(lwFile) and disposed in FormClosing.
		/// </summary>
		LinkWareFileSynch m_lwSynch = null;

		/// <summary>
		/// m_selectedCount is captured before processing as the denominator of the progress text;
		/// the other three counters are bumped per record by UpdateProgressLabel.
		/// </summary>
		int m_selectedCount = 0;
		int m_processedCount = 0;
		int m_errorCount = 0;
		int m_warnCount = 0;

		ReportRecordProcess m_recProcessRpt = null;
		/// <summary>
		/// True only around printDocument1.Print, so PrintPage keeps paging while printing; during
		/// preview it reports no further pages itself, and paging is left to the preview's
		/// HasMorePages delegate.
		/// </summary>
		bool m_printing = false;

		State m_state = State.Initial;

		public ProcessRecordsDialog(RecordProcessor recProcessor, ReportRecordProcess rpt)
		{
			InitializeComponent();

			m_state = State.Initial;
			m_taskMgr = new TaskManager();
			// These two delegates are how long-running TaskManager work pumps messages and
			// advances progressBar1.
			m_taskMgr.SetProcessEventsDelegate(new TaskManager.ProcessUIEventsDelegate(DoEvents));
			m_taskMgr.SetUpdateProgressDelegate(new TaskManager.UpdateProgressDelegate(UpdateProgressBar));
			m_recProcessor = recProcessor;
			m_recProcessRpt = rpt;
			m_printing = false;
		}

		/// <summary>
		/// Returns Abort without showing the form when the file, its tables or the processor is
		/// missing; the callbacks must be attached here because the search starts on its own from
		/// Load.
		/// </summary>
		public DialogResult ShowDialog(LinkWareFile lwFile)
		{
			using (Log.StartContext("Starting Record Processing Dialog"))
			{
				// Null-conditional access lets a null file fall into the Abort branch below
				// instead of throwing.
				RecTbl recTbl = lwFile?.Recs;
				RecDataTblManager recDataMgr = lwFile?.RecDataMgr;

				m_lwSynch = new LinkWareFileSynch(lwFile);

				if ((recTbl == null) || (recDataMgr == null))
				{
					Log.ErrMsg("missing database table(s)");
					return System.Windows.Forms.DialogResult.Abort;
				}
				if (m_recProcessor == null)
				{
					Log.ErrMsg("missing record processor");
					return System.Windows.Forms.DialogResult.Abort;
				}

				m_recProcessor.ErrorHandler = new RecordProcessor.UIProcessErrHandler(CheckForErrors);
				m_recProcessor.ProgressUpdateHandler = new RecordProcessor.UIProgressUpdateHandler(UpdateProgressLabel);

				m_lwfileName = lwFile.FileName;

				return ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelX1State = new DevComponents.DotNetBar.LabelX();
			this.labelX1Status = new DevComponents.DotNetBar.LabelX();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.buttonX1Right = new DevComponents.DotNetBar.ButtonX();
			this.buttonX1Middle = new DevComponents.DotNetBar.ButtonX();
			this.buttonX1Left = new DevComponents.DotNetBar.ButtonX();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelX1State
			// 
			this.labelX1State.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX1State.BackgroundStyle.Class = "";
			this.labelX1State.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1State.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX1State.Location = new System.Drawing.Point(22, 12);
			this.labelX1State.Name = "labelX1State";
			this.labelX1State.Size = new System.Drawing.Size(446, 26);
			this.labelX1State.TabIndex = 5;
			this.labelX1State.Text = "Mergable Record: 0";
			// 
			// labelX1Status
			// 
			this.labelX1Status.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX1Status.BackgroundStyle.Class = "";
			this.labelX1Status.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1Status.Location = new System.Drawing.Point(22, 34);
			this.labelX1Status.Name = "labelX1Status";
			this.labelX1Status.Size = new System.Drawing.Size(448, 25);
			this.labelX1Status.TabIndex = 4;
			this.labelX1Status.Text = "Merged: 0 of 0";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(22, 60);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(514, 19);
			this.progressBar1.TabIndex = 3;
			// 
			// buttonX1Right
			// 
			this.buttonX1Right.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX1Right.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonX1Right.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonX1Right.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonX1Right.Location = new System.Drawing.Point(399, 101);
			this.buttonX1Right.Name = "buttonX1Right";
			this.buttonX1Right.Size = new System.Drawing.Size(177, 41);
			this.buttonX1Right.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1Right.TabIndex = 2;
			this.buttonX1Right.Text = "Cancel";
			// 
			// buttonX1Middle
			// 
			this.buttonX1Middle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX1Middle.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonX1Middle.Location = new System.Drawing.Point(203, 101);
			this.buttonX1Middle.Name = "buttonX1Middle";
			this.buttonX1Middle.Size = new System.Drawing.Size(183, 41);
			this.buttonX1Middle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1Middle.TabIndex = 1;
			this.buttonX1Middle.Text = "Select records to merge";
			this.buttonX1Middle.Click += new System.EventHandler(this.buttonX1Middle_Click);
			// 
			// buttonX1Left
			// 
			this.buttonX1Left.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX1Left.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonX1Left.Location = new System.Drawing.Point(4, 101);
			this.buttonX1Left.Name = "buttonX1Left";
			this.buttonX1Left.Size = new System.Drawing.Size(186, 41);
			this.buttonX1Left.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1Left.TabIndex = 0;
			this.buttonX1Left.Text = "Merge all records";
			this.buttonX1Left.Click += new System.EventHandler(this.buttonX1Left_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// groupPanel1
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.groupPanel1.Controls.Add(this.labelX1State);
			this.groupPanel1.Controls.Add(this.labelX1Status);
			this.groupPanel1.Controls.Add(this.progressBar1);
			this.groupPanel1.Location = new System.Drawing.Point(4, 6);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(572, 89);
			// 
			// 
			// 
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.Class = "";
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupPanel1.StyleMouseDown.Class = "";
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupPanel1.StyleMouseOver.Class = "";
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.TabIndex = 4;
			// 
			// ProcessRecordsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(581, 149);
			this.Controls.Add(this.groupPanel1);
			this.Controls.Add(this.buttonX1Left);
			this.Controls.Add(this.buttonX1Right);
			this.Controls.Add(this.buttonX1Middle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProcessRecordsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Fiber Record Merge";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessRecordsDialog_FormClosing);
			this.Load += new System.EventHandler(this.ProcessRecordsDialog_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProcessRecordsDialog_HelpRequested);
			this.groupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Event Handling
		private void ProcessRecordsDialog_Load(object sender, System.EventArgs e)
		{
			// A null processor closes the dialog at once with Abort.
			if (m_recProcessor == null)
			{
				DialogResult = System.Windows.Forms.DialogResult.Abort;
				return;
			}

			this.Text = m_recProcessor.TitleText;
			buttonX1Left.Text = m_recProcessor.AllRecsText;
			buttonX1Middle.Text = m_recProcessor.SelectRecsText;
			buttonX1Right.Text = Txt.CANCEL;

			// The action buttons stay hidden until the search has finished and UpdateUI shows
			// them.
			buttonX1Left.Visible = false;
			buttonX1Middle.Visible = false;

			labelX1State.Text = m_recProcessor.FindingRecsText;
			labelX1Status.Text = "";

			// A zero Maximum lets the first UpdateProgressBar call set the real range.
			progressBar1.Maximum = 0;
			StartPosition = FormStartPosition.WindowsDefaultLocation;

			// A 10 ms one-shot tick lets the form paint before the blocking search begins.
			timer1.Interval = 10;
			timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// only want to run this once
			timer1.Stop();
			// The timer is stopped first so a tick arriving during the search cannot re-enter.
			FindRecordsToProcess();
		}

		private void FindRecordsToProcess()
		{
			// Guard so the search runs once; any later call is ignored.
			if (m_state != State.Initial)
				return;

			m_state = State.Finding;

			m_recProcessor.FindRecordsToProcess(m_taskMgr);
			switch (m_recProcessor.ProcessState)
			{
				case RecordProcessor.State.OK:
					m_state = State.Found;
					UpdateUI();
					return;
				case RecordProcessor.State.NoRecs:
					m_state = State.NotFound;
					UpdateUI();
					return;
				// Canceled, Done and Error all close the dialog by setting DialogResult rather
				// than moving to another state.
				case RecordProcessor.State.Canceled:
					DialogResult = System.Windows.Forms.DialogResult.Cancel;
					return;
				case RecordProcessor.State.Done:
					DialogResult = System.Windows.Forms.DialogResult.OK;
					return;
				case RecordProcessor.State.Error:
					Err.DisplayLastError(); 
					DialogResult = System.Windows.Forms.DialogResult.Abort;
					return;
				default:
					return;
			}
		}

		/// <summary>
		/// Records are processed only if the user confirms the selection dialog with OK; otherwise
		/// the state stays Found and the buttons remain usable.
		/// </summary>
		private void SelectRecordsToProcess()
		{
			RecordSelectDialog dlg = new RecordSelectDialog();
			IRecordSelector iSelector = m_recProcessor.GetRecordSelector();
			DialogResult dlgRes = dlg.ShowDialog(iSelector, null);
			if (dlgRes == DialogResult.OK)
				ProcessSelectedRecords();
		}

		private void ProcessSelectedRecords()
		{
			// Only a finished, successful search may start processing.
			if (m_state != State.Found)
				return;

			m_taskMgr.ClearProgress();
			progressBar1.Visible = true;
			// Read before processing so the progress text shows "processed of selected".
			m_selectedCount = m_recProcessor.SelectedCount;
			m_state = State.Processing;
			m_recProcessor.ProcessSelectedRecords(m_taskMgr);

			// Done is set once the call returns, whether or not the run was canceled through the
			// TaskManager.
			m_state = State.Done;
			UpdateUI();
		}

		/// <summary>
		/// Returns true to stop processing and false to go on. A record with a primary error shows
		/// one non-fatal message and stops only if the user picks Abort. Warnings are shown only
		/// when there is no error, one message each, and any Abort also stops.
		/// </summary>
		private bool CheckForErrors(ProcessedRecordData processedRecData)
		{
			if (processedRecData != null)
			{
				ErrResponse errRes = ErrResponse.Continue;

				// show error condtion
				ProcessedRecErr error = processedRecData.Error;
				if ((error != null) && (error.Primary != ErrorID.NotSet))
				{
					if (error.Secondary == ErrorID.NotSet)
					{
						errRes = Err.Display(error.Primary
									, ErrSeverity.NonFatal
									, processedRecData.FiberID
									, "");
					}
					else
					{
						// With a secondary ID the message text becomes "FiberID: secondary text",
						// for example "A12: <secondary text>".
						errRes = Err.Display(error.Primary
									, ErrSeverity.NonFatal
									, string.Format("{0}: {1}", processedRecData.FiberID, EnumString.Text(error.Secondary))
									, "");
					}

					// break the loop
					return (errRes == ErrResponse.Abort);
				}
				else
				{
					// show any warnings
					foreach (ProcessedRecErr warning in processedRecData.WarningIterator())
					{
						if (warning != null)
						{
							string comment1 = processedRecData.FiberID;
							string comment2 = "";
							if (warning.Secondary != ErrorID.NotSet)
							{
								comment2 = EnumString.Text(warning.Secondary);
								comment1 += ": " + comment2;
							}
							// The alert text is filled only when a secondary ID exists, e.g.
							// "FiberID=A12 => <secondary text>"; otherwise it is empty.
							string alert = (comment2 != "") ? $"FiberID={processedRecData.FiberID} => {comment2}" : "";
							errRes = Err.Display(warning.Primary
										, ErrSeverity.Warning
										, comment1
										, alert);

							// break the loop
							if (errRes == ErrResponse.Abort)
								return true;
						}
					}
				}
			}

			// no cancel
			return false;
		}

		private void DoEvents()
		{
			Application.DoEvents();
		}

		private void UpdateProgressBar(int progress, int maxValue, string info)
		{
			// The range is replaced only when the bar is at zero or has no range, so a running
			// pass keeps its maximum; progress must not exceed Maximum or the assignment throws.
			if (progressBar1.Value == 0 || progressBar1.Maximum == 0)
				progressBar1.Maximum = maxValue;
			progressBar1.Value = progress;
		}

		private void UpdateProgressLabel(ProcessedRecordData processedRecData)
		{
			if (processedRecData != null)
			{
				// A failed record counts as an error only; a processed record counts once, plus
				// once more in m_warnCount if it has any warnings.
				if (processedRecData.Failed)
				{
					m_errorCount++;
				}
				else if (processedRecData.Processed)
				{
					m_processedCount++;
					if (processedRecData.HasWarnings())
						m_warnCount++;
				}

				// With 8 of 10 processed, 1 failure and 2 warned records the text reads as
				// ProgressText for 8 and 10, then " (<failed text>: 1, <warnings>: 2)".
				string status = string.Format(m_recProcessor.ProgressText, m_processedCount, m_selectedCount);
				if (m_errorCount > 0 || m_warnCount > 0)
				{
					status += " (";
					if (m_errorCount > 0)
					{
						status += string.Format("{0}: {1}", m_recProcessor.FailedRecsText, m_errorCount);
					}
					if (m_warnCount > 0)
					{
						if (m_errorCount > 0)
							status += ", ";
						status += string.Format("{0}: {1}", Txt.WARNINGS, m_warnCount);
					}
					status += ")";
				}

				labelX1Status.Text = status;
			}
		}

		/// <summary>
		/// After a search the left button processes every record; after processing it opens the
		/// report preview; in any other state it closes with OK.
		/// </summary>
		private void buttonX1Left_Click(object sender, System.EventArgs e)
		{
			switch (m_state)
			{
				case State.Found:
					m_recProcessor.SelectAll();
					ProcessSelectedRecords();
					break;

				case State.Done:
					GenerateReportPreview();
					break;

				default:
					DialogResult = System.Windows.Forms.DialogResult.OK;
					break;
			}
		}

		/// <summary>
		/// After a search the middle button opens record selection; after processing it writes a
		/// PDF; when nothing was found it is the Done button and closes with Cancel.
		/// </summary>
		private void buttonX1Middle_Click(object sender, System.EventArgs e)
		{
			switch (m_state)
			{
				case State.Found:
					SelectRecordsToProcess();
					break;

				case State.Done:
					GenerateReportPdf();
					break;

				case State.NotFound:
					DialogResult = System.Windows.Forms.DialogResult.Cancel;
					break;

				case State.Selecting:
				case State.Processing:
				default:
					break;
			}
		}

		/// <summary>
		/// A close can arrive through DoEvents while work is running; in Finding and Processing it
		/// sets the TaskManager's Canceled flag, and Processing keeps the current DialogResult.
		/// </summary>
		private void ProcessRecordsDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			switch (m_state)
			{
				case State.Finding:
					if (m_taskMgr != null)
						m_taskMgr.Canceled = true;
					DialogResult = System.Windows.Forms.DialogResult.Cancel;
					break;

				case State.Found:
					DialogResult = System.Windows.Forms.DialogResult.Cancel;
					break;

				case State.Processing:
					if (m_taskMgr != null)
						m_taskMgr.Canceled = true;
					break;

				case State.Done:
					DialogResult = System.Windows.Forms.DialogResult.OK;
					break;

				case State.NotFound:
					DialogResult = System.Windows.Forms.DialogResult.Cancel;
					break;

				case State.Initial:
				case State.Selecting:
					break;
			}

			// Runs for every close, whatever the state.
			m_lwSynch.Dispose();
		}
		#endregion

		#region Interface Update Function
		private void UpdateUI()
		{
			switch (m_state)
			{
				case State.Found:
					labelX1State.Text = $"{m_recProcessor.RecCountText}: {m_recProcessor.RecordCount}";
					labelX1Status.Text = "";

					buttonX1Left.Visible = true;
					buttonX1Middle.Visible = true;

					// let the message show for a bit
					for (int i = 0; i < 20; i++)
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(50);
					}

					progressBar1.Visible = false;
					break;

				case State.NotFound:
					 labelX1State.Text = m_recProcessor.NoRecsFoundText;
					labelX1Status.Text = "";

					buttonX1Left.Visible = false;
					buttonX1Middle.Visible = true;
					buttonX1Right.Visible = false;

					progressBar1.Visible = false;

					buttonX1Middle.Text = Txt.DONE;
					break;

				case State.Done:
					// let the message show for a bit
					for (int i = 0; i < 20; i++)
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(50);
					}

					progressBar1.Visible = false;
					// The left and middle buttons are relabeled for the report and PDF actions
					// that their click handlers use in Done.
					buttonX1Left.Text = m_recProcessor.ShowReportText;
					buttonX1Middle.Text = m_recProcessor.CreatePdfText;
					buttonX1Right.Visible = true;
					buttonX1Right.Text = Txt.DONE;
					labelX1State.Text = m_recProcessor.DoneText;
					StartPosition = FormStartPosition.CenterScreen;
					break;

				case State.Initial:
				case State.Finding:
				case State.Selecting:
				case State.Processing:
				case State.Canceled:
				default:
					break;
			}
		}

		private void GenerateReportPreview()
		{
			// Nothing is reported when no records were selected or the report or processor is
			// missing.
			if ((m_recProcessor == null) || (m_recProcessRpt == null) || (m_recProcessor.SelectedCount == 0))
				return;

			ReportWriterGraphic rptWriter = new ReportWriterGraphic(ReportWriter.OutputType.Print);

			// if unable to start report
			ReportWriterConfig outputConfig = new ReportWriterConfig(ReportWriter.OutputType.Print);

			if (!rptWriter.Start(outputConfig))
				return;

			// create the report
			m_recProcessRpt.InitReport(rptWriter, m_recProcessor);
			// An unset report time defaults to now.
			if (m_recProcessRpt.ReportTime == LwDataDate.DateTimeNotSet)
				m_recProcessRpt.ReportTime = DateTime.Now;

			// export report name
			m_recProcessRpt.FileName = m_lwfileName;

			// show preview
			try
			{
				CoolPrintPreviewDialog printPreviewDialog1 = 
                    new CoolPrintPreviewDialog
                    {
                        Document = printDocument1,
                        HasMorePagesDelegate = new CoolPrintPreviewDialog.HasMorePages(m_recProcessRpt.HasMorePages),
                        WindowState = FormWindowState.Maximized
                    };

                printPreviewDialog1.ShowDialog();
				bool printing = printPreviewDialog1.Printing;
				printPreviewDialog1.Dispose();

				if (printing)
				{
					// InitReport runs again before printing, with the same time and file-name
					// steps, so the print pass gets its own set-up.
					m_recProcessRpt.InitReport(rptWriter, m_recProcessor);
					if (m_recProcessRpt.ReportTime == LwDataDate.DateTimeNotSet)
						m_recProcessRpt.ReportTime = DateTime.Now;

					// export report name
					m_recProcessRpt.FileName = m_lwfileName;

					// print the document
					m_printing = true;
					printDocument1.Print();
					m_printing = false;
				}
			}
			catch 
            { 
                /* unable to print || preview */ 
            }
		}

		private void GenerateReportPdf()
		{
			if ((m_recProcessor == null) || (m_recProcessRpt == null) || (m_recProcessor.SelectedCount == 0))
				return;

			// output file name
			SaveFileDialog saveDlg = new SaveFileDialog
			{
				InitialDirectory = MySettings.PdfPath,
				Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*"
			};

			if (saveDlg.ShowDialog() == DialogResult.OK)
			{
				// The chosen folder is remembered as the next starting folder for PDF saves.
				MySettings.PdfPath = System.IO.Path.GetDirectoryName(saveDlg.FileName);
				PdfWriter pdfWriter = new PdfWriter(ReportWriter.OutputType.Pdf);
				ReportWriterConfig outputConfig = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
				outputConfig.FilePath = saveDlg.FileName;
				if (pdfWriter.Start(outputConfig))
				{
					// create the report
					m_recProcessRpt.InitReport(pdfWriter, m_recProcessor);
					if (m_recProcessRpt.ReportTime == LwDataDate.DateTimeNotSet)
						m_recProcessRpt.ReportTime = DateTime.Now;

					// export report name
					m_recProcessRpt.FileName = m_lwfileName;

					Cursor curCursor = Cursor;
					Cursor = Cursors.WaitCursor;
					// All pages are produced in one loop under a wait cursor before the PDF is
					// finished.
					while (m_recProcessRpt.HasMorePages())
						m_recProcessRpt.GeneratePage();

					// out the document
					pdfWriter.Finish();
					Cursor = curCursor;

					// open created document
					try
					{
						// Opens the saved PDF through the shell; a failure to open it is ignored.
						System.Diagnostics.Process.Start(saveDlg.FileName);
					}
					catch 
                    { 
                        /* unable to open saved file */ 
                    }
				}
			}
			saveDlg.Dispose();
		}

		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Defaults to a single page when there is no report or writer.
			e.HasMorePages = false;

			if ((m_recProcessRpt != null) && (m_recProcessRpt.Writer != null))
			{
				ReportWriterConfig outputConfig = new ReportWriterConfig(ReportWriter.OutputType.Print);
				// Each printed page gets a fresh config built from the page's graphics and bounds
				// before one report page is generated.
				outputConfig.Graphics = new GraphicsWrap(e.Graphics);
				outputConfig.PageWidth = e.PageBounds.Width;
				outputConfig.PageHeight = e.PageBounds.Height;

				m_recProcessRpt.Writer.PrepareOutputPage(outputConfig);
				m_recProcessRpt.GeneratePage();
				e.HasMorePages = (m_printing) ? m_recProcessRpt.HasMorePages() : false;
			}
		}

		private void ProcessRecordsDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Only these two processor types have help topics; any other type shows nothing.
			if (m_recProcessor is FiberMerger)
			{
				LwHelp.ShowTopic(LwHelpTopic.FiberMerge);
			}
			else if (m_recProcessor is OtdrBidirAvgGenerator)
			{
				LwHelp.ShowTopic(LwHelpTopic.OtdrBidirAvg);
			}
		}
		#endregion
	}
}
