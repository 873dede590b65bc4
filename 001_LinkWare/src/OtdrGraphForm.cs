using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
  /// <summary>
  /// Displays an OTDR trace graph.
  /// </summary>
  public partial class OtdrGraphForm : Form
  {
    private OtdrPlotData m_plotData;
    private Graph m_graph;
    private TestRecord m_testRec;
    private ResultTest m_resTest;
    private bool m_initBellcore;

    /// <summary>
    /// Used to synchronize the selected event when switching documents.
    /// </summary>
    private OtdrEventSync m_eventSync;

    private GraphMarker m_eventMarker;

    /// <summary>
    /// Initializes a new instance of the OtdrGraphForm class.
    /// </summary>
    /// <param name="plotData"></param>
    public OtdrGraphForm(OtdrPlotData plotData, TestRecord testRec, ResultTest resTest, OtdrEventSync evtSync)
    {
      m_graph = new Graph();
      m_plotData = plotData;
      m_testRec = testRec;
      m_resTest = resTest;
      m_initBellcore = false;
      m_eventSync = evtSync;
      InitializeComponent();
    }

    /// <summary>
    /// Handler for Load event.
    /// </summary>
    private void OtdrGraphForm_Load(object sender, EventArgs e)
    {
      buttonTraceViewer.Text = Txt.TRACE_VIEWER_BUTTON;
      buttonSaveBelcore.Text = Txt.SAVE_BELCORE;

      GraphConfig.SetupForOtdrDetailTab(m_graph, m_plotData);

      // cursor sync with parent docked information panel
      if (m_eventSync != null && !Double.IsNaN(m_eventSync.SelectLocation))
      {
        SelectLocation(m_eventSync.SelectLocation);
      }
      else if (m_resTest != null && m_resTest is OtdrTest)
      {
        OtdrTest otdrTest = m_resTest as OtdrTest;
        int wIdx = (otdrTest != null ? otdrTest.GetWorstEventIndex() : -1);
        double wLoc = otdrTest.GetEventLocationRelativeToEnd1(wIdx);
        SelectLocation(wLoc);
      }

      if (m_eventSync != null)
      {
        // Subscribe only after the initial selection, so that later selections made in other views
        // move this cursor.
        m_eventSync.EventSelected += new OtdrEventSync.SelectDelegate(SelectLocation);
      }

    }

    /// <summary>
    /// Handler for Paint.
    /// </summary>
    private void panelEx1_Paint(object sender, PaintEventArgs e)
    {
      // Buttons are repositioned on every paint so they stay 10 px above the panel bottom. At the
      // designer size of 717x336 with 30 px buttons, btnY = 296 and the save button sits at x =
      // 717 - 251 - 20 = 446.
      int btnY = panelEx1.Height - buttonTraceViewer.Height - 10;
      buttonTraceViewer.Location = new Point(20, btnY);
      buttonSaveBelcore.Location = new Point(panelEx1.Width - buttonSaveBelcore.Width - 20, btnY);

      // The graph fills the area above the buttons, inset by 10 px on each side. At 717x296 this
      // gives a rectangle at (10,10) of size 697x276.
      RectangleF r = new RectangleF();
      r.Location = new PointF(0.0f, 0.0f);
      r.Width = (float)panelEx1.Width;
      r.Height = (float)btnY;
      r.Inflate(-10, -10);
      m_graph.Draw(e.Graphics, r);
    }

    /// <summary>
    /// Handler for Click event.
    /// </summary>
    private void buttonTraceViewer_Click(object sender, EventArgs e)
    {
      bool bForPof = (m_plotData != null) ? (m_plotData.TestType == TestID.POF_EXT_RESULTS || m_plotData.TestType == TestID.POF_COR_RESULTS) : false;
      FiberEnd fiberEnd = FiberEnd.End1;
      // The corrected POF result and the high-end and bidirectional OTDR results open the viewer
      // on End2; everything else opens on End1.
      if ((bForPof && m_plotData.TestType == TestID.POF_COR_RESULTS) || (!bForPof && (m_plotData.TestType == TestID.OtdrEnd2 || m_plotData.TestType == TestID.OtdrBidirAvg)))
        fiberEnd = FiberEnd.End2;
      OtdrTraceViewDialog dialog = new OtdrTraceViewDialog(MainForm.ActiveLwFile, fiberEnd, bForPof, this);
      dialog.ShowDialog(this);
      dialog.Dispose();

      DocForm form = LinkWareApp.MF.ActiveMdiChild as DocForm;
      if (form != null)
      {
        // Find row which may be under the cursor
        int cursorIndex = form.LwFile.CurrentRow;
        // Capture the cursor row and the scroll position before RefreshList rebuilds the list, so
        // MoveTo can restore both afterwards.
        int firstViewedRow = form.List.FirstDisplayedScrollingRowIndex;

        form.RefreshList();
        form.MoveTo(cursorIndex, firstViewedRow);
      }

      // In case the viewer window popped the main window
      LinkWareApp.MF.BringToFront();
    }

    /// <summary>
    /// Handler for Click event.
    /// </summary>
    private void buttonSaveBelcore_Click(object sender, EventArgs e)
    {
      IOtdrResult otdrTest = m_testRec.GetOtdrInterface();

      // Bellcore data is loaded at most once per form. The flag is set only after a successful
      // load, so a failed load is retried on the next click.
      if (otdrTest != null && !m_initBellcore)
      {
        bool ret = ( m_resTest.TestType == TestID.OtdrEnd1 )
          ? otdrTest.LoadBellcoreData(m_plotData, FiberEnd.End1)
          : otdrTest.LoadBellcoreData(m_plotData, FiberEnd.End2);

        if (!ret){
          // Returning here skips both the save dialog and the usage log.
          MessageBox.Show("Tester not supported.", LinkWareApp.Name);
          return;
        }

        m_initBellcore = true;
      }

      BellcoreSaveDialog form = new BellcoreSaveDialog(m_plotData, m_testRec, m_resTest);
      form.ShowDialog();

      UsageTracker.Log("lwpc.exportToFile.bellcore", "graphDetail");
    }

    /// <summary>
    /// Setup a Cursor marker at the event location
    /// </summary>
    /// <param name="eventIdx">index of event in the merged event list</param>
    /// <param name="testType">test type the event belongs to</param>
    private void SetMarker(int eventIdx, TestID testType)
    {
      if (eventIdx == -1 || testType == TestID.NotSet || !(m_resTest is OtdrTest))
        return;

      OtdrTest test = m_resTest as OtdrTest;
      // The event must belong to this test's type and its index must be within the merged event
      // list.
      if (test != null && test.TestType == testType && eventIdx < test.GetMergedEventCount())
      {
        MergedEvent mEvent = test.GetMergedEvent(eventIdx);

        if (mEvent == null || mEvent.Location == null || mEvent.Location.IsValid == false)
          return;

        double location = UnitMgr.LengthValue(mEvent.Location.Value);
        // One cursor marker is created on first use and then only moved. If AddGraphMarker returns
        // null, nothing is redrawn, and the next call tries to create it again.
        if (m_eventMarker == null)
        {
          m_eventMarker = m_graph.AddGraphMarker(GraphMarker.Type.Cursor, location,
            Color.Fuchsia, System.Drawing.Drawing2D.DashStyle.Solid, false);

          m_graph.MoveMarkerOnTop(GraphMarker.Type.Cursor);

          if (m_eventMarker == null)
            return;
        }

        // move marker
        m_eventMarker.X = location;

        // redraw
        panelEx1.Invalidate();
      }
    }

    /// <summary>
    /// Delegate called when other UI element select an event.
    /// This function highlight the event to the user
    /// </summary>
    /// <param name="location">selected event location</param>
    private void SelectLocation(double location, Form form = null)
    {
      if (!Double.IsNaN(location) && m_graph != null)
      {
        // reverse the location when on second's end
        if (m_resTest is OtdrTest && m_resTest.TestType == TestID.OtdrEnd2)
          location = ((m_resTest as OtdrTest).GetEnd1Location() - location);

        // The reversal above works on the incoming value, and only the result is passed through
        // UnitMgr.LengthValue.
        location = UnitMgr.LengthValue(location);
        if (m_eventMarker == null)
        {
          m_eventMarker = m_graph.AddGraphMarker(GraphMarker.Type.Cursor, location,
            GraphConfig.OtdrMarkerColor(GraphMarker.Type.Cursor), System.Drawing.Drawing2D.DashStyle.Solid, false);

          m_graph.MoveMarkerOnTop(GraphMarker.Type.Cursor);

          if (m_eventMarker == null)
            return;
        }

        // move marker
        m_eventMarker.X = location;

        // redraw
        panelEx1.Invalidate();
      }
    }
  }
}
