using System.Windows.Forms;

namespace LinkWare
{
    public partial class OtdrSettingsForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelBendThresh3 = new DevComponents.DotNetBar.LabelX();
            this.labelBendThresh2 = new DevComponents.DotNetBar.LabelX();
            this.labelBendThresh1 = new DevComponents.DotNetBar.LabelX();
            this.labelSplitRatio3 = new DevComponents.DotNetBar.LabelX();
            this.labelSplitRatio2 = new DevComponents.DotNetBar.LabelX();
            this.labelSplitRatio1 = new DevComponents.DotNetBar.LabelX();
            this.labelBendWL3 = new DevComponents.DotNetBar.LabelX();
            this.labelBendWL2 = new DevComponents.DotNetBar.LabelX();
            this.labelBendWL1 = new DevComponents.DotNetBar.LabelX();
            this.labelMacrobends = new DevComponents.DotNetBar.LabelX();
            this.labelSplitter3 = new DevComponents.DotNetBar.LabelX();
            this.labelSplitter2 = new DevComponents.DotNetBar.LabelX();
            this.labelSplitter1 = new DevComponents.DotNetBar.LabelX();
            this.labelSplitSettings = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblEndThreshold4 = new DevComponents.DotNetBar.LabelX();
            this.lblThreshold4 = new DevComponents.DotNetBar.LabelX();
            this.lblAvgTime4 = new DevComponents.DotNetBar.LabelX();
            this.lblWL4 = new DevComponents.DotNetBar.LabelX();
            this.lblRange4 = new DevComponents.DotNetBar.LabelX();
            this.lblResolution4 = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthB4 = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthA4 = new DevComponents.DotNetBar.LabelX();
            this.lblEndThreshold3 = new DevComponents.DotNetBar.LabelX();
            this.lblThreshold3 = new DevComponents.DotNetBar.LabelX();
            this.lblAvgTime3 = new DevComponents.DotNetBar.LabelX();
            this.lblWL3 = new DevComponents.DotNetBar.LabelX();
            this.lblRange3 = new DevComponents.DotNetBar.LabelX();
            this.lblResolution3 = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthB3 = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthA3 = new DevComponents.DotNetBar.LabelX();
            this.lblTestType = new DevComponents.DotNetBar.LabelX();
            this.lblEndThreshold2 = new DevComponents.DotNetBar.LabelX();
            this.lblRange = new DevComponents.DotNetBar.LabelX();
            this.lblEndThreshold1 = new DevComponents.DotNetBar.LabelX();
            this.lblResolution = new DevComponents.DotNetBar.LabelX();
            this.lblEndThreshold = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthA = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthB = new DevComponents.DotNetBar.LabelX();
            this.lblWL1 = new DevComponents.DotNetBar.LabelX();
            this.lblRange1 = new DevComponents.DotNetBar.LabelX();
            this.lblThreshold2 = new DevComponents.DotNetBar.LabelX();
            this.lblResolution1 = new DevComponents.DotNetBar.LabelX();
            this.lblThreshold1 = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthA1 = new DevComponents.DotNetBar.LabelX();
            this.lblThreshold = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthB1 = new DevComponents.DotNetBar.LabelX();
            this.lblAvgTime2 = new DevComponents.DotNetBar.LabelX();
            this.lblWL2 = new DevComponents.DotNetBar.LabelX();
            this.lblAvgTime1 = new DevComponents.DotNetBar.LabelX();
            this.lblRange2 = new DevComponents.DotNetBar.LabelX();
            this.lblAvgTime = new DevComponents.DotNetBar.LabelX();
            this.lblResolution2 = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthB2 = new DevComponents.DotNetBar.LabelX();
            this.lblPulseWidthA2 = new DevComponents.DotNetBar.LabelX();
            this.labelBendDetection = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel3);
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(717, 370);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // groupPanel3
            // 
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.labelBendDetection);
            this.groupPanel3.Controls.Add(this.labelBendThresh3);
            this.groupPanel3.Controls.Add(this.labelBendThresh2);
            this.groupPanel3.Controls.Add(this.labelBendThresh1);
            this.groupPanel3.Controls.Add(this.labelSplitRatio3);
            this.groupPanel3.Controls.Add(this.labelSplitRatio2);
            this.groupPanel3.Controls.Add(this.labelSplitRatio1);
            this.groupPanel3.Controls.Add(this.labelBendWL3);
            this.groupPanel3.Controls.Add(this.labelBendWL2);
            this.groupPanel3.Controls.Add(this.labelBendWL1);
            this.groupPanel3.Controls.Add(this.labelMacrobends);
            this.groupPanel3.Controls.Add(this.labelSplitter3);
            this.groupPanel3.Controls.Add(this.labelSplitter2);
            this.groupPanel3.Controls.Add(this.labelSplitter1);
            this.groupPanel3.Controls.Add(this.labelSplitSettings);
            this.groupPanel3.Location = new System.Drawing.Point(336, 192);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(365, 170);
            // 
            // 
            // 
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.Class = "";
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel3.StyleMouseDown.Class = "";
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel3.StyleMouseOver.Class = "";
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 104;
            this.groupPanel3.Text = "groupPanel3";
            // 
            // labelBendThresh3
            // 
            // 
            // 
            // 
            this.labelBendThresh3.BackgroundStyle.Class = "";
            this.labelBendThresh3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBendThresh3.Location = new System.Drawing.Point(130, 134);
            this.labelBendThresh3.Name = "labelBendThresh3";
            this.labelBendThresh3.Size = new System.Drawing.Size(100, 14);
            this.labelBendThresh3.TabIndex = 45;
            this.labelBendThresh3.Text = "1x16";
            // 
            // labelBendThresh2
            // 
            // 
            // 
            // 
            this.labelBendThresh2.BackgroundStyle.Class = "";
            this.labelBendThresh2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBendThresh2.Location = new System.Drawing.Point(130, 119);
            this.labelBendThresh2.Name = "labelBendThresh2";
            this.labelBendThresh2.Size = new System.Drawing.Size(100, 14);
            this.labelBendThresh2.TabIndex = 44;
            this.labelBendThresh2.Text = "1x16";
            // 
            // labelBendThresh1
            // 
            // 
            // 
            // 
            this.labelBendThresh1.BackgroundStyle.Class = "";
            this.labelBendThresh1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBendThresh1.Location = new System.Drawing.Point(130, 103);
            this.labelBendThresh1.Name = "labelBendThresh1";
            this.labelBendThresh1.Size = new System.Drawing.Size(100, 14);
            this.labelBendThresh1.TabIndex = 43;
            this.labelBendThresh1.Text = "1x16";
            // 
            // labelSplitRatio3
            // 
            // 
            // 
            // 
            this.labelSplitRatio3.BackgroundStyle.Class = "";
            this.labelSplitRatio3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSplitRatio3.Location = new System.Drawing.Point(130, 53);
            this.labelSplitRatio3.Name = "labelSplitRatio3";
            this.labelSplitRatio3.Size = new System.Drawing.Size(100, 14);
            this.labelSplitRatio3.TabIndex = 42;
            this.labelSplitRatio3.Text = "1x16";
            // 
            // labelSplitRatio2
            // 
            // 
            // 
            // 
            this.labelSplitRatio2.BackgroundStyle.Class = "";
            this.labelSplitRatio2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSplitRatio2.Location = new System.Drawing.Point(130, 36);
            this.labelSplitRatio2.Name = "labelSplitRatio2";
            this.labelSplitRatio2.Size = new System.Drawing.Size(100, 14);
            this.labelSplitRatio2.TabIndex = 41;
            this.labelSplitRatio2.Text = "1x8";
            // 
            // labelSplitRatio1
            // 
            // 
            // 
            // 
            this.labelSplitRatio1.BackgroundStyle.Class = "";
            this.labelSplitRatio1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSplitRatio1.Location = new System.Drawing.Point(130, 21);
            this.labelSplitRatio1.Name = "labelSplitRatio1";
            this.labelSplitRatio1.Size = new System.Drawing.Size(100, 14);
            this.labelSplitRatio1.TabIndex = 40;
            this.labelSplitRatio1.Text = "1x4";
            // 
            // labelBendWL3
            // 
            // 
            // 
            // 
            this.labelBendWL3.BackgroundStyle.Class = "";
            this.labelBendWL3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBendWL3.Location = new System.Drawing.Point(8, 134);
            this.labelBendWL3.Name = "labelBendWL3";
            this.labelBendWL3.Size = new System.Drawing.Size(115, 14);
            this.labelBendWL3.TabIndex = 39;
            this.labelBendWL3.Text = "Threshold 3";
            // 
            // labelBendWL2
            // 
            // 
            // 
            // 
            this.labelBendWL2.BackgroundStyle.Class = "";
            this.labelBendWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBendWL2.Location = new System.Drawing.Point(8, 119);
            this.labelBendWL2.Name = "labelBendWL2";
            this.labelBendWL2.Size = new System.Drawing.Size(115, 14);
            this.labelBendWL2.TabIndex = 38;
            this.labelBendWL2.Text = "Threshold 2";
            // 
            // labelBendWL1
            // 
            // 
            // 
            // 
            this.labelBendWL1.BackgroundStyle.Class = "";
            this.labelBendWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBendWL1.Location = new System.Drawing.Point(8, 103);
            this.labelBendWL1.Name = "labelBendWL1";
            this.labelBendWL1.Size = new System.Drawing.Size(115, 14);
            this.labelBendWL1.TabIndex = 37;
            this.labelBendWL1.Text = "Threshold 1";
            // 
            // labelMacrobends
            // 
            // 
            // 
            // 
            this.labelMacrobends.BackgroundStyle.Class = "";
            this.labelMacrobends.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMacrobends.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMacrobends.Location = new System.Drawing.Point(3, 87);
            this.labelMacrobends.Name = "labelMacrobends";
            this.labelMacrobends.Size = new System.Drawing.Size(181, 14);
            this.labelMacrobends.TabIndex = 36;
            this.labelMacrobends.Text = "Macrobend Thresholds";
            // 
            // labelSplitter3
            // 
            // 
            // 
            // 
            this.labelSplitter3.BackgroundStyle.Class = "";
            this.labelSplitter3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSplitter3.Location = new System.Drawing.Point(8, 52);
            this.labelSplitter3.Name = "labelSplitter3";
            this.labelSplitter3.Size = new System.Drawing.Size(115, 14);
            this.labelSplitter3.TabIndex = 35;
            this.labelSplitter3.Text = "Splitter 3";
            // 
            // labelSplitter2
            // 
            // 
            // 
            // 
            this.labelSplitter2.BackgroundStyle.Class = "";
            this.labelSplitter2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSplitter2.Location = new System.Drawing.Point(8, 36);
            this.labelSplitter2.Name = "labelSplitter2";
            this.labelSplitter2.Size = new System.Drawing.Size(115, 14);
            this.labelSplitter2.TabIndex = 34;
            this.labelSplitter2.Text = "Splitter 2";
            // 
            // labelSplitter1
            // 
            // 
            // 
            // 
            this.labelSplitter1.BackgroundStyle.Class = "";
            this.labelSplitter1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSplitter1.Location = new System.Drawing.Point(8, 21);
            this.labelSplitter1.Name = "labelSplitter1";
            this.labelSplitter1.Size = new System.Drawing.Size(115, 14);
            this.labelSplitter1.TabIndex = 33;
            this.labelSplitter1.Text = "Splitter 1";
            // 
            // labelSplitSettings
            // 
            // 
            // 
            // 
            this.labelSplitSettings.BackgroundStyle.Class = "";
            this.labelSplitSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSplitSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSplitSettings.Location = new System.Drawing.Point(3, 6);
            this.labelSplitSettings.Name = "labelSplitSettings";
            this.labelSplitSettings.Size = new System.Drawing.Size(152, 14);
            this.labelSplitSettings.TabIndex = 32;
            this.labelSplitSettings.Text = "Splitter Setup";
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.labelX1);
            this.groupPanel2.Controls.Add(this.labelX5);
            this.groupPanel2.Controls.Add(this.labelX4);
            this.groupPanel2.Controls.Add(this.labelX3);
            this.groupPanel2.Controls.Add(this.labelX2);
            this.groupPanel2.Location = new System.Drawing.Point(14, 192);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(308, 170);
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.Class = "";
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.Class = "";
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.Class = "";
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 103;
            this.groupPanel2.Text = "groupPanel2";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(9, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(290, 14);
            this.labelX1.TabIndex = 31;
            this.labelX1.Text = "Launch + Tail";
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(9, 78);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(290, 14);
            this.labelX5.TabIndex = 35;
            this.labelX5.Text = "Compensation Date:";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(9, 60);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(290, 14);
            this.labelX4.TabIndex = 34;
            this.labelX4.Text = "Tail Length (m):";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(9, 42);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(290, 14);
            this.labelX3.TabIndex = 33;
            this.labelX3.Text = "Launch Length (m):";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(9, 24);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(290, 14);
            this.labelX2.TabIndex = 32;
            this.labelX2.Text = "Launch/Tail Type";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.lblEndThreshold4);
            this.groupPanel1.Controls.Add(this.lblThreshold4);
            this.groupPanel1.Controls.Add(this.lblAvgTime4);
            this.groupPanel1.Controls.Add(this.lblWL4);
            this.groupPanel1.Controls.Add(this.lblRange4);
            this.groupPanel1.Controls.Add(this.lblResolution4);
            this.groupPanel1.Controls.Add(this.lblPulseWidthB4);
            this.groupPanel1.Controls.Add(this.lblPulseWidthA4);
            this.groupPanel1.Controls.Add(this.lblEndThreshold3);
            this.groupPanel1.Controls.Add(this.lblThreshold3);
            this.groupPanel1.Controls.Add(this.lblAvgTime3);
            this.groupPanel1.Controls.Add(this.lblWL3);
            this.groupPanel1.Controls.Add(this.lblRange3);
            this.groupPanel1.Controls.Add(this.lblResolution3);
            this.groupPanel1.Controls.Add(this.lblPulseWidthB3);
            this.groupPanel1.Controls.Add(this.lblPulseWidthA3);
            this.groupPanel1.Controls.Add(this.lblTestType);
            this.groupPanel1.Controls.Add(this.lblEndThreshold2);
            this.groupPanel1.Controls.Add(this.lblRange);
            this.groupPanel1.Controls.Add(this.lblEndThreshold1);
            this.groupPanel1.Controls.Add(this.lblResolution);
            this.groupPanel1.Controls.Add(this.lblEndThreshold);
            this.groupPanel1.Controls.Add(this.lblPulseWidthA);
            this.groupPanel1.Controls.Add(this.lblPulseWidthB);
            this.groupPanel1.Controls.Add(this.lblWL1);
            this.groupPanel1.Controls.Add(this.lblRange1);
            this.groupPanel1.Controls.Add(this.lblThreshold2);
            this.groupPanel1.Controls.Add(this.lblResolution1);
            this.groupPanel1.Controls.Add(this.lblThreshold1);
            this.groupPanel1.Controls.Add(this.lblPulseWidthA1);
            this.groupPanel1.Controls.Add(this.lblThreshold);
            this.groupPanel1.Controls.Add(this.lblPulseWidthB1);
            this.groupPanel1.Controls.Add(this.lblAvgTime2);
            this.groupPanel1.Controls.Add(this.lblWL2);
            this.groupPanel1.Controls.Add(this.lblAvgTime1);
            this.groupPanel1.Controls.Add(this.lblRange2);
            this.groupPanel1.Controls.Add(this.lblAvgTime);
            this.groupPanel1.Controls.Add(this.lblResolution2);
            this.groupPanel1.Controls.Add(this.lblPulseWidthB2);
            this.groupPanel1.Controls.Add(this.lblPulseWidthA2);
            this.groupPanel1.Location = new System.Drawing.Point(14, 4);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(547, 183);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 102;
            this.groupPanel1.Text = "groupPanel1";
            // 
            // lblEndThreshold4
            // 
            // 
            // 
            // 
            this.lblEndThreshold4.BackgroundStyle.Class = "";
            this.lblEndThreshold4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndThreshold4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndThreshold4.Location = new System.Drawing.Point(462, 136);
            this.lblEndThreshold4.Name = "lblEndThreshold4";
            this.lblEndThreshold4.Size = new System.Drawing.Size(60, 18);
            this.lblEndThreshold4.TabIndex = 117;
            this.lblEndThreshold4.Text = "0.10 dB";
            this.lblEndThreshold4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblThreshold4
            // 
            // 
            // 
            // 
            this.lblThreshold4.BackgroundStyle.Class = "";
            this.lblThreshold4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblThreshold4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThreshold4.Location = new System.Drawing.Point(462, 118);
            this.lblThreshold4.Name = "lblThreshold4";
            this.lblThreshold4.Size = new System.Drawing.Size(60, 18);
            this.lblThreshold4.TabIndex = 116;
            this.lblThreshold4.Text = "0.10 dB";
            this.lblThreshold4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAvgTime4
            // 
            // 
            // 
            // 
            this.lblAvgTime4.BackgroundStyle.Class = "";
            this.lblAvgTime4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAvgTime4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgTime4.Location = new System.Drawing.Point(462, 100);
            this.lblAvgTime4.Name = "lblAvgTime4";
            this.lblAvgTime4.Size = new System.Drawing.Size(60, 18);
            this.lblAvgTime4.TabIndex = 115;
            this.lblAvgTime4.Text = "1 s";
            this.lblAvgTime4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblWL4
            // 
            // 
            // 
            // 
            this.lblWL4.BackgroundStyle.Class = "";
            this.lblWL4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWL4.Location = new System.Drawing.Point(462, 10);
            this.lblWL4.Name = "lblWL4";
            this.lblWL4.Size = new System.Drawing.Size(60, 18);
            this.lblWL4.TabIndex = 110;
            this.lblWL4.Text = "1475 nm";
            this.lblWL4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblRange4
            // 
            // 
            // 
            // 
            this.lblRange4.BackgroundStyle.Class = "";
            this.lblRange4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRange4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRange4.Location = new System.Drawing.Point(462, 28);
            this.lblRange4.Name = "lblRange4";
            this.lblRange4.Size = new System.Drawing.Size(60, 18);
            this.lblRange4.TabIndex = 111;
            this.lblRange4.Text = "324 m";
            this.lblRange4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblResolution4
            // 
            // 
            // 
            // 
            this.lblResolution4.BackgroundStyle.Class = "";
            this.lblResolution4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResolution4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution4.Location = new System.Drawing.Point(462, 46);
            this.lblResolution4.Name = "lblResolution4";
            this.lblResolution4.Size = new System.Drawing.Size(60, 18);
            this.lblResolution4.TabIndex = 112;
            this.lblResolution4.Text = "0.03 m";
            this.lblResolution4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblPulseWidthB4
            // 
            // 
            // 
            // 
            this.lblPulseWidthB4.BackgroundStyle.Class = "";
            this.lblPulseWidthB4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthB4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthB4.Location = new System.Drawing.Point(462, 82);
            this.lblPulseWidthB4.Name = "lblPulseWidthB4";
            this.lblPulseWidthB4.Size = new System.Drawing.Size(60, 18);
            this.lblPulseWidthB4.TabIndex = 114;
            this.lblPulseWidthB4.Text = "20 ns";
            this.lblPulseWidthB4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblPulseWidthA4
            // 
            // 
            // 
            // 
            this.lblPulseWidthA4.BackgroundStyle.Class = "";
            this.lblPulseWidthA4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthA4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthA4.Location = new System.Drawing.Point(462, 64);
            this.lblPulseWidthA4.Name = "lblPulseWidthA4";
            this.lblPulseWidthA4.Size = new System.Drawing.Size(60, 18);
            this.lblPulseWidthA4.TabIndex = 113;
            this.lblPulseWidthA4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblEndThreshold3
            // 
            // 
            // 
            // 
            this.lblEndThreshold3.BackgroundStyle.Class = "";
            this.lblEndThreshold3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndThreshold3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndThreshold3.Location = new System.Drawing.Point(376, 136);
            this.lblEndThreshold3.Name = "lblEndThreshold3";
            this.lblEndThreshold3.Size = new System.Drawing.Size(60, 18);
            this.lblEndThreshold3.TabIndex = 109;
            this.lblEndThreshold3.Text = "0.10 dB";
            this.lblEndThreshold3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblThreshold3
            // 
            // 
            // 
            // 
            this.lblThreshold3.BackgroundStyle.Class = "";
            this.lblThreshold3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblThreshold3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThreshold3.Location = new System.Drawing.Point(376, 118);
            this.lblThreshold3.Name = "lblThreshold3";
            this.lblThreshold3.Size = new System.Drawing.Size(60, 18);
            this.lblThreshold3.TabIndex = 108;
            this.lblThreshold3.Text = "0.10 dB";
            this.lblThreshold3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAvgTime3
            // 
            // 
            // 
            // 
            this.lblAvgTime3.BackgroundStyle.Class = "";
            this.lblAvgTime3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAvgTime3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgTime3.Location = new System.Drawing.Point(376, 100);
            this.lblAvgTime3.Name = "lblAvgTime3";
            this.lblAvgTime3.Size = new System.Drawing.Size(60, 18);
            this.lblAvgTime3.TabIndex = 107;
            this.lblAvgTime3.Text = "1 s";
            this.lblAvgTime3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblWL3
            // 
            // 
            // 
            // 
            this.lblWL3.BackgroundStyle.Class = "";
            this.lblWL3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWL3.Location = new System.Drawing.Point(376, 10);
            this.lblWL3.Name = "lblWL3";
            this.lblWL3.Size = new System.Drawing.Size(60, 18);
            this.lblWL3.TabIndex = 102;
            this.lblWL3.Text = "1475 nm";
            this.lblWL3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblRange3
            // 
            // 
            // 
            // 
            this.lblRange3.BackgroundStyle.Class = "";
            this.lblRange3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRange3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRange3.Location = new System.Drawing.Point(376, 28);
            this.lblRange3.Name = "lblRange3";
            this.lblRange3.Size = new System.Drawing.Size(60, 18);
            this.lblRange3.TabIndex = 103;
            this.lblRange3.Text = "324 m";
            this.lblRange3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblResolution3
            // 
            // 
            // 
            // 
            this.lblResolution3.BackgroundStyle.Class = "";
            this.lblResolution3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResolution3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution3.Location = new System.Drawing.Point(376, 46);
            this.lblResolution3.Name = "lblResolution3";
            this.lblResolution3.Size = new System.Drawing.Size(60, 18);
            this.lblResolution3.TabIndex = 104;
            this.lblResolution3.Text = "0.03 m";
            this.lblResolution3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblPulseWidthB3
            // 
            // 
            // 
            // 
            this.lblPulseWidthB3.BackgroundStyle.Class = "";
            this.lblPulseWidthB3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthB3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthB3.Location = new System.Drawing.Point(376, 82);
            this.lblPulseWidthB3.Name = "lblPulseWidthB3";
            this.lblPulseWidthB3.Size = new System.Drawing.Size(60, 18);
            this.lblPulseWidthB3.TabIndex = 106;
            this.lblPulseWidthB3.Text = "20 ns";
            this.lblPulseWidthB3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblPulseWidthA3
            // 
            // 
            // 
            // 
            this.lblPulseWidthA3.BackgroundStyle.Class = "";
            this.lblPulseWidthA3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthA3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthA3.Location = new System.Drawing.Point(376, 64);
            this.lblPulseWidthA3.Name = "lblPulseWidthA3";
            this.lblPulseWidthA3.Size = new System.Drawing.Size(60, 18);
            this.lblPulseWidthA3.TabIndex = 105;
            this.lblPulseWidthA3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblTestType
            // 
            // 
            // 
            // 
            this.lblTestType.BackgroundStyle.Class = "";
            this.lblTestType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTestType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestType.Location = new System.Drawing.Point(12, 10);
            this.lblTestType.Name = "lblTestType";
            this.lblTestType.Size = new System.Drawing.Size(204, 18);
            this.lblTestType.TabIndex = 75;
            this.lblTestType.Text = "Auto OTDR";
            // 
            // lblEndThreshold2
            // 
            // 
            // 
            // 
            this.lblEndThreshold2.BackgroundStyle.Class = "";
            this.lblEndThreshold2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndThreshold2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndThreshold2.Location = new System.Drawing.Point(297, 136);
            this.lblEndThreshold2.Name = "lblEndThreshold2";
            this.lblEndThreshold2.Size = new System.Drawing.Size(60, 18);
            this.lblEndThreshold2.TabIndex = 101;
            this.lblEndThreshold2.Text = "0.10 dB";
            this.lblEndThreshold2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblRange
            // 
            // 
            // 
            // 
            this.lblRange.BackgroundStyle.Class = "";
            this.lblRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRange.Location = new System.Drawing.Point(12, 28);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(208, 18);
            this.lblRange.TabIndex = 76;
            this.lblRange.Text = "Range (Auto):";
            // 
            // lblEndThreshold1
            // 
            // 
            // 
            // 
            this.lblEndThreshold1.BackgroundStyle.Class = "";
            this.lblEndThreshold1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndThreshold1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndThreshold1.Location = new System.Drawing.Point(222, 136);
            this.lblEndThreshold1.Name = "lblEndThreshold1";
            this.lblEndThreshold1.Size = new System.Drawing.Size(60, 18);
            this.lblEndThreshold1.TabIndex = 100;
            this.lblEndThreshold1.Text = "0.10 dB";
            this.lblEndThreshold1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblResolution
            // 
            // 
            // 
            // 
            this.lblResolution.BackgroundStyle.Class = "";
            this.lblResolution.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResolution.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution.Location = new System.Drawing.Point(12, 46);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(208, 18);
            this.lblResolution.TabIndex = 77;
            this.lblResolution.Text = "Resolution (Auto):";
            // 
            // lblEndThreshold
            // 
            // 
            // 
            // 
            this.lblEndThreshold.BackgroundStyle.Class = "";
            this.lblEndThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndThreshold.Location = new System.Drawing.Point(12, 136);
            this.lblEndThreshold.Name = "lblEndThreshold";
            this.lblEndThreshold.Size = new System.Drawing.Size(208, 18);
            this.lblEndThreshold.TabIndex = 99;
            this.lblEndThreshold.Text = "End Threshold (Auto):";
            // 
            // lblPulseWidthA
            // 
            // 
            // 
            // 
            this.lblPulseWidthA.BackgroundStyle.Class = "";
            this.lblPulseWidthA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthA.Location = new System.Drawing.Point(12, 64);
            this.lblPulseWidthA.Name = "lblPulseWidthA";
            this.lblPulseWidthA.Size = new System.Drawing.Size(208, 18);
            this.lblPulseWidthA.TabIndex = 78;
            this.lblPulseWidthA.Text = "Pulse Width (Auto):";
            // 
            // lblPulseWidthB
            // 
            // 
            // 
            // 
            this.lblPulseWidthB.BackgroundStyle.Class = "";
            this.lblPulseWidthB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthB.Location = new System.Drawing.Point(12, 82);
            this.lblPulseWidthB.Name = "lblPulseWidthB";
            this.lblPulseWidthB.Size = new System.Drawing.Size(208, 18);
            this.lblPulseWidthB.TabIndex = 79;
            this.lblPulseWidthB.Text = "Pulse Width (Auto):";
            // 
            // lblWL1
            // 
            // 
            // 
            // 
            this.lblWL1.BackgroundStyle.Class = "";
            this.lblWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWL1.Location = new System.Drawing.Point(222, 10);
            this.lblWL1.Name = "lblWL1";
            this.lblWL1.Size = new System.Drawing.Size(60, 18);
            this.lblWL1.TabIndex = 80;
            this.lblWL1.Text = "850 nm";
            this.lblWL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblRange1
            // 
            // 
            // 
            // 
            this.lblRange1.BackgroundStyle.Class = "";
            this.lblRange1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRange1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRange1.Location = new System.Drawing.Point(222, 28);
            this.lblRange1.Name = "lblRange1";
            this.lblRange1.Size = new System.Drawing.Size(60, 18);
            this.lblRange1.TabIndex = 81;
            this.lblRange1.Text = "323 m";
            this.lblRange1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblThreshold2
            // 
            // 
            // 
            // 
            this.lblThreshold2.BackgroundStyle.Class = "";
            this.lblThreshold2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblThreshold2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThreshold2.Location = new System.Drawing.Point(297, 118);
            this.lblThreshold2.Name = "lblThreshold2";
            this.lblThreshold2.Size = new System.Drawing.Size(60, 18);
            this.lblThreshold2.TabIndex = 95;
            this.lblThreshold2.Text = "0.10 dB";
            this.lblThreshold2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblResolution1
            // 
            // 
            // 
            // 
            this.lblResolution1.BackgroundStyle.Class = "";
            this.lblResolution1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResolution1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution1.Location = new System.Drawing.Point(222, 46);
            this.lblResolution1.Name = "lblResolution1";
            this.lblResolution1.Size = new System.Drawing.Size(60, 18);
            this.lblResolution1.TabIndex = 82;
            this.lblResolution1.Text = "0.03 m";
            this.lblResolution1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblThreshold1
            // 
            // 
            // 
            // 
            this.lblThreshold1.BackgroundStyle.Class = "";
            this.lblThreshold1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblThreshold1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThreshold1.Location = new System.Drawing.Point(222, 118);
            this.lblThreshold1.Name = "lblThreshold1";
            this.lblThreshold1.Size = new System.Drawing.Size(60, 18);
            this.lblThreshold1.TabIndex = 94;
            this.lblThreshold1.Text = "0.10 dB";
            this.lblThreshold1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblPulseWidthA1
            // 
            // 
            // 
            // 
            this.lblPulseWidthA1.BackgroundStyle.Class = "";
            this.lblPulseWidthA1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthA1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthA1.Location = new System.Drawing.Point(222, 64);
            this.lblPulseWidthA1.Name = "lblPulseWidthA1";
            this.lblPulseWidthA1.Size = new System.Drawing.Size(60, 18);
            this.lblPulseWidthA1.TabIndex = 83;
            this.lblPulseWidthA1.Text = "20 ns";
            this.lblPulseWidthA1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblThreshold
            // 
            // 
            // 
            // 
            this.lblThreshold.BackgroundStyle.Class = "";
            this.lblThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThreshold.Location = new System.Drawing.Point(12, 118);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(208, 18);
            this.lblThreshold.TabIndex = 93;
            this.lblThreshold.Text = "Loss Threshold (Auto):";
            // 
            // lblPulseWidthB1
            // 
            // 
            // 
            // 
            this.lblPulseWidthB1.BackgroundStyle.Class = "";
            this.lblPulseWidthB1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthB1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthB1.Location = new System.Drawing.Point(222, 82);
            this.lblPulseWidthB1.Name = "lblPulseWidthB1";
            this.lblPulseWidthB1.Size = new System.Drawing.Size(60, 18);
            this.lblPulseWidthB1.TabIndex = 84;
            this.lblPulseWidthB1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAvgTime2
            // 
            // 
            // 
            // 
            this.lblAvgTime2.BackgroundStyle.Class = "";
            this.lblAvgTime2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAvgTime2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgTime2.Location = new System.Drawing.Point(297, 100);
            this.lblAvgTime2.Name = "lblAvgTime2";
            this.lblAvgTime2.Size = new System.Drawing.Size(60, 18);
            this.lblAvgTime2.TabIndex = 92;
            this.lblAvgTime2.Text = "1 s";
            this.lblAvgTime2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblWL2
            // 
            // 
            // 
            // 
            this.lblWL2.BackgroundStyle.Class = "";
            this.lblWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWL2.Location = new System.Drawing.Point(297, 10);
            this.lblWL2.Name = "lblWL2";
            this.lblWL2.Size = new System.Drawing.Size(60, 18);
            this.lblWL2.TabIndex = 85;
            this.lblWL2.Text = "1300 nm";
            this.lblWL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAvgTime1
            // 
            // 
            // 
            // 
            this.lblAvgTime1.BackgroundStyle.Class = "";
            this.lblAvgTime1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAvgTime1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgTime1.Location = new System.Drawing.Point(222, 100);
            this.lblAvgTime1.Name = "lblAvgTime1";
            this.lblAvgTime1.Size = new System.Drawing.Size(60, 18);
            this.lblAvgTime1.TabIndex = 91;
            this.lblAvgTime1.Text = "1 s";
            this.lblAvgTime1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblRange2
            // 
            // 
            // 
            // 
            this.lblRange2.BackgroundStyle.Class = "";
            this.lblRange2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRange2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRange2.Location = new System.Drawing.Point(297, 28);
            this.lblRange2.Name = "lblRange2";
            this.lblRange2.Size = new System.Drawing.Size(60, 18);
            this.lblRange2.TabIndex = 86;
            this.lblRange2.Text = "324 m";
            this.lblRange2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAvgTime
            // 
            // 
            // 
            // 
            this.lblAvgTime.BackgroundStyle.Class = "";
            this.lblAvgTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAvgTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgTime.Location = new System.Drawing.Point(12, 100);
            this.lblAvgTime.Name = "lblAvgTime";
            this.lblAvgTime.Size = new System.Drawing.Size(208, 18);
            this.lblAvgTime.TabIndex = 90;
            this.lblAvgTime.Text = "Averaging Time (Auto):";
            // 
            // lblResolution2
            // 
            // 
            // 
            // 
            this.lblResolution2.BackgroundStyle.Class = "";
            this.lblResolution2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResolution2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution2.Location = new System.Drawing.Point(297, 46);
            this.lblResolution2.Name = "lblResolution2";
            this.lblResolution2.Size = new System.Drawing.Size(60, 18);
            this.lblResolution2.TabIndex = 87;
            this.lblResolution2.Text = "0.03 m";
            this.lblResolution2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblPulseWidthB2
            // 
            // 
            // 
            // 
            this.lblPulseWidthB2.BackgroundStyle.Class = "";
            this.lblPulseWidthB2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthB2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthB2.Location = new System.Drawing.Point(297, 82);
            this.lblPulseWidthB2.Name = "lblPulseWidthB2";
            this.lblPulseWidthB2.Size = new System.Drawing.Size(60, 18);
            this.lblPulseWidthB2.TabIndex = 89;
            this.lblPulseWidthB2.Text = "20 ns";
            this.lblPulseWidthB2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblPulseWidthA2
            // 
            // 
            // 
            // 
            this.lblPulseWidthA2.BackgroundStyle.Class = "";
            this.lblPulseWidthA2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPulseWidthA2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseWidthA2.Location = new System.Drawing.Point(297, 64);
            this.lblPulseWidthA2.Name = "lblPulseWidthA2";
            this.lblPulseWidthA2.Size = new System.Drawing.Size(60, 18);
            this.lblPulseWidthA2.TabIndex = 88;
            this.lblPulseWidthA2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelBendDetection
            // 
            // 
            // 
            // 
            this.labelBendDetection.BackgroundStyle.Class = "";
            this.labelBendDetection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBendDetection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBendDetection.Location = new System.Drawing.Point(3, 70);
            this.labelBendDetection.Name = "labelBendDetection";
            this.labelBendDetection.Size = new System.Drawing.Size(196, 14);
            this.labelBendDetection.TabIndex = 46;
            this.labelBendDetection.Text = "Macrobend Detection: Disabled";
            // 
            // OtdrSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 370);
            this.Controls.Add(this.panelEx1);
            this.Name = "OtdrSettingsForm";
            this.Text = "OtdrSettingsForm";
            this.Load += new System.EventHandler(this.OtdrSettingsForm_Load);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX lblEndThreshold2;
        private DevComponents.DotNetBar.LabelX lblEndThreshold1;
        private DevComponents.DotNetBar.LabelX lblEndThreshold;
        private DevComponents.DotNetBar.LabelX lblThreshold2;
        private DevComponents.DotNetBar.LabelX lblThreshold1;
        private DevComponents.DotNetBar.LabelX lblThreshold;
        private DevComponents.DotNetBar.LabelX lblAvgTime2;
        private DevComponents.DotNetBar.LabelX lblAvgTime1;
        private DevComponents.DotNetBar.LabelX lblAvgTime;
        private DevComponents.DotNetBar.LabelX lblPulseWidthB2;
        private DevComponents.DotNetBar.LabelX lblPulseWidthA2;
        private DevComponents.DotNetBar.LabelX lblResolution2;
        private DevComponents.DotNetBar.LabelX lblRange2;
        private DevComponents.DotNetBar.LabelX lblWL2;
        private DevComponents.DotNetBar.LabelX lblPulseWidthB1;
        private DevComponents.DotNetBar.LabelX lblPulseWidthA1;
        private DevComponents.DotNetBar.LabelX lblResolution1;
        private DevComponents.DotNetBar.LabelX lblRange1;
        private DevComponents.DotNetBar.LabelX lblWL1;
        private DevComponents.DotNetBar.LabelX lblPulseWidthB;
        private DevComponents.DotNetBar.LabelX lblPulseWidthA;
        private DevComponents.DotNetBar.LabelX lblResolution;
        private DevComponents.DotNetBar.LabelX lblRange;
        private DevComponents.DotNetBar.LabelX lblTestType;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX lblEndThreshold3;
        private DevComponents.DotNetBar.LabelX lblThreshold3;
        private DevComponents.DotNetBar.LabelX lblAvgTime3;
        private DevComponents.DotNetBar.LabelX lblWL3;
        private DevComponents.DotNetBar.LabelX lblRange3;
        private DevComponents.DotNetBar.LabelX lblResolution3;
        private DevComponents.DotNetBar.LabelX lblPulseWidthB3;
        private DevComponents.DotNetBar.LabelX lblPulseWidthA3;
        private DevComponents.DotNetBar.LabelX lblEndThreshold4;
        private DevComponents.DotNetBar.LabelX lblThreshold4;
        private DevComponents.DotNetBar.LabelX lblAvgTime4;
        private DevComponents.DotNetBar.LabelX lblWL4;
        private DevComponents.DotNetBar.LabelX lblRange4;
        private DevComponents.DotNetBar.LabelX lblResolution4;
        private DevComponents.DotNetBar.LabelX lblPulseWidthB4;
        private DevComponents.DotNetBar.LabelX lblPulseWidthA4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.LabelX labelSplitter3;
        private DevComponents.DotNetBar.LabelX labelSplitter2;
        private DevComponents.DotNetBar.LabelX labelSplitter1;
        private DevComponents.DotNetBar.LabelX labelSplitSettings;
        private DevComponents.DotNetBar.LabelX labelBendWL3;
        private DevComponents.DotNetBar.LabelX labelBendWL2;
        private DevComponents.DotNetBar.LabelX labelBendWL1;
        private DevComponents.DotNetBar.LabelX labelMacrobends;
        private DevComponents.DotNetBar.LabelX labelBendThresh3;
        private DevComponents.DotNetBar.LabelX labelBendThresh2;
        private DevComponents.DotNetBar.LabelX labelBendThresh1;
        private DevComponents.DotNetBar.LabelX labelSplitRatio3;
        private DevComponents.DotNetBar.LabelX labelSplitRatio2;
        private DevComponents.DotNetBar.LabelX labelSplitRatio1;
        private DevComponents.DotNetBar.LabelX labelBendDetection;
    }
}
