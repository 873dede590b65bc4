/*
 * Two plain data holders: one pairs a row ID with a test date, the other carries a row ID, an
 * optional result ID and an update time.
 */
using System;


namespace LinkWareData
{
    public class CloudRecordCandidate
    {
        public long rowID;
        public DateTime testDate;

        public CloudRecordCandidate( long _rowID, DateTime _testDate )
        {
            rowID = _rowID;
            testDate = _testDate;
        }
    }


    public class CloudRecordUpdateInfo
    {
        public long rowID;
        public string? resultID;
        public DateTime updated_at;

        public CloudRecordUpdateInfo()
        {
        }
    }
}
