/*
 * Shows the OTDR traces of a LinkWare file on a ZedGraph graph, next to a fiber list, an event
 * table and info tabs for the active trace. The constructor subscribes form handlers to the
 * TraceViewerState events, so most screen refreshes are driven by that state object rather than
 * called directly. Load localizes the controls, hooks the graph's mouse events, sets up the graph
 * and only then calls m_stateMgr.Initialize, which fills the fiber list through FiberListBuilt.
 * Clicks and arrow keys on the fiber list first record an AddToGraphMethod; the following
 * SelectedIndexChanged reads it and turns it into a state-manager call. The file synch object
 * lives from construction until the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using TextLib;
using ZedGraph;
using LinkWareData;
using TesterInterfaceBase;
using LinkWare.Properties;

namespace LinkWare
{
  public partial class OtdrTraceViewDialog : Form
  {
    /// <summary>
    /// Wraps the ZedGraph control; ZedCtrl is cast to ZedGraphControl in the constructor to reach
    /// its zoom and scroll events.
    /// </summary>
    private Graph                 m_graph;
    /// <summary>
    /// Holds fiber, trace, marker and event state; its events, subscribed in the constructor,
    /// update the controls.
    /// </summary>
    private TraceViewerState      m_stateMgr;
    private LinkWareFile          m_lwFile;
    /// <summary>
    /// Built from m_lwFile in the constructor and disposed in FormClosing.
    /// </summary>
    private LinkWareFileSynch     m_lwfileSynch;

    /// <summary>
    /// Set by the fiber list's MouseDown and KeyDown handlers, read by SelectedIndexChanged, then
    /// reset to DoNothing.
    /// </summary>
    private AddToGraphMethod      m_addMethod;
    /// <summary>
    /// True when the last mouse press on the fiber list was the right button; SelectedIndexChanged
    /// clears it once it opens the context menu.
    /// </summary>
    private bool                  m_rtBtnFibList;
    private bool                  m_rtBtnTraceList;
    /// <summary>
    /// Index of the fiber list item a context menu was opened for, or -1 when there is none.
    /// </summary>
    private int                   m_contextMenuFiberListIdx;
    private int                   m_zooming;
    private bool                  m_clearingzoom;
    private Point                 m_mouseLocation;
    private bool                  m_eventTblMouseOrKeyDown;

    private System.Windows.Forms.ToolTip m_toolTip;          // tool tip for the Graph
    private System.Windows.Forms.ToolTip m_toolTipNearEnd;
    private System.Windows.Forms.ToolTip m_toolTipFarEnd;
    private string                m_toolTipNearEndText;
    private string                m_toolTipFarEndText;
    private bool                  m_showToolTips;     // true => we want tool tips on the graph when the mouse moves

    private MouseGraphState       m_mouseGraphState;

    /// <summary>
    /// Built over m_graph; Load subscribes to its ZoomChanged, and OnGraphCursorChanged reads its
    /// MagnificationValue.
    /// </summary>
    private ZoomMgr               m_zoomMgr;
    private ZoomMgr.MagListIndex  m_zoomMenuIndex;
    private GraphMarker           m_draggingMarker;
    private ImageObj              m_valtevikLogo;

    /// <summary>
    /// Passed to m_stateMgr.Initialize in Load to choose which fiber end is active first.
    /// </summary>
    private FiberEnd              m_initialEndToActivate;

    // Used to initiate the duplex view when not using remote control.  The act of initializing the viewer
    // occurs as part of the distance calculation.  That sets to default selection and mode, causing the
    // duplex button commands to be disabled to the user's dismay.  The event handler for this is only
    // called when initializing the distance caluculation first time or reinit-ing when an offline dat file
    // is selected in the OffLineOtdrTest dialog
    //
    // DUPLEX
    private bool                  m_initalSelectRTT;

    private double                m_reZoomVal; 
    private AxisRectangle         m_rezoomTarget;

    private FormPositionMgr       m_posMgr;

    /// <summary>
    /// The cursor the graph should show (Hand or Cross); OnGraphCursorChanged puts it back whenever
    /// ZedGraph replaces it.
    /// </summary>
    private Cursor                m_graphMouseCursor;

    private System.ComponentModel.IContainer components;
    private PanelEx panelTop;
    private ListViewEx listViewEx1;
    private ImageList imageList1;
    private ColumnHeader columnHeader1;
    private ListViewEx listViewEx2;
    private ColumnHeader columnHeader2;
    private DevComponents.DotNetBar.Bar toolbar1;
    private ButtonItem tbPrint;
    private ButtonItem tbZoomIn;
    private ButtonItem tbZoomOut;
    private ButtonItem tbNextEvent;
    private ButtonItem tbStack;
    private ButtonItem tbAlign;
    private ButtonItem tbCursorLeft;
    private ButtonItem tbCursorRight;
    private ButtonItem tbOffsetUp;
    private ButtonItem tbOffsetDown;
    private DataGridViewX dataGridViewX1;
    private System.Windows.Forms.Label labelActiveTrace2;
    private System.Windows.Forms.Label labelActiveTrace1;
    private LabelX labelXLoss;
    private LabelX labelXOrl;
    private LabelX labelXAttnCoeff;
    private LabelX labelXLength;
    private LabelX labelX606A1;
    private LabelX labelX606A6;
    private LabelX labelX606A5;
    private LabelX labelX606A4;
    private LabelX labelX606A3;
    private LabelX labelX606A2;
    private LabelX labelXFiberType1;
    private LabelX labelX606A8;
    private LabelX labelX606A7;
    private LabelX labelXDisplayMode;
    private Process process1;
    private ButtonItem tbClearAllOffsets;
    private System.Windows.Forms.Timer timer1;
    private ButtonItem tbNextGroup;
    private ButtonItem tbDisplayMode;
    private ButtonItem tbPrevGroup;
    private LabelX labelXModule;
    private LabelX labelXTester;
    private LabelX labelXDate;
    private LabelX labelXOper;
    private System.Windows.Forms.Label labelActiveTrace3;
    private PrintDocument printDocument1;
    private PrintDialog printDialog1;
    private ButtonItem tbSave;
    private PanelEx panelLeft;
    private ImageList imageList2;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel toolStripStatusLabel1;
    private ToolStripStatusLabel toolStripStatusLabel2;
    private ButtonItem tbZoom;
    private LabelX lblPulseWidthVal;
    private LabelX lblResolutionVal;
    private LabelX lblRangeVal;
    private LabelX lblPulseWidth;
    private LabelX lblResolution;
    private LabelX lblRange;
    private LabelX lblOtdrType;
    private LabelX lblEndThresholdVal;
    private LabelX lblEndThreshold;
    private LabelX lblThresholdVal;
    private LabelX lblThreshold;
    private LabelX lblAvgTimeVal;
    private LabelX lblAvgTime;
    private LabelX lblBackCoefVal;
    private LabelX lblBackCoef;
    private System.Windows.Forms.Label labelActiveTrace4;
    private System.Windows.Forms.Timer timerRezoom;
    private ButtonItem tbSegment;
    private ButtonX buttonAddEvent;
    private ButtonX buttonEditEvent;
    private ButtonX buttonDeleteEvent;
    private ButtonItem tbOffsetLeft;
    private ButtonItem tbOffsetRight;
    private System.Windows.Forms.Label labelWavelengthEnd3;
    private System.Windows.Forms.Label labelWavelengthEnd1;
    private System.Windows.Forms.Label labelWavelengthEnd4;
    private System.Windows.Forms.Label labelWavelengthEnd2;
    private GroupPanel groupPanelCursorMark;
    private System.Windows.Forms.Label labelCurMarkAttnCoef;
    private System.Windows.Forms.Label labelCurMarkLoss;
    private System.Windows.Forms.Label labelCurMarkLength;
    private System.Windows.Forms.Label labelMark;
    private System.Windows.Forms.Label labelCursor;
    private System.Windows.Forms.Label labelMarkLocValue;
    private System.Windows.Forms.Label labelCursorLocValue;
    private System.Windows.Forms.Label labelCurMarkAttnCoefValue;
    private System.Windows.Forms.Label labelCurMarkLossValue;
    private System.Windows.Forms.Label labelCurMarkLengthValue;
    private ButtonItem tbSetMark;
    private LabelX labelCursorColor;
    private LabelX labelMarkColor;
    private ButtonX buttonUndoEventMod;
    private LabelX labelBendDetectionVal;
    private LabelX labelBendDetection;
    private LabelX labelSplitterVal;
    private LabelX labelSplitter;
    private LabelX labelBendThresholds;
    private LabelX labelThresholdVal3;
    private LabelX labelThreshold3;
    private LabelX labelThresholdVal2;
    private LabelX labelThreshold2;
    private LabelX labelThresholdVal1;
    private LabelX labelThreshold1;
    private LabelX labelXSegmentStop;
    private LabelX labelXSegmentStart;
    private ExpandableSplitter expandableSplitterLeftRight;
    private ExpandableSplitter expandableSplitterTopBot;
    private PanelEx panelBottom;
    private System.Windows.Forms.TabControl tabControlInfo;
    private System.Windows.Forms.TabPage tabPageActiveTrace;
    private PanelEx panelActiveFiber;
    private System.Windows.Forms.TabPage tabPageOverallResults;
    private PanelEx panelOverallResults;
    private System.Windows.Forms.TabPage tabPageEvents;
    private System.Windows.Forms.TabPage tabPageSettings;
    private System.Windows.Forms.TabPage tabPageCursorMark;
    private PanelEx panelCursorMark;
    private PanelEx panelEvents;
    private PanelEx panelSettings;
    private DataGridViewTextBoxColumn Column1;
    private DataGridViewTextBoxColumn Column2;
    private DataGridViewTextBoxColumn Column3;
    private DataGridViewTextBoxColumn Column4;
    private DataGridViewTextBoxColumn Column5;
    private DataGridViewTextBoxColumn Column6;
    private DataGridViewTextBoxColumn Column7;

    /// <summary>
    /// Getter compares against Cursors.Hand only, so any cursor other than Hand reads as false; the
    /// setter also pushes the choice straight to the graph control.
    /// </summary>
    private bool IsDragDropCursor
    {
      get { return m_graphMouseCursor == Cursors.Hand; }
      set
      {
        if (value)
          m_graphMouseCursor = Cursors.Hand;
        else
          m_graphMouseCursor = Cursors.Cross;

        m_graph.ZedCtrl.Cursor = m_graphMouseCursor;
      }
    }

    /// <summary>
    /// The optional arguments default to the default FiberEnd, no initial RTT selection and no
    /// parent to center on. Nothing is loaded here; the data is only read in Load.
    /// </summary>
    public OtdrTraceViewDialog(LinkWareFile lwFile, FiberEnd endToActivate = default(FiberEnd), bool initSelectRTT = false, Form parentForm = null)
    {
      InitializeComponent();

      this.m_graph = new Graph();
      this.m_stateMgr = new TraceViewerState();
      m_stateMgr.FiberListBuilt += InitializeFiberList;
      // Handlers on one event run in the order they are added, so traces are reordered before the
      // graph is redrawn and before the toolbar and count are refreshed.
      m_stateMgr.DisplayedFibersChanged += ReorderTraces;
      m_stateMgr.DisplayedFibersChanged += ReDrawGraph;
      m_stateMgr.DisplayedFibersChanged += UpdateToolBar;
      m_stateMgr.DisplayedFibersChanged += UpdateDisplayedFiberCount;
      m_stateMgr.FiberDisplayStateChanged += UpdateFiberAppearanceInList;
      m_stateMgr.FiberDisplayStateChanged += UpdateFiberOnGraph;
      m_stateMgr.TraceDisplayStateChanged += UpdateTraceListItem;
      
      m_stateMgr.TraceOffsetChanged += UpdateToolBar;
      m_stateMgr.TraceOffsetChanged += OnTraceOffsetsChanged;

      m_stateMgr.DisplayOptionsChanged += UpdateDisplayModeText;
      m_stateMgr.DisplayOptionsChanged += UpdateNextPrevButtons;

      m_stateMgr.FirstFiberGroupDisplayed += DisablePrevGroupButton;
      m_stateMgr.LastFiberGroupDisplayed += DisableNextGroupButton;

      m_stateMgr.ActiveFiberChanged += MakeActiveFiberVisibleInList;
      m_stateMgr.ActiveFiberChanged += UpdateTraceList;

      m_stateMgr.GroupChanged += ScrollFiberListToActiveItems;

      // One change of active trace refreshes the markers, the active trace tab, the event table,
      // overall results, settings and end names, in that order.
      m_stateMgr.ActiveTraceChanged += UpdateMarkersOnGraph;
      m_stateMgr.ActiveTraceChanged += UpdateActiveTraceTab;
      m_stateMgr.ActiveTraceChanged += UpdateEventTable;
      m_stateMgr.ActiveTraceChanged += UpdateOverallResultsTab;
      m_stateMgr.ActiveTraceChanged += UpdateOtdrSettingsTab;
      m_stateMgr.ActiveTraceChanged += UpdateEndNames;

      m_stateMgr.PreClearTraceData += ClearDisplayedTraces;
      m_stateMgr.MarkerLocationChanged += SetMarkerLocation;
      m_stateMgr.MarkerLocationChanged += UpdateCursorMarkDiffLocation;

      m_stateMgr.TraceSpanEditing += UpdateUIEnable;
      m_stateMgr.PromptToSaveSpan += PromptToSaveSegment;
      // A changed span reuses the same event table and overall results refreshes as a change of
      // active trace.
      m_stateMgr.TraceSpanChanged += UpdateEventTable;
      m_stateMgr.TraceSpanChanged += UpdateOverallResultsTab;
      m_stateMgr.CursorMarkDifferenceChanged += UpdateCursorMarkDifference;
      m_stateMgr.FiberNameChanged += UpdateFiberName;

      m_stateMgr.AddEventStart += ShowAddEventDialog;
      m_stateMgr.EditEventStart += ShowEditEventDialog;
      m_stateMgr.SelectedEventChanged += UpdateEventSelection;


      // Load returns at once when this is null, so the dialog then stays without text or data.
      m_lwFile = lwFile;
      m_lwfileSynch = new LinkWareFileSynch(m_lwFile);
      m_contextMenuFiberListIdx = -1;
      // A plain selection activates a single fiber until a mouse press or key says otherwise.
      m_addMethod = AddToGraphMethod.SelectedItem;
      m_zoomMenuIndex = ZoomMgr.MagListIndex.Invalid;
      m_rtBtnFibList = false;
      m_rtBtnTraceList = false;
      m_zooming = 0;
      m_mouseLocation = Point.Empty;
      m_eventTblMouseOrKeyDown = false;
      m_showToolTips = true;
      m_mouseGraphState = new MouseGraphState();
      m_zoomMgr = new ZoomMgr(m_graph);
      m_initialEndToActivate = endToActivate;
      m_initalSelectRTT = initSelectRTT;

      ((ZedGraphControl)this.m_graph.ZedCtrl).ZoomEvent += new ZedGraphControl.ZoomEventHandler(OnGraphZoomed);
      ((ZedGraphControl)this.m_graph.ZedCtrl).ScrollEvent += new System.Windows.Forms.ScrollEventHandler(OnScrolled);

      // Form position is read from and saved to the settings through these two delegates;
      // parentForm may be null.
      m_posMgr = new FormPositionMgr(this, MySettings.GetOtdrPosition, MySettings.SetOtdrPosition, 0);
      m_posMgr.ParentToCenterTo = parentForm;
    }


    /// <summary>
    /// Runs setup in a fixed order: texts, graph hooks, graph config, panel sizes, then state
    /// initialization, because Initialize raises events whose handlers write to these controls.
    /// </summary>
    private void OtdrTraceViewDialog_Load(object sender, EventArgs e)
    {
      if (m_lwFile == null)
        return;

      this.Text = Txt.OTDR_TRACE_VIEWER;

      tbPrint.Tooltip = Txt.MPRINT;
      tbSave.Tooltip = Txt.SAVE;
      tbZoomIn.Tooltip = Txt.ZOOM_IN;
      tbZoomOut.Tooltip = Txt.ZOOM_OUT;
      tbZoom.Tooltip = Txt.MZOOM;
      tbCursorLeft.Tooltip = Txt.CURSOR_LEFT;
      tbCursorRight.Tooltip = Txt.CURSOR_RIGHT;
      tbNextEvent.Tooltip = Txt.NEXT_EVENT;
      tbSetMark.Tooltip = Txt.SET_MARK;
      tbStack.Tooltip = Txt.M_STACK_TRACES; 
      tbAlign.Tooltip = Txt.M_ALIGN_TRACES;
      tbOffsetUp.Tooltip = Txt.SHIFT_UP;
      tbOffsetDown.Tooltip = Txt.SHIFT_DOWN;
      tbOffsetLeft.Tooltip = Txt.MSHIFT_LEFT;
      tbOffsetRight.Tooltip = Txt.MSHIFT_RIGHT;
      tbClearAllOffsets.Tooltip = Txt.CLEAR_ALL_OFFSETS;
      tbDisplayMode.Text = Txt.TRACE_OVERLAY;
      tbSegment.Text = Txt.OTDR_SPAN;

      tabPageActiveTrace.Text = Txt.ACTIVE_TRACE;
      tabPageOverallResults.Text = Txt.OVERALL_RES;
      tabPageEvents.Text = Txt.M_EVENTS;
      tabPageSettings.Text = Txt.SETTINGS;
      tabPageCursorMark.Text = Txt.MARK_CURSOR_DIFF;

      tabControlInfo.SelectedIndex = 2;
      tabControlInfo.SelectedIndex = 0;

      try
      {
        this.m_graph.ZedCtrl.MouseClick += new MouseEventHandler(OnGraphMouseClick);
        this.m_graph.ZedCtrl.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(OnZedGraphCustomContextMenu);
        this.m_graph.ZedCtrl.MouseMove += OnGraphMouseMove;
        this.m_graph.ZedCtrl.MouseLeave += OnGraphMouseLeave;
        this.m_graph.ZedCtrl.MouseEnter += OnGraphMouseEnter;
        this.m_graph.ZedCtrl.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(OnGraphMouseDown);
        this.m_graph.ZedCtrl.CursorChanged += OnGraphCursorChanged;
        // Turns off ZedGraph's own step zoom, panning and wheel zoom, so the view changes only
        // through this dialog's handlers and ZoomMgr.
        this.m_graph.ZedCtrl.ZoomStepFraction = 0.0;
        this.m_graph.ZedCtrl.IsEnableHPan = false;
        this.m_graph.ZedCtrl.IsEnableVPan = false;
        this.m_graph.ZedCtrl.IsEnableWheelZoom = false;

        m_toolTip = new System.Windows.Forms.ToolTip();
        m_toolTip.UseFading = true;
        m_toolTipNearEnd = new System.Windows.Forms.ToolTip();
        m_toolTipNearEnd.UseFading = true;
        m_toolTipFarEnd = new System.Windows.Forms.ToolTip();
        m_toolTipFarEnd.UseFading = true;
        // timer1 runs every 100 ms from here on; timerRezoom only gets its interval and is not
        // started here.
        timer1.Interval = 100;
        timer1.Start();
        timerRezoom.Interval = 100;

        // GraphConfig gets MyPointValueHandler, but ZedGraph's own point value display is then
        // switched off, so graph hints come from the ToolTip fields created above.
        GraphConfig.SetupForOtdrTraceViewer(this.m_graph, panelTop, MyPointValueHandler);
        m_graph.ZedCtrl.IsShowPointValues = false;

        // Header texts go by column position, so the grid needs at least seven columns in the
        // order location, type, status, loss, reflectance, attenuation coefficient, notes.
        dataGridViewX1.Columns[0].HeaderText = Txt.LOCATION;
        dataGridViewX1.Columns[1].HeaderText = Txt.TYPE;
        dataGridViewX1.Columns[2].HeaderText = Txt.STATUS;
        dataGridViewX1.Columns[3].HeaderText = Txt.LOSS_PNT;
        dataGridViewX1.Columns[4].HeaderText = Txt.REFLECT;
        dataGridViewX1.Columns[5].HeaderText = Txt.ATTN_COEFF_ABBRV;
        dataGridViewX1.Columns[6].HeaderText = Txt.NOTES;

        buttonAddEvent.Text = Txt.ADD_0DB_EVENT;
        buttonEditEvent.Text = Txt.EDIT_EVENT;
        buttonDeleteEvent.Text = Txt.DELETE_EVENT;
        buttonUndoEventMod.Text = Txt.UNDO_EVENT_CHANGE;

        // Only Add is usable at first; edit, delete and undo start disabled.
        buttonEditEvent.Enabled = false;
        buttonDeleteEvent.Enabled = false;
        buttonUndoEventMod.Enabled = false;

        groupPanelCursorMark.Text = Txt.BETWEEN_CURSOR_MARK;
        labelCursor.Text = Txt.CURSOR_LOCATION;
        labelMark.Text = Txt.MARK_LOCATION;
        labelCurMarkLength.Text = Txt.LEN_CHOICE_PNT;
        labelCurMarkLoss.Text = Txt.LOSS_PNT;
        labelCurMarkAttnCoef.Text = Txt.ATTN_COEFF_ABBRV;

        // Every cursor and mark readout shows NOT_SET until a location is known.
        labelCursorLocValue.Text = Txt.NOT_SET; 
        labelMarkLocValue.Text = Txt.NOT_SET;
        labelCurMarkLengthValue.Text = Txt.NOT_SET;
        labelCurMarkLossValue.Text = Txt.NOT_SET;
        labelCurMarkAttnCoefValue.Text = Txt.NOT_SET;


        labelCursorColor.BackColor = Color.Transparent;
        labelMarkColor.BackColor = Color.Transparent;

        listViewEx1.ShowItemToolTips = true;

        // A negative stored size means none was saved yet: the designer size is kept and saved.
        // For example, PanelBottomHeight -1 with a 200 pixel panel stores 200, and the next Load
        // restores 200.
        if (PanelBottomHeight >= 0)
          panelBottom.Height = PanelBottomHeight;
        else
          PanelBottomHeight = panelBottom.Height;

        if (PanelLeftWidth >= 0)
          panelLeft.Width = PanelLeftWidth;
        else
          PanelLeftWidth = panelLeft.Width;

        Image valtevikLogoImage = LinkWare.Properties.Resources.valtevik_transparent;
        // Position and size are fractions of the pane: the logo's top-left corner sits 80% across
        // and 0.5% down, and it is 19% of the pane wide and 9% tall.
        m_valtevikLogo = new ImageObj(valtevikLogoImage, 0.8, 0.005, 0.19, 0.09);
        m_valtevikLogo.Location.CoordinateFrame = CoordType.PaneFraction;
        m_valtevikLogo.Location.AlignH = AlignH.Left;
        m_valtevikLogo.Location.AlignV = AlignV.Top;

        // Initialize fires FiberListBuilt and the other state events, so it must come after all
        // controls are set up. When it fails the dialog returns Abort; an exception below gives
        // Cancel instead.
        if (!m_stateMgr.Initialize(m_lwFile, m_initialEndToActivate, m_initalSelectRTT))
        {
          this.DialogResult = System.Windows.Forms.DialogResult.Abort;
          return;
        }

        // Sets the Cross cursor and applies it to the graph control now that the graph is
        // configured.
        this.IsDragDropCursor = false;

        // Calling the handler once after subscribing makes the controls reflect the starting zoom
        // without waiting for the first change.
        m_zoomMgr.ZoomChanged += OnZoomChanged;
        OnZoomChanged(m_zoomMgr);

        UsageTracker.Log("lwpc.utility.otdrTraceViewer", "");
      }

      catch (Exception ex)
      {
        // Any exception during setup is shown with its message and ends the dialog with Cancel.
        MessageBox.Show(string.Format("{0}: \r\n{1}", Txt.TRACE_VIEWER_PROBLEM_DISPLAYING, ex.Message));
        DialogResult = DialogResult.Cancel;      
      }
    }

    /// <summary>
    /// ZedGraph changes its own cursor during interaction; this puts back m_graphMouseCursor,
    /// except at magnification 128 or above where ZedGraph's cursor is left. For example, at 64 a
    /// changed cursor is reset to Cross or Hand.
    /// </summary>
    private void OnGraphCursorChanged(object sender, EventArgs e)
    {
      if (this.m_graph.ZedCtrl.Cursor != this.m_graphMouseCursor && this.m_zoomMgr.MagnificationValue < 128.0)
        this.m_graph.ZedCtrl.Cursor = this.m_graphMouseCursor;
    }

    /// <summary>
    /// Adds one list item per fiber in list order. UpdateFiberAppearanceInList then finds the item
    /// through fi.ListIndex, so that index has to match the item's position. A null list adds
    /// nothing and leaves the status text unchanged.
    /// </summary>
    private void InitializeFiberList(List<OtdrFiberInfo> fiberList)
    {
      if (fiberList == null)
        return;

      foreach (OtdrFiberInfo fi in fiberList)
      {
        string fiberId = fi.FiberID;
        // A fiber with a null or empty ID is listed as "???".
        if (String.IsNullOrEmpty(fiberId))
          fiberId = "???";

        listViewEx1.Items.Add(fiberId);
        UpdateFiberAppearanceInList(fi);
      }

      // The status bar shows the total number of fibers added.
      toolStripStatusLabel1.Text = Txt.LIST_ITEMS + @": " + fiberList.Count;
    }
    /// <summary>
    /// Releases the file synch object made in the constructor.
    /// </summary>
    void OtdrTraceViewDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (m_lwfileSynch != null)
        m_lwfileSynch.Dispose();
    }

    /// <summary>
    /// Arrow keys move the selection without a mouse press, so they set SelectedItem and the next
    /// selection change activates that one fiber.
    /// </summary>
    private void listViewEx1_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
        m_addMethod = AddToGraphMethod.SelectedItem;
    }
    
    /// <summary>
    /// Runs before the SelectedIndexChanged the press causes, so the chosen method is in place when
    /// that handler reads it. Right button wins, then Shift, then Control; Shift+Control therefore
    /// selects a range.
    /// </summary>
    private void listViewEx1_MouseDown(object sender, MouseEventArgs e)
    {
      m_rtBtnFibList = e.Button == MouseButtons.Right;

      if (m_rtBtnFibList)
        m_addMethod = AddToGraphMethod.DoNothing;
      else if ((Control.ModifierKeys & Keys.Shift) != 0)
        m_addMethod = AddToGraphMethod.SelectedRange;
      else if ((Control.ModifierKeys & Keys.Control) != 0)
        m_addMethod = AddToGraphMethod.ToggleItem;
      else
        m_addMethod = AddToGraphMethod.SelectedItem;
    }

    /// <summary>
    /// Only the first selected index counts. The item is deselected at once, so the list's own
    /// selection never marks fibers; their look comes from images and colors. Deselecting fires
    /// this handler again, but with no selection the index is -1 and nothing happens.
    /// </summary>
    private void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
    {
      ListView.SelectedIndexCollection sic = listViewEx1.SelectedIndices;
      int fiberIdx = (sic != null && sic.Count > 0) ? sic[0] : -1;

      if (fiberIdx != -1)
      {
        listViewEx1.Items[fiberIdx].Selected = false;

        // Right click: remember the item, stop any graph change and show the fiber's context menu
        // at the item's position, if one is built.
        if (m_rtBtnFibList)
        {
          m_rtBtnFibList = false; // reset flag here vs when right button released
          m_contextMenuFiberListIdx = fiberIdx;
          m_addMethod = AddToGraphMethod.DoNothing; // context menu will handle this

          ContextMenuStrip cms = ShowContextMenuForFiberListItem();

          if (cms != null)
            cms.Show(listViewEx1, listViewEx1.Items[fiberIdx].Position);
        }
        else if (m_addMethod != AddToGraphMethod.DoNothing)
        { 
          // Shows a wait cursor while the state manager rebuilds the display for the chosen
          // action.
          Cursor oldCursor = this.Cursor;
          this.Cursor = Cursors.WaitCursor;

          if (m_addMethod == AddToGraphMethod.SelectedItem)
            m_stateMgr.ActivateFiber(fiberIdx);
          else if (m_addMethod == AddToGraphMethod.ToggleItem)
            m_stateMgr.ToggleFiberDisplay(fiberIdx);
          else if (m_addMethod == AddToGraphMethod.NextGroup)
            m_stateMgr.NextFiberGroup();
          else if (m_addMethod == AddToGraphMethod.PrevGroup)
            m_stateMgr.PrevFiberGroup();
          else if (m_addMethod == AddToGraphMethod.SelectedRange)
            m_stateMgr.ToggleRange(fiberIdx);
          
          this.Cursor = oldCursor;
          // Going back to DoNothing means a later selection change that follows no mouse press or
          // arrow key does not touch the graph.
          m_addMethod = AddToGraphMethod.DoNothing; // change back to this default
          UsageTracker.Log("lwpc.otdrTraceViewer.changeActiveFiber", "");
        }
      }
    }
    /// <summary>
    /// A null fiber or a ListIndex of -1 changes nothing. Otherwise the item's image, colors and
    /// tooltip are worked out from the fiber's display state, active end and active wavelength.
    /// </summary>
    private void UpdateFiberAppearanceInList(OtdrFiberInfo fi)
    {
      if (fi != null)
      {
        ListViewItem lvi = (fi.ListIndex != -1) ? listViewEx1.Items[fi.ListIndex] : null;

        if (lvi != null)
        {
          FiberEnd activeEnd = fi.ActiveEnd;
          int activeWavelength = fi.ActiveWavlength;
          FiberTraceDisplayState fds = fi.DisplayState;

          lvi.ImageIndex = TraceViewerColorsAndImages.FiberTraceListImageIndex(fds);
          lvi.ForeColor = TraceViewerColorsAndImages.ListForeColor(fds, activeEnd, activeWavelength);
          lvi.BackColor = TraceViewerColorsAndImages.ListBackColor(fds, activeEnd, activeWavelength);
          lvi.ToolTipText = FiberListToolTip(fi);  
        }
      }
    }
  }
}
