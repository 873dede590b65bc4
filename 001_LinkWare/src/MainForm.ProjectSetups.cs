/*
 * Moves tester project setups between a tester, .vps files on the computer and the
 * tfsfiles\project_setups folder of a USB drive, and also handles a group of main-form menu,
 * toolbar, timer and worker events. UploadProject and ExportProjSetupToUSB both use
 * SelectProjectOnTester and then ReadProjectSetupFromTester to pick a project and fetch its bytes
 * through the platform's tester utility. DownloadProjectSetup and the USB import and export read
 * the project name stored in a file through a project-setup file interface, which is opened before
 * GetProjectName and closed afterwards. MySettings.ProjectSetupPath and ProjectSetupUSBPath carry
 * the last folders used from one dialog to the next. Usage events are drained by a timer that
 * starts a background worker. The worker posts one event per run, and the event is removed from
 * the queue only after the post reports success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using LinkWareData;
using SQLiteSpace;
using System.IO.Ports;
using System.Diagnostics;

namespace LinkWare
{
	public partial class MainForm : Office2007Form
	{
        #region Project Setups

        /// <summary>
        /// Return the name of the project picked on the tester, or an empty string
        /// </summary>
        string SelectProjectOnTester(ITesterProjectSetup iProjSetup)
        {
            // A null utility gives the same empty result as a cancelled pick, so callers only need
            // to test for an empty name.
            if (iProjSetup == null)
            {
                return "";
            }

            List<string> lP = iProjSetup.GetProjectNames();
            // A null list and an empty list are both reported as no projects on the tester, and
            // then an empty name is returned.
            if (lP == null || lP.Count == 0)
            {
                MyMessageBox.Show(TextLib.Txt.NO_PROJECTS_ON_TESTER, LinkWareApp.Name);
                return "";
            }
            string[] pArr = lP.ToArray();

            // ListSelectDialog returns the index in pArr of the chosen name, or -1 when the user
            // cancels. An empty name at the chosen index is treated like a cancel.
            int iPick = ListSelectDialog.Show(TextLib.Txt.SEL_PROJECT_TO_UPLOAD, pArr, TextLib.Txt.UPLOAD_PROJ_SETUP, false);
            if (iPick == -1 || string.IsNullOrEmpty(pArr[iPick])) { return ""; }
            return pArr[iPick];
        }

        /// <summary>
        /// Read Project Setup from tester 
        /// </summary>
        /// <returns>bytes of file</returns>
        byte[] ReadProjectSetupFromTester(String projName, ITesterProjectSetup iProjSetup, out string fileName)
        {
            // The wait cursor covers only the tester transfer and is reset before any message box
            // is shown.
            Cursor = Cursors.WaitCursor;
            ProjSetupXferRes result = ProjSetupXferRes.OK;

            // UploadProjectSetup reports its status through result and the tester-side file name
            // through fileName. Callers pass fileName on; ExportProjSetupToUSB uses it to name the
            // .sql file on the drive.
            byte[] bFile = iProjSetup.UploadProjectSetup(projName, out result, out fileName);
            Cursor = Cursors.Default;

            // Bytes are accepted only when they are non-empty and the status is OK or
            // CustomValsExist. An OK status with no bytes is changed to UploadFailure, so the
            // message names a failure rather than success.
            if(bFile == null || bFile.Length == 0 || 
                ( result != ProjSetupXferRes.OK && result != ProjSetupXferRes.CustomValsExist) )
            {
                if (result == ProjSetupXferRes.OK) { result = ProjSetupXferRes.UploadFailure; }
                MyMessageBox.Show(EnumString.Text(result), LinkWareApp.Name);
                return null;
            }
            // With CustomValsExist the bytes are still returned if the user answers Yes to the
            // warning. Answering No returns null, which callers treat like any other failure and
            // stop without a further message.
            if (result == ProjSetupXferRes.CustomValsExist)
            {
                if (MyMessageBox.Show(TextLib.Txt.PROJ_SETUP_CUSTOM_VALS, LinkWareApp.Name,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return null;
                }
            }
            return bFile;
        }


        /// <summary>
        /// Upload a project setup from a tester to the computer
        /// </summary>
        void UploadProject(ResultPlatform platform)
        {
            // Each step returns quietly when the user cancels or when a helper has already shown
            // its own message.
            ITesterProjectSetup iProjSetup = TesterSelect.GetProjectSetupUtility(platform);

            if (iProjSetup == null)
            {
                return;
            }

            string projName = SelectProjectOnTester(iProjSetup);
            if (string.IsNullOrEmpty(projName))
            {
                return;
            }

            string fileName = ""; 
            byte[] bFile = ReadProjectSetupFromTester(projName, iProjSetup, out fileName);

            if (bFile == null) { return; }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = MySettings.ProjectSetupPath;
            saveFileDialog1.Filter = "Project Setup files (* .vps)|*.vps";

            // The proposed file name is the project name with any characters that are invalid in
            // file names replaced.
            string initFileName = TesterSetups.ReplaceInvalidFileChars(projName);
            saveFileDialog1.FileName = initFileName;
            bool bInit = false;
            string invChar = TesterSetups.InvalidFileChars();
            // The dialog is shown again until the chosen file name contains none of the characters
            // from InvalidFileChars. Cancelling on any pass ends the method without saving.
            while (bInit == false)
            {
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The folder is stored before the name check, so a re-shown dialog opens in the
                // folder the user chose and keeps the rejected name there for editing.
                MySettings.ProjectSetupPath = Path.GetDirectoryName(saveFileDialog1.FileName);

                string fName = Path.GetFileName(saveFileDialog1.FileName);
                bInit = true;
                // Only the first invalid character is reported. The break leaves bInit false, so
                // the outer loop runs again.
                foreach (char ch in fName)
                {
                    if (invChar.Contains(ch))
                    {
                        MyMessageBox.Show(TextLib.Txt.IDLIST_ERR_ILLEGAL_CHAR + "\r\n'" + ch.ToString() + "'");
                        bInit = false;
                        saveFileDialog1.InitialDirectory = MySettings.ProjectSetupPath;
                        saveFileDialog1.FileName = fName;
                        break;
                    }
                }
            }

            string sFilename = saveFileDialog1.FileName;

            FileStream fileStream = null;
            try
            {
                // FileMode.Create replaces an existing file. The bytes from the tester are written
                // exactly as received, with no length prefix or header.
                fileStream = new FileStream(sFilename, FileMode.Create, FileAccess.Write);
                BinaryWriter binWriter = new BinaryWriter(fileStream);
                binWriter.Write(bFile);

            }
            catch
            {
                // Any exception while creating or writing the file is reported with one generic
                // message.
                MyMessageBox.Show(TextLib.Txt.FAIL_TO_SAVE);
            }
            finally
            {
                Cursor = Cursors.Default;
                // The stream is flushed and closed on both the success path and the failure path.
                if (fileStream != null)
                {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream.Dispose();
                }
                if (saveFileDialog1 != null)
                {
                    saveFileDialog1.Dispose();
                }
            }
        }
        
        
        /// <summary>
        /// Download project setup from computer to tester
        /// </summary>
        void DownloadProjectSetup(ResultPlatform platform)
        {
            // The flow is: pick a .vps file, read its bytes and the project name stored in it, let
            // the user confirm or change the name, check for a name clash on the tester, then
            // download and report the outcome.
            ITesterProjectSetup iProjSetup = TesterSelect.GetProjectSetupUtility(platform);
            if (iProjSetup == null) { return; }
           
            FileStream fs = null;

            OpenFileDialog ofd = null;
            try
            {
                ofd = new OpenFileDialog();
                ofd.InitialDirectory = MySettings.ProjectSetupPath;
                ofd.Filter = "Project Setup files (*.vps)|*.vps";
                if (ofd.ShowDialog() != DialogResult.OK) { return; }
                string srcFile = ofd.FileName;
                if (!File.Exists(srcFile)) { return; }

                // The whole file is read first, and these bytes are exactly what is sent to the
                // tester.
                byte[] bFile = File.ReadAllBytes(srcFile);

                MySettings.ProjectSetupPath = Path.GetDirectoryName(srcFile);
                // The file interface is opened only to read the project name stored in the file
                // and is closed straight after. A file that fails to open ends the method without
                // a message.
                IProjSetupFile iPs = TesterManager.GetProjSetupFileInterface(platform);
                if (iPs == null || iPs.Open(srcFile) != OpenProjRes.OK)
                {
                    return;
                }
                string theProjName = iPs.GetProjectName();
                iPs.Close();
                
                // A file that opens but has no stored project name is reported as a download
                // failure.
                if (string.IsNullOrEmpty(theProjName))
                {
                    MyMessageBox.Show(TextLib.Txt.DOWNLOAD_PROJ_SETUP_FAILURE, TextLib.Txt.DOWNLOAD_PROJ_SETUP, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                InputBox inputBox = new InputBox();
                // The caption shows the source file name, such as 'Office.vps', next to the
                // download title. The entry is prefilled with the name stored in the file.
                inputBox.Caption = string.Format("{0} ({1})", TextLib.Txt.DOWNLOAD_PROJ_SETUP, Path.GetFileName(srcFile));

                inputBox.Entry = theProjName;
                string validChars = "";
                // When the platform has tester setups, the input box takes that tester's maximum
                // name length and valid-character rules. Without setups, validChars stays empty
                // and no character check is made.
                TesterSetups testerSetup = TesterManager.GetTesterSetups(platform);
                if (testerSetup != null)
                {
                   
                    inputBox.MaxCharacters = testerSetup.GetProjectMaxChars();
                    if (!string.IsNullOrEmpty(testerSetup.GetProjectValidCharsMessage()))
                    {
                        inputBox.Prompt = string.Format("{0} {1}", TextLib.Txt.IDLIST_INSTRUCTIONS3, testerSetup.GetProjectValidCharsMessage());
                    }
                    validChars = testerSetup.GetProjectValidChars();
                }

                // The project-name label is always appended after a blank line, below any
                // valid-characters message.
                inputBox.Prompt = inputBox.Prompt + "\r\n\r\n" + TextLib.Txt.PROJECT_NAME;

                bool bDoInputValidation = false;

                String sEntry = theProjName;
                // The input box is shown again until every character of the entry is in
                // validChars, and cancel ends the method. Only the first bad character is reported
                // on each pass. For example, if validChars holds only letters and digits, 'Bldg A'
                // is rejected because of the space.
                while (!bDoInputValidation)
                {
                    if (inputBox.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    sEntry = inputBox.Entry;

                    bDoInputValidation = true;

                    if (!string.IsNullOrEmpty(validChars))
                    {
                        foreach (char ch in sEntry)
                        {
                            if (!validChars.Contains(ch))
                            {
                                MyMessageBox.Show(TextLib.Txt.IDLIST_ERR_ILLEGAL_CHAR + "\r\n'" + ch.ToString() + "'");
                                bDoInputValidation = false;
                                break;
                            }
                        }
                    }
                }

                // The tester's current names are compared with an exact, case-sensitive match. If
                // the name is already taken, the user must confirm before the download goes ahead.
                List<string> names = iProjSetup.GetProjectNames();
                if(names != null && names.IndexOf(sEntry) != -1)
                {
                    if (MyMessageBox.Show(EnumString.Text(ProjSetupXferRes.AlreadyExists), TextLib.Txt.DOWNLOAD_PROJ_SETUP,
                    MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }

               
                Cursor = Cursors.WaitCursor;
                // bIsRename is true when the user changed the name stored in the file, for example
                // 'Office' edited to 'Office2'. The source file name without its .vps extension is
                // also passed to the download.
                bool bIsRename = (sEntry != theProjName);
                string fName = Path.GetFileNameWithoutExtension(srcFile);
                ProjSetupXferRes result = iProjSetup.DownloadNewProjectSetup(sEntry, bIsRename, platform, bFile, 
                    true, fName);
                    
                MessageBoxIcon boxIcon = MessageBoxIcon.Information;

                // OK and CustomValsExist both count as success.
                if (result == ProjSetupXferRes.OK || result == ProjSetupXferRes.CustomValsExist)
                {
                    boxIcon = MessageBoxIcon.Information;
                }
                else if (result == ProjSetupXferRes.WriteFailed)
                {
                    // A WriteFailed status is checked against the tester's project list. If the
                    // name now appears there, the download is reported as OK; otherwise it is
                    // reported as DownloadFailure with an error icon.
                    names = iProjSetup.GetProjectNames();
                    if(names != null && names.IndexOf(sEntry) != -1)
                    {
                        result = ProjSetupXferRes.OK;
                        boxIcon = MessageBoxIcon.Information;
                    }
                    else
                    {
                        result = ProjSetupXferRes.DownloadFailure;
                        boxIcon = MessageBoxIcon.Error;
                    }
                }
                else
                {
                    boxIcon = MessageBoxIcon.Error;
                }
                // An AlreadyExists status is shown using the ProjSetupConvertedGuid text, and it
                // keeps the error icon set above.
                if(result == ProjSetupXferRes.AlreadyExists)
                {
                    result = ProjSetupXferRes.ProjSetupConvertedGuid;
                }

                MyMessageBox.Show(EnumString.Text(result), TextLib.Txt.DOWNLOAD_PROJ_SETUP, MessageBoxButtons.OK, boxIcon);

            }
            catch
            {
                // Any exception in the flow, from reading the file to the transfer, ends in this
                // one failure message.
                MyMessageBox.Show(TextLib.Txt.DOWNLOAD_PROJ_SETUP_FAILURE, TextLib.Txt.DOWNLOAD_PROJ_SETUP, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The cursor is reset here because an exception thrown after the wait cursor was
                // set skips the normal reset.
                Cursor = Cursors.Default;
                if (ofd != null){ ofd.Dispose(); }
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// Import a project setup from a USB drive to the computer
        /// </summary>
        /// <param name="platform"></param>
        void ImportProjSetupFromUSB(ResultPlatform platform)
        {
            // usb holds a drive root such as 'E:\'. The loop keeps asking until the chosen folder
            // sits on a drive-letter root.
            string usb = "";
            string validPath = "";

            while (String.IsNullOrEmpty(usb))
            {
                MyFolderSelect mfs = new MyFolderSelect();

                mfs.Info = TextLib.Txt.SELECT_USB_DRIVE;
                mfs.InitPath = MySettings.ProjectSetupUSBPath;
                if (!mfs.GetFolder())
                {
                    return;
                }
                validPath = mfs.Path;
                String rt = Path.GetPathRoot(validPath);
                // Only a three-character root made of a drive letter, a colon and a backslash is
                // accepted. For example, picking 'E:\backup' gives the root 'E:\', so usb becomes
                // 'E:\'. A network path such as '\\server\share\x' has a longer root, so the
                // folder dialog is shown again.
                if (rt.Length == 3 && rt[1] == ':' && rt[2] == '\\')
                {
                    usb = rt;
                }
            }

            // Setups are looked for only in tfsfiles\project_setups under the drive root, such as
            // 'E:\tfsfiles\project_setups', whatever subfolder was picked.
            validPath = usb + "tfsfiles" + "\\" + "project_setups";
            if (!Directory.Exists(validPath))
            {
                MyMessageBox.Show(string.Format("{0}: {1}", TextLib.Txt.FOLDER_NO_EXIST, validPath),
                    LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The drive root, not the picked subfolder, is remembered as the starting point for
            // the next USB dialog.
            if (usb != "") { MySettings.ProjectSetupUSBPath = usb; }

            // Setups on the drive are .sql files, and only the top level of the folder is
            // searched.
            string[] sqlFiles = Directory.GetFiles(validPath, "*.sql");
            if (sqlFiles == null || sqlFiles.Length == 0)
            {
                MyMessageBox.Show(string.Format("{0}\r\n{1}", TextLib.Txt.NO_PROJECTS_ON_USB, validPath),
                    LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            IProjSetupFile ips = TesterManager.GetProjSetupFileInterface(platform);
            if (ips == null) { return; }
            // vpsPaths and projNames are kept in step. A file is added to both only when it opens
            // and holds a non-empty project name, so the index picked from names also indexes
            // vpsPaths. Files that fail to open are skipped without a message.
            List<string> vpsPaths = new List<string>(sqlFiles.Length);
            List<string> projNames = new List<string>(sqlFiles.Length);

            foreach (string sql in sqlFiles)
            {
                if (ips.Open(sql) == OpenProjRes.OK)
                {
                    string pName = ips.GetProjectName();
                    if (!string.IsNullOrEmpty(pName))
                    {
                        vpsPaths.Add(sql);
                        projNames.Add(pName);
                    }
                    ips.Close();
                }
            }
            // Reaching this point with no names means .sql files exist but none of them could be
            // read as a project setup. The same no-projects message is shown.
            if (projNames.Count == 0)
            {
                MyMessageBox.Show(string.Format("{0}\r\n{1}", TextLib.Txt.NO_PROJECTS_ON_USB, validPath),
                    LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string[] names = projNames.ToArray();

            int iPick = ListSelectDialog.Show(TextLib.Txt.SEL_PROJECT_TO_IMPORT, names, TextLib.Txt.IMPORT_PROJ_SETUP, false);
            if (iPick == -1) { return; }
            string srcVPS = vpsPaths[iPick];

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = MySettings.ProjectSetupPath;
            saveFileDialog1.Filter = "Project Setup files (* .vps)|*.vps";
            // The proposed name is the .sql file's own name without its extension, offered under
            // the .vps filter.
            saveFileDialog1.FileName = System.IO.Path.GetFileNameWithoutExtension(vpsPaths[iPick]);

            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            MySettings.ProjectSetupPath = Path.GetDirectoryName(saveFileDialog1.FileName);
            try
            {
                // The .sql file is copied byte for byte to the chosen .vps path, overwriting any
                // file already there.
                System.IO.File.Copy(srcVPS, saveFileDialog1.FileName, true);

            }
            catch (Exception ef)
            {
                MyMessageBox.Show(string.Format("{0} {1}", TextLib.Txt.FILE_SAVE_ERROR, ef.Message));
                return;
            }
        }

        /// <summary>
        /// Writes one project setup to tfsfiles\project_setups on a USB drive. The bytes come
        /// either from the tester (Option1) or from a .vps file on the computer.
        /// </summary>
        void ExportProjSetupToUSB(ResultPlatform platform)
        {

            string readFromTester = TextLib.Txt.PROJ_SETUP_READ_FROM_TESTER;
            string fromComputer = TextLib.Txt.PROJ_SETUP_USE_EXIST_FILE;

            SelectionDialog selectDlg = new SelectionDialog();
            selectDlg.Setup(readFromTester, fromComputer, TextLib.Txt.PROJ_SETUP_SOURCE, "");
            // possibleError starts true. It is cleared when the user cancels inside the flow and
            // after a successful write. The finally block shows the export-failed message whenever
            // it is still set, so exceptions and returns that leave it set (such as a missing
            // tester utility or a file that will not open) all end in that message.
            bool possibleError = true;

            byte[] bFile = null;
            string projName = "";
            string fileName = "";  
            
            try
            {
                DialogResult dr = selectDlg.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    if (selectDlg.Option1)
                    {
                        ITesterProjectSetup iProjSetup = TesterSelect.GetProjectSetupUtility(platform);
                        if (iProjSetup == null)
                        {
                            return;
                        }

                        projName = SelectProjectOnTester(iProjSetup);
                        if (string.IsNullOrEmpty(projName))
                        {
                            possibleError = false;
                            return;
                        }
                        // fileName comes back from the tester and later names the .sql file on the
                        // drive.
                        bFile = ReadProjectSetupFromTester(projName, iProjSetup, out fileName);

                        if (bFile == null) 
                        {
                            possibleError = false;
                            return; 
                        }
                    }
                    else
                    {
                        OpenFileDialog ofd = new OpenFileDialog();
                        ofd.InitialDirectory = MySettings.ProjectSetupPath;
                        ofd.Filter = "Project Setup files (*.vps)|*.vps";
                       
                        if (ofd.ShowDialog() != DialogResult.OK)
                        {
                            possibleError = false;
                            return;
                        }

                        string srcFile = ofd.FileName;
                        if (!File.Exists(srcFile)) { return; }
                                                
                        IProjSetupFile ips = TesterManager.GetProjSetupFileInterface(platform);
                        if (ips == null || ips.Open(srcFile) != OpenProjRes.OK)
                        {
                            return;
                        }

                        projName = ips.GetProjectName();
                        ips.Close();
                        // The file's bytes are sent unchanged. The .sql name on the drive comes
                        // from the setup file interface, based on the project name read above.
                        bFile = System.IO.File.ReadAllBytes(srcFile);
                        if (bFile == null) { return; }
                        fileName = ips.GetFileNameForProject(projName);
                    }

                    string usb = "";
                    string validPath = "";

                    // This is the same drive-root loop as in the import: only a folder on a root
                    // such as 'E:\' ends it, and cancel clears possibleError and returns.
                    while (String.IsNullOrEmpty(usb))
                    {
                        MyFolderSelect mfs = new MyFolderSelect();
                        mfs.InitPath = MySettings.ProjectSetupUSBPath;
                        mfs.Info = TextLib.Txt.SELECT_USB_DRIVE;
                        
                        if (!mfs.GetFolder())
                        {
                            possibleError = false;
                            return;
                        }
                        validPath = mfs.Path;
                        String rt = Path.GetPathRoot(validPath);
                        if (rt.Length == 3 && rt[1] == ':' && rt[2] == '\\')
                        {
                            usb = rt;
                        }
                    }
                    if (usb != "")
                    {
                        MySettings.ProjectSetupUSBPath = usb;
                    }

                    // Both folder levels are created if they are missing. For a fileName of
                    // 'Office' the target becomes 'E:\tfsfiles\project_setups\Office.sql'.
                    string projrefpath = usb + "tfsfiles";
                    if (!Directory.Exists(projrefpath))
                    {
                        Directory.CreateDirectory(projrefpath);
                    }
                    projrefpath = projrefpath + "\\" + "project_setups";
                    if (!Directory.Exists(projrefpath))
                    {
                        Directory.CreateDirectory(projrefpath);
                    }
                    validPath = projrefpath + "\\" + fileName + ".sql";

                    // An existing file with the same name is replaced only after the user answers
                    // Yes, and WriteAllBytes then overwrites it.
                    if (File.Exists(validPath))
                    {
                        if (MyMessageBox.Show(string.Format("{0}: {1}", projName, TextLib.Txt.PROJ_SETUP_EXISTS_ON_USB), LinkWareApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            possibleError = false;
                            return;
                        }
                    }

                    System.IO.File.WriteAllBytes(validPath, bFile);
                    MyMessageBox.Show(TextLib.Txt.SUCCESS, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    possibleError = false;
                }
            }
            catch
            {
                // Returning here still runs the finally block, which reports the failure because
                // possibleError was not cleared.
                return;
            }
            finally
            {
                if (possibleError)
                {
                    MyMessageBox.Show(TextLib.Txt.EXPORT_TO_USB_FAILED,
                        LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
        }

        #endregion Project Setups


        private void tbAutoSwUpdate_Click(object sender, EventArgs e)
        {
            // Only these six platforms are probed for an attached tester.
            ResultPlatform[] testerList = { ResultPlatform.Mantis, ResultPlatform.Dtx, ResultPlatform.OptiFiber,
                ResultPlatform.MultiFiberPro, ResultPlatform.LinkIQ, ResultPlatform.LinkIQDuo };
            Cursor = Cursors.WaitCursor;
            string versivIP = null;
            // versivIP stays null unless the fixed Versiv IP is turned on in menuNetwork_Click.
            if (MySettings.UseVersivIP) versivIP = MySettings.VersivIP;
            string linkIqCreds = string.Empty;
            string versivCreds = string.Empty;
            if (MySettings.lstDeviceCredentials.Count > 0)
            {
                // Credentials are matched by device name. Entries for LinkIQ and LinkIQDuo both
                // feed linkIqCreds, and 'Versiv' feeds versivCreds. When several entries match,
                // the last one in the list wins.
                foreach (MySettings.DeviceCredentials dc in MySettings.lstDeviceCredentials)
                {
                    if (dc.DeviceName == ResultPlatform.LinkIQDuo.ToString() || dc.DeviceName == ResultPlatform.LinkIQ.ToString()) linkIqCreds = dc.GetFormattedCrds();
                    if (dc.DeviceName == "Versiv") versivCreds = dc.GetFormattedCrds();
                }
            }
            // The probe runs under the wait cursor.
            ResultPlatform iTester = LinkWareData.TesterManager.GetAttachedPlatformFast(testerList, TesterType.Both, versivIP, linkIqCreds, versivCreds);

            Cursor = Cursors.Default;

            if (iTester != ResultPlatform.NotSet)
            {
                // When the PIN check fails, nothing further happens and no message is shown here.
                if (UtilityMenuPinCheck())
                {
                    using (ErrMgr.StartFunction("Auto Software Update.  Starting import for Tester of Type " + iTester.ToString(), null))
                    {
                        switch (iTester)
                        {
                            case ResultPlatform.Mantis:
                                {
                                    // For Mantis, any pending registration work is waited on
                                    // before the forced update starts.
                                    if (m_registrationMgr != null)
                                    {
                                        m_registrationMgr.WaitTilDone(true);
                                    }
                                    MantisSwUpdate u = new MantisSwUpdate();
                                    u.ForceUpdate();
                                }
                                break;
                            case ResultPlatform.Dtx:
                                {
                                    DtxSwUpdate u = new DtxSwUpdate();
                                    u.ForceUpdate();
                                }
                                break;
                            case ResultPlatform.OptiFiber:
                                {
                                    OFSwUpdate u = new OFSwUpdate();
                                    // The OptiFiber update form is shown only when ForceUpdate
                                    // returns true, and it is disposed either way.
                                    if (u.ForceUpdate())
                                    {
                                        u.ShowDialog();
                                    }
                                    u.Dispose();
                                }
                                break;
                            case ResultPlatform.MultiFiberPro:
                                {
                                    MFProSwUpdate u = new MFProSwUpdate();
                                    u.AutoUpdate();
                                }
                                break;
                            case ResultPlatform.LinkIQ:
                            case ResultPlatform.LinkIQDuo:
                                {
                                    LinkIqSwUpdate u = new LinkIqSwUpdate();
                                    u.AutoUpdate();
                                }
                                break;

                        }

                        // Usage is logged once the update call for the detected platform returns,
                        // using that platform's text from PlatformUsageText.
                        UsageTracker.Log("lwpc.testerUtility.softwareUpdate", PlatformUsageText(iTester));
                    }

                }
            }
            else
            {

                // NotSet means that none of the listed testers answered.
                MyMessageBox.Show(TextLib.Txt.NOT_CONNECTED_TO_VPN, LinkWareApp.Name);
            }
        }

        private void menuFile_PopupShowing(object sender, EventArgs e)
        {
            // The popup is clamped to the left edge of the working area of the screen under the
            // mouse pointer; the right edge is not adjusted. For example, with a working area
            // starting at X = 0, a popup at X = -40 moves to X = 0.
            Rectangle screenSize = Screen.GetWorkingArea(Cursor.Position);

            Point pop = menuFile.PopupLocation;
            if (pop.X < screenSize.Left)
            {
                pop.X = screenSize.Left;
                menuFile.PopupLocation = pop;
            }
        }

        private void ExportResultRawData()
        {
            // Runs only when the active MDI child is a document with at least one record;
            // otherwise nothing happens.
            DocForm df = ActiveMdiChild as DocForm;
            if (df != null)
            {
                LinkWareFile lwf = df.LwFile;
                if (lwf != null && df.Rec.RowCount > 0)
                {

                    TestRecord tRec = lwf.UpdateCurrentRecord(df.CurrentRow - 1);
                    if (tRec != null)
                    {
                        string errHead = "Failed to export result raw data: \r\n";
                        // ContainsRawData returns 1 when the record can be exported. 0 and the
                        // negative codes each map to a fixed reason; for example, -2 reports a
                        // copper result without raw data. Any other value is reported as unknown.
                        int r = tRec.ContainsRawData();
                        switch (r)
                        {
                            case 1:
                                break;
                            case 0:
                                MyMessageBox.Show(errHead + "Unsupported platform");
                                return;
                            case -1:
                                MyMessageBox.Show(errHead + "Versiv copper result does not contain a copper test");
                                return;
                            case -2:
                                MyMessageBox.Show(errHead + "Versiv copper result does not contain raw data");
                                return;
                            case -3:
                                MyMessageBox.Show(errHead + "Versiv Fiber result does not contain Image Test");
                                return;
                                default:
                                MyMessageBox.Show(errHead + "Unknown error");
                                return;
                        }
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.InitialDirectory = MySettings.TxtPath;
                        sfd.Filter = "Comma Separated (*.csv)|*.csv";
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            string file = sfd.FileName;
                            Cursor = Cursors.WaitCursor;
                            // ExportRawDataToCSV returns error text on failure and null or empty
                            // on success. The user is offered the chance to open the file only on
                            // success.
                            string errInfo = tRec.ExportRawDataToCSV(file);
                            Cursor = Cursors.Default;
                            if (!String.IsNullOrEmpty(errInfo))
                            {
                                MyMessageBox.Show(errHead + errInfo);
                            }
                            else
                            {
                                if (MyMessageBox.Show("Exported Versiv raw  data to csv file. Open file now?", "LinkWare", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    Process.Start(file);
                                }
                            }
                        }

                    }
                }
            }
        }
        private void menuLinkWareLive_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the LinkWare Live address is swallowed, so the click simply
                // does nothing.
                Process.Start(UrlMgr.LinkWareLive);

            }
            catch  {         }
        }

        private void tbLwLive_Click(object sender, EventArgs e)
        {
            // The toolbar button reuses the menu handler.
            menuLinkWareLive_Click(sender, e);
        }

        private void menuImport_PopupShowing(object sender, EventArgs e)
        {
            // The import, export, PDF, print and preview menus all share the same left-edge clamp.
            RepositionCutoffMenus(menuImport);
        }


        private void menuExport_PopupShowing(object sender, EventArgs e)
        {
           RepositionCutoffMenus(menuExport);
        }

        private void menuPDF_PopupShowing(object sender, EventArgs e)
        {
            RepositionCutoffMenus(menuPDF);
        }

        private void menuPrint_PopupShowing(object sender, EventArgs e)
        {
            RepositionCutoffMenus(menuPrint);
        }

        private void menuPreview_PopupShowing(object sender, EventArgs e)
        {
            RepositionCutoffMenus(menuPreview);
        }

        /// <summary>
        /// This is the same clamp as in menuFile_PopupShowing, for any menu button. X is raised to
        /// the working area's left edge when it lies left of it, and Y is kept.
        /// </summary>
        private void RepositionCutoffMenus(ButtonItem menuButton)
        {
            Rectangle screenSize = Screen.GetWorkingArea(Cursor.Position);

            Point pop = menuButton.PopupLocation;
            if (pop.X < screenSize.Left)
            {
                pop.X = screenSize.Left;
                menuButton.PopupLocation = pop;
            }
        }


        private void menuSignInOut_Click(object sender, EventArgs e)
        {
            // Works as a toggle. With cached credentials, it clears them and sets the registration
            // environment back to Production; without them, it calls CloudSyncMgr.Initialize. The
            // menu is rebuilt afterwards in both cases.
            if (MyAccountCredentials.AreCached)
            {
                MyAccountCredentials.ClearCache();
                RegistrationMgr.Environment = RegistrationMgr.ENV.Production;
            }
            else
            {
                CloudSyncMgr.Initialize(this);
            }
            InitSignInMenu();
        }

        private void menuOrg_Click(object sender, EventArgs e)
        {
            // Acts only when UserHasManyOrgs is true. CloudSyncMgr is initialized before
            // ChangeUserOrganization is called.
            if (MyAccountCredentials.UserHasManyOrgs)
            {
                CloudSyncMgr.Initialize(this);
                CloudSyncMgr.ChangeUserOrganization();
                InitSignInMenu();
            }
        }
        private void menuProdRegisterTestMode_Click(object sender, EventArgs e)
        {
            //turn Test Mode on/off for Prod Registration
            if (TestRegistrationMgr.InTestMode == true)
            {
                // The menu text names the action the next click will take, so it reads OFF while
                // test mode is on.
                TestRegistrationMgr.InTestMode = false;
                menuProdRegisterTestMode.Text = "Turn Prod Registration Test Mode ON";
            }
            else
            {
                TestRegistrationMgr.InTestMode = true;
                menuProdRegisterTestMode.Text = "Turn Prod Registration Test Mode OFF";
            }
             
        }

        private void timerLogUsage_Tick(object sender, EventArgs e)
        {
            // Each tick starts at most one background run, and each run posts at most one event,
            // so a backlog drains one event per tick. A tick that finds the worker busy is
            // skipped.
            if (UsageTracker.HasBufferedEvents)
            {
                if (!workerUsagePost.IsBusy)
                {
                    workerUsagePost.RunWorkerAsync();
                }
                else
                {
                    DebugConsole("Usage logging background worker is busy");
                }
            }
        }

        private void workerUsagePost_DoWork(object sender, DoWorkEventArgs e)
        {
            /* BACKGROUND TASK: Logs next usage event to be logged in the queue.         
            */

            Stopwatch logTimer = Stopwatch.StartNew();
            // HasBufferedEvents is checked again on the worker thread. An empty queue yields
            // false, which the completion handler treats as nothing to remove.
            e.Result = UsageTracker.HasBufferedEvents ? UsageTracker.LogNextEvent() : false;
            logTimer.Stop();
            long logLatency = logTimer.ElapsedMilliseconds;
            string sLogAction = (bool)e.Result ? "LOGGED USAGE" : "FAILED TO LOG USAGE";
            // The event that was posted is removed only later, in RunWorkerCompleted, so the
            // displayed size subtracts one on success. For example, a queue of 3 with a successful
            // post shows QUEUE_SIZE 2.
            int iQueueSize = (bool)e.Result ? UsageTracker.QueueSize - 1 : UsageTracker.QueueSize;

            //  DEBUGGING
            DebugConsole(String.Format("{0}: {1}  (LATENCY: {2} ms,  QUEUE_SIZE: {3})",
                sLogAction, UsageTracker.CurrentEventName, logLatency, iQueueSize));
        }

        /// <summary>
        /// The queue is changed only here, after the worker finishes. An event that failed to post
        /// stays queued and is tried again on a later tick.
        /// </summary>
        private void workerUsagePost_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //  last usage event was logged
            if (e.Error == null && (bool)e.Result)
            {
                // When DoWork throws, Result is not read and the event stays in the queue.
                UsageTracker.RemoveLoggedEventFromQueue();
            }
        }

        private void DebugConsole(string msg)
        {
            if (!String.IsNullOrEmpty(msg))
            {
                bool debug = LinkWareApp.Debug;
            }
        }

        private void menuRename_Click(object sender, EventArgs e)
        {
            // The dialog is filled with every record's short and long cable ID and its row,
            // walking rows 1 through RowCount. The record position is then put back to oldRow.
            RenameCableIdsDialog renameCable = new RenameCableIdsDialog();

            DocForm docForm = ActiveMdiChild as DocForm;
            LinkWareFile lwFile = docForm.LwFile;
            int oldRow = lwFile.CurrentRow;

            RecTbl rec = lwFile.Recs;
            for (int row = 1; row <= rec.RowCount; row++)
            {
                rec.Move(row);
                renameCable.AddCableID(rec.cableId, rec.cableIdLong, row);
            }
            rec.Move(oldRow);

            if (renameCable.ShowDialog() == DialogResult.OK)
            {

                // Each renamed item is written back by moving to its stored row, editing, setting
                // the new ID and updating. An item whose row cannot be moved to is skipped.
                foreach (RenameItem ri in renameCable.RenamedCableIdList)
                {
                    if (rec.Move(ri.tblRow))
                    {
                        rec.Edit();
                        rec.SetCableId(ri.newID);
                        rec.Update();
                    }
                }

                    lwFile.Modified = true;
                    // The first visible row is saved before RefreshList so the view can be
                    // restored afterwards.
                    int firstRow = docForm.List.FirstDisplayedScrollingRowIndex;
                    docForm.RefreshList();
                    // The refill selects the first row: the list goes back to the row and view of before, as the current record does below.
                    docForm.MoveTo(oldRow, firstRow);

                    //log rename of cable IDs 
                    if (renameCable.UsageRenameSequence == true)
                    {
                        UsageTracker.Log("lwpc.edit.renameCableIdSequence", "");
                    }
                    if (renameCable.UsageRenameIndividual == true)
                    {
                        UsageTracker.Log("lwpc.edit.renameCableIdIndividual", "");
                    }
                }

                // The file's current row is restored whether or not the dialog was accepted,
                // because the collecting pass moved the record position.
                lwFile.CurrentRow = oldRow;
         }

        private void menuNetwork_Click(object sender, EventArgs e)
        {

            InputBoxIP inputBox = new InputBoxIP();
            inputBox.Prompt = TextLib.Txt.NETWORK_DESC;
            inputBox.Caption = TextLib.Txt.NETWORK_TITLE;
            inputBox.IP = MySettings.VersivIP;
            inputBox.UseIP = MySettings.UseVersivIP;
            // With the IP option off, only the flag is cleared and the stored IP is kept for the
            // next time the dialog opens. tbAutoSwUpdate_Click passes the IP only while the flag
            // is on.
            if (inputBox.ShowDialog() == DialogResult.OK)
            {
                if (inputBox.UseIP == true)
                {
                    MySettings.VersivIP = inputBox.IP;
                    MySettings.UseVersivIP = true;
                }
                else
                {
                    MySettings.UseVersivIP = false;
                }
            }
        }
    }
}
