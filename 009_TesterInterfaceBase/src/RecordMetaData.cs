/*
 * Holds the summary of one test result and derives most of its display values on demand from an
 * attached ResultBrief, caching each value in a private field on first read. Several kinds of "not
 * yet built" markers are used: null or empty strings, negative infinity for headroom doubles,
 * ResultStatus.NotSet for status and a default DateTime for the test date. The cable type and
 * operator setters also write into the brief, and assigning a new brief pushes the cached values
 * into it. CopyFrom copies plain values and clones the brief, test references, OTDR event
 * modifications and span, and Clone builds a fresh instance through it. Fiber headroom prefers the
 * MPO loss test reached through ParentTestRecord and falls back to the brief.
 */
using System;

namespace TesterInterfaceBase
{
	/// <summary>
	/// Minimal set of data describing a test result, intended to
	/// be viewed on test result explorers (eg. summary in Test Results view).
	/// </summary>
	public class RecordMetaData : RecordSummary
	{
		/// <summary>
		/// CopyFrom does not copy this reference, so a clone has no parent and its fiber headroom
		/// getters read from the brief instead of an MPO loss test.
		/// </summary>
		private TestRecord m_parentTestRecord;                        // access parent for other database lookups

		public TestRecord ParentTestRecord
		{
			get { return m_parentTestRecord; }
			set { m_parentTestRecord = value; }
		}

		public RecordMetaData()
		{
			// Null here marks these four strings as not yet built; their getters fill them from
			// the brief on first read.
			m_cableType = null;
			m_operator = null;
			m_limit = null;
			m_limitDbRev = null;

			m_606OutletLocation = "";        // dataset cannot have nulls, but previous versions of app
			m_606OutletType = "";			 // allowed nulls.  These defaults ensure we won't throw
			m_606OutletID = "";              // exception working with old 6.06.01 databases.
			m_606Faceplate = "";
			m_606Links = "";
			m_606Pathways = "";
			m_606User = "";
			m_606Service = "";
			m_notes = "";

			m_606HorzRecord = true;
			// Negative infinity marks each headroom cache as not computed; the getters replace it
			// with NaN or a real value on first read.
			m_headroomAcrOrLossMarg = double.NegativeInfinity;
			m_headroomAcrF = double.NegativeInfinity;
			m_headroomNextOrLossVal = double.NegativeInfinity;
			m_headroomPsAcrN = double.NegativeInfinity;
			m_headroomPsAcrF = double.NegativeInfinity;
			m_headroomPsNext = double.NegativeInfinity;
			m_headroomRL = double.NegativeInfinity;
			m_cloudProjectID = "";
			m_cloudResultID = "";
			m_modifiedOnCloud = DateTime.MinValue;
		}

		public void CopyFrom(RecordMetaData other)
		{
			// Base members are copied first, then this class's own values.
			base.CopyFrom(other);

			// copy stored values as strings

			m_cableType = other.m_cableType;
			m_operator = other.m_operator;
			m_limit = other.m_limit;
			m_limitDbRev = other.m_limitDbRev;

			// copy computed cached headroom params...

			m_headroomAcrOrLossMarg = other.m_headroomAcrOrLossMarg;
			m_headroomAcrF = other.m_headroomAcrF;
			m_headroomNextOrLossVal = other.m_headroomNextOrLossVal;
			m_headroomPsAcrN = other.m_headroomPsAcrN;
			m_headroomPsAcrF = other.m_headroomPsAcrF;
			m_headroomPsNext = other.m_headroomPsNext;
			m_headroomRL = other.m_headroomRL;
			m_606HorzRecord = other.m_606HorzRecord;
			m_606OutletLocation = other.m_606OutletLocation;
			m_606OutletType = other.m_606OutletType;
			m_606OutletID = other.m_606OutletID;
			m_606Faceplate = other.m_606Faceplate;
			m_606Links = other.m_606Links;
			m_606Pathways = other.m_606Pathways;
			m_606User = other.m_606User;
			m_606Service = other.m_606Service;
			m_notes = other.m_notes;
			m_hasGraphData = other.m_hasGraphData;
			m_hasNetworkTest = other.m_hasNetworkTest;
			m_cloudProjectID = other.m_cloudProjectID;
			m_cloudResultID = other.m_cloudResultID;
			m_modifiedOnCloud = other.m_modifiedOnCloud;

			// shallow copy references to deep copies

			if (other.m_brief != null)
			{
				// Reference members are cloned only when the source has one, so a null member in
				// other leaves this instance's current member in place; an "as" cast yields null
				// if Clone returns another type.
				m_brief = other.m_brief.Clone() as ResultBrief;
			}
			if (other.m_resultTestReferences != null)
			{
				m_resultTestReferences = other.m_resultTestReferences.Clone() as IResultTestReferences;
			}
			if (other.m_otdrEventModifications != null)
			{
				m_otdrEventModifications = other.m_otdrEventModifications.Clone();
			}

			// copy OTDR location info
			if (other.m_span != null)
			{
				m_span = other.m_span.Clone() as OtdrSpan;
			}
		}

