/*
 * Prints and previews reports for the record file in the active MDI child window. Each menu and
 * toolbar handler passes a report type to Print or Preview. Those methods reset the report
 * manager's page flags, start the manager on the active DocForm and then drive the shared
 * PrintDocument. The PrintDocument's page handlers ask the same manager to lay out, draw, orient
 * and count each page. The m_preview flag, set before each run, decides whether the page handler
 * or the preview dialog's callback reports further pages. Both paths save the current record
 * position first and restore it once output ends.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.AdvTree;
using LinkWareData;
using LinkWare.Properties;
using System.Security.Principal;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;


namespace LinkWare
{
	public partial class MainForm : Office2007Form
	{
		/// <summary>
		/// True while a preview runs over printDoc, so printDoc_PrintPage reports no further pages
		/// itself and the preview learns of them through HasMorePages. Print sets it false before a
		/// real job.
		/// </summary>
		private bool m_preview;

		public const int MaxDbCount = 15;
		/// <summary>
		/// Number of most-recently-used file entries, matching the eight menuMRU items declared
		/// below.
		/// </summary>
		public const int MRUSize = 8;
		
		private RecTbl m_recCopy;
		private RecDataTbl m_recDataCopy;
		private DatabaseManager m_dbCopy;
		private AdminTbl m_adminCopy;
		/// <summary>
		/// Shared by Print, Preview and the printDoc page handlers. Start configures it for one
		/// report type and document, and the handlers then pull each page's layout, drawing,
		/// orientation and the page count from it. A report's state therefore lives here from Start
		/// until its last page.
		/// </summary>
		private RepManager m_reportManager;
		private SortRecs m_sortRecs;
		private string m_findText;
		private DetailDialog m_detailDlg;
		private List<string> m_tstFiles;
		private ProgressDialog m_progress;
		private PopupMessageBox m_popupBox;
		private bool m_init;  

		private DocForm m_dragDoc;
		private Node m_dragNode;
		private Node m_dragNodeParent;
		private RegistrationMgr m_registrationMgr;
		private FormPositionMgr m_posMgr;
		static bool m_importSelUp;

		private IContainer components;
		private MdiClient mdiClient1;
		private DotNetBarManager dotNetBarManager1;
		private DockSite dockSite4;
		private DockSite dockSite1;
		private DockSite dockSite2;
		private DockSite dockSite3;
		private DockSite dockSite5;
		private DockSite dockSite6;
		private DockSite dockSite7;
		private DockSite dockSite8;
		private Bar menubar;
		private ButtonItem menuNew;
		private Bar toolbar;
		private ButtonItem tbNew;
		private ButtonItem menuClose;
		private ButtonItem tbSave;
		private ButtonItem menuOpen;
		private ButtonItem menuSave;
		private ButtonItem tbOpen;
		private TabStrip tabStrip1;
		private ButtonItem tbPDF;
		private ButtonItem tbXML;
		private ButtonItem tbFind;
		private ButtonItem tbPrint;
		private ButtonItem tbPreview;
		private ButtonItem tbFirst;
		private ButtonItem tbPrev;
		private ButtonItem tbNext;
		private ButtonItem tbLast;
		private ButtonItem tbSort;
		private ButtonItem tbImport;
		private ButtonItem tbStats;
		private ButtonItem tbDTX;
		private ButtonItem tbDSP;
		private ButtonItem tbOMNI;
		private ButtonItem tbOptiFiber;
		private ButtonItem tbSimpliFiberPro;
		private ButtonItem tbFLW;
		private ButtonItem tbMMC;
		private ButtonItem menuHelp;
		private ButtonItem menuHelpContents;
		private ButtonItem menuHelpAbout;
		private Bar statusbar;
		private LabelItem lblProgInfo;
		private LabelItem lblProgLength;
		private LabelItem lblProgRecord;
		private LabelItem lblProgSelect;
		private LabelItem lblProgTotal;
		private ButtonItem menuMRU1;
		private ButtonItem menuMRU2;
		private ButtonItem menuMRU3;
		private ButtonItem menuMRU4;
		private ButtonItem menuMRU5;
		private ButtonItem menuMRU6;
		private ButtonItem menuMRU7;
		private ButtonItem menuMRU8;
		private ButtonItem menuOptions;
		private ButtonItem menuLanguage;
		private ButtonItem menuEnglish;
		private ButtonItem menuFrench;
		private ButtonItem menuGerman;
		private ButtonItem menuItalian;
		private ButtonItem menuSpanish;
		private ButtonItem menuPortuguese;
		private ButtonItem menuJapanese;
		private ButtonItem menuKorean;
		private ButtonItem menuChineseT;
		private ButtonItem menuChineseS;
		private ButtonItem menuCzech;
		private ButtonItem menuPolish;
		private ButtonItem menuRussian;
		private ButtonItem menuSwedish;
		private ButtonItem menuSerPort;
		private ButtonItem menuEdit;
		private ButtonItem menuRecords;
		private ButtonItem menuUtilities;
		private ButtonItem menuSaveAs;
		private ButtonItem menuEmptyRecBin;
		private ButtonItem menuImport;
		private ButtonItem menuExport;
		private ButtonItem menuExit;
		private ButtonItem menuStats;
		private ButtonItem menuXML;
		private ButtonItem menuPDF;
		private ButtonItem menuPrint;
		private ButtonItem menuPreview;
		private ButtonItem menuDTX;
		private ButtonItem menuDSP;
		private ButtonItem menuOMNI;
		private ButtonItem menuOptiFiber;
		private ButtonItem menuSimpliFiberPro;
		private ButtonItem menuMMC;
		private ButtonItem menuFLW;
		private ButtonItem menuExportReports;
		private ButtonItem menuExportSummary;
		private ButtonItem menuPdfReports;
		private ButtonItem menuPdfSummary;
		private ButtonItem menuPdfAdmin;
		private ButtonItem menuPdfNotes;
		private ButtonItem menuPdfHorizontal;
		private ButtonItem menuPdfBackbone;
		private ButtonItem menuPdfTelecomm;
		private ButtonItem menuPdfTgb;
		private ButtonItem menuPdfTmgb;
		private ButtonItem menuPdfFirestop;
		private ButtonItem menuPdfBuilding;
		private ButtonItem menuPdfSite;
		private ButtonItem menuPrintReports;
		private ButtonItem menuPrintSummary;
		private ButtonItem menuPrintAdmin;
		private ButtonItem menuPrintHorizontal;
		private ButtonItem menuPrintBackbone;
		private ButtonItem menuPrintTelecomm;
		private ButtonItem menuPrintTgb;
		private ButtonItem menuPrintTmgb;
		private ButtonItem menuPrintFirestop;
		private ButtonItem menuPrintBuilding;
		private ButtonItem menuPrintSite;
		private ButtonItem menuPrintNotes;
		private ButtonItem menuPrevReports;
		private ButtonItem menuPrevSummary;
		private ButtonItem menuPrevAdmin;
		private ButtonItem menuPrevHorizontal;
		private ButtonItem menuPrevBackbone;
		private ButtonItem menuPrevTelecomm;
		private ButtonItem menuPrevTgb;
		private ButtonItem menuPrevTmgb;
		private ButtonItem menuPrevFirestop;
		private ButtonItem menuPrevBuilding;
		private ButtonItem menuPrevSite;
		private ButtonItem menuPrevNotes;
		private ButtonItem menuCut;
		private ButtonItem menuCopy;
		private ButtonItem menuPaste;
		private ButtonItem menuDelete;
		private ButtonItem menuRestore;
		private ButtonItem menuNotes;
		private ButtonItem menuFind;
		private ButtonItem menuFindNext;
		private ButtonItem menuReplace;
		private ButtonItem menuSelectAll;
		private ButtonItem menuProperties;
		private ButtonItem menuFormatting;
		private ButtonItem menuReports;
		private ButtonItem menuFirst;
		private ButtonItem menuPrevious;
		private ButtonItem menuNext;
		private ButtonItem menuLast;
		private ButtonItem menuIncludeLower;
		private ButtonItem menuUMantis;
		private ButtonItem menuUDTX;
		private ButtonItem menuUDSP;
		private ButtonItem menuUOMNI;
		private ButtonItem menuUOptiFiber;
		private ButtonItem menuUSimpliFiberPro;
		private ButtonItem menuRecertify;
		private ButtonItem menuDelDuplicate;
		private ButtonItem menuUtilStats;
		private ButtonItem menuMerge;
		private ButtonItem menuOTDRviewer;
		private ButtonItem menuBiDir;
		private ButtonItem menuDtxDisplay;
		private ButtonItem menuDtxUpdate;
		private ButtonItem menuDtxSetups;
		private ButtonItem menuDtxIdList;
		private ButtonItem menuDtxSyslog;
		private ButtonItem menuDtxSwVer;
		private ButtonItem menuDtxPlCal;
		private ButtonItem menuDtxLimits;
		private ButtonItem menuDtxPingList;
		private ButtonItem menuMantisDisplay;
		private ButtonItem menuMantisUpdate;
		private ButtonItem menuMantisSetup;
		private ButtonItem menuMantisIdList;
		private ButtonItem menuMantisSyslog;
		private ButtonItem menuMantisSwVer;
		private ButtonItem menuDspDisplay;
		private ButtonItem menuDspUpdate;
		private ButtonItem menuDspSetups;
		private ButtonItem menuDspIdList;
		private ButtonItem menuDspSwVer;
		private ButtonItem menuDspPlCal;
		private ButtonItem menuOmniDel;
		private ButtonItem menuOfDisplay;
		private ButtonItem menuOfUpdate;
		private ButtonItem menuOfSetupMMC;
		private ButtonItem menuOfIdList;
		private ButtonItem menuOfRestoreLogo;
		private ButtonItem menuOfSyslog;
		private ButtonItem menuOfCustLogo;
		private ButtonItem menuOfSetupsRd;
		private ButtonItem menuOfSetupsWr;
		private ButtonItem menuSimpliFiberDel;
		private ButtonItem menuSimpliFiberProDel;
		private ButtonItem menuHelpSearch;
		private ButtonItem menuHelpSupport;
		private ButtonItem menuGettingStarted;
		private ButtonItem menuProductReg;
		private ButtonItem menuCheckUpdates;
		private ButtonItem menuSort;
		private System.Windows.Forms.Timer timerState;
		/// <summary>
		/// One PrintDocument serves both printing and preview. Print replaces its PrinterSettings
		/// with the dialog's before each job, and Preview sets its print range to Selection before
		/// showing it.
		/// </summary>
		private PrintDocument printDoc;
		private PrintDialog printDlg;
		private ButtonItem menuSepData;
		private System.Windows.Forms.Timer timerTstFiles;
		private ButtonItem menuCSV;
		private ButtonItem menuLicense;
		private ButtonItem menuLogFile;
		private ButtonItem tbMantis;
		private ButtonItem menuMantis;
		private ButtonItem menuUMultiFiberPro;
		private ButtonItem menuMFProDel;
		private ButtonItem menuMultiFiberPro;
		private ButtonItem tbMultiFiberPro;
		private ButtonItem menuMFProUpdate;
		private ButtonItem menuFibLimDump;
		private LabelItem lblProgWorker;
		private ButtonItem menuOfUpdateMMC;
		private ImageList imageList1;
		private ButtonItem menuExportBellcore;
		private BackgroundWorker workerStartup;
		public ButtonItem menuFile;
		private ButtonItem tbDTXPro;
		private ButtonItem menuDTXPro;
		private ButtonItem menuUDTXPro;
		private ButtonItem menuDtxProDisplay;
		private ButtonItem menuDtxProUpdate;
		private ButtonItem menuDtxProSetups;
		private ButtonItem menuDtxProIdList;
		private ButtonItem menuDtxProSyslog;
		private ButtonItem menuDtxProSwVer;
		private ButtonItem tbImportAuto;
		private ButtonItem tbAutoDispaly;
		private ButtonItem menuMantisProjSetup;
		private ButtonItem menuMantisReadProjSetup;
		private ButtonItem menuMantisWriteProjSetup;
		private ButtonItem menuMantisExportProjUsb;
		private ButtonItem menuDtxProProjSetup;
		private ButtonItem menuDtxProReadProjSetup;
		private ButtonItem menuDtxProWriteProjSetup;
		private ButtonItem menuDtxProExportProjUsb;
		private ButtonItem menuHungarian;
		private ButtonItem menuTurkish;
		private ButtonItem menuMantisImportProjUsb;
		private ButtonItem menuDtxProImportProjUsb;
		private ButtonItem tbAutoSwUpdate;
		private ButtonItem menuCertiFiberPro;
		private ButtonItem tbCertiFiberPro;
		private ButtonItem menuUCertiFiberPro;
		private ButtonItem menuCFProUpdate;
		private ButtonItem menuCFProSwVer;
		private ButtonItem menuCFProSyslog;
		private ButtonItem menuCFProProjSetup;
		private ButtonItem menuCFProReadProjSetup;
		private ButtonItem menuCFProWriteProjSetup;
		private ButtonItem menuCFProExportProjUsb;
		private ButtonItem menuCFProImportProjUsb;
		private ButtonItem menuCFProIdList;
		private ButtonItem menuCFProSetups;
		private ButtonItem menuCFProDisplay;
		private ButtonItem tbImportCloud;
		private ButtonItem menuProductRegFaq;
		private ButtonItem tbUSB;
		private ButtonItem menuUSB;
		private ButtonItem tbCloud;
		private ButtonItem menuCloud;
		private ButtonItem menuLinkWareLive;
		private ButtonItem tbLwLive;
		private ButtonItem menuSignInOut;
		private LabelItem menuLabelSignedIn;
		private LabelItem menuLabelEnv;
		private LabelItem menuDivider1;
		private LabelItem menuDivider4;
		private LabelItem menuDivider3;
		private ButtonItem menuOrg;
		private LabelItem menuDivider2;
		private ButtonItem menuProdRegisterTestMode;
		private System.Windows.Forms.Timer timerLogUsage;
		private BackgroundWorker workerUsagePost;
		private ButtonItem menuRename;
		private ButtonItem menuNetwork;
		private ButtonItem menuTesla;
		private ButtonItem menuTeslaUpdate;
		private ButtonItem menuTeslaVer;
		private ButtonItem menuLinkIQ;
		private ButtonItem tbLinkIQ;
		private ButtonItem menuLinkIQUpdate;
		private ButtonItem menuLinkIQVer;
		private ButtonItem menuULinkIQ;
		private ButtonItem menuLinkIQSyslog;
		private ButtonItem menuThai;
		private ButtonItem menuCertiFiberMax;
		private ButtonItem menuUCertiFiberMax;
		private ButtonItem menuCertiFiberMaxUpdate;
		private ButtonItem menuCertiFiberMaxSetups;
		private ButtonItem menuCertiFiberMaxDisplay;
		private ButtonItem menuCertiFiberMaxIdList;
		private ButtonItem menuCertiFiberMaxSwVer;
		private ButtonItem menuCertiFiberMaxProjSetup;
		private ButtonItem menuCertiFiberMaxWriteProjSetup;
		private ButtonItem menuCertiFiberMaxReadProjSetup;
		private ButtonItem menuCertiFiberMaxExportProjUsb;
		private ButtonItem menuCertiFiberMaxSyslog;
		private ButtonItem menuCertiFiberMaxImportProjUsb;
		private ButtonItem tbCertiFiberMax;

		#region Autotest File Printing Operations

		/// <summary>
		/// Prints one report type for the active DocForm, following the same steps as Preview. It
		/// resets the flags, shows the print dialog, starts the manager and runs printDoc. It then
		/// puts the record position and cursor back.
		/// </summary>
		private void Print(RepManager.ReportType repType)
		{
			// flags for report generation
			m_reportManager.m_isFirstTime = true;
			m_reportManager.m_isNextPage = true;
			// The static isSecond and isThird flags are reset along with the manager's, so no
			// value left by an earlier report carries into this one.
			MainForm.isSecond = true;
			MainForm.isThird = true;

			using (ErrMgr.StartFunction("Printing Report", null))
			{
				// The usage entry is logged before the dialog appears, so it is recorded even when
				// the user cancels.
				UsageTracker.Log("lwpc.reportOutput.print", "");
				ReportTypeUsage(repType);
				DocForm form = ActiveMdiChild as DocForm;
				// The dialog is pre-set to Selection each time, whatever range the user chose on
				// the last run.
				printDlg.PrinterSettings.PrintRange = PrintRange.Selection;
				// The as-cast gives null when no child is open or the child is not a DocForm.
				// Either case, or a cancelled dialog, ends the method with nothing printed.
				if ((form != null)
					&& (printDlg.ShowDialog() == DialogResult.OK))
				{
					using (LwBusy busy = new LwBusy())
					{
						// RowPos minus one is kept so the record shown before printing can be
						// restored afterwards. With RowPos 5, Move and UpdateCurrentRecord later
						// receive 4.
						int rowPos = form.Rec.RowPos - 1;
						// Any range other than All Pages, including the pre-set Selection, gives
						// false here.
						bool allPages = (printDlg.PrinterSettings.PrintRange == PrintRange.AllPages);
						ReportWriterConfig config = new ReportWriterConfig(
							ReportWriter.OutputType.Print);
						// If the manager does not start, the method returns before the wait cursor
						// is set, so there is nothing to undo. The LwBusy and ErrMgr scopes still
						// close through their using blocks.
						if (!m_reportManager.Start(repType, config, form,
							allPages, MySettings.AutoSummary, true))
						{
							return;
						}
						
						Cursor = Cursors.WaitCursor;
						// Cleared so printDoc_PrintPage asks the manager whether more pages
						// follow. If it were left true from a preview, the job would stop after
						// its first page.
						m_preview = false;
						printDoc.PrinterSettings = printDlg.PrinterSettings;

						try
						{
							// Printing runs synchronously, raising QueryPageSettings and PrintPage
							// for each page before this call returns.
							printDoc.Print();
						}
						catch (InvalidPrinterException)
						{
							// no job has begun on a printer that is not valid, so there is none to end
						}
						catch
						{
							// on a printing error, end the print job as cancelled instead of throwing
							PrintEventArgs pea = new PrintEventArgs();
							pea.Cancel = true;
							printDoc.PrintController.OnEndPrint(printDoc, pea);
						}

						// Reached after success, a cancelled job or a caught error alike, so the
						// record position and default cursor are restored in each of those cases.
						form.Rec.Move(rowPos);
						form.LwFile.UpdateCurrentRecord(rowPos);
						Cursor = Cursors.Default;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Each print menu handler maps one menu entry to its report type and goes through Print.
		/// </summary>
		private void menuPrintReports_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.Autotest);
		}

		private void menuPrintSummary_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.Summary);
		}

		private void menuPrintHorizontal_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.HorzontialLinks);
		}

		private void menuPrintBackbone_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.BackboneCable);
		}

		private void menuPrintTelecomm_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.TelecomSpace);
		}

		private void menuPrintTgb_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.TGBRecord);
		}

		private void menuPrintTmgb_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.TMGBRecord);
		}

		private void menuPrintFirestop_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.FirestopLocation);
		}

		private void menuPrintBuilding_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.BuildingRecord);
		}

		private void menuPrintSite_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.SiteRecord);
		}

		private void menuPrintNotes_Click(object sender, EventArgs e)
		{
			Print(RepManager.ReportType.dbNotes);
		}

		delegate void ShowPrintDialog(RepManager.ReportType repType);
		private void tbPrint_Click(object sender, EventArgs e)
		{
			// BeginInvoke queues Print on the UI thread's message loop instead of calling it
			// inline. The print dialog therefore opens only after this toolbar click handler has
			// returned.
			ShowPrintDialog invoker = new ShowPrintDialog(Print);
			BeginInvoke(invoker, RepManager.ReportType.Autotest);
		}

		/// <summary>
		/// Shows one report type in a maximized preview dialog over printDoc. If the user prints
		/// from that dialog, it then runs Print for the same type after the preview has closed.
		/// </summary>
		private void Preview(RepManager.ReportType repType)
        {
			// flags for report generation
			m_reportManager.m_isFirstTime = true;
			m_reportManager.m_isNextPage = true;
			MainForm.isSecond = true;
			MainForm.isThird = true;


			bool printing = false;
			// The ErrMgr scope name includes the report type, so each preview is labelled with the
			// report it was for.
			using (ErrMgr.StartFunction(String.Format("Previewing {0} Report", repType.ToString()), null))
			{
				CoolPrintPreviewDialog d = null;
				// This is an explicit cast, so ActiveMdiChild is expected to be either null or a
				// DocForm here.
				DocForm form = (DocForm)ActiveMdiChild;
				// Preview also skips a document whose data file reports busy, a check that Print
				// does not make.
				if ((form != null) && !form.IsDataFileBusy(true))
				{
					int rowPos = form.Rec.RowPos - 1;
					// Preview always starts with allPages false. The extra true argument to
					// ReportWriterConfig is what sets its config apart from Print's.
					bool allPages = false;
					ReportWriterConfig config = new ReportWriterConfig(
						ReportWriter.OutputType.Print, true);
					if (!m_reportManager.Start(repType, config, form,
						allPages, MySettings.AutoSummary, true))
					{
						return;
					}

					// Set before the dialog renders pages, so printDoc_PrintPage reports no
					// further pages on its own during the preview.
					m_preview = true;
					d = new CoolPrintPreviewDialog();
					// The preview asks for more pages through this delegate, which forwards to the
					// report manager.
					d.HasMorePagesDelegate = HasMorePages;

					// The range is set on printDoc itself here, not through printDlg as Print
					// does.
					printDoc.PrinterSettings.PrintRange = PrintRange.Selection;
					d.Document = printDoc;
					d.WindowState = FormWindowState.Maximized;
					// ShowDialog blocks until the preview closes, so the record position is
					// restored only after the user leaves it.
					d.ShowDialog();
					form.Rec.Move(rowPos);
					form.LwFile.UpdateCurrentRecord(rowPos);
				}

				// d stays null when there was no form or the file was busy. An early return after
				// a failed Start also leaves before d is created.
				if (d != null)
				{
					// Printing is read before Dispose, because the dialog object cannot be used
					// afterwards.
					printing = d.Printing;
					d.Dispose();
				}
			}

			// Print runs outside the preview's ErrMgr scope. It resets the report flags and shows
			// the print dialog again, just as when chosen from the menu.
			if (printing)
			{
				Print(repType);
			}
		}

		private void tbPreview_Click(object sender, EventArgs e)
		{
			// The toolbar preview uses the Autotest report, the same type as the toolbar print
			// button.
			Preview(RepManager.ReportType.Autotest);
		}

		private void menuPrevSummary_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.Summary);
		}

		private void menuPrevHorizontal_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.HorzontialLinks);
		}

		private void menuPrevBackbone_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.BackboneCable);
		}

		private void menuPrevTelecomm_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.TelecomSpace);
		}

		private void menuPrevTgb_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.TGBRecord);
		}

		private void menuPrevTmgb_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.TMGBRecord);
		}

		private void menuPrevFirestop_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.FirestopLocation);
		}

		private void menuPrevBuilding_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.BuildingRecord);
		}

		private void menuPrevSite_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.SiteRecord);
		}

		private void menuPrevNotes_Click(object sender, EventArgs e)
		{
			Preview(RepManager.ReportType.dbNotes);
		}

		private void printDoc_BeginPrint(object sender, PrintEventArgs e)
		{
		}

		/// <summary>
		/// Renders one page. It builds a fresh config from this page's Graphics and PageBounds and
		/// lets the manager prepare with PreOutputPage, then draws with OutputPage. PreOutputPage
		/// runs before the Mono scaling below, so the layout sees unscaled Display units.
		/// </summary>
		private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
		{
			GraphicsWrap graphics = new GraphicsWrap(e.Graphics);
			ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Print);
			config.Graphics = graphics;
			config.PageWidth = e.PageBounds.Width;
			config.PageHeight = e.PageBounds.Height;
			m_reportManager.PreOutputPage(config);
			// Mono's printer Graphics draws shapes in its page unit (Display, hundredths of an inch)
			// but text, its positions and its font sizes, as if one unit were one point. The page is
			// laid out in Display units above; drawn in points scaled to hundredths of an inch, shapes
			// and text both match the preview. Mono hands every page of a job the same Graphics, so
			// the unit and scale are put back after each page.
			bool monoPrint = Type.GetType("Mono.Runtime") != null && !printDoc.PrintController.IsPreview;
			if (monoPrint)
			{
				e.Graphics.PageUnit = GraphicsUnit.Point;
				e.Graphics.ScaleTransform(72f / 100f, 72f / 100f);
			}
			m_reportManager.OutputPage();
			if (monoPrint)
			{
				e.Graphics.PageUnit = GraphicsUnit.Display;
				e.Graphics.ResetTransform();
			}
			// During a preview this is false for every page, so the page count comes through
			// HasMorePagesDelegate. When printing, the manager's answer decides whether the job
			// continues.
			e.HasMorePages = (!m_preview) ? m_reportManager.HasMorePages() : false;
			// DoEvents lets queued window messages run between pages, so the window keeps
			// repainting during a long job. Other UI handlers can also run in that gap.
			Application.DoEvents();
		}

		/// <summary>
		/// Passed to the preview dialog as its HasMorePagesDelegate, and answers from the report
		/// manager's current state.
		/// </summary>
		private bool HasMorePages()
		{
			return m_reportManager.HasMorePages();
		}

		/// <summary>
		/// PrintDocument raises this before each page, so the orientation the manager chooses is
		/// applied before printDoc_PrintPage draws that page. A single report can therefore mix
		/// portrait and landscape pages.
		/// </summary>
		private void printDoc_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			e.PageSettings.Landscape = m_reportManager.IsNextPageLandscape();
		}

		#endregion

	}
}
