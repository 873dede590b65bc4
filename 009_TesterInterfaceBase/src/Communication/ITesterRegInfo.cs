namespace TesterInterfaceBase.Communication
{
    public interface ITesterRegInfo
    {
        // Read a number of request device's registration info and its status
        // Caller should check status for each device separately, not yea the top level status.
        DeviceInfo[] ReadRegInfo(ref RegistrationState.DeviceInfoReadStatus readStatus);

        // Write a number of device's registration info
        bool WriteRegInfo(RegInfo[] regInfos);
    }
}
