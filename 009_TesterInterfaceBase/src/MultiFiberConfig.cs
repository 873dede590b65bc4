namespace TesterInterfaceBase
{
    /// <summary>
    /// Which of the 12 fibres of a multi-fibre test were tested; fibres are numbered from 1 and a
    /// mask entry of 1 means the fibre is tested. A new config has every fibre tested.
    /// </summary>
    public class MultiFiberConfig
    {
        public const int FiberCount = 12;

        private int[] m_fiberMask;

        public MultiFiberConfig()
        {
            m_fiberMask = new int[FiberCount] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        }

        public MultiFiberConfig(int f1, int f2, int f3, int f4, int f5, int f6, int f7, int f8, int f9, int f10, int f11, int f12)
        {
            m_fiberMask = new int[FiberCount] { f1, f2, f3, f4, f5, f6, f7, f8, f9, f10, f11, f12 };
        }

        public void AddMissingFiber(int fiber)
        {
            if (fiber >= 1 && fiber <= FiberCount)
                m_fiberMask[fiber - 1] = 0;
        }

        public bool FiberTested(int fiber)
        {
            return fiber >= 1 && fiber <= FiberCount && m_fiberMask[fiber - 1] == 1;
        }

        public bool FiberNotTested(int fiber)
        {
            return !FiberTested(fiber);
        }

        private int FiberTestedCount
        {
            get
            {
                int count = 0;
                foreach (int tested in m_fiberMask)
                    if (tested == 1)
                        ++count;
                return count;
            }
        }

        public bool IsSameConfig(MultiFiberConfig other)
        {
            if (other == null)
                return false;
            for (int i = 0; i < FiberCount; ++i)
                if (m_fiberMask[i] != other.m_fiberMask[i])
                    return false;
            return true;
        }

        // The config with more tested fibres; this one on a tie.
        public MultiFiberConfig MostFibers(MultiFiberConfig other)
        {
            return (other != null && other.FiberTestedCount > FiberTestedCount) ? other : this;
        }
    }
}
