/*
 * Handles the main window's menu and toolbar commands: UI language, edit and navigation actions,
 * option dialogs, and every way of importing test results (attached testers, the cloud service,
 * FLW files and USB/MMC folders). Edit, navigation and sort commands act on the active MDI child
 * only when it is a DocForm, and Find, Find Next and Replace share the last search text through
 * m_findText. The tester imports follow one order: find and pick a tester, connect, unlock with a
 * PIN, check the tester software, warn about the calibration date, collect Braindead project data,
 * build a zip name, check the LinkIQ home screen, import, then disconnect. Every import path ends
 * in Import, which needs an active DocForm whose data file is not busy and which runs ImportDialog
 * over an ImportManager. RegistrationCleanup writes registration JSON to disk, and only in debug
 * mode.
 */
using System;
using DevComponents.DotNetBar;
using SQLiteSpace;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using LinkWareData;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// This file contains code of class MainForm
    /// </summary>
    public partial class MainForm : DevComponents.DotNetBar.Office2007Form
    {
        #region Registration
        // RegistrationCleanup ---------------------------------------
        /// <summary>
        /// Final registration processing based on registration results
        /// </summary>
        private void RegistrationCleanup(RegistrationMgr registerMgr)
        {
            // Any exception from creating the folder or writing the files is caught and logged
            // under "MainForm::RegistrationCleanup", so a failed debug dump never reaches the
            // caller.
            try
            {
                // Nothing at all happens unless LinkWareApp.Debug is set; outside debug mode the
                // method does nothing.
                if (LinkWareApp.Debug)
                {
                    // Write device info json to file
                    if (registerMgr.State.ReadDeviceInfoSuccess)
                    {
                        // The device info JSON is read only after the registration state reports
                        // that reading device info succeeded.
                        string deviceInfo = registerMgr.State.DeviceInfoJson;
                        string dirPath = LinkWareApp.GetLinkWareFilesPath();
                        // The write is skipped when either the base path or the JSON is null or
                        // empty, so an empty payload never produces a file.
                        if (!string.IsNullOrEmpty(dirPath) && !string.IsNullOrEmpty(deviceInfo))
                        {
                            // The JSON is written as UTF-8 bytes, and WriteAllBytes replaces any
                            // fromTester.txt left by an earlier registration.
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(deviceInfo);
                            // The dump goes to a "Reg" subfolder of the LinkWare files path, so a
                            // base path P gives the file P\Reg\fromTester.txt.
                            dirPath += @"\" + "Reg";
                            if (!System.IO.Directory.Exists(dirPath))
                            {
                                // The folder is created first because WriteAllBytes throws when
                                // the target directory does not exist.
                                System.IO.Directory.CreateDirectory(dirPath);
                            }
                            System.IO.File.WriteAllBytes(string.Format(@"{0}\fromTester.txt", dirPath), bytes);
                        }
                    }
                    // Write web service registration json to file
                    if (registerMgr.State.RegisterRequestSuccess && !string.IsNullOrEmpty(registerMgr.State.RegistrationInfoJson))
                    {
                        // The web service response is dumped only when the register request
                        // succeeded and its JSON is not empty. This is checked separately from the
                        // device info, so either file can be written without the other.
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(registerMgr.State.RegistrationInfoJson);
                        string dirPath = LinkWareApp.GetLinkWareFilesPath();
                        dirPath += @"\" + "Reg";
                        if (!System.IO.Directory.Exists(dirPath))
                        {
                            System.IO.Directory.CreateDirectory(dirPath);
                        }
                        if (!string.IsNullOrEmpty(dirPath))
                        {
                            // Goes into the same Reg folder as fromTester.txt and overwrites any
                            // previous fromWebService.txt.
                            System.IO.File.WriteAllBytes(string.Format(@"{0}\fromWebService.txt", dirPath), bytes);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and then dropped, so a failed debug write does not stop
                // registration.
                Log.ExceptionMsg(exception, "MainForm::RegistrationCleanup");
            }

        }
        #endregion

        #region Menus
        #region Language
        // mEnglish_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu English
        /// </summary>
        private void mEnglish_Click(object sender, EventArgs e)
        {
            // Every language menu item follows this pattern: it passes its TxtLang.Lang value to
            // SetLanguage. The handlers differ only in the enum value they pass.
            SetLanguage(TxtLang.Lang.English);
        }

        // mFrench_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu French
        /// </summary>
        private void mFrench_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.French);
        }

        // mGerman_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu German
        /// </summary>
        private void mGerman_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.German);
        }

        // mSpanish_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Spanish
        /// </summary>
        private void mSpanish_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Spanish);
        }

        // mPortuguese_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Portuguese
        /// </summary>
        private void mPortuguese_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Portuguese);
        }

        // mJapanese_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Japanese
        /// </summary>
        private void mJapanese_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Japanese);
        }

        // mItalian_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Italian
        /// </summary>
        private void mItalian_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Italian);
        }

        // mKorean_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Korean
        /// </summary>
        private void mKorean_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Korean);
        }

        // mChineseT_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Chinese T
        /// </summary>
        private void mChineseT_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.ChineseT);
        }

        // mCzech_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Czech
        /// </summary>
        private void mCzech_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Czech);
        }

        // mPolish_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Polish
        /// </summary>
        private void mPolish_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Polish);
        }

        // mSwedish_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Sweden
        /// </summary>
        private void mSwedish_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Swedish);
        }

        // mChineseS_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Chinese S
        /// </summary>
        private void mChineseS_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.ChineseS);
        }

        // mRussian_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Russian
        /// </summary>
        private void mRussian_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Russian);
        }

        // mHungarian_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Hungarian
        /// </summary>
        private void mHungarian_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Hungarian);
        }

        // mTurkish_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Turkish
        /// </summary>
        private void mTurkish_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Turkish);
        }

        // menuThai_Click ---------------------------------------
        /// <summary>
        /// Event for  Menu Thai
        /// </summary>
        private void menuThai_Click(object sender, EventArgs e)
        {
            SetLanguage(TxtLang.Lang.Thai);
        }
        #endregion
        #region Preferences
        // bSerPort_Click ---------------------------------------
        /// <summary>
        /// Event for Setting Database Serial Number
        /// </summary>
        private void bSerPort_Click(object sender, EventArgs e)
        {
            // The dialog is shown modally and its result is ignored. Dispose is needed because a
            // form shown with ShowDialog is not disposed when it closes.
            SerialPortDialog dlg = new SerialPortDialog();
            dlg.ShowDialog();
            dlg.Dispose();
        }
        #endregion
        #region Edit
        // menuFind_Click ---------------------------------------
        /// <summary>
        /// Event for Menu
        /// </summary>
        private void menuFind_Click(object sender, EventArgs e)
        {
            // Find works only when the active MDI child is a DocForm that has records. In every
            // other case no dialog is shown.
            Form child = ActiveMdiChild;
            if (child is DocForm && ((DocForm)child).HasRecs)
            {
                // FindRec(false) is the plain search, and Replace passes true to the same method.
                // The dialog leaves its search text in MySettings.FindText.
                FindDialog dlg = new FindDialog();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    ((DocForm)child).FindRec(false);
                    // The search text is cached only after OK, so cancelling the dialog keeps the
                    // previous text for Find Next.
                    m_findText = MySettings.FindText;
                }
                dlg.Dispose();
            }
        }

        // menuFindNext_Click ---------------------------------------
        /// <summary>
        /// Event for Menu
        /// </summary>
        private void menuFindNext_Click(object sender, EventArgs e)
        {
            // With no cached search text, for example on first use, Find Next opens the full Find
            // dialog instead of searching.
            if (string.IsNullOrEmpty(m_findText))
            {
                menuFind_Click(sender, e);
                return;
            }
            Form child = ActiveMdiChild;
            // Otherwise it repeats FindRec(false) on the active document with whatever search
            // settings the last Find or Replace dialog left.
            if (child is DocForm && ((DocForm)child).HasRecs)
            {
                ((DocForm)child).FindRec(false);
            }
        }

        // menuReplace_Click ---------------------------------------
        /// <summary>
        /// Event for Menu
        /// </summary>
        private void menuReplace_Click(object sender, EventArgs e)
        {
            // Same guard as Find: a DocForm child with records must be active, or nothing happens.
            Form child = ActiveMdiChild;
            if (child is DocForm && ((DocForm)child).HasRecs)
            {
                ReplaceDialog dlg = new ReplaceDialog();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    ((DocForm)child).FindRec(true);
                    // Replace also caches the search text, so a later Find Next searches for the
                    // same text.
                    m_findText = MySettings.FindText;

                    //save analytics
                    UsageTracker.Log("lwpc.edit.findReplace", "");
                }
                dlg.Dispose();
            }
        }

        // menuSort_Click ---------------------------------------
        /// <summary>
        /// Event for Menu
        /// </summary>
        private void menuSort_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current SortRecs value. The list is re-sorted only on
            // OK and only for the active DocForm; other open documents keep their order.
            SortOptionsDialog dlg = new SortOptionsDialog();
            dlg.SortRecs = SortRecs;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Form child = ActiveMdiChild;
                if (child is DocForm)
                {
                    ((DocForm)child).SortList();
                }
            }
            dlg.Dispose();
        }

        // menuFormatting_Click ---------------------------------------
        /// <summary>
        /// Event for Menu
        /// </summary>
        private void menuFormatting_Click(object sender, EventArgs e)
        {
            // After OK, the record detail view is closed first, and then every open MDI child is
            // reformatted, not just the active one.
            FormattingDialog dlg = new FormattingDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                CloseRecordDetail();
                foreach (DocForm frm in MdiChildren)
                {
                    frm.FormatOptionChange();
                    // Only a change of the fiber headroom type makes each document re-sort its
                    // list. Other formatting changes go through FormatOptionChange alone.
                    if (dlg.FiberHeadroomTypeChanged)
                    {
                        frm.SortList();
                    }
                }
            }
            dlg.Dispose();
        }

		// menuFirst_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuFirst_Click(object sender, EventArgs e)
		{
			// The four navigation handlers (first, previous, next, last) forward to the active
			// DocForm and do nothing for any other child or when none is open. Unlike Find, they
			// do not check HasRecs.
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
                ((DocForm)child).MoveFirst();
			}
		}

		// menuPrevious_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuPrevious_Click(object sender, EventArgs e)
		{
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
				((DocForm)child).MovePrevious();
			}
		}

		// menuNext_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuNext_Click(object sender, EventArgs e)
		{
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
				((DocForm)child).MoveNext();
			}
		}

		// menuLast_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuLast_Click(object sender, EventArgs e)
		{
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
                ((DocForm)child).MoveLast();
			}
		}

		// menuNotes_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuNotes_Click(object sender, EventArgs e)
		{
			// Notes editing is handed to the active DocForm, with the same DocForm-only guard as
			// navigation.
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
				((DocForm)child).NotesEdit();
			}
		}

		// menuCopy_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuCopy_Click(object sender, EventArgs e)
		{
			// Copy, Cut, Paste, Delete and Restore pass the original sender and event args through
			// to the DocForm handlers of the same name.
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
				((DocForm)child).Copy(sender, e);
			}
		}

		// menuCut_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuCut_Click(object sender, EventArgs e)
		{
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
				((DocForm)child).Cut(sender, e);
			}
		}

		// menuPaste_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuPaste_Click(object sender, EventArgs e)
		{
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
				((DocForm)child).Paste(sender, e);
			}
		}

		// menuDelete_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuDelete_Click(object sender, EventArgs e)
		{
			// Delete runs on the active DocForm, and then an Escape keystroke is queued to
			// whichever control has focus.
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
				((DocForm)child).Delete(sender, e);
				SendKeys.Send("{ESC}");
			}
		}

		// menuRestore_Click ---------------------------------------
		/// <summary>
		/// Event for Menu
		/// </summary>
		private void menuRestore_Click(object sender, EventArgs e)
		{
			// Restore is forwarded to the active DocForm like the other edit commands.
			Form child = ActiveMdiChild;
			if (child is DocForm)
			{
				((DocForm)child).Restore(sender, e);
			}
		}

        // timerState_Tick ---------------------------------------
        /// <summary>
        /// Event for Timer
        /// </summary>
        private void timerState_Tick(object sender, EventArgs e)
        {
            // The timer skips CheckState while LinkWareApp.Busy is set, so the state refresh never
            // runs during a busy operation.
            if (!LinkWareApp.Busy)
            {
                CheckState();
            }
        }

        // menuIncludeLower_Click ---------------------------------------
        /// <summary>
        /// Event for including lower levels
        /// </summary>
        private void menuIncludeLower_Click(object sender, EventArgs e)
        {
            // The as-cast gives null for a non-DocForm child, in which case only the menu check
            // mark is updated.
            DocForm child = ActiveMdiChild as DocForm;
            if (child != null)
            {
                child.mIncludeLower_Click(sender, e);
            }
            // The check mark is always re-read from MySettings.IncLowLevel, so it matches the
            // stored setting even when no document is open.
            menuIncludeLower.Checked = MySettings.IncLowLevel;
        }

        #endregion  // Edit
        #region Tools
        // menuReports_Click ---------------------------------------
        /// <summary>
        /// Event for Menu
        /// </summary>
        private void menuReports_Click(object sender, EventArgs e)
        {
            // When a document is active, the dialog gets that document's Admin. With no document
            // the dialog opens without one.
            ReportOptionsDialog dlg = new ReportOptionsDialog();
            DocForm docForm = ActiveMdiChild as DocForm;
            if (docForm != null)
            {
                dlg.Admin = docForm.LwFile.Admin;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The document is marked modified only when one is active and the dialog reports
                // NeedsUpdate after OK.
                if ((docForm != null) && (dlg.NeedsUpdate))
                {
                    docForm.Modified = true;
                }
            }
            dlg.Dispose();
        }

        // menuCSV_Click ---------------------------------------
        /// <summary>
        /// Event for Menu, Edit CSV Options
        /// </summary>
        private void menuCSV_Click(object sender, EventArgs e)
        {
            // CSV options are edited in a modal dialog whose result is not used here.
            CsvOptionsDialog dlg = new CsvOptionsDialog();
            dlg.ShowDialog();
            dlg.Dispose();
        }
        #endregion Tools
        #region Import
        // OnImportDtx ---------------------------------------
        /// <summary>
        /// Event for import
        /// </summary>
        private void OnImportDtx(object sender, EventArgs e)
        {
            // Each tester import menu calls ImportFromTester with one platform and then logs a
            // usage event. The event is logged even when the user cancelled, because
            // ImportFromTester returns nothing.
            ImportFromTester(ResultPlatform.Dtx);
            UsageTracker.Log("lwpc.importResults.dtx", "");
        }

        // OnImportDsp ---------------------------------------
        /// <summary>
        /// Event for import
        /// </summary>
        private void OnImportDsp(object sender, EventArgs e)
        {
            // DspGranite is handled only through this menu path, since neither the auto import
            // list nor LogTesterImportUsage includes it.
            ImportFromTester(ResultPlatform.DspGranite);
            UsageTracker.Log("lwpc.importResults.dsp", "");
        }


        // OnImportOMNI ---------------------------------------
        /// <summary>
        /// Event for import
        /// </summary>
        private void OnImportOMNI(object sender, EventArgs e)
        {
            // OmniScanner imports go only through ImportFromTester, with its own usage key.
            ImportFromTester(ResultPlatform.OmniScanner);
            UsageTracker.Log("lwpc.importResults.omniScanner", "");
        }

        // OnImportOpti ---------------------------------------
        /// <summary>
        /// Event for import
        /// </summary>
        private void OnImportOpti(object sender, EventArgs e)
        {
            ImportFromTester(ResultPlatform.OptiFiber);
            UsageTracker.Log("lwpc.importResults.optiFiber", "");
        }

        // OnImportSimpliFiberPro ---------------------------------------
        /// <summary>
        /// Event for import
        /// </summary>
        private void OnImportSimpliFiberPro(object sender, EventArgs e)
        {
            ImportFromTester(ResultPlatform.SimplifiberPro);
            UsageTracker.Log("lwpc.importResults.simplifiberPro", "");
        }

        // OnImportMantis ---------------------------------------
        /// <summary>
        /// Event for import
        /// </summary>
        private void OnImportMantis(object sender, EventArgs e)
        {
            // The Mantis platform logs under the "versiv" usage key, the same key
            // LogTesterImportUsage uses for Mantis.
            ImportFromTester(ResultPlatform.Mantis);
            UsageTracker.Log("lwpc.importResults.versiv", "");
        }

        // OnImportMultiFiberPro ---------------------------------------
        /// <summary>
        /// Event for import
        /// </summary>
        private void OnImportMultiFiberPro(object sender, EventArgs e)
        {
            ImportFromTester(ResultPlatform.MultiFiberPro);
            UsageTracker.Log("lwpc.importResults.multifiberPro", "");
        }

        // FastTesterUtil ---------------------------------------
        /// <summary>
        /// Function to connect to 1st tester of 1st interrogated type
        /// </summary>
        public ITester FastTesterUtil(ResultPlatform[] testPlatforms, 
                                      ref TesterConnectInfo testerInfo, ref bool cancelled, TesterType testerType = TesterType.Both)
        {
            // cancelled is reset first so a caller can tell a user cancel (true) from a tester
            // that could not be found or connected (false). Both cases return null.
            cancelled = false;
            // A null IP is passed when UseVersivIP is off, so the tester lookup does not use a
            // fixed address.
            string versivIp = MySettings.UseVersivIP ? MySettings.VersivIP : null;

            // Both credential strings start empty and are replaced only when a matching entry
            // exists in the stored device credentials.
            string arroyoCreds = string.Empty;
            string versivCreds = string.Empty;
            if (MySettings.lstDeviceCredentials.Count > 0)
            {
                // Every entry is scanned and later matches overwrite earlier ones. If entries
                // exist for both LinkIQ and LinkIQDuo, the one later in the list supplies
                // arroyoCreds.
                foreach (MySettings.DeviceCredentials crds in MySettings.lstDeviceCredentials)
                { 
                    if (crds.DeviceName == ResultPlatform.LinkIQ.ToString() ||
                        crds.DeviceName == ResultPlatform.LinkIQDuo.ToString())
                    {
                        arroyoCreds = crds.GetFormattedCrds(); 
                    }
                    // Versiv credentials are matched on the literal "Versiv", not on a
                    // ResultPlatform name.
                    if (crds.DeviceName == "Versiv")
                    {
                        versivCreds= crds.GetFormattedCrds();
                    }
                }
            }

            // Interrogate
            LinkWareData.TesterManager.SetDebugMode(LinkWareApp.Debug);
            // The lookup gets the requested platforms, the tester type filter, the optional IP and
            // both credential strings, and returns the testers it finds.
            List <TesterConnectInfo> tcis = LinkWareData.TesterManager.GetTesterInfoForPlatforms(
                testPlatforms, testerType, versivIp, arroyoCreds, versivCreds);

            // Dialog selection?
            testerInfo = null;
            // With a null or empty list, testerInfo stays null and the method returns null with
            // cancelled still false.
            if ((tcis != null) && (tcis.Count > 0))
            {
                // Add display names
                foreach (TesterConnectInfo tci in tcis)
                {
                    string typeStr;
                    // The display type prefers the model, then the platform, then the generic
                    // Txt.TESTER. A value of 0 is treated as not set.
                    if (tci.Model != 0)
                    {
                        typeStr = EnumString.Text(tci.Model);
                    }
                    else if (tci.Platform != 0)
                    {
                        typeStr = EnumString.Text(tci.Platform);
                    }
                    else
                    {
                        typeStr = Txt.TESTER;
                    }
                    if (string.IsNullOrEmpty(tci.SerialNumber))
                    {
                        tci.DisplayName = typeStr;
                    }
                    else
                    {
                        // For example, type text T and serial 1234 give "T (label 1234)", where
                        // label is the localized Txt.SERIAL_NUMBER_LABEL. A tester without a
                        // serial shows only T.
                        tci.DisplayName = string.Format("{0} ({1} {2})", typeStr, Txt.SERIAL_NUMBER_LABEL, tci.SerialNumber);
                    }
                }

                // With more than one tester the user picks one. Cancelling sets cancelled and
                // leaves testerInfo null, so the method returns null.
                if (tcis.Count > 1)
                {
                    TesterSelectDialog dlg = new TesterSelectDialog();
                    if (dlg.Select(tcis) == DialogResult.OK)
                    {
                        testerInfo = dlg.SelectedTester;
                    }
                    else
                    {
                        cancelled = true;
                        dlg.Dispose();
                    }
                }
                else
                {
                    // A single tester is taken without asking the user.
                    testerInfo = tcis[0];
                }
            }

            // Return desired tester
            if (testerInfo != null)
            {
                // Connect to tester
                ITester tester = LinkWareData.TesterManager.ConnectToTester(testerInfo);
                // testerInfo is already set through the ref parameter, so even when the connection
                // fails the caller gets the chosen tester's info together with a null tester.
                if (tester != null)
                {
                    return tester;
                }
            }
            // Null is returned when no tester was found, the choice was cancelled, or the
            // connection failed.
            return null;
        }


        // tbImportAuto_Click ---------------------------------------
        /// <summary>
        /// Event for USB Auto-Import Tool Bar
        /// </summary>
        private void tbImportAuto_Click(object sender, EventArgs e)
        {
            // Every exception in auto import is caught and only its message is logged.
            try
            {
                // Auto import searches these seven platforms. DspGranite and OmniScanner are not
                // in the list, so auto import cannot find them.
                ResultPlatform[] testPlatforms = new ResultPlatform[]{ResultPlatform.Mantis,  ResultPlatform.Dtx, ResultPlatform.OptiFiber, 
                                                                      ResultPlatform.MultiFiberPro, ResultPlatform.SimplifiberPro,
                                                                      ResultPlatform.LinkIQ, ResultPlatform.LinkIQDuo};

                TesterConnectInfo tci = null;

                // The wait cursor covers the search and the connection, which can take time.
                Cursor = Cursors.WaitCursor;
                bool cancelled = false;
                ITester tester = FastTesterUtil(testPlatforms, ref tci, ref cancelled);
                Cursor = Cursors.Default;
                // A user cancel ends the import silently. A tester that is not found falls through
                // to the message in the final else branch.
                if ((tester == null) && (cancelled))
                {
                    return;
                }
                if ((tester != null) && (tci != null))
                {
                    // A tester that cannot be unlocked with its PIN ends the import.
                    if (!UnlockTesterWithPin(tester, tci))
                    {
                        return;
                    }

                    // The ErrMgr scope labels any error raised during the import with the tester
                    // platform.
                    using (ErrMgr.StartFunction("Auto Import.  Starting import for Tester of Type " + tci.Platform.ToString()))
                    {
                        // Is the software in the tester up-to-date with what this LWPC has on record?
                        SwUpdater.SwPackage sp = SwUpdater.GetSwPackageTester(tci.Platform, tci.SoftwareVersion, tci.Context);
                        // A null package means nothing is on record for this platform, so the
                        // update step is skipped.
                        if ((sp != null) && (sp.NeedsUpdate()))
                        {
                            SwUpdaterDialog dlg = new SwUpdaterDialog(sp);
                            // When SwUpdate returns true, AutoUpdateNew decides the next step.
                            // With "1" the tester is updated, and a successful update ends the run
                            // without importing. With any other value the tester is disconnected
                            // and the import skipped. When SwUpdate returns false, or the update
                            // fails, the import continues.
                            if (dlg.SwUpdate(false, false))
                            {
                                if (sp.AutoUpdateNew == "1") // user enabled auto software update in settings
                                {
                                    // Update needed, so update right away
                                    ITesterUtility util = tester.GetTesterUtilities();
                                    // After a successful update the tester is disconnected and a
                                    // software update usage event is logged instead of an import.
                                    if (dlg.UpdateTester(util, tci.Platform))
                                    {
                                        tester.Disconnect();
                                        UsageTracker.Log("lwpc.testerUtility.softwareUpdate", PlatformUsageText(tci.Platform));
                                        return;
                                    }
                                }
                                else
                                {
                                    // Not enabled, but user still needs update for file exchange to work. Skip import.
                                    tester.Disconnect();
                                    return;
                                }
                            }
                            dlg.Dispose();
                        }

                        // The calibration date check runs on the connected tester before any
                        // results are read.
                        CalDateWarn.Check(tester, tci);

                        // Set source cable ID from fiberchecker 2
                        string cableIDBase = "";

                        // Set up Braindead project, operator and cable ID?
                        if (tester.IsBraindead())
                        {
                            // Braindead testers need the project, operator, cable ID and date to
                            // be entered here. Cancelling disconnects the tester and ends the
                            // import. Auto import always hides the date field and titles the
                            // dialog with the tester model.
                            ImportBraindeadDialog dlg = new ImportBraindeadDialog();
                            dlg.HideDate = true;
                            dlg.Title = EnumString.Text(tci.Model);

                            if (dlg.ShowDialog() != DialogResult.OK)
                            {
                                tester.Disconnect();
                                return;
                            }
                            tester.SetBDProject(dlg.Project);
                            tester.SetBDOperator(dlg.Operator);
                            tester.SetBDCableID(dlg.CableID);
                            tester.SetBDDate(dlg.Date);
                            // The entered cable ID is kept and reaches ImportManager.CableIDBase
                            // through Import.
                            cableIDBase = dlg.CableID;
                            dlg.Dispose();
                        }

                        // Construct a zip file name
                        string syslogName = EnumString.Text(tci.Platform) + "_" + tci.SerialNumber;
                        // Spaces become underscores before the filename check. For example,
                        // platform text "A B" and serial "12 3" give "A_B_12_3", and with ".zip"
                        // added, "A_B_12_3.zip".
                        syslogName = syslogName.Replace(" ", "_");
                        syslogName = ToolBox.GetValidFilename(syslogName);
                        syslogName += ".zip";

                        // Import test results
                        IImporter importer = tester.GetImporter();

                        // Ensure the Arroyo Touchscreen is at the home screen
						string message = null;
						// Only the LinkIQ and LinkIQDuo models set a message. For every other
						// model the home screen check is skipped.
						if (tci.Model == TesterModel.LinkIQ || tci.Model == TesterModel.LinkIQDuo)
						{
							message = Txt.ARROYO_HOMESCREEN_MSG;
						}
                        // When a message is set, the tester is treated as a RalriTixunication and
                        // asked whether it is at its home screen before any results are read.
                        if (message != null && !(tester as TesterArroyo.RalriTixunication).IsHomeScreen(true))
						{
							// If it is not at the home screen, the message is shown and the method
							// returns before Import runs.
							MyMessageBox.Show(message, LinkWareApp.Name);
							return;
						}

						// The tester display name is the source name and the project is empty. The
						// Braindead cable ID, or an empty string, becomes the cable ID base.
						Import(tester, importer, tci.DisplayName, syslogName, tci.Platform, "", cableIDBase);

                        // The tester is disconnected after Import returns, and only then is a
                        // per-platform usage event logged.
                        tester.Disconnect();

                        LogTesterImportUsage(tci.Platform);
                    }
                }
                else
                {
                    // Shown whenever no tester was connected without a user cancel, including a
                    // tester that was found but failed to connect.
                    MyMessageBox.Show(Txt.NOT_CONNECTED_TO_VPN, LinkWareApp.Name);
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is logged. The wait cursor is not restored on this
                // path.
                Log.ErrMsg(exception.Message);
            }
        }

        // LogTesterImportUsage ---------------------------------------
        /// <summary>
        /// Insert tester tool usage in analytics log
        /// </summary>
        /// <param name="platform">Import platform</param>
        private void LogTesterImportUsage(ResultPlatform platform)
        {
            // Each platform maps to its own usage key. Platforms without a case here, such as
            // DspGranite and OmniScanner, log nothing.
            switch (platform)
            {
                case ResultPlatform.Mantis:
                    UsageTracker.Log("lwpc.importResults.versiv", "");
                    break;
                case ResultPlatform.Dtx:
                    UsageTracker.Log("lwpc.importResults.dtx", "");
                    break;
                case ResultPlatform.OptiFiber:
                    UsageTracker.Log("lwpc.importResults.optiFiber", "");
                    break;
                case ResultPlatform.MultiFiberPro:
                    UsageTracker.Log("lwpc.importResults.multifiberPro", "");
                    break;
                case ResultPlatform.SimplifiberPro:
                    UsageTracker.Log("lwpc.importResults.simplifiberPro", "");
                    break;
                case ResultPlatform.LinkIQ:
                    UsageTracker.Log("lwpc.importResults.linkiq", "");
                    break;
                case ResultPlatform.LinkIQDuo:
                    UsageTracker.Log("lwpc.importResults.linkiqDuo", "");
                    break;
            }
        }

        // tbImportCloud_Click ---------------------------------------
        /// <summary>
        /// Event for Cloud Import Tool Bar
        /// </summary>
        private void tbImportCloud_Click(object sender, EventArgs e)
        {
            // A cloud import needs an active DocForm whose data file is not busy. Otherwise the
            // method returns at once.
            try
            {
                DocForm form = ActiveMdiChild as DocForm;
                if ((form == null) || (form.IsDataFileBusy(true)))
                {
                    return;
                }

                using (ErrMgr.StartFunction("Importing From Cloud"))
                {
                    // The cloud import starts with a new service instance, the active document's
                    // Rec and this form as the UI owner. It can return null, in which case nothing
                    // is imported.
                    CloudResultImporter importer = CloudSyncMgr.StartCloudImport(
                        new CloudSyncService(), 
                        form.Rec,                 
                        ui: this);   

                    // Update status on account menu button
                    InitSignInMenu();

                    // The sign-in menu was refreshed before this check, so the account status
                    // updates even when no importer comes back.
                    if (importer != null)
                    {
                        // GetRecordCount runs before Err.GetLastError is read, so an error
                        // recorded by then is displayed and stops the import.
                        int count = importer.GetRecordCount();
                        Error error = Err.GetLastError();
                        if (error != null)
                        {
                            Err.Display(error, error.Detail);
                            return;
                        }

                        // Cloud records have no tester and no syslog name, so the default platform
                        // is passed together with the project named by the importer.
                        Import(null, importer, "LinkWare™ Live", "", default(ResultPlatform), importer.ProjectName);

                        UsageTracker.Log("lwpc.importResults.lwLive", "");
                    }
                }
            }
            catch (Exception exception)
            {
                Log.ErrMsg(exception.Message);
            }
        }

		// DisplayAuto_Click ---------------------------------------
		/// <summary>
		/// Display Auto Click Event
		/// </summary>
		private void DisplayAuto_Click(object sender, EventArgs e)
		{
            // Only three platforms are searched for the remote display: Mantis, Dtx and OptiFiber.
            ResultPlatform[] testPlatforms = new ResultPlatform[]{ResultPlatform.Mantis,  ResultPlatform.Dtx, ResultPlatform.OptiFiber};

            TesterConnectInfo tci = null;

            Cursor = Cursors.WaitCursor;
            bool cancelled = false;
            ITester tester = FastTesterUtil(testPlatforms, ref tci, ref cancelled);
            Cursor = Cursors.Default;
            // Both a user cancel and a failed search or connection reach the else branch, so the
            // message appears in either case.
            if ((tester != null) && (tci != null))
			{
                // A tester that is not unlocked is disconnected before returning.
                if (!UnlockTesterWithPin(tester, tci))
                {
                    tester.Disconnect();
                    return;
                }

                // The dialog title uses the same model, then platform, then generic fallback as
                // the display names in FastTesterUtil.
                string typeStr;
                if (tci.Model != 0)
                {
                    typeStr = EnumString.Text(tci.Model);
                }
                else if (tci.Platform != 0)
                {
                    typeStr = EnumString.Text(tci.Platform);
                }
                else
                {
                    typeStr = Txt.TESTER;
                }

				// The dialog gets the platform, the live tester connection and its info, and is
				// shown modally.
				DisplayDialog dlg = new DisplayDialog();
                dlg.Tester = tci.Platform;
                dlg.iTester = tester;
                dlg.TesterInfo = tci;
                dlg.Title = typeStr + " " + Txt.DISPLAY;
                // Zoom checkbox enabled?
                dlg.HasZoom = !(tci.Platform == ResultPlatform.OptiFiber);

                // Allow horizontal flip only for versiv (others as of June 2019 do not support flipping)
                dlg.InverseZoom = tci.Platform == ResultPlatform.Mantis;
                // Zoom is turned off only for OptiFiber, and the horizontal flip option is turned
                // on only for Mantis.
                dlg.ShowDialog();
                dlg.Dispose();
            }
            else
            {
                MyMessageBox.Show(Txt.NOT_CONNECTED_TO_VPN, LinkWareApp.Name);
            }
        }


        // ImportFromTester ---------------------------------------
        /// <summary>
        /// Import results from a tester
        /// </summary>
        private void ImportFromTester(ResultPlatform testerType)
        {
            // The whole import from a menu-selected platform runs inside one ErrMgr scope named
            // after the requested platform.
            using (ErrMgr.StartFunction("Importing from Tester of Type " + testerType.ToString()))
            {
                TesterConnectInfo tci = null;
                // The first loop repeats only when the user picks Retry after no tester was found.
                bool retry = true;
                while (retry)   // Allows re-selection of the path
                {
                    Cursor = Cursors.WaitCursor;
                    bool cancelled = false;
                    tci = TesterSelect.SelectAttachedTester2(testerType, TesterType.Both, ref cancelled);
                    Cursor = Cursors.Default;
                    // A null result stops without an error message when the user cancelled or the
                    // platform is LinkIQ or LinkIQDuo. Other platforms get a FatalRetry error.
                    if (tci == null)    // Not located or not selected
                    {
                        if (cancelled || (testerType == ResultPlatform.LinkIQ || testerType == ResultPlatform.LinkIQDuo))
                        {
                            return;
                        }
                        string testerTypeStr = EnumString.Text(testerType);
                        if (Err.Display(ErrorID.TesterNotFound, ErrSeverity.FatalRetry, testerTypeStr, "No testers of this type found or not selected by user") == ErrResponse.Retry)
                        {
                            // continue runs the search again with the wait cursor, because retry
                            // is still true.
                            continue;
                        }
                        return;
                    }

                    // The loop ends only once a tester has been selected.
                    retry = false;
                }

                // The second loop retries the connection for as long as the user picks Retry. Any
                // other answer returns without connecting.
                retry = true;
                ITester tester = null;
                while (retry)
                {
                    // Connect to tester
                    tester = LinkWareData.TesterManager.ConnectToTester(tci);
                    if (tester == null)
                    {
                        if (Err.Display(ErrorID.TesterConnectErr, ErrSeverity.FatalRetry, tci.DisplayName, "No selected tester or invalid tester type") == ErrResponse.Retry)
                        {
                            continue;
                        }
                        return;
                    }
                    retry = false;
                }

                // As in auto import, a failed PIN unlock disconnects the tester and stops.
                if (!UnlockTesterWithPin(tester, tci))
                {
                    tester.Disconnect();
                    return;
                }

                // Is the software in the tester up-to-date with what this LWPC has on record?
                ITesterUtility util = null;
                // The package is looked up from the connected tester's platform, software version
                // and context.
                SwUpdater.SwPackage sp = SwUpdater.GetSwPackageTester(tci.Platform, tci.SoftwareVersion, tci.Context);
                // For LinkIQ and LinkIQDuo, the update prompt runs only when a package exists, the
                // internet is reachable and NeedsUpdate is true. A null package skips the prompt.
                if (tci.Platform == ResultPlatform.LinkIQ || tci.Platform == ResultPlatform.LinkIQDuo)
                {
                    // Arroyo does not have software updates, but check internet connection for the time stamp
                    if (sp == null || sp.IsConnectedToInternet())
                    {
                        // Version up to date - check the timestamp
                        if (sp != null && sp.NeedsUpdate())
                        {
                            // The LinkIQ update flow matches the general one: an auto-update that
                            // succeeds ends the run, a declined auto-update skips the import, and
                            // everything else continues to import.
                            SwUpdaterDialog dlg = new SwUpdaterDialog(sp);
                            if (dlg.SwUpdate(false, false))
                            {
                                if (sp.AutoUpdateNew == "1") // user enabled auto software update in settings
                                {
                                    // Update needed, so update right away
                                    util = tester.GetTesterUtilities();
                                    if (dlg.UpdateTester(util, tci.Platform))
                                    {
                                        tester.Disconnect();
                                        return;
                                    }
                                }
                                else
                                {
                                    // Not enabled, but user still needs update for file exchange to work. Skip import.
                                    tester.Disconnect();
                                    return;
                                }
                            }
                            dlg.Dispose();
                        }
                    }
                }
                else if (sp != null && sp.NeedsUpdate())
                {
                    // For other platforms, the update prompt runs whenever a package exists and
                    // needs an update, with no internet check first.
                    SwUpdaterDialog dlg = new SwUpdaterDialog(sp);
                    if (dlg.SwUpdate(false, false))
                    {
                        if (sp.AutoUpdateNew == "1") // user enabled auto software update in settings
                        {
                            // Update needed, so update right away
                            util = tester.GetTesterUtilities();
                            if (dlg.UpdateTester(util, tci.Platform))
                            {
                                tester.Disconnect();
                                return;
                            }
                        }
                        else
                        {
                            // Not enabled, but user still needs update for file exchange to work. Skip import.
                            tester.Disconnect();
                            return;
                        }
                    }
                    dlg.Dispose();
                }

                // The calibration date warning runs after the software check, in the same order as
                // in auto import.
                CalDateWarn.Check(tester, tci);

                // Set source cable ID from fiberchecker 2
                string cableIDBase = "";

                // Set up Braindead project, operator and cable ID?
                if (tester.IsBraindead())
                {
                    // Here only MultiFiberPro hides the date field, and the title comes from the
                    // requested platform rather than the tester model.
                    ImportBraindeadDialog dlg = new ImportBraindeadDialog();
                    if (testerType == ResultPlatform.MultiFiberPro)
                    {
                        dlg.HideDate = true;
                    }
                    dlg.Title = EnumString.Text(testerType);

                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        tester.Disconnect();
                        return;
                    }
                    tester.SetBDProject(dlg.Project);
                    tester.SetBDOperator(dlg.Operator);
                    tester.SetBDCableID(dlg.CableID);
                    tester.SetBDDate(dlg.Date);
                    // The cable ID entered in the dialog becomes the base passed on to Import.
                    cableIDBase = dlg.CableID;
                    dlg.Dispose();
                }

                // Construct a zip file name
                string syslogName = EnumString.Text(testerType) + "_" + tci.SerialNumber;
                // Built as in auto import, except the name starts with the requested platform, not
                // tci.Platform.
                syslogName = syslogName.Replace(" ", "_");
                syslogName = ToolBox.GetValidFilename(syslogName);
                syslogName += ".zip";

                // Import test results
                IImporter importer = tester.GetImporter();

                // First, check if the Arroyo Touchscreen is not at Channel Select screen
                if (tci.Platform == ResultPlatform.LinkIQ || tci.Platform == ResultPlatform.LinkIQDuo)
                {
                    // This cast assumes that every Arroyo platform tester is an
                    // RalriTixunication. If it is not, the cast gives null and the call throws.
                    if (!(tester as TesterArroyo.RalriTixunication).IsHomeScreen(true))
                    {
                        // If a LinkIQ tester is not at its home screen, the message is shown and
                        // the import ends before Import runs.
                        MyMessageBox.Show(Txt.ARROYO_HOMESCREEN_MSG, LinkWareApp.Name);
                        return;
                    }
                }

                // Named arguments leave the project at its default empty string.
                Import(tester, importer, tci.DisplayName, syslogName, platform: testerType, cableIDBase: cableIDBase);
                // The tester is disconnected after the import dialog closes, whatever the outcome.
                tester.Disconnect();
            }
        }
        #endregion  // Import
        #region Files
        // OnImportFLW ---------------------------------------
        /// <summary>
        /// Import a flw file
        /// </summary>
        private void OnImportFLW(object sender, EventArgs e)
        {
            // Any exception while importing an FLW file is caught, and only its message is logged.
            try
            {
                using (ErrMgr.StartFunction("Opening flw file"))
                {
                    // Select existing file
                    OpenFileDialog dlg = new OpenFileDialog();
                    // The file dialog opens in the last folder used for FLW files and filters on
                    // *.flw.
                    dlg.InitialDirectory = MySettings.FlwPath;
                    dlg.Title = Txt.FCM_OPEN;
                    dlg.Filter = "FLW files (*.flw)|*.flw|All files (*.*)|*.*";

                    bool retry = true;
                    // The loop shows the file dialog again only when Import returns false, which
                    // happens when the import dialog started a new import itself.
                    while (retry)
                    {
                        // Cancelling the file dialog ends the whole FLW import.
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            dlg.Dispose();
                            return;			// Nothing selected
                        }

                        // Get directory
                        MySettings.FlwPath = Path.GetDirectoryName(dlg.FileName);

                        // Source filespace
                        string sourcePath = dlg.FileName;

                        // Was this book already opened?
                        DocForm frm = null;
                        // An FLW file that is already open in a DocForm is reused. The file paths
                        // are compared with ==, so the match is exact and case-sensitive.
                        bool open = false;
                        foreach (DocForm child in MdiChildren)
                        {
                            if (child.FilePath == sourcePath)	// opened
                            {
                                frm = child;
                                open = true;
                                break;
                            }
                        }

                        // Create data file?
                        bool empty = true;
                        if (!open)
                        {
                            // A file that is not already open is loaded into a new DocForm on a
                            // temporary data file. empty becomes true when OpenDoc fails.
                            string dataFilePath = GetTempFile();

                            // Create a new document instance
                            frm = new DocForm();
                            empty = !frm.OpenDoc(dataFilePath, sourcePath, importing: true);
                        }

                        // An already open document or a successfully opened file is imported from.
                        // A file that fails to open counts as invalid.
                        if (open || !empty) // Ready for import
                        {
                            // Do it
                            IImporter importer = frm.LwFile as IImporter;
                            // The document's LinkWareFile serves as the importer, and its path
                            // becomes the source name.
                            retry = !Import(null, importer, frm.LwFile.FilePath, "", default(ResultPlatform));
                            UsageTracker.Log("lwpc.importResults.flwFile", "");
                        }
                        else	// Invalid flw file
                        {
                            // An FLW file that fails to open is removed from the recent-files list
                            // and the loop ends.
                            DeleteMRUFile(sourcePath);
                            retry = false;
                        }

                        // Cleanup
                        if (!open)
                        {
                            // A temporary DocForm is closed and disposed on every pass. A document
                            // that was already open stays open.
                            frm.Close();
                            frm.Dispose();
                        }
                    }
                    dlg.Dispose();
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is logged.
                Log.ErrMsg(exception.Message);
            }
        }

        // OnImportUsb ---------------------------------------
        /// <summary>
        /// Event for Menu
        /// </summary>
        private void OnImportUsb(object sender, EventArgs e)
        {
            // The USB and MMC menus differ only in the usb flag and the ErrMgr label.
            using (ErrMgr.StartFunction("Importing From USB"))
            {
                ImportTstFiles(usb: true);
            }
        }

        // OnImportMmc ---------------------------------------
        /// <summary>
        /// Event for Menu
        /// </summary>
        private void OnImportMmc(object sender, EventArgs e)
        {
            using (ErrMgr.StartFunction("Importing From MMC"))
            {
                // Passing false makes ImportTstFiles use the MMC path setting.
                ImportTstFiles(usb: false);
            }
        }

        // ImportTstFiles ---------------------------------------
        /// <summary>
        /// Import files from the USB port or MMC drive
        /// </summary>
        /// <param name="usb">True if the source is the USB port, false if from MMC drive</param>
        private void ImportTstFiles(bool usb)
        {
            using (ErrMgr.StartFunction("Importing Tst Files"))
            {
                // The memory card reader is created for the chosen source, and the starting folder
                // comes from the matching setting.
                LinkWareData.MemoryCard card = new LinkWareData.MemoryCard(usb);
                string path = usb ? MySettings.UsbPath : MySettings.MmcPath;

                // Select directory path
                MyFolderSelect folderDlg = new MyFolderSelect();
                folderDlg.Info = Txt.SEL_MMC;
                folderDlg.InitPath = path;
                // firstTime lets an existing stored folder be used without showing the folder
                // dialog. pathWasInvalid makes a second failed folder end the loop.
                bool retry = true;
                bool firstTime = true;
                bool pathWasInvalid = false;
                while (retry)
                {
                    if (firstTime)
                    {
                        firstTime = false;
                        // If the stored folder exists, the first pass goes straight to SetPath. If
                        // not, the folder dialog opens, and cancelling it ends the import.
                        if (!Directory.Exists(path))// First time path was invalid
                        {
                            if (!folderDlg.BrowseOrEnterFolderPath())
                            {
                                break;              // Done by user
                            }
                            // The chosen folder is saved to the matching setting right away,
                            // before the card is checked.
                            path = folderDlg.Path;
                            if (usb)
                            {
                                MySettings.UsbPath = path;
                            }
                            else
                            {
                                MySettings.MmcPath = path;
                            }
                            folderDlg.InitPath = path;
                        }
                    }
                    else // Not the firstTime
                    {
                        // Every pass after the first shows the folder dialog, starting at the last
                        // chosen path.
                        if (!folderDlg.BrowseOrEnterFolderPath())
                        {
                            break;                  // Done by user
                        }
                        path = folderDlg.Path;
                        if (usb)
                        {
                            MySettings.UsbPath = path;
                        }
                        else
                        {
                            MySettings.MmcPath = path;
                        }
                        folderDlg.InitPath = path;
                    }
                    // When the card accepts the folder, the files are imported. The loop repeats
                    // only when Import returns false, meaning a new import was started from the
                    // import dialog.
                    if (card.SetPath(path))
                    {
                        retry = !Import(null, card, path, "", default(ResultPlatform));
                        UsageTracker.Log("lwpc.importResults.tstFile", "importMenu");
                    }
                    else
                    {
                        // A rejected folder clears the stored path, so the next run shows the
                        // folder dialog at once.
                        if (usb)
                        {
                            MySettings.UsbPath = "";
                        }
                        else
                        {
                            MySettings.MmcPath = "";
                        }

                        // The last error, if there is one, is shown with FatalRetry severity so
                        // the user can pick another folder.
                        Error error = Err.GetLastError();
                        if (error != null)
                        {
                            error.Severity = ErrSeverity.FatalRetry;
                            Err.Display(error, error.Detail);
                        }
                        // On the first failure pathWasInvalid becomes true and the loop asks for a
                        // new folder. Any later failure ends the loop, because the flag is never
                        // reset.
                        if (pathWasInvalid)
                        {
                            retry = false;
                        }
                        pathWasInvalid = true;
                    }
                }
            }
        }
        #endregion  // Files
        #region Support
        // Import ---------------------------------------
        /// <summary>
        /// Handles import processing for all import types
        /// </summary>
        /// <param name="importer">The import class</param>
        /// <param name="sourceName">The name of the source file or folder</param>
        /// <param name="syslogName">The name to use for syslog files inside linkware</param>
        /// <param name="platform">The platform the records are from</param>
        /// <param name="project">The project of the records</param>
        /// <param name="cableIDBase">The value of FC2_CableIDBase associated with the records</param>
        private bool Import(ITester tester, IImporter importer, string sourceName, string syslogName,
            ResultPlatform platform, string project = "", string cableIDBase = "")
        {
            // With no importer, no active DocForm, or a busy data file, nothing is imported and
            // the method still returns true, so callers that retry on false stop.
            DocForm form = ActiveMdiChild as DocForm;
            if ((importer != null) && (form != null) && (!form.IsDataFileBusy(true)))
            {
                // Set up connection
                LinkWareData.LinkWareFile dataFile = form.LwFile;

                // Get manager
                ImportManager importMgr = new ImportManager(importer, dataFile);
                // The cable ID base is set before the dialog runs, so the import uses it.
                importMgr.CableIDBase = cableIDBase;

                // Get info about the import and do the import
                ImportDialog dlg = new ImportDialog();
                // The dialog is given the manager, source name, platform and project, and runs the
                // import.
                dlg.ShowDialog(importMgr, sourceName, platform, project);
                // When the dialog started a new import, false is returned before any tree refresh
                // so the caller loops again.
                if (dlg.NewSource)
                {
                    dlg.Dispose();
                    return false;	// Was aborted because a new import was auto-initiated - ignore otherwise
                }

                // Update file?
                if (importMgr.RecordsImportedCount > 0)
                {
                    // The tree, selection and list are refreshed only when at least one record was
                    // imported.
                    form.LoadTree();

                    // Highlight results
                    Node606APath path = importMgr.GetTopImport606APath();
                    // The tree node at the top of the imported records is selected, then the list
                    // is refreshed and the document marked modified.
                    form.SelectTreeNode(path);
                    form.RefreshList();
                    form.Modified = true;

                    // Display large project warning
                    if ((form.Admin.DataFileCount() == 0) &&
                        (!form.Admin.SepDataFileWarn()) &&
                        (((SQLiteTbl)form.Rec).GetSpecificCount("Deleted", "NO") > LinkWareApp.sSeparateDataThreshold))
                    {
                        // The large project warning appears only when the project has no separate
                        // data files, the warning has not been suppressed, and the number of
                        // records whose Deleted column is "NO" is strictly above
                        // sSeparateDataThreshold. With a threshold of N, N+1 such records show it
                        // and N do not.
                        string check = Txt.DONT_DISP_MSG_AGAIN;
                        MessageBoxCheck dlgbox = new MessageBoxCheck(Txt.LARGE_PROJ_WARN, check);
                        dlgbox.ShowCheck = true;
                        dlgbox.OkOnly = true;
                        dlgbox.ShowDialog(this);
                        if (dlgbox.Checked)
                        {
                            // Ticking the check box stores the suppression in the project's admin
                            // data, so the warning does not appear again for that project.
                            form.Admin.SetSepDataFileWarn(true);
                        }
                    }
                }
                // The import connection is closed whether or not any records were imported.
                importMgr.CloseConnection();
                dlg.Dispose();
            }
            // true tells the looping callers that this import is finished.
            return true;
        }
        #endregion
        #endregion // Private Methods
    }
}
