using System.Reflection;

// The program's version and build description: Application.ProductVersion reads the informational
// version ("major.minor", as SwUpdater.SwPackage.NeedsUpdate compares it with the update list's),
// LinkWareApp.Build the description ("Build N", the form NeedsUpdate strips to the build number).
[assembly: AssemblyTitle("LinkWare")]
[assembly: AssemblyDescription("Build 9")]
[assembly: AssemblyVersion("12.1.0.0")]
[assembly: AssemblyFileVersion("12.1.0.0")]
[assembly: AssemblyInformationalVersion("12.1")]
