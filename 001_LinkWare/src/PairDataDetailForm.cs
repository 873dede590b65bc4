/*
 * Shows a copper test result as two linked list views: a summary row for each test, and a detail
 * list of that test's pairs. On load, each summary row is tagged with its test id, and the first
 * row is selected. Selecting a summary row clears the detail panel and refills it for the coax TDR
 * test or for a scalar test. The refill builds m_pairStatus and m_limitText with one entry per
 * detail row, in row order, so selecting a detail row can index them to show that pair's status
 * and limit. When the length option is feet, lengths, anomaly positions and length limits are
 * converted on copies before display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public partial class PairDataDetailForm : Form
    {
        #region Construct and Destruct

        /// <summary>
        /// Stores the result before the controls exist. A null result gives a form with localized
        /// headers and no rows.
        /// </summary>
        public PairDataDetailForm( ICopperResult copperRes )
        {
            m_copperRes = copperRes;
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) ) {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Private Data

        /// <summary>
        /// Result shown by the form, set once here and read by every display method.
        /// </summary>
        private ICopperResult m_copperRes;
        /// <summary>
        /// Status per detail row, with index i matching listViewDetail row i. It is null while no
        /// test is displayed.
        /// </summary>
        private List<ResultStatus> m_pairStatus;
        /// <summary>
        /// Limit text per detail row, with the same indexing as m_pairStatus. It can be null or
        /// shorter than m_pairStatus, so readers bounds-check it separately.
        /// </summary>
        private List<string> m_limitText;

        private IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private ListView listViewSummary;
        private ColumnHeader columnHeaderPair;
        private ColumnHeader columnHeaderMeas;
        private ColumnHeader columnHeaderLim;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderStatus;
        private ListView listViewDetail;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        private DevComponents.DotNetBar.LabelX labelXLimVal;
        private DevComponents.DotNetBar.LabelX labelXStatus;
        private DevComponents.DotNetBar.LabelX labelXDetailName;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDetail;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSummary;

        #endregion

        #region Private Methods

        /// <summary>
        /// Column indices follow the AddRange order in InitializeComponent. The third detail column
        /// starts untitled and gets a header only when an anomaly is shown.
        /// </summary>
        void Localize()
        {
            gpSummary.Text = Txt.SUMMARY;
            gpDetail.Text = Txt.TAB_DETAIL;

            // ListView header
            listViewSummary.Columns[ 0 ].Text = Txt.NAME;
            listViewSummary.Columns[ 1 ].Text = Txt.PAIR_PNT;
            listViewSummary.Columns[ 2 ].Text = Txt.MEASURED;
            listViewSummary.Columns[ 3 ].Text = Txt.LIMIT_PNT;
            listViewSummary.Columns[ 4 ].Text = Txt.STATUS;

            listViewDetail.Columns[ 0 ].Text = Txt.PAIR_PNT;
            listViewDetail.Columns[ 1 ].Text = Txt.MEASURED;
            listViewDetail.Columns[ 2 ].Text = "";
        }

        /// <summary>
        /// Clears the shared lists along with the labels and rows, so a detail selection can never
        /// show the status of a previously displayed test.
        /// </summary>
        void ClearDetailPanel()
        {
            DisplayImpedAnomalyLabel( false );
            ClearPairStatusAndLimit();
            labelXDetailName.Text = "";
            labelXLimVal.Text = "";
            listViewDetail.Items.Clear();
            m_pairStatus = null;
            m_limitText = null;
        }

        /// <summary>
        /// Only Tdr is handled outside the scalar path. Every other tag is cast to TestIDScalar,
        /// which matches because the summary tags were made by casting TestIDScalar values to
        /// TestID.
        /// </summary>
        void DisplayDetail( TestID testType )
        {
            ClearDetailPanel();

            if( testType == TestID.Tdr )
            {
                DisplayTdrDetail();
            }
            else 
            {
                DisplayScalarDetail( (TestIDScalar)testType );
            }
        }

        /// <summary>
        /// Shows the coax measurement as a single row. m_limitText gets its one "+/-" entry only
        /// when a high limit exists; otherwise it stays null and the limit label stays blank.
        /// </summary>
        void DisplayTdrDetail()
        {
            TdrCoaxTest coax = m_copperRes?.GetTdrCoaxTest();
            if( coax == null ) {
                return;
            }

            // Display name
            labelXDetailName.Text = EnumString.Text( TestID.Tdr );

            // Display limit
            SingleMeasurement sm = coax.Measurement;
            if( sm == null ) {
                return;
            }
            MeasParam hi = sm.LimitHi;
            MeasParam lo = sm.LimitLo;

            labelXLimVal.Text = "";
            if( hi != null ) {
                m_limitText = new List<string>()
                {
                    Txt.LIMIT_PNT + "  +/-" + DataString.Text( hi, true, false )
                };
            }

            // Display measured value
            MeasParam meas = sm.Measured;
            if( meas != null )
            {
                ListViewItem item = listViewDetail.Items.Add( "coax" );
                if( item != null )
                {
                    item.SubItems.Add( DataString.Text( meas, true, false ) );
                    // Coax rows use the RedBlack colour scheme, whereas scalar rows use
                    // RedBlueBlack.
                    item.ForeColor = StatusColor.RedBlack( sm.Status );

                    // Color the pair number too
                    item.SubItems[ 0 ].ForeColor = StatusColor.RedBlack( sm.Status );

                    m_pairStatus = new List<ResultStatus>();
                    m_pairStatus.Add( sm.Status );

                    // Fills the status and limit labels for row 0 directly, since this path
                    // selects no row.
                    DisplayPairStatusAndLimit( 0 );
                }
            }
        }

        /// <summary>
        /// For many of the copper scalar tests... not the normal Noise or SNR tests.
        /// </summary>
        /// <param name="scalarType"></param>
        void DisplayScalarDetail( TestIDScalar scalarType )
        {
            // A null result yields a null scalar here, so the early return below also covers that
            // case before m_copperRes is dereferenced.
            ScalarTest scalar = m_copperRes?.GetScalarTest( scalarType );
            // Anomaly positions come only from the ImpedanceAnomalyM results, and only when the
            // impedance test is shown. For every other test testAnom is null and the third column
            // stays empty.
            ScalarTest testAnom = ( m_copperRes != null && scalarType == TestIDScalar.Impedance ) 
                ? m_copperRes.GetScalarTest( TestIDScalar.ImpedanceAnomalyM ) : null;
            if( scalar == null ) {
                return;
            }

            // Display name
            labelXDetailName.Text = EnumString.Text( scalarType );

            // Display limit
            SingleMeasurement shortestMeas = scalar.GetWorstMarginMeasurement();
            if( scalarType == TestIDScalar.LengthCopper ) {
                shortestMeas = scalar.GetShortestLength(); // Displays shortest pair because it is determined by the shortest length
            }
            // This is the pair whose row is selected at the end. Without a measurement it falls
            // back to PairID 0, and a row is highlighted only if some pair equals 0.
            PairID highlitePair = ( shortestMeas != null ) ? shortestMeas.Pair : 0;

            // This label shows the highlighted pair's limit until a detail row's own limit
            // replaces it.
            labelXLimVal.Text = LimitText( scalar.TestType, shortestMeas, true );

            // Just needed to modify the pair labels to accommodate the four pair option to say "Average" to report the
            // pair average instead of "Pair 5". If pair average in multi-pair results ever displayed a name for it we
            // could just remove this.
            TwistedPairLabels pairLabels = m_copperRes.GetPairLabels( (TestID)scalarType );
            if( pairLabels == null )
            {
                pairLabels = new TwistedPairLabels( (TestID)scalarType ); // Doesn't happen
            }
            pairLabels.ModifyPair( PairID.PairAvg, Txt.AVG );

            // Display measured pair values
            m_pairStatus = new List<ResultStatus>();
            m_limitText = new List<string>();

            ListViewItem hiItem = null;
            foreach( PairID pair in scalar.Pairs )
            {
                SingleMeasurement meas = scalar.GetMeasurement( pair );
                MeasParam param = meas?.Measured;
                // Pairs with no measured value get neither a row nor list entries.
                if( param != null )
                {
                    string pairTxt = pairLabels[ pair ];

                    ListViewItem item = listViewDetail.Items.Add( pairTxt );
                    if( item != null )
                    {
                        if( scalar.TestType == TestID.LengthCopper && UnitMgr.LengthOptionIsFeet() )
                        {
                            // A copy is converted, so the stored measurement keeps its meters.
                            param = MeasParam.Clone( param );
                            param.Value = UnitMgr.LengthValue( param.Value );
                            param.Units = MeasUnits.Feet;
                            param.Precision = 0;
                        }

                        // Status colour is applied to the whole row and then to subitem 0 as well.
                        item.SubItems.Add( DataString.Text( param, true, false ) );
                        item.ForeColor = StatusColor.RedBlueBlack( meas.Status );

                        // Color the pair number too
                        item.SubItems[ 0 ].ForeColor = StatusColor.RedBlueBlack( meas.Status );

                        m_pairStatus.Add( meas.Status );
                        // Uses the per-pair limit with its label, so selecting a row shows the
                        // "Limit" prefix.
                        m_limitText.Add( LimitText( scalar.TestType, meas, true ) );

                        if( pair == highlitePair) {
                            hiItem = item;
                        }

                        // Display anomalies
                        if( testAnom != null )
                        {
                            // An empty string means the pair has no anomaly, so no third cell is
                            // added. The header is titled as soon as any pair has one.
                            string anom = ImpedanceAnomalyText( pair, testAnom );
                            if( !string.IsNullOrEmpty( anom ) )
                            {
                                DisplayImpedAnomalyLabel( true );
                                item.SubItems.Add( anom );
                            }
                        }
                    }
                }
            }

            if( hiItem != null ) {
                // Setting Selected raises listViewDetail_SelectedIndexChanged, which fills the
                // status and limit labels from the lists built above.
                hiItem.Selected = true;
                hiItem.EnsureVisible();
            }
        }

        /// <summary>
        /// One summary row per scalar test (its worst-margin pair, the shortest pair for length),
        /// then the coax test; each Tag holds the boxed TestID that the detail panel shows.
        /// </summary>
        private void PairDataDetailForm_Load( object sender, EventArgs e )
        {
            // Runs before the null check so headers are localized even when there is no result.
            Localize();
            if( m_copperRes == null ) {
                return;
            }
            foreach( TestIDScalar testType in Enum.GetValues( typeof( TestIDScalar ) ) )
            {
                // Anomaly results are skipped here because they appear only as the third detail
                // column of the impedance test.
                if( testType == TestIDScalar.NotSet || testType == TestIDScalar.ImpedanceAnomalyM || !m_copperRes.HasScalarTest( testType ) ) {
                    continue;
                }
                ScalarTest scalar = m_copperRes.GetScalarTest( testType );
                // Picks the same pair that the detail panel highlights: the shortest pair for
                // length, and the worst margin pair for every other test.
                SingleMeasurement sm = ( testType == TestIDScalar.LengthCopper ) ? scalar?.GetShortestLength() : scalar?.GetWorstMarginMeasurement();
                if( sm == null ) {
                    continue;
                }
                MeasParam meas = null;
                if( sm.Measured != null )
                {
                    // Works on a loaded copy so the feet conversion leaves the stored meters
                    // untouched.
                    meas = new MeasParam();
                    meas.Load( sm.Measured );
                    if( testType == TestIDScalar.LengthCopper && UnitMgr.LengthOptionIsFeet() )
                    {
                        meas.Value = UnitMgr.LengthValue( meas.Value );
                        meas.Units = MeasUnits.Feet;
                        meas.Precision = 0;
                    }
                }
                TwistedPairLabels pairLabels = m_copperRes.GetPairLabels( (TestID)testType );
                // scalar is non-null here because sm came from it. The status column uses the
                // status of the whole test, not the status of the chosen pair.
                AddSummaryRow( (TestID)testType, pairLabels != null ? pairLabels[ sm.Pair ] : "", meas, LimitText( scalar.TestType, sm, false ), scalar.Status );
            }
            SingleMeasurement coax = m_copperRes.HasTdrCoaxTest() ? m_copperRes.GetTdrCoaxTest()?.Measurement : null;
            if( coax != null ) {
                // The coax measurement is shown unconverted, with its own status.
                AddSummaryRow( TestID.Tdr, "coax", coax.Measured, LimitText( TestID.Tdr, coax, false ), coax.Status );
            }
            if( listViewSummary.Items.Count > 0 ) {
                // Selecting the first row raises listViewSummary_SelectedIndexChanged, so the
                // detail panel is filled as soon as the form opens.
                listViewSummary.Items[ 0 ].Selected = true;
            }
        }

        private void AddSummaryRow( TestID testType, string pair, MeasParam meas, string limit, ResultStatus status )
        {
            ListViewItem item = listViewSummary.Items.Add( EnumString.Text( testType ) );
            // The tag is stored as a boxed int, not a TestID, because the selection handler tests
            // for int before casting.
            item.Tag = (int)testType;
            item.SubItems.Add( pair );
            item.SubItems.Add( meas != null ? DataString.Text( meas, true, false ) : "" );
            item.SubItems.Add( limit );
            item.SubItems.Add( EnumString.Text( status ) );
            item.ForeColor = StatusColor.RedBlueBlack( status );
        }

        private void listViewSummary_SelectedIndexChanged( object sender, EventArgs e )
        {
            // MultiSelect is off, so at most one index exists. With no selection the index is -1
            // and the detail panel is left unchanged.
            int index = ( listViewSummary.SelectedIndices.Count > 0 ) ? listViewSummary.SelectedIndices[ 0 ] : -1;
            if( index >= 0 )
            {
                ListViewItem item = listViewSummary.Items[ index ];
                if( item != null && item.Tag != null && item.Tag is int ) {
                    DisplayDetail( (TestID)item.Tag );
                }
            }
        }

        private void listViewDetail_SelectedIndexChanged( object sender, EventArgs e )
        {
            // An index of -1, meaning no row is selected, clears the status and limit labels.
            int index = ( listViewDetail.SelectedIndices.Count > 0 ) ? listViewDetail.SelectedIndices[ 0 ] : -1;
            DisplayPairStatusAndLimit( index );
        }

        /// <summary>
        /// Only the header changes here; anomaly cells are added per row by DisplayScalarDetail.
        /// </summary>
        private void DisplayImpedAnomalyLabel(bool display )
        {
            string txt = Txt.ANOMALY_AT_PNT;
            // Russian and Hungarian use Txt.ANOM_PNT for this header. All other
            // languages keep Txt.ANOMALY_AT_PNT.
            switch( TxtLang.Language )
            {
                case TxtLang.Lang.Russian:
                case TxtLang.Lang.Hungarian: {
                    txt = Txt.ANOM_PNT;
                } break;
            }
            listViewDetail.Columns[ 2 ].Text = display ? txt : "";
        }

        private void ClearPairStatusAndLimit()
        {
            labelXStatus.Text = "";
            labelXStatus.ForeColor = Color.Black;
            labelXLimVal.Text = "";
        }

        /// <summary>
        /// i must be inside m_pairStatus, and the limit is then checked on its own. Example: coax
        /// with no high limit gives m_pairStatus of count 1 and a null m_limitText, so i = 0 shows
        /// the status with a blank limit.
        /// </summary>
        private void DisplayPairStatusAndLimit( int i)
        {
            if( ( m_pairStatus != null ) && i >= 0 && i < m_pairStatus.Count)
            {
                labelXStatus.Text = EnumString.Text( m_pairStatus[ i ] );
                labelXStatus.ForeColor = StatusColor.RedBlueBlack( m_pairStatus[ i ] );
                labelXLimVal.Text = ( m_limitText != null && i < m_limitText.Count ) ? m_limitText[ i ] : "";
            }
            else
            {
                ClearPairStatusAndLimit();
            }
        }

        /// <summary>
        /// Convert limits, which are technically units, into printed units used eg by margin (e.g. +/- vs low-high)
        /// and unit options. This is way more complicated than expected because...
        /// -Scalar test MarginText is independent of results so it cannot produce results for individual pairs.
        /// -Units of limits are std units; we need to change them for length in feet units (we might need to change test.MarginUnits too).
        /// -Maybe the algorithms are more complicated than necessary... reduce complexity!
        /// </summary>
        /// <param name="testType"></param>
        /// <param name="sm"></param>
        /// <param name="includeLabel"></param>
        /// <returns></returns>
        private string LimitText( TestID testType, SingleMeasurement sm, bool includeLabel )
        {
            // Returns "" when the measurement or its high limit is null. A low limit alone
            // produces no text.
            string text = "";
            if( sm?.LimitHi != null )
            {
                // Loaded copies keep the feet conversion below from altering the stored limits.
                MeasParam hi = new MeasParam();
                hi.Load( sm.LimitHi );

                MeasParam lo = null;
                if( sm.LimitLo != null )
                {
                    lo = new MeasParam();
                    lo.Load( sm.LimitLo );
                }

                // If we are doing feet, we need the limit in feet, and the units changed to feet
                if( testType == TestID.LengthCopper && UnitMgr.LengthOptionIsFeet() )
                {
                    hi.Value = UnitMgr.LengthValue( hi.Value );
                    hi.Units = MeasUnits.Feet;
                    hi.Precision = 0;
                    if( lo != null )
                    {
                        lo.Value = UnitMgr.LengthValue( lo.Value );
                        lo.Precision = 0;
                        lo.Units = MeasUnits.Feet;
                    }
                }

                string limText = "";
                // With only a high limit the text is that value alone. With both, it is the low
                // value, a hyphen, then the high value, and only the high value is formatted with
                // the true flag.
                if( lo == null ) {
                    limText = DataString.Text( hi, true, false );
                }
                else {
                    limText = DataString.Text( lo, false, false );
                    limText += "-";
                    limText += DataString.Text( hi, true, false );
                }

                // The summary passes false because its column header already names the limit. The
                // detail label passes true to get the prefix and two spaces.
                text = includeLabel ? string.Format( "{0}  {1}", Txt.LIMIT_PNT, limText ) : limText;
            }
            return text;
        }

        private string ImpedanceAnomalyText( PairID pair, ScalarTest testAnom )
        {
            // Looks up the anomaly measurement of the same pair. No measurement gives "", which
            // callers treat as no anomaly.
            SingleMeasurement sm = testAnom?.GetMeasurement( pair );
            MeasParam meas = sm?.Measured;

            string anom = "";
            if( meas != null )
            {
                // Anomaly positions are lengths, so they follow the feet option whatever test is
                // shown. A copy is converted, so the stored position keeps its meters.
                if( UnitMgr.LengthOptionIsFeet() )
                {
                    meas = MeasParam.Clone( meas );
                    meas.Value = UnitMgr.LengthValue( meas.Value );
                    meas.Units = MeasUnits.Feet;
                    meas.Precision = 0;
                }
                anom = DataString.Text( meas, true, false );
            }
            return anom;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The column order set here fixes the indices used by Localize and
        /// DisplayImpedAnomalyLabel. This method also attaches the Load handler and both
        /// SelectedIndexChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new global::DevComponents.DotNetBar.PanelEx();
            this.gpSummary = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.listViewSummary = new System.Windows.Forms.ListView();
            this.columnHeaderName = ( (System.Windows.Forms.ColumnHeader)( new System.Windows.Forms.ColumnHeader() ) );
            this.columnHeaderPair = ( (System.Windows.Forms.ColumnHeader)( new System.Windows.Forms.ColumnHeader() ) );
            this.columnHeaderMeas = ( (System.Windows.Forms.ColumnHeader)( new System.Windows.Forms.ColumnHeader() ) );
            this.columnHeaderLim = ( (System.Windows.Forms.ColumnHeader)( new System.Windows.Forms.ColumnHeader() ) );
            this.columnHeaderStatus = ( (System.Windows.Forms.ColumnHeader)( new System.Windows.Forms.ColumnHeader() ) );
            this.gpDetail = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.listViewDetail = new System.Windows.Forms.ListView();
            this.columnHeader14 = ( (System.Windows.Forms.ColumnHeader)( new System.Windows.Forms.ColumnHeader() ) );
            this.columnHeader15 = ( (System.Windows.Forms.ColumnHeader)( new System.Windows.Forms.ColumnHeader() ) );
            this.columnHeader16 = ( (System.Windows.Forms.ColumnHeader)( new System.Windows.Forms.ColumnHeader() ) );
            this.labelXStatus = new global::DevComponents.DotNetBar.LabelX();
            this.labelXDetailName = new global::DevComponents.DotNetBar.LabelX();
            this.labelXLimVal = new global::DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.gpSummary.SuspendLayout();
            this.gpDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.gpSummary);
            this.panelEx1.Controls.Add(this.gpDetail);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1025, 364);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 142 ) ) ) ), ( (int)( ( (byte)( 179 ) ) ) ), ( (int)( ( (byte)( 231 ) ) ) ) );
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 223 ) ) ) ), ( (int)( ( (byte)( 237 ) ) ) ), ( (int)( ( (byte)( 254 ) ) ) ) );
            this.panelEx1.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 8;
            // 
            // gpSummary
            // 
            this.gpSummary.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSummary.Style.BackColorGradientAngle = 90;
            this.gpSummary.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSummary.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSummary.Style.BorderBottomWidth = 1;
            this.gpSummary.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpSummary.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSummary.Style.BorderLeftWidth = 1;
            this.gpSummary.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSummary.Style.BorderRightWidth = 1;
            this.gpSummary.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSummary.Style.BorderTopWidth = 1;
            this.gpSummary.Style.Class = "";
            this.gpSummary.Style.CornerDiameter = 4;
            this.gpSummary.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSummary.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSummary.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpSummary.StyleMouseDown.Class = "";
            this.gpSummary.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpSummary.StyleMouseOver.Class = "";
            this.gpSummary.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpSummary.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSummary.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSummary.Controls.Add(this.listViewSummary);
            this.gpSummary.Location = new System.Drawing.Point(22, 5);
            this.gpSummary.Name = "gpSummary";
            this.gpSummary.Size = new System.Drawing.Size(567, 188);
            this.gpSummary.TabIndex = 11;
            this.gpSummary.Text = "Summary";
            // 
            // listViewSummary
            // 
            this.listViewSummary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderPair,
            this.columnHeaderMeas,
            this.columnHeaderLim,
            this.columnHeaderStatus});
            this.listViewSummary.FullRowSelect = true;
            this.listViewSummary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewSummary.HideSelection = false;
            this.listViewSummary.Location = new System.Drawing.Point(12, 10);
            this.listViewSummary.MultiSelect = false;
            this.listViewSummary.Name = "listViewSummary";
            this.listViewSummary.Size = new System.Drawing.Size(535, 150);
            this.listViewSummary.TabIndex = 7;
            this.listViewSummary.UseCompatibleStateImageBehavior = false;
            this.listViewSummary.View = System.Windows.Forms.View.Details;
            this.listViewSummary.SelectedIndexChanged += new System.EventHandler( this.listViewSummary_SelectedIndexChanged );
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 150;
            // 
            // columnHeaderPair
            // 
            this.columnHeaderPair.Text = "Pair";
            // 
            // columnHeaderMeas
            // 
            this.columnHeaderMeas.Text = "Measured";
            this.columnHeaderMeas.Width = 130;
            // 
            // columnHeaderLim
            // 
            this.columnHeaderLim.Text = "Limit";
            this.columnHeaderLim.Width = 90;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "Status";
            this.columnHeaderStatus.Width = 90;
            // 
            // gpDetail
            // 
            this.gpDetail.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDetail.Style.BackColorGradientAngle = 90;
            this.gpDetail.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDetail.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDetail.Style.BorderBottomWidth = 1;
            this.gpDetail.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpDetail.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDetail.Style.BorderLeftWidth = 1;
            this.gpDetail.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDetail.Style.BorderRightWidth = 1;
            this.gpDetail.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDetail.Style.BorderTopWidth = 1;
            this.gpDetail.Style.Class = "";
            this.gpDetail.Style.CornerDiameter = 4;
            this.gpDetail.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDetail.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDetail.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpDetail.StyleMouseDown.Class = "";
            this.gpDetail.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpDetail.StyleMouseOver.Class = "";
            this.gpDetail.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpDetail.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDetail.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpDetail.Controls.Add(this.listViewDetail);
            this.gpDetail.Controls.Add(this.labelXStatus);
            this.gpDetail.Controls.Add(this.labelXDetailName);
            this.gpDetail.Controls.Add(this.labelXLimVal);
            this.gpDetail.Location = new System.Drawing.Point(22, 198);
            this.gpDetail.Name = "gpDetail";
            this.gpDetail.Size = new System.Drawing.Size(567, 160);
            this.gpDetail.TabIndex = 10;
            this.gpDetail.Text = "Detail";
            // 
            // listViewDetail
            // 
            this.listViewDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader16});
            this.listViewDetail.FullRowSelect = true;
            this.listViewDetail.HideSelection = false;
            this.listViewDetail.Location = new System.Drawing.Point(16, 6);
            this.listViewDetail.MultiSelect = false;
            this.listViewDetail.Name = "listViewDetail";
            this.listViewDetail.Size = new System.Drawing.Size(253, 128);
            this.listViewDetail.TabIndex = 7;
            this.listViewDetail.UseCompatibleStateImageBehavior = false;
            this.listViewDetail.View = System.Windows.Forms.View.Details;
            this.listViewDetail.SelectedIndexChanged += new System.EventHandler( this.listViewDetail_SelectedIndexChanged );
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Pair";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Measured";
            this.columnHeader15.Width = 120;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Anomaly";
            this.columnHeader16.Width = 68;
            // 
            // labelXStatus
            // 
            this.labelXStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelXStatus.BackgroundStyle.Class = "";
            this.labelXStatus.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStatus.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelXStatus.Location = new System.Drawing.Point(285, 79);
            this.labelXStatus.Name = "labelXStatus";
            this.labelXStatus.Size = new System.Drawing.Size(220, 18);
            this.labelXStatus.TabIndex = 0;
            this.labelXStatus.Text = "WARNING";
            // 
            // labelXDetailName
            // 
            this.labelXDetailName.BackColor = System.Drawing.Color.Transparent;
            this.labelXDetailName.BackgroundStyle.Class = "";
            this.labelXDetailName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.labelXDetailName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelXDetailName.Location = new System.Drawing.Point(285, 18);
            this.labelXDetailName.Name = "labelXDetailName";
            this.labelXDetailName.Size = new System.Drawing.Size(220, 18);
            this.labelXDetailName.TabIndex = 8;
            this.labelXDetailName.Text = "Test Name";
            // 
            // labelXLimVal
            // 
            this.labelXLimVal.BackColor = System.Drawing.Color.Transparent;
            this.labelXLimVal.BackgroundStyle.Class = "";
            this.labelXLimVal.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLimVal.Location = new System.Drawing.Point(285, 42);
            this.labelXLimVal.Name = "labelXLimVal";
            this.labelXLimVal.Size = new System.Drawing.Size(220, 14);
            this.labelXLimVal.TabIndex = 2;
            this.labelXLimVal.Text = "Limit  0.0";
            // 
            // PairDataDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1025, 364);
            this.Controls.Add(this.panelEx1);
            this.Name = "PairDataDetailForm";
            this.Text = "PairDataDetailForm";
            this.Load += new System.EventHandler( this.PairDataDetailForm_Load );
            this.panelEx1.ResumeLayout( false );
            this.gpSummary.ResumeLayout( false );
            this.gpDetail.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion
    }
}
