/*
 * Serializes saved OTDR spans and tracks the edit state of a span. OtdrSpan10_1 packs the fiber
 * end, start and stop locations, a list of per-wavelength OtdrSpanMeasurements10_1 records, and
 * from version 3 a full-trace flag. Each per-wavelength record packs a wavelength, a fiber end and
 * an OtdrOverallResults. The same methods write or read, and values are assigned back only when a
 * reader is given. OtdrSpanState is a small state machine driven by UpdateState when a span is
 * assigned, and by Saved and RestoredToTesterSpan.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    public class OtdrSpan10_1 : OtdrSerializer
    {
        public OtdrSpanLocation     Location;
        public List<OtdrSpanMeasurements10_1>  WavelengthMsmts;
        /// <summary>
        /// Only version 3 data carries this flag; unpacking version 2 leaves it at its existing
        /// value.
        /// </summary>
        public bool                FullTrace; // whether or not this span has the full trace (laser v7.9b+)

        /// <summary>
        /// Version written. PackUnpackData accepts 2 and 3 and rejects any other version with
        /// InternalError, leaving the object unchanged.
        /// </summary>
        protected override int CurrentVersion { get { return 3; } }

        /// <summary>
        /// The sequence of PackUnpack calls is the binary layout: end, start, stop, list, then the
        /// flag. Reading must follow the same order.
        /// </summary>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            if (version < 2 || version > 3)
            {
                status = SerializeStatus.InternalError;
                Log.ErrMsg("Trying to unpack a span of version different than 2 or 3");
                return;
            }
            if (Location == null)
            {
                Location = new OtdrSpanLocation();
            }

            // The fiber end travels as an int. On read it is applied only if it names a defined
            // FiberEnd, otherwise Location.End keeps its value.
            int iFiberEnd = (int)Location.End;
            OtdrSerializer.PackUnpack(ref iFiberEnd, writer, reader);
            if (reader != null && Enum.IsDefined(typeof(FiberEnd), iFiberEnd))
            {
                Location.End = (FiberEnd)iFiberEnd;
            }

            OtdrSerializer.PackUnpack(ref Location.Start, ref status, writer, reader);
            OtdrSerializer.PackUnpack(ref Location.Stop, ref status, writer, reader);

            // Packed through a base-type list. The factory creates elements when reading, and
            // afterwards WavelengthMsmts is rebuilt from only the elements that are
            // OtdrSpanMeasurements10_1.
            List<OtdrSerializer> l = new List<OtdrSerializer>();
            if (WavelengthMsmts == null)
            {
                WavelengthMsmts = new List<OtdrSpanMeasurements10_1>();
            }
            l.AddRange(WavelengthMsmts);
            OtdrSerializer.PackUnpack(l, ref status, () =>
            {
                return new OtdrSpanMeasurements10_1();
            }, writer, reader, "Wavelength Measurements 10.1");
            if (reader != null)
            {
                WavelengthMsmts = new List<OtdrSpanMeasurements10_1>();
                foreach (OtdrSerializer obj in l)
                {
                    OtdrSpanMeasurements10_1 spanMsmts = obj as OtdrSpanMeasurements10_1;
                    if (spanMsmts != null)
                    {
                        WavelengthMsmts.Add(spanMsmts);
                    }
                }
            }
            if (version == 3) // laser v7.9b
            {
                OtdrSerializer.PackUnpack(ref FullTrace, writer, reader);
            }
        }
    }

    public class OtdrSpanMeasurements10_1 : OtdrSerializer
    {
       public int                  Wavelength;
       public FiberEnd             End;
       public OtdrOverallResults   SpanMeasurements;

        /// <summary>
        /// Version 2. PackUnpackData does not branch on version, so the layout is the same for
        /// every version it sees.
        /// </summary>
        protected override int CurrentVersion { get { return 2; } }

        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            // Local copies are packed. On read they are assigned back, with the end applied only
            // when it names a defined FiberEnd.
            int iend = (int)End;
            OtdrSerializer uspanMsmts = SpanMeasurements;

            OtdrSerializer.PackUnpack(ref Wavelength, writer, reader);
            OtdrSerializer.PackUnpack(ref iend, writer, reader);

            // The factory supplies a new OtdrOverallResults when one is read, and the result is
            // cast back after packing.
            OtdrSerializer.PackUnpack(ref uspanMsmts, ref status, () =>
            {
                return new OtdrOverallResults();
            }, writer, reader, "OtdrOverallResults");
            if (reader != null)
            {
                SpanMeasurements = uspanMsmts as OtdrOverallResults;
            }

            if (reader != null && Enum.IsDefined(typeof(FiberEnd), iend))
            {
               End = (FiberEnd)iend;
            }
        }
    }

    /// <summary>
    /// Span lifecycle that starts Invalid and changes only through UpdateState, Saved and
    /// RestoredToTesterSpan.
    /// </summary>
    public class OtdrSpanState
    {
        public enum State
        {
            Invalid,
            Modified,
            Deleted,
            Saved,
            Tester,
            TesterModified,
            TesterDeleted,
            TesterRestored,
            TesterModifiedSaved,
            TesterDeletedSaved,
        }

        /// <summary>
        /// The span assignment UpdateState reacts to; None changes nothing.
        /// </summary>
        public enum Action
        {
            None,
            SavedSpanSet,
            TesterSpanSet,
            SpanSet,
        }

        public OtdrSpanState()
        {
            m_state = State.Invalid;
        }

        public OtdrSpanState Clone()
        {
            return new OtdrSpanState() { m_state = this.m_state };
        }

        public override string ToString()
        {
            return m_state.ToString();
        }

        public bool IsInvalid { get { return m_state == State.Invalid; } }
        public bool IsTester { get { return m_state == State.Tester; } }
        public bool IsModified { get { return m_state == State.Modified; } }
        public bool IsDeleted { get { return m_state == State.Deleted; } }
        public bool IsTesterModified { get { return m_state == State.TesterModified; } }
        public bool IsTesterDeleted { get { return m_state == State.TesterDeleted; } }
        public bool IsTesterRestored { get { return m_state == State.TesterRestored; } }
        /// <summary>
        /// True in the Saved state.
        /// </summary>
        public bool IsModifiedSaved { get { return m_state == State.Saved; } }
        public bool IsTesterModifiedSaved { get { return m_state == State.TesterModifiedSaved; } }
        public bool IsTesterDeletedSaved { get { return m_state == State.TesterDeletedSaved; } }

        /// <summary>
        /// Exactly the five states that Saved moves on; all other states are left alone by a save.
        /// </summary>
        public bool IsUnsaved { get { return IsModified || IsDeleted || IsTesterModified || IsTesterDeleted || IsTesterRestored; } }
        /// <summary>
        /// The Tester modified and deleted states, saved or not; RestoredToTesterSpan is the call
        /// that leads back toward Tester.
        /// </summary>
        public bool IsTesterSpanRestorable { get { return IsTesterModified || IsTesterDeleted || IsTesterModifiedSaved || IsTesterDeletedSaved;  } }
        public bool IsDeletedTesterSpan { get { return IsTesterDeleted || IsTesterDeletedSaved; } }

        /// <summary>
        /// Called after a save: Modified → Saved, Deleted → Invalid, TesterDeleted and
        /// TesterModified → their Saved forms, TesterRestored → Tester. The remaining states are
        /// unchanged.
        /// </summary>
        public void Saved()
        {
            switch(m_state)
            {
                case State.Modified:
                    m_state = State.Saved;
                    break;
                case State.Deleted:
                    m_state = State.Invalid;
                    break;
                case State.TesterDeleted:
                    m_state = State.TesterDeletedSaved;
                    break;
                case State.TesterModified:
                    m_state = State.TesterModifiedSaved;
                    break;
                case State.TesterRestored:
                    m_state = State.Tester;
                    break;
                case State.Saved:
                case State.Tester:
                    // not sure how this can happen - do not take any action
                    break;
            }
        }

        public void RestoredToTesterSpan()
        {
            m_state = State.TesterRestored;
        }

        public void UpdateState(bool savedSpanSet = false, bool testerSpanSet = false, bool spanSet = false, bool spanIsInvalid = false, bool spanIsSameAsSaved = false, bool spanIsSameAsTester = false)
        {
            // When several flags are set, savedSpanSet wins over testerSpanSet, which wins over
            // spanSet; all false does nothing.
            Action action = savedSpanSet ? Action.SavedSpanSet : (testerSpanSet ? Action.TesterSpanSet : (spanSet ? Action.SpanSet : Action.None));
            UpdateState(action, spanIsInvalid, spanIsSameAsSaved, spanIsSameAsTester);
        }

        private void UpdateState(Action action, bool spanIsInvalid = false, bool spanIsSameAsSaved = false, bool spanIsSameAsTester = false)
        {
            switch(action)
            {
                // A saved span is applied only from Invalid or Tester. An invalid span from Tester
                // is recorded as TesterDeletedSaved.
                case Action.SavedSpanSet:
                    switch(m_state)
                    {
                        case State.Invalid: m_state = spanIsInvalid ? State.Invalid : State.Saved; break;
                        case State.Tester: m_state = spanIsInvalid ? State.TesterDeletedSaved : State.TesterModifiedSaved; break;
                    }
                    break;
                case Action.TesterSpanSet:
                    // A tester span is adopted only while the state is still Invalid and the span
                    // is valid.
                    if(m_state == State.Invalid && !spanIsInvalid)
                    { 
                        m_state = State.Tester;
                    }
                    break;
                case Action.SpanSet:
                    // A user edit. For example, from Saved a different span gives Modified,
                    // setting the saved value again gives Saved, and an invalid span gives
                    // Deleted.
                    switch(m_state)
                    { 
                        case State.Invalid: m_state = spanIsInvalid ? State.Invalid : State.Modified; break;
                        case State.Modified: m_state = spanIsInvalid ? State.Invalid : State.Modified; break;
                        case State.Saved: m_state = spanIsInvalid ? State.Deleted : (spanIsSameAsSaved ? State.Saved : State.Modified); break;
                        case State.Deleted: m_state = spanIsSameAsSaved ? State.Saved : (spanIsInvalid ? State.Deleted : State.Modified); break;
                        case State.Tester: m_state = spanIsInvalid ? State.TesterDeleted  : (spanIsSameAsTester ? State.Tester : State.TesterModified); break;
                        case State.TesterModified: m_state = spanIsInvalid ? State.TesterDeleted : (spanIsSameAsTester ? State.Tester : State.TesterModified); break;
                        // Checks run in order: matching the tester copy first, then invalid, then
                        // matching the saved copy. So a span equal to both copies becomes
                        // TesterRestored.
                        case State.TesterModifiedSaved: m_state = spanIsSameAsTester ? State.TesterRestored : (spanIsInvalid ? State.TesterDeleted : (spanIsSameAsSaved ? State.TesterModifiedSaved : State.TesterModified)); break;
                        case State.TesterDeleted: m_state = spanIsSameAsTester ? State.Tester : (spanIsInvalid ? State.TesterDeleted : State.TesterModified); break;
                        case State.TesterDeletedSaved: m_state = spanIsSameAsTester ? State.TesterRestored : (spanIsInvalid ? State.TesterDeletedSaved : State.TesterModified); break;
                        case State.TesterRestored:
                            // Here invalid is tested first, then the saved copy, then the tester
                            // copy. So a span equal to both copies becomes TesterModifiedSaved.
                            m_state = spanIsInvalid ? State.TesterDeleted : (spanIsSameAsSaved ? State.TesterModifiedSaved : (spanIsSameAsTester ? State.TesterRestored : State.TesterModified));
                            break;
                    }
                    break;
            }
        }

        private State m_state;
    }
}
