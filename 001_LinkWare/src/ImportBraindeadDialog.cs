/*
 * Dialog that asks for the project, operator, cable number and date of an import. On load it
 * applies the title, pre-fills the text boxes from MySettings, localizes the labels and buttons
 * through TextLib and can hide the date row. Clicking OK writes the three texts back to MySettings
 * and captures the picked date before the button's OK result closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace LinkWare
{
    public class ImportBraindeadDialog : System.Windows.Forms.Form
    {
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.Controls.GroupPanel gpOptions;
		private DevComponents.DotNetBar.ButtonX bCancel;
		private DevComponents.DotNetBar.ButtonX bOK;
		private System.Windows.Forms.TextBox tbProj;
		private System.Windows.Forms.Label lblProj;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.TextBox tbId;
		private System.Windows.Forms.Label lblId;
		private System.Windows.Forms.TextBox tbOp;
		private System.Windows.Forms.Label lblOp;
		private System.Windows.Forms.DateTimePicker date1;

        /// <summary>
        /// Reads the text box live, so it returns whatever was typed even after Cancel.
        /// </summary>
        public String Project 
        {
            get { return tbProj.Text; }
        }

        public String Operator 
        {
            get { return tbOp.Text; }
        }

        public String CableID
        {
            get { return tbId.Text; }
        }

        /// <summary>
        /// Set only by the OK click; otherwise it holds the default DateTime.
        /// </summary>
        public DateTime Date 
        {
    	    get { return m_date; }
        }

        /// <summary>
        /// Title and HideDate are read only in the Load handler, so they must be set before the
        /// form is shown.
        /// </summary>
        public String Title 
        {
            set { m_title = value; }
        }

        public Boolean HideDate
        {
            set { m_hideDate = value; }
        }

        private DateTime m_date;
        private String m_title;
        private Boolean m_hideDate;

        public ImportBraindeadDialog()
        {
            InitializeComponent();
        }

        private void ImportBraindeadOptions_Load(object sender, System.EventArgs e)
        {
            Text = m_title;

            tbProj.Text = MySettings.ImportBDProject;
            tbOp.Text = MySettings.ImportBDOperator;
            tbId.Text = MySettings.ImportBDId;

            bOK.Text = TextLib.Txt.OK;
            bCancel.Text = TextLib.Txt.CANCEL;
        
            lblProj.Text = TextLib.Txt.PROJECT;
            lblOp.Text = TextLib.Txt.OPERATOR;
            lblId.Text = TextLib.Txt.CABLENUM;
            lblDate.Text = TextLib.Txt.DATE;

            // Hiding the picker does not stop OK from copying its value into Date.
            if (m_hideDate)
            {
                lblDate.Visible = false;
                date1.Visible = false;
            }
        }

        private void bOK_Click(object sender, System.EventArgs e)
        {
            // Settings are saved here, so the next dialog opens with these values.
            MySettings.ImportBDProject = tbProj.Text;
            MySettings.ImportBDOperator = tbOp.Text;
            MySettings.ImportBDId = tbId.Text;
            m_date = date1.Value;
        }

        private void ImportBraindeadDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic( LwHelpTopic.ImpBrainDead );
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// The project and operator boxes accept at most 27 characters and the cable number box 20.
		/// </summary>
		private void InitializeComponent()
		{
			this.gpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.date1 = new System.Windows.Forms.DateTimePicker();
			this.lblDate = new System.Windows.Forms.Label();
			this.tbId = new System.Windows.Forms.TextBox();
			this.lblId = new System.Windows.Forms.Label();
			this.tbOp = new System.Windows.Forms.TextBox();
			this.lblOp = new System.Windows.Forms.Label();
			this.tbProj = new System.Windows.Forms.TextBox();
			this.lblProj = new System.Windows.Forms.Label();
			this.bCancel = new DevComponents.DotNetBar.ButtonX();
			this.bOK = new DevComponents.DotNetBar.ButtonX();
			this.gpOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// gpOptions
			// 
			this.gpOptions.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpOptions.Controls.Add(this.date1);
			this.gpOptions.Controls.Add(this.lblDate);
			this.gpOptions.Controls.Add(this.tbId);
			this.gpOptions.Controls.Add(this.lblId);
			this.gpOptions.Controls.Add(this.tbOp);
			this.gpOptions.Controls.Add(this.lblOp);
			this.gpOptions.Controls.Add(this.tbProj);
			this.gpOptions.Controls.Add(this.lblProj);
			this.gpOptions.Location = new System.Drawing.Point(8, 8);
			this.gpOptions.Margin = new System.Windows.Forms.Padding(2);
			this.gpOptions.Name = "gpOptions";
			this.gpOptions.Size = new System.Drawing.Size(355, 199);
			this.gpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpOptions.Style.BackColorGradientAngle = 90;
			this.gpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpOptions.Style.BorderBottomWidth = 1;
			this.gpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpOptions.Style.BorderLeftWidth = 1;
			this.gpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpOptions.Style.BorderRightWidth = 1;
			this.gpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpOptions.Style.BorderTopWidth = 1;
			this.gpOptions.Style.Class = "";
			this.gpOptions.Style.CornerDiameter = 4;
			this.gpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpOptions.StyleMouseDown.Class = "";
			this.gpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpOptions.StyleMouseOver.Class = "";
			this.gpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpOptions.TabIndex = 6;
			// 
			// date1
			// 
			this.date1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.date1.Location = new System.Drawing.Point(151, 116);
			this.date1.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.date1.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.date1.Name = "date1";
			this.date1.Size = new System.Drawing.Size(174, 20);
			this.date1.TabIndex = 7;
			// 
			// lblDate
			// 
			this.lblDate.BackColor = System.Drawing.Color.Transparent;
			this.lblDate.Location = new System.Drawing.Point(3, 119);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(137, 17);
			this.lblDate.TabIndex = 6;
			this.lblDate.Text = "date";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbId
			// 
			this.tbId.Location = new System.Drawing.Point(146, 70);
			this.tbId.MaxLength = 20;
			this.tbId.Name = "tbId";
			this.tbId.Size = new System.Drawing.Size(200, 20);
			this.tbId.TabIndex = 5;
			// 
			// lblId
			// 
			this.lblId.BackColor = System.Drawing.Color.Transparent;
			this.lblId.Location = new System.Drawing.Point(3, 73);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(137, 17);
			this.lblId.TabIndex = 4;
			this.lblId.Text = "cable number";
			this.lblId.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbOp
			// 
			this.tbOp.Location = new System.Drawing.Point(146, 42);
			this.tbOp.MaxLength = 27;
			this.tbOp.Name = "tbOp";
			this.tbOp.Size = new System.Drawing.Size(200, 20);
			this.tbOp.TabIndex = 3;
			// 
			// lblOp
			// 
			this.lblOp.BackColor = System.Drawing.Color.Transparent;
			this.lblOp.Location = new System.Drawing.Point(3, 45);
			this.lblOp.Name = "lblOp";
			this.lblOp.Size = new System.Drawing.Size(137, 17);
			this.lblOp.TabIndex = 2;
			this.lblOp.Text = "operator";
			this.lblOp.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbProj
			// 
			this.tbProj.Location = new System.Drawing.Point(146, 14);
			this.tbProj.MaxLength = 27;
			this.tbProj.Name = "tbProj";
			this.tbProj.Size = new System.Drawing.Size(200, 20);
			this.tbProj.TabIndex = 1;
			// 
			// lblProj
			// 
			this.lblProj.BackColor = System.Drawing.Color.Transparent;
			this.lblProj.Location = new System.Drawing.Point(3, 17);
			this.lblProj.Name = "lblProj";
			this.lblProj.Size = new System.Drawing.Size(137, 17);
			this.lblProj.TabIndex = 0;
			this.lblProj.Text = "project";
			this.lblProj.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bCancel
			// 
			this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(211, 213);
			this.bCancel.Margin = new System.Windows.Forms.Padding(2);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(86, 24);
			this.bCancel.TabIndex = 11;
			this.bCancel.Text = "cancel";
			// 
			// bOK
			// 
			this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(71, 213);
			this.bOK.Margin = new System.Windows.Forms.Padding(2);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(86, 24);
			this.bOK.TabIndex = 10;
			this.bOK.Text = "ok";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// ImportBraindeadDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(369, 245);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.gpOptions);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportBraindeadDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ImportBraindeadOptions";
			this.Load += new System.EventHandler(this.ImportBraindeadOptions_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportBraindeadDialog_HelpRequested);
			this.gpOptions.ResumeLayout(false);
			this.gpOptions.PerformLayout();
			this.ResumeLayout(false);
		}
    }
}
