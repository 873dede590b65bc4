
/*
 * Looks up a single WifiGraphTest result by its uuid string.
 */
namespace TesterInterfaceBase
{
    public interface IWifiGraphTestResult
    {
        WifiGraphTest GetWifiGraphTest(string uuid);
    }
}
