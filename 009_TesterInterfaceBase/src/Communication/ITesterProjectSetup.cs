/*
 * Moves project setups as byte arrays. GetProjectNames lists the setups. UploadProjectSetup
 * returns a setup's bytes, with its outcome and file name as out values. DownloadNewProjectSetup
 * sends bytes with a platform and overwrite flag and returns a ProjSetupXferRes, whose OK is 0.
 */
using System.Collections.Generic;

namespace TesterInterfaceBase.Communication
{
    public enum ProjSetupXferRes
    {
        OK,//must match sf_common in SDT
        CustomValsExist,
        StorageFull,
        AlreadyExists,
        WriteFailed,
        ReadError,
        Corrupt,
        DownloadFailure,
        UploadFailure,
        Unknown,
        ProjSetupConvertedGuid
    }

    public interface ITesterProjectSetup
    {
        List<string> GetProjectNames();

        byte[] UploadProjectSetup(string projectName, out ProjSetupXferRes res, out string fileName);

        //to place the downloaded setup on the SDT
        ProjSetupXferRes DownloadNewProjectSetup(string projectName, bool nameIsModified, ResultPlatform platform, byte[] projectFile, bool overwriteExisting, string fileName);

        ResultPlatform GetPlatform();
    }
}
