/*
 * Declares nested types for the autotest report generator: three private delegates that each
 * select a value (a measurement parameter, a mode or a text) from an OtdrSettings object, and
 * enums naming report types, copper and fiber output formats, copper sections and extra fiber
 * sections.
 */
using TesterInterfaceBase;

namespace LinkWare
{
	public partial class RepGenAutotest : ReportGenerator
	{
		/// <summary>Селектор параметра OTDR</summary>
		private delegate MeasParam SettingsParam(OtdrSettings settings);
		/// <summary>Селектор режима OTDR</summary>
		private delegate OtdrSettings.OtdrMode SettingsMode(OtdrSettings settings);
		/// <summary>Селектор текста OTDR</summary>
		private delegate string SettingsParamExtraText(OtdrSettings settings);
		
		public enum AutoTestReportType
		{
			NotSet = 0,
			CopperGraphical = 1,
			CopperText = 2,
			CopperMini = 3,
			FiberGraphical = 4,
			FiberText = 5,
			FiberMPOGraphical = 6,
			FiberMPOText = 7,
			ExportTxtReport = 8,
			WifiTextSummary = 9
		}
		
		public enum CopperFormat
		{
			Graphical = 0,
			Mini = 1,
			Text = 2,
			TextAndGraph = 3
		}
		
		public enum FiberFormat
		{
			Graphical = 0,
			Text = 1,
		}

		protected enum CopperSections
		{
			MediaTwistedPairTests = 0,
			MediaTwistedPairExtraTests,
			MediaCoaxTests,
			NetworkTest
		}
		
		protected enum FiberExtraSections
		{
			/// <summary>
			/// Members after this one take consecutive values, so FullPageRttEnd1WL1 is 504,
			/// CompliantNetStdList is 508, FullPageOtdrEnd1WL3 is 511 and MPO_EndFace is 516.
			/// </summary>
			FullPageOtdrEnd1WL1 = 500,
			FullPageOtdrEnd1WL2,
			FullPageOtdrEnd2WL1,
			FullPageOtdrEnd2WL2,
			FullPageRttEnd1WL1,
			FullPageRttEnd1WL2,
			FullPageRttEnd2WL1,
			FullPageRttEnd2WL2,
			CompliantNetStdList,
			CompliantNetStdMpoListEnd1,
			CompliantNetStdMpoListEnd2,
			FullPageOtdrEnd1WL3,
			FullPageOtdrEnd1WL4,
			FullPageOtdrEnd2WL3,
			FullPageOtdrEnd2WL4,
			MPOReport,
			MPO_EndFace
		}
	}
}
