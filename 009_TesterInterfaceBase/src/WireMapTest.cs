/*
 * Carries the wire-map result of a copper test as a set of independent settable properties, with
 * no logic linking them; the brief reports only the overall status.
 */
using System;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Single pair attributes for Pair version of wire map
    /// </summary>
    public class WireMapTest : ResultTest
    {
        public enum ShieldTestType {None, Enabled, Disabled};
        private string m_mapTypeText;
        private bool m_isAcMap;
        private bool m_badPatchNear;
        private bool m_badPatchFar;
        private ShieldTestType m_shieldTest;
        private PairID m_splitPair;
        private bool m_meters;
        private string m_lengthUnit;
        private string m_multiError;

        /// <summary>
        /// Sets the flags explicitly to false and the shield test to None. The map text, length
        /// unit and multi-error strings start as null, and the split pair starts at the PairID
        /// default value.
        /// </summary>
        public WireMapTest():
            base(TestID.WireMap)
        {
            m_isAcMap = false;
            m_badPatchNear = m_badPatchFar = false;
            m_shieldTest = ShieldTestType.None;
        }

        public string WireMapTypeText
        {
            get { return m_mapTypeText; }
            set { m_mapTypeText = value; }
        }
        public bool IsAcMap
        {
            get { return m_isAcMap; }
            set { m_isAcMap = value; }
        }
        public bool BadPatchNear
        {
            get { return m_badPatchNear; }
            set { m_badPatchNear = value; }
        }
        public bool BadPatchFar
        {
            get { return m_badPatchFar; }
            set { m_badPatchFar = value; }
        }
        public ShieldTestType ShieldTest
        {
            get { return m_shieldTest; }
            set { m_shieldTest = value; }
        }
        public PairID SplitPair
        {
            get { return m_splitPair; }
            set { m_splitPair = value; }
        }
        /// <summary>
        /// Meters is a flag separate from LengthUnit; neither is derived from the other here.
        /// </summary>
        public bool Meters
        {
            get { return m_meters; }
            set { m_meters = value; }
        }
        public string LengthUnit
        {
            get { return m_lengthUnit; }
            set { m_lengthUnit = value; }
        }
        public string MultiError
        {
            get { return m_multiError; }
            set { m_multiError = value; }
        }

        protected override TestBrief GenerateBrief()
        {
            // No worst measurement is attached, so readers of the brief get only the TestStatus
            // copied from Status at the moment the brief is built.
            return new TestBrief(TestID.WireMap, 1) { TestStatus = Status };
        }
    }
}
