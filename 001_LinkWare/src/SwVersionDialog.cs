/*
 * Shows the software version text reported by an attached tester, together with this application's
 * version and build, in a read-only box that can be saved as text or printed. The Tester property
 * must be set before the form loads, because the Load handler uses it to select and connect to a
 * tester of that platform. If no utility interface is obtained, the dialog closes itself. Menu and
 * toolbar items share the save and print handlers, and printing is queued with BeginInvoke before
 * the print dialog opens.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Data;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using LinkWareData;
using TextLib;

namespace LinkWare
{
	public partial class SwVersionDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Write-only; the Load and Help handlers read it to choose the tester and the help topic.
		/// </summary>
		private ResultPlatform m_tester;
		public ResultPlatform Tester
		{
			set {m_tester = value;}
		}

        public SwVersionDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Event Handlers
		private void SwVersionDialog_Load(object sender, System.EventArgs e)
		{
			// The main form shows a wait cursor during the tester round trip and gets the default
			// cursor back at the end.
			MainForm mf = LinkWareApp.MF;
			if (mf != null)
			{
				mf.Cursor = Cursors.WaitCursor;
			}

			// UI text
			Text = Txt.VERSION_T;
			mFile.Text = Txt.MFILE;
			mSave.Text = tbSave.Tooltip = Txt.MSAVE;
			mPrint.Text = tbPrint.Tooltip = Txt.MPRINT;
			mExit.Text = Txt.EXIT;
			
			// Load sw info
			using (ErrMgr.StartFunction("Reading sw verion info from Tester of Type " + m_tester.ToString()))
			{
				// Each step may yield null (no attached tester, a failed connect, no utility), and
				// each later step runs only when the previous one succeeded.
				TesterConnectInfo testerConnectInfo = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both, false);
				ITester testerInterface = null;
				if (testerConnectInfo != null)
					testerInterface = TesterManager.ConnectToTester(testerConnectInfo);
				ITesterUtility testerUtility = null;
				if (testerInterface != null)
					testerUtility = testerInterface.GetTesterUtilities();
				if (testerUtility != null)
				{
					// Show sw version
					string swVers = testerUtility.RetrieveSwVers();
					// Disconnect runs whenever a utility was obtained, even when the version text
					// is null.
					if (swVers != null)
					{
						// Shorten the cfgDate so it doesn't wrap in the dialog
						string cfgDateSub = "Calibration Date:";
						int cfgDateIdx = swVers.IndexOf(cfgDateSub);
						// Rewrites the date after the label into the short date format. The
						// trimmed text must start with four year digits, then two month and two
						// day digits at offsets 5 and 8, as in yyyy-MM-dd. Text from the date up
						// to the first CR or LF is replaced, so later lines survive. Any parse or
						// range error leaves the text unchanged, and a label at index 0 is not
						// rewritten.
						if (cfgDateIdx > 0)
						{
							try
							{
								string cfgDate = swVers.Substring(cfgDateIdx + cfgDateSub.Length);
								cfgDate = cfgDate.TrimStart();
								if ((!string.IsNullOrEmpty(cfgDate)) && (cfgDate.Length > 9))
								{
									int year = Int32.Parse(cfgDate.Substring(0, 4));
									int month = Int32.Parse(cfgDate.Substring(5, 2));
									int day = Int32.Parse(cfgDate.Substring(8, 2));
									string shortCfgDate = LWDate.DateOnly(new DateTime(year, month, day));
									int cfgDateEnd = cfgDate.IndexOfAny(new char[] { '\r', '\n' });
									swVers = swVers.Substring(0, swVers.Length - cfgDate.Length) + shortCfgDate + (cfgDateEnd < 0 ? "" : cfgDate.Substring(cfgDateEnd));
								}
							}
							catch { }
						}
						string swVer = Application.ProductVersion + " (" + LinkWareApp.Build() + ")";
						// Adds a blank line, then the label left-aligned in a 25-character column
						// followed by the version and build.
						swVers += string.Format("\r\n\r\n{0,-25}{1}", "LinkWare:", swVer);
						tb1.Text = swVers;
					}
					// Disconnect
					testerInterface.Disconnect();
				}
				else
				{
					// Without a utility interface the dialog closes from within Load, so no
					// version text is shown.
					Close();
				}
			}

			if (mf != null)
			{
				mf.Cursor = Cursors.Default;
			}
		}
		private void mSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.InitialDirectory = MySettings.LogsPath;
			saveFileDialog1.Filter = "Text files (*.txt)|*.txt";
			// The chosen folder is stored in settings so the next save starts there.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				//parse out the folder path and save it in the settings.
				MySettings.LogsPath = Path.GetDirectoryName(saveFileDialog1.FileName);
				FileStream fileSave = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write);
				if (fileSave != null)
				{
					byte[] data = Encoding.Unicode.GetBytes(tb1.Text);
					// Converts to ASCII before writing, so characters outside ASCII are written as
					// '?'.
					byte[] ascii = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, data);
					fileSave.Write(ascii, 0, ascii.Length);
					fileSave.Close();
					fileSave.Dispose();
				}
			}
			saveFileDialog1.Dispose();
		}
		private void PrintClick()
		{
			printDialog1.Document = printDocument1;
			if (printDialog1.ShowDialog() == DialogResult.OK)
			{
				Cursor = Cursors.WaitCursor;
				// StandardPrintController prints without showing the page-progress window.
				printDocument1.PrintController = new StandardPrintController();
				printDocument1.Print();
				Cursor = Cursors.Default;
			}
		}
		private void mPrint_Click(object sender, EventArgs e)
		{
			ShowPrintDialog delg = new ShowPrintDialog(PrintClick);
			// BeginInvoke queues PrintClick on the form's message loop, so the print dialog opens
			// after the click handling has returned.
			BeginInvoke(delg);
		}
		private void mExit_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			// Draws the whole text in one call at the top-left corner of the margins. HasMorePages
			// is never set, so one page is printed.
			float margin_left = ev.MarginBounds.Left;
			float margin_top = ev.MarginBounds.Top;
			string data = tb1.Text;
			Font font = new Font("Courier New", 9f);
			Brush black = new SolidBrush(Color.Black);
			ev.Graphics.DrawString(data, font, black, margin_left, margin_top);
			black.Dispose();
			font.Dispose();
		}
		private void SwVersionDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Only Dtx, DspGranite and Mantis have a topic; other platforms show no help.
			if (m_tester == ResultPlatform.Dtx)
			{
                LwHelp.ShowTopic(LwHelpTopic.SwVersionDtx);
            }
			else if (m_tester == ResultPlatform.DspGranite)
			{
                LwHelp.ShowTopic(LwHelpTopic.SwVersionDsp);
			}
			else if (m_tester == ResultPlatform.Mantis)
			{
                LwHelp.ShowTopic(LwHelpTopic.SwVersionMantis);
			}
		}
		#endregion

        private delegate void ShowPrintDialog();
    }
}
