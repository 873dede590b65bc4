/*
 * Event handlers and helpers on the main form that import test results into the active document
 * and run tester utility commands. Dropped files and the tstFiles timer both fill the shared
 * m_tstFiles list, which ImportTstList reads and the caller then clears and nulls. A dropped
 * .flwdata file goes through ImportFlwData and an ImportDialog instead. The tester menu handlers
 * each build a dialog set to a ResultPlatform, show it modally, dispose it and log usage.
 * SysLogZip, OFCreateMMC and the logo and setup handlers talk to a connected tester or write files
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using DevComponents.DotNetBar;
using LinkWareData;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TesterArroyo;
using TextLib;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;

namespace LinkWare
{
   public partial class MainForm : Office2007Form
   {
       /// <summary>
       /// Imports every path in m_tstFiles into the active document's LinkWareFile without showing
       /// an import dialog. It reads the shared list but never clears it; both callers clear and
       /// null it afterwards. Nothing happens if the list is empty, there is no active DocForm, or
       /// that document's data file is busy.
       /// </summary>
       private void ImportTstList()
      {
        // An empty list returns before any MemoryCard is created, so no error is shown.
        if (m_tstFiles != null && m_tstFiles.Count > 0)
        {
        MemoryCard memCard = new MemoryCard(false);
        // The MemoryCard source folder comes only from the first path, e.g. "D:\res\a.tst" gives
        // "D:\res", even when later files come from other folders.
        string dir = Path.GetDirectoryName(m_tstFiles[0]);
        // A folder that SetPath rejects stops the import and shows the last recorded error.
        if (!memCard.SetPath(dir))
        {
        Err.DisplayLastError();
        return;
        }
        DocForm docForm = ActiveMdiChild as DocForm;
        // The true argument is passed to the busy check; when it reports busy the files are
        // quietly skipped.
        if (docForm != null && !docForm.IsDataFileBusy(true))
        {
        LinkWareFile lwFile = docForm.LwFile;
        ImportManager importMgr = new ImportManager(memCard, lwFile);
        // ImportNoUI is the manager's UI callback, so ImportAll runs without an import dialog; the
        // manager must get it through SetUiInterface before ImportAll is called.
        ImportNoUI importUi = new ImportNoUI(importMgr, false);
        importMgr.SetUiInterface(importUi);
        // Each path is wrapped in a FileInfo and handed to the memory card, which then serves as
        // the import source instead of a scanned folder.
        FileInfo[] fileInfoArr = new FileInfo[m_tstFiles.Count];
        for (int n = 0; n < m_tstFiles.Count; n++)
        fileInfoArr[n] = new FileInfo(m_tstFiles[n]);
        memCard.FileInfoArray = fileInfoArr;
        using (ErrMgr.StartFunction("Importing Test Result File (.tst)", null))
        {
        importMgr.ImportAll(null);
        // The tree, selection, list and Modified flag are refreshed only when at least one record
        // was added; a run that imports nothing leaves the document untouched.
        if (importMgr.RecordsImportedCount > 0)
        {
        docForm.LoadTree();
        // The tree is reloaded first so that the node for the top imported path exists when
        // SelectTreeNode looks it up.
        Node606APath path = importMgr.GetTopImport606APath();
        docForm.SelectTreeNode(path);
        docForm.RefreshList();
        docForm.Modified = true;
        }
        // Closes the progress display that ImportNoUI kept during the import, whether or not any
        // records came in.
        importUi.ProgressEnd();
        }
        }
        }
      }

      //****************************************************************
      // Name:    timerTstFiles_Tick
      // Purpose: "Double click" timer callback. When multiple files are
      //           "clicked" on, wait until last one before importing
      //****************************************************************
      private void timerTstFiles_Tick(object sender, EventArgs e)
      {
      // Runs once after a short delay so that several .tst files opened together are collected
      // into m_tstFiles and imported as a single batch.
      using (ErrMgr.StartFunction("Importing Tst Files", null))
      {
      // Stopping first keeps the timer from firing again while the import below is still running.
      timerTstFiles.Stop();
      // m_importSelUp marks an import in progress; a tick that arrives during one does nothing,
      // and the flag is cleared again below.
      if (!m_importSelUp)
      {
      m_importSelUp = true;
      Cursor = Cursors.Default;
      if (!(ActiveMdiChild is DocForm))
      {
      // With no document open, a new one is created through the New button handler so that
      // ImportTstList finds a DocForm; the 500 ms sleep comes before that lookup.
      bNew_Click(sender, null);
      Thread.Sleep(500);
      }
      ImportTstList();
      if (m_tstFiles != null)
      {
      // The list is cleared and nulled so the next batch of opened files starts from an empty
      // state.
      m_tstFiles.Clear();
      m_tstFiles = null;
      }
      m_importSelUp = false;
      // Log usage
      UsageTracker.Log("lwpc.importResults.tstFile", "doubleClick");
      }
      }
      }

      //****************************************************************
      // Name:    ImportFlwData
      // Purpose: .flwdata file import
      //****************************************************************
      private void ImportFlwData(string flwData)
      {
      // A null or empty path does nothing: no dialog and no usage log.
      if (!string.IsNullOrEmpty(flwData))
      {
      FlwdataImporter importer = new FlwdataImporter();
      importer.Path = flwData;

      // CheckFile validates the file before any document is touched; on failure the last error is
      // shown and the import is dropped.
      if (!importer.CheckFile())
      {
      Err.DisplayLastError();
      return;
      }

      DocForm docForm = ActiveMdiChild as DocForm;

      // As with .tst imports, a busy data file or a missing DocForm skips the import without a
      // message.
      if (docForm != null && !docForm.IsDataFileBusy(true))
      {
      LinkWareFile lwFile = docForm.LwFile;
      ImportManager importMgr = new ImportManager(importer, lwFile);
      ImportDialog importDlg = new ImportDialog();

      importDlg.ImportMgr = importMgr;
      importDlg.SourceName = Path.GetFullPath(flwData);
      // The dialog runs the import through importMgr; RecordsImportedCount is read only after the
      // dialog closes.
      importDlg.ShowDialogFlwdataImport();

      // The document is refreshed only when records were added, in the same order as in
      // ImportTstList.
      if (importMgr.RecordsImportedCount > 0)
      {
      docForm.LoadTree();
      Node606APath path = importMgr.GetTopImport606APath();
      docForm.SelectTreeNode(path);
      docForm.RefreshList();
      docForm.Modified = true;
      }
      // Usage is logged when a document was available, even if the dialog imported nothing.
      importDlg.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.importResults.flwDataFile", "");
      }
      }
      }

      //****************************************************************
      // Name:    OnImportLinkIq
      // Purpose: "Import From Tester" > "LinkIq Install Profile"
      //****************************************************************
      private void OnImportLinkIq(object sender, EventArgs e)
      {
      // Hands the LinkIQ platform to the shared tester import path.
      ImportFromTester(ResultPlatform.LinkIQ);
      }

      //****************************************************************
      // Name:    MainForm_DragDrop
      // Purpose: On drag and drop file open event. The file can be
      //           either a database file or a tst or flwdata file.
      //****************************************************************
      public void MainForm_DragDrop(object sender, DragEventArgs e)
      {
      using (ErrMgr.StartFunction("Dragging and Dropping", null))
      {
      // The FileDrop data is the array of dropped paths; MainForm_DragOver only lets the drop
      // through when FileDrop data is present.
      string[] sa = (string[])e.Data.GetData(DataFormats.FileDrop);
      string flwDataPath = "";

      // A fresh list replaces any earlier m_tstFiles, because ImportTstList reads this field.
      m_tstFiles = new List<string>();
      // Check each file path string
      foreach (string s in sa)
      {
      // Extensions are matched anywhere in the lowercased path. When several .flwdata files are
      // dropped, only the last one is kept.
      string sl = s.ToLower();
      // Look for .tst file
      if (sl.Contains(".tst"))
      m_tstFiles.Add(s);
      else if (sl.Contains(".flwdata"))
      flwDataPath = s;
      }
      // Order of precedence: a .flwdata file wins and any .tst files in the same drop are ignored;
      // otherwise the .tst files are imported; otherwise, if CheckDbCount allows, every dropped
      // path is opened as a database.
      if (!string.IsNullOrEmpty(flwDataPath))
      ImportFlwData(flwDataPath);
      else if (m_tstFiles.Count > 0)
      {
      // Unlike the timer path, a drop never creates a new document, so with no DocForm open the
      // .tst files are dropped without a message.
      ImportTstList();
      // Log usage
      UsageTracker.Log("lwpc.importResults.tstFile", "dragDrop");
      }
      else if (CheckDbCount())
      foreach (string s in sa)
      OpenFlw(s);

      // The list is cleared and nulled on every branch, so no dropped paths carry over into a
      // later import.
      m_tstFiles.Clear();
      m_tstFiles = null;
      }
      }

      //****************************************************************
      // Name:    MainForm_DragOver
      // Purpose: On drag and drop over event (highlights the form).
      //****************************************************************
      void MainForm_DragOver(object sender, DragEventArgs e)
      {
      // Allow drag if it has files on it
      if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
      e.Effect = DragDropEffects.All;
      else
      e.Effect = DragDropEffects.None;      // Else don't allow drag
      }

      //****************************************************************
      // Name:    properties_Click()
      // Purpose: "Properties" menu command.
      //****************************************************************
      private void menuProperties_Click(object sender, EventArgs e)
      {
      // Menu commands that act on a document pass the call to the active DocForm and do nothing
      // when another child or none is active.
      DocForm docForm = ActiveMdiChild as DocForm;
      if (docForm != null)
      docForm.bProperties_Click(sender, e);
      }

      //****************************************************************
      // Name:    menuSelectAll_Click
      // Purpose: "Select All" menu command.
      //****************************************************************
      private void menuSelectAll_Click(object sender, EventArgs e)
      {
      DocForm docForm = ActiveMdiChild as DocForm;
      if (docForm != null)
      docForm.SelectAll();
      }

      //****************************************************************
      // Name:    menuSepData_Click
      // Purpose: "Settings > Separate Data Files" menu command.
      //****************************************************************
      private void menuSepData_Click(object sender, EventArgs e)
      {
      using (new LwBusy())
      {
      DocForm docForm = ActiveMdiChild as DocForm;
      if (docForm != null)
      {
      // Toggles the document's current setting and mirrors the new value on the menu check mark;
      // LwBusy spans the switch.
      bool sep = !docForm.IsSepDataFileOn();
      docForm.SetSepDataFiles(sep);
      menuSepData.Checked = sep;
      }
      }
      }

      //****************************************************************
      // Name:    menuMantisDisplay_Click()
      // Purpose: "Display" menu item.
      //****************************************************************
      private void menuMantisDisplay_Click(object sender, EventArgs e)
      {
      // The Mantis display, update, setup and ID list commands all run only when
      // UtilityMenuPinCheck returns true.
      if (UtilityMenuPinCheck())
      {
      // Get and show Versiv screen
      DisplayDialog dialog = new DisplayDialog();
      dialog.Tester = ResultPlatform.Mantis;
      // Removes any "..." from the menu text so the dialog title has no trailing ellipsis.
      dialog.Title = Txt.SCREENDUMP_TFS.Replace("...", "");
      dialog.HasZoom = true;
      // InverseZoom is set for the Mantis and Mantis-model displays; the Dtx display sets only
      // HasZoom, and the OptiFiber display turns zoom off.
      dialog.InverseZoom = true;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.display",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuMantisUpdate_Click()
      // Purpose: "Update Software" menu item.
      //****************************************************************
      private void menuMantisUpdate_Click(object sender, EventArgs e)
      {
      if(UtilityMenuPinCheck())
      {
      // When a registration manager exists, the update waits until it finishes before the software
      // update is forced.
      if(m_registrationMgr != null)
      m_registrationMgr.WaitTilDone(true);
      // Check for software PKG file and update
      MantisSwUpdate mttrUpdate = new MantisSwUpdate();
      // Unlike the OptiFiber update, this update object is not shown or disposed here.
      mttrUpdate.ForceUpdate();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.softwareUpdate",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuMantisSetup_Click()
      // Purpose: "Testers Setup" menu item.
      //****************************************************************
      private void menuMantisSetup_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      SetupsDialog dialog = new SetupsDialog();

      dialog.Tester = ResultPlatform.Mantis;
      dialog.Title = Txt.SETUPS_TFS.Replace("...", "");
      // The filter lists .vset files but matches both .vset and .tset; the same filter is used for
      // every Mantis-platform model.
      dialog.FileFilter = "Versiv Setup files (*.vset)|*.vset;*.tset";
      dialog.ToText = Txt.TO_TFS;
      dialog.fromText = Txt.FROM_TFS;
      dialog.ShowDialog();
      dialog.Dispose();
      }
      }

      //****************************************************************
      // Name:    menuMantisIdList_Click()
      // Purpose: "Create ID List" menu item.
      //****************************************************************
      private void menuMantisIdList_Click(object sender, EventArgs e)
      {
      // Same flow as the other ID list commands; usage is logged after the dialog closes, whatever
      // the user did in it.
      if (UtilityMenuPinCheck()) {
      CableIdListDialog dialog = new CableIdListDialog();

      dialog.Tester = ResultPlatform.Mantis;
      dialog.Title = Txt.IDLIST_TFS;
      dialog.ToTesterString = Txt.TO_TFS;
      dialog.ShowDialog();
      dialog.Dispose();
      UsageTracker.Log("lwpc.testerUtility.createIdList",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuMantisSyslog_Click()
      // Purpose: "Get System Log" menu item.
      //****************************************************************
      private void menuMantisSyslog_Click(object sender, EventArgs e)
      {
      // Not gated by UtilityMenuPinCheck; SysLogZip asks for the tester PIN itself before saving.
      SysLogZip(ResultPlatform.Mantis, "Versiv");
      }

      //****************************************************************
      // Name:    menuMantisSwVer_Click()
      // Purpose: "Get Software Versions" menu item.
      //****************************************************************
      private void menuMantisSwVer_Click(object sender, EventArgs e)
      {
      // Runs without a PIN check and logs no usage.
      SwVersionDialog dialog = new SwVersionDialog();

      dialog.Tester = ResultPlatform.Mantis; // Set tester platform
      dialog.ShowDialog(); // Do the dialog
      dialog.Dispose();
      }

      //****************************************************************
      // Name:    menuDtxProDisplay_Click()
      // Purpose: "Display" menu item.
      //****************************************************************
      private void menuDtxProDisplay_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      // Get and show DTX Pro screen
      DisplayDialog dialog = new DisplayDialog();
      // The model variants reuse the Mantis platform and change only the wording of the dialog.
      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.SCREENDUMP_ULU;
      s = s.Replace("...", "");
      // The shared text is adapted by replacing "DTX" with the model's display name from
      // EnumString, after any "..." has been removed.
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.DtxPro));
      dialog.HasZoom = true;
      dialog.InverseZoom = true;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.display",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuDtxProSetups_Click()
      // Purpose: "Testers Setup" menu item.
      //****************************************************************
      private void menuDtxProSetups_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      SetupsDialog dialog = new SetupsDialog();

      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.SETUPS_ULU;
      s = s.Replace("...", "");
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.DtxPro));
      // Title, "to" and "from" texts each get the same "DTX" substitution, so one set of strings
      // serves every model.
      dialog.FileFilter = "Versiv Setup files (*.vset)|*.vset;*.tset";
      s = Txt.TO_ULU;
      dialog.ToText = s.Replace("DTX", EnumString.Text(TesterModel.DtxPro));
      s = Txt.FROM_ULU;
      dialog.fromText = s.Replace("DTX", EnumString.Text(TesterModel.DtxPro));
      dialog.ShowDialog();
      dialog.Dispose();
      UsageTracker.Log("lwpc.testerUtility.testerSetup",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuDtxProIdList_Click()
      // Purpose: "Create ID List" menu item.
      //****************************************************************
      private void menuDtxProIdList_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      CableIdListDialog dialog = new CableIdListDialog();

      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.IDLIST_ULU;
      // Only the title and the send text are adapted; the ID list dialog takes no "from" text.
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.DtxPro));
      s = Txt.TO_ULU;
      dialog.ToTesterString = s.Replace("DTX", EnumString.Text(TesterModel.DtxPro));
      dialog.ShowDialog();
      dialog.Dispose();
      UsageTracker.Log("lwpc.testerUtility.createIdList",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuCFProDisplay_Click()
      // Purpose: "Display" menu item.
      //****************************************************************
      private void menuCFProDisplay_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      // Get and show CF Pro screen
      DisplayDialog dialog = new DisplayDialog();
      // Same display flow as the DtxPro command, with the CertiFiberPro model name put into the
      // title.
      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.SCREENDUMP_ULU;
      s = s.Replace("...", "");
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberPro));
      dialog.HasZoom = true;
      dialog.InverseZoom = true;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.display",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuCFProSetups_Click()
      // Purpose: "Testers Setup" menu item.
      //****************************************************************
      private void menuCFProSetups_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      // Same setup flow as the DtxPro command, with the CertiFiberPro model name in each text.
      SetupsDialog dialog = new SetupsDialog();

      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.SETUPS_ULU;
      s = s.Replace("...", "");
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberPro));
      dialog.FileFilter = "Versiv Setup files (*.vset)|*.vset;*.tset";
      s = Txt.TO_ULU;
      dialog.ToText = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberPro));
      s = Txt.FROM_ULU;
      dialog.fromText = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberPro));
      dialog.ShowDialog();
      dialog.Dispose();
      UsageTracker.Log("lwpc.testerUtility.testerSetup",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuCFProIdList_Click()
      // Purpose: "Create ID List" menu item.
      //****************************************************************
      private void menuCFProIdList_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      // Same ID list flow as the DtxPro command, with the CertiFiberPro model name.
      CableIdListDialog dialog = new CableIdListDialog();

      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.IDLIST_ULU;
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberPro));
      s = Txt.TO_ULU;
      dialog.ToTesterString = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberPro));
      dialog.ShowDialog();
      dialog.Dispose();
      UsageTracker.Log("lwpc.testerUtility.createIdList",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuCertiFiberMaxDisplay_Click()
      // Purpose: "Display" menu item.
      //****************************************************************
      private void menuCertiFiberMaxDisplay_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      // Get and show CertiFiber Max screen
      DisplayDialog dialog = new DisplayDialog();
      // Same display flow, with the CertiFiberMax model name in the title.
      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.SCREENDUMP_ULU;
      s = s.Replace("...", "");
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberMax));
      dialog.HasZoom = true;
      dialog.InverseZoom = true;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.display",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuCertiFiberMaxSetups_Click()
      // Purpose: "Testers Setup" menu item.
      //****************************************************************
      private void menuCertiFiberMaxSetups_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      // Same setup flow, with the CertiFiberMax model name in the title and both transfer texts.
      SetupsDialog dialog = new SetupsDialog();

      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.SETUPS_ULU;
      s = s.Replace("...", "");
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberMax));
      dialog.FileFilter = "Versiv Setup files (*.vset)|*.vset;*.tset";
      s = Txt.TO_ULU;
      dialog.ToText = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberMax));
      s = Txt.FROM_ULU;
      dialog.fromText = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberMax));
      dialog.ShowDialog();
      dialog.Dispose();
      UsageTracker.Log("lwpc.testerUtility.testerSetup",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuCertiFiberMaxIdList_Click()
      // Purpose: "Create ID List" menu item.
      //****************************************************************
      private void menuCertiFiberMaxIdList_Click(object sender, EventArgs e)
      {
      if (UtilityMenuPinCheck())
      {
      // Same ID list flow, with the CertiFiberMax model name.
      CableIdListDialog dialog = new CableIdListDialog();

      dialog.Tester = ResultPlatform.Mantis;
      string s = Txt.IDLIST_ULU;
      dialog.Title = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberMax));
      s = Txt.TO_ULU;
      dialog.ToTesterString = s.Replace("DTX", EnumString.Text(TesterModel.CertiFiberMax));
      dialog.ShowDialog();
      dialog.Dispose();
      UsageTracker.Log("lwpc.testerUtility.createIdList",
      PlatformUsageText(ResultPlatform.Mantis));
      }
      }

      //****************************************************************
      // Name:    menuDtxDisplay_Click()
      // Purpose: "Display" menu item.
      //****************************************************************
      private void menuDtxDisplay_Click(object sender, EventArgs e)
      {
      // Get and show DTX screen
      DisplayDialog dialog = new DisplayDialog();
      // Dtx commands run without the utility PIN check used by the Mantis ones.
      dialog.Tester = ResultPlatform.Dtx;
      dialog.Title = Txt.SCREENDUMP_ULU;
      dialog.HasZoom = true;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.display",
      PlatformUsageText(ResultPlatform.Dtx));
      }

      //****************************************************************
      // Name:    menuDtxUpdate_Click()
      // Purpose: "Update Software" menu item.
      //****************************************************************
      private void menuDtxUpdate_Click(object sender, EventArgs e)
      {
      // Check for software PKG file and update DTX
      DtxSwUpdate dtxUpdate = new DtxSwUpdate();
      // Forces the Dtx software update; no dialog is shown or disposed here.
      dtxUpdate.ForceUpdate();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.softwareUpdate",
      PlatformUsageText(ResultPlatform.Dtx));
      }

      //****************************************************************
      // Name:    menuDtxSetups_Click()
      // Purpose: "Testers Setup" menu item.
      //****************************************************************
      private void menuDtxSetups_Click(object sender, EventArgs e)
      {
      SetupsDialog dialog = new SetupsDialog();

      dialog.Tester = ResultPlatform.Dtx;
      dialog.Title = Txt.SETUPS_ULU.Replace("...", "");
      // Dtx setups use their own .dset filter and unmodified texts, with only "..." stripped from
      // the title.
      dialog.FileFilter = "DTX Setup files (*.dset)|*.dset";
      dialog.ToText = Txt.TO_ULU;
      dialog.fromText = Txt.FROM_ULU;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.testerSetup",
      PlatformUsageText(ResultPlatform.Dtx));
      }

      //****************************************************************
      // Name:    menuDtxLimits_Click()
      // Purpose: "Testers Limits" menu item.
      //****************************************************************
      private void menuDtxLimits_Click(object sender, EventArgs e)
      {
      // The limits dialog is used only for Dtx and needs no platform setting.
      DtxLimitsDialog dialog = new DtxLimitsDialog();

      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.modifyTestLimits",
      PlatformUsageText(ResultPlatform.Dtx));
      }

      //****************************************************************
      // Name:    menuDtxIdList_Click()
      // Purpose: "Create ID List" menu item.
      //****************************************************************
      private void menuDtxIdList_Click(object sender, EventArgs e)
      {
      // The ID list dialog is set to Dtx with unmodified texts.
      CableIdListDialog dialog = new CableIdListDialog();

      dialog.Tester = ResultPlatform.Dtx;
      dialog.Title = Txt.IDLIST_ULU;
      dialog.ToTesterString = Txt.TO_ULU;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.createIdList",
      PlatformUsageText(ResultPlatform.Dtx));
      }

      //****************************************************************
      // Name:    SysLogZip()
      // Purpose: Gets the system log zip from a tester and saves it.
      //****************************************************************
      private void SysLogZip(ResultPlatform tester, string type)
      {
      // Saves a tester's zipped log to a file the user chooses. The steps run in a fixed order:
      // pick an attached tester, connect, get the utility interface, fetch the log, unlock with
      // the PIN, then show the save dialog. Any null step ends the command quietly.
      TesterConnectInfo tci;
      ITesterUtility testerUtils;
      ITester mantis;

      // The wait cursor covers tester selection and the log transfer and is put back at the end of
      // every path.
      Cursor = Cursors.WaitCursor;

      // Select a Tester
      tci = TesterSelect.SelectAttachedTester(tester, TesterType.Both, false);

      // If Tester selected
      mantis = (tci != null) ? TesterManager.ConnectToTester(tci) : null;
      // Get utilities interface
      testerUtils = (mantis != null) ? mantis.GetTesterUtilities() : null;
      if (testerUtils != null)
      {
      // An empty or null log skips the save dialog, but the tester is still disconnected below.
      byte[] logData = testerUtils.RetrieveLogDataZip(true);
      if (logData != null && logData.Length > 0)
      {
      SaveFileDialog dialog = new SaveFileDialog();

      dialog.InitialDirectory = MySettings.LogsPath;
      // The suggested name joins the type text and the serial number, e.g. "DTX" and serial "1234"
      // give "DTX_1234_log.zip".
      dialog.FileName = string.Format("{0}_{1}_log.zip", type, tci.SerialNumber);
      dialog.Filter = "Log files (*.zip)|*.zip";

      // The PIN unlock runs first; when it fails the save dialog is never shown, because &&
      // short-circuits.
      if (UnlockTesterWithPin(mantis, tci) && dialog.ShowDialog() == DialogResult.OK)
      {
      // The chosen folder is remembered as the next starting folder for logs.
      MySettings.LogsPath = Path.GetDirectoryName(dialog.FileName);

      // FileMode.Create overwrites an existing file of that name with the whole log buffer.
      FileStream fs = new FileStream(dialog.FileName,
      FileMode.Create, FileAccess.Write);
      fs.Write(logData, 0, logData.Length);
      fs.Close();
      fs.Dispose();
      }
      dialog.Dispose();
      }
      // Disconnect runs whenever the utility interface was obtained, whether or not a file was
      // saved.
      mantis.Disconnect();
      }
      Cursor = Cursors.Default;
      }

      //****************************************************************
      // Name:    menuDtxSyslog_Click()
      // Purpose: "Get System Log" menu item.
      //****************************************************************
      private void menuDtxSyslog_Click(object sender, EventArgs e)
      {
      // Dtx logs are saved with "DTX" as the file name prefix.
      SysLogZip(ResultPlatform.Dtx, "DTX");
      }

      //****************************************************************
      // Name:    menuDtxSwVer_Click()
      // Purpose: "Get Software Versions" menu item.
      //****************************************************************
      private void menuDtxSwVer_Click(object sender, EventArgs e)
      {
      SwVersionDialog dialog = new SwVersionDialog();

      dialog.Tester = ResultPlatform.Dtx; // Set tester platform
      dialog.ShowDialog(); // Do the dialog
      dialog.Dispose();
      }

      //****************************************************************
      // Name:    menuDtxPlCal_Click()
      // Purpose: "Perm Link Reference Calibration" menu item.
      //****************************************************************
      private void menuDtxPlCal_Click(object sender, EventArgs e)
      {
      // The permanent link calibration dialog is opened for Dtx, and usage is logged when it
      // closes.
      PermLinkDialog dialog = new PermLinkDialog();

      dialog.Tester = ResultPlatform.Dtx;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.permLinkCal",
      PlatformUsageText(ResultPlatform.Dtx));
      }

      //****************************************************************
      // Name:    menuDtxPingList_Click()
      // Purpose: "Ping Target List" menu item.
      //****************************************************************
      private void menuDtxPingList_Click(object sender, EventArgs e)
      {
      // Passes both transfer texts because the ping list can be sent to or read from the tester.
      PingListDialog dialog = new PingListDialog();

      dialog.Tester = ResultPlatform.Dtx;
      dialog.ToTesterString = Txt.TO_ULU;
      dialog.FromTesterString = Txt.FROM_ULU;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.pingTargetList",
      PlatformUsageText(ResultPlatform.Dtx));
      }

      //****************************************************************
      // Name:    menuOfDisplay_Click()
      // Purpose: "Display" menu item.
      //****************************************************************
      private void menuOfDisplay_Click(object sender, EventArgs e)
      {
      // Get and show OptiFiber screen
      DisplayDialog dialog = new DisplayDialog();
      dialog.Tester = ResultPlatform.OptiFiber;
      dialog.Title = Txt.SCREENDUMP_OF;
      // The OptiFiber screen dump is shown without zoom.
      dialog.HasZoom = false;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.display",
      PlatformUsageText(ResultPlatform.OptiFiber));
      }

      //****************************************************************
      // Name:    menuOfUpdate_Click()
      // Purpose: "Update Software" menu item.
      //****************************************************************
      private void menuOfUpdate_Click(object sender, EventArgs e)
      {
      // Check for software PKG file and update OptiFiber
      OFSwUpdate ofUpdate = new OFSwUpdate();
      // The update dialog is shown only when ForceUpdate returns true; the object is disposed on
      // both paths.
      if (ofUpdate.ForceUpdate())
      ofUpdate.ShowDialog();
      ofUpdate.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.softwareUpdate",
      PlatformUsageText(ResultPlatform.OptiFiber));
      }

      //****************************************************************
      // Name:    OFCreateMMC
      // Purpose: Creates setups or sw updates MMC zip files.
      //****************************************************************
      private void OFCreateMMC(bool setups)
      {
      // Copies selected entries of a chosen zip file into a folder picked by the user. setups
      // chooses the starting folder, the filter and which remembered path is updated.
      OpenFileDialog dialog = new OpenFileDialog();

      if (setups)
      {
      dialog.InitialDirectory = MySettings.OFSetupsPath;
      dialog.Filter = "OptiFiber Setup files (*.oset)|*.oset";
      }
      else
      {
      dialog.InitialDirectory = MySettings.OFSWPath;
      dialog.Filter = "OptiFiber Update files (*.ofu .zip)|*.ofu; *.zip";
      }
      // Check for and get file to open
      if (dialog.ShowDialog() == DialogResult.OK)
      {
      // The folder of the chosen file is saved to the setting that matches the mode, so the two
      // modes keep separate starting folders.
      if (setups)
      MySettings.OFSetupsPath = Path.GetDirectoryName(dialog.FileName);
      else
      MySettings.OFSWPath = Path.GetDirectoryName(dialog.FileName);
      byte[] buffer = null;
      // The whole file is read into memory. Any exception is swallowed and leaves buffer null, and
      // a zero-length file also leaves it null, so the extraction below is skipped without a
      // message.
      try
      {
      FileStream inFs = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read);
      if (inFs != null)
      {
      if (inFs.Length > 0)
      {
      buffer = new byte[inFs.Length];
      inFs.Read(buffer, 0, (int) inFs.Length);
      }
      inFs.Close();
      inFs.Dispose();
      }
      }
      catch
      {
      }
      // The zip is opened only from the bytes in memory; the source file is already closed.
      if (buffer != null && buffer.Length > 0)
      {
      MyFolderSelect folderDialog = new MyFolderSelect();

      folderDialog.Info = Txt.SEL_MMC;
      // Extraction goes ahead only when the user picks a folder; otherwise nothing is written.
      if (folderDialog.GetFolder())
      {
      MemoryStream ms = new MemoryStream(buffer);
      ZipFile zf = new ZipFile(ms);
      if (zf != null)
      {
      // The progress range is the total entry count, but it advances only for entries that are
      // written, so skipped entries leave gaps in the progress.
      int count = (int) zf.Count;
      ProgressStart(Txt.EXTRACTING_FILES + "...", "", count, false);
      for (int n = 0; n < count; n++)
      {
      // Entry names that resolve outside the chosen folder give a null path and are skipped.
      string outPath = GetPathInFolder(folderDialog.Path, zf[n].Name);
      // Only entries whose names contain ".size" or ".tgz" are written; all other entries in the
      // zip are ignored.
      if (outPath != null && (zf[n].Name.Contains(".size") || zf[n].Name.Contains(".tgz")))
      {
      FileStream outFs = new FileStream(outPath, FileMode.Create, FileAccess.Write);
      Stream zipStream = zf.GetInputStream(zf[n]);
      if (zipStream != null)
      {
      // The buffer is sized from the entry's uncompressed Size and filled with a single Read call,
      // and the number of bytes that call returned is what gets written.
      byte[] tmp = new byte[zf[n].Size];
      int len = zipStream.Read(tmp, 0, tmp.Length);

      outFs.Write(tmp, 0, len);
      outFs.Close();
      outFs.Dispose();
      zipStream.Close();
      zipStream.Dispose();
      }
      ProgressValue(n + 1, "");
      // Each written entry adds a 100 ms pause, so for example 20 entries add about two seconds.
      Thread.Sleep(100);
      }
      }
      // The progress display is closed after the loop, even when no entry matched.
      ProgressEnd();
      }
      }
      }
      }
      dialog.Dispose();
      }

      //****************************************************************
      // Name:    GetPathInFolder
      // Purpose: Full path of an entry within a folder, or null if the
      //           entry name leads outside of that folder.
      //****************************************************************
      private static string GetPathInFolder(string folder, string entryName)
      {
      // The trailing backslash makes the prefix test compare whole folder names: with folder
      // "C:\MMC", the path "C:\MMC2\x" does not start with "C:\MMC\".
      string baseDir = Path.GetFullPath(folder + @"\");
      string fullPath = Path.GetFullPath(folder + @"\" + entryName);
      // Examples: entry "a\b.tgz" gives "C:\MMC\a\b.tgz", which is returned; "..\b.tgz" gives
      // "C:\b.tgz", which fails the prefix test; an empty name gives the folder itself, which
      // fails the length test. All three return null except the first.
      if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) ||
      fullPath.Length <= baseDir.Length)
      return null;
      // The returned path is absolute and normalized by GetFullPath.
      return fullPath;
      }

      //****************************************************************
      // Name:    menuOfUpdateMMC_Click
      // Purpose: OptiFiber make SW update MMC menu item.
      //****************************************************************
      private void menuOfUpdateMMC_Click(object sender, EventArgs e)
      {
      // false selects the software update mode, which uses the .ofu and .zip filter.
      OFCreateMMC(false);
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.createUpdateMMC",
      PlatformUsageText(ResultPlatform.OptiFiber));
      }

      //****************************************************************
      // Name:    menuOfSetupMMC_Click()
      // Purpose: OptiFiber make Setups MMC menu item.
      //****************************************************************
      private void menuOfSetupMMC_Click(object sender, EventArgs e)
      {
      // true selects the setups mode, which uses the .oset filter.
      OFCreateMMC(true);
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.createSetupMMC",
      PlatformUsageText(ResultPlatform.OptiFiber));
      }

      //****************************************************************
      // Name:    menuOfIdList_Click()
      // Purpose: "Create ID List" menu item.
      //****************************************************************
      private void menuOfIdList_Click(object sender, EventArgs e)
      {
      CableIdListDialog dialog = new CableIdListDialog();

      dialog.Tester = ResultPlatform.OptiFiber;
      dialog.Title = Txt.IDLIST_OF;
      dialog.ToTesterString = Txt.WRITE_OF;
      // OptiFiber ID lists also get a folder prompt text, which the other platforms do not set.
      dialog.IdListFolderInfo = Txt.SEL_OF_FOLDER;
      dialog.ShowDialog();
      dialog.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.createIdList",
      PlatformUsageText(ResultPlatform.OptiFiber));
      }

      //****************************************************************
      // Name:    menuOfSyslog_Click()
      // Purpose: "Get Log Files" menu item.
      //****************************************************************
      private void menuOfSyslog_Click(object sender, EventArgs e)
      {
      // OptiFiber logs are saved with "OptiFiber" as the file name prefix.
      SysLogZip(ResultPlatform.OptiFiber, "OptiFiber");
      }

      //****************************************************************
      // Name:    menuOfCustLogo_Click()
      // Purpose: "Set Custom Logo" menu item.
      //****************************************************************
      private void menuOfCustLogo_Click(object sender, EventArgs e)
      {
      // Sends a user-chosen image to an attached OptiFiber as its custom logo. Unlike SysLogZip,
      // this command asks for no PIN and shows no wait cursor.
      TesterConnectInfo tci;
      ITesterUtility testerUtils;
      ITester opFiber;

      // Select a Tester
      tci = TesterSelect.SelectAttachedTester(ResultPlatform.OptiFiber, TesterType.Both, false);

      // Get and verify Tester
      opFiber = (tci != null) ? TesterManager.ConnectToTester(tci) : null;
      // Get utilities interface
      testerUtils = (opFiber != null) ? opFiber.GetTesterUtilities() : null;
      if (testerUtils != null)
      {
      OpenFileDialog dialog = new OpenFileDialog();

      dialog.Filter = "Logo Bitmap files (*.bmp)|*.bmp|Logo PNG files (*.png)|*.png";
      if (dialog.ShowDialog() == DialogResult.OK)
      {
      FileStream inFs = new FileStream(dialog.FileName,
      FileMode.Open, FileAccess.Read);
      if (inFs != null)
      {
      string swVer = tci.SoftwareVersion;
      // Size limits: files under 100 bytes are rejected as bad, and files over 16000 bytes are
      // rejected with the limit in the message; for example 20000 bytes fails while 16000 is
      // accepted.
      const int maxBmpSize = 16000;
      // PNG is detected from ".png" anywhere in the lowercased file name; every other file is sent
      // as a bitmap.
      bool png = dialog.FileName.ToLower().Contains(".png");
      int len = (int)inFs.Length;
      if (len < 100)
      MyMessageBox.Show(Txt.BAD_BMP, LinkWareApp.Name);
      else if (len > maxBmpSize)
      MyMessageBox.Show(Txt.BMP_TOO_BIG + " " + maxBmpSize, LinkWareApp.Name);
      else
      {
      byte[] bmp = new byte[len];
      inFs.Read(bmp, 0, len);
      // The tester's software version is passed along with the bytes. Good shows success,
      // FailedWritting shows a write failure, and every other status is reported as a bad image.
      UpdateStat stat = testerUtils.UpdateCustomLogo(bmp, png, swVer);
      if (stat == UpdateStat.Good)
      MyMessageBox.Show(Txt.SUCCESS, LinkWareApp.Name);
      else if (stat == UpdateStat.FailedWritting)
      MyMessageBox.Show(Txt.FAIL_WRITE, LinkWareApp.Name);
      else
      MyMessageBox.Show(Txt.BAD_BMP, LinkWareApp.Name);
      }
      inFs.Close();
      inFs.Dispose();
      }
      }
      dialog.Dispose();
      // The tester is disconnected whether or not a file was chosen.
      opFiber.Disconnect();
      }
      }

      //****************************************************************
      // Name:    menuOfRestoreLogo_Click()
      // Purpose: "Restore Default Logo" menu item.
      //****************************************************************
      private void menuOfRestoreLogo_Click(object sender, EventArgs e)
      {
      TesterConnectInfo tci;
      ITesterUtility testerUtils;
      ITester opFiber;

      // Select a Tester
      tci = TesterSelect.SelectAttachedTester(ResultPlatform.OptiFiber, TesterType.Both, false);

      // Get and verify Tester interface
      opFiber = (tci != null) ? TesterManager.ConnectToTester(tci) : null;
      // Get utilities interface
      testerUtils = (opFiber != null) ? opFiber.GetTesterUtilities() : null;
      if (testerUtils != null)
      {
      // A success message is shown after RestoreDefaultLogo without checking any result, then the
      // tester is disconnected.
      testerUtils.RestoreDefaultLogo();
      MyMessageBox.Show(Txt.SUCCESS, LinkWareApp.Name);
      opFiber.Disconnect();
      }
      }

      //****************************************************************
      // Name:    menuOfSetupsRd_Click()
      // Purpose: "Upload Tester Setups" menu item.
      //****************************************************************
      private void menuOfSetupsRd_Click(object sender, EventArgs e)
      {
      TesterConnectInfo tci;
      SaveFileDialog dialog;
      ITesterUtility testerUtils;
      ITester mantis;

      // Select a Tester
      tci = TesterSelect.SelectAttachedTester(ResultPlatform.OptiFiber,
      TesterType.Both, false);

      // If Tester selected
      mantis = (tci != null) ? TesterManager.ConnectToTester(tci) : null;
      // Get utilities interface
      testerUtils = (mantis != null) ? mantis.GetTesterUtilities() : null;
      if (testerUtils != null)
      {
      // Reads the tester's settings as a zip and saves it under the .oset filter; an empty or null
      // result skips the save dialog but still disconnects.
      byte[] setupData = testerUtils.RetrieveSettingsZip();
      if (setupData != null && setupData.Length > 0)
      {
      dialog = new SaveFileDialog();
      dialog.InitialDirectory = MySettings.SetupPath;
      dialog.Filter = "OptiFiber Setup files (*.oset)|*.oset";
      if (dialog.ShowDialog() == DialogResult.OK)
      {
      // The chosen folder becomes the shared SetupPath setting for later setup saves.
      MySettings.SetupPath = Path.GetDirectoryName(dialog.FileName);
      FileStream fs = new FileStream(dialog.FileName,
      FileMode.Create, FileAccess.Write);
      fs.Write(setupData, 0, setupData.Length);
      fs.Close();
      fs.Dispose();
      // Log usage
      UsageTracker.Log("lwpc.testerUtility.testerSetup",
      PlatformUsageText(ResultPlatform.OptiFiber));
      }
      dialog.Dispose();
      }
      // Disconnect runs once the utility interface was obtained, on both the save and the skip
      // paths.
      mantis.Disconnect();
      }
      }
   }
}
