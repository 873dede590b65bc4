/*
 * Shows a loss graph for an MPO loss test in a panel, adds a "save as CSV" item to the graph's
 * right-click menu, and pops up per-fiber details while the mouse moves over the chart. The
 * constructor puts the graph control into the panel and subscribes the menu and mouse handlers,
 * while the graph itself is built and drawn on Load. The mouse handler and GetFiberCount share
 * currentLossDataList, taken from the test at construction, and the parent tab item, which selects
 * the wavelength whose entries are counted and described.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare.DetailDialogs
{
    public partial class MpoLossLengthForm : Form
    {
        private MpoLossTest m_mpolossTest;
        private TestBrief m_mpolossBrief;
        private Graph ssGraph;
        private TabItem _parentTabItem;

        private TestRecord testRecord;
        
        // 當前 LossLength 數據列表
        private List<MpoLossTest.WavelengthLossData> currentLossDataList;

        public MpoLossLengthForm(MpoLossTest mpolossTest, TestBrief brief, TabItem parentTabItem, TestRecord m_testRecord)
        {
            m_mpolossTest = mpolossTest;
            testRecord = m_testRecord;
            m_mpolossBrief = brief;
            _parentTabItem = parentTabItem;
            ssGraph = new Graph();
            // panelGraph is created inside InitializeComponent, so the graph control can only be
            // added to it after this call.
            InitializeComponent();

            panelGraph.Controls.Add(ssGraph.ZedCtrl);
            
            // 訂閱事件
            ssGraph.ZedCtrl.ContextMenuBuilder += ContextMenuBuilder;
            ssGraph.ZedCtrl.MouseMoveEvent += OnGraphMouseMove;
            ssGraph.ZedCtrl.MouseLeave += OnGraphMouseLeave;
            
            // With no test, the list stays null, so the mouse handler returns at once and
            // GetFiberCount yields 0.
            if (m_mpolossTest != null)
            {
                currentLossDataList = m_mpolossTest.WavelengthLossDataList;
            }
        }

        private void MpoLossLengthForm_Load(object sender, EventArgs e)
        {
            // The graph is built from the test, brief and tab item before it is docked to fill the
            // form and drawn.
            GraphConfig.CreateLossLengthGraphForEnd1(ssGraph, m_mpolossTest, m_mpolossBrief, _parentTabItem);

            ssGraph.ZedCtrl.AutoScroll = false;
            ssGraph.ZedCtrl.Dock = DockStyle.Fill;
            panelGraph.Dock = DockStyle.Fill;
            ssGraph.DrawControl();
            m_mpolossTest.GetLossMsmt(1, 0);
        }

        //Right click to save the csv
        private void ContextMenuBuilder(ZedGraph.ZedGraphControl control, ContextMenuStrip menuStrip,
            Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
        {
            // Remove default "Set Default" item
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                if ((string)item.Tag == "set_default")
                {
                    // Breaking right after the removal is needed because changing Items while the
                    // foreach is still enumerating it would throw.
                    menuStrip.Items.Remove(item);
                    break;
                }
            }

            // Add Save As CSV item
            ToolStripMenuItem saveItem = new ToolStripMenuItem();
            saveItem.Text = Txt.SAVE_AS_CSV;
            // The builder runs each time the menu opens, so a new item with its own Click
            // subscription is made every time.
            saveItem.Click += SaveCsvData;
            menuStrip.Items.Add(saveItem);
        }

        //Right click event, save as CSV to device.
        private void SaveCsvData(object sender, EventArgs e)
        {
            if (m_mpolossTest == null)
                return;

            var exporter = new TestRecord2MpoLossCSV(testRecord, m_mpolossTest);
            string csvString = exporter?.Save();

            // A null or empty export shows the warning and never opens the save dialog.
            if (!string.IsNullOrEmpty(csvString))
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = MySettings.CSVPath;
                sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The folder is stored before the write, so the next dialog starts there
                        // even if writing fails.
                        MySettings.CSVPath = System.IO.Path.GetDirectoryName(sfd.FileName);

                        // FileMode.Create overwrites an existing file of the same name.
                        using (var fileStream = new System.IO.FileStream(sfd.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(csvString);
                            fileStream.Write(buffer, 0, buffer.Length);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in storing the path or writing the file is reported here
                        // instead of propagating out of the click handler.
                        MessageBox.Show("Error saving CSV file: " + ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                sfd.Dispose();
            }
            else
            {
                MessageBox.Show("No data available to export.", "Export Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        // 滑鼠移動事件處理
        private bool OnGraphMouseMove(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
        {
            var pane = ssGraph.ZedCtrl.GraphPane;
            // Returning false tells ZedGraph the move was not handled, so its own processing still
            // runs.
            if (pane == null || currentLossDataList == null) return false;
            
            try
            {
                // 座標轉換
                double x, y;
                // Converts the pixel position into axis values, where x is read as a fiber number.
                pane.ReverseTransform(new PointF(e.X, e.Y), out x, out y);
                
                // 獲取圖表矩形區域
                var rect = pane.Chart.Rect;
                
                // 檢查是否在圖表區域內
                if (e.X < rect.Left || e.X > rect.Right || e.Y < rect.Top || e.Y > rect.Bottom)
                {
                    GraphConfig.HideActiveFiberTooltip(ssGraph.ZedCtrl);
                    return false;
                }
                
                // 光纖數量約束
                int fiberNumber = (int)Math.Round(x);
                // Snaps x to a fiber: x=3.3 rounds to 3 (off by 0.3, kept), while x=3.45 rounds to
                // 3 but is off by 0.45, so Ceiling gives 4; x=-0.5 rounds to 0, Ceiling gives 0,
                // and it is raised to 1.
                if (Math.Abs(x - fiberNumber) > 0.4)
                {
                    fiberNumber = (int)Math.Ceiling(x);
                    if (fiberNumber < 1) fiberNumber = 1;
                }
                
                // 檢查光纖號範圍有效性
                if (fiberNumber < 1 || fiberNumber > GetFiberCount())
                {
                    GraphConfig.HideActiveFiberTooltip(ssGraph.ZedCtrl);
                    return false;
                }
                
                // 獲取光纖詳細信息
                string fiberDetails = GraphConfig.GetFiberDetails(currentLossDataList, m_mpolossTest, _parentTabItem, fiberNumber);
                
                // Empty details hide any open tooltip instead of showing a blank one.
                if (!string.IsNullOrEmpty(fiberDetails))
                {
                    // 顯示 Tooltip
                    GraphConfig.ShowFiberDetailsPopup(ssGraph.ZedCtrl, new Point(e.X, e.Y), fiberDetails);
                    return true;
                }
                else
                {
                    GraphConfig.HideActiveFiberTooltip(ssGraph.ZedCtrl);
                }
            }
            catch (Exception)
            {
                // Any error during lookup or display only hides the tooltip and the move is
                // reported as unhandled.
                GraphConfig.HideActiveFiberTooltip(ssGraph.ZedCtrl);
            }
            
            return false;
        }
        
        // 滑鼠離開事件處理
        private void OnGraphMouseLeave(object sender, EventArgs e)
        {
            GraphConfig.HideActiveFiberTooltip(ssGraph.ZedCtrl);
        }
        
        /// <summary>
        /// Gives the upper bound for hovered fiber numbers; it returns 0 when the list, tab item or
        /// target wavelength is missing, which puts every fiber out of range.
        /// </summary>
        private int GetFiberCount()
        {
            if (currentLossDataList == null || _parentTabItem == null)
                return 0;
                
            string targetWavelength = GraphConfig.GetTargetWavelength(_parentTabItem);
            if (string.IsNullOrEmpty(targetWavelength))
                return 0;
                
            // Matching is done on the wavelength's ToString text, so it must equal the tab's
            // target wavelength string exactly; e.g. three entries at the target wavelength give
            // 3.
            return currentLossDataList.Where(d => d.WaveLength.ToString() == targetWavelength).Count();
        }
    }
}
