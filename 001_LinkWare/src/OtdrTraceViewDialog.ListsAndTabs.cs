/*
 * Handles the OTDR trace viewer form's right-click menus for the trace list and the fiber list,
 * fills three info tabs from the active OtdrTraceInfo, and handles zoom commands on the graph. The
 * menus and selection handlers pass their actions to m_stateMgr. The fiber-menu handlers act on
 * the fiber index held in m_contextMenuFiberListIdx, and most of them set it back to -1
 * afterwards. The trace list's MouseDown handler records in m_rtBtnTraceList whether the right
 * button was used, and the selection handler reads that flag to choose between showing a menu and
 * logging a wavelength change. The tab update methods blank their labels before filling them, so a
 * null active trace leaves them empty. UpdateMarkerDataIntersections keeps the cursor and span
 * markers' Y values in line with the active trace.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using System.Diagnostics;
using System.ComponentModel.Design;
using System.Xml.Linq;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Svg;
using System.Xml.Serialization;

using TextLib;
using LinkWare.Properties;

#pragma warning disable 0168
namespace LinkWare
{
    public partial class OtdrTraceViewDialog : System.Windows.Forms.Form
    {

        #region ListViewEx event handling and context menu

        /// <summary>
        /// Returns null when there is no active trace, and both callers check for null before
        /// showing the menu. Otherwise the menu offers the two items that offset the trace up or
        /// down.
        /// </summary>
        private ContextMenuStrip ShowContextMenuForTraceListItem()
        {
            if (m_stateMgr.ActiveTrace == null)
                return null;

            return new ContextMenuStrip
            {
                Items =
                        {
                            new ToolStripMenuItem(Txt.OFFSET_TRACE_UP, Properties.Resources.offset_trace_up, OnOffsetUp),
                            new ToolStripMenuItem(Txt.OFFSET_TRACE_DOWN, Properties.Resources.offset_trace_down, OnOffsetDown)
                        }
            };
        }

        /// <summary>
        /// Builds the menu for the fiber at m_contextMenuFiberListIdx and returns an empty strip
        /// when that index gives no fiber. A fiber that is fixed or not viewable gets only Display
        /// Options. A background or active fiber gets Activate (unless it is already active) and
        /// the remove items. Make Fixed is checked on its own, so it can appear alongside the other
        /// items.
        /// </summary>
        private ContextMenuStrip ShowContextMenuForFiberListItem()
        {
            ContextMenuStrip csm = new ContextMenuStrip();

            // Removing is offered only while selected fibers are overlaid and more than one is
            // displayed. With 2 fibers shown this is true; with 1 it is false, so the last
            // displayed fiber can't be removed from the graph.
            bool canRemoveTraces = m_stateMgr.DisplayOptions.IsOverlaySelectedFibers && m_stateMgr.DisplayedFiberCount > 1;
            OtdrFiberInfo fiberInfo = m_stateMgr.GetFiberInfo(m_contextMenuFiberListIdx);
            if (fiberInfo != null)
            {
                if (!fiberInfo.IsViewable || fiberInfo.IsFixed)
                {
                    csm.Items.Add(new ToolStripMenuItem(Txt.DISPLAY_OPTS, null, OnEditDisplayOptions));
                }
                else if (fiberInfo.IsBackground || fiberInfo.IsActive)
                {
                    // menu only for background traces and the active trace
                    if (!fiberInfo.IsActive)
                    {
                        csm.Items.Add(new ToolStripMenuItem(Txt.ACTIVATE, null, OnFiberContextMenuActivate));
                    }
                    if (canRemoveTraces)
                    {
                        csm.Items.Add(new ToolStripMenuItem(Txt.REMOVE_FROM_GRAPH, null, OnFiberContextMenuRemove));
						// The remove-all item is added only when the clicked fiber's display state
						// is not the active one.
						if ( ! fiberInfo.DisplayState.IsActive )
							csm.Items.Add( new ToolStripMenuItem( Txt.REMOVE_NONACTIVE_TRACES, null, OnFiberContextMenuRemoveAllBackground ) );
                    }
                }
                // This test is separate from the branches above, so a viewable fiber can get Make
                // Fixed together with Activate or Remove.
                if (m_stateMgr.DisplayOptions.IsOverlayFixedTrace && !fiberInfo.IsFixed && fiberInfo.IsViewable)    // allow user to permanently fix the trace regardless of state
                {
                    csm.Items.Add(new ToolStripMenuItem(Txt.MAKE_TRACE_FIXED, null, OnFiberContextMenuFix));
                }
            }
            return csm;
        }

        /// <summary>
        /// Does nothing when the index is -1; otherwise it activates that fiber and clears the
        /// index, so it must not be called twice for one menu action.
        /// </summary>
        private void OnFiberContextMenuDisplay(object sender, EventArgs e)
        {
            if (m_contextMenuFiberListIdx != -1)
            {
                m_stateMgr.ActivateFiber(m_contextMenuFiberListIdx);
                m_contextMenuFiberListIdx = -1;
            }
        }

        /// <summary>
        /// Activates the clicked fiber, displaying it first if needed. A fiber that is null or not
        /// viewable is ignored, but the index is still cleared.
        /// </summary>
        private void OnFiberContextMenuActivate(object sender, EventArgs e)
        {
            OtdrFiberInfo fiber = m_stateMgr.GetFiberInfo(m_contextMenuFiberListIdx);

			if ( fiber != null && fiber.IsViewable )
			{
				// The display path resets m_contextMenuFiberListIdx, which is why the activation
				// below uses fiber.ListIndex taken from the fiber object rather than the field.
				if ( ! fiber.IsDisplayed )
					OnFiberContextMenuDisplay( sender, e );		// this will set the context menu fiber index to -1

				if ( ! fiber.IsActive )
					m_stateMgr.ActivateFiber( fiber.ListIndex );
			}
            // Clears the index in every case so that a stale value can't be reused by a later menu
            // action.
            m_contextMenuFiberListIdx = -1;
        }

        /// <summary>
        /// Hides the clicked fiber from the graph and then clears the stored index.
        /// </summary>
        private void OnFiberContextMenuRemove(object sender, EventArgs e)
        {
            m_stateMgr.HideFiber( m_contextMenuFiberListIdx );
            m_contextMenuFiberListIdx = -1;
        }

		/// <summary>
		/// Acts on every non-active fiber, so it doesn't read or reset m_contextMenuFiberListIdx.
		/// </summary>
		private void OnFiberContextMenuRemoveAllBackground( object sender, EventArgs e )
		{
			m_stateMgr.HideAllNonActiveFibers();
		}

        /// <summary>
        /// Passes the clicked index to the state manager so that fiber becomes the fixed trace,
        /// then clears the index.
        /// </summary>
        private void OnFiberContextMenuFix(object sender, EventArgs e)
        {
            m_stateMgr.UpdateFixedFiber( m_contextMenuFiberListIdx );
            m_contextMenuFiberListIdx = -1;
        }
                
        /// <summary>
        /// Sets m_rtBtnTraceList on every mouse-down, so a later left click turns the flag off
        /// again. The menu is shown from here only when the right-clicked item is the one already
        /// selected; otherwise listViewEx2_SelectedIndexChanged shows it, using the same flag.
        /// </summary>
        private void listViewEx2_MouseDown(object sender, MouseEventArgs e)
        {
            m_rtBtnTraceList = (e.Button == MouseButtons.Right);
        
            if (m_rtBtnTraceList)
            {
                ListViewHitTestInfo hitInfo = listViewEx2.HitTest(e.Location);
                // The hit test finds no item when the click lands on empty list space; in that
                // case item is null and no menu opens.
                ListViewItem item = (hitInfo != null ? hitInfo.Item : null);
                int selectedIdx = GetSelectedTraceListIdx();
                
                if (item != null && item.Index == selectedIdx)
                {
                    // m_rtBtnFibList is cleared whenever the trace-list menu is shown.
                    m_rtBtnFibList = false;
                    ContextMenuStrip csm1 = this.ShowContextMenuForTraceListItem();
                    if (csm1 != null)
                        csm1.Show(listViewEx2, listViewEx2.Items[selectedIdx].Position);
                }
            }
        }

        /// <summary>
        /// Returns the first selected index, or -1 when the collection is null or empty.
        /// </summary>
        private int GetSelectedTraceListIdx()
        {
            if (listViewEx2.SelectedIndices != null && listViewEx2.SelectedIndices.Count > 0)
                return listViewEx2.SelectedIndices[0];
            return -1;
        }

        /// <summary>
        /// The list works as a picker. The selected item is deselected at once and its index is
        /// passed to ActivateTraceIndex. Deselecting raises this event again, but the selection is
        /// then empty, so that second call does nothing. For example, clicking item 2 activates
        /// trace 2, clears the highlight, and the event that follows returns at once.
        /// </summary>
        private void listViewEx2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int prevSelectedIdx = GetSelectedTraceListIdx();
            if (prevSelectedIdx != -1)
            {
                listViewEx2.Items[prevSelectedIdx].Selected = false;
                m_stateMgr.ActivateTraceIndex(prevSelectedIdx);

                // With a right click the trace menu opens at the item's position; with a left
                // click the wavelength change is only logged.
                if (m_rtBtnTraceList)
                {
                    m_rtBtnFibList = false;
                    ContextMenuStrip csm1 = this.ShowContextMenuForTraceListItem();
                    if (csm1 != null)
                        csm1.Show(listViewEx2, listViewEx2.Items[prevSelectedIdx].Position);
                }
                else
                {
                    //only log here since other modes also log
                    UsageTracker.Log("lwpc.otdrTraceViewer.changeActiveWavelength", "");
                }
            }
        }
        #endregion

		#region Update data in info tabs
		/// <summary>
		/// Blanks the header, date, tester, module, operator and 606A labels, then fills them from
		/// activeTi. The 606A location takes the first label slots. Date, tester, module and
		/// operator then go into whichever following slots are free, in that order.
		/// </summary>
		private void UpdateActiveTraceTab( OtdrTraceInfo activeTi )
        {
            labelActiveTrace3.Text = "";
            labelWavelengthEnd3.Text = "";
            labelXDate.Text = "";
            labelXTester.Text = "";
            labelXModule.Text = "";
            labelXOper.Text = "";
            labelX606A1.Text = "";
            labelX606A2.Text = "";
            labelX606A3.Text = "";
            labelX606A4.Text = "";
            labelX606A5.Text = "";
            labelX606A6.Text = "";
            labelX606A7.Text = "";
            labelX606A8.Text = "";

            LabelX[] labels606A = new LabelX[] { labelX606A1, labelX606A2, labelX606A3, labelX606A4, labelX606A5, labelX606A6, labelX606A7, labelX606A8 };
            // extraLabels starts with the first two 606A labels, so the extra lines begin where
            // the 606A text ends. extraIdx can reach at most 2 (606A) + 1 (date) + 1 (tester) + 1
            // (module) = 5, the last slot (labelXOper), so the operator always fits.
            LabelX[] extraLabels = new LabelX[] { labelX606A1, labelX606A2, labelXDate, labelXTester, labelXModule, labelXOper };

            if (activeTi != null)
            {
				OtdrFiberInfo fi = activeTi.FiberInfo;
                SetActiveTraceLabels( activeTi, labelActiveTrace3, labelWavelengthEnd3 );				
                labelXFiberType1.Text = fi.FiberType;
                Update606ALabels(labels606A, fi.Location606A);

                int extraIdx = 0;
                // Example: if the 606A path filled only labelX606A1, extraIdx is 1. The date then
                // goes into labelX606A2, the tester into labelXDate, and so on.
                if (labelX606A1.Text != "")
                    extraIdx++;
                if (labelX606A2.Text != "")
                    extraIdx++;
				
                if (activeTi.Date != LwDataDate.DateTimeNotSet)
                {
                    extraLabels[extraIdx].Text = string.Format("{0} {1}", Txt.DATE_TIME_LABEL, LWDate.DateTimeString( activeTi.Date ));
                    extraIdx++;
                }

                // The tester line reads "<TESTER>: <model>", followed by the serial number and/or
                // software version in parentheses if either exists. For example, serial 123 and
                // version 2.1 give "(<SERIAL_NUMBER_LABEL> 123, v2.1)".
                if (activeTi.Tester != null && activeTi.Tester.ModelID != TesterModel.NotSet)
                {
                    extraLabels[extraIdx].Text = string.Format("{0}: {1}", Txt.TESTER, EnumString.Text(activeTi.Tester.ModelID));

					string testerSerNum = activeTi.Tester.TesterSerialNumber;
					string testerSwVer = activeTi.Tester.TesterSoftwareVersion;
					if ( !string.IsNullOrEmpty( testerSerNum ) || !string.IsNullOrEmpty( testerSwVer ) )
					{
						extraLabels[extraIdx].Text += " (";
						if ( ! string.IsNullOrEmpty( testerSerNum ) )
							extraLabels[extraIdx].Text += string.Format( "{0} {1}", Txt.SERIAL_NUMBER_LABEL, testerSerNum );
						if ( ! string.IsNullOrEmpty( testerSwVer ) )
						{
							if ( ! string.IsNullOrEmpty( testerSerNum ) )
								extraLabels[extraIdx].Text += ", ";
							// Adds a "v" prefix unless the version already starts with v or V:
							// "2.1" becomes "v2.1", while "V3.0" stays as it is.
							if ( testerSwVer.IndexOf( "v" ) != 0 && testerSwVer.IndexOf( "V" ) != 0 )
								testerSwVer = "v" + testerSwVer;
							extraLabels[extraIdx].Text += testerSwVer;
						}
						extraLabels[extraIdx].Text += ')';
					}
					extraIdx++;

					// A module line is written only for a known tester model, in the slot after
					// the tester line. Its parentheses hold just the module serial number.
					if ( ! string.IsNullOrEmpty( activeTi.Tester.ModuleName ) )
					{
						extraLabels[extraIdx].Text = string.Format( "{0}: {1}", Txt.MODULE, activeTi.Tester.ModuleName );
						string moduleSerNum = activeTi.Tester.ModuleSerialNumber;
						string moduleSwVer = activeTi.Tester.ModuleSoftwareVersion;
						if ( !string.IsNullOrEmpty( moduleSerNum ) || !string.IsNullOrEmpty( moduleSwVer ) )
						{
							extraLabels[extraIdx].Text += " (";
							if ( !string.IsNullOrEmpty( moduleSerNum ) )
								extraLabels[extraIdx].Text += string.Format( "{0} {1}", Txt.SERIAL_NUMBER_LABEL, moduleSerNum );
							extraLabels[extraIdx].Text += ')';
						}
						extraIdx++;
					}
                }

                // The operator goes into the slot after the last line written. When only two 606A
                // labels, the date and the tester are present, that slot is labelXModule.
                if ( ! String.IsNullOrEmpty( activeTi.Operator ) )
                    extraLabels[extraIdx].Text = string.Format( "{0}: {1}", Txt.OPERATOR, activeTi.Operator );
            }
        }

        /// <summary>
        /// Turns the 606A path into label text. It skips the Root level and any level named
        /// "NOT-SET". Consecutive folder levels are joined with '/' into one label that starts with
        /// the first folder's level name. Each non-folder level gets its own "Level: name" label.
        /// The walk stops when every label is used, and an exception during the walk ends it with
        /// the labels filled so far.
        /// </summary>
        private void Update606ALabels(LabelX[] labels606A, Node606APath location606A)
        {
            try
            {
                foreach (LabelX label in labels606A)
                    label.Text = "";

                if (location606A == null)
                    return;

                int labelIdx = 0;
                bool foundFolder = false;

                foreach (Node606AID level in location606A.NodeLevels())
                {
                    if (level.Level != Node606ALevel.Root)
                    {
                        string levelText = level.Name;
                        if (levelText != "NOT-SET")
                        {
                            // Example: two folder levels F1 and F2, then a non-folder level R.
                            // Label 0 becomes "<level>: F1/F2". R moves on to label 1, which
                            // becomes "<level>: R", and labelIdx ends at 2.
                            if (Node606APath.IsFolderLevel(level.Level))
                            {
                                if (labels606A[labelIdx].Text != "")
                                {
                                    labels606A[labelIdx].Text += '/' + levelText;
                                }
                                else
                                {
                                    //if folder level is first in stack list, use level:name label
                                    labels606A[labelIdx].Text = string.Format("{0}: {1}", EnumString.Text(level.Level), levelText);
                                }
                                foundFolder = true;
                            }
                            else //not folder level. this will be the last path
                            {
                                // Steps past the label that holds the preceding folder text, so
                                // the non-folder entry doesn't overwrite it.
                                if (foundFolder)
                                    ++labelIdx;

                                labels606A[labelIdx].Text = string.Format("{0}: {1}", EnumString.Text(level.Level), levelText);
                                ++labelIdx;

                                // Stops before labelIdx can index past the array when the path has
                                // more entries than labels.
                                if (labelIdx == labels606A.Length)
                                    break;
                                foundFolder = false;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills the overall results tab. When the trace is a span, the tab title and the loss,
        /// length and attenuation captions use the span wording. Each missing or invalid value
        /// shows the not-applicable text, with one exception: ORL for a span, which is left blank.
        /// </summary>
        private void UpdateOverallResultsTab(OtdrTraceInfo activeTi)
        {
            labelXLoss.Text = "";
            labelXLength.Text = "";
            labelXAttnCoeff.Text = "";
            labelXOrl.Text = "";
            labelXSegmentStart.Text = "";
            labelXSegmentStop.Text = "";
            labelActiveTrace1.Text = "";
            labelWavelengthEnd1.Text = "";

            if (activeTi == null)
                return;

            bool isSpan = activeTi.IsSpan;
            tabPageOverallResults.Text = isSpan ? Txt.SPAN_RESULTS : Txt.OVERALL_RES;
			SetActiveTraceLabels( activeTi, labelActiveTrace1, labelWavelengthEnd1 );

            // Only the header labels are filled when the trace has no data. The result labels stay
            // blank.
            if (activeTi.Trace != null)
            {
                OtdrOverallResults or = activeTi.OverallResults;

                if (or != null)
                {
                    string lossOverallText = isSpan ? Txt.SPAN_LOSS : Txt.LOSS_OVERALL;
                    string lengthOverallText = isSpan ? Txt.SPAN_LENGTH : Txt.LENGTH_OVERALL;
                    string attnOverallText = isSpan ? Txt.SPAN_ATTN_COEF : Txt.ATTN_COEFF_ABBRV;

                    if (or.Loss != null && or.Loss.IsValid)
                    {
                        labelXLoss.Text = string.Format("{0}: {1}", lossOverallText, DataString.Text(or.Loss, true));
                    }
                    else
                    {
                        labelXLoss.Text = string.Format("{0}: {1}", lossOverallText, Txt.NOT_APPLICABLE_PNT);
                    }

                    if (or.Length != null && or.Length.IsValid)
                    {
                        labelXLength.Text = string.Format("{0}: {1}", lengthOverallText, DataString.Text(or.Length, true));
                    }
                    else
                    {
                        labelXLength.Text = string.Format("{0}: {1}", lengthOverallText, Txt.NOT_APPLICABLE_PNT);
                    }

                    if (or.AttnCoeff != null && or.AttnCoeff.IsValid)
                    {
                        labelXAttnCoeff.Text = string.Format("{0}: {1}", attnOverallText, DataString.Text(or.AttnCoeff, true));
                    }
                    else
                    {
                        labelXAttnCoeff.Text = string.Format("{0}: {1}", attnOverallText, Txt.NOT_APPLICABLE_PNT);
                    }

                    if (or.Orl != null && or.Orl.IsValid)
                    {
                        labelXOrl.Text = string.Format("{0}: {1}", Txt.ORL, DataString.Text(or.Orl, true));
                    }
                    else if ( !isSpan )	// For spans we just have an blank field if there's no value
                    {
                        labelXOrl.Text = string.Format( "{0}: {1}", Txt.ORL, Txt.NOT_APPLICABLE_PNT );
                    }
                    else
                    {
                        labelXOrl.Text = "";
                    }

                    if (activeTi.IsSpan)
                    {
                        // Span start and stop are shown only for spans. They are passed through
                        // UnitMgr.LengthParam before formatting, so they follow the current length
                        // unit.
                        labelXSegmentStart.Text = string.Format(Txt.SPAN_START_FORMATTED, DataString.Text(UnitMgr.LengthParam(activeTi.SpanLocation.Start), true));
                        labelXSegmentStop.Text = string.Format(Txt.SPAN_STOP_FORMATTED, DataString.Text(UnitMgr.LengthParam(activeTi.SpanLocation.Stop), true));
                    }
                }
            }
        }

        /// <summary>
        /// Fills the settings tab from the active trace's OtdrSettings. Each valid setting takes
        /// the next free caption/value pair in a fixed order, so missing settings leave no gaps,
        /// and unused pairs at the end stay blank. For example, if the range is invalid and the
        /// resolution is valid, the resolution is shown in lblRange/lblRangeVal.
        /// </summary>
        private void UpdateOtdrSettingsTab(OtdrTraceInfo activeTi)
        {
            LabelX[] labels = new LabelX[] { lblRange, lblResolution, lblPulseWidth, lblAvgTime, lblThreshold, lblEndThreshold, lblBackCoef };
            LabelX[] labelVals = new LabelX[] { lblRangeVal, lblResolutionVal, lblPulseWidthVal, lblAvgTimeVal, lblThresholdVal, lblEndThresholdVal, lblBackCoefVal };

            foreach (LabelX label in labels)
                label.Text = "";
            foreach (LabelX labelVal in labelVals)
                labelVal.Text = "";

            // remember OTDR settings are all the same for all traces in a MiniOTDR test file, so we can take them from whatever trace is active
            OtdrSettings otdrSettings = ((activeTi != null) ? activeTi.Settings : null);
            labelActiveTrace4.Text = "";
            labelWavelengthEnd4.Text = "";
			if ( activeTi != null )
				SetActiveTraceLabels( activeTi, labelActiveTrace4, labelWavelengthEnd4 );

            if (otdrSettings == null)
                return;

            //Type
            lblOtdrType.Text = EnumString.Text(otdrSettings.TestType);

            int labelIdx = 0;

            //Range
            if (otdrSettings.Range != null && otdrSettings.Range.IsValid)
            {
                // The mode is named in parentheses only when it isn't Auto.
                if (otdrSettings.RangeMode != OtdrSettings.OtdrMode.Auto)
                {
                    labels[labelIdx].Text = string.Format("{0} ({1})", Txt.RANGE, EnumString.Text(otdrSettings.RangeMode));
                }
                else
                {
                    labels[labelIdx].Text = Txt.RANGE;
                }
                MeasParam rangeParam = UnitMgr.LengthParam(otdrSettings.Range);
                labelVals[labelIdx].Text = DataString.Text(rangeParam, true, false);
                labelIdx++;
            }

            //Resolution
            if (otdrSettings.Resolution != null && otdrSettings.Resolution.IsValid)
            {
                if (otdrSettings.ResolutionMode != OtdrSettings.OtdrMode.Auto)
                {
                    labels[labelIdx].Text = string.Format("{0} ({1})", Txt.RESOLUTION, EnumString.Text(otdrSettings.ResolutionMode));
                }
                else
                {
                    labels[labelIdx].Text = Txt.RESOLUTION;
                }
                MeasParam resParam = UnitMgr.LengthParam(otdrSettings.Resolution);
                labelVals[labelIdx].Text = DataString.Text(resParam, true, false);
                labelIdx++;
            }

            //Pulse Width
            if (otdrSettings.PulseWidth != null && otdrSettings.PulseWidth.IsValid)
            {
                if (otdrSettings.PulseWidthMode != OtdrSettings.OtdrMode.Auto)
                {
                    labels[labelIdx].Text = string.Format("{0} ({1})", Txt.PULSE_WIDTH, EnumString.Text(otdrSettings.PulseWidthMode));
                }
                else
                {
                    labels[labelIdx].Text = Txt.PULSE_WIDTH;
                }
                labelVals[labelIdx].Text = DataString.Text(otdrSettings.PulseWidth, true, false);
                // The pulse-width gain is appended as " +<gain>" only when its integer value is
                // above zero.
                if (otdrSettings.PulseWidthGain != null && (int)otdrSettings.PulseWidthGain > 0)
                    labelVals[labelIdx].Text += string.Format(" +{0}", DataString.Text(otdrSettings.PulseWidthGain, true, false));
                labelIdx++;
            }

            // Averaging Time
            if (otdrSettings.AveragingTime != null && otdrSettings.AveragingTime.IsValid)
            {
                if (otdrSettings.AveragingTimeMode != OtdrSettings.OtdrMode.Auto)
                {
                    labels[labelIdx].Text = string.Format("{0} ({1})", Txt.AVERAGING_TIME, EnumString.Text(otdrSettings.AveragingTimeMode));
                }
                else
                {
                    labels[labelIdx].Text = Txt.AVERAGING_TIME;
                }
                labelVals[labelIdx].Text = DataString.Text(otdrSettings.AveragingTime, true, false);
                labelIdx++;
            }


            //Loss Threshold
            if (otdrSettings.LossThreshold != null && otdrSettings.LossThreshold.IsValid)
            {
                if (otdrSettings.LossThresholdMode != OtdrSettings.OtdrMode.Auto)
                {
                    labels[labelIdx].Text = string.Format("{0} ({1})", Txt.LOSS_THRESH, EnumString.Text(otdrSettings.LossThresholdMode));
                }
                else
                {
                    labels[labelIdx].Text = Txt.LOSS_THRESH;
                }
                labelVals[labelIdx].Text = DataString.Text(otdrSettings.LossThreshold, true, false);
                labelIdx++;
            }


            //End Threshold
            if (otdrSettings.EndThreshold != null && otdrSettings.EndThreshold.IsValid)
            {
                if (otdrSettings.EndThresholdMode != OtdrSettings.OtdrMode.Auto)
                {
                    labels[labelIdx].Text = string.Format("{0} ({1})", Txt.END_THRESHOLD, EnumString.Text(otdrSettings.EndThresholdMode));
                }
                else
                {
                    labels[labelIdx].Text = Txt.END_THRESHOLD;
                }
                labelVals[labelIdx].Text = DataString.Text(otdrSettings.EndThreshold, true, false);
                labelIdx++;
            }

            //Back Scatter Coefficient
            if (otdrSettings.BackScatter != null && otdrSettings.BackScatter.IsValid)
            {
                labels[labelIdx].Text = Txt.BACKSCATTER;
                labelVals[labelIdx].Text = DataString.Text(otdrSettings.BackScatter, true, false);
                labelIdx++;
            }

            // The splitter, macrobend and threshold rows are stacked downward from
            // labelSplitter.Top in 18-pixel steps. The splitter row adds its 18 only when splitter
            // ratios exist. For example, with Top at 100 and a splitter, the bend detection row
            // goes at 118 and the threshold rows at 154, 172 and 190. Without a splitter every row
            // moves up by 18.
            int labelSpWidth = labelSplitter.Top; //used to adjust vertical positions of some labels
            labelBendDetection.Text = labelBendDetectionVal.Text = labelBendThresholds.Text = "";
            labelThreshold1.Text = labelThresholdVal1.Text = labelThreshold2.Text = labelThresholdVal2.Text = labelThreshold3.Text = labelThresholdVal3.Text = "";

            //Splitter Settings (if exist)
            if (otdrSettings.SplitterRatioList != null && otdrSettings.SplitterRatioList.Count > 0)
            {
                labelSplitter.Text = Txt.SPLITTER_SETTINGS;

                // Lists every splitter ratio, separated by commas, in the order of the list.
                labelSplitterVal.Text = EnumString.Text(otdrSettings.SplitterRatioList[0]);
                for (int i = 1; i < otdrSettings.SplitterRatioList.Count; i++)
                {
                    labelSplitterVal.Text += ", " + EnumString.Text(otdrSettings.SplitterRatioList[i]);
                }
                labelSpWidth += 18; // add height of label to vertical positions of labels below this one
            }

            //Macrobend Settings (if exist)
            int bendThresholdCount = (otdrSettings.MacrobendThresholdList != null) ? otdrSettings.MacrobendThresholdList.Count : 0;
            // The detection row shows Enabled or Disabled whenever thresholds exist. The
            // thresholds heading and values appear only when detection is enabled. At most the
            // first three thresholds are shown, each guarded by the count.
            bool hasBendSettings = (bendThresholdCount > 0);
            bool showBendSettings = (hasBendSettings && otdrSettings.MacrobendDetectionEnabled);

            labelBendDetection.Top = labelBendDetectionVal.Top = labelSpWidth;
            labelBendDetection.Text = (hasBendSettings ? Txt.MACROBEND_DETECTION : "");
            labelBendDetectionVal.Text = (hasBendSettings ? (otdrSettings.MacrobendDetectionEnabled ? Txt.ENABLED : Txt.DISABLED) : "");
            labelSpWidth += 18; // add height of label to vertical positions of labels below this one

            labelBendThresholds.Top = labelSpWidth;
            labelBendThresholds.Text = (showBendSettings ? Txt.MACROBEND_THRESHOLDS : "");
            labelSpWidth += 18;

            labelThreshold1.Top = labelThresholdVal1.Top = labelSpWidth;
            labelThreshold1.Text = (showBendSettings ? EnumString.Text(otdrSettings.MacrobendThresholdList[0].bendWavelength) : "");
            labelThresholdVal1.Text = (showBendSettings ? DataString.Text(otdrSettings.MacrobendThresholdList[0].thresholdParam, true) : "");
            labelSpWidth += 18;

            labelThreshold2.Top = labelThresholdVal2.Top = labelSpWidth;
            labelThreshold2.Text = (showBendSettings && bendThresholdCount > 1 ? EnumString.Text(otdrSettings.MacrobendThresholdList[1].bendWavelength) : "");
            labelThresholdVal2.Text = (showBendSettings && bendThresholdCount > 1 ? DataString.Text(otdrSettings.MacrobendThresholdList[1].thresholdParam, true) : "");
            labelSpWidth += 18;

            labelThreshold3.Top = labelThresholdVal3.Top = labelSpWidth;
            labelThreshold3.Text = (showBendSettings && bendThresholdCount > 2 ? EnumString.Text(otdrSettings.MacrobendThresholdList[2].bendWavelength) : "");
            labelThresholdVal3.Text = (showBendSettings && bendThresholdCount > 2 ? DataString.Text(otdrSettings.MacrobendThresholdList[2].thresholdParam, true) : "");
            labelSpWidth += 18;
        }

        /// <summary>
        /// Shows the fiber ID and trace name. The name is colored with the same ListForeColor rule
        /// used for list entries, based on display state, end and wavelength.
        /// </summary>
        private void SetActiveTraceLabels(OtdrTraceInfo ti, System.Windows.Forms.Label labelFiberID, System.Windows.Forms.Label labelWavelengthEnd)
        {
            labelFiberID.Text = ti.FiberID;
            labelWavelengthEnd.Text = ti.TraceName( false );
			labelWavelengthEnd.ForeColor = TraceViewerColorsAndImages.ListForeColor( ti.DisplayState, ti.End, ti.Wavelength );
        }
                
        /// <summary>
        /// Stores the near- and far-end names used for the graph tooltips, or empty strings when
        /// there is no active trace.
        /// </summary>
        private void UpdateEndNames(OtdrTraceInfo tiActive)
		{
            m_toolTipNearEndText = ((tiActive != null) ? tiActive.GraphNearEndName : "");
            m_toolTipFarEndText = ((tiActive != null) ? tiActive.GraphFarEndName : "");
		}
		#endregion

        /// <summary>
        /// For the cursor and both span markers, sets DataIntersectY to the active trace's Y at the
        /// marker's X. It sets NaN when there is no trace data, and skips any marker the graph
        /// doesn't have.
        /// </summary>
        private void UpdateMarkerDataIntersections(OtdrTraceInfo tiActive)
        {
            bool validActiveTrace = (tiActive != null && tiActive.Trace != null);
            GraphMarker.Type[] markerTypesToUpdate = new GraphMarker.Type[] { GraphMarker.Type.Cursor, GraphMarker.Type.SpanMarker1, GraphMarker.Type.SpanMarker2 };

            foreach (GraphMarker.Type markerType in markerTypesToUpdate)
            {
                GraphMarker marker = m_graph.FindMarker(markerType);

                if (marker != null)
                {
                    if (validActiveTrace)
                    {
                        // Writes only when the stored value differs or is NaN, so an unchanged
                        // marker is not assigned again.
                        if (Double.IsNaN(marker.DataIntersectY) || marker.DataIntersectY != tiActive.Trace.GetY(marker.X))
                        {
                            marker.DataIntersectY = tiActive.Trace.GetY(marker.X);
                        }
                    }
                    else if (!double.IsNaN(marker.DataIntersectY))
                    {
                        marker.DataIntersectY = Double.NaN;
                    }
                }
            }
        }
        #region Zoom event handlers

        /// <summary>
        /// The graph menu and the toolbar button zoom in the same way; they are logged under
        /// separate usage keys.
        /// </summary>
        private void OnZoomInGraph(object sender, EventArgs e)
        {
            ZoomIn();
            UsageTracker.Log( "lwpc.otdrTraceViewer.zoomInGraph", "" );
        }

        private void OnZoomInButton(object sender, EventArgs e)
        {
            ZoomIn();
            UsageTracker.Log( "lwpc.otdrTraceViewer.zoomInButton", "" );
        }
        /// <summary>
        /// Takes the centre point from the currently zoomed axis rectangle. The zoom manager turns
        /// it into ZoomArgs, and Zoom applies them to the graph.
        /// </summary>
        private void ZoomIn()
        {
            PointDouble zoomCenterPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle(), false);
            ZoomArgs args = m_zoomMgr.ZoomIn(zoomCenterPoint);
            Zoom(args);
        }

        private void OnZoomOutGraph(object sender, EventArgs e)
        {
            ZoomOut();
            UsageTracker.Log( "lwpc.otdrTraceViewer.zoomOutGraph", "" );
        }

        private void OnZoomOutButton(object sender, EventArgs e)
        {
            ZoomOut();
            UsageTracker.Log( "lwpc.otdrTraceViewer.zoomOutButton", "" );
        }
        /// <summary>
        /// The zoom manager alone decides the zoom-out step; no centre point is passed.
        /// </summary>
        private void ZoomOut()
        {
			ZoomArgs args = m_zoomMgr.ZoomOut();
            Zoom(args);
        }
        /// <summary>
        /// UnZoom returns the zoom factor that should remain on one axis. ZoomOutAll resets both
        /// axes, and then ZoomPane applies that factor again unless it is 1.0. m_clearingzoom is
        /// true only during these ZedGraph calls, so code that reads it can tell these zoom changes
        /// come from clearing. Afterwards the axis zoom state is cleared and horizontal and
        /// vertical zoom are enabled again.
        /// </summary>
        private void ClearZoom()
        {
            double otherZoom = m_zoomMgr.UnZoom();
            m_clearingzoom = true;

            // un-zoom both x and y 
            m_graph.ZedCtrl.ZoomOutAll(m_graph.ZedCtrl.GraphPane);

            if (otherZoom != 1.0) // but re-zoom one of them
            {
                m_graph.ZedCtrl.ZoomPane(m_graph.ZedCtrl.GraphPane, otherZoom, PointF.Empty, false);
            }
            m_clearingzoom = false;
            m_graph.ClearAxisZoom();
            m_graph.ZedCtrl.IsEnableHZoom = true;
            m_graph.ZedCtrl.IsEnableVZoom = true;
        }

        #endregion
    }
}
