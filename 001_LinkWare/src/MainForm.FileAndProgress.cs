using System.IO;
using SQLiteSpace;
using System.Media;
using System.Linq;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using TextLib;

namespace LinkWare {
    public partial class MainForm : DevComponents.DotNetBar.Office2007Form {

        /// <summary>
        /// Rebuilds the enabled and checked state of every menu item and toolbar button from the
        /// active document. While LinkWareApp.Busy is set, the document flags stay at their
        /// defaults, so nearly every command ends up disabled. The exceptions are Save As, Close,
        /// Include Lower and the edit and record items that depend only on bOpen, bHasRecs,
        /// bHasTrash or bHasClip.
        /// </summary>
        public void CheckState() {
            bool bSaved = true;
            bool bOpen = false;

            bool bHasRecs = false;

            bool bIsFirst = false;
            bool bIsLast = false;

            // Paste depends only on a non-empty clipboard recordset, so it stays enabled across
            // documents.
            bool bHasClip = ( m_recCopy != null && m_recCopy.RowCount != 0 );
            bool bBusy = LinkWareApp.Busy;
            bool bHasTrash = false;
            bool bIsSepData = false;
            bool bOnTrashNode = false;
            bool bSepDataAvailable = false;

            DocForm doc = this.ActiveMdiChild as DocForm;

            if ( doc != null ) {
                // Document properties are read only when not busy. doc.CheckState below still runs
                // while busy, so the child form can update its own controls.
                if ( !bBusy ) {
                    // Determine if sep data mode is available
                    // if sep data mode is on, permit turning it off
                    //     otherwise off - allow file to initiate use of sep data mode at greater than the threshold num of recs
                    bSepDataAvailable = doc.IsSepDataFileOn() || LinkWareApp.ForceSepData;
                    // If separate-data mode is neither on nor forced, it becomes available only
                    // above the threshold. For example, with a threshold of 5000, a document of
                    // 5001 records enables it and one of 5000 does not.
                    if ( !bSepDataAvailable ) {
                        bSepDataAvailable = doc.RecCount > LinkWareApp.sSeparateDataThreshold;
                    }
                    bSaved = doc.Saved;
                    bOpen = true;
                    bHasRecs = doc.HasRecs;
                    bIsFirst = doc.FirstRec;
                    bIsLast = doc.LastRec;
                    bHasTrash = doc.HasTrash;
                    bIsSepData = doc.IsSepDataFileOn();
                    bOnTrashNode = doc.OnTrashNode();
                }
                // Runs for any active document, busy or not.
                doc.CheckState();
            }

            this.menuSave.Enabled = this.tbSave.Enabled = !bBusy && bOpen && !bSaved;
            menuPdfReports.Enabled = tbPDF.Enabled = !bBusy & bOpen & bHasRecs;
            menuXML.Enabled = tbXML.Enabled = !bBusy & bOpen & bHasRecs;
            menuFind.Enabled = tbFind.Enabled = !bBusy & bOpen & bHasRecs;
            menuPrintReports.Enabled = tbPrint.Enabled = !bBusy & bOpen & bHasRecs;
            menuPrevReports.Enabled = tbPreview.Enabled = !bBusy & bOpen & bHasRecs;

            menuFirst.Enabled = tbFirst.Enabled = !bBusy & bOpen & bHasRecs & !bIsFirst;
            menuPrevious.Enabled = tbPrev.Enabled = !bBusy & bOpen & bHasRecs & !bIsFirst;
            menuNext.Enabled = tbNext.Enabled = !bBusy & bOpen & bHasRecs & !bIsLast;
            menuLast.Enabled = tbLast.Enabled = !bBusy & bOpen & bHasRecs & !bIsLast;

            menuSort.Enabled = tbSort.Enabled = !bBusy & bOpen;
            menuImport.Enabled = tbImport.Enabled = tbImportAuto.Enabled = !bBusy & bOpen;
            tbImportCloud.Enabled = !bBusy & bOpen;
            tbAutoDispaly.Enabled = !bBusy;
            tbAutoSwUpdate.Enabled = !bBusy;
            menuStats.Enabled = menuUtilStats.Enabled = tbStats.Enabled = !bBusy & !bOnTrashNode & bOpen & bHasRecs;

            this.tbOpen.Enabled = this.tbNew.Enabled = !bBusy;

            menuSaveAs.Enabled = bOpen;
            menuClose.Enabled = bOpen;
            menuEmptyRecBin.Enabled = bOpen & bHasTrash;
            menuExport.Enabled = bOpen & bHasRecs;
            menuPDF.Enabled = bOpen & bHasRecs;
            menuPreview.Enabled = bOpen & bHasRecs;
            menuPrint.Enabled = bOpen & bHasRecs;
            menuCut.Enabled = bOpen & bHasRecs;
            menuCopy.Enabled = bOpen & bHasRecs;
            menuDelete.Enabled = !bOnTrashNode & bOpen & bHasRecs;
            menuPaste.Enabled = bOpen & bHasClip;
            menuFindNext.Enabled = bOpen & bHasRecs;
            menuReplace.Enabled = bOpen & bHasRecs;
            menuNotes.Enabled = bOpen;
            menuRestore.Enabled = bOpen & bHasTrash;
            menuSelectAll.Enabled = bOpen & bHasRecs;
            menuProperties.Enabled = bOpen && bHasRecs;
            menuRename.Enabled = bOpen && bHasRecs;

            menuIncludeLower.Enabled = bOpen;
            // The check mark shows false until m_init is set, whatever the saved setting is.
            menuIncludeLower.Checked = m_init ? MySettings.IncLowLevel : false;
            menuRecertify.Enabled = !bOnTrashNode & bOpen & bHasRecs;
            menuDelDuplicate.Enabled = !bOnTrashNode & bOpen & bHasRecs;
            menuMerge.Enabled = !bOnTrashNode & bOpen & bHasRecs;
            menuOTDRviewer.Enabled = !bOnTrashNode & bOpen & bHasRecs;
            menuBiDir.Enabled = !bOnTrashNode & bOpen & bHasRecs;

            // When separate-data mode is on, the item stays enabled so it can be turned off, even
            // below the threshold.
            menuSepData.Enabled = bSepDataAvailable;
            menuSepData.Checked = bIsSepData;

            menuFile.Enabled = !bBusy;
            menuEdit.Enabled = !bBusy;
            menuOptions.Enabled = !bBusy;
            menuRecords.Enabled = !bBusy;
            menuUtilities.Enabled = !bBusy;
            menuHelp.Enabled = !bBusy;

            // Blocks switching documents while a long operation runs.
            tabStrip1.Enabled = !bBusy;
        }

