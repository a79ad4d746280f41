using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("NorraLio.Lib")]
[assembly: AssemblyProduct("NorraLio.Lib")]
[assembly: AssemblyVersion("1.0.0.0")]

// UserMessages is read by the licence installer's window.
[assembly: InternalsVisibleTo("LicenseInstaller")]
