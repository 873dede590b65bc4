
/*
 * Looks up a single WifiConnectTest result by its uuid string.
 */
namespace TesterInterfaceBase
{
    public interface IWifiConnectTestResult
    {
        WifiConnectTest GetWifiConnectTest(string uuid);
    }
}
