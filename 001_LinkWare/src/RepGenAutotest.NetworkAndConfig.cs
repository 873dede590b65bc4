/*
 * Fills parts of an autotest report page: measurement cells for frequency tests, a
 * tester-connection picture, the network test tables and a graphical fiber page header. Each
 * section calls StartHorzStrip, fills a table or drawing made on m_page, then calls
 * FinishTopHorzStrip and folds its status into a RptGenResult. AddNetworkTest runs the network
 * sections in order and calls RemoveLastStrip once per strip already added when a later section
 * fails, so no half-built section stays on the page. Fonts, pens, brushes and the m_star flag are
 * fields shared across the partial class.
 */
#region Using directives

using LinkWare.Properties;
using System;
using System.Drawing;
using System.Net;
using TesterInterfaceBase;
using TextLib;

#endregion

namespace LinkWare
{
	public partial class RepGenAutotest : ReportGenerator
	{
		/// <summary>
		/// Writes one measurement into column col of a four-row block: rows[0] holds the pair
		/// label, rows[1] the margin or value with its status in col+1, rows[2] the frequency and
		/// rows[3] the lower limit. Returns false without writing anything when msmt is null, or
		/// when worstMargin is asked for and there is no lower limit. Otherwise it returns true,
		/// even if some cells stay blank.
		/// </summary>
		private bool AddFrequencyMsmt(SingleMeasurement msmt, ReportTable tbl, int[] rows, int col, 
																	bool worstMargin, TwistedPairLabels pairLabels)
		{
			if (msmt == null)
				return false;
			if (worstMargin && msmt.LimitLo == null)
				return false;
			PairID pid = msmt.Pair;
			if (pid != PairID.NotSet && pairLabels != null) // do not show pair label for NA scalar test (with no pairs)
			{
				tbl.Cell[rows[0], col].OverrideDefaultFont(m_arialSmall);
				tbl.Cell[rows[0], col].SetText(pairLabels[pid]);
			}
			
			// The lower margin takes precedence; the measured value is shown only when there is no
			// margin.
			MeasParam mp = msmt.MarginLo;
			if (mp == null)
				mp = msmt.Measured;

			if (mp != null)
			{
				if( mp.Qualify == MeasParam.ValueQualify.TestNotRun ) 
					tbl.Cell[rows[1], col].SetText(Txt.NOT_APPLICABLE_PNT);
				else
					tbl.Cell[rows[1], col].SetText(DataString.Text(mp));

				// A failing or warning status writes the status name and reddens both cells. A
				// star status alone writes "*" and keeps the default colours. With neither, the
				// status cell is left untouched.
				bool bErr =  EnumMapper.IsFailingOrWarning(msmt.Status);
				bool bStar = EnumMapper.IsStarStatus(msmt.Status);
				// m_star is set here and never reset here, so it records that at least one starred
				// value was written.
				if (bStar)
					m_star = true;
				if (bErr || bStar)
				{
					if (bErr) // do not make margin red if star status (dropout or EL diff < 0)
					{
						tbl.Cell[rows[1], col].OverrideDefaultTextBrush(m_redBrush);
						tbl.Cell[rows[1], col+1].OverrideDefaultTextBrush(m_redBrush);
					}
					string status = bStar ? "*" : " ";
					// When a status is both failing and starred, the status name replaces the "*".
					if (bErr)
						status = EnumString.Text(msmt.Status, true);
					tbl.Cell[rows[1], col + 1].SetText(status);
				}
			}

			float frequency = msmt.Frequency;
			// A frequency of 0.0001 or less counts as absent, so the cell stays blank. For
			// example, 250 is written asking for one decimal place.
			if( frequency > 0.0001f )
				tbl.Cell[rows[2], col].SetText( DataString.Text(frequency, 1));

			MeasParam limit = msmt.LimitLo;
			if (limit != null)
				tbl.Cell[rows[3], col].SetText(DataString.Text(limit));

			return true;
		}

