namespace LinkWare.DetailDialogs
{
    partial class SwitchPoeTestPingDetail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lvPing = new System.Windows.Forms.ListView();
            this.hdrAddr = new System.Windows.Forms.ColumnHeader();
            this.hdrStatus = new System.Windows.Forms.ColumnHeader();
            this.hdrName = new System.Windows.Forms.ColumnHeader();
            this.lvPinginfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblRecieved = new System.Windows.Forms.Label();
            this.lvRTT = new System.Windows.Forms.ListView();
            this.columnPing = new System.Windows.Forms.ColumnHeader();
            this.columnTime = new System.Windows.Forms.ColumnHeader();
            this.gpPing = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblRTT = new System.Windows.Forms.Label();
            this.panelPingBytes = new System.Windows.Forms.Panel();
            this.lblSizeValue = new System.Windows.Forms.Label();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.gpNetwork = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewNetwork = new System.Windows.Forms.DataGridView();
            this.colNetworkItems = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNetworkSettings = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpPing.SuspendLayout();
            this.panelPingBytes.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.gpNetwork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNetwork)).BeginInit();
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
            // lvPinginfo
            // 
            this.lvPinginfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvPinginfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPinginfo.FullRowSelect = true;
            this.lvPinginfo.HideSelection = false;
            this.lvPinginfo.Location = new System.Drawing.Point(5, 5);
            this.lvPinginfo.MultiSelect = false;
            this.lvPinginfo.Name = "lvPinginfo";
            this.lvPinginfo.ShowItemToolTips = true;
            this.lvPinginfo.Size = new System.Drawing.Size(365, 238);
            this.lvPinginfo.TabIndex = 38;
            this.lvPinginfo.UseCompatibleStateImageBehavior = false;
            this.lvPinginfo.View = System.Windows.Forms.View.Details;
            this.lvPinginfo.SelectedIndexChanged += new System.EventHandler(this.lvPinginfo_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "IP Address";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Status";
            this.columnHeader2.Width = 81;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "IP Name";
            this.columnHeader3.Width = 160;
            // 
            // lblRecieved
            // 
            this.lblRecieved.BackColor = System.Drawing.Color.Transparent;
            this.lblRecieved.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblRecieved.Location = new System.Drawing.Point(5, 372);
            this.lblRecieved.Margin = new System.Windows.Forms.Padding(3);
            this.lblRecieved.Name = "lblRecieved";
            this.lblRecieved.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblRecieved.Size = new System.Drawing.Size(365, 26);
            this.lblRecieved.TabIndex = 47;
            this.lblRecieved.Text = "Received 0 of 0";
            // 
            // lvRTT
            // 
            this.lvRTT.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnPing,
            this.columnTime});
            this.lvRTT.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lvRTT.FullRowSelect = true;
            this.lvRTT.HideSelection = false;
            this.lvRTT.Location = new System.Drawing.Point(5, 264);
            this.lvRTT.MultiSelect = false;
            this.lvRTT.Name = "lvRTT";
            this.lvRTT.ShowItemToolTips = true;
            this.lvRTT.Size = new System.Drawing.Size(365, 108);
            this.lvRTT.TabIndex = 48;
            this.lvRTT.UseCompatibleStateImageBehavior = false;
            this.lvRTT.View = System.Windows.Forms.View.Details;
            // 
            // columnPing
            // 
            this.columnPing.Text = "Ping";
            this.columnPing.Width = 69;
            // 
            // columnTime
            // 
            this.columnTime.Text = "Time";
            this.columnTime.Width = 290;
            // 
            // gpPing
            // 
            this.gpPing.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPing.Controls.Add(this.lvPinginfo);
            this.gpPing.Controls.Add(this.lblRTT);
            this.gpPing.Controls.Add(this.lvRTT);
            this.gpPing.Controls.Add(this.lblRecieved);
            this.gpPing.Controls.Add(this.panelPingBytes);
            this.gpPing.Location = new System.Drawing.Point(8, 12);
            this.gpPing.Name = "gpPing";
            this.gpPing.Padding = new System.Windows.Forms.Padding(5);
            this.gpPing.Size = new System.Drawing.Size(381, 442);
            this.gpPing.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPing.Style.BackColorGradientAngle = 90;
            this.gpPing.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPing.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPing.Style.BorderBottomWidth = 1;
            this.gpPing.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPing.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPing.Style.BorderLeftWidth = 1;
            this.gpPing.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPing.Style.BorderRightWidth = 1;
            this.gpPing.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPing.Style.BorderTopWidth = 1;
            this.gpPing.Style.Class = "";
            this.gpPing.Style.CornerDiameter = 4;
            this.gpPing.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPing.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPing.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPing.StyleMouseDown.Class = "";
            this.gpPing.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPing.StyleMouseOver.Class = "";
            this.gpPing.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPing.TabIndex = 1;
            this.gpPing.Text = "Ping Tests";
            // 
            // lblRTT
            // 
            this.lblRTT.AutoSize = true;
            this.lblRTT.BackColor = System.Drawing.Color.Transparent;
            this.lblRTT.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblRTT.Location = new System.Drawing.Point(5, 243);
            this.lblRTT.Name = "lblRTT";
            this.lblRTT.Padding = new System.Windows.Forms.Padding(0, 5, 0, 3);
            this.lblRTT.Size = new System.Drawing.Size(97, 21);
            this.lblRTT.TabIndex = 50;
            this.lblRTT.Text = "Round trip time(ms)";
            // 
            // panelPingBytes
            // 
            this.panelPingBytes.Controls.Add(this.lblSizeValue);
            this.panelPingBytes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPingBytes.Location = new System.Drawing.Point(5, 398);
            this.panelPingBytes.Name = "panelPingBytes";
            this.panelPingBytes.Size = new System.Drawing.Size(365, 18);
            this.panelPingBytes.TabIndex = 49;
            // 
            // lblSizeValue
            // 
            this.lblSizeValue.BackColor = System.Drawing.Color.Transparent;
            this.lblSizeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSizeValue.Location = new System.Drawing.Point(0, 0);
            this.lblSizeValue.Name = "lblSizeValue";
            this.lblSizeValue.Size = new System.Drawing.Size(365, 18);
            this.lblSizeValue.TabIndex = 40;
            this.lblSizeValue.Text = "0.0";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx1.Controls.Add(this.gpPing);
            this.panelEx1.Controls.Add(this.gpNetwork);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx1.Size = new System.Drawing.Size(759, 466);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 10;
            // 
            // gpNetwork
            // 
            this.gpNetwork.AllowDrop = true;
            this.gpNetwork.BackColor = System.Drawing.Color.Transparent;
            this.gpNetwork.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpNetwork.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpNetwork.Controls.Add(this.dataGridViewNetwork);
            this.gpNetwork.Location = new System.Drawing.Point(395, 12);
            this.gpNetwork.Name = "gpNetwork";
            this.gpNetwork.Padding = new System.Windows.Forms.Padding(5);
            this.gpNetwork.Size = new System.Drawing.Size(352, 442);
            this.gpNetwork.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpNetwork.Style.BackColorGradientAngle = 90;
            this.gpNetwork.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpNetwork.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNetwork.Style.BorderBottomWidth = 1;
            this.gpNetwork.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpNetwork.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNetwork.Style.BorderLeftWidth = 1;
            this.gpNetwork.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNetwork.Style.BorderRightWidth = 1;
            this.gpNetwork.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNetwork.Style.BorderTopWidth = 1;
            this.gpNetwork.Style.Class = "";
            this.gpNetwork.Style.CornerDiameter = 4;
            this.gpNetwork.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpNetwork.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpNetwork.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpNetwork.StyleMouseDown.Class = "";
            this.gpNetwork.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNetwork.StyleMouseOver.Class = "";
            this.gpNetwork.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNetwork.TabIndex = 1;
            this.gpNetwork.TabStop = true;
            this.gpNetwork.Text = "Network";
            // 
            // dataGridViewNetwork
            // 
            this.dataGridViewNetwork.AllowUserToAddRows = false;
            this.dataGridViewNetwork.AllowUserToDeleteRows = false;
            this.dataGridViewNetwork.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewNetwork.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewNetwork.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewNetwork.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewNetwork.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewNetwork.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNetworkItems,
            this.colNetworkSettings});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewNetwork.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewNetwork.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewNetwork.Location = new System.Drawing.Point(5, 5);
            this.dataGridViewNetwork.MultiSelect = false;
            this.dataGridViewNetwork.Name = "dataGridViewNetwork";
            this.dataGridViewNetwork.ReadOnly = true;
            this.dataGridViewNetwork.RowHeadersVisible = false;
            this.dataGridViewNetwork.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewNetwork.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewNetwork.Size = new System.Drawing.Size(336, 411);
            this.dataGridViewNetwork.TabIndex = 3;
            // 
            // colNetworkItems
            // 
            this.colNetworkItems.HeaderText = "Items";
            this.colNetworkItems.Name = "colNetworkItems";
            this.colNetworkItems.ReadOnly = true;
            this.colNetworkItems.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colNetworkSettings
            // 
            this.colNetworkSettings.HeaderText = "Settings";
            this.colNetworkSettings.Name = "colNetworkSettings";
            this.colNetworkSettings.ReadOnly = true;
            this.colNetworkSettings.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNetworkSettings.Width = 250;
            // 
            // SwitchPoeTestPingDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 466);
            this.Controls.Add(this.panelEx1);
            this.Name = "SwitchPoeTestPingDetail";
            this.Text = "Ping Tests";
            this.Load += new System.EventHandler(this.SwitchPoeTestSwitchDetail_Load);
            this.gpPing.ResumeLayout(false);
            this.gpPing.PerformLayout();
            this.panelPingBytes.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.gpNetwork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNetwork)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvPing;
        private System.Windows.Forms.ColumnHeader hdrAddr;
        private System.Windows.Forms.ColumnHeader hdrStatus;
        private System.Windows.Forms.ColumnHeader hdrName;
        private System.Windows.Forms.ListView lvPinginfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label lblRecieved;
        private System.Windows.Forms.ListView lvRTT;
        private System.Windows.Forms.ColumnHeader columnPing;
        private System.Windows.Forms.ColumnHeader columnTime;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPing;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.Label lblSizeValue;
        private DevComponents.DotNetBar.Controls.GroupPanel gpNetwork;
        private System.Windows.Forms.Panel panelPingBytes;
        private System.Windows.Forms.Label lblRTT;
        private System.Windows.Forms.DataGridView dataGridViewNetwork;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetworkItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetworkSettings;
    }
}
