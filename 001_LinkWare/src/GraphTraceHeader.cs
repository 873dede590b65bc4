/*
 * Describes a graph trace by its name, pair, fiber end, wavelength, test type and record set ID,
 * all kept in one ParamCollection keyed by ParamID values cast to int. Enum-typed properties are
 * stored as ints and cast back on read. Matches hands the comparison to the collection.
 */
using System;
using TesterInterfaceBase;

namespace LinkWare
{
    public class GraphTraceHeader
    {
        public GraphTraceHeader()
        {
            m_params = new ParamCollection();
        }

        public ParamCollection Parameters { get { return m_params; } }

        public bool Matches( GraphTraceHeader otherHeader )
        {
            // A null header never matches.
            return otherHeader == null ? false : m_params.Matches( otherHeader.Parameters );
        }

        /// <summary>
        /// Each member's integer value is its key in the collection, so reordering the members
        /// changes which stored value each property reads.
        /// </summary>
        public enum ParamID { Name,
                              Pair,
                              FiberEnd,
                              Wavelength,
                              TestID,
                              RecordSetID };

        public PairID Pair
        {
            // The stored int is cast back to PairID, with 0 passed as the second GetValue
            // argument.
            get { return (PairID)m_params.GetValue((int)ParamID.Pair, 0); }
            set { m_params.SetValue((int)ParamID.Pair, (int)value); }
        }

        public String Name
        {
            get { return m_params.GetValue((int)ParamID.Name, ""); }
            set { m_params.SetValue((int)ParamID.Name, value); }
        }

        public FiberEnd FiberEnd
        {
            get { return (FiberEnd)m_params.GetValue((int)ParamID.FiberEnd, 0); }
            set { m_params.SetValue((int)ParamID.FiberEnd, (int)value); }
        }

        public int Wavelength
        {
            get { return m_params.GetValue((int)ParamID.Wavelength, 0); }
            set { m_params.SetValue((int)ParamID.Wavelength, value); }
        }

        public TestID TestType
        {
            get { return (TestID)m_params.GetValue((int)ParamID.TestID, 0); }
            set { m_params.SetValue((int)ParamID.TestID, (int)value); }
        }

        public int RecordSetID
        {
            get { return m_params.GetValue((int)ParamID.RecordSetID, 0); }
            set { m_params.SetValue((int)ParamID.RecordSetID, value); }
        }

        private TesterInterfaceBase.ParamCollection m_params;
    }
}
