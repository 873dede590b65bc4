namespace LinkWare
{
    partial class OFSwUpdate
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lv1 = new System.Windows.Forms.ListView();
            this.hdrName = new System.Windows.Forms.ColumnHeader();
            this.hdrAction = new System.Windows.Forms.ColumnHeader();
            this.hdrVer = new System.Windows.Forms.ColumnHeader();
            this.bDefault = new DevComponents.DotNetBar.ButtonX();
            this.bInstall = new DevComponents.DotNetBar.ButtonX();
            this.bRemove = new DevComponents.DotNetBar.ButtonX();
            this.bStart = new DevComponents.DotNetBar.ButtonX();
            this.bCancel = new DevComponents.DotNetBar.ButtonX();
            this.gp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gp1
            // 
            this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp1.Controls.Add(this.lblInfo);
            this.gp1.Controls.Add(this.lv1);
            this.gp1.Location = new System.Drawing.Point(9, 9);
            this.gp1.Name = "gp1";
            this.gp1.Size = new System.Drawing.Size(579, 277);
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
            this.gp1.StyleMouseOver.Class = "";
            this.gp1.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Location = new System.Drawing.Point(9, 6);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(406, 34);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lv1
            // 
            this.lv1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrName,
            this.hdrAction,
            this.hdrVer});
            this.lv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lv1.FullRowSelect = true;
            this.lv1.GridLines = true;
            this.lv1.HideSelection = false;
            this.lv1.Location = new System.Drawing.Point(7, 47);
            this.lv1.MultiSelect = false;
            this.lv1.Name = "lv1";
            this.lv1.Size = new System.Drawing.Size(560, 219);
            this.lv1.TabIndex = 1;
            this.lv1.UseCompatibleStateImageBehavior = false;
            this.lv1.View = System.Windows.Forms.View.Details;
            this.lv1.SelectedIndexChanged += new System.EventHandler(this.lv1_SelectedIndexChanged);
            // 
            // hdrName
            // 
            this.hdrName.Text = "update package";
            this.hdrName.Width = 230;
            // 
            // hdrAction
            // 
            this.hdrAction.Text = "action";
            this.hdrAction.Width = 150;
            // 
            // hdrVer
            // 
            this.hdrVer.Text = "package version";
            this.hdrVer.Width = 150;
            // 
            // bDefault
            // 
            this.bDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bDefault.Location = new System.Drawing.Point(23, 293);
            this.bDefault.Name = "bDefault";
            this.bDefault.Size = new System.Drawing.Size(98, 23);
            this.bDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bDefault.TabIndex = 1;
            this.bDefault.Text = "default";
            this.bDefault.Click += new System.EventHandler(this.bDefault_Click);
            // 
            // bInstall
            // 
            this.bInstall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bInstall.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bInstall.Location = new System.Drawing.Point(136, 293);
            this.bInstall.Name = "bInstall";
            this.bInstall.Size = new System.Drawing.Size(98, 23);
            this.bInstall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bInstall.TabIndex = 2;
            this.bInstall.Text = "install";
            this.bInstall.Click += new System.EventHandler(this.bInstall_Click);
            // 
            // bRemove
            // 
            this.bRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bRemove.Location = new System.Drawing.Point(251, 293);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(98, 23);
            this.bRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bRemove.TabIndex = 3;
            this.bRemove.Text = "remove";
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // bStart
            // 
            this.bStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bStart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bStart.Location = new System.Drawing.Point(364, 293);
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(98, 23);
            this.bStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bStart.TabIndex = 4;
            this.bStart.Text = "start";
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(477, 293);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(98, 23);
            this.bCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bCancel.TabIndex = 5;
            this.bCancel.Text = "cancel";
            // 
            // OFSwUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(596, 323);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bStart);
            this.Controls.Add(this.bRemove);
            this.Controls.Add(this.bInstall);
            this.Controls.Add(this.bDefault);
            this.Controls.Add(this.gp1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OFSwUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OFSwUpdate";
            this.Load += new System.EventHandler(this.OFSwUpdate_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OFSwUpdate_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OFSwUpdate_HelpRequested);
            this.gp1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.GroupPanel gp1;
        private DevComponents.DotNetBar.ButtonX bDefault;
        private DevComponents.DotNetBar.ButtonX bInstall;
        private DevComponents.DotNetBar.ButtonX bRemove;
        private DevComponents.DotNetBar.ButtonX bStart;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private System.Windows.Forms.ListView lv1;
        private System.Windows.Forms.ColumnHeader hdrName;
        private System.Windows.Forms.ColumnHeader hdrAction;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ColumnHeader hdrVer;
    }
}
