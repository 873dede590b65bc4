/*
 * Sets the localized captions of the main window's menus, switches the UI language, and handles
 * the help, quick-start and product-registration menu commands. SetMenu reads every caption from
 * TextLib.Txt at call time, so it shows whichever language's strings are current then. SetLanguage
 * changes TxtLang.Language, refreshes dependent strings and the display, and re-localizes each
 * open MDI document. Registration connects to a tester through FastTesterUtil, lets
 * RegistrationSetup choose between real tester data with the web service and a debug test
 * scenario, then opens the manual registration page and disconnects the tester.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TesterArroyo;

namespace LinkWare
{
  public partial class MainForm
  {
    /// <summary>
    /// Assigns display text to the menu items, mostly from TextLib.Txt, plus a few fixed strings;
    /// the checked state of the language items is derived from TxtLang.Language rather than set by
    /// the click handlers.
    /// </summary>
    void SetMenu()
    {
      // The "&" prefix is added only in English, so "&" followed by the File caption makes its
      // first letter an Alt-key mnemonic there; other languages get no access key on this menu.
      menuFile.Text = ((TxtLang.Language == TxtLang.Lang.English) ? "&" : "") + TextLib.Txt.MFILE;
      menuNew.Text = TextLib.Txt.MNEW;
      menuOpen.Text = TextLib.Txt.MOPEN_DOTS;
      menuClose.Text = TextLib.Txt.MCLOSE;

      menuSave.Text = TextLib.Txt.MSAVE;
      menuSaveAs.Text = TextLib.Txt.MSAVE_AS;
      menuEmptyRecBin.Text = TextLib.Txt.EMPTY_TRASH;

      menuImport.Text = TextLib.Txt.MIMPORT_FROM;
      menuMMC.Text = TextLib.Txt.TST_TEST_FILES;
      menuFLW.Text = TextLib.Txt.LINKWARE_FLW_FILE;
      // This product name is a fixed literal rather than a localized string, and the same literal
      // is used again for menuLinkWareLive.
      menuCloud.Text = "LinkWare™ Live";
      menuExport.Text = TextLib.Txt.MEXPORT_TO;
      menuExportReports.Text = TextLib.Txt.MREPS_DOTS;
      menuExportSummary.Text = TextLib.Txt.MSUMS_DOTS;
      menuExportBellcore.Text = TextLib.Txt.BELLCORE_REPORTS + "...";
      menuStats.Text = "LinkWare Stats";
      menuXML.Text = TextLib.Txt.EXPORT_XML;
    
      menuPDF.Text = "PDF";
      menuPdfReports.Text = TextLib.Txt.MREPS_DOTS;
      menuPdfSummary.Text = TextLib.Txt.MSUMS_DOTS;
      menuPdfAdmin.Text = TextLib.Txt.ADMIN_REPORTS;

      menuPdfHorizontal.Text = TextLib.Txt.HORZ_LINK;
      menuPdfBackbone.Text = TextLib.Txt.BACKBONE_REC;
      menuPdfTelecomm.Text = TextLib.Txt.TS;
      menuPdfTgb.Text = TextLib.Txt.TGB_REC2;
      menuPdfTmgb.Text = TextLib.Txt.TMGB_REC2;
      menuPdfFirestop.Text = TextLib.Txt.FIRESTOP_REC;
      menuPdfBuilding.Text = TextLib.Txt.BUILDING_REC;
      menuPdfSite.Text = TextLib.Txt.SITE_REC;
      menuPdfNotes.Text = TextLib.Txt.MNOTES;

      menuPrint.Text = TextLib.Txt.MPRINT;
      menuPrintReports.Text = TextLib.Txt.MREPS_DOTS;
      menuPrintSummary.Text = TextLib.Txt.MSUMS_DOTS;
      menuPrintAdmin.Text = TextLib.Txt.ADMIN_REPORTS;
      menuPrintHorizontal.Text = TextLib.Txt.HORZ_LINK;
      menuPrintBackbone.Text = TextLib.Txt.BACKBONE_REC;
      menuPrintTelecomm.Text = TextLib.Txt.TS;
      menuPrintTgb.Text = TextLib.Txt.TGB_REC2;
      menuPrintTmgb.Text = TextLib.Txt.TMGB_REC2;
      menuPrintFirestop.Text = TextLib.Txt.FIRESTOP_REC;
      menuPrintBuilding.Text = TextLib.Txt.BUILDING_REC;
      menuPrintSite.Text = TextLib.Txt.SITE_REC;
      menuPrintNotes.Text = TextLib.Txt.MNOTES;

      menuPreview.Text = TextLib.Txt.MPRINT_PREVIEW;
      menuPrevReports.Text = TextLib.Txt.MREPS_DOTS;
      menuPrevSummary.Text = TextLib.Txt.MSUMS_DOTS;
      menuPrevAdmin.Text = TextLib.Txt.ADMIN_REPORTS;
      menuPrevHorizontal.Text = TextLib.Txt.HORZ_LINK;
      menuPrevBackbone.Text = TextLib.Txt.BACKBONE_REC;
      menuPrevTelecomm.Text = TextLib.Txt.TS;
      menuPrevTgb.Text = TextLib.Txt.TGB_REC2;
      menuPrevTmgb.Text = TextLib.Txt.TMGB_REC2;
      menuPrevFirestop.Text = TextLib.Txt.FIRESTOP_REC;
      menuPrevBuilding.Text = TextLib.Txt.BUILDING_REC;
      menuPrevSite.Text = TextLib.Txt.SITE_REC;
      menuPrevNotes.Text = TextLib.Txt.MNOTES;

      menuExit.Text = TextLib.Txt.MEXIT;

      menuEdit.Text = TextLib.Txt.MEDIT;
      menuCut.Text = TextLib.Txt.MCUT;
      menuCopy.Text = TextLib.Txt.MCOPY;
      menuPaste.Text = TextLib.Txt.MPASTE;
      menuDelete.Text = TextLib.Txt.MDEL;
      menuRestore.Text = TextLib.Txt.RESTORE;
      menuNotes.Text = TextLib.Txt.MNOTES;
      menuFind.Text = TextLib.Txt.MFIND_DOTS;
      menuFindNext.Text = TextLib.Txt.FIND_NEXT;
      menuReplace.Text = TextLib.Txt.MREPLACE_DOTS;
      menuSelectAll.Text = TextLib.Txt.SELECT_ALL;
      menuProperties.Text = TextLib.Txt.REP_PROP_DOTS;
      menuRename.Text = TextLib.Txt.CABLEID_RENAME;

      menuOptions.Text = TextLib.Txt.MOPTIONS;
      menuNetwork.Text = TextLib.Txt.NETWORK_TITLE + "...";
      menuFormatting.Text = TextLib.Txt.CONFIGURATION + "...";
      menuSerPort.Text = TextLib.Txt.MSER_PORT_DOTS;
      menuReports.Text = TextLib.Txt.REPORTS + "...";
      menuSepData.Text = TextLib.Txt.SEP_DATA_FILES;      

      // Each item compares against the current language, so exactly one of these is checked when
      // the language is one of the listed values and none is checked otherwise.
      menuEnglish.Checked = (TxtLang.Language  == TxtLang.Lang.English);
      menuFrench.Checked = (TxtLang.Language == TxtLang.Lang.French);
      menuGerman.Checked = (TxtLang.Language == TxtLang.Lang.German);
      menuItalian.Checked = (TxtLang.Language == TxtLang.Lang.Italian);
      menuSpanish.Checked = (TxtLang.Language == TxtLang.Lang.Spanish);
      menuPortuguese.Checked = (TxtLang.Language == TxtLang.Lang.Portuguese);
      menuJapanese.Checked = (TxtLang.Language == TxtLang.Lang.Japanese);
      menuKorean.Checked = (TxtLang.Language == TxtLang.Lang.Korean);
      menuChineseS.Checked = (TxtLang.Language == TxtLang.Lang.ChineseS);
      menuChineseT.Checked = (TxtLang.Language == TxtLang.Lang.ChineseT);
      menuCzech.Checked = (TxtLang.Language == TxtLang.Lang.Czech);
      menuPolish.Checked = (TxtLang.Language == TxtLang.Lang.Polish);
      menuRussian.Checked = (TxtLang.Language == TxtLang.Lang.Russian);
      menuSwedish.Checked = (TxtLang.Language == TxtLang.Lang.Swedish);
      menuHungarian.Checked = (TxtLang.Language == TxtLang.Lang.Hungarian);
      menuTurkish.Checked = (TxtLang.Language == TxtLang.Lang.Turkish);
      menuThai.Checked = (TxtLang.Language == TxtLang.Lang.Thai);

      menuRecords.Text = TextLib.Txt.RECORDS;
      menuFirst.Text = TextLib.Txt.MFIRST;
      menuPrevious.Text = TextLib.Txt.MPREVIOUS;
      menuNext.Text = TextLib.Txt.MNEXT;
      menuLast.Text = TextLib.Txt.MLAST;
      menuIncludeLower.Text = TextLib.Txt.INCLUDE_LOW_LVL;
      menuSort.Text = TextLib.Txt.TB_SORT;

      menuUtilities.Text = TextLib.Txt.MUTILITIES;
      // The screen-dump caption is a template: any "DTX" in the localized string is replaced by
      // the model's display name from EnumString. For example, a template "DTX Screen" with a
      // model name "M" gives "M Screen"; a translation without "DTX" is left unchanged.
      string devModel = TextLib.Txt.SCREENDUMP_ULU;
      menuDtxProDisplay.Text = devModel.Replace("DTX", EnumString.Text(TesterModel.DtxPro));
      menuDtxProUpdate.Text = TextLib.Txt.SW_UPDATE;

      // devModel is reused for the setups template, so each Replace starts again from the
      // unmodified localized string.
      devModel = TextLib.Txt.SETUPS_ULU;
      menuDtxProSetups.Text = devModel.Replace("DTX", EnumString.Text(TesterModel.DtxPro));
      menuDtxProIdList.Text = TextLib.Txt.IDLIST_MENU;
      menuDtxProProjSetup.Text = TextLib.Txt.PROJ_SETUPS;
      menuDtxProReadProjSetup.Text = TextLib.Txt.UPLOAD_PROJ_SETUP;
      menuDtxProWriteProjSetup.Text = TextLib.Txt.DOWNLOAD_PROJ_SETUP;
      menuDtxProExportProjUsb.Text = TextLib.Txt.EXPORT_TO_USB;
      menuDtxProImportProjUsb.Text = TextLib.Txt.IMPORT_FROM_USB;
      menuDtxProSyslog.Text = TextLib.Txt.SYS_LOG;
      menuDtxProSwVer.Text = TextLib.Txt.MVERSION;

      // The DTX submenu uses the templates as they are, with no model substitution.
      menuDtxDisplay.Text = TextLib.Txt.SCREENDUMP_ULU;
      menuDtxUpdate.Text = TextLib.Txt.SW_UPDATE;
      menuDtxSetups.Text = TextLib.Txt.SETUPS_ULU;
      menuDtxIdList.Text = TextLib.Txt.IDLIST_MENU;
      menuDtxSyslog.Text = TextLib.Txt.SYS_LOG;
      menuDtxSwVer.Text = TextLib.Txt.MVERSION;
      menuDtxPlCal.Text = TextLib.Txt.MPLCAL;
      menuDtxLimits.Text = TextLib.Txt.MOD_LIMITS + "...";
      menuDtxPingList.Text = TextLib.Txt.PING_LIST + "...";

      menuDspDisplay.Text = TextLib.Txt.MSCREENDUMP;
      menuDspUpdate.Text = TextLib.Txt.SW_UPDATE;
      menuDspSetups.Text = TextLib.Txt.MDSP_SETUP;
      menuDspIdList.Text = TextLib.Txt.IDLIST_MENU;
      menuDspSwVer.Text = TextLib.Txt.MVERSION;
      menuDspPlCal.Text = TextLib.Txt.MPLCAL;

      // This is the only caption set for the Omni submenu here.
      menuOmniDel.Text = TextLib.Txt.CLEAR_ALL_TESTS;

      menuMantisDisplay.Text = TextLib.Txt.SCREENDUMP_TFS;
      menuMantisUpdate.Text = TextLib.Txt.SW_UPDATE;
      menuMantisSetup.Text = TextLib.Txt.SETUPS_TFS;
      menuMantisIdList.Text = TextLib.Txt.IDLIST_MENU;
      menuMantisProjSetup.Text = TextLib.Txt.PROJ_SETUPS; 
      menuMantisReadProjSetup.Text = TextLib.Txt.UPLOAD_PROJ_SETUP;
      menuMantisWriteProjSetup.Text = TextLib.Txt.DOWNLOAD_PROJ_SETUP;
      menuMantisExportProjUsb.Text = TextLib.Txt.EXPORT_TO_USB;
      menuMantisImportProjUsb.Text = TextLib.Txt.IMPORT_FROM_USB;      
      menuMantisSyslog.Text = TextLib.Txt.SYS_LOG;
      menuMantisSwVer.Text = TextLib.Txt.MVERSION;

      menuOfDisplay.Text = TextLib.Txt.SCREENDUMP_OF;
      menuOfUpdate.Text = TextLib.Txt.SW_UPDATE;
      menuOfUpdateMMC.Text = TextLib.Txt.CREATE_MMC;
      menuOfSetupMMC.Text = TextLib.Txt.CREATE_SET_MMC;
      menuOfIdList.Text = TextLib.Txt.IDLIST_MENU;
      menuOfSyslog.Text = TextLib.Txt.SYS_LOG;
      menuOfCustLogo.Text = TextLib.Txt.CUST_LOGO;
      menuOfRestoreLogo.Text = TextLib.Txt.RESTORE_LOGO;
      menuOfSetupsRd.Text = TextLib.Txt.READ_SETUPS;
      menuOfSetupsWr.Text = TextLib.Txt.WRITE_SETUPS;

      // Same template substitution as the DtxPro items, this time with the CertiFiberPro display
      // name.
      devModel = TextLib.Txt.SCREENDUMP_ULU;
      menuCFProDisplay.Text = devModel.Replace("DTX", EnumString.Text(TesterModel.CertiFiberPro));
      menuCFProUpdate.Text = TextLib.Txt.SW_UPDATE;

      devModel = TextLib.Txt.SETUPS_ULU;
      menuCFProSetups.Text = devModel.Replace("DTX", EnumString.Text(TesterModel.CertiFiberPro));
      menuCFProIdList.Text = TextLib.Txt.IDLIST_MENU;
      menuCFProProjSetup.Text = TextLib.Txt.PROJ_SETUPS;
      menuCFProReadProjSetup.Text = TextLib.Txt.UPLOAD_PROJ_SETUP;
      menuCFProWriteProjSetup.Text = TextLib.Txt.DOWNLOAD_PROJ_SETUP;
      menuCFProExportProjUsb.Text = TextLib.Txt.EXPORT_TO_USB;
      menuCFProImportProjUsb.Text = TextLib.Txt.IMPORT_FROM_USB;      
      menuCFProSyslog.Text = TextLib.Txt.SYS_LOG;
      menuCFProSwVer.Text = TextLib.Txt.MVERSION;

      // Same substitution again, with the CertiFiberMax display name.
      devModel = TextLib.Txt.SCREENDUMP_ULU;
      menuCertiFiberMaxDisplay.Text = devModel.Replace("DTX", EnumString.Text(TesterModel.CertiFiberMax));
      menuCertiFiberMaxUpdate.Text = TextLib.Txt.SW_UPDATE;

      devModel = TextLib.Txt.SETUPS_ULU;
      menuCertiFiberMaxSetups.Text = devModel.Replace("DTX", EnumString.Text(TesterModel.CertiFiberMax));
      menuCertiFiberMaxIdList.Text = TextLib.Txt.IDLIST_MENU;
      menuCertiFiberMaxProjSetup.Text = TextLib.Txt.PROJ_SETUPS;
      menuCertiFiberMaxReadProjSetup.Text = TextLib.Txt.UPLOAD_PROJ_SETUP;
      menuCertiFiberMaxWriteProjSetup.Text = TextLib.Txt.DOWNLOAD_PROJ_SETUP;
      menuCertiFiberMaxExportProjUsb.Text = TextLib.Txt.EXPORT_TO_USB;
      menuCertiFiberMaxImportProjUsb.Text = TextLib.Txt.IMPORT_FROM_USB;         
      menuCertiFiberMaxSyslog.Text = TextLib.Txt.SYS_LOG;
      menuCertiFiberMaxSwVer.Text = TextLib.Txt.MVERSION;

      menuSimpliFiberProDel.Text = TextLib.Txt.CLEAR_ALL_TESTS;

      menuMFProUpdate.Text = TextLib.Txt.SW_UPDATE;
      menuMFProDel.Text = TextLib.Txt.CLEAR_ALL_TESTS;

      menuTeslaUpdate.Text = TextLib.Txt.SW_UPDATE;
      menuTeslaVer.Text = TextLib.Txt.MVERSION;

      menuLinkIQUpdate.Text = TextLib.Txt.SW_UPDATE;
      menuLinkIQVer.Text = TextLib.Txt.MVERSION;
      menuLinkIQSyslog.Text = TextLib.Txt.SYS_LOG;

      menuRecertify.Text = TextLib.Txt.MRECERT;
      menuDelDuplicate.Text = TextLib.Txt.MDUP_CLEAN;
      // Copies the caption already assigned to menuStats, so this line must stay after that
      // assignment or it would pick up the previous text.
      menuUtilStats.Text = menuStats.Text;
      menuMerge.Text = TextLib.Txt.FIBER_RECORD_MERGE;
      menuOTDRviewer.Text = TextLib.Txt.OTDR_TRACE_VIEWER;
      menuBiDir.Text = TextLib.Txt.AVERAGE_BIDIR_OTDR;

      menuHelp.Text = TextLib.Txt.MHELP;
      menuHelpContents.Text = TextLib.Txt.MCONTENTS;
      menuHelpSearch.Text = TextLib.Txt.MSEARCH_DOTS;
      menuHelpSupport.Text = TextLib.Txt.MPRODUCT_SUPPORT;
      menuGettingStarted.Text = TextLib.Txt.MGET_STARTED;
      menuProductReg.Text = TextLib.Txt.MREGISTRATION;
      menuProductRegFaq.Text = TextLib.Txt.MREGISTRATION + " FAQ";
      menuCheckUpdates.Text = TextLib.Txt.CHECK_UPDATES;
      menuLicense.Text = TextLib.Txt.LICENSING;
      menuHelpAbout.Text = TextLib.Txt.MABOUT_FCM;
     
      menuLinkWareLive.Text = "LinkWare™ Live";
      // Runs last, after the static captions are in place, so the sign-in related menu state is
      // set up on top of them.
      InitSignInMenu();
    }

    /// <summary>
    /// Switches the UI language at run time and pushes the change to enum strings, the main display
    /// and every MDI child document.
    /// </summary>
    void SetLanguage(TxtLang.Lang lang)
    {
      // Captured before the language changes so that the old-language "untitled" word can be found
      // and replaced in new documents' captions; reading it after the switch would yield the new
      // word and the Replace would find nothing.
      string untitled = TextLib.Txt.UNTITLED;
      TxtLang.Language = lang;
      // Must follow the language assignment so that enum texts are rebuilt in the new language.
      EnumString.Update();
      SetDisplay();
      // The record detail view is closed rather than re-localized in place.
      CloseRecordDetail();
      foreach (DocForm pc in MdiChildren)
      {
        pc.ChangeLanguage();
        // Only unsaved documents are renamed; their FileName is kept equal to the caption, while
        // saved documents keep their real file names.
        if (pc.IsNew)
        {
          pc.Text = pc.Text.Replace(untitled, TextLib.Txt.UNTITLED);
          pc.FileName = pc.Text;
        }
      }
      Invalidate();
      // Records the language change as a usage event with an empty detail string.
      UsageTracker.Log("lwpc.options.language", "");
    }

    private void bHelpContents_Click(object sender, EventArgs e)
    {
      LwHelp.ShowIndex();
    }

    private void menuHelpSearch_Click(object sender, EventArgs e)
    {
      LwHelp.ShowSearch();
    }

    private void menuHelpSupport_Click(object sender, EventArgs e)
    {
      LwHelp.ShowTopic(LwHelpTopic.ValteVikContact);
    }

    private void menuGettingStarted_Click(object sender, EventArgs e)
    {
      try
      {
        // Opens the quick-start PDF from the executable's folder with its shell association; a
        // missing file or a missing viewer throws, and that exception is swallowed so the menu
        // simply does nothing.
        Process.Start(Path.GetDirectoryName(Application.ExecutablePath) + "\\LW_qstart.pdf");
      }
      catch
      { // not supported
      }
    }
    /// <summary>
    /// Looks only for a Mantis-platform tester; if no tester or no utility interface is obtained,
    /// the method returns without showing anything. Otherwise a popup is shown for the duration of
    /// the "uivncmode" command.
    /// </summary>
    public void PutVersivInVncMode()
    {
      ResultPlatform[] platform = new ResultPlatform[]{   ResultPlatform.Mantis };
      TesterInterfaceBase.Communication.TesterConnectInfo tci = null;
      bool runningOnMainThread = false;
      // tci and runningOnMainThread are passed by reference for FastTesterUtil to fill in; their
      // values are not read afterwards here.
      ITester fastTester = FastTesterUtil(platform, ref tci, ref runningOnMainThread, TesterType.Both);
      ITesterUtility fastTesterUtil = (fastTester != null) ? fastTester.GetTesterUtilities() : null;
      if (fastTesterUtil != null)
      {
        LinkWareApp.MF.PopupMessage("Putting Versiv in VNC mode", true);
        fastTesterUtil.SendCommand("uivncmode");
        LinkWareApp.MF.PopupClose();
      }
    }
    /// <summary>
    /// Connects to a Versiv or DTX tester if one is available, prepares registration data, opens
    /// the manual registration page and finally disconnects the tester.
    /// </summary>
    private void menuProductReg_Click(object sender, EventArgs e)
    {
      // open registration page
      ResultPlatform[] platform = new ResultPlatform[] {  // allow Versiv and DTX platform model types
                        ResultPlatform.Mantis,
                        ResultPlatform.Mantis2, 
                        ResultPlatform.Dtx,
              };
      TesterInterfaceBase.Communication.TesterConnectInfo tci = null;
      // The wait cursor covers only the tester search and connection, which can take noticeable
      // time.
      Cursor = Cursors.WaitCursor;
      bool runningOnMainThread = false;
      ITester tester = FastTesterUtil(platform, ref tci, ref runningOnMainThread, TesterType.Both);
      Cursor = Cursors.Default;
      // For a RalriTixunication tester the registration setup is skipped entirely: the manual page
      // is opened and the tester disconnected at once. The "as" cast is non-null only in that
      // case, so tester is known to be non-null inside this branch.
      RalriTixunication arr = tester as RalriTixunication;
      if (arr != null)  // nothing to do with an Arroyo; have to pick one manually
      {
        Process.Start(UrlMgr.ManualRegistration);
        tester.Disconnect();
        return;
      }

      ITesterRegInfo regInfo = null;
      IRegService regService = null;
      // Runs before the page is opened; in debug test mode this shows the scenario picker dialog.
      RegistrationSetup(ref regInfo, ref regService, tester);

      try
      { // open the registration web page
        // In registration test mode no browser page is opened, so scenarios can be exercised
        // without it.
        if (!TestRegistrationMgr.InTestMode)
        {
          Process.Start(UrlMgr.ManualRegistration);
        }
      }
      catch (Exception ex)
      {
        // A failure to launch the page is logged rather than shown, and the finally block still
        // disconnects.
        Log.ErrMsg(ex.Message);
      }
      finally
      {
        // tester is null when FastTesterUtil found no tester, so Disconnect is called only for a
        // real connection.
        if (tester != null)
          tester.Disconnect();
      }
    }

    private void menuProductRegFaq_Click(object sender, EventArgs e)
    {
      try
      {
        // An empty or null FAQ address is skipped, and any launch failure is silently ignored.
        if (!string.IsNullOrEmpty(UrlMgr.RegistrationFAQ))
          Process.Start(UrlMgr.RegistrationFAQ);
      }
      catch { }
    }

    /// <summary>
    /// Fills the two out parameters with either real registration info plus the web service, or a
    /// single test scenario object serving as both.
    /// </summary>
    private void RegistrationSetup(ref ITesterRegInfo testerRegInfo,
                                                       ref IRegService registerService,
                                                       ITester tester)
    {
      // The real path is taken unless both Debug and InTestMode are true: a release build always
      // takes it, a debug build outside test mode takes it with an optional virtual tester, and
      // only debug plus test mode reaches the scenario picker.
      if (!LinkWareApp.Debug || !TestRegistrationMgr.InTestMode)
      {
        if (LinkWareApp.Debug)
        {
          // In debug builds a registration test data file under the LinkWare files folder, when
          // present, replaces the connected tester's data.
          string path = LinkWareApp.GetLinkWareFilesPath() + "\\Reg\\registration-test-data.txt";
          if (File.Exists(path))
          {
            byte[] bytes = File.ReadAllBytes(path); // get raw byte array
            // ASCII decoding turns any non-ASCII byte into '?', so the file is expected to be
            // plain ASCII text.
            string text = Encoding.ASCII.GetString(bytes, 0, bytes.Length);  // convert to string
            testerRegInfo = TestRegistrationMgr.CreateVirtualTester(text);
          }
        }
        // The tester is asked for its registration interface only when no virtual tester was
        // created, so the debug file takes precedence over a connected tester.
        if (tester != null && testerRegInfo == null)
        {
          testerRegInfo = tester.GetRegistrationInfoInterface();
        }
        // A new web service instance is created on every call, even when no registration info
        // could be obtained.
        registerService = new ValteVikRegistrationWebService();
        return;
      }

      // Let the user pick a test scenario.
      TestRegistrationMgr.AdvanceToNextScenario();
      string[] names = TestRegistrationMgr.ScenarioTextList;
      int choice = TestRegistrationMgr.CurrentScenarioIndex;
      // The dialog opens with the current index selected and returns -1 when cancelled.
      choice = ListSelectDialog.Show("Select Test Scenario",
                        names,
                        "Registration Test Mode Scenarios", false,
                        choice);
      // Both outputs are cleared first so that a cancelled dialog leaves the caller with no
      // registration info and no service.
      testerRegInfo = null;
      registerService = null;
      if (choice != -1)
      {
        TestRegistrationMgr.SetCurrentScenario(choice);
        TestRegistration test = TestRegistrationMgr.GetCurrentScenario();
        // The chosen scenario implements both interfaces, so the same object is returned as the
        // registration info and as the service.
        testerRegInfo = test;
        registerService = test;
      }
    }
  }
}
