/*
 * Downloads a software update package into the user's temp folder while showing progress, asks the
 * user whether to update, and passes the downloaded file to a tester-specific updater. SwUpdate
 * either skips the prompt because of a per-version registry flag or asks the user. For automatic
 * packages it reuses a temp file whose length matches, or else shows this form modally. Load opens
 * the temp file and starts a BackgroundWorker; that worker issues an async web request and blocks
 * on a ManualResetEvent, which the static read callbacks set when the stream ends, fails or is
 * canceled. A timer polls the shared static byte counter for progress and throughput, FinishedTask
 * accepts the download only if the file length matches, and UpdateTester hands TempUpdatePath to
 * the matching platform updater.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Taskbar;
using TesterInterfaceBase;
using TextLib;
using TesterInterfaceBase.Communication;

namespace LinkWare
{
    /// <summary>
    /// The download counters, cancel flag and wait event are static, so the static async callbacks
    /// can reach them without an instance; every instance shares them.
    /// </summary>
    public class SwUpdaterDialog : Form
    {
        /// <summary>
        /// Package metadata; its Length is the expected byte count, used both for the percentage
        /// and for the final size check.
        /// </summary>
        SwUpdater.SwPackage m_updateInfo = null;
        /// <summary>
        /// Set in Load to the temp folder plus the package file name; SwUpdate uses it once the
        /// dialog returns OK.
        /// </summary>
        string m_tmpFile;
        /// <summary>
        /// Bytes written to the temp file so far, added by ReadCallBack on a thread-pool thread and
        /// read by the timer on the UI thread.
        /// </summary>
        static int m_readCount;
        /// <summary>
        /// Set by the Cancel button and acted on only when the next read completes.
        /// </summary>
        static bool m_canceled;
        /// <summary>
        /// Signaled by a callback when the download ends for any reason; DoWork blocks on it before
        /// closing the file.
        /// </summary>
        private static ManualResetEvent m_manRestEvent;
        private static Stopwatch m_sw;
        /// <summary>
        /// Byte count and elapsed seconds at the previous tick, used to turn totals into a per-tick
        /// rate.
        /// </summary>
        static int m_lastRead;
        static double m_lastSec;
        /// <summary>
        /// Ring of the last three throughput samples in KB/s; NaN marks a slot that has not been
        /// filled yet.
        /// </summary>
        static double[] m_throughChunks;
        /// <summary>
        /// Next slot to overwrite, cycling 0, 1, 2.
        /// </summary>
        static int m_curChunk;
        /// <summary>
        /// The constructor turns taskbar progress on; callers can turn it off through
        /// TaskbarProgress.
        /// </summary>
        bool m_taskbarProgress;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.Controls.GroupPanel gp1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker worker1;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.Label lblTotal;
        private DevComponents.DotNetBar.Controls.CircularProgress cp1;

        public SwUpdater.SwPackage UpdateInfo
        {
            set { m_updateInfo = value; }
        }

        public string TempFile
        {
            get { return m_tmpFile; }
        }

        public bool TaskbarProgress
        {
            set { m_taskbarProgress = value; }
        }

        // constructor for an update file (signed and verified)
        public SwUpdaterDialog(SwUpdater.SwPackage updateInfo)
        {
            m_updateInfo = updateInfo;
            m_taskbarProgress = true;
            InitializeComponent();
        }


        /// <summary>
        /// With no package set, the form shows but no download starts.
        /// </summary>
        private void SwUpdaterDialog_Load(object sender, EventArgs e)
        {
            if (m_updateInfo != null)
            {
                this.Text = Txt.SW_UPDATE + " " + m_updateInfo.Title;
                lblInfo.Text = string.Format(Txt.READING_VER, m_updateInfo.Description);
                bCancel.Text = Txt.CANCEL;
                m_canceled = false;
                m_readCount = 0;
                m_sw = new Stopwatch();
                m_sw.Reset();
                m_sw.Start();
                lblRate.Text = "";
                lblTotal.Text = "";
                m_throughChunks = new double[3];
                // Seeding with NaN lets the average skip empty slots, so after the first tick it
                // is just that one sample.
                m_throughChunks[0] = m_throughChunks[1] = m_throughChunks[2] = Double.NaN;
                m_curChunk = 0;
                if (m_taskbarProgress && TaskbarManager.IsPlatformSupported)
                {
                    TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.Normal);
                }
                cp1.Maximum = 100;
                cp1.Value = 0;

                // set up call to get the file in a second thread
                RequestState rs = new RequestState();
                rs.url = UrlMgr.SoftwareUpdate(m_updateInfo.Title);
                // GetTempPath returns a path ending in a separator, so plain concatenation gives a
                // valid file path.
                m_tmpFile = System.IO.Path.GetTempPath() + m_updateInfo.FileName;
                // FileMode.Create truncates any earlier partial file of the same name;
                // RequestState owns this stream and DoWork closes it.
                rs.fileStream = new System.IO.FileStream(m_tmpFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // Created unsignaled before the worker starts, because DoWork waits on it at once.
                m_manRestEvent = new ManualResetEvent(false);
                worker1.RunWorkerAsync(rs);
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // The read chain stops at its next completion; the data from that pending read is
            // dropped.
            m_canceled = true;
        }

        /// <summary>
        /// Fires every 500 ms from construction onward; UpdateStatus ignores ticks until bytes
        /// arrive.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            if (m_sw != null && m_readCount > 0)
            {
                // Example: 250000 bytes read of 1000000 gives 25.
                int percentDone = (int)(m_readCount * 100.0 / m_updateInfo.Length);
                cp1.Value = percentDone;
                if (m_taskbarProgress && TaskbarManager.IsPlatformSupported)
                {
                    Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressValue(percentDone, 100);
                }
                Application.DoEvents();

                // Deltas since the last tick: 600000 new bytes over 0.5 s gives 600000 / 0.5 /
                // 1000 = 1200 KB/s for this sample.
                double changeInBytes = m_readCount - m_lastRead;
                m_lastRead = m_readCount;
                double dif = m_sw.Elapsed.TotalSeconds - m_lastSec;
                m_lastSec = m_sw.Elapsed.TotalSeconds;

                m_throughChunks[m_curChunk++] = changeInBytes / dif / 1000.0;
                // Wraps the index so only the three newest samples are kept.
                if (m_curChunk > 2)
                {
                    m_curChunk = 0;
                }
                double sum = 0;
                int usedChunkCnt = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (!double.IsNaN(m_throughChunks[i]))
                    {
                        sum += m_throughChunks[i];
                        usedChunkCnt++;
                    }
                }
                // Example: samples 1200, 800 and 1000 average to 1000.0 KB/s; fewer samples are
                // averaged while slots are still NaN.
                double avg = sum / usedChunkCnt;
                lblRate.Text = string.Format("{0:0.0} " + Txt.KB_SEC, avg);
                // Shows raw byte counts, read so far against expected.
                lblTotal.Text = string.Format("{0} / {1}", m_readCount, m_updateInfo.Length);

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs on the UI thread from RunWorkerCompleted, after the worker has closed the temp
        /// file.
        /// </summary>
        private void FinishedTask()
        {
            timer1.Enabled = false;
            lblRate.Text = "";
            if (m_canceled)
            {
                MyMessageBox.Show(Txt.UPDATE_CANCELED);
            }
            else
            {
                // One last refresh so the labels show the final count before the check.
                UpdateStatus();
                Application.DoEvents();
                FileStream fs = null;
                try
                {
                    // If the file cannot be opened, fs stays null and len stays 0, which counts as
                    // a failed download.
                    fs = new FileStream(m_tmpFile, FileMode.Open, FileAccess.Read);
                }
                catch { }
                int len = 0;
                if (fs != null)
                {
                    len = (int)fs.Length;
                    fs.Close();
                    fs.Dispose();
                }
                // Success is judged only by the size on disk equaling the expected Length.
                if (len == m_updateInfo.Length)
                {
                    // Setting DialogResult on the modal form makes ShowDialog in SwUpdate return
                    // OK.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MyMessageBox.Show(Txt.ERROR_READING_FILE, LinkWareApp.Name);
                }
            }
            // Holds the UI for one second so the final state stays visible before closing.
            Thread.Sleep(1000);

            if (m_taskbarProgress && TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
            }
            Close();
        }

        // entry point for worker thread
        private void worker1_DoWork(object sender, DoWorkEventArgs e)
        {
            bool ret = false;
            RequestState rs = (RequestState)e.Argument;
            // An empty url skips the request and completes at once.
            if (!string.IsNullOrEmpty(rs.url))
            {
                // Exceptions are swallowed; FinishedTask still runs and judges the result by file
                // length.
                try
                {
                    // This sets the protocol process-wide, not just for this request.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12; // do not use ssl, it is old and flawed

                    //7/2/09 v11.0 Modified to support HTTPS download
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(rs.url);
                    rs.request = request;
                    // Returns at once; RespCallback continues the work on a thread-pool thread.
                    IAsyncResult result = request.BeginGetResponse(new AsyncCallback(RespCallback), rs);
                    // Released on end of stream, on cancel, or when a callback catches an
                    // exception.
                    m_manRestEvent.WaitOne();
                    // close file and streams
                    rs.fileStream.Close();
                    rs.fileStream.Dispose();
                    request.Abort();
                    request.EndGetRequestStream(result);
                    m_manRestEvent.Close();
                }
                catch (Exception)
                {
                }
            }
            e.Result = ret;
        }

        private void worker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FinishedTask();
        }

        #region Async helper funcs

        /// <summary>
        /// Finishes the response and starts the first read; any failure closes the stream and
        /// signals the event so the worker does not wait forever.
        /// </summary>
        private static void RespCallback(IAsyncResult asynchronousResult)
        {
            Stream responseStream = null;
            try
            {
                RequestState rs = (RequestState)asynchronousResult.AsyncState;
                WebRequest request = rs.request;
                rs.response = request.EndGetResponse(asynchronousResult);
                responseStream = rs.response.GetResponseStream();
                rs.responseStream = responseStream;
                 
                if (null != rs.responseStream)
                {
                    rs.responseStream.BeginRead(rs.bufferRead, 0, rs.bufferSize,
                       new AsyncCallback(ReadCallBack), rs);
                }

            }
            catch
            {
                if (responseStream != null)
                {
                    responseStream.Close();
                }
                m_manRestEvent.Set();
            }
        }

        /// <summary>
        /// Each completion writes its chunk and starts the next read into the same buffer, chaining
        /// until a read returns zero, cancel is seen, or an exception occurs.
        /// </summary>
        private static void ReadCallBack(IAsyncResult asyncResult)
        {
            Stream responseStream = null;
            try
            {
                RequestState rs = (RequestState) asyncResult.AsyncState;
                responseStream = rs?.responseStream;
                // Cancel is honored here: the pending read is completed so the stream can close,
                // and its bytes are not written.
                if (m_canceled)
                {
                    if (responseStream != null)
                    {
                        responseStream.EndRead(asyncResult);
                        responseStream.Close();
                        responseStream.Dispose();
                    }
                    m_manRestEvent.Set();
                    return;
                }
                // A missing stream is treated as zero bytes, i.e. end of data.
                int read = responseStream?.EndRead(asyncResult) ?? 0;
                if(read > 0)
                {
                    // The synchronous write must finish before BeginRead reuses bufferRead, or the
                    // next read could overwrite unsaved bytes.
                    rs.fileStream.Write(rs.bufferRead, 0, read);
                    responseStream.BeginRead(rs.bufferRead, 0, rs.bufferSize, new AsyncCallback(ReadCallBack), rs);
                    m_readCount += read;
                }
                else
                {
                    // Zero bytes means the response is complete.
                    if (responseStream != null)
                    {
                        responseStream.Close();
                    }
                    m_manRestEvent.Set();
                }
            }
            catch
            {
                // Any failure ends the download; the short file then fails the length check in
                // FinishedTask.
                if (responseStream != null)
                {
                    responseStream.Close();
                }
                m_manRestEvent.Set();
            }
        }

        #endregion

        /// <summary>
        /// Runs the manual update
        /// </summary>
        /// <param name="forceCheck">If true then the users preference to show software updates will be ignored</param>
        /// <returns></returns>
        public bool SwUpdate(bool forceCheck, bool dontAsk)
        {
            // True when the user accepted and either the download page was opened or the update
            // file is ready.
            bool downloadToday = false;
            string subkey = @"Software\Example Vendor\Example Vendor LinkWare\UpdateInfo";
            // The value name joins Title, Version and Build, so "don't show again" covers only
            // this exact build.
            string thisVer = m_updateInfo.Title + ":" + m_updateInfo.Version + ":" + m_updateInfo.Build;
            // Without forceCheck, a nonzero stored flag for this build suppresses the prompt and
            // returns false.
            if (!forceCheck)
            {
                RegistryKey skey = Registry.CurrentUser.OpenSubKey(subkey);
                if (skey != null)
                {
                    // A missing value reads as null and becomes 0, meaning not suppressed.
                    int lastDownload = ((int?)skey.GetValue(thisVer)).GetValueOrDefault();
                    skey.Close();
                    if (lastDownload != 0)
                    {
                        downloadToday = false;
                        return downloadToday;
                    }
                }
            }

            // offer to update
            string desc = m_updateInfo.Description;
            if (string.IsNullOrEmpty(desc))
            {
                desc = m_updateInfo.GetVerString();
            }
            string msg = string.Format(Txt.SW_VER_AVAIL2, m_updateInfo.Title, desc);
            bool automatic = false;
            // "1" selects the automatic path, which downloads the file rather than opening a web
            // page, and its message text.
            if (m_updateInfo.AutoUpdateNew == "1")
            {
                automatic = true;
                msg = string.Format(Txt.SW_VER_AVAIL, m_updateInfo.Title, desc);
            }
            string msg2 = Txt.DONT_DISP_MSG;
            MessageBoxCheck mbx = new MessageBoxCheck(msg, msg2);
            // forceCheck ignores the stored preference, so the checkbox is hidden.
            if (forceCheck)
            {
                mbx.ShowCheck = false;
            }
            // With dontAsk the box is not shown and the answer counts as Yes, so the registry
            // branch below cannot run.
            if ((dontAsk ? DialogResult.Yes : mbx.ShowDialog()) == DialogResult.Yes)
            {
                // if the update is Automatic then download it, otherwise navigate to the url
                if (!automatic) // just navigate to the URL
                {
                    try
                    {
                        // Titles containing "Versiv" open a different download page; launch
                        // failures are ignored and the result is still true.
                        if (m_updateInfo.Title.IndexOf("Versiv") != -1)
                        {
                            Process.Start(UrlMgr.VersivDownload);
                        }
                        else
                        {
                            Process.Start(UrlMgr.Downloads);
                        }
                    }
                    catch { }
                    downloadToday = true;
                }
                else
                {
                    // Same path Load writes to, so an earlier complete download is found here.
                    string fileToOpen = System.IO.Path.GetTempPath() + m_updateInfo.FileName;
                    bool alreadyExists = false;
                    FileStream fs = null;
                    try
                    {
                        fs = new FileStream(fileToOpen, FileMode.Open, FileAccess.Read);
                        // Example: Length 1000000 and an existing file of 1000000 bytes means no
                        // download; any other size downloads again.
                        alreadyExists = fs != null ? fs.Length == m_updateInfo.Length : false;
                    }
                    catch
                    {
                    }
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }

                    if (!alreadyExists)
                    {
                        // download the file
                        if (ShowDialog() == DialogResult.OK)
                        {
                            fileToOpen = m_tmpFile;
                            alreadyExists = true;
                        }
                    }
                    if (alreadyExists)
                    {
                        // UpdateTester reads this path; it is set only on this automatic path.
                        m_updateInfo.TempUpdatePath = fileToOpen;
                        downloadToday = true;
                    }
                }
            }
            // user said they don't want to update
            else
            {
                // if do not prompt again then save the registry entry to ignore updates for this revision
                if (mbx.Checked)
                {
                    // Opened writable and created if missing; the stored 1 makes the check in the
                    // prompt path nonzero next time.
                    RegistryKey skey = Registry.CurrentUser.OpenSubKey(subkey, true);
                    if (skey == null)
                    {
                        skey = Registry.CurrentUser.CreateSubKey(subkey);
                    }
                    if (skey != null)
                    {
                        skey.SetValue(thisVer, 1);
                    }
                }
            }
            return downloadToday;
        }

        /// <summary>
        /// Does nothing unless a utility, a package and TempUpdatePath are present. It returns true
        /// for Mantis, Dtx, OptiFiber and LinkIQ once their updater call returns, and false for any
        /// other platform.
        /// </summary>
        public bool UpdateTester(ITesterUtility util, ResultPlatform tester)
        {
            bool updateDone = false;
            if (util != null && m_updateInfo != null && !string.IsNullOrEmpty(m_updateInfo.TempUpdatePath))
            {
                switch (tester)
                {
                    case ResultPlatform.Mantis:
                        MantisSwUpdate msu = new MantisSwUpdate();
                        msu.UpdateFile = m_updateInfo.TempUpdatePath;
                        msu.Utility = util;
                        msu.Update();
                        updateDone = true;
                        break;

                    case ResultPlatform.Dtx:
                        DtxSwUpdate dsu = new DtxSwUpdate();
                        dsu.UpdateFile = m_updateInfo.TempUpdatePath;
                        dsu.Utility = util;
                        dsu.Update();
                        updateDone = true;
                        break;
                    // The OptiFiber updater runs as its own modal dialog and also needs the
                    // current version.
                    case ResultPlatform.OptiFiber:
                        OFSwUpdate of = new OFSwUpdate();
                        of.UpdateFile = m_updateInfo.TempUpdatePath;
                        of.Utility = util;
                        of.CurrentVersion = m_updateInfo.CurrentVersion;
                        of.ShowDialog();
                        of.Dispose();
                        updateDone = true;
                        break;
                    case ResultPlatform.LinkIQ:
                        LinkIqSwUpdate li = new LinkIqSwUpdate();
                        li.UpdateFile = m_updateInfo.TempUpdatePath;
                        li.Utility = util;
                        li.Update();
                        updateDone = true;
                        break;

                }
            }

            return updateDone;
        }

        private void SwUpdaterDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic on F1.
            LwHelp.ShowTopic(LwHelpTopic.SwUpdateAuto);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is enabled here, before Load runs, and the worker's handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bCancel = new DevComponents.DotNetBar.ButtonX();
            this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cp1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblRate = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.worker1 = new System.ComponentModel.BackgroundWorker();
            this.gp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(398, 80);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(95, 26);
            this.bCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bCancel.TabIndex = 5;
            this.bCancel.Text = "cancel";
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // gp1
            // 
            this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp1.Controls.Add(this.cp1);
            this.gp1.Controls.Add(this.lblTotal);
            this.gp1.Controls.Add(this.lblRate);
            this.gp1.Controls.Add(this.bCancel);
            this.gp1.Controls.Add(this.lblInfo);
            this.gp1.Location = new System.Drawing.Point(5, 5);
            this.gp1.Name = "gp1";
            this.gp1.Size = new System.Drawing.Size(505, 118);
            this.gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gp1.Style.BackColorGradientAngle = 90;
            this.gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gp1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderBottomWidth = 1;
            this.gp1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gp1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderLeftWidth = 1;
            this.gp1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderRightWidth = 1;
            this.gp1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderTopWidth = 1;
            this.gp1.Style.Class = "";
            this.gp1.Style.CornerDiameter = 4;
            this.gp1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gp1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gp1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gp1.StyleMouseDown.Class = "";
            this.gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp1.StyleMouseOver.Class = "";
            this.gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp1.TabIndex = 3;
            // 
            // cp1
            // 
            this.cp1.BackColor = System.Drawing.Color.FromArgb(255, 190, 0);
            this.cp1.BackgroundStyle.Class = "";
            this.cp1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp1.Location = new System.Drawing.Point(431, 7);
            this.cp1.Name = "cp1";
            this.cp1.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Dot;
            this.cp1.ProgressColor = System.Drawing.Color.FromArgb(33, 49, 107);
            this.cp1.ProgressTextVisible = true;
            this.cp1.Size = new System.Drawing.Size(62, 63);
            this.cp1.SpokeBorderLight = System.Drawing.Color.Gray;
            this.cp1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.cp1.TabIndex = 8;
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.Location = new System.Drawing.Point(14, 51);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(191, 16);
            this.lblTotal.TabIndex = 7;
            this.lblTotal.Text = "tot";
            // 
            // lblRate
            // 
            this.lblRate.BackColor = System.Drawing.Color.Transparent;
            this.lblRate.Location = new System.Drawing.Point(14, 69);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(191, 16);
            this.lblRate.TabIndex = 6;
            this.lblRate.Text = "throughput";
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Location = new System.Drawing.Point(14, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(411, 39);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "info";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // worker1
            // 
            this.worker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker1_DoWork);
            this.worker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker1_RunWorkerCompleted);
            // 
            // SwUpdaterDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 127);
            this.ControlBox = false;
            this.Controls.Add(this.gp1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SwUpdaterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SwUpdaterDialog";
            this.Load += new System.EventHandler(this.SwUpdaterDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SwUpdaterDialog_HelpRequested);
            this.gp1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Carries one download's objects from the worker thread through RespCallback and each
    /// ReadCallBack.
    /// </summary>
    public class RequestState
    {
        // This class stores the State of the asynchronous request.
        private const int BUFFER_SIZE = 10000;
        /// <summary>
        /// Stays empty unless Load assigns it; an empty url makes DoWork skip the request.
        /// </summary>
        public string url;
        public byte[] bufferRead;
        /// <summary>
        /// Opened by Load and closed by DoWork after the event is signaled.
        /// </summary>
        public System.IO.FileStream fileStream;
        /// <summary>
        /// Matches the 10000-byte buffer length passed to every BeginRead.
        /// </summary>
        public int bufferSize;
        public WebRequest request;
        public WebResponse response;
        public Stream responseStream;

        public RequestState()
        {
            // Create buffers to read response data.
            bufferSize = BUFFER_SIZE;
            bufferRead = new byte[BUFFER_SIZE];
            url = "";
            request = null;
            responseStream = null;
        }

    }
}
