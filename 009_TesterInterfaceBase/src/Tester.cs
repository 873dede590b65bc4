/*
 * Holds identifying data for a piece of test equipment and an optional module: model, serial
 * numbers, software versions, calibration dates, equipment types, end and test type. Setters turn
 * null strings into empty strings and clamp dates to a "not set" marker. Each calibration date is
 * kept as a plain date plus an optional cycle start date, and the getters prefer the start date
 * when one is present. Serialize and Deserialize exchange the fields through a versioned binary
 * layout. Deserialize also accepts older streams that carry no version number.
 */
using System;
using System.IO;

namespace TesterInterfaceBase {

    public class Tester {

        private const int CURRENT_VERSION = 3;
        /// <summary>
        /// Deserialize uses this bound to tell the layouts apart: a leading Int32 above it is taken
        /// as a model ID from an unversioned stream, not as a version.
        /// </summary>
        private const int MAX_VERSION = 50;     // serialize deserialize stores models starting here

        public enum EquipmentType : int {
            NotSet = 0,
            Tester = 1,
            Module = 2,
            Adapter = 3,
            FiberCamera = 4,
            MobileDevice = 5,
        }

        private TesterModel     m_testerModel;
        private bool            m_isMain;
        private string          m_testerSN;
        private string          m_testerSwVer;
        private DateTime        m_testerCalDate;
        private DateTime        m_testerCalStartDate;
        private EquipmentType   m_testerEquipType;
        private string          m_moduleName;
        private string          m_moduleSN;
        private string          m_mouldeSwVer;
        private DateTime        m_moduleCalDate;
        private DateTime        m_moduleCalStartDate;
        private EquipmentType   m_moduleEquipType;
        private End             m_end;
        private string          m_type;

        /// <summary>
        /// The module equipment type starts as NotSet. A legacy stream loaded by Deserialize sets
        /// it to Module instead.
        /// </summary>
        public Tester() {

            // set defaults

            m_testerModel = TesterModel.NotSet;
            m_isMain = true;
            m_testerSN = "";
            m_testerSwVer = "";
            m_testerCalDate = LwDataDate.DateTimeNotSet;
            m_testerCalStartDate = LwDataDate.DateTimeNotSet;
            m_testerEquipType = EquipmentType.Tester;
            m_moduleName = "";
            m_moduleSN = "";
            m_mouldeSwVer = "";
            m_moduleCalDate = LwDataDate.DateTimeNotSet;
            m_moduleCalStartDate = LwDataDate.DateTimeNotSet;
            m_moduleEquipType = EquipmentType.NotSet;
            m_end = TesterInterfaceBase.End.None;
            m_type = "";
        }

        /// <summary>
        /// Copies every field into a new instance.
        /// </summary>
        public Tester Clone() {
            return (Tester)MemberwiseClone();
        }

        /// <summary>
        /// Compares identity fields in order and returns false at the first mismatch. The equipment
        /// types and TestType are not compared, and the date checks go through the getters, so they
        /// see the effective dates rather than the raw stored dates.
        /// </summary>
        public bool IsSameAs(Tester rhs) {
            if (rhs == null) return false;
            if (ReferenceEquals(this, rhs)) return true;
            if (ModelID != rhs.ModelID) return false;
            if (IsMain != rhs.IsMain ) return false;
            if (TesterSerialNumber != rhs.TesterSerialNumber) return false;
            if (TesterCalDate != rhs.TesterCalDate) return false;
            if (TesterSoftwareVersion != rhs.TesterSoftwareVersion) return false;
            if (TesterCalDate != rhs.TesterCalDate) return false;
            if (ModuleName != rhs.ModuleName) return false;
            if (ModuleSerialNumber != rhs.ModuleSerialNumber) return false;
            if (ModuleSoftwareVersion != rhs.ModuleSoftwareVersion) return false;
            if (ModuleCalDate != rhs.ModuleCalDate) return false;
            if (End != rhs.End) return false;
            return true;
        }

