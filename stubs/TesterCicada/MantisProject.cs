// Plain stand-in for TesterCicada.MantisProject (the tester library is not in the tree; its project-file format is
// shown nowhere). Opening a project file reports that it cannot be read.
using TesterInterfaceBase;

namespace TesterCicada
{
    public class MantisProject : IProjSetupFile
    {
        public OpenProjRes Open(string path) { return OpenProjRes.Failed; }
        public string GetProjectName() { return ""; }
        public string GetFileNameForProject(string projName) { return ""; }
        public void Close() { }
    }
}
