/*
 * Collects the kind, standard, optional new NVP or index of refraction and record range, then
 * hands the chosen rows to Recertify. Recertify reads every matching record first, then
 * recertifies them one by one under a cancelable progress bar, adds each good result to the
 * document, and counts successes and failures. bOK_Click then reloads the tree and list if
 * anything was added, reports the counts and closes with Yes or No. Doc must be set before the
 * dialog loads, as the load reads its selection and current record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using LinkWareData;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Utilities > Recertify: runs the selected (or all) records of the document again against a new
    /// copper or fiber standard through ReCertMgr, optionally with a new NVP (copper) or index of
    /// refraction (fiber). Each recertified record is added to the document beside its original
    /// (its cable ID carries the recertification mark). Returns Yes when records were added.
    /// </summary>
    public class ReCertifyDialog : Form
    {
        /// <summary>
        /// Source of the selection, the current record and the table the new records go into.
        /// </summary>
        private DocForm m_doc;
        /// <summary>
        /// Null when ReCertMgr offers no copper standards, which disables the copper choice;
        /// m_fiberList does the same for fiber.
        /// </summary>
        private List<string> m_copperList;
        private List<string> m_fiberList;
        private Label lblDesc;
        private RadioButton rbCopper;
        private RadioButton rbFiber;
        private Label lblStandard;
        private ComboBox cbStandard;
        private CheckBox cbChange;
        private TextBox tbValue;
        private RadioButton rbSelected;
        private RadioButton rbAll;
        private Button bOK;
        private Button bCancel;

        public DocForm Doc { set { m_doc = value; } }

        public ReCertifyDialog()
        {
            lblDesc = new Label { Location = new Point(12, 9), Size = new Size(440, 36) };
            rbCopper = new RadioButton { Location = new Point(12, 50), Size = new Size(140, 22) };
            rbFiber = new RadioButton { Location = new Point(160, 50), Size = new Size(140, 22) };
            lblStandard = new Label { Location = new Point(12, 83), Size = new Size(100, 20) };
            cbStandard = new ComboBox { Location = new Point(118, 80), Size = new Size(334, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cbChange = new CheckBox { Location = new Point(12, 112), Size = new Size(220, 22) };
            tbValue = new TextBox { Location = new Point(238, 112), Size = new Size(80, 20), Enabled = false };
            rbSelected = new RadioButton { Location = new Point(12, 144), Size = new Size(200, 22) };
            rbAll = new RadioButton { Location = new Point(220, 144), Size = new Size(200, 22) };
            bOK = new Button { Location = new Point(276, 180), Size = new Size(85, 24) };
            bCancel = new Button { Location = new Point(367, 180), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblDesc, rbCopper, rbFiber, lblStandard, cbStandard, cbChange, tbValue, rbSelected, rbAll, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(464, 216);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += ReCertifyDialog_Load;
            rbCopper.CheckedChanged += (s, e) => FillStandards();
            cbChange.CheckedChanged += (s, e) => tbValue.Enabled = cbChange.Checked;
            bOK.Click += bOK_Click;
            HelpRequested += (s, e) => LwHelp.ShowTopic(LwHelpTopic.Recertify);
        }

        private void ReCertifyDialog_Load(object sender, EventArgs e)
        {
            Text = Txt.MRECERT;
            lblDesc.Text = Txt.RE_CERT_DESC;
            rbCopper.Text = Txt.COPPER;
            rbFiber.Text = Txt.FIBER;
            lblStandard.Text = Txt.STANDARD;
            rbAll.Text = Txt.ALL_RECORDS;
            rbSelected.Text = Txt.RECORDS + " (" + m_doc.SelectedRecords.Count + ")";
            bOK.Text = Txt.RECERT;
            bCancel.Text = Txt.CANCEL;

            m_copperList = ReCertMgr.CopperReCertList();
            m_fiberList = ReCertMgr.FiberReCertList();
            rbCopper.Enabled = m_copperList != null;
            rbFiber.Enabled = m_fiberList != null;
            // Start on the kind of the current record.
            TestRecord current = m_doc.LwFile.GetCurrentRecord();
            // A missing record or missing metadata counts as copper.
            bool fiber = current?.GetMetaData() != null && current.GetMetaData().IsFiber();
            // Fiber is chosen when it is available and either the current record is fiber or
            // copper is unavailable; if neither list exists, copper stays checked and its empty
            // list leaves OK disabled.
            rbFiber.Checked = rbFiber.Enabled && (fiber || !rbCopper.Enabled);
            rbCopper.Checked = !rbFiber.Checked;
            FillStandards();
            // With no selection, the all-records choice is the only one.
            rbSelected.Enabled = m_doc.SelectedRecords.Count > 0;
            rbSelected.Checked = rbSelected.Enabled;
            rbAll.Checked = !rbSelected.Checked;
        }

        /// <summary>
        /// Refills the standards for the checked kind, selects the first, and enables OK only when
        /// there is one to choose.
        /// </summary>
        private void FillStandards()
        {
            cbStandard.Items.Clear();
            List<string> list = rbCopper.Checked ? m_copperList : m_fiberList;
            if (list != null)
            {
                cbStandard.Items.AddRange(list.ToArray());
            }
            if (cbStandard.Items.Count > 0)
            {
                cbStandard.SelectedIndex = 0;
            }
            cbChange.Text = rbCopper.Checked ? Txt.CHANGE_NVP : Txt.CHANGE_IR;
            bOK.Enabled = cbStandard.Items.Count > 0;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            bool copper = rbCopper.Checked;
            string std = cbStandard.SelectedItem as string;
            if (string.IsNullOrEmpty(std))
            {
                return;
            }
            // Without a new value the record's own NVP / index of refraction stays (NaN).
            float value = float.NaN;
            if (cbChange.Checked)
            {
                float v;
                // A comma is taken as the decimal mark, so 1,468 and 1.468 both read as 1.468,
                // whatever the system culture.
                bool ok = float.TryParse(tbValue.Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
                // Accepted ranges are NVP above 0 up to 100 and index of refraction 1 to 2
                // inclusive; for example, 69 passes for copper, 1.468 passes for fiber and 0.9
                // fails for fiber.
                if (copper ? (!ok || v <= 0f || v > 100f) : (!ok || v < 1f || v > 2f))
                {
                    MyMessageBox.Show(copper ? Txt.INVALID_NVP : Txt.INVALID_IR, LinkWareApp.Name);
                    tbValue.Focus();
                    return;
                }
                value = v;
            }

            // Null stands for all records and is replaced by every row index of the record table.
            List<int> rows = rbSelected.Checked ? m_doc.SelectedRecords : null;
            if (rows == null)
            {
                rows = new List<int>();
                for (int i = 0; i < m_doc.Rec.RowCount; i++)
                {
                    rows.Add(i);
                }
            }

            int done, failed;
            ReCertStatus firstFailure = Recertify(rows, copper, std, value, out done, out failed);
            // The tree and list are reloaded only when a record was added, which also marks the
            // document modified.
            if (done > 0)
            {
                m_doc.LoadTree();
                m_doc.RefreshList();
                m_doc.Modified = true;
            }
            string msg = string.Format("{0}: {1}", Txt.RECERT, done);
            if (failed > 0)
            {
                // Only the first failure's reason is shown, together with the number of all
                // failures.
                msg += string.Format("\r\n{0}: {1}", EnumString.Text(firstFailure), failed);
            }
            MyMessageBox.Show(msg, LinkWareApp.Name);
            // Either result closes the dialog; Yes means at least one record was added.
            DialogResult = done > 0 ? DialogResult.Yes : DialogResult.No;
        }

        /// <summary>
        /// Records of the other kind than the standard are passed over. Returns the status of the
        /// first record that could not be recertified.
        /// </summary>
        private ReCertStatus Recertify(List<int> rows, bool copper, string std, float value, out int done, out int failed)
        {
            done = failed = 0;
            ReCertStatus firstFailure = ReCertStatus.Good;
            // All records are read before the first is added, as adding moves the table's rows.
            List<TestRecord> recs = new List<TestRecord>(rows.Count);
            foreach (int row in rows)
            {
                // Rows without a record or metadata, and rows of the other kind, drop out here and
                // count as neither done nor failed.
                TestRecord rec = m_doc.LwFile.UpdateCurrentRecord(row);
                RecordMetaData meta = rec?.GetMetaData();
                if (meta != null && meta.IsFiber() != copper)
                {
                    recs.Add(rec);
                }
            }

            MainForm mf = LinkWareApp.MF;
            mf.ProgressStart(Txt.RECERT, "", recs.Count, true);
            // Looked up once for all fiber records; copper passes the standard's name itself.
            FiberSpec fiberSpec = copper ? null : FiberSpecMgr.GetStandard(std);
            // Platforms whose limit database has been opened; platforms other than the three named
            // are recorded without one.
            HashSet<ResultPlatform> specDbs = new HashSet<ResultPlatform>();
            using (new LwBusy())
            {
                // A cancel stops before the next record, and records not reached count as neither
                // done nor failed.
                for (int i = 0; i < recs.Count && !mf.ProgressCanceled(); i++)
                {
                    TestRecord rec = recs[i];
                    ReCertResult res;
                    if (copper)
                    {
                        // The tester family's limit database is opened with its first record.
                        ResultPlatform platform = rec.GetMetaData().Platform;
                        if (!specDbs.Contains(platform))
                        {
                            if (platform == ResultPlatform.Mantis) ReCertMgr.InitMantisDatabase(rec);
                            else if (platform == ResultPlatform.Dtx) ReCertMgr.InitDtxDatabase(rec);
                            else if (platform == ResultPlatform.DspGranite) ReCertMgr.InitDspDatabase(rec);
                            specDbs.Add(platform);
                        }
                        res = ReCertMgr.RecertifyCopper(rec, std, value);
                    }
                    else
                    {
                        res = ReCertMgr.RecertifyFiber(rec, fiberSpec, m_doc.DbMgr, value);
                    }

                    // A null result is counted as a spec engine error.
                    ReCertStatus status = res == null ? ReCertStatus.SpecEngineError : res.rcStatus;
                    if (status == ReCertStatus.Good && res.testRec != null &&
                        m_doc.LwFile.AddRecord(res.testRec, null) == ImportStatus.OK)
                    {
                        done++;
                    }
                    else
                    {
                        // failed++ == 0 is true only on the first failure, so later ones keep the
                        // first reason. A Good status that still failed (no new record, or
                        // AddRecord not OK) is reported as RecordError.
                        if (failed++ == 0)
                        {
                            firstFailure = status == ReCertStatus.Good ? ReCertStatus.RecordError : status;
                        }
                    }
                    mf.ProgressValue(i + 1, "");
                }
            }
            mf.ProgressEnd();
            // Runs after the loop even if it was canceled, closing the databases opened above.
            ReCertMgr.CloseSpecDatabases();
            return firstFailure;
        }
    }
}
