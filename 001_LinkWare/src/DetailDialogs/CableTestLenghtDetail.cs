/*
 * Shows a dialog with the cable length, the NVP percentage and a two-column list of lengths for
 * pairs 1-2, 3-6, 4-5 and 7-8, taken from the first test in a test record. The constructor stores
 * the record; the Load event, wired at the end of InitializeComponent, reads it. Before reading
 * any value, the handler copies the user's length and number formats onto the cable test. Each
 * value is fetched by key through GetTesterInfomation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LinkWare.DetailDialogs
{
	/// <summary>
	/// This form displays the cable length, the NVP and the pair lengths
	/// </summary>
	public class CableTestLenghtDetail : Form
	{
		#region --- Interface Implementation of Var/Prop ---
		/// <summary>
		/// Read only in the Load handler; when it is null, the labels keep their designer text and
		/// the list stays empty.
		/// </summary>
		private TesterInterfaceBase.TestRecord m_testRecord;
		private TesterInterfaceBase.ResultTest m_test;
			private System.Windows.Forms.ListView lvList;
		private System.Windows.Forms.ColumnHeader hd1;
        private System.ComponentModel.IContainer components;

	    private ColumnHeader hdr2;
	    private DevComponents.DotNetBar.PanelEx panelEx1;
	    private DevComponents.DotNetBar.Controls.GroupPanel gpMap;
	    private DevComponents.DotNetBar.LabelX lblCableLenght;
	    private DevComponents.DotNetBar.LabelX lblNVP;
        

		#endregion


		#region --- Officially Nonexistent ---
		/// <summary>
		/// Officially nonexistent, which is why it's flagged throughout this region.
		/// This constructor is only to avoid the error message
		/// regarding the the form template having no constructor.
		/// </summary>
		public CableTestLenghtDetail()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Display the cable test Result detail in this form
		/// </summary>
		/// <param name="testRecord"> The testrecord that contains the cable result</param>
		/// <param name="test"> The result test </param>
		public CableTestLenghtDetail(TesterInterfaceBase.TestRecord testRecord, TesterInterfaceBase.ResultTest test)
		{
			
			m_testRecord = testRecord;
			m_test = test;
			InitializeComponent();
		}

		#endregion 


		#region --- Event handling ---
		/// <summary>
		/// When the CableTestLenghtDetailForm  is Loaded
		/// </summary>
		private void CableTestLenghtDetailForm_Load(object sender, System.EventArgs e)
		{

			if (m_testRecord == null) return;

			TesterInterfaceBase.ResultBrief brief = m_testRecord?.GetBrief();
			TesterInterfaceBase.TestBrief test = brief?[0];
			// Covers a missing brief, a missing first entry and a test with no cable data; in each
			// case the form shows only its designer defaults.
			if (test?.cableTest != null)
			{
				// The formats from MySettings are applied to the cable test before any value is
				// read from it in this method.
				test.cableTest.LengthFormat = MySettings.LengthFormat;
				test.cableTest.NumberFormat = MySettings.NumberFormat;
				

				string cableLength = test.cableTest.GetTesterInfomation("Length", true);
				// An empty length leaves the label with its designer text, the bare caption
				// without a value.
				if (!string.IsNullOrEmpty(cableLength))
				{
					lblCableLenght.Text = TextLib.Txt.ARROYO_CABLELENGTH + cableLength;
				}

				// Stays 0 when the tester gives no NVP, so the label then shows the NVP for 0
				// rather than staying blank.
				int NVP = 0;
				string INVP = test.cableTest.GetTesterInfomation("NVP", true);
				
				if (!string.IsNullOrEmpty(INVP))
				{
					// A non-integer string makes int.Parse throw a FormatException; "69", for
					// example, becomes 69.
					NVP = int.Parse(INVP);
				}

				lblNVP.Text = TextLib.Txt.CUSTOM_NVP_LABEL + string.Empty.PadLeft(1) + DataString.Text(NVP, 0) + "%";
				//Pair Length
				ListView ls = this.lvList;
				// Each index adds exactly one row, in order, so ls.Items[i] is the row just added
				// as long as the list starts empty.
				for (int i =0; i < 4; i ++)
				{
					if (i == 0)
					{
						ls.Items.Add(TextLib.Txt.ARROYO_1_2);
						ls.Items[i].SubItems.Add(test.cableTest.GetTesterInfomation("Pair12", true));
					}
					if (i == 1)
					{
						ls.Items.Add(TextLib.Txt.ARROYO_3_6);
						ls.Items[i].SubItems.Add(test.cableTest.GetTesterInfomation("Pair36", true));
					}
					if (i == 2)
					{
						ls.Items.Add(TextLib.Txt.ARROYO_4_5);
						ls.Items[i].SubItems.Add(test.cableTest.GetTesterInfomation("Pair45", true));
					}
					if (i == 3)
					{
						ls.Items.Add(TextLib.Txt.ARROYO_7_8);
						ls.Items[i].SubItems.Add(test.cableTest.GetTesterInfomation("Pair78", true));
					}
				}
				
			}
			


		}
		#endregion --- Event handling ---


	    #region --- Misc Methods & Functions ---

		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
		    this.gpMap = new DevComponents.DotNetBar.Controls.GroupPanel();
		    this.lblCableLenght = new DevComponents.DotNetBar.LabelX();
		    this.lblNVP = new DevComponents.DotNetBar.LabelX();
		    this.lvList = new System.Windows.Forms.ListView();
		    this.hd1 = new System.Windows.Forms.ColumnHeader();
		    this.hdr2 = new System.Windows.Forms.ColumnHeader();
		    this.panelEx1.SuspendLayout();
		    this.gpMap.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // panelEx1
		    // 
		    this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
		    this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		    this.panelEx1.Controls.Add(this.gpMap);
		    this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.panelEx1.Location = new System.Drawing.Point(0, 0);
		    this.panelEx1.Name = "panelEx1";
		    this.panelEx1.Size = new System.Drawing.Size(676, 362);
		    this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
		    this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
		    this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
		    this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		    this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		    this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		    this.panelEx1.Style.GradientAngle = 90;
		    this.panelEx1.TabIndex = 9;
		    // 
		    // gpMap
		    // 
		    this.gpMap.CanvasColor = System.Drawing.SystemColors.Control;
		    this.gpMap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		    this.gpMap.Controls.Add(this.lblCableLenght);
		    this.gpMap.Controls.Add(this.lblNVP);
		    this.gpMap.Controls.Add(this.lvList);
		    this.gpMap.Location = new System.Drawing.Point(13, 10);
		    this.gpMap.Name = "gpMap";
		    this.gpMap.Size = new System.Drawing.Size(600, 250);
		    // 
		    // 
		    // 
		    this.gpMap.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		    this.gpMap.Style.BackColorGradientAngle = 90;
		    this.gpMap.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		    this.gpMap.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gpMap.Style.BorderBottomWidth = 1;
		    this.gpMap.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		    this.gpMap.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gpMap.Style.BorderLeftWidth = 1;
		    this.gpMap.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gpMap.Style.BorderRightWidth = 1;
		    this.gpMap.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gpMap.Style.BorderTopWidth = 1;
		    this.gpMap.Style.Class = "";
		    this.gpMap.Style.CornerDiameter = 4;
		    this.gpMap.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		    this.gpMap.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		    this.gpMap.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		    this.gpMap.StyleMouseDown.Class = "";
		    this.gpMap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.gpMap.StyleMouseOver.Class = "";
		    this.gpMap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.gpMap.TabIndex = 0;
		    this.gpMap.Text = TextLib.Txt.ARROYO_LENGTH;
		    // 
		    // lblCableLenght
		    // 
		    this.lblCableLenght.AutoSize = true;
		    // 
		    // 
		    // 
		    this.lblCableLenght.BackgroundStyle.Class = "";
		    this.lblCableLenght.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.lblCableLenght.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.lblCableLenght.Location = new System.Drawing.Point(20, 4);
		    this.lblCableLenght.Name = "lblCableLenght";
		    this.lblCableLenght.Size = new System.Drawing.Size(52, 17);
		    this.lblCableLenght.TabIndex = 0;
		    this.lblCableLenght.Text = TextLib.Txt.ARROYO_CABLELENGTH;
		    // 
		    // lblNVP
		    // 
		    this.lblNVP.AutoSize = true;
		    // 
		    // 
		    // 
		    this.lblNVP.BackgroundStyle.Class = "";
		    this.lblNVP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.lblNVP.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.lblNVP.Location = new System.Drawing.Point(20, 25);
		    this.lblNVP.Name = "lblNVP";
		    this.lblNVP.Size = new System.Drawing.Size(52, 17);
		    this.lblNVP.TabIndex = 0;
		    this.lblNVP.Text = TextLib.Txt.ARROYO_NVP;
		    // 
		    // lvList
		    // 
		    this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
		    this.hd1,
		    this.hdr2});
		    this.lvList.FullRowSelect = true;
		    this.lvList.GridLines = false;
		    this.lvList.HideSelection = false;
		    this.lvList.Location = new System.Drawing.Point(20, 50);
		    this.lvList.MultiSelect = false;
		    this.lvList.Name = "lvList1";
		    this.lvList.ShowItemToolTips = true;
		    this.lvList.Size = new System.Drawing.Size(550, 150);
		    this.lvList.TabIndex = 35;
		    this.lvList.UseCompatibleStateImageBehavior = false;
		    this.lvList.View = System.Windows.Forms.View.Details;
		    // 
		    // hd1
		    // 
		    this.hd1.Text = TextLib.Txt.ARROYO_PAIR;
		    this.hd1.Width = 100;
		    // 
		    // hdr2
		    // 
		    this.hdr2.Text = TextLib.Txt.ARROYO_LENGTH;
		    this.hdr2.Width = 100;
		    // 
		    // CableTestLenghtDetail
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(690, 402);
		    this.Controls.Add(this.panelEx1);
		    this.Name = "CableTestLenghtDetail";
		    this.Text = "CableTestLenghtDetail";
		    this.Load += new System.EventHandler(this.CableTestLenghtDetailForm_Load);
		    this.panelEx1.ResumeLayout(false);
		    this.gpMap.ResumeLayout(false);
		    this.gpMap.PerformLayout();
		    this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
