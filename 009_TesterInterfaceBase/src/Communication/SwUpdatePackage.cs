using System;
using System.Runtime.Serialization.Json;

namespace TesterInterfaceBase.Communication
{
    public class SwUpdatePackage
    {
        public enum SwUpdateState
        {
            Install, Installed, DontInstall, UnInstall
        };
        public string name;			// name of pkg as it appears in Device, map one to one between name and 
        public string version;		// version of pkg as it appears on the server 
        public string instVersion;	// version of pkg as it appears in the Device
        public string binaryName;	// binary as it appears on the server, i.e. *.zip
        public bool canUninstall;	// true if can uninstall, delete
        public bool onlyDelete;		// true if binary file name is '*' this is a hack for upgrade (delete is obsolete)
        public SwUpdateState state;	// for in Device debug use

        public SwUpdatePackage()
        {
        }

        public SwUpdatePackage(SwUpdatePackage pkg)
        {
            this.name = pkg.name;
            this.version = pkg.version;
            this.instVersion = pkg.instVersion;
            this.binaryName = pkg.binaryName;
            this.canUninstall = pkg.canUninstall;
            this.onlyDelete = pkg.onlyDelete;
            this.state = pkg.state;
        }

        /// <summary>
        /// Counts as up to date only when both versions are present and match exactly, with case
        /// counting.
        /// </summary>
        public bool UpToDate()
        {
            return (!String.IsNullOrEmpty(version)
                    && !String.IsNullOrEmpty(instVersion)
                    && version.Equals(instVersion));
        }
    }
}
