/*
 * Contract for registering devices from a RegistrationState, with an adjustable millisecond
 * timeout.
 */
namespace TesterInterfaceBase.Communication
{
    public interface IRegService
    {
        void OverrideDefaultTimeOut(int timeOutInMs);
        void RegisterDevices(RegistrationState regState);
    }

}
