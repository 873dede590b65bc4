/*
 * Records which OTDR wavelengths were found at each fiber end, so callers can ask what a set of
 * traces contains. Callers pass each wavelength and end to AddData, which only ever turns on flags
 * in a grid of six wavelengths by two ends. HasEnd1, HasEnd2, EndCount, EndList, WavelengthList
 * and HasWavelength all read that grid. The fiber count and the both-ends and multiple-wavelength
 * flags are stored as callers give them and are not derived from AddData. Nothing here clears the
 * grid, so new data needs a new instance.
 */
namespace LinkWare
{
    using System.Collections.Generic;
    using TesterInterfaceBase;
    using TextLib;

    /// <summary>
    /// This class contains describe of OTDR form data.  It tells
    /// us what the form contains - what wavelengths and ends and so forth.
    /// </summary>
    public class OtdrTraceDataDescript
    {
        /// <summary>
        /// Private variables.
        /// </summary>
        private bool m_has850End1;
        /// <summary>
        /// One flag per wavelength and end; each starts false, only AddData sets it, and nothing
        /// here sets it back to false.
        /// </summary>
        private bool m_has850End2;
        private bool m_has1300End1;
        private bool m_has1300End2;
        private bool m_has1310End1;
        private bool m_has1310End2;
        private bool m_has1550End1;
        private bool m_has1550End2;
        private bool m_has1490End1;
        private bool m_has1490End2;
        private bool m_has1625End1;
        private bool m_has1625End2;
        /// <summary>
        /// These two flags change only through their property setters; AddData leaves them alone.
        /// </summary>
        private bool m_hasRecordsWithBothEnds;
        private bool m_hasRecordsWithMultiWavelengths;
        /// <summary>
        /// Stored as given; nothing here checks it against the ends or wavelengths added.
        /// </summary>
        private int m_fiberCount;
  
        /// <summary>
        /// This construction sets the data to look for and wether to have round trip info.
        /// </summary>
        public OtdrTraceDataDescript()
        {
        }

