/*
 * Shows a dialog listing six Ethernet data rates for the first test in a test record. For each
 * rate it shows the localized status and marks the rate the tester reported; only the marked row
 * also shows any failure reason. The constructor stores the record, and nothing is read from it
 * until the Load event, wired at the end of InitializeComponent. That handler fills the
 * four-column list view built by InitializeComponent, taking text from TextLib and the cable
 * test's GetTesterInfomation lookups and row colours from StatusColor.RedBlueBlack.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LinkWare.DetailDialogs
{
	/// This form displays the data rates of a cable test
	public class CableTestDataRateDetail : Form
	{
		
		#region --- Interface Implementation of Var/Prop ---
		/// <summary>
		/// Source of the data shown on load; it stays null when the parameterless constructor is
		/// used, and the Load handler then leaves the list empty.
		/// </summary>
		private TesterInterfaceBase.TestRecord m_testRecord;
		private TesterInterfaceBase.ResultTest m_test;
	    private System.ComponentModel.IContainer components;
	    private DevComponents.DotNetBar.PanelEx panelEx1;
	    private DevComponents.DotNetBar.Controls.GroupPanel gpMap;
	    private System.Windows.Forms.ListView lvList;
	    private System.Windows.Forms.ColumnHeader hd1;
	    private System.Windows.Forms.ColumnHeader hd2;
	    private System.Windows.Forms.ColumnHeader hd3;
	    private System.Windows.Forms.ColumnHeader hd4;	
				       
		#endregion --- Interface Implementation of Var/Prop ---
		#region --- Officially Nonexistent ---

		/// <summary>
		/// Leaves m_testRecord null, so the form opens with the designer column titles and no rows.
		/// </summary>
		public CableTestDataRateDetail()
		{
			InitializeComponent();
		}

		/// Constructor for the form to display the cable Test Result data.
		/// Display the cable test Result detail in this form
		/// <param name="testRecord"> The testrecord that contains the cable result</param>
		/// <param name="test"> The result test </param>
		public CableTestDataRateDetail(TesterInterfaceBase.TestRecord testRecord, TesterInterfaceBase.ResultTest test)
		{
			
			// The fields are only read in the Load handler, which runs when the form is shown, so
			// assigning them before or after InitializeComponent gives the same result.
			m_testRecord = testRecord;
			m_test = test;
			InitializeComponent();
		}

		#endregion --- Officially Nonexistent ---
		#region --- Event handling ---

		/// When the CableTestDataRateDetailForm  is Loaded
		private void CableTestDataRateDetailForm_Load(object sender, System.EventArgs e)
		{

			// The early return comes before the header titles are localized, so without a record
			// the designer titles stay in place.
			if (m_testRecord == null) return;
			hd1.Text = TextLib.Txt.ARROYO_DATARATES;
			hd2.Text = TextLib.Txt.ARROYO_SELECTED;
			hd3.Text = TextLib.Txt.ARROYO_STATUS;
			hd4.Text = TextLib.Txt.ARROYO_REASON_FOR_FAILURE;

			TesterInterfaceBase.ResultBrief brief = m_testRecord.GetBrief();
			// The null-conditional index makes a missing brief and a missing first entry both end
			// the method through the null check below; only entry 0 is ever shown.
			TesterInterfaceBase.TestBrief test = brief?[0];
			if (test == null) return;

			ListView ls = this.lvList;
				
				// The tester's rate string is compared to a fixed literal on each row, so only an
				// exact, case-sensitive match marks a row; a value that matches no row marks none
				// and so shows no reason anywhere.
				string tagetRate = test.cableTest.GetTesterInfomation("Rate", true);
				// Read once and shown only on the selected row, so other rows never get a fourth
				// column.
				string reason = test.cableTest.GetTesterInfomation("FailureReason", true);
				string status;
				// The branches run in index order 0 to 5 (10BASE-T, 100BASE-TX, 1000BASE-T, 2.5G,
				// 5G, 10G) and each adds exactly one item, so ls.Items[i] is always the item just
				// added, provided the list starts empty; reordering the branches or adding rows
				// elsewhere first would break that indexing.
				for (int i =0; i < 6; i ++)
				{

					//Add in 1000
					if (i == 2)
					{

					    ls.Items.Add(TextLib.Txt.ARROYO_1000BASE_T);
					    // The marker is three spaces followed by the dot; any non-empty result
					    // means this row is the tested rate.
					    string selected = (tagetRate == "1000BASE-T" ? string.Empty.PadLeft(3) + "●" : string.Empty);
					    ls.Items[i].SubItems.Add(selected);
						if(!string.IsNullOrEmpty(selected))
						{
							// Builds a bold copy of the item's current font so only the selected
							// row stands out.
							ls.Items[i].Font = new Font(ls.Items[i].Font, FontStyle.Bold);
						}
						string value = test.cableTest.GetTesterInfomation("Std1000BaseT", true);
						status = TesterInterfaceBase.CableTest.GetLocalizedTestStatus(value);
						ls.Items[i].SubItems.Add(status);
						// Colour follows this rate's own status; it may be replaced just below if
						// a failure reason applies.
						ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.CableTest.GetTestStatus(value));
						//If it did not test succesful add the reason in
					    if(!string.IsNullOrEmpty(reason) && !string.IsNullOrEmpty(selected))
						{
							// Example: rate "1000BASE-T" with a non-empty reason gives this row
							// the dot, bold text, its status, the reason and the Fail colour,
							// while the other five rows keep their own status colours and no
							// reason.
							ls.Items[i].SubItems.Add(reason);
							ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.ResultStatus.Fail);
						}
					}

					else if (i == 1)
					{
					    ls.Items.Add(TextLib.Txt.ARROYO_100BASE_TX);

					    string selected = (tagetRate == "100BASE-TX" ? string.Empty.PadLeft(3) + "●" : string.Empty);
					    ls.Items[i].SubItems.Add(selected);
					    if (!string.IsNullOrEmpty(selected))
					    {
					        ls.Items[i].Font = new Font(ls.Items[i].Font, FontStyle.Bold);
					    }
						string value = test.cableTest.GetTesterInfomation("Std100BaseTX", true);
						status = TesterInterfaceBase.CableTest.GetLocalizedTestStatus(value);
						ls.Items[i].SubItems.Add(status);
						ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.CableTest.GetTestStatus(value));
						//If it did not test succesful add the reason in

					    if (!string.IsNullOrEmpty(reason) &&  !string.IsNullOrEmpty(selected))
						{
							ls.Items[i].SubItems.Add(reason);
							ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.ResultStatus.Fail);
						}
					}

					else if (i == 0)
					{
					    ls.Items.Add(TextLib.Txt.ARROYO_10BASE_T);

					    string selected = (tagetRate == "10BASE-T" ? string.Empty.PadLeft(3) + "●" : string.Empty);
					    ls.Items[i].SubItems.Add(selected);
					    if (!string.IsNullOrEmpty(selected))
					    {
					        ls.Items[i].Font = new Font(ls.Items[i].Font, FontStyle.Bold);
					    }
						string value = test.cableTest.GetTesterInfomation("Std10BaseT", true);
						status = TesterInterfaceBase.CableTest.GetLocalizedTestStatus(value);
						ls.Items[i].SubItems.Add(status);
						ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.CableTest.GetTestStatus(value));
						//If it did not test succesful add the reason in

					    if (!string.IsNullOrEmpty(reason) && !string.IsNullOrEmpty(selected))
						{
							ls.Items[i].SubItems.Add(reason);
							ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.ResultStatus.Fail);
						}
					}


					//Add in 10G
					else if (i == 5)
					{
					    ls.Items.Add(TextLib.Txt.ARROYO_10GBASE_T);
					    
					    string selected = (tagetRate == "10GBASE-T" ? string.Empty.PadLeft(3) + "●" : string.Empty);
					    ls.Items[i].SubItems.Add(selected);
					    if (!string.IsNullOrEmpty(selected))
					    {
					        ls.Items[i].Font = new Font(ls.Items[i].Font, FontStyle.Bold);
					    }
					    string value = test.cableTest.GetTesterInfomation("Std10GBaseT", true);
						status = TesterInterfaceBase.CableTest.GetLocalizedTestStatus(value);
						ls.Items[i].SubItems.Add(status);
						ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.CableTest.GetTestStatus(value));
						//If it did not test succesful add the reason in

					    if (!string.IsNullOrEmpty(reason) && !string.IsNullOrEmpty(selected))
						{
							ls.Items[i].SubItems.Add(reason);
							ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.ResultStatus.Fail);
						}
					}

					//Add in 2.5G
					else if (i == 3)
					{
					    ls.Items.Add(TextLib.Txt.ARROYO_2P5GBASE_T);
					    string selected = (tagetRate == "2.5GBASE-T" ? string.Empty.PadLeft(3) + "●" : string.Empty);
					    ls.Items[i].SubItems.Add(selected);
					    if (!string.IsNullOrEmpty(selected))
					    {
					        ls.Items[i].Font = new Font(ls.Items[i].Font, FontStyle.Bold);
					    }
						string value = test.cableTest.GetTesterInfomation("Std2p5GBaseT", true);
						status = TesterInterfaceBase.CableTest.GetLocalizedTestStatus(value);
						ls.Items[i].SubItems.Add(status);
						ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.CableTest.GetTestStatus(value));
						//If it did not test succesful add the reason in
					    if (!string.IsNullOrEmpty(reason) && !string.IsNullOrEmpty(selected))
						{
							ls.Items[i].SubItems.Add(reason);
							ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.ResultStatus.Fail);
						}
					}

					else if (i == 4)
					{
					    ls.Items.Add(TextLib.Txt.ARROYO_5GBASE_T);
					    string selected = (tagetRate == "5GBASE-T" ? string.Empty.PadLeft(3) + "●" : string.Empty);
					    ls.Items[i].SubItems.Add(selected);
					    if (!string.IsNullOrEmpty(selected))
					    {
					        ls.Items[i].Font = new Font(ls.Items[i].Font, FontStyle.Bold);
					    }
					    string value = test.cableTest.GetTesterInfomation("Std5GBaseT", true);
						status = TesterInterfaceBase.CableTest.GetLocalizedTestStatus(value);
						ls.Items[i].SubItems.Add(status);
						ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.CableTest.GetTestStatus(value));
						//If it did not test succesful add the reason in

					    if (!string.IsNullOrEmpty(reason) && !string.IsNullOrEmpty(selected))
						{
							ls.Items[i].SubItems.Add(reason);
							ls.Items[i].ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.ResultStatus.Fail);
						}
					}
				}// end of for loop
			
		}

		#endregion --- Event handling ---
		#region --- Misc Methods & Functions ---


		#endregion --- Misc Methods & Functions ---

		#region Windows Form Designer generated code

	    
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, if one exists, before the base form releases its
			// own resources.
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
	        this.lvList = new System.Windows.Forms.ListView();
	        this.hd1 = new System.Windows.Forms.ColumnHeader();
	        this.hd2 = new System.Windows.Forms.ColumnHeader();
	        this.hd3 = new System.Windows.Forms.ColumnHeader();
	        this.hd4 = new System.Windows.Forms.ColumnHeader();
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
	        this.panelEx1.Size = new System.Drawing.Size(690, 402);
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
	        this.gpMap.Text = "Data Rates";
	        // 
	        // lvList
	        // 
	        this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
	        this.hd1,
	        this.hd2,
	        this.hd3,
	        this.hd4});
	        this.lvList.FullRowSelect = true;
	        this.lvList.HideSelection = false;
	        this.lvList.Location = new System.Drawing.Point(20, 8);
	        this.lvList.MultiSelect = false;
	        this.lvList.Name = "lvList";
	        this.lvList.ShowItemToolTips = true;
	        this.lvList.Size = new System.Drawing.Size(550, 200);
	        this.lvList.TabIndex = 35;
	        this.lvList.UseCompatibleStateImageBehavior = false;
	        this.lvList.View = System.Windows.Forms.View.Details;
	        // 
	        // hd1
	        // 
	        this.hd1.Text = "Rate";
	        this.hd1.Width = 100;
	        // 
	        // hd2
	        // 
	        this.hd2.Text = "Selected";
	        this.hd2.Width = 100;
	        // 
	        // hd3
	        // 
	        this.hd3.Text = "Status";
	        this.hd3.Width = 100;
	        // 
	        // hd4
	        // 
	        this.hd4.Text = "Reason for Failure";
	        this.hd4.Width = 100;
	        // 
	        // CableTestDataRateDetail
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.ClientSize = new System.Drawing.Size(690, 402);
	        this.Controls.Add(this.panelEx1);
	        this.Name = "CableTestDataRateDetail";
	        this.Text = "CableTestDataRateDetail";
	        this.Load += new System.EventHandler(this.CableTestDataRateDetailForm_Load);
	        this.panelEx1.ResumeLayout(false);
	        this.gpMap.ResumeLayout(false);
	        this.ResumeLayout(false);

	    }

	    #endregion
		#endregion
	}
}
