namespace LinkWare
{
    partial class RegistrationDialog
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelXMessage = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelEnv = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Product = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Registered = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelDiv1 = new DevComponents.DotNetBar.LabelX();
            this.labelUserName = new DevComponents.DotNetBar.LabelX();
            this.labelSignOut = new DevComponents.DotNetBar.LabelX();
            this.labelSignUp = new DevComponents.DotNetBar.LabelX();
            this.labelBenefits = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelXMessage);
            this.groupPanel1.Controls.Add(this.pictureBox1);
            this.groupPanel1.Controls.Add(this.labelEnv);
            this.groupPanel1.Controls.Add(this.buttonCancel);
            this.groupPanel1.Controls.Add(this.buttonRegister);
            this.groupPanel1.Controls.Add(this.dataGridViewX1);
            this.groupPanel1.Location = new System.Drawing.Point(12, 29);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(782, 348);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 0;
            // 
            // labelXMessage
            // 
            this.labelXMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelXMessage.BackgroundStyle.Class = "";
            this.labelXMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMessage.Location = new System.Drawing.Point(54, 11);
            this.labelXMessage.Name = "labelXMessage";
            this.labelXMessage.Size = new System.Drawing.Size(708, 58);
            this.labelXMessage.TabIndex = 36;
            this.labelXMessage.Text = "labelX1";
            this.labelXMessage.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXMessage.WordWrap = true;
            this.labelXMessage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.labelXMessage_MouseDoubleClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(7, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(36, 36);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // labelEnv
            // 
            this.labelEnv.AutoSize = true;
            this.labelEnv.BackColor = System.Drawing.Color.Transparent;
            this.labelEnv.ForeColor = System.Drawing.Color.Red;
            this.labelEnv.Location = new System.Drawing.Point(32, 311);
            this.labelEnv.Name = "labelEnv";
            this.labelEnv.Size = new System.Drawing.Size(120, 13);
            this.labelEnv.TabIndex = 34;
            this.labelEnv.Text = "Production Environment";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(435, 302);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(187, 31);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Remind me later";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(201, 302);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(187, 31);
            this.buttonRegister.TabIndex = 2;
            this.buttonRegister.Text = "Register Product";
            this.buttonRegister.UseVisualStyleBackColor = true;
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            this.dataGridViewX1.AllowUserToResizeRows = false;
            this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Product,
            this.SerialNumber,
            this.Registered});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewX1.Location = new System.Drawing.Point(41, 78);
            this.dataGridViewX1.MultiSelect = false;
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX1.Size = new System.Drawing.Size(695, 214);
            this.dataGridViewX1.TabIndex = 1;
            // 
            // Product
            // 
            this.Product.HeaderText = "Product";
            this.Product.Name = "Product";
            this.Product.ReadOnly = true;
            this.Product.Width = 280;
            // 
            // SerialNumber
            // 
            this.SerialNumber.HeaderText = "Serial Number";
            this.SerialNumber.Name = "SerialNumber";
            this.SerialNumber.ReadOnly = true;
            this.SerialNumber.Width = 150;
            // 
            // Registered
            // 
            this.Registered.HeaderText = "Registered";
            this.Registered.Name = "Registered";
            this.Registered.ReadOnly = true;
            this.Registered.Width = 500;
            // 
            // labelDiv1
            // 
            this.labelDiv1.AutoSize = true;
            this.labelDiv1.BackColor = System.Drawing.Color.Transparent;
            this.labelDiv1.BackgroundStyle.Class = "";
            this.labelDiv1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelDiv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDiv1.Location = new System.Drawing.Point(554, 6);
            this.labelDiv1.Name = "labelDiv1";
            this.labelDiv1.Size = new System.Drawing.Size(13, 17);
            this.labelDiv1.TabIndex = 3;
            this.labelDiv1.Text = "| ";
            this.labelDiv1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.BackColor = System.Drawing.Color.Transparent;
            this.labelUserName.BackgroundStyle.Class = "";
            this.labelUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUserName.Location = new System.Drawing.Point(409, 6);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(144, 17);
            this.labelUserName.TabIndex = 4;
            this.labelUserName.Text = "username@domain.example";
            this.labelUserName.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelSignOut
            // 
            this.labelSignOut.AutoSize = true;
            this.labelSignOut.BackColor = System.Drawing.Color.Transparent;
            this.labelSignOut.BackgroundStyle.Class = "";
            this.labelSignOut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSignOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSignOut.Location = new System.Drawing.Point(573, 6);
            this.labelSignOut.Name = "labelSignOut";
            this.labelSignOut.Size = new System.Drawing.Size(51, 17);
            this.labelSignOut.TabIndex = 6;
            this.labelSignOut.Text = "<a>Sign Out</a>";
            this.labelSignOut.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelSignOut.Click += new System.EventHandler(this.labelSignOut_Click);
            this.labelSignOut.MouseEnter += new System.EventHandler(this.labelSignOut_MouseEnter);
            this.labelSignOut.MouseLeave += new System.EventHandler(this.labelSignOut_MouseLeave);
            // 
            // labelSignUp
            // 
            this.labelSignUp.AutoSize = true;
            this.labelSignUp.BackColor = System.Drawing.Color.Transparent;
            this.labelSignUp.BackgroundStyle.Class = "";
            this.labelSignUp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSignUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSignUp.Location = new System.Drawing.Point(639, 6);
            this.labelSignUp.Name = "labelSignUp";
            this.labelSignUp.Size = new System.Drawing.Size(47, 17);
            this.labelSignUp.TabIndex = 7;
            this.labelSignUp.Text = "<a>Sign Up</a>";
            this.labelSignUp.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelSignUp.Click += new System.EventHandler(this.labelSignUp_Click);
            this.labelSignUp.MouseEnter += new System.EventHandler(this.labelSignUp_MouseEnter);
            this.labelSignUp.MouseLeave += new System.EventHandler(this.labelSignUp_MouseLeave);
            // 
            // labelBenefits
            // 
            this.labelBenefits.AutoSize = true;
            this.labelBenefits.BackColor = System.Drawing.Color.Transparent;
            this.labelBenefits.BackgroundStyle.Class = "";
            this.labelBenefits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBenefits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBenefits.Location = new System.Drawing.Point(702, 6);
            this.labelBenefits.Name = "labelBenefits";
            this.labelBenefits.Size = new System.Drawing.Size(48, 17);
            this.labelBenefits.TabIndex = 8;
            this.labelBenefits.Text = "<a>Benefits</a>";
            this.labelBenefits.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelBenefits.Click += new System.EventHandler(this.labelBenefits_Click);
            this.labelBenefits.MouseEnter += new System.EventHandler(this.labelBenefits_MouseEnter);
            this.labelBenefits.MouseLeave += new System.EventHandler(this.labelBenefits_MouseLeave);
            // 
            // RegistrationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 385);
            this.ControlBox = false;
            this.Controls.Add(this.labelBenefits);
            this.Controls.Add(this.labelSignUp);
            this.Controls.Add(this.labelSignOut);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.labelDiv1);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Product Registration";
            this.Load += new System.EventHandler(this.ProductRegInfoDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RegistrationDialog_HelpRequested);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
        private DevComponents.DotNetBar.LabelX labelDiv1;
        private DevComponents.DotNetBar.LabelX labelUserName;
        private DevComponents.DotNetBar.LabelX labelSignOut;
        private DevComponents.DotNetBar.LabelX labelSignUp;
        private DevComponents.DotNetBar.LabelX labelBenefits;
        private System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelEnv;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevComponents.DotNetBar.LabelX labelXMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Registered;
    }
}