		public RecordMetaData Clone()
		{
			// The new instance starts with constructor defaults, which CopyFrom then overwrites.
			RecordMetaData dup = new RecordMetaData();
			dup.CopyFrom(this);
			return dup;
		}

		// recipe for fetching MpoLossTest, to avid TestRecord import & cycle
		private MpoLossTest GetMpoLossTest()
		{
			// Returns null when there is no parent, the parent has no MPO loss interface, or
			// neither end is found.
			if (m_parentTestRecord != null)
			{
				IMpoLossResult lossResults = m_parentTestRecord.GetMpoLossInterface();
				if (lossResults != null)
				{
					// An end counts as tested only if the brief has an entry for its test ID. For
					// example, with only an End2 entry the End1 lookup is skipped and the End2
					// test, if found, is returned; End1 is preferred when both exist.
					bool end1Test = (m_brief != null && m_brief[TestID.MpoLossEnd1] != null);
					bool end2Test = (m_brief != null && m_brief[TestID.MpoLossEnd2] != null);

					MpoLossTest lossTest = null;
					if (end1Test)
					{
						lossTest = lossResults.GetMpoLossTest(FiberEnd.End1);
						if (lossTest != null)
							return lossTest;
					}
					if (end2Test)
					{
						lossTest = lossResults.GetMpoLossTest(FiberEnd.End2);
						if (lossTest != null)
							return lossTest;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Get test info on test name, test status, etc
		/// </summary>
		public ResultBrief Brief
		{
			get { return m_brief; }
			set
			{
				// The cached cable type and operator go into the new brief as its modified values;
				// if neither has been read or set yet, null is pushed.
				m_brief = value;
				if (m_brief != null)
				{
					m_brief.CableTypeModified = m_cableType;
					m_brief.OperatorModified = m_operator;
				}
			}
		}

		public SerializeStatus BriefDeserializeStatus
		{
			get
			{
				// With no brief the status is NotSet rather than an error.
				if (m_brief == null)
					return SerializeStatus.NotSet;
				return m_brief.DeserializeStatus;
			}
		}

		public bool BriefDeserializeError
		{
			get { return (m_brief != null && m_brief.DeserializeError); }
		}

		/// <summary>
		/// Get/Set container reference to possible sub test modes.
		/// </summary>
		public IResultTestReferences ResultTestReferences
		{
			get { return m_resultTestReferences; }
			set { m_resultTestReferences = value; }
		}

		public ISerializableResultTest BidirAvgTest	// for NoiseAvg plot, etc.
		{
			get
			{
				// Bidirectional-average and recert data exist only when the references object is a
				// ResultMultiTestReferences; otherwise the getters return null.
				ResultMultiTestReferences multiTestRef = m_resultTestReferences as ResultMultiTestReferences;
				return (multiTestRef == null) ? null : multiTestRef.OtdrBidirAvgTest;
			}
			set
			{
				ResultMultiTestReferences multiTestRef = m_resultTestReferences as ResultMultiTestReferences;
				// The setter expects the references to already be a ResultMultiTestReferences;
				// with any other value or null, the cast gives null and the assignment throws
				// NullReferenceException.
				multiTestRef.OtdrBidirAvgTest = value;
			}
		}

		public FiberRecertResult RecertData		// for LossRecert
		{
			get
			{
				ResultMultiTestReferences multiTestRef = m_resultTestReferences as ResultMultiTestReferences;
				return (multiTestRef == null) ? null : multiTestRef.LossRecertData;
			}
		}

		/// <summary>
		/// Get/Set container reference to possible OTDR span location.
		/// </summary>
		public OtdrSpan OtdrSpan
		{
			get { return m_span; }
			set
			{
				m_span = value;
				// The span counts as edited only when it is a valid location that is neither the
				// tester's own location nor a deleted tester span; assigning null clears the flag.
				IsOtdrSpanEdited = (m_span != null && m_span.IsValidLocation && !m_span.IsTesterLocation && !m_span.IsDeletedTesterSpan);
			}
		}

		public bool IsOtdrSpan
		{
			get { return (m_span != null && m_span.IsValidLocation); }
		}

		/// <summary>
		/// Get/Set container reference to OTDR event modification.
		/// </summary>
		public OtdrEventModificationCollection OtdrEventModifications
		{
			get { return m_otdrEventModifications; }
			set { m_otdrEventModifications = value; }
		}

		public string Operator
		{
			get
			{
				// A null or empty value is rebuilt on every read, so an empty operator in the
				// brief is looked up again each time; with no brief the result is "".
				if (string.IsNullOrEmpty(m_operator))			// build on first request
				{
					m_operator = "";

					if (m_brief != null)
						m_operator = m_brief.Operator;
				}
				return m_operator;
			}

			set
			{
				m_operator = value;
				// Keeps the brief's modified operator in step with this record.
				if (m_brief != null)
					m_brief.OperatorModified = value;
			}
		}

		public string TestLimit
		{
			get
			{
				// "no-lim" is cached when there is no brief, so the lookup is not repeated, and it
				// is reported as "". If the brief's limit is empty, the lookup runs again on the
				// next read.
				if (string.IsNullOrEmpty(m_limit))			// build on first request
				{
					m_limit = "no-lim";

					if (m_brief != null)
						m_limit = m_brief.TestLimit;
				}

				if (m_limit == "no-lim")
					return "";

				return m_limit;
			}

			set
			{
				m_limit = value;
			}
		}

		public string LimitDbVersion
		{
			get
			{
				// Only null triggers a rebuild here, so an empty version from the brief stays
				// cached, unlike Operator and CableType.
				if (m_limitDbRev == null)			// build on first request
				{
					m_limitDbRev = "";

					if (m_brief != null)
						m_limitDbRev = m_brief.LimitsVersion;
				}
				return m_limitDbRev;
			}

			set
			{
				m_limitDbRev = value;
			}
		}


		public string CableType
		{
			get
			{
				// Rebuilt like Operator: a null or empty value is looked up in the brief again on
				// every read.
				if (string.IsNullOrEmpty(m_cableType))			 // build on first request
				{
					m_cableType = "";
					if (m_brief != null)
						m_cableType = m_brief.CableType;
				}
				return m_cableType;
			}

			set
			{
				m_cableType = value;
				if (m_brief != null)
					m_brief.CableTypeModified = value;
			}
		}

		public bool HorizontalRecord
		{
			get { return m_606HorzRecord; }
			set { m_606HorzRecord = value; }
		}
		public string OutletLocation606
		{
			get { return m_606OutletLocation; }
			set { m_606OutletLocation = value; }
		}
		public string OutletType606
		{
			get { return m_606OutletType; }
			set { m_606OutletType = value; }
		}
		public string OutletId606
		{
			get { return m_606OutletID; }
			set { m_606OutletID = value; }
		}
		public string FacePlate606
		{
			get { return m_606Faceplate; }
			set { m_606Faceplate = value; }
		}

		public string Links606
		{
			get { return m_606Links; }
			set { m_606Links = value; }
		}
		public string Pathways606
		{
			get { return m_606Pathways; }
			set { m_606Pathways = value; }
		}
		public string User606
		{
			get { return m_606User; }
			set { m_606User = value; }
		}
		public string Service606
		{
			get { return m_606Service; }
			set { m_606Service = value; }
		}

		public string Notes
		{
			get { return m_notes; }
			set { m_notes = value; }
		}

		public bool HasGraphs
		{
			get { return m_hasGraphData; }
			set { m_hasGraphData = value; }
		}

		public bool Fibercount
		{
			// This field is not copied by CopyFrom.
			get { return m_fibersMatch; }
			set { m_fibersMatch = value; }
		}

		public bool HasNetworkTest
		{
			get { return m_hasNetworkTest; }
			set { m_hasNetworkTest = value; }
		}

		public string CloudProjectID
		{
			get { return m_cloudProjectID; }
			set { m_cloudProjectID = value; }
		}
		public string CloudResultID
		{
			get { return m_cloudResultID; }
			set { m_cloudResultID = value; }
		}
		public DateTime ModifiedDateOnCloud
		{
			get { return m_modifiedOnCloud; }
			set { m_modifiedOnCloud = value; }
		}

		// override GetTestStatus
		protected override ResultStatus GetTestStatus()
		{
			// Invalid is cached when there is no brief, so a brief attached later does not change
			// an already computed status.
			if (m_status == ResultStatus.NotSet)
			{
				m_status = ResultStatus.Invalid;		// default

				if (m_brief != null)
				{
					m_status = m_brief.Status;
				}
			}
			return m_status;
		}

		protected override DateTime GetDateTime()
		{
			// A default DateTime means not cached; once replaced with DateTimeNotSet or the
			// brief's date, the value is not looked up again.
			if (m_testDate == new DateTime())		// if not cached
			{
				m_testDate = LwDataDate.DateTimeNotSet;
				if (m_brief != null)
				{
					m_testDate = m_brief.TestDateTime;
				}
			}
			return m_testDate;
		}

		// overridden to return length from ResultBrief
		public override MeasParam LengthParamMeters
		{
			get
			{
				// Never returns null: if there is no brief, or the brief has no length, an empty
				// MeasParam is cached.
				if (m_lengthM == null)
				{
					if (m_brief != null)
					{
						m_lengthM = m_brief.LengthParamMeters;
					}
					if (m_lengthM == null)
						m_lengthM = new MeasParam();		// blank value (use empty val not null)
				}
				return m_lengthM;
			}
		}

		public override MeasParam LengthParamFeet
		{
			get
			{
				if (m_lengthF == null)
				{
					// Derived from the meter value and cached separately, so the meter value is
					// built first if needed.
					MeasParam lenM = LengthParamMeters;
					m_lengthF = MeasUnitConverter.ToFeet(lenM);
				}
				return m_lengthF;
			}
		}

		/// <summary>
		/// Fiber Headroom - min(MpoLoss, FiberLossMargin)
		/// </summary>
		public double HeadroomFiberLossMargin
		{
			get
			{
				// NaN is written first so that when neither an MPO loss test nor a brief is
				// available the miss is cached and the lookup is not repeated. This cache is
				// shared with HeadroomAcrN, so whichever getter runs first decides the value both
				// return.
				if (double.IsNegativeInfinity(m_headroomAcrOrLossMarg))	// if not cached...
				{
					m_headroomAcrOrLossMarg = double.NaN;
					MpoLossTest lossTest = GetMpoLossTest();
					if (lossTest != null)
					{
						m_headroomAcrOrLossMarg = lossTest.GetMpoWorstMarginValue();
					}
					else if (m_brief != null)
					{
						m_headroomAcrOrLossMarg = m_brief.FiberHeadroomMargin;
					}
				}
				return m_headroomAcrOrLossMarg;
			}

			set
			{
				m_headroomAcrOrLossMarg = value;		// caller computes and set here
			}
		}

		/// <summary>
		/// Fiber Headroom - worst loss value (MpoLoss or FiberLoss)
		/// </summary>
		public double HeadroomFiberLossValue
		{
			get
			{
				// Same order as the margin: the MPO worst loss first, then the brief's fiber
				// headroom value, otherwise NaN. The cache is shared with HeadroomNext.
				if (double.IsNegativeInfinity(m_headroomNextOrLossVal))			// if not cached...
				{
					m_headroomNextOrLossVal = double.NaN;
					MpoLossTest lossTest = GetMpoLossTest();
					if (lossTest != null)
					{
						m_headroomNextOrLossVal = lossTest.GetMpoWorstLossValue();
					}
					else if (m_brief != null)
					{
						m_headroomNextOrLossVal = m_brief.FiberHeadroomValue;
					}
				}

				return m_headroomNextOrLossVal;
			}

			set
			{
				m_headroomNextOrLossVal = value;		// caller computes and set here
			}
		}

		public double HeadroomAcrN
		{
			get
			{
				// Reads the copper headroom for AcrN from the brief, using the same cache field as
				// HeadroomFiberLossMargin.
				if (double.IsNegativeInfinity(m_headroomAcrOrLossMarg))	// if not cached...
				{
					m_headroomAcrOrLossMarg = double.NaN;
					if (m_brief != null)
					{
						m_headroomAcrOrLossMarg = m_brief.GetCopperHeadroomValue(TestID.AcrN);
					}
				}
				return m_headroomAcrOrLossMarg;
			}

			set
			{
				m_headroomAcrOrLossMarg = value;		// caller computes and set here
			}
		}

		public double HeadroomAcrF
		{
			get
			{
				// The remaining copper headrooms each have their own cache and follow the same
				// pattern: NaN with no brief, otherwise the brief's value for the matching test
				// ID.
				if (double.IsNegativeInfinity(m_headroomAcrF))		// if not cached...
				{
					m_headroomAcrF = double.NaN;
					if (m_brief != null)
					{
						m_headroomAcrF = m_brief.GetCopperHeadroomValue(TestID.AcrF);
					}
				}
				return m_headroomAcrF;
			}

			set
			{
				m_headroomAcrF = value;		// caller computes and set here
			}
		}

		public double HeadroomNext
		{
			get
			{
				if (double.IsNegativeInfinity(m_headroomNextOrLossVal))		// if not cached...
				{
					m_headroomNextOrLossVal = double.NaN;
					if (m_brief != null)
					{
						m_headroomNextOrLossVal = m_brief.GetCopperHeadroomValue(TestID.Next);
					}
				}
				return m_headroomNextOrLossVal;
			}

			set
			{
				m_headroomNextOrLossVal = value;		// caller computes and set here
			}
		}

		public double HeadroomPsAcrN
		{
			get
			{
				if (double.IsNegativeInfinity(m_headroomPsAcrN))		// if not cached...
				{
					m_headroomPsAcrN = double.NaN;
					if (m_brief != null)
					{
						m_headroomPsAcrN = m_brief.GetCopperHeadroomValue(TestID.PsAcrN);
					}
				}
				return m_headroomPsAcrN;
			}

			set
			{
				m_headroomPsAcrN = value;		// caller computes and set here
			}
		}

		public double HeadroomPsAcrF
		{
			get
			{
				if (double.IsNegativeInfinity(m_headroomPsAcrF))		// if not cached...
				{
					m_headroomPsAcrF = double.NaN;
					if (m_brief != null)
					{
						m_headroomPsAcrF = m_brief.GetCopperHeadroomValue(TestID.PsAcrF);
					}
				}
				return m_headroomPsAcrF;
			}

			set
			{
				m_headroomPsAcrF = value;		// caller computes and set here
			}
		}

		public double HeadroomPsNext
		{
			get
			{
				if (double.IsNegativeInfinity(m_headroomPsNext))		// if not cached...
				{
					m_headroomPsNext = double.NaN;
					if (m_brief != null)
					{
						m_headroomPsNext = m_brief.GetCopperHeadroomValue(TestID.PsNext);
					}
				}
				return m_headroomPsNext;
			}

			set
			{
				m_headroomPsNext = value;		// caller computes and set here
			}
		}

		public double HeadroomRL
		{
			get
			{
				if (double.IsNegativeInfinity(m_headroomRL))		// if not cached...
				{
					m_headroomRL = double.NaN;
					if (m_brief != null)
					{
						m_headroomRL = m_brief.GetCopperHeadroomValue(TestID.ReturnLoss);
					}
				}
				return m_headroomRL;
			}

			set
			{
				m_headroomRL = value;		// caller computes and set here
			}
		}

		public bool IsSameCableID606A(RecordMetaData other)
		{
			// test for equal IDs

			if (other == null)
				return false;

			// Returns false when either record has an empty cable ID or no 606A data. Otherwise
			// both cable IDs must be equal and the 606A data must match through IsSameAs.
			if (other == null || other.m_cableID == "" || other.m_606A == null ||
				m_cableID == "" || m_606A == null)
				return false;

			if (other.m_cableID != m_cableID)
				return false;

			if (!other.m_606A.IsSameAs(m_606A))
				return false;

			return true;
		}

		#region String Members

		#region Member Variables

		/// <summary>
		/// Lazily built from the brief; m_limit may also hold the "no-lim" marker.
		/// </summary>
		private string m_cableType;
		private string m_operator;
		private string m_limit;
		private string m_limitDbRev;

		private bool m_606HorzRecord;
		private bool m_fibersMatch;
		private string m_606OutletLocation;
		private string m_606OutletType;
		private string m_606OutletID;
		private string m_606Faceplate;
		private string m_606Links;
		private string m_606Pathways;
		private string m_606User;
		private string m_606Service;

		private double m_headroomAcrOrLossMarg;             // store copper worst pair or mpo loss margin
		private double m_headroomAcrF;
		private double m_headroomNextOrLossVal;             // store copper next value or mpo loss value
		private double m_headroomPsAcrN;
		private double m_headroomPsAcrF;
		private double m_headroomPsNext;
		private double m_headroomRL;

		private string m_notes;
		private bool m_hasGraphData;
		private bool m_hasNetworkTest;
		private string m_cloudProjectID;
		private string m_cloudResultID;
		private DateTime m_modifiedOnCloud;

		/// <summary>
		/// Source for all lazily built strings, headrooms, status, date and length.
		/// </summary>
		private ResultBrief m_brief;                               // detailed test info
		/// <summary>
		/// Cloned by CopyFrom, along with the span and the event modifications.
		/// </summary>
		private IResultTestReferences m_resultTestReferences;      // container reference (main 225 result table)
		private OtdrSpan m_span;                                   // otdr span length, loss, location db refs
		private OtdrEventModificationCollection m_otdrEventModifications;

		#endregion

		#endregion
	}
}
