/*
 * Shows one channel map test in a form: the panel's paint handler draws the map with
 * ChannelMapDrawer and positions the hide-launch checkbox and the trace viewer button under it. A
 * right double-click on the panel switches on an OTDR graph drawn in the space between those two
 * controls. The graph is built once from the OTDR result's channel map plot data. The checkbox
 * state feeds the drawer and is stored in MySettings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Diagnostics;


using TesterInterfaceBase;

namespace LinkWare
{
    public class ChannelMapDetailForm : Form
    {
        private TesterInterfaceBase.ChannelMapTest m_test;
        /// <summary>
        /// Mirrors checkBoxHideLaunch and is set only by its CheckedChanged handler; each paint
        /// passes it to the drawer.
        /// </summary>
        bool m_hideLaunch;

        /// <summary>
        /// Starts false and flips on each right double-click; when true, paints also build and draw
        /// the OTDR graph.
        /// </summary>
        bool m_drawGraph;
        private IOtdrResult m_otdrInterface;
        /// <summary>
        /// Zero until the first paint, then the clip height last seen, used to catch a size change
        /// before the graph is drawn.
        /// </summary>
        private int m_clientHeight;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxHideLaunch;
        private System.Windows.Forms.Button buttonTraceViewer;

        /// <summary>
        /// The constructor only stores its arguments; the Load handler sets up the visible
        /// controls.
        /// </summary>
        public ChannelMapDetailForm(TesterInterfaceBase.ChannelMapTest test, IOtdrResult otdrRes)
        {
            m_test = test;
            m_otdrInterface = otdrRes;
            m_drawGraph = false;
            InitializeComponent();
        }

        /// <summary>
        /// Checking the box here raises CheckedChanged, which sets m_hideLaunch and writes the
        /// setting back. This only happens for a compensated, non-null test; otherwise the checkbox
        /// stays hidden and unchecked.
        /// </summary>
        private void ChannelMapDetailForm_Load(object sender, EventArgs e)
        {
            checkBoxHideLaunch.Visible = false;
            checkBoxHideLaunch.Checked = false;
            if (m_test != null && m_test.Compensated)
            {
                checkBoxHideLaunch.Text = TextLib.Txt.HIDE_LAUNCH;
                checkBoxHideLaunch.Visible = true;
                if (MySettings.FiberHideLaunchCMap)
                    checkBoxHideLaunch.Checked = true;
            }

            buttonTraceViewer.Text = TextLib.Txt.TRACE_VIEWER_BUTTON;
            buttonTraceViewer.Visible = false;
        }

        private void panelEx1_Paint(object sender, PaintEventArgs e)
        {
            if (m_clientHeight == 0)
            {
                // First paint.
                m_clientHeight = e.ClipRectangle.Height;
            }

            // Only handle paintevent when the complete control area is invalidated.
            if (e.ClipRectangle.Size == panelEx1.Size)
            {
                // Partial invalidations fall through with nothing drawn. For a 717x336 panel the
                // inset is 71.7 by 16.8 on each side, leaving 573.6 by 302.4 for the map.
                RectangleF rectangle = e.ClipRectangle;

                // Avoid part of the rectangle being drawed on the panel border.
                rectangle.Inflate(-rectangle.Width / 10f, -rectangle.Height / 20f);

                GraphicsWrap gw = new GraphicsWrap(e.Graphics);
                ChannelMapDrawer cmDrawer = new ChannelMapDrawer(m_test, gw, rectangle);
                cmDrawer.HideLaunchFibers = m_hideLaunch;
                cmDrawer.Draw();

                // The checkbox sits 20 pixels below the height the drawer reports actually using,
                // so it follows the map's size.
                Point newLocaton = new Point((int)rectangle.Left, (int)rectangle.Top + (int)cmDrawer.AcutalHeight + 20);
                checkBoxHideLaunch.Location = newLocaton;

                // The button is kept 10 pixels above the bottom of the panel.
                Point newLoc = new Point((int)rectangle.Left, e.ClipRectangle.Height - buttonTraceViewer.Height - 10);
                buttonTraceViewer.Location = newLoc;

                if (m_drawGraph == true)
                {
                    // With no plot data m_graph stays null, and nothing more is drawn.
                    ConfigureGraph();

                    if (m_graph == null)
                        return;

                    // Panel.ClientSize at runtime and design time will be different
                    // Need this work around to make the Graph object re-calculates the rectangle for drawing canvas
                    if (m_clientHeight != e.ClipRectangle.Height)
                    {
                        // If the height differs from the stored one, it is recorded and a full
                        // repaint is requested instead of drawing. The next paint with an
                        // unchanged height draws the graph.
                        m_clientHeight = e.ClipRectangle.Height;
                        panelEx1.Invalidate();
                        return;
                    }

                    // The graph area runs from 10 pixels below the checkbox to 20 pixels above the
                    // button, with the map rectangle's width. The checkbox position is used even
                    // when the checkbox is hidden.
                    RectangleF rect = new RectangleF();
                    rect.Location = new Point(checkBoxHideLaunch.Location.X, checkBoxHideLaunch.Location.Y + checkBoxHideLaunch.Height + 10);
                    rect.Width = rectangle.Width;
                    rect.Height = panelEx1.Height - rect.Location.Y - buttonTraceViewer.Height - 20;
                    m_graph.Draw(e.Graphics, rect);
                }
            }
        }

        /// <summary>
        /// Builds the graph only on the first call that finds plot data; later calls return at
        /// once.
        /// </summary>
        private void ConfigureGraph()
        {
            if (m_graph != null)
                return;

            OtdrPlotData pd = m_otdrInterface.GetChannelMapPlotData();
            if (pd != null)
            {
                m_graph = new Graph();

                #region x axis
                // In meters the axis limits come straight from the plot data. Otherwise they pass
                // through UnitMgr.LengthValue, and the series are converted with PlotData2Feet
                // after the axes are set.
                if (UnitMgr.LengthOptionIsMeters())
                {
                    m_graph.XAxis.Title = "m";
                    m_graph.XAxis.Max = pd.GetMaxX();
                    m_graph.XAxis.Min = pd.GetMinX();
                }
                else
                {
                    m_graph.XAxis.Title = TextLib.Txt.FT;
                    m_graph.XAxis.Max = UnitMgr.LengthValue(pd.GetMaxX());
                    m_graph.XAxis.Min = UnitMgr.LengthValue(pd.GetMinX());
                }
                m_graph.XAxis.ShowMajorGridLine = true;
                m_graph.XAxis.AutoGrid = true;
                #endregion

                #region y axis
                m_graph.YAxis.Title = "dB";
                // One dB of headroom is added above the highest point.
                m_graph.YAxis.Max = pd.GetMaxY() + 1.0;
                m_graph.YAxis.Min = pd.GetMinY();
                m_graph.YAxis.Log = false;
                m_graph.YAxis.ShowMajorGridLine = true;
                m_graph.YAxis.AutoGrid = true;
                #endregion
                m_graph.UpdateAxis();
                m_graph.Scroll = true;

                if (UnitMgr.LengthOptionIsFeet())
                    UnitMgr.PlotData2Feet(pd);

                foreach (SeriesMeasurement sm in pd)
                {
                    // The wavelength is truncated to an int for the name and colour, so 1310 gives
                    // "1310 nm" in blue. Wavelengths not listed keep GraphTrace's default colour.
                    int wv = (int)sm.Wavelength;

                    GraphTrace gt = new GraphTrace();
                    gt.SetData(sm);
                    gt.Name = String.Format("{0} nm", wv);
                    gt.PenStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                    switch (wv)
                    {
                        case 850:
                        case 1310:
                            gt.PenColor = Color.Blue;
                            break;
                        case 1300:
                        case 1550:
                            gt.PenColor = Color.Green;
                            break;
                        default:
                            break;
                    }
                    gt.Visible = true;
                    m_graph.AddTrace(gt);
                }
            }
        }

        /// <summary>
        /// The new state is stored in settings and the panel repainted, since the drawer reads
        /// m_hideLaunch only during paint.
        /// </summary>
        private void checkBoxHideLaunch_CheckedChanged(object sender, EventArgs e)
        {
            m_hideLaunch = checkBoxHideLaunch.Checked;

            MySettings.FiberHideLaunchCMap = m_hideLaunch;

            panelEx1.Invalidate();
        }

        /// <summary>
        /// Only a right-button double-click toggles the graph; the trace viewer button is shown
        /// only while the graph is on.
        /// </summary>
        private void panelEx1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                m_drawGraph = !m_drawGraph;

                buttonTraceViewer.Visible = m_drawGraph;

                panelEx1.Invalidate();
            }
        }
        private Graph m_graph;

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
            this.buttonTraceViewer = new System.Windows.Forms.Button();
            this.checkBoxHideLaunch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonTraceViewer);
            this.panelEx1.Controls.Add(this.checkBoxHideLaunch);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(717, 336);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx1_Paint);
            this.panelEx1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseDoubleClick);
            // 
            // buttonTraceViewer
            // 
            this.buttonTraceViewer.Location = new System.Drawing.Point(505, 294);
            this.buttonTraceViewer.Name = "buttonTraceViewer";
            this.buttonTraceViewer.Size = new System.Drawing.Size(200, 30);
            this.buttonTraceViewer.TabIndex = 1;
            this.buttonTraceViewer.Text = "Full Size Trace Viewer";
            this.buttonTraceViewer.UseVisualStyleBackColor = true;
            // 
            // checkBoxHideLaunch
            // 
            this.checkBoxHideLaunch.BackgroundStyle.Class = "";
            this.checkBoxHideLaunch.Location = new System.Drawing.Point(70, 130);
            this.checkBoxHideLaunch.Name = "checkBoxHideLaunch";
            this.checkBoxHideLaunch.Size = new System.Drawing.Size(271, 27);
            this.checkBoxHideLaunch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxHideLaunch.TabIndex = 0;
            this.checkBoxHideLaunch.Text = "Hide Launch and Receive Fibers";
            this.checkBoxHideLaunch.CheckedChanged += new System.EventHandler(this.checkBoxHideLaunch_CheckedChanged);
            // 
            // ChannelMapDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 336);
            this.Controls.Add(this.panelEx1);
            this.Name = "ChannelMapDetailForm";
            this.Text = "ChannelMapDetailForm";
            this.Load += new System.EventHandler(this.ChannelMapDetailForm_Load);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
