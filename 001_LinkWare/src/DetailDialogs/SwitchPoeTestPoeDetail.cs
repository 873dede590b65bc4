/*
 * Shows the Power over Ethernet details of one switch PoE test in a two-column list and a picture
 * of the power pairs. Only the two-argument constructor stores the test record and test info. The
 * Load handler reads them and takes the first brief of the record. It picks one of three sets of
 * tester keys by test type and passes them to LoadListView. LoadListView fills eleven rows and
 * renders the SVG text, if the tester has any, into the picture box.
 */
using Svg;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TesterInterfaceBase;

namespace LinkWare.DetailDialogs
{
    public class SwitchPoeTestPoeDetail : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; the Load handler then returns
        /// without filling the list or the picture.
        /// </summary>
        TestRecord m_testRecord = null;
        /// <summary>
        /// Its TestType picks which key set the Load handler passes; it is read only when the
        /// record is not null.
        /// </summary>
        DetailTestInfo m_testInfo = null;
        #region Constructors and Destructor

        public SwitchPoeTestPoeDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fields are set here, before the Load event fires, so the Load handler can read them.
        /// </summary>
        public SwitchPoeTestPoeDetail(TestRecord testRecord, DetailTestInfo testInfo)
        {
            m_testRecord = testRecord;
            m_testInfo = testInfo;
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// load data into list view
        /// </summary>
        /// <param name="testBrief"></param>
        /// <param name="labels"></param>
        /// <param name="status"></param>
        public void LoadListView(TestBrief testBrief, string[] labels, string[] status, string[] units, string powerPairs)
        {
            ListView listview = lvPoe;

            // Indices 0 to 10 give exactly eleven rows, so labels, status and units must each hold
            // at least eleven entries or indexing throws.
            for (int i = 0; i <= 10; i++)
            {
                ListViewItem listVS = listview.Items.Add(labels[i]);
                string data = string.Empty;
                // Row 0 shows the raw value only. Other rows append GetShortUnit of the unit text
                // when their unit key yields a non-empty string, so a value of 12.5 gets its short
                // unit joined directly after it with no space.
                if (i == 0)
                {
                    data = testBrief.switchPoETest.GetTesterInfomation(status[i]).ToString();
                }
                else
                {
                    data = testBrief.switchPoETest.GetTesterInfomation(status[i]).ToString() + (string.IsNullOrEmpty(testBrief.switchPoETest.GetTesterInfomation(units[i])) ? "" : SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation(units[i])));
                }
                // The row's text colour comes from the test status derived from the combined
                // value-and-unit text.
                listVS.ForeColor = StatusColor.RedBlueBlack(CableTest.GetTestStatus(data));
                // Items[i] is the item just added only if the list was empty before this call, so
                // calling the method twice would attach values to the wrong rows. An empty value
                // is shown as "-".
                listview.Items[i].SubItems.Add(data != string.Empty ? data : "-");

            }
            string PowerPairsSvg = testBrief.switchPoETest.GetTesterInfomation(powerPairs);
            // The picture is drawn only when SVG text exists; XmlDocument.LoadXml throws on
            // malformed XML, which would escape the Load handler.
            if (PowerPairsSvg != string.Empty)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(PowerPairsSvg);
                SvgDocument svgDoc = SvgDocument.Open(doc);
                // The SVG is rendered at the picture box's current size and then stretched, so a
                // resize after loading does not re-render it.
                pictureBoxWiremap.SizeMode = PictureBoxSizeMode.StretchImage;
                pictureBoxWiremap.Image = svgDoc.Draw(pictureBoxWiremap.Width, pictureBoxWiremap.Height);
            }
        }

        #region Windows Forms Designer generated code

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel group;
        private DevComponents.DotNetBar.Controls.GroupPanel gpWiremap;
        private System.Windows.Forms.ListView lvPoe;
        private System.Windows.Forms.ColumnHeader hdItemsSingle;
        private System.Windows.Forms.ColumnHeader hdSettingsSingle;
        private System.Windows.Forms.PictureBox pictureBoxWiremap;
        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 設計工具所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.group = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpWiremap = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lvPoe = new System.Windows.Forms.ListView();
            this.hdItemsSingle = new System.Windows.Forms.ColumnHeader();
            this.hdSettingsSingle = new System.Windows.Forms.ColumnHeader();
            this.pictureBoxWiremap = new System.Windows.Forms.PictureBox();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWiremap)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.group);
            this.panelEx1.Controls.Add(this.gpWiremap);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(678, 402);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 9;
            // 
            // group
            // 
            this.group.CanvasColor = System.Drawing.SystemColors.Control;
            this.group.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.group.Location = new System.Drawing.Point(15, 10);
            this.group.Name = "gpNetworkTests";
            this.group.Size = new System.Drawing.Size(280, 300);
            // 
            // 
            // 
            this.group.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.group.Style.BackColorGradientAngle = 90;
            this.group.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.group.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.group.Style.BorderBottomWidth = 1;
            this.group.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.group.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.group.Style.BorderLeftWidth = 1;
            this.group.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.group.Style.BorderRightWidth = 1;
            this.group.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.group.Style.BorderTopWidth = 1;
            this.group.Style.Class = "";
            this.group.Style.CornerDiameter = 4;
            this.group.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.group.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.group.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.group.StyleMouseDown.Class = "";
            this.group.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.group.StyleMouseOver.Class = "";
            this.group.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.group.TabIndex = 0;
            this.group.Text = TextLib.Txt.ARROYO_SINGLE;
            // 
            // gpWiremap
            // 
            this.gpWiremap.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpWiremap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpWiremap.Location = new System.Drawing.Point(320, 10);
            this.gpWiremap.Name = "gpNetworkTests";
            this.gpWiremap.Size = new System.Drawing.Size(320, 200);
            // 
            // 
            // 
            this.gpWiremap.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpWiremap.Style.BackColorGradientAngle = 90;
            this.gpWiremap.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpWiremap.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWiremap.Style.BorderBottomWidth = 1;
            this.gpWiremap.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpWiremap.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWiremap.Style.BorderLeftWidth = 1;
            this.gpWiremap.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWiremap.Style.BorderRightWidth = 1;
            this.gpWiremap.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWiremap.Style.BorderTopWidth = 1;
            this.gpWiremap.Style.Class = "";
            this.gpWiremap.Style.CornerDiameter = 4;
            this.gpWiremap.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpWiremap.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpWiremap.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gpWiremap.StyleMouseDown.Class = "";
            this.gpWiremap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpWiremap.StyleMouseOver.Class = "";
            this.gpWiremap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpWiremap.TabIndex = 0;
            this.gpWiremap.Text = TextLib.Txt.ARROYO_POE_PAIRS;
            // 
            // lvPoe
            // 
            this.lvPoe.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdItemsSingle,
            this.hdSettingsSingle});
            this.lvPoe.FullRowSelect = true;
            this.lvPoe.HideSelection = false;
            this.lvPoe.Location = new System.Drawing.Point(29, 35);
            this.lvPoe.MultiSelect = false;
            this.lvPoe.Name = "lvPoe";
            this.lvPoe.ShowItemToolTips = true;
            this.lvPoe.Size = new System.Drawing.Size(251, 260);
            this.lvPoe.TabIndex = 37;
            this.lvPoe.UseCompatibleStateImageBehavior = false;
            this.lvPoe.View = System.Windows.Forms.View.Details;
            // 
            // hdItemsSingle
            // 
            this.hdItemsSingle.Text = TextLib.Txt.ARRYO_ITEMS;
            this.hdItemsSingle.Width = 140;
            // 
            // hdSettingsSingle
            // 
            this.hdSettingsSingle.Text = TextLib.Txt.ARROYO_SETTINGS;
            this.hdSettingsSingle.Width = 100;
            // 
            // pictureBoxWiremap
            // 
            this.pictureBoxWiremap.Location = new System.Drawing.Point(335, 35);
            this.pictureBoxWiremap.Name = "pictureBoxWiremap";
            this.pictureBoxWiremap.Size = new System.Drawing.Size(290, 159);
            this.pictureBoxWiremap.TabIndex = 38;
            this.pictureBoxWiremap.TabStop = false;
            // 
            // SwitchPoeTestPoeDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 402);
            this.Controls.Add(this.pictureBoxWiremap);
            this.Controls.Add(this.lvPoe);
            this.Controls.Add(this.panelEx1);
            this.Name = TextLib.Txt.ARROYO_SWITCH_POE_TEST_POE_DETAIL;
            this.Text = TextLib.Txt.ARROYO_SWITCH_POE_TEST_POE_DETAIL;
            this.Load += new System.EventHandler(this.SwitchPoeTestPoeDetail_Load);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWiremap)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Member Variables

        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        private void SwitchPoeTestPoeDetail_Load(object sender, EventArgs e)
        {
            // Without a record there is nothing to show; a form built with the parameterless
            // constructor stays empty.
            if (m_testRecord == null)
                return;
            TesterInterfaceBase.ResultBrief a = m_testRecord != null ? m_testRecord.GetBrief() : null;
            TestBrief x = a != null ? a[0] : null;
            if (x != null && x.switchPoETest != null)
            {
                // When this value equals the LLDP text, row 6 is prefixed with LLDP; any other
                // value, including empty, gives the CDP prefix.
                string protocol = x.switchPoETest.GetTesterInfomation("Protocol");
                // Set on the test object before LoadListView reads any values from it.
                x.switchPoETest.NumberFormat = MySettings.NumberFormat;
                // Labels at indices 2 to 5 and 7 to 10 are indented by two spaces, showing them as
                // sub-rows under the hardware class row and the negotiated class row.
                string[] labels = { TextLib.Txt.ARROYO_STATUS, TextLib.Txt.ARROYO_HWCLASS, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_STATUS, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_ATPD, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_MINIMUM, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_UNDERLOAD, (protocol == TextLib.Txt.LLDP ? TextLib.Txt.LLDP :TextLib.Txt.CDP) + TextLib.Txt.ARROYO_SWNEGOTIATEDCLASS, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_STATUS, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_ATPD, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_MINIMUM, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_UNDERLOAD };
                // Only these three test types fill the form; any other type leaves the list empty
                // and the group title at its designer text.
                switch (m_testInfo.TestType)
                {
                    case TestID.PoeSummary:
                        this.group.Text = TextLib.Txt.ARROYO_SINGLE;
                        // Status and unit keys line up index by index with the labels. Empty unit
                        // entries are rows whose values carry no unit.
                        string[] poeStatus = { "statusSingle", "hwClassIdSingle", "hwStatusSingle", "watsAtPd", "voltsminimum", "voltsUnderLoad", "SWClassIdSingle", "SWStatusSingle", "watsAtPdSw", "voltsminimumSw", "voltsUnderLoadSw" };
                        string[] units = { string.Empty, string.Empty, string.Empty, "watsAtUnit", "voltsminimumUnit", "voltsUnderLoadUnit",  string.Empty, string.Empty,  "watsAtUnitSw", "voltsminimumUnitSw", "voltsUnderLoadUnitSw" };
                        LoadListView(x, labels, poeStatus, units, "poePairsSvgSingle");
                        break;
                    case TestID.PoeDualA:
                        // Dual A and dual B use the same eleven labels, with their own keys and
                        // pair picture.
                        this.group.Text = TextLib.Txt.ARROYO_DUALALABEL;
                        string[] poeStatusA =
                        {
                            "statusDualA",
                            "hwClassIdDualA",
                            "hwStatusDualA",
                            "watsAtPdDualA",
                            "voltsminimumDualA",
                            "voltsUnderLoadDualA",
                            "SWClassIdDualA",
                            "SWStatusDualA",
                            "watsAtPdSwDualA",
                            "voltsminimumSwDualA",
                            "voltsUnderLoadSwDualA"
                        };
                        string[] unitsA = { string.Empty, string.Empty, string.Empty, "watsAtUnitDualA", "voltsminimumUnitDualA",
                            "voltsUnderLoadUnitDualA", string.Empty, string.Empty, "watsAtUnitSwDualA", "voltsminimumUnitSwDualA", "voltsUnderLoadUnitSwDualA"};
                        LoadListView(x, labels, poeStatusA,unitsA, "poePairsSvgDualA");
                        break;
                    case TestID.PoeDualB:
                        this.group.Text = TextLib.Txt.ARROYO_DUALBLABEL;

                        string[] poeStatusB =
                        {
                            "statusDualB",
                            "hwClassIdDualB",
                            "hwStatusDualB",
                            "watsAtPdDualB",
                            "voltsminimumDualB",
                            "voltsUnderLoadDualB",
                            "SWClassIdDualB",
                            "SWStatusDualB",
                            "watsAtPdSwDualB",
                            "voltsminimumSwDualB",
                            "voltsUnderLoadSwDualB"
                        };
                        string[] unitsB = { string.Empty, string.Empty, string.Empty, "watsAtUnitDualB", "voltsminimumUnitDualB", "voltsUnderLoadUnitDualB",
                             string.Empty, string.Empty, "watsAtUnitSwDualB", "voltsminimumUnitSwDualB", "voltsUnderLoadUnitSwDualB"};
                        LoadListView(x, labels, poeStatusB, unitsB, "poePairsSvgDualB");
                        break;
                }

            }
        }
    }
}
