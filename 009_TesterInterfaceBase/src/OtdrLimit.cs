
namespace TesterInterfaceBase
{
    /// <summary>
    /// An OtdrLimit object contains limits value configured in an OTDR for 
    /// event loss, connector loss, reflectance, and attenuation coefficient.
    /// </summary>
    public abstract class OtdrLimit
    {
        // Return the limits structure for the specified wavelength or null
        // if no wavelength is configured.
        public abstract OtdrWavelengthLimit GetOtdrWavelengthLimit(int wavelength);

        public MeasParam GetEventLossLimitValue(int wavlength, OtdrEvent.EventType eventType, int splitterRatio = 0)
        {
            // Returns null when this wavelength has no limits configured.
            OtdrWavelengthLimit owl = GetOtdrWavelengthLimit(wavlength);
            if (owl == null)
            {
                return null;
            }
            MeasParam evloss = owl.GetEventLossLimitValue(eventType, splitterRatio);
            return evloss;
        }
    }

    public abstract class OtdrWavelengthLimit
    {
        // The actual attributes of OtdrWavelengthLimit are defined in concrete implementations
        public abstract MeasParam SplitterEventLossSpec(int ratio);
        public abstract MeasParam SpliceEventLossSpec();
        public abstract MeasParam ConnectorEventLossSpec();
        public abstract MeasParam EventReflectanceSpec();
        public abstract MeasParam SegmentAttenuationCoeffSpec();

        public MeasParam GetEventLossLimitValue(OtdrEvent.EventType eventType, int splitterRatio = 0)
        {
            switch (eventType)
            {
                // Loss and splice events share one limit, as do reflective and APC connector
                // events.
                case OtdrEvent.EventType.Loss:
                case OtdrEvent.EventType.Splice:
                    return SpliceEventLossSpec();

                case OtdrEvent.EventType.Reflective:
                case OtdrEvent.EventType.ApcConnector:
                    return ConnectorEventLossSpec();

                case OtdrEvent.EventType.Splitter:
                    return SplitterEventLossSpec(splitterRatio);

                // Event types not listed here have no loss limit and return null.
                default:
                    break;
            }
            return null;
        }
    }
}
