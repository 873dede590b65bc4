/*
 * A Windows Forms dialog that shows the switch details held in one test record. When the form
 * loads, Localize fills captions from Txt, then UpdateRecord takes the first test brief and passes
 * its switchPoETest data to two fillers. UpdateDeviceInfo writes one row per device property into
 * the two-column grid. UpdateAdvertisedSpeeds writes one row per link rate, with full and half
 * duplex marks, and sets the connected speed labels. The parameterless constructor leaves the
 * record null, so that form shows captions only.
 */
namespace LinkWare.DetailDialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TesterInterfaceBase;
    using TextLib;

    public class SwitchPoeTestSwitchDetail : Form
    {
        /// <summary>
        /// Set only by the record-taking constructor and read on Load; while null, UpdateRecord
        /// adds no rows.
        /// </summary>
        private TestRecord m_testRecord;

        public SwitchPoeTestSwitchDetail()
        {
            this.InitializeComponent();
        }

        public SwitchPoeTestSwitchDetail(TestRecord testRecord)
        {
            this.m_testRecord = testRecord;
            this.InitializeComponent();
        }

        /// <summary>
        /// Fakes transparency by hiding the control, forcing a repaint with DoEvents and drawing
        /// the whole form to a bitmap. It then crops the area under the control and sets it as the
        /// control's background. The crop is shifted by the client area's offset inside the form:
        /// with a 30 px title bar and an 8 px border, a control at (10, 20) is cut from (18, 50).
        /// </summary>
        private void TransparetBackground(Control C)
        {
            C.Visible = false;
            C.Refresh();
            Application.DoEvents();
            Rectangle rectangle = base.RectangleToScreen(base.ClientRectangle);
            int num = rectangle.Top - base.Top;
            int num2 = rectangle.Left - base.Left;
            Bitmap image = new Bitmap(base.Width, base.Height);
            base.DrawToBitmap(image, new Rectangle(0, 0, base.Width, base.Height));
            Bitmap bitmap2 = new Bitmap(image);
            image = bitmap2.Clone(new Rectangle(C.Location.X + num2, C.Location.Y + num, C.Width, C.Height), bitmap2.PixelFormat);
            C.BackgroundImage = image;
            C.Visible = true;
        }

        /// <summary>
        /// Localize must run first: it blanks lblConnectedSpeedValue, and UpdateAdvertisedSpeeds
        /// may then overwrite both speed labels with record values.
        /// </summary>
        private void SwitchPoeTestSwitchDetail_Load(object sender, EventArgs e)
        {
            this.Localize();
            this.UpdateRecord();
        }

        /// <summary>
        /// Only brief index 0 is shown. Nothing is added when the record, its brief or the
        /// switchPoETest part is null. NumberFormat is copied from MySettings before either filler
        /// reads any value.
        /// </summary>
        private void UpdateRecord()
        {
            if (this.m_testRecord != null)
            {
                ResultBrief brief = (this.m_testRecord != null) ? this.m_testRecord.GetBrief() : null;

                TestBrief testBrief = (brief != null) ? brief[0] : null;

                if (testBrief != null && testBrief.switchPoETest != null)
                {
                    testBrief.switchPoETest.NumberFormat = MySettings.NumberFormat;
                    this.UpdateDeviceInfo(testBrief);
                    this.UpdateAdvertisedSpeeds(testBrief);
                }
            }
        }

        /// <summary>
        /// Adds six rows in a fixed order (10, 100, 1000 Mb, then 2.5, 5 and 10 Gb) and addresses
        /// them by index 0 to 5, so the list must be empty on entry. Subitems are appended by
        /// position, full duplex first. If the full value is missing and the half value is present,
        /// the half mark lands in the Full Duplex column. Convert.ToBoolean accepts "True" or
        /// "False" in any case and throws on any other non-empty text. Each non-empty value is
        /// cleared after use, so the method returns only empty or null.
        /// </summary>
        private string UpdateAdvertisedSpeeds(TestBrief testBrief)
        {
            ListView view = this.lvAdvertiseList;
            string text = string.Empty;
            view.Items.Add(Txt.ARROYO_10BASE_T);
            text = testBrief.switchPoETest.GetTesterInfomation("std10BaseTFull");
            if (!string.IsNullOrEmpty(text))
            {
                bool status = Convert.ToBoolean(text);
                view.Items[0].SubItems.Add(this.ShowStatusSymbol(status));
                text = string.Empty;
            }
            text = testBrief.switchPoETest.GetTesterInfomation("std10BaseTHalf");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag2 = Convert.ToBoolean(text);
                view.Items[0].SubItems.Add(this.ShowStatusSymbol(flag2));
                text = string.Empty;
            }
            view.Items.Add(Txt.ARROYO_100BASE_TX);
            text = testBrief.switchPoETest.GetTesterInfomation("std100BaseTxFull");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag3 = Convert.ToBoolean(text);
                view.Items[1].SubItems.Add(this.ShowStatusSymbol(flag3));
                text = string.Empty;
            }
            text = testBrief.switchPoETest.GetTesterInfomation("std100BaseTxHalf");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag4 = Convert.ToBoolean(text);
                view.Items[1].SubItems.Add(this.ShowStatusSymbol(flag4));
                text = string.Empty;
            }
            view.Items.Add(Txt.ARROYO_1000BASE_T);
            text = testBrief.switchPoETest.GetTesterInfomation("std1000BaseTFull");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag5 = Convert.ToBoolean(text);
                view.Items[2].SubItems.Add(this.ShowStatusSymbol(flag5));
                text = string.Empty;
            }
            text = testBrief.switchPoETest.GetTesterInfomation("std1000BaseTHalf");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag6 = Convert.ToBoolean(text);
                view.Items[2].SubItems.Add(this.ShowStatusSymbol(flag6));
                text = string.Empty;
            }
            view.Items.Add(Txt.ARROYO_2P5GBASE_T);
            text = testBrief.switchPoETest.GetTesterInfomation("std2p5GBaseTFull");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag7 = Convert.ToBoolean(text);
                view.Items[3].SubItems.Add(this.ShowStatusSymbol(flag7));
                text = string.Empty;
            }
            text = testBrief.switchPoETest.GetTesterInfomation("std2p5GBaseTHalf");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag8 = Convert.ToBoolean(text);
                view.Items[3].SubItems.Add(this.ShowStatusSymbol(flag8));
                text = string.Empty;
            }
            view.Items.Add(Txt.ARROYO_5GBASE_T);
            text = testBrief.switchPoETest.GetTesterInfomation("std5GBaseTFull");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag9 = Convert.ToBoolean(text);
                view.Items[4].SubItems.Add(this.ShowStatusSymbol(flag9));
                text = string.Empty;
            }
            text = testBrief.switchPoETest.GetTesterInfomation("std5GBaseTHalf");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag10 = Convert.ToBoolean(text);
                view.Items[4].SubItems.Add(this.ShowStatusSymbol(flag10));
                text = string.Empty;
            }
            view.Items.Add(Txt.ARROYO_10GBASE_T);
            text = testBrief.switchPoETest.GetTesterInfomation("std10GBaseTFull");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag11 = Convert.ToBoolean(text);
                view.Items[5].SubItems.Add(this.ShowStatusSymbol(flag11));
                text = string.Empty;
            }
            text = testBrief.switchPoETest.GetTesterInfomation("std10GBaseTHalf");
            if (!string.IsNullOrEmpty(text))
            {
                bool flag12 = Convert.ToBoolean(text);
                view.Items[5].SubItems.Add(this.ShowStatusSymbol(flag12));
                text = string.Empty;
            }
            // Element 0 replaces the caption and element 1 the value. When the result is null, the
            // labels keep what Localize set.
            string[] connectedSpeedString = testBrief.switchPoETest.GetConnectedSpeedString();
            if (connectedSpeedString != null)
            {                
                lblConnectedSpeed.Text = connectedSpeedString[0];
                lblConnectedSpeedValue.Text = connectedSpeedString[1];
            }
            return text;
        }

        /// <summary>
        /// Adds the grid rows in a fixed order: name, description, port, port name, VLAN, VLAN
        /// name, IP addresses, MAC and protocol. A value equal to string.Empty is shown as "-".
        /// </summary>
        private void UpdateDeviceInfo(TestBrief testBrief)
        {
            string str = testBrief.switchPoETest.GetTesterInfomation("Switch Name");
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.ARROYO_NAME, (str != string.Empty) ? str : "-" });

            string str2 = testBrief.switchPoETest.GetTesterInfomation("Switch Description");
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.ARROYO_SWITCH_DESCRIPTION, (str2 != string.Empty) ? str2 : "-" });

            string str3 = testBrief.switchPoETest.GetTesterInfomation("portid");
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.ARROYO_PORT, (str3 != string.Empty) ? str3 : "-" });

            string str4 = testBrief.switchPoETest.GetTesterInfomation("Port Description");
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.ARROYO_PORT_NAME, (str4 != string.Empty) ? str4 : "-" });

            string str5 = testBrief.switchPoETest.GetTesterInfomation("VLAN ID");
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.ARROYO_VLAN, (str5 != string.Empty) ? str5 : "-" });

            string str6 = testBrief.switchPoETest.GetTesterInfomation("VLAN Name");
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.ARROYO_VLAN_Name, (str6 != string.Empty) ? str6 : "-" });

            // If SwitchIPCount fails to parse, TryParse leaves 0, the loop is skipped and the row
            // shows "-". A count of 2 reads SwitchIPAddr0 and SwitchIPAddr1 and yields
            // "addr0\naddr1". The grid's wrap mode and automatic row height then show one address
            // per line.
            int result = 0;
            int.TryParse(testBrief.switchPoETest.GetTesterInfomation("SwitchIPCount"), out result);
            string str7 = string.Empty;
            for (int i = 0; i < result; i++)
            {
                if (i == 0)
                {
                    str7 = testBrief.switchPoETest.GetTesterInfomation("SwitchIPAddr" + i.ToString());
                }
                else
                {
                    str7 = str7 + "\n" + testBrief.switchPoETest.GetTesterInfomation("SwitchIPAddr" + i.ToString());
                }
            }
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.IP_ADDR, (str7 != string.Empty) ? str7 : "-" });

            string str8 = testBrief.switchPoETest.GetTesterInfomation("Mac Address");
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.ARROYO_Mac_Address, (str8 != string.Empty) ? str8 : "-" });

            string str9 = testBrief.switchPoETest.GetTesterInfomation("Protocol");
            // A protocol of "none", in any case, is treated as empty and so shown as "-".
            str9 = (str9.ToLower() != "none") ? str9 : string.Empty;
            this.dataGridViewXDevice.Rows.Add(new string[] { Txt.ARROYO_Protocol, (str9 != string.Empty) ? str9 : "-" });
        }

        /// <summary>
        /// Sets every visible caption from Txt, replacing the fixed English text that
        /// InitializeComponent assigns.
        /// </summary>
        private void Localize()
        {
            this.hdrAddr.Text = Txt.IP_ADDR;
            this.hdrStatus.Text = Txt.STATUS;
            this.hdrName.Text = Txt.IP_NAME;
            this.colItems.HeaderText = Txt.ARROYO_ITEMS;
            this.colSettings.HeaderText = Txt.VALUE;
            this.hdRate.Text = Txt.ARROYO_RATE;
            this.hdFullDuplex.Text = Txt.ARROYO_FULL_DUPLEX;
            this.hdHalfDuplex.Text = Txt.ARROYO_HALF_DUPLEX;
            this.lblConnectedSpeed.Text = Txt.CON_SPEED;
            this.lblConnectedSpeedValue.Text = string.Empty;
            this.gpAdvertisedSpeeds.Text = Txt.ARROYO_ADVERTISED_SPEEDS;
            this.gpNetworkTests.Text = Txt.ARROYO_SWITCH;
        }

        /// <summary>
        /// For a bool, ToString is always "True" or "False", so true gives Txt.YES and false gives
        /// "-". The final empty return is never reached.
        /// </summary>
        public string ShowStatusSymbol(bool status)
        {
            if (!string.IsNullOrEmpty(status.ToString()))
            {
                if (status.ToString().ToLower() == "true")
                {
                    return Txt.YES;
                }
                if (status.ToString().ToLower() == "false")
                {
                    return "-";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Disposes the components container when called with disposing true, then lets the base
        /// form release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. panelEx1 fills the form and holds the device grid panel on the left
        /// and the advertised speeds panel on the right. The speed labels dock to the top above the
        /// filling list. Layout is suspended while properties are set and resumed at the end. The
        /// Load subscription made here is the only path that fills the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            this.lvAdvertiseList = new ListView();
            this.hdRate = new ColumnHeader();
            this.hdFullDuplex = new ColumnHeader();
            this.hdHalfDuplex = new ColumnHeader();
            this.lvPing = new ListView();
            this.hdrAddr = new ColumnHeader();
            this.hdrStatus = new ColumnHeader();
            this.hdrName = new ColumnHeader();
            this.gpAdvertisedSpeeds = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpNetworkTests = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewXDevice = new System.Windows.Forms.DataGridView();
            this.colItems = new DataGridViewTextBoxColumn();
            this.colSettings = new DataGridViewTextBoxColumn();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.lblConnectedSpeed = new Label();
            this.lblConnectedSpeedValue = new Label();
            this.gpAdvertisedSpeeds.SuspendLayout();
            this.gpNetworkTests.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewXDevice).BeginInit();
            this.panelEx1.SuspendLayout();
            base.SuspendLayout();

            this.lvAdvertiseList.Columns.AddRange(new ColumnHeader[] { this.hdRate, 
                this.hdFullDuplex, this.hdHalfDuplex
             });
            this.lvAdvertiseList.Dock = DockStyle.Fill;
            this.lvAdvertiseList.FullRowSelect = true;
            this.lvAdvertiseList.HideSelection = false;
            this.lvAdvertiseList.Location = new Point(5, 0x31);
            this.lvAdvertiseList.MultiSelect = false;
            this.lvAdvertiseList.Name = "lvAdvertiseList";
            this.lvAdvertiseList.ShowItemToolTips = true;
            this.lvAdvertiseList.Size = new Size(0x152, 0xca);
            this.lvAdvertiseList.TabIndex = 0x25;
            this.lvAdvertiseList.UseCompatibleStateImageBehavior = false;
            this.lvAdvertiseList.View = View.Details;
            this.hdRate.Text = "Rate";
            this.hdRate.Width = 100;
            this.hdFullDuplex.Text = "Full Duplex";
            this.hdFullDuplex.Width = 100;
            this.hdHalfDuplex.Text = "Half Duplex";
            this.hdHalfDuplex.Width = 0x54;
            this.lvPing.Columns.AddRange(new ColumnHeader[] { this.hdrAddr, this.hdrStatus, this.hdrName });
            this.lvPing.FullRowSelect = true;
            this.lvPing.HideSelection = false;
            this.lvPing.Location = new Point(4, 0x17);
            this.lvPing.Margin = new Padding(4, 5, 4, 5);
            this.lvPing.MultiSelect = false;
            this.lvPing.Name = "lvPing";
            this.lvPing.ShowItemToolTips = true;
            this.lvPing.Size = new Size(0x1c6, 0xb8);
            this.lvPing.TabIndex = 0;
            this.lvPing.UseCompatibleStateImageBehavior = false;
            this.lvPing.View = View.Details;
            this.hdrAddr.Text = "addresss";
            this.hdrAddr.Width = 0x61;
            this.hdrStatus.Text = "status";
            this.hdrStatus.Width = 0x43;
            this.hdrName.Text = "name";
            this.hdrName.Width = 0x86;

            this.gpAdvertisedSpeeds.CanvasColor = SystemColors.Control;
            this.gpAdvertisedSpeeds.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpAdvertisedSpeeds.Controls.Add(this.lvAdvertiseList);
            this.gpAdvertisedSpeeds.Controls.Add(this.lblConnectedSpeedValue);
            this.gpAdvertisedSpeeds.Controls.Add(this.lblConnectedSpeed);
            this.gpAdvertisedSpeeds.Location = new Point(0x18d, 12);
            this.gpAdvertisedSpeeds.Name = "gpAdvertisedSpeeds";
            this.gpAdvertisedSpeeds.Padding = new Padding(5);
            this.gpAdvertisedSpeeds.Size = new Size(0x162, 0x115);
            this.gpAdvertisedSpeeds.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpAdvertisedSpeeds.Style.BackColorGradientAngle = 90;
            this.gpAdvertisedSpeeds.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpAdvertisedSpeeds.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdvertisedSpeeds.Style.BorderBottomWidth = 1;
            this.gpAdvertisedSpeeds.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpAdvertisedSpeeds.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdvertisedSpeeds.Style.BorderLeftWidth = 1;
            this.gpAdvertisedSpeeds.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdvertisedSpeeds.Style.BorderRightWidth = 1;
            this.gpAdvertisedSpeeds.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdvertisedSpeeds.Style.BorderTopWidth = 1;
            this.gpAdvertisedSpeeds.Style.Class = "";
            this.gpAdvertisedSpeeds.Style.CornerDiameter = 4;
            this.gpAdvertisedSpeeds.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpAdvertisedSpeeds.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpAdvertisedSpeeds.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpAdvertisedSpeeds.StyleMouseDown.Class = "";
            this.gpAdvertisedSpeeds.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAdvertisedSpeeds.StyleMouseOver.Class = "";
            this.gpAdvertisedSpeeds.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAdvertisedSpeeds.TabIndex = 1;
            this.gpAdvertisedSpeeds.Text = "Advertised Speeds";
    
            this.gpNetworkTests.CanvasColor = SystemColors.Control;
            this.gpNetworkTests.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpNetworkTests.Controls.Add(this.dataGridViewXDevice);
            this.gpNetworkTests.Location = new Point(12, 12);
            this.gpNetworkTests.Name = "gpNetworkTests";
            this.gpNetworkTests.Padding = new Padding(5);
            this.gpNetworkTests.Size = new Size(379, 442);
            this.gpNetworkTests.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpNetworkTests.Style.BackColorGradientAngle = 90;
            this.gpNetworkTests.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpNetworkTests.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNetworkTests.Style.BorderBottomWidth = 1;
            this.gpNetworkTests.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpNetworkTests.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNetworkTests.Style.BorderLeftWidth = 1;
            this.gpNetworkTests.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNetworkTests.Style.BorderRightWidth = 1;
            this.gpNetworkTests.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNetworkTests.Style.BorderTopWidth = 1;
            this.gpNetworkTests.Style.Class = "";
            this.gpNetworkTests.Style.CornerDiameter = 4;
            this.gpNetworkTests.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpNetworkTests.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpNetworkTests.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpNetworkTests.StyleMouseDown.Class = "";
            this.gpNetworkTests.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNetworkTests.StyleMouseOver.Class = "";
            this.gpNetworkTests.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNetworkTests.TabIndex = 0;
            this.gpNetworkTests.Text = "Networks Tests";

            this.dataGridViewXDevice.AllowUserToAddRows = false;
            this.dataGridViewXDevice.AllowUserToDeleteRows = false;
            this.dataGridViewXDevice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewXDevice.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewXDevice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewXDevice.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewXDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colItems, this.colSettings });

            style.Alignment = DataGridViewContentAlignment.TopLeft;
            style.BackColor = SystemColors.Window;
            style.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.ControlText;
            style.SelectionBackColor = SystemColors.Window;
            style.SelectionForeColor = SystemColors.ControlText;
            style.WrapMode = DataGridViewTriState.True;
            this.dataGridViewXDevice.DefaultCellStyle = style;
            this.dataGridViewXDevice.Dock = DockStyle.Fill;
            this.dataGridViewXDevice.GridColor = Color.FromArgb(0xd0, 0xd7, 0xe5);
            this.dataGridViewXDevice.Location = new Point(5, 5);
            this.dataGridViewXDevice.MultiSelect = false;
            this.dataGridViewXDevice.Name = "dataGridViewXDevice";
            this.dataGridViewXDevice.ReadOnly = true;
            this.dataGridViewXDevice.RowHeadersVisible = false;
            this.dataGridViewXDevice.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewXDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewXDevice.Size = new Size(0x16b, 0x19b);            
            this.dataGridViewXDevice.TabIndex = 2;
            

            style2.WrapMode = DataGridViewTriState.True;
            this.colItems.DefaultCellStyle = style2;
            this.colItems.HeaderText = "Items";
            this.colItems.Name = "colItems";
            this.colItems.ReadOnly = true;
            this.colItems.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            style3.WrapMode = DataGridViewTriState.True;
            this.colSettings.DefaultCellStyle = style3;
            this.colSettings.HeaderText = "Settings";
            this.colSettings.Name = "colSettings";
            this.colSettings.ReadOnly = true;
            this.colSettings.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSettings.Width = 250;

            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelEx1.Controls.Add(this.gpNetworkTests);
            this.panelEx1.Controls.Add(this.gpAdvertisedSpeeds);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new Padding(5);
            this.panelEx1.Size = new Size(0x2f7, 0x1d2);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = Color.FromArgb(0x8e, 0xb3, 0xe7);
            this.panelEx1.Style.BackColor2.Color = Color.FromArgb(0xdf, 0xed, 0xfe);
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 10;

            this.lblConnectedSpeed.BackColor = Color.Transparent;
            this.lblConnectedSpeed.Dock = DockStyle.Top;
            this.lblConnectedSpeed.Location = new Point(5, 5);
            this.lblConnectedSpeed.Name = "lblConnectedSpeed";
            this.lblConnectedSpeed.Size = new Size(338, 18);
            this.lblConnectedSpeed.TabIndex = 48;
            this.lblConnectedSpeed.Text = "Connected Speed:";

            this.lblConnectedSpeedValue.BackColor = Color.Transparent;
            this.lblConnectedSpeedValue.Dock = DockStyle.Top;
            this.lblConnectedSpeedValue.Location = new Point(5, 23);
            this.lblConnectedSpeedValue.Margin = new Padding(3);
            this.lblConnectedSpeedValue.Name = "lblConnectedSpeedValue";
            this.lblConnectedSpeedValue.Size = new Size(338, 26);
            this.lblConnectedSpeedValue.TabIndex = 49;
            this.lblConnectedSpeedValue.Text = "1000";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2f7, 0x1d2);
            base.Controls.Add(this.panelEx1);
            base.Name = "SwitchPoeTestSwitchDetail";
            this.Text = "Switch";
            base.Load += new EventHandler(this.SwitchPoeTestSwitchDetail_Load);
            this.gpAdvertisedSpeeds.ResumeLayout(false);
            this.gpNetworkTests.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridViewXDevice).EndInit();
            this.panelEx1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private IContainer components;
        /// <summary>
        /// Rows are added by UpdateAdvertisedSpeeds and addressed by position, with columns Rate,
        /// Full Duplex and Half Duplex.
        /// </summary>
        private ListView lvAdvertiseList;
        private ColumnHeader hdRate;
        private ColumnHeader hdFullDuplex;
        private ColumnHeader hdHalfDuplex;
        private ListView lvPing;
        private ColumnHeader hdrAddr;
        private ColumnHeader hdrStatus;
        private ColumnHeader hdrName;
        private DevComponents.DotNetBar.Controls.GroupPanel gpAdvertisedSpeeds;
        private DevComponents.DotNetBar.Controls.GroupPanel gpNetworkTests;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        /// <summary>
        /// Read-only and without a new-row line, so it holds only the rows that UpdateDeviceInfo
        /// adds.
        /// </summary>
        private DataGridView dataGridViewXDevice;
        private DataGridViewTextBoxColumn colItems;
        private DataGridViewTextBoxColumn colSettings;
        /// <summary>
        /// Shows the value part of the connected speed string and is blank unless the record
        /// supplies one.
        /// </summary>
        private Label lblConnectedSpeedValue;
        private Label lblConnectedSpeed;
    }
}
