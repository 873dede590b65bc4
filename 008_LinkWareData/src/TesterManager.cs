/*
 * Finds the testers attached for each platform family and hands out the communicator objects used
 * to talk to them. Discovery opens a platform-specific communicator, asks it for attached testers,
 * and filters the results into a TesterConnectInfo list by platform and, for some families, by
 * main or remote role. Two pieces of static state are shared across calls. The first is the debug
 * flag given to LinkIQ communicators. The second is m_oneTester, a Mantis or LinkIQ communicator
 * kept open by discovery under the conditions checked in AppendTesterInfo, so that ConnectToTester
 * can reuse it instead of opening a new one. The public discovery entry points clear that kept
 * communicator before searching.
 */
using System;
using System.Collections.Generic;

using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace LinkWareData
{
    public static class TesterManager
    {
        /// <summary>
        /// Set only in AppendTesterInfo. It is cleared by GetTesterInfo, GetTesterInfoForPlatforms,
        /// GetAttachedPlatformFast and ConnectToTester, and it is null when nothing is kept.
        /// </summary>
        private static ITester m_oneTester = null;
        /// <summary>
        /// Passed to every LinkIQ communicator created here, for discovery and for connection
        /// alike; it affects only communicators created after it is set.
        /// </summary>
        private static bool m_debugMode = false;

        public static void SetDebugMode(bool debugMode)
        {
            m_debugMode = debugMode;
        }

        public static List<TesterConnectInfo> GetTesterInfo(ResultPlatform platform, TesterType type, string ip, string arroyoCrds, string versivCrds, SerialPort port = SerialPort.none, SerialSpeed speed = SerialSpeed.slow)
        {
            // Each call starts with no kept communicator and a fresh address cache, so nothing
            // from an earlier search is reused.
            m_oneTester = null;
            List<String> ipAddressCache = null;
            List<TesterConnectInfo> testerInfoList = new List<TesterConnectInfo>();
            AppendTesterInfo(testerInfoList, ref ipAddressCache, platform, type, ip, arroyoCrds, versivCrds, port, speed);
            return testerInfoList;
        }

        public static List<TesterConnectInfo> GetTesterInfoForPlatforms(ResultPlatform[] testPlatforms, TesterType type, string ip, string arroyoCrds, string versivCrds, SerialPort port = SerialPort.none, SerialSpeed speed = SerialSpeed.slow)
        {
            m_oneTester = null;
            // One cache is shared by all platforms in the loop: the first Mantis or LinkIQ search
            // fills it, and later searches are given those addresses.
            List<String> ipAddressCache = null;
            List<TesterConnectInfo> TesterInfoList = new List<TesterConnectInfo>();

            // Platform order matters. Once a Mantis or LinkIQ search keeps a communicator, later
            // Mantis or LinkIQ entries in the array skip discovery and add nothing.
            foreach (ResultPlatform platform in testPlatforms)
            {
                AppendTesterInfo(TesterInfoList, ref ipAddressCache, platform, type, ip, arroyoCrds, versivCrds, port, speed);
            }

            return TesterInfoList;
        }

        // Appends to the TesterInfo List, the testers for the specified platform
        public static void AppendTesterInfo(List<TesterConnectInfo> testerInfoList, ref List<String> ipAddressCache, ResultPlatform platform, TesterType type, string ip, string arroyoCrds, string versivCrds, SerialPort port = SerialPort.none, SerialSpeed speed = SerialSpeed.slow)
        {
            // Platforms without a case add nothing. Most families call SetSerial only when a port
            // is given. DspGranite, Certifiber and Tesla search only when a port is given and
            // otherwise add nothing.
            switch (platform)
            {
            case ResultPlatform.Dtx:
            {                
                // Each using block here disposes its communicator when the search ends; only the
                // Mantis and LinkIQ cases can keep theirs.
                using (TesterZenbedor.DtxCom zenbedorCom = new TesterZenbedor.DtxCom())
                {
                    if (port != SerialPort.none) { zenbedorCom.SetSerial(port, speed); }
                    var TesterInfoArray = zenbedorCom.FindAttachedTesters();
                    // Dtx results are filtered by the requested main or remote role, while the
                    // cases that use AddTestInfo ignore the role.
                    AddMainRemoteTestInfo(testerInfoList, platform, type, TesterInfoArray);
                }
                break;
            }
            case ResultPlatform.OptiFiber:
            {
                using (TesterZenbedor.OptifiberCom zenbedorCom = new TesterZenbedor.OptifiberCom())
                {
                    if (port != SerialPort.none) { zenbedorCom.SetSerial(port, speed); }
                    var TesterInfoArray = zenbedorCom.FindAttachedTesters();
                    AddTestInfo(testerInfoList, platform, type, TesterInfoArray);
                }
                break;
            }
            case ResultPlatform.DspGranite:
            {
                if (port == SerialPort.none) break;
                using (TesterDsp.DspCom dspCom = new TesterDsp.DspCom())
                {
                    dspCom.SetSerial(port, speed);
                    // The DSP communicator reports a single tester rather than an array, so the
                    // single-item overload is used.
                    var TesterInfo = dspCom.FindAttachedTester();
                    AddMainRemoteTestInfo(testerInfoList, platform, type, TesterInfo);
                }
                break;
            }
            case ResultPlatform.OmniScanner:
            {
                using (TesterBelrito.OmniCom microCom = new TesterBelrito.OmniCom())
                {
                    if (port != SerialPort.none) { microCom.SetSerial(port, speed); }
                    var TesterInfoArray = microCom.FindAttachedTesters();
                    AddMainRemoteTestInfo(testerInfoList, platform, type, TesterInfoArray);
                }
                break;
            }
            case ResultPlatform.Certifiber:
            {
                if (port == SerialPort.none) break;
                using (TesterBelrito.CertiFiberCom microCom = new TesterBelrito.CertiFiberCom())
                {
                    microCom.SetSerial(port, speed);
                    var TesterInfoArray = microCom.FindAttachedTesters();
                    AddTestInfo(testerInfoList, platform, type, TesterInfoArray);
                }
                break;
            }
            case ResultPlatform.SimplifiberPro:
            {
                using (TesterZenbedor.SFProCom sfProCom = new TesterZenbedor.SFProCom())
                {
                    var TesterInfoArray = sfProCom.FindAttachedTesters();
                    AddTestInfo(testerInfoList, platform, type, TesterInfoArray);
                }
                break;
            }
            case ResultPlatform.Mantis:
            {
                // If a communicator is already kept from an earlier search in this run, no new
                // search is made and nothing is added.
                if (m_oneTester != null)
                {
                    break;
                }

                TesterCicada.MantisCom mantisCom = new TesterCicada.MantisCom();
                // Passing the cache lets this search use addresses found by an earlier Mantis or
                // LinkIQ search in the same run; on the first search it is null.
                mantisCom.setIpAddressesFound(ipAddressCache);
                if (!String.IsNullOrEmpty(ip)) { mantisCom.SetIp(ip); }

                // versivCrds holds four fields separated by '^'; with no stored credentials (empty
                // text) the fields are empty.
                String[] crds = (versivCrds + "^^^").Split('^');
                // The padding guarantees at least four parts. For example, "a^b" becomes "a^b^^^",
                // which gives a, b and two empty fields for the last two arguments.
                mantisCom.SetUserCred(crds[0], crds[1], crds[2], crds[3]);
                var TesterInfoArray = mantisCom.FindAttachedTesters();

                AddMainRemoteTestInfo(testerInfoList, platform, type, TesterInfoArray);

                // Only the first search fills the cache, so later platforms in the same run see
                // the addresses found here.
                if (ipAddressCache == null)
                {
                    ipAddressCache = mantisCom.getIpAddressesFound();
                }

                // The communicator is kept only when this search found exactly one tester, the
                // list holds nothing else, and the cache exists but holds no addresses. Example:
                // one Mantis found after an earlier platform already added a tester gives a Count
                // of 2, so the communicator is disposed.
                if ( TesterInfoArray != null && TesterInfoArray.Length == 1
                    && testerInfoList.Count == 1 && ipAddressCache != null
                    && ipAddressCache.Count == 0)
                {
                    m_oneTester = mantisCom;
                }
                else
                {
                    mantisCom.Dispose();
                }
                break;
            }
            case ResultPlatform.MultiFiberPro:
            {
                using (TesterZenbedor.MFProCom mfProCom = new TesterZenbedor.MFProCom())
                {
                    var TesterInfoArray = mfProCom.FindAttachedTesters();
                    AddMainRemoteTestInfo(testerInfoList, platform, type, TesterInfoArray);
                }
                break;
            }
            case ResultPlatform.Tesla:
            {
                if (port == SerialPort.none) break;
                using (CameraTesla.TeslaCom teslaCom = new CameraTesla.TeslaCom())
                {
                    var TesterInfoArray = teslaCom.FindAttachedTesters();
                    AddTestInfo(testerInfoList, platform, type, TesterInfoArray);
                }
                break;
            }
            case ResultPlatform.LinkIQ:
            case ResultPlatform.LinkIQDuo:
            {
                // Same rule as the Mantis case: a communicator kept earlier in the run ends the
                // search here.
                if (m_oneTester != null)
                    break;

                TesterArroyo.RalriTixunication arroyoCom = new TesterArroyo.RalriTixunication();
                arroyoCom.SetDebugMode(m_debugMode);
                arroyoCom.IpAddressesFound() = ipAddressCache;
                if (!String.IsNullOrEmpty(ip)) { arroyoCom.SetIp(ip); }
                // The credentials are set on a static member, so they apply to every
                // RalriTixunication instance, not just this one.
                TesterArroyo.RalriTixunication.crds = arroyoCrds;
                var TesterInfoArray = arroyoCom.FindAttachedTesters();

                AddMainRemoteTestInfo(testerInfoList, platform, type, TesterInfoArray);

                if (ipAddressCache == null)
                {
                    ipAddressCache = arroyoCom.IpAddressesFound();
                }

                // Keeps the communicator under the same conditions as the Mantis case.
                if ( TesterInfoArray != null     && TesterInfoArray.Length == 1
                     && testerInfoList.Count == 1 && ipAddressCache != null
                     && ipAddressCache.Count == 0)
                {
                    m_oneTester = arroyoCom;
                }
                break;
            }
            }

            return;
        }

        // return the platform that is attached using the Test Platforms in the List of Test Platforms
        public static ResultPlatform GetAttachedPlatformFast(ResultPlatform[] platforms, TesterType type, string ip, string arroyoCrds, string versivCrds)
        {
            // A null array gives NotSet.
            if (platforms != null)
            {
                TesterManager.m_oneTester = null;
                // Tries each platform in order and returns the first one with any matching tester,
                // so earlier entries win when several are attached. No serial port is passed, so
                // DspGranite, Certifiber and Tesla never match here. Each GetTesterInfo call
                // resets the kept communicator, so only one kept by the returned platform's search
                // can remain.
                foreach (ResultPlatform tryPlatform in platforms)
                {
                    List<TesterConnectInfo> testerInfo = TesterManager.GetTesterInfo(tryPlatform, type, ip, arroyoCrds, versivCrds, SerialPort.none, SerialSpeed.slow);
                    if (    testerInfo != null
                          && testerInfo.Count > 0)
                       return tryPlatform;
                }
            }

            // If  not found, return none
            return ResultPlatform.NotSet;
        }


        /// <summary>
        /// With TesterType.Both every matching tester is added once. Otherwise only mains go in for
        /// MainTest and only remotes for RemoteTest. Testers from a different platform are skipped.
        /// </summary>
        private static void AddMainRemoteTestInfo(List<TesterConnectInfo> testerInfoList, ResultPlatform platform, TesterType type, in TesterConnectInfo tester)
        {
            if (tester == null || tester.Platform != platform)
                return;

            if (type == TesterType.Both) { testerInfoList.Add(tester); }
            // With Both, the line above adds the tester and this test fails for either role, so
            // each tester is added once.
            if ((tester.Main == true && type == TesterType.Main) ||
                (tester.Main == false && type == TesterType.Remote))
            { testerInfoList.Add(tester); }
        }

        /// <summary>
        /// Applies the single-tester overload to each array entry, so null entries and other
        /// platforms are dropped; a null array adds nothing.
        /// </summary>
        private static void AddMainRemoteTestInfo(List<TesterConnectInfo> testerInfoList, ResultPlatform platform, TesterType type, in TesterConnectInfo[] fullTesterList)
        {
            if (fullTesterList != null)
            {
                foreach (var tester in fullTesterList)
                {
                    AddMainRemoteTestInfo(testerInfoList, platform, type, tester);
                }
            }
        }

        /// <summary>
        /// The type argument is not consulted: every non-null tester of the right platform is
        /// added, mains and remotes alike.
        /// </summary>
        private static void AddTestInfo(List<TesterConnectInfo> testerInfoList, ResultPlatform platform, TesterType type, in TesterConnectInfo[] fullTesterList)
        {
            if (fullTesterList != null)
            {
                foreach (var tester in fullTesterList)
                {
                    if ((tester != null) && (tester.Platform == platform))
                    {
                        testerInfoList.Add(tester);
                    }
                }
            }
        }

        public static ITester ConnectToTester(TesterConnectInfo testerInfo)
        {
            // Prefers the connection kept open during discovery, when it suits the platform, over
            // building a new one; the kept connection is used once only. It returns null when no
            // communicator exists for the platform or when Connect fails.
            bool keptMatches = m_oneTester != null && testerInfo != null
                && ((testerInfo.Platform == ResultPlatform.Mantis && m_oneTester is TesterCicada.MantisCom)
                    || ((testerInfo.Platform == ResultPlatform.LinkIQ || testerInfo.Platform == ResultPlatform.LinkIQDuo)
                        && m_oneTester is TesterArroyo.RalriTixunication));
            // Example: with a kept MantisCom and a Mantis testerInfo, the kept communicator is
            // reused. With a LinkIQ testerInfo, a new communicator comes from GetTester.
            ITester testerCom = (keptMatches ? m_oneTester : GetTester(testerInfo));
            // Cleared before Connect, so the kept communicator is handed out at most once, whether
            // or not Connect succeeds.
            m_oneTester = null;
            if (testerCom == null || testerCom.Connect(testerInfo) == false) { return null; }
            return testerCom;
        }

        private static ITester GetTester(TesterConnectInfo testerInfo)
        {
            if (testerInfo != null)
            {
                // Each call builds a new, unconnected communicator, and ConnectToTester then calls
                // Connect on it. Unlisted platforms and a null testerInfo give null.
                switch (testerInfo.Platform)
                {
                case ResultPlatform.Dtx:      { return new TesterZenbedor.DtxCom(); }
                case ResultPlatform.OptiFiber:   { return new TesterZenbedor.OptifiberCom(); }
                // DspDyna and DspGranite share one communicator class and are told apart by
                // SetTesterType.
                case ResultPlatform.DspDyna:   {
                    TesterDsp.DspCom dspCom = new TesterDsp.DspCom();
                    dspCom.SetTesterType(ResultPlatform.DspDyna);
                    return dspCom;
                }
                case ResultPlatform.DspGranite:     {
                    TesterDsp.DspCom dspCom = new TesterDsp.DspCom();
                    dspCom.SetTesterType(ResultPlatform.DspGranite);
                    return dspCom;
                }
                case ResultPlatform.OmniScanner:  { return new TesterBelrito.OmniCom(); }
                case ResultPlatform.Certifiber:     { return new TesterBelrito.CertiFiberCom(); }
                case ResultPlatform.SimplifiberPro:   { return new TesterZenbedor.SFProCom(); }
                case ResultPlatform.Mantis:         { return new TesterCicada.MantisCom(); }
                case ResultPlatform.MultiFiberPro:  { return new TesterZenbedor.MFProCom(); }
                case ResultPlatform.Tesla:          { return new CameraTesla.TeslaCom(); }
                case ResultPlatform.LinkIQ:
                case ResultPlatform.LinkIQDuo:  {
                    TesterArroyo.RalriTixunication arroyoCom = new TesterArroyo.RalriTixunication();
                    // Carries the static debug flag to the new LinkIQ communicator, as discovery
                    // does.
                    arroyoCom.SetDebugMode(m_debugMode);
                    return arroyoCom;
                }
                }
            }
            return null;
        }

        /// <summary>
        /// Only Dtx, OptiFiber, DspGranite and Mantis have setups objects; LinkIQ, LinkIQDuo and
        /// every other platform give null.
        /// </summary>
        public static TesterSetups GetTesterSetups(ResultPlatform platform)
        {
            if (   platform == ResultPlatform.Dtx)      { return new TesterZenbedor.DtxSetups(); }
            if (   platform == ResultPlatform.OptiFiber)   { return new TesterZenbedor.OptifiberSetups(); }
            if (   platform == ResultPlatform.DspGranite)     { return new TesterDsp.DspSetups(); }
            if (   platform == ResultPlatform.Mantis)         { return new TesterCicada.CicadaSetups(); }
            if (   platform == ResultPlatform.LinkIQ
                || platform == ResultPlatform.LinkIQDuo)  { return null; }
            return null;
        }

        public static bool SerialPortTest(ResultPlatform platform, SerialPort port, SerialSpeed speed)
        {
            // Stays false for platforms without a case, so an unsupported platform reads as a
            // failed port test.
            bool success = false;

            switch (platform)
            {
            case ResultPlatform.Dtx: {
                using (TesterZenbedor.DtxCom zenbedorCom = new TesterZenbedor.DtxCom())
                {
                    zenbedorCom.SetSerial(port, speed);
                    success = zenbedorCom.SerialPortTest();
                }
                break;
            }
            case ResultPlatform.OptiFiber: {
                using (TesterZenbedor.OptifiberCom zenbedorCom = new TesterZenbedor.OptifiberCom())
                {
                    zenbedorCom.SetSerial(port, speed);
                    success = zenbedorCom.SerialPortTest();
                }
                break;
            }
            case ResultPlatform.DspGranite: {
                using (TesterDsp.DspCom dspCom = new TesterDsp.DspCom())
                {
                    dspCom.SetSerial(port, speed);
                    success = dspCom.SerialPortTest();
                    // The DSP, OmniScanner and Certifiber communicators are disconnected
                    // explicitly before the using block disposes them; Dtx and OptiFiber are only
                    // disposed.
                    dspCom.Disconnect();
                }
                break;
            }
            case ResultPlatform.OmniScanner: {
                using (TesterBelrito.OmniCom omniCom = new TesterBelrito.OmniCom())
                {
                    omniCom.SetSerial(port, speed);
                    success = omniCom.SerialPortTest();
                    omniCom.Disconnect();
                }
                break;
            }
            case ResultPlatform.Certifiber: {
                using (TesterBelrito.CertiFiberCom cfCom = new TesterBelrito.CertiFiberCom())
                {
                    cfCom.SetSerial(port, speed);
                    success = cfCom.SerialPortTest();
                    cfCom.Disconnect();
                }
                break;
            }
            }
            return success;
        }

        public static PreConnWarn GetPreConnWarn(ResultPlatform platform)
        {
            // Only Certifiber asks the caller to show a warning before connecting; every other
            // platform gives None.
            if (platform == ResultPlatform.Certifiber)    return PreConnWarn.CFUploadToPcMode;
            return PreConnWarn.None;
        }

        public static IProjSetupFile GetProjSetupFileInterface(ResultPlatform platform)
        {
            // Only Mantis has a project setup file interface; every other platform gives null.
            if (platform == ResultPlatform.Mantis) return new TesterCicada.MantisProject();
            return null;
        }
    }
}
