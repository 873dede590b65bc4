using System;

namespace TesterInterfaceBase
{
    /// <summary>Extended information about a record from the summary table of a library.</summary>
    public class RecordSummary
    {
        // private variables:
        /// <summary>The results platform type</summary>
        protected ResultPlatform m_platform;

        /// <summary>The cable ID</summary>
        protected string m_cableID;

        /// <summary>The cable ID with modifications (if this is a recertification for example)</summary>
        protected string m_cableIdLong;

        /// <summary>Is this result a recertification.</summary>
        private bool m_recert;

        /// <summary>Is this result a merged Multi Reference Fiber result (averaging bi-directional tests)</summary>
        private bool m_merged;

        /// <summary>Is this result a Multi Reference test?</summary>
        private bool m_bidir;

        /// <summary>Is this result an edited OTDR span?</summary>
        private bool m_isEditedOtdrSpan;

        /// <summary>Media type for this result.</summary>
        protected MediaType m_mediaType;

        /// <summary>The 606A path of the result.</summary>
        protected Node606APath m_606A;

        /// <summary>The status of the test associated with this record summary data.</summary>
        protected ResultStatus m_status;

        /// <summary>Date of the test associated with this record summary data.</summary>
        protected DateTime m_testDate;

        /// <summary>Length of the cable test.</summary>
        protected MeasParam m_lengthM;

        /// <summary>Length of the cable test (feet).</summary>
        protected MeasParam m_lengthF;

        /// <summary>The IP Address for a wireless unit.</summary>
        private string m_type;

        /// <summary>The tests representative UUID.</summary>
        private string m_uuid;

        /// <summary>The type of tester from which the result came.</summary>
        private string m_testerType;

        /// <summary>Status of the result used for sorting.</summary>
        private string m_sortStatus;

        /// <summary>Default class constructor</summary>
        public RecordSummary()
        {
            m_cableID = "";
            m_606A = new Node606APath();
            m_status = ResultStatus.NotSet;
        }

        /// <summary>Copy the values of another RecordSummary object to this one.</summary>
        /// <param name="other">The other RecordSummary object to be cloned.</param>
        public void CopyFrom(RecordSummary other)
        {
            m_platform = other.m_platform;
            m_mediaType = other.m_mediaType;
            m_cableID = other.m_cableID;
            m_cableIdLong = other.m_cableIdLong;
            m_recert = other.m_recert;
            m_merged = other.m_merged;
            m_bidir = other.m_bidir;
            m_isEditedOtdrSpan = other.m_isEditedOtdrSpan;

            // Copies into the existing path object instead of sharing the other one's reference.
            m_606A.CopyFrom(other.m_606A);
            m_testDate = other.m_testDate;
            m_status = other.m_status;
            // The lengths are cloned so the two summaries never share MeasParam instances.
            // m_testerType and m_sortStatus are not copied.
            if (other.m_lengthF != null) { m_lengthF = (MeasParam)other.m_lengthF.Clone(); }
            else { m_lengthF = null; }

            if (other.m_lengthM != null) { m_lengthM = (MeasParam)other.m_lengthM.Clone(); }
            else { m_lengthM = null; }

            m_type = other.m_type;
            m_uuid = other.m_uuid;
        }

        /// <summary>Set both the simple and long versions of the Cable ID.</summary>
        /// <param name="id">New Cable ID value.</param>
        private void SetCableID(string id)
        {
            // The long form pads the trailing number to 20 digits so that text sorting puts IDs in
            // numeric order, e.g. "A12" becomes "A" followed by eighteen zeros and then "12".
            int longSize = 20;
            m_cableID = id.TrimEnd();
            // Empty IDs or IDs over 70 characters get a single space as the long form.
            if (m_cableID.Length == 0 || m_cableID.Length > 70)
            {
                m_cableIdLong = " ";
                return;
            }

            char lastCh = m_cableID[m_cableID.Length - 1];
            // If there is no trailing digit, the long form is the ID unchanged.
            if (lastCh < '0' || lastCh > '9')
            {
                m_cableIdLong = m_cableID;
                return;
            }

            int reverseIx = m_cableID.Length - 1;
            int count = 0;
            // Only the last 20 digits are counted; a longer digit run is cut at 20 and no padding
            // is added.
            while (count < longSize && reverseIx >= 0)
            {
                if (m_cableID[reverseIx] < '0' || m_cableID[reverseIx] > '9') { break; }
                --reverseIx;
                ++count;
            }

            // Steps back onto the first digit of the trailing run.
            ++reverseIx;
            m_cableIdLong = m_cableID.Substring(0, reverseIx);
            while (count < longSize)
            {
                m_cableIdLong = m_cableIdLong + "0";
                ++count;
            }

            m_cableIdLong = m_cableIdLong + m_cableID.Substring(reverseIx);
        }