		/// <summary>
		/// Returns true as soon as any of the six listed frequency tests holds a remote
		/// measurement. Otherwise it checks the wire map metadata and returns true only when both
		/// Tester1 and Tester2 are set. A null copperRes returns false.
		/// </summary>
		private bool HasRemote(ICopperResult copperRes)
		{
			if (copperRes != null)
			{
				foreach (TestIDFrequency id in new TestIDFrequency[] { TestIDFrequency.InsertionLoss, TestIDFrequency.Next, TestIDFrequency.PsNext,
					TestIDFrequency.AcrF, TestIDFrequency.PsAcrF,
					TestIDFrequency.ReturnLoss })
				{
					FrequencyTest ft = copperRes.GetFrequencyTest(id);
					if (ft != null)
					{
						if (ft.HasRemoteMeasurement)
							return true;
					}
				}
				if (copperRes.HasWireMapTest()) // check for DSP testers
				{
					TestBrief tbr = copperRes.GetWireMapTest().Brief;
					if (tbr != null)
					{
						if (tbr.MetaData != null)
						{
							Tester tester1 = tbr.MetaData.Tester1;
							Tester tester2 = tbr.MetaData.Tester2;
							if (tester1 != null && tester2 != null)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// When the wire map reports a bad patch at either end, a one-cell text table is added in
		/// place of the drawing. It returns Aborted if that table can't be made.
		/// </summary>
		private RptGenResult AddTesterConfigDrawing( ResultPlatform platform, ICopperResult copperRes, WireMapTest wmapTest)
		{
			RptGenResult result = RptGenResult.OK;
			if (wmapTest != null)
			{
				if (wmapTest.BadPatchNear || wmapTest.BadPatchFar)
				{
					if( StartHorzStrip(ref result) )
					{
						ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
						if (tbl == null)
							return RptGenResult.Aborted;
						int c = tbl.NewColumn();
						int r = tbl.NewRow();
						tbl.Cell[r, c].OverrideDefaultFont(m_arial);
						tbl.Cell[r, c].SetText(Txt.BAD_PATCH_PNT);
						result = FinishTopHorzStrip(true);
					}
					return result;
				}
			}
			using (Log.StartContext("Adding tester config drawing"))
			{
				Bitmap mainBitmap = null;
				Bitmap remoteBitmap = null;
				string mainImageName = "";
				string remoteImageName = "";
				// An unlisted platform leaves mainBitmap null, so the method returns OK and adds
				// nothing. Only the Mantis case asks HasRemote whether to show a remote. Every
				// other listed platform always supplies its remote bitmap.
				switch (platform)
				{
					case ResultPlatform.Dtx:
						mainBitmap = Resources.ulu;
						remoteBitmap = Resources.ulusr;
						mainImageName = "DtxMain";
						remoteImageName = "DtxRemote";
						break;
					case ResultPlatform.DspGranite:
						mainBitmap = Resources.dsp4x00;
						remoteBitmap = Resources.dsp4x00sr;
						mainImageName = "DspMain";
						remoteImageName = "DspRemote";
						break;
					case ResultPlatform.OmniScanner:
						mainBitmap = Resources.omni_big;
						remoteBitmap = Resources.omni_big_sr;
						mainImageName = "OmniMain";
						remoteImageName = "OmniRemote";
						break;
					case ResultPlatform.PentaScanner:
						mainBitmap = Resources.penta_big;
						remoteBitmap = Resources.penta_big_rem;
						mainImageName = "PentaMain";
						remoteImageName = "PentaRemote";
						break;
					case ResultPlatform.Mantis:
						mainBitmap = Resources.dsx;
						remoteBitmap = HasRemote(copperRes) ? Resources.dsx_r : null;
						mainImageName = "DsxMain";
						remoteImageName = "DsxRemote";
						break;
				}
				if (mainBitmap == null)
					return RptGenResult.OK;
				if (StartHorzStrip(ref result))
				{
					ReportTesterConfig tc = m_page.NewTesterConfigDrawing(ReportPageStrip.Corner.TopLeft);
					if (tc != null)
					{
						// The drawing has a fixed size of 3.7 by 0.45 inches. The image names are
						// set alongside the bitmaps and are used for vector output.
						tc.SetSize(new SizeF(3.7f, 0.45f), ReportUnits.Inches);
						tc.MainTesterBitmap = mainBitmap;
						tc.RemoteTesterBitmap = remoteBitmap;
						tc.MainImageName = mainImageName; // name of image for vector graphics (SVG)
						tc.RemoteImageName = remoteImageName; // name of image for vector graphics (SVG)

						tc.PenForConnectingLine = m_borderPen;
						tc.FontForLengthText = m_arial;
						tc.BrushForLengthText = m_blackTextBrush;
						if (copperRes != null)
						{
							ScalarTest shortestLengthTest = copperRes.GetScalarTest(TestIDScalar.LengthCopper);
							if (shortestLengthTest != null)
							{
								// The shortest length is taken across all pairs. The ?. hands null
								// to UnitMgr.LengthParam when there is no measurement. The length
								// text is set only if a converted parameter comes back.
								SingleMeasurement shortesLengthMeas = shortestLengthTest.GetShortestLength(); // multiple pairs
								MeasParam shortestLength = UnitMgr.LengthParam(shortesLengthMeas?.Measured);
								if (shortestLength != null)
									tc.LengthText = DataString.Text(shortestLength, true);
							}
						}
					}
					result = FinishTopHorzStrip(true);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns 1 when every section is added. It also returns 1 when the network test is
		/// missing; in that case it only logs the problem and sets PartFailed. It returns 0 when a
		/// section fails and its strips have been removed. Fiber tests get a header from
		/// FiberTestHdrTop; copper tests get a title from AddTestTitle.
		/// </summary>
		private int AddNetworkTest(ref RptGenResult rptGenResult)
		{
			using (Log.StartContext("Generating network test report"))
			{
				rptGenResult = RptGenResult.OK;
				INetworkResult netRes = m_testRec as INetworkResult;
				NetworkTest test = netRes?.GetNetworkTest();
				if (test == null)
				{
					Log.ErrMsg("network test missing");
					rptGenResult = RptGenResult.PartFailed;
					return 1;
				}
				TestBrief brief = test.Brief;
				bool hdrAdded = false;
				if (test.Fiber)
				{
					// When the fiber header fails, its strip is removed before returning 0.
					if (!FiberTestHdrTop(brief, false, ref rptGenResult))
					{
						m_page.RemoveLastStrip();
						return 0;
					}
					// hdrAdded is set only on the fiber path, so the cleanup below removes the
					// copper title strip from AddTestTitle in neither failure case.
					hdrAdded = true;
				}
				else
				{
					if (!AddTestTitle(brief, ref rptGenResult, 0.1f, ReportUnits.Inches, "", false))
						return 0;
				}

				if (!AddNetworkResultsTable(test, ref rptGenResult))
				{
					m_page.RemoveLastStrip();
					if (hdrAdded)
						m_page.RemoveLastStrip();
					return 0;
				}
				// When the ping table fails, RemoveLastStrip is called three times for fiber and
				// twice for copper. This covers the ping strip, the results table and, for fiber,
				// the header.
				if (!AddNetworkPingTestTable(test, ref rptGenResult))
				{
					m_page.RemoveLastStrip();
					if (hdrAdded)
						m_page.RemoveLastStrip();
					m_page.RemoveLastStrip(); // network results table
					return 0;
				}

				return 1;
			}
		}

		/// <summary>
		/// Returns true and adds no strip when there are no ping tests. The caller's result is
		/// updated only after the strip is finished. An early return when the table can't be made
		/// leaves that result unchanged.
		/// </summary>
		private bool AddNetworkPingTestTable(NetworkTest netTest, ref RptGenResult result)
		{
			using (Log.StartContext("Generating Network test ping table"))
			{
				RptGenResult rptGenResult = RptGenResult.OK;
				if (netTest == null || netTest.PingTests.Count == 0)
					return true;
				bool status = true;
				
				if (StartHorzStrip(ref rptGenResult))
				{
					ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
					if (tbl == null)
						return false;
					tbl.DefaultTextFont = m_arialSmall;
					tbl.DefaultBorders(m_borderPen, false, false, true); // black line only below each row
					// There are six columns. The first is a 2.8-inch description column, the next
					// four are 0.7 inches and centred, and the last is centred and stays between
					// 0.7 and 1.0 inch wide.
					int colWd = tbl.NewColumn(2.8f, ReportUnits.Inches);
					colWd = tbl.NewColumn(0.7f, ReportUnits.Inches);
					tbl.Column[colWd].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
					colWd = tbl.NewColumn(0.7f, ReportUnits.Inches);
					tbl.Column[colWd].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
					colWd = tbl.NewColumn(0.7f, ReportUnits.Inches);
					tbl.Column[colWd].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
					colWd = tbl.NewColumn(0.7f, ReportUnits.Inches);
					tbl.Column[colWd].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
					colWd = tbl.NewColumn();
					tbl.Column[colWd].SetColWidthRange(0.7f, 1.0f, ReportUnits.Inches); 
					tbl.Column[colWd].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;

					int col = 0;
					int row = tbl.NewRow();
					tbl.Row[row].SetLineBorder(m_borderPen, true, false); // black top line
					tbl.Row[row].SetTopMargin(0.02f, ReportUnits.Inches);
					tbl.Row[row].SetBottomMargin(0.03f, ReportUnits.Inches);
					// The first header row carries only the round-trip caption in column 2, merged
					// across the round-trip columns. The second header row holds the column
					// titles.
					tbl.Row[row].MergeCells(2, 4);
					tbl.Cell[row, 2].SetText(Txt.RTT + " (ms)");
					row = tbl.NewRow();
					tbl.Row[row].SetLineBorder(m_borderPen, false, true); // black line below
					tbl.Cell[row, 0].OverrideDefaultFont(m_arialBold);
					tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
					tbl.Cell[row, col].SetText(Txt.PING_TESTS);
					col++;
					tbl.Cell[row, col].SetText(Txt.STATUS);
					col++;
					tbl.Cell[row, col].SetText(Txt.MAX);
					col++;
					tbl.Cell[row, col].SetText(Txt.MIN);
					col++;
					tbl.Cell[row, col].SetText(Txt.AVG);
					col++;
					tbl.Cell[row, col].SetText(Txt.STD_DEV);
					foreach (PingTest pt in netTest.PingTests)
					{
						if (pt != null)
						{
							string address = pt.Address.ToString();
							string name = pt.Name;
							// Gateway, DNS server and DHCP server pings replace the device name
							// with a fixed label; other types keep pt.Name.
							switch (pt.Type)
							{
								case PingTest.PingType.Gateway:			name = Txt.GATEWAY; break;
								case PingTest.PingType.DnsServer:					name = Txt.DNS_SERVER; break;
								case PingTest.PingType.DhcpServer:				name = Txt.DHCP_SERVER; break;
							}
							// Each ping takes two rows. The first shows "address - name". The
							// second shows the reply count and percentage, then the status, max,
							// min, average and standard deviation, with col++ moving one column
							// per cell.
							col = 0;
							row = tbl.NewRow();
							tbl.Cell[row, col].SetText(string.Format("{0} - {1}", address, name));
							row = tbl.NewRow();
							tbl.Row[row].SetLineBorder(m_borderPen, false, true); // black line below
							tbl.Cell[row, col++].SetText(string.Format(Txt.RECV, pt.Replies, pt.Requests) + " " + pt.PingPercentage());
							// Pass shows the "good" text; any other status shows the "bad" text.
							tbl.Cell[row, col++].SetText(pt.Status == ResultStatus.Pass ? Txt.GOOD : Txt.BAD); // there is no test result severity for this stage- use directly OK/BAD
							tbl.Cell[row, col++].SetText(DataString.Text(pt.RoundTripMax, 1));
							tbl.Cell[row, col++].SetText(DataString.Text(pt.RoundTripMin, 1));
							tbl.Cell[row, col++].SetText(DataString.Text(pt.RoundTripAvg, 1));
							tbl.Cell[row, col++].SetText(DataString.Text(pt.RoundTripStdDev, 1));
						}
					}
					status = FinishTopHorzStrip(false, ref rptGenResult);
				}
				result = result.Update(rptGenResult);
				return status;
			}
		}

		/// <summary>
		/// Builds a four-column table. Columns 0 and 1 hold the connection speed, the supported
		/// speeds and, for copper only, the MDI and polarity rows. Columns 2 and 3 hold the
		/// address, the mask and the PoE rows beside them. Nothing but the border is written when
		/// the speed is None and PoE is not shown.
		/// </summary>
		private bool AddNetworkResultsTable(NetworkTest netTest, ref RptGenResult result)
		{
			using (Log.StartContext("Generating Network test results table"))
			{
				RptGenResult rptGenResult = RptGenResult.OK;
				bool status = true;
				if (StartHorzStrip(2, ReportUnits.Characters, ref rptGenResult))
				{
					ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
					if (tbl == null)
						return false;
					tbl.DefaultBorders(m_borderPen, true, false, false); // black line only above first row
					tbl.DefaultTextFont = m_arialSmall;
					int c = tbl.NewColumn();
					tbl.Column[c].SetLeftMargin(0.05f, ReportUnits.Inches);
					c = tbl.NewColumn();
					tbl.Column[c].SetLeftMargin(0.05f, ReportUnits.Inches);
					tbl.Column[c].SetRightMargin(0.5f, ReportUnits.Inches);
					c = tbl.NewColumn();
					tbl.Column[c].SetLeftMargin(0.05f, ReportUnits.Inches);
					c = tbl.NewColumn();
					tbl.Column[c].SetLeftMargin(0.05f, ReportUnits.Inches);
					tbl.Column[c].SetRightMargin(0.05f, ReportUnits.Inches);
					int r = -1;
					c = 0;
					if (netTest.ConnectionSpeed != NetworkTest.Speed.None)
					{
						r = tbl.NewRow();
						tbl.Row[r].SetTopMargin(0.05f, ReportUnits.Inches);
						tbl.Cell[r, 0].SetText(string.Format("{0}:", Txt.CON_SPEED));
						string s = netTest.SpeedString();
						string duplex = netTest.ConnectionStatus == NetworkTest.ConnectStatus.FullDuplex ? Txt.FULL_DUPLEX : Txt.HALF_DUPLEX;
						tbl.Cell[r, 1].SetText(string.Format("{0} {1} - {2}", s, Txt.MBIT, duplex));
						r = tbl.NewRow();
						tbl.Cell[r, c].SetText(string.Format("{0}:", Txt.SUP_SPEEDS));
						string halfDuplexSupported = "";
						string fullDuplexSupported = ""; 
						NetworkTest.ConnectStatus[] statuses = new NetworkTest.ConnectStatus[] { netTest.ConnectionStatus10, netTest.ConnectionStatus100, netTest.ConnectionStatus1000 };

						// speed is multiplied by 10 before each use, so the three statuses stand
						// for 10, 100 and 1000. For example, statuses Half, Both and Full give a
						// half list of "10/100" and a full list of "100/1000".
						int speed = 1;
						for (int i = 0; i < statuses.Length; i++)
						{
							speed *= 10;
							switch (statuses[i])
							{
								case NetworkTest.ConnectStatus.HalfDuplex:
									if (halfDuplexSupported != "")
										halfDuplexSupported += "/";
									halfDuplexSupported += speed.ToString();
									break;
								case NetworkTest.ConnectStatus.FullDuplex:
									if (fullDuplexSupported != "")
										fullDuplexSupported += "/";
									fullDuplexSupported += speed.ToString();
									break;
								case NetworkTest.ConnectStatus.BothDuplex:
									if (halfDuplexSupported != "")
										halfDuplexSupported += "/";
									halfDuplexSupported += speed.ToString();
									if (fullDuplexSupported != "")
										fullDuplexSupported += "/";
									fullDuplexSupported += speed.ToString();
									break;
							}
						}
						if (halfDuplexSupported != "")
						{
							tbl.Cell[r, 1].SetText(String.Format("{0} {1} - {2}", halfDuplexSupported, Txt.MBIT, Txt.HALF_DUPLEX));
						}
						// When both lists have speeds, the full-duplex line gets its own row under
						// the half-duplex line. When only full duplex is supported, it shares the
						// supported-speeds row.
						if (fullDuplexSupported != "")
						{
							if (halfDuplexSupported != "")
							{
								r = tbl.NewRow();
							}
							tbl.Cell[r, 1].SetText(String.Format("{0} {1} - {2}", fullDuplexSupported, Txt.MBIT, Txt.FULL_DUPLEX));
						}
						if (!netTest.Fiber)
						{
							// This blank row spaces the MDI and polarity rows from the speed rows.
							tbl.NewRow();
							r = tbl.NewRow();
							tbl.Cell[r, 0].SetText(string.Format("{0}:", Txt.MDI_STAT));
							string mdi = netTest.Mdi == NetworkTest.MDI.Straight ? "MDI" : "MDI-X";
							tbl.Cell[r, 1].SetText(mdi);
							r = tbl.NewRow();
							tbl.Cell[r, 0].SetText(string.Format("{0}:", Txt.PIN_REV));
							string polarity = netTest.Polarity == NetworkTest.Polar.Reversed ? Txt.YES : Txt.NO;
							tbl.Cell[r, 1].SetText(polarity);
						}
						IPAddress nullAddress = new IPAddress(0);
						IPAddress addr = netTest.IPAddress;
						IPAddress mask = netTest.SubnetMask;
						// The address and mask go in rows 0 and 1 of the right-hand columns,
						// beside rows the speed block already made. r ends at 1.
						r = 0;
						tbl.Cell[r, 2].SetText(string.Format("{0}:", Txt.DTX_ADDR));
						if (addr != null && !addr.Equals(nullAddress))
							tbl.Cell[r, 3].SetText(addr.ToString());
						r++;
						tbl.Cell[r, 2].SetText(string.Format("{0}:", Txt.SUB_MASK));
						if (mask != null && !mask.Equals(nullAddress))
							tbl.Cell[r, 3].SetText(mask.ToString());
					}
					// r is -1 when no speed block was written and 1 after the mask. From -1, r++
					// gives 0 and PoE lands on row 0. From 1, r becomes 2, then 3, then 4, leaving
					// rows 2 and 3 blank on the right and placing PoE on row 4. A row is added
					// only when r reaches RowCount, so rows made by the left side are reused.
					if (!netTest.Fiber && netTest.PoeStatus != NetworkTest.PoeStat.NotTested)
					{
						r++;
						if (r > 0)
						{
							r++;
							if (r == tbl.RowCount)
								tbl.NewRow();
							r++;
							if (r == tbl.RowCount)
								tbl.NewRow();
						}
						if (r == tbl.RowCount)
							tbl.NewRow();
						NetworkTest.PoePrs pairs = netTest.PoePairs;
						// NotFound sets pairs to None, so the pairs and power rows are skipped.
						if(netTest.PoeStatus == NetworkTest.PoeStat.NotFound)
						{
							tbl.Cell[r, 2].SetText(Txt.POE_NOT_FOUND);
							pairs = NetworkTest.PoePrs.None;
						}
						else
						{
							tbl.Cell[r, 2].SetText(Txt.POE);
						}

						if(pairs != NetworkTest.PoePrs.None)
						{
							r++;
							if (r == tbl.RowCount)
								tbl.NewRow();
							tbl.Cell[r, 2].SetText(string.Format("{0}:", Txt.POE_PAIRS));
							string strPairs = netTest.PoePairs == NetworkTest.PoePrs.Pairs12_36 ? "12-36" : "45-78";
							tbl.Cell[r, 3].SetText(strPairs);
							r++;
							if (r == tbl.RowCount)
								tbl.NewRow();
							tbl.Cell[r, 2].SetText(string.Format("{0}:", Txt.POE_POWER));
							string power = netTest.PoeStatus == NetworkTest.PoeStat.PowerGood ? Txt.YES : Txt.NO;
							tbl.Cell[r, 3].SetText(power);
						}
					}

					status = FinishTopHorzStrip(false, ref rptGenResult);
				}
				result = result.Update(rptGenResult);
				return status;
			}
		}

		/// <summary>
		/// Collects header items into groups: group 1 holds the cable type and date, groups 2 to 4
		/// the fiber length, attenuation, reflection and wavelength figures, group 5 the end names,
		/// and group 0 the location items. It then lays them out in 2 columns for text output or 3
		/// otherwise. If fewer than 2 columns result, it lays them out again with 2 columns and the
		/// last flag set. It does nothing when any argument is null.
		/// </summary>
		private void GraphicalFiberPageHeader(ReportTable tbl, RecordMetaData metaData, ResultBrief brief)
		{
			if (tbl == null ||  brief == null || metaData == null)
				return;
			HdrTblData htd = new HdrTblData();
			int r = 1;
			string cableType = metaData.CableType;
			// Text output lists the cable type before the date; other output lists it after.
			if (TextOutputType)
			{
				if (!string.IsNullOrEmpty(cableType))
					htd.AddItem(string.Format("{0} {1}", Txt.CABLE_TYPE_LABEL_2_PNT, cableType), r);
			}
			string date = LWDate.DateTimeString(metaData.TestDate);
			if (!string.IsNullOrEmpty(date))
				htd.AddItem(string.Format("{0} {1}", Txt.DATE_TIME_LABEL, date), r);
			if (!TextOutputType)
			{
				if (!string.IsNullOrEmpty(cableType))
					htd.AddItem(string.Format("{0} {1}", Txt.CABLE_TYPE_LABEL_2_PNT, cableType), r);
			}

			r++;
			string length = "";
			string attn = "";
			string reflecs = "";
			string wavelength = "";
			string reflecsFull = "";
			string attnAt850 = "";
			string attnAt1300 = "";
			string attnAt1310 = "";
			string attnAt1550 = "";
			DataString.FiberWavelengthParams(brief, ref length, ref attn, ref reflecs, ref wavelength,
				ref reflecsFull, ref attnAt850, ref attnAt1300, ref attnAt1310, ref attnAt1550);

			// For the one tester type string named here, the attenuation item is left out of group
			// 2. In the same way, the full reflection item is left out of group 3 and the 1310
			// attenuation item out of group 4.
			if (!length.Equals(null) && !attn.Equals(null) && !reflecs.Equals(null) && metaData.TesterType == "CertiFiberMax")
			{
				AddToList(ref htd, length, r);
				AddToList(ref htd, reflecs, r);
			}
			else
			{
				AddToList(ref htd, length, r);
				AddToList(ref htd, attn, r);
				AddToList(ref htd, reflecs, r);
			}

			r++;
			if (!wavelength.Equals(null) && !reflecsFull.Equals(null) && !attnAt850.Equals(null) && metaData.TesterType == "CertiFiberMax")
			{
				AddToList(ref htd, wavelength, r);
				AddToList(ref htd, attnAt850, r);
			}
			else
			{
				AddToList(ref htd, wavelength, r);
				AddToList(ref htd, reflecsFull, r);
				AddToList(ref htd, attnAt850, r);
			}

			r++;
			if (!attnAt1300.Equals(null) && !attnAt1310.Equals(null) && !attnAt1550.Equals(null) && metaData.TesterType == "CertiFiberMax")
			{
				AddToList(ref htd, attnAt1300, r);
				AddToList(ref htd, attnAt1550, r);
			}
			else
			{
				AddToList(ref htd, attnAt1300, r);
				AddToList(ref htd, attnAt1310, r);
				AddToList(ref htd, attnAt1550, r);
			}

			r++;
			// Location items are added only for text output with Show606Info on. A stored
			// "NOT-SET" shows the not-set text; any other value is passed through TruncateString.
			if (TextOutputType && MySettings.Show606Info)
			{
				AddToListL(ref htd, Txt.PROJECT, metaData.Project == "NOT-SET" ? Txt.NOT_SET : TruncateString(metaData.Project));
				AddToListL(ref htd, Txt.SITE, metaData.Site == "NOT-SET" ? Txt.NOT_SET : TruncateString(metaData.Site));
				AddToListL(ref htd, Txt.BUILDING, metaData.Building == "NOT-SET" ? Txt.NOT_SET : TruncateString(metaData.Building));
				AddToListL(ref htd, Txt.FLOOR, metaData.Floor == "NOT-SET" ? Txt.NOT_SET : TruncateString(metaData.Floor));
				AddToListL(ref htd, Txt.ROOM, metaData.Room == "NOT-SET" ? Txt.NOT_SET : TruncateString(metaData.Room));
				AddToListL(ref htd, Txt.RACK, metaData.Rack == "NOT-SET" ? Txt.NOT_SET : TruncateString(metaData.Rack));
				AddToListL(ref htd, Txt.PATCH, metaData.Patch == "NOT-SET" ? Txt.NOT_SET : TruncateString(metaData.Patch));
			}
			AddToList(ref htd, Txt.END1_NAME, brief.GetEndName(true), r);
			AddToList(ref htd, Txt.END2_NAME, brief.GetEndName(false), r);

			int cols = TextOutputType ? 2 : 3;
			float width = m_page.AvailableWidth();
			tbl.ConfigureHeaderTableData(htd, cols, width, ReportUnits.ReportPageUnits, 0.15f, float.NaN,
				HdrTblData.ExtraWidth.EqualizeColWidths, false);
			if (htd.ColumnCount < 2)
			{
				tbl.ConfigureHeaderTableData(htd, 2, width, ReportUnits.ReportPageUnits, 0.15f, float.NaN,
				HdrTblData.ExtraWidth.EqualizeColWidths, true);
			}
			tbl.ConfigureHeaderTableColumns(htd);
			// Graphical report types get 0.1-inch outer margins on the first and last columns.
			if (m_autoTestRptType.IsGraphical())
			{
				tbl.Column[0].SetLeftMargin(0.1f, ReportUnits.Inches);
				int c = tbl.ColumnCount - 1;
				tbl.Column[c].SetRightMargin(0.1f, ReportUnits.Inches);
			}

			// The title row and the header text are applied only after the columns are configured.
			HeaderTitleRowNew(tbl, metaData);
			tbl.ConfigureHeaderTableText(htd);
		}

		// Adds text to the header items in group r; empty text adds nothing.
		private void AddToList(ref HdrTblData htd, string text, int r)
		{
			htd.AddItem(text, r);
		}

		// Adds "label value" to the header items in group r when there is a value.
		private void AddToList(ref HdrTblData htd, string label, string value, int r)
		{
			if (!string.IsNullOrEmpty(value))
				htd.AddItem(string.Format("{0} {1}", label, value), r);
		}

		// Location item: ungrouped (group 0), so each may land in any column.
		private void AddToListL(ref HdrTblData htd, string label, string value)
		{
			AddToList(ref htd, label, value, 0);
		}
	}
}
