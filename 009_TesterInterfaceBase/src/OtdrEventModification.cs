using System;
using System.IO;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Container for describing a modification of one Otdr event. The mod describes an event
    /// as a location alone, or location plus event type and (if that type is splitter) the
    /// splitter ratio. The mod also has the modification type (add event, delete event,
    /// change event type to the type described in newType, edit the note), and a note string.
    /// This mod also describes which fiber-end the event affected and on which wavelength.
    /// </summary>
    public class OtdrEventModification : OtdrSerializer
    {
        /// <summary>
        /// Modification types for mods that editors make to an Otdr result event.
        /// </summary>
        public enum ModType
        {
            NotSet = 0,
            Add = 1,
            Delete = 2,
            ChangeType = 3,
            EditNote = 4,
            UndoModification = 5,
        };
        /// <summary>
        /// A wavelength sentinel that marks a mod as applying to the merged event rather than one
        /// measured wavelength.
        /// </summary>
        public const int WAVELENGTH_FOR_MERGED_EVENT = 1234567;
        /// <summary>
        /// The value is declared as a float literal, so it holds the float's nearest value to 0.35
        /// rather than exactly 0.35.
        /// </summary>
        public const double DELETABLE_LOSS_THRESHOLD = 0.35f;

        /// <summary>
        /// Describes results of an Otdr event modification.
        /// </summary>
        public enum Result
        {
            Success = 0,
            LossTooHiToDeleteTest,
            EventTypeNotAllowed,
            NoEventToEdit,
            EventAlreadyExists,
            InternalError,
        };

        /// <summary>
        /// Callback format to get status or notice of results after modifying applies a mod.
        /// </summary>
        /// <param name="notifyType">result of a notification.</param>
        /// <param name="eventMod">this mod instance.</param>
        /// <param name="eventLocation">the location of the mod.</param>
        /// <returns>true to continue, false to abort whatever is being done.</returns>
        public delegate bool NotifyCallback(Result notifyType, OtdrEventModification eventMod, MeasParam eventLocation, OtdrEvent.EventType eventBeingProcessed = OtdrEvent.EventType.NotSet);

        /// <summary>
        /// factory to create a new instance.
        /// </summary>
        public static OtdrEventModification CreateNewObject() { return new OtdrEventModification(); }


        /// <summary>
        /// Bump this whenever PackUnpackData changes its field order. Older versions are still read
        /// through the version checks in that method.
        /// </summary>
        protected override int CurrentVersion { get { return 5; } }

        /// <summary>
        /// Reworked merge function that takes into account an InProcess mod that needs to be 
        /// replaced - so that duplicates of the same will not exist, and to not prune events that
        /// were modified outside of InProcess and are being edited in a different mod each time.
        /// newMod is the mod that came along later on, and needs to be merged with the previous mod in the list (prevMod).
        /// </summary>
        /// <param name="newMod"></param>
        /// <param name="prevMod"></param>
        /// <returns></returns>
        public static OtdrEventModification MergeNewAndPrevious(OtdrEventModification newMod, OtdrEventModification prevMod )
        {
            // nulls cannot be merged - must have at least newMod; could be all we have
            if (newMod != null && prevMod != null)
            {
                // special cases first

                // A previous Add and a new Delete will cancel out
                if (prevMod.ModifyType == ModType.Add && newMod.ModifyType == ModType.Delete)
                {
                    // An Add followed by a Delete cancels out, so both are replaced by one Undo
                    // that carries the new mod's location, wavelength and end.
                    return UndoModification(newMod) ;
                }   // end if prev Add new Delete

                // a change type previous followed by a new (Undo)Change back to the original type cancels the previous out
                if (prevMod.ModifyType == ModType.ChangeType && 
                    newMod.ModifyType == ModType.ChangeType &&
                    newMod.EventTypeNew == prevMod.EventTypeOriginal &&
                    (newMod.EventTypeNew != OtdrEvent.EventType.Splitter || newMod.SplitterRatioNew == prevMod.SplitterRatioOriginal) )
                {
                    // When the type is reverted and there is no note, the result is a plain undo.
                    // When a note exists it survives as an EditNote with the original-type fields
                    // cleared.
                    if (string.IsNullOrEmpty(newMod.Note) )
                        return UndoModification(newMod);

                    // change the type to an edit note
                    newMod.ModifyType = ModType.EditNote;
                    newMod.EventTypeOriginal = OtdrEvent.EventType.NotSet;
                    newMod.SplitterRatioOriginal = 0;

                    return newMod;

                }   // end if change back to original type

                // a editnote previous followed by a new editnote of an empty string cancels the previous out
                if (prevMod.ModifyType == ModType.EditNote && newMod.ModifyType == ModType.EditNote &&
                    !String.IsNullOrEmpty(prevMod.Note) && String.IsNullOrEmpty(newMod.Note))
                    return UndoModification(newMod);

                // if the previous is an Add type and the new one is not, then the new one must be an Add
                if (prevMod.IsAddtionModifyType && !newMod.IsAddtionModifyType &&
                    !newMod.IsUndoModificationType )
                {
                    // don't clear the note
                    newMod.ModifyType = ModType.Add;
                    newMod.EventTypeOriginal = OtdrEvent.EventType.NotSet;
                    newMod.SplitterRatioOriginal = 0;
                    return newMod;
                }
                else if ( prevMod.IsEventTypeChangeModifyType && newMod.IsNoteOnlyModifyType )
                {
                    // apply the new note to the previous change type (update the previous mod)
                    prevMod.Note = newMod.Note;
                    return prevMod;
                }
                else if ( prevMod.IsEventTypeChangeModifyType && newMod.IsEventTypeChangeModifyType )
                {
                    // the new one changes the type further; still use the original type of the first one, so
                    // we can be consistent in showing the original vs. the new event type
                    newMod.EventTypeOriginal = prevMod.EventTypeOriginal;
                    newMod.SplitterRatioOriginal = prevMod.SplitterRatioOriginal;
                    return newMod;
                }
                else if (prevMod.IsEventTypeChangeModifyType && newMod.IsDeletionModifyType)
                {
                    // the new one is a deletion; there was a previous change type.
                    // make it look like the new one is a deletion of the original; it will be ignored
                    // on the server side.
                    newMod.EventTypeNew = newMod.EventTypeOriginal = prevMod.EventTypeOriginal;
                    newMod.SplitterRatioNew = newMod.SplitterRatioOriginal = prevMod.SplitterRatioOriginal;
                    return newMod;
                }

                // else use the new (cumulative) one (including if the new one is the Undo)
            }   // end if we have both mods

            // else use the one we have - or null if no mods:
            return newMod;

        }   // end MergeNewAndPrevious

        /// <summary>
        /// describe which event types can be added manually.
        /// </summary>
        public static OtdrEvent.EventType[] AllowableEventTypesToAdd
        {
            get
            {
                // Each call returns a fresh array, so callers may change it without affecting
                // others.
                return new OtdrEvent.EventType[] { OtdrEvent.EventType.Splice, OtdrEvent.EventType.ApcConnector };

            }   // end AllowableEventTypesToAdd
        }

        /// <summary>
        /// List of event types that can be described when a connector type is being changed to something else.
        /// </summary>
        public static OtdrEvent.EventType[] AllowableEventTypesToChangeTo
        {
            get
            {
                return new OtdrEvent.EventType[] { OtdrEvent.EventType.Splice, OtdrEvent.EventType.ApcConnector, OtdrEvent.EventType.Splitter, };

            }   // end AllowableEventTypesToChangeTo
        }

        /// <summary>
        /// List of event types that can be described when a detected event type is being changed to something else.
        /// </summary>
        public static OtdrEvent.EventType[] AllowableEventTypesToEdit
        {
            get
            {
                return new OtdrEvent.EventType[] { OtdrEvent.EventType.Splice, OtdrEvent.EventType.ApcConnector, OtdrEvent.EventType.Splitter,
                                                   OtdrEvent.EventType.Loss, OtdrEvent.EventType.Gainer, OtdrEvent.EventType.Reflective,
                                                   OtdrEvent.EventType.Ghost, OtdrEvent.EventType.GhostSource, OtdrEvent.EventType.Hidden };

            }   // end AllowableEventTypesToChangeTo
        }


        /// <summary>
        /// Find out if the event type is one that can be changed - detected events.
        /// </summary>
        /// <param name="eventType">type to find-out about</param>
        /// <returns>if true, the type if found in the list of changeable types.</returns>
        public static bool IsEventTypeChangeable(OtdrEvent.EventType eventType)
        {
            // The check is linear over the fixed edit list; type values not in that list are not
            // changeable.
            List<OtdrEvent.EventType> list = new List<OtdrEvent.EventType>(AllowableEventTypesToEdit);
            return (list.IndexOf(eventType) != -1);
        }   // end IsEventTypeChangeable

        /// <summary>
        /// describe an undo to a mod.
        /// </summary>
        public static OtdrEventModification UndoModification(OtdrEventModification mod)
        {
            // A null mod gives null. A null originating location stays null in the undo mod.
            if (mod != null)
                return new OtdrEventModification() { ModifyType = ModType.UndoModification,
                    OriginatingLocation = (mod.OriginatingLocation != null) ? mod.OriginatingLocation.Clone() : null,
                    Location = (mod.Location != null) ? mod.Location.Clone() as MeasParam : null,
                    Wavelength = mod.Wavelength,
                    End = mod.End
                };
            return null;
        }

        /// <summary>
        /// Empty constructor to create a new empty result instance.
        /// </summary>
        public OtdrEventModification()
        {
            m_note = "";
        }   // end constructor

        /// <summary>
        /// Full constructor to create a new result instance.
        /// </summary>
        /// <param name="modDate">date single mod was made</param>
        /// <param name="type">modification was of type</param>
        /// <param name="locationParam">param containing unit m,ft,km,ky</param>
        /// <param name="end">modification is on end</param>
        /// <param name="wavelength">modification is on wavelength</param>
        public OtdrEventModification(DateTime modDate, ModType type, OtdrEventModLocation origLocation, FiberEnd end, int wavelength)
        {
            m_modDate = modDate;
            m_modType = type;
            m_end = end;
            m_wavelength = wavelength;
            // The location is cloned, so later changes to the caller's object do not reach this
            // mod.
            m_originatingLocation = (origLocation != null) ? origLocation.Clone() : null;
            m_note = "";

        }   // end constructor

        /// <summary>
        /// Full constructor to create a new result instance.
        /// </summary>
        /// <param name="modDate">date single mod was made</param>
        /// <param name="type">modification was of type</param>
        /// <param name="locationParam">param containing unit m,ft,km,ky</param>
        /// <param name="end">modification is on end</param>
        /// <param name="wavelength">modification is on wavelength</param>
        public OtdrEventModification(DateTime modDate, ModType type, MeasParam origLocationParam, FiberEnd end, int wavelength)
        {
            m_modDate = modDate;
            m_modType = type;
            m_end = end;
            m_wavelength = wavelength;
            // The tolerance is 0.0 and marked as not user-set, which is the same default as the
            // other constructors leave.
            m_originatingLocation = new OtdrEventModLocation(origLocationParam, end, 0.0, false);
            m_note = "";

        }   // end constructor

        /// <summary>
        /// constructor for full modparam - units and location etc
        /// </summary>
        /// <param name="modDate">date single mod was made</param>
        /// <param name="type">modification was of type</param>
        /// <param name="eventType">describing type of event when type is change</param>
        /// <param name="origLocation">the original event location</param>
        /// <param name="fiberEnd">modification is on end</param>
        /// <param name="splitterRatioBase10">if eventType is splitter, this is the ratio</param>
        /// <param name="note">note describing modification</param>
        /// <param name="originalType">original type when type is change</param>
        /// <param name="originalRatio">original splitter ratio base 10 for value</param>
        /// <param name="wavelength">wavelength measurment value - 1234567 for merged event</param>
        public OtdrEventModification(DateTime modDate, ModType type, OtdrEvent.EventType eventType, OtdrEventModLocation origLocation,
            FiberEnd end, int wavelength, int splitterRatio, string note = "", OtdrEvent.EventType originalType = OtdrEvent.EventType.NotSet,
            int originalRatio = 0)
        {
            m_modDate = modDate;
            m_modType = type;
            m_originatingLocation = (origLocation != null) ? origLocation.Clone() : null;
            m_end = end;
            m_wavelength = wavelength;
            m_eventType = eventType;
            m_splitterRatio = splitterRatio;
            m_note = note;

            // when type is 'change', the original event type is required also
            m_eventTypeOriginal = originalType;
            m_splitterRatioOriginal = originalRatio;

        }   // end constructor

        /// <summary>
        /// make a copy that is a clone of this mod.
        /// </summary>
        /// <returns>new instance with the same content as the original.</returns>
        public OtdrEventModification Clone()
        {
            // This constructor clones the originating location again, so the copy shares no
            // location object with this mod.
            return new OtdrEventModification(m_modDate, m_modType, m_eventType, m_originatingLocation,
                m_end, m_wavelength, m_splitterRatio, m_note, m_eventTypeOriginal, m_splitterRatioOriginal);

        }   // end Clone()

        /// <summary>
        /// Describe a mod.
        /// </summary>
        /// <returns>a string with the mod information.</returns>
        public override string ToString()
        {
            // Any end other than BidirAvg or End1, including None, is shown as End2.
            string endType = (m_end == FiberEnd.BidirAvg) ? "Bidi" : ((m_end == FiberEnd.End1) ? "End1" : "End2");
            string wavelength = IsMergedEvent ? "Merged Event" : string.Format("{0}nm",m_wavelength);
            string eventType = (m_eventType == OtdrEvent.EventType.Splitter) ? string.Format("Splitter 1x{0}", m_splitterRatio) : string.Format("{0}", m_eventType);

            return string.Format("'{0}' Event mod originating at [{1}] for {2} {3} event of type {4}",m_modType,m_originatingLocation,wavelength,endType,eventType);

        }   // end ToString()


        /// <summary>
        /// Modification type that identifies the action taken by the change.
        /// </summary>
        public ModType ModifyType { get { return m_modType; } set { m_modType = value; } }

        public bool IsAddtionModifyType { get { return m_modType == ModType.Add; } }
        public bool IsDeletionModifyType { get { return m_modType == ModType.Delete; } }
        public bool IsEventTypeChangeModifyType { get { return m_modType == ModType.ChangeType; } }
        public bool IsNoteOnlyModifyType { get { return m_modType == ModType.EditNote; } }
        public bool IsUndoModificationType { get { return m_modType == ModType.UndoModification; } }

        /// <summary>
        /// Date that original modification was made.
        /// </summary>
        public DateTime ModifyDate { get { return m_modDate; } }

        /// <summary>
        /// True when the location value is valid for comparison to trace length.
        /// </summary>
        public bool LocationIsValid { get { return (m_originatingLocation != null) ? m_originatingLocation.IsValid : false; } }

        /// <summary>
        /// Location of event start, which is when the reflective event starts or when
        /// non-reflective events starts to the right of its fron t transition.
        /// </summary>
        public MeasParam Location { get { return (m_originatingLocation != null) ? m_originatingLocation.LocParam : null; } set { if (m_originatingLocation != null) m_originatingLocation.LocParam = value; } }

        /// <summary>
        /// Location end, allowed to determine how to compare events by allowed tolerance values
        /// </summary>
        public FiberEnd LocationEnd { get { return (m_originatingLocation != null) ? m_originatingLocation.End : FiberEnd.None; } }

        /// <summary>
        /// Tolerance value for location not logically required to be in the same bucket.
        /// </summary>
        public MeasParam LocationTolerance { get { return (m_originatingLocation != null) ? m_originatingLocation.ToleranceParam : null; } set { m_originatingLocation.ToleranceParam = value; } }

        /// <summary>
        /// Units enum value for location.
        /// </summary>
        public MeasUnits LocationUnits { get { return (m_originatingLocation != null) ? m_originatingLocation.Units : MeasUnits.NotSet; } }

        /// <summary>
        /// Originating location for this modification event.
        /// </summary>
        public OtdrEventModLocation OriginatingLocation { get { return m_originatingLocation; } set { m_originatingLocation = value; } }

        /// <summary>
        /// Get the value stored for the tolerance (rounded value) converted
        /// to meters or ft accordingly.
        /// </summary>
        public double LocationToleranceValue
        {
            get { return (m_originatingLocation != null) ? m_originatingLocation.ToleranceValue : 0.0; }
            set { if ( m_originatingLocation != null ) m_originatingLocation.ToleranceValue = value; }
        }

        /// <summary>
        /// If true, tolerance is user-set
        /// </summary>
        public bool ToleranceIsUserSet { get { return (m_originatingLocation != null) ? m_originatingLocation.ToleranceIsUserSet : false; } }

        /// <summary>
        /// The fiber end that this mod applies to.
        /// </summary>
        public FiberEnd End { get { return m_end; } set { m_end = value; } }

        /// <summary>
        /// The wavelength in nanometers, to indicate which measurement this mod applies
        /// to. Can also be merged event value.
        /// </summary>
        public int Wavelength { get { return m_wavelength; } set { m_wavelength = value; } }

        /// <summary>
        /// Setting false does nothing; the wavelength keeps the sentinel until it is assigned a
        /// real value.
        /// </summary>
        public bool IsMergedEvent { get { return m_wavelength == WAVELENGTH_FOR_MERGED_EVENT; } set { if (value == true) m_wavelength = WAVELENGTH_FOR_MERGED_EVENT; } }

        /// <summary>
        /// The event type that results from this modification, if type is Add.
        /// </summary>
        public OtdrEvent.EventType EventTypeNew { get { return m_eventType; } set { m_eventType = value; } }

        /// <summary>
        /// The event type that results from this modification, if type is Delete.
        /// </summary>
        public OtdrEvent.EventType EventTypeOriginal { get { return m_eventTypeOriginal; } set { m_eventTypeOriginal = value; } }

        /// <summary>
        /// The ratio A to B where value is stored as 'A x 10' + 'B' for value A/B
        /// This value is applicable if the event type is a splitter.
        /// </summary>
        public int SplitterRatioNew { get { return m_splitterRatio; } set { m_splitterRatio = value; } }

        /// <summary>
        /// The ratio A to B where value is stored as 'A x 10' + 'B' for value A/B
        /// This value is applicable if the event type is a splitter.
        /// </summary>
        public int SplitterRatioOriginal { get { return m_splitterRatioOriginal; } set { m_splitterRatioOriginal = value; } }

        /// <summary>
        /// Note describing the modification.
        /// </summary>
        public string Note { get { return m_note; } set { m_note = value; } }


        /// <summary>
        /// returns true when the event type should result in an audit. Native information stored in this mod represents what we are changing.
        /// </summary>
        public bool IsEventTypeModified { get { return m_eventType != OtdrEvent.EventType.NotSet && m_eventType != m_eventTypeOriginal; } }

        /// <summary>
        /// returns true when the splitter ratio should result in an audit. Native information stored in this mod represents what we are changing.
        /// </summary>
        public bool IsSplitterRatioModified { get { return m_splitterRatio != m_splitterRatioOriginal; } }

        /// <summary>
        /// returns true when the note has changed from its previous in the database.
        /// </summary>
        public bool OnlyNoteModified { get { return !IsEventTypeModified && !IsSplitterRatioModified; } }

        /// <summary>
        /// Type is Splitter.
        /// </summary>
        public bool EventTypeIsSplitter { get { return m_eventType == OtdrEvent.EventType.Splitter; } }

        /// <summary>
        /// true when original type is splitter (to show before being modified)
        /// </summary>
        public bool EventTypeOriginalIsSplitter { get { return m_eventTypeOriginal == OtdrEvent.EventType.Splitter; } }

        /// <summary>
        /// The lengths are in meters.
        /// </summary>
        public bool IsMeters { get { return (m_originatingLocation != null) ? m_originatingLocation.IsMeters : true; } }

        /// <summary>
        /// True when the other mod is the sameas this instance.
        /// </summary>
        /// <param name="other">other instance to compare</param>
        /// <returns>true when same else false.</returns>
        public bool IsSameModification(OtdrEventModification other)
        {
            if (other != null)
            {
                // Locations are compared by value (OtdrEventModLocation's ==, then Param's == on the
                // location), so a clone counts as the same location.
                // Wavelength and date are not compared.
                if (m_originatingLocation != other.m_originatingLocation)
                    return false;
                if (m_end != other.m_end)
                    return false;
                if (m_modType != other.m_modType)
                    return false;
                if (m_eventType != other.m_eventType)
                    return false;
                if (m_eventTypeOriginal != other.m_eventTypeOriginal)
                    return false;
                if (m_splitterRatio != other.m_splitterRatio)
                    return false;
                if (m_splitterRatioOriginal != other.m_splitterRatioOriginal)
                    return false;
                if (m_note != other.m_note)
                    return false;
                return true;
            }
            return false;
        }   // end IsSameModification

        /// <summary>
        /// units change
        /// </summary>
        /// <param name="meters"></param>
        public void ConvertLengthUnits(bool meters)
        {
            if (m_originatingLocation != null)
                m_originatingLocation.ConvertLengthUnits(meters);
        }   // end ConvertLengthUnits

        /// <summary>
        /// Converts an existing mod so that it is now a description of an event to edit or change into a different type.
        /// </summary>
        /// <param name="existingEventType">type of the existing event, kept as the original type</param>
        /// <param name="splitterRatio">splitter ratio of the existing event, kept as the original ratio</param>
        /// <param name="note">if not empty, contains note to record.</param>
        /// <returns>true if this mod is valid, or false if the mod will not result in a change based on its modType and eventTypes old and new.</returns>
        public bool ConvertToChangeType(OtdrEvent.EventType existingEventType, int splitterRatio = 0, string note = "")
        {
            /// if the previous mod was an 'add' and we are changing the event type to something other than it's orignial
            // choice, then make this a 'change' event. The original now can be stored as eventTypeOriginal
            if ((IsAddtionModifyType && existingEventType != m_eventType) || splitterRatio != m_splitterRatio)
            {
                m_modType = ModType.ChangeType;
                // The given type (the existing event's, as the caller passes it) is stored in the
                // Original fields, while EventTypeNew keeps the type this mod adds.
                m_eventTypeOriginal = existingEventType;
                m_splitterRatioOriginal = splitterRatio;
                if (!String.IsNullOrEmpty(note) && note != m_note)
                {
                    m_note = note;
                }
                return true;
            }
            return false;
        }   // end CovertToChangeType

        public bool ConvertToAddType()
        {
            // if the previous mod was for a change type, by converting the mod back to a type of 'add', the original types
            // are removed.
            if (IsEventTypeChangeModifyType)
            {
                m_modType = ModType.Add;
                return true;
            }
            return false;
        }   // end ConvertToAddType

        /// <summary>
        /// used by Server when evaluating against the event now that it exists, or not.
        /// </summary>
        /// <param name="eventExists">event exists</param>
        /// <param name="eventType">now known event type from server after evaluating it</param>
        /// <param name="splitterRatio">splitter ratio description</param>
        /// <returns></returns>
        public bool ConvertModificationType(bool eventExists, OtdrEvent.EventType eventType = OtdrEvent.EventType.NotSet, int splitterRatio = 0)
        {
            bool isValid = true;
            // An Add for an event that already exists becomes a ChangeType when its type or ratio
            // differs. It becomes a note edit when only a note is present. Otherwise it stays an
            // Add.
            if (m_modType == ModType.Add && eventExists)
            { 
                if (eventType != m_eventType || splitterRatio != m_splitterRatio)
                    {
                        m_modType = ModType.ChangeType;
                        m_eventTypeOriginal = eventType;
                        m_splitterRatioOriginal = splitterRatio;
                    }
                else if (!String.IsNullOrEmpty(m_note))
                    m_modType = ModType.EditNote;
            }
            else if (m_modType == ModType.ChangeType && !eventExists)
                    m_modType = ModType.Add;
            else if (m_modType == ModType.Delete && !eventExists)
                    isValid = false;
            return isValid;
        }   // end ConvertModificationType

        /// <summary>
        /// Packs/unpacks data content into the serializer data fields. Reader and Writer will always match,
        /// except the data type read into will instead by written from - for writer it is reader that
        /// could be null in that case. Status may be updated during operation.
        /// </summary>
        /// <param name="status">current status on entry, operation status on exit.</param>
        /// <param name="writer">BinaryWriter if writing, else null.</param>
        /// <param name="reader">BinaryReader if reading, else null.</param>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            // data order must be identical here unless bumping file versions.

            int tempInt;

            // Reader and writer share this one path, so any field added here must be guarded by
            // version to keep older files readable.
            PackUnpack(ref m_modDate, writer, reader);

            // read into int as the enum type, or write from the enum type as int
            tempInt = (int)m_modType;
            PackUnpack(ref tempInt, writer, reader);
            if (reader != null)
            {
                // Values outside the enum are ignored, so the field keeps its prior value instead
                // of holding an undefined one.
                if (Enum.IsDefined(typeof(ModType), tempInt))
                    m_modType = (ModType)tempInt;
            }

            if ( version >= 5 )
            {
                OtdrSerializer pOriginatingLocation = m_originatingLocation;
                // From version 5 the whole location object is serialized. Before that only a
                // MeasParam was stored.
                PackUnpack(ref pOriginatingLocation, ref status, OtdrEventModLocation.CreateNewObject, writer, reader, "Bulkhead Quality");
                if (reader != null && status == SerializeStatus.OK)
                    m_originatingLocation = pOriginatingLocation as OtdrEventModLocation;
            }
            else if (reader != null)
            {
                MeasParam pLocationParam = null;
                // The old location param is read and kept as the position of a location that
                // otherwise has defaults.
                PackUnpack(ref pLocationParam, ref status, writer, reader);
                // create new with defaults, overwrite with serializer if needed.
                m_originatingLocation = new OtdrEventModLocation();
                if (pLocationParam != null)
                    m_originatingLocation.LocParam = pLocationParam;

            }

            // removed in version 4 - legacy tolerance data.
            if (reader != null && version < 4)
            {
                MeasParam pLocationTolParam = null;
                PackUnpack(ref pLocationTolParam, ref status, writer, reader);
            }


            // read into int as the enum type, or write from the enum type as int
            tempInt = (int)m_end;
            PackUnpack(ref tempInt, writer, reader);
            if (reader != null)
            {
                if (Enum.IsDefined(typeof(FiberEnd), tempInt))
                    m_end = (FiberEnd)tempInt;
            }

            // new event is valid in Add or Change mode
            if (m_modType == ModType.Add || m_modType == ModType.ChangeType)
            {
                // read into int as the enum type, or write from the enum type as int
                tempInt = (int)m_eventType;
                PackUnpack(ref tempInt, writer, reader);
                if (reader != null)
                {
                    if (Enum.IsDefined(typeof(OtdrEvent.EventType), tempInt))
                        m_eventType = (OtdrEvent.EventType)tempInt;
                }

                PackUnpack(ref m_splitterRatio, writer, reader);
            }

            // original event is valid in Change mode, and in Delete mode after version 1
            if (m_modType == ModType.ChangeType || ( version > 1 && m_modType == ModType.Delete) )
            {
                // read into int as the enum type, or write from the enum type as int
                tempInt = (int)m_eventTypeOriginal;
                PackUnpack(ref tempInt, writer, reader);
                if (reader != null)
                {
                    if (Enum.IsDefined(typeof(OtdrEvent.EventType), tempInt))
                        m_eventTypeOriginal = (OtdrEvent.EventType)tempInt;
                }

                PackUnpack(ref m_splitterRatioOriginal, writer, reader);
            }

            // notes are always valid
            PackUnpack(ref m_note, writer, reader);

            // legacy data present only in version 3
            if (reader != null && version == 3)
            {
                MeasParam pRSEBoundaryParam = null;

                // read the extra parm object into garbage
                PackUnpack(ref pRSEBoundaryParam, ref status, writer, reader);
            }

            // wavelength info not added until version 3
            if (version >= 3)
                PackUnpack(ref m_wavelength, writer, reader);
            
            // read legacy empty data for removed modifies of patchcord events in version 3
            if (reader != null && version == 3)
            {
                bool discard = false;
                PackUnpack(ref discard, writer, reader);
                PackUnpack(ref discard, writer, reader);
                MeasParam pBoundaryLengthParam = null;

                // read the extra parm object into garbage
                PackUnpack(ref pBoundaryLengthParam, ref status, writer, reader);
            }

        }   // end PackUnpackData

        #region Data
        private DateTime m_modDate;                 // date that modification was made
        private ModType m_modType;                 // modification was of type
        
        private FiberEnd m_end;                    // modification is on end
        private int m_wavelength;                   // modification is on wavelength, or merged event value

        private OtdrEvent.EventType m_eventType;        // for added or changed, the new event type
        private OtdrEvent.EventType m_eventTypeOriginal;// for changed, the event type before the change as was detected
        private int m_splitterRatio;                // if event type is splitter, this is the ratio
        private int m_splitterRatioOriginal;        // original ratio value if type prior was a splitter

        private string m_note;                      // note describing modification
        
        private OtdrEventModLocation m_originatingLocation; // originating location of the event - unit/value/tolerance

        #endregion Data

    };  // end class OtdrEventModification

}   // end namespace TesterInterfaceBase
