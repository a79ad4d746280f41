/*
 * Copies each listed file into the terminal's MQL5 tree and can later confirm, by MD5 comparison,
 * that every location holds the same content. MtFolder and MtFiles must be set, by the constructor
 * or the properties, before CopyMtFiles or MtFilesExistsAndAreCorrect is called. Copying runs
 * CopyMtFiles, PerformCopyMtFiles, SmartCopyMtFile, then GetOutputFolder and GetMTFolderForFile to
 * pick the subfolder, and finally CopyFileToFolder and ReplaceFileIfNecessary. Checking runs
 * MtFilesExistsAndAreCorrect, IsMtFileExistsAndCorrect and
 * IsFileExistsAndCorrectOrFolderWithFileNotExists against the same folders. Both paths share the
 * cached Roaming path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorraLio.Lib.Forms;

namespace NorraLio.Lib
{
    /// <summary>
    /// MQL5 counterpart of Mt4Installer. It has no old-layout location: only MtFolder\MQL5 and the
    /// Roaming MQL5 folder are used.
    /// </summary>
    public class Mt5Installer : IMtInstaller
    {
        /// <summary>
        /// Cache for the Roaming data folder, filled lazily by MtFolderInRoaming. Once it holds a
        /// non-empty value it is kept, even if MtFolder is later set to another path.
        /// </summary>
        private string _mtFolderInRoaming = null;
        /// <summary>
        /// Leaves MtFolder and MtFiles null. Until they are set, CopyMtFiles and
        /// MtFilesExistsAndAreCorrect both return false.
        /// </summary>
        public Mt5Installer()
        {
        }


        public Mt5Installer(string mtFolderPath, List<MtFile> mtFiles)
        {
            // The list is stored by reference, so later changes the caller makes to it are seen
            // here.
            MtFolder = mtFolderPath;
            MtFiles = mtFiles;
        }

        public string MtFolder
        {
            get;
            set;
        }
        private string MtFolderInRoaming
        {
            get
            {
                // The cache is filled only on a non-empty result, so a failed Roaming lookup is
                // retried on each access.
                if (string.IsNullOrEmpty(_mtFolderInRoaming))
                {
                    _mtFolderInRoaming = Terminal.GetTerminalPathInRoamingFolder(MtFolder);
                }
                return _mtFolderInRoaming;
            }
        }
        /// <summary>
        /// A null result marks "no Roaming location". SmartCopyMtFile and IsMtFileExistsAndCorrect
        /// test for it to skip that location.
        /// </summary>
        private string Mq5FolderInRoaming
        {
            get
            {
                if (!string.IsNullOrEmpty(MtFolderInRoaming))
                {
                    return Path.Combine(MtFolderInRoaming, "MQL5");
                }
                return null;
            }
        }
        /// <summary>
        /// For MtFolder "C:\T" this gives "C:\T\MQL5". An empty MtFolder gives null.
        /// </summary>
        private string Mq5Folder
        {
            get
            {
                if (!string.IsNullOrEmpty(MtFolder))
                {
                    return Path.Combine(MtFolder, "MQL5");
                }
                return null;
            }
        }

        public List<MtFile> MtFiles
        {
            get;
            set;
        }
        /// <summary>
        /// Returns false without touching the disk when MtFolder is empty or MtFiles is null. An
        /// empty list returns true.
        /// </summary>
        public bool CopyMtFiles()
        {
            if (!string.IsNullOrEmpty(MtFolder) && MtFiles != null)
            {
                return PerformCopyMtFiles();
            }
            return false;
        }

        private bool PerformCopyMtFiles()
        {
            // The non-short-circuit &= tries every file even after a failure. With three files
            // where the second fails, result goes true, false, false, and the third is still
            // copied.
            bool result = true;
            foreach (var mtFile in MtFiles)
            {
                result &= SmartCopyMtFile(mtFile);
            }
            return result;
        }

        /// <summary>
        /// A file type that GetMTFolderForFile does not handle throws here, which ends
        /// PerformCopyMtFiles' loop and leaves the remaining files uncopied.
        /// </summary>
        private bool SmartCopyMtFile(MtFile mtFile)
        {
            // Falls back to Roaming, when there is one, only when the copy into MtFolder\MQL5
            // returns false; false when neither copy was made.
            if (!CopyFileToFolder(mtFile.SourceFilePath, GetOutputFolder(mtFile, Mq5Folder)))
                return Mq5FolderInRoaming != null && CopyFileToFolder(mtFile.SourceFilePath, GetOutputFolder(mtFile, Mq5FolderInRoaming));

            return true;
        }

        [Obsolete("Use install actions instead of this method")]
        private bool CopyFileToFolder(string srcFile, string outputFolder)
        {
            Lib.Logger.Instance.Log("Try to copy " + srcFile + " to folder: " + outputFolder, LogMessageType.Normal);

            // A missing source returns false, which makes SmartCopyMtFile try the Roaming location
            // next.
            if (File.Exists(srcFile))
            {
                if (!Directory.Exists(outputFolder))
                {
                    // Creates the target only directly under an existing folder named "MQL5", so
                    // an absent MQL5 tree causes a fallback rather than new folders.
                    if (Directory.Exists(Path.GetDirectoryName(outputFolder)) && Path.GetFileName(Path.GetDirectoryName(outputFolder)) == "MQL5")
                        Directory.CreateDirectory(outputFolder);
                    else
                        return false;
                }

                // The destination keeps the source file's name inside the chosen subfolder.
                var destinationFilePath = Path.Combine(outputFolder, Path.GetFileName(srcFile));
                // The method returns true whether the file was copied, replaced, or already equal
                // and left alone.
                if (File.Exists(destinationFilePath))
                {
                    ReplaceFileIfNecessary(srcFile, destinationFilePath);
                }
                else
                {
                    Lib.Logger.Instance.Log("Try to copy file " + srcFile + " to " + destinationFilePath, LogMessageType.Normal);
                    // Overwrite is off here. If a file appears at the destination between the
                    // existence check and this call, File.Copy throws.
                    File.Copy(srcFile, destinationFilePath);
                }

                return true;
            }
            Lib.Logger.Instance.Log("Could not find file " + srcFile, LogMessageType.Normal);
            return false;
        }

        /// <summary>
        /// Files with equal hashes leave both the file and the terminal untouched. IsLaunched and
        /// ShutDown always use MtFolder, even when the destination lies under the Roaming folder.
        /// </summary>
        private void ReplaceFileIfNecessary(string sourceFilePath, string outputFilePath)
        {
            if (!Utils.AreFilesEqualByHash(sourceFilePath, outputFilePath))
            {
                // The terminal is closed, after a blocking prompt, before the differing file is
                // overwritten.
                if (Terminal.IsLaunched(MtFolder))
                {
                    new MagicMB("We need to restart your Metatrader terminal, please save your work in it and press OK.", "", MessageType.Warning, -1, false, null).ShowDialog();
                    Lib.Logger.Instance.Log("Restart MetaTrader terminal " + MtFolder, LogMessageType.Normal);
                    Terminal.ShutDown(MtFolder);
                }

                Logger.Instance.Log("Copy file " + sourceFilePath + " to " + outputFilePath, LogMessageType.Normal);
                // Overwrite is on because the destination is known to exist with different
                // content.
                File.Copy(sourceFilePath, outputFilePath, true);
            }
        }

        [Obsolete("Have to exchange with static GetFolderForFile(MtFile mtFile, string TerminalDataFolder, TerminalDataFolderType dataFolderType)")]
        private string GetOutputFolder(MtFile mtFile, string mql5Folder = "")
        {
            // With the default empty argument, every type except a template throws the "build less
            // than 574" exception.
            return GetMTFolderForFile(mtFile, mql5Folder);
        }

        /// <summary>
        /// This method uses no instance state. If GetMQ5FolderPath returns a folder M, an Indicator
        /// maps to M\Indicators and a Template to terminalDataFolder\templates. An empty result
        /// throws for every type, with a different exception for templates and for the other types.
        /// </summary>
        public static string GetFolderPathForFile(MtFile mtFile, string terminalDataFolder)
        {
            // Unlike the MT4 version, this always resolves the MQ5 folder; there is no version
            // switch.
            string mqlFolder = Terminal.GetMQ5FolderPath(terminalDataFolder);
            // Only a template with an empty mqlFolder fails this test, which sends it to the final
            // throw.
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
                            return Path.Combine(terminalDataFolder, "templates");
                        case MtFileType.Preset:
                            return Path.Combine(mqlFolder, "Presets");
                        case MtFileType.OtherFiles:
                            return Path.Combine(mqlFolder, "Files");
                        default:
                            throw new ArgumentOutOfRangeException("GetOutputFolder error");
                    }
                }
                // Reached only by a non-template type when mqlFolder is empty.
                throw new Exception("MtFolder contains build less than 574");
            }
            throw new ArgumentOutOfRangeException("MtFolder is not set for template");
        }

        [Obsolete("should not receive mql5Folder parameter, should receive terminalDataFolder instead, use GetFolderPathForFile instead")]
        private static string GetMTFolderForFile(MtFile mtFile, string mql5Folder)
        {
            if (mtFile.FileType != MtFileType.Template || !string.IsNullOrEmpty(mql5Folder))
            {
                if (!string.IsNullOrEmpty(mql5Folder))
                {
                    switch (mtFile.FileType)
                    {
                        case MtFileType.ExpertAdvisor:
                            return Path.Combine(mql5Folder, "Experts");
                        case MtFileType.Library:
                            return Path.Combine(mql5Folder, "Libraries");
                        case MtFileType.Script:
                            return Path.Combine(mql5Folder, "Scripts");
                        case MtFileType.Indicator:
                            return Path.Combine(mql5Folder, "Indicators");
                        case MtFileType.Template:
                            // Templates sit in the Roaming data folder of the terminal that holds
                            // this MQL5 folder, else in the data folder that holds it.
                            return Path.Combine(Terminal.GetTerminalPathInRoamingFolder(Path.GetDirectoryName(mql5Folder)) ?? Path.GetDirectoryName(mql5Folder), "templates");
                        case MtFileType.Preset:
                            return Path.Combine(mql5Folder, "Presets");
                        case MtFileType.OtherFiles:
                            return Path.Combine(mql5Folder, "Files");
                        default:
                            throw new ArgumentOutOfRangeException("GetOutputFolder error");
                    }
                }
                throw new Exception("MtFolder contains build less than 574");
            }
			throw new ArgumentOutOfRangeException("MtFolder is not set for template");
		}

        /// <summary>
        /// A null list counts as not installed. An empty list counts as installed.
        /// </summary>
        public bool MtFilesExistsAndAreCorrect()
        {
            if (MtFiles != null)
            {
                // Stops at the first file that fails, so later files are not checked.
                foreach (var mtFile in MtFiles)
                {
                    if (!IsMtFileExistsAndCorrect(mtFile))
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the target holds a copy with the same hash, or when the target folder does not
        /// exist. A missing source or an empty folder gives false.
        /// </summary>
        private bool IsFileExistsAndCorrectOrFolderWithFileNotExists(string srcFile, string folder)
        {
            // A null, empty or missing source path always gives false, whatever the target holds.
            if (!string.IsNullOrEmpty(srcFile) && File.Exists(srcFile))
            {
                if (!string.IsNullOrEmpty(folder))
                {
                    var outputFileName = Path.GetFileName(srcFile);
                    var outputFile = Path.Combine(folder, outputFileName);
                    // A target file whose hash differs from the source falls through to the final
                    // false.
                    if (File.Exists(outputFile))
                    {
                        if (Utils.ComputeMD5Checksum(srcFile) == Utils.ComputeMD5Checksum(outputFile))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // The file is absent here. An existing folder without the file gives
                        // false, and a missing folder gives true.
                        return !Directory.Exists(folder);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// When MtFolder is empty, Mq5Folder is null and GetOutputFolder throws for every file
        /// type, so this check throws instead of returning false.
        /// </summary>
        private bool IsMtFileExistsAndCorrect(MtFile mtFile)
        {
            // Both MQL5 locations must pass; a terminal with no Roaming folder has only the first.
            return
                IsFileExistsAndCorrectOrFolderWithFileNotExists(
                    mtFile.SourceFilePath,
                    GetOutputFolder(mtFile, Mq5Folder)
                ) && (Mq5FolderInRoaming == null ||
                IsFileExistsAndCorrectOrFolderWithFileNotExists(
                    mtFile.SourceFilePath,
                    GetOutputFolder(mtFile, Mq5FolderInRoaming)
                ));
        }

        /// <summary>
        /// Takes a full destination file path, not a folder, and ignores MtFolder and MtFiles, so
        /// it can be called without an instance.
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
