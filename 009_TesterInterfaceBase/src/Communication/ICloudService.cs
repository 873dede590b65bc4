/*
 * Contract for calls to a remote service at a URL, each taking a user and password, returning a
 * WebService.ReturnCode, and handing text, bytes and a log message back by ref.
 */
namespace TesterInterfaceBase.Communication
{
    public interface ICloudService
    {
        WebService.ReturnCode PostText(string url, string user, string pwd, string textToPost, ref string textFromSvc, ref string logMessage);

        WebService.ReturnCode GetText(string url, string user, string pwd, ref string jsonFromSvc, ref string logMessage);

        WebService.ReturnCode GetBinary(string url, string user, string pwd, ref byte[] buffer, ref string logMessage);

        WebService.ReturnCode Delete(string url, string user, string pwd, ref string logMessage);
    }
}