        /// <summary>
        /// Callback for menu item "New".
        /// </summary>
        private void bNew_Click( object sender, EventArgs e ) {
            // Refuses to open once the number of open documents reaches MaxDbCount.
            if ( false == this.CheckDbCount() ) {
                StartupLogger.Log( StartupLogger.MainStep.OpenedNewDoc, "Not opened.  Too many docs already opened" );
                return;
            }

            // Determine default name for new tab.
            // Get the highest index from all documents and add 1
            Form[] forms = this.MdiChildren;
            int lowestName = 1;
            foreach ( DocForm form in forms ) {
                if ( form.IsNew ) {
                    string name = form.Text;
                    int totalNumberCharsInDigit = 1;
                    // The number is read from the last one or two characters of the tab text, and
                    // the name needs at least two characters. "Untitled3" gives 4 and "Untitled12"
                    // gives 13. With tabs 1 and 3 open the next is 4, so gaps are not reused.
                    if ( char.IsNumber( name.ToCharArray()[name.Length - 2] ) ) { //if more than 10 tabs take into account second digit
                        totalNumberCharsInDigit = 2;
                    }
                    int num = int.Parse( name.Substring( name.Length - totalNumberCharsInDigit ) ) + 1;
                    if ( num > lowestName ) {
                        lowestName = num;
                    }
                }
            }

            // Build default name    
            string defaultName = Txt.UNTITLED + lowestName.ToString();
            // Each document works on its own temporary SQLite file, chosen before the form exists.
            string tempFile = GetTempFile();
            DocForm win1 = null;
            try {
                // Create a new window.
                win1 = new DocForm();
                win1.MdiParent = this;
                win1.WindowState = FormWindowState.Maximized;
                // If creation fails, the form is disposed without being shown, so no tab is left
                // behind.
                if ( !win1.NewDoc( tempFile, defaultName ) ) {
                    win1.Dispose();
                    StartupLogger.Log( StartupLogger.MainStep.OpenedNewDoc, "Unable to open new doc" );
                    return;
                }
            }
            catch ( OutOfMemoryException ) {
                MyMessageBox.Show( "Error:  Out of memory" );
                return;
            }
            // Check that ( win1 != null ) before you continue
            if ( win1 != null ) {
                win1.Show();
                win1.Update();
                SetLastTabColor();
                CheckState();
            }
            StartupLogger.Log( StartupLogger.MainStep.OpenedNewDoc, "" );
        }

