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
            // Each tester platform needs its own record subclass, so callers must not build a
            // TestRecord directly; a new platform value needs its own case here.
            switch (platform)
            {
                // Both Mantis generations share one record layout.
                case ResultPlatform.kPlatformMantisI:
                case ResultPlatform.kPlatformMantisII:
                    return new TestRecordMantis();
                case ResultPlatform.kPlatformDTX:
                    return new TestRecordDtx();
                case ResultPlatform.kPlatformOptiFiber:
                    return new TestRecordOptiFiber();
                // The DSP100 and DSP100FI share one class; the constructor flag marks the FI
                // variant, false here and true below.
                case ResultPlatform.kPlatformDSP100:
                    return new TestRecordDsp(false);
                case ResultPlatform.kPlatformDSP100FI:
                    return new TestRecordDsp(true);
                case ResultPlatform.kPlatformOmniScanner:
                    return new TestRecordOmni();
                case ResultPlatform.kPlatformDSAM:
                    return new TestRecordPenta();
                case ResultPlatform.kPlatformCertifier:
                    return new TestRecordCertiFiber();
                case ResultPlatform.kPlatformSimpliFIberPro:
                    return new TestRecordSimpliFiber();
                case ResultPlatform.kPlatformSFPro:
                    return new TestRecordSFPro();
                case ResultPlatform.kPlatformFM150:
                    return new TestRecordFM150();
                case ResultPlatform.kPlatformMultiRefFI:
                    return new TestRecordMultiRefFiber();
                case ResultPlatform.kPlatformMFPro:
                    return new TestRecordMFPro();
                // Both Arroyo variants share one record class.
                case ResultPlatform.kPlatformArroyoCR:
                case ResultPlatform.kPlatformArroyoMM:
                    return new TestRecordArroyo();
            }
            // Any platform not listed, including future enum values, yields null, so callers must
            // check before use.
            return null;
        }


    }
}
