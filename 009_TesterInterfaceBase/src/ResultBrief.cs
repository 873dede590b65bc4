/*
 * Holds one test result as an ordered array of TestBrief entries and a deduplicated table of
 * TestMetaData that those briefs point to, and derives summary values from both. Briefs enter
 * through AddTestBrief, InsertTestBrief or ReplaceBrief, and each of these first passes the
 * brief's metadata through RegisterMetaData, so equal metadata share one table slot and one
 * SerializeID. Pack writes a version header, the media type, the metadata table and then the
 * briefs. UnPack and Unpack rebuild both arrays from that layout and hand the rebuilt table to
 * every brief as it is read. Most identity properties scan the metadata table and return a value
 * only when every non-empty entry agrees, while fiber properties walk the briefs in a precedence
 * order that is built on first use and then kept in m_precedentOrderedBriefList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    // Result stored in brief format
    public class ResultBrief : IEnumerable
    {
        /// <summary>
        /// Written as an Int16 at the start of every packed stream. Deserialize rejects any stream
        /// whose version number is higher, and it reads the three reserved fields only when the
        /// version is above 1.
        /// </summary>
        public const int CurrentVersion = 2;

        /// <summary>
        /// Selects the branch taken by TestLimit, CableType, NVP and the fiber accessors.
        /// Deserialize stores MediaType.NotSet in place of any stored value that is not a defined
        /// enum member.
        /// </summary>
        private MediaType m_mediaType;

        /// <summary>
        /// Only the first m_metaDataCount slots hold entries; later slots are spare capacity.
        /// RegisterMetaData gives each newly registered entry a SerializeID equal to its slot
        /// index, so the index doubles as the ID that briefs carry.
        /// </summary>
        private TestMetaData[] m_testMetaDataList;
        /// <summary>
        /// Number of filled metadata slots. RegisterMetaData compares against it to decide when to
        /// grow the array, and Serialize writes it as the table length.
        /// </summary>
        private int m_metaDataCount;
        /// <summary>
        /// Only indices below m_briefCount count as briefs, and nulls inside that range are skipped
        /// by the enumerator.
        /// </summary>
        private TestBrief[] m_testBriefs;
        private int m_briefCount;

        /// <summary>
        /// Clone copies this field, and DeserializeError and TooNew read it. Deserialize overwrites
        /// it after each item it reads, so a failure leaves the status of the first item that did
        /// not return OK.
        /// </summary>
        public SerializeStatus m_deserializeStatus;  // Only valid if ResultBrief has been Deserialized.

        /// <summary>
        /// Stays null until GetPrecedentOrderedBriefs is called with at least one brief. Once built
        /// it is returned as it is on every later call, and it holds references to the same brief
        /// objects as m_testBriefs, highest precedence first.
        /// </summary>
        private List<TestBrief> m_precedentOrderedBriefList;  // Used by Operator and Module info to determine precedence

        /// <summary>
        /// Returns the internal array itself, spare null slots included, so callers must skip nulls
        /// and any change they make to an entry changes this result.
        /// </summary>
        public TestMetaData[] TestMetaList
        {
            get { return m_testMetaDataList; }
        }

        /// <summary>
        /// A fixed size offered to callers; Pack does not use it and takes its output length from
        /// the MemoryStream.
        /// </summary>
        public static int SerializeBufferSize()
        {
            return 50000;
        }

        #region Special Constructors and Methods

        // Constructor

        public ResultBrief()
        {
            // Starts with three metadata slots; RegisterMetaData grows the array by two whenever
            // all slots are filled.
            m_testMetaDataList = new TestMetaData[3];
            m_metaDataCount = 0;

            // Starts with fifteen brief slots; AddTestBrief and InsertTestBrief grow the array
            // once it is full.
            m_testBriefs = new TestBrief[15];
            m_briefCount = 0;

            m_mediaType = MediaType.NotSet;

            m_deserializeStatus = SerializeStatus.OK;  // this default is used typically on converted/Clone result
        }

        /// <summary>
        /// Builds the copy by re-adding a clone of each non-null brief in enumeration order. The
        /// copy therefore gets a metadata table rebuilt through AddTestBrief from whatever metadata
        /// the cloned briefs carry, rather than sharing this object's table, while the media type
        /// and deserialize status are copied as values.
        /// </summary>
        public ResultBrief Clone()
        {
            ResultBrief result = new ResultBrief();
            result.m_mediaType = m_mediaType;
            result.m_deserializeStatus = m_deserializeStatus;

            // Enumeration skips null slots, so gaps inside the brief range are closed up in the
            // copy and its indices can differ from these.
            foreach (TestBrief brief in this)
            {
                // Test briefs contain a tester reference, so test briefs must be cloned.
                TestBrief clonedTestBrief = brief.Clone();
                result.AddTestBrief(clonedTestBrief);
            }

            return result;
        }

        // DeserializeStatus is how well the serialization/deserialization process worked in attempt to produce
        // this ResultBrief object.  We'll still return an Object, but with partial data - or, we'll return NULL
        public SerializeStatus DeserializeStatus
        {
            get { return m_deserializeStatus; }
        }

        /// <summary>
        /// EnumMapper decides which stored statuses count as errors; this property only applies
        /// that test to the status kept from the last deserialize.
        /// </summary>
        public bool DeserializeError
        {
            get { return EnumMapper.SerializeError(m_deserializeStatus); }
        }

        /// <summary>
        /// True only when Deserialize stopped because the stream's version number was above
        /// CurrentVersion; any other failure leaves this false.
        /// </summary>
        public bool TooNew
        {
            get { return m_deserializeStatus == SerializeStatus.UnrecognizedVersion; }
        }

        // AddTestBrief() - add a TestBrief object to the end of the ResultBrief's list.  The
        // TestID should be unique within the ResultBrief.
        public void AddTestBrief(TestBrief testBrief)
        {
            // Exit if we receive a null pointer.

            if (testBrief == null) { return; }

            // Make sure we have enough storage space.

            if (m_briefCount >= m_testBriefs.Length)
            {
                // When the array is full its capacity becomes m_briefCount + 2; for example a full
                // 15-slot array grows to 17, so the next two adds need no copy.
                Array.Resize(ref m_testBriefs, m_briefCount + 2);  // Adding only 1 starts the upsizing over in .Net 4
            }

            // Add the new object.

            RegisterMetaData(testBrief.MetaData);

            // The metadata was registered first, so the brief's metadata already carries its final
            // SerializeID before the brief is stored after every existing one. No duplicate check
            // is made here, so keeping TestIDs unique is up to the caller.
            m_testBriefs[m_briefCount] = testBrief;

            ++m_briefCount;
        } // Add

        // InsertTestBrief() - add TestBrief to the beginning of the ResultBrief's list
        public void InsertTestBrief(TestBrief testBrief)
        {
            // A null brief is ignored and leaves the count and both arrays unchanged.
            if (testBrief == null) { return; }

            // Make sure we have enough storage space.

            if (m_briefCount >= m_testBriefs.Length)
            {
                Array.Resize(ref m_testBriefs, m_briefCount + 2);  // Adding only 1 starts the upsizing over in .Net 4
            }

            // Add the new object.

            RegisterMetaData(testBrief.MetaData);

            // The new array is one slot longer than the current capacity, so CopyTo can shift
            // every existing slot, filled or empty, up by one. Example: 15 briefs in 15 slots
            // first grow to 17, then this makes 18 slots with the new brief at index 0 and the old
            // ones at 1 to 15.
            TestBrief[] tempBriefs=new TestBrief[m_testBriefs.Length+1];
            tempBriefs[0]=testBrief;
            m_testBriefs.CopyTo(tempBriefs,1);
            m_testBriefs=tempBriefs;

            // After the shift, the brief that was last is now at index m_briefCount, which this
            // increment brings back into the counted range.
            ++m_briefCount;
        } // Add

        // ReaplaceBrief() - replace matching TestBrief withh argument TestBrief
        public void ReplaceBrief(TestBrief testBrief)
        {
            // A null replacement is ignored.
            if (testBrief == null)
            {
                return;
            }

            // Matches on TestType and replaces only the first match in index order. When no brief
            // has that type, nothing is added and the argument's metadata is not registered.
            for (int i = 0; i < m_briefCount; i++)
            {
                if (m_testBriefs[i] != null && m_testBriefs[i].TestType == testBrief.TestType)
                {
                    // The new brief's metadata is registered so that it gets a SerializeID. The
                    // replaced brief's metadata stays in the table, because nothing here removes
                    // entries.
                    RegisterMetaData(testBrief.MetaData);
                    m_testBriefs[i] = testBrief;
                    return;  // Should there be only one?  Let's return anyway, to be safe
                }
            }
            
        } // ReplaceBrief()

        public int TestCount
        {
            get { return m_briefCount; }
        }

        /// <summary>
        /// An index that is out of range or points at a null slot returns a freshly made empty
        /// TestBrief, a new instance on each call, so this indexer never returns null.
        /// </summary>
        public TestBrief this[int i]
        {
            get
            {
                // Validate the argument value.

                if (i < 0 || i >= m_briefCount || m_testBriefs[i] == null)
                {
                    return new TestBrief();
                }

                return m_testBriefs[i];
            }
        }

        // Typically testID/TestId is a TestID
        public TestBrief this[TestID testId]
        {
            // Unlike the integer indexer, this returns null when no brief matches, and it follows
            // FindBrief's LossEnd1 fallback.
            get { return FindBrief(testId); }
        }

        /// <summary>
        /// Returns true at the first brief whose TestType maps to the category, and false when
        /// there are no briefs or none match.
        /// </summary>
        public bool HasTestTypeCategory(TestIDCategory testTypeCat)
        {
            foreach (TestBrief brief in this)
            {
                if (EnumMapper.TestTypeToCategory(brief.TestType) == testTypeCat)
                {
                    return true;
                }
            } // foreach TestBrief

            return false;
        }

        // FindBrief() - find the test brief matching the argument type.
        private TestBrief FindBrief(TestID testId)
        {
            // A linear scan in array order, so when two briefs share a TestType the one at the
            // lower index wins.
            foreach (TestBrief brief in this)
            {
                if (brief.TestType == testId)
                {
                    return brief;
                }
            } // foreach TestBrief

            // Special case:  LossEnd1 may be referred to as "LengthOnlyFiber"
            if (testId == TestID.LossEnd1)
            {
                // Only one extra lookup happens here: the recursive call asks for LengthOnlyFiber,
                // which is not LossEnd1, so it cannot recurse again.
                return FindBrief(TestID.LengthOnlyFiber);
            }

            return null;
        } // FindBrief()

        #endregion Other Constructors and Methods

        #region IEnumerable Interface

        // This allows the users to do a "foreach (TestBrief brief in ResultMultiTest)" in their C# code.
        public IEnumerator GetEnumerator()
        {
            // Read through the array.

            for (int i = 0; i < m_briefCount; i++)
            {
                // Don't return any null pointers.

                if (m_testBriefs[i] != null)
                {
                    // The array and m_briefCount are read on each step, in index order. Because
                    // null slots are filtered here, the foreach loops elsewhere in this class need
                    // no null check of their own.
                    yield return m_testBriefs[i];
                }
            } // for i

            yield break;
        } // GetEnumerator

        #endregion

        #region Serialization

        /// <summary>
        /// Writes the layout that Deserialize reads: version, three reserved Int16s, media type,
        /// metadata count and entries, then brief count and briefs, with every count written as an
        /// Int16. Returns InternalError for a null writer or a null slot inside a counted range,
        /// the first non-OK status any item returns, or StreamError if anything throws. Bytes
        /// written before a failure stay in the stream.
        /// </summary>
        private SerializeStatus Serialize(BinaryWriter writer)
        {
            // Validate the argument.

            if (writer == null)
            {
                return SerializeStatus.InternalError;
            }

            try
            {
                writer.Write((Int16)CurrentVersion);

                // Write 3 reserved fields.
                writer.Write((Int16)0);
                // The reserved fields are written as zeros; Deserialize reads and discards them
                // for any version above 1.
                writer.Write((Int16)0);
                writer.Write((Int16)0);


                // Serialize media type.

                writer.Write((Int16)m_mediaType);

                // Serialize the metadata

                writer.Write((Int16)m_metaDataCount);
                // The metadata goes out before the briefs because Deserialize must rebuild the
                // table first and pass it to each brief as it is read back.
                for (int i = 0; i < m_metaDataCount; i++)
                {
                    if (m_testMetaDataList[i] == null)
                    {
                        // A null inside the counted range stops serialization, leaving a partial
                        // stream behind.
                        return SerializeStatus.InternalError;
                    }

                    SerializeStatus status = m_testMetaDataList[i].Serialize(writer);
                    if (status != SerializeStatus.OK)
                    {
                        return status;
                    }
                } // for i


                // Make sure we're not trying to write any null objects into the stream.
                writer.Write((Int16)m_briefCount);
                // The brief count was written just before this loop, so the count in the stream
                // always matches the number of briefs that follow it when the result is OK.
                for (int i = 0; i < m_briefCount; i++)
                {
                    if (m_testBriefs[i] == null)
                    {
                        return SerializeStatus.InternalError;
                    }

                    SerializeStatus status = m_testBriefs[i].Serialize(writer);
                    if (status != SerializeStatus.OK)
                    {
                        return status;
                    }
                } // for i

                return SerializeStatus.OK;
            }
            catch
            {
                return SerializeStatus.StreamError;
            }
        } // Serialize

        /// <summary>
        /// Returns the serialized bytes, or null when Serialize reports anything other than OK, so
        /// the caller cannot tell which failure happened. The writer is flushed before ToArray so
        /// buffered bytes reach the stream, and the writer and stream are closed in both cases.
        /// </summary>
        public byte[] Pack()
        {
            byte[] data = null;
            MemoryStream byteStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(byteStream);

            if (Serialize(writer) == SerializeStatus.OK)
            {
                writer.Flush();
                data = byteStream.ToArray();
            }

            writer.Close();
            byteStream.Close();
            byteStream.Dispose();

            return data;
        } // Pack()

        /// <summary>
        /// Rebuilds this object in place, replacing both arrays and both counts, and expects the
        /// order that Serialize writes. On success both the field and the return value are OK.
        /// </summary>
        private SerializeStatus Deserialize(BinaryReader reader)
        {
            // Validate the argument.

            if (reader == null)
            {
                m_deserializeStatus = SerializeStatus.InternalError;
                return m_deserializeStatus;
            }

            // Read the values.

            try
            {
                Int16 versionNum = reader.ReadInt16();
                // A newer version stops reading right away, before either array is replaced, so
                // the object keeps its earlier contents and TooNew reports true.
                if (versionNum > CurrentVersion)
                {
                    m_deserializeStatus = SerializeStatus.UnrecognizedVersion;
                    return m_deserializeStatus;
                }

                // Version 1 streams have no reserved fields, so the media type follows the version
                // directly. Any version number of 1 or below, including zero or negative, is read
                // the same way as version 1.
                if (versionNum > 1)
                {
                    // Read version 2 reserved fields.
                    reader.ReadInt16();
                    reader.ReadInt16();
                    reader.ReadInt16();
                }

                // Read media type.

                Int16 mediaType = reader.ReadInt16();
                // The stored Int16 is widened to int before it is checked with Enum.IsDefined, so
                // an unknown value becomes NotSet rather than making the read fail.
                if (Enum.IsDefined(typeof(MediaType), (int)mediaType))
                {
                    m_mediaType = (MediaType)mediaType;
                }
                else
                {
                    m_mediaType = MediaType.NotSet;
                }

                // Read the metadata.
                m_metaDataCount = reader.ReadInt16();
                // Capacity equals the stored count, or 3 when the count is zero or negative, which
                // is the constructor's default. A negative count makes the loop below read
                // nothing.
                m_testMetaDataList = new TestMetaData[(m_metaDataCount > 0) ? m_metaDataCount : 3];
                for (int i = 0; i < m_metaDataCount; i++)
                {
                    m_testMetaDataList[i] = new TestMetaData();
                    // Entries are read in stream order, so each entry's slot index matches its
                    // position as written by Serialize.
                    m_deserializeStatus = m_testMetaDataList[i].Deserialize(reader);
                    if (m_deserializeStatus != SerializeStatus.OK)
                    {
                        return m_deserializeStatus;
                    }
                } // for i

                // Read the brief count.
                m_briefCount = reader.ReadInt16();
                // Same sizing rule as the metadata table: the stored count, or three slots when
                // the count is zero or negative.
                m_testBriefs = new TestBrief[(m_briefCount > 0) ? m_briefCount : 3];

                // Read the briefs.
                for (int i = 0; i < m_briefCount; i++)
                {
                    m_testBriefs[i] = new TestBrief();
                    // Each brief receives the whole metadata table, which is already filled at
                    // this point, so it can resolve the metadata it refers to.
                    m_deserializeStatus = m_testBriefs[i].Deserialize(reader, m_testMetaDataList);
                    if (m_deserializeStatus != SerializeStatus.OK)
                    {
                        // On the first failing brief the method returns at once. m_briefCount
                        // already holds the stored count, so later slots stay null and enumeration
                        // skips them, leaving a result with partial data.
                        return m_deserializeStatus;
                    }
                } // for i

                m_deserializeStatus = SerializeStatus.OK;
                return SerializeStatus.OK;
            }
            catch
            {
                // Exceptions from the reader, such as reading past the end of a short buffer, are
                // reported as BadResult.
                return SerializeStatus.BadResult;
            }
        } // Deserialize

        /// <summary>
        /// Instance form: null or empty data leaves this object untouched and returns true, because
        /// the status stays OK. Otherwise it returns whether Deserialize reported OK, and
        /// DeserializeStatus holds the details.
        /// </summary>
        public bool UnPack(byte[] data)
        {
            SerializeStatus status = SerializeStatus.OK;
            if (data != null && data.Length != 0)
            {
                MemoryStream byteStream = new MemoryStream(data);
                BinaryReader reader = new BinaryReader(byteStream);
                status = Deserialize(reader);
                byteStream.Dispose();
            }
            return status == SerializeStatus.OK;
        } // unpack

        /// <summary>
        /// Static form: null or empty data returns null and leaves status as the caller passed it.
        /// Otherwise a new object is returned even when status is not OK, so callers must check
        /// status before trusting the contents.
        /// </summary>
        public static ResultBrief Unpack(byte[] data, ref SerializeStatus status)
        {
            ResultBrief brief;
            if (data != null && data.Length != 0)
            {
                // The stream is opened read-only over the caller's array, so deserializing cannot
                // write into that buffer.
                MemoryStream byteStream = new MemoryStream(data, false);
                BinaryReader reader = new BinaryReader(byteStream);
                brief = new ResultBrief();
                status = brief.Deserialize(reader);
                byteStream.Dispose();
                return brief;
            }

            return null;
        }

        #endregion Serialization Methods

        // RegisterMetaData() - register TestMetaData pointer.  If the metadata
        // is unique among the successful metadata slots, then add it to the slot
        // list.  Update the serial ID for the MetaData object.
        private void RegisterMetaData(TestMetaData metaData)
        {
            // Exit if we were handed a null metadata pointer.

            if (metaData == null)
            {
                // A brief without metadata is stored without touching the table.
                return;
            }

            // Find a match.

            for (int i = 0; i < m_metaDataCount; i++)
            {
                // Equality is decided by IsSameAs. On a match the incoming object is not stored;
                // only its SerializeID is aligned with the stored entry's, so two briefs holding
                // equal but separate metadata serialize the same ID.
                if (m_testMetaDataList[i] != null && metaData.IsSameAs(m_testMetaDataList[i]))
                {
                    if (metaData.SerializeID != m_testMetaDataList[i].SerializeID)
                    {
                        metaData.SerializeID = m_testMetaDataList[i].SerializeID;
                    }
                    return;
                }
            } // for i

            // Without a match, register this object as unique.
            if (m_metaDataCount == m_testMetaDataList.Length)
            {
                // When every slot is filled, the capacity grows to count + 2; the default three
                // slots become five on the fourth unique entry.
                Array.Resize(ref m_testMetaDataList, m_metaDataCount + 2);
            }

            // The new ID equals the slot index, so the first unique metadata gets 0, the second 1,
            // and so on, cast to a byte.
            metaData.SerializeID = (byte)m_metaDataCount;
            m_testMetaDataList[m_metaDataCount] = metaData;
            ++m_metaDataCount;
        } // RegisterMetaData()

        #region Summary Value Properties

        public MediaType MediaType
        {
            get { return m_mediaType; }
            set { m_mediaType = value; }
        }

        /// <summary>
        /// Starts at NotSet and keeps the smallest ResultStatus seen, so the enum's order decides
        /// which status takes over. FailAcceptable is recorded in a separate flag and never
        /// compared.
        /// </summary>
        public ResultStatus Status
        {
            get
            {
                ResultStatus result = ResultStatus.NotSet;
                bool bidirAvgFound = false;
                bool hasAcceptableFailure = false;

                foreach (TestBrief brief in this)
                {
                    // Special case: if we have a bidirectional average, we don't want to include the non-average
                    //  results in a failure.
                    if (!bidirAvgFound && EnumMapper.IsOtdrBidirAvgTest((TestIDFiber)brief.TestType))
                    {
                        bidirAvgFound = true;
                    }

                    ResultStatus status = brief.GetTestStatus();

                    if (status == ResultStatus.FailAcceptable)
                    {
                        hasAcceptableFailure = true;
                    }
                    else if (status < result)
                    {
                        // Example: an average brief that passes followed by a non-average OTDR
                        // brief that fails leaves the pass in place, because the failing status is
                        // skipped.
                        if (!bidirAvgFound || !EnumMapper.IsOtdrNonBidirAvgTest((TestIDFiber)brief.TestType))
                        {
                            result = status;
                        }
                    }
                }

                // An acceptable failure turns the result into Fail unless the other briefs already
                // give a failing result, or the result passes or warns and some brief with a
                // passing status is a fiber-acceptable test.
                if (hasAcceptableFailure && !EnumMapper.IsFailing(result))
                {
                    //  If there is an acceptable fail, we must make this result a straight noncompliant (failure) type result
                    //	if this is the *only* noncompliance type failure there is.
                    bool hasUnacceptableFailAyPass = false;
                    // Example: one FailAcceptable brief plus a passing brief whose type
                    // IsFiberAcceptableTest keeps the pass. Without such a passing brief the flag
                    // stays false and the result becomes Fail.
                    if (EnumMapper.IsPassingOrWarning(result))
                    {
                        foreach (TestBrief brief in this)
                        {
                            ResultStatus status = brief.GetTestStatus();
                            if (EnumMapper.IsPassing(status) && EnumMapper.IsFiberAcceptableTest(brief.TestType))
                            {
                                hasUnacceptableFailAyPass = true;
                                break;
                            }
                        }
                    }
                    if (!hasUnacceptableFailAyPass)
                    {
                        result = ResultStatus.Fail;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns an empty string when there are no briefs. Copper uses the first brief's metadata
        /// limit name. Fiber tries the limit of the worst-value brief, then the worst-margin brief,
        /// then the end-image limits. Any other media type returns an empty string.
        /// </summary>
        public string TestLimit
        {
            get
            {
                if (m_briefCount == 0)
                {
                    return "";
                }

                if (IsCopper())
                {
                    // Slot 0 can be null inside the counted range after a partial deserialize, so
                    // it is checked before its metadata is read.
                    TestMetaData metaData = m_testBriefs[0] != null ? m_testBriefs[0].MetaData : null;
                    if (metaData == null) { return ""; }

                    return metaData.LimitName;
                }
                else if (IsFiber())
                {
                    string testLimit = "";

                    TestBrief brief = null;
                    // The worst-value pass runs first; the margin pass runs only when it leaves
                    // the limit name empty.
                    GetFiberHeadroom(ref testLimit, true, ref brief);

                    if (string.IsNullOrEmpty(testLimit))
                    {
                        GetFiberHeadroom(ref testLimit, false, ref brief);
                        if (string.IsNullOrEmpty(testLimit))
                        {
                            testLimit = FiberEndImageLimit();
                        }
                    }

                    return testLimit;
                }
                else  // Wireless
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Tries four end-image tests in order and moves on while the current brief is missing or
        /// has an empty Limit. Example: ImageEnd1 with an empty limit, no ImageEnd2 and an
        /// ImageMpoEnd1 limited by "X" give "X". If none of the four is present, the result is an
        /// empty string.
        /// </summary>
        private string FiberEndImageLimit()
        {
            string result = "";

            TestBrief brief = this[TestID.ImageEnd1];
            if (brief == null || string.IsNullOrEmpty(brief.Limit))
            {
                brief = this[TestID.ImageEnd2];
            }
            if (brief == null || string.IsNullOrEmpty(brief.Limit))
            {
                brief = this[TestID.ImageMpoEnd1];
            }
            if (brief == null || string.IsNullOrEmpty(brief.Limit))
            {
                brief = this[TestID.ImageMpoEnd2];
            }
            if (brief != null)
            {
                result = brief.Limit;
            }

            return result;
        }

        /// <summary>
        /// The getter reads only the first brief's metadata, while the setter writes every
        /// registered metadata entry, so a value set here is read back only if the first brief's
        /// metadata object is in the table.
        /// </summary>
        public string LimitsVersion
        {
            get
            {
                if (m_briefCount == 0) { return ""; }

                TestMetaData metaData = m_testBriefs[0] != null ? m_testBriefs[0].MetaData : null;
                if (metaData == null) { return ""; }

                return metaData.LimitVersion;
            }

            set
            {
                for (int i = 0; i < m_metaDataCount; i++)
                    if (m_testMetaDataList[i] != null)
                        m_testMetaDataList[i].LimitVersion = value;
            }
        }
        /// <summary>
        /// Unlike the LimitsVersion setter, this changes only the metadata object held by the first
        /// brief. It does nothing when there are no briefs or that brief has no metadata.
        /// </summary>
        public void SetLimitVersion(string name)
        {
            if (m_briefCount != 0)
            {
                TestMetaData metaData = m_testBriefs[0] != null ? m_testBriefs[0].MetaData : null;
                if (metaData != null)
                    metaData.LimitVersion = name;
            }
        }

        /// <summary>
        /// Non-fiber results and single-brief results read slot 0 directly; with no briefs that
        /// slot is null and the result is an empty string. Multi-brief fiber results return the
        /// first non-empty cable type in precedence order.
        /// </summary>
        public string CableType
        {
            get
            {
                // copper or master fiber brief
                if (m_mediaType != MediaType.Fiber || m_briefCount == 1)
                {
                    if (m_testBriefs[0] == null)
                    {
                        return "";
                    }
                    return m_testBriefs[0].CableType;
                }

                // return first indication cable type in any test set
                List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                // The ordered list is null when there are no briefs, and the property then returns
                // an empty string.
                if (orderedBriefs != null)
                {
                    foreach (TestBrief brief in orderedBriefs)
                    {
                        if (brief.CableType != "")
                        {
                            return brief.CableType;
                        }
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// Write-only: sets the value on every non-null slot of the whole array, spare capacity
        /// included.
        /// </summary>
        public string CableTypeModified
        {
            set
            {
                foreach (TestBrief brief in m_testBriefs)
                {
                    if (brief != null)
                    {
                        brief.CableTypeModified = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as CableType: slot 0 for non-fiber or single-brief results, otherwise the
        /// first brief in precedence order whose category is not NotSpecified.
        /// </summary>
        public FiberCategory Category
        {
            get
            {
                // copper or master fiber brief
                if (m_mediaType != MediaType.Fiber || m_briefCount == 1)
                {
                    if (m_testBriefs[0] == null)
                    {
                        return FiberCategory.NotSpecified;
                    }
                    return m_testBriefs[0].Category;
                }

                // return first indication cable category in any test set
                List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                if (orderedBriefs != null)
                {
                    foreach (TestBrief brief in orderedBriefs)
                    {
                        if (brief.Category != FiberCategory.NotSpecified)
                        {
                            return brief.Category;
                        }
                    }
                }

                return FiberCategory.NotSpecified;
            }
        }

        /// <summary>
        /// Uses the metadata cable info of the single highest-precedence brief, with no search past
        /// it. Null for non-fiber media, when there are no briefs, or when that brief has no
        /// metadata.
        /// </summary>
        public Cable FiberInfo
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    TestBrief brief = (orderedBriefs == null ? null : orderedBriefs[0]);
                    return (brief == null || brief.MetaData == null ? null : brief.MetaData.CableInfo);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the first non-zero value in precedence order. Zero means not set, and it is also
        /// what non-fiber results return.
        /// </summary>
        public int ModalBandwidth1
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (brief.ModalBandwidth1 != 0)
                            {
                                return brief.ModalBandwidth1;
                            }
                        }
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// Same rule as ModalBandwidth1, applied to the second field.
        /// </summary>
        public int ModalBandwidth2
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (brief.ModalBandwidth2 != 0)
                            {
                                return brief.ModalBandwidth2;
                            }
                        }
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// Same rule as ModalBandwidth1, applied to the third field.
        /// </summary>
        public int ModalBandwidth3
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (brief.ModalBandwidth3 != 0)
                            {
                                return brief.ModalBandwidth3;
                            }
                        }
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// NaN marks a missing value. The test uses IsNaN because NaN never equals itself, and the
        /// first real value in precedence order wins.
        /// </summary>
        public float IndexOfRefraction1
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.IndexOfRefraction1))
                            {
                                return brief.IndexOfRefraction1;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }
        /// <summary>
        /// Same rule as IndexOfRefraction1, applied to the second field.
        /// </summary>
        public float IndexOfRefraction2
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.IndexOfRefraction2))
                            {
                                return brief.IndexOfRefraction2;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }
        /// <summary>
        /// Same rule as IndexOfRefraction1, applied to the third field.
        /// </summary>
        public float IndexOfRefraction3
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.IndexOfRefraction3))
                            {
                                return brief.IndexOfRefraction3;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }

        /// <summary>
        /// First non-NaN backscatter in precedence order; NaN for non-fiber results or when every
        /// brief lacks it.
        /// </summary>
        public float BackScatter1
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.BackScatter1))
                            {
                                return brief.BackScatter1;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }
        /// <summary>
        /// Same rule as BackScatter1, applied to the second field.
        /// </summary>
        public float BackScatter2
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.BackScatter2))
                            {
                                return brief.BackScatter2;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }
        /// <summary>
        /// Same rule as BackScatter1, applied to the third field.
        /// </summary>
        public float BackScatter3
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.BackScatter3))
                            {
                                return brief.BackScatter3;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }

        /// <summary>
        /// First non-NaN wavelength in precedence order; NaN for non-fiber results or when no brief
        /// has one.
        /// </summary>
        public float Wavelength1
        {
             get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.Wavelength1))
                            {
                                return brief.Wavelength1;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }
       /// <summary>
       /// Same rule as Wavelength1, applied to the second field.
       /// </summary>
       public float Wavelength2
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.Wavelength2))
                            {
                                return brief.Wavelength2;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }
        /// <summary>
        /// Same rule as Wavelength1, applied to the third field.
        /// </summary>
        public float Wavelength3
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (!Single.IsNaN(brief.Wavelength3))
                            {
                                return brief.Wavelength3;
                            }
                        }
                    }
                }

                return Single.NaN;
            }
        }

        /// <summary>
        /// First core type in precedence order that is not NotSet; NotSet for non-fiber results or
        /// when no brief has one.
        /// </summary>
        public FiberCoreType CoreType
        {
            get
            {
                if (m_mediaType == MediaType.Fiber)
                {
                    List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                    if (orderedBriefs != null)
                    {
                        foreach (TestBrief brief in orderedBriefs)
                        {
                            if (brief.CoreType != FiberCoreType.NotSet)
                            {
                                return brief.CoreType;
                            }
                        }
                    }
                }

                return FiberCoreType.NotSet;
            }
        }

        public LightSrcType FiberLossEnd1LightSource
        {
            get
            {
                // FindBrief is used, so when there is no LossEnd1 brief a LengthOnlyFiber brief
                // supplies the light source.
                TestBrief brief = FindBrief(TestID.LossEnd1);
                return GetFiberLightSource(brief);
            }
        }

        public LightSrcType FiberLossEnd2LightSource
        {
            get
            {
                // There is no fallback for LossEnd2; a missing brief gives LightSrcType.None.
                TestBrief brief = FindBrief(TestID.LossEnd2);
                return GetFiberLightSource(brief);
            }
        }

        /// <summary>
        /// Returns the first light source other than None among the brief's worst measurements, in
        /// their stored order. A null measurement counts as None, and a null brief gives None.
        /// </summary>
        private LightSrcType GetFiberLightSource(TestBrief brief)
        {
            if (brief != null)
            {
                foreach (SingleMeasurement msmt in brief.WorstMeasurements)
                {
                    LightSrcType lightSource = (msmt == null ? LightSrcType.None : msmt.LightSource);
                    if (lightSource != LightSrcType.None)
                    {
                        return lightSource;
                    }
                }
            }

            return LightSrcType.None;
        }

        /// <summary>
        /// Insertion sort from highest to lowest precedence. A brief is inserted only before a
        /// strictly lower value, so ties keep enumeration order. Example: precedences 87, 96, 87
        /// give 96, then the first 87, then the second 87.
        /// </summary>
        private List<TestBrief> GetPrecedentOrderedBriefs()
        {
            if (m_precedentOrderedBriefList == null && m_briefCount > 0)
            {
                m_precedentOrderedBriefList = new List<TestBrief>(m_briefCount);

                List<int> precedentList = new List<int>(m_briefCount);
                foreach (TestBrief brief in this)
                {
                    // Highest result == highest precedent
                    int precedent = FiberBriefPrecedent(brief);
                    bool inserted = false;
                    for (int i = 0; i < precedentList.Count; i++)
                    {
                        if (precedent > precedentList[i])
                        {
                            precedentList.Insert(i, precedent);
                            m_precedentOrderedBriefList.Insert(i, brief);
                            inserted = true;
                            break;
                        }
                    }

                    if (!inserted)
                    {
                        precedentList.Add(precedent);
                        m_precedentOrderedBriefList.Add(brief);
                    }
                }

            }

            return m_precedentOrderedBriefList;
        }

        /// <summary>
        /// Adds the platform bin to the test bin, using Tester1 or Tester2 when Tester1 is null.
        /// Returns 0 for a null brief or one with no tester. Example: a platform in the 80 bin
        /// running OtdrEnd1 (9) scores 89. Test bins stay below 10, so the platform always decides
        /// first.
        /// </summary>
        public static int FiberBriefPrecedent(TestBrief brief)
        {
            if (brief != null)
            {
                Tester tester = (brief.Tester1 == null ? brief.Tester2 : brief.Tester1);
                if (tester != null)
                {
                    return (FiberPlatformPrecedent(tester.ModelID) + FiberTestPrecedent(brief.TestType));
                }
            }

            return 0;
        }

        // Use this if you only need a few stats, like cable name, cable type, or mode info
        public TestBrief GetFiberBriefForStats()
        {
            TestBrief brief = null;
            if (IsFiber())
            {
                // First one found in priority order wins!
                TestID[] priorityList = new TestID[] { 
                                                        TestID.MpoLossEnd1, 
                                                        TestID.MpoLossEnd2, 
                                                        TestID.LossEnd1,
                                                        TestID.LossEnd2,
                                                        TestID.OtdrEnd1,
                                                        TestID.OtdrEnd2,
                                                        TestID.ImageEnd1,
                                                        TestID.ImageEnd2
                };

                foreach (TestID testId in priorityList)
                {
                    brief = FindBrief(testId);
                    if (brief != null)
                    {
                        break;
                    }
                }
            }

            return brief;
        }

        // Binning for fiber tests within the result, used for sorting precedence
        // See returns for PlatformPrecedent for underlying binning
        public static int FiberTestPrecedent(TestID testType)
        {
            switch (testType)
            {
                case TestID.OtdrEnd1:
                    return 9;
                case TestID.OtdrEnd2:
                    return 8;
                case TestID.LossEnd1:
                    return 7;
                case TestID.LossEnd2:
                    return 6;
                case TestID.MpoLossEnd1:
                    return 5;
                case TestID.MpoLossEnd2:
                    return 4;
                case TestID.ChannelMap:
                    return 3;
                default:
                    return 1;
            };
        }

        // Binning for fiber testers, used for sorting precedence
        public static int FiberPlatformPrecedent(TesterModel model)
        {
            switch (EnumMapper.ModelToPlatform(model))
            {
                case ResultPlatform.Certifiber:  // e.g. Certifiber PRO
                    return 90;
                case ResultPlatform.OptiFiber:
                case ResultPlatform.Dtx:
                    return 80;
                case ResultPlatform.DspDyna:     // e.g. DSP-DTX
                case ResultPlatform.DspGranite:
                case ResultPlatform.OmniScanner:
                    return 70;
                case ResultPlatform.Mantis2:
                    return 60;
                case ResultPlatform.Mantis:
                    return 50;
                case ResultPlatform.SimplifiberPro:
                case ResultPlatform.MultiFiberPro:
                    return 40;
                default:
                    return 0;
            }
        }

        public string Operator
        {
            get
            {
                // Return the operator name if every test metadata instance is in agreement.
                string result = "";

                // The whole array is scanned, spare null slots included. Empty names are ignored.
                // Example: "A", "", "A" gives "A", while "A", "B" gives an empty string at the
                // first difference.
                foreach (TestMetaData metaData in m_testMetaDataList)
                {
                    if (metaData != null && metaData.OperatorName != "")
                    {
                        if (result == "")
                        {
                            result = metaData.OperatorName;
                        }
                        else if (result != metaData.OperatorName)
                        {
                            return ""; // Differences
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Write-only: pushes the value to every non-null brief slot in the array.
        /// </summary>
        public string OperatorModified
        {
            set
            {
                foreach (TestBrief brief in m_testBriefs)
                {
                    if (brief != null)
                    {
                        brief.OperatorModified = value;
                    }
                }
            }
        }

        /// <summary>
        /// Non-fiber or single-brief results use slot 0's Tester1. Multi-brief fiber results use
        /// Tester1 of the highest-precedence brief. Only Tester1 is read and IsMain is not checked,
        /// so a top brief ranked through Tester2 gives NotSet.
        /// </summary>
        public TesterModel ModelMain
        {
            get
            {
                if (m_mediaType != MediaType.Fiber || m_briefCount == 1)
                {
                    // master fiber brief
                    Tester tester = m_testBriefs[0] != null ? m_testBriefs[0].Tester1 : null;
                    return (tester == null ? TesterModel.NotSet : tester.ModelID);
                }

                List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                if (orderedBriefs != null && orderedBriefs.Count > 0 && orderedBriefs[0] != null)
                {
                    Tester tester = orderedBriefs[0].Tester1;
                    if (tester != null)
                    {
                        return tester.ModelID;
                    }
                }

                return TesterModel.NotSet;
            }
        }

        /// <summary>
        /// Reads only the first metadata slot and returns the first non-main tester, checking
        /// Tester1 before Tester2. TesterRemote checks them in the opposite order, so the two can
        /// name different testers when both are non-main.
        /// </summary>
        public TesterModel ModelRemote
        {
            get
            {
                // No need to implement remote model for fiber
                if (m_testMetaDataList.Length > 0)
                {
                    Tester tester1 = m_testMetaDataList[0] == null ? null : m_testMetaDataList[0].Tester1;
                    Tester tester2 = m_testMetaDataList[0] == null ? null : m_testMetaDataList[0].Tester2;
                    if (tester1 != null && !tester1.IsMain)
                    {
                        return tester1.ModelID;
                    }
                    if (tester2 != null && !tester2.IsMain)
                    {
                        return tester2.ModelID;
                    }

                    return TesterModel.NotSet;
                }
                else
                {
                    return TesterModel.NotSet;
                }
            }
        }

        /// <summary>
        /// Both testers of every metadata entry must agree; empty versions are skipped. Example: a
        /// main tester at "1.2" and a remote at "1.3" give an empty string.
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                // Return the software version if every metadata instance matches.
                string result = "";

                foreach (TestMetaData metaData in m_testMetaDataList)
                {
                    if (metaData == null) { continue; }

                    string[] cVersions = new string[2] { 
                        metaData.Tester1 == null ? "" : metaData.Tester1.TesterSoftwareVersion,
                        metaData.Tester2 == null ? "" : metaData.Tester2.TesterSoftwareVersion
                    };
                    for (int i = 0; i < 2; i++)
                    {
                        if ((cVersions[i]) != "")
                        {
                            if (result == "")
                            {
                                result = cVersions[i];
                            }
                            else if (cVersions[i] != result)
                            {
                                return "";  // Difference
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Same selection as ModelMain, returning that Tester1's serial number, or an empty string
        /// when no tester is found.
        /// </summary>
        public string SerialNumberMain
        {
            get
            {
                if (m_mediaType != MediaType.Fiber || m_briefCount == 1)
                {
                    // master fiber brief
                    Tester tester = m_testBriefs[0] != null ? m_testBriefs[0].Tester1 : null;
                    return (tester == null ? "" : tester.TesterSerialNumber);
                }

                List<TestBrief> orderedBriefs = GetPrecedentOrderedBriefs();
                if (orderedBriefs != null && orderedBriefs.Count > 0 && orderedBriefs[0] != null)
                {
                    Tester tester = orderedBriefs[0].Tester1;
                    if (tester != null)
                    {
                        return tester.TesterSerialNumber;
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// For each metadata entry takes the non-main tester's serial, Tester1 before Tester2.
        /// Non-empty serials must all agree or the result is an empty string.
        /// </summary>
        public string SerialNumberRemote
        {
            get
            {
                // Return the serial number if every metadata instance matches.
                string result = "";

                foreach (TestMetaData metaData in m_testMetaDataList)
                {
                    if (metaData != null)
                    {
                        string serial = "";
                        if (metaData.Tester1 != null && !metaData.Tester1.IsMain)
                        {
                            serial = metaData.Tester1.TesterSerialNumber;
                        }
                        else if (metaData.Tester2 != null && !metaData.Tester2.IsMain)
                        {
                            serial = metaData.Tester2.TesterSerialNumber;
                        }

                        if (serial != "")
                        {
                            if (result == "")
                            {
                                result = serial;
                            }
                            else if (serial != result)
                            {
                                return ""; // Differences
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// For each metadata entry takes the main tester's module name, Tester1 before Tester2;
        /// non-empty names must all match.
        /// </summary>
        public string ModuleNameMain
        {
            get
            {
                // Return the module name if every metadata instance matches.
                string result = "";

                foreach (TestMetaData metaData in m_testMetaDataList)
                {
                    if (metaData != null)
                    {
                        string moduleName = "";
                        if (metaData.Tester1 != null && metaData.Tester1.IsMain)
                        {
                            moduleName = metaData.Tester1.ModuleName;
                        }
                        else if (metaData.Tester2 != null && metaData.Tester2.IsMain)
                        {
                            moduleName = metaData.Tester2.ModuleName;
                        }

                        if (moduleName != "")
                        {
                            if (result == "")
                            {
                                result = moduleName;
                            }
                            else if (moduleName != result)
                            {
                                return ""; // Differences
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Same agreement rule as ModuleNameMain, applied to the non-main tester of each entry.
        /// </summary>
        public string ModuleNameRemote
        {
            get
            {
                // Return the module name if every metadata instance matches.
                string result = "";

                foreach (TestMetaData metaData in m_testMetaDataList)
                {
                    if (metaData != null)
                    {
                        string moduleName = "";
                        if (metaData.Tester1 != null && !metaData.Tester1.IsMain)
                        {
                            moduleName = metaData.Tester1.ModuleName;
                        }
                        else if (metaData.Tester2 != null && !metaData.Tester2.IsMain)
                        {
                            moduleName = metaData.Tester2.ModuleName;
                        }

                        if (moduleName != "")
                        {
                            if (result == "")
                            {
                                result = moduleName;
                            }
                            else if (moduleName != result)
                            {
                                return ""; // Differences
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Module serial of each entry's main tester; the first differing non-empty value gives an
        /// empty string.
        /// </summary>
        public string ModuleSerialNumberMain
        {
            get
            {
                // Return the module serial number if every metadata instance matches.
                string result = "";

                foreach (TestMetaData metaData in m_testMetaDataList)
                {
                    if (metaData != null)
                    {
                        string moduleSerial = "";
                        if (metaData.Tester1 != null && metaData.Tester1.IsMain)
                        {
                            moduleSerial = metaData.Tester1.ModuleSerialNumber;
                        }
                        else if (metaData.Tester2 != null && metaData.Tester2.IsMain)
                        {
                            moduleSerial = metaData.Tester2.ModuleSerialNumber;
                        }

                        if (moduleSerial != "")
                        {
                            if (result == "")
                            {
                                result = moduleSerial;
                            }
                            else if (moduleSerial != result)
                            {
                                return ""; // Differences
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Module serial of each entry's non-main tester, with the same agreement rule.
        /// </summary>
        public string ModuleSerialNumberRemote
        {
            get
            {
                // Return the module serial number if every metadata instance matches.
                string result = "";

                foreach (TestMetaData metaData in m_testMetaDataList)
                {
                    if (metaData != null)
                    {
                        string moduleSerial = "";
                        if (metaData.Tester1 != null && !metaData.Tester1.IsMain)
                        {
                            moduleSerial = metaData.Tester1.ModuleSerialNumber;
                        }
                        else if (metaData.Tester2 != null && !metaData.Tester2.IsMain)
                        {
                            moduleSerial = metaData.Tester2.ModuleSerialNumber;
                        }

                        if (moduleSerial != "")
                        {
                            if (result == "")
                            {
                                result = moduleSerial;
                            }
                            else if (moduleSerial != result)
                            {
                                return ""; // Differences
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Reads End1Name or End2Name from each entry's cable info, ignoring entries without cable
        /// info and empty names. Any two differing names give an empty string.
        /// </summary>
        public string GetEndName(bool end1)
        {
            // Return the end names if every metadata instance matches.
            string result = "";

            foreach (TestMetaData metaData in m_testMetaDataList)
            {
                if (metaData != null)
                {
                    string name = "";
                    if (metaData.CableInfo != null)
                    {
                        name = end1 ? metaData.CableInfo.End1Name : metaData.CableInfo.End2Name;
                    }

                    if (name != "")
                    {
                        if (result == "")
                        {
                            result = name;
                        }
                        else if (name != result)
                        {
                            return ""; // Differences
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the name to the cable info of every metadata entry that has one, so a following
        /// GetEndName for that end returns it, unless the name is empty or no entry has cable info.
        /// </summary>
        public void SetEndName(string name, bool end1)
        {
            foreach (TestMetaData metaData in m_testMetaDataList)
            {
                if (metaData != null && metaData.CableInfo != null)
                {
                    if (end1)
                    {
                        metaData.CableInfo.End1Name = name;
                    }
                    else
                    {
                        metaData.CableInfo.End2Name = name;
                    }
                }
            }
        }
        
        /// <summary>
        /// True if any tester in any metadata entry reports a cycle-start calibration, main or
        /// remote alike.
        /// </summary>
        public bool TesterCalDateIsCycleStart
        {
            get
            {
                foreach (TestMetaData metaData in m_testMetaDataList)
                {
                    if (metaData != null)
                    {
                        if ((metaData.Tester1 != null && metaData.Tester1.ModuleCalIsCylcleStartDate) ||
                            (metaData.Tester2 != null && metaData.Tester2.ModuleCalIsCylcleStartDate))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// For each entry, takes the main tester's calibration date, or its module calibration date
        /// when that date is MinValue or DateTimeNotSet, and then sets isModule. All usable dates
        /// must be equal or the result is DateTimeNotSet. isModule stays true once any entry used
        /// the module date, even when the result is DateTimeNotSet.
        /// </summary>
        public DateTime GetMainCalibrationDate(ref bool isModule)
        {
            isModule = false; // Presumed

            DateTime result = LwDataDate.DateTimeNotSet;
            foreach (TestMetaData metaData in m_testMetaDataList)
            {
                if (metaData != null)
                {
                    DateTime calDate = LwDataDate.DateTimeNotSet;
                    if (metaData.Tester1 != null && metaData.Tester1.IsMain)
                    {
                        calDate = metaData.Tester1.TesterCalDate;
                        if (calDate == DateTime.MinValue || calDate == LwDataDate.DateTimeNotSet)
                        {
                            calDate = metaData.Tester1.ModuleCalDate;
                            isModule = true;
                        }
                    }
                    else if (metaData.Tester2 != null && metaData.Tester2.IsMain)
                    {
                        calDate = metaData.Tester2.TesterCalDate;
                        if (calDate == DateTime.MinValue || calDate == LwDataDate.DateTimeNotSet)
                        {
                            calDate = metaData.Tester2.ModuleCalDate;
                            isModule = true;
                        }
                    }

                    if (calDate != LwDataDate.DateTimeNotSet && calDate != DateTime.MinValue)
                    {
                        if (result == LwDataDate.DateTimeNotSet)
                        {
                            result = calDate;
                        }
                        else if (calDate != result)
                        {
                            return LwDataDate.DateTimeNotSet; // Can't be different
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mirrors GetMainCalibrationDate for the non-main tester, but checks Tester2 before
        /// Tester1.
        /// </summary>
        public DateTime GetRemoteCalibrationDate(ref bool isModule)
        {
            isModule = false; // Presumed

            DateTime result = LwDataDate.DateTimeNotSet;
            foreach (TestMetaData metaData in m_testMetaDataList)
            {
                if (metaData != null)
                {
                    DateTime calDate = LwDataDate.DateTimeNotSet;
                    if (metaData.Tester2 != null && !metaData.Tester2.IsMain)
                    {
                        calDate = metaData.Tester2.TesterCalDate;
                        if (calDate == DateTime.MinValue || calDate == LwDataDate.DateTimeNotSet)
                        {
                            calDate = metaData.Tester2.ModuleCalDate;
                            isModule = true;
                        }
                    }
                    else if (metaData.Tester1 != null && !metaData.Tester1.IsMain)
                    {
                        calDate = metaData.Tester1.TesterCalDate;
                        if (calDate == DateTime.MinValue || calDate == LwDataDate.DateTimeNotSet)
                        {
                            calDate = metaData.Tester1.ModuleCalDate;
                            isModule = true;
                        }
                    }

                    if (calDate != LwDataDate.DateTimeNotSet && calDate != DateTime.MinValue)
                    {
                        if (result == LwDataDate.DateTimeNotSet)
                        {
                            result = calDate;
                        }
                        else if (calDate != result)
                        {
                            return LwDataDate.DateTimeNotSet; // Can't be different
                        }
                    }
                }
            }

            return result;
        }

        public DateTime TesterCalibrationDate
        {
            get
            {
                // The module flag is discarded; callers that need it should call
                // GetMainCalibrationDate directly.
                bool isModule = false;
                return GetMainCalibrationDate(ref isModule);
            }
        }

        public DateTime RemoteCalibrationDate
        {
            get
            {
                // As above, the module flag from the remote lookup is dropped.
                bool isModule = false;
                return GetRemoteCalibrationDate(ref isModule);
            }
        }

        /// <summary>
        /// Returns the latest TestTime among briefs that have metadata. The Ticks check lets the
        /// first such brief always set the value. With none, the default DateTime (zero ticks) is
        /// returned.
        /// </summary>
        public DateTime TestDateTime
        {
            get
            {
                DateTime result = new DateTime();

                foreach (TestBrief brief in this)
                {
                    if (brief.MetaData != null)
                    {
                        if (result.Ticks == 0 ||
                            result < brief.MetaData.TestTime)
                        {
                            result = brief.MetaData.TestTime;
                        }
                    }
                }
                return result;
            }
        }

        #endregion Summary Value Properties

        #region Domain-Specific Accessors

        /// <summary>
        /// Margin of the worst-margin measurement at index 0 of the brief for this TestID, whatever
        /// the media type. NaN when the brief, the measurement or a valid margin is missing.
        /// </summary>
        public double GetCopperHeadroomValue(TestID testType)
        {
            SingleMeasurement msmt = GetCopperHeadroomMsmt(testType);
            if (msmt != null)
            {
                MeasParam margin = msmt.Margin;
                if (margin != null && margin.IsValid)
                {
                    return margin.Value;
                }
            }
            return Double.NaN;
        }

        public SingleMeasurement GetCopperHeadroomMsmt(TestID testType)
        {
            TestBrief brief = FindBrief(testType);

            // FindBrief applies its LossEnd1 fallback here too.
            return brief == null ? null : brief.GetWorstMarginMeasurement(0);
        }

        /// <summary>
        /// Measured value, not margin, of the measurement chosen by the worst-value search; NaN
        /// when none is found or it is invalid.
        /// </summary>
        public double FiberHeadroomValue
        {
            get
            {
                SingleMeasurement msmt = FiberHeadroomValueMeasurment;
                if (msmt != null)
                {
                    MeasParam measurement = msmt.Measured;
                    if (measurement != null && measurement.IsValid)
                    {
                        return measurement.Value;
                    }
                }
                return Double.NaN;
            }
        }
        /// <summary>
        /// Margin of the measurement chosen by the worst-margin search; NaN when none is found or
        /// its margin is invalid.
        /// </summary>
        public double FiberHeadroomMargin
        {
            get
            {
                SingleMeasurement msmt = FiberHeadroomMarginMeasurment;
                if (msmt != null)
                {
                    MeasParam margin = msmt.Margin;
                    if (margin != null && margin.IsValid)
                    {
                        return margin.Value;
                    }
                }
                return Double.NaN;
            }
        }
        public SingleMeasurement FiberHeadroomMarginMeasurment
        {
            get
            {
                string testLimit = "";
                TestBrief headroomBrief = null;
                // The limit name found by the search is dropped; only the measurement is returned.
                return GetFiberHeadroom(ref testLimit, false, ref headroomBrief);
            }
        }
        public SingleMeasurement FiberHeadroomValueMeasurment
        {
            get
            {
                string testLimit = "";
                TestBrief headroomBrief = null;
                return GetFiberHeadroom(ref testLimit, true, ref headroomBrief);
            }
        }

        /// <summary>
        /// Returns the brief that supplied the worst-margin measurement, or null when no category
        /// yields one.
        /// </summary>
        public TestBrief FiberHeadroomMarginBrief
        {
            get
            {
                string testLimit = "";
                TestBrief headroomBrief = null;
                GetFiberHeadroom(ref testLimit, false, ref headroomBrief);
                return headroomBrief;
            }
        }
        public TestBrief FiberHeadroomValueBrief
        {
            get
            {
                string testLimit = "";
                TestBrief headroomBrief = null;
                GetFiberHeadroom(ref testLimit, true, ref headroomBrief);
                return headroomBrief;
            }
        }

        /// <summary>
        /// Searches only the FiberLoss category by margin, without the OTDR and MPO fallbacks that
        /// GetFiberHeadroom applies.
        /// </summary>
        public TestBrief FiberLossBrief
        {
            get
            {
                string testLimit = "";
                TestBrief headroomBrief = null;
                GetTestCategoryHeadroom(TestIDCategory.FiberLoss, 1, false, ref testLimit, ref headroomBrief);
                return headroomBrief;
            }
        }

        private SingleMeasurement GetFiberHeadroom(ref string testLimit, bool useWorstValue, ref TestBrief headroomBrief)
        {
            SingleMeasurement msmt;
            // Categories are tried in the order loss, OTDR bidirectional-average table, OTDR, MPO
            // loss, and the search stops at the first one that yields a measurement.
            msmt = GetTestCategoryHeadroom(TestIDCategory.FiberLoss, 1, useWorstValue, ref testLimit, ref headroomBrief);

            if (msmt == null)
            {
                msmt = GetTestCategoryHeadroom(TestIDCategory.FiberOtdrBidirAvgTable, 1, useWorstValue, ref testLimit, ref headroomBrief);
                if (msmt != null)
                {
                    if (headroomBrief == null || headroomBrief.MetaData == null)
                    {
                        // When the average table gives a measurement but its brief has no
                        // metadata, the plain OTDR search runs only to refill testLimit and
                        // headroomBrief, while msmt keeps the average measurement.
                        GetTestCategoryHeadroom(TestIDCategory.FiberOtdr, 1, useWorstValue, ref testLimit, ref headroomBrief);
                    }
                }
            }
            
            if (msmt == null)
            {
                msmt = GetTestCategoryHeadroom(TestIDCategory.FiberOtdr, 1, useWorstValue, ref testLimit, ref headroomBrief);
            }
            
            if (msmt == null)
            {
                msmt = GetTestCategoryHeadroom(TestIDCategory.FiberMpoLoss, 1, useWorstValue, ref testLimit, ref headroomBrief);
            }
            return msmt;
        }

        /// <summary>
        /// Finds the worst measurement across briefs of one category, by IsValueWorseThan in value
        /// mode or by the smallest valid margin otherwise. testLimName is cleared on entry, but
        /// headroomBrief is only assigned on a match, so it keeps the caller's value when nothing
        /// is found.
        /// </summary>
        private SingleMeasurement GetTestCategoryHeadroom(TestIDCategory testTypeCat, int measurementType, bool useWorstValue,
                ref string testLimName, ref TestBrief headroomBrief)
        {
            // Return the lowest margin, since that's the closest the test is to a failure.
            SingleMeasurement worstMargin = null;

            testLimName = "";

            foreach (TestBrief brief in this)
            {
                if (EnumMapper.TestTypeToCategory(brief.TestType) == testTypeCat)
                {
                    if (brief.TestType == TestID.MpoLossEnd1 || brief.TestType == TestID.MpoLossEnd2)
                    {
                        // MPO briefs that have a loss test use the MPO-specific helpers and then
                        // skip the generic path. MPO briefs without one fall through to the
                        // generic path below.
                        if (brief.lossTest != null)
                        {
                            SingleMeasurement msmt = useWorstValue ? brief.lossTest.GetMpoWorstValueMeasurement() :
                                    brief.lossTest.GetMpoWorstMarginMeasurement();
                            
                            // In margin mode a candidate without a valid margin is skipped; in
                            // value mode only a null measurement is skipped.
                            if (msmt == null || (!useWorstValue && (msmt.Margin == null || !msmt.Margin.IsValid)))
                            {
                                continue;
                            }
                            else
                            {
                                // A current worst with no valid margin is replaced by any
                                // candidate that has one, so an invalid first pick cannot hide
                                // later valid margins.
                                if (worstMargin == null ||
                                    (useWorstValue && msmt.IsValueWorseThan(worstMargin)) ||
                                    (!useWorstValue && (worstMargin.Margin == null || !worstMargin.Margin.IsValid || msmt.IsMarginLessThan(worstMargin))))
                                {
                                    worstMargin = msmt;
                                    testLimName = brief.Limit;
                                    headroomBrief = brief;
                                }
                            }
                            continue; // Break out of IF MPO
                        }
                    }

                    if (useWorstValue)
                    {
                        // Every caller in this class passes 1 as the measurement type.
                        SingleMeasurement singleMsmt = brief.GetWorstValueMeasurement(measurementType);
                        if (singleMsmt != null &&
                            (worstMargin == null || singleMsmt.IsValueWorseThan(worstMargin)))
                        {
                            worstMargin = singleMsmt;
                            testLimName = brief.Limit;
                            headroomBrief = brief;
                        }
                    }
                    else
                    {
                        SingleMeasurement msmt = brief.GetWorstMarginMeasurement(measurementType);
                        if (msmt != null &&
                            msmt.Margin != null && msmt.Margin.IsValid)
                        {
                            // Same rule as the MPO branch: a valid candidate margin replaces a
                            // missing or invalid worst margin, and otherwise it must be strictly
                            // lower.
                            if (worstMargin == null ||
                                worstMargin.Margin == null || !worstMargin.Margin.IsValid ||
                                msmt.IsMarginLessThan(worstMargin))
                            {
                                worstMargin = msmt;
                                testLimName = brief.Limit;
                                headroomBrief = brief;
                            }
                        }
                    }
                }
            }

            return worstMargin;
        }

        public float NVP
        {
            get
            {
                // Only copper with at least one brief reads the first brief's cable NVP.
                // Everything else, including a missing cable, gives zero.
                if (IsCopper() && m_briefCount != 0)
                {
                    TestMetaData metaData = m_testBriefs[0] != null ? m_testBriefs[0].MetaData : null;
                    if (metaData != null)
                    {
                        Cable cable = metaData.CableInfo;
                        return (cable == null ? 0 : cable.NVP);
                    }
                }
                return 0.0f;
            }
        }

        /// <summary>
        /// All five media checks delegate to EnumMapper on m_mediaType; TestLimit, NVP and the
        /// tester accessors branch on these results.
        /// </summary>
        public bool IsCopper()
        {
            return EnumMapper.IsCopper(m_mediaType);
        }
        public bool IsFiber()
        {
            return EnumMapper.IsFiber(m_mediaType);
        }
        public bool IsTwistedPair()
        {
            return EnumMapper.IsTwistedPair(m_mediaType);
        }
        public bool IsCoax()
        {
            return EnumMapper.IsCoax(m_mediaType);
        }
        public bool IsWireless()
        {
            return EnumMapper.IsWireless(m_mediaType);
        }
        public Tester TesterMain
        {
            get
            {
                // Non-fiber only, and only the first metadata slot is read. Tester1 is returned if
                // it is main, otherwise Tester2 if it is; null when neither is main.
                if (!IsFiber() && m_testMetaDataList[0] != null)
                {
                    TestMetaData metaData = m_testMetaDataList[0];

                    if (metaData.Tester1 != null && metaData.Tester1.IsMain)
                    {
                        return metaData.Tester1;
                    }
                    else if (metaData.Tester2 != null && metaData.Tester2.IsMain)
                    {
                        return metaData.Tester2;
                    }
                }

                return null;
            }
        }

        public Tester TesterRemote
        {
            get
            {
                if (!IsFiber() && m_testMetaDataList[0] != null)
                {
                    TestMetaData metaData = m_testMetaDataList[0];

                    // Prefer the 'remote' model
                    if (metaData.Tester2 != null && !metaData.Tester2.IsMain)
                    {
                        return metaData.Tester2;
                    }
                    else if (metaData.Tester1 != null && !metaData.Tester1.IsMain)
                    {
                        return metaData.Tester1;
                    }
                }

                return null;
            }
        }
        public void GetLimitInfo(ref bool hasMaxLimit, ref bool hasMinLimit)
        {
            // Both flags are cleared before the scan, so the caller's incoming values are ignored.
            hasMinLimit = false;
            hasMaxLimit = false;

            // Dig through briefs for max/min limits that may not be in list first
            foreach (TestBrief brief in m_testBriefs)
            {
                if (brief != null)
                {
                    brief.GetLimitInfo(ref hasMaxLimit, ref hasMinLimit);
                    if (hasMinLimit && hasMaxLimit)
                    {
                        return;
                    }
                }
            }
            return;
        }

        public MeasParam LengthParamMeters
        {
            get
            {
                // Find the 'longest' length + brief out of the channel map, otdr and loss tests.
                // Only channel map tests are guaranteed to always contain a length.
                MeasParam mpParam = GetLength(TestID.OtdrEnd1, 2);
                MeasParam mpOParam = GetLength(TestID.OtdrEnd2, 2);
                if (mpParam != null && mpOParam == null)
                {
                    return mpParam;
                }
                else if (mpParam == null && mpOParam != null)
                {
                    return mpOParam;
                }
                else if (mpParam != null && mpOParam != null)
                {
                    if (mpOParam > mpParam)
                    {
                        return mpOParam;
                    }
                    else
                    {
                        return mpParam;
                    }
                }

                // Reached only when neither OTDR brief yielded a length.
                mpParam = GetLength(TestID.MpoLossEnd1, 2);
                mpOParam = GetLength(TestID.MpoLossEnd2, 2);
                if (mpParam != null && mpOParam == null)
                {
                    return mpParam;
                }
                else if (mpParam == null && mpOParam != null)
                {
                    return mpOParam;
                }
                else if (mpParam != null && mpOParam != null)
                {
                    if (mpOParam > mpParam)
                    {
                        return mpOParam;
                    }
                    else
                    {
                        return mpParam;
                    }
                }

                // GetLength uses FindBrief, so a missing LossEnd1 brief already falls back to
                // LengthOnlyFiber at this step.
                mpParam = GetLength(TestID.LossEnd1, 2);
                mpOParam = GetLength(TestID.LossEnd2, 2);
                if (mpParam != null && mpOParam == null)
                {
                    return mpParam;
                }
                else if (mpParam == null && mpOParam != null)
                {
                    return mpOParam;
                }
                else if (mpParam != null && mpOParam != null)
                {
                    if (mpOParam > mpParam)
                    {
                        return mpOParam;
                    }
                    else
                    {
                        return mpParam;
                    }
                }

                // These are for loss/length fiber non-LDP tests
                mpParam = GetLength(TestID.LengthOnlyFiber, 2);
                if (mpParam != null)
                {
                    return mpParam;
                }

                TestBrief brief = FindBrief(TestID.ChannelMap);
                if (brief != null)
                {
                    // The channel map's length is taken from its first worst measurement rather
                    // than from a parameter search.
                    SingleMeasurement theMsmt = brief.WorstMeasurements[0];
                    return (theMsmt == null ? null : theMsmt.Measured);
                }

                return null;
            }
        }

        /// <summary>
        /// Builds a ParamCollection selector that carries lengthParamID and asks the brief for a
        /// matching measurement. Returns that measurement's Measured parameter, or null when the
        /// brief or the measurement is missing.
        /// </summary>
        private MeasParam GetLength(TestID testType, int lengthParamID)
        {
            TestBrief brief = FindBrief(testType);
            if (brief == null)
            {
                return null;
            }

            ParamCollection pc = new ParamCollection();
            pc.SetValue(7, lengthParamID);


            SingleMeasurement theMsmt = brief.FindMeasurement(pc);
            if (theMsmt == null)
            {
                return null;
            }

            return theMsmt.Measured;
        }
        #endregion Domain-Specific Accessors
    }
}