        /// <summary>
        /// Callback for menu item "Open".
        /// Opens given file.
        /// </summary>
        private void tbOpen_Click( object sender, EventArgs e ) {
            if ( false == CheckDbCount() ) {
                return;
            }

            OpenFileDialog fileDlg = new OpenFileDialog();

            fileDlg.InitialDirectory = MySettings.FlwPath;
            fileDlg.Title = Txt.FCM_OPEN;
            fileDlg.Filter = "FLW files (*.flw)|*.flw|Tst files (*.tst)|*.tst|All files (*.*)|*.*";

            if ( fileDlg.ShowDialog() == DialogResult.OK ) {
                string path = fileDlg.FileName;
                MySettings.FlwPath = Path.GetDirectoryName( path );
                string ext = path.ToLower();

                // Contains is tested on the whole lower-cased path. .tst and .json files go
                // through the import path into the current document rather than being opened as a
                // database.
                if ( ext.Contains( ".tst" ) || ext.Contains( ".json" ) ) {
                    m_tstFiles = new List<string>();
                    m_tstFiles.Add( path );
                    ImportTstList();
                    m_tstFiles = null;
                    UsageTracker.Log( "lwpc.importResults.tstFile", "fileOpen" );
                } else {
                    OpenFlw( fileDlg.FileName );
                }
            }
            // The dialog is disposed only on this normal path.
            fileDlg.Dispose();
        }

        /// <summary>
        /// Opens a .flw database in a new tab, or activates the tab if the same path is already
        /// open. It returns false only when the file cannot be opened or memory runs out. It
        /// returns true when the document count limit refuses the open.
        /// </summary>
        private bool OpenFlw( string path ) {
            // If the doc is already open, find it and activate it.
            foreach ( DocForm doc in this.MdiChildren ) {
                if ( doc.FilePath == path ) {
                    foreach ( TabItem item in this.tabStrip1.Tabs ) {
                        // The tab is matched by its text against the document's FileName, not by
                        // path.
                        if ( item.Text == doc.FileName ) {
                            tabStrip1.SelectedTab = item;
                            break;
                        }
                    }

                    // done
                    MySettings.FlwPath = Path.GetDirectoryName( path );
                    return true;
                }
            }

            if ( false == CheckDbCount() ) {
                return true;
            }

            //  Otherwise, create a new doc.
            {
                string tempFile = GetTempFile();
                DocForm win1 = null;
                try {
                    win1 = new DocForm();
                    // The file is opened before the form is made an MDI child, so a failure never
                    // produces a tab.
                    if ( false == win1.OpenDoc( tempFile, path, false ) ) {
                        // A file that fails to open is dropped from the recent-files list.
                        DeleteMRUFile( path );
                        win1.Close();
                        win1.Dispose();
                        return false;
                    }
                }
                catch ( OutOfMemoryException ) {
                    MyMessageBox.Show( "Error:  Out of memory" );
                    return false;
                }

                MySettings.FlwPath = Path.GetDirectoryName( path );

                win1.MdiParent = this;
                win1.WindowState = FormWindowState.Maximized;
                win1.Show();
                win1.Update();

                // Called after Show, because the new document's tab is then the last one in the
                // strip.
                SetLastTabColor();

                // The file is added to the recently used list only after a successful open.
                AddMRUFile( path );
                CheckState();
            }
            return true;
        }

        /// <summary>
        /// Callback for menu item "Close".
        /// Close active form.
        /// </summary>
        private void bClose_Click( object sender, EventArgs e ) {
            DocForm docForm = this.ActiveMdiChild as DocForm;
            if ( docForm != null ) {
                docForm.Close();
            }
        }

        /// <summary>
        /// Callback for "Save" menu
        /// Saves the document to file.
        /// </summary>
        private void tbSave_Click( object sender, EventArgs e ) {
            DocForm form = this.ActiveMdiChild as DocForm;
            if ( form != null ) {
                form.SaveIt();
            }

            // Refreshes state after saving so Save and Save As reflect the new saved state.
            CheckState();
        }


        /// <summary>
        /// Callback for "Save As" command.
        /// Save the form to a new file.
        /// </summary>
        private void menuSaveAs_Click( object sender, EventArgs e ) {
            DocForm form = this.ActiveMdiChild as DocForm;
            if ( form != null ) {
                form.SaveAs();
            }

            CheckState();
        }



