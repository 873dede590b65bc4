/*
 * Builds, colors and scales result graphs: copper pair plots, MPO per-fiber loss and
 * reference-power bar charts, OTDR traces and Wi-Fi time series. Each is drawn either on an
 * on-screen Graph or ZedGraph pane or through a ReportGraphWriter for reports. A setup method
 * takes the measurement data, sets the title, adds one trace or bar series per curve, and then
 * works out axis ranges and tick lists from the data and any limit. Copper setup shares the
 * LoadCopperData and ConfigureXAxis/ConfigureYAxis helpers, and OTDR setup shares
 * GetOtdrTraceParams, which can cut a trace around its span. Static fields hold one fiber-details
 * tooltip and its auto-hide timer, shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ZedGraph;

using LinkWare.DetailDialogs;

using ZedGraphMarker = LinkWare.GraphMarker;
using TesterInterfaceBase;

namespace LinkWare {
	/// <summary>
	/// Static helpers only; the only state kept between calls is the tooltip and timer fields
	/// further down.
	/// </summary>
	public static class GraphConfig {
		/// <summary>
		/// Report version of the copper graph. It builds the title from the test type, an optional
		/// remote-end suffix and a unit suffix, then loads traces and axes.
		/// </summary>
		public static void SetupCopperReportGraph(ReportGraphWriter graphWriter, TesterInterfaceBase.PlotDataTp plotData, bool endMain) {
			if (graphWriter == null || plotData == null) return;

			var testType = EnumString.Text(plotData.TestType);
			if (!endMain) {
				testType += " @ " + TextLib.Txt.COPPER_END_REMOTE;
			}
			// The percent unit, and the reduced-point mode of the writer, apply only to time-based
			// MarginModem1 data; every other copper test is labelled dB. HighResReducedPoints is
			// set only on this branch and is never set back to false here.
			if (plotData.TimeBased && plotData.TestType == TesterInterfaceBase.TestID.MarginModem1) {
				testType += " (%)";
				graphWriter.HighResReducedPoints = true;
			} else {
				testType += " (dB)";
			}

			graphWriter.GraphTitle = testType;
			LoadCopperData(graphWriter, plotData, endMain);

			// NegateY is called only after LoadCopperData has added the traces and set the Y axis.
			if (MySettings.CopperNegAxis)
				graphWriter.NegateY();
		}
	
		/// <summary>
		/// Fills an interactive ZedGraph pane with the per-fiber loss bars. Zoom and pan are turned
		/// off and point values are shown on hover. The method returns before touching the curve
		/// list when either test object is null, when fiber 1 has no loss measurement, or when the
		/// loss list is empty. The brief argument is only checked for null.
		/// </summary>
		public static void CreateLossLengthGraphForEnd1(Graph ssGraph, TesterInterfaceBase.MpoLossTest m_mpolossTest, TesterInterfaceBase.TestBrief m_mpolossBrief, TabItem _parentTabItem)
		{
			if (m_mpolossTest == null || m_mpolossBrief == null) return;

			ssGraph.ZedCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

			ssGraph.ZedCtrl.IsEnableZoom = false;
			ssGraph.ZedCtrl.IsZoomOnMouseCenter = false;
			ssGraph.ZedCtrl.IsEnableHPan = false;
			ssGraph.ZedCtrl.IsEnableVPan = false;
			ssGraph.ZedCtrl.IsShowPointValues = true;
			
			// The fiber-1 measurement serves only as a presence check; its value is not read
			// afterwards.
			var fiberOneLossMsmt = m_mpolossTest.GetLossMsmt(1, 0);
			if (fiberOneLossMsmt == null)
				return;

			GraphPane lossGraphPane = ssGraph.ZedCtrl.GraphPane;

			// AddBarsToGraph appends new bar items, so the old curves must be cleared first or
			// repeated calls would stack the bars.
			lossGraphPane.CurveList.Clear();
			// Leaves room left of the plot area, where AddLimitLine puts the limit value label at
			// x = -0.9.
			lossGraphPane.Margin.Left = 80;

			List<TesterInterfaceBase.MpoLossTest.WavelengthLossData> lossDataList = m_mpolossTest.WavelengthLossDataList;
			List<TesterInterfaceBase.MpoLossTest.WorstLossDataPerWavelength> mpoLossDataList = m_mpolossTest.WorstLossDataPerWavelengthList;

			if (lossDataList == null || lossDataList.Count == 0)
				return;

			AddBarsToGraph(lossGraphPane, lossDataList, mpoLossDataList, m_mpolossTest, _parentTabItem, ssGraph);

			// AxisChange recalculates the pane layout from the scales set by StyleGraph, and
			// Invalidate asks the control to repaint.
			ssGraph.ZedCtrl.AxisChange();
			ssGraph.ZedCtrl.Invalidate();
		}

		/// <summary>
		/// Draws the report bar chart of loss per fiber for one wavelength. The writer takes only
		/// line traces, so each bar is a closed five-point rectangle trace. Fiber numbers are
		/// positions 1..count in the filtered list, not fiber identifiers.
		/// </summary>
		public static void CreateMpoLossGraph(ReportGraphWriter graphWriter, TesterInterfaceBase.MpoLossTest mpoLossTest, float wavelength) {
			if (mpoLossTest == null || graphWriter == null)
				return;

			// Entries are matched to the wavelength by exact float equality.
			var lossDataList = mpoLossTest.WavelengthLossDataList
				.Where(d => d.WaveLength == wavelength)
				.ToList();

			int count = lossDataList.Count;

			if (count == 0) return;
			// The default report fonts are used, except for a smaller bold axis-title font.
			var fonts = ReportGraphWriterFontsAndPens.CreateDefaultTools(false);
			fonts.AxisTitleFont = new Font("Arial", 7f, FontStyle.Bold);
			graphWriter.GraphingTools = fonts;

			// The limit is the first positive limit in the list. When none exists it is 0, which
			// turns off both the limit line and the limit-based headroom below.
			double limit = lossDataList
				.Select(d => d.Limit)
				.FirstOrDefault(lim => lim > 0);

			// A fiber counts as inactive when its status text is "Inactive" in any letter case, or
			// when its loss magnitude is over 40 dB. Such values are kept out of the axis scaling
			// so they cannot stretch it.
			bool isInactive(TesterInterfaceBase.MpoLossTest.WavelengthLossData d) =>
				d.Status.ToString().Equals("Inactive", StringComparison.OrdinalIgnoreCase)
				|| Math.Abs(d.LossValue) > 40;


			// The normal range drops inactive and NaN values but keeps zeros. With no such values
			// both ends default to 0.
			var normalValidLosses = lossDataList
				 .Where(d => !isInactive(d) && !double.IsNaN(d.LossValue))
				 .ToList();


			   double minNormalLoss = normalValidLosses.Any()
				 ? normalValidLosses.Min(d => d.LossValue) : 0;
			   double maxNormalLoss = normalValidLosses.Any()
				 ? normalValidLosses.Max(d => d.LossValue) : 0;


			// Zero losses are left out here, and the actual minimum and maximum then widen the
			// normal range. Inactive values stay out of this set as well.
			var validLossValues = lossDataList
				.Where(d => !isInactive(d) && !double.IsNaN(d.LossValue) && d.LossValue != 0)
				.ToList();

			double minLoss = minNormalLoss;
			double maxLoss = maxNormalLoss;
			if (validLossValues.Any()) {
				double actualMinLoss = validLossValues.Min(d => d.LossValue);
				double actualMaxLoss = validLossValues.Max(d => d.LossValue);

				minLoss = Math.Min(minNormalLoss, actualMinLoss);
				maxLoss = Math.Max(maxNormalLoss, actualMaxLoss);
			}

			double yMin, yMax;

			// Any negative loss gives a symmetric axis around zero. Example: min -0.6, max 0.9,
			// limit 1.5 give a peak of 1.5; times 1.2 that is 1.8; rounding up to the next quarter
			// gives ceil(7.2)/4 = 2.0, so the axis runs from -2 to 2.
			if (minLoss < 0) {
				double absMin = Math.Abs(minLoss);
				double absMax = Math.Abs(maxLoss);
				double maxAbsLoss = Math.Max(absMin, Math.Max(absMax, limit));

				maxAbsLoss *= 1.2;

				// Rounding gets coarser as the range grows: quarter steps up to 2 dB, half steps
				// up to 5 dB, whole dB above that.
				if (maxAbsLoss <= 2.0) {
					maxAbsLoss = Math.Ceiling(maxAbsLoss * 4) / 4;
				} else if (maxAbsLoss <= 5.0) {
					maxAbsLoss = Math.Ceiling(maxAbsLoss * 2) / 2;
				} else {
					maxAbsLoss = Math.Ceiling(maxAbsLoss);
				}

				yMin = -maxAbsLoss;
				yMax = maxAbsLoss;
			} else {
				// With no negative values the axis starts at 0. The top is the larger of the limit
				// and the max loss, plus fixed headroom (0.2, 0.5 or 1 dB, or 10% above 10 dB).
				yMin = 0;

				double maxValue = Math.Max(limit, maxLoss);

				double extraPadding;
				if (maxValue <= 1.0) {
					extraPadding = 0.2;
				} else if (maxValue <= 3.0) {
					extraPadding = 0.5;
				} else if (maxValue <= 10.0) {
					extraPadding = 1.0;
				} else {
					extraPadding = maxValue * 0.10;
				}

				yMax = maxValue + extraPadding;

				// Rounds the top up to a tidy value. Example: limit 1.5 and max loss 0.8 give 1.5
				// + 0.5 = 2.0, which is already a quarter step, so yMax = 2.0. A value of 12.3
				// would round to 15.
				if (yMax <= 2.0) {
					yMax = Math.Ceiling(yMax * 4) / 4;
				} else if (yMax <= 5.0) {
					yMax = Math.Ceiling(yMax * 2) / 2;
				} else if (yMax <= 10.0) {
					yMax = Math.Ceiling(yMax);
				} else {
					yMax = Math.Ceiling(yMax / 5) * 5;
				}

				if (limit > 0 && (yMax - limit) < extraPadding) {
					yMax = limit + extraPadding;

					if (yMax <= 2.0) {
						yMax = Math.Ceiling(yMax * 4) / 4;
					} else if (yMax <= 5.0) {
						yMax = Math.Ceiling(yMax * 2) / 2;
					} else if (yMax <= 10.0) {
						yMax = Math.Ceiling(yMax);
					} else {
						yMax = Math.Ceiling(yMax / 5) * 5;
					}
				}
			}

			// Bars sit at x = 1..count, and the axis spans 0.5 to count + 0.5, so each bar is
			// centred in a slot one unit wide and labelled with its fiber number.
			var xValues = new List<double>();
			var xLabelValues = new List<string>();
			for (int i = 1; i <= count; i++) {
				xValues.Add(i);
				xLabelValues.Add(i.ToString());
			}

			graphWriter.SetXAxis(0.5, count + 0.5, xValues);
			graphWriter.SetCustomXAxisLabels(xLabelValues);
			graphWriter.SetMpoLossGraph(true);

			// The tick interval grows with the axis range, and ranges up to 2 dB share the 0.2
			// step. Example: an axis from -2 to 2 has range 4, giving a 0.5 step and the ticks -2,
			// -1.5, …, 2.
			var yTicValues = new List<double>();
			double yRange = yMax - yMin;
			double tickInterval;

			if (yRange <= 1.0) {
				tickInterval = 0.2;
			} else if (yRange <= 2.0) {
				tickInterval = 0.2;
			} else if (yRange <= 4.0) {
				tickInterval = 0.5;
			} else if (yRange <= 8.0) {
				tickInterval = 1.0;
			} else if (yRange <= 20.0) {
				tickInterval = 2.0;
			} else {
				tickInterval = 5.0;
			}

			// The loop starts at a multiple of the interval at or below yMin. It runs half an
			// interval past yMax so that build-up from repeated addition cannot drop the top tick.
			// Ticks outside [yMin, yMax] are filtered out.
			double tickStart = Math.Floor(yMin / tickInterval) * tickInterval;
			double tickEnd = yMax + (tickInterval / 2);

			for (double tick = tickStart; tick <= tickEnd; tick += tickInterval) {
				if (tick >= yMin && tick <= yMax) {
					// Rounding to 2 decimals strips float drift such as 0.6000000001, so the ticks
					// print cleanly and the exact Contains(0) check below can match.
					yTicValues.Add(Math.Round(tick, 2));
				}
			}

			// A symmetric axis always gets a zero tick, which is then sorted into place.
			if (yMin < 0 && yMax > 0 && !yTicValues.Contains(0)) {
				yTicValues.Add(0);
				yTicValues.Sort();
			}

			graphWriter.SetYAxis(yMin, yMax, yTicValues);
			graphWriter.SetYAxisTitle("  dB");
			graphWriter.GraphTitle = string.Format("{0}: {1} nm",
					TextLib.Txt.LOSS_PNT,
					wavelength);

			// The width is in x units, so each bar covers xPos ± 0.3 and leaves a gap of 0.4
			// between neighbours.
			double barWidth = 0.6;

			// The limit is a horizontal line across the whole x range, drawn only when a positive
			// limit was found.
			if (limit > 0) {
				var limitTrace = new TesterInterfaceBase.SeriesMeasurement(
					TesterInterfaceBase.TestID.MpoLossEnd1, new double[] { limit, limit },
					new double[] { 0.5, count + 0.5 });
				graphWriter.AddTrace(limitTrace, Color.Blue, false, false, "Limit", true);
			}

			// A grey line at y = 0 marks the baseline, which lies mid-plot when the axis is
			// symmetric.
			var baselineTrace = new TesterInterfaceBase.SeriesMeasurement(TesterInterfaceBase.TestID.MpoLossEnd1,
				new double[] { 0.0, 0.0 }, new double[] { 0.5, count + 0.5 });
			graphWriter.AddTrace(baselineTrace, Color.Gray, false, false, "X-Axis", false);

			// There are three outcomes per fiber. A broken fiber with a max-loss-limit result gets
			// an empty red box. A broken fiber without such a result, or a fiber with exactly 0
			// loss, gets no bar. All other fibers get a filled bar coloured by status.
			for (int i = 0; i < count; i++) {
				var lossData = lossDataList[i];
				double xPos = i + 1;
				double displayY = lossData.LossValue;
				bool isInactiveFiber = isInactive(lossData);
				bool isBroken = lossData.IsFiberBroken && lossData.HasMaxLossLimitResult;
				bool isUnknown = lossData.IsFiberBroken && !lossData.HasMaxLossLimitResult;

				// barTop and barBottom hold the left and right x edges of the bar.
				double barTop = xPos - barWidth / 2;
				double barBottom = xPos + barWidth / 2;

				if (isBroken) {
					// A broken fiber is drawn as a box 95% of the axis height tall whatever its
					// loss: a white fill first, then a red outline over it.
					double brokenHeight = yMax * 0.95;

					var fillTrace = new TesterInterfaceBase.SeriesMeasurement(TesterInterfaceBase.TestID.MpoLossEnd1,
						new double[] { 0.0, brokenHeight, brokenHeight, 0.0, 0.0 },
						new double[] { barTop, barTop, barBottom, barBottom, barTop });
					graphWriter.AddTrace(fillTrace, Color.White, true, false, $"Fiber {xPos} Broken Fill", true);

					var borderTrace = new TesterInterfaceBase.SeriesMeasurement(TesterInterfaceBase.TestID.MpoLossEnd1,
						new double[] { 0.0, brokenHeight, brokenHeight, 0.0, 0.0 },
						new double[] { barTop, barTop, barBottom, barBottom, barTop });
					graphWriter.AddTrace(borderTrace, Color.Red, false, false, $"Fiber {xPos} Broken Border", true);
					
					    // TraceCount - 1 is the outline trace just added, so this call must come
					    // directly after that AddTrace.
					    graphWriter.AddBrokenFiberIndex(graphWriter.TraceCount - 1);
					
				} else if (!isUnknown && displayY != 0) {
					Color barColor = Color.Gray;

					bool fill = true;

					// Inactive bars are grey and capped at 90% of the axis end on their own side,
					// so values over 40 dB, which were left out of scaling, do not run off the
					// plot.
					if (isInactiveFiber) {
						barColor = Color.Gray;
						if (Math.Abs(displayY) > yMax * 0.9) {
							displayY = displayY > 0 ? yMax * 0.9 : yMin * 0.9;
						}
					} else {
						StatusCode code;

						// The status is matched by its name to the private StatusCode enum. Pass
						// gives green, Fail gives red, and Broken or any unmatched name gives
						// grey.
						if (Enum.TryParse<StatusCode>(lossData.Status.ToString(), out code)) {
							switch (code) {
							case StatusCode.Pass:
								barColor = Color.Green;
								break;
							case StatusCode.Fail:
								barColor = Color.Red;
								break;
							default:
								barColor = Color.Gray;
								break;
							}
						} else {
							barColor = Color.Gray;
						}

					}

					// Very small losses are raised to a visible height; see ApplyMinimumBarHeight.
					double minimumBarHeightDisplay = ApplyMinimumBarHeight(displayY, yMin, yMax);

					var barTrace = new TesterInterfaceBase.SeriesMeasurement(TesterInterfaceBase.TestID.MpoLossEnd1,
						new double[] { 0.0, minimumBarHeightDisplay, minimumBarHeightDisplay, 0.0, 0.0 },
						new double[] { barTop, barTop, barBottom, barBottom, barTop });
					graphWriter.AddTrace(barTrace, barColor, fill, false, $"Fiber {xPos}", false);
				}
			}
		}

		/// <summary>
		/// Draws the report chart of reference power per fiber for one wavelength, with values in
		/// dBm. Each bar runs from a common base, yMin, up to the fiber's reference power. The bars
		/// are drawn as outlines only, coloured by status.
		/// </summary>
		public static void CreateMpoReferenceGraph(ReportGraphWriter graphWriter, TesterInterfaceBase.MpoLossTest m_mpolossTest, float wavelength) {
			if (m_mpolossTest == null || graphWriter == null)
				return;

			var refDataList = m_mpolossTest.refLossData.Where(d => d.WaveLength == wavelength).ToList();
			if (refDataList.Count == 0)
				return;

			var fonts = ReportGraphWriterFontsAndPens.CreateDefaultTools(false);
			fonts.AxisTitleFont = new Font("Arial", 7f, FontStyle.Bold);
			graphWriter.GraphingTools = fonts;

			var xValues = new List<double>();
			var yTopValues = new List<double>();
			var yBottomValues = new List<double>();
			var colors = new List<Color>();

			int index = 1;
			// The limits are ints, and int.MaxValue or int.MinValue means the limit is not set;
			// such limits are left out of both scaling and lines.
			int lowerLimit = m_mpolossTest.LowerLimit;
			int upperLimit = m_mpolossTest.UpperLimit;

			// Min and Max are safe here because the empty case returned above.
			double minRefPower = refDataList.Min(d => d.RefPower);
			double maxRefPower = refDataList.Max(d => d.RefPower);

			List<double> limitsForScale = new List<double> { minRefPower, maxRefPower };
            if (upperLimit != int.MaxValue && upperLimit != int.MinValue) limitsForScale.Add(upperLimit);
            if (lowerLimit != int.MaxValue && lowerLimit != int.MinValue) limitsForScale.Add(lowerLimit);

			double minScale = limitsForScale.Min();
			double maxScale = limitsForScale.Max();

			// The bar base sits 5 dB below the lowest power or limit, so the lowest bar still
			// shows some length. Example: powers -8..-3 and limits -10 and 0 give minScale -10 and
			// yMin -15. If every value is positive the base is 0.
			double barBaseAboveZero = 5.0;

			double yMin = minScale - barBaseAboveZero;

            if (minScale > 0)
            {
                yMin = 0;
            }
           

			// The axis top is never below 0 dBm, so all-negative data still plots up to 0.
			double upperLimitForScale = Math.Max(maxScale, 0);

			// yTopValues receives the bar base and yBottomValues the bar top (the reference
			// power); the bar loop below reads them in that pairing.
			foreach (var refLoss in refDataList) {

				double fiberPosition = index++;

				double barBase = yMin;
				double barTop = refLoss.RefPower;

				xValues.Add(fiberPosition);
				yTopValues.Add(barBase);
				yBottomValues.Add(barTop);

				var color = Color.Gray;
				// The status string is compared after lower-casing, so "Pass" and "PASS" both give
				// green. Anything other than pass or fail gives grey.
				if (refLoss.RefStatus.ToString().ToLower() == "pass") {
                    color = Color.Green;
				} else if (refLoss.RefStatus.ToString().ToLower() == "fail") {
                    color = Color.Red;
				}
				colors.Add(color);
			}

			double barWidth = 0.5;
			int fiberCount = xValues.Count;

			var xPositions = Enumerable.Range(1, fiberCount)
				.Select(i => (double)i)
				.ToList();

			graphWriter.SetXAxis(0.5, fiberCount + 0.5, xPositions);

			double halfBar = barWidth / 2;

            graphWriter.SetYAxisTitle("dBm");

			var yTicValues = new List<double>();
			// Ticks run every 2 dB from yMin, so they follow yMin's parity. Example: yMin -15
			// gives -15, -13, …, -1. A 0 tick is then appended at the end of the list without
			// re-sorting.
			double step = 2.0;

			for (double tick = yMin; tick <= upperLimitForScale;) {
				yTicValues.Add(tick);
				tick += step;
			}

			if (!yTicValues.Contains(0) && upperLimitForScale > 0) {
				yTicValues.Add(0);
			}

			graphWriter.SetYAxis(yMin, upperLimitForScale, yTicValues);

            graphWriter.GraphTitle = string.Format("{0}: {1} {2}",
                TextLib.Txt.REFERENCE_PNT, wavelength, "nm");

			if (xValues.Count > 0) {
				// Despite its name, lineCenterY is an x coordinate. The limit lines run from x 0.5
				// to fiberCount + 0.45, for example 12.45 for 12 fibers.
				double lineCenterY = fiberCount + halfBar;
				if (upperLimit != int.MaxValue && upperLimit != int.MinValue) {
					var upperLimitTrace = new TesterInterfaceBase.SeriesMeasurement(
					TesterInterfaceBase.TestID.MpoLossEnd1,
					new double[] { upperLimit, upperLimit },
					new double[] { 0.5, lineCenterY + 0.2 });
					graphWriter.AddTrace(upperLimitTrace, Color.Orange, false, false, "Upper Limit", true);
				}

				if (lowerLimit != int.MaxValue && lowerLimit != int.MinValue) {
					var lowerLimitTrace = new TesterInterfaceBase.SeriesMeasurement(
						TesterInterfaceBase.TestID.MpoLossEnd1,
						new double[] { lowerLimit, lowerLimit },
						new double[] { 0.5, lineCenterY + 0.2  });
					graphWriter.AddTrace(lowerLimitTrace, Color.Blue, false, false, "Lower Limit", true);
				}

			}

			graphWriter.SetMpoLossGraph(true);

			// Here yPos is the bar's x centre, and x1 and x2 are its base and top on the y axis.
			// The false fill argument draws outlines only.
			for (int i = 0; i < fiberCount; i++) {
				double yPos = xValues[i];
				double x1 = yTopValues[i];
				double x2 = yBottomValues[i];

				var trace = new TesterInterfaceBase.SeriesMeasurement(
					TesterInterfaceBase.TestID.MpoLossEnd1,
					new double[] { x1, x2, x2, x1, x1 },
					new double[] {
					yPos - halfBar,
					yPos - halfBar,
					yPos + halfBar,
					yPos + halfBar,
					yPos - halfBar
					});

				graphWriter.AddTrace(trace, colors[i], false, false, $"{"Fiber"} {i + 1}", false);
			}
		}

		
		/// <summary>
		/// Raises losses of magnitude up to 0.5 to a minimum height scaled to the axis range,
		/// keeping the sign. It returns 0 unchanged, so bars left empty stay empty. Example: a
		/// value of 0.3 on a 40 dB range needs ceil(0.3/0.06) = 5 lines, giving a minimum of 40 ×
		/// (0.005 + 4 × 0.004) = 0.84, so it returns 0.84. A value of 0.05 on a 2 dB range needs 1
		/// line, giving a minimum of 0.01, so it stays 0.05.
		/// </summary>
		private static double ApplyMinimumBarHeight(double displayY, double yMin, double yMax) {
			if (displayY == 0) return displayY; // Zero values handled separately

			double originalAbsValue = Math.Abs(displayY);
			double yRange = yMax - yMin;

			if (originalAbsValue <= 0.5) {
				double targetSizePoints = 0.06;
				double lineThicknessPoints = 0.005;
				double spacingPoints = 0.004;

				int numLinesNeeded = (int)Math.Ceiling(originalAbsValue / targetSizePoints);

				double minimumVisualHeight = yRange * (lineThicknessPoints + (numLinesNeeded - 1) * spacingPoints);

				if (originalAbsValue < minimumVisualHeight) {
					// Apply the minimum to both positive and negative values
					return displayY > 0 ? minimumVisualHeight : -minimumVisualHeight;
				}
			}

			return displayY;
		}
		
		/// <summary>
		/// Turns the tab's text (its ToString result) into "1310" or "1550" by comparing it with
		/// the four TextLib tab labels. For any other tab it returns an empty string, which makes
		/// GetFiberDetails return nothing and AddBarsToGraph add no fibers.
		/// </summary>
		public static string GetTargetWavelength(TabItem parentTabItem)
		{
			 string currentTabName = ((Object)parentTabItem).ToString();
			if (currentTabName == TextLib.Txt.SM_1310END1 || currentTabName == TextLib.Txt.SM_1310END2)
				return "1310";
			else if (currentTabName == TextLib.Txt.SM_1550END1 || currentTabName == TextLib.Txt.SM_1550END2)
				return "1550";

			// Default to empty if not found
			return string.Empty;
		}

		/// <summary>
		/// Static, so there is at most one details tooltip and one hide timer for the whole
		/// application. The last text and click point let a repeated click be recognised.
		/// </summary>
		private static System.Windows.Forms.ToolTip _currentTooltip = null;
		private static System.Windows.Forms.Timer _currentTimer = null;
		private static string _lastShownDetails = string.Empty;
		private static Point _lastShownLocation = Point.Empty;

		/// <summary>
		/// Shows fiber details near a click. The same text clicked again within 20 px on both axes,
		/// while a tooltip is open, only restarts the 3 s hide timer. Otherwise the old tooltip is
		/// removed and a new one is shown 80 px above the click, or 30 px below it if that would go
		/// above the control's top edge, with x forced to 10 when it is negative.
		/// </summary>
		public static void ShowFiberDetailsPopup(Control parentControl, Point clickLocation, string fiberDetails) {
			if (string.IsNullOrEmpty(fiberDetails) || parentControl == null)
				return;

			bool isSameContent = _lastShownDetails == fiberDetails;
			bool isSameLocation = Math.Abs(_lastShownLocation.X - clickLocation.X) < 20 &&
								 Math.Abs(_lastShownLocation.Y - clickLocation.Y) < 20;

			if (isSameContent && isSameLocation && _currentTooltip != null) {
				ResetAutoHideTimer();
				return;
			}

			HideCurrentTooltip(parentControl);

			_lastShownDetails = fiberDetails;
			_lastShownLocation = clickLocation;

			_currentTooltip = new System.Windows.Forms.ToolTip();
			// The tooltip's own auto-hide is pushed to the maximum, so hiding is left to the 3 s
			// timer.
			_currentTooltip.AutoPopDelay = int.MaxValue;
			_currentTooltip.InitialDelay = 50;
			_currentTooltip.ReshowDelay = 0;

			int x = clickLocation.X;
			int y = clickLocation.Y - 80;

			if (x < 0) x = 10;
			if (y < 0) y = clickLocation.Y + 30;

			_currentTooltip.Show(fiberDetails, parentControl, x, y);

			CreateAutoHideTimer(parentControl);
		}

		/// <summary>
		/// Replaces any running timer with a new 3000 ms timer. Its first tick calls
		/// HideCurrentTooltip, which also disposes the timer, so it fires only once. Errors thrown
		/// while hiding are swallowed in the handler.
		/// </summary>
		private static void CreateAutoHideTimer(Control parentControl) {
			if (_currentTimer != null) {
				_currentTimer.Stop();
				_currentTimer.Dispose();
			}

			_currentTimer = new System.Windows.Forms.Timer();
			_currentTimer.Interval = 3000;
			_currentTimer.Tick += (s, e) => {
				try {
					HideCurrentTooltip(parentControl);
				} catch {
				}
			};
			_currentTimer.Start();
		}

		/// <summary>
		/// Stop followed by Start restarts the 3 s count from zero. It does nothing when no timer
		/// exists.
		/// </summary>
		private static void ResetAutoHideTimer() {
			if (_currentTimer != null) {
				_currentTimer.Stop();
				_currentTimer.Start();
			}
		}

		/// <summary>
		/// Hides and disposes the tooltip and timer, then clears the remembered text and location,
		/// so the next show of the same text builds a new tooltip. If Hide or Dispose throws, the
		/// catch still resets all four fields, leaving the state empty either way.
		/// </summary>
		private static void HideCurrentTooltip(Control parentControl) {
			try {
				if (_currentTooltip != null) {
					_currentTooltip.Hide(parentControl);
					_currentTooltip.Dispose();
					_currentTooltip = null;
				}

				if (_currentTimer != null) {
					_currentTimer.Stop();
					_currentTimer.Dispose();
					_currentTimer = null;
				}

				_lastShownDetails = string.Empty;
				_lastShownLocation = Point.Empty;
			} catch {
				_currentTooltip = null;
				_currentTimer = null;
				_lastShownDetails = string.Empty;
				_lastShownLocation = Point.Empty;
			}
		}

		public static void HideActiveFiberTooltip(Control parentControl) {
			HideCurrentTooltip(parentControl);
		}

		/// <summary>
		/// Builds the five-line details text for the fiberPosition-th entry, counted from 1, among
		/// the entries whose WaveLength text equals the tab's wavelength; position 3, for example,
		/// skips two entries. It returns an empty string for an unknown tab or a position past the
		/// end.
		/// </summary>
		public static string GetFiberDetails(List<TesterInterfaceBase.MpoLossTest.WavelengthLossData> lossDataList, TesterInterfaceBase.MpoLossTest mpoLossTest, TabItem parentTabItem, int fiberPosition)
		{
			string targetWavelength = GetTargetWavelength(parentTabItem);
			if (string.IsNullOrEmpty(targetWavelength))
				return string.Empty;

			var wavelengthData = lossDataList
				.Where(d => d.WaveLength.ToString() == targetWavelength)
				.Skip(fiberPosition - 1)
				.FirstOrDefault();

			if (wavelengthData == null)
				return string.Empty;

			// Math.Round keeps NaN, so a NaN loss shows as "Open". A limit or margin of exactly 0
			// shows as "--". A "Main" direction shows "M->R", and any other direction "R->M".
			double displayY = Math.Round(wavelengthData.LossValue, 2);
			string lossStr = double.IsNaN(displayY) ? "Open" : $"{displayY:F2} dB";

            double refPowerDbm = wavelengthData.ReferencePower;
            string refStr = "Open";
            string markerStr = "--";

            float limit = wavelengthData.Limit;
            string limitStr = limit == 0 ? "--" : $"{limit:F2} dB";
            string marginDisplay = wavelengthData.Margin == 0 ? "--" : $"{wavelengthData.Margin:F2} dB";
            string directionStr = wavelengthData.TestDirection.ToString() == "Main" ? "M->R" : "R->M";
            string fiberNumberAndDirection = $"{fiberPosition} {directionStr}";

            // For a broken fiber the loss always reads "Open" and the margin "--", whatever values
            // are stored. Limit and reference power are still shown.
            if (wavelengthData.IsFiberBroken) {
                return $"{TextLib.Txt.FIBER}: {fiberNumberAndDirection}\n" +
                       $"{TextLib.Txt.LOSS_PNT}: {refStr}\n" +
                       $"{TextLib.Txt.MARGIN_PNT}: {markerStr}\n" +
                       $"{TextLib.Txt.MLIMIT}: {limitStr}\n" +
                       $"{TextLib.Txt.REFVAL}: {refPowerDbm:F2} dBm";
            }

            return $"{TextLib.Txt.FIBER}: {fiberNumberAndDirection}\n" +
                   $"{TextLib.Txt.LOSS_PNT}: {lossStr}\n" +
                   $"{TextLib.Txt.MARGIN_PNT}: {marginDisplay}\n" +
                   $"{TextLib.Txt.MLIMIT}: {limitStr}\n" +
                   $"{TextLib.Txt.REFVAL}: {refPowerDbm:F2} dBm";
		}


		/// <summary>
		/// Builds the on-screen loss bars. Every fiber adds one point to each of the four lists:
		/// its value goes into the list for its status and 0 into the other three, so the clustered
		/// series stay aligned fiber by fiber. The index finishes at fibers + 1, which StyleGraph
		/// uses for the x range.
		/// </summary>
		public static void AddBarsToGraph(GraphPane lossGraphPane, List<TesterInterfaceBase.MpoLossTest.WavelengthLossData> lossDataList, List<TesterInterfaceBase.MpoLossTest.WorstLossDataPerWavelength> mpoLossDataList, TesterInterfaceBase.MpoLossTest m_mpolossTest, TabItem _parentTabItem, Graph ssGraph) {
			PointPairList passData = new PointPairList();
			PointPairList brokenData = new PointPairList();
			PointPairList failData = new PointPairList();
			PointPairList unknownData = new PointPairList();
			List<string> fiberLabels = new List<string>();

			int index = 1;

			string targetWavelength = GetTargetWavelength(_parentTabItem);
			// The limit is the first positive limit for the tab's wavelength, or 0 when there is
			// none.
			float limitValue = lossDataList
				.Where(d => d.WaveLength.ToString() == targetWavelength)
				.Select(d => d.Limit)
				.FirstOrDefault(lim => lim > 0);



			List<int> brokenFiberIndices = new List<int>();

			if (!string.IsNullOrEmpty(targetWavelength)) {
				foreach (var entry in lossDataList.Where(d => d.WaveLength.ToString() == targetWavelength)) {
					double pos = index++;
					double lossVal = Math.Round(entry.LossValue, 2);

                    // For a broken fiber all four lists get 0 at first. Its index is recorded so
                    // that its broken bar can be raised to the axis top once the scale is known.
                    if (entry.IsFiberBroken && entry.HasMaxLossLimitResult) {
						brokenData.Add(new PointPair(pos, 0));
						// Since every list gains exactly one point per fiber, this index equals
						// pos - 1.
						brokenFiberIndices.Add(brokenData.Count - 1);

						passData.Add(new PointPair(pos, 0));
						failData.Add(new PointPair(pos, 0));
						unknownData.Add(new PointPair(pos, 0));

					} else {
						PointPair passPoint = new PointPair(pos, lossVal);
						// The same nonPassPoint instance is added to three lists. It stays 0
						// because ApplyMinimumBarHeight returns zero unchanged, and the
						// broken-index update touches only points created on the broken branch.
						PointPair nonPassPoint = new PointPair(pos, 0);

						StatusCode code;
						var status = entry.Status.ToString();
						// Pass and Fail go to their own lists. Broken, any other parsed code, and
						// unparseable status text all go to the unknown list, shown as inactive.
						if (Enum.TryParse<StatusCode>(status, out code)) {
							switch (code) {
							case StatusCode.Pass:
								passData.Add(passPoint);
								brokenData.Add(nonPassPoint);
								failData.Add(nonPassPoint);
								unknownData.Add(nonPassPoint);
								break;

							case StatusCode.Fail:
								failData.Add(passPoint);
								passData.Add(nonPassPoint);
								brokenData.Add(nonPassPoint);
								unknownData.Add(nonPassPoint);
								break;

							default:
								unknownData.Add(passPoint);
								passData.Add(nonPassPoint);
								brokenData.Add(nonPassPoint);
								failData.Add(nonPassPoint);
								break;
							}
						} else {
							unknownData.Add(passPoint);
							passData.Add(nonPassPoint);
							brokenData.Add(nonPassPoint);
							failData.Add(nonPassPoint);
						}

					}
					fiberLabels.Add(pos.ToString());
				}
			}

			// The order matters. StyleGraph derives the Y scale from the curves AddBarSeries has
			// just added, and AddLimitLine reads the X scale min and max that StyleGraph sets.
			AddBarSeries(lossGraphPane, passData, brokenData, failData, unknownData);
			StyleGraph(lossGraphPane, fiberLabels, index, limitValue);
			AddLimitLine(lossGraphPane, limitValue);

			// The scale is read after StyleGraph, so the minimum bar heights are computed against
			// the final range and do not change it.
			double effectiveMin = lossGraphPane.YAxis.Scale.Min;
			double effectiveMax = lossGraphPane.YAxis.Scale.Max;
		

			foreach (var series in new[] { passData, failData, unknownData }) {
				for (int i = 0; i < series.Count; i++) {
					series[i].Y = ApplyMinimumBarHeight(series[i].Y, effectiveMin, effectiveMax);
				}
			}

            for (int i = 0; i < brokenFiberIndices.Count; i++) {
                int dataIndex = brokenFiberIndices[i];
                if (dataIndex >= 0 && dataIndex < brokenData.Count) {
                    // A broken fiber's bar reaches 0.1 below the top of the Y axis, drawn as a red
                    // outline rather than a loss value.
                    brokenData[dataIndex].Y = effectiveMax - 0.1;
                }
            }

			// The title names the worst fiber for the tab's wavelength, or 0 when there is no
			// entry for that wavelength.
			var mpoLossData = mpoLossDataList.FirstOrDefault(d => d.Wavelength.ToString() == GetTargetWavelength(_parentTabItem));
			if (mpoLossData != null) {
				ssGraph.Title = TextLib.Txt.WORST_FIBER + ": " + mpoLossData.FiberId;
			} else {
				ssGraph.Title = TextLib.Txt.WORST_FIBER + ": " + 0;
			}

            // Only a curve whose label is exactly "Broken" is replaced. The new bar is built from
            // the updated brokenData and appended at the end of the curve list, with a transparent
            // fill and a 1 px red border.
            var brokenBarItem = lossGraphPane.CurveList.FirstOrDefault(c => c.Label.Text == "Broken");
            if (brokenBarItem != null) {

                lossGraphPane.CurveList.Remove(brokenBarItem);

                var fiberNumberBar = lossGraphPane.AddBar("Broken", brokenData, System.Drawing.Color.Red);
                fiberNumberBar.Bar.Fill = new Fill(System.Drawing.Color.Transparent);
                fiberNumberBar.Bar.Border.Color = System.Drawing.Color.Red;
                fiberNumberBar.Bar.Border.Width = 1f;
            }
		}

		/// <summary>
		/// Draws a dotted blue line across the whole X scale at the limit, behind the grid. Its
		/// value, with two decimals, goes in a blue box right-aligned at x = -0.9, just left of the
		/// first slot at 0.5, inside the 80 px left margin.
		/// </summary>
		public static void AddLimitLine(GraphPane lossGraphPane, float limitValue) {
			LineObj lineItem = new LineObj(System.Drawing.Color.Blue, lossGraphPane.XAxis.Scale.Min, limitValue, lossGraphPane.XAxis.Scale.Max, limitValue) {
				Line = { Style = System.Drawing.Drawing2D.DashStyle.Dot, Width = 2f },
				ZOrder = ZedGraph.ZOrder.F_BehindGrid,
				Location = { CoordinateFrame = ZedGraph.CoordType.AxisXYScale }
			};
			lossGraphPane.GraphObjList.Add(lineItem);

			TextObj text = new TextObj(String.Format("{0:F2}", limitValue), -0.9, limitValue, ZedGraph.CoordType.AxisXYScale, ZedGraph.AlignH.Right, ZedGraph.AlignV.Center) {
				FontSpec = {
					Size = 15f, FontColor = System.Drawing.Color.White, Border =
					{ IsVisible = false },
					Fill = new Fill(System.Drawing.Color.Blue)
				},
				ZOrder = ZedGraph.ZOrder.A_InFront
			};
			text.FontSpec.Fill.IsVisible = true;
			lossGraphPane.GraphObjList.Add(text);

		}
		/// <summary>
		/// The order of the AddBar calls sets the order of the bars within each cluster and in the
		/// legend: pass, broken, fail, then inactive. The list passed as disable is shown under the
		/// INACTIVE label.
		/// </summary>
		public static void AddBarSeries(GraphPane lossGraphPane, PointPairList pass, PointPairList broken, PointPairList fail, PointPairList disable) {
			lossGraphPane.AddBar(TextLib.Txt.PASS, pass, System.Drawing.Color.Green).Bar.Fill = new Fill(System.Drawing.Color.Green);

            BarItem brokenBar = lossGraphPane.AddBar(TextLib.Txt.Broken, broken, System.Drawing.Color.Red);
            brokenBar.Bar.Fill = new Fill(System.Drawing.Color.Transparent);
            brokenBar.Bar.Border.Color = System.Drawing.Color.Red;
            brokenBar.Bar.Border.Width = 1f;
            lossGraphPane.AddBar(TextLib.Txt.FAIL, fail, System.Drawing.Color.Red).Bar.Fill = new Fill(System.Drawing.Color.Red);
			lossGraphPane.AddBar(TextLib.Txt.INACTIVE, disable, System.Drawing.Color.Gray).Bar.Fill = new Fill(System.Drawing.Color.Gray);
		}

		/// <summary>
		/// Sets up clustered bars with text labels on the X axis, then sets the Y range from the
		/// nonzero, non-NaN points of all curves and the limit. Zeros are dropped because every
		/// series holds 0 for the fibers it does not own.
		/// </summary>
		public static void StyleGraph(GraphPane lossGraphPane, List<string> xLabels, int index, float limitValue) {

			lossGraphPane.BarSettings.Type = BarType.Cluster;
			lossGraphPane.BarSettings.MinClusterGap = 0.3f;
			lossGraphPane.BarSettings.ClusterScaleWidth = 0.4f;

			lossGraphPane.XAxis.Type = AxisType.Text;
			lossGraphPane.XAxis.Scale.TextLabels = xLabels.ToArray();
			lossGraphPane.XAxis.Scale.Min = 0.5;
			// The index passed in is the fiber count + 1, so the axis ends at count + 0.5.
			lossGraphPane.XAxis.Scale.Max = index - 0.5;
			lossGraphPane.XAxis.Scale.MajorStep = 1;
			lossGraphPane.XAxis.Scale.MinorStep = 1;
			lossGraphPane.XAxis.Scale.MajorStepAuto = false;
			lossGraphPane.XAxis.Scale.MinorStepAuto = false;
			lossGraphPane.XAxis.Title.Text = "";

			lossGraphPane.Title.Text = "";
			lossGraphPane.YAxis.Title.Text = "dB";

			var yValues = lossGraphPane.CurveList
				.Where(c => c.Points is PointPairList)
				.SelectMany(c => (PointPairList)c.Points)
				.Select(p => p.Y)
				.Where(y => y != 0 && !double.IsNaN(y))
				.ToList();

			double minData = yValues.Any() ? yValues.Min() : 0;
			double maxData = Math.Max(yValues.Any() ? yValues.Max() : 0, limitValue);

			double maxAbsValue = Math.Max(Math.Abs(minData), Math.Abs(maxData));
			// The padding is 10% of the largest magnitude, with a floor of 0.1. Example: data
			// -0.4..0.6 gives padding 0.1 and bounds -0.5..0.7, which are made symmetric as ±0.7,
			// with the X axis crossing at 0.
			double padding = Math.Max(0.1, maxAbsValue * 0.1);

			double adjustedMin;
			double adjustedMax;

			if (minData < 0) {
				adjustedMin = minData - padding;
				adjustedMax = maxData + padding;

				double symmetricBound = Math.Max(Math.Abs(adjustedMin), Math.Abs(adjustedMax));
				adjustedMin = -symmetricBound;
				adjustedMax = symmetricBound;

				lossGraphPane.XAxis.Cross = 0;
			} else {
				// Example for non-negative data: max 0.8 with limit 1.5 gives maxData 1.5 and 1.5
				// + 0.15 = 1.65, which is then lifted to 1.5 × 1.15 = 1.725. The top is never
				// below 0.5.
				adjustedMin = 0;
				adjustedMax = maxData + padding;

				if (limitValue > 0) {
					adjustedMax = Math.Max(adjustedMax, limitValue * 1.15);
				}

				if (adjustedMax < 0.5) {
					adjustedMax = 0.5;
				}

				lossGraphPane.XAxis.CrossAuto = true;
			}

			lossGraphPane.YAxis.Scale.Min = adjustedMin;
			lossGraphPane.YAxis.Scale.Max = adjustedMax;

			lossGraphPane.Legend.FontSpec.Size = 16;
			lossGraphPane.Legend.Position = LegendPos.TopCenter;
		}



		#region Otdr Graph Config
		/// <summary>
		/// Report version of the OTDR graph. The four flags select the traces at positions 0..3 of
		/// the plot data, and traces beyond the fourth are never drawn. If no flag is set it
		/// returns before adding anything. With both wl1 and wl2 set, the trace names serve as the
		/// title; otherwise the title names the first selected wavelength.
		/// </summary>
		public static void SetupOtdrReportGraph(ReportGraphWriter graphWriter, TesterInterfaceBase.OtdrPlotData plotData, bool wl1, bool wl2, bool fullSize, bool wl3 = false, bool wl4 = false) {
			if (graphWriter == null || plotData == null)
				return;

			graphWriter.FullSizeGraph = fullSize;

			if (wl1 && wl2) {
				graphWriter.UseTraceNameLegendsForTitle = true;
			} else if (wl1 || wl2 || wl3 || wl4) {
				string title = fullSize ? $"{EnumString.OtdrText(plotData.TestType, plotData.IsSpan)} " : "";
				int index = wl1 ? 0 : wl2 ? 1 : wl3 ? 2 : 3;
				title += $"{(int)plotData.GetWavelength(index)} nm (dB)";
				graphWriter.GraphTitle = title;
			} else {
				return;
			}

			graphWriter.SetXAxisTitle(UnitMgr.LengthOptionIsFeet() ? TextLib.Txt.FEET_PNT : TextLib.Txt.METERS_PAREN_PNT);
			graphWriter.HighResReducedPoints = true;

			// The feet conversion is requested before the loop, so the traces are read after it.
			if (UnitMgr.LengthOptionIsFeet())
				UnitMgr.PlotData2Feet(plotData);

			bool hasLaunch = false;
			float rcvFiberMeters = 0;
			bool hasSpan = false;
			double spanStart = double.NaN;
			double spanEnd = double.NaN;
			int traceIndex = 0;

			// Besides adding traces, the loop collects marker data from the selected traces: any
			// launch fiber, the last positive receive-fiber length, and the span of the last trace
			// that has one.
			foreach (TesterInterfaceBase.SeriesMeasurement fullTrace in plotData) {
				int waveLength = (int)fullTrace.Wavelength;

				// Skipped traces still advance traceIndex, so each flag stays tied to its
				// position.
				if (traceIndex > 3 ||
					(traceIndex == 0 && !wl1) ||
					(traceIndex == 1 && !wl2) ||
					(traceIndex == 2 && !wl3) ||
					(traceIndex == 3 && !wl4)) {
					traceIndex++;
					continue;
				}

				GraphConfigOtrdTraceParams traceParams = GetOtdrTraceParams(fullTrace);

				graphWriter.AddTrace(
					traceParams.trace,
					traceParams.color,
					true,
					true,
					traceParams.name,
					true
				);

				// The parts of the trace before and after the span are drawn grey, with no legend
				// name.
				if (traceParams.beforeSpanTrace != null) {
					graphWriter.AddTrace(
						traceParams.beforeSpanTrace,
						System.Drawing.Color.Gray,
						true,
						true,
						"",
						true
					);
				}

				if (traceParams.afterSpanTrace != null) {
					graphWriter.AddTrace(
						traceParams.afterSpanTrace,
						System.Drawing.Color.Gray,
						true,
						true,
						"",
						true
					);
				}



				if (fullTrace.HasLaunchFiber)
					hasLaunch = true;
				if (fullTrace.ReceiveFiberMeters > 0)
					rcvFiberMeters = fullTrace.ReceiveFiberMeters;
				if (fullTrace.HasOtdrSpan) {
					hasSpan = true;
					spanStart = fullTrace.OtdrSpanStartX;
					spanEnd = fullTrace.OtdrSpanStopX;
				}

				traceIndex++;
			}


			// The tics are created after all traces are added.
			graphWriter.CreateXAxisTics();
			graphWriter.CreateYAxisTics();

			// Launch and receive markers are drawn only when no span exists; with a span only the
			// two span markers are drawn. The receive length goes through LengthValue, but the
			// span ends are used as stored.
			if (hasLaunch && !hasSpan)
				graphWriter.AddLaunchTailMarkerX(0);
			if (rcvFiberMeters > 0 && !hasSpan)
				graphWriter.AddLaunchTailMarkerX(UnitMgr.LengthValue(rcvFiberMeters));
			if (hasSpan) {
				graphWriter.AddSpanMarkerX(spanStart);
				graphWriter.AddSpanMarkerX(spanEnd);
			}
		}

		/// <summary>
		/// Picks a fixed colour per wavelength: 1310 and 850 share blue, 1550 and 1300 share green,
		/// and any other wavelength is dark grey.
		/// </summary>
		public static Color OtdrTraceColor(int wavelength) {
			switch (wavelength) {
			case 1310:
			case 850:
				return Color.Blue;
			case 1550:
			case 1300:
				return Color.Green;
			case 1625:
				return Color.DarkRed;
			case 1490:
				return Color.DarkViolet;
			default:
				return Color.DarkGray;
			}
		}

		/// <summary>
		/// Launch, receive and any other marker type are drawn black.
		/// </summary>
		public static Color OtdrMarkerColor(ZedGraphMarker.Type markerType) {
			switch (markerType) {
			case ZedGraphMarker.Type.Cursor:
				return Color.Fuchsia;
			case ZedGraphMarker.Type.Mark:
				return Color.MediumBlue;
			case ZedGraphMarker.Type.SpanMarker1:
			case ZedGraphMarker.Type.SpanMarker2:
				return Color.OrangeRed;
			case ZedGraphMarker.Type.Launch:
			case ZedGraphMarker.Type.Receive:
			default:
				return Color.Black;
			}
		}

		#endregion Otdr Graph Config

		#region Copper Graph Config

		/// <summary>
		/// Copper pairs take these colours by the order in which they have data, not by pair ID.
		/// </summary>
		public static Color[] CopperColors = new Color[] {
			Color.Orange,
			Color.SeaGreen,
			Color.Blue,
			Color.SaddleBrown,
			Color.Olive,
			Color.Orchid,
			Color.Magenta,
			Color.Firebrick,
			Color.MediumSpringGreen,
			Color.Gold,
			Color.Indigo,
			Color.DarkSalmon
		};

		/// <summary>
		/// On-screen copper graph. The unit suffix and the compact fonts and margins are added only
		/// for the small graph. The data is loaded before ConfigureXAxis and ConfigureYAxis, and
		/// each of those ends with UpdateAxis.
		/// </summary>
		public static void SetupCopper(Graph graph, TesterInterfaceBase.PlotDataTp plotData, bool endMain, bool smallGraph, string titleExtra) {
			if (graph == null)
				return;
			if (plotData == null)
				return;

			var testType = EnumString.Text(plotData.TestType);
			if (!endMain) {
				testType += " @ " + TextLib.Txt.COPPER_END_REMOTE;
			}

			if (smallGraph) {
				if (plotData.TimeBased && plotData.TestType == TesterInterfaceBase.TestID.MarginModem1) {
					testType += " (%)";
				} else {
					testType += " (dB)";
				}
			}

			if (!string.IsNullOrEmpty(titleExtra)) {
				testType += " " + titleExtra;
			}

			graph.Title = testType;

			if (smallGraph) {
				graph.FixLabelSizes = true;
				graph.TitleIsBold = false;
				graph.TitlePointSize = 10;
				graph.TopMargin = 1.8f;
				graph.BottomMargin = 0.32f;
				graph.LeftMargin = 0.8f;
				graph.RightMargin = 0.82f;
				graph.TitleGap = 0.1f;
			}

			LoadCopperData(graph, plotData, endMain, smallGraph);
			ConfigureXAxis(graph, plotData, smallGraph);
			ConfigureYAxis(graph, plotData, smallGraph);
		}

		/// <summary>
		/// Adds the copper traces and axes to a report graph. The colour index advances for every
		/// pair that has data, including pairs given a fixed colour for Coax or Map568A, so the
		/// remaining pairs keep their positional colours.
		/// </summary>
		public static void LoadCopperData(ReportGraphWriter graphWriter, TesterInterfaceBase.PlotDataTp plotData, bool endMain)
		{
			if (plotData == null || graphWriter == null)
				return;

			int colorIndex = 0;
			bool timeBased = plotData.TimeBased;

			foreach (TesterInterfaceBase.PairID pair in plotData.Pairs) {
				TesterInterfaceBase.SeriesMeasurement pairData = plotData.GetPairCurve(pair);
				if (pairData != null) {
					if (plotData.Coax) {
						graphWriter.AddTrace(pairData, Color.Blue, timeBased, false, "", true);
					} else if (plotData.Map568A && pair == TesterInterfaceBase.PairID.Pair12) {
						graphWriter.AddTrace(pairData, System.Drawing.Color.SeaGreen, timeBased, false, "", true);
					} else if (plotData.Map568A && pair == TesterInterfaceBase.PairID.Pair36) {
						graphWriter.AddTrace(pairData, System.Drawing.Color.Orange, timeBased, false, "", true);
					} else {
						graphWriter.AddTrace(pairData, CopperColors[colorIndex], timeBased, false, "", true);
					}
					colorIndex++;
				}
			}


			// For each limit curve, the part inside its valid range is drawn red for Pair12 and in
			// a lighter red for other pairs; the part outside is drawn dark grey.
			foreach (TesterInterfaceBase.SeriesMeasurementLimit limitData in plotData.LimitCurves) {
				TesterInterfaceBase.SeriesMeasurement validData = limitData.GetValidData();
				TesterInterfaceBase.SeriesMeasurement invalidData = limitData.GetInvalidData();

				if (validData != null) {
					Color traceColor = (limitData.Pair == TesterInterfaceBase.PairID.Pair12) ? System.Drawing.Color.Red : System.Drawing.Color.FromArgb(0xF4, 0x77, 0x7d);
					graphWriter.AddTrace(validData, traceColor, false, false, "", true);
				}
				if (invalidData != null) {
					graphWriter.AddTrace(invalidData, System.Drawing.Color.DarkGray, false, false, "", true);
				}
			}
			// Time-based data gets a fixed -50..50 Y axis with ticks every 25.
			if (plotData.TimeBased) {
				graphWriter.SetXAxisTitle(UnitMgr.LengthOptionIsMeters() ? "m" : TextLib.Txt.FT);
				graphWriter.CreateXAxisTics();
				double[] yTicArr = new double[] { -50, -25, 0, 25, 50 };
				graphWriter.SetYAxis(-50, 50, new List<double>(yTicArr));
			} else {
				graphWriter.SetXAxisTitle("MHz");

				int increment = 0;
				double maxX = plotData.GetMaxX();
				// The X tick step follows the frequency range. Example: maxX 250 gives a step of
				// 50 and ticks 0, 50, …, 250.
				if (maxX < 21) increment = 5;
				else if (maxX < 101) increment = 25;
				else if (maxX < 251) increment = 50;
				else if (maxX < 351) increment = 75;
				else if (maxX < 1201) increment = 250;
				else increment = 500;

				var xValues = new List<double>();
				for (int tempIntData = 0; tempIntData <= (int)maxX; tempIntData += increment) {
					xValues.Add(tempIntData);
				}
				graphWriter.SetXAxis(0, maxX, xValues);

				double maxY = plotData.GetMaxY();
				// The Y top is 100 when data goes above 61 dB, otherwise 60. If the data goes
				// below 0, the step becomes 20 for a total range over 60 and up to 100, and 40
				// otherwise, and the bottom walks down in steps until it reaches the minimum.
				// Example: top 60 and min -15 give a range of 75, a step of 20, a bottom of -20
				// and ticks -20..60.
				maxY = (maxY > 61 ? 100 : 60);
				increment = (maxY == 60 ? 10 : 20);
				double minY = plotData.GetMinY();
				double minStep = 0;
				if (minY < minStep) {
					double minRange = maxY - minY;
					if (minRange > 60 && minRange <= 100) {
						increment = 20;
					} else {
						increment = 40;
					}
					while (minStep > minY) {
						minStep -= increment;
					}
				}

				var yValues = new List<double>();
				for (int tempIntData = (int)minStep; tempIntData <= (int)maxY; tempIntData += increment) {
					yValues.Add(tempIntData);
				}
				graphWriter.SetYAxis(minStep, maxY, yValues);
			}
		}

		/// <summary>
		/// Adds the copper pair curves and limit curves to an on-screen Graph. Names, and so legend
		/// entries, are set only for the full-size graph. Without PairText, the labels come from a
		/// default set built for the test type.
		/// </summary>
		public static void LoadCopperData(Graph graph, TesterInterfaceBase.PlotDataTp plotData, bool endMain, bool smallGraph) {
			if (plotData == null || graph == null)
				return;

			var twistedPairLabels = plotData.PairText;
			if (twistedPairLabels == null) {
				twistedPairLabels = new TesterInterfaceBase.TwistedPairLabels(plotData.TestType);
			}

			foreach (TesterInterfaceBase.PairID pair in plotData.Pairs) {
				TesterInterfaceBase.SeriesMeasurement pairData = plotData.GetPairCurve(pair);
				if (pairData != null) {
					GraphTrace curve = new GraphTrace();
					curve.Header.Pair = pair;
					curve.SetData(pairData);

					if (!smallGraph) {
						curve.Name = twistedPairLabels[pair];
					}

					curve.PenStyle = DashStyle.Solid;
					curve.Visible = true;

					// Coax forces blue. With Map568A, Pair12 and Pair36 are recoloured; other
					// pairs keep the graph's default pen colour.
					if (plotData.Coax) {
						curve.UseDefaultPenColor = false;
						curve.PenColor = Color.Blue;
					}
					if (plotData.Map568A) {
						if (pair == TesterInterfaceBase.PairID.Pair12) {
							curve.UseDefaultPenColor = false;
							curve.PenColor = Color.SeaGreen;
						} else if (pair == TesterInterfaceBase.PairID.Pair36) {
							curve.UseDefaultPenColor = false;
							curve.PenColor = Color.Orange;
						}
					}

					graph.AddTrace(curve);
				}
			}

			// A limit curve gets the whole limit object, not pre-split valid and invalid parts.
			foreach (TesterInterfaceBase.SeriesMeasurementLimit limitData in plotData.LimitCurves) {
				GraphTraceLimit curve = new GraphTraceLimit();
				curve.Data = limitData;

				if (!smallGraph) {
					curve.Name = TextLib.Txt.LIMIT_PNT;
				}

				curve.PenStyle = DashStyle.Solid;
				curve.Visible = true;

				graph.AddLimitCurve(curve);
			}
		}

		/// <summary>
		/// X axis of the copper graph. Time-based data is labelled in the current length unit with
		/// 2 decimals. Frequency data gets step sizes by range, and these are coarser on the small
		/// graph.
		/// </summary>
		public static void ConfigureXAxis(Graph graph, TesterInterfaceBase.PlotDataTp plotData, bool smallGraph) {
			if (plotData == null || graph == null)
				return;

			graph.XAxis.Min = plotData.GetMinX();
			graph.XAxis.Max = plotData.GetMaxX();

			if (plotData.TimeBased) {
				graph.XAxis.Title = UnitMgr.LengthOptionIsMeters() ? "m" : TextLib.Txt.FT;
				graph.XAxis.Precision = 2;
			} else {
				double maxMHz = plotData.GetMaxX();
				graph.XAxis.Title = "MHz";
				graph.XAxis.Precision = 3;

				double steps, minorSteps;
				// Example: 500 MHz falls in the last bracket, so the small graph uses steps of
				// 250/250 and the full graph 100/20.
				if (maxMHz < 21) {
					steps = smallGraph ? 5 : 2;
					minorSteps = smallGraph ? 5 : 1;
				} else if (maxMHz < 101) {
					steps = smallGraph ? 25 : 20;
					minorSteps = smallGraph ? 25 : 5;
				} else if (maxMHz < 151) { steps = smallGraph ? 50 : 25; minorSteps = smallGraph ? 50 : 5; } else if (maxMHz < 251) { steps = smallGraph ? 50 : 50; minorSteps = smallGraph ? 50 : 10; } else if (maxMHz < 351) { steps = smallGraph ? 75 : 50; minorSteps = smallGraph ? 75 : 10; } else {
					steps = smallGraph ? 250 : 100;
					minorSteps = smallGraph ? 250 : 20;
				}

				graph.XAxis.MajorStepLinear = steps;

				// The log axis is used only on the full graph when the setting is on. It starts at
				// 1 because a log scale cannot include 0. Otherwise the minimum is set to 0,
				// overriding GetMinX.
				if (!smallGraph && MySettings.CopperLogAxis) {
					graph.XAxis.Min = 1;
					graph.XAxis.Log = true;
				} else {
					graph.XAxis.Min = 0;
					graph.XAxis.MajorStep = steps;
					graph.XAxis.MinorStep = minorSteps;
				}
			}

			if (smallGraph) {
				graph.XAxis.TicLabelPointSize = 8;
				graph.XAxis.TitlePointSize = 8;
			}

			graph.UpdateAxis();
		}

		/// <summary>
		/// Y axis of the copper graph. Time-based data uses fixed ranges: ±50 with steps of 25 when
		/// small, ±100 with auto grid when full. Frequency data gets a rounded range in whole tens
		/// of dB.
		/// </summary>
		public static void ConfigureYAxis(Graph graph, TesterInterfaceBase.PlotDataTp plotData, bool smallGraph) {
			if (plotData == null || graph == null)
				return;

			double minY = plotData.GetMinY();
			double maxY = plotData.GetMaxY();

			if (plotData.TimeBased) {
				if (smallGraph) {
					graph.YAxis.Title = "";
					graph.YAxis.Min = -50;
					graph.YAxis.Max = 50;
					graph.YAxis.MajorStep = 25;
					graph.YAxis.MinorStep = 25;
					graph.YAxis.AutoGrid = false;
				} else {
					graph.YAxis.Title = plotData.TestType == TesterInterfaceBase.TestID.MarginModem1 ? "%" : "";
					graph.YAxis.Min = -100;
					graph.YAxis.Max = 100;
					graph.YAxis.AutoGrid = true;
				}
				graph.YAxis.Precision = 2;
			} else {
				if (minY < 0) {
					// A negative minimum drops one full ten below its truncated tens. Example: -23
					// gives (-2 - 1) × 10 = -30, and -20 also gives -30.
					minY = ((int)(minY / 10) - 1) * 10;
				} else {
					minY = 0;
				}
				graph.YAxis.Min = minY;

				if (!smallGraph) {
					graph.YAxis.Title = "dB";

					// The full-graph top is the next ten above the truncated value. Example: 47
					// gives 50, and 50 gives 60.
					int maxGrid = (int)(maxY / 10);
					graph.YAxis.Max = (maxGrid + 1) * 10;

					if (maxY > 61) {
						graph.YAxis.MajorStep = 20;
						graph.YAxis.MinorStep = 5;
					} else {
						graph.YAxis.MajorStep = 10;
						graph.YAxis.MinorStep = 2;
					}
				} else {
					graph.YAxis.Title = "";
					if (maxY > 61) {
						graph.YAxis.Max = 100;
						graph.YAxis.MajorStep = 20;
						graph.YAxis.MinorStep = 20;
					} else {
						graph.YAxis.Max = 60;
						graph.YAxis.MajorStep = 10;
						graph.YAxis.MinorStep = 10;
					}
				}
				graph.YAxis.AutoGrid = false;
				graph.YAxis.Log = false;
				graph.YAxis.Precision = 1;

				// The negative Y setting is applied only to the full-size graph.
				if (MySettings.CopperNegAxis && !smallGraph) {
					graph.NegativeY(true);
				}
			}

			if (smallGraph) {
				graph.YAxis.TicLabelPointSize = 8;
			}

			graph.UpdateAxis();
		}




		/// <summary>
		/// Prepares the interactive OTDR viewer with length-unit and dB titles and auto grids. It
		/// turns scrolling on before SetupAsControl attaches the graph to the parent and installs
		/// the point tooltip handler.
		/// </summary>
		public static void SetupForOtdrTraceViewer(Graph graph, Control parent, ZedGraphControl.PointValueHandler toolTipHandler) {
			if (graph == null)
				return;
			graph.XAxis.Title = UnitMgr.LengthOptionIsMeters() ? TextLib.Txt.METERS_PAREN_PNT : TextLib.Txt.FEET_PNT;
			graph.XAxis.ShowMajorGridLine = true;
			graph.XAxis.AutoGrid = true;

			graph.YAxis.Title = "dB";
			graph.YAxis.Log = false;
			graph.YAxis.ShowMajorGridLine = true;
			graph.YAxis.AutoGrid = true;

			graph.Scroll = true;
			graph.SetupAsControl(parent, toolTipHandler);
		}

		/// <summary>
		/// Fills the OTDR detail graph with markers, traces and axis bounds. The bounds are the
		/// union over all traces, with 1 dB of headroom above and below. Each X end gets 5% padding
		/// only if at least one trace reaches that end of its full trace.
		/// </summary>
		public static void SetupForOtdrDetailTab(Graph graph, TesterInterfaceBase.OtdrPlotData plotData) {
			if (graph == null || plotData == null)
				return;

			if (UnitMgr.LengthOptionIsFeet())
				UnitMgr.PlotData2Feet(plotData);

			graph.XAxis.Title = UnitMgr.LengthOptionIsMeters() ? TextLib.Txt.METERS_PAREN_PNT : TextLib.Txt.FEET_PNT;
			graph.XAxis.ShowMajorGridLine = true;
			graph.XAxis.AutoGrid = true;

			graph.YAxis.Title = "dB";
			graph.YAxis.Log = false;
			graph.YAxis.ShowMajorGridLine = true;
			graph.YAxis.AutoGrid = true;

			if (plotData == null) return;
			// Launch and tail markers appear only for non-span data. Span data gets the two solid
			// span markers instead.
			if (plotData.HasLaunchFiber && !plotData.IsSpan) {
				graph.AddGraphMarker(ZedGraphMarker.Type.Launch, 0, OtdrMarkerColor(ZedGraphMarker.Type.Launch), DashStyle.Dash, false);
			}
			if (plotData.HasTailFiber && !plotData.IsSpan) {
				double to = UnitMgr.LengthValue(plotData.TailLocation);
				graph.AddGraphMarker(ZedGraphMarker.Type.Receive, to, OtdrMarkerColor(ZedGraphMarker.Type.Receive), DashStyle.Dash, false);
			}
			if (plotData.IsSpan) {
				graph.AddGraphMarker(ZedGraphMarker.Type.SpanMarker1, plotData.SpanStart, OtdrMarkerColor(ZedGraphMarker.Type.SpanMarker1), DashStyle.Solid, false);
				graph.AddGraphMarker(ZedGraphMarker.Type.SpanMarker2, plotData.SpanStop, OtdrMarkerColor(ZedGraphMarker.Type.SpanMarker2), DashStyle.Solid, false);
			}

			// NaN marks an unset bound, so the first trace's bounds are always taken.
			double globalMinX = double.NaN;
			double globalMaxX = double.NaN;
			double globalMinY = double.NaN;
			double globalMaxY = double.NaN;

			bool hasStartOfFullTrace = false;
			bool hasEndOfFullTrace = false;

			foreach (TesterInterfaceBase.SeriesMeasurement fullTrace in plotData) {
				GraphConfigOtrdTraceParams traceParams = GetOtdrTraceParams(fullTrace);

				if (traceParams != null) {
					AddOtdrTraceToGraph(graph, traceParams.trace, traceParams.name, traceParams.color);


					if (traceParams.beforeSpanTrace != null) {
						AddOtdrTraceToGraph(graph,
							traceParams.beforeSpanTrace,
							"",
							System.Drawing.Color.LightGray
						);
					}

					if (traceParams.afterSpanTrace != null) {
						AddOtdrTraceToGraph(graph,
							traceParams.afterSpanTrace,
							"",
							System.Drawing.Color.LightGray
						);
					}

					if (traceParams.startOfFullTraceIncluded)
						hasStartOfFullTrace = true;

					if (traceParams.endOfFullTraceIncluded)
						hasEndOfFullTrace = true;

					if (double.IsNaN(globalMinX) || traceParams.minX < globalMinX)
						globalMinX = traceParams.minX;

					if (double.IsNaN(globalMaxX) || traceParams.maxX > globalMaxX)
						globalMaxX = traceParams.maxX;

					if (double.IsNaN(globalMinY) || traceParams.minY < globalMinY)
						globalMinY = traceParams.minY;

					if (double.IsNaN(globalMaxY) || traceParams.maxY > globalMaxY)
						globalMaxY = traceParams.maxY;
				}
			}



			graph.YAxis.Max = globalMaxY + 1;
			graph.YAxis.Min = globalMinY - 1;

			// Example: bounds 0..2000 with both ends included give 100 of padding each, so the
			// axis runs -100..2100. A trace cut around its span gets no padding on a cut side.
			double startBuffer = hasStartOfFullTrace ? (globalMaxX - globalMinX) * 0.05f : 0;
			double endBuffer = hasEndOfFullTrace ? (globalMaxX - globalMinX) * 0.05f : 0;

			graph.XAxis.Min = globalMinX - startBuffer;
			graph.XAxis.Max = globalMaxX + endBuffer;

			graph.UpdateAxis();

			// The span markers are brought to the front after the axis update.
			if (plotData.IsSpan) {
				graph.MoveMarkerOnTop(ZedGraphMarker.Type.SpanMarker1);
				graph.MoveMarkerOnTop(ZedGraphMarker.Type.SpanMarker2);
			}
		}

		/// <summary>
		/// Result of preparing one OTDR trace: the part to draw in colour, optional grey parts
		/// before and after the span, and the bounds and point count of the shown window. The two
		/// flags tell whether the window reaches the original trace's first and last x.
		/// </summary>
		public class GraphConfigOtrdTraceParams {
			public TesterInterfaceBase.SeriesMeasurement trace;
			public TesterInterfaceBase.SeriesMeasurement beforeSpanTrace;
			public TesterInterfaceBase.SeriesMeasurement afterSpanTrace;
			public Color color;
			public string name;
			public int pointCount;
			public bool startOfFullTraceIncluded;
			public bool endOfFullTraceIncluded;
			public double minX;
			public double maxX;
			public double minY;
			public double maxY;

			/// <summary>
			/// The colour comes from the trace's own wavelength. With a null trace every field
			/// keeps its default.
			/// </summary>
			public GraphConfigOtrdTraceParams(TesterInterfaceBase.SeriesMeasurement fullTrace, Color traceColor, string traceName) {
				if (fullTrace == null) return;

				this.trace = fullTrace;
				this.color = OtdrTraceColor((int)fullTrace.Wavelength);
				this.name = traceName;
				this.pointCount = fullTrace.Count;
				this.startOfFullTraceIncluded = true;
				this.endOfFullTraceIncluded = true;

				this.minX = fullTrace.MinimumX;
				this.maxX = fullTrace.MaximumX;
				this.minY = fullTrace.MinimumY;
				this.maxY = fullTrace.MaximumY;
			}

			public bool IsFullTrace => beforeSpanTrace == null && afterSpanTrace == null;
		}

		/// <summary>
		/// Prepares a trace for drawing. Without a span the whole trace is returned with its own
		/// bounds. With a span, a window of the span plus 40% of its length on each side is cut,
		/// clipped to the trace ends, and split at the span ends.
		/// </summary>
		private static GraphConfigOtrdTraceParams GetOtdrTraceParams(TesterInterfaceBase.SeriesMeasurement fullTrace) {
			if (fullTrace == null) return null;

			int waveLength = (int)fullTrace.Wavelength;
			string traceName = $"{waveLength} nm";
			Color traceColor = OtdrTraceColor(waveLength);

			var result = new GraphConfigOtrdTraceParams(fullTrace, traceColor, traceName);


			if (fullTrace.HasOtdrSpan) {
				try {
					double spanStart = fullTrace.OtdrSpanStartX;
					double spanStop = fullTrace.OtdrSpanStopX;

					// Example: a trace 0..5000 with a span 1000..2000 has a buffer of 400 and a
					// window of 600..2400. That splits into 600..1000, 1000..2000 and 2000..2400,
					// and both end flags are false.
					double bufferSize = (spanStop - spanStart) * 0.4;
					// A window edge is used only if it lies more than 0.01 inside the trace.
					// Otherwise it snaps to the trace's own end, so the equality checks further
					// down can report that end as included.
					double bufferStart = spanStart - bufferSize > fullTrace.FirstX + 0.01f ?
										 spanStart - bufferSize : fullTrace.FirstX;
					double bufferEnd = spanStop + bufferSize < fullTrace.LastX - 0.01f ?
									   spanStop + bufferSize : fullTrace.LastX;

					var otdrView = fullTrace.CreateSegment(bufferStart, bufferEnd);
					var split = otdrView.ParseIntoSegments(new List<double> { spanStart, spanStop });

					result.beforeSpanTrace = split.Count > 1 ? split[0] : null;
					result.trace = split.Count > 1 ? split[1] : fullTrace;
					result.afterSpanTrace = split.Count > 2 ? split[2] : null;

					// Two segments with the span ending inside the window are read as span plus
					// after-span. This happens when the span starts at the window's start.
					if (split.Count == 2 && spanStop < bufferEnd) {
						result.beforeSpanTrace = null;
						result.trace = split[0];
						result.afterSpanTrace = split[1];
					}


					result.minX = otdrView.MinimumX;
					result.maxX = otdrView.MaximumX;
					result.minY = otdrView.MinimumY;
					result.maxY = otdrView.MaximumY;
					result.pointCount = otdrView.Count;

					result.startOfFullTraceIncluded = otdrView.FirstX == fullTrace.FirstX;
					result.endOfFullTraceIncluded = otdrView.LastX == fullTrace.LastX;
				}
				catch { }
			}

			return result;
		}

		private static void AddOtdrTraceToGraph(Graph graph, TesterInterfaceBase.SeriesMeasurement smOtdr, string name, Color color) {
			GraphTrace otdrTrace = new GraphTrace();
			otdrTrace.SetData(smOtdr);
			otdrTrace.Name = name;
			otdrTrace.PenStyle = DashStyle.Solid;
			otdrTrace.PenColor = color;
			otdrTrace.Visible = true;

			graph.AddTrace(otdrTrace);
		}

		#endregion
		#region Wifi Detail
		/// <summary>
		/// On-screen Wi-Fi signal-strength graph. The brief comes from the first entry of
		/// testRecord and replaces the resultBrief argument. Only the signal-strength series is
		/// plotted; the x axis runs from -10 to the last sample index.
		/// </summary>
		public static void SetupForWiFiDetailTab(
			Graph ssGraph,
			TesterInterfaceBase.ResultBrief resultBrief,
			TesterInterfaceBase.TestRecord testRecord,
			DetailDialogs.WiFiGraphForm.PlotDataTp ssPlotdata,
			List<TesterInterfaceBase.SeriesMeasurementLimit> m_limits) {

			ssGraph.FixLabelSizes = true;
			ssGraph.TitleIsBold = false;
			ssGraph.TitlePointSize = 15;
			ssGraph.TopMargin = 1f;
			ssGraph.BottomMargin = 0.32f;
			ssGraph.LeftMargin = 0.8f;
			ssGraph.RightMargin = 15f;
			ssGraph.TitleGap = 0.1f;
			ssGraph.YAxis.Title = "dBm";
			ssGraph.XAxis.Title = "Time";
			ssGraph.XAxis.AutoGrid = true;
			resultBrief = testRecord?.GetBrief();
			var brief = resultBrief?[0];
			// The number format is set on the test from the settings before its data is read.
			brief.wifiConnectTest.NumberFormat = MySettings.NumberFormat;

			var signalStrengthData = brief.wifiConnectTest.lstTesterData
					.Find(item => item.Label == "signalStrengthGraph");

			var txRateData = brief.wifiConnectTest.lstTesterData
					.Find(item => item.Label == "txRate");

			var rxRateData = brief.wifiConnectTest.lstTesterData
					.Find(item => item.Label == "rxRate");

			if (signalStrengthData != null) {
				// Samples are a comma list of dot-decimal numbers. Sample i is plotted at
				// x = i, and the title shows the last sample.
				string[] signalValues = signalStrengthData.Value.Split(',');
				double maxX = signalValues.Length - 1;
				double padding = 10;

				 var pointPairList = new PointPairList();

				for (int i = 0; i < signalValues.Length; i++) {
					pointPairList.Add(i, System.Convert.ToDouble(signalValues[i], CultureInfo.InvariantCulture));
				}

				ssGraph.Title = TextLib.Txt.ELROY_SIGNALSTRENGTH + " : " + signalValues[signalValues.Length - 1] + " " + TextLib.Txt.ELROY_SIGNAL_STRENGTH_UNIT;

				SetupWifiSignalStrengthGraph(ssGraph, pointPairList);

				ssGraph.XAxis.Min = -padding;
				ssGraph.XAxis.Max = maxX;
				ssGraph.UpdateAxis();
			}


		}

		public static void SetupForWiFiTxRxDetailTab(
					Graph txrxGraph,
					TesterInterfaceBase.ResultBrief resultBrief,
					TesterInterfaceBase.TestRecord testRecord,
					DetailDialogs.WiFiGraphForm.PlotDataTp txPlotData,
					DetailDialogs.WiFiGraphForm.PlotDataTp rxPlotData,
					List<TesterInterfaceBase.SeriesMeasurementLimit> m_limits) {

			txrxGraph.FixLabelSizes = true;
			txrxGraph.TitleIsBold = false;
			txrxGraph.YAxis.Title = "Mbps";
			txrxGraph.XAxis.Title = "Time";
			txrxGraph.XAxis.AutoGrid = true;
			txrxGraph.TitlePointSize = 15;
			txrxGraph.TopMargin = 1f;
			txrxGraph.BottomMargin = 0.32f;
			txrxGraph.LeftMargin = 0.8f;
			txrxGraph.RightMargin = 15f;
			txrxGraph.TitleGap = 0.1f;

			string[] signalValues = new string[10];
			string[] txValues = new string[10];
			string[] rxValues = new string[10];

			resultBrief = testRecord?.GetBrief();
			var brief = resultBrief?[0];
			brief.wifiConnectTest.NumberFormat = MySettings.NumberFormat;

			var signalStrengthData = brief.wifiConnectTest.lstTesterData
					.Find(item => item.Label == "signalStrengthGraph");

			var txRateData = brief.wifiConnectTest.lstTesterData
					.Find(item => item.Label == "txRate");

			var rxRateData = brief.wifiConnectTest.lstTesterData
					.Find(item => item.Label == "rxRate");

			if (signalStrengthData != null) {
				 signalValues = signalStrengthData.Value.Split(',');
			}

			 var signalPointPairList = new PointPairList();

			for (int i = 0; i < signalValues.Length; i++) {
				signalPointPairList.Add(i, System.Convert.ToDouble(signalValues[i], CultureInfo.InvariantCulture));
			}


			if (txRateData != null) {
				 txValues = txRateData.Value.Split(',');
			}
			if (rxRateData != null) {
				 rxValues = rxRateData.Value.Split(',');
			}
			 var txPointPairList = new PointPairList();

			for (int i = 0; i < txValues.Length; i++) {
				txPointPairList.Add(i, System.Convert.ToDouble(txValues[i], CultureInfo.InvariantCulture));
			}

			 var rxPointPairList = new PointPairList();

			for (int i = 0; i < rxValues.Length; i++) {
				rxPointPairList.Add(i, System.Convert.ToDouble(rxValues[i], CultureInfo.InvariantCulture));
			}


			SetupWifiTxGraph(txrxGraph, txPointPairList);
			SetupWifiRxGraph(txrxGraph, rxPointPairList);

			// The title shows the last TX and RX samples. A null sample adds nothing to the text.
			txrxGraph.Title = TextLib.Txt.ELROY_TXRX + " : " + txValues[txValues.Length - 1] + "/ " + rxValues[rxValues.Length - 1] + " " + TextLib.Txt.ELROY_TXRX_UNIT;
			// The x range ends at the largest last index of the three series. The signal series is
			// built only to take part in this maximum.
			var maxX = Math.Max(Math.Max(
					signalPointPairList[signalPointPairList.Count - 1].X,
					txPointPairList[txPointPairList.Count - 1].X),
					rxPointPairList[rxPointPairList.Count - 1].X
				);

			txrxGraph.XAxis.Min = -10;
			txrxGraph.XAxis.Max = maxX;
			txrxGraph.UpdateAxis();
		}

		/// <summary>
		/// Plain blue curve without a name, so it has no legend entry.
		/// </summary>
		public static void SetupWifiSignalStrengthGraph(Graph ssGraph, PointPairList ssPointPairList) {
			GraphTrace curve = new GraphTrace();
			curve.SetData(ssPointPairList);
			curve.PenColor = System.Drawing.Color.Blue;
			curve.Visible = true;
			ssGraph.AddTrace(curve);
		}

		public static void SetupWifiTxGraph(Graph txGraph, PointPairList txPointPairList) {
			GraphTrace curve = new GraphTrace();
			curve.SetData(txPointPairList);
			curve.PenColor = System.Drawing.Color.Red;
			curve.Name = TextLib.Txt.ELROY_TX;
			txGraph.AddTrace(curve);
		}

		public static void SetupWifiRxGraph(Graph rxGraph, PointPairList rxPointPairList) {
			GraphTrace curve = new GraphTrace();
			curve.SetData(rxPointPairList);
			curve.PenColor = System.Drawing.Color.Blue;
			curve.Visible = true;
			curve.Name = TextLib.Txt.ELROY_RX;
			rxGraph.AddTrace(curve);
		}

		/// <summary>
		/// Report version of the signal-strength graph. Five points are inserted linearly between
		/// each pair of samples at fractions j/6; samples -60 and -54, for example, gain -59, -58,
		/// -57, -56 and -55. It returns without drawing when the series is missing or empty.
		/// </summary>
		public static void SetupForWiFiDetailTab(ReportGraphWriter rptGraph, TesterInterfaceBase.ResultBrief resultBrief, TesterInterfaceBase.TestRecord m_testRec) {
			string[] signalValues;

			resultBrief = m_testRec?.GetBrief();
			var brief = resultBrief?[0];
			brief.wifiConnectTest.NumberFormat = MySettings.NumberFormat;

			var signalStrengthData = brief.wifiConnectTest.lstTesterData
				.Find(item => item.Label == "signalStrengthGraph");

			if (signalStrengthData == null || string.IsNullOrEmpty(signalStrengthData.Value))
				return;

			signalValues = signalStrengthData.Value.Split(',');
			var pointPairListSmall = new PointPairList();
			double minY = double.MaxValue;
			double maxY = double.MinValue;
			double maxX = signalValues.Length - 1;
			int interpolationCount = 5;

			for (int i = 0; i < signalValues.Length - 1; i++) {
				double x1 = i;
				double y1 = Convert.ToDouble(signalValues[i], CultureInfo.InvariantCulture);
				double x2 = i + 1;
				double y2 = Convert.ToDouble(signalValues[i + 1], CultureInfo.InvariantCulture);

				pointPairListSmall.Add(x1, y1);

				for (int j = 1; j <= interpolationCount; j++) {
					double x = x1 + ((double)j / (interpolationCount + 1)) * (x2 - x1);
					double y = y1 + ((double)j / (interpolationCount + 1)) * (y2 - y1);
					pointPairListSmall.Add(x, y);
				}
			}

			pointPairListSmall.Add(maxX, Convert.ToDouble(signalValues[signalValues.Length - 1], CultureInfo.InvariantCulture));

			foreach (var pt in pointPairListSmall) {
				minY = pt.Y < minY ? pt.Y : minY;
				maxY = pt.Y > maxY ? pt.Y : maxY;
			}

			// Add traces
			AddTracesFromPointPairList(rptGraph, pointPairListSmall, Color.Blue);

			rptGraph.GraphTitle = TextLib.Txt.ELROY_SIGNALSTRENGTH + " : " + signalValues[signalValues.Length - 1] + " " + TextLib.Txt.ELROY_SIGNAL_STRENGTH_UNIT;

			// Scaling and layout calcs
			double baseScaleFactor = 0.10;
			double scalePaddingMin = maxX * baseScaleFactor;

			rptGraph.SetXAxis(0 - scalePaddingMin, maxX, new List<double>());

			var yTicValues = new List<double>();
			double increment = 4;
			double paddingFine = 2;

			// The Y bounds are rounded outward to multiples of 4, with 2 more on each side.
			// Example: min -71 and max -52 give -74 and -50, with ticks -74, -70, …, -50.
			double tickMin = (Math.Floor(minY / increment) * increment) - paddingFine;
			double tickMax = (Math.Ceiling(maxY / increment) * increment) + paddingFine;

			for (double tick = tickMin; tick <= tickMax; tick += increment)
				yTicValues.Add(tick);

			rptGraph.SetYAxis(tickMin, tickMax, yTicValues);
			rptGraph.SetXAxisTitle("Time");
			rptGraph.SetYAxisTitle("dBm");
			rptGraph.CreateXAxisTics();
			rptGraph.CreateYAxisTics();
		}

		/// <summary>
		/// Report version of the TX/RX graph. Both rates are needed, or nothing is drawn. Each
		/// series gets eight interpolated points per interval and is drawn on one shared Y scale,
		/// RX blue first and then TX red.
		/// </summary>
		public static void SetupForWiFiTxRxDetailTab(ReportGraphWriter rptGraph, TesterInterfaceBase.ResultBrief resultBrief, TesterInterfaceBase.TestRecord m_testRec) {

			resultBrief = m_testRec?.GetBrief();
			var brief = resultBrief?[0];
			if (brief == null)
				return;

			brief.wifiConnectTest.NumberFormat = MySettings.NumberFormat;

			var txRateData = brief.wifiConnectTest.lstTesterData
				.Find(item => item.Label == "txRate");

			var rxRateData = brief.wifiConnectTest.lstTesterData
				.Find(item => item.Label == "rxRate");

			if (txRateData == null || rxRateData == null || string.IsNullOrEmpty(txRateData.Value) || string.IsNullOrEmpty(rxRateData.Value))
				return;

			string[] txValues = txRateData.Value.Split(',');
			string[] rxValues = rxRateData.Value.Split(',');

			var pointPairs_TX = new PointPairList();
			var pointPairs_RX = new PointPairList();

			double minY = double.MaxValue;
			double maxY = double.MinValue;
			// Both series end at the same maxX, taken from the longer series, so the shorter one's
			// last sample is placed out at maxX.
			double maxX = Math.Max(txValues.Length, rxValues.Length) - 1;
			int interpolationCount = 8;

			InterpolateSignalValues(txValues, interpolationCount, pointPairs_TX, maxX);
			InterpolateSignalValues(rxValues, interpolationCount, pointPairs_RX, maxX);

			foreach (var pt in pointPairs_TX.Concat(pointPairs_RX)) {
				if (pt.Y < minY) minY = pt.Y;
				if (pt.Y > maxY) maxY = pt.Y;
			}

			AddTracesFromPointPairList(rptGraph, pointPairs_RX, Color.Blue);
			AddTracesFromPointPairList(rptGraph, pointPairs_TX, Color.Red);

			rptGraph.GraphTitle = TextLib.Txt.ELROY_TXRX + " : " + txValues[txValues.Length - 1] + "/ " + rxValues[rxValues.Length - 1] + " " + TextLib.Txt.ELROY_TXRX_UNIT;

			double baseScaleFactor = 0.10;
			double scalePaddingMin = maxX * baseScaleFactor;

			rptGraph.SetXAxis(0 - scalePaddingMin, maxX, new List<double>());

			var yTicValues = new List<double>();
			double increment = 18;
			double paddingFine = increment / 2;

			// The Y bounds are rounded outward to multiples of 18, with half a step more on each
			// side. Example: data 0..100 gives -9..117, with ticks -9, 9, …, 117.
			double tickMin = (Math.Floor(minY / increment) * increment) - paddingFine;
			double tickMax = (Math.Ceiling(maxY / increment) * increment) + paddingFine;

			for (double tick = tickMin; tick <= tickMax; tick += increment)
				yTicValues.Add(tick);

			rptGraph.SetYAxis(tickMin, tickMax, yTicValues);
			rptGraph.SetXAxisTitle("Time");
			rptGraph.SetYAxisTitle("Mbps");
			rptGraph.CreateXAxisTics();
			rptGraph.CreateYAxisTics();
		}

		/// <summary>
		/// Appends each sample at its index followed by extraPointsPerInterval points on the
		/// straight line to the next sample, at fractions j/(n+1). The last sample goes at maxX
		/// rather than at its own index. A single-sample series yields just that point.
		/// </summary>
		private static void InterpolateSignalValues(string[] signalValues, int extraPointsPerInterval, List<PointPair> pointPairList, double maxX) {
			for (int i = 0; i < signalValues.Length - 1; i++) {
				double x1 = i;
				double y1 = Convert.ToDouble(signalValues[i], CultureInfo.InvariantCulture);
				double x2 = i + 1;
				double y2 = Convert.ToDouble(signalValues[i + 1], CultureInfo.InvariantCulture);

				pointPairList.Add(new PointPair(x1, y1));

				for (int j = 1; j <= extraPointsPerInterval; j++) {
					double x = x1 + ((double)j / (extraPointsPerInterval + 1)) * (x2 - x1);
					double y = y1 + ((double)j / (extraPointsPerInterval + 1)) * (y2 - y1);
					pointPairList.Add(new PointPair(x, y));
				}
			}

			pointPairList.Add(new PointPair(maxX, Convert.ToDouble(signalValues[signalValues.Length - 1], CultureInfo.InvariantCulture)));
		}
		#endregion

		/// <summary>
		/// An empty or null list gives no series, so nothing is added.
		/// </summary>
		private static void AddTracesFromPointPairList(ReportGraphWriter rptGraph, PointPairList pointPairList, Color traceColor) {
			var smData = ConvertPointPairListToSeriesMeasurement(pointPairList, TesterInterfaceBase.TestID.Wifigraph);
			if (smData != null) {
				rptGraph.AddTrace(
					smData,
					traceColor,
					true,
					true,
					"",
					true
				);
			}
		}

		/// <summary>
		/// The constructor takes the Y values before the X values, the same order used for the
		/// limit and bar traces above.
		/// </summary>
		public static TesterInterfaceBase.SeriesMeasurement ConvertPointPairListToSeriesMeasurement(PointPairList pointPairList, TesterInterfaceBase.TestID testID) {
			if (pointPairList == null || pointPairList.Count == 0)
				return null;

			var xVals = pointPairList.Select(p => p.X).ToArray();
			var yVals = pointPairList.Select(p => p.Y).ToArray();

			return new TesterInterfaceBase.SeriesMeasurement(testID, yVals, xVals);
		}

		/// <summary>
		/// Status strings are matched to these names by Enum.TryParse, which is case-sensitive here
		/// and also accepts the numeric texts "0", "1" and "2". No switch handles Broken on its
		/// own, so it falls to the grey or unknown case.
		/// </summary>
		private enum StatusCode {
			Pass = 0,
			Broken = 1,
			Fail = 2,
		}

	}
}
