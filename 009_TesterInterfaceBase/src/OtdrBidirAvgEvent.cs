using System;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Represents a bidirectionally-measured Otdr event, where the measurement represents
    /// the averaging of the bidir measurements performed in each direction.
    /// The averaging takes place for all event information such as link-based loss,
    /// location, reflectance, pass/fail results.
    /// Each event is associated also with a wavelength. If this is connected to another
    /// event at the same location that has a different wavelength there will be two
    /// OtdrBidirAvgEvent instances representing that modeled measurement, one for each
    /// wavelength.
    /// </summary>
    public class OtdrBidirAvgEvent
    {
        /// <summary>
        /// Construct a new empty instance.
        /// </summary>
        public OtdrBidirAvgEvent()
        {
            m_wavelength = 0;

        }   // end constructor

        /// <summary>
        /// Wavelength in nm at which this event was measured.
        /// </summary>
        public float Wavelength { get { return m_wavelength; } set {m_wavelength = value; } }

        /// <summary>
        /// status indicates whether the averaged result is Fail or Pass.
        /// </summary>
        public ResultStatus Status
        {
            get
            {
                if (m_lossMsmtAvg == null)
                    return ResultStatus.NotSet;

                return m_lossMsmtAvg.Status;

            }   // end get()
        }

        /// <summary>
        /// The Loss measurement for end 1. This must be set before the fiberEnd is set.
        /// </summary>
        public SingleMeasurement LossMsmtEnd1 { get { return m_lossMsmtEnd1; } set { 
                m_lossMsmtEnd1 = value;
                if (m_lossMsmtEnd1 != null)
                {
                    // The end measurement is forced to the averaged link-loss type, so a caller
                    // cannot store another type here.
                    if ( m_lossMsmtEnd1.MeasurementType != (int)OtdrTest.OtdrMsmtType.LossEvent )
                        m_lossMsmtEnd1.MeasurementType = (int)OtdrTest.OtdrMsmtType.LossEvent;
                    if (m_lossMsmtEnd1.FiberEnd != FiberEnd.End1 )
                        m_lossMsmtEnd1.FiberEnd = FiberEnd.End1;
                }   // end if we have a valid value
            }   // end set
        }

        /// <summary>
        /// The Loss measurement for end 2. This must be set before the fiberEnd is set.
        /// </summary>
        public SingleMeasurement LossMsmtEnd2 { get { return m_lossMsmtEnd2; } set
            {
                m_lossMsmtEnd2 = value;
                if (m_lossMsmtEnd2 != null)
                {
                    if (m_lossMsmtEnd2.MeasurementType != (int)OtdrTest.OtdrMsmtType.LossEvent)
                        m_lossMsmtEnd2.MeasurementType = (int)OtdrTest.OtdrMsmtType.LossEvent;
                    if (m_lossMsmtEnd2.FiberEnd != FiberEnd.End2)
                        m_lossMsmtEnd2.FiberEnd = FiberEnd.End2;
                }   // end if we have a valid value
            }   // end set
        }

        /// <summary>
        /// The Loss measurement for the averaging of end 1 and end 2. This must be set before the fiberEnd is set.
        /// </summary>
        public SingleMeasurement LossMsmtAvg { get { return m_lossMsmtAvg; } set
            {
                m_lossMsmtAvg = value;
                if (m_lossMsmtAvg != null)
                {
                    // Unlike the end setters, the FiberEnd of the averaged measurement is left as
                    // it was given.
                    if (m_lossMsmtAvg.MeasurementType != (int)OtdrTest.OtdrMsmtType.LossEvent)
                        m_lossMsmtAvg.MeasurementType = (int)OtdrTest.OtdrMsmtType.LossEvent;
                }   // end if we have a valid value

            }   // end set
        }

        /// <summary>
        /// This function is here to solve an issue in which the test was run with a test from an older version of the
        /// software. The fix is to recalculate the averaged values. If all three values are presenet and the 
        /// data was corrupted, the data will be fixed. If only two values are provided as end1 and end2, those values
        /// will have been calculated online by the tester - and are assumed accurate. The averaged loss will be calculated
        /// for display purposes, but will not be saved as a server value.
        /// </summary>
        /// <returns>true if the averaged value was revised; false if no change was necessary.</returns>
        public bool FixErrors()
        {
            // keep them as nan so the final result will be nan.
            double end1loss = (m_lossMsmtEnd1 != null && m_lossMsmtEnd1.Measured != null) ? m_lossMsmtEnd1.Measured.Value : double.NaN;
            double end2loss = (m_lossMsmtEnd2 != null && m_lossMsmtEnd2.Measured != null) ? m_lossMsmtEnd2.Measured.Value : double.NaN;
            double avgloss = (m_lossMsmtAvg != null && m_lossMsmtAvg.Measured != null) ? m_lossMsmtAvg.Measured.Value : double.NaN;

            // The average is only recomputed when both ends have a value; with only one end, or
            // with neither, nothing changes and the method returns false.
            if (!double.IsNaN(end1loss) && !double.IsNaN(end2loss))
            {
                // calculate it
                double correctavgloss = (end1loss + end2loss) / 2.0;
                // Gives the gap between the stored and the recomputed average. When no average is
                // stored the gap is the recomputed value itself, so it is nonzero unless that
                // value is zero. Example: end1 0.30, end2 0.40 gives 0.35; a stored 0.50 gives a
                // gap of 0.15.
                double incorrectresult = double.IsNaN(correctavgloss) ? 0.0 : (double.IsNaN(avgloss) ? correctavgloss : avgloss - correctavgloss);
                // Gaps within 0.0001 either way count as equal, which avoids rewrites from float
                // rounding. With no average measurement there is nothing to update, so the result
                // is false even when the gap is large.
                if ( m_lossMsmtAvg != null && (incorrectresult > 0.0001f || incorrectresult < -0.0001f) )
                {
                    // set it
                    m_lossMsmtAvg.UpdateMeasuredValue(correctavgloss);

                    return true;
                }   // end if we have a difference

            }   // end if not an error condition and can fix it

            return false;   // no change needed
        }   // end FixErros

        /// <summary>
        /// Check for likeness of another instance to this instance.
        /// </summary>
        /// <param name="other">other instance to check.</param>
        /// <returns>true if like, else false.</returns>
        public bool IsSameAs(OtdrBidirAvgEvent other)
        {
            if (other == null)
                return false;   // :(

            // check for difference
            if (other.m_wavelength != this.m_wavelength)
                return false;
            if (other.m_isPatchCord != this.m_isPatchCord)
                return false;
            // Each measurement matches only when both are null or both are set and IsSameAs says
            // so; one set and one null is a difference.
            if (other.m_lossMsmtEnd1 != null && this.m_lossMsmtEnd1 != null)
            {
                if (!other.m_lossMsmtEnd1.IsSameAs(this.m_lossMsmtEnd1))
                    return false;
            }
            else if (other.m_lossMsmtEnd1 != null || this.m_lossMsmtEnd1 != null)
                return false;   // one is not set, the other is set

            if (other.m_lossMsmtEnd2 != null && this.m_lossMsmtEnd2 != null)
            {
                if (!other.m_lossMsmtEnd2.IsSameAs(this.m_lossMsmtEnd2))
                    return false;
            }
            else if (other.m_lossMsmtEnd2 != null || this.m_lossMsmtEnd2 != null)
                return false;   // one is not set, the other is set

            if (other.m_lossMsmtAvg != null && this.m_lossMsmtAvg != null)
            {
                if (!other.m_lossMsmtAvg.IsSameAs(this.m_lossMsmtAvg))
                    return false;
            }
            else if (other.m_lossMsmtAvg != null || this.m_lossMsmtAvg != null)
                return false;   // one is not set, the other is set

            return true;

        }   // end IsSameAs

        #region public Prop fns
        /// <summary>
        /// Null when no averaged measurement is set; the margin always comes from the average,
        /// never from an end.
        /// </summary>
        public MeasParam Margin { get { return (m_lossMsmtAvg != null) ? m_lossMsmtAvg.Margin : null; } }

        /// <summary>
        /// Indicates whether this is an 100% patchcord that was connected at the time of the Otdr test.
        /// </summary>
        public bool IsPatchCordEvent { get { return m_isPatchCord; } set { m_isPatchCord = value; } }
        #endregion public Prop fns

        #region public Pack/Unpack fns
        /// <summary>
        /// Packs data content into the serializer binary stream. packFile must be open
        /// for output at current position. Call PrepareForSaving() first; then
        /// Pack(). Files are stored on disk with the LittleEndian(Intel) processor
        /// order, so written data needs to be ordered that way.
        /// </summary>
        /// <returns>true if pack was successful, else false.</returns>
        public bool Pack(BinaryWriter bw)
        {
            // The file layout is the wavelength (float), the patch-cord flag, then End1, End2 and
            // Avg, each as a presence bool followed by its data when true. Unpack reads the same
            // fields in the same order.
            using (Log.StartContext("Packing Otdr bidir averaged event for wavelength " + m_wavelength.ToString()))
            {
                if (bw == null)
                {
                    Log.ErrMsg("Internal error: null binary writer");
                    return false;
                }

                try
                {
                    // store the wavelength
                    bw.Write(m_wavelength);

                    // store whether this is a patch cord
                    bw.Write(m_isPatchCord);
                    // Packing stops at the first measurement that fails to serialize, so the
                    // stream may hold a partial record when this returns false.
                    SerializeStatus status = SerializeStatus.NotSet;

                    // The presence flag must be written even for a null measurement, because
                    // Unpack reads one bool per slot before deciding whether to read data.
                    if (m_lossMsmtEnd1 != null)
                    {
                        bw.Write(true);
                        status = m_lossMsmtEnd1.Serialize(bw);
                        if (status != SerializeStatus.OK)
                        {
                            Log.ErrMsg(status.ToString());
                            return false;
                        }
                    }
                    else
                        bw.Write(false);

                    if (m_lossMsmtEnd2 != null)
                    {
                        bw.Write(true);
                        status = m_lossMsmtEnd2.Serialize(bw);
                        if (status != SerializeStatus.OK)
                        {
                            Log.ErrMsg(status.ToString());
                            return false;
                        }
                    }
                    else
                        bw.Write(false);

                    if (m_lossMsmtAvg != null)
                    {
                        bw.Write(true);
                        status = m_lossMsmtAvg.Serialize(bw);
                        if (status != SerializeStatus.OK)
                        {
                            Log.ErrMsg(status.ToString());
                            return false;
                        }
                    }
                    else
                        bw.Write(false);
                }
                catch (Exception ex)
                {
                    Log.ErrMsg("Exception: " + ex.ToString());
                    return false;
                }

                return true;

            }   // end using log context

        }   // end Pack()

        /// <summary>
        /// Unpacks data from serializer binary stream into container data and spare area.
        /// packFile must be open and positioned correctly (directly after the structure).
        /// Files are stored on disk with the LittleEndian(Intel) processor
        /// order, so read data needs to be ordered that way.
        /// </summary>
        /// <returns>true if unpack was successful, else false.</returns>
        public bool Unpack(BinaryReader br)
        {
            using (Log.StartContext("Unpacking Otdr bidir averaged event "))
            {
                if (br == null)
                {
                    Log.ErrMsg("Internal error: null binary reader");
                    return false;
                }

                try
                {
                    // read wavelength
                    m_wavelength = br.ReadSingle();
                    Log.AddContextDetail(m_wavelength.ToString(), "Wavelenth");

                    // read the patch cord flag
                    m_isPatchCord = br.ReadBoolean();

                    SerializeStatus status = SerializeStatus.NotSet;
                    // When a presence flag is false the field keeps whatever it held before, so
                    // unpacking into a used instance can leave old measurements in place.
                    if (br.ReadBoolean())
                    {
                        m_lossMsmtEnd1 = new SingleMeasurement();
                        status = m_lossMsmtEnd1.Deserialize(br);
                        if (status != SerializeStatus.OK)
                        {
                            Log.ErrMsg(status.ToString());
                            return false;
                        }
                    }

                    if (br.ReadBoolean())
                    {
                        m_lossMsmtEnd2 = new SingleMeasurement();
                        status = m_lossMsmtEnd2.Deserialize(br);
                        if (status != SerializeStatus.OK)
                        {
                            Log.ErrMsg(status.ToString());
                            return false;
                        }
                    }

                    if (br.ReadBoolean() )
                    {
                        m_lossMsmtAvg = new SingleMeasurement();
                        status = m_lossMsmtAvg.Deserialize(br);
                        if (status != SerializeStatus.OK)
                        {
                            Log.ErrMsg(status.ToString());
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Stream errors such as end-of-stream are caught here and turned into a false
                    // result.
                    Log.ErrMsg("Exception: " + ex.ToString());
                    return false;
                }

                return true;

            }   // end  Log.StartContext

        }   // end Unpack()


        #endregion public Pack/Unpack fns

        #region Private Data
        private float m_wavelength;
        private bool m_isPatchCord;
        private SingleMeasurement m_lossMsmtEnd1;
        private SingleMeasurement m_lossMsmtEnd2;
        private SingleMeasurement m_lossMsmtAvg;

        #endregion Private Data

    }   // end class OtdrBidirAvgEvent

}
