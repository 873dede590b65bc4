using TesterInterfaceBase;
using TesterInterfaceBase.Communication;


namespace TesterZenbedor
{
    /// <summary>
    /// This class stores the limits/ranges for OptiFiber user replaceable cable ID list.
    /// It delegates to the base class
    /// and identifies unique features of the optifiber
    /// by overriding methods in the base class.
    /// </summary>

    public class OptifiberSetups : TesterSetups
    {
        public override bool SupportsListDownload()
        {
            return true;
        }

        public override int GetIdListMaxIds()
        {
            // A cable ID list on this tester holds at most 1000 IDs.
            return 1000;
        }

        public override int GetIdListMaxChars()
        {
            // Each cable ID is at most 25 characters long.
            return 25;
        }


        public override string GetIdListValidChars()
        {
            // These are the exact characters an ID may contain: upper case letters only, digits,
            // space and the listed symbols.
            return "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 _+/#*-.,:[]";
        }

        public override string GetIdListValidChars2()
        {
            // This is the readable form of the character set above and must list the same
            // characters.
            return "A-Z 0-9 / # * - . , : _ + [ ] SPACE";
        }

        public override bool HasIdListFolders()
        {
            return true;
        }
    }
}
