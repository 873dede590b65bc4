/*
 * Collects what a fiber test report header needs: the test brief to print, an optional second
 * brief whose matching values are left out, hide flags, custom name/value pairs and an MPO loss
 * test. Callers set the briefs and Hide* flags first. The Get* and Show* methods then compare the
 * brief's metadata and tester details against the second brief, and return empty text, a not-set
 * date or false for anything hidden or identical. The MPO methods turn the loss test's length,
 * polarity and per-wavelength loss results into upper-case status text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TextLib;
using TesterInterfaceBase;

namespace LinkWare
{
	public class FiberTestHeaderArgs
	{
		#region Data members
		private bool m_firstColumn;
		private TestBrief m_brief;
		/// <summary>
		/// Brief that m_brief is compared against, so that a date, limit, operator, tester or
		/// module equal to its value is left out of the header.
		/// </summary>
		private TestBrief m_briefNot2Dup;
		/// <summary>
		/// Set true by the Brief setter when the assigned brief carries metadata; ShowMetaData
		/// reads this flag instead of checking m_brief again.
		/// </summary>
		private bool m_validMeta;
		private bool m_validMetaNot2Dup;
		private bool m_hideDate;
		private bool m_hideLim;
		private bool m_hideOpr;
		/// <summary>
		/// Indexed by test end minus one: element 0 for end 1 and element 1 for end 2. m_hideModule
		/// uses the same layout.
		/// </summary>
		private bool [] m_hideTester;
		private bool [] m_hideModule;
        private bool m_statusIsNotGraded;
		private bool m_smallerTitle;
        private bool m_manualEntry;
        /// <summary>
        /// When null, GetLengthStatus reports NotSet, while GetPolarityStatus and GetLossStatus
        /// report Invalid, so a missing test prints different text in each.
        /// </summary>
        public MpoLossTest MpoTest { get; set; }

        /// <summary>
        /// Stored by value in m_customParams, in the order AddCustomParam received them.
        /// </summary>
        private struct CustomParam
        {
        	public string Name;
        	public string Value;
        }
        private List<CustomParam> m_customParams;
		#endregion Data members

		#region Construction
		public FiberTestHeaderArgs()
		{
			m_hideTester = new bool[2];
			m_hideModule = new bool [2];
			m_customParams = new List<CustomParam>();
		}
		#endregion Construction
        
        #region MPO <> Test Header
        public string GetLengthStatus()
        {
            // A missing test or a missing length measurement counts as Invalid, and the
            // next line then reports it as NOT TESTED.
            ResultStatus result = MpoTest?.LengthMeasurement?.Status ?? ResultStatus.Invalid;
            result = result == ResultStatus.Invalid ? ResultStatus.NotSet : result;
            return EnumString.Text(result).ToUpperInvariant();
        }

        public string GetPolarityStatus()
        {
            // A missing test gives Invalid, which passes through unchanged. Only NotSet
            // is turned into NOT TESTED here, so the two cases print different text.
            ResultStatus result = MpoTest?.PolarityStatus ?? ResultStatus.Invalid;
            result = result == ResultStatus.NotSet ? ResultStatus.NotSet : result;
            return EnumString.Text(result).ToUpperInvariant();
        }

        public string GetLossStatus()
        {
            // No test, no list or an empty list all give the Invalid text. GetLengthStatus
            // differs, because it maps a missing result to NotSet.
            if (MpoTest == null ||
                MpoTest?.WorstLossDataPerWavelengthList == null ||
                !MpoTest.WorstLossDataPerWavelengthList.Any())
            {
                return EnumString.Text(ResultStatus.Invalid).ToUpperInvariant();
            }

            // The worst-loss entries are grouped per wavelength. Any failure in a group fails it,
            // any Invalid or NotSet entry makes it NotSet, and otherwise it passes.
            var worstLossStatusPerWavelength =
                MpoTest.WorstLossDataPerWavelengthList.GroupBy(d => d.Wavelength)
                .Select(group => new
                {
                    Wavelength = group.Key,
                    OverallStatus = group.Any(d => d.Status == ResultStatus.Fail) ? ResultStatus.Fail :
                                    group.Any(d => d.Status == ResultStatus.Invalid ||
                                                   d.Status == ResultStatus.NotSet) ? ResultStatus.NotSet :
                                    ResultStatus.Pass
                }).ToList();

            // One failed wavelength fails the whole link. The result is NOT TESTED only when every
            // wavelength is NotSet, so a mix of passed and untested wavelengths reports PASSED.
            return EnumString.Text(worstLossStatusPerWavelength.Any(ws => ws.OverallStatus == ResultStatus.Fail) ? ResultStatus.Fail :
                                   worstLossStatusPerWavelength.All(ws => ws.OverallStatus == ResultStatus.NotSet) ? ResultStatus.NotSet :
                                   ResultStatus.Pass).ToUpperInvariant();
        }

        #endregion MPO <> Test Header

        #region Properties
        public bool IsFirstColumn {
			get { return m_firstColumn; }
			set { m_firstColumn = value; }
		}

		public TestBrief Brief 
		{
			get { return m_brief; }
			set 
			{ 
				m_brief = value;
				if ( m_brief != null && m_brief.MetaData != null )
					m_validMeta = true;
			}
		}

		public TestBrief BriefNotToDuplicate 
		{
			get { return m_briefNot2Dup; }
			set 
			{ 
				m_briefNot2Dup = value;
				if ( m_briefNot2Dup != null && m_briefNot2Dup.MetaData != null )
					m_validMetaNot2Dup = true;
			}
		}

        public bool StatusIsNotGraded
        {
            get { return m_statusIsNotGraded; }
            set { m_statusIsNotGraded = value; }
        }

        /// <summary>
        /// These three status checks return false when no brief is assigned, so callers need no
        /// null check of their own.
        /// </summary>
        public bool IsStatusSet
        {
            get { return m_brief != null && m_brief.GetTestStatus().IsSetAndValid(); }
        }
        public bool IsStatusFail
        {
            get { return m_brief != null && m_brief.GetTestStatus().IsFailing(); }
        }
		public bool IsStatusWarning
		{
			get { return m_brief != null && m_brief.GetTestStatus() == ResultStatus.Warning; }
		}

		public string StatusText
		{
			get 
			{ 
                // The not-graded flag wins over any status the brief carries, even when no brief
                // is set.
                if (m_statusIsNotGraded)
                {
                    return Txt.NOT_GRADED;
                }
                if (m_brief == null)
					return "";
				return EnumString.Text(m_brief.GetTestStatus());
			}
		}

		public bool SmallerTitleFont
		{
			get { return m_smallerTitle; }
			set { m_smallerTitle = value; }
		}

		public bool HideDate 
		{
			set { m_hideDate = value;}
		}

		/// <summary>
		/// Returns LwDataDate.DateTimeNotSet when the date is hidden, the brief has no metadata, or
		/// both briefs have the same test time. A time is returned only when it differs or the
		/// second brief has no metadata.
		/// </summary>
		public DateTime GetTestDate()
		{
			DateTime dt = LwDataDate.DateTimeNotSet;
			TestMetaData metaData = m_brief != null ? m_brief.MetaData : null;
			if (!m_hideDate && metaData !=null)
			{
				TestMetaData metaData2Dup = m_briefNot2Dup != null ? m_briefNot2Dup.MetaData : null;
				if (metaData2Dup==null || metaData.TestTime != metaData2Dup.TestTime)
					dt = metaData.TestTime;
			}
			return dt;
		}

		public bool HideLimit 
		{
			set { m_hideLim = value;}
		}

		/// <summary>
		/// Follows the same rule as GetTestDate. For example, when both briefs name the same limit,
		/// this returns an empty string, and it also returns one when the limit is hidden or there
		/// is no metadata.
		/// </summary>
		public string GetLimit()
		{
			string lim = "";
			TestMetaData metaData = m_brief != null ? m_brief.MetaData : null;
			if (!m_hideLim && metaData !=null)
			{
				TestMetaData metaData2Dup = m_briefNot2Dup != null ? m_briefNot2Dup.MetaData : null;
				if (metaData2Dup==null || metaData.LimitName != metaData2Dup.LimitName)
					lim = metaData.LimitName;
			}
			return lim;
		}

		/// <summary>
		/// Shares m_hideLim with GetLimit, so HideLimit hides both the name and the version. Each
		/// is compared on its own, so a shared limit name with a different version still returns
		/// the version.
		/// </summary>
		public string GetLimitVersion()
		{
			string limVer = "";
			TestMetaData metaData = m_brief != null ? m_brief.MetaData : null;
			if (!m_hideLim && metaData !=null)
			{
				TestMetaData metaData2Dup = m_briefNot2Dup != null ? m_briefNot2Dup.MetaData : null;
				if (metaData2Dup==null || metaData.LimitVersion != metaData2Dup.LimitVersion)
					limVer = metaData.LimitVersion;
			}
			return limVer;
		}

		public bool HideOperator 
		{
			set { m_hideOpr = value;}
		}

		/// <summary>
		/// Empty when hidden, without metadata, or when the operator name equals the second
		/// brief's.
		/// </summary>
		public string GetOperator()
		{
			string opr = "";
			TestMetaData metaData = m_brief != null ? m_brief.MetaData : null;
			if (!m_hideOpr && metaData !=null)
			{
				TestMetaData metaData2Dup = m_briefNot2Dup != null ? m_briefNot2Dup.MetaData : null;
				if (metaData2Dup==null || metaData.OperatorName != metaData2Dup.OperatorName)
					opr = metaData.OperatorName;
			}
			return opr;
		}

		/// <summary>
		/// Counts the brief's non-null testers, giving 0, 1 or 2; the result is 0 when no brief is
		/// set.
		/// </summary>
		public int GetTesterCount()
		{
			int testerCount = 0;
			if (m_brief != null)
			{
				if (m_brief.Tester1 != null)
					testerCount++;
				if (m_brief.Tester2 != null)
					testerCount++;
			}
			return testerCount;
		}

		public bool HideTester 
		{
			set { m_hideTester[0] = value; }
		}

		public bool HideTester2
		{
			set { m_hideTester[1] = value; }
		}

		/// <summary>
		/// Any end other than 2 selects Tester1, so ShowTester and ShowModule check the range
		/// before calling. The out tester is null when the second brief is absent.
		/// </summary>
		public Tester GetTesterForDupCheck(int end, out Tester testerNot2Dup)
		{
			Tester tester = null;
			testerNot2Dup = null;
			if (m_brief != null)
			{
				tester = (end == 2) ? m_brief.Tester2 : m_brief.Tester1;
			}
			if (m_briefNot2Dup != null)
			{
				testerNot2Dup = (end == 2) ? m_briefNot2Dup.Tester2 : m_briefNot2Dup.Tester1;
			}
			return tester;
		}

		/// <summary>
		/// True only for a tester that exists, is not hidden, and either has no counterpart or
		/// differs from it in model, serial number or software version.
		/// </summary>
		public bool ShowTester(int end)
		{
			if (end < 1 || end > 2)
				throw new ArgumentOutOfRangeException("end");

			if (!m_hideTester[end-1])
			{
				Tester testerNot2Dup;
				Tester tester = GetTesterForDupCheck(end, out testerNot2Dup);
				if (tester != null)
				{
					if (testerNot2Dup == null || 
						tester.ModelID != testerNot2Dup.ModelID ||
						tester.TesterSerialNumber != testerNot2Dup.TesterSerialNumber ||
						tester.TesterSoftwareVersion != testerNot2Dup.TesterSoftwareVersion)
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool HideModule 
		{
			set { m_hideModule[0] = value; }
		}
		
		public bool HideModule2
		{
			set { m_hideModule[1] = value; }
		}

		/// <summary>
		/// Same rule as ShowTester, but it uses its own hide flags and compares the module name,
		/// serial number and software version.
		/// </summary>
		public bool ShowModule(int end)
		{
			if (end < 1 || end > 2)
				throw new ArgumentOutOfRangeException("end");

			if (!m_hideModule[end-1])
			{
				Tester testerNot2Dup;
				Tester tester = GetTesterForDupCheck(end, out testerNot2Dup);
				if (tester != null)
				{
					if (testerNot2Dup == null || 
						tester.ModuleName != testerNot2Dup.ModuleName ||
						tester.ModuleSerialNumber != testerNot2Dup.ModuleSerialNumber ||
						tester.ModuleSoftwareVersion != testerNot2Dup.ModuleSoftwareVersion)
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool ManualEntry
		{
			get { return m_manualEntry; }
			set { m_manualEntry = value; }
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Depends on the Brief setters having run first. The flags they set are what make the
		/// MetaData dereferences below non-null.
		/// </summary>
		public bool ShowMetaData()
		{
			if (!m_validMeta)
				return false; // don't show
			
			if (!m_validMetaNot2Dup)
				return true; // no info to dup, show all

			return !(m_brief.MetaData.IsSameAs(m_briefNot2Dup.MetaData));
		}

		/// <summary>
		/// Duplicate names are kept as separate entries, and index order matches call order.
		/// </summary>
		public void AddCustomParam(string name, string value)
		{
			CustomParam param;
			param.Name = name;
			param.Value = value;
			m_customParams.Add(param);
		}

		public int CustomParamCount
		{
			get { return m_customParams.Count; }
		}

		/// <summary>
		/// An index outside 0 to CustomParamCount - 1 returns an empty string rather than throwing,
		/// and GetCustomParamValue does the same.
		/// </summary>
		public string GetCustomParamName(int i)
		{
			if (i < 0 || i >= m_customParams.Count)
				return "";
			return m_customParams[i].Name;
		}

		public string GetCustomParamValue(int i)
		{
			if (i < 0 || i >= m_customParams.Count)
				return "";
			return m_customParams[i].Value;
		}
		#endregion Methods
	}

}
