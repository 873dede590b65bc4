/*
 * Builds the copper parts of an autotest report page: a small plot, a wire map table, a table of
 * scalar pair results followed by insertion loss, frequency-domain result tables, and a list of
 * compliant network standards. Each builder asks m_page for a new table or graph writer anchored
 * at the top-left corner, and it returns quietly when a needed input or that new object is null.
 * Scalar rows are built from each brief's worst measurement, formatted with DataString and
 * EnumString, and failing results are recolored. The outer AddFrequencyTest decides the frequency
 * table layout and stores it in m_freqMainOnly, which the inner overload reads, so that field must
 * be set before the inner call. m_star is set to true whenever a star status is written and is
 * never cleared here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LinkWareData;
using TesterInterfaceBase;
using TextLib;
using ZedGraph;

namespace LinkWare
{
	public partial class RepGenAutotest : ReportGenerator
	{
		/// <summary>
		/// Holds the MAIN-only layout choice between the two AddFrequencyTest overloads: true means
		/// the table has five columns, false means nine. The outer overload writes it for each
		/// table, just before it calls the inner overload, which reads it.
		/// </summary>
		private bool m_freqMainOnly;

		/// <summary>
		/// Draws one plot of the given test and cable end into a graph writer that is 1.75 by 1.3
		/// inches. The method does nothing if there is no result, if the plot data is not
		/// PlotDataTp, or if the page gives no writer. Time-based data is converted to feet before
		/// the graph is configured, so the axes match the report's length unit.
		/// </summary>
		private void AddCopperPlot(TesterInterfaceBase.TestID testType, TesterInterfaceBase.CopperEnd end, TesterInterfaceBase.ICopperResult copperRes)
		{
			if(copperRes == null)
			{
				return;
			}
			PlotDataTp plotData = copperRes.GetPlotDataTp(testType, end) as PlotDataTp;
			if(plotData == null)
			{
				return;
			}
			if(plotData.TimeBased && UnitMgr.LengthOptionIsFeet())
			{
				UnitMgr.PlotData2Feet(plotData);
			}
			ReportGraphWriter writer = m_page.NewGraphWriter(ReportPageStrip.Corner.TopLeft);
			if(writer == null)
			{
				return;
			}
			writer.SetSize(new SizeF(1.75f, 1.3f), ReportUnits.Inches);
			// Only the Remote end counts as remote; any other CopperEnd value sets up the graph as
			// the local end.
			bool isRemote = (end == TesterInterfaceBase.CopperEnd.Remote);
			GraphConfig.SetupCopperReportGraph(writer, plotData, isRemote);
			writer.GraphingTools = m_graphTools;
			if(testType == TesterInterfaceBase.TestID.PropDelay || testType == TesterInterfaceBase.TestID.DelaySkew)
			{
				// improve the quality of prop delay and prop delay skew plots, because
				// in a 6.6-inch horizontal strip, even if we made 2 plots that each
				// span the entire frequency range up to 250 MHz, there might be
				// some 4 or 5 thousand points per plot (in which case there
				// are 3 or 4 thousand pixels to draw per plot 
				writer.HighResReducedPoints = true;
			}
		}

		/// <summary>
		/// Builds a two-column wire map table. Column 0 stacks a label, the bold status and the map
		/// type when it has text. Column 1 holds the wire map strings from row 0 down. When
		/// wmapTest or wmapStrList is null, nothing is added.
		/// </summary>
		private void WiremapTextNew(TesterInterfaceBase.WireMapTest wmapTest, TesterInterfaceBase.ResultStatus status, List<string> wmapStrList)
		{
			if(wmapTest == null || wmapStrList == null)
			{
				return;
			}
			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
			if(table == null)
			{
				return;
			}

			table.DefaultBorders(m_borderPen, true, false, false);
			table.NewColumn(1.2f, ReportUnits.Inches);
			int textCol = table.NewColumn(2.0f, ReportUnits.Inches);
			table.Column[textCol].DefaultTextFont = m_courier;
			
			int testRow = table.NewRow();
			string linkMapTxt = Txt.WIRE_CHOICE_PNT;
			table.Cell[testRow, 0].SetText(linkMapTxt);
			
			testRow = table.NewRow();
			table.Cell[testRow, 0].OverrideDefaultFont(m_arialBold);
			// Every status other than Pass is drawn in red, including Warning and NotSet.
			if(status != TesterInterfaceBase.ResultStatus.Pass)
			{
				table.Cell[testRow, 0].OverrideDefaultTextBrush(m_redBrush);
			}

			table.Cell[testRow, 0].SetText(EnumString.Text(status));
			if(!String.IsNullOrEmpty(wmapTest.WireMapTypeText))
			{
				string mapType = " (" + wmapTest.WireMapTypeText + ")";
				testRow = table.NewRow();
				table.Cell[testRow, 0].SetText(mapType);
			}
			// The strings start at row 0 beside the label rows, and a row is added only when the
			// list is longer than the rows already made. For example, with the map type row
			// present there are 3 rows, and 5 strings fill rows 0 to 2 and add 2 more.
			int rowNum = 0;
			int colNum = 1;
			foreach(string wmapStr in wmapStrList)
			{
				if(rowNum == table.RowCount)
				{
					table.NewRow();
				}
				table.Cell[rowNum, colNum].SetText(wmapStr);
				++rowNum;
			}
		}

		/// <summary>
		/// Builds the pair data table. Its four columns are description, pair label, right-aligned
		/// value and explanation, matching the cells that AddScalarTestTwp fills. Length, prop
		/// delay, resistance and the two impedance rows always appear. Delay skew, both unbalanced
		/// resistance rows and insertion loss appear only when their brief exists.
		/// </summary>
		private void AddPairData(TesterInterfaceBase.ResultBrief briefs, TesterInterfaceBase.ICopperResult copperRes)
		{
			if(briefs == null || copperRes == null)
			{
				return;
			}
			if(m_page == null)
			{
				return;
			}
			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
			if(table == null)
			{
				return;
			}
			table.DefaultBorders(m_borderPen, true, false, false);
			List<Font> fnt = new List<Font>(3);
			fnt.Add(m_arial);
			fnt.Add(m_arialSmall);
			fnt.Add(m_arialSmallest);
			table.DefaultTextFonts = fnt;
			// The 0.1-inch left and 0.03-inch right margins are applied only to the description
			// column.
			int col = table.NewColumn(2.0f, ReportUnits.Inches);
			table.Column[col].SetLeftMargin(0.1f, ReportUnits.Inches);
			table.Column[col].SetRightMargin(0.03f, ReportUnits.Inches);
			table.NewColumn(0.6f, ReportUnits.Inches);
			col = table.NewColumn(0.4f, ReportUnits.Inches);
			table.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
			table.NewColumn(0.2f, ReportUnits.Inches);
			TesterInterfaceBase.TwistedPairLabels pairLabels = null;

			int row = table.NewRow();
			// Length and prop delay rows are added even if their brief is missing;
			// AddScalarTestTwp then writes the not-applicable text as the value.
			TesterInterfaceBase.TestBrief brief = briefs[TesterInterfaceBase.TestID.LengthCopper];
			string desc = String.Format("{0} ({1})", Txt.LEN_CHOICE_PNT, UnitMgr.LengthUnitsString()); 
			pairLabels = copperRes?.GetPairLabels(TesterInterfaceBase.TestID.LengthCopper);
			// Only the length row and the anomaly row pass true, so only their limits and values
			// go through UnitMgr.LengthParam.
			AddScalarTestTwp(table, row, brief, desc, true, pairLabels);

			row = table.NewRow();
			brief = briefs[TesterInterfaceBase.TestID.PropDelay];
			desc = String.Format("{0} (ns)", Txt.PROP_DELAY_PNT);
			pairLabels = copperRes.GetPairLabels(TesterInterfaceBase.TestID.PropDelay);
			AddScalarTestTwp(table, row, brief, desc, false, pairLabels);

			brief = briefs[TesterInterfaceBase.TestID.DelaySkew];
			if(brief != null)
			{
				row = table.NewRow();
				desc = String.Format("{0} (ns)", Txt.DELAY_SKEW_PNT);
				pairLabels = copperRes.GetPairLabels(TesterInterfaceBase.TestID.DelaySkew);
				AddScalarTestTwp(table, row, brief, desc, false, pairLabels);
			}

			row = table.NewRow();
			brief = briefs[TesterInterfaceBase.TestID.Resistance];
			desc = String.Format("{0} ({1})", Txt.RES_CHOICE_PNT, Txt.OHMS);
			pairLabels = copperRes.GetPairLabels(TesterInterfaceBase.TestID.Resistance);
			AddScalarTestTwp(table, row, brief, desc, false, pairLabels);

			TesterInterfaceBase.TestBrief balancedResBrief = briefs[TesterInterfaceBase.TestID.UnbalancedRes];
			if(balancedResBrief != null)
			{
				row = table.NewRow();
				desc = String.Format("{0} ({1})", Txt.UNBALANCED_RES_SHORT, Txt.OHMS);
				pairLabels = copperRes.GetPairLabels(TesterInterfaceBase.TestID.UnbalancedRes);
				AddScalarTestTwp(table, row, balancedResBrief, desc, false, pairLabels);
			}

			TesterInterfaceBase.TestBrief balResP2PBrief = briefs[TesterInterfaceBase.TestID.UnbalP2PRes];
			if(balResP2PBrief != null)
			{
				row = table.NewRow();
				desc = String.Format("{0} ({1})", Txt.UNBALANCED_P2P_RES_SHORT, Txt.OHMS);
				pairLabels = copperRes.GetPairLabels(TesterInterfaceBase.TestID.UnbalP2PRes);
				AddScalarTestTwp(table, row, balResP2PBrief, desc, false, pairLabels);
			}

			// Two rows are reserved here, one for impedance and one for the anomaly under it. This
			// lets both branches below write to row + 1 without making a new row.
			row = table.NewRow();
			table.NewRow();
			TesterInterfaceBase.TestBrief impedanceBrief = briefs[TesterInterfaceBase.TestID.Impedance];
			if(impedanceBrief != null)
			{
				desc = String.Format("{0} ({1})", Txt.IMP_CHOICE_PNT, Txt.OHMS);
				pairLabels = copperRes.GetPairLabels(TesterInterfaceBase.TestID.Impedance);
				AddScalarTestTwp(table, row, impedanceBrief, desc, false, pairLabels);
				TesterInterfaceBase.TestBrief anomalyBrief = briefs[TesterInterfaceBase.TestID.ImpedanceAnomalyM];
				// The anomaly goes in the second reserved row, whether it is filled or left blank.
				++row;
				if(anomalyBrief != null)
				{
					desc = String.Format("{0} ({1})", Txt.ANOMALY_AT_PNT, UnitMgr.LengthUnitsString());
					pairLabels = copperRes.GetPairLabels(TesterInterfaceBase.TestID.ImpedanceAnomalyM);
					AddScalarTestTwp(table, row, anomalyBrief, desc, true, pairLabels);
				}
				else
				{
					table.Cell[row, 0].SetText(" ");
				}
			}
			else
			{
				// lay down empty cells to draw vertical lines through this row.
				table.Cell[row, 0].SetText(" ");
				table.Cell[row + 1, 0].SetText(" ");
			}
			// Insertion loss rows are appended after the two impedance rows, in the same
			// four-column layout.
			TesterInterfaceBase.TestBrief insertLossBrief = briefs[TesterInterfaceBase.TestID.InsertionLoss];
			if(insertLossBrief != null)
			{
				AddInsertionLoss(insertLossBrief, table, 
					copperRes.GetPairLabels(TesterInterfaceBase.TestID.InsertionLoss));
			}
		}

		/// <summary>
		/// Fills one coax row: description with limits in column 0, value in column 1, and status
		/// in column 2 when the result fails or warns. With no brief or no worst measurement,
		/// column 1 shows the not-applicable text and the description has no limits.
		/// </summary>
		private void AddScalarTestCoax(ReportTable tbl, int row, TesterInterfaceBase.TestBrief brief, string desc, bool lengthUnits = false)
		{
			if(tbl == null)
			{
				return;
			}
			string msmStr = TextLib.Txt.NOT_APPLICABLE_PNT;
			if(brief != null)
			{
				TesterInterfaceBase.SingleMeasurement msmt = brief.GetWorstMeasurement();
				if(msmt != null)
				{
					TesterInterfaceBase.MeasParam paramHi = msmt.LimitHi;
					if(lengthUnits)
					{
						paramHi = UnitMgr.LengthParam(paramHi);
					}
					// The limit text is added only when a high limit exists. With a low limit it
					// reads "<desc>, <limit label> lo-hi", and without one it reads "<desc>,
					// <limit label> hi". For example, low text 80 and high text 120 add " 80-120".
					if(paramHi != null)
					{
						desc = desc + ", " + TextLib.Txt.LIMIT_PNT;
						TesterInterfaceBase.MeasParam paramLo = msmt.LimitLo;
						if(lengthUnits)
						{
							paramLo = UnitMgr.LengthParam(paramLo);
						}
						// For CopperLengthDiff the high limit gets a "+/-" prefix, so a high limit
						// of 5 is shown as "+/-5".
						string hiLimit = (brief.TestType == TesterInterfaceBase.TestID.CopperLengthDiff) ? "+/-" : "";
						hiLimit += DataString.Text(paramHi, false);
						if(paramLo != null)
						{
							desc = desc + String.Format(" {0}-{1}", DataString.Text(paramLo, false), hiLimit);
						}
						else
						{
							desc = desc + " " + hiLimit;
						}
					}

					TesterInterfaceBase.MeasParam param = msmt.Measured;
					if(lengthUnits)
					{
						param = UnitMgr.LengthParam(param);
					}
					if(param != null)
					{
						if(TesterInterfaceBase.EnumMapper.IsFailingOrWarning(msmt.Status))
						{
							// test failed or warning, so measurement is in red
							tbl.Cell[row, 1].OverrideDefaultTextBrush(m_redBrush);
							tbl.Cell[row, 2].OverrideDefaultTextBrush(m_redBrush);

							// On a coax copper measurement that failed or has a warning, also draw the status text.
							tbl.Cell[row, 2].SetText(EnumString.Text(msmt.Status));
						}
						msmStr = DataString.Text(param, false);
					}
				}
			}
			tbl.Cell[row, 0].SetText(desc);
			tbl.Cell[row, 1].SetText(msmStr);
		}

		/// <summary>
		/// Fills one twisted-pair row in the four-column layout built by AddPairData. Column 0
		/// holds the description with limits, column 1 the worst pair label, column 2 the value and
		/// column 3 the status or a star. The limit text is built the same way as in
		/// AddScalarTestCoax, without the "+/-" case.
		/// </summary>
		private void AddScalarTestTwp(ReportTable tbl, int row, TesterInterfaceBase.TestBrief brief, string desc, bool lengthUnits, TesterInterfaceBase.TwistedPairLabels pairLabels)
		{
			if(tbl == null)
			{
				return;
			}
			string msmStr = TextLib.Txt.NOT_APPLICABLE_PNT;
			if(brief != null)
			{
				TesterInterfaceBase.SingleMeasurement msmt = brief.GetWorstMeasurement();
				if(msmt != null)
				{
					TesterInterfaceBase.MeasParam paramHi = msmt.LimitHi;
					if(lengthUnits)
					{
						paramHi = UnitMgr.LengthParam(paramHi);
					}
					if(paramHi != null)
					{
						desc = desc + ", " + TextLib.Txt.LIMIT_PNT;
						TesterInterfaceBase.MeasParam paramLo = msmt.LimitLo;
						if(lengthUnits)
						{
							paramLo = UnitMgr.LengthParam(paramLo);
						}
						string hiLimit = DataString.Text(paramHi, false);
						if(paramLo != null)
						{
							desc = desc + String.Format(" {0}-{1}", DataString.Text(paramLo, false), hiLimit);
						}
						else
						{
							desc = desc + " " + hiLimit;
						}
					}
					TesterInterfaceBase.PairID pairId = msmt.Pair;
					// The pair label is written only when the measurement names a pair and labels
					// were given; otherwise column 1 stays empty.
					if(pairId != TesterInterfaceBase.PairID.NotSet && pairLabels != null)
					{
						tbl.Cell[row, 1].SetText(String.Format("[{0} {1}]", Txt.PAIR_PNT, pairLabels[pairId]));
					}
					TesterInterfaceBase.MeasParam param = msmt.Measured;
					if(lengthUnits)
					{
						param = UnitMgr.LengthParam(param);
					}
					if(param != null)
					{
						bool showExplanation = false;
						if(TesterInterfaceBase.EnumMapper.IsFailingOrWarning(msmt.Status))
						{
							// test failed or warning, so measurement is in red (or blue for warning)
							SolidBrush drawBrush = (msmt.Status == TesterInterfaceBase.ResultStatus.Fail) ? m_redBrush : m_blueBrush;
							tbl.Cell[row, 2].OverrideDefaultTextBrush(drawBrush);
							tbl.Cell[row, 3].OverrideDefaultTextBrush(drawBrush);
							showExplanation = true;
						}
						msmStr = DataString.Text(param, false);

						bool isStar = TesterInterfaceBase.EnumMapper.IsStarStatus(msmt.Status);
						if(isStar)
						{
							m_star = true;
						}
						// A failing or warning status replaces the star, so the status text wins
						// when both apply. A star with no failure writes "*", and a row with
						// neither leaves column 3 untouched.
						if(showExplanation || isStar)
						{
							string explanation = (isStar)? "*" : " ";
							if(showExplanation)
							{
								// test failed - also display the test status for this measurement
								explanation = EnumString.Text(msmt.Status, true);
							}
							tbl.Cell[row, 3].SetText(explanation);
						}
					}
				}
				else
				{
					// if brief has no measurements, use N/A
					tbl.Cell[row, 0].SetText(desc);
					tbl.Cell[row, 2].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
				}
			}

			// These writes come last and run for every brief, so they overwrite anything set
			// earlier in this row's columns 0 and 2.
			tbl.Cell[row, 0].SetText(desc);
			tbl.Cell[row, 2].SetText(msmStr);
		}

		/// <summary>
		/// Appends four coax insertion loss rows: value, frequency, limit and margin. Column 0
		/// holds the label and column 1 the value, plus a red status in column 2 when the result
		/// fails or warns. No rows are added when there is no worst measurement or no table.
		/// </summary>
		private void AddInsertionLossCoax(TesterInterfaceBase.TestBrief insertLossBrief, ReportTable tbl)
		{
			TesterInterfaceBase.SingleMeasurement msmt = (insertLossBrief != null)? insertLossBrief.GetWorstMeasurement() : null;
			if(msmt == null || tbl == null)
			{
				return;
			}
			int row = tbl.NewRow();
			tbl.Cell[row,0].SetText(String.Format("{0} {1}", TextLib.Txt.IL, TextLib.Txt.PARENS_DB));
			TesterInterfaceBase.MeasParam param = msmt.Measured;
			bool showExplanation = (msmt != null) ? TesterInterfaceBase.EnumMapper.IsFailingOrWarning(msmt.Status) : false;
			if(showExplanation)
			{
				// test failed or warning, so measurement is in red
				tbl.Cell[row,1].OverrideDefaultTextBrush(m_redBrush);
			}
			tbl.Cell[row,1].SetText(DataString.Text(param, false));
			if(showExplanation)
			{
				// Coax insertion loss was in warning or had failed
				tbl.Cell[row,2].OverrideDefaultTextBrush(m_redBrush);
				tbl.Cell[row,2].SetText(EnumString.Text(msmt.Status));
			}

			row = tbl.NewRow();
			tbl.Cell[row,0].SetText(TextLib.Txt.FREQUENCY_PARENS_MHZ_PNT);
			float freq = msmt.Frequency;
			// A NaN frequency leaves the value cell empty, while the label row is still added.
			if(!Single.IsNaN(freq))
			{
				tbl.Cell[row,1].SetText(DataString.Text(freq, 1));
			}

			row = tbl.NewRow();
			tbl.Cell[row,0].SetText(TextLib.Txt.LIMIT_PARENS_DB_PNT);
			TesterInterfaceBase.MeasParam limit = msmt.LimitHi;
			if(limit != null)
			{
				tbl.Cell[row,1].SetText(DataString.Text(limit, false));
			}

			row = tbl.NewRow();
			tbl.Cell[row,0].SetText(TextLib.Txt.MARGIN_PARENS_DB_PNT);
			// The margin comes from MarginHi, while the twisted-pair version below uses Margin.
			TesterInterfaceBase.MeasParam margin = msmt.MarginHi;
			if(margin != null)
			{
				tbl.Cell[row,1].SetText(DataString.Text(margin, false));
			}
		}

		/// <summary>
		/// Appends insertion loss rows in the pair table's four-column layout. The margin row is
		/// always added. Frequency and limit rows follow only when a worst measurement exists. The
		/// pair label prefix is repeated in column 1 of each of the three rows, and it is an empty
		/// string when no pair or labels are known.
		/// </summary>
		private void AddInsertionLoss(TesterInterfaceBase.TestBrief insertLossBrief, ReportTable tbl, TesterInterfaceBase.TwistedPairLabels pairLabels)
		{
			int row = tbl.NewRow();
			tbl.Cell[row,0].SetText(String.Format("{0} {1} {2}", TextLib.Txt.IL, TextLib.Txt.MARGIN_PNT, TextLib.Txt.PARENS_DB)); 
			TesterInterfaceBase.SingleMeasurement msmt = (insertLossBrief != null)? insertLossBrief.GetWorstMeasurement() : null;
			if(msmt != null)
			{
				TesterInterfaceBase.PairID pairId = msmt.Pair;
				string prefix = "";
				if(pairId != TesterInterfaceBase.PairID.NotSet && pairLabels != null)
				{
					prefix = String.Format("[{0} {1}]", Txt.PAIR_PNT, pairLabels[pairId]);
					tbl.Cell[row,1].SetText(prefix);
				}
				TesterInterfaceBase.MeasParam margin = msmt.Margin;
				if(margin != null)
				{
					bool showExplanation = false;
					if(TesterInterfaceBase.EnumMapper.IsFailingOrWarning(msmt.Status))
					{
						// test failed or warning, so measurement is in red
						tbl.Cell[row,2].OverrideDefaultTextBrush(m_redBrush);
						tbl.Cell[row,3].OverrideDefaultTextBrush(m_redBrush);
						showExplanation = true;
					}
					tbl.Cell[row,2].SetText(DataString.Text(margin, false));
					bool isStarStatus = TesterInterfaceBase.EnumMapper.IsStarStatus(msmt.Status);
					if(isStarStatus)
					{
						m_star = true;
					}
					// The explanation is empty when the status is neither star nor failing, and
					// then column 3 is not written at all.
					string explanation = isStarStatus? "*" : "";
					if(showExplanation)
					{
						explanation = EnumString.Text(msmt.Status, true);
					}
					if(!String.IsNullOrEmpty(explanation))
					{
						tbl.Cell[row,3].SetText(explanation);
					}
				}
				row = tbl.NewRow();
				tbl.Cell[row,0].SetText(TextLib.Txt.FREQUENCY_PARENS_MHZ_PNT);
				tbl.Cell[row,1].SetText(prefix);
				float freq = msmt.Frequency;
				if(!Single.IsNaN(freq))
				{
					tbl.Cell[row,2].SetText(DataString.Text(freq, 1));
				}

				row = tbl.NewRow();
				tbl.Cell[row,0].SetText(TextLib.Txt.LIMIT_PARENS_DB_PNT);
				tbl.Cell[row,1].SetText(prefix);
				TesterInterfaceBase.MeasParam limit = msmt.LimitHi;
				if(limit != null)
				{
					tbl.Cell[row,2].SetText(DataString.Text(limit, false));
				}
			}
		}

		/// <summary>
		/// Makes one frequency table per test pair that has at least one brief. The pairs are Next
		/// with PsNext, ReturnLoss with RlPs, and AcrF with PsAcrF. A Txc table follows with no
		/// second brief. topLabelsAdded is passed by reference to every call, so the header table
		/// of worst case labels is added only once, before the first table.
		/// </summary>
		private void AddFrequencyTests(TesterInterfaceBase.ResultBrief briefs, TesterInterfaceBase.ICopperResult copperRes)
		{
			if(briefs == null || copperRes == null)
			{
				return;
			}

			if(m_page == null)
			{
				return;
			}

			bool topLabelsAdded = false;
			TesterInterfaceBase.TwistedPairLabels[] pairLabels = new TesterInterfaceBase.TwistedPairLabels[]{null, null};
			TesterInterfaceBase.TestID[] testIds = 
				{	TesterInterfaceBase.TestID.Next, TesterInterfaceBase.TestID.PsNext, 
					TesterInterfaceBase.TestID.ReturnLoss, TesterInterfaceBase.TestID.RlPs, 
					TesterInterfaceBase.TestID.AcrF, TesterInterfaceBase.TestID.PsAcrF
				};
			TesterInterfaceBase.TestBrief brief = null;
			TesterInterfaceBase.TestBrief briefPs = null;
			// The bound Length - 1 stops the loop at i0 = 4, so the steps are 0, 2 and 4 and each
			// step reads one item and the item after it.
			for(int i0 = 0; i0 < testIds.Length - 1; i0 += 2)
			{
				brief = briefs[testIds[i0]];
				briefPs = briefs[testIds[i0+1]];
				if(brief != null || briefPs != null)
				{
					pairLabels[0] = copperRes.GetPairLabels(testIds[i0]);
					pairLabels[1] = copperRes.GetPairLabels(testIds[i0+1]);
					AddFrequencyTest(brief, briefPs, ref topLabelsAdded, pairLabels);
				}
			}
			brief = briefs[TesterInterfaceBase.TestID.Txc];
			if(brief != null)
			{
				pairLabels[0] = copperRes.GetPairLabels(TesterInterfaceBase.TestID.Txc);
				// The second slot is cleared because the array is reused from the loop and Txc has
				// no companion brief.
				pairLabels[1] = null;
				AddFrequencyTest(brief, null, ref topLabelsAdded, pairLabels);
			}
		}

		/// <summary>
		/// Makes one single-brief frequency table for each of the five extra tests that has a
		/// brief, in the order listed. It keeps its own topLabelsAdded, so a new header table is
		/// added before its first table even if AddFrequencyTests already added one.
		/// </summary>
		private void AddFrequencyExtraTests(TesterInterfaceBase.ResultBrief briefs, TesterInterfaceBase.ICopperResult copperRes)
		{
			if(briefs == null)
			{
				return;
			}
			if(m_page == null)
			{
				return;
			}
			bool topLabelsAdded = false;
			TesterInterfaceBase.TestID[] testIds = 
			{
				TesterInterfaceBase.TestID.EqualLevelFextPair, TesterInterfaceBase.TestID.EqualLevelFextPs,
				TesterInterfaceBase.TestID.Tcl, TesterInterfaceBase.TestID.Tctl,
				TesterInterfaceBase.TestID.ElTctl
			};
			foreach(TesterInterfaceBase.TestID testId in testIds)
			{
				TesterInterfaceBase.TestBrief brief = briefs[testId];
				if(brief != null)
				{
					TesterInterfaceBase.TwistedPairLabels[] pairLabels = { copperRes.GetPairLabels(testId), null };
					AddFrequencyTest(brief, null, ref topLabelsAdded, pairLabels);
				}
			}
		}

		/// <summary>
		/// Lists the copper network standards the record complies with, three per row under a
		/// header that spans the three one-inch columns. The list is fetched only for Pass or
		/// Warning records. When it is null or empty, nothing is added.
		/// </summary>
		private void AddCompliantNetStdList()
		{
			TesterInterfaceBase.RecordMetaData metaData = m_testRec.GetMetaData();
			List<string> complianceList = null;
			if(metaData.Status == TesterInterfaceBase.ResultStatus.Pass || metaData.Status == TesterInterfaceBase.ResultStatus.Warning)
			{
				complianceList = LinkWareData.ReCertMgr.GetCopperComplianceList(metaData.TestLimit);
			}

			int cnt = (complianceList != null)? complianceList.Count : 0;
			if(cnt == 0)
			{
				return;
			}

			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
			if(table == null)
			{
				return;
			}
			table.DefaultTextFont = m_arialSmall;
			table.NewColumn(1.0f, ReportUnits.Inches);
			table.NewColumn(1.0f, ReportUnits.Inches);
			table.NewColumn(1.0f, ReportUnits.Inches);
			int compRow = table.NewRow();
			table.Row[compRow].MergeCells(0, 3);
			table.Cell[compRow,0].SetText(Txt.NET_STD);

			// Starting at 3 forces a new row for the first entry. Empty entries are skipped
			// without using a cell, so 7 non-empty entries fill rows of 3, 3 and 1.
			int compCol = 3;
			string dspStr;
			for(int i0 = 0; i0 < cnt; ++i0)
			{
				dspStr = complianceList[i0];
				if(!String.IsNullOrEmpty(dspStr))
				{
					if(compCol == 3)
					{
						compRow = table.NewRow();
						compCol = 0;
					}
					table.Cell[compRow, compCol].SetText(dspStr);
					++compCol;
				}
			}
		}

		/// <summary>
		/// Adds the header table above the frequency tables. When both labels are wanted, it has
		/// two right-aligned columns of 2.0 and 1.2 inches, with margin first and value second.
		/// When only one is wanted, it has a single column. When neither is wanted, nothing is
		/// added.
		/// </summary>
		private void FrequencyTestsTopLabels(bool wmargLabel, bool wvalLabel)
		{
			if(wmargLabel || wvalLabel)
			{
				ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
				if(table == null)
				{
					return;
				}
				table.NewColumn(2.0f, ReportUnits.Inches);
				table.Column[0].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
				if(wmargLabel && wvalLabel)
				{
					table.NewColumn(1.2f, ReportUnits.Inches);
					table.Column[1].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
				}

				table.NewRow();
				table.Row[0].SetTopMargin(0.05f, ReportUnits.Inches);
				if(wmargLabel)
				{
					table.Cell[0,0].SetText(TextLib.Txt.WORST_CASE_MARGIN);
					if(wvalLabel)
					{
						table.Cell[0,1].SetText(TextLib.Txt.WORST_CASE_VALUE);
					}
				}
				else
				{
					table.Cell[0,0].SetText(TextLib.Txt.WORST_CASE_VALUE);
				}
			}
		}

		/// <summary>
		/// Builds one frequency table for a brief and its optional companion brief. Each brief is
		/// searched with four selectors: key 6 set to 1 or 2, and key 10 set to true or false. The
		/// results are passed to the inner overload in the order main margin, SR margin, main
		/// value, SR value. The columns are a 1.1-inch label, then value/spacer pairs with a border
		/// line on borderCol, which lies between the margin group and the value group. Both label
		/// flags are true, so the header table always carries both labels.
		/// </summary>
		private void AddFrequencyTest(TesterInterfaceBase.TestBrief brief, TesterInterfaceBase.TestBrief briefPs, ref bool topLabelsAdded, TesterInterfaceBase.TwistedPairLabels[] pairLabels)
		{
			if(brief == null && briefPs == null)
			{
				return;
			}
			TesterInterfaceBase.ParamCollection selector = new TesterInterfaceBase.ParamCollection();
			selector.SetValue(6, 1);
			selector.SetValue(10, true);
			TesterInterfaceBase.SingleMeasurement wmMain = (brief != null)? brief.FindMeasurement(selector) : null;
			TesterInterfaceBase.SingleMeasurement wmMainPs = (briefPs != null)? briefPs.FindMeasurement(selector) : null;
			selector = new TesterInterfaceBase.ParamCollection();
			selector.SetValue(6, 2);
			selector.SetValue(10, true);
			TesterInterfaceBase.SingleMeasurement wmSR = (brief != null)? brief.FindMeasurement(selector) : null;
			TesterInterfaceBase.SingleMeasurement wmSRPs = (briefPs != null)? briefPs.FindMeasurement(selector) : null;
			selector = new TesterInterfaceBase.ParamCollection();
			selector.SetValue(6, 1);
			selector.SetValue(10, false);
			TesterInterfaceBase.SingleMeasurement wvMain = (brief != null)? brief.FindMeasurement(selector) : null;
			TesterInterfaceBase.SingleMeasurement wvMainPs = (briefPs != null)? briefPs.FindMeasurement(selector) : null;
			selector = new TesterInterfaceBase.ParamCollection();
			selector.SetValue(6, 2);
			selector.SetValue(10, false);
			TesterInterfaceBase.SingleMeasurement wvSR = (brief != null)? brief.FindMeasurement(selector) : null;
			TesterInterfaceBase.SingleMeasurement wvSRPs = (briefPs != null)? briefPs.FindMeasurement(selector) : null;

			bool wMargLabel = true;
			bool wValLabel = true;
			// When neither brief has an SR match for margin or value, the table shrinks from
			// nine columns to five. For example, a five-column table is label, main margin,
			// spacer, main value, spacer.
			bool mainOnly = (wmSR == null && wvSR == null && wmSRPs == null && wvSRPs == null);
			m_freqMainOnly = mainOnly;

			// With mainOnly, cols = 5, so the loop runs for col = 1 and 3 and adds four columns.
			// Otherwise cols = 9 and it adds eight. Value columns land on odd indices and
			// 0.15-inch spacers on even ones, which matches mainCol, srCol, mainColRt and srColRt.
			int cols = (mainOnly) ? 5 : 9;
			int mainCol = 1;
			int srCol = (mainOnly) ? -1 : 3;
			int mainColRt = (mainOnly) ? 3 : 5;
			int srColRt = (mainOnly) ? -1 : 7;
			int borderCol = (mainOnly) ? 2 : 4;

			if(!topLabelsAdded)
			{
				FrequencyTestsTopLabels(wMargLabel, wValLabel);
				topLabelsAdded = true;
			}
			ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
			if(table == null)
			{
				return;
			}
			table.DefaultBorders(m_borderPen, true, false, false);
			int col = table.NewColumn(1.1f, ReportUnits.Inches);
			table.Column[col].SetLeftMargin(0.1f, ReportUnits.Inches);
			for(col = 1; col < cols; col += 2)
			{
				float width = mainOnly ? 0.9f : 0.375f;
				int newCol = table.NewColumn(width, ReportUnits.Inches); 
				table.Column[newCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
				newCol = table.NewColumn(0.15f, ReportUnits.Inches);
			}
			table.Column[borderCol].SetLineBorder(m_borderPen, false, true);

			int row = table.NewRow();
			table.Row[0].SetLineBorder(m_borderPen, true, true);
			TesterInterfaceBase.ResultStatus status = 
				(brief != null) ? brief.GetTestStatus() : TesterInterfaceBase.ResultStatus.NotSet;
			// The heading uses the lower enum value of the two briefs' statuses. A missing main
			// brief starts from NotSet.
			if(briefPs != null && briefPs.GetTestStatus() < status)
			{
				status = briefPs.GetTestStatus();
			}
			// A warning is shown as a pass in the heading, while Info and NotSet are
			// shown as a failure, so the heading only ever reads pass, fail or not applicable.
			if(status == TesterInterfaceBase.ResultStatus.Warning)
			{
				status = TesterInterfaceBase.ResultStatus.Pass;
			}
			else if(status == TesterInterfaceBase.ResultStatus.Info || status == TesterInterfaceBase.ResultStatus.NotSet)
			{
				status = TesterInterfaceBase.ResultStatus.Fail;
			}
			// The status is painted black explicitly when it is not failing, rather than left at
			// the default brush.
			if(TesterInterfaceBase.EnumMapper.IsFailing(status))
			{
				table.Cell[row, 0].OverrideDefaultTextBrush(m_redBrush);
			}
			else
			{
				table.Cell[row, 0].OverrideDefaultTextBrush(m_blackTextBrush);
			}
			table.Cell[row, 0].OverrideDefaultFont(m_arialBold);
			table.Cell[row, 0].SetText(EnumString.Text(status));
			table.Cell[row,mainCol].SetText(TextLib.Txt.MAIN);
			table.Cell[row,mainColRt].SetText(TextLib.Txt.MAIN);
			if(!mainOnly)
			{
				table.Cell[row,srCol].SetText(TextLib.Txt.SR);
				table.Cell[row,srColRt].SetText(TextLib.Txt.SR);
			}
			// Each brief present adds four rows below the heading row, so the main brief fills
			// rows 1 to 4 and the companion brief fills rows 5 to 8.
			if(brief != null)
			{
				AddFrequencyTest(wmMain, wmSR, wvMain, wvSR, 
								table, brief.TestType, pairLabels[0]);
			}
			if(briefPs != null)
			{
				AddFrequencyTest(wmMainPs, wmSRPs, wvMainPs, wvSRPs,
								table, briefPs.TestType, pairLabels[1]);
			}
			// More than five rows means both blocks are present, and row 4, the last row of the
			// first block, gets the line border that separates them.
			if(table.RowCount > 5)
			{
				table.Row[4].SetLineBorder(m_borderPen, false, true);
			}
		}

		/// <summary>
		/// Adds four rows (worst pair, margin or value, frequency, limit) and fills them column by
		/// column, in the column layout the caller built.
		/// </summary>
		private void AddFrequencyTest(TesterInterfaceBase.SingleMeasurement msmtMainWm, TesterInterfaceBase.SingleMeasurement msmtSrWm, 
							TesterInterfaceBase.SingleMeasurement msmtMainWv, TesterInterfaceBase.SingleMeasurement msmtSrWv, 
							ReportTable tbl, TesterInterfaceBase.TestID testType, TesterInterfaceBase.TwistedPairLabels pairLabels)
		{
			int[] rows = new int[4];
			rows[0] = tbl.NewRow(); // worst pair
			tbl.Cell[rows[0], 0].SetText(TextLib.Txt.WORST_PAIR);
			rows[1] = tbl.NewRow(); // marg or val
			tbl.Cell[rows[1], 0].OverrideDefaultFont(m_arialBold);
			tbl.Cell[rows[1], 0].SetText(String.Format("{0} (dB)", EnumString.Text(testType)));
			rows[2] = tbl.NewRow(); // frequency
			tbl.Cell[rows[2], 0].SetText(String.Format("{0} ({1})", TextLib.Txt.FREQUENCY, TextLib.Txt.MHZ));
			rows[3] = tbl.NewRow(); // limit
			tbl.Cell[rows[3], 0].SetText(TextLib.Txt.LIMIT_PARENS_DB_PNT);

			// This uses the MAIN-only decision the caller made when it built the table columns.
			bool mainOnly = m_freqMainOnly;
			// Columns advance by 2 to skip spacers. The MAIN-only layout writes columns 1 and 3,
			// and the full layout writes 1, 3, 5 and 7. The bool passed to AddFrequencyMsmt is
			// true for the margin measurements and false for the value measurements.
			int col = 1; // main marg
			AddFrequencyMsmt(msmtMainWm, tbl, rows, col, true, pairLabels);
			col += 2; // sr marg (if any)
			if(!mainOnly)
			{
				AddFrequencyMsmt(msmtSrWm, tbl, rows, col, true, pairLabels);
				col += 2;
			}	// main val
			AddFrequencyMsmt(msmtMainWv, tbl, rows, col, false, pairLabels);
			col += 2;
			if(!mainOnly)
			{
				AddFrequencyMsmt(msmtSrWv, tbl, rows, col, false, pairLabels);
			}
		}
	}
}
