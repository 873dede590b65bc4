/*
 * Sorts a set of keyed test-record references into records that stay, base records that other
 * records were derived from, groups of duplicates and pairs of related records. Callers Add
 * references, run FindAllBaseRecords or FindBidirAvgBaseRecords, then read the results through the
 * Get methods and IsBaseRecord. Each search goes through the private Find, which compares every
 * remaining record with every later one, moves matches out of m_recordDict, and then replaces that
 * dictionary with the records that survived. The m_baseTypes bit mask records which kinds have
 * already been searched, so repeated calls skip the work; each successful Add clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TesterInterfaceBase
{
    public class BaseRecordFinder
    {
        /// <summary>
        /// Replaced as a whole at the end of each Find pass by the set of surviving records.
        /// </summary>
        Dictionary<long, IResultTestReferences> m_recordDict;                   // Keep track pf the Non-Base records to be added to the record list
        Dictionary<long, IResultTestReferences> m_baseRecordDict;               // Keep track of the Base records to be removed from the record list later.
        List<DuplicateResultTestReferences> m_duplicateRecordsList;             // Keep track of Duplicate records
        List<RelatedResultTestReferences> m_relatedRecordsList;                 // Keep track of Related records

        /// <summary>
        /// Bit mask of the BaseRecordType kinds searched since the last new record was added; Find
        /// ORs its requested kinds in and Add resets it to zero.
        /// </summary>
        byte m_baseTypes;

        /// <summary>
        /// Each kind has its own bit, so several can be requested in one byte; the largest,
        /// Related, is 16 and fits the byte casts used below.
        /// </summary>
        enum BaseRecordType
        {
            Recertified         = 1 << 0,
            OtdrBidirAvg        = 1 << 1,
            Merged              = 1 << 2,
            Duplicate           = 1 << 3,
            Related             = 1 << 4,
        }

        public BaseRecordFinder()
        {
            m_recordDict = new Dictionary<long, IResultTestReferences>();
            m_baseRecordDict = new Dictionary<long, IResultTestReferences>();
            m_duplicateRecordsList = new List<DuplicateResultTestReferences>();
            m_relatedRecordsList = new List<RelatedResultTestReferences>();
        }

        /// <summary>
        /// A key already present is ignored and keeps its first reference; a new key clears
        /// m_baseTypes so the next Find searches every kind again.
        /// </summary>
        public void Add(long key, IResultTestReferences recRef)
        {
            if (m_recordDict.ContainsKey(key))
                return;

            m_recordDict[key] = recRef;
            m_baseTypes = 0;
        }

        /// <summary>
        /// Runs three separate passes, each over the records left by the one before: duplicates
        /// first, then merged, bidirectional-average and recertified bases together, then related
        /// pairs. Every pass runs even if an earlier one found something, and the result is true
        /// when any pass did.
        /// </summary>
        public bool FindAllBaseRecords()
        {
            bool foundBaseRecords = false;

            if (Find((byte)BaseRecordType.Duplicate))
                foundBaseRecords = true;

            if (Find((byte)(BaseRecordType.Merged | BaseRecordType.OtdrBidirAvg | BaseRecordType.Recertified)))
                foundBaseRecords = true;

            if (Find((byte)BaseRecordType.Related))
                foundBaseRecords = true;

            return foundBaseRecords;
        }

        /// <summary>
        /// A later FindAllBaseRecords still searches merged and recertified bases in its second
        /// pass, because Find drops only the kinds already recorded in m_baseTypes.
        /// </summary>
        public bool FindBidirAvgBaseRecords()
        {
            return Find((byte)BaseRecordType.OtdrBidirAvg);
        }

        /// <summary>
        /// Returns a copy of the keys, which lets Find remove entries from m_recordDict while
        /// walking this list.
        /// </summary>
        public List<long> GetRecordKeyList()
        {
            Dictionary<long, IResultTestReferences>.KeyCollection keys = m_recordDict.Keys;
            List<long> nonBaseRecordKeyList = new List<long>(keys.Count);

            foreach (long key in keys)
                nonBaseRecordKeyList.Add(key);

            return nonBaseRecordKeyList;
        }

        /// <summary>
        /// Null both for an unknown key and for one that a Find pass moved to the base set or
        /// removed as a duplicate.
        /// </summary>
        public IResultTestReferences GetNonBaseRecordTestReferences(long key)
        {
            if (m_recordDict.ContainsKey(key))
                return m_recordDict[key];
            else
                return null;
        }

        public List<long> GetBaseRecordKeyList()
        {
            Dictionary<long, IResultTestReferences>.KeyCollection keys = m_baseRecordDict.Keys;
            List<long> baseRecordKeyList = new List<long>(keys.Count);

            foreach (long key in keys)
                baseRecordKeyList.Add(key);

            return baseRecordKeyList;
        }

        public IResultTestReferences GetBaseRecordTestReferences(long key)
        {
            if (m_baseRecordDict.ContainsKey(key))
                return m_baseRecordDict[key];
            else
                return null;
        }

        /// <summary>
        /// Returns null rather than an empty list; otherwise it returns the internal list itself,
        /// so a caller's changes show up in later calls.
        /// </summary>
        public List<DuplicateResultTestReferences> GetDuplicateRecordsList()
        {
            return (m_duplicateRecordsList.Count > 0) ? m_duplicateRecordsList : null;
        }

        public List<RelatedResultTestReferences> GetRelatedRecordsList()
        {
            return (m_relatedRecordsList.Count > 0) ? m_relatedRecordsList : null;
        }

        /// <summary>
        /// True only for a key marked as a base that is not also among the remaining non-base
        /// records.
        /// </summary>
        public bool IsBaseRecord(long key)
        {
            return m_baseRecordDict.ContainsKey(key) && !m_recordDict.ContainsKey(key);
        }

        bool DuplicatesIdentified
        {
            get
            {
                return (m_baseTypes & (byte)BaseRecordType.Duplicate) > 0;
            }
        }

        bool BaseRecordsIncludeMergeBases
        {
            get
            {
                return (m_baseTypes & (byte)BaseRecordType.Merged) > 0;
            }
        }

        bool BaseRecordsIncludeBidirAvgBases
        {
            get
            {
                return (m_baseTypes & (byte)BaseRecordType.OtdrBidirAvg) > 0;
            }
        }

        bool BaseRecordsIncludeRecertBases
        {
            get
            {
                return (m_baseTypes & (byte)BaseRecordType.Recertified) > 0;
            }
        }

        bool RelatedRecordsIdentified
        {
            get
            {
                return (m_baseTypes & (byte)BaseRecordType.Related) > 0;
            }
        }

        /// <summary>
        /// Each flag below is set only when its kind is requested and not yet searched; if none is
        /// set the pass returns false without touching any dictionary. Example: after
        /// FindBidirAvgBaseRecords, a request for Merged, OtdrBidirAvg and Recertified searches
        /// only merged and recertified bases.
        /// </summary>
        bool Find(byte baseRecordTypes)
        {
            bool findDuplicates = !DuplicatesIdentified && (baseRecordTypes & (byte)BaseRecordType.Duplicate) > 0;
            bool findMergeBases = !BaseRecordsIncludeMergeBases && (baseRecordTypes & (byte)BaseRecordType.Merged) > 0;
            bool findAvgBidirBases = !BaseRecordsIncludeBidirAvgBases && (baseRecordTypes & (byte)BaseRecordType.OtdrBidirAvg) > 0;
            bool findRecertiedBases = !BaseRecordsIncludeRecertBases && (baseRecordTypes & (byte)BaseRecordType.Recertified) > 0;
            bool findRelatedRecords = !RelatedRecordsIdentified && (baseRecordTypes & (byte)BaseRecordType.Related) > 0;

            if(!(findDuplicates || findMergeBases || findAvgBidirBases || findRecertiedBases || findRelatedRecords))
                return false;

            List<long> keys = GetRecordKeyList();

            bool foundBaseRecords = false;
            // Collects every record that stays non-base, including both records of a related pair;
            // it becomes m_recordDict when the pass ends.
            Dictionary<long, IResultTestReferences> related = new Dictionary<long, IResultTestReferences>();

            IResultTestReferences tRef = null;

            // The last key is handled after the loop because it has no later record to compare
            // with; with zero or one key this loop does not run.
            for (int i=0; i<keys.Count - 1; i++)
            {
                // A key is missing here when an earlier iteration already moved it out as a
                // derived base, a duplicate or a related partner.
                if (!m_recordDict.ContainsKey(keys[i]))
                    continue;

                tRef = m_recordDict[keys[i]];
                // A null reference is skipped and never added to related, so it is gone from
                // m_recordDict after the pass.
                if(tRef == null)
                   continue;

                // From here the current record lives only in tRef; whatever tRef still holds after
                // the inner loop is kept as a survivor.
                m_recordDict.Remove(keys[i]);
                DuplicateResultTestReferences dupKeyList = null;

                for (int j=i + 1; j<keys.Count; j++)      // Compare currentReference to all remaining record references
                {
                    if (!m_recordDict.ContainsKey(keys[j]))
                        continue;

                    IResultTestReferences recRef = m_recordDict[keys[j]];
                    // The result is from the current record's side: IsBaseOf means tRef is the
                    // base of recRef, and DerivedFrom means tRef was derived from recRef.
                    IResultTestReferences.CompareRecState recordRelationship = tRef.CompareRecordRefInfo(recRef);
                    bool findIsBase = false;
                    bool findDerivedBase = false;
                    bool findDuplicate = false;
                    bool findRelatedRec = false;

                    switch (recordRelationship)
                    {
                        case IResultTestReferences.CompareRecState.Duplicate:
                            findDuplicate = findDuplicates;
                            break;
                        case IResultTestReferences.CompareRecState.IsBaseOf:
                            // The later record's kind decides whether its base is wanted; with
                            // only merged bases requested, the base of a record that is only
                            // recertified is left alone.
                            findIsBase = ((recRef.IsMerged & findMergeBases) || (recRef.IsOtdrBidirAvg && findAvgBidirBases) || (recRef.IsRecert && findRecertiedBases));
                            break;
                        case IResultTestReferences.CompareRecState.DerivedFrom:
                            findDerivedBase = ((tRef.IsMerged && findMergeBases) || (tRef.IsOtdrBidirAvg && findAvgBidirBases) || (tRef.IsRecert && findRecertiedBases));
                            break;
                        case IResultTestReferences.CompareRecState.Related:
                            findRelatedRec = findRelatedRecords;
                            break;
                    }

                    // The current record is a base: it goes to the base set, tRef is cleared so it
                    // is not kept as a survivor, and its remaining comparisons are abandoned.
                    if (findIsBase)
                    {
                        m_baseRecordDict[keys[i]] = tRef;
                        tRef = null;
                        foundBaseRecords = true;
                        break;
                    }

                    // The later record is the base: it is moved to the base set and removed, and
                    // the current record goes on comparing with the rest.
                    if (findDerivedBase)
                    {
                        m_baseRecordDict[keys[j]] = recRef;
                        m_recordDict.Remove(keys[j]);
                        foundBaseRecords = true;
                        continue;
                    }

                    // The first record found stays; each later copy is removed, and only the
                    // copies' keys are grouped. Example: if 11 and 14 both duplicate 10, the group
                    // holds 11 and 14, and 10 survives.
                    if (findDuplicate)
                    {
                        if (dupKeyList == null)
                            dupKeyList = new DuplicateResultTestReferences(keys[j]);    // Add first duplicate key to the list
                        else
                            dupKeyList.Keys.Add(keys[j]);                               // Add remainder of the duplicate keys

                        m_recordDict.Remove(keys[j]);                                   // Remove duplicate based on first found

                        foundBaseRecords = true;
                        continue;
                    }

                    // Both references must be ResultMultiTestReferences here; a pair with no
                    // common tests is not treated as related, and the loop goes on.
                    if (findRelatedRec)
                    {
                        ResultMultiTestReferences thisRef = tRef as ResultMultiTestReferences;
                        ResultMultiTestReferences otherRef = recRef as ResultMultiTestReferences;

                        ResultMultiTestReferences duplicateTypes = thisRef.GetDuplicateTests(otherRef);

                        if (duplicateTypes != null && duplicateTypes.Count > 0)
                        {
                            RelatedResultTestReferences relatedRecList = new RelatedResultTestReferences(keys[i], keys[j], duplicateTypes);
                            // A pair is stored only once, whichever way round its keys appear, so
                            // an existing entry for 7 and 3 blocks a new one for 3 and 7.
                            if (!m_relatedRecordsList.Any(r => (r.Key1 == keys[i] && r.Key2 == keys[j]) || (r.Key1 == keys[j] && r.Key2 == keys[i])))
                                m_relatedRecordsList.Add(relatedRecList);

                            // Both records stay non-base; the partner is removed from m_recordDict
                            // so no later iteration compares it again, and tRef is cleared because
                            // it is already in related.
                            related.Add(keys[i], tRef);
                            tRef = null;
                            related.Add(keys[j], recRef);
                            m_recordDict.Remove(keys[j]);

                            foundBaseRecords = true;
                            break;
                        }
                    }
                }

                // The duplicate group is saved even when the current record turned out to be a
                // base and the inner loop stopped early.
                if (dupKeyList != null)
                {
                    m_duplicateRecordsList.Add(dupKeyList);
                    dupKeyList = null;
                }

                if (tRef != null)
                {
                    if (!related.ContainsKey(keys[i]))
                        related.Add(keys[i], tRef);
                }
            }

            if (keys.Count > 0)
            {
                long lastKey = keys[keys.Count - 1];
                if (m_recordDict.ContainsKey(lastKey))
                {
                    tRef = m_recordDict[lastKey];
                    if (tRef != null)
                    {
                        m_recordDict.Remove(lastKey);
                        if (!related.ContainsKey(lastKey))
                            related.Add(lastKey, tRef);
                    }
                }
            }

            // Only the survivors remain, and the requested kinds are marked as searched, so
            // repeating the same call with no new records returns false without work.
            m_recordDict = related;
            m_baseTypes |= baseRecordTypes;

            return foundBaseRecords;
        }

        
    }

    /// <summary>
    /// Find creates this with the key of the first duplicate found and appends the keys of later
    /// duplicates of the same record.
    /// </summary>
    public class DuplicateResultTestReferences
    {
        public List<long> Keys;

        public DuplicateResultTestReferences(long key)
        {
            Keys = new List<long>(2);
            Keys.Add(key);
        }
    }

    public class DuplicateTestTypes
    {
        public List<long> Keys;

        public DuplicateTestTypes(long key1, long key2)
        {
            Keys = new List<long>(2);
            Keys.Add(key1);
            Keys.Add(key2);
        }
    }

    /// <summary>
    /// Key1 is the record that comes earlier in Find's key list, Key2 is its partner, and
    /// CommonTestReferences holds the tests the two share.
    /// </summary>
    public class RelatedResultTestReferences
    {
        public long Key1;
        public long Key2;
        public ResultMultiTestReferences CommonTestReferences;

        public RelatedResultTestReferences(long key1, long key2, ResultMultiTestReferences duplicateRefs)
        {
            Key1 = key1;
            Key2 = key2;
            CommonTestReferences = duplicateRefs;
        }
    }
}
