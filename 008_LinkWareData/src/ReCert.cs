/*
 * Holds recertification standards: copper standard names for each tester family, and fiber
 * standards made of cable-type specs. GetStandard resolves a fiber standard by name. It routes
 * ReCertMgr.CustomFiberLimit to GetCustomLimit, which builds a standard from caller-set delegates.
 * FiStandard.GetSpec then picks a cable spec by core type and modal bandwidth. That spec yields
 * per-wavelength loss limits and the wavelengths it covers.
 */
using System;
using System.Collections.Generic;
using TesterInterfaceBase;

namespace LinkWareData
{
    public class CuStandard
	{
		public string Name;
		public string DspName;
		public string DtxName;
		public string MantisName;
	}
	

	public class ReCertFile
	{
		public string UpdatedOn;
		public string Version;
		public string DspDbVersion;
		public string DtxDbVersion;
		public string MantisDbVersion;
		public CuStandard[] CuStdList;
    }



	public class ReCertFileFi
	{
		public string CreatedBy;
		public string CreatedByCompany;
		public string CreatedOn;
		public string Version;
		public FiStandard[] FiStdList;

		public delegate string GetCustomSpecName();
		public GetCustomSpecName GetCustomSpecNameDelegate;

		/// <summary>
		/// An unset delegate counts as 0 in GetCustomLimit. The returned integers are divided by
		/// 100, so 250 becomes 2.5.
		/// </summary>
		public delegate int GetCustomSpec();
		public GetCustomSpec GetCustomSpecLengthDelegate;
		public GetCustomSpec GetCustomSpec850Delegate;
		public GetCustomSpec GetCustomSpec1300Delegate;
		public GetCustomSpec GetCustomSpec1310Delegate;
		public GetCustomSpec GetCustomSpec15550Delegate;

		/// <summary>
		/// Returns null for a null or empty name, an empty or missing list, or no match. The custom
		/// name is checked before the list, so it resolves even when FiStdList is empty. Matching
		/// is exact, and the first entry with that name wins.
		/// </summary>
		public FiStandard GetStandard(string stdName)
		{
			if (string.IsNullOrEmpty(stdName))
				return null;

			if (stdName == ReCertMgr.CustomFiberLimit)
				return GetCustomLimit();

			if (FiStdList == null || FiStdList.Length == 0)
				return null;

			foreach (FiStandard fistd in FiStdList)
			{
				if (stdName == fistd.Name)
					return fistd;
			}

			return null;
		}

		
		/// <summary>
		/// Builds a fresh standard on every call and wraps the name as "* name *". For example,
		/// loss850=250, loss1310=0 and loss1550=30 produce two entries: a multimode entry with
		/// FixedLoss850 2.5, then a singlemode entry with FixedLoss1550 0.3. Both share the same
		/// Length, and their per-km, adapter and splice losses stay 0.
		/// </summary>
		public FiStandard GetCustomLimit()
		{
			string name = GetCustomSpecNameDelegate != null ? GetCustomSpecNameDelegate() : "";
			if (string.IsNullOrEmpty(name))
				return null;

			FiStandard fiStd = new FiStandard();
			fiStd.Name = "* " + name + " *";

			int length = GetCustomSpecLengthDelegate != null ? GetCustomSpecLengthDelegate() : 0;
			int loss850 = GetCustomSpec850Delegate != null ? GetCustomSpec850Delegate() : 0;
			int loss1300 = GetCustomSpec1300Delegate != null ? GetCustomSpec1300Delegate() : 0;
			int loss1310 = GetCustomSpec1310Delegate != null ? GetCustomSpec1310Delegate() : 0;
			int loss1550 = GetCustomSpec15550Delegate != null ? GetCustomSpec15550Delegate() : 0;

			bool bMM = (loss850 > 0) || (loss1300 > 0);
			bool bSM = (loss1310 > 0) || (loss1550 > 0);

			int cnt = (bMM ? 1 : 0) + (bSM ? 1 : 0);
			// No name or no positive loss gives null rather than an empty standard.
			if (cnt == 0)
				return null;

			fiStd.CableTypeSpecList = new FiCableTypeSpec[cnt];

			int idx = 0;
			if (bMM)
			{
				FiCableTypeSpec mm = new FiCableTypeSpec();
				mm.CableType = FiCableTypeSpec.MM;
				if (loss850 > 0)
					mm.FixedLoss850 = ((float)loss850) / 100;
				if (loss1300 > 0)
					mm.FixedLoss1300 = ((float)loss1300) / 100;
				mm.Length = length;
				fiStd.CableTypeSpecList[idx] = mm;
				idx++;
			}

			if (bSM)
			{
				FiCableTypeSpec sm = new FiCableTypeSpec();
				sm.CableType = FiCableTypeSpec.SM;
				if (loss1310 > 0)
					sm.FixedLoss1310 = ((float)loss1310) / 100;
				if (loss1550 > 0)
					sm.FixedLoss1550 = ((float)loss1550) / 100;
				sm.Length = length;
				fiStd.CableTypeSpecList[idx] = sm;
			}

			return fiStd;
		}
	}

	public class FiStandard
	{
		public string Name;
		public FiCableTypeSpec[] CableTypeSpecList;

