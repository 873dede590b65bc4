/*
 * Gathers one wavelength's OTDR results: the acquisition settings, four overall fiber measurements
 * (loss, length, ORL, attenuation coefficient) and the event table. AddFiberMeasurement and the
 * OverallResults setter fill the measurement slots. Status, CheckForLimits and GetSplitLossStatus
 * fold measurements and events into summaries, in which a lower ResultStatus value replaces a
 * higher one. PackUnpackData writes or reads every field in one fixed order and still reads
 * version 1 data, whose settings are stored another way.
 */
namespace TesterInterfaceBase
{
	using System.IO;

    public class OtdrWavelengthData : OtdrSerializer
    { 
        /// <summary>
        /// Version 2 selects the nullable-object form for settings in PackUnpackData; version 1
        /// data uses the older direct form.
        /// </summary>
        protected override int CurrentVersion { get { return 2; } }
		private float m_wavelength;
		private OtdrSettings m_settings;
        /// <summary>
        /// The four measurement slots stay null until assigned, and every summary below checks them
        /// for null.
        /// </summary>
        private SingleMeasurement m_overallLoss;
        private SingleMeasurement m_overallLength;
        private SingleMeasurement m_orl;
        private SingleMeasurement m_attnCoeff;
		private OtdrEventTable m_eventTbl;																 

        /// <summary>
        /// Settings and event table are created up front because PackUnpackData calls PackUnpack on
        /// them directly during a read.
        /// </summary>
        public OtdrWavelengthData()
        {
            m_wavelength = 0;
            m_settings = new OtdrSettings();
            m_eventTbl = new OtdrEventTable();
        }

		public OtdrWavelengthData(float wavelength)
            : this()
        {
            m_wavelength = wavelength;
        }

        #region Disk serialization methods
        public static OtdrSerializer CreateNewObject()
        {
            return new OtdrWavelengthData();
        }

        /// <summary>
        /// Field order must stay identical for writing and reading: wavelength, settings, loss,
        /// length, ORL, attenuation coefficient, event table.
        /// </summary>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            if (status != SerializeStatus.OK)
                return;

            PackUnpack(ref m_wavelength, writer, reader);
            if (version > 1)
            {
                OtdrSerializer serializedObj = m_settings;
                PackUnpack(ref serializedObj, ref status, () => { return new OtdrSettings() as OtdrSerializer; },
                            writer, reader, "OtdrWavelength Settings");
                // If the helper leaves the object null, the settings created by the constructor
                // are kept.
                if (serializedObj != null)
                {
                    m_settings = serializedObj as OtdrSettings;
                }
            }
            else // Backwards compatibility, versions before 2
            {
            m_settings.PackUnpack(ref status, writer, reader, "OtdrWavelengthData Settings");
            }
            // The measurements are passed by ref so a read can replace them.
            PackUnpack(ref m_overallLoss, ref status, writer, reader);
            PackUnpack(ref m_overallLength, ref status, writer, reader);
            PackUnpack(ref m_orl, ref status, writer, reader);
            PackUnpack(ref m_attnCoeff, ref status, writer, reader);
            m_eventTbl.PackUnpack(ref status, writer, reader, "OtdrWavelengthData Event Table");
        }
        #endregion Disk serialization methods

