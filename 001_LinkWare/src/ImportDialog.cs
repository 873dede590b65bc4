/*
 * Runs a modal import dialog that shows where test records come from and where they will go, then
 * imports all or a chosen subset through an ImportManager. A caller passes the manager, source
 * name and platform to ShowDialog. The Load handler then reads the record count and source type,
 * sets icons and button texts, and registers the form with the manager as its IImportUI. During an
 * import the manager calls back into the progress, count, duplicate and message-pump methods. The
 * flag m_inProcess blocks the buttons from starting overlapping work while those callbacks pump
 * messages. Exit maps the manager's final ImportStatus to the form's DialogResult, which closes
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using Microsoft.WindowsAPICodePack.Taskbar;

using LinkWareData;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
    //**************************************************************************
    public class ImportDialog : Form, IImportUI
    {
        /// <summary>
        /// Holds both image lists and the timer, which InitializeComponent creates with this
        /// container, so Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.Controls.GroupPanel grpImportFrom;
        private DevComponents.DotNetBar.ButtonX btnChangeSource;
        private DevComponents.DotNetBar.Controls.GroupPanel grpImportTo;
        private DevComponents.DotNetBar.ButtonX btnChangeDestination;
        private System.Windows.Forms.Label labelDestination;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private DevComponents.DotNetBar.ButtonX btnImportAll;
        private DevComponents.DotNetBar.ButtonX btnSelect;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelPictureTester;
        private System.Windows.Forms.Label labelPictureImportTo;
        private System.Windows.Forms.ImageList imageList2;
        /// <summary>
        /// Drives every import step. If it is still null when Load runs, the dialog closes at once
        /// with Abort.
        /// </summary>
        private ImportManager m_importMgr;
        private DevComponents.DotNetBar.LabelX labelXImportFrom;
        /// <summary>
        /// Project tree offered by the location dialog. When it is null, UpdateImportToDisplay
        /// disables the destination button.
        /// </summary>
        private IRootNode606A m_606TreeData;
        private Node606APath m_defaultLocation;

        /// <summary>
        /// Destination the user picked, or null while the default applies. Once set, it is also
        /// pushed into the manager's CustomLocation.
        /// </summary>
        private Node606APath m_customLocation;
        /// <summary>
        /// New project name carried between runs of the location dialog; GetCustomTreeItem updates
        /// it by ref.
        /// </summary>
        private string m_newProject;
        /// <summary>
        /// New folder name kept the same way as m_newProject.
        /// </summary>
        private string m_newFolder;
        private string m_sourceName;
        private bool m_directImport;
        private bool m_flwdataImport;
        /// <summary>
        /// True while a manager call that can pump messages is running. Click handlers check it and
        /// return, because DoEvents inside those calls can deliver new clicks.
        /// </summary>
        private bool m_inProcess;
        /// <summary>
        /// Set only by btnChangeSource_Click, so the caller can tell a close meant "pick another
        /// source" from a plain cancel.
        /// </summary>
        private bool m_newSource;
        private ResultPlatform m_platform;
        private string m_defaultProject;
        /// <summary>
        /// Holds the answer from the last SkipDuplicates prompt. btnImportAll_Click resets it on
        /// every click.
        /// </summary>
        private bool m_IsSkipped;  //  defaults to false
        /// <summary>
        /// Chooses which bars StartProgress shows: Top is progressBar1, fed by UpdateMinorProgress,
        /// and Bottom is progressBar2, fed by UpdateMajorProgress.
        /// </summary>
        private enum ProgressBarID
        {
            TopProgressBar,
            BottomProgressBar,
            BothProgressBars
        };

        /**********************************************************************/
        public ImportManager ImportMgr
        {
            // Set-only. Callers of ShowDialogDirectImport or ShowDialogFlwdataImport must set this
            // first, because those entry points take no manager and Load aborts without one.
            set { m_importMgr = value; }
        }

        /**********************************************************************/
        public string SourceName
        {
            // Set-only source text for the import-from label, used by the entry points that take
            // no arguments.
            set { m_sourceName = value; }
        }

        /**********************************************************************/
        public bool NewSource
        {
            // Read by the caller after the dialog closes to decide whether to prompt for a new
            // folder, file or USB location.
            get { return m_newSource; }
        }

        /**********************************************************************/
        public ImportDialog()
        {
            m_importMgr = null;
            m_606TreeData = null;
            m_inProcess = false;
            m_defaultLocation = null;
            m_newSource = false;
            m_platform = ResultPlatform.NotSet;
            m_newProject = "";
            m_newFolder = "";

            // Fields are reset before the designer code runs, so nothing from a previous use leaks
            // into a new instance.
            InitializeComponent();

        }  //  ImportDialog()

        /**********************************************************************/
        public new DialogResult ShowDialog()
        {
            // Hides the base method and returns Abort without showing the form, so the dialog can
            // only open through the entry points below that prepare its state.
            return DialogResult.Abort;
        }
        /**********************************************************************/
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            return DialogResult.Abort;
        }
        /**********************************************************************/
        public DialogResult ShowDialog(ImportManager impMgr, string sourceName, ResultPlatform platform, string project = "")
        {
            // A null manager returns Abort without showing anything. The project argument defaults
            // to empty, which makes UpdateImportToDisplay show the generic "project from test
            // result" text.
            if (impMgr == null)
                return DialogResult.Abort;
            m_importMgr = impMgr;
            m_sourceName = sourceName;
            m_platform = platform;
            m_defaultProject = project;
            return base.ShowDialog();
           
        }   //  ShowDialog()

        /**********************************************************************/
        public DialogResult ShowDialogDirectImport()
        {
            // Shows the dialog using whatever ImportMgr and SourceName were set beforehand. In
            // Load, this flag hides the select button.
            m_directImport = true;
            return base.ShowDialog();
        }

        /**********************************************************************/
        public DialogResult ShowDialogFlwdataImport()
        {
            // Sets a flag and shows the dialog the same way as the direct-import entry point.
            m_flwdataImport = true;
            return base.ShowDialog();
        }

        /**********************************************************************/
        private void ImportDialog_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            Text = Txt.TB_IMP;

            // Setting DialogResult inside Load closes the modal form once Load returns, so each
            // early exit here ends the dialog with that result.
            if (m_importMgr == null)
            {
                DialogResult = DialogResult.Abort;
                return;
            }

            int recCount = m_importMgr.RecordCount;
            // A negative count is treated as a failure to read the source and closes with Cancel.
            // A count of zero is still shown, with the import buttons disabled further down.
            if (recCount < 0)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            bool fileFolderImport = false;
            bool isCloudImport = false;
            // The source type picks the tester icon and the change-source button text. Tester and
            // Cloud sources hide that button, because btnChangeSource_Click acts only for Folder,
            // File and Usb.
            if (m_importMgr.SourceType == RecordSourceType.Tester)
            {
                // Platforms not listed here leave the icon index the designer set. NotSet shares
                // the first case.
                switch (m_platform)
                {
                    case ResultPlatform.NotSet:
                    case ResultPlatform.Dtx:
                        labelPictureTester.ImageIndex = (int)(ProductImage.DTX);
                        break;

                    case ResultPlatform.DspGranite:
                        labelPictureTester.ImageIndex = (int)(ProductImage.DSP);
                        break;

                    case ResultPlatform.Mantis:
                        labelPictureTester.ImageIndex = (int)(ProductImage.DSX);
                        break;

                    case ResultPlatform.SimplifiberPro:
                    case ResultPlatform.Simplifiber:
                        labelPictureTester.ImageIndex = (int)(ProductImage.SIMPLIFIBER);
                        break;

                    case ResultPlatform.Certifiber:
                        labelPictureTester.ImageIndex = (int)(ProductImage.CERTIFIBER);
                        break;

                    case ResultPlatform.MultiFiberPro:
                        labelPictureTester.ImageIndex = (int)(ProductImage.FUSION);
                        break;

                    case ResultPlatform.LinkIQ:
                        labelPictureTester.ImageIndex = (int)(ProductImage.ARROYO);
                        break;
                }
                btnChangeSource.Visible = false;

            }
            else if (m_importMgr.SourceType == RecordSourceType.Folder)
            {
                labelPictureTester.ImageIndex = (int)ProductImage.CLOSE;
                btnChangeSource.Text = Txt.SELECT_FOLDER;
                fileFolderImport = true;

            }
            else if (m_importMgr.SourceType == RecordSourceType.File)
            {
                labelPictureTester.ImageIndex = (int)ProductImage.LF_PC;
                btnChangeSource.Text = Txt.SELECT_FILE;
                fileFolderImport = true;
            }
            else if (m_importMgr.SourceType == RecordSourceType.Usb)
            {
                labelPictureTester.ImageIndex = (int)ProductImage.USB;
                btnChangeSource.Text = Txt.CHANGE_LOCATION;
                fileFolderImport = true;
            }
            else if (m_importMgr.SourceType == RecordSourceType.Cloud)
            {
                isCloudImport = true;
                labelPictureTester.ImageIndex = (int)ProductImage.LW_LIVE;
                btnChangeSource.Visible = false;
            }
            else
            {
                // Any other source type is logged inside its own context, reported as an internal
                // error and aborted.
                Log.StartContext("Loading Import Dialog");

                Err.DisplayInternalErrorLater(string.Format("Unsupported Importer Type: {0}",
                    m_importMgr.SourceType.ToString()));

                Log.EndContext();
                DialogResult = DialogResult.Abort;
                return;
            }

            // Folder, file and USB sources pass the name through FitPath, while tester and cloud
            // names go into Text unchanged.
            if (fileFolderImport)
                labelXImportFrom.FitPath(m_sourceName);
            else
                labelXImportFrom.Text = m_sourceName;

            btnChangeDestination.Text = Txt.SELECT_TREE_ITEM;

            // The tree and default location must be read before UpdateImportToDisplay, which
            // depends on m_606TreeData.
            m_606TreeData = m_importMgr.RecordStore606AHierarchy;
            m_defaultLocation = m_importMgr.DefaultLocation;
            UpdateImportToDisplay();

            // Hides both bars and clears the status label, so the status text must be set after
            // this call.
            StopProgress();

            // The connection is opened here for every importer except RalriTixunication.
            if (!(m_importMgr.m_importer is TesterArroyo.RalriTixunication))
            {
                m_importMgr.InitConnection();
            }


            if (recCount > 0)
            {
                labelStatus.Text = string.Format("{0}: {1}", Txt.RECORDS_TO_IMPORT, recCount);
            }
            else
                labelStatus.Text = isCloudImport ? Txt.CLOUD_IMPORT_NO_NEW_DATA : Txt.NO_TEST_DATA;

            // Registers this form as the manager's IImportUI, so the progress, count, duplicate
            // and message-box callbacks below reach this dialog.
            m_importMgr.SetUiInterface(this);

            btnImportAll.Text = Txt.IMPORT_ALL;
            btnSelect.Text = Txt.IMPORT_SEL;
            btnCancel.Text = Txt.CANCEL;

            if (recCount == 0)
            {
                btnImportAll.Enabled = false;
                btnSelect.Enabled = false;
            }

            // For a direct import the select button is hidden and Import All moves to its x
            // position, keeping its own y.
            if (m_directImport)
            {
                btnSelect.Visible = false;
                btnImportAll.Location = new Point(btnSelect.Location.X, btnImportAll.Location.Y);
            }

            Cursor = Cursors.Default;
        }

        /**********************************************************************/
        private void btnChangeSource_Click(object sender, EventArgs e)
        {
            if (m_inProcess)
                return;

            // Only path-based sources can be changed. Close() on a modal form ends it with Cancel,
            // and NewSource tells the caller to ask for a new location.
            if (m_importMgr.SourceType == RecordSourceType.Folder
                || m_importMgr.SourceType == RecordSourceType.File
                || m_importMgr.SourceType == RecordSourceType.Usb)
            {
                m_newSource = true;
                Close();
            }

        }   //  btnChangeSource_Click()

        /**********************************************************************/
        private void btnChangeDestination_Click(object sender, EventArgs e)
        {
            if (m_inProcess)
                return;

            // The current custom location is offered as the preselected item only when no new
            // project or folder name is pending. Otherwise the selector receives null.
            Node606APath defaultForSelector = (string.IsNullOrEmpty(m_newFolder) &&
                string.IsNullOrEmpty(m_newProject)) ? m_customLocation : null;

            using (ImportLocationDialog importLocDialog = new ImportLocationDialog(m_606TreeData,
                                                        m_defaultLocation,
                                                        defaultForSelector,
                                                        m_newProject,
                                                        m_newFolder,
                                                        m_defaultProject))
            {
                if (importLocDialog.ShowDialog() == DialogResult.OK)
                {
                    // The ref arguments update the pending project and folder names. The result
                    // goes to the manager so the import writes to it, and the labels are redrawn.
                    m_customLocation = importLocDialog.GetCustomTreeItem(ref m_newProject, ref m_newFolder);
                    m_importMgr.CustomLocation = m_customLocation;
                    UpdateImportToDisplay(); 
                }
            }
        }  //  btnChangeDestination_Click()

        /**********************************************************************/
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (m_inProcess)
                return;

            try
            {
                btnSelect.Enabled = false;
                btnImportAll.Enabled = false;

                Cursor = Cursors.WaitCursor;
                // The timer calls CheckTaskMgr and pumps messages every 200 ms while it runs.
                timer1.Start(); //  allow image to refresh without this thread 

                //  this doesn't take a direct path so we need to get it ready with the progress label
                StartProgress(ProgressBarID.BottomProgressBar, Txt.LOAD_SUM_INFO + "...");
                // The re-entry guard covers only SetupToSelect. The selection dialog that follows
                // is modal and raises its own guard before importing.
                m_inProcess = true;
                ImportStatus status = m_importMgr.SetupToSelect();
                m_inProcess = false;

                // Exit maps any status besides Canceled and Abort to OK, so a failed setup still
                // closes the dialog.
                if (status != ImportStatus.OK)
                {
                    Exit(status);
                    return;
                }

                timer1.Stop();

                //  the next process allows showing the previous content updates

                for (int i = 0; i < 5; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                StopProgress();
                Cursor = Cursors.Default;
                ImportRecInfoCatalog importRecInfoCatalog = m_importMgr.RecordCatalog;

                if (importRecInfoCatalog != null)
                {
                    // Cloud sources show a fixed literal name in the selector; every other source
                    // shows m_sourceName.
                    importRecInfoCatalog.RecordSourceName = (m_importMgr.SourceType == RecordSourceType.Cloud) ? "LinkWare™ Live" : m_sourceName;

                    ImportRecordSelector recSelector = new ImportRecordSelector(importRecInfoCatalog,
                                                                    m_importMgr.AllowUpdateCableIDs());
                    using (RecordSelectDialog recordSelectDialog = new RecordSelectDialog())
                    {
                        var img = labelPictureTester.Image;
                        // The tester icon is cast to Bitmap and shown in the selector. Only an OK
                        // result with at least one selected record leads to ImportSelected.
                        // Anything else falls through to the "no reports" status and leaves this
                        // dialog open.
                        if (recordSelectDialog.ShowDialog(recSelector,(Bitmap) img)
                            == DialogResult.OK
                            && importRecInfoCatalog.SelectedRecordCount > 0)
                        {

                            m_inProcess = true;
                            btnImportAll.Enabled = false;
                            btnSelect.Enabled = false;
                            btnChangeSource.Enabled = false;
                            btnChangeDestination.Enabled = false;

                            // All four buttons stay disabled while ImportSelected pumps messages
                            // through the callbacks, and are re-enabled before Exit sets the
                            // result.
                            status = m_importMgr.ImportSelected();

                            btnImportAll.Enabled = true;
                            btnSelect.Enabled = true;
                            btnChangeSource.Enabled = true;
                            btnChangeDestination.Enabled = true;
                            m_inProcess = false;

                            Exit(status);
                            return;
                        }

                    }  //  scope for disposable recordSelectDialog
                }  //  'if' valid importRecInfoCatalog

                // Reached when the catalog is null or the selector was dismissed or left empty.
                labelStatus.Text = Txt.NO_REPS;
            }
            catch (Exception ex)
            {
                // Restore the idle state and report the error.
                m_inProcess = false;
                timer1.Stop();
                StopProgress();
                Cursor = Cursors.Default;
                btnChangeSource.Enabled = true;
                btnChangeDestination.Enabled = true;
                btnCancel.Enabled = true;
                Err.DisplayInternalErrorLater(ex.Message);
            }
            finally
            {
                // Runs on every path, including after Exit, so the two import buttons never stay
                // disabled.
                btnSelect.Enabled = true;
                btnImportAll.Enabled = true;
            }

        }   //  btnSelect_Click()

        /**********************************************************************/
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // During an import, Cancel only asks the manager to stop and disables itself. The
            // running call then returns a status that Exit turns into the dialog result.
            if (m_inProcess)
            {
                btnCancel.Enabled = false;
                Cursor = Cursors.WaitCursor;
                m_importMgr.Cancel();
            }
            else
                DialogResult = DialogResult.Cancel;

        }   //  btnCancel_Click()

        /**********************************************************************/
        private void btnImportAll_Click(object sender, EventArgs e)
        {
            m_IsSkipped = false;
            if (m_inProcess)
                return;

            List<string> cableIDSequence = null;

            // A cable-ID sequence is asked for only when the manager allows updating cable IDs.
            // Otherwise null is passed to ImportAll.
            if (m_importMgr.AllowUpdateCableIDs())
            {
                bool base1to3 = false;

                while (!base1to3)
                {
                    //  put up the cable id number sequence dialog (warts and all)
                    cableIDSequence = CableIdSequenceDialog.PromptSequence(50, 2000, m_importMgr.CableIDBase + "001", m_importMgr.CableIDBase + m_importMgr.RecordCount.ToString("D3"));

                    // A null sequence means the prompt was dismissed, and the click ends without
                    // importing.
                    if (cableIDSequence == null)
                        return;

                    // Only a sequence at least as long as the record count is accepted. For
                    // example, 10 IDs for 12 records shows the count message, where Retry prompts
                    // again and Cancel ends the click.
                    if (cableIDSequence.Count >= m_importMgr.RecordCount)
                    {
                        //  We have a decently sized sequence to be used for updating the cable IDs
                        //  upon importing.
                        base1to3 = true;
                    }
                    else
                    {
                        if (MyMessageBox.Show(String.Format(Txt.IDLIST_INVALID_SEQ_COUNT,
                                                cableIDSequence.Count, m_importMgr.RecordCount),
                                                "",
                                                MessageBoxButtons.RetryCancel)
                            == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
            }

            StartProgress(ProgressBarID.BottomProgressBar, Txt.READING_REC_INFO + "...");

            // The guard and the disabled buttons cover only ImportAll. Clicks delivered by
            // DoEvents inside it return early, except Cancel, which calls the manager's Cancel.
            m_inProcess = true;
            btnImportAll.Enabled = false;
            btnSelect.Enabled = false;
            btnChangeSource.Enabled = false;
            btnChangeDestination.Enabled = false;
            ImportStatus status = m_importMgr.ImportAll(cableIDSequence);
            m_inProcess = false;
            btnImportAll.Enabled = true;
            btnSelect.Enabled = true;
            btnChangeSource.Enabled = true;
            btnChangeDestination.Enabled = true;
            Exit(status);

            // Runs after Exit has already set DialogResult. The form closes once this handler
            // returns, so the bars are cleared first.
            StopProgress();

        }   //  btnImportAll_Click()

        /**********************************************************************/
        private void Exit(ImportStatus status)
        {
            // Blocks the UI thread for one second before closing, which leaves the last counts and
            // progress on screen that long.
            System.Threading.Thread.Sleep(1000);
            switch (status)
            {
                case ImportStatus.OK:
                    DialogResult = DialogResult.OK;
                    break;

                case ImportStatus.Canceled:
                    DialogResult = DialogResult.Cancel;
                    break;

                case ImportStatus.Abort:
                    DialogResult = DialogResult.Abort;
                    break;

                // Any status other than Canceled or Abort closes the dialog with OK, just as
                // OK does.
                default:
                    DialogResult = DialogResult.OK;
                    break;
            }
        }   //  Exit()

        /**********************************************************************/
        public void ProcessUIEvents()
        {
            // Part of the callback set: pumps pending window messages so the form repaints and
            // takes clicks while the manager works on this thread.
            Application.DoEvents();
        }   //  ProcessUIEvents()

        /**********************************************************************/
        public void DisplayCounts(int imported, int skipped, int failures, int recCount)
        {
            // Starts with the imported-of-total text and appends the skipped and failed parts,
            // each after two spaces, only when its count is above zero. For example, 0 skipped and
            // 1 failed adds only the failure part.
            string sMsg = string.Format(Txt.IMPORTED_COUNT, imported, recCount);

            if (skipped > 0)
                sMsg += "  " + string.Format(Txt.SKIPPED_COUNT, skipped);

            if (failures > 0)
                sMsg += "  " + string.Format(Txt.FAILED_COUNT, failures);

            labelStatus.Text = sMsg;

        }   //  DisplayCounts()

        /**********************************************************************/
        public void ShowmessageBox(string cableID)
        {
            // The message is FAILED_CREATE, one space, then the cable ID.
            MyMessageBox.Show(Txt.FAILED_CREATE + string.Empty.PadLeft(1) + cableID, LinkWareApp.Name,
    MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /**********************************************************************/
        public bool SkipDuplicates()
        {
            // Yes means skip all duplicates. The answer is stored in m_IsSkipped and returned to
            // the manager.
            DialogResult result = System.Windows.Forms.MessageBox.Show(Txt.IMPORT_SKIP_ALL, Txt.IMPORTED_PREV, System.Windows.Forms.MessageBoxButtons.YesNo);
            m_IsSkipped = (result == System.Windows.Forms.DialogResult.Yes);
            return m_IsSkipped;
        }
        /**********************************************************************/
        public void UpdateMinorProgress(int progress, int maxValue, string info)
        {
            if (!progressBar1.Visible)
                progressBar1.Visible = true;

            // The range is reset only when the maximum changes, and Minimum and Maximum are set
            // before Value so the new value falls inside the range.
            if (progressBar1.Maximum != maxValue)
            {
                progressBar1.Minimum = 0;
                progressBar1.Maximum = maxValue;
            }
            progressBar1.Value = progress;
        }   //  UpdateMinorProgress()

        /**********************************************************************/
        public void UpdateMajorProgress(int progress, int maxValue, string info)
        {
            // A progress value above the maximum is ignored, because ProgressBar.Value throws when
            // set outside Minimum to Maximum.
            if (progress > maxValue)
                return;

            if (!progressBar2.Visible)
                progressBar2.Visible = true;

            if (progressBar2.Maximum != maxValue)
            {
                progressBar2.Minimum = 0;
                progressBar2.Maximum = maxValue;
            }
            progressBar2.Value = progress;

            // Mirrors the bottom bar on the taskbar button where the platform supports it, then
            // pumps messages so the bar repaints during the import.
            if (TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressValue(progress, maxValue);
            }

            Application.DoEvents();
        }   //  UpdateMajorProgress()

        /**********************************************************************/
        private void StartProgress(ProgressBarID whichProgBars, string text)
        {
            // Resets both bars and clears the label first, so only the chosen bars become visible
            // and the new text is not wiped.
            StopProgress();

            progressBar1.Visible = (whichProgBars == ProgressBarID.TopProgressBar) ||
                                    (whichProgBars == ProgressBarID.BothProgressBars);
            progressBar1.Step = 1;

            progressBar2.Visible = (whichProgBars == ProgressBarID.BottomProgressBar) ||
                                    (whichProgBars == ProgressBarID.BothProgressBars);
            progressBar2.Step = 1;

            labelStatus.Text = text;
            // Set Normal State, Note that this requires an API Code Pack       
            if (TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);
            }
        }   //  StartProgress()

        /**********************************************************************/
        private void StopProgress()
        {
            // Value is set to zero before the bar is hidden, so the next StartProgress begins from
            // an empty bar.
            progressBar1.Minimum = 0;
            progressBar1.Value = 0;
            progressBar1.Visible = false;

            progressBar2.Minimum = 0;
            progressBar2.Value = 0;
            progressBar2.Visible = false;

            labelStatus.Text = "";
            if (TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
            }
        }   //  StopProgress()

        /**********************************************************************/
        private void UpdateImportToDisplay()
        {
            // Without a tree, no destination can be chosen: the custom choice is dropped and the
            // destination button is disabled.
            if (m_606TreeData == null)
            {
                m_customLocation = null;
                btnChangeDestination.Enabled = false;
                return;
            }

            btnChangeDestination.Enabled = true;

            if (m_customLocation != null)
            {
                // A null leaf ID leaves the label and icon as they were.
                Node606AID itemId = m_customLocation.GetLeafNodeID();

                if (itemId != null)
                {
                    labelDestination.Text = itemId.Name;

                    switch (itemId.Level)
                    {
                        // Levels not listed below get the CLOSE image.
                        default:
                            labelPictureImportTo.ImageIndex = (int)ComponentImage.CLOSE;
                            break;

                        case Node606ALevel.Project:
                            labelPictureImportTo.ImageIndex = (int)ComponentImage.PROJECT;
                            break;

                        case Node606ALevel.Site:
                            labelPictureImportTo.ImageIndex = (int)ComponentImage.SITE;
                            break;

                        case Node606ALevel.Building:
                            labelPictureImportTo.ImageIndex = (int)ComponentImage.BUILDING;
                            break;

                        case Node606ALevel.Floor:
                            labelPictureImportTo.ImageIndex = (int)ComponentImage.FLOOR;
                            break;

                        case Node606ALevel.Room:
                            labelPictureImportTo.ImageIndex = (int)ComponentImage.CLOSET;
                            break;

                        case Node606ALevel.Rack:
                            labelPictureImportTo.ImageIndex = (int)ComponentImage.RACK;
                            break;

                        case Node606ALevel.Patch:
                            labelPictureImportTo.ImageIndex = (int)ComponentImage.PATCH;
                            break;
                    }
                }
            }
            else 
            {              
                // With no custom choice, the label shows the project passed to ShowDialog, or the
                // generic text when that is empty. Both use the project icon.
                if (!string.IsNullOrEmpty(m_defaultProject))
                {
                    labelDestination.Text = m_defaultProject;
                    labelPictureImportTo.ImageIndex = (int)ComponentImage.PROJECT;
                    return;
                }
                labelDestination.Text = Txt.PROJECT_FROM_TEST_RESULT;
                labelPictureImportTo.ImageIndex = (int)ComponentImage.PROJECT;
            }
        }   //  UpdateImportToDisplay()
     

        /**********************************************************************/
        private void timer1_Tick(object sender, EventArgs e)
        {
            // A tick can arrive before a manager is set, so the null check keeps it from calling
            // into nothing.
            if (m_importMgr != null)
            {
                m_importMgr.CheckTaskMgr();
                Application.DoEvents();
            }
        }   //  timer1_Tick()

        /**********************************************************************/
        private void ImportDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the taskbar progress on every close path, including early closes from Load.
            if (TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
            }
        }

        /**********************************************************************/
        private void ImportDialog_HelpRequested(Object sender, HelpEventArgs hlpevent)
        {
            // Opens the import help topic when the user asks for help, for example with F1.
            LwHelp.ShowTopic(LwHelpTopic.Import);
        }



        /**********************************************************************/
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes both image lists and the timer, since they
            // were created in it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /**********************************************************************/
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDialog));
            this.grpImportFrom = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelXImportFrom = new DevComponents.DotNetBar.LabelX();
            this.labelPictureTester = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnChangeSource = new DevComponents.DotNetBar.ButtonX();
            this.grpImportTo = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelPictureImportTo = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.btnChangeDestination = new DevComponents.DotNetBar.ButtonX();
            this.labelDestination = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.btnImportAll = new DevComponents.DotNetBar.ButtonX();
            this.btnSelect = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.labelStatus = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grpImportFrom.SuspendLayout();
            this.grpImportTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpImportFrom
            // 
            this.grpImportFrom.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpImportFrom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpImportFrom.Controls.Add(this.labelXImportFrom);
            this.grpImportFrom.Controls.Add(this.labelPictureTester);
            this.grpImportFrom.Controls.Add(this.btnChangeSource);
            this.grpImportFrom.Location = new System.Drawing.Point(20, 11);
            this.grpImportFrom.Name = "grpImportFrom";
            this.grpImportFrom.Size = new System.Drawing.Size(557, 97);
            // 
            // 
            // 
            this.grpImportFrom.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpImportFrom.Style.BackColorGradientAngle = 90;
            this.grpImportFrom.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpImportFrom.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImportFrom.Style.BorderBottomWidth = 1;
            this.grpImportFrom.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpImportFrom.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImportFrom.Style.BorderLeftWidth = 1;
            this.grpImportFrom.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImportFrom.Style.BorderRightWidth = 1;
            this.grpImportFrom.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImportFrom.Style.BorderTopWidth = 1;
            this.grpImportFrom.Style.Class = "";
            this.grpImportFrom.Style.CornerDiameter = 4;
            this.grpImportFrom.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpImportFrom.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpImportFrom.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.grpImportFrom.StyleMouseDown.Class = "";
            this.grpImportFrom.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpImportFrom.StyleMouseOver.Class = "";
            this.grpImportFrom.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpImportFrom.TabIndex = 0;
            this.grpImportFrom.Text = "Import From";
            // 
            // labelXImportFrom
            // 
            this.labelXImportFrom.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelXImportFrom.BackgroundStyle.Class = "";
            this.labelXImportFrom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXImportFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXImportFrom.ForeColor = System.Drawing.Color.Black;
            this.labelXImportFrom.Location = new System.Drawing.Point(45, 18);
            this.labelXImportFrom.Name = "labelXImportFrom";
            this.labelXImportFrom.Size = new System.Drawing.Size(499, 20);
            this.labelXImportFrom.TabIndex = 4;
            this.labelXImportFrom.Text = "DTX-1800 SN:  1234567";
            this.labelXImportFrom.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXImportFrom.WordWrap = true;
            // 
            // labelPictureTester
            // 
            this.labelPictureTester.BackColor = System.Drawing.Color.Transparent;
            this.labelPictureTester.ImageIndex = 2;
            this.labelPictureTester.ImageList = this.imageList1;
            this.labelPictureTester.Location = new System.Drawing.Point(6, 9);
            this.labelPictureTester.Name = "labelPictureTester";
            this.labelPictureTester.Size = new System.Drawing.Size(30, 35);
            this.labelPictureTester.TabIndex = 3;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "close.bmp");
            this.imageList1.Images.SetKeyName(1, "lw.bmp");
            this.imageList1.Images.SetKeyName(2, "dtx.bmp");
            this.imageList1.Images.SetKeyName(3, "dsp.bmp");
            this.imageList1.Images.SetKeyName(4, "omni.bmp");
            this.imageList1.Images.SetKeyName(5, "Mantis.bmp");
            this.imageList1.Images.SetKeyName(6, "opti.bmp");
            this.imageList1.Images.SetKeyName(7, "certifiber.bmp");
            this.imageList1.Images.SetKeyName(8, "simplifiber.bmp");
            this.imageList1.Images.SetKeyName(9, "LW-Live_icon.png");
            this.imageList1.Images.SetKeyName(10, "USB.bmp");
            // 
            // btnChangeSource
            // 
            this.btnChangeSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnChangeSource.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnChangeSource.Location = new System.Drawing.Point(371, 44);
            this.btnChangeSource.Name = "btnChangeSource";
            this.btnChangeSource.Size = new System.Drawing.Size(173, 24);
            this.btnChangeSource.TabIndex = 1;
            this.btnChangeSource.Text = "Change Location";
            this.btnChangeSource.Click += new System.EventHandler(this.btnChangeSource_Click);
            // 
            // grpImportTo
            // 
            this.grpImportTo.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpImportTo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpImportTo.Controls.Add(this.labelPictureImportTo);
            this.grpImportTo.Controls.Add(this.btnChangeDestination);
            this.grpImportTo.Controls.Add(this.labelDestination);
            this.grpImportTo.Location = new System.Drawing.Point(20, 126);
            this.grpImportTo.Name = "grpImportTo";
            this.grpImportTo.Size = new System.Drawing.Size(557, 82);
            // 
            // 
            // 
            this.grpImportTo.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpImportTo.Style.BackColorGradientAngle = 90;
            this.grpImportTo.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpImportTo.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImportTo.Style.BorderBottomWidth = 1;
            this.grpImportTo.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpImportTo.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImportTo.Style.BorderLeftWidth = 1;
            this.grpImportTo.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImportTo.Style.BorderRightWidth = 1;
            this.grpImportTo.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpImportTo.Style.BorderTopWidth = 1;
            this.grpImportTo.Style.Class = "";
            this.grpImportTo.Style.CornerDiameter = 4;
            this.grpImportTo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpImportTo.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpImportTo.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.grpImportTo.StyleMouseDown.Class = "";
            this.grpImportTo.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpImportTo.StyleMouseOver.Class = "";
            this.grpImportTo.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpImportTo.TabIndex = 1;
            this.grpImportTo.Text = "Import To";
            // 
            // labelPictureImportTo
            // 
            this.labelPictureImportTo.BackColor = System.Drawing.Color.Transparent;
            this.labelPictureImportTo.ImageIndex = 1;
            this.labelPictureImportTo.ImageList = this.imageList2;
            this.labelPictureImportTo.Location = new System.Drawing.Point(6, 10);
            this.labelPictureImportTo.Name = "labelPictureImportTo";
            this.labelPictureImportTo.Size = new System.Drawing.Size(30, 35);
            this.labelPictureImportTo.TabIndex = 4;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "close.bmp");
            this.imageList2.Images.SetKeyName(1, "project.bmp");
            this.imageList2.Images.SetKeyName(2, "site.bmp");
            this.imageList2.Images.SetKeyName(3, "building.bmp");
            this.imageList2.Images.SetKeyName(4, "floor.bmp");
            this.imageList2.Images.SetKeyName(5, "closet.bmp");
            this.imageList2.Images.SetKeyName(6, "rack.bmp");
            this.imageList2.Images.SetKeyName(7, "patch.bmp");
            // 
            // btnChangeDestination
            // 
            this.btnChangeDestination.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnChangeDestination.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnChangeDestination.Location = new System.Drawing.Point(371, 7);
            this.btnChangeDestination.Name = "btnChangeDestination";
            this.btnChangeDestination.Size = new System.Drawing.Size(176, 38);
            this.btnChangeDestination.TabIndex = 3;
            this.btnChangeDestination.Text = "Change Location";
            this.btnChangeDestination.Click += new System.EventHandler(this.btnChangeDestination_Click);
            // 
            // labelDestination
            // 
            this.labelDestination.AutoSize = true;
            this.labelDestination.BackColor = System.Drawing.Color.Transparent;
            this.labelDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDestination.Location = new System.Drawing.Point(40, 19);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Size = new System.Drawing.Size(133, 15);
            this.labelDestination.TabIndex = 2;
            this.labelDestination.Text = "Default Tester Location";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 244);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(556, 20);
            this.progressBar1.TabIndex = 2;
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(20, 268);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(556, 20);
            this.progressBar2.TabIndex = 3;
            // 
            // btnImportAll
            // 
            this.btnImportAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImportAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnImportAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportAll.Location = new System.Drawing.Point(20, 300);
            this.btnImportAll.Name = "btnImportAll";
            this.btnImportAll.Size = new System.Drawing.Size(173, 33);
            this.btnImportAll.TabIndex = 4;
            this.btnImportAll.Text = "Import All Records";
            this.btnImportAll.Click += new System.EventHandler(this.btnImportAll_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelect.Location = new System.Drawing.Point(224, 300);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(168, 33);
            this.btnSelect.TabIndex = 5;
            this.btnSelect.Text = "Select Records To Import";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(419, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(157, 33);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(17, 220);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(161, 17);
            this.labelStatus.TabIndex = 7;
            this.labelStatus.Text = "Records To Import: 0";
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ImportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(593, 345);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnImportAll);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.grpImportTo);
            this.Controls.Add(this.grpImportFrom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportDialog_FormClosing);
            this.Load += new System.EventHandler(this.ImportDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportDialog_HelpRequested);
            this.grpImportFrom.ResumeLayout(false);
            this.grpImportTo.ResumeLayout(false);
            this.grpImportTo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }  //  InitializeComponent()

    }
}
