/*
 * Decides which fibers of a multi-fiber test were actually tested. It keeps a list of permitted
 * fiber layouts and builds a separate layout for each of up to two wavelengths as missing fibers
 * are reported. On the first GetConfiguration call it picks one of those layouts, falling back to
 * a freshly constructed layout when neither is permitted. That choice is cached, so every missing
 * fiber must be reported before the first query.
 */
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class MultiFiberConfigMgr
    {
        private List<MultiFiberConfig> m_validConfigurations;

        private MultiFiberConfig m_testedConfigWL1;
        private MultiFiberConfig m_testedConfigWL2;

        private MultiFiberConfig m_testedConfig;
        private ResultPlatform m_platform;

        public MultiFiberConfigMgr(ResultPlatform platform)
        {
            m_platform = platform;
            m_validConfigurations = new List<MultiFiberConfig>();

            // 12 fiber config is always valid (default case)
            m_validConfigurations.Add(new MultiFiberConfig(1,1,1,1,1,1,1,1,1,1,1,1));
            
            // Only the MultiFiberPro platform accepts the two partial layouts; any other platform
            // accepts the full layout alone.
            if( platform == ResultPlatform.MultiFiberPro )
            {
                // Additional valid configurations for Pentium
                m_validConfigurations.Add(new MultiFiberConfig(0,1,1,1,1,1,1,1,1,1,1,0)); // contiguous configuration starting with 2nd fiber
                m_validConfigurations.Add(new MultiFiberConfig(1,1,1,1,0,0,0,0,1,1,1,1)); // pass-through configuration 
            }
        }

        public void AddMissingFiber(int fiber, int wlIdx)
        {
            // A per-wavelength layout is created on its first missing fiber, so a wavelength with
            // no missing fibers stays null; indexes other than 0 and 1 are ignored.
            if (wlIdx == 0) // wl1
            {
                if (m_testedConfigWL1 == null)
                    m_testedConfigWL1 = new MultiFiberConfig();

                m_testedConfigWL1.AddMissingFiber(fiber);
            }
            else if (wlIdx == 1) // wl2
            {
                if (m_testedConfigWL2 == null)
                    m_testedConfigWL2 = new MultiFiberConfig();

                m_testedConfigWL2.AddMissingFiber(fiber);
            }
        }


        public MultiFiberConfig GetConfiguration()
        {
            // The result is computed once; later AddMissingFiber calls do not change it.
            if (m_testedConfig == null)
            {
                m_testedConfig = new MultiFiberConfig();

                if (m_testedConfigWL1 != null && m_testedConfigWL2 == null)
                {
                    if (IsValidConfig(m_testedConfigWL1))
                        m_testedConfig = m_testedConfigWL1;
                }
                else if (m_testedConfigWL1 == null && m_testedConfigWL2 != null)
                {
                    if (IsValidConfig(m_testedConfigWL2))
                        m_testedConfig = m_testedConfigWL2;
                }
                else if (m_testedConfigWL1 != null && m_testedConfigWL2 != null)
                {
                    // With both wavelengths present, identical permitted layouts win first, then
                    // whichever one alone is permitted, then, if both are permitted but differ,
                    // whatever MostFibers returns; if neither is permitted, the fallback stays.
                    if (m_testedConfigWL1.IsSameConfig(m_testedConfigWL2) && IsValidConfig(m_testedConfigWL1))
                        m_testedConfig = m_testedConfigWL1;
                    else if (IsValidConfig(m_testedConfigWL1) && !IsValidConfig(m_testedConfigWL2))
                        m_testedConfig = m_testedConfigWL1;
                    else if (!IsValidConfig(m_testedConfigWL1)  && IsValidConfig(m_testedConfigWL2))
                        m_testedConfig = m_testedConfigWL2;
                    else if (IsValidConfig(m_testedConfigWL1) && IsValidConfig(m_testedConfigWL2))
                        m_testedConfig = m_testedConfigWL1.MostFibers(m_testedConfigWL2);
                }
            }

            return m_testedConfig;
        }

        public bool IsValidConfig(MultiFiberConfig config)
        {
            if (config == null)
                return false;

            // A layout is permitted only when IsSameConfig matches one of the list entries.
            foreach (MultiFiberConfig validConfig in m_validConfigurations)
            {
                if (validConfig.IsSameConfig(config))
                    return true;
            }

            return false;
        }

        public bool FiberNotTested(int fiber)
        {
            // Goes through GetConfiguration, so asking about any fiber fixes the cached layout.
            MultiFiberConfig config = GetConfiguration();
            if (config == null)
                return true; // if not sure, say the fiber is not tested

            return config.FiberNotTested(fiber);
        }
    }
}