        /// <summary>
        /// Adds the fiber measurement to this wavelength data object.
        /// </summary>
        /// <param name="sm"> Measurement to add to this wavelength data object </param>
        public bool AddFiberMeasurement(SingleMeasurement sm)
        {
            if (sm == null)
            {
                return false;
            }
            // The measurement type is stored as a numeric parameter and cast through int to
            // OtdrMsmtType.
            int msmtTypeId = (int)sm[SingleMeasurement.ParamID.MsmtType];
            // A wavelength of 0 is filled with this object's wavelength; this change to the
            // caller's object happens even when the type turns out to be unsupported and false is
            // returned.
            if (sm.Wavelength == 0.0f)
            {
                sm.Wavelength = m_wavelength;
            }

            // Each supported type replaces whatever was in its slot; any other type is rejected
            // with false.
            switch ((OtdrTest.OtdrMsmtType)msmtTypeId)
            {
                case OtdrTest.OtdrMsmtType.AttnCoeff:
                    m_attnCoeff = sm;
                    return true;
                case OtdrTest.OtdrMsmtType.Length:
                    m_overallLength = sm;
                    return true;
                case OtdrTest.OtdrMsmtType.LossOverall:
                    m_overallLoss = sm;
                    return true;
                case OtdrTest.OtdrMsmtType.Orl:
                    m_orl = sm;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Wavelength, in nanometers.
        /// </summary>
        public float Wavelength
        {
            get
            {
                return m_wavelength;
            }
            set
            {
                m_wavelength = value;
            }
        }

		/// <summary>
        /// OTDR settings used to acquire this data.
        /// </summary>
        public OtdrSettings Settings
        {
            get
            {
                return m_settings;
            }
        }

        /// <summary>
        /// Returns table of events, with locations, etc.
        /// </summary>
        public OtdrEventTable EventTable
        {
            get
            {
                return m_eventTbl;
            }
            set
            {
                m_eventTbl = value;
            }
        }

        /// <summary>
        /// Overall loss in dB.  Null if no data.
        /// </summary>
        public SingleMeasurement OverallLoss
        {
            get
            {
                return m_overallLoss;
            }
            set
            {
                m_overallLoss = value;
            }
        }

        /// <summary>
        /// Overall fiber length in m.  Null if no data.
        /// </summary>
        public SingleMeasurement OverallLength
        {
            get
            {
                return m_overallLength;
            }
            set
            {
                m_overallLength = value;
            }
        }

        /// <summary>
        /// Overall ORL in dB.  Null if no data.
        /// </summary>
        public SingleMeasurement Orl
        {
            get
            {
                return m_orl;
            }
            set
            {
                m_orl = value;
            }
        }

        /// <summary>
        /// Attenuation Coefficient in dB/km.  Null if no data.
        /// </summary>
        public SingleMeasurement AttnCoeff
        {
            get
            {
                return m_attnCoeff;
            }
            set
            {
                m_attnCoeff = value;
            }
        }


        public OtdrOverallResults OverallResults
        {
            get
            {
                // A new OtdrOverallResults is built on each read from the Measured parameters;
                // note that the attenuation coefficient is passed before ORL.
                MeasParam length = this.m_overallLength != null ? this.m_overallLength.Measured : null;
                MeasParam loss = this.m_overallLoss != null ? this.m_overallLoss.Measured : null;
                MeasParam orl = this.m_orl != null ? this.m_orl.Measured : null;
                MeasParam attnCoeff = this.m_attnCoeff != null ? this.m_attnCoeff.Measured : null;
                return new OtdrOverallResults(this.m_wavelength, length, loss, attnCoeff, orl);
            }
            set
            {
                // Null is ignored. Otherwise each slot is updated in place, created, or cleared to
                // null when the incoming value is null.
                if (value != null)
                {
                    this.m_wavelength = value.Wavelength;
                    this.m_overallLength = UpdateMeasuredValue(this.m_overallLength, value.Length);
                    this.m_overallLoss = UpdateMeasuredValue(this.m_overallLoss, value.Loss);
                    this.m_orl = UpdateMeasuredValue(this.m_orl, value.Orl);
                    this.m_attnCoeff = UpdateMeasuredValue(this.m_attnCoeff, value.AttnCoeff);
                }
            }
        }

        /// <summary>
        /// Stamps the given parameter's Id as MeasValue, which changes the caller's object, then
        /// either wraps it in a new SingleMeasurement or updates the existing one. A null value
        /// returns null, which clears the slot.
        /// </summary>
        private SingleMeasurement UpdateMeasuredValue(SingleMeasurement sm, MeasParam measuredVal)
        {
            if (measuredVal != null)
            {
                measuredVal.Id = (int)SingleMeasurement.ParamID.MeasValue;
                if (sm == null)
                {
                    if (measuredVal != null)
                    {
                        sm = new SingleMeasurement();
                        sm.AddParam(measuredVal);
                    }
                }
                else
                {
                    sm.UpdateMeasuredValue(measuredVal);
                }
                return sm;
            }
            else
            {
                return null;
            }
        }

        public ResultStatus Status
        {
            get
            {
                // Starts at NotSet, so a measurement only counts if its status is lower than that;
                // the event table is not considered here.
                ResultStatus status = ResultStatus.NotSet;
                foreach (SingleMeasurement fiberMsmt in new SingleMeasurement[] { this.OverallLength, this.OverallLoss,
                                                                                  this.Orl, this.AttnCoeff })
                {
                    if (fiberMsmt != null && fiberMsmt.Status < status)
                    {
                        status = fiberMsmt.Status;
                    }
                }
                return status;
            }
        }
        

        /// <summary>
        /// Recognizes the same four types as AddFiberMeasurement; any other type gives null.
        /// </summary>
        public SingleMeasurement GetFiberMeasurement(OtdrTest.OtdrMsmtType msmtType)
        {
            switch (msmtType)
            {
                case OtdrTest.OtdrMsmtType.Length:
                    return this.OverallLength;
                case OtdrTest.OtdrMsmtType.LossOverall:
                    return this.OverallLoss;
                case OtdrTest.OtdrMsmtType.AttnCoeff:
                    return this.AttnCoeff;
                case OtdrTest.OtdrMsmtType.Orl:
                    return this.Orl;
                default:
                    return null;
            }
        }

        public void CheckForLimits(ref bool hasMaxLim, ref bool hasMinLim)
        {
            // Both flags are reset and then set once any overall measurement, or any event's loss,
            // reflectance or attenuation measurement, has a high or low limit; once a flag is true
            // it stays true.
            hasMinLim = false;
            hasMaxLim = false;
            foreach (SingleMeasurement fiberLimit in new SingleMeasurement[]{this.OverallLength, this.OverallLoss,
                                                                            this.AttnCoeff, this.Orl})
            {
                if (fiberLimit != null)
                {
                    if (!hasMaxLim)
                    {
                        hasMaxLim = fiberLimit.LimitHi != null;
                    }
                    if (!hasMinLim)
                    {
                        hasMinLim = fiberLimit.LimitLo != null;
                    }
                }
            }

            foreach (OtdrEvent evt in m_eventTbl)
            {
                if (evt != null)
                {
                    foreach (SingleMeasurement eventLimit in new SingleMeasurement[] { evt.Loss, evt.Reflectance, evt.AttenCoeff})
                    {
                        if (eventLimit != null)
                        {
                            if (!hasMaxLim)
                            {
                                hasMaxLim = eventLimit.LimitHi != null;
                            }
                            if (!hasMinLim)
                            {
                                hasMinLim = eventLimit.LimitLo != null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits the status in two. Loss status comes from the overall loss and each event's loss,
        /// by value-versus-limit check. Non-loss status starts at Invalid and takes the lowest of
        /// length, attenuation coefficient, ORL and each event's attenuation and reflectance.
        /// </summary>
        public void GetSplitLossStatus(out ResultStatus nonLossStatus, out ResultStatus lossStatus)
        {
            SingleMeasurement lossSummary = OverallLoss;
            lossStatus = lossSummary != null ? lossSummary.GetValLimStatus() : ResultStatus.NotSet;
            nonLossStatus = ResultStatus.Invalid;
            SingleMeasurement lengthSummary = OverallLength;
            SingleMeasurement attnSummary = AttnCoeff;
            SingleMeasurement reflectanceSummary = Orl;
            if (lengthSummary != null && lengthSummary.Status < nonLossStatus)
            {
                nonLossStatus = lengthSummary.Status;
            }
            if (attnSummary != null && attnSummary.Status < nonLossStatus)
            {
                nonLossStatus = attnSummary.Status;
            }
            if (reflectanceSummary != null && reflectanceSummary.Status < nonLossStatus)
            {
                nonLossStatus = reflectanceSummary.Status;
            }

            OtdrEventTable eventTbl = this.EventTable;

            // EventTable can be set to null, hence the check.
            if (eventTbl != null)
            {
                foreach (OtdrEvent evt in eventTbl)
                {
                    if (evt != null)
                    {
                        ResultStatus evtLossStatus = evt.Loss != null ? evt.Loss.GetValLimStatus() : ResultStatus.NotSet;
                        if (evtLossStatus < lossStatus)
                        {
                            lossStatus = evtLossStatus;
                        }
                        ResultStatus nonLossEvtStatus = ResultStatus.Invalid;
                        if (evt.AttenCoeff != null && evt.AttenCoeff.Status < nonLossEvtStatus)
                        {
                            nonLossEvtStatus = evt.AttenCoeff.Status;
                        }
                        if (evt.Reflectance != null && evt.Reflectance.Status < nonLossEvtStatus)
                        {
                            nonLossEvtStatus = evt.Reflectance.Status;
                        }
                        // An event's overall status counts as non-loss only when it is lower than
                        // both its non-loss and its loss status, so a failure already explained by
                        // the event's loss does not also lower the non-loss result.
                        if (evt.Status < nonLossEvtStatus && evt.Status < evtLossStatus)
                        {
                            nonLossEvtStatus = evt.Status;
                        }
                        if (nonLossEvtStatus < nonLossStatus)
                        {
                            nonLossStatus = nonLossEvtStatus;
                        }
                    }
                }
            }
        }

        public MeasParam ConvertLocationToOtherEnd(MeasParam location)
        {
            // Null when the event table has been set to null; otherwise this passes to the table,
            // which measures from its tail or end event.
            if (this.m_eventTbl == null)
            {
                return null;
            }
            return this.m_eventTbl.ConvertLocationToOtherEnd(location);
        }
    }
}
