/*
 * Shows the wiremap result of one cable test. When the form loads, it reads the first brief of the
 * given record and fills the group title, status line and remote-ID line from named tester values.
 * It then renders the stored SVG markup into the picture box. A form made with the parameterless
 * constructor has no record, so it keeps the designer texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Svg;
using TesterInterfaceBase;

namespace LinkWare.DetailDialogs
{
    public class CableTestWiremapDetail : Form
    {
        private TestRecord m_testRecord;
        private ResultTest m_test;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpMap;
        private System.Windows.Forms.Label lblStatus;
        private DevComponents.DotNetBar.LabelX lblRemote;
        private System.Windows.Forms.PictureBox pictureBoxWiremap;

        public CableTestWiremapDetail()
        {
            InitializeComponent();
        }
        public CableTestWiremapDetail(TestRecord testRecord, ResultTest test)
        {
            m_testRecord = testRecord;
            m_test = test;
            InitializeComponent();
        }

        private void CableTestWiremapDetail_Load(object sender, EventArgs e)
        {
            // With no record, the captions set in InitializeComponent stay as they are.
            if (m_testRecord == null) return;

            // Only the first brief is used, and a missing brief or cable test skips everything
            // below.
            ResultBrief resultBrief = m_testRecord?.GetBrief();
            TestBrief brief = resultBrief?[0];
            if (brief?.cableTest != null)
            {
                // "".PadLeft(1) is a single space, so the title is the wiremap caption, a space,
                // then the wire colour in parentheses.
                gpMap.Text = TextLib.Txt.ARROYO_WIREMAP + "".PadLeft(1) + "(" + brief.cableTest.GetTesterInfomation("WireColor", true) + ")";
                string status = brief.cableTest.GetTesterInfomation("Wire Map", true);
                // The colour is set even for an empty status, but the text is replaced only for a
                // non-empty one.
                lblStatus.ForeColor = StatusColor.RedBlueBlack(CableTest.GetTestStatus(status));
                if (!String.IsNullOrEmpty(status))
                {
                    lblStatus.Text = CableTest.GetLocalizedTestStatus(status);
                }

                string failureReason = brief.cableTest.GetTesterInfomation("failureReason", true);
                // Both sides are lowered so the match ignores case; on a match, a hyphen and the
                // upper-case label are appended.
                if (!String.IsNullOrEmpty(failureReason) && failureReason.ToLower() == TextLib.Txt.SPLIT_PAIRS_LABEL_PNT.ToLower())
                {
                    lblStatus.Text = lblStatus.Text + "-" + TextLib.Txt.SPLIT_PAIRS_LABEL_PNT.ToUpper();
                }

                string remoteIdStr = brief.cableTest.GetTesterInfomation("RemoteID", true);
                if (!String.IsNullOrEmpty(remoteIdStr))
                {
                    // A remote ID of "-1" is shown as the no-remote text instead of the number.
                    var remoteId = (remoteIdStr.Equals("-1") ? TextLib.Txt.NOREMOTEID : remoteIdStr);
                    lblRemote.Text = TextLib.Txt.ARROYO_REMOTE_ID + "".PadLeft(1) + remoteId;
                }

                string svg = brief.cableTest.GetTesterInfomation("Svg", true);
                if (!String.IsNullOrEmpty(svg))
                {
                    XmlDocument doc = new XmlDocument();
                    // Malformed markup makes LoadXml throw an XmlException, which leaves this
                    // handler before any image is set.
                    doc.LoadXml(svg);
                    SvgDocument loadedDoc = SvgDocument.Open(doc);
                    System.Drawing.Bitmap bitmap = loadedDoc.Draw();

                    if (bitmap == null || bitmap.Width <= 1 || bitmap.Height <= 1) //draw a 1200 wideX 300 high one if the svg is zero or too small
                    {
                        bitmap = loadedDoc.Draw(1200, 300);
                    }
                    
                    // The picture box keeps the default SizeMode, so a 1200-wide fallback image is
                    // clipped to its 600x320 area from the top-left, not scaled.
                    pictureBoxWiremap.Image = bitmap;
                }
            }
        }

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
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.gpMap = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblRemote = new DevComponents.DotNetBar.LabelX();
            this.pictureBoxWiremap = new System.Windows.Forms.PictureBox();
            this.panelEx1.SuspendLayout();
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
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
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
            this.gpMap.Controls.Add(this.lblStatus);
            this.gpMap.Controls.Add(this.pictureBoxWiremap);
            this.gpMap.Controls.Add(this.lblRemote);
            this.gpMap.Location = new System.Drawing.Point(13, 10);
            this.gpMap.Name = "gpMap";
            this.gpMap.Size = new System.Drawing.Size(650, 410);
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
            this.gpMap.Text = TextLib.Txt.ARROYO_WIREMAP;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(20, 4);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(52, 17);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = TextLib.Txt.ARROYO_STATUS;
            // 
            // lblRemote
            // 
            this.lblRemote.AutoSize = true;
            this.lblRemote.BackgroundStyle.Class = "";
            this.lblRemote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRemote.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemote.Location = new System.Drawing.Point(20, 360);
            this.lblRemote.Name = "lblRemote";
            this.lblRemote.Size = new System.Drawing.Size(52, 17);
            this.lblRemote.TabIndex = 0;
            this.lblRemote.Text = TextLib.Txt.ARROYO_REMOTE_ID;
            this.lblRemote.UseMnemonic = false;
            // 
            // pictureBoxWiremap
            // 
            this.pictureBoxWiremap.Location = new System.Drawing.Point(20, 30);
            this.pictureBoxWiremap.Name = "pictureBoxWiremap";
            this.pictureBoxWiremap.Size = new System.Drawing.Size(600, 320);
            this.pictureBoxWiremap.TabIndex = 23;
            this.pictureBoxWiremap.TabStop = false;
            // 
            // CableTestWiremapDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 500);
            this.Controls.Add(this.panelEx1);
            this.Name = "CableTestWiremapDetail";
            this.Text = "CableTestWiremapDetail";
            this.Load += new System.EventHandler(this.CableTestWiremapDetail_Load);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