		/// <summary>
		/// Specs are tried in list order, and the first one matching both core type and bandwidth
		/// is returned. Null is returned if the list is empty or nothing matches.
		/// </summary>
		public FiCableTypeSpec GetSpec(FiberCoreType core, int modalBandwidth)
		{
			if (CableTypeSpecList == null || CableTypeSpecList.Length == 0)
				return null;

			foreach (FiCableTypeSpec spec in CableTypeSpecList)
			{
				if (spec.MeetsCableTypeSpec(core) && spec.MeetsModalBwSpec(modalBandwidth))
						return spec;
			}

			return null;
		}
	}

	public class FiCableTypeSpec
	{
		public string CableType;
		
		public int ModalBWMin;
		public int ModalBWMax;

		public float AdapterLoss;
		public float SpliceLoss;

		public float FixedLoss850;
		public float FixedLoss1300;
		public float FixedLoss1310;
		public float FixedLoss1550;

		public float LossPerKm850;
		public float LossPerKm1300;
		public float LossPerKm1310;
		public float LossPerKm1550;

		public int Length;


		static string MM50 = "Multimode 50";
		static string MM62_5 = "Multimode 62.5";
		public const string MM = "Multimode";		// superct for both 50 and 62.5

		static string SM9 = "Singlemode 9";
		public const string SM = "Singlemode";


		/// <summary>
		/// A specific core accepts either the generic or the matching specific cable type. A
		/// generic Multimode core accepts only the generic "Multimode", not "Multimode 50". Any
		/// other core is rejected.
		/// </summary>
		public bool MeetsCableTypeSpec(FiberCoreType core)
		{
			bool rc;
			switch (core)
			{
			case FiberCoreType.Multimode_50:
				rc = (CableType == MM || CableType == MM50);
				break;

			case FiberCoreType.Multimode_62_5:
				rc = (CableType == MM || CableType == MM62_5);
				break;

			case FiberCoreType.Multimode:
				rc = (CableType == MM);
				break;

			case FiberCoreType.Singlemode:
				rc = (CableType == SM || CableType == SM9);
				break;

			default:
				rc = false;
				break;
			}
			return rc;
		}

		/// <summary>
		/// ModalBWMin is inclusive, and a ModalBWMax of 0 means no upper bound. With Min 0 and Max
		/// 700, a bandwidth of 500 passes and 800 fails.
		/// </summary>
		public bool MeetsModalBwSpec(int modalBW)
		{
			if (modalBW >= ModalBWMin)
			{
				if (ModalBWMax == 0 || modalBW <= ModalBWMax)
					return true;
			}
			return false;
		}


		/// <summary>
		/// The limit is the fixed loss plus perKm × length / 1000, plus the adapter and splice
		/// losses times their counts. Negative counts are clamped to 0. An unknown wavelength, or a
		/// zero fixed and per-km loss, returns 0. Example: fixed 1.8, perKm 3, 500 m, 2 adapters at
		/// 0.2 and 1 splice at 0.5 give 1.8 + 1.5 + 0.4 + 0.5 = 4.2.
		/// </summary>
		public float GetLossLimit(int wavelength, int adapters, int splices, float lengthM)
		{
			float fixedLoss = 0;
			float lossPerKm = 0;

			switch (wavelength)
			{
			case 850:
				fixedLoss = FixedLoss850;
				lossPerKm = LossPerKm850;
				break;

			case 1300:
				fixedLoss = FixedLoss1300;
				lossPerKm = LossPerKm1300;
				break;

			case 1310:
				fixedLoss = FixedLoss1310;
				lossPerKm = LossPerKm1310;
				break;

			case 1550:
				fixedLoss = FixedLoss1550;
				lossPerKm = LossPerKm1550;
				break;
			}

			if (fixedLoss == 0 && lossPerKm == 0)
				return 0;

			if (adapters < 0)
				adapters = 0;
			if (splices < 0)
				splices = 0;

			return fixedLoss +
				(lossPerKm * lengthM / 1000f) +
				(AdapterLoss * adapters) +
				(SpliceLoss * splices);
		}


		/// <summary>
		/// A wavelength is listed when its fixed or per-km loss is positive, in the order 850,
		/// 1300, 1310, 1550.
		/// </summary>
		public List<int> GetWavelengths()
		{
			List<int> list = new List<int>(2);

			if (FixedLoss850 > 0 || LossPerKm850 > 0)
				list.Add(850);

			if (FixedLoss1300 > 0 || LossPerKm1300 > 0)
				list.Add(1300);

			if (FixedLoss1310 > 0 || LossPerKm1310 > 0)
				list.Add(1310);

			if (FixedLoss1550 > 0 || LossPerKm1550 > 0)
				list.Add(1550);

			return list;
		}

		/// <summary>
		/// 1300 is preferred over 1550. The result is 0 when neither has a positive loss.
		/// </summary>
		public int GetLongWavelength()
		{
			if (FixedLoss1300 > 0 || LossPerKm1300 > 0)
				return 1300;

			if (FixedLoss1550 > 0 || LossPerKm1550 > 0)
				return 1550;

			return 0;
		}

		/// <summary>
		/// 850 is preferred over 1310. The result is 0 when neither has a positive loss.
		/// </summary>
		public int GetShortWavelength()
		{
			if (FixedLoss850 > 0 || LossPerKm850 > 0)
				return 850;

			if (FixedLoss1310 > 0 || LossPerKm1310 > 0)
				return 1310;

			return 0;
		}
	}

}