        /// <summary>Alias for the method SetCableID</summary>
        /// <seealso cref="SetCableID"/>
        public string CableID { set { SetCableID(value); } }

        /// <summary>ID for the record without the recertification, averaging, etc. tags added.</summary>
        public string RawCableID
        {
            get
            {
                if (string.IsNullOrEmpty(m_cableID)) { return ""; }
                return m_cableID;
            }
        }

        /// <summary>Gets the record's cable ID, including any segment/recert/averaging modification tags.</summary>
        public string GetCableID() { return GetAugmentedCableID(m_cableID, Recert, Merged, Bidir, IsOtdrSpanEdited); }

        /// <summary>Returns the long version of the cable ID.</summary>
        public string GetCableIdLong() { return m_cableIdLong; }

        /// <summary>
        /// Builds tags in the fixed order M, B, S, RC, e.g. merged and recert on "X1" gives
        /// "X1(M-RC)". An empty or null ID gives "".
        /// </summary>
        public static string GetAugmentedCableID(string cblID, bool recert, bool merged, bool bidirAvg, bool otdrSegment)
        {
            string result = "";
            if (!string.IsNullOrEmpty(cblID))
            {
                result = cblID;

                bool addStartChar = false;

                // some types come before	
                if (merged)
                {
                    if (addStartChar) { result += "-M"; }
                    else { result += "(M"; }
                    addStartChar = true;
                }

                // one or the other
                if (bidirAvg)
                {
                    if (addStartChar) { result += "-B"; }
                    else { result += "(B"; }
                    addStartChar = true;
                }

                if (otdrSegment)
                {
                    if (addStartChar) { result += "-S"; }
                    else { result += "(S"; }
                    addStartChar = true;
                }

                // everything else comes after
                if (recert)
                {
                    if (addStartChar) { result += "-RC"; }
                    else { result += "(RC"; }
                    addStartChar = true;
                }

                if (addStartChar) { result += ")"; }
            }

            return result;
        }


        /// <summary>Was the test style marked as "bidirectional averaging"</summary>
        /// <remarks>The MFF test can store bidirectional tests as either 'merged' or 'bidirectional'
        /// results. 'Merged' results come form the statistical combination of two separate results,
        /// e.g. the results were tested in one direction and later in the opposite direction and
        /// then combined. 'Bidirectional' results were tested in both directions at once.</remarks>
        public bool Bidir { get => m_bidir; set=> m_bidir = value; }

        /// <summary>Was the test record marked as a recertification.</summary>
        public bool Recert { get => m_recert; set => m_recert = value; }

        /// <summary>Was the test style marked as "merged"</summary>
        public bool Merged { get => m_merged; set => m_merged = value; }

        /// <summary>Was the record marked as being an edited segment of a longer OTDR result.</summary>
        public bool IsOtdrSpanEdited { get => m_isEditedOtdrSpan; set => m_isEditedOtdrSpan = value; }

        /// <summary>Does the result refer to larger multi reference fiber result?</summary>
        /// <returns><c>True</c> if the result refers to a larger, multi reference fiber test, <c>False</c> otherwise.</returns>
        public bool RefersToOtherResults()
        {
            return (m_platform == ResultPlatform.MultiRefFiber);
        }

        /// <summary>Result media type</summary>
        public MediaType Media { get => m_mediaType; set => m_mediaType = value; }

        /// <summary>Is the record a copper test?</summary>
        /// <returns><c>True</c> if the media type is copper, <c>False</c> otherwise.</returns>
        public bool IsCopper() { return EnumMapper.IsCopper(m_mediaType); }

        /// <summary>Is the record a fiber test?</summary>
        /// <returns><c>True</c> if the media type is fiber, <c>False</c> otherwise.</returns>
        public bool IsFiber() { return EnumMapper.IsFiber(m_mediaType); }

        /// <summary>Is the record a twisted pair test?</summary>
        /// <returns><c>True</c> if the media type is twisted pair, <c>False</c> otherwise.</returns>
        public bool IsTwistedPair() { return EnumMapper.IsTwistedPair(m_mediaType); }

        /// <summary>Is the record a coax test?</summary>
        /// <returns><c>True</c> if the media type is coax, <c>False</c> otherwise.</returns>
        public bool IsCoax() { return EnumMapper.IsCoax(m_mediaType); }

        /// <summary>Is the record a wireless test?</summary>
        /// <returns><c>True</c> if the media type is wireless, <c>False</c> otherwise.</returns>
        public bool IsWireless() { return EnumMapper.IsWireless(m_mediaType); }

        /// <summary>The tester platform that generated this result</summary>
        public ResultPlatform Platform { get => m_platform; set => m_platform = value; }

