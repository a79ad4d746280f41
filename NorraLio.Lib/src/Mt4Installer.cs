/*
 * Copies MtFile sources into a MetaTrader 4 terminal and checks that the installed copies match
 * their sources by hash. Each file's destination folder comes from its FileType and one of three
 * roots: the old experts layout under MtFolder, the MQL4 folder under MtFolder, or the MQL4 folder
 * under the terminal's Roaming data folder found through Terminal. CopyMtFiles tries the MQL4
 * folder under MtFolder first and falls back to the Roaming one. An existing copy is replaced only
 * when the hashes differ, and a running terminal is shut down first. GetFolderPathForFile and
 * HasCorrectFileVersionInFolder are static helpers that accept MT4 or MT5 data folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorraLio.Lib.Forms;

namespace NorraLio.Lib
{
    public class Mt4Installer : IMtInstaller
    {
        private string _mtFolderAfter574Build = null;

        public Mt4Installer()
        {
        }

        public Mt4Installer(string mtFolderPath, List<MtFile> mtFiles)
        {
            MtFolder = mtFolderPath;
            MtFiles = mtFiles;
        }

        public string MtFolder { get; set; }
        private string MtFolderInRoaming
        {
            get
            {
                // Only a non-empty lookup result is cached, so a null or empty result makes the
                // Terminal lookup run again on the next access.
                if (string.IsNullOrEmpty(_mtFolderAfter574Build))
                {
                    _mtFolderAfter574Build= Terminal.GetTerminalPathInRoamingFolder(MtFolder);
                }
                return _mtFolderAfter574Build;
            }
        }
        private string Mq4FolderInRoaming
        {
            get
            {
                // This is null when no Roaming data folder was found; GetOutputFolder then falls
                // back to the old experts layout under MtFolder.
                if (!string.IsNullOrEmpty(MtFolderInRoaming))
                {
                    return Path.Combine(MtFolderInRoaming, "MQL4");
                }
                return null;
            }
        }
        private string Mq4Folder
        {
            get
            {
                // This is null when MtFolder is unset, which likewise makes GetOutputFolder choose
                // the old layout.
                if (!string.IsNullOrEmpty(MtFolder))
                {
                    return Path.Combine(MtFolder, "MQL4");
                }
                return null;
            }
        }

        public List<MtFile> MtFiles { get; set; }
        public bool CopyMtFiles()
        {
            // Without a terminal folder or a file list, nothing is copied and false is returned.
            if (!string.IsNullOrEmpty(MtFolder) && MtFiles != null)
            {
                return PerformCopyMtFiles();
            }
            return false;
        }

        private bool PerformCopyMtFiles()
        {
            bool result = true;
            foreach (var mtFile in MtFiles)
            {
                // The &= keeps copying the remaining files after a failure; the result is true
                // only when every file succeeded, and an empty list gives true.
                result &= SmartCopyMtFile(mtFile);
            }
            return result;
        }

        /// <summary>
        /// The Roaming copy is tried only when the copy under MtFolder returns false, meaning the
        /// source file is missing or the target folder could not be created. Returns false when
        /// neither copy was made.
        /// </summary>
        private bool SmartCopyMtFile(MtFile mtFile)
        {
            // A null Mq4FolderInRoaming selects the old layout, so in that case the fallback
            // targets MtFolder\experts\... rather than a Roaming folder.
            if (!CopyFileToFolder(mtFile.SourceFilePath, GetOutputFolder(mtFile, Mq4Folder)))
                return CopyFileToFolder(mtFile.SourceFilePath, GetOutputFolder(mtFile, Mq4FolderInRoaming));

            return true;
        }

        [Obsolete("Use install actions instead of this method")]
        private bool CopyFileToFolder(string srcFile, string outputFolder)
        {
            Lib.Logger.Instance.Log("Try to copy " + srcFile + " to folder " + outputFolder, LogMessageType.Normal);

            if (File.Exists(srcFile))
            {
                if (!Directory.Exists(outputFolder))
                {
                    // A missing output folder is created only when its parent exists and is named
                    // MQL4, for example ...\MQL4\Indicators; old-layout folders such as
                    // experts\libraries must already exist or the copy fails.
                    if (Directory.Exists(Path.GetDirectoryName(outputFolder)) && Path.GetFileName(Path.GetDirectoryName(outputFolder)) == "MQL4")
                        Directory.CreateDirectory(outputFolder);
                    else
                        return false;
                }

                var destinationFilePath = Path.Combine(outputFolder, Path.GetFileName(srcFile));
                // An existing destination counts as success, even when it is left unchanged
                // because the hashes already match.
                if (File.Exists(destinationFilePath))
                {
                    ReplaceFileIfNecessary(srcFile, destinationFilePath);
                }
                else
                {
                    Lib.Logger.Instance.Log("Try to copy file " + srcFile + " to " + destinationFilePath, LogMessageType.Normal);
                    File.Copy(srcFile, destinationFilePath);
                }

                return true;
            }
            Lib.Logger.Instance.Log("Could not find file " + srcFile + " ", LogMessageType.Normal);
            return false;
        }

        private void ReplaceFileIfNecessary(string sourceFilePath, string outputFilePath)
        {
            if (!Utils.AreFilesEqualByHash(sourceFilePath, outputFilePath))
            {
                // The modal dialog blocks until the user confirms; the terminal at MtFolder is
                // then shut down before its file is overwritten.
                if (Terminal.IsLaunched(MtFolder))
                {
                    new MagicMB("We need to restart your Metatrader terminal, please save your work in it and press OK.", "", MessageType.Warning, -1, false, null).ShowDialog();
                    Lib.Logger.Instance.Log("Restart MetaTrader terminal " + MtFolder, LogMessageType.Normal);
                    Terminal.ShutDown(MtFolder);
                }

                File.Copy(sourceFilePath, outputFilePath, true);
            }
        }
		
        [Obsolete("Have to exchange with static GetFolderForFile(MtFile mtFile, string TerminalDataFolder, TerminalDataFolderType dataFolderType)")]
        private string GetOutputFolder(MtFile mtFile, string mql4Folder = "")
        {
            // A null or empty MQL4 folder selects the old experts layout under MtFolder; otherwise
            // the build 600+ layout under the given MQL4 folder is used.
            return string.IsNullOrEmpty(mql4Folder) ? GetFolderForFileInOldMT4Builds(mtFile) : GetMTFolderForFileIn600PlusBuild(mtFile, mql4Folder);
        }

        public static string GetFolderPathForFile(MtFile mtFile, string terminalDataFolder, int mtVersion)
        {
            string mqlFolder = "";
            // Versions other than 4 or 5 leave mqlFolder empty and end in one of the exceptions
            // below.
            if(mtVersion == 4)
                mqlFolder = Terminal.GetMQ4FolderPath(terminalDataFolder);
            else if (mtVersion == 5)
                mqlFolder = Terminal.GetMQ5FolderPath(terminalDataFolder);

            // When mqlFolder is empty, a Template throws ArgumentOutOfRangeException and any other
            // type throws Exception. For example, version 4 with an Indicator gives <MQL4
            // folder>\Indicators.
            if (mtFile.FileType != MtFileType.Template || !string.IsNullOrEmpty(mqlFolder))
            {
                if (!string.IsNullOrEmpty(mqlFolder))
                {
                    switch (mtFile.FileType)
                    {
                        case MtFileType.ExpertAdvisor:
                            return Path.Combine(mqlFolder, "Experts");
                        case MtFileType.Library:
                            return Path.Combine(mqlFolder, "Libraries");
                        case MtFileType.Script:
                            return Path.Combine(mqlFolder, "Scripts");
                        case MtFileType.Indicator:
                            return Path.Combine(mqlFolder, "Indicators");
                        case MtFileType.Template:
                            // Templates go under the data folder itself, not under the MQL folder.
                            return Path.Combine(terminalDataFolder, "templates");
                        case MtFileType.Preset:
                            return Path.Combine(mqlFolder, "Presets");
                        case MtFileType.OtherFiles:
                            return Path.Combine(mqlFolder, "Files");
                        default:
                            throw new ArgumentOutOfRangeException("GetOutputFolder error");
                    }
                }
                throw new Exception("MtFolder contains build less than 574");
            }
            throw new ArgumentOutOfRangeException("MtFolder is not set for template");
        }
		
        private static string GetFolderForFileInOldMT4Builds(MtFile mtFile, string terminalDataFolder)
        {
            // An empty data folder throws. ExpertAdvisor maps to experts itself, and each other
            // type maps to a subfolder of experts.
            if (!string.IsNullOrEmpty(terminalDataFolder))
            {
                switch (mtFile.FileType)
                {
                    case MtFileType.ExpertAdvisor:
                        return Path.Combine(terminalDataFolder, "experts");
                    case MtFileType.Library:
                        return Path.Combine(terminalDataFolder, "experts\\libraries");
                    case MtFileType.Script:
                        return Path.Combine(terminalDataFolder, "experts\\scripts");
                    case MtFileType.Indicator:
                        return Path.Combine(terminalDataFolder, "experts\\indicators");
                    case MtFileType.Template:
                        return Path.Combine(terminalDataFolder, "experts\\templates");
                    case MtFileType.Preset:
                        return Path.Combine(terminalDataFolder, "experts\\presets");
                    case MtFileType.OtherFiles:
                        return Path.Combine(terminalDataFolder, "experts\\files");
                    default:
                        throw new ArgumentOutOfRangeException("GetOutputFolder error");
                }
            }
            throw new ArgumentOutOfRangeException("GetOutputFolder error mtFile is null");
        }

        [Obsolete("Use static method instead of this one")]
        private string GetFolderForFileInOldMT4Builds(MtFile mtFile)
        {
            return GetFolderForFileInOldMT4Builds(mtFile, MtFolder);
        }

        [Obsolete("should not receive mql4Folder parameter, should receive terminalDataFolder instead, use GetFolderPathForFile instead")]
        private static string GetMTFolderForFileIn600PlusBuild(MtFile mtFile, string mql4Folder)
        {
            // The branching is the same as in GetFolderPathForFile, but the caller passes the MQL4
            // folder itself rather than the data folder.
            if (mtFile.FileType != MtFileType.Template || !string.IsNullOrEmpty(mql4Folder))
            {
                if (!string.IsNullOrEmpty(mql4Folder))
                {
                    switch (mtFile.FileType)
                    {
                        case MtFileType.ExpertAdvisor:
                            return Path.Combine(mql4Folder, "Experts");
                        case MtFileType.Library:
                            return Path.Combine(mql4Folder, "Libraries");
                        case MtFileType.Script:
                            return Path.Combine(mql4Folder, "Scripts");
                        case MtFileType.Indicator:
                            return Path.Combine(mql4Folder, "Indicators");
                        case MtFileType.Template:
                            // Templates sit in the Roaming data folder of the terminal that holds
                            // this MQL4 folder, else in the data folder that holds it.
                            return Path.Combine(Terminal.GetTerminalPathInRoamingFolder(Path.GetDirectoryName(mql4Folder)) ?? Path.GetDirectoryName(mql4Folder), "templates");
                        case MtFileType.Preset:
                            return Path.Combine(mql4Folder, "Presets");
                        case MtFileType.OtherFiles:
                            return Path.Combine(mql4Folder, "Files");
                        default:
                            throw new ArgumentOutOfRangeException("GetOutputFolder error");
                    }
                }
                throw new Exception("MtFolder contains build less than 574");
            }
			throw new ArgumentOutOfRangeException("MtFolder is not set for template");
		}


        public bool MtFilesExistsAndAreCorrect()
        {
            if (MtFiles != null)
            {
                foreach (var mtFile in MtFiles)
                {
                    // Checking stops at the first file that fails; a null list gives false and an
                    // empty list gives true.
                    if (!IsMtFileExistsAndCorrect(mtFile))
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the destination holds a copy with the source's MD5, or when neither
        /// the file nor its folder exists there. Returns false when the source is missing, the
        /// folder is empty, the folder exists without the file, or the hashes differ.
        /// </summary>
        private bool IsFileExistsAndCorrectOrFolderWithFileNotExists(string srcFile, string folder)
        {
            if (!string.IsNullOrEmpty(srcFile) && File.Exists(srcFile))
            {
                if (!string.IsNullOrEmpty(folder))
                {
                    var outputFileName = Path.GetFileName(srcFile);
                    var outputFile = Path.Combine(folder, outputFileName);
                    if (File.Exists(outputFile))
                    {
                        if (Utils.ComputeMD5Checksum(srcFile) == Utils.ComputeMD5Checksum(outputFile))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return !Directory.Exists(folder);
                    }
                }
            }
            return false;
        }
        private bool IsMtFileExistsAndCorrect(MtFile mtFile)
        {
            // All three possible destinations must pass, checked left to right with short-circuit:
            // the old layout under MtFolder, MQL4 under MtFolder, then MQL4 under Roaming, which
            // repeats the old layout when no Roaming folder exists. An unset MtFolder makes the
            // first lookup throw.
            return
                IsFileExistsAndCorrectOrFolderWithFileNotExists(
                    mtFile.SourceFilePath, 
                    GetOutputFolder(mtFile)
                ) && 
                IsFileExistsAndCorrectOrFolderWithFileNotExists(
                    mtFile.SourceFilePath,
                    GetOutputFolder(mtFile, Mq4Folder)
                ) && 
                IsFileExistsAndCorrectOrFolderWithFileNotExists(
                    mtFile.SourceFilePath,
                    GetOutputFolder(mtFile, Mq4FolderInRoaming)
                );
        }

        /// <summary>
        /// A missing destination returns false without hashing; otherwise the result is the hash
        /// comparison with the source.
        /// </summary>
        public static bool HasCorrectFileVersionInFolder(MtFile mtFile, string destinationFilePath)
        {
            if (!File.Exists(destinationFilePath))
            {
                return false;
            }

            return Utils.AreFilesEqualByHash(mtFile.SourceFilePath, destinationFilePath);
        }
    }
}
