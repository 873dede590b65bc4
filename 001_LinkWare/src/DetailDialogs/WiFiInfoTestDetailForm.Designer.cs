namespace LinkWare.DetailDialogs
{
    partial class WiFiInfoTestDetailForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lvPing = new System.Windows.Forms.ListView();
            this.hdrAddr = new System.Windows.Forms.ColumnHeader();
            this.hdrStatus = new System.Windows.Forms.ColumnHeader();
            this.hdrName = new System.Windows.Forms.ColumnHeader();
            this.apNetworkInfoPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewXDevice = new System.Windows.Forms.DataGridView();
            this.colItems = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSettings = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.apNetworkInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXDevice)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvPing
            // 
            this.lvPing.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrAddr,
            this.hdrStatus,
            this.hdrName});
            this.lvPing.FullRowSelect = true;
            this.lvPing.HideSelection = false;
            this.lvPing.Location = new System.Drawing.Point(4, 23);
            this.lvPing.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lvPing.MultiSelect = false;
            this.lvPing.Name = "lvPing";
            this.lvPing.ShowItemToolTips = true;
            this.lvPing.Size = new System.Drawing.Size(454, 184);
            this.lvPing.TabIndex = 0;
            this.lvPing.UseCompatibleStateImageBehavior = false;
            this.lvPing.View = System.Windows.Forms.View.Details;
            // 
            // hdrAddr
            // 
            this.hdrAddr.Text = "addresss";
            this.hdrAddr.Width = 97;
            // 
            // hdrStatus
            // 
            this.hdrStatus.Text = "status";
            this.hdrStatus.Width = 67;
            // 
            // hdrName
            // 
            this.hdrName.Text = "name";
            this.hdrName.Width = 134;
            // 
            // apNetworkInfoPanel
            // 
            this.apNetworkInfoPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.apNetworkInfoPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.apNetworkInfoPanel.Controls.Add(this.dataGridViewXDevice);
            this.apNetworkInfoPanel.Location = new System.Drawing.Point(12, 12);
            this.apNetworkInfoPanel.Name = "apNetworkInfoPanel";
            this.apNetworkInfoPanel.Padding = new System.Windows.Forms.Padding(5);
            this.apNetworkInfoPanel.Size = new System.Drawing.Size(370, 442);
            // 
            // 
            // 
            this.apNetworkInfoPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.apNetworkInfoPanel.Style.BackColorGradientAngle = 90;
            this.apNetworkInfoPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.apNetworkInfoPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.apNetworkInfoPanel.Style.BorderBottomWidth = 1;
            this.apNetworkInfoPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.apNetworkInfoPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.apNetworkInfoPanel.Style.BorderLeftWidth = 1;
            this.apNetworkInfoPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.apNetworkInfoPanel.Style.BorderRightWidth = 1;
            this.apNetworkInfoPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.apNetworkInfoPanel.Style.BorderTopWidth = 1;
            this.apNetworkInfoPanel.Style.Class = "";
            this.apNetworkInfoPanel.Style.CornerDiameter = 4;
            this.apNetworkInfoPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.apNetworkInfoPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.apNetworkInfoPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.apNetworkInfoPanel.StyleMouseDown.Class = "";
            this.apNetworkInfoPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.apNetworkInfoPanel.StyleMouseOver.Class = "";
            this.apNetworkInfoPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.apNetworkInfoPanel.TabIndex = 0;
            this.apNetworkInfoPanel.Text = global::TextLib.Txt.ELROY_APINFO;
            // 
            // dataGridViewXDevice
            // 
            this.dataGridViewXDevice.AllowUserToAddRows = false;
            this.dataGridViewXDevice.AllowUserToDeleteRows = false;
            this.dataGridViewXDevice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewXDevice.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewXDevice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewXDevice.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewXDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colItems,
            this.colSettings});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewXDevice.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewXDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewXDevice.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewXDevice.Location = new System.Drawing.Point(5, 5);
            this.dataGridViewXDevice.MultiSelect = false;
            this.dataGridViewXDevice.Name = "dataGridViewXDevice";
            this.dataGridViewXDevice.ReadOnly = true;
            this.dataGridViewXDevice.RowHeadersVisible = false;
            this.dataGridViewXDevice.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewXDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewXDevice.Size = new System.Drawing.Size(354, 411);
            this.dataGridViewXDevice.TabIndex = 2;
            // 
            // colItems
            // 
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colItems.DefaultCellStyle = dataGridViewCellStyle2;
            this.colItems.HeaderText = global::TextLib.Txt.ARROYO_ITEM_VAL;
            this.colItems.Name = "colItems";
            this.colItems.ReadOnly = true;
            this.colItems.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSettings
            // 
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colSettings.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSettings.HeaderText = global::TextLib.Txt.VALUE;
            this.colSettings.Name = "colSettings";
            this.colSettings.ReadOnly = true;
            this.colSettings.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSettings.Width = 250;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.apNetworkInfoPanel);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx1.Size = new System.Drawing.Size(771, 466);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 10;
            // 
            // WiFiInfoTestDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 466);
            this.Controls.Add(this.panelEx1);
            this.Name = "WiFiInfoTestDetail";
            this.Text = "Wi-Fi Connect";
            this.Load += new System.EventHandler(this.WiFiInfoTestDetail_Load);
            this.apNetworkInfoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXDevice)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvPing;
        private System.Windows.Forms.ColumnHeader hdrAddr;
        private System.Windows.Forms.ColumnHeader hdrStatus;
        private System.Windows.Forms.ColumnHeader hdrName;
        private DevComponents.DotNetBar.Controls.GroupPanel apNetworkInfoPanel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.DataGridView dataGridViewXDevice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSettings;
    }
}