        /// <summary>The complete 606A path of the result</summary>
        public Node606APath Node606APath
        {
            get { return m_606A; }
            // Copies into the held path, so the caller's object is not kept.
            set { m_606A.CopyFrom(value); }
        }

        /// <summary>The 606A first folder (level one folder) of the result</summary>
        public string Folder1 { get => m_606A.Folder1; set => m_606A.Folder1 = value; }

        /// <summary>The 606A second folder (level two folder) of the result</summary>
        public string Folder2 { get => m_606A.Folder2; set => m_606A.Folder2 = value; }

        /// <summary>The 606A breakdown (level three folder) of the result</summary>
        public string Folder3 { get => m_606A.Folder3; set => m_606A.Folder3 = value; }

        /// <summary>The 606A sub-location (level four folder) of the result</summary>
        public string Folder4 { get => m_606A.Folder4; set => m_606A.Folder4 = value; }

        /// <summary>The 606A sub-location (level five folder) of the result</summary>
        public string Folder5 { get => m_606A.Folder5; set => m_606A.Folder5 = value; }

        /// <summary>The 606A Project of the result</summary>
        public string Project { get => m_606A.Project; set => m_606A.Project = value; }

        /// <summary>The 606A Site of the result</summary>
        public string Site { get => m_606A.Site; set => m_606A.Site = value; }

        /// <summary>The 606A Building of the result</summary>
        public string Building { get => m_606A.Building; set => m_606A.Building = value; }

        /// <summary>The 606A Floor of the result</summary>
        public string Floor { get => m_606A.Floor; set => m_606A.Floor = value; }

        /// <summary>The 606A Room of the result</summary>
        public string Room { get => m_606A.Room; set => m_606A.Room = value; }

        /// <summary>The 606A Rack of the result</summary>
        public string Rack { get => m_606A.Rack; set => m_606A.Rack = value; }

        /// <summary>The 606A Patch of the result</summary>
        public string Patch { get => m_606A.Patch; set => m_606A.Patch = value; }

        /// <summary>The status of the associated test.</summary>
        public ResultStatus Status { get => GetTestStatus(); set => m_status = value; }

        /// <summary>Get the status of the associated test (inheritance interface).</summary>
        /// <returns>The status of the associated test.</returns>
        protected virtual ResultStatus GetTestStatus() { return m_status; }

        /// <summary>The date of the associated test.</summary>
        public DateTime TestDate { get => GetDateTime(); set => m_testDate = value; }

        /// <summary>Get the date of the associated test (inheritance interface).</summary>
        /// <returns>The date of the associated test.</returns>
        protected virtual DateTime GetDateTime() { return m_testDate; }

        /// <summary>Returns the measurement parameter associated with the cable length (in meters units).</summary>
        public virtual MeasParam LengthParamMeters { get => m_lengthM; }

        /// <summary>Returns the cable length in meters.</summary>
        public double LengthMeters
        {
            get
            {
                MeasParam length = LengthParamMeters;
                // NaN marks a missing length so it is not mistaken for zero.
                if (length != null) { return length.Value; }
                return double.NaN;
            }

            set
            {
                // Each set makes a new param with one decimal in meters, while feet use zero
                // decimals; the two lengths are independent and never converted from one another.
                m_lengthM = new MeasParam();
                m_lengthM.Value = value;
                m_lengthM.Precision = 1;
                m_lengthM.Units = MeasUnits.Meters;
            }
        }

        /// <summary>Returns the cable length parameter in feet units.</summary>
        public virtual MeasParam LengthParamFeet { get => m_lengthF; }

        /// <summary>Returns the cable length in feet.</summary>
        public double LengthFeet
        {
            get
            {
                MeasParam length = LengthParamFeet;
                if (length != null) { return length.Value; }
                return double.NaN;
            }

            set
            {
                m_lengthF = new MeasParam();
                m_lengthF.Value = value;
                m_lengthF.Precision = 0;
                m_lengthF.Units = MeasUnits.Feet;
            }
        }

        //Wireless test record only

        /// <summary>The IP address.</summary>
        /// <remarks>
        /// The name of this property is odd, but was inherited from the base code. It is NOT the result type.
        /// For wireless tests, this is the IP address used during testing.
        /// </remarks>
        public string Type { get => m_type; set => m_type = value; }

        /// <summary>The test's UUID.</summary>
        public string UUID { get => m_uuid; set => m_uuid = value; }

        /// <summary>Type of tester that genereated the test.</summary>
        public string TesterType { get => m_testerType; set => m_testerType = value; }

        /// <summary>Status of the result used for sorting.</summary>
        public string StatusSort { get => m_sortStatus; set => m_sortStatus = value; }

    }   // end of class RecordSummary
}   // end of namespace TesterInterfaceBase