        /// <summary>
        /// Set the last tab in the tabStrip differently so it is clear it will be the new tab.
        /// </summary>
        private void SetLastTabColor() {
            // Assumes at least one tab exists. With none, the index -1 throws.
            int num = tabStrip1.Tabs.Count;
            tabStrip1.Tabs[num - 1].BorderColor = Color.DarkBlue;
            tabStrip1.Tabs[num - 1].TextColor = Color.DarkBlue;
        }


        private bool CheckDbCount() {
            // The limit is inclusive: with MaxDbCount of 5, a sixth document is refused.
            if ( this.MdiChildren.Length >= MaxDbCount ) {
                MyMessageBox.Show( string.Format( Txt.MAX_DB, MaxDbCount ), LinkWareApp.Name );
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns a temp path of the form LinkWare&lt;n&gt;.sqlite that is free. An existing file
        /// is deleted if possible. If it cannot be deleted, for example because another instance
        /// holds it, the next number is tried: LinkWare0 locked gives LinkWare1.
        /// </summary>
        public static string GetTempFile() {
            string file = "";
            int iNum = 0;
            while ( true ) {
                file = Path.GetTempPath() + @"LinkWare" + iNum.ToString() + ".sqlite";
                if ( File.Exists( file ) ) {
                    // An open document's file is passed over: Windows refuses its delete, other
                    // systems allow it and the document would lose its data.
                    bool inUse = LinkWareApp.MF != null && LinkWareApp.MF.MdiChildren.OfType<DocForm>().Any( d => d.LwFile.TmpPath == file );
                    try {
                        if ( !inUse )
                            File.Delete( file );

                    }
                    catch { }
                    // Delete failures are ignored, and only the file still existing decides
                    // whether to move on.
                    if ( File.Exists( file ) ) {
                        iNum++;
                        continue;
                    }
                }
                break;
            }

            // Delete any possible sep data files
            for ( int i = 0; i < 10; i++ ) {
                string sepDataPath = string.Format( "({0}).flwdata", i );
                string sepDataTmp = file.Replace( ".sqlite", sepDataPath );
                if ( File.Exists( sepDataTmp ) ) {
                    try {
                        File.Delete( sepDataTmp );
                    }
                    catch { }
                }
            }
            return file;
        }

        /// <summary>
        /// Callback for menu item "Help.About"
        /// </summary>
        private void bHelpAbout_Click( object sender, EventArgs e ) {
            var fm = new SplashDialog { About = true };
            fm.ShowDialog();
            // These debug-only items are updated after the dialog closes, to match
            // LinkWareApp.Debug as it stands then.
            this.menuLogFile.Visible = LinkWareApp.Debug;
            this.menuFibLimDump.Visible = LinkWareApp.Debug;
            this.menuProdRegisterTestMode.Visible = LinkWareApp.Debug;
            fm.Dispose();
        }

        /// <summary>
        /// Callback for menu item "Help.License"
        /// </summary>
        private void menuLicense_Click( object sender, EventArgs e ) {
            LicenseDialog fm = new LicenseDialog();
            fm.ShowDialog();
            fm.Dispose();
        }


        /// <summary>
        /// Callback for recently used files menu items.
        /// Opens selected file.
        /// </summary>
        private void MRU_Click( object sender, EventArgs e ) {
            if ( false == this.CheckDbCount() ) {
                return;
            }

            // The menu item's text is taken as the file path.
            string file = sender.ToString();
            this.OpenFlw( file );
            return;
        }

        /// <summary>
        /// Start displaying progress bar on main form.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="info2"></param>
        /// <param name="max"></param>
        /// <param name="showCancel"></param>
        public void ProgressStart( string info, string info2, int max, bool showCancel ) {
            // Shown modeless, so the caller keeps running on the UI thread and must pump messages
            // itself for the dialog to repaint.
            Cursor = Cursors.WaitCursor;

            m_progress = new ProgressDialog( info, info2, max, showCancel );
            m_progress.Show( this );
        }
        /// <summary>
        /// Calls to forms do not seem to come through until
        /// after the active code exits.  This will allow the message
        /// to come through in the middle of processing.
        /// </summary>
        public void DoEvents() {
            Application.DoEvents();
        }



        /// <summary>
        /// Change the maximum bar for the progress bar.
        /// </summary>
        /// <param name="max"></param>
        public void ProgressMaximum( int max ) {
            // All progress updates are ignored when no progress dialog is showing, so callers need
            // not check.
            if ( m_progress != null ) {
                m_progress.SetMaximum( max );
            }
        }

        /// <summary>
        /// Set the value of the progress bar.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="info2"></param>
        public void ProgressValue( int val, string info2 ) {
            if ( m_progress != null ) {
                m_progress.UpdateProgress( val, info2 );
            }
        }

        /// <summary>
        /// Set the value of the progress bar, keeping the text below it.
        /// </summary>
        public void ProgressValue( int val ) {
            if ( m_progress != null ) {
                m_progress.UpdateProgress( val );
            }
        }

        /// <summary>
        /// Changes information being displayed at top of progress display area.
        /// </summary>
        /// <param name="info2"></param>
        public void ProgressInfo1( string info2 ) {
            if ( m_progress != null ) {
                m_progress.UpdateInfo1( info2 );
            }
        }

        /// <summary>
        /// Changes information being displayed at bottom of progress display area.
        /// </summary>
        /// <param name="info2"></param>
        public void ProgressInfo2( string info2 ) {
            if ( m_progress != null ) {
                m_progress.UpdateInfo2( info2 );
            }
        }

        /// <summary>
        /// Determine if the user clicked the cancel button.
        /// </summary>
        /// <returns></returns>
        public bool ProgressCanceled() {
            if ( m_progress != null ) {
                // Reports false when no dialog exists, so a loop cannot be cancelled once the
                // dialog has ended.
                return m_progress.Canceled;
            }
            return false;
        }

        /// <summary>
        /// Told the main form to stop displaying the progress dialog.
        /// </summary>
        public void ProgressEnd() {
            if ( m_progress != null ) {
                // Clearing the field lets the updates above become no-ops after the end.
                m_progress.Close();
                m_progress.Dispose();
                m_progress = null;
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Display a message in the popup box.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="waitCursor"></param>
        public void PopupMessage( string msg, bool waitCursor = false ) {
            // The popup is a single shared instance. It is reused and only shown if hidden, so
            // repeated calls just change its text.
            m_popupBox = PopupMessageBox.Instance;
            m_popupBox.Message = msg;
            if ( !m_popupBox.Visible ) {
                m_popupBox.Show( this );
            }
            // Pumps messages so the new text paints before the caller continues its long work on
            // the UI thread.
            Application.DoEvents();
            if ( waitCursor ) {
                Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Closes the popup box
        /// </summary>
        public void PopupClose() {
            if ( m_popupBox != null ) {
                // Hidden rather than disposed, so the shared instance can be shown again. The
                // cursor is reset even if no popup was ever shown.
                m_popupBox.Hide();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets all the toolbar and menus correctly.  Only need to call this
        /// if you change the language.
        /// </summary>
        private void SetDisplay() {
            // Re-applies the localized texts held in Txt. Call this after the language changes.
            SetMenu();
            SetToolbar();
        }

        private void SetToolbar() {
            tbSave.Tooltip = Txt.MSAVE;
            tbNew.Tooltip = Txt.MNEW;

            tbOpen.Tooltip = Txt.MOPEN_DOTS;
            tbPDF.Tooltip = Txt.EXPORT_PDF;
            tbXML.Tooltip = Txt.EXPORT_XML;
            tbFind.Tooltip = Txt.MFIND;
            tbPrint.Tooltip = Txt.MPRINT;
            tbPreview.Tooltip = Txt.MPRINT_PREVIEW;

            tbFirst.Tooltip = Txt.MFIRST;
            tbPrev.Tooltip = Txt.MPREVIOUS;
            tbNext.Tooltip = Txt.MNEXT;
            tbLast.Tooltip = Txt.MLAST;

            tbSort.Tooltip = Txt.TB_SORT;

            tbImport.Tooltip = Txt.IMPORT;
            tbImportAuto.Tooltip = Txt.IMPORT_CONNECTED;
            tbImportCloud.Tooltip = Txt.IMPORT_CLOUD;
            tbAutoDispaly.Tooltip = Txt.DISPLAY_CONNECTED;
            tbAutoSwUpdate.Tooltip = Txt.SW_UPDATE_CONNECTED;

            tbStats.Tooltip = "LinkWare Stats";

            tbMMC.Text = Txt.TST_TEST_FILES;
            tbFLW.Text = Txt.LINKWARE_FLW_FILE;
            tbMMC.Tooltip = menuMMC.Tooltip = Txt.IMP_FROM_MMC;
            tbFLW.Tooltip = menuFLW.Tooltip = Txt.LINKWARE_FLW_FILE;
            tbCloud.Text = menuCloud.Tooltip = "LinkWare™ Live";
            tbCloud.Tooltip = "LinkWare™ Live";
        }
    }
}
