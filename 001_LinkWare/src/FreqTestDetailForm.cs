/*
 * Shows the detailed result of one frequency-swept test, pair by pair, for the main end and the
 * remote end. On load, the code decides whether to read the worst-margin or the worst-value
 * measurement set. It lists each pair that has a main-end measurement in both list boxes and
 * preselects the pair of the worst measurement. Changing a selection calls DisplayMeasurementInfo,
 * which fills that end's status, value, frequency, limit and margin. Row positions in both lists
 * map to pairs through one shared list that is built only during load.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TextLib;
using TesterInterfaceBase;

namespace LinkWare
{
	public class FreqTestDetailForm : Form
	{
		/// <summary>
		/// Picks the heading and which measurement set the form reads; WorstIL decides the set at
		/// load from the measurements available.
		/// </summary>
		public enum Type
		{
			WorstMargin,
			WorstValue,
			WorstIL
		}

		private TesterInterfaceBase.FrequencyTest m_freqTest;

		private FreqTestDetailForm.Type m_type;

		/// <summary>
		/// Row i of both list boxes shows m_pairs[i]; DisplayMeasurementInfo relies on this
		/// mapping, so rows must never be added without a matching pair.
		/// </summary>
		private List<TesterInterfaceBase.PairID> m_pairs;

		/// <summary>
		/// This flag is passed to every GetMeasurement and GetWorstMeasurement call. It is true for
		/// WorstMargin and false for WorstValue, and for WorstIL it is set during load.
		/// </summary>
		private bool m_worstMargin;

		/// <summary>
		/// Stays null unless the type is WorstIL.
		/// </summary>
		private TesterInterfaceBase.ResultStatus[] m_ilStatus;

		private IContainer components = null;

		private GroupPanel gpMainResults;

		private ListBox listBox1;

		private LabelX lblPair1;

		private LabelX lblStatus1;

		private LabelX lblValue1;

		private TextBox tbLimit1;

		private LabelX lblLimit1;

		private TextBox tbFreq1;

		private TextBox tbValue1;

		private LabelX lblFreq1;

		private TextBox tbMargin1;

		private LabelX lblMargin1;

		private GroupPanel gpRemoteResults;

		private TextBox tbMargin2;

		private TextBox tbLimit2;

		private LabelX lblMargin2;

		private LabelX lblLimit2;

		private TextBox tbFreq2;

		private TextBox tbValue2;

		private LabelX lblFreq2;

		private LabelX lblValue2;

		private LabelX lblStatus2;

		private ListBox listBox2;

		private LabelX lblPair2;

		private LabelX lblWorstMarg;

		private LabelX lblTestName;

		private GroupPanel groupPanel1;

		private PanelEx panelEx1;

		private LabelX lblStar1;

		private LabelX lblStar2;

		/// <summary>
		/// freqTest may be null; the form then shows only its heading, with both result panels
		/// hidden.
		/// </summary>
		public FreqTestDetailForm(TesterInterfaceBase.FrequencyTest freqTest, FreqTestDetailForm.Type type)
		{
			this.m_freqTest = freqTest;
			this.m_type = type;
			this.InitializeComponent();
			this.m_pairs = new List<TesterInterfaceBase.PairID>();
		}

		private void FreqTestDetailForm_Load(object sender, EventArgs e)
		{
			// Hides both panels; they reappear only once the lists are filled.
			this.ClearForm();
			if (this.m_type == FreqTestDetailForm.Type.WorstMargin)
			{
				this.lblWorstMarg.Text = TextLib.Txt.WORST_MARGINS;
			}
			else if (this.m_type == FreqTestDetailForm.Type.WorstValue)
			{
				this.lblWorstMarg.Text = TextLib.Txt.WORST_VALUES;
			}
			else
			{
				this.lblWorstMarg.Text = TextLib.Txt.DETAIL_RES;
			}
			this.m_worstMargin = (this.m_type == FreqTestDetailForm.Type.WorstMargin);
			if (this.m_freqTest == null)
			{
				return;
			}
			if (this.m_type == FreqTestDetailForm.Type.WorstIL)
			{
				// Entry i holds the near-end status of pair 1+i. DisplayMeasurementInfo reads it
				// by pair number, for both ends.
				this.m_ilStatus = new TesterInterfaceBase.ResultStatus[4];
				for (int i = 0; i < 4; i++)
				{
					this.m_ilStatus[i] = this.m_freqTest.GetStatus((TesterInterfaceBase.PairID)(1 + i), TesterInterfaceBase.CopperEnd.Main);
				}
				TesterInterfaceBase.SingleMeasurement worstMeasurement = this.m_freqTest.GetWorstMeasurement(TesterInterfaceBase.CopperEnd.Main, true);
				TesterInterfaceBase.SingleMeasurement worstMeasurement2 = this.m_freqTest.GetWorstMeasurement(TesterInterfaceBase.CopperEnd.Main, false);
				// For WorstIL, the set follows what exists: margins alone choose margins and
				// values alone choose values. When both exist, margins are chosen only if the
				// test's brief status is failing, and a missing Brief counts as NotSet. When
				// neither exists, the false value from the earlier assignment stays.
				if (worstMeasurement2 == null && worstMeasurement != null)
				{
					this.m_worstMargin = true;
				}
				else if (worstMeasurement2 != null && worstMeasurement == null)
				{
					this.m_worstMargin = false;
				}
				else if (worstMeasurement2 != null && worstMeasurement != null)
				{
					if (TesterInterfaceBase.EnumMapper.IsFailing(this.m_freqTest.Brief?.GetTestStatus() ?? TesterInterfaceBase.ResultStatus.NotSet))
					{
						this.m_worstMargin = true;
					}
					else
					{
						this.m_worstMargin = false;
					}
				}
			}
			this.lblTestName.Text = EnumString.Text(this.m_freqTest.TestType);
			this.gpMainResults.Text = TextLib.Txt.MAIN_RESULTS_PNT;
			this.gpRemoteResults.Text = TextLib.Txt.REM_RESULTS_PNT;
			this.lblPair1.Text = TextLib.Txt.PAIR_PNT;
			this.lblPair2.Text = TextLib.Txt.PAIR_PNT;
			this.lblValue1.Text = TextLib.Txt.VAL;
			this.lblValue2.Text = TextLib.Txt.VAL;
			this.lblFreq1.Text = TextLib.Txt.FREQUENCY_PARENS_MHZ_PNT + ":";
			this.lblFreq2.Text = TextLib.Txt.FREQUENCY_PARENS_MHZ_PNT + ":";
			this.lblLimit1.Text = TextLib.Txt.LIMIT_PARENS_DB_PNT + ":";
			this.lblLimit2.Text = TextLib.Txt.LIMIT_PARENS_DB_PNT + ":";
			this.lblMargin1.Text = TextLib.Txt.MARGIN_PARENS_DB_PNT + ":";
			this.lblMargin2.Text = TextLib.Txt.MARGIN_PARENS_DB_PNT + ":";
			this.lblStar1.Text = (this.lblStar2.Text = TextLib.Txt.MARGIN_WARN_PNT);
			this.lblStar1.Visible = (this.lblStar2.Visible = false);
			// A pair is listed only when it has a main-end measurement in the chosen set; an empty
			// PairText entry falls back to the pair's generic name.
			foreach (TesterInterfaceBase.PairID pair in this.m_freqTest.Pairs)
			{
				string value = this.m_freqTest.PairText[pair];
				if (string.IsNullOrEmpty(value))
				{
					value = TesterInterfaceBase.TwistedPairs.PairIdText(pair);
				}
				if (this.m_freqTest.GetMeasurement(pair, TesterInterfaceBase.CopperEnd.Main, this.m_worstMargin) != null)
				{
					this.listBox1.Items.Add(value);
					this.listBox2.Items.Add(value);
					this.m_pairs.Add(pair);
				}
			}
			int num = 0;
			// Setting SelectedIndex raises SelectedIndexChanged, which fills the main panel
			// without an explicit call. If the worst pair is not listed, IndexOf gives -1 and the
			// first row is chosen instead.
			TesterInterfaceBase.SingleMeasurement worstMeasurement3 = this.m_freqTest.GetWorstMeasurement(TesterInterfaceBase.CopperEnd.Main, this.m_worstMargin);
			if (worstMeasurement3 != null)
			{
				num = this.m_pairs.IndexOf(worstMeasurement3.Pair);
			}
			if (num >= 0 && num < this.listBox1.Items.Count)
			{
				this.listBox1.SelectedIndex = num;
			}
			else if (this.listBox1.Items.Count > 0)
			{
				this.listBox1.SelectedIndex = 0;
			}
			// A worst measurement on the average pair also selects the first row, overriding the
			// lookup above.
			if (worstMeasurement3 != null && worstMeasurement3.Pair == TesterInterfaceBase.PairID.PairAvg && this.listBox1.Items.Count > 0)
			{
				this.listBox1.SelectedIndex = 0;
			}
			this.gpMainResults.Visible = true;
			// NEXT never shows the remote panel. Other tests show it only when a far-end worst
			// measurement exists. The remote list reuses the near-end pair list, and a far-end worst
			// pair that it does not hold shows the first row, as on the main panel.
			if (this.m_freqTest.TestType != TesterInterfaceBase.TestID.Next)
			{
				num = 0;
				// The remote panel stays hidden when no remote worst measurement exists, so
				// listBox2 then keeps no selection.
				TesterInterfaceBase.SingleMeasurement worstMeasurement4 = this.m_freqTest.GetWorstMeasurement(TesterInterfaceBase.CopperEnd.Remote, this.m_worstMargin);
				if (worstMeasurement4 != null)
				{
					num = this.m_pairs.IndexOf(worstMeasurement4.Pair);
					if (num >= 0 && num < this.listBox2.Items.Count)
					{
						this.listBox2.SelectedIndex = num;
					}
					else if (this.listBox2.Items.Count > 0)
					{
						this.listBox2.SelectedIndex = 0;
					}
					this.gpRemoteResults.Visible = true;
				}
			}
		}

		private void ClearForm()
		{
			this.lblTestName.Text = "";
			this.lblWorstMarg.Text = "";
			this.gpMainResults.Visible = false;
			this.gpRemoteResults.Visible = false;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.DisplayMeasurementInfo(TesterInterfaceBase.CopperEnd.Main, this.listBox1.SelectedIndex);
		}

		private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.DisplayMeasurementInfo(TesterInterfaceBase.CopperEnd.Remote, this.listBox2.SelectedIndex);
		}

		private void DisplayMeasurementInfo(TesterInterfaceBase.CopperEnd end, int pairIdx)
		{
			// Every output control is picked for the requested end, so one body serves both
			// panels.
			LabelX labelX = (end == TesterInterfaceBase.CopperEnd.Main) ? this.lblStatus1 : this.lblStatus2;
			TextBox textBox = (end == TesterInterfaceBase.CopperEnd.Main) ? this.tbValue1 : this.tbValue2;
			TextBox textBox2 = (end == TesterInterfaceBase.CopperEnd.Main) ? this.tbFreq1 : this.tbFreq2;
			TextBox textBox3 = (end == TesterInterfaceBase.CopperEnd.Main) ? this.tbLimit1 : this.tbLimit2;
			TextBox textBox4 = (end == TesterInterfaceBase.CopperEnd.Main) ? this.tbMargin1 : this.tbMargin2;
			LabelX labelX2 = (end == TesterInterfaceBase.CopperEnd.Main) ? this.lblStar1 : this.lblStar2;
			// An index outside the pair list, such as -1 when a selection is cleared, or a pair
			// without a measurement at this end, leads to the blanking at the bottom.
			if (pairIdx >= 0 && pairIdx < this.m_pairs.Count)
			{
				TesterInterfaceBase.PairID pairID = this.m_pairs[pairIdx];
				TesterInterfaceBase.SingleMeasurement measurement = this.m_freqTest.GetMeasurement(pairID, end, this.m_worstMargin);
				if (measurement != null)
				{
					TesterInterfaceBase.ResultStatus status = measurement.Status;
					if (this.m_type == FreqTestDetailForm.Type.WorstIL)
					{
						// Pair numbers start at 1, so pair 3 reads entry 2. Any pair outside 1–4
						// gets NotSet, and both ends show the main-end status cached at load.
						int ilIdx = (int)pairID - 1;
						status = ((this.m_ilStatus != null && ilIdx >= 0 && ilIdx < this.m_ilStatus.Length) ? this.m_ilStatus[ilIdx] : TesterInterfaceBase.ResultStatus.NotSet);
					}
					labelX.Text = EnumString.Text(status);
					labelX.ForeColor = StatusColor.RedBlack(status);
					labelX2.Visible = (status == TesterInterfaceBase.ResultStatus.Fail || status == TesterInterfaceBase.ResultStatus.Warning);
					// In value mode, the status and star are hidden whenever this end also has a
					// worst-margin measurement.
					if (!this.m_worstMargin && this.m_type != FreqTestDetailForm.Type.WorstIL && this.m_freqTest.GetWorstMeasurement(end, true) != null)
					{
						labelX2.Visible = false;
						labelX.Visible = false;
					}
					TesterInterfaceBase.MeasParam measParam = measurement.Measured;
					if (measParam != null)
					{
						// An over-range value shows "OVR" instead of a number.
						if (measParam.Qualify == TesterInterfaceBase.MeasParam.ValueQualify.OverRange)
						{
							textBox.Text = "OVR";
						}
						else
						{
							textBox.Text = (string)measParam;
						}
					}
					else
					{
						textBox.Text = TextLib.Txt.NOT_APPLICABLE_PNT;
					}
					TesterInterfaceBase.Param param = measurement[TesterInterfaceBase.SingleMeasurement.ParamID.Frequency];
					if (param != null)
					{
						textBox2.Text = (string)param;
					}
					else
					{
						textBox2.Text = TextLib.Txt.NOT_APPLICABLE_PNT;
					}
					// NEXT uses the upper limit and margin, and every other test uses the lower
					// ones; the same choice is made for the margin below.
					TesterInterfaceBase.MeasParam measParam2 = (this.m_freqTest.TestType == TesterInterfaceBase.TestID.Next) ? measurement.LimitHi : measurement.LimitLo;
					if (measParam2 != null)
					{
						textBox3.Text = (string)measParam2;
					}
					else
					{
						textBox3.Text = TextLib.Txt.NOT_APPLICABLE_PNT;
					}
					TesterInterfaceBase.MeasParam measParam3 = (this.m_freqTest.TestType == TesterInterfaceBase.TestID.Next) ? measurement.MarginHi : measurement.MarginLo;
					// An over-range margin is shown as not applicable, unlike the value, which
					// shows "OVR".
					if (measParam3 != null)
					{
						if (measParam3.Qualify == TesterInterfaceBase.MeasParam.ValueQualify.OverRange)
						{
							textBox4.Text = TextLib.Txt.NOT_APPLICABLE_PNT;
						}
						else
						{
							textBox4.Text = (string)measParam3;
						}
					}
					else
					{
						textBox4.Text = TextLib.Txt.NOT_APPLICABLE_PNT;
					}
					return;
				}
			}
			// Only the status and the four text boxes are blanked; the star label keeps its last
			// visibility.
			labelX.Text = "";
			textBox.Text = "";
			textBox2.Text = "";
			textBox3.Text = "";
			textBox4.Text = "";
		}

		/// <summary>
		/// Disposes the designer component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout of a header panel and two identical result panels. The sample
		/// texts here are replaced in Load or DisplayMeasurementInfo. This method also wires both
		/// SelectedIndexChanged handlers and the Load handler, so it must run before the form is
		/// shown.
		/// </summary>
		private void InitializeComponent()
		{
			this.gpMainResults = new GroupPanel();
			this.lblStar1 = new LabelX();
			this.tbMargin1 = new TextBox();
			this.tbLimit1 = new TextBox();
			this.lblMargin1 = new LabelX();
			this.lblLimit1 = new LabelX();
			this.tbFreq1 = new TextBox();
			this.tbValue1 = new TextBox();
			this.lblFreq1 = new LabelX();
			this.lblValue1 = new LabelX();
			this.lblStatus1 = new LabelX();
			this.listBox1 = new ListBox();
			this.lblPair1 = new LabelX();
			this.gpRemoteResults = new GroupPanel();
			this.lblStar2 = new LabelX();
			this.tbMargin2 = new TextBox();
			this.tbLimit2 = new TextBox();
			this.lblMargin2 = new LabelX();
			this.lblLimit2 = new LabelX();
			this.tbFreq2 = new TextBox();
			this.tbValue2 = new TextBox();
			this.lblFreq2 = new LabelX();
			this.lblValue2 = new LabelX();
			this.lblStatus2 = new LabelX();
			this.listBox2 = new ListBox();
			this.lblPair2 = new LabelX();
			this.lblWorstMarg = new LabelX();
			this.lblTestName = new LabelX();
			this.groupPanel1 = new GroupPanel();
			this.panelEx1 = new PanelEx();
			this.gpMainResults.SuspendLayout();
			this.gpRemoteResults.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			this.panelEx1.SuspendLayout();
			base.SuspendLayout();
			this.gpMainResults.CanvasColor = SystemColors.Control;
			this.gpMainResults.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpMainResults.Controls.Add(this.lblStar1);
			this.gpMainResults.Controls.Add(this.tbMargin1);
			this.gpMainResults.Controls.Add(this.tbLimit1);
			this.gpMainResults.Controls.Add(this.lblMargin1);
			this.gpMainResults.Controls.Add(this.lblLimit1);
			this.gpMainResults.Controls.Add(this.tbFreq1);
			this.gpMainResults.Controls.Add(this.tbValue1);
			this.gpMainResults.Controls.Add(this.lblFreq1);
			this.gpMainResults.Controls.Add(this.lblValue1);
			this.gpMainResults.Controls.Add(this.lblStatus1);
			this.gpMainResults.Controls.Add(this.listBox1);
			this.gpMainResults.Controls.Add(this.lblPair1);
			this.gpMainResults.Location = new Point(13, 79);
			this.gpMainResults.Name = "gpMainResults";
			this.gpMainResults.Size = new Size(267, 254);
			this.gpMainResults.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpMainResults.Style.BackColorGradientAngle = 90;
			this.gpMainResults.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpMainResults.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpMainResults.Style.BorderBottomWidth = 1;
			this.gpMainResults.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpMainResults.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpMainResults.Style.BorderLeftWidth = 1;
			this.gpMainResults.Style.BorderRight = eStyleBorderType.Solid;
			this.gpMainResults.Style.BorderRightWidth = 1;
			this.gpMainResults.Style.BorderTop = eStyleBorderType.Solid;
			this.gpMainResults.Style.BorderTopWidth = 1;
			this.gpMainResults.Style.Class = "";
			this.gpMainResults.Style.CornerDiameter = 4;
			this.gpMainResults.Style.CornerType = eCornerType.Rounded;
			this.gpMainResults.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpMainResults.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpMainResults.StyleMouseDown.Class = "";
			this.gpMainResults.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpMainResults.StyleMouseOver.Class = "";
			this.gpMainResults.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpMainResults.TabIndex = 0;
			this.gpMainResults.Text = "Main Results";
			this.lblStar1.BackColor = Color.Transparent;
			this.lblStar1.BackgroundStyle.Class = "";
			this.lblStar1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblStar1.Location = new Point(10, 200);
			this.lblStar1.Name = "lblStar1";
			this.lblStar1.Size = new Size(248, 31);
			this.lblStar1.TabIndex = 11;
			this.lblStar1.Text = "star";
			this.lblStar1.TextLineAlignment = StringAlignment.Near;
			this.lblStar1.WordWrap = true;
			this.tbMargin1.Location = new Point(190, 123);
			this.tbMargin1.Name = "tbMargin1";
			this.tbMargin1.ReadOnly = true;
			this.tbMargin1.Size = new Size(56, 20);
			this.tbMargin1.TabIndex = 10;
			this.tbMargin1.Text = "2.5";
			this.tbMargin1.TextAlign = HorizontalAlignment.Right;
			this.tbLimit1.Location = new Point(190, 97);
			this.tbLimit1.Name = "tbLimit1";
			this.tbLimit1.ReadOnly = true;
			this.tbLimit1.Size = new Size(56, 20);
			this.tbLimit1.TabIndex = 8;
			this.tbLimit1.Text = "35.5";
			this.tbLimit1.TextAlign = HorizontalAlignment.Right;
			this.lblMargin1.BackColor = Color.Transparent;
			this.lblMargin1.BackgroundStyle.Class = "";
			this.lblMargin1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblMargin1.Location = new Point(92, 124);
			this.lblMargin1.Name = "lblMargin1";
			this.lblMargin1.Size = new Size(92, 14);
			this.lblMargin1.TabIndex = 9;
			this.lblMargin1.Text = "margin (dB):";
			this.lblLimit1.BackColor = Color.Transparent;
			this.lblLimit1.BackgroundStyle.Class = "";
			this.lblLimit1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblLimit1.Location = new Point(92, 98);
			this.lblLimit1.Name = "lblLimit1";
			this.lblLimit1.Size = new Size(92, 14);
			this.lblLimit1.TabIndex = 7;
			this.lblLimit1.Text = "limit (dB):";
			this.tbFreq1.Location = new Point(190, 71);
			this.tbFreq1.Name = "tbFreq1";
			this.tbFreq1.ReadOnly = true;
			this.tbFreq1.Size = new Size(56, 20);
			this.tbFreq1.TabIndex = 6;
			this.tbFreq1.Text = "100.5";
			this.tbFreq1.TextAlign = HorizontalAlignment.Right;
			this.tbValue1.Location = new Point(190, 46);
			this.tbValue1.Name = "tbValue1";
			this.tbValue1.ReadOnly = true;
			this.tbValue1.Size = new Size(56, 20);
			this.tbValue1.TabIndex = 4;
			this.tbValue1.Text = "32.9";
			this.tbValue1.TextAlign = HorizontalAlignment.Right;
			this.lblFreq1.BackColor = Color.Transparent;
			this.lblFreq1.BackgroundStyle.Class = "";
			this.lblFreq1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblFreq1.Location = new Point(92, 72);
			this.lblFreq1.Name = "lblFreq1";
			this.lblFreq1.Size = new Size(92, 14);
			this.lblFreq1.TabIndex = 5;
			this.lblFreq1.Text = "frequency (MHz):";
			this.lblValue1.BackColor = Color.Transparent;
			this.lblValue1.BackgroundStyle.Class = "";
			this.lblValue1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblValue1.Location = new Point(92, 47);
			this.lblValue1.Name = "lblValue1";
			this.lblValue1.Size = new Size(92, 14);
			this.lblValue1.TabIndex = 3;
			this.lblValue1.Text = "value (dB):";
			this.lblStatus1.BackColor = Color.Transparent;
			this.lblStatus1.BackgroundStyle.Class = "";
			this.lblStatus1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblStatus1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblStatus1.ForeColor = Color.Black;
			this.lblStatus1.Location = new Point(121, 23);
			this.lblStatus1.Name = "lblStatus1";
			this.lblStatus1.Size = new Size(125, 18);
			this.lblStatus1.TabIndex = 2;
			this.lblStatus1.Text = "PASS";
			this.lblStatus1.TextAlignment = StringAlignment.Far;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new Point(10, 23);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new Size(76, 173);
			this.listBox1.TabIndex = 1;
			this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
			this.lblPair1.BackColor = Color.Transparent;
			this.lblPair1.BackgroundStyle.Class = "";
			this.lblPair1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblPair1.Location = new Point(10, 3);
			this.lblPair1.Name = "lblPair1";
			this.lblPair1.Size = new Size(76, 14);
			this.lblPair1.TabIndex = 0;
			this.lblPair1.Text = "pair";
			this.gpRemoteResults.CanvasColor = SystemColors.Control;
			this.gpRemoteResults.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpRemoteResults.Controls.Add(this.lblStar2);
			this.gpRemoteResults.Controls.Add(this.tbMargin2);
			this.gpRemoteResults.Controls.Add(this.tbLimit2);
			this.gpRemoteResults.Controls.Add(this.lblMargin2);
			this.gpRemoteResults.Controls.Add(this.lblLimit2);
			this.gpRemoteResults.Controls.Add(this.tbFreq2);
			this.gpRemoteResults.Controls.Add(this.tbValue2);
			this.gpRemoteResults.Controls.Add(this.lblFreq2);
			this.gpRemoteResults.Controls.Add(this.lblValue2);
			this.gpRemoteResults.Controls.Add(this.lblStatus2);
			this.gpRemoteResults.Controls.Add(this.listBox2);
			this.gpRemoteResults.Controls.Add(this.lblPair2);
			this.gpRemoteResults.Location = new Point(297, 79);
			this.gpRemoteResults.Name = "gpRemoteResults";
			this.gpRemoteResults.Size = new Size(267, 254);
			this.gpRemoteResults.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpRemoteResults.Style.BackColorGradientAngle = 90;
			this.gpRemoteResults.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpRemoteResults.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpRemoteResults.Style.BorderBottomWidth = 1;
			this.gpRemoteResults.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpRemoteResults.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpRemoteResults.Style.BorderLeftWidth = 1;
			this.gpRemoteResults.Style.BorderRight = eStyleBorderType.Solid;
			this.gpRemoteResults.Style.BorderRightWidth = 1;
			this.gpRemoteResults.Style.BorderTop = eStyleBorderType.Solid;
			this.gpRemoteResults.Style.BorderTopWidth = 1;
			this.gpRemoteResults.Style.Class = "";
			this.gpRemoteResults.Style.CornerDiameter = 4;
			this.gpRemoteResults.Style.CornerType = eCornerType.Rounded;
			this.gpRemoteResults.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpRemoteResults.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpRemoteResults.StyleMouseDown.Class = "";
			this.gpRemoteResults.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpRemoteResults.StyleMouseOver.Class = "";
			this.gpRemoteResults.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpRemoteResults.TabIndex = 1;
			this.gpRemoteResults.Text = "Remote Results";
			this.lblStar2.BackColor = Color.Transparent;
			this.lblStar2.BackgroundStyle.Class = "";
			this.lblStar2.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblStar2.Location = new Point(10, 200);
			this.lblStar2.Name = "lblStar2";
			this.lblStar2.Size = new Size(248, 31);
			this.lblStar2.TabIndex = 12;
			this.lblStar2.Text = "star";
			this.lblStar2.TextLineAlignment = StringAlignment.Near;
			this.lblStar2.WordWrap = true;
			this.tbMargin2.Location = new Point(190, 123);
			this.tbMargin2.Name = "tbMargin2";
			this.tbMargin2.ReadOnly = true;
			this.tbMargin2.Size = new Size(56, 20);
			this.tbMargin2.TabIndex = 10;
			this.tbMargin2.Text = "2.5";
			this.tbMargin2.TextAlign = HorizontalAlignment.Right;
			this.tbLimit2.Location = new Point(190, 97);
			this.tbLimit2.Name = "tbLimit2";
			this.tbLimit2.ReadOnly = true;
			this.tbLimit2.Size = new Size(56, 20);
			this.tbLimit2.TabIndex = 8;
			this.tbLimit2.Text = "35.5";
			this.tbLimit2.TextAlign = HorizontalAlignment.Right;
			this.lblMargin2.BackColor = Color.Transparent;
			this.lblMargin2.BackgroundStyle.Class = "";
			this.lblMargin2.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblMargin2.Location = new Point(92, 124);
			this.lblMargin2.Name = "lblMargin2";
			this.lblMargin2.Size = new Size(92, 14);
			this.lblMargin2.TabIndex = 9;
			this.lblMargin2.Text = "margin (dB):";
			this.lblLimit2.BackColor = Color.Transparent;
			this.lblLimit2.BackgroundStyle.Class = "";
			this.lblLimit2.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblLimit2.Location = new Point(92, 98);
			this.lblLimit2.Name = "lblLimit2";
			this.lblLimit2.Size = new Size(92, 14);
			this.lblLimit2.TabIndex = 7;
			this.lblLimit2.Text = "limit (dB):";
			this.tbFreq2.Location = new Point(190, 71);
			this.tbFreq2.Name = "tbFreq2";
			this.tbFreq2.ReadOnly = true;
			this.tbFreq2.Size = new Size(56, 20);
			this.tbFreq2.TabIndex = 6;
			this.tbFreq2.Text = "100.5";
			this.tbFreq2.TextAlign = HorizontalAlignment.Right;
			this.tbValue2.Location = new Point(190, 46);
			this.tbValue2.Name = "tbValue2";
			this.tbValue2.ReadOnly = true;
			this.tbValue2.Size = new Size(56, 20);
			this.tbValue2.TabIndex = 4;
			this.tbValue2.Text = "32.9";
			this.tbValue2.TextAlign = HorizontalAlignment.Right;
			this.lblFreq2.BackColor = Color.Transparent;
			this.lblFreq2.BackgroundStyle.Class = "";
			this.lblFreq2.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblFreq2.Location = new Point(92, 72);
			this.lblFreq2.Name = "lblFreq2";
			this.lblFreq2.Size = new Size(92, 14);
			this.lblFreq2.TabIndex = 5;
			this.lblFreq2.Text = "frequency (MHz):";
			this.lblValue2.BackColor = Color.Transparent;
			this.lblValue2.BackgroundStyle.Class = "";
			this.lblValue2.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblValue2.Location = new Point(92, 47);
			this.lblValue2.Name = "lblValue2";
			this.lblValue2.Size = new Size(92, 14);
			this.lblValue2.TabIndex = 3;
			this.lblValue2.Text = "value (dB):";
			this.lblStatus2.BackColor = Color.Transparent;
			this.lblStatus2.BackgroundStyle.Class = "";
			this.lblStatus2.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblStatus2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblStatus2.ForeColor = Color.Black;
			this.lblStatus2.Location = new Point(121, 23);
			this.lblStatus2.Name = "lblStatus2";
			this.lblStatus2.Size = new Size(125, 18);
			this.lblStatus2.TabIndex = 2;
			this.lblStatus2.Text = "PASS";
			this.lblStatus2.TextAlignment = StringAlignment.Far;
			this.listBox2.FormattingEnabled = true;
			this.listBox2.Location = new Point(10, 23);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new Size(76, 173);
			this.listBox2.TabIndex = 1;
			this.listBox2.SelectedIndexChanged += new EventHandler(this.listBox2_SelectedIndexChanged);
			this.lblPair2.BackColor = Color.Transparent;
			this.lblPair2.BackgroundStyle.Class = "";
			this.lblPair2.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblPair2.Location = new Point(10, 3);
			this.lblPair2.Name = "lblPair2";
			this.lblPair2.Size = new Size(76, 14);
			this.lblPair2.TabIndex = 0;
			this.lblPair2.Text = "pair";
			this.lblWorstMarg.BackColor = Color.Transparent;
			this.lblWorstMarg.BackgroundStyle.Class = "";
			this.lblWorstMarg.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblWorstMarg.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblWorstMarg.Location = new Point(3, 3);
			this.lblWorstMarg.Name = "lblWorstMarg";
			this.lblWorstMarg.Size = new Size(309, 22);
			this.lblWorstMarg.TabIndex = 2;
			this.lblWorstMarg.Text = "_Worst Margins or Values";
			this.lblTestName.BackColor = Color.Transparent;
			this.lblTestName.BackgroundStyle.Class = "";
			this.lblTestName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblTestName.Location = new Point(5, 28);
			this.lblTestName.Name = "lblTestName";
			this.lblTestName.Size = new Size(253, 23);
			this.lblTestName.TabIndex = 3;
			this.lblTestName.Text = "_Test Name";
			this.groupPanel1.CanvasColor = SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.lblWorstMarg);
			this.groupPanel1.Controls.Add(this.lblTestName);
			this.groupPanel1.Location = new Point(13, 13);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new Size(551, 60);
			this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.Class = "";
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.Class = "";
			this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
			this.groupPanel1.StyleMouseOver.Class = "";
			this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
			this.groupPanel1.TabIndex = 4;
			this.panelEx1.CanvasColor = SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.groupPanel1);
			this.panelEx1.Controls.Add(this.gpMainResults);
			this.panelEx1.Controls.Add(this.gpRemoteResults);
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(613, 345);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
			this.panelEx1.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 5;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(613, 345);
			base.Controls.Add(this.panelEx1);
			base.Name = "FreqTestDetailForm";
			this.Text = "FreqTestResultsDialog";
			base.Load += new EventHandler(this.FreqTestDetailForm_Load);
			this.gpMainResults.ResumeLayout(false);
			this.gpMainResults.PerformLayout();
			this.gpRemoteResults.ResumeLayout(false);
			this.gpRemoteResults.PerformLayout();
			this.groupPanel1.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