        /// <summary>
        /// This adds in new data.
        /// </summary>
        public void AddData(int wavelength, FiberEnd end)
        {
            // A wavelength outside the six handled values, or an end other than End1 or End2,
            // falls through both switches and changes nothing; repeating a call has no further
            // effect.
            switch (end)
            {
                case (FiberEnd.End1):
                    switch (wavelength)
                    {
                        case 850:
                            m_has850End1 = true;
                            break;
                        case 1300:
                            m_has1300End1 = true;
                            break;
                        case 1310:
                            m_has1310End1 = true;
                            break;
                        case 1550:
                            m_has1550End1 = true;
                            break;
                        case 1490: 
                            m_has1490End1 = true; 
                            break;
                        case 1625:
                            m_has1625End1 = true;
                            break;
                    }
                    break;

                case (FiberEnd.End2):
                    switch (wavelength)
                    {
                        case 850:
                            m_has850End2 = true;
                            break;
                        case 1300:
                            m_has1300End2 = true;
                            break;
                        case 1310:
                            m_has1310End2 = true;
                            break;
                        case 1550:
                            m_has1550End2 = true;
                            break;
                        case 1490:
                            m_has1490End2 = true;
                            break;
                        case 1625:
                            m_has1625End2 = true;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// This is the number of fibers.
        /// </summary>
        public int FiberCount
        {
            get
            {
                return m_fiberCount;
            }

            set
            {
                m_fiberCount = value;
            }
        }

        /// <summary>
        /// This is true if end 1 was found.
        /// </summary>
        public bool HasEnd1
        {
            get
            {
                // True once any End1 flag is set, for example after AddData(1310, FiberEnd.End1).
                return (m_has850End1 || m_has1300End1 ||
                        m_has1310End1 || m_has1550End1 || 
                        m_has1490End1 || m_has1625End1);
            }
        }

        /// <summary>
        /// This is true if end 2 was found.
        /// </summary>
        public bool HasEnd2
        {
            get
            {
                // Same test as HasEnd1 but on the End2 flags, so the two ends are judged
                // independently.
                return (m_has850End2 || m_has1300End2 || 
                        m_has1310End2 || m_has1550End2 ||
                        m_has1490End2 || m_has1625End2);
            }
        }

        /// <summary>
        /// This return the number of ends in our data - 1 or 2.
        /// </summary>
        public int EndCount
        {
            get
            {
                // After AddData(850, End1) and AddData(1310, End2) both ends have data and this
                // gives 2; after only the first call it gives 1, and it also gives 1 when no data
                // was added at all, so 1 does not prove either end has data.
                if (HasEnd1 && HasEnd2)
                {
                    return 2;
                }

                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// This is true if we have records with both ends.
        /// </summary>
        public bool HasRecordsWithBothEnds
        {
            get
            {
                return m_hasRecordsWithBothEnds;
            }

            // Only stores the caller's value; it is not checked against HasEnd1 and HasEnd2.
            set
            {
                m_hasRecordsWithBothEnds = value;
            }
        }

        /// <summary>
        /// This is true if we have records with multiple wavelengths.
        /// </summary>
        public bool HasRecordsWithMultipleWavelengths
        {
            get
            {
                return m_hasRecordsWithMultiWavelengths;
            }

            set
            {
                m_hasRecordsWithMultiWavelengths = value;
            }
        }

        /// <summary>
        /// This gets the list of ends found in the data.
        /// </summary>
        public List<FiberEnd> EndList
        {
            get
            {
                // End1 is added before End2; with no data the list is empty.
                List<FiberEnd> endList = new List<FiberEnd>();

                if (HasEnd1)
                {
                    endList.Add(FiberEnd.End1);
                }

                if (HasEnd2)
                {
                    endList.Add(FiberEnd.End2);
                }

                return endList;
            }
        }

        /// <summary>
        /// This gets a list of wavelengths for an end.
        /// </summary>
        public List<int> WavelengthList(FiberEnd end)
        {
            List<int> wavelists = new List<int>();

            // Any other end value skips every check and returns an empty list.
            if (end == FiberEnd.End1 || end == FiberEnd.End2)
            {
                // The checks run in ascending wavelength order, so the list is sorted whatever
                // order AddData was called in; AddData(1550, End1) then AddData(850, End1) gives
                // [850, 1550] for End1.
                if (((end == FiberEnd.End1) && m_has850End1) || ((end == FiberEnd.End2) && m_has850End2))
                {
                    wavelists.Add(850);
                }

                if (((end == FiberEnd.End1) && m_has1300End1) || ((end == FiberEnd.End2) && m_has1300End2))
                {
                    wavelists.Add(1300);
                }

                if (((end == FiberEnd.End1) && m_has1310End1) || ((end == FiberEnd.End2) && m_has1310End2))
                {
                    wavelists.Add(1310);
                }

                if (((end == FiberEnd.End1) && m_has1490End1) || ((end == FiberEnd.End2) && m_has1490End2))
                {
                    wavelists.Add(1490);
                }

                if (((end == FiberEnd.End1) && m_has1550End1) || ((end == FiberEnd.End2) && m_has1550End2))
                {
                    wavelists.Add(1550);
                }

                if (((end == FiberEnd.End1) && m_has1625End1) || ((end == FiberEnd.End2) && m_has1625End2))
                {
                    wavelists.Add(1625);
                }
            }

            return wavelists;
        }

        /// <summary>
        /// This tells us if the wavelength exists.
        /// </summary>
        public bool HasWavelength(int wavelength, FiberEnd end)
        {
            // Only the six wavelengths that AddData records are matched here.
            switch (wavelength)
            {
                case 850:
                    // Any end other than End1 reads the End2 flag, unlike WavelengthList, which
                    // returns nothing for such an end.
                    return ((end == FiberEnd.End1) ? m_has850End1 : m_has850End2);

                case 1300:
                    return ((end == FiberEnd.End1) ? m_has1300End1 : m_has1300End2);

                case 1310:
                    return ((end == FiberEnd.End1) ? m_has1310End1 : m_has1310End2);

                case 1490:
                    return ((end == FiberEnd.End1) ? m_has1490End1 : m_has1490End2);

                case 1550:
                    return ((end == FiberEnd.End1) ? m_has1550End1 : m_has1550End2);

                case 1625:
                    return ((end == FiberEnd.End1) ? m_has1625End1 : m_has1625End2);
            }

            // Wavelengths outside the six handled values are reported as absent for both ends.
            return false;
        }
    }
}
