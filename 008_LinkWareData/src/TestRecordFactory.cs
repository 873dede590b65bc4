/*
 * Maps a ResultPlatform value to a new, empty TestRecord of the matching subclass, taken from the
 * tester namespaces imported here. The factory keeps no state, so each call returns a fresh object
 * or null.
 */
using TesterInterfaceBase;
using TesterBelrito;
using TesterZenbedor;
using TesterCicada;
using TesterDsp;
using TesterArroyo;

namespace LinkWareData
{
    public static class TestRecordFactory
    {
        /// <summary>
        /// Produce an empty TestRecord with the correct class, given a ResultPlatform.
        /// </summary>
        /// <param name="platform">The tester platform</param>
        /// <returns>The empty test record with appropriate class.</returns>
        public static TestRecord CreateObject(ResultPlatform platform)
        {
            switch (platform)
            {
                // Mantis and Mantis2 share one record class.
                case ResultPlatform.Mantis:
                case ResultPlatform.Mantis2:
                    return new TestRecordMantis();
                case ResultPlatform.Dtx:
                    return new TestRecordDtx();
                case ResultPlatform.OptiFiber:
                    return new TestRecordOptiFiber();
                // DspDyna and DspGranite share TestRecordDsp, and the constructor argument tells
                // them apart: false for DspDyna, true for DspGranite.
                case ResultPlatform.DspDyna:
                    return new TestRecordDsp(false);
                case ResultPlatform.DspGranite:
                    return new TestRecordDsp(true);
                case ResultPlatform.OmniScanner:
                    return new TestRecordOmni();
                case ResultPlatform.PentaScanner:
                    return new TestRecordPenta();
                case ResultPlatform.Certifiber:
                    return new TestRecordCertiFiber();
                case ResultPlatform.Simplifiber:
                    return new TestRecordSimpliFiber();
                case ResultPlatform.SimplifiberPro:
                    return new TestRecordSFPro();
                case ResultPlatform.Fm150:
                    return new TestRecordFM150();
                case ResultPlatform.MultiRefFiber:
                    return new TestRecordMultiRefFiber();
                case ResultPlatform.MultiFiberPro:
                    return new TestRecordMFPro();
                // LinkIQ and LinkIQDuo both map to TestRecordArroyo.
                case ResultPlatform.LinkIQ:
                case ResultPlatform.LinkIQDuo:
                    return new TestRecordArroyo();
            }
            // Any platform not handled above, including a cast integer outside the enum, falls
            // through to null, so callers must check the result before using it.
            return null;
        }


    }
}
