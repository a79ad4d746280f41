using System.Collections.Generic;
using NorraLio.Lib;
using NorraLio.Lib.Experts;

namespace NorraLio.Installer.Common
{
    /// <summary>
    /// Maps each destination path inside a terminal to its source file, e.g. MainBase.GetFilesToCopy.
    /// </summary>
    public delegate Dictionary<string, string> GetFilesToCopyDelegate(IEnumerable<InstallInfo> installInfos);

    /// <summary>
    /// Builds the expert that Installer puts on the chart of <paramref name="installInfo"/>.
    /// </summary>
    public delegate Expert InitExpertDelegate(InstallInfo installInfo);
}
