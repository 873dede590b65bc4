/*
 * Lets the user choose which groups of fields a CSV export includes, and shows how many columns
 * that choice produces. On Load, each checkbox is filled from the MySettings value of the same
 * name and tagged with a key into m_csvTable, which gives the number of fields that option adds.
 * Every checkbox change re-runs SetCount, and each group's master checkbox also re-runs
 * UpdateGroups, which enables or disables that group's children before counting. Only the OK click
 * writes the checkbox states back to MySettings, so Cancel closes the dialog without changing any
 * setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LinkWare
{
    /// <summary>
    /// Modal options form. Its OK and Cancel buttons carry DialogResult values, so either one
    /// closes the dialog, and only OK runs bOK_Click to save.
    /// </summary>
    public class CsvOptionsDialog : Form
    {
        private IContainer components;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.ButtonX bOK;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCopper;
        private DevComponents.DotNetBar.Controls.GroupPanel grpHdr;
        private CheckBox cbCommon;
        private CheckBox cbCopperOverall;
        private CheckBox cbCopper;
        private CheckBox cbNEXT;
        private CheckBox cbIL;
        private CheckBox cbRes;
        private CheckBox cbPropDelay;
        private CheckBox cbPSACRF;
        private CheckBox cbACRF;
        private CheckBox cbRL;
        private CheckBox cbPSACRN;
        private CheckBox cbACRN;
        private CheckBox cbPSNEXT;
        private DevComponents.DotNetBar.Controls.GroupPanel grpFiber;
        private CheckBox cbFiberDetail;
        private CheckBox cbFiberOverall;
        private CheckBox cbFiber;
        private Label lblTotal;
        /// <summary>
        /// Read-only box that shows the column total computed by SetCount.
        /// </summary>
        private TextBox tbTotal;
        private CheckBox cbELTCTL;
        private CheckBox cbCMRL;
        private CheckBox cbCDNEXT;
        private CheckBox cbTCL;
        private CheckBox cbURes;
        private CheckBox cbUP2PRes;
        private CheckBox cbTCTL;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCFM;
        private CheckBox cbCFM;
        private CheckBox cbCFMOverallRes;
        private CheckBox cbCFMDetailRes;

        /// <summary>
        /// Only creates and wires the controls here. Their text and checked states are filled in
        /// later by the Load handler.
        /// </summary>
        public CsvOptionsDialog()
        {
            InitializeComponent();
        }

        #region Private structures
        /// <summary>
        /// Pairs a checkbox Tag key with the number of CSV fields that option contributes.
        /// </summary>
        private struct CsvItem
        {
            public string cbName;
            public int csvNum;

            public CsvItem(string name, int num)
            {
                cbName = name;
                csvNum = num;
            }
        }
        #endregion

        #region Private Data
        /// <summary>
        /// Lookup table searched by GetItemCount. Keys are compared with case-sensitive string
        /// equality against the Tag strings set in the Load handler, so a renamed tag or key
        /// silently counts as 0. Its order has no effect on lookups.
        /// </summary>
        private static CsvItem[] m_csvTable = new CsvItem[] {
			new CsvItem("Common", 38),
			new CsvItem("CopperOverall", 39),
			new CsvItem("PropDelay",4),
			new CsvItem("Res", 4),
			new CsvItem("URes", 4),
			new CsvItem("UP2PRes", 6),
			new CsvItem("IL", 12),
			new CsvItem("NEXT", 36), 
			new CsvItem("PSNEXT", 24),
			new CsvItem("ACRN", 36),
			new CsvItem("PSACRN", 24), 
			new CsvItem("RL", 24),
			new CsvItem("ACRF", 72),
			new CsvItem("PSACRF", 24),
			new CsvItem("TCL", 24),
			new CsvItem("TCTL", 24),
			new CsvItem("CDNEXT", 72),
			new CsvItem("CMRL", 24),
			new CsvItem("ELTCTL", 24),
			new CsvItem("FiberOverall", 124),
			new CsvItem("FiberDetail", 1833),
			new CsvItem("CertiFiberMaxOverall", 32),
			new CsvItem("CertiFiberMaxDetail", 521),
		};
        #endregion

        #region Events
        /// <summary>
        /// Copies localized captions and the saved MySettings values into the controls. Each Tag is
        /// set before its Checked value, so the CheckedChanged handlers fired by the load can
        /// already look up counts.
        /// </summary>
        private void CsvOptionsDialog_Load(object sender, EventArgs e)
        {
            // Replaces the designer placeholder captions with text from TextLib.
            Text = TextLib.Txt.CSV_PROPERTIES;
            bOK.Text = TextLib.Txt.OK;
            bCancel.Text = TextLib.Txt.CANCEL;

            // Common
            cbCommon.Text = TextLib.Txt.CSV_SUMMARY;
            cbCommon.Tag = "Common";
            // Assigning Checked raises CheckedChanged when the value actually changes, so SetCount
            // can run here while later boxes still hold their designer defaults. Those interim
            // totals are overwritten by the UpdateGroups call at the end.
            cbCommon.Checked = MySettings.CsvCommon;

            // Copper
            grpCopper.Text = TextLib.Txt.COPPER_RES;
            cbCopper.Text = TextLib.Txt.INCLUDE_C;
            cbCopper.Checked = MySettings.CsvCuRecs;

            cbCopperOverall.Text = TextLib.Txt.OVERALL_RES;
            cbCopperOverall.Tag = "CopperOverall";
            cbCopperOverall.Checked = MySettings.CsvCuOverall;

            cbPropDelay.Text = TextLib.Txt.PROPAGATION_DELAY_PNT;
            cbPropDelay.Tag = "PropDelay";
            cbPropDelay.Checked = MySettings.CsvProp;

            cbRes.Text = TextLib.Txt.RES_CHOICE_PNT;
            cbRes.Tag = "Res";
            cbRes.Checked = MySettings.CsvRes;

            cbURes.Text = TextLib.Txt.UNBALANCED_RES;
            cbURes.Tag = "URes";
            cbURes.Checked = MySettings.CsvURes;

            cbUP2PRes.Text = TextLib.Txt.UNBALANCED_P2P_RES;
            cbUP2PRes.Tag = "UP2PRes";
            cbUP2PRes.Checked = MySettings.CsvUP2PRes;

            cbIL.Text = TextLib.Txt.IL;
            cbIL.Tag = "IL";
            cbIL.Checked = MySettings.CsvIL;

            cbNEXT.Text = TextLib.Txt.NEXT_MTITLE;
            cbNEXT.Tag = "NEXT";
            cbNEXT.Checked = MySettings.CsvNEXT;

            cbPSNEXT.Text = TextLib.Txt.PSNEXT_MTITLE_PNT;
            cbPSNEXT.Tag = "PSNEXT";
            cbPSNEXT.Checked = MySettings.CsvPSNEXT;

            cbACRN.Text = TextLib.Txt.ACR_TITLE;
            cbACRN.Tag = "ACRN";
            cbACRN.Checked = MySettings.CsvACRN;

            cbPSACRN.Text = TextLib.Txt.PSACR_TITLE;
            cbPSACRN.Tag = "PSACRN";
            cbPSACRN.Checked = MySettings.CsvPSACRN;

            cbRL.Text = TextLib.Txt.RL_CHOICE_PNT;
            cbRL.Tag = "RL";
            cbRL.Checked = MySettings.CsvRL;

            cbACRF.Text = TextLib.Txt.ELFEXT_TITLE;
            cbACRF.Tag = "ACRF";
            cbACRF.Checked = MySettings.CsvACRF;

            cbPSACRF.Text = TextLib.Txt.PSELFEXT_PNT;
            cbPSACRF.Tag = "PSACRF";
            cbPSACRF.Checked = MySettings.CsvPSACRF;

            // TCL, TCTL, CDNEXT, CMRL and ELTCTL get no TextLib caption and keep the labels set in
            // InitializeComponent.
            cbTCL.Tag = "TCL";
            cbTCL.Checked = MySettings.CsvTCL;

            cbTCTL.Tag = "TCTL";
            cbTCTL.Checked = MySettings.CsvTCTL;

            cbCDNEXT.Tag = "CDNEXT";
            cbCDNEXT.Checked = MySettings.CsvCDNEXT;

            cbCMRL.Tag = "CMRL";
            cbCMRL.Checked = MySettings.CsvCMRL;

            cbELTCTL.Tag = "ELTCTL";
            cbELTCTL.Checked = MySettings.CsvELTCTL;

            // Fiber
            cbFiber.Checked = MySettings.CsvFibRecs;

            cbFiberOverall.Text = TextLib.Txt.OVERALL_RES;
            cbFiberOverall.Tag = "FiberOverall";
            cbFiberOverall.Checked = MySettings.CsvFibOverall;

            cbFiberDetail.Text = TextLib.Txt.DETAIL_RES;
            cbFiberDetail.Tag = "FiberDetail";
            cbFiberDetail.Checked = MySettings.CsvFibDetail;

            cbCFM.Checked = MySettings.CsvCertiFibMaxRecs;
            cbCFMOverallRes.Tag = "CertiFiberMaxOverall";
            cbCFMOverallRes.Checked = MySettings.CsvCertiFiberMax_Overall;

            cbCFMDetailRes.Tag = "CertiFiberMaxDetail";
            cbCFMDetailRes.Checked = MySettings.CsvCertiFiberMax_Details;

            lblTotal.Text = TextLib.Txt.CSV_TOTAL;

            // Needed even though change events may already have fired. If no loaded value differs
            // from the designer default, no event fires, and the enabled states and total would
            // otherwise stay stale.
            UpdateGroups();
        }

        /// <summary>
        /// Saves every checkbox as shown. Children of an unchecked group are stored with their own
        /// checked state even while disabled, so they come back unchanged the next time their group
        /// is switched on.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            // Common
            MySettings.CsvCommon = cbCommon.Checked;

            // Copper
            MySettings.CsvCuRecs = cbCopper.Checked;
            MySettings.CsvCuOverall = cbCopperOverall.Checked;
            MySettings.CsvProp = cbPropDelay.Checked;
            MySettings.CsvRes = cbRes.Checked;
            MySettings.CsvURes = cbURes.Checked;
            MySettings.CsvUP2PRes = cbUP2PRes.Checked;
            MySettings.CsvIL = cbIL.Checked;
            MySettings.CsvNEXT = cbNEXT.Checked;
            MySettings.CsvPSNEXT = cbPSNEXT.Checked;
            MySettings.CsvACRN = cbACRN.Checked;
            MySettings.CsvPSACRN = cbPSACRN.Checked;
            MySettings.CsvRL = cbRL.Checked;
            MySettings.CsvACRF = cbACRF.Checked;
            MySettings.CsvPSACRF = cbPSACRF.Checked;
            MySettings.CsvTCL = cbTCL.Checked;
            MySettings.CsvTCTL = cbTCTL.Checked;
            MySettings.CsvCDNEXT = cbCDNEXT.Checked;
            MySettings.CsvCMRL = cbCMRL.Checked;
            MySettings.CsvELTCTL = cbELTCTL.Checked;

            // Fiber
            MySettings.CsvFibRecs = cbFiber.Checked;
            MySettings.CsvFibOverall = cbFiberOverall.Checked;
            MySettings.CsvFibDetail = cbFiberDetail.Checked;

            MySettings.CsvCertiFibMaxRecs = cbCFM.Checked;
            MySettings.CsvCertiFiberMax_Overall = cbCFMOverallRes.Checked;
            MySettings.CsvCertiFiberMax_Details = cbCFMDetailRes.Checked;
        }

        /// <summary>
        /// Runs when the user asks for help on this form, for example with F1, and opens the CSV
        /// options help topic.
        /// </summary>
        private void CsvOptionsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.CsvOptions);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns the field count for a checkbox by matching its Tag against m_csvTable. A null
        /// checkbox or a null or empty Tag gives 0, and the first matching entry wins. The Tag is
        /// cast to string, so a non-string Tag would throw InvalidCastException.
        /// </summary>
        private int GetItemCount(CheckBox cb)
        {
            string cbName = cb != null ? (string)cb.Tag : null;
            if (!string.IsNullOrEmpty(cbName))
                foreach (CsvItem csvItem in m_csvTable)
                    if (csvItem.cbName == cbName)
                        return csvItem.csvNum;
            // No table entry for the key means the option adds nothing to the total.
            return 0;
        }

        /// <summary>
        /// Enables each group's children only while its master checkbox is checked, then recounts,
        /// because switching a master changes which children are counted.
        /// </summary>
        private void UpdateGroups()
        {
            // A disabled child keeps its Checked value. SetCount ignores it because it tests the
            // master first, not the Enabled flag.
            cbCopperOverall.Enabled = cbCopper.Checked;
            cbPropDelay.Enabled = cbCopper.Checked;
            cbRes.Enabled = cbCopper.Checked;
            cbURes.Enabled = cbCopper.Checked;
            cbUP2PRes.Enabled = cbCopper.Checked;
            cbIL.Enabled = cbCopper.Checked;
            cbNEXT.Enabled = cbCopper.Checked;
            cbPSNEXT.Enabled = cbCopper.Checked;
            cbACRN.Enabled = cbCopper.Checked;
            cbPSACRN.Enabled = cbCopper.Checked;
            cbRL.Enabled = cbCopper.Checked;
            cbACRF.Enabled = cbCopper.Checked;
            cbPSACRF.Enabled = cbCopper.Checked;
            cbTCL.Enabled = cbCopper.Checked;
            cbTCTL.Enabled = cbCopper.Checked;
            cbCDNEXT.Enabled = cbCopper.Checked;
            cbCMRL.Enabled = cbCopper.Checked;
            cbELTCTL.Enabled = cbCopper.Checked;

            cbFiberOverall.Enabled = cbFiber.Checked;
            cbFiberDetail.Enabled = cbFiber.Checked;

            // The multi-fiber children follow cbCFM, whose CheckedChanged is wired to
            // cbFiber_CheckedChanged, so they are updated through this method as well.
            cbCFMOverallRes.Enabled = cbCFM.Checked;
            cbCFMDetailRes.Enabled = cbCFM.Checked;

            SetCount();
        }

        // Get the number of csv fields selected
        private void SetCount()
        {
            // Example: with Common, Copper, Overall and IL checked and nothing else, the total is
            // 1 + 38 + 39 + 12 = 90.
            int count = 1;  // Always include index field

            if (cbCommon.Checked)
                count += GetItemCount(cbCommon);

            // Children count only while their group master is checked. With Copper unchecked, a
            // checked NEXT still adds nothing, though its 36 fields return as soon as Copper is
            // rechecked.
            if (cbCopper.Checked)
            {
                if (cbCopperOverall.Checked)
                    count += GetItemCount(cbCopperOverall);
                if (cbPropDelay.Checked)
                    count += GetItemCount(cbPropDelay);
                if (cbRes.Checked)
                    count += GetItemCount(cbRes);
                if (cbURes.Checked)
                    count += GetItemCount(cbURes);
                if (cbUP2PRes.Checked)
                    count += GetItemCount(cbUP2PRes);
                if (cbIL.Checked)
                    count += GetItemCount(cbIL);
                if (cbNEXT.Checked)
                    count += GetItemCount(cbNEXT);
                if (cbPSNEXT.Checked)
                    count += GetItemCount(cbPSNEXT);
                if (cbACRN.Checked)
                    count += GetItemCount(cbACRN);
                if (cbPSACRN.Checked)
                    count += GetItemCount(cbPSACRN);
                if (cbRL.Checked)
                    count += GetItemCount(cbRL);
                if (cbACRF.Checked)
                    count += GetItemCount(cbACRF);
                if (cbPSACRF.Checked)
                    count += GetItemCount(cbPSACRF);
                if (cbTCL.Checked)
                    count += GetItemCount(cbTCL);
                if (cbTCTL.Checked)
                    count += GetItemCount(cbTCTL);
                if (cbCDNEXT.Checked)
                    count += GetItemCount(cbCDNEXT);
                if (cbCMRL.Checked)
                    count += GetItemCount(cbCMRL);
                if (cbELTCTL.Checked)
                    count += GetItemCount(cbELTCTL);
            }

            // Fiber detail adds 1833 fields, so ticking it with all other groups off gives 1 +
            // 1833 = 1834.
            if (cbFiber.Checked)
            {
                if (cbFiberOverall.Checked)
                    count += GetItemCount(cbFiberOverall);

                if (cbFiberDetail.Checked)
                    count += GetItemCount(cbFiberDetail);
            }

            // Multi-fiber overall adds 32 and detail adds 521, both looked up through their Tag
            // keys.
            if (cbCFM.Checked)
            {
                if (cbCFMOverallRes.Checked)
                    count += GetItemCount(cbCFMOverallRes);

                if (cbCFMDetailRes.Checked)
                    count += GetItemCount(cbCFMDetailRes);
            }

            tbTotal.Text = count.ToString();
        }
        #endregion

        /// <summary>
        /// Master checkbox handler. It must call UpdateGroups rather than SetCount alone so that
        /// the children's enabled states follow the new value.
        /// </summary>
        private void cbCopper_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGroups();
        }

        /// <summary>
        /// Also serves as the CheckedChanged handler of cbCFM, which works because UpdateGroups
        /// covers all three groups.
        /// </summary>
        private void cbFiber_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGroups();
        }

        /// <summary>
        /// This and each following child handler only recompute the total, because a child never
        /// changes any enabled state.
        /// </summary>
        private void cbCommon_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbCopperOverall_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbPropDelay_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbRes_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbURes_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbUP2PRes_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbIL_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbNEXT_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbPSNEXT_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbACRN_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbPSACRN_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbRL_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbACRF_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbPSACRF_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbFiberOverall_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbFiberDetail_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbCertiFiberMaxOverall_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbCertiFiberMaxDetail_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbTCL_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbTCTL_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbCDNEXT_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbCMRL_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        private void cbELTCTL_CheckedChanged(object sender, EventArgs e)
        {
            SetCount();
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer,
        /// then lets Form release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, places them in their group panels and wires every CheckedChanged,
        /// Load and HelpRequested handler. Layout is suspended until all controls are added so that
        /// the form lays them out once.
        /// </summary>
        private void InitializeComponent()
        {
            bCancel = new DevComponents.DotNetBar.ButtonX();
            bOK = new DevComponents.DotNetBar.ButtonX();
            grpCopper = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbTCTL = new CheckBox();
            cbUP2PRes = new CheckBox();
            cbURes = new CheckBox();
            cbELTCTL = new CheckBox();
            cbCMRL = new CheckBox();
            cbCDNEXT = new CheckBox();
            cbTCL = new CheckBox();
            cbPSACRF = new CheckBox();
            cbACRF = new CheckBox();
            cbRL = new CheckBox();
            cbPSACRN = new CheckBox();
            cbACRN = new CheckBox();
            cbPSNEXT = new CheckBox();
            cbNEXT = new CheckBox();
            cbIL = new CheckBox();
            cbRes = new CheckBox();
            cbPropDelay = new CheckBox();
            cbCopperOverall = new CheckBox();
            cbCopper = new CheckBox();
            grpHdr = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbCommon = new CheckBox();
            grpFiber = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbFiberDetail = new CheckBox();
            cbFiber = new CheckBox();
            cbFiberOverall = new CheckBox();
            lblTotal = new Label();
            tbTotal = new TextBox();
            grpCFM = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbCFM = new CheckBox();
            cbCFMOverallRes = new CheckBox();
            cbCFMDetailRes = new CheckBox();
            grpCopper.SuspendLayout();
            grpHdr.SuspendLayout();
            grpFiber.SuspendLayout();
            grpCFM.SuspendLayout();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            bCancel.AccessibleRole = AccessibleRole.PushButton;
            bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new Point(173, 510);
            bCancel.Margin = new Padding(2);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(86, 24);
            bCancel.TabIndex = 12;
            bCancel.Text = "cancel";
            // 
            // bOK
            // 
            bOK.AccessibleRole = AccessibleRole.PushButton;
            bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            bOK.DialogResult = DialogResult.OK;
            bOK.Location = new Point(40, 510);
            bOK.Margin = new Padding(2);
            bOK.Name = "bOK";
            bOK.Size = new Size(86, 24);
            bOK.TabIndex = 11;
            bOK.Text = "ok";
            bOK.Click += bOK_Click;
            // 
            // grpCopper
            // 
            grpCopper.CanvasColor = SystemColors.Control;
            grpCopper.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            grpCopper.Controls.Add(cbTCTL);
            grpCopper.Controls.Add(cbUP2PRes);
            grpCopper.Controls.Add(cbURes);
            grpCopper.Controls.Add(cbELTCTL);
            grpCopper.Controls.Add(cbCMRL);
            grpCopper.Controls.Add(cbCDNEXT);
            grpCopper.Controls.Add(cbTCL);
            grpCopper.Controls.Add(cbPSACRF);
            grpCopper.Controls.Add(cbACRF);
            grpCopper.Controls.Add(cbRL);
            grpCopper.Controls.Add(cbPSACRN);
            grpCopper.Controls.Add(cbACRN);
            grpCopper.Controls.Add(cbPSNEXT);
            grpCopper.Controls.Add(cbNEXT);
            grpCopper.Controls.Add(cbIL);
            grpCopper.Controls.Add(cbRes);
            grpCopper.Controls.Add(cbPropDelay);
            grpCopper.Controls.Add(cbCopperOverall);
            grpCopper.Controls.Add(cbCopper);
            grpCopper.Location = new Point(5, 49);
            grpCopper.Margin = new Padding(2);
            grpCopper.Name = "grpCopper";
            grpCopper.Size = new Size(289, 233);
            grpCopper.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grpCopper.Style.BackColorGradientAngle = 90;
            grpCopper.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grpCopper.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpCopper.Style.BorderBottomWidth = 1;
            grpCopper.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grpCopper.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpCopper.Style.BorderLeftWidth = 1;
            grpCopper.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpCopper.Style.BorderRightWidth = 1;
            grpCopper.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpCopper.Style.BorderTopWidth = 1;
            grpCopper.Style.Class = "";
            grpCopper.Style.CornerDiameter = 4;
            grpCopper.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grpCopper.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            grpCopper.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grpCopper.StyleMouseDown.Class = "";
            grpCopper.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpCopper.StyleMouseOver.Class = "";
            grpCopper.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpCopper.TabIndex = 10;
            grpCopper.Text = "copper results";
            // 
            // cbTCTL
            // 
            cbTCTL.BackColor = Color.Transparent;
            cbTCTL.Location = new Point(205, 92);
            cbTCTL.Name = "cbTCTL";
            cbTCTL.Size = new Size(77, 18);
            cbTCTL.TabIndex = 18;
            cbTCTL.Text = "TCTL";
            cbTCTL.UseVisualStyleBackColor = false;
            cbTCTL.CheckedChanged += cbTCTL_CheckedChanged;
            // 
            // cbUP2PRes
            // 
            cbUP2PRes.BackColor = Color.Transparent;
            cbUP2PRes.Location = new Point(26, 92);
            cbUP2PRes.Name = "cbUP2PRes";
            cbUP2PRes.Size = new Size(172, 18);
            cbUP2PRes.TabIndex = 5;
            cbUP2PRes.Text = "unbalanced p2p resistance";
            cbUP2PRes.UseVisualStyleBackColor = false;
            cbUP2PRes.CheckedChanged += cbUP2PRes_CheckedChanged;
            // 
            // cbURes
            // 
            cbURes.BackColor = Color.Transparent;
            cbURes.Location = new Point(26, 75);
            cbURes.Name = "cbURes";
            cbURes.Size = new Size(172, 18);
            cbURes.TabIndex = 4;
            cbURes.Text = "unbalanced resistance";
            cbURes.UseVisualStyleBackColor = false;
            cbURes.CheckedChanged += cbURes_CheckedChanged;
            // 
            // cbELTCTL
            // 
            cbELTCTL.BackColor = Color.Transparent;
            cbELTCTL.Location = new Point(205, 143);
            cbELTCTL.Name = "cbELTCTL";
            cbELTCTL.Size = new Size(77, 18);
            cbELTCTL.TabIndex = 17;
            cbELTCTL.Text = "ELTCTL";
            cbELTCTL.UseVisualStyleBackColor = false;
            cbELTCTL.CheckedChanged += cbELTCTL_CheckedChanged;
            // 
            // cbCMRL
            // 
            cbCMRL.BackColor = Color.Transparent;
            cbCMRL.Location = new Point(205, 126);
            cbCMRL.Name = "cbCMRL";
            cbCMRL.Size = new Size(77, 18);
            cbCMRL.TabIndex = 16;
            cbCMRL.Text = "CMRL";
            cbCMRL.UseVisualStyleBackColor = false;
            cbCMRL.CheckedChanged += cbCMRL_CheckedChanged;
            // 
            // cbCDNEXT
            // 
            cbCDNEXT.BackColor = Color.Transparent;
            cbCDNEXT.Location = new Point(205, 109);
            cbCDNEXT.Name = "cbCDNEXT";
            cbCDNEXT.Size = new Size(77, 18);
            cbCDNEXT.TabIndex = 15;
            cbCDNEXT.Text = "CDNEXT";
            cbCDNEXT.UseVisualStyleBackColor = false;
            cbCDNEXT.CheckedChanged += cbCDNEXT_CheckedChanged;
            // 
            // cbTCL
            // 
            cbTCL.BackColor = Color.Transparent;
            cbTCL.Location = new Point(205, 75);
            cbTCL.Name = "cbTCL";
            cbTCL.Size = new Size(77, 18);
            cbTCL.TabIndex = 14;
            cbTCL.Text = "TCL";
            cbTCL.UseVisualStyleBackColor = false;
            cbTCL.CheckedChanged += cbTCL_CheckedChanged;
            // 
            // cbPSACRF
            // 
            cbPSACRF.BackColor = Color.Transparent;
            cbPSACRF.Location = new Point(204, 58);
            cbPSACRF.Name = "cbPSACRF";
            cbPSACRF.Size = new Size(77, 18);
            cbPSACRF.TabIndex = 13;
            cbPSACRF.Text = "ps acr-f";
            cbPSACRF.UseVisualStyleBackColor = false;
            cbPSACRF.CheckedChanged += cbPSACRF_CheckedChanged;
            // 
            // cbACRF
            // 
            cbACRF.BackColor = Color.Transparent;
            cbACRF.Location = new Point(204, 41);
            cbACRF.Name = "cbACRF";
            cbACRF.Size = new Size(77, 18);
            cbACRF.TabIndex = 12;
            cbACRF.Text = "acr-f";
            cbACRF.UseVisualStyleBackColor = false;
            cbACRF.CheckedChanged += cbACRF_CheckedChanged;
            // 
            // cbRL
            // 
            cbRL.BackColor = Color.Transparent;
            cbRL.Location = new Point(204, 24);
            cbRL.Name = "cbRL";
            cbRL.Size = new Size(76, 18);
            cbRL.TabIndex = 11;
            cbRL.Text = "rl";
            cbRL.UseVisualStyleBackColor = false;
            cbRL.CheckedChanged += cbRL_CheckedChanged;
            // 
            // cbPSACRN
            // 
            cbPSACRN.BackColor = Color.Transparent;
            cbPSACRN.Location = new Point(26, 177);
            cbPSACRN.Name = "cbPSACRN";
            cbPSACRN.Size = new Size(172, 18);
            cbPSACRN.TabIndex = 10;
            cbPSACRN.Text = "ps acr-n";
            cbPSACRN.UseVisualStyleBackColor = false;
            cbPSACRN.CheckedChanged += cbPSACRN_CheckedChanged;
            // 
            // cbACRN
            // 
            cbACRN.BackColor = Color.Transparent;
            cbACRN.Location = new Point(26, 160);
            cbACRN.Name = "cbACRN";
            cbACRN.Size = new Size(172, 18);
            cbACRN.TabIndex = 9;
            cbACRN.Text = "acr-n";
            cbACRN.UseVisualStyleBackColor = false;
            cbACRN.CheckedChanged += cbACRN_CheckedChanged;
            // 
            // cbPSNEXT
            // 
            cbPSNEXT.BackColor = Color.Transparent;
            cbPSNEXT.Location = new Point(26, 143);
            cbPSNEXT.Name = "cbPSNEXT";
            cbPSNEXT.Size = new Size(172, 18);
            cbPSNEXT.TabIndex = 8;
            cbPSNEXT.Text = "ps next";
            cbPSNEXT.UseVisualStyleBackColor = false;
            cbPSNEXT.CheckedChanged += cbPSNEXT_CheckedChanged;
            // 
            // cbNEXT
            // 
            cbNEXT.BackColor = Color.Transparent;
            cbNEXT.Location = new Point(26, 126);
            cbNEXT.Name = "cbNEXT";
            cbNEXT.Size = new Size(172, 18);
            cbNEXT.TabIndex = 7;
            cbNEXT.Text = "next";
            cbNEXT.UseVisualStyleBackColor = false;
            cbNEXT.CheckedChanged += cbNEXT_CheckedChanged;
            // 
            // cbIL
            // 
            cbIL.BackColor = Color.Transparent;
            cbIL.Location = new Point(26, 109);
            cbIL.Name = "cbIL";
            cbIL.Size = new Size(172, 18);
            cbIL.TabIndex = 6;
            cbIL.Text = "insertion loss";
            cbIL.UseVisualStyleBackColor = false;
            cbIL.CheckedChanged += cbIL_CheckedChanged;
            // 
            // cbRes
            // 
            cbRes.BackColor = Color.Transparent;
            cbRes.Location = new Point(26, 58);
            cbRes.Name = "cbRes";
            cbRes.Size = new Size(172, 18);
            cbRes.TabIndex = 3;
            cbRes.Text = "resistance";
            cbRes.UseVisualStyleBackColor = false;
            cbRes.CheckedChanged += cbRes_CheckedChanged;
            // 
            // cbPropDelay
            // 
            cbPropDelay.BackColor = Color.Transparent;
            cbPropDelay.Location = new Point(26, 41);
            cbPropDelay.Name = "cbPropDelay";
            cbPropDelay.Size = new Size(172, 18);
            cbPropDelay.TabIndex = 2;
            cbPropDelay.Text = "prop delay";
            cbPropDelay.UseVisualStyleBackColor = false;
            cbPropDelay.CheckedChanged += cbPropDelay_CheckedChanged;
            // 
            // cbCopperOverall
            // 
            cbCopperOverall.BackColor = Color.Transparent;
            cbCopperOverall.Location = new Point(26, 24);
            cbCopperOverall.Name = "cbCopperOverall";
            cbCopperOverall.Size = new Size(172, 18);
            cbCopperOverall.TabIndex = 1;
            cbCopperOverall.Text = "overall results";
            cbCopperOverall.UseVisualStyleBackColor = false;
            cbCopperOverall.CheckedChanged += cbCopperOverall_CheckedChanged;
            // 
            // cbCopper
            // 
            cbCopper.BackColor = Color.Transparent;
            cbCopper.Location = new Point(10, 3);
            cbCopper.Name = "cbCopper";
            cbCopper.Size = new Size(248, 18);
            cbCopper.TabIndex = 0;
            cbCopper.Text = "include copper records";
            cbCopper.UseVisualStyleBackColor = false;
            cbCopper.CheckedChanged += cbCopper_CheckedChanged;
            // 
            // grpHdr
            // 
            grpHdr.CanvasColor = SystemColors.Control;
            grpHdr.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            grpHdr.Controls.Add(cbCommon);
            grpHdr.Location = new Point(5, 5);
            grpHdr.Margin = new Padding(2);
            grpHdr.Name = "grpHdr";
            grpHdr.Size = new Size(289, 38);
            grpHdr.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grpHdr.Style.BackColorGradientAngle = 90;
            grpHdr.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grpHdr.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpHdr.Style.BorderBottomWidth = 1;
            grpHdr.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grpHdr.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpHdr.Style.BorderLeftWidth = 1;
            grpHdr.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpHdr.Style.BorderRightWidth = 1;
            grpHdr.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpHdr.Style.BorderTopWidth = 1;
            grpHdr.Style.Class = "";
            grpHdr.Style.CornerDiameter = 4;
            grpHdr.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grpHdr.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            grpHdr.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grpHdr.StyleMouseDown.Class = "";
            grpHdr.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpHdr.StyleMouseOver.Class = "";
            grpHdr.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpHdr.TabIndex = 11;
            // 
            // cbCommon
            // 
            cbCommon.BackColor = Color.Transparent;
            cbCommon.Location = new Point(10, 7);
            cbCommon.Name = "cbCommon";
            cbCommon.Size = new Size(248, 18);
            cbCommon.TabIndex = 0;
            cbCommon.Text = "common fields";
            cbCommon.UseVisualStyleBackColor = false;
            cbCommon.CheckedChanged += cbCommon_CheckedChanged;
            // 
            // grpFiber
            // 
            grpFiber.CanvasColor = SystemColors.Control;
            grpFiber.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            grpFiber.Controls.Add(cbFiberDetail);
            grpFiber.Controls.Add(cbFiber);
            grpFiber.Controls.Add(cbFiberOverall);
            grpFiber.Location = new Point(5, 288);
            grpFiber.Margin = new Padding(2);
            grpFiber.Name = "grpFiber";
            grpFiber.Size = new Size(289, 82);
            grpFiber.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grpFiber.Style.BackColorGradientAngle = 90;
            grpFiber.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grpFiber.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpFiber.Style.BorderBottomWidth = 1;
            grpFiber.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grpFiber.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpFiber.Style.BorderLeftWidth = 1;
            grpFiber.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpFiber.Style.BorderRightWidth = 1;
            grpFiber.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpFiber.Style.BorderTopWidth = 1;
            grpFiber.Style.Class = "";
            grpFiber.Style.CornerDiameter = 4;
            grpFiber.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grpFiber.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            grpFiber.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grpFiber.StyleMouseDown.Class = "";
            grpFiber.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpFiber.StyleMouseOver.Class = "";
            grpFiber.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpFiber.TabIndex = 13;
            grpFiber.Text = "Fiber Results";
            // 
            // cbFiberDetail
            // 
            cbFiberDetail.BackColor = Color.Transparent;
            cbFiberDetail.Location = new Point(35, 41);
            cbFiberDetail.Name = "cbFiberDetail";
            cbFiberDetail.Size = new Size(245, 18);
            cbFiberDetail.TabIndex = 3;
            cbFiberDetail.Text = "detail results";
            cbFiberDetail.UseVisualStyleBackColor = false;
            cbFiberDetail.CheckedChanged += cbFiberDetail_CheckedChanged;
            // 
            // cbFiber
            // 
            cbFiber.BackColor = Color.Transparent;
            cbFiber.Location = new Point(10, 3);
            cbFiber.Name = "cbFiber";
            cbFiber.Size = new Size(248, 18);
            cbFiber.TabIndex = 1;
            cbFiber.Text = "Include Fiber Records";
            cbFiber.UseVisualStyleBackColor = false;
            cbFiber.CheckedChanged += cbFiber_CheckedChanged;
            // 
            // cbFiberOverall
            // 
            cbFiberOverall.BackColor = Color.Transparent;
            cbFiberOverall.Location = new Point(35, 24);
            cbFiberOverall.Name = "cbFiberOverall";
            cbFiberOverall.Size = new Size(245, 18);
            cbFiberOverall.TabIndex = 2;
            cbFiberOverall.Text = "overall results";
            cbFiberOverall.UseVisualStyleBackColor = false;
            cbFiberOverall.CheckedChanged += cbFiberOverall_CheckedChanged;
            // 
            // lblTotal
            // 
            lblTotal.Location = new Point(40, 478);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new Size(158, 16);
            lblTotal.TabIndex = 14;
            lblTotal.Text = "label1";
            lblTotal.TextAlign = ContentAlignment.TopRight;
            // 
            // tbTotal
            // 
            tbTotal.Location = new Point(204, 475);
            tbTotal.Name = "tbTotal";
            tbTotal.ReadOnly = true;
            tbTotal.Size = new Size(66, 20);
            tbTotal.TabIndex = 15;
            // 
            // grpCFM
            // 
            grpCFM.CanvasColor = SystemColors.Control;
            grpCFM.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            grpCFM.Controls.Add(cbCFM);
            grpCFM.Controls.Add(cbCFMOverallRes);
            grpCFM.Controls.Add(cbCFMDetailRes);
            grpCFM.Location = new Point(5, 380);
            grpCFM.Margin = new Padding(2);
            grpCFM.Name = "grp_cfm";
            grpCFM.Size = new Size(289, 80);
            grpCFM.Style.BackColor = Color.FromArgb(227, 239, 255);
            grpCFM.Style.BackColor2 = Color.FromArgb(175, 210, 255);
            grpCFM.Style.BackColorGradientAngle = 90;
            grpCFM.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpCFM.Style.BorderBottomWidth = 1;
            grpCFM.Style.BorderColor = Color.FromArgb(101, 147, 207);
            grpCFM.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpCFM.Style.BorderLeftWidth = 1;
            grpCFM.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpCFM.Style.BorderRightWidth = 1;
            grpCFM.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpCFM.Style.BorderTopWidth = 1;
            grpCFM.Style.Class = "";
            grpCFM.Style.CornerDiameter = 4;
            grpCFM.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grpCFM.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            grpCFM.Style.TextColor = Color.FromArgb(8, 55, 114);
            grpCFM.StyleMouseDown.Class = "";
            grpCFM.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpCFM.StyleMouseOver.Class = "";
            grpCFM.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpCFM.TabIndex = 14;
            grpCFM.Text = "Multi Fiber Loss/Length Results";
            // 
            // cbCFM
            // 
            cbCFM.AutoSize = true;
            cbCFM.BackColor = Color.Transparent;
            cbCFM.Location = new Point(10, 3);
            cbCFM.Name = "cbCFM";
            cbCFM.Size = new Size(218, 17);
            cbCFM.TabIndex = 16;
            cbCFM.Text = "Include Multi Fiber Loss/Length Records";
            cbCFM.UseVisualStyleBackColor = false;
            cbCFM.CheckedChanged += cbFiber_CheckedChanged;
            // 
            // cbCFMOverallRes
            // 
            cbCFMOverallRes.AutoSize = true;
            cbCFMOverallRes.BackColor = Color.Transparent;
            cbCFMOverallRes.Location = new Point(35, 24);
            cbCFMOverallRes.Name = "cbCFMOverallRes";
            cbCFMOverallRes.Size = new Size(97, 17);
            cbCFMOverallRes.TabIndex = 16;
            cbCFMOverallRes.Text = "Overall Results";
            cbCFMOverallRes.UseVisualStyleBackColor = false;
            cbCFMOverallRes.CheckedChanged += cbCertiFiberMaxOverall_CheckedChanged;
            // 
            // cbCFMDetailRes
            // 
            cbCFMDetailRes.AutoSize = true;
            cbCFMDetailRes.BackColor = Color.Transparent;
            cbCFMDetailRes.Location = new Point(35, 41);
            cbCFMDetailRes.Name = "cbCFMDetailRes";
            cbCFMDetailRes.Size = new Size(94, 17);
            cbCFMDetailRes.TabIndex = 17;
            cbCFMDetailRes.Text = "Detail Results ";
            cbCFMDetailRes.UseVisualStyleBackColor = false;
            cbCFMDetailRes.CheckedChanged += cbCertiFiberMaxDetail_CheckedChanged;
            // 
            // CsvOptionsDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(307, 554);
            Controls.Add(tbTotal);
            Controls.Add(lblTotal);
            Controls.Add(grpFiber);
            Controls.Add(grpCFM);
            Controls.Add(grpHdr);
            Controls.Add(bCancel);
            Controls.Add(bOK);
            Controls.Add(grpCopper);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CsvOptionsDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "CsvOptionsDialog";
            Load += CsvOptionsDialog_Load;
            HelpRequested += CsvOptionsDialog_HelpRequested;
            grpCopper.ResumeLayout(false);
            grpHdr.ResumeLayout(false);
            grpFiber.ResumeLayout(false);
            grpCFM.ResumeLayout(false);
            grpCFM.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
