// Plain stand-in for TesterCicada.MantisFiberLimit, MantisWavelengthLimit and MantisFiberCable (the tester library is not
// in the tree; the binary layout of the rows of its limit files filim.mnts / ficbl.mnts is shown nowhere).
// Deserialize reports that it cannot read the bytes; a limit then holds no wavelengths.
using System.Collections.Generic;
using TesterInterfaceBase;

namespace TesterCicada
{
    public class MantisFiberLimit
    {
        private string m_version = "";
        private List<MantisWavelengthLimit> m_wavelengths = new List<MantisWavelengthLimit>();

        /// <summary>The row format is unknown here: nothing is read.</summary>
        public bool Deserialize(byte[] data) { return false; }

        public string GetVersion() { return m_version; }
        public int GetWavelengthCount() { return m_wavelengths.Count; }
        public MantisWavelengthLimit GetWavelenghtLimit(int index) { return m_wavelengths[index]; }
    }

    /// <summary>The limits of one wavelength, as read from a limit row.</summary>
    public class MantisWavelengthLimit
    {
        private int m_wavelength;
        private List<FiberCategory> m_categories = new List<FiberCategory>();
        private int m_lengthMeters;
        private float m_adapterLoss, m_spliceLoss, m_testConnectorLoss, m_referenceConnectorLoss, m_fixedLoss, m_perKmLoss;

        public int Wavelength() { return m_wavelength; }
        public List<FiberCategory> GetFiberCategoryList() { return m_categories; }
        public int LengthMetersSpec() { return m_lengthMeters; }
        public float AdapterLossSpec() { return m_adapterLoss; }
        public float SpliceLossSpec() { return m_spliceLoss; }
        public float TestConnectorLossSpec() { return m_testConnectorLoss; }
        public float ReferenceConnectorLossSpec() { return m_referenceConnectorLoss; }
        public float FixedLossSpec() { return m_fixedLoss; }
        public float PerKmLossSpec() { return m_perKmLoss; }
    }

    public class MantisFiberCable
    {
        public FiberCategory Category;

        /// <summary>The row format is unknown here: nothing is read.</summary>
        public bool Deserialize(byte[] data) { return false; }
    }
}
