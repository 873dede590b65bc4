/*
 * Applies the same property edits to several selected test records at once. Each property has a
 * checkbox that unlocks its textbox, and each public getter returns that textbox's text only while
 * its box is checked. The caller must set RecTable and Collection before the dialog loads, because
 * Load reads both to build the title and to decide whether to offer a length field. On OK,
 * bOK_Click moves the shared record cursor to each selected row in turn, opens it for editing,
 * writes the checked fields, updates the result brief where needed and commits the record,
 * reporting progress through the main form. Both Load and OK leave the cursor on the first
 * selected record.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TextLib;

/*-------------------------------------------------
    MultiRecordDialog
--------------------------------------------------*/
namespace LinkWare
{
    public partial class MultiRecordDialog : Form
    {
        /// <summary>
        /// Shared record cursor: every read or write through it applies to whichever record the
        /// last Move call selected, so Move must always come before Edit or field access.
        /// </summary>
        private LinkWareData.RecTbl m_rec = null;
        /// <summary>
        /// Selected grid rows to edit; each row's Index plus one is what gets passed to m_rec.Move.
        /// </summary>
        private DataGridViewSelectedRowCollection m_collection = null;

        public LinkWareData.RecTbl RecTable
        {
            set { m_rec = value; }
        }
        public DataGridViewSelectedRowCollection Collection
        {
            set { m_collection = value; }
        }
        /// <summary>
        /// A checked box with an empty textbox also returns "", which bOK_Click treats for Operator
        /// and CableType as "restore the value held in the result brief" rather than as a blank
        /// value.
        /// </summary>
        public string Operator
        {
            get { return cbOperator.Checked ? tbOperator.Text : ""; }
        }
        public string CableType
        {
            get { return cbCableType.Checked ? tbCableType.Text : ""; }
        }
        public string OutletLocation
        {
            get { return cbOutletLocation.Checked ? tbOutletLocation.Text : ""; }
        }
        public string OutletType
        {
            get { return cbOutletType.Checked ? tbOutletType.Text : ""; }
        }
        public string OutletId
        {
            get { return cbOutletId.Checked ? tbOutletId.Text : ""; }
        }
        public string FaceplateConfig
        {
            get { return cbFaceplateConfig.Checked ? tbFaceplateConfig.Text : ""; }
        }
        public string Links
        {
            get { return cbLinks.Checked ? tbLinks.Text : ""; }
        }
        public string Pathways
        {
            get { return cbPathway.Checked ? tbPathway.Text : ""; }
        }
        public string FiberEnd1
        {
            get { return cbFiberEnd1.Checked ? tbFiberEnd1.Text : ""; }
        }
        public string FiberEnd2
        {
            get { return cbFiberEnd2.Checked ? tbFiberEnd2.Text : ""; }
        }
        public string Length
        {
            get { return cbLength.Checked ? tbLength.Text : ""; }
        }
        //----------------------------------
        public MultiRecordDialog()
        {
            InitializeComponent();
        }
        //----------------------------------
        private void MultiRecordDialog_Load(object sender, EventArgs e)
        {
            // Title shows the selection count, e.g. the report-properties text, then 5, then the
            // records text; this throws if Collection was not set.
            Text = Txt.REPORT_PROP + " " + m_collection.Count.ToString() + " " + Txt.RECORDS;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            cbType.Text = Txt.TYPE;
            cbOperator.Text = Txt.OPERATOR;
            // The shared label text carries a trailing colon, which is removed for use as a
            // checkbox caption.
            cbCableType.Text = Txt.CABLE_TYPE_LABEL_2_PNT.Replace(":", "");
            cbFaceplateConfig.Text = Txt.FACEPLATE;
            cbLinks.Text = Txt.LINKS;
            cbPathway.Text = Txt.PATHWAY;
            rbHorz.Text = Txt.HOR_REC;
            rbBackbone.Text = Txt.BACK_REC;
            // The type radio buttons stay disabled until cbType is checked (see
            // cbType_CheckedChanged).
            rbBackbone.Enabled = rbHorz.Enabled = false;
            cbFiberEnd1.Text = Txt.FIBER_END1;
            cbFiberEnd2.Text = Txt.FIBER_END2;
            // The length field starts hidden and is shown only if at least one selected record
            // allows a manually entered length.
            cbLength.Visible = false;
            tbLength.Visible = false;
            // rbHorz starts unchecked, so this raises rbHorz_CheckedChanged, which runs SetType to
            // show the horizontal-only fields and labels.
            rbHorz.Checked = true; // default to horizontal

            // All boxes are unchecked here, so each textbox is disabled and filled with the
            // no-change text.
            SetTextBox(cbOperator, tbOperator);
            SetTextBox(cbCableType, tbCableType);
            SetTextBox(cbOutletLocation, tbOutletLocation);
            SetTextBox(cbOutletType, tbOutletType);
            SetTextBox(cbOutletId, tbOutletId);
            SetTextBox(cbFaceplateConfig, tbFaceplateConfig);
            SetTextBox(cbLinks, tbLinks);
            SetTextBox(cbPathway, tbPathway);
            SetTextBox(cbFiberEnd1, tbFiberEnd1);
            SetTextBox(cbFiberEnd2, tbFiberEnd2);

            tbOperator.MaxLength = 27;
            tbCableType.MaxLength = 25;
            tbOutletLocation.MaxLength = 50;
            tbOutletType.MaxLength = 50;
            tbOutletId.MaxLength = 50;
            tbFaceplateConfig.MaxLength = 50;
            tbLinks.MaxLength = 50;
            tbPathway.MaxLength = 50;
            tbFiberEnd1.MaxLength = 30;
            tbFiberEnd2.MaxLength = 30;

            // Stops at the first selected record that allows a manual length, labels the checkbox
            // with the current length units and reveals the field.
            for (int i = 0; i < m_collection.Count; i++)
            {
                m_rec.Move(m_collection[i].Index + 1);
                if (ManualEnteredLength.Allowed(m_rec, null))
                {
                    cbLength.Text = UnitMgr.LengthUnitsParensString();
                    cbLength.Visible = true;
                    tbLength.Visible = true;
                    SetTextBox(cbLength, tbLength);
                    break;
                }
            }

            // The loop above moved the cursor, so it is set back to the first selected record.
            m_rec.Move(m_collection[0].Index + 1);

            // OK stays disabled until some checkbox is ticked (see UpdateOkButtonEnable).
            bOK.Enabled = false;
        }
        //----------------------------------
        private void SetType()
        {
            // Horizontal shows faceplate, links and pathway and uses outlet labels; otherwise
            // those three are hidden and the same three outlet textboxes are relabelled as far-end
            // fields.
            if (rbHorz.Checked)
            {
                cbFaceplateConfig.Visible = tbFaceplateConfig.Visible = true;
                cbLinks.Visible = tbLinks.Visible = true;
                cbPathway.Visible = tbPathway.Visible = true;
                cbOutletLocation.Text = Txt.OUTLET_LOC;
                cbOutletType.Text = Txt.OUTLET_TYPE;
                cbOutletId.Text = Txt.OUTLET_ID;
            }
            else
            {
                cbFaceplateConfig.Visible = tbFaceplateConfig.Visible = false;
                cbLinks.Visible = tbLinks.Visible = false;
                cbPathway.Visible = tbPathway.Visible = false;
                cbOutletLocation.Text = Txt.FAREND_LOC;
                cbOutletType.Text = Txt.FAREND_TYPE;
                cbOutletId.Text = Txt.FAREND_ID;
            }
        }
        //----------------------------------
        private void bOK_Click(object sender, EventArgs e)
        {
            // With no box checked the dialog closes as Cancel and no record is touched.
            if (cbType.Checked || cbOperator.Checked || cbCableType.Checked || cbOutletLocation.Checked
                || cbOutletType.Checked || cbOutletId.Checked || cbFaceplateConfig.Checked || cbLinks.Checked
                || cbPathway.Checked || cbFiberEnd1.Checked || cbFiberEnd2.Checked || cbLength.Checked)
            {
                DialogResult = DialogResult.OK;
                MainForm mf = LinkWareApp.MF;
                mf.ProgressStart(Txt.MODIFYING, "", m_collection.Count, (m_collection.Count > 100));
                // Disabling the dialog matters because Application.DoEvents in the loop lets user
                // input through while records are written.
                Enabled = false;
                bool needsBrief;
                // The brief is fetched only when something needs it. Example: operator checked
                // with an empty box loads the brief, clears its OperatorModified flag and copies
                // brief.Operator back into the record.
                needsBrief = cbFiberEnd1.Checked || cbFiberEnd2.Checked
                    || (cbOperator.Checked && Operator == "")
                    || (cbCableType.Checked && CableType == "")
                    || cbLength.Checked;

                // A cancel from the progress display stops the loop; records already processed
                // keep their changes.
                for (int i = 0; i < m_collection.Count && !mf.ProgressCanceled(); i++)
                {
                    m_rec.Move(m_collection[i].Index + 1);
                    // Edit opens the current record; the writes below are committed by
                    // m_rec.Update at the end of each pass.
                    m_rec.Edit();

                    ResultBrief brief = null;
                    if (needsBrief)
                        brief = m_rec.Brief;

                    // A typed operator overwrites the name. An empty one restores it from the
                    // brief and writes the brief back at once. If no brief is available, it is
                    // stored as "".
                    if (cbOperator.Checked)
                        if (Operator != "" || brief == null)
                            m_rec.operatorName = Operator;
                        else
                        {
                            brief.OperatorModified = "";
                            m_rec.operatorName = brief.Operator;
                            m_rec.UpdateBrief(brief);
                        }
                    // As with the operator: typed text is stored as-is, while empty text restores
                    // the brief's cable type and clears its modified flag.
                    if (cbCableType.Checked)
                        if (CableType != "" || brief == null)
                            m_rec.cableType = CableType;
                        else
                        {
                            brief.CableTypeModified = "";
                            m_rec.cableType = brief.CableType;
                        }
                    if (cbOutletLocation.Checked)
                        m_rec.outletLocation = OutletLocation;
                    if (cbOutletType.Checked)
                        m_rec.outletType = OutletType;
                    if (cbOutletId.Checked)
                        m_rec.outletId = OutletId;

                    // Faceplate, links and pathways are written only while horizontal is selected,
                    // so a checked but hidden box has no effect for vertical records.
                    if (rbHorz.Checked)
                    {
                        if (cbFaceplateConfig.Checked)
                            m_rec.faceplate = FaceplateConfig;
                        if (cbLinks.Checked)
                            m_rec.links = Links;
                        if (cbPathway.Checked)
                            m_rec.pathways = Pathways;
                    }
                    // The record type changes only when cbType is checked; true means horizontal.
                    if (cbType.Checked)
                        m_rec.horzRec = rbHorz.Checked;

                    bool resultBriefUpdated = false;

                    // FIBER END NAMES
                    if (cbFiberEnd1.Checked || cbFiberEnd2.Checked)
                    {
                        // End names are set only for records with a non-empty packed brief that
                        // reports itself as fiber; other records are skipped without notice.
                        // SetEndName's flag is true for end 1 and false for end 2.
                        byte[] packedBrief = m_rec.GetPackedResultBrief();
                        if (packedBrief != null && packedBrief.Length > 0
                                && brief != null && brief.IsFiber())
                        {
                            if (cbFiberEnd1.Checked)
                                brief.SetEndName(FiberEnd1, true);
                            if (cbFiberEnd2.Checked)
                                brief.SetEndName(FiberEnd2, false);

                            m_rec.UpdateBrief(brief);
                        }
                    }
                    // Length is applied only to records that allow it; Update returns true when it
                    // changed the brief, which is then written back once below.
                    if (cbLength.Checked)
                    {
                        if (ManualEnteredLength.Allowed(m_rec, brief))
                        {
                            if (ManualEnteredLength.Update(tbLength.Text, m_rec, brief))
                            {
                                resultBriefUpdated = true;
                            }
                        }
                    }

                    if (resultBriefUpdated)
                        m_rec.UpdateBrief(brief);

                    m_rec.Update();

                    // The progress value is the zero-based position in the selection, so the last
                    // record reports Count minus one.
                    mf.ProgressValue(i, Txt.RECORD + ":" + i.ToString());
                    // Lets the progress display repaint and register a cancel between records.
                    Application.DoEvents();
                }
                mf.ProgressEnd();
                // Leaves the cursor on the first selected record, as Load does.
                m_rec.Move(m_collection[0].Index + 1);
            }
            else
                DialogResult = DialogResult.Cancel;
        }
        //----------------------------------
        private void rbHorz_CheckedChanged(object sender, EventArgs e)
        {
            SetType();
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void rbBackbone_CheckedChanged(object sender, EventArgs e)
        {
            SetType();
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void SetTextBox(CheckBox cb, TextBox tb)
        {
            // Checking a box empties and enables its textbox, while unchecking refills it with the
            // no-change text and disables it, so toggling discards anything typed.
            tb.Text = cb.Checked ? "" : Txt.NO_CHANGE;
            tb.Enabled = cb.Checked;
            tb.Focus();
        }
        //----------------------------------
        private void cbOperator_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbOperator, tbOperator);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbCableType_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbCableType, tbCableType);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbOutletLocation_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbOutletLocation, tbOutletLocation);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbOutletType_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbOutletType, tbOutletType);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbOutletId_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbOutletId, tbOutletId);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbFaceplateConfig_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbFaceplateConfig, tbFaceplateConfig);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbLinks_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbLinks, tbLinks);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbPathway_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbPathway, tbPathway);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbFiberEnd1_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbFiberEnd1, tbFiberEnd1);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbFiberEnd2_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbFiberEnd2, tbFiberEnd2);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void cbLength_CheckedChanged(object sender, EventArgs e)
        {
            SetTextBox(cbLength, tbLength);
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void MultiRecordDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 or the help button opens the multi-record properties help topic.
            LwHelp.ShowTopic(LwHelpTopic.RecPropMulti);
        }
        //----------------------------------
        private void cbType_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons follow cbType, so the record type can only be picked while the
            // type change is requested.
            rbBackbone.Enabled = rbHorz.Enabled = cbType.Checked;
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void UpdateOkButtonEnable()
        {
            // OK depends only on checkbox states; the textbox contents, even empty, do not affect
            // it.
            bOK.Enabled = cbCableType.Checked || cbOperator.Checked || cbType.Checked || cbCableType.Checked || cbOutletLocation.Checked || cbOutletType.Checked || cbOutletId.Checked || cbFaceplateConfig.Checked || cbLinks.Checked || cbPathway.Checked || cbFiberEnd1.Checked || cbFiberEnd2.Checked || cbLength.Checked;
        }
        //----------------------------------
        private void tbOperator_TextChanged(object sender, EventArgs e)
        {
            // Recomputes the OK state whenever the operator text changes.
            UpdateOkButtonEnable();
        }
        //----------------------------------
        private void tbCableType_TextChanged(object sender, EventArgs e)
        {
            // Recomputes the OK state whenever the cable type text changes.
            UpdateOkButtonEnable();
        }
    }
}
