/*
 * Shows one NetworkTest result in a form. On Load it fills a two-column list with link speed,
 * duplex, wiring, PoE and IP settings, and fills a second list with one row per ping target. The
 * test passed to the constructor is kept for the form's life. Load reads it once, and the ping
 * list's selection handler reads it again to fill the round-trip labels for the chosen row. Load
 * selects the first ping row at the end, which raises that handler, so the statistics show without
 * a click.
 */
using System;
using System.Net;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
	#region NetworkDetailForm class
	/// <summary>
	/// Detail view of a network test results with ping info.
	/// </summary>
	public class NetworkDetailForm : Form
	{
		#region Variables
		/// <summary>
		/// The test being shown. When it is null, Load sets only the captions and both lists stay
		/// empty.
		/// </summary>
		NetworkTest m_netTest = null;
		
		#endregion

		#region Construction and Destruction

		/// <summary>
		/// Form for network details.
		/// </summary>
		/// <param name="netTest">network test info</param>
		public NetworkDetailForm(NetworkTest netTest)
		{
			m_netTest = netTest;
			InitializeComponent();
		}
		#endregion

		#region Event Handlers
		private void NetworkDetailForm_Load(object sender, EventArgs e)
		{
			gpNetwork.Text = Txt.NET_TESTS;
			gpPing.Text    = Txt.PING_TESTS;
			hdrItems.Text  = Txt.MITEMS;
			hdrSetting.Text= Txt.SETTINGS;
			hdrAddr.Text   = Txt.IP_ADDR;
			hdrStatus.Text = Txt.STATUS;
			hdrName.Text   = Txt.IP_NAME;
			gpRTT.Text     = Txt.RTT+" (ms)";
			lblMax.Text    = Txt.MAX;
			// The value labels are blanked so the designer's "0.0" placeholders don't show until
			// PingOut fills them.
			lblMax2.Text   = "";
			lblMin.Text    = Txt.MIN;
			lblMin2.Text   = "";
			lblAvg.Text    = Txt.AVG;
			lblAvg2.Text   = "";
			lblStdDev.Text = Txt.STD_DEV;
			lblStdDev2.Text = "";
			lblRecieved.Text = "";
			if(m_netTest != null)
			{
				// Holds the row number of the next item in lv1, so SubItems attach to the row just
				// added. Every Items.Add needs a matching index++, or later values land on the
				// wrong row.
				int index = 0;
				if(m_netTest.ConnectionSpeed != NetworkTest.Speed.None)
				{
					lv1.Items.Add(Txt.CON_SPEED+":");
					string cs = m_netTest.SpeedString();
					if(!string.IsNullOrEmpty(cs))
					{
						// With a non-empty speed string such as "100", this builds "100 <MBIT> -
						// <duplex text>". An empty string is added as the value with no suffix.
						cs += ' '+Txt.MBIT+" - ";
						cs += (m_netTest.ConnectionStatus == NetworkTest.ConnectStatus.FullDuplex) ? Txt.FULL_DUPLEX : Txt.HALF_DUPLEX;
					}
					lv1.Items[index++].SubItems.Add(cs);

					// This is a heading row with no value; index still advances past it.
					lv1.Items.Add(Txt.SUP_SPEEDS);
					index++;

					lv1.Items.Add(Txt.FULL_DUPLEX+":");
					string hd = m_netTest.FullDuplex();
					if(!string.IsNullOrEmpty(hd))
					{
						lv1.Items[index].SubItems.Add(hd+" "+Txt.MBIT);
					}
					index++;

					lv1.Items.Add(Txt.HALF_DUPLEX+":");
					string fd = m_netTest.HalfDuplex();
					if(!string.IsNullOrEmpty(fd))
					{
						lv1.Items[index].SubItems.Add(fd+" "+Txt.MBIT);
					}
					index++;
					lv1.Items.Add("");
					index++;
				}
				// Wiring and PoE rows appear only for non-fiber links. The MDI and polarity rows
				// also need a detected speed.
				if(!m_netTest.Fiber)
				{
					if(m_netTest.ConnectionSpeed != NetworkTest.Speed.None)
					{
						lv1.Items.Add(Txt.MDI_STAT+":");
						lv1.Items[index++].SubItems.Add(m_netTest.Mdi == NetworkTest.MDI.Straight ? "MDI" : "MDI-X");
						lv1.Items.Add(Txt.PIN_REV+":");
						lv1.Items[index++].SubItems.Add(m_netTest.Polarity == NetworkTest.Polar.Reversed ? Txt.YES : Txt.NO);
					}
					NetworkTest.PoePrs p = m_netTest.PoePairs;
					// With no PoE found, p is forced to None so the pairs and power block below
					// is skipped and only the "not found" row shows.
					if(m_netTest.PoeStatus == NetworkTest.PoeStat.NotFound)
					{
						lv1.Items.Add("");
						index++;
						lv1.Items.Add(Txt.POE+":");
						lv1.Items[index++].SubItems.Add(Txt.NOT_FOUND);
						p = NetworkTest.PoePrs.None;
					}
					if(p != NetworkTest.PoePrs.None)
					{
						lv1.Items.Add("");
						index++;
						lv1.Items.Add(Txt.POE);
						index++;
						lv1.Items.Add(Txt.POE_PAIRS+":");
						// Any pair value other than Pairs12_36 is shown as "45-78".
						lv1.Items[index++].SubItems.Add((p == NetworkTest.PoePrs.Pairs12_36) ? "12-36" : "45-78");
						lv1.Items.Add(Txt.POE_POWER+":");
						lv1.Items[index++].SubItems.Add((m_netTest.PoeStatus == NetworkTest.PoeStat.PowerGood) ? Txt.YES : Txt.NO);
					}
					lv1.Items.Add("");
					index++;
				}

				if(m_netTest.ConnectionSpeed != NetworkTest.Speed.None)
				{
					lv1.Items.Add(Txt.IP_ADDR+":");
					IPAddress address = m_netTest.IPAddress;
					if(address != null && !address.Equals(IPAddress.Any))
					{
						lv1.Items[index].SubItems.Add(address.ToString());
					}
					index++;
					lv1.Items.Add(Txt.SUB_MASK+":");
					IPAddress mask = m_netTest.SubnetMask;
					if(mask != null && !mask.Equals(IPAddress.Any))
					{
						lv1.Items[index].SubItems.Add(mask.ToString());
					}
					index++;
				}
				if(m_netTest.HasPingList)
				{
					// The counter is reused for lvPing rows, starting again at 0.
					index = 0;
					foreach(PingTest p in m_netTest.PingTests)
					{
						lvPing.Items.Add(p.Address.ToString());
						lvPing.Items[index].SubItems.Add(p.Status == ResultStatus.Pass ? Txt.GOOD : Txt.BAD);
						string type;
						switch(p.Type)
						{
							case PingTest.PingType.Gateway:
								type = Txt.GATEWAY;
								break;
							case PingTest.PingType.DnsServer:
								type = Txt.DNS_SERVER;
								break;
							case PingTest.PingType.DhcpServer:
								type = Txt.DHCP_SERVER;
								break;
							default:
								// Ping targets that aren't a gateway, DNS server or DHCP server
								// are labelled with the test's own name.
								type = p.Name;
								break;
						}
						lvPing.Items[index++].SubItems.Add(type);
					}
					// Selecting row 0 raises SelectedIndexChanged, which calls PingOut(0) to fill
					// the round-trip labels.
					lvPing.Items[0].Selected = true;
				}
				else
				{
					// With no ping list, the whole ping panel, including the round-trip labels, is
					// hidden.
					gpPing.Visible = false;
				}
			}			
		}

		private void lvPing_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The event also fires when the selection is cleared. In that case row 0 is shown
			// again, so the labels don't keep stale values.
			int index = lvPing.SelectedItems.Count > 0 ? lvPing.SelectedItems[0].Index : 0;
			PingOut(index);
		}

		void PingOut(int index)
		{
			// An index past the end of the list leaves the labels unchanged.
			if(m_netTest.HasPingList && index < m_netTest.PingTests.Count)
			{
				PingTest p = m_netTest.PingTests[index];
				if(p != null)
				{
					lblMax2.Text     = DataString.Text(p.RoundTripMax, 1);
					lblMin2.Text     = DataString.Text(p.RoundTripMin, 1);
					lblAvg2.Text     = DataString.Text(p.RoundTripAvg, 1);
					lblStdDev2.Text  = DataString.Text(p.RoundTripStdDev, 1);
					// Txt.RECV is a format string that takes replies first and then requests. The
					// percentage text is appended after it.
					lblRecieved.Text = string.Format(Txt.RECV, p.Replies, p.Requests)+" "+p.PingPercentage();
				}
			}
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose, not from a
			// finalizer.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Controls

		private PanelEx panelEx1;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPing;
		private DevComponents.DotNetBar.Controls.GroupPanel gpNetwork;
		private ListView lv1;
		private ColumnHeader hdrItems;
		private ColumnHeader hdrSetting;
		private ListView lvPing;
		private ColumnHeader hdrAddr;
		private ColumnHeader hdrStatus;
		private ColumnHeader hdrName;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRTT;
		private Label lblMin2;
		private Label lblMin;
		private Label lblMax2;
		private Label lblMax;
		private Label lblStdDev2;
		private Label lblStdDev;
		private Label lblAvg2;
		private Label lblAvg;
		private Label lblRecieved;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelEx1 = new PanelEx();
			this.gpPing = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lblRecieved = new Label();
			this.gpRTT = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lblStdDev2 = new Label();
			this.lblStdDev = new Label();
			this.lblAvg2 = new Label();
			this.lblAvg = new Label();
			this.lblMin2 = new Label();
			this.lblMin = new Label();
			this.lblMax2 = new Label();
			this.lblMax = new Label();
			this.lvPing = new ListView();
			this.hdrAddr = new ColumnHeader();
			this.hdrStatus = new ColumnHeader();
			this.hdrName = new ColumnHeader();
			this.gpNetwork = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lv1 = new ListView();
			this.hdrItems = new ColumnHeader();
			this.hdrSetting = new ColumnHeader();
			this.panelEx1.SuspendLayout();
			this.gpPing.SuspendLayout();
			this.gpRTT.SuspendLayout();
			this.gpNetwork.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.gpPing);
			this.panelEx1.Controls.Add(this.gpNetwork);
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(676, 362);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
			this.panelEx1.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 10;
			// 
			// gpPing
			// 
			this.gpPing.CanvasColor = SystemColors.Control;
			this.gpPing.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpPing.Controls.Add(this.lblRecieved);
			this.gpPing.Controls.Add(this.gpRTT);
			this.gpPing.Controls.Add(this.lvPing);
			this.gpPing.Location = new Point(340, 1);
			this.gpPing.Name = "gpPing";
			this.gpPing.Size = new Size(316, 350);
			this.gpPing.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpPing.Style.BackColorGradientAngle = 90;
			this.gpPing.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpPing.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpPing.Style.BorderBottomWidth = 1;
			this.gpPing.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpPing.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpPing.Style.BorderLeftWidth = 1;
			this.gpPing.Style.BorderRight = eStyleBorderType.Solid;
			this.gpPing.Style.BorderRightWidth = 1;
			this.gpPing.Style.BorderTop = eStyleBorderType.Solid;
			this.gpPing.Style.BorderTopWidth = 1;
			this.gpPing.Style.Class = "";
			this.gpPing.Style.CornerDiameter = 4;
			this.gpPing.Style.CornerType = eCornerType.Rounded;
			this.gpPing.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpPing.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpPing.StyleMouseDown.Class = "";
			this.gpPing.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpPing.StyleMouseOver.Class = "";
			this.gpPing.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpPing.TabIndex = 1;
			this.gpPing.Text = "ping";
			// 
			// lblRecieved
			// 
			this.lblRecieved.Location = new Point(10, 265);
			this.lblRecieved.Name = "lblRecieved";
			this.lblRecieved.Size = new Size(293, 19);
			this.lblRecieved.TabIndex = 2;
			this.lblRecieved.Text = "received 0 of 0";
			// 
			// gpRTT
			// 
			this.gpRTT.CanvasColor = SystemColors.Control;
			this.gpRTT.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpRTT.Controls.Add(this.lblStdDev2);
			this.gpRTT.Controls.Add(this.lblStdDev);
			this.gpRTT.Controls.Add(this.lblAvg2);
			this.gpRTT.Controls.Add(this.lblAvg);
			this.gpRTT.Controls.Add(this.lblMin2);
			this.gpRTT.Controls.Add(this.lblMin);
			this.gpRTT.Controls.Add(this.lblMax2);
			this.gpRTT.Controls.Add(this.lblMax);
			this.gpRTT.Location = new Point(10, 154);
			this.gpRTT.Name = "gpRTT";
			this.gpRTT.Size = new Size(293, 101);
			this.gpRTT.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpRTT.Style.BackColorGradientAngle = 90;
			this.gpRTT.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpRTT.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpRTT.Style.BorderBottomWidth = 1;
			this.gpRTT.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpRTT.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpRTT.Style.BorderLeftWidth = 1;
			this.gpRTT.Style.BorderRight = eStyleBorderType.Solid;
			this.gpRTT.Style.BorderRightWidth = 1;
			this.gpRTT.Style.BorderTop = eStyleBorderType.Solid;
			this.gpRTT.Style.BorderTopWidth = 1;
			this.gpRTT.Style.Class = "";
			this.gpRTT.Style.CornerDiameter = 4;
			this.gpRTT.Style.CornerType = eCornerType.Rounded;
			this.gpRTT.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpRTT.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpRTT.StyleMouseDown.Class = "";
			this.gpRTT.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpRTT.StyleMouseOver.Class = "";
			this.gpRTT.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpRTT.TabIndex = 1;
			this.gpRTT.Text = "round trip time";
			// 
			// lblStdDev2
			// 
			this.lblStdDev2.Location = new Point(141, 58);
			this.lblStdDev2.Name = "lblStdDev2";
			this.lblStdDev2.Size = new Size(100, 16);
			this.lblStdDev2.TabIndex = 7;
			this.lblStdDev2.Text = "0.0";
			// 
			// lblStdDev
			// 
			this.lblStdDev.Location = new Point(35, 58);
			this.lblStdDev.Name = "lblStdDev";
			this.lblStdDev.Size = new Size(100, 16);
			this.lblStdDev.TabIndex = 6;
			this.lblStdDev.Text = "std dev";
			this.lblStdDev.TextAlign = ContentAlignment.TopRight;
			// 
			// lblAvg2
			// 
			this.lblAvg2.Location = new Point(141, 42);
			this.lblAvg2.Name = "lblAvg2";
			this.lblAvg2.Size = new Size(100, 16);
			this.lblAvg2.TabIndex = 5;
			this.lblAvg2.Text = "0.0";
			// 
			// lblAvg
			// 
			this.lblAvg.Location = new Point(35, 42);
			this.lblAvg.Name = "lblAvg";
			this.lblAvg.Size = new Size(100, 16);
			this.lblAvg.TabIndex = 4;
			this.lblAvg.Text = "avg";
			this.lblAvg.TextAlign = ContentAlignment.TopRight;
			// 
			// lblMin2
			// 
			this.lblMin2.Location = new Point(141, 26);
			this.lblMin2.Name = "lblMin2";
			this.lblMin2.Size = new Size(100, 16);
			this.lblMin2.TabIndex = 3;
			this.lblMin2.Text = "0.0";
			// 
			// lblMin
			// 
			this.lblMin.Location = new Point(35, 26);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new Size(100, 16);
			this.lblMin.TabIndex = 2;
			this.lblMin.Text = "min";
			this.lblMin.TextAlign = ContentAlignment.TopRight;
			// 
			// lblMax2
			// 
			this.lblMax2.Location = new Point(141, 10);
			this.lblMax2.Name = "lblMax2";
			this.lblMax2.Size = new Size(100, 16);
			this.lblMax2.TabIndex = 1;
			this.lblMax2.Text = "0.0";
			// 
			// lblMax
			// 
			this.lblMax.Location = new Point(35, 10);
			this.lblMax.Name = "lblMax";
			this.lblMax.Size = new Size(100, 16);
			this.lblMax.TabIndex = 0;
			this.lblMax.Text = "max";
			this.lblMax.TextAlign = ContentAlignment.TopRight;
			// 
			// lvPing
			// 
			this.lvPing.Columns.AddRange(new ColumnHeader[] {
				this.hdrAddr,
				this.hdrStatus,
				this.hdrName});
			this.lvPing.FullRowSelect = true;
			this.lvPing.HideSelection = false;
			this.lvPing.Location = new Point(3, 15);
			this.lvPing.MultiSelect = false;
			this.lvPing.Name = "lvPing";
			this.lvPing.ShowItemToolTips = true;
			this.lvPing.Size = new Size(304, 121);
			this.lvPing.TabIndex = 0;
			this.lvPing.UseCompatibleStateImageBehavior = false;
			this.lvPing.View = View.Details;
			this.lvPing.SelectedIndexChanged += new EventHandler(this.lvPing_SelectedIndexChanged);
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
			// gpNetwork
			// 
			this.gpNetwork.CanvasColor = SystemColors.Control;
			this.gpNetwork.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpNetwork.Controls.Add(this.lv1);
			this.gpNetwork.Location = new Point(8, 1);
			this.gpNetwork.Name = "gpNetwork";
			this.gpNetwork.Size = new Size(316, 350);
			this.gpNetwork.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpNetwork.Style.BackColorGradientAngle = 90;
			this.gpNetwork.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpNetwork.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpNetwork.Style.BorderBottomWidth = 1;
			this.gpNetwork.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpNetwork.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpNetwork.Style.BorderLeftWidth = 1;
			this.gpNetwork.Style.BorderRight = eStyleBorderType.Solid;
			this.gpNetwork.Style.BorderRightWidth = 1;
			this.gpNetwork.Style.BorderTop = eStyleBorderType.Solid;
			this.gpNetwork.Style.BorderTopWidth = 1;
			this.gpNetwork.Style.Class = "";
			this.gpNetwork.Style.CornerDiameter = 4;
			this.gpNetwork.Style.CornerType = eCornerType.Rounded;
			this.gpNetwork.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpNetwork.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpNetwork.StyleMouseDown.Class = "";
			this.gpNetwork.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpNetwork.StyleMouseOver.Class = "";
			this.gpNetwork.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpNetwork.TabIndex = 0;
			this.gpNetwork.Text = "network";
			// 
			// lv1
			// 
			this.lv1.Columns.AddRange(new ColumnHeader[] {
				this.hdrItems,
				this.hdrSetting});
			this.lv1.FullRowSelect = true;
			this.lv1.Location = new Point(3, 15);
			this.lv1.Name = "lv1";
			this.lv1.ShowItemToolTips = true;
			this.lv1.Size = new Size(304, 311);
			this.lv1.TabIndex = 0;
			this.lv1.UseCompatibleStateImageBehavior = false;
			this.lv1.View = View.Details;
			// 
			// hdrItems
			// 
			this.hdrItems.Text = "items";
			this.hdrItems.Width = 165;
			// 
			// hdrSetting
			// 
			this.hdrSetting.Text = "setting";
			this.hdrSetting.Width = 132;
			// 
			// NetworkDetailForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(676, 362);
			this.Controls.Add(this.panelEx1);
			this.Name = "NetworkDetailForm";
			this.Text = "NetworkDetailForm";
			this.Load += new EventHandler(this.NetworkDetailForm_Load);
			this.panelEx1.ResumeLayout(false);
			this.gpPing.ResumeLayout(false);
			this.gpRTT.ResumeLayout(false);
			this.gpNetwork.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
	#endregion
}
