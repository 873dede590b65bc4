/*
 * Wraps one wavelength's limit record from the tester and turns each stored float limit into an
 * upper-limit MeasParam, or null where the tester stores NaN. Each spec getter reads one field
 * through the pointer given at construction and hands it with its unit to Spec.
 */
using TesterInterfaceBase;


namespace TesterZenbedor
{
    public class OptifiberOtdrWavelengthLimit : OtdrWavelengthLimit
    {
        /// <summary>
        /// Dereferenced on every spec call and never freed here, so the record it points into must
        /// outlive this object.
        /// </summary>
        private unsafe ValteVikOTDRWLLimits* m_pWLLimit;

        public unsafe OptifiberOtdrWavelengthLimit(ValteVikOTDRWLLimits* pWLLimit)
        {
            m_pWLLimit = pWLLimit;
        }

        public override MeasParam SplitterEventLossSpec(int ratio)
        {
            return null;
        }

        public override unsafe MeasParam SpliceEventLossSpec()
        {
            return Spec(m_pWLLimit->spliceLoss, MeasUnits.Db);
        }

        public override unsafe MeasParam ConnectorEventLossSpec()
        {
            return Spec(m_pWLLimit->connectorLoss, MeasUnits.Db);
        }

        public override unsafe MeasParam EventReflectanceSpec()
        {
            return Spec(m_pWLLimit->reflectance, MeasUnits.Db);
        }

        public override unsafe MeasParam SegmentAttenuationCoeffSpec()
        {
            // Attenuation is per length, so only this spec uses dB per km.
            return Spec(m_pWLLimit->attenuationCoeff, MeasUnits.DbPerKm);
        }

        /// <summary>
        /// A limit is the upper limit of its measurement. A limit the tester does not apply is
        /// stored as NaN and gives no spec.
        /// </summary>
        private static MeasParam Spec(float limit, MeasUnits units)
        {
            // A limit of 0.3 gives a LimitHi param of 0.3 in the given unit, while NaN gives null,
            // so callers must handle a missing spec.
            return float.IsNaN(limit) ? null : new MeasParam((int)SingleMeasurement.ParamID.LimitHi, limit, units, 2);
        }
    }
}
