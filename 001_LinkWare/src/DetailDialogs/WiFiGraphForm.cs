/*
 * Shows a test record's WiFi connection results as two graphs: signal strength on top and
 * transmit/receive rates below. The constructor reads three comma-separated series from the
 * record's first brief and turns each into points whose X is the sample index. It then wraps each
 * series as plot data. The Load handler passes that data to GraphConfig and draws each graph into
 * its group panel. Resize splits the client area between the two panels, and each graph gets a
 * menu item that saves the record's graph CSV to a file the user picks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using LinkWare;
using TesterInterfaceBase;
using TextLib;
using ZedGraph;

namespace LinkWare.DetailDialogs {
    public partial class WiFiGraphForm : Form {

        #region # Test Data
        String[] ssSignalValues;
        String[] txSignalValues;
        String[] rxSignalValues;

        PointPairList ssPointPairList;

        Graph ssGraph;
        Graph txrxGraph;

        private WiFiGraphForm.PlotDataTp ssPlotData;
        private WiFiGraphForm.PlotDataTp txPlotData;
        private WiFiGraphForm.PlotDataTp rxPlotData;


        private List<SeriesMeasurementLimit> m_limits = null;
        PointPairList txPointPairList;
        PointPairList rxPointPairList;
        TesterInterfaceBase.ResultBrief resultBrief;
        #endregion

        #region # Menu
        ToolStripMenuItem m_mCSV;
        #endregion

        TestRecord m_testRecord;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelSignalStrength;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSignalStrength;
        private DevComponents.DotNetBar.Controls.GroupPanel gpTxRx;

        public WiFiGraphForm(TestRecord testRecord)
        {
            m_testRecord = testRecord;

            ssGraph = new Graph();
            txrxGraph = new Graph();
            InitializeComponent();

            // The brief at index 0 supplies the WiFi data that all three series below are read
            // from.
            resultBrief = m_testRecord?.GetBrief();

            TestBrief testBrief = resultBrief?[0];
            testBrief.wifiConnectTest.NumberFormat = MySettings.NumberFormat;

            var ssGraphSignalStrengthData = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "signalStrengthGraph");
            var txRateData = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "txRate");
            var rxRateData = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "rxRate");

            // All three labelled entries must be present; if any is missing, the point lists, plot
            // data and m_limits stay null, and the Load handler passes those nulls on to
            // GraphConfig.
            if (ssGraphSignalStrengthData != null && txRateData != null && rxRateData != null) {
                ssSignalValues = ssGraphSignalStrengthData.Value.Split(',');
                txSignalValues = txRateData.Value.Split(',');
                rxSignalValues = rxRateData.Value.Split(',');

                ssPointPairList = new PointPairList();
                // Each value's position becomes X, so "-40,-42,-45" yields (0,-40), (1,-42),
                // (2,-45). Invariant culture means "12.5" parses the same in every locale. An
                // empty or non-numeric item, such as one left by a trailing comma, throws
                // FormatException out of the constructor.
                for (int i = 0; i < ssSignalValues.Length; i = i + 1) {
                    ssPointPairList.Add((double)i, Convert.ToDouble(ssSignalValues[i], CultureInfo.InvariantCulture));
                }

                txPointPairList = new PointPairList();
                for (int i = 0; i < txSignalValues.Length; i = i + 1) {
                    txPointPairList.Add((double)i, Convert.ToDouble(txSignalValues[i], CultureInfo.InvariantCulture));
                }

                rxPointPairList = new PointPairList();
                for (int i = 0; i < rxSignalValues.Length; i = i + 1) {
                    rxPointPairList.Add((double)i, Convert.ToDouble(rxSignalValues[i], CultureInfo.InvariantCulture));
                }


                // Signal Strength
                ssPlotData = this.GetWifiPlotData(ssPointPairList);

                // Tx Rx
                txPlotData = this.GetWifiPlotData(txPointPairList);
                rxPlotData = this.GetWifiPlotData(rxPointPairList);


                m_limits = new List<SeriesMeasurementLimit>();

                // The value is cast to TestID to tag the single limit entry built from the
                // signal-strength points; the pairs list passed with it is empty.
                int series_id = 48;
                List<PairID> pairs = new List<PairID>();

                double[] xx = ssPointPairList.Select(p => p.X).ToArray();
                double[] yy = ssPointPairList.Select(p => p.Y).ToArray();
                // The Y values are passed before the X values here.
                SeriesMeasurementLimit s_limit = new SeriesMeasurementLimit((TestID)series_id, yy, xx, pairs);
                m_limits.Add(s_limit);
            }
        }

        /// <summary>
        /// Copies each point's X and Y into a SignalPoint; the returned object's LimitCurves stays
        /// an empty list.
        /// </summary>
        private WiFiGraphForm.PlotDataTp GetWifiPlotData(PointPairList pointPairList) {
            return new WiFiGraphForm.PlotDataTp {
                Points = pointPairList
                            .Select(point => new WiFiGraphForm.SignalPoint {
                                X = point.X,
                                Y = point.Y
                            })
                            .ToList<WiFiGraphForm.SignalPoint>()
            };
        }


        /// <summary>
        /// GraphConfig must fill each graph before SetupAsWiFiControl places it and DrawControl
        /// renders it. Both graphs get the same signal-strength m_limits. X-axis labels are hidden
        /// because X is only a sample index. SetupControls runs last, once both graphs exist.
        /// </summary>
        private void WiFiGraphForm_Load(object sender, EventArgs e) {
            // Signal Strength graph
            GraphConfig.SetupForWiFiDetailTab(ssGraph, resultBrief, m_testRecord, ssPlotData, m_limits);
            ssGraph.Scroll = ssGraph.HasTabStop = true;
            ssGraph.ZedCtrl.GraphPane.XAxis.Scale.IsVisible = false;
            ssGraph.SetupAsWiFiControl(gpSignalStrength, null);
            ssGraph.DrawControl();


            // Tx/Rx graph
            GraphConfig.SetupForWiFiTxRxDetailTab(txrxGraph, resultBrief, m_testRecord, txPlotData, rxPlotData, m_limits);
            txrxGraph.Scroll = txrxGraph.HasTabStop = true;
            txrxGraph.ZedCtrl.GraphPane.XAxis.Scale.IsVisible = false;
            txrxGraph.SetupAsWiFiControl(gpTxRx, null);
            txrxGraph.DrawControl();

            SetupControls();
        }

        private void Form1_Resize(object sender, EventArgs e) {
            // Example at the designer size of 782x489: both panels are 762 wide. The top panel is
            // 489/2-30 = 214 high at y 15, ending at 229. The bottom panel is 244-15 = 229 high at
            // y 249, so a 20-pixel gap separates them.
            gpSignalStrength.Size = new Size(ClientSize.Width - 20, ClientSize.Height / 2 - 30);
            gpTxRx.Size = new Size(ClientSize.Width - 20, ClientSize.Height / 2 - 15);
            gpSignalStrength.Location = new Point(10, 15);
            gpTxRx.Location = new Point(10, ClientSize.Height / 2 + 5);

            TestRecordGraphCSV ssGraphCSV = new TestRecordGraphCSV(m_testRecord);
        }

        void SetupControls() {
            if (ssGraph != null) {
                m_mCSV = new ToolStripMenuItem();
                m_mCSV.Text = Txt.SAVE_AS_CSV;
                m_mCSV.Name = Txt.ELROY_CSV;
                m_mCSV.Tag = Txt.ELROY_SAVE_CSV;
                m_mCSV.Click += new EventHandler(this.SaveSignalGraphDataToCsv);
                ssGraph.ExtraMenu = m_mCSV;
            }
            // A second item is built so each graph owns its own menu entry. Both entries run the
            // same handler, which exports the whole record whichever graph was clicked.
            if (ssGraph != null) {
                m_mCSV = new ToolStripMenuItem();
                m_mCSV.Text = Txt.SAVE_AS_CSV;
                m_mCSV.Name = Txt.ELROY_CSV;
                m_mCSV.Tag = Txt.ELROY_SAVE_CSV;
                m_mCSV.Click += new EventHandler(this.SaveSignalGraphDataToCsv);
                txrxGraph.ExtraMenu = m_mCSV;
            }
        }

        /// <summary>
        /// If Save returns null or empty text, no dialog is shown. The chosen folder is stored in
        /// MySettings.CSVPath so the next dialog opens there. ASCII encoding writes any non-ASCII
        /// character as '?'.
        /// </summary>
        private void SaveSignalGraphDataToCsv(object sender, EventArgs e) {
            string csv = new TestRecordGraphCSV(m_testRecord).Save();
            if (string.IsNullOrEmpty(csv))
                return;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = MySettings.CSVPath;
            sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            if (sfd.ShowDialog() == DialogResult.OK) {
                MySettings.CSVPath = System.IO.Path.GetDirectoryName(sfd.FileName);
                System.IO.File.WriteAllText(sfd.FileName, csv, System.Text.Encoding.ASCII);
            }
            sfd.Dispose();
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Both group panels are children of the docked panel. The Resize handler is attached after
        /// layout resumes, and it then overrides the designer sizes and locations set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelSignalStrength = new DevComponents.DotNetBar.PanelEx();
            this.gpSignalStrength = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpTxRx = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelSignalStrength.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSignalStrength
            // 
            this.panelSignalStrength.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSignalStrength.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelSignalStrength.Controls.Add(this.gpSignalStrength);
            this.panelSignalStrength.Controls.Add(this.gpTxRx);
            this.panelSignalStrength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSignalStrength.Location = new System.Drawing.Point(0, 0);
            this.panelSignalStrength.Name = "panelSignalStrength";
            this.panelSignalStrength.Size = new System.Drawing.Size(782, 450);
            this.panelSignalStrength.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSignalStrength.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSignalStrength.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelSignalStrength.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSignalStrength.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelSignalStrength.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelSignalStrength.Style.GradientAngle = 90;
            this.panelSignalStrength.TabIndex = 0;
            // 
            // gpSignalStrength
            // 
            this.gpSignalStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpSignalStrength.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSignalStrength.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSignalStrength.Location = new System.Drawing.Point(6, 10);
            this.gpSignalStrength.Name = "gpSignalStrength";
            this.gpSignalStrength.Size = new System.Drawing.Size(568, 200);
            this.gpSignalStrength.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSignalStrength.Style.BackColorGradientAngle = 90;
            this.gpSignalStrength.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSignalStrength.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSignalStrength.Style.BorderBottomWidth = 1;
            this.gpSignalStrength.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSignalStrength.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSignalStrength.Style.BorderLeftWidth = 1;
            this.gpSignalStrength.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSignalStrength.Style.BorderRightWidth = 1;
            this.gpSignalStrength.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSignalStrength.Style.BorderTopWidth = 1;
            this.gpSignalStrength.Style.Class = "";
            this.gpSignalStrength.Style.CornerDiameter = 4;
            this.gpSignalStrength.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSignalStrength.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSignalStrength.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSignalStrength.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpSignalStrength.StyleMouseDown.Class = "";
            this.gpSignalStrength.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpSignalStrength.StyleMouseOver.Class = "";
            this.gpSignalStrength.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSignalStrength.TabIndex = 0;
            // 
            // gpTxRx
            // 
            this.gpTxRx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpTxRx.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpTxRx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpTxRx.Location = new System.Drawing.Point(6, 280);
            this.gpTxRx.Name = "gpTxRx";
            this.gpTxRx.Size = new System.Drawing.Size(568, 200);
            this.gpTxRx.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpTxRx.Style.BackColorGradientAngle = 90;
            this.gpTxRx.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpTxRx.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTxRx.Style.BorderBottomWidth = 1;
            this.gpTxRx.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpTxRx.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTxRx.Style.BorderLeftWidth = 1;
            this.gpTxRx.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTxRx.Style.BorderRightWidth = 1;
            this.gpTxRx.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTxRx.Style.BorderTopWidth = 1;
            this.gpTxRx.Style.Class = "";
            this.gpTxRx.Style.CornerDiameter = 4;
            this.gpTxRx.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpTxRx.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpTxRx.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpTxRx.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpTxRx.StyleMouseDown.Class = "";
            this.gpTxRx.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpTxRx.StyleMouseOver.Class = "";
            this.gpTxRx.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpTxRx.TabIndex = 0;
            // 
            // WiFiGraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 489);
            this.Controls.Add(this.panelSignalStrength);
            this.Name = "WiFiGraphForm";
            this.Text = "WiFiGraphForm";
            this.panelSignalStrength.ResumeLayout(false);
            this.panelSignalStrength.PerformLayout();
            this.Load += new System.EventHandler(this.WiFiGraphForm_Load);
            this.ResumeLayout(false);
            this.Resize += new System.EventHandler(this.Form1_Resize);

        }

        #endregion

        /// <summary>
        /// One plotted sample: X is the index within its series, Y the parsed value.
        /// </summary>
        public class SignalPoint {

            public double X { get; set; }
            public double Y { get; set; }

            public SignalPoint() { }
        }

        /// <summary>
        /// Plot data handed to GraphConfig. LimitCurves is read-only and starts as an empty list,
        /// and no code here adds to it.
        /// </summary>
        public class PlotDataTp {

            private List<SeriesMeasurementLimit> m_limits;

            public List<SignalPoint> Points { get; set; }

            public List<SeriesMeasurementLimit> LimitCurves {
                get { return m_limits; }
            }

            public PlotDataTp() {
                m_limits = new List<SeriesMeasurementLimit>();
            }
        }
    }
}
