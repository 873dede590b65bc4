/*
 * Describes one record-table row by its row, hash, result hashes, timestamp, cable ID, location,
 * flags and result MD5, and decides whether two rows point at the same test results. isCopyOf
 * compares first result hashes and can instead match on the MD5 text; singleResultHash and
 * hasSingleResultReference rest on the same list and flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SQLiteSpace;
using TesterInterfaceBase;


namespace LinkWareData
{
    public class RecTblRecordSignature
    {
        public long row;
        public long hash;
        public List<long>? resultHashes;
        public long timeStamp;
        public string? cableId;
        public Node606APath? location;
        public bool recertified;
        public bool merged;
        public bool bidirAvg;
        public string? resultBinaryMd5;


        public string locationText
        {
            get
            {
                if (location == null)
                {
                    return "";
                }
                else
                {
                    return location.FullPathText; 
                }
            }
        }

        public bool hasSingleResultReference
        {
            get
            { 
                // True only when none of merged, recertified or bidirectionally averaged is set;
                // for example, merged = true gives false.
                return !merged && !recertified && !bidirAvg;
            }
        }


        public long singleResultHash
        {
            get
            { 
                // Debug.Assert checks only in debug builds; otherwise a null list throws at the
                // index, and an empty list throws out of range.
                Debug.Assert( resultHashes != null );

                return resultHashes[0];
            }
        }


        public bool isCopyOf( RecTblRecordSignature? other ) // do these 2 TRecord objects reference the same test results?  
        {
            if ( other == null )
            { 
                return false; 
            }

            // If either hash is 0, the method goes on only when both rows carry an MD5 string; for
            // example, hash 0 with an empty MD5 on either side returns false.
            if ((other.singleResultHash == 0) || (this.singleResultHash == 0))
            { 
                if ((String.IsNullOrEmpty( other.resultBinaryMd5 ))  ||  
                    (String.IsNullOrEmpty( resultBinaryMd5 )))
                { 
                    return false; 
                }
            }

            // Either test is enough: same result hash, or same result MD5. Two null MD5 strings
            // compare equal, so a missing MD5 never counts as a match.
            return (other.singleResultHash == this.singleResultHash) ||  
                   (!String.IsNullOrEmpty( resultBinaryMd5 ) && (other.resultBinaryMd5  == this.resultBinaryMd5));
        }

    }




}
