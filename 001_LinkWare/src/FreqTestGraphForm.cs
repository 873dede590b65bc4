/*
 * Shows a test record's plot data in a Graph inside a form, with a context menu for choosing which
 * traces (pairs) are shown, switching axes, printing and saving CSV. The Load handler collects the
 * twelve pair menu items into a list, configures the graph from the plot data and then labels the
 * menu items from the graph's traces. Index i in that list always stands for trace i, so every
 * handler that toggles a pair updates both the menu check and the trace's Visible flag. Tab cycles
 * through the traces one at a time, and printing draws the graph onto the page and then restores
 * the on-screen layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DevComponents;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
	public class FreqTestGraphForm : Form
    {
		TestRecord m_record;
        Graph m_graph;
        /// <summary>
        /// Null plot data leaves the form empty: Load then skips all graph and menu setup.
        /// </summary>
        PlotDataTp m_plotData;
        /// <summary>
        /// Passed straight to GraphConfig.SetupCopper when the graph is configured.
        /// </summary>
        bool m_endMain;

        ButtonX m_btnGraph;

        /// <summary>
        /// Filled in Load, so the pair handlers depend on Load having run before they index it.
        /// </summary>
        List<ToolStripMenuItem> m_pairList;
        private ToolStripMenuItem m_mCSV;
        /// <summary>
        /// Starts at -1 so that the first Tab press moves to trace 0.
        /// </summary>
        private int m_tabIndex;

        #region WinCode
        private System.ComponentModel.IContainer components;
        private PanelEx panelEx1;
        private GroupPanel gp1;
        private ContextMenuStrip cmenu;
        private ToolStripMenuItem mNeg;
        private ToolStripMenuItem mLog;
        private ToolStripMenuItem mSave;
        private ToolStripMenuItem mPrint;
        private ToolStripMenuItem mPairs;
        private ToolStripMenuItem mSelAll;
        private ToolStripMenuItem mSelNone;
        private ToolStripMenuItem mPair1;
        private ToolStripMenuItem mPair2;
        private ToolStripMenuItem mPair3;
        private ToolStripMenuItem mPair4;
        private ToolStripMenuItem mPair5;
        private ToolStripMenuItem mPair6;
        private ToolStripMenuItem mPair7;
        private ToolStripMenuItem mPair8;
        private ToolStripMenuItem mPair9;
        private ToolStripMenuItem mPair10;
        private ToolStripMenuItem mPair11;
        private ToolStripMenuItem mPair12;
        private PrintDocument printDocument1;
        private PrintDialog printDialog1;
        #endregion

        public FreqTestGraphForm(TestRecord record, PlotDataTp plotData, bool endMain)
		{
            m_record = record;
            m_graph = new Graph();
            m_plotData = plotData;
            m_endMain = endMain;
            m_tabIndex = -1;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
		}

        #region Setup Controls
        private void FreqTestGraphForm_Load(object sender, EventArgs e)
        {
            m_pairList = new List<ToolStripMenuItem>();
            m_pairList.Add(mPair1);
            m_pairList.Add(mPair2);
            m_pairList.Add(mPair3);
            m_pairList.Add(mPair4);
            m_pairList.Add(mPair5);
            m_pairList.Add(mPair6);
            m_pairList.Add(mPair7);
            m_pairList.Add(mPair8);
            m_pairList.Add(mPair9);
            m_pairList.Add(mPair10);
            m_pairList.Add(mPair11);
            m_pairList.Add(mPair12);

            if (m_plotData != null)
            {
                // m_record is used without a check here, so it must be set whenever plot data is
                // given.
                RecordMetaData md = m_record.GetMetaData();
                string cableId = "";
                if (md != null)
                    cableId = "- (" +  md.GetCableID() + ")";
                GraphConfig.SetupCopper(m_graph, m_plotData, m_endMain, false, cableId);
                m_graph.Scroll = true;
                m_graph.HasTabStop = true;
                m_graph.SetupAsControl(gp1, null);
                m_graph.DrawControl();
                // KeyPreview lets the form see key events before the focused control, so Tab
                // reaches MyKeyUp even while the graph (a tab stop) has focus.
                KeyPreview = true;
                KeyUp += MyKeyUp;

                SetupControls();
            }
        }

        private void MyKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                NextPair();
                // Marking the key handled keeps Tab from also being treated as ordinary input.
                e.Handled = true;
            }
        }

        private void SetupControls()
        {
            if (m_graph != null)
            {
                
                //Create Graph menu button on top of the Graph
                m_btnGraph = new ButtonX();
                m_btnGraph.AccessibleRole = AccessibleRole.PushButton;
                m_btnGraph.ColorTable = eButtonColor.Office2007WithBackground;
                m_btnGraph.Location = new Point(5, 5);
                m_btnGraph.Size = new Size(60, 22);
                m_btnGraph.TabStop = false;
                m_btnGraph.Name = "button1";
                m_btnGraph.Text= Txt.GRAPH;
                m_btnGraph.Click += new EventHandler(mGraph_Click);
                // The button is placed on the graph itself at its top-left corner rather than on
                // the form.
                m_graph.AddControl(m_btnGraph);

                mPrint.Text = Txt.BPRINT;
                mSave.Text = Txt.MSAVE;
                mSelAll.Text = Txt.MSELECT_ALL;
                mSelNone.Text = Txt.MSELECT_NONE;
                
                // The designer creates all pair items hidden and checked, so only items that match
                // an existing trace become visible, and each one starts checked.
                for (int i=0; i <m_graph.TraceCount; i++)
                {
                    GraphTrace gt = m_graph.GetTrace(i);
                    if (gt != null)
                    {
                        m_pairList[i].Text = gt.Name;
                        m_pairList[i].Visible = true;
                    }
                }

                if (m_plotData.TimeBased)
                {
                    //Turn off -db since the graph only shows +db
                    mNeg.Visible = false;
                    // The log-frequency item is hidden in the time-based case as well.
                    mLog.Visible = false;
                }

                mPairs.Text = Txt.MPAIRS;
                mNeg.Text = Txt.MNEG_AXIS;
                // The check marks come from MySettings, and the click handlers below write them
                // back, so the choice carries over to the next graph.
                mNeg.Checked = MySettings.CopperNegAxis;
                mLog.Text = Txt.MLOG_AXIS;
                mLog.Checked = MySettings.CopperLogAxis;

                //CSV Menu
                m_mCSV = new ToolStripMenuItem();
                m_mCSV.Text = Txt.SAVE_AS_CSV;
                m_mCSV.Name = "CSV";
                m_mCSV.Tag = "save_csv";
                m_mCSV.Click += new EventHandler(SaveCsvData);
                // The graph shows this item in its own menu; the same SaveCsvData handler is also
                // bound to mSave in the designer.
                m_graph.ExtraMenu = m_mCSV;
            }
        }

        #endregion

        #region Event Handling
        private void mGraph_Click(object sender, EventArgs e)
        {
            // The menu opens wherever the mouse is at the moment of the click.
            cmenu.Show(Control.MousePosition);
        }

        private void SaveCsvData(object sender, EventArgs e)
        {
            //Save CSV
            TestRecord2FreqCSV tr2csv = new TestRecord2FreqCSV(m_record);
            string csv = tr2csv?.Save();

            // With a null or empty CSV string nothing happens: no dialog, no message.
            if (csv != null && csv.Length > 0)
            {
                //Save as file
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = MySettings.CSVPath;
                sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Remembers the chosen folder so the next save dialog opens there.
                    MySettings.CSVPath = Path.GetDirectoryName(sfd.FileName);
                    // FileMode.Create overwrites an existing file of the same name.
                    FileStream fs = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write);
                    // ASCII encoding turns any non-ASCII character in the CSV into '?'.
                    byte[] buffer = Encoding.ASCII.GetBytes(csv);
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Close();
                    fs.Dispose();
                    UsageTracker.Log("lwpc.exportToFile.copperGraphCsv", "");
                }
                sfd.Dispose();
            }
         }

        private void mSelAll_Click(object sender, EventArgs e)
        {
            // Shows every existing trace and checks its menu item; SetLimit runs before
            // DrawControl after each visibility change, the same order SetPair uses.
            for (int i = 0; i < m_graph.TraceCount; i++)
            {
                GraphTrace gt = m_graph.GetTrace(i);
                if (gt != null)
                {
                    gt.Visible = true;
                    m_pairList[i].Checked = true;
                }
            }
            m_graph.SetLimit();
            m_graph.DrawControl();
        }

        private void mSelNone_Click(object sender, EventArgs e)
        {
            // Mirror of mSelAll_Click: hides every trace and clears its check, and NextPair relies
            // on this to start from an empty selection.
            for (int i = 0; i < m_graph.TraceCount; i++)
            {
                GraphTrace gt = m_graph.GetTrace(i);
                if (gt != null)
                {
                    gt.Visible = false;
                    m_pairList[i].Checked = false;
                }
            }
            m_graph.SetLimit();
            m_graph.DrawControl();
        }

        private void NextPair()
        {
            // With 4 traces the index runs 0, 1, 2, 3, and the next press reaches 4 and wraps to
            // 0.
            m_tabIndex++;
            if (m_tabIndex == m_graph.TraceCount)
                m_tabIndex = 0;

            // After everything is unchecked, SetPair's toggle turns the chosen pair on, so exactly
            // that one trace is left visible.
            mSelNone_Click(null, null);
            SetPair(m_tabIndex);
        }

        private void SetPair(int index)
        {
            // Toggles the menu check and copies it to the trace; an index with no trace changes
            // nothing and logs nothing.
            GraphTrace gt = m_graph.GetTrace(index);
            if (gt != null)
            {
                m_pairList[index].Checked = !m_pairList[index].Checked;
                gt.Visible = m_pairList[index].Checked;

                m_graph.SetLimit();
                m_graph.DrawControl();
                UsageTracker.Log("lwpccopperGraph.selectPairs", "");
            }
        }

        /// <summary>
        /// Each pair item N maps to trace index N-1.
        /// </summary>
        private void mPair1_Click(object sender, EventArgs e)
        {
            SetPair(0);
        }

        private void mPair2_Click(object sender, EventArgs e)
        {
            SetPair(1);
        }

        private void mPair3_Click(object sender, EventArgs e)
        {
            SetPair(2);
        }

        private void mPair4_Click(object sender, EventArgs e)
        {
            SetPair(3);
        }

        private void mPair5_Click(object sender, EventArgs e)
        {
            SetPair(4);
        }

        private void mPair6_Click(object sender, EventArgs e)
        {
            SetPair(5);
        }

        private void mPair7_Click(object sender, EventArgs e)
        {
            SetPair(6);
        }

        private void mPair8_Click(object sender, EventArgs e)
        {
            SetPair(7);
        }

        private void mPair9_Click(object sender, EventArgs e)
        {
            SetPair(8);
        }

        private void mPair10_Click(object sender, EventArgs e)
        {
            SetPair(9);
        }

        private void mPair11_Click(object sender, EventArgs e)
        {
            SetPair(10);
        }

        private void mPair12_Click(object sender, EventArgs e)
        {
            SetPair(11);
        }

        private void mNeg_Click(object sender, EventArgs e)
        {
            // The item does not toggle itself on click, so the handler flips the check and then
            // drives the graph from it.
            mNeg.Checked = !mNeg.Checked;
            m_graph.NegativeY(mNeg.Checked);
            m_graph.UpdateAxis();
            m_graph.DrawControl();
            MySettings.CopperNegAxis = mNeg.Checked;
            UsageTracker.Log("lwpccopperGraph.negativeDb", "");
        }

        private void mLog_Click(object sender, EventArgs e)
        {
            mLog.Checked = !mLog.Checked;
            m_graph.LogX(mLog.Checked);
            m_graph.UpdateAxis();
            m_graph.DrawControl();
            MySettings.CopperLogAxis = mLog.Checked;
            UsageTracker.Log("lwpccopperGraph.logFrequency", "");
        }

        private void mPrint_Click(object sender, EventArgs e)
        {
            // Landscape is set both on the dialog's printer settings and on the document so that
            // the page prints landscape.
            printDialog1.Document = printDocument1;
            printDialog1.PrinterSettings.DefaultPageSettings.Landscape = true;
            printDocument1.DefaultPageSettings.Landscape = true;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                // StandardPrintController prints without the progress dialog that the default
                // controller shows.
                printDocument1.PrintController = new StandardPrintController();
                printDocument1.Print();
                Cursor = Cursors.Default;
                UsageTracker.Log("lwpccopperGraph.print", "");
            }
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Drawing onto the page changes GraphRect, so the screen rectangle is saved and
            // restored, and the control redrawn, afterwards.
            RectangleF rr = m_graph.GraphRect;

            m_graph.Draw(ev.Graphics, ev.MarginBounds);
            m_graph.GraphRect = rr;
            m_graph.DrawControl();

            // Tell the graphic object to set the units to inches, and to start at 0.
            // Positive y values go down.
            ev.Graphics.PageUnit = GraphicsUnit.Inch;
            // MarginBounds is in hundredths of an inch, so dividing by 100 gives inches to match
            // the new PageUnit; a bottom margin of 800 puts the logo's top edge at 8.0 inches.
            float yy = ev.MarginBounds.Bottom / 100f;

            // Draw the logo.
            Image image = Properties.Resources.valtevik_white;

            // Calculate a rectangle with the same aspect ratio as the
            // image file.
            
            // Scale the image to the height of the footer area. The width
            // is the height times the aspect ratio of the image.
            float imageScale = 0.52f;
            // Here width holds the image's aspect ratio and heigth the drawn width: a 400×100
            // image gives 4, drawn 2.08 inches wide by 0.52 tall, 1 inch from the left edge.
            float width = image.Width * 1f / image.Height;
            float heigth = imageScale * width;
            RectangleF rectangle = new RectangleF(1f, yy, heigth, imageScale);

            // Draw the image using this rectangle.
            ev.Graphics.DrawImage(image, rectangle);
        }
        #endregion

        #region Dispose
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // cmenu is created on the components container, so disposing the container also
            // disposes the context menu.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region WindowsDesignCode
        /// <summary>
        /// Designer-generated layout: the menu is built with save, print, pairs, negative and log
        /// items, and the twelve pair items start hidden and checked until SetupControls labels
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mPairs = new System.Windows.Forms.ToolStripMenuItem();
            this.mSelAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mSelNone = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair7 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair11 = new System.Windows.Forms.ToolStripMenuItem();
            this.mPair12 = new System.Windows.Forms.ToolStripMenuItem();
            this.mNeg = new System.Windows.Forms.ToolStripMenuItem();
            this.mLog = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.panelEx1.SuspendLayout();
            this.cmenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.gp1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(580, 345);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 6;
            // 
            // gp1
            // 
            this.gp1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp1.Location = new System.Drawing.Point(6, 6);
            this.gp1.Name = "gp1";
            this.gp1.Size = new System.Drawing.Size(568, 333);
            // 
            // 
            // 
            this.gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gp1.Style.BackColorGradientAngle = 90;
            this.gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gp1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderBottomWidth = 1;
            this.gp1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gp1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderLeftWidth = 1;
            this.gp1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderRightWidth = 1;
            this.gp1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderTopWidth = 1;
            this.gp1.Style.Class = "";
            this.gp1.Style.CornerDiameter = 4;
            this.gp1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gp1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gp1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gp1.StyleMouseDown.Class = "";
            this.gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gp1.StyleMouseOver.Class = "";
            this.gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp1.TabIndex = 0;
            // 
            // cmenu
            // 
            this.cmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSave,
            this.mPrint,
            this.mPairs,
            this.mNeg,
            this.mLog});
            this.cmenu.Name = "cm2";
            this.cmenu.Size = new System.Drawing.Size(153, 136);
            // 
            // mSave
            // 
            this.mSave.Name = "mSave";
            this.mSave.Size = new System.Drawing.Size(152, 22);
            this.mSave.Text = "save";
            this.mSave.Click += new System.EventHandler(this.SaveCsvData);
            // 
            // mPrint
            // 
            this.mPrint.Name = "mPrint";
            this.mPrint.Size = new System.Drawing.Size(152, 22);
            this.mPrint.Text = "print";
            this.mPrint.Click += new System.EventHandler(this.mPrint_Click);
            // 
            // mPairs
            // 
            this.mPairs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSelAll,
            this.mSelNone,
            this.mPair1,
            this.mPair2,
            this.mPair3,
            this.mPair4,
            this.mPair5,
            this.mPair6,
            this.mPair7,
            this.mPair8,
            this.mPair9,
            this.mPair10,
            this.mPair11,
            this.mPair12});
            this.mPairs.Name = "mPairs";
            this.mPairs.Size = new System.Drawing.Size(152, 22);
            this.mPairs.Text = "pair";
            // 
            // mSelAll
            // 
            this.mSelAll.Name = "mSelAll";
            this.mSelAll.Size = new System.Drawing.Size(134, 22);
            this.mSelAll.Text = "select all";
            this.mSelAll.Click += new System.EventHandler(this.mSelAll_Click);
            // 
            // mSelNone
            // 
            this.mSelNone.Name = "mSelNone";
            this.mSelNone.Size = new System.Drawing.Size(134, 22);
            this.mSelNone.Text = "select none";
            this.mSelNone.Click += new System.EventHandler(this.mSelNone_Click);
            // 
            // mPair1
            // 
            this.mPair1.Checked = true;
            this.mPair1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair1.Name = "mPair1";
            this.mPair1.Size = new System.Drawing.Size(134, 22);
            this.mPair1.Text = "pair1";
            this.mPair1.Visible = false;
            this.mPair1.Click += new System.EventHandler(this.mPair1_Click);
            // 
            // mPair2
            // 
            this.mPair2.Checked = true;
            this.mPair2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair2.Name = "mPair2";
            this.mPair2.Size = new System.Drawing.Size(134, 22);
            this.mPair2.Text = "pair2";
            this.mPair2.Visible = false;
            this.mPair2.Click += new System.EventHandler(this.mPair2_Click);
            // 
            // mPair3
            // 
            this.mPair3.Checked = true;
            this.mPair3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair3.Name = "mPair3";
            this.mPair3.Size = new System.Drawing.Size(134, 22);
            this.mPair3.Text = "pair3";
            this.mPair3.Visible = false;
            this.mPair3.Click += new System.EventHandler(this.mPair3_Click);
            // 
            // mPair4
            // 
            this.mPair4.Checked = true;
            this.mPair4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair4.Name = "mPair4";
            this.mPair4.Size = new System.Drawing.Size(134, 22);
            this.mPair4.Text = "pair4";
            this.mPair4.Visible = false;
            this.mPair4.Click += new System.EventHandler(this.mPair4_Click);
            // 
            // mPair5
            // 
            this.mPair5.Checked = true;
            this.mPair5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair5.Name = "mPair5";
            this.mPair5.Size = new System.Drawing.Size(134, 22);
            this.mPair5.Text = "pair5";
            this.mPair5.Visible = false;
            this.mPair5.Click += new System.EventHandler(this.mPair5_Click);
            // 
            // mPair6
            // 
            this.mPair6.Checked = true;
            this.mPair6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair6.Name = "mPair6";
            this.mPair6.Size = new System.Drawing.Size(134, 22);
            this.mPair6.Text = "pair6";
            this.mPair6.Visible = false;
            this.mPair6.Click += new System.EventHandler(this.mPair6_Click);
            // 
            // mPair7
            // 
            this.mPair7.Checked = true;
            this.mPair7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair7.Name = "mPair7";
            this.mPair7.Size = new System.Drawing.Size(134, 22);
            this.mPair7.Text = "pair7";
            this.mPair7.Visible = false;
            this.mPair7.Click += new System.EventHandler(this.mPair7_Click);
            // 
            // mPair8
            // 
            this.mPair8.Checked = true;
            this.mPair8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair8.Name = "mPair8";
            this.mPair8.Size = new System.Drawing.Size(134, 22);
            this.mPair8.Text = "pair8";
            this.mPair8.Visible = false;
            this.mPair8.Click += new System.EventHandler(this.mPair8_Click);
            // 
            // mPair9
            // 
            this.mPair9.Checked = true;
            this.mPair9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair9.Name = "mPair9";
            this.mPair9.Size = new System.Drawing.Size(134, 22);
            this.mPair9.Text = "pair9";
            this.mPair9.Visible = false;
            this.mPair9.Click += new System.EventHandler(this.mPair9_Click);
            // 
            // mPair10
            // 
            this.mPair10.Checked = true;
            this.mPair10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair10.Name = "mPair10";
            this.mPair10.Size = new System.Drawing.Size(134, 22);
            this.mPair10.Text = "pair10";
            this.mPair10.Visible = false;
            this.mPair10.Click += new System.EventHandler(this.mPair10_Click);
            // 
            // mPair11
            // 
            this.mPair11.Checked = true;
            this.mPair11.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair11.Name = "mPair11";
            this.mPair11.Size = new System.Drawing.Size(134, 22);
            this.mPair11.Text = "pair11";
            this.mPair11.Visible = false;
            this.mPair11.Click += new System.EventHandler(this.mPair11_Click);
            // 
            // mPair12
            // 
            this.mPair12.Checked = true;
            this.mPair12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPair12.Name = "mPair12";
            this.mPair12.Size = new System.Drawing.Size(134, 22);
            this.mPair12.Text = "pair12";
            this.mPair12.Visible = false;
            this.mPair12.Click += new System.EventHandler(this.mPair12_Click);
            // 
            // mNeg
            // 
            this.mNeg.Name = "mNeg";
            this.mNeg.Size = new System.Drawing.Size(152, 22);
            this.mNeg.Text = "negative";
            this.mNeg.Click += new System.EventHandler(this.mNeg_Click);
            // 
            // mLog
            // 
            this.mLog.Name = "mLog";
            this.mLog.Size = new System.Drawing.Size(152, 22);
            this.mLog.Text = "log";
            this.mLog.Click += new System.EventHandler(this.mLog_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // FreqTestGraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 345);
            this.Controls.Add(this.panelEx1);
            this.Name = "FreqTestGraphForm";
            this.Text = "FreqTestGraphForm";
            this.Load += new System.EventHandler(this.FreqTestGraphForm_Load);
            this.panelEx1.ResumeLayout(false);
            this.cmenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
