/*
 * Builds one reference set of fiber-test metadata from several TestMergeInfo entries: length, core
 * size, mode, fiber type, indices of refraction, modal bandwidth, limit, end names, tester model
 * and module. Callers start it empty or from one test, then feed further tests through
 * AddTestMergeInfo or AddTestTypeMergeInfo. Each field takes its value from the highest-precedence
 * test so far that has one, and any test may fill a field that is still empty. The getters then
 * serve as the comparison side of TestMergeInfo.CheckForConsistency. Order of adding matters only
 * among tests of equal or lower precedence, which can fill gaps but never replace a value.
 */
using System.Windows.Forms;

using TesterInterfaceBase;

namespace LinkWareData
{
    public class TestMergeCompareInfo
    {
        /// <summary>
        /// Highest test-type precedence seen so far. It starts at 0, so the first added test of any
        /// type other than NotSet ranks at least 1 and takes precedence.
        /// </summary>
        int m_precedent;
        MeasParam m_length;
        float m_coreSize;
        FiberCoreType m_mode;
        string m_fiberTypeName;
        float m_ir1;
        float m_ir2;
        float m_ir1WL;
        float m_ir2WL;
        int m_modalBW;
        string m_limitName;
        string m_end1Name;
        string m_end2Name;
        TesterModel m_testerModelID;
        string m_moduleName;
        
        public TestMergeCompareInfo() 
        {
            m_precedent = 0;
            m_length = null;
            m_coreSize = 0;
            m_fiberTypeName = "";
            m_ir1 = 0;
            m_ir2 = 0;
            m_ir1WL = 0;
            m_ir2WL = 0;
            m_modalBW = 0;
            m_limitName = "";
            m_end1Name = "";
            m_end2Name = "";
            m_testerModelID = TesterModel.NotSet;
            m_moduleName = "";
        }
        public TestMergeCompareInfo(TestMergeInfo info) : this() { AddTestMergeInfo(info); }

        public MeasParam Length { get { return m_length; } }
        public float CoreSize { get { return m_coreSize; } }
        public FiberCoreType Mode { get { return m_mode; } }
        public float Ir1 { get { return m_ir1; } }
        public float Ir2 { get { return m_ir2; } }
        public float Ir1Wavelength { get { return m_ir1WL; } }
        public float Ir2Wavelength { get { return m_ir2WL; } }
        public int ModalBW { get { return m_modalBW; } }
        public string FiberType { get { return m_fiberTypeName; } }
        public string Limit { get { return m_limitName; } }
        public string End1Name { get { return m_end1Name; } }
        public string End2Name { get { return m_end2Name; } }
        public TesterModel Tester { get { return m_testerModelID; } }
        public string ModuleName { get { return m_moduleName; } }

        /// <summary>
        /// A null entry is ignored. Otherwise only its SelectedTest is merged, and AddTestMergeInfo
        /// ignores that too if it is null.
        /// </summary>
        public void AddTestTypeMergeInfo(TestTypeMergeInfo typeInfo) { if (typeInfo != null) AddTestMergeInfo(typeInfo.SelectedTest); }

        public void AddTestMergeInfo(TestMergeInfo info)
        {
            // Tests without a type add nothing, not even to fields that are still empty.
            if ((info == null) || (info.TestType == TestIDFiber.NotSet))
                return;

            int precedent = TestPrecedent(info.TestType);
            // Strictly greater, so a tie does not take precedence. For example, after LossEnd1
            // (5), a LossEnd2 (4) or a second LossEnd1 only fills fields still empty.
            bool takePrecedent = (precedent > m_precedent);
            if (takePrecedent)
                m_precedent = precedent;

            // Each field follows the same rule: overwrite when this test outranks everything seen
            // and has a value, or whenever the field is still unset. An empty incoming value
            // written into an empty field changes nothing.
            if ((takePrecedent && (info.Length != null)) || (m_length == null))
                m_length = info.Length;
            if ((takePrecedent && (info.CoreSize != 0)) || (m_coreSize == 0))
                m_coreSize = info.CoreSize;
            if ((takePrecedent && (info.FiberMode != FiberCoreType.NotSet)) || (m_mode == FiberCoreType.NotSet))
                m_mode = info.FiberMode;
            if ((takePrecedent && (info.FiberType != "")) || (m_fiberTypeName == ""))
                m_fiberTypeName = info.FiberType;
            // Index and wavelength are copied together, so the stored wavelength always belongs to
            // the stored index. The same holds for the second pair below.
            if ((takePrecedent && (info.IndexOfRefraction1 != 0)) || (m_ir1 == 0))
            {
                m_ir1 = info.IndexOfRefraction1;
                m_ir1WL = info.Ir1Wavelength;
            }
            if ((takePrecedent && (info.IndexOfRefraction2 != 0)) || (m_ir2 == 0))
            {
                m_ir2 = info.IndexOfRefraction2;
                m_ir2WL = info.Ir2Wavelength;
            }
            if ((takePrecedent && (info.ModalBW != 0)) || (m_modalBW == 0))
                m_modalBW = info.ModalBW;
            if ((takePrecedent && (info.Limit != "")) || (m_limitName == ""))
                m_limitName = info.Limit;
            if ((takePrecedent && (info.End1Name != "")) || (m_end1Name == ""))
                m_end1Name = info.End1Name;
            if ((takePrecedent && (info.End2Name != "")) || (m_end2Name == ""))
                m_end2Name = info.End2Name;
            if ((takePrecedent && (info.Tester != TesterModel.NotSet)) || (m_testerModelID == TesterModel.NotSet))
                m_testerModelID = info.Tester;
            if ((takePrecedent && (info.Module != "")) || (m_moduleName == ""))
                m_moduleName = info.Module;
        }

        /// <summary>
        /// Higher numbers win: MPO loss 7 down to the length-only loss test at 3; any other type is 1,
        /// and None is 0 so it never takes precedence.
        /// </summary>
        int TestPrecedent(TestIDFiber testType)
        {
            switch (testType)
            {
            case TestIDFiber.NotSet: return 0;
            case TestIDFiber.MpoLossEnd1:
            case TestIDFiber.MpoLossEnd2: return 7;
            case TestIDFiber.OtdrBidirAvg: return 6;
            case TestIDFiber.LossEnd1: return 5;
            case TestIDFiber.LossEnd2: return 4;
            case TestIDFiber.LengthOnlyFiber: return 3;
            }
            return 1;
        }
    }
}
