/*
 * Pairs a signature taken as a copy with its original; Valid needs both present, and
 * ReferenceSameResult compares their first result hashes.
 */
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using SQLiteSpace;
using TesterInterfaceBase;


namespace LinkWareData
{
    public class RecTblRecordCopy
    {
        public RecTblRecordSignature? copy;
        public RecTblRecordSignature? original;

        public RecTblRecordCopy( RecTblRecordSignature? _copy, RecTblRecordSignature? _original )
        { 
            copy = _copy;
            original = _original;
        }


        public bool ReferenceSameResult
        {
            get
            { 
                // Valid is tested first, so the null-forgiving reads below run only when both
                // signatures exist.
                return Valid && (copy!.singleResultHash == original!.singleResultHash);
            }
        }


        public bool Valid
        {
            get
            { 
                return copy != null && original != null; 
            }
        }
    }

}