        public TesterModel ModelID {        // model of analyzer equipment
            get { return m_testerModel;  }
            set { m_testerModel = value; }
        }
        public bool IsMain {
            get { return m_isMain;  }
            set { m_isMain = value; }
        }
        public String TesterSerialNumber {     // S/N of analyzer equipment
            get           { return m_testerSN;  }
            set           { m_testerSN = (value != null) ? value : ""; }
        }
        public String TesterSoftwareVersion {  // software version of analyzer equipment
            get           { return m_testerSwVer;  }
            set           { m_testerSwVer = (value != null) ? value : ""; }
        }
        /// <summary>
        /// The getter returns the cycle start date when one is set, otherwise the plain cal date.
        /// The setter maps any value at or below DateTimeNotSet to DateTimeNotSet, which is how
        /// "not set" is tested throughout the class.
        /// </summary>
        public DateTime TesterCalDate {     // cal date of analyzer equipment
            get { return (m_testerCalStartDate != LwDataDate.DateTimeNotSet) ? m_testerCalStartDate : m_testerCalDate; }
            set { m_testerCalDate = value > LwDataDate.DateTimeNotSet ? value : LwDataDate.DateTimeNotSet; }
        }
        /// <summary>
        /// The setter only, with the same clamping. Its effect shows through TesterCalDate and
        /// TesterCalIsCylcleStartDate.
        /// </summary>
        public DateTime TesterCalStartDate {     // cal start date of analyzer equipment; could be empty
            set { m_testerCalStartDate = value > LwDataDate.DateTimeNotSet ? value : LwDataDate.DateTimeNotSet; }
        }
        public bool TesterCalIsCylcleStartDate {    // true if cyle start date
            get { return m_testerCalStartDate != LwDataDate.DateTimeNotSet;  }
        }
        public EquipmentType TesterEquipmentType {
            get { return m_testerEquipType;  }
            set { m_testerEquipType = value; }
        }

        public String ModuleName {
            get           { return m_moduleName;  }
            set           { m_moduleName = (value != null) ? value : ""; }
        }
        public String ModuleSerialNumber {
            get           { return m_moduleSN;  }
            set           { m_moduleSN = (value != null) ? value : ""; }
        }
        public String ModuleSoftwareVersion {
            get           { return m_mouldeSwVer;  }
            set           { m_mouldeSwVer = (value != null) ? value : ""; }
        }
        public DateTime ModuleCalDate {
            get { return (m_moduleCalStartDate != LwDataDate.DateTimeNotSet) ? m_moduleCalStartDate : m_moduleCalDate; }
            set { m_moduleCalDate = value > LwDataDate.DateTimeNotSet ? value : LwDataDate.DateTimeNotSet; }
        }

        public DateTime ModuleCalStartDate {     // cal start date of remote module; could be empty
            set { m_moduleCalStartDate = value > LwDataDate.DateTimeNotSet ? value : LwDataDate.DateTimeNotSet; }
        }
        public bool ModuleCalIsCylcleStartDate {    // true if cyle start date
            get { return m_moduleCalStartDate != LwDataDate.DateTimeNotSet;  }
        }
        public EquipmentType ModuleEquipmentType {
            get { return m_moduleEquipType;  }
            set { m_moduleEquipType = value; }
        }

        /// <summary>
        /// Treats the module date as missing when it is either DateTime.MinValue or DateTimeNotSet.
        /// For example, a module with no dates set falls back to TesterCalDate.
        /// </summary>
        public DateTime CalibrationDate {   // cal date of instrument of test, ie if remote then remote, oth testerCalDate
            get { return (ModuleCalDate != DateTime.MinValue) && (ModuleCalDate != LwDataDate.DateTimeNotSet) ? ModuleCalDate : TesterCalDate; }
        }

        public End End {
            get           { return m_end;}
            set           { m_end = value;}
        }

        public string TestType {       // type of test
            get { return m_type; }
            set { m_type = value != null ? value : ""; }
        }

