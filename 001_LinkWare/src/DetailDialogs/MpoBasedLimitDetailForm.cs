/*
 * Shows how a loss budget limit is built up, for one or two wavelengths. The constructor keeps at
 * most the first two detail entries. The Load handler either fills the grid for the single entry
 * or sets up two wavelength radio buttons, and checking a button fills the grid for its entry.
 * Each grid row pairs a budget component with its per-unit limit times a count or length, and with
 * the resulting budget value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TesterInterfaceBase;

namespace LinkWare.DetailDialogs
{
    public class MpoBasedLimitDetailForm : Form
    {
        private List<MpoLossLengthBasedLimitDetail> m_limitDetailList;
        private string m_limitName;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.RadioButton radioButtonWL1310;
        private System.Windows.Forms.RadioButton radioButtonWL1550;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataBudgetResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBudgetCal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCalc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBudget;
        private DevComponents.DotNetBar.LabelX lblWL;
        private DevComponents.DotNetBar.LabelX lblLimitName;

        /// <summary>
        /// A second entry is kept only after a non-null first one; for [a, null, c] the list is
        /// [a], and with a null first entry the field stays null.
        /// </summary>
        public MpoBasedLimitDetailForm(List<MpoLossLengthBasedLimitDetail> limDetail, string limName)
        {
            m_limitName = limName;
            if (limDetail != null && limDetail.Count >= 1 && limDetail[0] != null)
            {
                m_limitDetailList = new List<MpoLossLengthBasedLimitDetail>(2);
                m_limitDetailList.Add(limDetail[0]);
                if (limDetail.Count > 1 && limDetail[1] != null)
                    m_limitDetailList.Add(limDetail[1]);
            }
            InitializeComponent();
        }

        private void MpoBasedLimitDetailForm_Load(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog, so a missing detail list
            // never shows the empty grid.
            if (m_limitDetailList == null || m_limitDetailList.Count == 0)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            
            this.Text = TextLib.Txt.LOSS_LIM_BUDGET_DETAIL;
            lblLimitName.Text = m_limitName;
            // With one entry, its wavelength goes into the label and both buttons are hidden, so
            // neither CheckedChanged handler can run without a second entry.
            if (m_limitDetailList.Count == 1)
            {
                lblWL.Text = DataString.Text(m_limitDetailList[0].Wavelength, 0, MeasUnits.Nm);
                radioButtonWL1310.Visible = false;
                radioButtonWL1550.Visible = false;
                PopulateTable(m_limitDetailList[0]);
            }
            else
            {
                lblWL.Text = "";
                radioButtonWL1310.Text = DataString.Text(m_limitDetailList[0].Wavelength, 0, MeasUnits.Nm);
                radioButtonWL1550.Text = DataString.Text(m_limitDetailList[1].Wavelength, 0, MeasUnits.Nm);
                // Checking the first button raises its CheckedChanged event, which fills the grid
                // for entry 0.
                radioButtonWL1310.Checked = true;
            }
            
            // The indexes follow the AddRange order in InitializeComponent: component,
            // calculation, budget.
            dataBudgetResult.Columns[0].HeaderText = TextLib.Txt.NAME;
            dataBudgetResult.Columns[1].HeaderText = TextLib.Txt.CALCULATION;
            dataBudgetResult.Columns[2].HeaderText = TextLib.Txt.LOSS_BUDGET;
        }
        /// <summary>
        /// The grid is cleared first, so each switch of wavelength replaces the rows rather than
        /// adding to them, and a null entry leaves it empty. The four rows are adapters, splices,
        /// attenuation over length, and the total.
        /// </summary>
        private void PopulateTable(MpoLossLengthBasedLimitDetail limitDetail)
        {
            dataBudgetResult.Rows.Clear();
            if (limitDetail == null) return;
            string connsMultiply = string.Format(TextLib.Txt.ADAPTERS_FMT, limitDetail.Connectors);
            string spliceMultiply = string.Format(TextLib.Txt.SPLICES_FMT, limitDetail.Splices);
            string lengthMultiply = DataString.Text(limitDetail.LengthKm, 4, MeasUnits.Km);
            AddTableRow(TextLib.Txt.ADAPTER_LOSS, limitDetail.LossPerConnector, connsMultiply, limitDetail.TestConnectorLoss, limitDetail.ConnectorLoss);
            AddTableRow(TextLib.Txt.SPLICE_LOSS, limitDetail.LossPerSplice, spliceMultiply, null, limitDetail.SpliceLoss);
            AddTableRow(TextLib.Txt.ATT_CHOICE_PNT, limitDetail.LossPerKm, lengthMultiply, null, limitDetail.AttenLoss);
            AddTableRow(TextLib.Txt.TOT_LOSS_BUDGET, null, "", null, limitDetail.TotalLoss);
        }
        /// <summary>
        /// For a limit L and multiplier M the calculation cell reads "L x M", with " + C" appended
        /// when the constant C is valid. With no limit it holds just the constant. With neither it
        /// stays null and shows empty, as in the total row.
        /// </summary>
        private void AddTableRow(string component, MeasParam limit, string multiplier, MeasParam constant, MeasParam budget)
        {
            var row = new string[3];
            row[0] = component;
            if (limit != null)
            {
                row[1] = DataString.Text(limit, true) + " x " + multiplier;
                if (constant != null && constant.IsValid)
                    row[1] += " + " + DataString.Text(constant, true);
            }
            else  if (constant != null)
            {
                row[1] = DataString.Text(constant, true);
            }
                
            row[2] = (budget != null) ? DataString.Text(budget, true) : "";
            dataBudgetResult.Rows.Add(row);
        }
        /// <summary>
        /// Fills the grid from the first entry; on a switch, both handlers run and each clears the
        /// grid first.
        /// </summary>
        private void radioButtonWL1310_CheckedChanged(object sender, EventArgs e)
        {
            PopulateTable(m_limitDetailList[0]);
        }

        private void radioButtonWL1550_CheckedChanged(object sender, EventArgs e)
        {
            PopulateTable(m_limitDetailList[1]);
        }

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.radioButtonWL1550 = new System.Windows.Forms.RadioButton();
            this.radioButtonWL1310 = new System.Windows.Forms.RadioButton();
            this.lblWL = new DevComponents.DotNetBar.LabelX();
            this.lblLimitName = new DevComponents.DotNetBar.LabelX();
            this.dataBudgetResult = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.colBudgetCal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCalc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBudget = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataBudgetResult)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.radioButtonWL1550);
            this.panelEx1.Controls.Add(this.radioButtonWL1310);
            this.panelEx1.Controls.Add(this.lblWL);
            this.panelEx1.Controls.Add(this.lblLimitName);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(843, 485);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.TabIndex = 6;
            // 
            // radioButtonWL1550
            // 
            this.radioButtonWL1550.AutoSize = true;
            this.radioButtonWL1550.Location = new System.Drawing.Point(306, 65);
            this.radioButtonWL1550.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButtonWL1550.Name = "radioButtonWL1550";
            this.radioButtonWL1550.Size = new System.Drawing.Size(92, 24);
            this.radioButtonWL1550.TabIndex = 9;
            this.radioButtonWL1550.TabStop = true;
            this.radioButtonWL1550.Text = "1550nm";
            this.radioButtonWL1550.UseVisualStyleBackColor = true;
            this.radioButtonWL1550.CheckedChanged += new System.EventHandler(this.radioButtonWL1550_CheckedChanged);
            // 
            // radioButtonWL1310
            // 
            this.radioButtonWL1310.AutoSize = true;
            this.radioButtonWL1310.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonWL1310.Location = new System.Drawing.Point(168, 66);
            this.radioButtonWL1310.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButtonWL1310.Name = "radioButtonWL1310";
            this.radioButtonWL1310.Size = new System.Drawing.Size(92, 24);
            this.radioButtonWL1310.TabIndex = 8;
            this.radioButtonWL1310.TabStop = true;
            this.radioButtonWL1310.Text = "1310nm";
            this.radioButtonWL1310.UseVisualStyleBackColor = true;
            this.radioButtonWL1310.CheckedChanged += new System.EventHandler(this.radioButtonWL1310_CheckedChanged);
            // 
            // lblWL
            // 
            this.lblWL.BackColor = System.Drawing.Color.Transparent;
            this.lblWL.BackgroundStyle.Class = "";
            this.lblWL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWL.Location = new System.Drawing.Point(42, 55);
            this.lblWL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblWL.Name = "lblWL";
            this.lblWL.Size = new System.Drawing.Size(134, 32);
            this.lblWL.TabIndex = 6;
            this.lblWL.Text = "850 nm";
            // 
            // lblLimitName
            // 
            this.lblLimitName.BackColor = System.Drawing.Color.Transparent;
            this.lblLimitName.BackgroundStyle.Class = "";
            this.lblLimitName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLimitName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLimitName.Location = new System.Drawing.Point(42, 12);
            this.lblLimitName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblLimitName.Name = "labelX2";
            this.lblLimitName.Size = new System.Drawing.Size(783, 49);
            this.lblLimitName.TabIndex = 5;
            this.lblLimitName.Text = "Limit Name";
            // 
            // dataBudgetResult
            // 
            this.dataBudgetResult.AllowUserToAddRows = false;
            this.dataBudgetResult.AllowUserToDeleteRows = false;
            this.dataBudgetResult.AllowUserToResizeRows = false;
            this.dataBudgetResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataBudgetResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBudgetCal,
            this.colCalc,
            this.colBudget});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataBudgetResult.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataBudgetResult.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataBudgetResult.HighlightSelectedColumnHeaders = false;
            this.dataBudgetResult.Location = new System.Drawing.Point(42, 109);
            this.dataBudgetResult.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dataBudgetResult.MultiSelect = false;
            this.dataBudgetResult.Name = "dataBudgetResult";
            this.dataBudgetResult.ReadOnly = true;
            this.dataBudgetResult.RowHeadersVisible = false;
            this.dataBudgetResult.RowHeadersWidth = 62;
            this.dataBudgetResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataBudgetResult.Size = new System.Drawing.Size(752, 320);
            this.dataBudgetResult.TabIndex = 7;
            // 
            // colBudgetCal
            // 
            this.colBudgetCal.HeaderText = "Budget Component";
            this.colBudgetCal.MinimumWidth = 30;
            this.colBudgetCal.Name = "colBudgetCal";
            this.colBudgetCal.ReadOnly = true;
            this.colBudgetCal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBudgetCal.Width = 120;
            // 
            // colCalc
            // 
            this.colCalc.HeaderText = "Calculation";
            this.colCalc.MinimumWidth = 30;
            this.colCalc.Name = "colCalc";
            this.colCalc.ReadOnly = true;
            this.colCalc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCalc.Width = 250;
            // 
            // colBudget
            // 
            this.colBudget.HeaderText = "Budget";
            this.colBudget.MinimumWidth = 8;
            this.colBudget.Name = "colBudget";
            this.colBudget.ReadOnly = true;
            this.colBudget.Width = 150;
            // 
            // MpoBasedLimitDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 485);
            this.Controls.Add(this.dataBudgetResult);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MpoBasedLimitDetailForm";
            this.ShowIcon = false;
            this.Text = "MpohBasedLimitDetailForm";
            this.Load += new System.EventHandler(this.MpoBasedLimitDetailForm_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataBudgetResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
