/*
 * Supplies a notes-editing dialog and a sliding-window row cache that turns record-table entries
 * into display strings, status values and image indexes for a list view. A caller asks RecordCache
 * for one row at a time through GetString, GetStatus or GetImageIdx. When the row falls outside
 * the cached window, ReCache walks the table cursor over a range around that row. For each row it
 * fills the string, status and image arrays, then puts the cursor back where it was. The dialog is
 * self-contained: a caller sets Notes, shows it modally, and reads Notes back when the result is
 * OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using ZedGraph;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using SQLiteSpace;
using LinkWareData;
using TesterInterfaceBase;
using TextLib;

using System.Reflection.Emit;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Timers;

namespace LinkWare
{
    public partial class MainForm : Office2007Form
    {
        #region Private Data

        /// <summary>
        /// These are static, so every MainForm instance shares one value, and code can reach them
        /// without holding a form.
        /// </summary>
        public static bool isSecond = true;
        public static bool isThird = true;
        public static bool isNextPage = true;
        public static LinkWareFile ActiveLwFile = null;
        #endregion

    }
    /// <summary>
    /// A modal text editor whose OK and Cancel buttons set the dialog result; the caller decides
    /// whether to keep the edited Notes.
    /// </summary>
    public class NotesDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads and writes the multiline box directly, so the value is live while the dialog is
        /// open and stays readable after it closes.
        /// </summary>
        public string Notes
        {
            get { return tbNotes.Text; }
            set { tbNotes.Text = value; }
        }

        public NotesDialog()
        {
            InitializeComponent();

            // Limits how many characters the user can type into the box.
            tbNotes.MaxLength = 32768;
        }

        /// <summary>
        /// Captions are set here, at show time, from the localized text table; this replaces the
        /// placeholder text assigned in InitializeComponent.
        /// </summary>
        private void NotesDialog_Shown(object sender, EventArgs e)
        {
            Text = Txt.EDIT_PROJ_NOTES;
            gpNotes.Text = Txt.NOTES;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;

            // Focusing the box and moving the caret to the end before scrolling leaves existing
            // notes visible, with typing appending after them.
            tbNotes.Select();
            tbNotes.SelectionStart = tbNotes.Text.Length;
            tbNotes.ScrollToCaret();
        }
        /// <summary>
        /// Pressing F1 in the dialog opens the help topic for database notes.
        /// </summary>
        private void NotesDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.DataBaseNotes);
        }
        #region Windows Form Designer generated code  
        System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.ButtonX bOK;
        private DevComponents.DotNetBar.Controls.GroupPanel gpNotes;
        private TextBox tbNotes;

        /// <summary>
        /// Releases the designer component container, if one was created, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the fixed-size layout; because bOK and bCancel carry DialogResult values,
        /// clicking either one closes a dialog shown with ShowDialog and reports which was chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.bCancel = new DevComponents.DotNetBar.ButtonX();
            this.bOK = new DevComponents.DotNetBar.ButtonX();
            this.gpNotes = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.gpNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(438, 343);
            this.bCancel.Margin = new System.Windows.Forms.Padding(2);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(84, 24);
            this.bCancel.TabIndex = 7;
            this.bCancel.Text = "cancel";
            // 
            // bOK
            // 
            this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(172, 343);
            this.bOK.Margin = new System.Windows.Forms.Padding(2);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(84, 24);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "ok";
            // 
            // gpNotes
            // 
            this.gpNotes.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpNotes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpNotes.Controls.Add(this.tbNotes);
            this.gpNotes.Location = new System.Drawing.Point(7, 3);
            this.gpNotes.Margin = new System.Windows.Forms.Padding(2);
            this.gpNotes.Name = "gpNotes";
            this.gpNotes.Size = new System.Drawing.Size(672, 332);
            // 
            // 
            // 
            this.gpNotes.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpNotes.Style.BackColorGradientAngle = 90;
            this.gpNotes.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpNotes.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNotes.Style.BorderBottomWidth = 1;
            this.gpNotes.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpNotes.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNotes.Style.BorderLeftWidth = 1;
            this.gpNotes.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNotes.Style.BorderRightWidth = 1;
            this.gpNotes.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNotes.Style.BorderTopWidth = 1;
            this.gpNotes.Style.Class = "";
            this.gpNotes.Style.CornerDiameter = 4;
            this.gpNotes.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpNotes.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpNotes.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gpNotes.StyleMouseDown.Class = "";
            this.gpNotes.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpNotes.StyleMouseOver.Class = "";
            this.gpNotes.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNotes.TabIndex = 8;
            this.gpNotes.Text = "notes";
            // 
            // tbNotes
            // 
            this.tbNotes.Location = new System.Drawing.Point(9, 7);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbNotes.Size = new System.Drawing.Size(651, 294);
            this.tbNotes.TabIndex = 0;
            // 
            // NotesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 375);
            this.Controls.Add(this.gpNotes);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NotesDialog";
            this.Shown += new System.EventHandler(this.NotesDialog_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NotesDialog_HelpRequested);
            this.gpNotes.ResumeLayout(false);
            this.gpNotes.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
    /// <summary>
    /// Holds one window of rows around the last requested row, so a virtual list can fetch cells
    /// without moving the table cursor for every paint.
    /// </summary>
    public class RecordCache
    {
        /// <summary>
        /// m_min and m_max are the inclusive, 1-based table row bounds of the cached window; -1 in
        /// both means nothing is cached.
        /// </summary>
        private int m_min;
        private int m_max;
        /// <summary>
        /// Per-window arrays indexed by (table row - m_min); the string cache's second dimension is
        /// indexed by ListItems.
        /// </summary>
        private RecTbl.SortStatus[] m_status;
        private string[,] m_stringCache;
        private int[] m_imageCache;
        private RecTbl m_rec;
        /// <summary>
        /// The number of rows and columns actually allocated, checked by GetString before it
        /// indexes.
        /// </summary>
        private int m_rowLen;
        private int m_colLen;
        /// <summary>
        /// Set on the first failed rebuild so that ReCache retries exactly once and does not
        /// recurse again.
        /// </summary>
        private bool m_isRechached;
        /// <summary>
        /// Assigning a table does not clear the window, so Reset should follow a change of table
        /// for the next lookup to rebuild.
        /// </summary>
        public RecTbl Rec
        {
            get { return m_rec; }
            set
            {
                m_rec = value;
            }
        }
        private bool sortAscending = true;
        public RecordCache()
        {
            Reset();
        }
        public void Reset()
        {
            // With both bounds at -1, any non-negative row requested next lies outside the window
            // and forces ReCache.
            m_min = m_max = -1;
        }
        /// <summary>
        /// Converts a metre length string into a display string in feet or metres, following the
        /// separators of the culture a new thread starts with. Example: for "12.34" with a non-zero
        /// LengthFormat under a "." decimal / "," group culture, the result is "12.3 m", or "12,3
        /// m" when NumberFormat is non-zero.
        /// </summary>
        public string GetFotmat(string value)
        {
            // Clearing cached culture data makes the fresh thread below read current regional
            // settings rather than stale ones.
            System.Threading.Thread.CurrentThread.CurrentCulture.ClearCachedData();
            // The culture is read on a new thread because it starts with the default culture,
            // which can differ from one set on the calling thread.
            Thread t = new Thread((result) =>
            {
                ((State)result).Result = System.Threading.Thread.CurrentThread.CurrentCulture;
            });
            // State carries the culture out of the worker thread; Join below ensures it is written
            // before it is read.
            State stateObj = new State();
            t.Start(stateObj);
            t.Join();
            CultureInfo curCulture = stateObj.Result;
            // When the decimal separator is "," and the group separator is ",", "." or a space,
            // dots become commas; in every other case commas become dots.
            var s_value = (curCulture.NumberFormat.NumberDecimalSeparator == "," & curCulture.NumberFormat.NumberGroupSeparator == ",")
                        || (curCulture.NumberFormat.NumberDecimalSeparator == ",") & (curCulture.NumberFormat.NumberGroupSeparator == ".")
                        ? value.Replace(".", ",")
                        : (curCulture.NumberFormat.NumberDecimalSeparator == ",") & (curCulture.NumberFormat.NumberGroupSeparator == " ")
                        ? value.Replace(".", ",")
                        : (curCulture.NumberFormat.NumberDecimalSeparator == ".") & (curCulture.NumberFormat.NumberGroupSeparator == " ")
                        ? value.Replace(",", ".")
                        : value.Replace(",", ".");

            // LengthFormat 0 gives whole feet, rounded, with " ft"; any other value gives one
            // decimal with " m". For comma cultures the commas are turned back into dots first so
            // that invariant parsing succeeds.
            var returnValue = System.Convert.ToInt32(MySettings.LengthFormat) == 0
                            ? (curCulture.NumberFormat.NumberDecimalSeparator == ",")
                            ? Math.Round(MeasUnitConverter.ToFeet(double.Parse(s_value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture))).ToString() + string.Empty.PadLeft(1) + "ft"
                            : Math.Round(MeasUnitConverter.ToFeet(double.Parse(s_value, System.Globalization.CultureInfo.InvariantCulture))).ToString() + string.Empty.PadLeft(1) + "ft"
                            : (curCulture.NumberFormat.NumberDecimalSeparator == ",")
                            ? Math.Round(decimal.Parse(s_value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture), 1).ToString("F1") + string.Empty.PadLeft(1) + "m"
                            : decimal.Parse(s_value, System.Globalization.CultureInfo.InvariantCulture).ToString("F1") + string.Empty.PadLeft(1) + "m";
            // The final separator is chosen by NumberFormat alone: non-zero switches dots to
            // commas, and zero switches commas to dots.
            return System.Convert.ToInt32(MySettings.NumberFormat) != 0 ? returnValue.Replace(".", ",") : returnValue.Replace(",", ".");
        }

        /// <summary>
        /// Rebuilds all three caches for rows around row, visiting each row through the table
        /// cursor.
        /// </summary>
        public void ReCache(int row, int listSize)
        {
            try
            {
                // Move changes the table's current row, so the position is saved here and restored
                // after the loop.
                int currentRow = Rec.RowPos;

                // The window reaches listSize rows back and twice listSize forward, clamped to
                // 1..RowCount. Example: row 50 with listSize 20 gives 30..90, which is 61 cached
                // rows.
                m_min = row - listSize;

                if (m_min <= 0) m_min = 1;

                m_max = row + (listSize * 2);

                if (m_max > Rec.RowCount) m_max = Rec.RowCount;

                int len = m_max - m_min + 1;

                m_rowLen = len;
                // ListItems.Count equals the number of real columns, because it follows the last
                // real member.
                m_colLen = (int)RecordCache.ListItems.Count;

                m_stringCache = new string[m_rowLen, m_colLen];
                m_status = new RecTbl.SortStatus[len];
                m_imageCache = new int[len];

                int cacheRow = 0;

                if (Rec == null)
                    return;

                for (int i = m_min; i <= m_max; ++i)
                {
                    // After Move, Brief and the other row properties on Rec describe row i.
                    Rec.Move(i);

                    if (Rec.Brief != null)
                    {
                        // The tester type is written back to the table: from the module name for
                        // the model value that defers to its module, from the model name
                        // otherwise, or from the platform enum when the model string is empty.
                        if (!string.IsNullOrEmpty(Rec.Brief.ModelMain.ToString()))
                        {
                            if (Rec.Brief.ModelMain.ToString() == "Versiv")
                            {
                                Rec.UpdateTesterType(i, Rec.Brief.TestMetaList[0].Tester1.ModuleName);
                            }
                            else
                            {
                                Rec.UpdateTesterType(i, Rec.Brief.ModelMain.ToString());
                            }
                        }
                        else
                        {
                            var result = (ResultPlatform)Rec.platformType;
                            Rec.UpdateTesterType(i, result.ToString());
                        }
                        // Known model enum names map to hyphenated or spaced display labels; any
                        // other model goes to the default branch.
                        switch (Rec.Brief.ModelMain.ToString())
                        {
                            case "Dsp4300":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "DSP-4300";
                                break;
                            case "Dsp4100":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "DSP-4100";
                                break;
                            case "Dtx1800":
                            case "Dtx 1800":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "DTX-1800";
                                break;
                            case "Dsx5000":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "DSX-5000";
                                break;
                            case "Fm150":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "FM-150";
                                break;
                            case "Dsx600":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "DSX-600";
                                break;
                            case "Dsx8000":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "DSX-8000";
                                break;
                            case "CertiFiberPro":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "CertiFiber Pro";
                                break;
                            case "CertiFiberMax":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "CertiFiber Max";
                                break;
                            case "OptiFiberPro":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "OptiFiber Pro";
                                break;
                            case "MultiFiberPro":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "MultiFiber Pro";
                                break;
                            case "SimpliFiberPro":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "SimpliFiber Pro";
                                break;
                            case "OmniSacnner2":
                                m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = "OMNIScanner2";
                                break;
                            default:
                                if (Rec.Brief.ModelMain.ToString().ToLower() == "notset")
                                {
                                    // Platform values of 13 and above are shifted up by one before
                                    // the cast, so 13 displays as the ResultPlatform member whose
                                    // value is 14.
                                    var resultTestType = (ResultPlatform)(Rec.platformType >= 13 ? Rec.platformType + 1 : Rec.platformType);
                                    m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = resultTestType.ToString();
                                }
                                else if (Rec.Brief.ModelMain.ToString() == "Versiv")
                                {
                                    m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = Rec.Brief.TestMetaList[0].Tester1.ModuleName;
                                }

                                else
                                {
                                    m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = Rec.Brief.ModelMain.ToString();
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Without a brief record, the label comes from the platform type number
                        // alone.
                        var result = (ResultPlatform)Rec.platformType;
                        m_stringCache[cacheRow, (int)RecordCache.ListItems.TesterType] = result.ToString();
                    }

                    m_stringCache[cacheRow, (int)RecordCache.ListItems.ID] = Rec.GetCableId();
                    m_status[cacheRow] = Rec.testStatus;
                    m_stringCache[cacheRow, (int)RecordCache.ListItems.Status] = EnumString.Text(Rec.testStatus);
                    // The status text is also stored back in the table for status sorting.
                    Rec.UpdateStatusSort(i, EnumString.Text(Rec.testStatus));
                    // SimplifiberPro results show only the date; all other platforms show date and time.
                    m_stringCache[cacheRow, (int)RecordCache.ListItems.Date] = Rec.platformType == (int)ResultPlatform.SimplifiberPro ? LWDate.DateOnly(Rec.timeSpan) : LWDate.DateTimeString(Rec.timeSpan);

                    // A NaN length shows the not-applicable text; the feet setting shows lengthF
                    // with no decimals, and any other setting formats lengthM through GetFotmat.
                    if (double.IsNaN(Rec.lengthM))
                        m_stringCache[cacheRow, (int)RecordCache.ListItems.Length] = Txt.NOT_APPLICABLE_PNT;

                    else if (MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET)
                        m_stringCache[cacheRow, (int)RecordCache.ListItems.Length] = DataString.Text(Rec.lengthF, 0);

                    else
                        m_stringCache[cacheRow, (int)RecordCache.ListItems.Length] = GetFotmat(Convert.ToString(Rec.lengthM));

                    int hrf = MySettings.Headroom;

                    // A stored headroom setting outside 0..PSACR_N falls back to 0, so an
                    // unexpected value cannot select a missing case.
                    if (hrf < 0 || hrf > (int)LinkWareApp.HeadroomFormat.PSACR_N)
                        hrf = 0;

                    LinkWareApp.HeadroomFormat enHF = (LinkWareApp.HeadroomFormat)hrf;
                    bool isFiber = Rec.IsFiber();
                    bool useFiberHRMargVal = MySettings.FiberHeadroomUseValue;

                    string headroomTest = "";
                    double dblHRvalue = double.NaN;

                    // Copper rows show the NEXT, RL, ACR-N or PS ACR-N headroom chosen in
                    // settings. Fiber rows ignore that choice and show either loss value or loss
                    // margin, depending on FiberHeadroomUseValue.
                    switch (enHF)
                    {
                        default:
                        case LinkWareApp.HeadroomFormat.NEXT:
                            dblHRvalue = isFiber? (useFiberHRMargVal? Rec.headroomLossVal : Rec.headroomLossMarg) : Rec.headroomNext;
                            headroomTest = isFiber ? (useFiberHRMargVal ? Txt.LOSS_VALUE : Txt.LOSS_MARGIN) : Txt.NEXT_MTITLE;
                            break;
                        case LinkWareApp.HeadroomFormat.RL:
                            dblHRvalue = isFiber ? (useFiberHRMargVal ? Rec.headroomLossVal : Rec.headroomLossMarg) : Rec.headroomRl;
                            headroomTest = isFiber ? (useFiberHRMargVal ? Txt.LOSS_VALUE : Txt.LOSS_MARGIN) : Txt.RL_CHOICE_PNT;
                            break;
                        case LinkWareApp.HeadroomFormat.ACR_N:
                            dblHRvalue = isFiber ? (useFiberHRMargVal ? Rec.headroomLossVal : Rec.headroomLossMarg) : Rec.headroomAcr;
                            headroomTest = isFiber ? (useFiberHRMargVal ? Txt.LOSS_VALUE : Txt.LOSS_MARGIN) : Txt.ACR_TITLE;
                            break;
                        case LinkWareApp.HeadroomFormat.PSACR_N:
                            dblHRvalue = isFiber ? (useFiberHRMargVal ? Rec.headroomLossVal : Rec.headroomLossMarg) : Rec.headroomPsAcr;
                            headroomTest = isFiber ? (useFiberHRMargVal ? Txt.LOSS_VALUE : Txt.LOSS_MARGIN) : Txt.PSACR_TITLE;
                            break;
                    }

                    // Fiber headroom gets two decimals and copper gets one.
                    int dec = isFiber ? 2 : 1;
                    string strHR = double.IsNaN(dblHRvalue) ? Txt.NOT_APPLICABLE_PNT : DataString.Text(dblHRvalue, dec);


                    m_stringCache[cacheRow, (int)RecordCache.ListItems.HR] = getHeadroomValue(strHR, headroomTest);

                    m_stringCache[cacheRow, (int)RecordCache.ListItems.Limit] = Rec.standard;
                    // The image index encodes the Graph, Notes and Network flags: none 0, graph 1,
                    // notes 2, network 3, graph+notes 4, graph+network 5, all three 6,
                    // notes+network 7.
                    m_imageCache[cacheRow] = 0;
                    if (Rec.Graph)
                    {
                        m_imageCache[cacheRow] = 1;

                        if (Rec.Notes)
                        {
                            m_imageCache[cacheRow] = Rec.Network? 6 : 4;
                        }
                        else if (Rec.Network)
                        {
                            m_imageCache[cacheRow] = 5;
                        }
                    }
                    else if (Rec.Notes)
                    {
                        m_imageCache[cacheRow] = Rec.Network ? 7 : 2;
                    }
                    else if (Rec.Network)
                    {
                        m_imageCache[cacheRow] = 3;
                    }

                    cacheRow++;
                }

                // Puts the cursor back so that callers see the same current row as before the
                // rebuild.
                Rec.Move(currentRow);

                sortAscending = !sortAscending;
            }
            catch (Exception)
            {
                // On any exception the whole rebuild is retried once; a second failure clears the
                // flag and leaves the arrays as they were when it failed.
                if (!m_isRechached)
                {
                    m_isRechached = true;
                    ReCache(row, listSize);
                }
                else
                {
                    m_isRechached = false;
                }
            }
        }
        static void SortColumn(string[,] array, int columnIndex, System.ComponentModel.ListSortDirection direction)
        {
            int numRows = array.GetLength(0);

            string[] column = new string[numRows];

            // Get the column data
            for (int col = 0; col < numRows; col++)
            {
                column[col] = array[col, columnIndex];
            }
            if (direction.ToString() == "Ascending")
            {
                // Sort the column
                Array.Sort(column, (x, y) => ExtractNumber(x).CompareTo(ExtractNumber(y)));
            }
            else
            {
                // Sort the column
                Array.Sort(column, (x, y) => ExtractNumber(x).CompareTo(ExtractNumber(y)));
                Array.Reverse(column);
            }
            // Update the rows with the sorted column values
            for (int row = 0; row < numRows; row++)
            {
                array[row, columnIndex] = column[row];
            }
        }
        /// <summary>
        /// Builds the headroom cell as "value (test name)", except for the two wireless-capable
        /// tester models.
        /// </summary>
        private string getHeadroomValue(string hrStr, string hrTest)
        {
            if (Rec != null)
            {
                if (Rec.Brief != null)
                {
                    // For those models, the last comma-separated entry of the signal strength
                    // graph is shown with its unit; with no graph data, only the plain value is
                    // shown, without the test name.
                    if ((int)Rec.Brief.ModelMain == (int)TesterModel.LinkIQ || (int)Rec.Brief.ModelMain == (int)TesterModel.LinkIQDuo)
                    {
                        if (Rec.Brief != null && Rec.Brief[0].wifiConnectTest != null)
                        {
                            TesterDataInfo strengthGraphData = Rec.Brief[0].wifiConnectTest.lstTesterData.Find((item) => item.Label == "signalStrengthGraph");

                            if (strengthGraphData != null)
                            {
                                var s_str = strengthGraphData.Value.Split(',');
                                return s_str[s_str.Length - 1] + " " + Txt.ELROY_SIGNAL_STRENGTH_UNIT;
                            }

                            return string.Format("{0}", hrStr);
                        }
                        return string.Format("{0}", hrStr);
                    }
                }
            }

            return string.Format("{0} ({1})", hrStr, hrTest);
        }
        private static int ExtractNumber(string s)
        {
            if (!s.Contains("N/A"))
            {
                return int.Parse(new string(s.Where(c => char.IsDigit(c) || c == '-').ToArray()));
            }
            else
            {
                return int.MinValue; // Treat non-numeric rows as minimum value
            }
        }
        /// <summary>
        /// Returns the cached text for a row and column, rebuilding the window first when the row
        /// is outside it.
        /// </summary>
        public string GetString(int row, ListItems item, int listSize)
        {
            try
            {
                if (m_rec != null)
                {
                    if (row < m_min || row > m_max)
                    {
                        ReCache(row, listSize);
                    }

                    if (m_stringCache != null)
                    {
                        if (row >= m_min || row <= m_max)
                        {
                            int c = (int)item;
                            int r = row - m_min;

                            // Any index outside the allocated arrays, and any exception during the
                            // rebuild or lookup, yields an empty string rather than an error.
                            if (r < m_rowLen && c < m_colLen)
                            {
                                return m_stringCache[r, c];
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignore errors
            }

            return "";
        }

        /// <summary>
        /// Same window logic as GetString, but returns the stored test status.
        /// </summary>
        public RecTbl.SortStatus GetStatus(int row, int listSize)
        {
            if (m_rec != null)
            {
                if (row < m_min || row > m_max)
                {
                    ReCache(row, listSize);
                }

                if (m_status != null)
                {
                    if (row >= m_min || row <= m_max)
                    {
                        int index = row - m_min;

                        // An index outside the array returns the enum's default value, which is
                        // also returned when no table is set.
                        if (index >= 0 && index < m_status.Length)
                        {
                            return m_status[index];
                        }
                    }
                }
            }
            return default(RecTbl.SortStatus);
        }

        /// <summary>
        /// Returns the flag-combination image index described in ReCache, rebuilding the window
        /// when needed.
        /// </summary>
        public int GetImageIdx(int row, int listSize)
        {
            if (m_rec != null)
            {
                if (row < m_min || row > m_max)
                {
                    ReCache(row, listSize);
                }

                if (m_imageCache != null)
                {
                    if (row >= m_min || row <= m_max)
                    {
                        int index = row - m_min;

                        if (index >= 0 && index < m_imageCache.Length)
                        {
                            return m_imageCache[index];
                        }
                    }
                }
            }
            // Zero, the "no graph, notes or network" index, is also what a row with no cached data
            // gets.
            return 0;
        }

        /// <summary>
        /// A holder object that lets the worker thread in GetFotmat hand its culture back to the
        /// caller.
        /// </summary>
        private class State
        {
            public CultureInfo Result { get; set; }
        }

        /// <summary>
        /// Column positions in the string cache; the member order fixes each column's index.
        /// </summary>
        public enum ListItems
        {
            TesterType,
            ID,
            Status,
            Date,
            Length,
            HR,
            Limit,
            /// <summary>
            /// Not a column: its value is the number of members above it and sizes the cache's
            /// column dimension.
            /// </summary>
            Count
        };
    }
}
