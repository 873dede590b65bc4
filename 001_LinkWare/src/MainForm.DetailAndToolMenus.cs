/*
 * Runs the main window's tester-utility and record-tool menu commands, and manages one modeless
 * record detail dialog held in m_detailDlg. The detail dialog is created on first use and reused
 * through UpdateDetail after that. When it closes, DetailDialog_FormClosed disposes it and sets
 * the field back to null, so the next show creates a fresh one. Most tool handlers build a dialog
 * or processor, set its platform or display texts, show it modally, dispose it, and log a usage
 * event tagged by PlatformUsageText. Merge, bidirectional averaging, statistics export, the OTDR
 * viewer and re-certification work on the active DocForm and refresh or reposition its list
 * afterwards. Drag-over on the tab strip stores the dragged document, tree node and parent in
 * shared fields until ClearDragDoc resets them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Security.AccessControl;
using System.Security.Principal;
using ICSharpCode.SharpZipLib.Zip;
using DevComponents.DotNetBar;
using SQLiteSpace;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using LinkWareData;
using TextLib;
using System.Linq;
using DevComponents.AdvTree;

namespace LinkWare
{
    public partial class MainForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Writes an OptiFiber setup file (.oset) to an attached tester as one zip buffer. Each
        /// step of the chain depends on the one before: no selected tester, a failed connection or
        /// no utility object all end the handler silently with nothing shown.
        /// </summary>
        private void menuOfSetupsWr_Click(object sender, EventArgs e)
        {
            // Only OptiFiber testers are offered. A null result means no tester was picked, which
            // turns tester and utility into null below.
            TesterConnectInfo connInfo = TesterSelect.SelectAttachedTester(ResultPlatform.OptiFiber, TesterType.Both, false);
            ITester    tester =(connInfo != null) ? TesterManager.ConnectToTester(connInfo) : null;
            ITesterUtility  utility = (tester != null) ? tester.GetTesterUtilities() : null;

            if (utility != null)
            {
                OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

                openFileDialog1.InitialDirectory = MySettings.SetupPath;
                openFileDialog1.Filter = "OptiFiber Setup files (*.oset)|*.oset";

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    using (new LwBusy())
                    {
                        // Remembers the chosen folder so the next open dialog starts there.
                        MySettings.SetupPath = Path.GetDirectoryName(openFileDialog1.FileName);

                        FileStream stream = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read);

                        if (stream != null)
                        {
                            // The buffer is sized to the whole file, so the full zip content goes
                            // to the tester in one UpdateSettingsZip call.
                            byte[] zipBuf = new byte[(int)stream.Length];

                            stream.Read(zipBuf, 0, (int)stream.Length);
                            stream.Close();
                            stream.Dispose();
                    
                            // Invalidate and DoEvents let the form repaint after the file dialog
                            // closes, before the blocking write to the tester starts.
                            Invalidate();
                            Application.DoEvents();

                            // The message depends only on the boolean result. The usage event
                            // below is logged whether the write succeeded or failed.
                            if (utility.UpdateSettingsZip(zipBuf))
                            {
                                MyMessageBox.Show(Txt.SUCCESS, LinkWareApp.Name);
                            }
                            else
                            {
                                MyMessageBox.Show(Txt.FAIL_WRITE, LinkWareApp.Name);
                            }

                            UsageTracker.Log("lwpc.testerUtility.testerSetup", PlatformUsageText(ResultPlatform.OptiFiber));
                        }
                    }
                }

                // Runs whether or not a file was chosen, so the tester connection is released even
                // when the user cancels.
                openFileDialog1.Dispose();
                tester.Disconnect();
            }
        }

        /// <summary>
        /// Shows or refreshes the detail dialog for a record. A WifiConnect record whose first
        /// brief has no wifiConnectTest data closes any open dialog and shows nothing. Otherwise
        /// the first call creates the dialog and later calls only update its content.
        /// </summary>
        public void ShowTestRecordDetail(TestRecord trec)
        {
            // Assumes GetBrief() returns at least one entry for WifiConnect records, because
            // element 0 is read directly.
            if (trec.GetMetaData().Type == TestID.WifiConnect.ToString() && trec.GetBrief()[0].wifiConnectTest == null)
            {
                // Do not show the WIFI window unless it is a WIFI test record.
                if (m_detailDlg != null)
                {
                    m_detailDlg.Close();
                    m_detailDlg = null;
                }

                return;
            }

            if (m_detailDlg == null)
            {
                m_detailDlg = new DetailDialog(trec);
                // Hooking FormClosed ensures that m_detailDlg is cleared when the user closes the
                // window. Without it, later calls would try to update a closed form.
                m_detailDlg.FormClosed += DetailDialog_FormClosed;
                m_detailDlg.Show(this);
            }
            else
            {
                m_detailDlg.UpdateDetail(trec);
            }
        }

        // Used to clear the detail window/tab when the doc window is empty.
        public void ClearRecordDetail()
        {
            // Empties the dialog's content but keeps the window open. It does nothing when no
            // dialog exists.
            if (m_detailDlg != null)
            {
                m_detailDlg.ClearDetailDialog();
            }
        }

        public void CloseRecordDetail()
        {
            if (m_detailDlg != null)
            {
                // Close raises FormClosed, and DetailDialog_FormClosed then disposes the dialog
                // and nulls m_detailDlg. Callers do not need to clear the field themselves.
                m_detailDlg.Close();
            }
        }

        /// <summary>
        /// Same create-or-update flow as the single-argument overload, but it also picks which tab
        /// to show. It does not apply the WifiConnect check.
        /// </summary>
        public void ShowTestRecordDetail(TestRecord trec, TestID tabTypeToSelect)
        {
            if (m_detailDlg == null)
            {
                m_detailDlg = new DetailDialog(trec, tabTypeToSelect);
                m_detailDlg.FormClosed += DetailDialog_FormClosed;
                m_detailDlg.Show(this);
            }
            else
            {
                m_detailDlg.UpdateDetail(trec, tabTypeToSelect);
            }
        }

        /// <summary>
        /// True only between the dialog's creation and its FormClosed event.
        /// </summary>
        public bool IsDetailDialogActive()
        {
            if (m_detailDlg == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Disposing here and clearing the field keeps m_detailDlg either null or pointing to a
        /// live dialog.
        /// </summary>
        private void DetailDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_detailDlg.Dispose();
            m_detailDlg = null;
        }

        /// <summary>
        /// Highlights the newly selected document tab in lemon with dark blue text and resets every
        /// other tab to a light blue gradient with black text. It then makes the detail dialog, if
        /// open, follow the record of the active document.
        /// </summary>
        private void tabStrip1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            foreach (DevComponents.DotNetBar.TabItem item in tabStrip1.Tabs)
            {
                if (item == e.NewTab)
                {
                    item.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Lemon;
                    item.TextColor = System.Drawing.Color.DarkBlue;
                }
                else
                {
                    item.BackColor = Color.FromArgb(236, 243, 252);
                    item.BackColor2 = Color.FromArgb(191, 214, 246);
                    item.TextColor = System.Drawing.Color.Black;
                }
            }

            if (m_detailDlg != null)
            {
                DocForm fm = ActiveMdiChild as DocForm;

                if (fm != null)
                {
                    LinkWareFile lwf = fm.LwFile;
                    if (lwf != null && fm.Rec.RowCount > 0)
                    {
                        // CurrentRow is 1-based while UpdateCurrentRecord takes a 0-based index.
                        // For example, CurrentRow 3 loads record index 2.
                        TestRecord trec = lwf.UpdateCurrentRecord(fm.CurrentRow - 1);
                        if (trec != null && trec.GetBrief() != null)
                        {
                            m_detailDlg.UpdateDetail(trec);
                            return;
                        }
                    }
                }

                // Reached when there is no active DocForm, it has no file, its list is empty, or
                // no usable record was returned. In each of these cases the detail dialog closes
                // instead of showing stale data.
                CloseRecordDetail();
            }
        }

        /// <summary>
        /// When a document tab is closed, the active document window is maximized if it is not
        /// already. Any exception while changing WindowState is swallowed.
        /// </summary>
        private void tabStrip1_TabItemClose(object sender, DevComponents.DotNetBar.TabStripActionEventArgs e)
        {
            DocForm formClosing = ActiveMdiChild as DocForm;

            if (formClosing != null)
            {
                try
                {
                    if (formClosing.WindowState != FormWindowState.Maximized)
                    {
                        formClosing.WindowState = FormWindowState.Maximized;
                    }
                }
                catch
                {
                    // Do nothing if not able to maximize the doc window
                }
            }
        }

        /// <summary>
        /// Opens the DSP screen-dump viewer with zoom enabled, then logs the display usage event
        /// after the dialog closes.
        /// </summary>
        private void menuDspDisplay_Click(object sender, System.EventArgs e)
        {
            DisplayDialog  dlg = new DisplayDialog();

            dlg.Tester = ResultPlatform.DspGranite;
            dlg.Title = Txt.MSCREENDUMP;
            dlg.HasZoom = true;
            dlg.ShowDialog();
            dlg.Dispose();

            UsageTracker.Log("lwpc.testerUtility.display", PlatformUsageText(ResultPlatform.DspGranite));
        }

        /// <summary>
        /// Runs the DSP software update through DspSwUpdate.Update. The usage event is logged
        /// whatever the update's outcome.
        /// </summary>
        private void menuDspUpdate_Click(object sender, System.EventArgs e)
        {
            DspSwUpdate    dlg = new DspSwUpdate();

            dlg.Update();
            UsageTracker.Log("lwpc.testerUtility.softwareUpdate", PlatformUsageText(ResultPlatform.DspGranite));
        }

        private void menuDspSetups_Click(object sender, System.EventArgs e)
        {
            SetupsDialog dlg = new SetupsDialog();

            dlg.Tester = ResultPlatform.DspGranite;
            // The menu caption is reused as the dialog title with its "..." removed. The to and
            // from texts label the two transfer directions.
            dlg.Title = Txt.MDSP_SETUP.Replace("...", "");
            dlg.FileFilter = "DSP Setup files (*.set)|*.set";
            dlg.ToText = Txt.MTODSP;
            dlg.fromText = Txt.MFROMDSP;
            dlg.ShowDialog();
            dlg.Dispose();

            UsageTracker.Log("lwpc.testerUtility.testerSetup", PlatformUsageText(ResultPlatform.DspGranite));
        }

        private void menuDspIdList_Click(object sender, System.EventArgs e)
        {
            // Opens the cable ID list dialog for DSP testers. It is disposed right after the modal
            // dialog returns.
            CableIdListDialog dlg = new CableIdListDialog();

            dlg.Tester = ResultPlatform.DspGranite;
            dlg.Title = Txt.IDLIST_DSP;

            dlg.ShowDialog();
            dlg.Dispose();

            UsageTracker.Log("lwpc.testerUtility.createIdList", PlatformUsageText(ResultPlatform.DspGranite));
        }

        private void menuDspSwVer_Click(object sender, System.EventArgs e)
        {
            // Shows the DSP software version dialog. No usage event is logged for this command.
            SwVersionDialog dlg =new SwVersionDialog();

            dlg.Tester = ResultPlatform.DspGranite;

            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void menuDspPlCal_Click(object sender, System.EventArgs e)
        {
            // Opens the permanent-link calibration dialog for DSP testers and logs a usage event
            // when it closes.
            PermLinkDialog dlg = new PermLinkDialog(); 

            dlg.Tester = ResultPlatform.DspGranite;

            dlg.ShowDialog();
            dlg.Dispose();

            UsageTracker.Log("lwpc.testerUtility.permLinkCal", PlatformUsageText(ResultPlatform.DspGranite));
        }

        private void menuOmniDel_Click(object sender, System.EventArgs e)
        {
            // DeleteAll performs the whole delete of stored results for the given platform. The
            // same pattern repeats for SimplifiberPro and MultiFiberPro below.
            DeleteAllTests dlg = new DeleteAllTests(ResultPlatform.OmniScanner);

            dlg.DeleteAll();

            UsageTracker.Log("lwpc.testerUtility.deleteAllResults", PlatformUsageText(ResultPlatform.OmniScanner));
        }

        private void menuOmniPlCal_Click(object sender, System.EventArgs e)
        {
        }

        private void menuSimpliFiberProDel_Click(object sender, System.EventArgs e)
        {
            DeleteAllTests dlg = new DeleteAllTests(ResultPlatform.SimplifiberPro);

            dlg.DeleteAll();

            UsageTracker.Log("lwpc.testerUtility.deleteAllResults", PlatformUsageText(ResultPlatform.SimplifiberPro));
        }

        private void menuMFProDel_Click(object sender, System.EventArgs e)
        {
            DeleteAllTests dlg = new DeleteAllTests(ResultPlatform.MultiFiberPro);

            dlg.DeleteAll();

            UsageTracker.Log("lwpc.testerUtility.deleteAllResults", PlatformUsageText(ResultPlatform.MultiFiberPro));
        }

        private void menuMFProUpdate_Click(object sender, System.EventArgs e)
        {
            // Starts MultiFiberPro software update through AutoUpdate, then logs the usage event.
            MFProSwUpdate dlg = new MFProSwUpdate();

            dlg.AutoUpdate();
            UsageTracker.Log("lwpc.testerUtility.softwareUpdate", PlatformUsageText(ResultPlatform.MultiFiberPro));
        }

        /// <summary>
        /// Checks the LinkWare package first. The ReCertMgr package is checked only when LinkWare
        /// needs no update. updateAttempted becomes true only when neither package needs updating,
        /// and it is the sole trigger for the up-to-date message.
        /// </summary>
        private void menuCheckUpdates_Click(object sender, EventArgs e)
        {
            bool updateAttempted = false;

            // Check for LinkWareApp updates
            SwUpdater.SwPackage pkgInfo = SwUpdater.GetSwPackage("LinkWare", Application.ProductVersion, LinkWareApp.Build());

            // A null package means the update information could not be read. The user sees an
            // error and no further check is made.
            if (pkgInfo == null)
            {
                MyMessageBox.Show(Txt.ERROR_RD_SW_INFO);
                return;
            }

            if (pkgInfo.NeedsUpdate())
            {
                SwUpdaterDialog updateDlg = new SwUpdaterDialog(pkgInfo);

                // Update LinkWare app
                if (updateDlg.SwUpdate(true, false))        // true = always update, false = don't show cancel button
                {
                    // Only when AutoUpdateNew is exactly "1" does the app try to close itself and
                    // start the installer. Otherwise SwUpdate's own result is the end of the flow.
                    if (pkgInfo.AutoUpdateNew == "1")
                    {
                        bool allSaved = true;

                        // Close doc forms, force the user to save them
                        foreach (DocForm doc in MdiChildren)
                        {
                            if (!doc.Saved)
                            {
                                allSaved = false;
                            }
                            else
                            {
                                doc.Close();
                            }
                        }

                        if (!allSaved)
                        {
                            MyMessageBox.Show(Txt.UNSAVED_FLW_FILES);
                        }
                        else if (pkgInfo.StartAppUpdate())
                        {
                            // The periodic usage timer is stopped and pending events are posted
                            // now, because the main form closes right after and later posts would
                            // not run.
                            timerLogUsage.Stop();       // Log updates immediately
                            UsageTracker.Log("lwpc.utilitylwVersionUpdate", pkgInfo.Version);
                            UsageTracker.PostLoggedEventsImmediately();

                            LinkWareApp.MF.Close();
                        }
                    }
                }
                updateDlg.Dispose();
            }
            else
            {
                // Check for ReCertMgr update
                SwUpdater.SwPackage reCertPkg = SwUpdater.GetSwPackage(ReCertMgr.Name, ReCertMgr.Version, "");

                if (reCertPkg != null && reCertPkg.NeedsUpdate())
                {
                    SwUpdaterDialog updateDlg = new SwUpdaterDialog(reCertPkg);

                    // Update ReCertificationMgr app - always update
                    if (updateDlg.SwUpdate(true, false))        // true = always update, false = don't show cancel button
                    {
                        // Same save-check and close sequence as the LinkWare branch, but no usage
                        // event is logged before closing.
                        if (reCertPkg.AutoUpdateNew == "1")
                        {
                            bool allSaved = true;

                            // Close doc forms, force the user to save them
                            foreach (DocForm doc in MdiChildren)
                            {
                                if (!doc.Saved)
                                {
                                    allSaved = false;
                                }
                                else
                                {
                                    doc.Close();
                                }
                            }

                            if (!allSaved)
                            {
                                MyMessageBox.Show(Txt.UNSAVED_FLW_FILES);
                            }
                            else if (reCertPkg.StartAppUpdate())
                            {
                                LinkWareApp.MF.Close();
                            }
                        }
                    }
                    updateDlg.Dispose();
                }
                else
                {
                    updateAttempted = true;
                }
            }

            if (updateAttempted)
            {
                MyMessageBox.Show(Txt.SW_UPTODATE);
            }
        }

        /// <summary>
        /// Merges fiber records in the active document through a FiberMerger shown in the generic
        /// ProcessRecordsDialog, inside an error-manager scope with the summary display disabled.
        /// </summary>
        private void menuMerge_Click(object sender, EventArgs e)
        {
            ErrDisplayOptions options = new ErrDisplayOptions();

            options.DisableSummary();
            using (ErrMgr.StartFunction("Merging Fiber Records", options))
            {
                DocForm fm = ActiveMdiChild as DocForm;

                // Nothing happens if no document is active or its data file reports busy.
                if (fm != null && !fm.IsDataFileBusy(true))
                {
                    FiberMerger    merger = new FiberMerger(fm.DbMgr);

                    // If no mergeable recs, give message and get out.
                    if (merger.ProcessState == RecordProcessor.State.NoRecs)
                    {
                        MyMessageBox.Show(Txt.MERGE_NOMERGEABLES, LinkWareApp.Name);
                        return;
                    }

                    // Nothing to do if all records are already processed
                    if (merger.ProcessState == RecordProcessor.State.Done)
                    {
                        return;
                    }

                    // These strings label the dialog's steps, counters, report options and
                    // record-selection page for merging. ProcessRecordsDialog itself is shared
                    // with other record processors.
                    merger.TitleText = Txt.FIBER_RECORD_MERGE;
                    merger.AllRecsText = Txt.MERGE_ALL;
                    merger.SelectRecsText = Txt.MERGE_SELECT;
                    merger.FindingRecsText = Txt.MERGE_SEARCHING;
                    merger.RecCountText = Txt.MERGED_FIBERID_COUNT;
                    merger.NoRecsFoundText = Txt.MERGE_NOMERGEABLES;
                    merger.ProgressText = Txt.MERGED_PROGRESS;
                    merger.FailedRecsText = Txt.NOT_MERGED;
                    merger.ShowReportText = Txt.VIEW_MERGE_REPORT;
                    merger.CreatePdfText = Txt.MERGE_REPORT_PDF;
                    merger.DoneText = Txt.MERGING_COMPLETE;

                    merger.RecordSelectTitleText = Txt.MERGE_SELECT;
                    merger.RecordSelectMergeBtnText = Txt.MERGE;
                    merger.RecordSelectCableIDText = Txt.REPORT_CABLE_ID_LABEL;
                    merger.RecordSelectRecsToMergeText = Txt.RECORDS_TO_MERGE;
                    merger.RecordSelectAllFiberIDText = Txt.FIBER_IDS_ALL;

                    ProcessRecordsDialog dlg = new ProcessRecordsDialog(merger, new ReportFiberMerge());

                    // OK from the dialog is used only to decide whether to log the usage event.
                    // The list refresh and the modified flag below are applied either way.
                    bool recordsMerged = dlg.ShowDialog(fm.LwFile) == DialogResult.OK;

                    fm.RefreshList();

                    // The document is marked modified only if the merger reports changes, so a
                    // cancelled run does not flag unsaved work.
                    if (merger.Modified())
                    {
                        fm.Modified = true;
                    }

                    merger.Dispose();
                    dlg.Dispose();

                    if (recordsMerged)
                    {
                        UsageTracker.Log("lwpc.utility.fiberRecordMerge", "");
                    }
                }
            }
        }

        /// <summary>
        /// Generates bidirectionally averaged OTDR records for the active document using the same
        /// ProcessRecordsDialog flow as merging, but built from the LinkWareFile rather than the
        /// database manager.
        /// </summary>
        private void menuBiDir_Click(object sender, EventArgs e)
        {
            ErrDisplayOptions options = new ErrDisplayOptions();

            options.DisableSummary();
            using (ErrMgr.StartFunction("Generating Records with Bidirectionally Averaged OTDR Results", options))
            {
                DocForm fm = ActiveMdiChild as DocForm;

                if (fm != null && !fm.IsDataFileBusy(true))
                {
                    OtdrBidirAvgGenerator    bidirProcessor = new OtdrBidirAvgGenerator(fm.LwFile);

                    // Only the OK state goes on. Every other state shows the
                    // none-found message.
                    if (bidirProcessor.ProcessState == RecordProcessor.State.OK)
                    {   
                        bidirProcessor.TitleText = Txt.GENERATE_BIDIR;
                        bidirProcessor.AllRecsText = Txt.BIDIR_AVG_ALL;
                        bidirProcessor.SelectRecsText = Txt.BIDIR_AVG_SELECT;
                        bidirProcessor.FindingRecsText = Txt.BIDIR_AVG_SEARCHING;
                        bidirProcessor.RecCountText = Txt.BIDIR_AVG_COUNT;
                        bidirProcessor.NoRecsFoundText = Txt.BIDIR_NO_RECORDS;
                        bidirProcessor.ProgressText = Txt.BIDIR_AVG_PROGRESS;
                        bidirProcessor.FailedRecsText = Txt.BIDIR_AVG_NOT;
                        bidirProcessor.ShowReportText = Txt.VIEW_REPORT;
                        bidirProcessor.CreatePdfText = Txt.CREATE_PDF;
                        // Unlike the merger, no RecordSelectRecsToMergeText is set for this
                        // processor.
                        bidirProcessor.DoneText = Txt.BIDIR_AVG_COMPLETE;

                        bidirProcessor.RecordSelectTitleText = Txt.BIDIR_AVG_SELECT;
                        bidirProcessor.RecordSelectMergeBtnText = Txt.OK;
                        bidirProcessor.RecordSelectCableIDText =  Txt.REPORT_CABLE_ID_LABEL;
                        bidirProcessor.RecordSelectAllFiberIDText = Txt.FIBER_IDS_ALL;

                        ProcessRecordsDialog dlg = new ProcessRecordsDialog(bidirProcessor, new ReportOtdrBidirAvg());

                        bool recordsProcessed = dlg.ShowDialog(fm.LwFile) == DialogResult.OK;

                        fm.RefreshList();

                        // The modified flag follows the processor's own report of changes,
                        // independent of how the dialog was closed.
                        if (bidirProcessor.Modified())
                        {
                            fm.Modified = true;
                        }

                        bidirProcessor.Dispose();
                        dlg.Dispose();

                        if (recordsProcessed)
                        {
                            UsageTracker.Log("lwpc.utility.otdrBidiAvg", "");
                        }
                    }
                    else
                    {
                        MyMessageBox.Show(Txt.BIDIR_AVG_NONE_FOUND, LinkWareApp.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a platform to the tag appended to usage events. DspDyna and DspGranite share "dsp",
        /// and any platform not listed, for example Fm150, gives an empty string.
        /// </summary>
        private string PlatformUsageText(ResultPlatform platform)
        {
            switch (platform)
            {
                case ResultPlatform.DspDyna:
                case ResultPlatform.DspGranite:
                    return "dsp";
                case ResultPlatform.Dtx:
                    return "dtx";
                case ResultPlatform.Mantis:
                    return "versiv";
                case ResultPlatform.MultiFiberPro:
                    return "multifiberPro";
                case ResultPlatform.OptiFiber:
                    return "optifiber";
                case ResultPlatform.SimplifiberPro:
                    return "simplifiberPro";
                case ResultPlatform.OmniScanner:
                    return "omniScanner";
                case ResultPlatform.LinkIQ:
                    return "Arroyo";
                case ResultPlatform.LinkIQDuo:
                    return "elroy";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Exports chosen records to a temporary stats file and launches the Stats tool on it. The
        /// user picks all records or the current selection. Some platforms and records without
        /// media tests are skipped, and the list position is restored at the end.
        /// </summary>
        private void Stats_Click(object sender, EventArgs e)
        {
            SelectionDialog selDlg = new SelectionDialog();

            selDlg.Title = Txt.EXPORT_STATS;

            DocForm fm = ActiveMdiChild as DocForm;

            if (fm != null)
            {
                if (selDlg.ShowDialog() == DialogResult.OK)
                {
                    // RowPos is 1-based. Storing it 0-based lets the record position be restored
                    // after the export moves the current record.
                    int curRow = fm.Rec.RowPos - 1;

                    List<int>   rows = new List<int>();

                    if (selDlg.AllRecs)
                    {
                        int numRows = fm.LwFile.Recs.RowCount;

                        for (int i = 0; i < numRows; i++)
                        {
                            rows.Add(i);
                        }
                    }
                    else
                    {
                        int numRows = fm.List.SelectedRows.Count;

                        for (int i = 0; i < numRows; i++)
                        {
                            // Selected rows come in selection order, so they are sorted to export
                            // in list order. For example, picking rows 5 then 2 exports 2 then 5.
                            rows.Add(fm.List.SelectedRows[i].Index);
                        }

                        rows.Sort();
                    }

                    // A fixed file name in the temp folder is reused on every export, so each run
                    // overwrites the previous stats file.
                    string pathname = Path.GetTempPath() + "lwstmp.svf"; 
                    CsvWriter ckupWriter = new CsvWriter();

                    // If the stats file cannot be started, the user is told the file is in use,
                    // and the record position is still restored below.
                    if (ckupWriter.StartStats(pathname))
                    {
                        int count = 0, numNotExported = 0;
                        bool notExported = false;
                        LinkWareFile lwFile = fm.LwFile;

                        if (lwFile != null)
                        {
                            // Save the settings as we are going to do a comparision of the exported library to other export libraries.
                            int savedDateFormat = MySettings.DateFormat;
                            int savedTimeFormat = MySettings.TimeFormat;
                            int savedNumberFormat = MySettings.NumberFormat;
                        
                            MySettings.DateFormat = 0;
                            MySettings.TimeFormat = 1;
                            MySettings.NumberFormat = 0;

                            TxtLang.Lang savedLanguage = TxtLang.Language;
                            TxtLang.Language = TxtLang.Lang.English;

                            // EnumString.Update is called after each language change so that enum
                            // texts written to the file match the active language.
                            EnumString.Update();

                            ckupWriter.SetDataSeperator();
                            ckupWriter.StatsHeader(rows.Count);

                           ProgressStart(Txt.EXPORT_STATS + "...", "", rows.Count, true);
                            Application.DoEvents();

                            foreach (int row in rows)
                            {
                                // UpdateCurrentRecord changes the file's current record as a side
                                // effect, which is why curRow is restored afterwards.
                                TestRecord trec = lwFile.UpdateCurrentRecord(row);

                                // Do not include Copper manual tests
                                RecordMetaData meta = trec != null ? trec.GetMetaData() : null;
                                if (meta != null)
                                {
                                    bool exportable = true;

                                    // Records from these platforms are never exported, whatever
                                    // their media.
                                    if (meta.Platform == ResultPlatform.Fm150 || meta.Platform == ResultPlatform.PentaScanner ||
                                        meta.Platform == ResultPlatform.SimplifiberPro || meta.Platform == ResultPlatform.MultiFiberPro ||
                                        meta.Platform == ResultPlatform.Simplifiber || meta.Platform == ResultPlatform.OmniScanner ||
                                        meta.Platform == ResultPlatform.LinkIQ || meta.Platform == ResultPlatform.LinkIQDuo)
                                    {
                                        exportable = false;
                                    }
                                    else if (meta.Media == MediaType.TwistedPair || meta.Media == MediaType.Coax)
                                    {
                                        ICopperResult copperResult = trec.GetCopperInterface();

                                        if (copperResult == null || copperResult.HasMediaTests() == false)
                                        {
                                            exportable = false;
                                        }
                                    }
                                    else if (meta.Media == MediaType.Fiber)
                                    {
                                        IFiberResult fiberLPResult = trec.GetFiberLossPowerInterface();
                                        IOtdrResult fiberOTDRResult = trec.GetOtdrInterface();

                                        if ((fiberLPResult == null || fiberLPResult.HasLossTest() == false) &&
                                            (fiberOTDRResult == null || fiberOTDRResult.HasOtdrTest() == false))
                                        {
                                            exportable = false;
                                        }
                                    }
                                
                                    if (exportable)
                                    {
                                        ckupWriter.OutputStatsLine(trec);
                                        // count grows only for written records. Cancel is checked
                                        // after each written record, so that record is kept in the
                                        // file.
                                        ProgressValue(++count, count.ToString());
                                        Application.DoEvents();

                                        if (ProgressCanceled())
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Records with no metadata are skipped without setting
                                        // this flag, so they are neither counted nor reported.
                                        notExported = true;
                                    }
                                }
                            }

                           ProgressEnd();

                            MySettings.DateFormat = savedDateFormat;
                            MySettings.TimeFormat = savedTimeFormat;
                            MySettings.NumberFormat = savedNumberFormat;
                            TxtLang.Language = savedLanguage;

                            EnumString.Update();
                        }

                        // The header was written with the planned row count. SetCount records how
                        // many lines were actually written, for example 7 of 10 when 3 were
                        // skipped.
                        ckupWriter.SetCount(count);
                        ckupWriter.Finish(true);

                        if (notExported)
                        {
                            MyMessageBox.Show(Txt.SOME_NOT_EXPORTED, LinkWareApp.Name);
                        }

                        if (count == 0)
                        {
                            MyMessageBox.Show(Txt.NO_RECS_STATS, LinkWareApp.Name);
                        }
                        else
                        {
                            // Stats.exe is expected in a Stats subfolder next to the LinkWare
                            // executable. A failed start is reported together with the full path
                            // it tried.
                            string Args = "", statPath = Path.GetDirectoryName(Application.ExecutablePath);

                            statPath += "\\Stats\\Stats.exe";

                            Args = ckupWriter.StatsArgs(pathname);

                            try
                            {
                                Process.Start(statPath, Args);
                            }
                            catch (Exception)
                            {
                                MyMessageBox.Show("Failed to find LinkWare Stats.\r\n" + statPath, LinkWareApp.Name);
                            }
                        }
                    }
                    else
                    {
                        MyMessageBox.Show(Txt.CHK_IN_USE, LinkWareApp.Name);
                    }

                    // Moves both the grid and the file back to the row that was current before the
                    // export.
                    fm.Rec.Move(curRow);
                    fm.LwFile.UpdateCurrentRecord(curRow);

                    UsageTracker.Log("lwpc.utility.linkwareStats", "");
                }
            }
            selDlg.Dispose();
        }

        /// <summary>
        /// Opens the OTDR trace viewer for the active document's file. An Abort result means the
        /// list held no traces. Afterwards the list is refreshed and the previous current row and
        /// scroll position are restored.
        /// </summary>
        private void menuOTDRviewer_Click(object sender, EventArgs e)
        {
            DocForm fm = ActiveMdiChild as DocForm;

            if (fm != null)
            {
                using (ErrMgr.StartFunction("OTDR Trace Viewer", null))
                {
                    LinkWareFile lwf = fm.LwFile;
                    OtdrTraceViewDialog dlg = new OtdrTraceViewDialog(lwf, FiberEnd.None, false, this);
                    if (dlg.ShowDialog(this) == DialogResult.Abort)
                    {
                        MyMessageBox.Show(Txt.NO_TRACES_IN_LIST, LinkWareApp.Name);
                    }

                    // Current row and first visible row are read before RefreshList, which may
                    // reset them. MoveTo then puts both back.
                    int curRow = lwf.CurrentRow;
                    int firstRow = fm.List.FirstDisplayedScrollingRowIndex;
                    fm.RefreshList();
                    fm.MoveTo(curRow, firstRow);

                    BringToFront();
                }
            }
        }

        /// <summary>
        /// Initializes the re-certification manager on every use. The dialog opens only when
        /// initialization succeeded, a document is active and its data file is not busy.
        /// </summary>
        private void menuRecertify_Click(object sender, EventArgs e)
        {
            DocForm fm = ActiveMdiChild as DocForm;

            bool   OK = false;

            using (ErrMgr.StartFunction("Initializing the Re-Certification Mananger.", null))
            {
                OK = ReCertMgr.Init();

                if (!OK)
                {
                    Log.ErrMsg("Failed to initialize.");
                    MyMessageBox.Show("Failed to start Re-Certification engine.", LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (fm != null & OK && !fm.IsDataFileBusy(true))
            {
                ReCertifyDialog     recert = new ReCertifyDialog();

                recert.Doc = fm;
                // Only a Yes result counts as re-certified for logging. The list is re-sorted in
                // either case.
                bool recertified = recert.ShowDialog() == DialogResult.Yes;

                fm.SortList();
                if (recertified)
                {
                    UsageTracker.Log("lwpc.utility.recertify", "");
                }
            }
        }

        /// <summary>
        /// Opens the find-copies dialog for the active document. LinkWareApp.Busy stops re-entry
        /// while another busy operation runs. The usage event is logged whether or not any copies
        /// were removed.
        /// </summary>
        private void menuFindCopies_Click(object sender, EventArgs e)
        {
            if (LinkWareApp.Busy)
            {
                return;
            }

            using (new LwBusy())
            {
                DocForm doc = ActiveMdiChild as DocForm;

                if (doc != null)
                {
                    FindRecordCopiesDialog  dlg = new FindRecordCopiesDialog(doc);

                    dlg.ShowDialog();

                    int numDeleted = dlg.DeletedCount;

                    // The moved-count message is shown only when more than one record was removed.
                    if (numDeleted > 1)
                    {
                        MyMessageBox.Show(string.Format(Txt.DUP_NUM_MOVED, numDeleted), Txt.MDUP_CLEAN);
                    }

                    UsageTracker.Log("lwpc.utility.deleteDuplicateRecords", "");
                }
            }
        }

        /// <summary>
        /// Opens the log file with the system's default handler for its file type. A missing path
        /// or file gives a not-found message instead.
        /// </summary>
        private void menuLogFile_Click(object sender, EventArgs e)
        {
            string pathName = Log.GetLogFilePath();

            if (!String.IsNullOrEmpty(pathName) && File.Exists(pathName))
            {
                Process.Start(pathName);
            }
            else
            {
                MyMessageBox.Show(Txt.FILE_NOT_FOUND);
            }
        }

        private void menuFibLimDump_Click(object sender, EventArgs e)
        {
            // Writes the fiber limit data to the log through FiberSpecMgr.DumpToLog.
            FiberSpecMgr.DumpToLog();
        }

        private void menuEmptyRecBin_Click(object sender, EventArgs e)
        {
            DocForm doc = ActiveMdiChild as DocForm;

            if (doc != null)
            {
                // Delegated to the active document. Nothing happens when no DocForm is active.
                doc.EmptyRecycleBin();
            }
        }

        /// <summary>
        /// While something is dragged over the tab strip, the tab under the pointer is selected so
        /// its document comes forward. The first hit records where the drag started.
        /// </summary>
        private void tabStrip1_DragOver(object sender, DragEventArgs e)
        {
            DocForm fm = ActiveMdiChild as DocForm;
            DevComponents.DotNetBar.TabItem currentTab = tabStrip1.SelectedTab;

            // Drag coordinates arrive in screen space and must be converted to tab strip client
            // coordinates before HitTest.
            Point windowLoc = tabStrip1.PointToClient(new Point(e.X, e.Y));

            DevComponents.DotNetBar.TabItem hitTab = tabStrip1.HitTest(windowLoc.X, windowLoc.Y);

            if (fm != null && hitTab != null)
            {
                tabStrip1.SelectedTab = hitTab;

                // The source is captured only once per drag, while m_dragDoc is null. Later
                // DragOver events after switching tabs do not overwrite it, until ClearDragDoc
                // runs.
                if (m_dragDoc == null)
                {
                    m_dragDoc = fm;

                    // A tree node and its parent are recorded only when list items are not being
                    // dragged, so for list drags m_dragNode stays null.
                    if (!fm.DraggingListItems)
                    {
                        m_dragNode = fm.SelectedTreeNode;
                        if (m_dragNode != null)
                        {
                            m_dragNodeParent = m_dragNode.Parent;
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Resets all three drag fields so the next drag-over captures a new source.
        /// </summary>
        public void ClearDragDoc()
        {
            m_dragDoc = null;
            m_dragNode = null;
            m_dragNodeParent = null;
        }

        /// <summary>
        /// Each Mantis project-setup command runs only if UtilityMenuPinCheck passes, and the usage
        /// event is logged only in that case.
        /// </summary>
        private void menuMantisReadProjSetup_Click(object sender, EventArgs e)
        {
            if (UtilityMenuPinCheck())
            {
                UploadProject(ResultPlatform.Mantis);
                UsageTracker.Log("lwpc.testerUtility.readProjectSetup", PlatformUsageText(ResultPlatform.Mantis));
            }
        }

        private void menuMantisWriteProjSetup_Click(object sender, EventArgs e)
        {
            if (UtilityMenuPinCheck())
            {
                DownloadProjectSetup(ResultPlatform.Mantis);
                UsageTracker.Log("lwpc.testerUtility.writeProjectSetup", PlatformUsageText(ResultPlatform.Mantis));
            }
        }

        private void menuMantisExportProjUsb_Click(object sender, EventArgs e)
        {
            if (UtilityMenuPinCheck())
            {
                ExportProjSetupToUSB(ResultPlatform.Mantis);
                UsageTracker.Log("lwpc.testerUtility.exportProjectSetup", PlatformUsageText(ResultPlatform.Mantis));
            }
        }

        private void menuMantisImportProjUsb_Click(object sender, EventArgs e)
        {
            if (UtilityMenuPinCheck())
            {
                ImportProjSetupFromUSB(ResultPlatform.Mantis);
                UsageTracker.Log("lwpc.testerUtility.importProjectSetup", PlatformUsageText(ResultPlatform.Mantis));
            }
        }
    }
}
