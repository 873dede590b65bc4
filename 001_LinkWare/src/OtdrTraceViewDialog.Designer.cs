using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using LinkWare.Properties;

namespace LinkWare
{
	public partial class OtdrTraceViewDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds the dialog's controls; layout is suspended until every child is configured, then
		/// resumed once.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtdrTraceViewDialog));
			this.panelTop = new DevComponents.DotNetBar.PanelEx();
			this.tabControlInfo = new System.Windows.Forms.TabControl();
			this.tabPageActiveTrace = new System.Windows.Forms.TabPage();
			this.panelActiveFiber = new DevComponents.DotNetBar.PanelEx();
			this.labelWavelengthEnd3 = new System.Windows.Forms.Label();
			this.labelActiveTrace3 = new System.Windows.Forms.Label();
			this.labelX606A1 = new DevComponents.DotNetBar.LabelX();
			this.labelXOper = new DevComponents.DotNetBar.LabelX();
			this.labelXFiberType1 = new DevComponents.DotNetBar.LabelX();
			this.labelXModule = new DevComponents.DotNetBar.LabelX();
			this.labelX606A2 = new DevComponents.DotNetBar.LabelX();
			this.labelX606A8 = new DevComponents.DotNetBar.LabelX();
			this.labelX606A3 = new DevComponents.DotNetBar.LabelX();
			this.labelXTester = new DevComponents.DotNetBar.LabelX();
			this.labelX606A4 = new DevComponents.DotNetBar.LabelX();
			this.labelX606A7 = new DevComponents.DotNetBar.LabelX();
			this.labelX606A5 = new DevComponents.DotNetBar.LabelX();
			this.labelXDate = new DevComponents.DotNetBar.LabelX();
			this.labelX606A6 = new DevComponents.DotNetBar.LabelX();
			this.tabPageOverallResults = new System.Windows.Forms.TabPage();
			this.panelOverallResults = new DevComponents.DotNetBar.PanelEx();
			this.labelXSegmentStop = new DevComponents.DotNetBar.LabelX();
			this.labelActiveTrace1 = new System.Windows.Forms.Label();
			this.labelXSegmentStart = new DevComponents.DotNetBar.LabelX();
			this.labelXLoss = new DevComponents.DotNetBar.LabelX();
			this.labelWavelengthEnd1 = new System.Windows.Forms.Label();
			this.labelXLength = new DevComponents.DotNetBar.LabelX();
			this.labelXOrl = new DevComponents.DotNetBar.LabelX();
			this.labelXAttnCoeff = new DevComponents.DotNetBar.LabelX();
			this.tabPageEvents = new System.Windows.Forms.TabPage();
			this.panelEvents = new DevComponents.DotNetBar.PanelEx();
			this.buttonUndoEventMod = new DevComponents.DotNetBar.ButtonX();
			this.labelActiveTrace2 = new System.Windows.Forms.Label();
			this.labelWavelengthEnd2 = new System.Windows.Forms.Label();
			this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.buttonDeleteEvent = new DevComponents.DotNetBar.ButtonX();
			this.buttonAddEvent = new DevComponents.DotNetBar.ButtonX();
			this.buttonEditEvent = new DevComponents.DotNetBar.ButtonX();
			this.tabPageSettings = new System.Windows.Forms.TabPage();
			this.panelSettings = new DevComponents.DotNetBar.PanelEx();
			this.labelThresholdVal3 = new DevComponents.DotNetBar.LabelX();
			this.labelActiveTrace4 = new System.Windows.Forms.Label();
			this.labelThreshold3 = new DevComponents.DotNetBar.LabelX();
			this.lblOtdrType = new DevComponents.DotNetBar.LabelX();
			this.labelThresholdVal2 = new DevComponents.DotNetBar.LabelX();
			this.lblRange = new DevComponents.DotNetBar.LabelX();
			this.labelThreshold2 = new DevComponents.DotNetBar.LabelX();
			this.lblResolution = new DevComponents.DotNetBar.LabelX();
			this.labelThresholdVal1 = new DevComponents.DotNetBar.LabelX();
			this.lblPulseWidth = new DevComponents.DotNetBar.LabelX();
			this.labelThreshold1 = new DevComponents.DotNetBar.LabelX();
			this.lblRangeVal = new DevComponents.DotNetBar.LabelX();
			this.labelBendThresholds = new DevComponents.DotNetBar.LabelX();
			this.lblResolutionVal = new DevComponents.DotNetBar.LabelX();
			this.labelBendDetectionVal = new DevComponents.DotNetBar.LabelX();
			this.lblPulseWidthVal = new DevComponents.DotNetBar.LabelX();
			this.labelBendDetection = new DevComponents.DotNetBar.LabelX();
			this.lblAvgTime = new DevComponents.DotNetBar.LabelX();
			this.labelSplitterVal = new DevComponents.DotNetBar.LabelX();
			this.lblAvgTimeVal = new DevComponents.DotNetBar.LabelX();
			this.labelSplitter = new DevComponents.DotNetBar.LabelX();
			this.lblThreshold = new DevComponents.DotNetBar.LabelX();
			this.labelWavelengthEnd4 = new System.Windows.Forms.Label();
			this.lblThresholdVal = new DevComponents.DotNetBar.LabelX();
			this.lblEndThreshold = new DevComponents.DotNetBar.LabelX();
			this.lblBackCoefVal = new DevComponents.DotNetBar.LabelX();
			this.lblEndThresholdVal = new DevComponents.DotNetBar.LabelX();
			this.lblBackCoef = new DevComponents.DotNetBar.LabelX();
			this.tabPageCursorMark = new System.Windows.Forms.TabPage();
			this.panelCursorMark = new DevComponents.DotNetBar.PanelEx();
			this.labelCursorColor = new DevComponents.DotNetBar.LabelX();
			this.labelCursor = new System.Windows.Forms.Label();
			this.labelMarkColor = new DevComponents.DotNetBar.LabelX();
			this.labelMark = new System.Windows.Forms.Label();
			this.labelMarkLocValue = new System.Windows.Forms.Label();
			this.groupPanelCursorMark = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelCurMarkAttnCoefValue = new System.Windows.Forms.Label();
			this.labelCurMarkLossValue = new System.Windows.Forms.Label();
			this.labelCurMarkLengthValue = new System.Windows.Forms.Label();
			this.labelCurMarkAttnCoef = new System.Windows.Forms.Label();
			this.labelCurMarkLoss = new System.Windows.Forms.Label();
			this.labelCurMarkLength = new System.Windows.Forms.Label();
			this.labelCursorLocValue = new System.Windows.Forms.Label();
			this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.listViewEx2 = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.toolbar1 = new DevComponents.DotNetBar.Bar();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.tbDisplayMode = new DevComponents.DotNetBar.ButtonItem();
			this.tbPrevGroup = new DevComponents.DotNetBar.ButtonItem();
			this.tbNextGroup = new DevComponents.DotNetBar.ButtonItem();
			this.tbSegment = new DevComponents.DotNetBar.ButtonItem();
			this.tbPrint = new DevComponents.DotNetBar.ButtonItem();
			this.tbSave = new DevComponents.DotNetBar.ButtonItem();
			this.tbZoomIn = new DevComponents.DotNetBar.ButtonItem();
			this.tbZoomOut = new DevComponents.DotNetBar.ButtonItem();
			this.tbZoom = new DevComponents.DotNetBar.ButtonItem();
			this.tbCursorLeft = new DevComponents.DotNetBar.ButtonItem();
			this.tbCursorRight = new DevComponents.DotNetBar.ButtonItem();
			this.tbNextEvent = new DevComponents.DotNetBar.ButtonItem();
			this.tbSetMark = new DevComponents.DotNetBar.ButtonItem();
			this.tbStack = new DevComponents.DotNetBar.ButtonItem();
			this.tbAlign = new DevComponents.DotNetBar.ButtonItem();
			this.tbOffsetUp = new DevComponents.DotNetBar.ButtonItem();
			this.tbOffsetDown = new DevComponents.DotNetBar.ButtonItem();
			this.tbOffsetLeft = new DevComponents.DotNetBar.ButtonItem();
			this.tbOffsetRight = new DevComponents.DotNetBar.ButtonItem();
			this.tbClearAllOffsets = new DevComponents.DotNetBar.ButtonItem();
			this.labelXDisplayMode = new DevComponents.DotNetBar.LabelX();
			this.process1 = new System.Diagnostics.Process();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.panelLeft = new DevComponents.DotNetBar.PanelEx();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.timerRezoom = new System.Windows.Forms.Timer(this.components);
			this.expandableSplitterLeftRight = new DevComponents.DotNetBar.ExpandableSplitter();
			this.panelBottom = new DevComponents.DotNetBar.PanelEx();
			this.expandableSplitterTopBot = new DevComponents.DotNetBar.ExpandableSplitter();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabControlInfo.SuspendLayout();
			this.tabPageActiveTrace.SuspendLayout();
			this.panelActiveFiber.SuspendLayout();
			this.tabPageOverallResults.SuspendLayout();
			this.panelOverallResults.SuspendLayout();
			this.tabPageEvents.SuspendLayout();
			this.panelEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
			this.tabPageSettings.SuspendLayout();
			this.panelSettings.SuspendLayout();
			this.tabPageCursorMark.SuspendLayout();
			this.panelCursorMark.SuspendLayout();
			this.groupPanelCursorMark.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbar1)).BeginInit();
			this.panelLeft.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelTop.Location = new System.Drawing.Point(251, 38);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(1041, 363);
			this.panelTop.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelTop.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelTop.Style.GradientAngle = 90;
			this.panelTop.TabIndex = 1;
			// 
			// tabControlInfo
			// 
			this.tabControlInfo.Controls.Add(this.tabPageActiveTrace);
			this.tabControlInfo.Controls.Add(this.tabPageOverallResults);
			this.tabControlInfo.Controls.Add(this.tabPageEvents);
			this.tabControlInfo.Controls.Add(this.tabPageSettings);
			this.tabControlInfo.Controls.Add(this.tabPageCursorMark);
			this.tabControlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlInfo.Location = new System.Drawing.Point(0, 0);
			this.tabControlInfo.Name = "tabControlInfo";
			this.tabControlInfo.Padding = new System.Drawing.Point(24, 3);
			this.tabControlInfo.SelectedIndex = 0;
			this.tabControlInfo.Size = new System.Drawing.Size(1059, 260);
			this.tabControlInfo.TabIndex = 0;
			// 
			// tabPageActiveTrace
			// 
			this.tabPageActiveTrace.Controls.Add(this.panelActiveFiber);
			this.tabPageActiveTrace.Location = new System.Drawing.Point(4, 22);
			this.tabPageActiveTrace.Name = "tabPageActiveTrace";
			this.tabPageActiveTrace.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageActiveTrace.Size = new System.Drawing.Size(1051, 234);
			this.tabPageActiveTrace.TabIndex = 0;
			this.tabPageActiveTrace.Text = "Active Trace";
			this.tabPageActiveTrace.UseVisualStyleBackColor = true;
			// 
			// panelActiveFiber
			// 
			this.panelActiveFiber.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelActiveFiber.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelActiveFiber.Controls.Add(this.labelWavelengthEnd3);
			this.panelActiveFiber.Controls.Add(this.labelActiveTrace3);
			this.panelActiveFiber.Controls.Add(this.labelX606A1);
			this.panelActiveFiber.Controls.Add(this.labelXOper);
			this.panelActiveFiber.Controls.Add(this.labelXFiberType1);
			this.panelActiveFiber.Controls.Add(this.labelXModule);
			this.panelActiveFiber.Controls.Add(this.labelX606A2);
			this.panelActiveFiber.Controls.Add(this.labelX606A8);
			this.panelActiveFiber.Controls.Add(this.labelX606A3);
			this.panelActiveFiber.Controls.Add(this.labelXTester);
			this.panelActiveFiber.Controls.Add(this.labelX606A4);
			this.panelActiveFiber.Controls.Add(this.labelX606A7);
			this.panelActiveFiber.Controls.Add(this.labelX606A5);
			this.panelActiveFiber.Controls.Add(this.labelXDate);
			this.panelActiveFiber.Controls.Add(this.labelX606A6);
			this.panelActiveFiber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelActiveFiber.Location = new System.Drawing.Point(3, 3);
			this.panelActiveFiber.Name = "panelActiveFiber";
			this.panelActiveFiber.Size = new System.Drawing.Size(1045, 228);
			this.panelActiveFiber.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelActiveFiber.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelActiveFiber.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelActiveFiber.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelActiveFiber.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelActiveFiber.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelActiveFiber.Style.GradientAngle = 90;
			this.panelActiveFiber.TabIndex = 0;
			this.panelActiveFiber.SizeChanged += new System.EventHandler(this.panelEvents_SizeChanged);
			// 
			// labelWavelengthEnd3
			// 
			this.labelWavelengthEnd3.AutoSize = true;
			this.labelWavelengthEnd3.BackColor = System.Drawing.Color.Transparent;
			this.labelWavelengthEnd3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWavelengthEnd3.ForeColor = System.Drawing.Color.Black;
			this.labelWavelengthEnd3.Location = new System.Drawing.Point(18, 24);
			this.labelWavelengthEnd3.Name = "labelWavelengthEnd3";
			this.labelWavelengthEnd3.Size = new System.Drawing.Size(99, 13);
			this.labelWavelengthEnd3.TabIndex = 51;
			this.labelWavelengthEnd3.Text = "wavelength/end";
			this.labelWavelengthEnd3.UseMnemonic = false;
			// 
			// labelActiveTrace3
			// 
			this.labelActiveTrace3.AutoSize = true;
			this.labelActiveTrace3.BackColor = System.Drawing.Color.Transparent;
			this.labelActiveTrace3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelActiveTrace3.ForeColor = System.Drawing.Color.Black;
			this.labelActiveTrace3.Location = new System.Drawing.Point(18, 6);
			this.labelActiveTrace3.Name = "labelActiveTrace3";
			this.labelActiveTrace3.Size = new System.Drawing.Size(80, 13);
			this.labelActiveTrace3.TabIndex = 50;
			this.labelActiveTrace3.Text = "Active Trace";
			this.labelActiveTrace3.UseMnemonic = false;
			// 
			// labelX606A1
			// 
			this.labelX606A1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX606A1.BackgroundStyle.Class = "";
			this.labelX606A1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX606A1.Location = new System.Drawing.Point(21, 58);
			this.labelX606A1.Name = "labelX606A1";
			this.labelX606A1.Size = new System.Drawing.Size(289, 18);
			this.labelX606A1.TabIndex = 21;
			this.labelX606A1.Text = "labelX1";
			this.labelX606A1.UseMnemonic = false;
			// 
			// labelXOper
			// 
			this.labelXOper.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXOper.BackgroundStyle.Class = "";
			this.labelXOper.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXOper.Location = new System.Drawing.Point(21, 148);
			this.labelXOper.Name = "labelXOper";
			this.labelXOper.Size = new System.Drawing.Size(289, 18);
			this.labelXOper.TabIndex = 49;
			this.labelXOper.Text = "Operator";
			this.labelXOper.UseMnemonic = false;
			// 
			// labelXFiberType1
			// 
			this.labelXFiberType1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXFiberType1.BackgroundStyle.Class = "";
			this.labelXFiberType1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXFiberType1.Location = new System.Drawing.Point(21, 40);
			this.labelXFiberType1.Name = "labelXFiberType1";
			this.labelXFiberType1.Size = new System.Drawing.Size(250, 18);
			this.labelXFiberType1.TabIndex = 22;
			this.labelXFiberType1.Text = "Multimode 62.5";
			this.labelXFiberType1.UseMnemonic = false;
			// 
			// labelXModule
			// 
			this.labelXModule.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXModule.BackgroundStyle.Class = "";
			this.labelXModule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXModule.Location = new System.Drawing.Point(21, 130);
			this.labelXModule.Name = "labelXModule";
			this.labelXModule.Size = new System.Drawing.Size(289, 18);
			this.labelXModule.TabIndex = 48;
			this.labelXModule.Text = "Module";
			this.labelXModule.UseMnemonic = false;
			// 
			// labelX606A2
			// 
			this.labelX606A2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX606A2.BackgroundStyle.Class = "";
			this.labelX606A2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX606A2.Location = new System.Drawing.Point(21, 76);
			this.labelX606A2.Name = "labelX606A2";
			this.labelX606A2.Size = new System.Drawing.Size(289, 18);
			this.labelX606A2.TabIndex = 23;
			this.labelX606A2.Text = "labelX1";
			this.labelX606A2.UseMnemonic = false;
			// 
			// labelX606A8
			// 
			this.labelX606A8.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX606A8.BackgroundStyle.Class = "";
			this.labelX606A8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX606A8.Location = new System.Drawing.Point(315, 130);
			this.labelX606A8.Name = "labelX606A8";
			this.labelX606A8.Size = new System.Drawing.Size(250, 18);
			this.labelX606A8.TabIndex = 29;
			this.labelX606A8.Text = "labelX1";
			this.labelX606A8.UseMnemonic = false;
			// 
			// labelX606A3
			// 
			this.labelX606A3.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX606A3.BackgroundStyle.Class = "";
			this.labelX606A3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX606A3.Location = new System.Drawing.Point(315, 40);
			this.labelX606A3.Name = "labelX606A3";
			this.labelX606A3.Size = new System.Drawing.Size(250, 18);
			this.labelX606A3.TabIndex = 24;
			this.labelX606A3.Text = "labelX1";
			this.labelX606A3.UseMnemonic = false;
			// 
			// labelXTester
			// 
			this.labelXTester.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXTester.BackgroundStyle.Class = "";
			this.labelXTester.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXTester.Location = new System.Drawing.Point(21, 112);
			this.labelXTester.Name = "labelXTester";
			this.labelXTester.Size = new System.Drawing.Size(289, 18);
			this.labelXTester.TabIndex = 47;
			this.labelXTester.Text = "Tester";
			this.labelXTester.UseMnemonic = false;
			// 
			// labelX606A4
			// 
			this.labelX606A4.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX606A4.BackgroundStyle.Class = "";
			this.labelX606A4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX606A4.Location = new System.Drawing.Point(315, 58);
			this.labelX606A4.Name = "labelX606A4";
			this.labelX606A4.Size = new System.Drawing.Size(250, 18);
			this.labelX606A4.TabIndex = 25;
			this.labelX606A4.Text = "labelX1";
			this.labelX606A4.UseMnemonic = false;
			// 
			// labelX606A7
			// 
			this.labelX606A7.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX606A7.BackgroundStyle.Class = "";
			this.labelX606A7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX606A7.Location = new System.Drawing.Point(315, 112);
			this.labelX606A7.Name = "labelX606A7";
			this.labelX606A7.Size = new System.Drawing.Size(250, 18);
			this.labelX606A7.TabIndex = 28;
			this.labelX606A7.Text = "labelX1";
			this.labelX606A7.UseMnemonic = false;
			// 
			// labelX606A5
			// 
			this.labelX606A5.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX606A5.BackgroundStyle.Class = "";
			this.labelX606A5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX606A5.Location = new System.Drawing.Point(315, 76);
			this.labelX606A5.Name = "labelX606A5";
			this.labelX606A5.Size = new System.Drawing.Size(250, 18);
			this.labelX606A5.TabIndex = 26;
			this.labelX606A5.Text = "labelX1";
			this.labelX606A5.UseMnemonic = false;
			// 
			// labelXDate
			// 
			this.labelXDate.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXDate.BackgroundStyle.Class = "";
			this.labelXDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXDate.Location = new System.Drawing.Point(21, 94);
			this.labelXDate.Name = "labelXDate";
			this.labelXDate.Size = new System.Drawing.Size(289, 18);
			this.labelXDate.TabIndex = 46;
			this.labelXDate.Text = "Date/Time";
			this.labelXDate.UseMnemonic = false;
			// 
			// labelX606A6
			// 
			this.labelX606A6.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX606A6.BackgroundStyle.Class = "";
			this.labelX606A6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX606A6.Location = new System.Drawing.Point(315, 94);
			this.labelX606A6.Name = "labelX606A6";
			this.labelX606A6.Size = new System.Drawing.Size(250, 18);
			this.labelX606A6.TabIndex = 27;
			this.labelX606A6.Text = "labelX1";
			this.labelX606A6.UseMnemonic = false;
			// 
			// tabPageOverallResults
			// 
			this.tabPageOverallResults.Controls.Add(this.panelOverallResults);
			this.tabPageOverallResults.Location = new System.Drawing.Point(4, 22);
			this.tabPageOverallResults.Name = "tabPageOverallResults";
			this.tabPageOverallResults.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageOverallResults.Size = new System.Drawing.Size(1051, 234);
			this.tabPageOverallResults.TabIndex = 1;
			this.tabPageOverallResults.Text = "Overall Results";
			this.tabPageOverallResults.UseVisualStyleBackColor = true;
			// 
			// panelOverallResults
			// 
			this.panelOverallResults.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelOverallResults.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelOverallResults.Controls.Add(this.labelXSegmentStop);
			this.panelOverallResults.Controls.Add(this.labelActiveTrace1);
			this.panelOverallResults.Controls.Add(this.labelXSegmentStart);
			this.panelOverallResults.Controls.Add(this.labelXLoss);
			this.panelOverallResults.Controls.Add(this.labelWavelengthEnd1);
			this.panelOverallResults.Controls.Add(this.labelXLength);
			this.panelOverallResults.Controls.Add(this.labelXOrl);
			this.panelOverallResults.Controls.Add(this.labelXAttnCoeff);
			this.panelOverallResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOverallResults.Location = new System.Drawing.Point(3, 3);
			this.panelOverallResults.Name = "panelOverallResults";
			this.panelOverallResults.Size = new System.Drawing.Size(1045, 228);
			this.panelOverallResults.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelOverallResults.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelOverallResults.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelOverallResults.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelOverallResults.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelOverallResults.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelOverallResults.Style.GradientAngle = 90;
			this.panelOverallResults.TabIndex = 0;
			// 
			// labelXSegmentStop
			// 
			this.labelXSegmentStop.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXSegmentStop.BackgroundStyle.Class = "";
			this.labelXSegmentStop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXSegmentStop.Location = new System.Drawing.Point(349, 64);
			this.labelXSegmentStop.Name = "labelXSegmentStop";
			this.labelXSegmentStop.Size = new System.Drawing.Size(300, 18);
			this.labelXSegmentStop.TabIndex = 44;
			this.labelXSegmentStop.Text = "End of Segment";
			// 
			// labelActiveTrace1
			// 
			this.labelActiveTrace1.AutoSize = true;
			this.labelActiveTrace1.BackColor = System.Drawing.Color.Transparent;
			this.labelActiveTrace1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelActiveTrace1.ForeColor = System.Drawing.Color.Black;
			this.labelActiveTrace1.Location = new System.Drawing.Point(18, 6);
			this.labelActiveTrace1.Name = "labelActiveTrace1";
			this.labelActiveTrace1.Size = new System.Drawing.Size(80, 13);
			this.labelActiveTrace1.TabIndex = 29;
			this.labelActiveTrace1.Text = "Active Trace";
			// 
			// labelXSegmentStart
			// 
			this.labelXSegmentStart.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXSegmentStart.BackgroundStyle.Class = "";
			this.labelXSegmentStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXSegmentStart.Location = new System.Drawing.Point(349, 46);
			this.labelXSegmentStart.Name = "labelXSegmentStart";
			this.labelXSegmentStart.Size = new System.Drawing.Size(300, 18);
			this.labelXSegmentStart.TabIndex = 43;
			this.labelXSegmentStart.Text = "Start of Segment";
			// 
			// labelXLoss
			// 
			this.labelXLoss.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXLoss.BackgroundStyle.Class = "";
			this.labelXLoss.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXLoss.Location = new System.Drawing.Point(21, 64);
			this.labelXLoss.Name = "labelXLoss";
			this.labelXLoss.Size = new System.Drawing.Size(300, 18);
			this.labelXLoss.TabIndex = 38;
			this.labelXLoss.Text = "Fiber Loss";
			// 
			// labelWavelengthEnd1
			// 
			this.labelWavelengthEnd1.AutoSize = true;
			this.labelWavelengthEnd1.BackColor = System.Drawing.Color.Transparent;
			this.labelWavelengthEnd1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWavelengthEnd1.ForeColor = System.Drawing.Color.Black;
			this.labelWavelengthEnd1.Location = new System.Drawing.Point(18, 24);
			this.labelWavelengthEnd1.Name = "labelWavelengthEnd1";
			this.labelWavelengthEnd1.Size = new System.Drawing.Size(72, 13);
			this.labelWavelengthEnd1.TabIndex = 42;
			this.labelWavelengthEnd1.Text = "<wl> <end>";
			// 
			// labelXLength
			// 
			this.labelXLength.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXLength.BackgroundStyle.Class = "";
			this.labelXLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXLength.Location = new System.Drawing.Point(21, 46);
			this.labelXLength.Name = "labelXLength";
			this.labelXLength.Size = new System.Drawing.Size(300, 18);
			this.labelXLength.TabIndex = 39;
			this.labelXLength.Text = "Fiber Length";
			// 
			// labelXOrl
			// 
			this.labelXOrl.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXOrl.BackgroundStyle.Class = "";
			this.labelXOrl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXOrl.Location = new System.Drawing.Point(21, 100);
			this.labelXOrl.Name = "labelXOrl";
			this.labelXOrl.Size = new System.Drawing.Size(300, 18);
			this.labelXOrl.TabIndex = 41;
			this.labelXOrl.Text = "ORL";
			// 
			// labelXAttnCoeff
			// 
			this.labelXAttnCoeff.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXAttnCoeff.BackgroundStyle.Class = "";
			this.labelXAttnCoeff.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXAttnCoeff.Location = new System.Drawing.Point(21, 82);
			this.labelXAttnCoeff.Name = "labelXAttnCoeff";
			this.labelXAttnCoeff.Size = new System.Drawing.Size(300, 18);
			this.labelXAttnCoeff.TabIndex = 40;
			this.labelXAttnCoeff.Text = "Attn. Coeff.";
			// 
			// tabPageEvents
			// 
			this.tabPageEvents.Controls.Add(this.panelEvents);
			this.tabPageEvents.Location = new System.Drawing.Point(4, 22);
			this.tabPageEvents.Name = "tabPageEvents";
			this.tabPageEvents.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageEvents.Size = new System.Drawing.Size(1051, 234);
			this.tabPageEvents.TabIndex = 2;
			this.tabPageEvents.Text = "Events";
			this.tabPageEvents.UseVisualStyleBackColor = true;
			// 
			// panelEvents
			// 
			this.panelEvents.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEvents.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEvents.Controls.Add(this.buttonUndoEventMod);
			this.panelEvents.Controls.Add(this.labelActiveTrace2);
			this.panelEvents.Controls.Add(this.labelWavelengthEnd2);
			this.panelEvents.Controls.Add(this.dataGridViewX1);
			this.panelEvents.Controls.Add(this.buttonDeleteEvent);
			this.panelEvents.Controls.Add(this.buttonAddEvent);
			this.panelEvents.Controls.Add(this.buttonEditEvent);
			this.panelEvents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEvents.Location = new System.Drawing.Point(3, 3);
			this.panelEvents.Name = "panelEvents";
			this.panelEvents.Size = new System.Drawing.Size(1045, 228);
			this.panelEvents.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEvents.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEvents.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEvents.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEvents.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEvents.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEvents.Style.GradientAngle = 90;
			this.panelEvents.TabIndex = 0;
			// 
			// buttonUndoEventMod
			// 
			this.buttonUndoEventMod.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonUndoEventMod.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;

			this.buttonUndoEventMod.Location = new System.Drawing.Point(549, 194);
			this.buttonUndoEventMod.Name = "buttonUndoEventMod";
			this.buttonUndoEventMod.Size = new System.Drawing.Size(127, 28);
			this.buttonUndoEventMod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonUndoEventMod.TabIndex = 7;
			this.buttonUndoEventMod.Text = "Undo Event Change";
			this.buttonUndoEventMod.Click += new System.EventHandler(this.buttonUndoEventMod_Click);
			// 
			// labelActiveTrace2
			// 
			this.labelActiveTrace2.AutoSize = true;
			this.labelActiveTrace2.BackColor = System.Drawing.Color.Transparent;
			this.labelActiveTrace2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelActiveTrace2.ForeColor = System.Drawing.Color.Black;
			this.labelActiveTrace2.Location = new System.Drawing.Point(18, 6);
			this.labelActiveTrace2.Name = "labelActiveTrace2";
			this.labelActiveTrace2.Size = new System.Drawing.Size(80, 13);
			this.labelActiveTrace2.TabIndex = 1;
			this.labelActiveTrace2.Text = "Active Trace";
			// 
			// labelWavelengthEnd2
			// 
			this.labelWavelengthEnd2.AutoSize = true;
			this.labelWavelengthEnd2.BackColor = System.Drawing.Color.Transparent;
			this.labelWavelengthEnd2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWavelengthEnd2.ForeColor = System.Drawing.Color.Black;
			this.labelWavelengthEnd2.Location = new System.Drawing.Point(119, 6);
			this.labelWavelengthEnd2.Name = "labelWavelengthEnd2";
			this.labelWavelengthEnd2.Size = new System.Drawing.Size(72, 13);
			this.labelWavelengthEnd2.TabIndex = 6;
			this.labelWavelengthEnd2.Text = "<wl> <end>";
			// 
			// dataGridViewX1
			// 
			this.dataGridViewX1.AllowUserToAddRows = false;
			this.dataGridViewX1.AllowUserToDeleteRows = false;
			this.dataGridViewX1.AllowUserToResizeRows = false;
			this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dataGridViewX1.Location = new System.Drawing.Point(21, 32);
			this.dataGridViewX1.MultiSelect = false;
			this.dataGridViewX1.Name = "dataGridViewX1";
			this.dataGridViewX1.ReadOnly = true;
			this.dataGridViewX1.RowHeadersVisible = false;
			this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewX1.Size = new System.Drawing.Size(655, 156);
			this.dataGridViewX1.TabIndex = 0;
			this.dataGridViewX1.SelectionChanged += new System.EventHandler(this.dataGridViewX1_SelectionChanged);
			this.dataGridViewX1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewX1_KeyDown);
			this.dataGridViewX1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewX1_MouseDown);
			// 
			// buttonDeleteEvent
			// 
			this.buttonDeleteEvent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonDeleteEvent.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;

			this.buttonDeleteEvent.Location = new System.Drawing.Point(416, 194);
			this.buttonDeleteEvent.Name = "buttonDeleteEvent";
			this.buttonDeleteEvent.Size = new System.Drawing.Size(127, 28);
			this.buttonDeleteEvent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonDeleteEvent.TabIndex = 5;
			this.buttonDeleteEvent.Text = "Delete Event";
			this.buttonDeleteEvent.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
			// 
			// buttonAddEvent
			// 
			this.buttonAddEvent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonAddEvent.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;

			this.buttonAddEvent.Location = new System.Drawing.Point(149, 194);
			this.buttonAddEvent.Name = "buttonAddEvent";
			this.buttonAddEvent.Size = new System.Drawing.Size(127, 28);
			this.buttonAddEvent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonAddEvent.TabIndex = 2;
			this.buttonAddEvent.Text = "Add 0dB Event";
			this.buttonAddEvent.Click += new System.EventHandler(this.buttonAddEvent_Click);
			// 
			// buttonEditEvent
			// 
			this.buttonEditEvent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonEditEvent.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;

			this.buttonEditEvent.Location = new System.Drawing.Point(283, 194);
			this.buttonEditEvent.Name = "buttonEditEvent";
			this.buttonEditEvent.Size = new System.Drawing.Size(127, 28);
			this.buttonEditEvent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonEditEvent.TabIndex = 4;
			this.buttonEditEvent.Text = "Edit Event";
			this.buttonEditEvent.Click += new System.EventHandler(this.buttonEditEvent_Click);
			// 
			// tabPageSettings
			// 
			this.tabPageSettings.Controls.Add(this.panelSettings);
			this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
			this.tabPageSettings.Name = "tabPageSettings";
			this.tabPageSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSettings.Size = new System.Drawing.Size(1051, 234);
			this.tabPageSettings.TabIndex = 3;
			this.tabPageSettings.Text = "Settings";
			this.tabPageSettings.UseVisualStyleBackColor = true;
			// 
			// panelSettings
			// 
			this.panelSettings.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelSettings.Controls.Add(this.labelThresholdVal3);
			this.panelSettings.Controls.Add(this.labelActiveTrace4);
			this.panelSettings.Controls.Add(this.labelThreshold3);
			this.panelSettings.Controls.Add(this.lblOtdrType);
			this.panelSettings.Controls.Add(this.labelThresholdVal2);
			this.panelSettings.Controls.Add(this.lblRange);
			this.panelSettings.Controls.Add(this.labelThreshold2);
			this.panelSettings.Controls.Add(this.lblResolution);
			this.panelSettings.Controls.Add(this.labelThresholdVal1);
			this.panelSettings.Controls.Add(this.lblPulseWidth);
			this.panelSettings.Controls.Add(this.labelThreshold1);
			this.panelSettings.Controls.Add(this.lblRangeVal);
			this.panelSettings.Controls.Add(this.labelBendThresholds);
			this.panelSettings.Controls.Add(this.lblResolutionVal);
			this.panelSettings.Controls.Add(this.labelBendDetectionVal);
			this.panelSettings.Controls.Add(this.lblPulseWidthVal);
			this.panelSettings.Controls.Add(this.labelBendDetection);
			this.panelSettings.Controls.Add(this.lblAvgTime);
			this.panelSettings.Controls.Add(this.labelSplitterVal);
			this.panelSettings.Controls.Add(this.lblAvgTimeVal);
			this.panelSettings.Controls.Add(this.labelSplitter);
			this.panelSettings.Controls.Add(this.lblThreshold);
			this.panelSettings.Controls.Add(this.labelWavelengthEnd4);
			this.panelSettings.Controls.Add(this.lblThresholdVal);
			this.panelSettings.Controls.Add(this.lblEndThreshold);
			this.panelSettings.Controls.Add(this.lblBackCoefVal);
			this.panelSettings.Controls.Add(this.lblEndThresholdVal);
			this.panelSettings.Controls.Add(this.lblBackCoef);
			this.panelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSettings.Location = new System.Drawing.Point(3, 3);
			this.panelSettings.Name = "panelSettings";
			this.panelSettings.Size = new System.Drawing.Size(1045, 228);
			this.panelSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelSettings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelSettings.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelSettings.Style.GradientAngle = 90;
			this.panelSettings.TabIndex = 0;
			// 
			// labelThresholdVal3
			// 
			this.labelThresholdVal3.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelThresholdVal3.BackgroundStyle.Class = "";
			this.labelThresholdVal3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelThresholdVal3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelThresholdVal3.Location = new System.Drawing.Point(501, 166);
			this.labelThresholdVal3.Name = "labelThresholdVal3";
			this.labelThresholdVal3.Size = new System.Drawing.Size(175, 18);
			this.labelThresholdVal3.TabIndex = 101;
			this.labelThresholdVal3.Text = "0.1 dB";
			// 
			// labelActiveTrace4
			// 
			this.labelActiveTrace4.AutoSize = true;
			this.labelActiveTrace4.BackColor = System.Drawing.Color.Transparent;
			this.labelActiveTrace4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelActiveTrace4.ForeColor = System.Drawing.Color.Black;
			this.labelActiveTrace4.Location = new System.Drawing.Point(18, 6);
			this.labelActiveTrace4.Name = "labelActiveTrace4";
			this.labelActiveTrace4.Size = new System.Drawing.Size(80, 13);
			this.labelActiveTrace4.TabIndex = 89;
			this.labelActiveTrace4.Text = "Active Trace";
			// 
			// labelThreshold3
			// 
			this.labelThreshold3.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelThreshold3.BackgroundStyle.Class = "";
			this.labelThreshold3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelThreshold3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelThreshold3.Location = new System.Drawing.Point(326, 166);
			this.labelThreshold3.Name = "labelThreshold3";
			this.labelThreshold3.Size = new System.Drawing.Size(169, 18);
			this.labelThreshold3.TabIndex = 100;
			this.labelThreshold3.Text = "Threshold3";
			// 
			// lblOtdrType
			// 
			this.lblOtdrType.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblOtdrType.BackgroundStyle.Class = "";
			this.lblOtdrType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOtdrType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOtdrType.Location = new System.Drawing.Point(21, 58);
			this.lblOtdrType.Name = "lblOtdrType";
			this.lblOtdrType.Size = new System.Drawing.Size(186, 18);
			this.lblOtdrType.TabIndex = 63;
			this.lblOtdrType.Text = "Auto OTDR";
			// 
			// labelThresholdVal2
			// 
			this.labelThresholdVal2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelThresholdVal2.BackgroundStyle.Class = "";
			this.labelThresholdVal2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelThresholdVal2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelThresholdVal2.Location = new System.Drawing.Point(501, 148);
			this.labelThresholdVal2.Name = "labelThresholdVal2";
			this.labelThresholdVal2.Size = new System.Drawing.Size(175, 18);
			this.labelThresholdVal2.TabIndex = 99;
			this.labelThresholdVal2.Text = "0.1 dB";
			// 
			// lblRange
			// 
			this.lblRange.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblRange.BackgroundStyle.Class = "";
			this.lblRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRange.Location = new System.Drawing.Point(21, 76);
			this.lblRange.Name = "lblRange";
			this.lblRange.Size = new System.Drawing.Size(186, 18);
			this.lblRange.TabIndex = 64;
			this.lblRange.Text = "Range (Auto):";
			// 
			// labelThreshold2
			// 
			this.labelThreshold2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelThreshold2.BackgroundStyle.Class = "";
			this.labelThreshold2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelThreshold2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelThreshold2.Location = new System.Drawing.Point(326, 148);
			this.labelThreshold2.Name = "labelThreshold2";
			this.labelThreshold2.Size = new System.Drawing.Size(169, 18);
			this.labelThreshold2.TabIndex = 98;
			this.labelThreshold2.Text = "Threshold2";
			// 
			// lblResolution
			// 
			this.lblResolution.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblResolution.BackgroundStyle.Class = "";
			this.lblResolution.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblResolution.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblResolution.Location = new System.Drawing.Point(21, 94);
			this.lblResolution.Name = "lblResolution";
			this.lblResolution.Size = new System.Drawing.Size(186, 18);
			this.lblResolution.TabIndex = 65;
			this.lblResolution.Text = "Resolution (Auto):";
			// 
			// labelThresholdVal1
			// 
			this.labelThresholdVal1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelThresholdVal1.BackgroundStyle.Class = "";
			this.labelThresholdVal1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelThresholdVal1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelThresholdVal1.Location = new System.Drawing.Point(501, 130);
			this.labelThresholdVal1.Name = "labelThresholdVal1";
			this.labelThresholdVal1.Size = new System.Drawing.Size(175, 18);
			this.labelThresholdVal1.TabIndex = 97;
			this.labelThresholdVal1.Text = "0.1 dB";
			// 
			// lblPulseWidth
			// 
			this.lblPulseWidth.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblPulseWidth.BackgroundStyle.Class = "";
			this.lblPulseWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPulseWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPulseWidth.Location = new System.Drawing.Point(21, 112);
			this.lblPulseWidth.Name = "lblPulseWidth";
			this.lblPulseWidth.Size = new System.Drawing.Size(186, 18);
			this.lblPulseWidth.TabIndex = 66;
			this.lblPulseWidth.Text = "Pulse Width (Auto):";
			// 
			// labelThreshold1
			// 
			this.labelThreshold1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelThreshold1.BackgroundStyle.Class = "";
			this.labelThreshold1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelThreshold1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelThreshold1.Location = new System.Drawing.Point(326, 130);
			this.labelThreshold1.Name = "labelThreshold1";
			this.labelThreshold1.Size = new System.Drawing.Size(169, 18);
			this.labelThreshold1.TabIndex = 96;
			this.labelThreshold1.Text = "Threshold1";
			// 
			// lblRangeVal
			// 
			this.lblRangeVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblRangeVal.BackgroundStyle.Class = "";
			this.lblRangeVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRangeVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRangeVal.Location = new System.Drawing.Point(213, 76);
			this.lblRangeVal.Name = "lblRangeVal";
			this.lblRangeVal.Size = new System.Drawing.Size(60, 18);
			this.lblRangeVal.TabIndex = 69;
			this.lblRangeVal.Text = "323 m";
			this.lblRangeVal.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// labelBendThresholds
			// 
			this.labelBendThresholds.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelBendThresholds.BackgroundStyle.Class = "";
			this.labelBendThresholds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelBendThresholds.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBendThresholds.Location = new System.Drawing.Point(309, 112);
			this.labelBendThresholds.Name = "labelBendThresholds";
			this.labelBendThresholds.Size = new System.Drawing.Size(186, 18);
			this.labelBendThresholds.TabIndex = 95;
			this.labelBendThresholds.Text = "Macrobend Thresholds";
			// 
			// lblResolutionVal
			// 
			this.lblResolutionVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblResolutionVal.BackgroundStyle.Class = "";
			this.lblResolutionVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblResolutionVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblResolutionVal.Location = new System.Drawing.Point(213, 94);
			this.lblResolutionVal.Name = "lblResolutionVal";
			this.lblResolutionVal.Size = new System.Drawing.Size(60, 18);
			this.lblResolutionVal.TabIndex = 70;
			this.lblResolutionVal.Text = "0.03 m";
			this.lblResolutionVal.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// labelBendDetectionVal
			// 
			this.labelBendDetectionVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelBendDetectionVal.BackgroundStyle.Class = "";
			this.labelBendDetectionVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelBendDetectionVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBendDetectionVal.Location = new System.Drawing.Point(501, 94);
			this.labelBendDetectionVal.Name = "labelBendDetectionVal";
			this.labelBendDetectionVal.Size = new System.Drawing.Size(175, 18);
			this.labelBendDetectionVal.TabIndex = 94;
			this.labelBendDetectionVal.Text = "Enabled";
			// 
			// lblPulseWidthVal
			// 
			this.lblPulseWidthVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblPulseWidthVal.BackgroundStyle.Class = "";
			this.lblPulseWidthVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPulseWidthVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPulseWidthVal.Location = new System.Drawing.Point(213, 112);
			this.lblPulseWidthVal.Name = "lblPulseWidthVal";
			this.lblPulseWidthVal.Size = new System.Drawing.Size(60, 18);
			this.lblPulseWidthVal.TabIndex = 71;
			this.lblPulseWidthVal.Text = "20 ns";
			this.lblPulseWidthVal.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// labelBendDetection
			// 
			this.labelBendDetection.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelBendDetection.BackgroundStyle.Class = "";
			this.labelBendDetection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelBendDetection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBendDetection.Location = new System.Drawing.Point(309, 94);
			this.labelBendDetection.Name = "labelBendDetection";
			this.labelBendDetection.Size = new System.Drawing.Size(186, 18);
			this.labelBendDetection.TabIndex = 93;
			this.labelBendDetection.Text = "Macrobend Detection";
			// 
			// lblAvgTime
			// 
			this.lblAvgTime.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblAvgTime.BackgroundStyle.Class = "";
			this.lblAvgTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAvgTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAvgTime.Location = new System.Drawing.Point(21, 130);
			this.lblAvgTime.Name = "lblAvgTime";
			this.lblAvgTime.Size = new System.Drawing.Size(186, 18);
			this.lblAvgTime.TabIndex = 78;
			this.lblAvgTime.Text = "Averaging Time (Auto):";
			// 
			// labelSplitterVal
			// 
			this.labelSplitterVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelSplitterVal.BackgroundStyle.Class = "";
			this.labelSplitterVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelSplitterVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSplitterVal.Location = new System.Drawing.Point(501, 76);
			this.labelSplitterVal.Name = "labelSplitterVal";
			this.labelSplitterVal.Size = new System.Drawing.Size(175, 18);
			this.labelSplitterVal.TabIndex = 92;
			this.labelSplitterVal.Text = "1x4";
			// 
			// lblAvgTimeVal
			// 
			this.lblAvgTimeVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblAvgTimeVal.BackgroundStyle.Class = "";
			this.lblAvgTimeVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAvgTimeVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAvgTimeVal.Location = new System.Drawing.Point(213, 130);
			this.lblAvgTimeVal.Name = "lblAvgTimeVal";
			this.lblAvgTimeVal.Size = new System.Drawing.Size(60, 18);
			this.lblAvgTimeVal.TabIndex = 79;
			this.lblAvgTimeVal.Text = "1 s";
			this.lblAvgTimeVal.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// labelSplitter
			// 
			this.labelSplitter.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelSplitter.BackgroundStyle.Class = "";
			this.labelSplitter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelSplitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSplitter.Location = new System.Drawing.Point(309, 76);
			this.labelSplitter.Name = "labelSplitter";
			this.labelSplitter.Size = new System.Drawing.Size(186, 18);
			this.labelSplitter.TabIndex = 91;
			this.labelSplitter.Text = "Splitter Setup";
			// 
			// lblThreshold
			// 
			this.lblThreshold.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblThreshold.BackgroundStyle.Class = "";
			this.lblThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblThreshold.Location = new System.Drawing.Point(21, 148);
			this.lblThreshold.Name = "lblThreshold";
			this.lblThreshold.Size = new System.Drawing.Size(186, 18);
			this.lblThreshold.TabIndex = 81;
			this.lblThreshold.Text = "Loss Threshold (Auto):";
			// 
			// labelWavelengthEnd4
			// 
			this.labelWavelengthEnd4.AutoSize = true;
			this.labelWavelengthEnd4.BackColor = System.Drawing.Color.Transparent;
			this.labelWavelengthEnd4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWavelengthEnd4.ForeColor = System.Drawing.Color.Black;
			this.labelWavelengthEnd4.Location = new System.Drawing.Point(18, 24);
			this.labelWavelengthEnd4.Name = "labelWavelengthEnd4";
			this.labelWavelengthEnd4.Size = new System.Drawing.Size(72, 13);
			this.labelWavelengthEnd4.TabIndex = 90;
			this.labelWavelengthEnd4.Text = "<wl> <end>";
			// 
			// lblThresholdVal
			// 
			this.lblThresholdVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblThresholdVal.BackgroundStyle.Class = "";
			this.lblThresholdVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblThresholdVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblThresholdVal.Location = new System.Drawing.Point(213, 148);
			this.lblThresholdVal.Name = "lblThresholdVal";
			this.lblThresholdVal.Size = new System.Drawing.Size(60, 18);
			this.lblThresholdVal.TabIndex = 82;
			this.lblThresholdVal.Text = "0.10 dB";
			this.lblThresholdVal.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblEndThreshold
			// 
			this.lblEndThreshold.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblEndThreshold.BackgroundStyle.Class = "";
			this.lblEndThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblEndThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEndThreshold.Location = new System.Drawing.Point(21, 166);
			this.lblEndThreshold.Name = "lblEndThreshold";
			this.lblEndThreshold.Size = new System.Drawing.Size(186, 18);
			this.lblEndThreshold.TabIndex = 84;
			this.lblEndThreshold.Text = "End Threshold (Auto):";
			// 
			// lblBackCoefVal
			// 
			this.lblBackCoefVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblBackCoefVal.BackgroundStyle.Class = "";
			this.lblBackCoefVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBackCoefVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBackCoefVal.Location = new System.Drawing.Point(213, 184);
			this.lblBackCoefVal.Name = "lblBackCoefVal";
			this.lblBackCoefVal.Size = new System.Drawing.Size(60, 18);
			this.lblBackCoefVal.TabIndex = 88;
			this.lblBackCoefVal.Text = "1.4960";
			this.lblBackCoefVal.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblEndThresholdVal
			// 
			this.lblEndThresholdVal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblEndThresholdVal.BackgroundStyle.Class = "";
			this.lblEndThresholdVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblEndThresholdVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEndThresholdVal.Location = new System.Drawing.Point(213, 166);
			this.lblEndThresholdVal.Name = "lblEndThresholdVal";
			this.lblEndThresholdVal.Size = new System.Drawing.Size(60, 18);
			this.lblEndThresholdVal.TabIndex = 85;
			this.lblEndThresholdVal.Text = "0.10 dB";
			this.lblEndThresholdVal.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblBackCoef
			// 
			this.lblBackCoef.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblBackCoef.BackgroundStyle.Class = "";
			this.lblBackCoef.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBackCoef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBackCoef.Location = new System.Drawing.Point(21, 184);
			this.lblBackCoef.Name = "lblBackCoef";
			this.lblBackCoef.Size = new System.Drawing.Size(186, 18);
			this.lblBackCoef.TabIndex = 87;
			this.lblBackCoef.Text = "Backscatter Coefficient:";
			// 
			// tabPageCursorMark
			// 
			this.tabPageCursorMark.Controls.Add(this.panelCursorMark);
			this.tabPageCursorMark.Location = new System.Drawing.Point(4, 22);
			this.tabPageCursorMark.Name = "tabPageCursorMark";
			this.tabPageCursorMark.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCursorMark.Size = new System.Drawing.Size(1051, 234);
			this.tabPageCursorMark.TabIndex = 4;
			this.tabPageCursorMark.Text = "Cursor/Mark";
			this.tabPageCursorMark.UseVisualStyleBackColor = true;
			// 
			// panelCursorMark
			// 
			this.panelCursorMark.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelCursorMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelCursorMark.Controls.Add(this.labelCursorColor);
			this.panelCursorMark.Controls.Add(this.labelCursor);
			this.panelCursorMark.Controls.Add(this.labelMarkColor);
			this.panelCursorMark.Controls.Add(this.labelMark);
			this.panelCursorMark.Controls.Add(this.labelMarkLocValue);
			this.panelCursorMark.Controls.Add(this.groupPanelCursorMark);
			this.panelCursorMark.Controls.Add(this.labelCursorLocValue);
			this.panelCursorMark.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCursorMark.Location = new System.Drawing.Point(3, 3);
			this.panelCursorMark.Name = "panelCursorMark";
			this.panelCursorMark.Size = new System.Drawing.Size(1045, 228);
			this.panelCursorMark.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelCursorMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelCursorMark.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelCursorMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelCursorMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelCursorMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelCursorMark.Style.GradientAngle = 90;
			this.panelCursorMark.TabIndex = 0;
			// 
			// labelCursorColor
			// 
			this.labelCursorColor.BackColor = System.Drawing.Color.Fuchsia;
			// 
			// 
			// 
			this.labelCursorColor.BackgroundStyle.Class = "";
			this.labelCursorColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelCursorColor.Location = new System.Drawing.Point(30, 24);
			this.labelCursorColor.Name = "labelCursorColor";
			this.labelCursorColor.Size = new System.Drawing.Size(14, 14);
			this.labelCursorColor.TabIndex = 8;
			// 
			// labelCursor
			// 
			this.labelCursor.AutoSize = true;
			this.labelCursor.BackColor = System.Drawing.Color.Transparent;
			this.labelCursor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCursor.Location = new System.Drawing.Point(49, 24);
			this.labelCursor.Name = "labelCursor";
			this.labelCursor.Size = new System.Drawing.Size(107, 16);
			this.labelCursor.TabIndex = 0;
			this.labelCursor.Text = "Cursor Location: ";
			// 
			// labelMarkColor
			// 
			this.labelMarkColor.BackColor = System.Drawing.Color.MediumBlue;
			// 
			// 
			// 
			this.labelMarkColor.BackgroundStyle.Class = "";
			this.labelMarkColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelMarkColor.Location = new System.Drawing.Point(30, 47);
			this.labelMarkColor.Name = "labelMarkColor";
			this.labelMarkColor.Size = new System.Drawing.Size(14, 14);
			this.labelMarkColor.TabIndex = 7;
			// 
			// labelMark
			// 
			this.labelMark.AutoSize = true;
			this.labelMark.BackColor = System.Drawing.Color.Transparent;
			this.labelMark.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMark.Location = new System.Drawing.Point(49, 47);
			this.labelMark.Name = "labelMark";
			this.labelMark.Size = new System.Drawing.Size(98, 16);
			this.labelMark.TabIndex = 1;
			this.labelMark.Text = "Mark Location: ";
			// 
			// labelMarkLocValue
			// 
			this.labelMarkLocValue.AutoSize = true;
			this.labelMarkLocValue.BackColor = System.Drawing.Color.Transparent;
			this.labelMarkLocValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMarkLocValue.Location = new System.Drawing.Point(216, 47);
			this.labelMarkLocValue.Name = "labelMarkLocValue";
			this.labelMarkLocValue.Size = new System.Drawing.Size(80, 16);
			this.labelMarkLocValue.TabIndex = 6;
			this.labelMarkLocValue.Text = "__Not Set__";
			// 
			// groupPanelCursorMark
			// 
			this.groupPanelCursorMark.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.groupPanelCursorMark.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanelCursorMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanelCursorMark.Controls.Add(this.labelCurMarkAttnCoefValue);
			this.groupPanelCursorMark.Controls.Add(this.labelCurMarkLossValue);
			this.groupPanelCursorMark.Controls.Add(this.labelCurMarkLengthValue);
			this.groupPanelCursorMark.Controls.Add(this.labelCurMarkAttnCoef);
			this.groupPanelCursorMark.Controls.Add(this.labelCurMarkLoss);
			this.groupPanelCursorMark.Controls.Add(this.labelCurMarkLength);
			this.groupPanelCursorMark.Location = new System.Drawing.Point(37, 75);
			this.groupPanelCursorMark.Name = "groupPanelCursorMark";
			this.groupPanelCursorMark.Size = new System.Drawing.Size(497, 133);
			// 
			// 
			// 
			this.groupPanelCursorMark.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanelCursorMark.Style.BackColorGradientAngle = 90;
			this.groupPanelCursorMark.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanelCursorMark.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanelCursorMark.Style.BorderBottomWidth = 1;
			this.groupPanelCursorMark.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanelCursorMark.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanelCursorMark.Style.BorderLeftWidth = 1;
			this.groupPanelCursorMark.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanelCursorMark.Style.BorderRightWidth = 1;
			this.groupPanelCursorMark.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanelCursorMark.Style.BorderTopWidth = 1;
			this.groupPanelCursorMark.Style.Class = "";
			this.groupPanelCursorMark.Style.CornerDiameter = 4;
			this.groupPanelCursorMark.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanelCursorMark.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanelCursorMark.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanelCursorMark.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupPanelCursorMark.StyleMouseDown.Class = "";
			this.groupPanelCursorMark.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupPanelCursorMark.StyleMouseOver.Class = "";
			this.groupPanelCursorMark.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanelCursorMark.TabIndex = 2;
			this.groupPanelCursorMark.Text = "Between Cursor and Mark";
			// 
			// labelCurMarkAttnCoefValue
			// 
			this.labelCurMarkAttnCoefValue.AutoSize = true;
			this.labelCurMarkAttnCoefValue.BackColor = System.Drawing.Color.Transparent;
			this.labelCurMarkAttnCoefValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurMarkAttnCoefValue.Location = new System.Drawing.Point(176, 60);
			this.labelCurMarkAttnCoefValue.Name = "labelCurMarkAttnCoefValue";
			this.labelCurMarkAttnCoefValue.Size = new System.Drawing.Size(80, 16);
			this.labelCurMarkAttnCoefValue.TabIndex = 6;
			this.labelCurMarkAttnCoefValue.Text = "__Not Set__";
			// 
			// labelCurMarkLossValue
			// 
			this.labelCurMarkLossValue.AutoSize = true;
			this.labelCurMarkLossValue.BackColor = System.Drawing.Color.Transparent;
			this.labelCurMarkLossValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurMarkLossValue.Location = new System.Drawing.Point(176, 36);
			this.labelCurMarkLossValue.Name = "labelCurMarkLossValue";
			this.labelCurMarkLossValue.Size = new System.Drawing.Size(80, 16);
			this.labelCurMarkLossValue.TabIndex = 5;
			this.labelCurMarkLossValue.Text = "__Not Set__";
			// 
			// labelCurMarkLengthValue
			// 
			this.labelCurMarkLengthValue.AutoSize = true;
			this.labelCurMarkLengthValue.BackColor = System.Drawing.Color.Transparent;
			this.labelCurMarkLengthValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurMarkLengthValue.Location = new System.Drawing.Point(176, 13);
			this.labelCurMarkLengthValue.Name = "labelCurMarkLengthValue";
			this.labelCurMarkLengthValue.Size = new System.Drawing.Size(80, 16);
			this.labelCurMarkLengthValue.TabIndex = 4;
			this.labelCurMarkLengthValue.Text = "__Not Set__";
			// 
			// labelCurMarkAttnCoef
			// 
			this.labelCurMarkAttnCoef.AutoSize = true;
			this.labelCurMarkAttnCoef.BackColor = System.Drawing.Color.Transparent;
			this.labelCurMarkAttnCoef.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurMarkAttnCoef.Location = new System.Drawing.Point(16, 60);
			this.labelCurMarkAttnCoef.Name = "labelCurMarkAttnCoef";
			this.labelCurMarkAttnCoef.Size = new System.Drawing.Size(64, 16);
			this.labelCurMarkAttnCoef.TabIndex = 3;
			this.labelCurMarkAttnCoef.Text = "Attn Coeff";
			// 
			// labelCurMarkLoss
			// 
			this.labelCurMarkLoss.AutoSize = true;
			this.labelCurMarkLoss.BackColor = System.Drawing.Color.Transparent;
			this.labelCurMarkLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurMarkLoss.Location = new System.Drawing.Point(16, 36);
			this.labelCurMarkLoss.Name = "labelCurMarkLoss";
			this.labelCurMarkLoss.Size = new System.Drawing.Size(37, 16);
			this.labelCurMarkLoss.TabIndex = 2;
			this.labelCurMarkLoss.Text = "Loss";
			// 
			// labelCurMarkLength
			// 
			this.labelCurMarkLength.AutoSize = true;
			this.labelCurMarkLength.BackColor = System.Drawing.Color.Transparent;
			this.labelCurMarkLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurMarkLength.Location = new System.Drawing.Point(16, 14);
			this.labelCurMarkLength.Name = "labelCurMarkLength";
			this.labelCurMarkLength.Size = new System.Drawing.Size(48, 16);
			this.labelCurMarkLength.TabIndex = 1;
			this.labelCurMarkLength.Text = "Length";
			// 
			// labelCursorLocValue
			// 
			this.labelCursorLocValue.AutoSize = true;
			this.labelCursorLocValue.BackColor = System.Drawing.Color.Transparent;
			this.labelCursorLocValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCursorLocValue.Location = new System.Drawing.Point(216, 24);
			this.labelCursorLocValue.Name = "labelCursorLocValue";
			this.labelCursorLocValue.Size = new System.Drawing.Size(80, 16);
			this.labelCursorLocValue.TabIndex = 5;
			this.labelCursorLocValue.Text = "__Not Set__";
			// 
			// listViewEx1
			// 
			// 
			// 
			// 
			this.listViewEx1.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.listViewEx1.Border.BorderColor = System.Drawing.Color.Black;
			this.listViewEx1.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.listViewEx1.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.listViewEx1.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.listViewEx1.Border.Class = "ListViewBorder";
			this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.listViewEx1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.listViewEx1.FullRowSelect = true;
			this.listViewEx1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewEx1.Location = new System.Drawing.Point(5, 46);
			this.listViewEx1.MultiSelect = false;
			this.listViewEx1.Name = "listViewEx1";
			this.listViewEx1.Size = new System.Drawing.Size(227, 340);
			this.listViewEx1.SmallImageList = this.imageList1;
			this.listViewEx1.TabIndex = 2;
			this.listViewEx1.UseCompatibleStateImageBehavior = false;
			this.listViewEx1.View = System.Windows.Forms.View.Details;
			this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
			this.listViewEx1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewEx1_KeyDown);
			this.listViewEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "";
			this.columnHeader1.Width = 500;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "graph_icon.jpg");
			this.imageList1.Images.SetKeyName(1, "RefTraceO.bmp");
			this.imageList1.Images.SetKeyName(2, "RefTraceB.bmp");
			this.imageList1.Images.SetKeyName(3, "warning.jpg");
			// 
			// listViewEx2
			// 
			// 
			// 
			// 
			this.listViewEx2.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.listViewEx2.Border.BorderColor = System.Drawing.Color.Black;
			this.listViewEx2.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.listViewEx2.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.listViewEx2.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.listViewEx2.Border.Class = "ListViewBorder";
			this.listViewEx2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.listViewEx2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
			this.listViewEx2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewEx2.Location = new System.Drawing.Point(5, 391);
			this.listViewEx2.MultiSelect = false;
			this.listViewEx2.Name = "listViewEx2";
			this.listViewEx2.ShowItemToolTips = true;
			this.listViewEx2.Size = new System.Drawing.Size(227, 116);
			this.listViewEx2.SmallImageList = this.imageList1;
			this.listViewEx2.TabIndex = 5;
			this.listViewEx2.UseCompatibleStateImageBehavior = false;
			this.listViewEx2.View = System.Windows.Forms.View.Details;
			this.listViewEx2.SelectedIndexChanged += new System.EventHandler(this.listViewEx2_SelectedIndexChanged);
			this.listViewEx2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewEx2_MouseDown);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "";
			this.columnHeader2.Width = 174;
			// 
			// toolbar1
			// 
			this.toolbar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.toolbar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolbar1.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.toolbar1.Images = this.imageList2;
			this.toolbar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbDisplayMode,
            this.tbPrevGroup,
            this.tbNextGroup,
            this.tbSegment,
            this.tbPrint,
            this.tbSave,
            this.tbZoomIn,
            this.tbZoomOut,
            this.tbZoom,
            this.tbCursorLeft,
            this.tbCursorRight,
            this.tbNextEvent,
            this.tbSetMark,
            this.tbStack,
            this.tbAlign,
            this.tbOffsetUp,
            this.tbOffsetDown,
            this.tbOffsetLeft,
            this.tbOffsetRight,
            this.tbClearAllOffsets});
			this.toolbar1.Location = new System.Drawing.Point(0, 0);
			this.toolbar1.Name = "toolbar1";
			this.toolbar1.Size = new System.Drawing.Size(1304, 33);
			this.toolbar1.Stretch = true;
			this.toolbar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.toolbar1.TabIndex = 15;
			this.toolbar1.TabStop = false;
			this.toolbar1.Text = "bar1";
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList2.Images.SetKeyName(0, "prev_group.bmp");
			this.imageList2.Images.SetKeyName(1, "next_group.bmp");
			this.imageList2.Images.SetKeyName(2, "print.bmp");
			this.imageList2.Images.SetKeyName(3, "save.bmp");
			this.imageList2.Images.SetKeyName(4, "cursor_left.bmp");
			this.imageList2.Images.SetKeyName(5, "cursor_right.bmp");
			this.imageList2.Images.SetKeyName(6, "next_event.bmp");
			this.imageList2.Images.SetKeyName(7, "set_mark.bmp");
			this.imageList2.Images.SetKeyName(8, "ref_trace.bmp");
			this.imageList2.Images.SetKeyName(9, "stack_traces.bmp");
			this.imageList2.Images.SetKeyName(10, "align_traces.bmp");
			this.imageList2.Images.SetKeyName(11, "offset_trace.bmp");
			this.imageList2.Images.SetKeyName(12, "offset_trace_up.bmp");
			this.imageList2.Images.SetKeyName(13, "offset_trace_down.bmp");
			this.imageList2.Images.SetKeyName(14, "offset_trace_left.bmp");
			this.imageList2.Images.SetKeyName(15, "offset_trace_right.bmp");
			this.imageList2.Images.SetKeyName(16, "clear_all_offsets.bmp");
			this.imageList2.Images.SetKeyName(17, "remove_active_trace.bmp");
			this.imageList2.Images.SetKeyName(18, "remove_all.bmp");
			this.imageList2.Images.SetKeyName(19, "zoomin.bmp");
			this.imageList2.Images.SetKeyName(20, "zoomout.bmp");
			this.imageList2.Images.SetKeyName(21, "zoom.bmp");
			this.imageList2.Images.SetKeyName(22, "prev_group.bmp");
			this.imageList2.Images.SetKeyName(23, "next_group.bmp");
			this.imageList2.Images.SetKeyName(24, "next_event.bmp");
			// 
			// tbDisplayMode
			// 
			this.tbDisplayMode.Name = "tbDisplayMode";
			this.tbDisplayMode.Text = "Change Display Mode";
			this.tbDisplayMode.Click += new System.EventHandler(this.tbDisplayMode_Click);
			// 
			// tbPrevGroup
			// 
			this.tbPrevGroup.BeginGroup = true;
			this.tbPrevGroup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.tbPrevGroup.ImageIndex = 22;
			this.tbPrevGroup.Name = "tbPrevGroup";
			this.tbPrevGroup.Click += new System.EventHandler(this.tbPrevGroup_Click);
			// 
			// tbNextGroup
			// 
			this.tbNextGroup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.tbNextGroup.ImageIndex = 23;
			this.tbNextGroup.Name = "tbNextGroup";
			this.tbNextGroup.Click += new System.EventHandler(this.tbNextGroup_Click);
			// 
			// tbSegment
			// 
			this.tbSegment.BeginGroup = true;
			this.tbSegment.Name = "tbSegment";
			this.tbSegment.Text = "Trace Segment";
			this.tbSegment.Click += new System.EventHandler(this.tbSegment_Click);
			// 
			// tbPrint
			// 
			this.tbPrint.BeginGroup = true;
			this.tbPrint.ImageIndex = 2;
			this.tbPrint.Name = "tbPrint";
			this.tbPrint.Text = "buttonItem1";
			this.tbPrint.Click += new System.EventHandler(this.tbPrint_Click);
			// 
			// tbSave
			// 
			this.tbSave.ImageIndex = 3;
			this.tbSave.Name = "tbSave";
			this.tbSave.Click += new System.EventHandler(this.tbSave_Click);
			// 
			// tbZoomIn
			// 
			this.tbZoomIn.BeginGroup = true;
			this.tbZoomIn.ImageIndex = 19;
			this.tbZoomIn.Name = "tbZoomIn";
			this.tbZoomIn.Text = "buttonItem1";
			this.tbZoomIn.Click += new System.EventHandler(this.OnZoomInButton);
			// 
			// tbZoomOut
			// 
			this.tbZoomOut.ImageIndex = 20;
			this.tbZoomOut.Name = "tbZoomOut";
			this.tbZoomOut.Text = "buttonItem1";
			this.tbZoomOut.Click += new System.EventHandler(this.OnZoomOutButton);
			// 
			// tbZoom
			// 
			this.tbZoom.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.tbZoom.ImageIndex = 21;
			this.tbZoom.Name = "tbZoom";
			this.tbZoom.Text = "100%";
			this.tbZoom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbZoom_Click);
			// 
			// tbCursorLeft
			// 
			this.tbCursorLeft.BeginGroup = true;
			this.tbCursorLeft.ImageIndex = 4;
			this.tbCursorLeft.Name = "tbCursorLeft";
			this.tbCursorLeft.Text = "buttonItem1";
			this.tbCursorLeft.Click += new System.EventHandler(this.OnNudgeCursorLeft);
			// 
			// tbCursorRight
			// 
			this.tbCursorRight.ImageIndex = 5;
			this.tbCursorRight.Name = "tbCursorRight";
			this.tbCursorRight.Text = "buttonItem1";
			this.tbCursorRight.Click += new System.EventHandler(this.OnNudgeCursorRight);
			// 
			// tbNextEvent
			// 
			this.tbNextEvent.ImageIndex = 24;
			this.tbNextEvent.Name = "tbNextEvent";
			this.tbNextEvent.Text = "buttonItem1";
			this.tbNextEvent.Click += new System.EventHandler(this.OnCursorNextEvent);
			// 
			// tbSetMark
			// 
			this.tbSetMark.ImageIndex = 7;
			this.tbSetMark.Name = "tbSetMark";
			this.tbSetMark.Text = "buttonItem1";
			this.tbSetMark.Click += new System.EventHandler(this.OnToggleMark);
			// 
			// tbStack
			// 
			this.tbStack.BeginGroup = true;
			this.tbStack.ImageIndex = 9;
			this.tbStack.Name = "tbStack";
			this.tbStack.Text = "buttonItem1";
			this.tbStack.Click += new System.EventHandler(this.OnStackTraces);
			// 
			// tbAlign
			// 
			this.tbAlign.ImageIndex = 10;
			this.tbAlign.Name = "tbAlign";
			this.tbAlign.Text = "buttonItem1";
			this.tbAlign.Click += new System.EventHandler(this.OnAlignTraces);
			// 
			// tbOffsetUp
			// 
			this.tbOffsetUp.ImageIndex = 12;
			this.tbOffsetUp.Name = "tbOffsetUp";
			this.tbOffsetUp.Text = "buttonItem1";
			this.tbOffsetUp.Click += new System.EventHandler(this.OnOffsetUp);
			// 
			// tbOffsetDown
			// 
			this.tbOffsetDown.ImageIndex = 13;
			this.tbOffsetDown.Name = "tbOffsetDown";
			this.tbOffsetDown.Text = "buttonItem1";
			this.tbOffsetDown.Click += new System.EventHandler(this.OnOffsetDown);
			// 
			// tbOffsetLeft
			// 
			this.tbOffsetLeft.ImageIndex = 14;
			this.tbOffsetLeft.Name = "tbOffsetLeft";
			this.tbOffsetLeft.Text = "buttonItem1";
			this.tbOffsetLeft.Click += new System.EventHandler(this.OnOffsetLeft);
			// 
			// tbOffsetRight
			// 
			this.tbOffsetRight.ImageIndex = 15;
			this.tbOffsetRight.Name = "tbOffsetRight";
			this.tbOffsetRight.Text = "buttonItem1";
			this.tbOffsetRight.Click += new System.EventHandler(this.OnOffsetRight);
			// 
			// tbClearAllOffsets
			// 
			this.tbClearAllOffsets.ImageIndex = 16;
			this.tbClearAllOffsets.Name = "tbClearAllOffsets";
			this.tbClearAllOffsets.Text = "buttonItem1";
			this.tbClearAllOffsets.Click += new System.EventHandler(this.OnOffsetsClear);
			// 
			// labelXDisplayMode
			// 
			this.labelXDisplayMode.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelXDisplayMode.BackgroundStyle.Class = "";
			this.labelXDisplayMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXDisplayMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXDisplayMode.ForeColor = System.Drawing.Color.Black;
			this.labelXDisplayMode.Location = new System.Drawing.Point(9, 5);
			this.labelXDisplayMode.Name = "labelXDisplayMode";
			this.labelXDisplayMode.Size = new System.Drawing.Size(217, 37);
			this.labelXDisplayMode.TabIndex = 1;
			this.labelXDisplayMode.Text = "Display Mode";
			this.labelXDisplayMode.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelXDisplayMode.WordWrap = true;
			this.labelXDisplayMode.Click += new System.EventHandler(this.labelXDisplayMode_Click);
			// 
			// process1
			// 
			this.process1.StartInfo.Domain = "";
			this.process1.StartInfo.LoadUserProfile = false;
			this.process1.StartInfo.Password = null;
			this.process1.StartInfo.StandardErrorEncoding = null;
			this.process1.StartInfo.StandardOutputEncoding = null;
			this.process1.StartInfo.UserName = "";
			this.process1.SynchronizingObject = this;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_OnTimer);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printDialog1
			// 
			this.printDialog1.UseEXDialog = true;
			// 
			// panelLeft
			// 
			this.panelLeft.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelLeft.Controls.Add(this.listViewEx2);
			this.panelLeft.Controls.Add(this.listViewEx1);
			this.panelLeft.Controls.Add(this.labelXDisplayMode);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 33);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(239, 668);
			this.panelLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelLeft.Style.GradientAngle = 90;
			this.panelLeft.TabIndex = 16;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 260);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1059, 24);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 17;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.AutoSize = false;
			this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(200, 19);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.AutoSize = false;
			this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(200, 19);
			this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
			// 
			// timerRezoom
			// 
			this.timerRezoom.Tick += new System.EventHandler(this.timerRezoom_Tick);
			// 
			// expandableSplitterLeftRight
			// 
			this.expandableSplitterLeftRight.BackColor2 = System.Drawing.Color.LightSeaGreen;
			this.expandableSplitterLeftRight.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.Office2007ControlDark;
			this.expandableSplitterLeftRight.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.expandableSplitterLeftRight.ExpandableControl = this.panelLeft;
			this.expandableSplitterLeftRight.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitterLeftRight.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitterLeftRight.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitterLeftRight.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitterLeftRight.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitterLeftRight.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitterLeftRight.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.expandableSplitterLeftRight.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.expandableSplitterLeftRight.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
			this.expandableSplitterLeftRight.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
			this.expandableSplitterLeftRight.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.expandableSplitterLeftRight.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.expandableSplitterLeftRight.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitterLeftRight.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitterLeftRight.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitterLeftRight.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitterLeftRight.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitterLeftRight.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitterLeftRight.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.expandableSplitterLeftRight.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.expandableSplitterLeftRight.Location = new System.Drawing.Point(239, 33);
			this.expandableSplitterLeftRight.Name = "expandableSplitterLeftRight";
			this.expandableSplitterLeftRight.Size = new System.Drawing.Size(6, 668);
			this.expandableSplitterLeftRight.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
			this.expandableSplitterLeftRight.TabIndex = 18;
			this.expandableSplitterLeftRight.TabStop = false;
			this.expandableSplitterLeftRight.LocationChanged += new System.EventHandler(this.expandableSplitterLeftRight_LocationChanged);
			// 
			// panelBottom
			// 
			this.panelBottom.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelBottom.Controls.Add(this.tabControlInfo);
			this.panelBottom.Controls.Add(this.statusStrip1);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(245, 417);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(1059, 284);
			this.panelBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelBottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelBottom.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelBottom.Style.GradientAngle = 90;
			this.panelBottom.TabIndex = 19;
			// 
			// expandableSplitterTopBot
			// 
			this.expandableSplitterTopBot.BackColor2 = System.Drawing.Color.LightSeaGreen;
			this.expandableSplitterTopBot.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.Office2007ControlDark;
			this.expandableSplitterTopBot.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.expandableSplitterTopBot.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.expandableSplitterTopBot.ExpandableControl = this.panelBottom;
			this.expandableSplitterTopBot.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitterTopBot.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitterTopBot.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitterTopBot.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitterTopBot.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitterTopBot.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitterTopBot.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.expandableSplitterTopBot.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.expandableSplitterTopBot.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
			this.expandableSplitterTopBot.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
			this.expandableSplitterTopBot.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.expandableSplitterTopBot.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.expandableSplitterTopBot.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitterTopBot.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitterTopBot.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitterTopBot.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitterTopBot.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitterTopBot.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitterTopBot.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.expandableSplitterTopBot.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.expandableSplitterTopBot.Location = new System.Drawing.Point(245, 407);
			this.expandableSplitterTopBot.Name = "expandableSplitterTopBot";
			this.expandableSplitterTopBot.Size = new System.Drawing.Size(1059, 10);
			this.expandableSplitterTopBot.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
			this.expandableSplitterTopBot.TabIndex = 20;
			this.expandableSplitterTopBot.TabStop = false;
			this.expandableSplitterTopBot.LocationChanged += new System.EventHandler(this.expandableSplitterTopBot_LocationChanged);
			// 
			// Column1
			// 
			this.Column1.HeaderText = "Location(m)";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "Event Type";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column3
			// 
			this.Column3.HeaderText = "Status";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column4
			// 
			this.Column4.HeaderText = "Loss";
			this.Column4.Name = "Column4";
			this.Column4.ReadOnly = true;
			this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column5
			// 
			this.Column5.HeaderText = "Reflectance";
			this.Column5.Name = "Column5";
			this.Column5.ReadOnly = true;
			this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column6
			// 
			this.Column6.HeaderText = "Attenuation Coeff.";
			this.Column6.Name = "Column6";
			this.Column6.ReadOnly = true;
			this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column7
			// 
			this.Column7.HeaderText = "Notes";
			this.Column7.Name = "Column7";
			this.Column7.ReadOnly = true;
			this.Column7.Width = 700;
			// 
			// OtdrTraceViewDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1304, 701);
			this.Controls.Add(this.expandableSplitterTopBot);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.expandableSplitterLeftRight);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolbar1);
			this.Controls.Add(this.panelTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(780, 500);
			this.Name = "OtdrTraceViewDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "OtrdTraceViewDialog";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OtdrTraceViewDialog_FormClosing);
			this.Load += new System.EventHandler(this.OtdrTraceViewDialog_Load);
			this.SizeChanged += new System.EventHandler(this.OtdrTraceViewDialog_SizeChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OtdrTraceViewDialog_HelpRequested);
			this.Move += new System.EventHandler(this.OtdrTraceViewDialog_Move);
			this.tabControlInfo.ResumeLayout(false);
			this.tabPageActiveTrace.ResumeLayout(false);
			this.panelActiveFiber.ResumeLayout(false);
			this.panelActiveFiber.PerformLayout();
			this.tabPageOverallResults.ResumeLayout(false);
			this.panelOverallResults.ResumeLayout(false);
			this.panelOverallResults.PerformLayout();
			this.tabPageEvents.ResumeLayout(false);
			this.panelEvents.ResumeLayout(false);
			this.panelEvents.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
			this.tabPageSettings.ResumeLayout(false);
			this.panelSettings.ResumeLayout(false);
			this.panelSettings.PerformLayout();
			this.tabPageCursorMark.ResumeLayout(false);
			this.panelCursorMark.ResumeLayout(false);
			this.panelCursorMark.PerformLayout();
			this.groupPanelCursorMark.ResumeLayout(false);
			this.groupPanelCursorMark.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbar1)).EndInit();
			this.panelLeft.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
