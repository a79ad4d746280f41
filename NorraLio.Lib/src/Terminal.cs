using System;
using System.IO;
using System.Linq;

namespace NorraLio.Lib
{
    /// <summary>
    /// Finds the folders of a MetaTrader terminal: its profiles (profiles\lastprofile.ini names the
    /// last one, charts are profiles\&lt;name&gt;\*.chr), its MQL4 folder (build 574 and later),
    /// its per-user data folder (ApplicationData\MetaQuotes\Terminal\&lt;id&gt;, whose origin.txt
    /// holds the install path) and its VirtualStore copy.
    /// </summary>
    public static class Terminal
    {
        private const string DefaultProfile = "default";

        /// <summary>
        /// The last used profile folder of the terminal data folder <paramref name="mtFolder"/>;
        /// "default" when no profile is named.
        /// </summary>
        public static string GetLastProfilePath(string mtFolder, TradingPlatform platform)
        {
            if (platform == TradingPlatform.Mt5Terminal)
                return GetLastProfileMt5Path(mtFolder);
            string profiles = Path.Combine(mtFolder, "profiles");
            return Path.Combine(profiles, ReadProfileName(Path.Combine(profiles, "lastprofile.ini"), null) ?? DefaultProfile);
        }

        /// <summary>
        /// The last used chart profile of a MetaTrader 5 data folder: MQL5\Profiles\Charts\&lt;name&gt;,
        /// named by ProfileLast in config\common.ini ("Default" when absent).
        /// </summary>
        public static string GetLastProfileMt5Path(string mtFolder)
        {
            string name = ReadProfileName(Path.Combine(mtFolder, "config", "common.ini"), "ProfileLast=") ?? "Default";
            return Path.Combine(mtFolder, "MQL5", "Profiles", "Charts", name);
        }

        /// <summary>
        /// The symbol of the first chart in the last profile that has one; EURUSD when none has.
        /// </summary>
        public static string GetSymbolFromDefaultChart(string mtFolder)
        {
            string profile = GetLastProfilePath(mtFolder, TradingPlatform.Mt4Terminal);
            if (Directory.Exists(profile))
            {
                foreach (string file in Directory.GetFiles(profile, "*.chr").OrderBy(f => f))
                {
                    using (var reader = new ChrReader(file))
                    {
                        reader.Read();
                        if (!string.IsNullOrEmpty(reader.GetChart().Symbol))
                            return reader.GetChart().Symbol;
                    }
                }
            }
            return "EURUSD";
        }

        /// <summary>
        /// The per-user data folder whose origin.txt names <paramref name="installPath"/>, or null.
        /// </summary>
        public static string GetTerminalPathInRoamingFolder(string installPath)
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MetaQuotes", "Terminal");
            if (string.IsNullOrEmpty(installPath) || !Directory.Exists(root))
                return null;
            foreach (string dir in Directory.GetDirectories(root))
            {
                string origin = Path.Combine(dir, "origin.txt");
                if (File.Exists(origin) && SamePath(File.ReadAllText(origin).Trim(), installPath))
                    return dir;
            }
            return null;
        }

        /// <summary>
        /// The MQL4 folder of <paramref name="path"/>, or null when it has none.
        /// </summary>
        public static string GetMQ4TerminalPath(string path)
        {
            if (path == null)
                return null;
            string mql4 = Path.Combine(path, "MQL4");
            return Directory.Exists(mql4) ? mql4 : null;
        }

        /// <summary>
        /// The last used profile folder of the per-user data folder, or null when there is none.
        /// </summary>
        public static string GetRoamingLastProfileFolder(string installPath)
        {
            string roaming = GetTerminalPathInRoamingFolder(installPath);
            return roaming == null ? null : GetLastProfilePath(roaming, TradingPlatform.Mt4Terminal);
        }

        public static bool HasVirtualFolder(string installPath)
        {
            return Directory.Exists(Utils.GetVirtualStoreDir(installPath));
        }

        /// <summary>
        /// The last used profile folder of the terminal's VirtualStore copy.
        /// </summary>
        public static string TerminalVirtualProfilesPath(string installPath)
        {
            return GetLastProfilePath(Utils.GetVirtualStoreDir(installPath), TradingPlatform.Mt4Terminal);
        }

        /// <summary>
        /// The profile name in <paramref name="iniFile"/>: its first line, or the rest of the line
        /// starting with <paramref name="key"/>; null when the file or the name is missing.
        /// </summary>
        private static string ReadProfileName(string iniFile, string key)
        {
            if (!File.Exists(iniFile))
                return null;
            string line = File.ReadAllLines(iniFile).Select(l => l.Trim()).FirstOrDefault(l => key == null ? l.Length > 0 : l.StartsWith(key, StringComparison.OrdinalIgnoreCase));
            string name = line == null || key == null ? line : line.Substring(key.Length).Trim();
            return string.IsNullOrEmpty(name) ? null : name;
        }

        private static bool SamePath(string a, string b)
        {
            return string.Equals(Path.GetFullPath(a).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(b).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }
    }
}