        /// <summary>
        /// Writes a fixed field order that Deserialize must mirror exactly. Any new field must be
        /// appended here and in Deserialize under a new version check.
        /// </summary>
        public SerializeStatus Serialize(BinaryWriter writer) {

            // Returns InternalError when no writer is given; nothing is written.
            if (writer == null) return SerializeStatus.InternalError;
            try {
                // Always stamps version 3, so streams produced here always include both start
                // dates and both equipment types.
                writer.Write(CURRENT_VERSION);
                writer.Write((int)ModelID);
                writer.Write(IsMain);
                writer.Write(TesterSerialNumber);
                writer.Write(TesterSoftwareVersion);
                // Writes the raw backing fields, not the getters, so both the plain cal date and
                // the start date survive a round trip separately.
                writer.Write(m_testerCalDate.Ticks);

                writer.Write(m_testerCalStartDate.Ticks);
                writer.Write(ModuleName);
                writer.Write(ModuleSerialNumber);
                writer.Write(ModuleSoftwareVersion);
                writer.Write(m_moduleCalDate.Ticks);
                writer.Write(m_moduleCalStartDate.Ticks);
                writer.Write((Byte)End);

                writer.Write((Int16)TesterEquipmentType);
                writer.Write((Int16)ModuleEquipmentType);

                // The trailing TestType string is present only for these two models. The reader
                // uses the deserialized ModelID to decide whether to read it.
                if (ModelID == TesterModel.LinkIQ || ModelID == TesterModel.LinkIQDuo) {
                    writer.Write(TestType);
                }

            } catch {
                // Any write failure becomes StreamError. Part of the record may already be in the
                // stream.
                return SerializeStatus.StreamError;
            }
            return SerializeStatus.OK;
        }

        public SerializeStatus Deserialize(BinaryReader reader) {

            if (reader == null) return SerializeStatus.InternalError;
            try {

                // In a versioned stream, for example one starting with 3, the model ID is the next
                // Int32. A first value above MAX_VERSION, for example 51, is itself the model ID
                // of an unversioned record, and ver becomes 0 so no optional fields are read.
                int ver = reader.ReadInt32();
                if (ver > MAX_VERSION) {
                    ModelID = (TesterModel)ver;
                    ver = 0;
                } else {
                    ModelID = (TesterModel)reader.ReadInt32();
                }

                IsMain = reader.ReadBoolean();
                TesterSerialNumber = reader.ReadString();
                TesterSoftwareVersion = reader.ReadString();
                // The date setters clamp out-of-range ticks to DateTimeNotSet.
                TesterCalDate = new DateTime(reader.ReadInt64());

                // The tester start date exists from version 2 and the module start date from
                // version 1. When a field is absent, the field keeps whatever this instance held
                // before.
                if (ver > 1) {
                    TesterCalStartDate = new DateTime(reader.ReadInt64());
                }

                ModuleName = reader.ReadString();
                ModuleSerialNumber = reader.ReadString();
                ModuleSoftwareVersion = reader.ReadString();
                ModuleCalDate = new DateTime(reader.ReadInt64());
                if (ver > 0) {
                    ModuleCalStartDate = new DateTime(reader.ReadInt64());
                }
                End = (End)reader.ReadByte();

                // Streams before version 3 carry no equipment types, so the defaults Tester and
                // Module are filled in.
                if (ver > 2) {
                    TesterEquipmentType = (EquipmentType)reader.ReadInt16();
                    ModuleEquipmentType = (EquipmentType)reader.ReadInt16();
                } else {
                    TesterEquipmentType = EquipmentType.Tester;
                    ModuleEquipmentType = EquipmentType.Module;
                }

                // The model read above decides whether the TestType string follows. For other
                // models, TestType is left unchanged.
                if (ModelID == TesterModel.LinkIQ || ModelID == TesterModel.LinkIQDuo) {
                    TestType = reader.ReadString();
                }

            } catch {
                // A truncated or malformed stream surfaces as StreamError. Fields read before the
                // failure remain assigned on this instance.
                return SerializeStatus.StreamError;
            }
            return SerializeStatus.OK;
        }

    }                  
}
