/*
 * Names where an importer's records come from; NotSet, value 0, is the default.
 */
using System.Dynamic;
using System.IO;

namespace TesterInterfaceBase.Communication
{
    public enum RecordSourceType
    {
        NotSet,
        Tester,
        File,
        Folder,
        Cloud,
        Usb
    }
}
