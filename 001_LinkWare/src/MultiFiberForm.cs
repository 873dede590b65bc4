/*
 * Shows the per-fiber results of a multi-fiber test in two side-by-side lists, one per wavelength.
 * The constructor stores the test, chooses the power units from a setting and keeps an optional
 * manually entered length. The Load handler then fills the controls that InitializeComponent
 * created. For a loss test it shows margin, measured, limit and reference columns, plus the test
 * status, reference date and length. For a power test it shows only the measured value, converted
 * to the chosen units. Two column-width handlers keep the list columns from going narrower than 20
 * pixels.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public class MultiFiberForm : Form
    {
        /// <summary>
        /// Test whose results are displayed; when it is null, Load closes the form before filling
        /// anything.
        /// </summary>
        MultiFiberTest m_mfTest;
        /// <summary>
        /// Fixed once at construction from MySettings.FiberPowerDbm, and used only in power mode to
        /// convert each measurement before display.
        /// </summary>
        MeasUnits m_powerUnits;
        double m_length;

        #region Designer generated

        private IContainer components;
        private PanelEx panelEx1;
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpLoss;
        private LabelX lblRefDate;
        private LabelX lblPol;
        private LabelX lblPol1;
        private LabelX lblRefDate1;
        private LabelX lblTestStatus;
        private LabelX lblWL2;
        private System.Windows.Forms.ListView lvList2;
        private System.Windows.Forms.ColumnHeader wl2_hdr1;
        private System.Windows.Forms.ColumnHeader wl2_hdr2;
        private System.Windows.Forms.ColumnHeader wl2_hdr3;
        private System.Windows.Forms.ColumnHeader wl2_hdr4;
        private System.Windows.Forms.ColumnHeader wl2_hdr5;
        private LabelX lblWL1;
        private System.Windows.Forms.ListView lvList1;
        private System.Windows.Forms.ColumnHeader hd1;
        private System.Windows.Forms.ColumnHeader hdr2;
        private System.Windows.Forms.ColumnHeader hdr3;
        private System.Windows.Forms.ColumnHeader hdr4;
        private System.Windows.Forms.ColumnHeader hdr5;
        private LabelX lblManualEntry;
        private LabelX lblLength;
        private LabelX lblLength1;

        /// <summary>
        /// The container is disposed only when it exists, because InitializeComponent never assigns
        /// it here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.lblTestStatus = new DevComponents.DotNetBar.LabelX();
            this.gpLoss = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblWL2 = new DevComponents.DotNetBar.LabelX();
            this.lvList2 = new System.Windows.Forms.ListView();
            this.wl2_hdr1 = new System.Windows.Forms.ColumnHeader();
            this.wl2_hdr2 = new System.Windows.Forms.ColumnHeader();
            this.wl2_hdr3 = new System.Windows.Forms.ColumnHeader();
            this.wl2_hdr4 = new System.Windows.Forms.ColumnHeader();
            this.wl2_hdr5 = new System.Windows.Forms.ColumnHeader();
            this.lblWL1 = new DevComponents.DotNetBar.LabelX();
            this.lvList1 = new System.Windows.Forms.ListView();
            this.hd1 = new System.Windows.Forms.ColumnHeader();
            this.hdr2 = new System.Windows.Forms.ColumnHeader();
            this.hdr3 = new System.Windows.Forms.ColumnHeader();
            this.hdr4 = new System.Windows.Forms.ColumnHeader();
            this.hdr5 = new System.Windows.Forms.ColumnHeader();
            this.lblRefDate = new DevComponents.DotNetBar.LabelX();
            this.lblPol = new DevComponents.DotNetBar.LabelX();
            this.lblPol1 = new DevComponents.DotNetBar.LabelX();
            this.lblRefDate1 = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.lblLength1 = new DevComponents.DotNetBar.LabelX();
            this.lblManualEntry = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.gpLoss.SuspendLayout();
            this.SuspendLayout();
            //
            // panelEx1
            //
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.lblTestStatus);
            this.panelEx1.Controls.Add(this.gpLoss);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(713, 368);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 6;
            //
            // lblTestStatus
            //
            this.lblTestStatus.BackgroundStyle.Class = "";
            this.lblTestStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTestStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestStatus.Location = new System.Drawing.Point(14, 8);
            this.lblTestStatus.Name = "lblTestStatus";
            this.lblTestStatus.Size = new System.Drawing.Size(225, 19);
            this.lblTestStatus.TabIndex = 5;
            this.lblTestStatus.Text = "PASS";
            //
            // gpLoss
            //
            this.gpLoss.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLoss.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpLoss.Controls.Add(this.lblManualEntry);
            this.gpLoss.Controls.Add(this.lblLength);
            this.gpLoss.Controls.Add(this.lblLength1);
            this.gpLoss.Controls.Add(this.lblWL2);
            this.gpLoss.Controls.Add(this.lvList2);
            this.gpLoss.Controls.Add(this.lblWL1);
            this.gpLoss.Controls.Add(this.lvList1);
            this.gpLoss.Controls.Add(this.lblRefDate);
            this.gpLoss.Controls.Add(this.lblPol);
            this.gpLoss.Controls.Add(this.lblPol1);
            this.gpLoss.Controls.Add(this.lblRefDate1);
            this.gpLoss.IsShadowEnabled = true;
            this.gpLoss.Location = new System.Drawing.Point(12, 26);
            this.gpLoss.Name = "gpLoss";
            this.gpLoss.Size = new System.Drawing.Size(689, 330);
            this.gpLoss.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLoss.Style.BackColorGradientAngle = 90;
            this.gpLoss.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLoss.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLoss.Style.BorderBottomWidth = 1;
            this.gpLoss.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpLoss.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLoss.Style.BorderLeftWidth = 1;
            this.gpLoss.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLoss.Style.BorderRightWidth = 1;
            this.gpLoss.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLoss.Style.BorderTopWidth = 1;
            this.gpLoss.Style.Class = "";
            this.gpLoss.Style.CornerDiameter = 4;
            this.gpLoss.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLoss.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpLoss.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpLoss.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpLoss.StyleMouseDown.Class = "";
            this.gpLoss.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLoss.StyleMouseOver.Class = "";
            this.gpLoss.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLoss.TabIndex = 2;
            this.gpLoss.Text = "Loss";
            //
            // lblWL2
            //
            this.lblWL2.BackgroundStyle.Class = "";
            this.lblWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL2.Location = new System.Drawing.Point(419, 3);
            this.lblWL2.Name = "lblWL2";
            this.lblWL2.Size = new System.Drawing.Size(200, 14);
            this.lblWL2.TabIndex = 38;
            this.lblWL2.Text = "wavelengh 2";
            this.lblWL2.TextAlignment = System.Drawing.StringAlignment.Center;
            //
            // lvList2
            //
            this.lvList2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.wl2_hdr1,
            this.wl2_hdr2,
            this.wl2_hdr3,
            this.wl2_hdr4,
            this.wl2_hdr5});
            this.lvList2.FullRowSelect = true;
            this.lvList2.GridLines = true;
            this.lvList2.HideSelection = false;
            this.lvList2.Location = new System.Drawing.Point(351, 21);
            this.lvList2.MultiSelect = false;
            this.lvList2.Name = "lvList2";
            this.lvList2.ShowItemToolTips = true;
            this.lvList2.Size = new System.Drawing.Size(323, 244);
            this.lvList2.TabIndex = 37;
            this.lvList2.UseCompatibleStateImageBehavior = false;
            this.lvList2.View = System.Windows.Forms.View.Details;
            this.lvList2.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lv_ColumnWidthChanging);
            this.lvList2.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lv_ColumnWidthChanged);
            //
            // wl2_hdr1
            //
            this.wl2_hdr1.Text = "h1";
            this.wl2_hdr1.Width = 25;
            //
            // wl2_hdr2
            //
            this.wl2_hdr2.Text = "h2";
            this.wl2_hdr2.Width = 70;
            //
            // wl2_hdr3
            //
            this.wl2_hdr3.Text = "hh3";
            this.wl2_hdr3.Width = 70;
            //
            // wl2_hdr4
            //
            this.wl2_hdr4.Text = "h4";
            //
            // wl2_hdr5
            //
            this.wl2_hdr5.Text = "h5";
            this.wl2_hdr5.Width = 85;
            //
            // lblWL1
            //
            this.lblWL1.BackgroundStyle.Class = "";
            this.lblWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL1.Location = new System.Drawing.Point(65, 3);
            this.lblWL1.Name = "lblWL1";
            this.lblWL1.Size = new System.Drawing.Size(200, 14);
            this.lblWL1.TabIndex = 36;
            this.lblWL1.Text = "wavelengh 1";
            this.lblWL1.TextAlignment = System.Drawing.StringAlignment.Center;
            //
            // lvList1
            //
            this.lvList1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hd1,
            this.hdr2,
            this.hdr3,
            this.hdr4,
            this.hdr5});
            this.lvList1.FullRowSelect = true;
            this.lvList1.GridLines = true;
            this.lvList1.HideSelection = false;
            this.lvList1.Location = new System.Drawing.Point(8, 21);
            this.lvList1.MultiSelect = false;
            this.lvList1.Name = "lvList1";
            this.lvList1.ShowItemToolTips = true;
            this.lvList1.Size = new System.Drawing.Size(323, 244);
            this.lvList1.TabIndex = 35;
            this.lvList1.UseCompatibleStateImageBehavior = false;
            this.lvList1.View = System.Windows.Forms.View.Details;
            this.lvList1.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lv_ColumnWidthChanging);
            this.lvList1.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lv_ColumnWidthChanged);
            //
            // hd1
            //
            this.hd1.Text = "h1";
            this.hd1.Width = 25;
            //
            // hdr2
            //
            this.hdr2.Text = "h2";
            this.hdr2.Width = 70;
            //
            // hdr3
            //
            this.hdr3.Text = "hh3";
            this.hdr3.Width = 70;
            //
            // hdr4
            //
            this.hdr4.Text = "h4";
            //
            // hdr5
            //
            this.hdr5.Text = "h5";
            this.hdr5.Width = 85;
            //
            // lblRefDate
            //
            this.lblRefDate.BackgroundStyle.Class = "";
            this.lblRefDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRefDate.Location = new System.Drawing.Point(11, 274);
            this.lblRefDate.Name = "lblRefDate";
            this.lblRefDate.Size = new System.Drawing.Size(200, 14);
            this.lblRefDate.TabIndex = 31;
            this.lblRefDate.Text = "Reference Date:";
            //
            // lblPol
            //
            this.lblPol.BackgroundStyle.Class = "";
            this.lblPol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPol.Location = new System.Drawing.Point(11, 289);
            this.lblPol.Name = "lblPol";
            this.lblPol.Size = new System.Drawing.Size(200, 14);
            this.lblPol.TabIndex = 32;
            this.lblPol.Text = "polarity:";
            //
            // lblPol1
            //
            this.lblPol1.BackgroundStyle.Class = "";
            this.lblPol1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPol1.Location = new System.Drawing.Point(219, 289);
            this.lblPol1.Name = "lblPol1";
            this.lblPol1.Size = new System.Drawing.Size(128, 14);
            this.lblPol1.TabIndex = 34;
            this.lblPol1.Text = "<Value>";
            //
            // lblRefDate1
            //
            this.lblRefDate1.BackgroundStyle.Class = "";
            this.lblRefDate1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRefDate1.Location = new System.Drawing.Point(219, 274);
            this.lblRefDate1.Name = "lblRefDate1";
            this.lblRefDate1.Size = new System.Drawing.Size(128, 14);
            this.lblRefDate1.TabIndex = 33;
            this.lblRefDate1.Text = "<Value>";
            //
            // lblLength
            //
            this.lblLength.BackgroundStyle.Class = "";
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(405, 274);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(160, 14);
            this.lblLength.TabIndex = 39;
            this.lblLength.Text = "length:";
            //
            // lblLength1
            //
            this.lblLength1.BackgroundStyle.Class = "";
            this.lblLength1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength1.Location = new System.Drawing.Point(571, 274);
            this.lblLength1.Name = "lblLength1";
            this.lblLength1.Size = new System.Drawing.Size(86, 14);
            this.lblLength1.TabIndex = 40;
            this.lblLength1.Text = "<Value>";
            //
            // lblManualEntry
            //
            this.lblManualEntry.BackgroundStyle.Class = "";
            this.lblManualEntry.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblManualEntry.Location = new System.Drawing.Point(405, 289);
            this.lblManualEntry.Name = "lblManualEntry";
            this.lblManualEntry.Size = new System.Drawing.Size(198, 14);
            this.lblManualEntry.TabIndex = 41;
            this.lblManualEntry.Text = "manual entry";
            //
            // MultiFiberForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(713, 368);
            this.Controls.Add(this.panelEx1);
            this.Name = "MultiFiberForm";
            this.Text = "MultiFiberForm";
            this.Load += new System.EventHandler(this.MultiFiberForm_Load);
            this.panelEx1.ResumeLayout(false);
            this.gpLoss.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The fields are set before InitializeComponent, and nothing reads them until Load runs.
        /// The default NaN for length means no manual length was given.
        /// </summary>
        public MultiFiberForm(MultiFiberTest mfTest, double length = Double.NaN)
        {
            m_mfTest = mfTest;
            m_powerUnits = MySettings.FiberPowerDbm ? MeasUnits.Dbm : MeasUnits.Mw;
            m_length = length; //a value of Double.NaN means a manual length wan't entered.

            InitializeComponent();
        }

        private void MultiFiberForm_Load(object sender, EventArgs e)
        {
            if (m_mfTest == null)
            {
                Close();
                return;
            }

            // All three labels are blanked first, so they stay empty unless a manual length
            // applies in loss mode; power mode never fills them.
            lblLength.Text = lblLength1.Text = lblManualEntry.Text = "";

            if (m_mfTest.IsLoss)
            {
                gpLoss.Text = Txt.LOSS_PNT;
                hd1.Text = wl2_hdr1.Text = "";
                hdr2.Text = wl2_hdr2.Text = Txt.MARGIN_PNT;
                hdr3.Text = wl2_hdr3.Text = Txt.MEASURED;
                hdr4.Text = wl2_hdr4.Text = Txt.LIMIT_PNT;
                hdr5.Text = wl2_hdr5.Text = Txt.REFERENCE_PNT;

                // Brief is reached through ResultTest. When Brief is null, the status label is
                // hidden instead of keeping its designer text.
                TestBrief tb = ((ResultTest)m_mfTest).Brief;
                if (tb != null)
                {
                    ResultStatus status = tb.GetTestStatus();
                    lblTestStatus.Text = EnumString.Text(status);
                    lblTestStatus.ForeColor = StatusColor.RedBlack(status);
                }
                else
                {
                    lblTestStatus.Visible = false;
                }

                lblRefDate.Text = Txt.REFERENCE_DATE;
                DateTime dt = m_mfTest.ReferenceDate;
                lblRefDate1.Text = LWDate.DateTimeString(dt);

                // The trailing asterisk links the length value to the manual-entry footnote set
                // just below.
                if (!double.IsNaN(m_length))
                {
                    lblLength.Text = string.Format("{0}:  {1} *", UnitMgr.LengthUnitsParensString(),
                                        UnitMgr.LengthString(m_length, UnitMgr.LengthOptionIsMeters(), false));
                    lblManualEntry.Text = "* " + Txt.MANUAL_ENTRY;
                }

                // Pass 0 fills lvList1 from the first wavelength and pass 1 fills lvList2 from the
                // second; GetMsmt's flag is true only on pass 1.
                for (int list = 0; list < 2; list++)
                {
                    ListView l = lvList1;
                    LabelX lbl = lblWL1;
                    if (list == 1)
                    {
                        l = lvList2;
                        lbl = lblWL2;
                        //if there is only 1 wavelength we don't display the second list
                        if (m_mfTest.WavelenCount == 1)
                        {
                            lblWL2.Visible = false;
                            lvList2.Visible = false;
                            continue;
                        }
                    }

                    // The wavelength is cut to an integer for the heading, so 1310.0 is shown as
                    // "1310 nm".
                    int wl = (int)m_mfTest.GetWavelength(list);
                    lbl.Text = wl.ToString() + " nm";

                    for (int fiber = 0; fiber < m_mfTest.FiberCount; fiber++)
                    {
                        // Each row is labelled with the one-based fiber number. Its index equals
                        // fiber only because the list starts empty, which is what lets
                        // Items[fiber] address the row just added.
                        l.Items.Add((fiber+1).ToString());
                        SingleMeasurement m = m_mfTest.GetMsmt(fiber, list == 1);
                        // A null measurement leaves a row that holds only the fiber number.
                        // Sub-items are added in the same order as the headers: margin, measured,
                        // limit, reference.
                        if (m != null)
                        {
                            MeasParam param = m.MarginHi;
                            l.Items[fiber].SubItems.Add(param != null ? DataString.Text(param, true, true) : "");
                            param = m.Measured;
                            l.Items[fiber].SubItems.Add(param != null ? DataString.Text(param, true, true) : "");
                            param = m.LimitHi;
                            l.Items[fiber].SubItems.Add(param != null ? DataString.Text(param, true, true) : "");
                            l.Items[fiber].SubItems.Add(DataString.Text(m.LossReference, true, true));

                            // Failed fibers are drawn in red; other rows keep the default color.
                            if (m.Status == ResultStatus.Fail)
                                l.Items[fiber].ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }
            else
            {
                // In power mode only the second column carries data, so the remaining headers are
                // blanked and the status and reference-date labels are hidden.
                gpLoss.Text = Txt.POWER_PNT;
                hd1.Text = wl2_hdr1.Text = "";
                hdr2.Text = wl2_hdr2.Text = Txt.MEASURED;
                hdr3.Text = wl2_hdr3.Text = "";
                hdr4.Text = wl2_hdr4.Text = "";
                hdr5.Text = wl2_hdr5.Text = "";
                lblTestStatus.Visible = false;
                lblRefDate.Visible = lblRefDate1.Visible = false;
                
                for (int list = 0; list < 2; list++)
                {
                    ListView l = lvList1;
                    LabelX lbl = lblWL1;
                    if (list == 1)
                    {
                        l = lvList2;
                        lbl = lblWL2;
                        //if there is only 1 wavelength we don't display the second list
                        if (m_mfTest.WavelenCount == 1)
                        {
                            lblWL2.Visible = false;
                            lvList2.Visible = false;
                            continue;
                        }
                    }

                    int wl = (int)m_mfTest.GetWavelength(list);
                    lbl.Text = wl.ToString() + " nm";

                    for (int fiber = 0; fiber < m_mfTest.FiberCount; fiber++)
                    {
                        l.Items.Add((fiber+1).ToString());
                        SingleMeasurement sm = m_mfTest.GetMsmt(fiber, list == 1);
                        if (sm != null)
                        {
                            // The measurement is converted to the units chosen at construction; if
                            // the conversion returns null, the cell is left blank.
                            sm = PowerTest.ConvertMeasurement(sm, m_powerUnits);
                            MeasParam param = sm != null ? sm.Measured : null;
                            l.Items[fiber].SubItems.Add(param != null ? DataString.Text(param, true, true) : "");
                        }
                    }
                }
            }

            //additional common fields
            if (m_mfTest.TestPolarity != Polarity.None)
            {
                // Polarity applies to both modes; Polarity.None hides both polarity labels
                // instead.
                lblPol.Text = Txt.POLARITY;
                lblPol1.Text = EnumString.Text(m_mfTest.TestPolarity);
            }
            else
                lblPol.Visible = lblPol1.Visible = false;
        }

        /// <summary>
        /// Cancels any drag that would bring a column below 20 pixels, so a drag to 12 leaves the
        /// width unchanged.
        /// </summary>
        private void lv_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.NewWidth < 20)
            {
                e.NewWidth = 20;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Checks the column at the changed index in lvList1 after a width change and raises it
        /// back to 20 pixels if it ended up narrower.
        /// </summary>
        private void lv_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (lvList1.Columns[e.ColumnIndex].Width < 20)
                lvList1.Columns[e.ColumnIndex].Width = 20;
        }
    }
}
