/*
 * Stores a manually entered copper cable length on a test record. Allowed decides whether entry is
 * offered, and Value and Text read the length in the user's meters/feet option. Update writes both
 * units to the record and mirrors the meter value into the LengthCopper test's worst measurements,
 * removing that measurement when the text is cleared.
 */
namespace LinkWare
{
	// Manual-Entered-Length -- Add Cable Length (to test params)

	//		reinit and update of meas value:		need to add a TestID.CableLength test measurement into a test on the test, if not already
	//											need to remove if its cleared

	public static class ManualEnteredLength
	{
		private static bool Valid(LinkWareData.RecTbl rec, TesterInterfaceBase.ResultBrief brief)
		{
			return rec != null && brief != null;
		}
		private static bool Valid(LinkWareData.RecTbl rec)
		{
			return rec != null;
		}

		/// <summary>
		/// Uses rec.Brief when no brief is passed. Entry needs both a platform that permits manual
		/// length and a brief with a copper scalar test category.
		/// </summary>
		public static bool Allowed(LinkWareData.RecTbl rec, TesterInterfaceBase.ResultBrief brief = null)
		{
			if (!Valid(rec)) return false;
			if (brief == null) brief = rec.Brief;
			if (brief == null) return false;

			return TesterInterfaceBase.EnumMapper.AllowLengthManualEntry(rec.platformType)
						&& brief.HasTestTypeCategory(TesterInterfaceBase.TestIDCategory.CopperScalar);
		}

		public static double Value(LinkWareData.RecTbl rec)
		{
			if (!Valid(rec)) return double.NaN;
			if (UnitMgr.LengthOptionIsMeters()) return rec.lengthM;
			return rec.lengthF;
		}

		/// <summary>
		/// Returns an empty string for a null record or a NaN length.
		/// </summary>
		public static string Text(LinkWareData.RecTbl rec)
		{
			if (Valid(rec))
			{
				double runningLen = Value(rec);
				if (!double.IsNaN(runningLen))
				{
					return UnitMgr.LengthString(runningLen, UnitMgr.LengthOptionIsMeters(), false);
				}
			}
			return "";
		}


		public static bool Update(string newLength, LinkWareData.RecTbl rec, TesterInterfaceBase.ResultBrief brief)
		{
			if (Valid(rec, brief))
			{
				// Input equal to the current formatted text returns false and changes nothing.
				if (newLength != Text(rec))
				{
					double newMeters = UnitMgr.LengthStringToDouble(newLength);
					// The parsed number is in the displayed unit, so the feet branch stores it as
					// feet, and the other unit is converted from it.
					if (UnitMgr.LengthOptionIsMeters())
					{
						rec.lengthM = newMeters;
						rec.lengthF = TesterInterfaceBase.MeasUnitConverter.ToFeet(newMeters);
					}
					else
					{
						rec.lengthF = newMeters;
						rec.lengthM = TesterInterfaceBase.MeasUnitConverter.ToMeters(newMeters);
					}

					// The record lengths are already overwritten at this point, but without a
					// LengthCopper test the method still returns false.
					TesterInterfaceBase.TestBrief tb = brief[TesterInterfaceBase.TestID.LengthCopper];
					if (tb != null)
					{
						// remove
						if (newLength == "")
						{
							TesterInterfaceBase.ParamCollection pc = new TesterInterfaceBase.ParamCollection();
							pc.SetValue(7, 2);
							tb.RemoveMeasurement(pc);
							return true;
						}

						// add or update
						TesterInterfaceBase.SingleMeasurement sm = null;
						// This uses the same parameter collection as the removal above, so both
						// address one measurement. When none is found, a new one is added as a
						// manual entry in meters.
						TesterInterfaceBase.ParamCollection pc0 = new TesterInterfaceBase.ParamCollection();
						pc0.SetValue(7, 2);
						sm = tb.FindMeasurement(pc0);

						if (sm != null)
						{
							sm.UpdateMeasuredValue(rec.lengthM, 1);
						}
						else
						{
							TesterInterfaceBase.SingleMeasurement newMeas = new TesterInterfaceBase.SingleMeasurement(TesterInterfaceBase.TestID.LengthCopper);
							newMeas.MeasurementType = 2;
							TesterInterfaceBase.MeasParam pram0 = new TesterInterfaceBase.MeasParam(1, rec.lengthM, TesterInterfaceBase.MeasUnits.Meters, TesterInterfaceBase.MeasParam.ValueQualify.ManualEntry, 1);
							newMeas.AddParam(pram0);
							tb.WorstMeasurements.Add(newMeas);
						}

						return true;
					}
				}
			}
			return false;
		}

		private static void RemoveLengthBrief(TesterInterfaceBase.ResultBrief brief)
		{
		}
	}
}
