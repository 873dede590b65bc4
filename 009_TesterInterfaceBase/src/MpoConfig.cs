/*
 * Describes the fiber layout of an MPO connector from a fibers-per-row count, a row count and an
 * optional mask in which 1 marks a tested fiber. The constructor counts tested fibers and
 * classifies where the dark fibers sit, and the other members are read-only views of that.
 */
namespace TesterInterfaceBase
{
    public class MpoConfig
    {
        private int m_fiberTestedCount;

        private int m_fibersPerRow;
        private int m_rows;

        private GroupingOnConnector m_darkFiberGrouping;


        public MpoConfig(int fibersPerRow, int rows, int[] fiberMask)
        {
            m_fibersPerRow = fibersPerRow;
            m_rows = rows;
            m_fiberMask = fiberMask;

            // The mask must be assigned before this loop because FiberCount reads it. Only the
            // first excluded fiber decides the grouping: a mask starting with 0 gives Outer, while
            // one whose first 0 is at index 4 gives Inner. A null mask counts every fiber as
            // tested.
            for(int i = 0; i < FiberCount; ++i)
                if (m_fiberMask == null || m_fiberMask[i] == 1)
                    ++m_fiberTestedCount;
                else if (m_darkFiberGrouping == GroupingOnConnector.None)
                    m_darkFiberGrouping = i == 0 ? GroupingOnConnector.Outer : GroupingOnConnector.Inner;
        }
        
        public int FiberCount { get { return m_fiberMask == null ? m_fibersPerRow * m_rows : m_fiberMask.Length; } }
        public bool MultiFiber { get { return FiberCount > 1; } }
        public int FiberTestedCount { get { return m_fiberTestedCount; } }
        public int FiberDarkCount { get { return FiberCount - FiberTestedCount; } }

        public int FibersPerRow { get { return m_fibersPerRow; } }
        public int Rows { get { return m_rows; } }

       public bool HasDarkFibers { get { return m_fiberTestedCount < FiberCount; } }
       public GroupingOnConnector DarkFiberGrouping { get { return m_darkFiberGrouping; } }

       private int[] m_fiberMask = null;
       
       public bool FiberIsIncluded( int fiberIndex )
       {
           return fiberIndex >= 0 && fiberIndex < FiberCount && (m_fiberMask == null || m_fiberMask[ fiberIndex ] == 1);
       }

       public enum GroupingOnConnector
       {
           None,
           Inner,
           Outer
       }
    }


}
