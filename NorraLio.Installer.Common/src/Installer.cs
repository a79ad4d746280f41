/*
 * Runs the installation on three worker threads started by Install: one copies files, one writes
 * charts and registry entries, and one runs the registered install actions. The copy thread first
 * deletes old expert DLLs. It then asks GetFilesToCopy for a destination-to-source map and hands
 * it to another thread, which copies each file and raises InstallProgressChanged. Chart setup
 * blocks on a shared ManualResetEvent until the copy side has finished, failed early or had
 * nothing to copy; the actions thread does not wait. All threads share the singleton's Context and
 * read the install targets from its "InstallInfos" entry, which must be set before Install is
 * called.
 */
using System.Linq;
using System.Threading;
using NorraLio.Lib;
using NorraLio.Lib.Localizator;
using Microsoft.Win32;
using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using NorraLio.Lib.Forms;
using System.ComponentModel;

namespace NorraLio.Installer.Common
{
    /// <summary>
    /// Single shared instance reached through Instance; the wizard pages and the worker threads all
    /// use its Context and delegates.
    /// </summary>
    public sealed class Installer
    {
        /// <summary>
        /// We need to implement Singleton pattern
        /// </summary>
        private static readonly Installer instance = new Installer();

        /// <summary>
        /// Starts unset; the copy side sets it and SetupExperts waits on it. As a manual-reset
        /// event it stays set afterwards, and nothing in this class resets it.
        /// </summary>
        private readonly ManualResetEvent resetEvent = new ManualResetEvent(false);

        /// <summary>
        /// DoActions runs these in list order on their own thread, alongside the copy and chart
        /// threads rather than after them.
        /// </summary>
        public List<InstallAction> InstallActions = new List<InstallAction>();

        private Installer()
        {
            // Shared key-value store: "InstallInfos" holds a Collection<InstallInfo> read by the
            // copy and chart threads and by the registration page, and ChangeLanguage writes
            // "Language".
            Context = new Hashtable();
        }

        public static Installer Instance
        {
            get { return instance; }
        }

        public Hashtable Context { get; private set; }

        /// <summary>
        /// Given the install targets, returns a map whose keys are destination paths and whose
        /// values are source paths; when unset, no files are copied and chart setup proceeds at
        /// once.
        /// </summary>
        public GetFilesToCopyDelegate GetFilesToCopy { get; set; }

        /// <summary>
        /// Builds the expert attached to each SignalProviderEA chart; when unset, the chart keeps
        /// its current expert.
        /// </summary>
        public InitExpertDelegate InitSignalProvider { get; set; }

        /// <summary>
        /// Builds the expert attached to each SignalProcessor chart; when unset, the chart keeps
        /// its current expert.
        /// </summary>
        public InitExpertDelegate InitSignalProcessor { get; set; }

        /// <summary>
        /// Raised from the copy thread, not the UI thread, after each successful copy, with a
        /// percentage and a localized message.
        /// </summary>
        public event ProgressChangedEventHandler InstallProgressChanged;

        /// <summary>
        /// Raised only when creating or starting the worker threads throws inside Install.
        /// </summary>
        public event EventHandler InstallInterrupted;

        /// <summary>
        /// Runs on its own thread and starts a further thread for the copying itself, so this
        /// thread ends right after building the file map.
        /// </summary>
        private void CopyFiles()
        {
            var installInfos = Context["InstallInfos"] as Collection<InstallInfo>;
            Debug.Assert(installInfos != null);
            // With nothing to copy, or when removing or listing the files fails, chart setup is
            // released at once instead of waiting for a copy that never runs.
            if (GetFilesToCopy == null)
            {
                resetEvent.Set();
                return;
            }

            Dictionary<string, string> filesToCopy;
            try
            {
                // Deletion comes before the map is built, so the old SignalProvider and
                // SignalProcessor DLLs are gone before any copy starts.
                RemoveDllFromExpertsFolders(installInfos);

                filesToCopy = GetFilesToCopy(installInfos);
            }
            catch
            {
                resetEvent.Set();
                throw;
            }
            // The copy thread takes the current UI culture so the phrases looked up in DoCopyFiles
            // come out in the chosen language.
            var thread = new Thread(DoCopyFiles)
                             {
                                 CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                             };
            thread.Start(filesToCopy);
        }

        /// <summary>
        /// For each install target, clears the Experts folder under the terminal's MQL4 path in two
        /// places: the install folder and the roaming terminal folder.
        /// </summary>
        private void RemoveDllFromExpertsFolders(IEnumerable<InstallInfo> installInfos)
        {
            //Removing new in profile folder
            foreach (var installInfo in installInfos)
            {
                var mqPath = Terminal.GetMQ4TerminalPath(installInfo.InstallPath);
                if (mqPath != null && Directory.Exists(mqPath))
                {
                    ClearExpertsFolder(mqPath);
                }
                var path = Terminal.GetTerminalPathInRoamingFolder(installInfo.InstallPath);
                // The roaming MQL4 path is not checked for existence here; ClearExpertsFolder and
                // RemoveFile skip empty paths and absent files.
                if (path != null)
                {
                    mqPath = Terminal.GetMQ4TerminalPath(path);
                    ClearExpertsFolder(mqPath);
                }
            }
        }

        /// <summary>
        /// Deletes the two expert DLLs under &lt;mql4Path&gt;\Experts; for example, "C:\T\MQL4"
        /// gives "C:\T\MQL4\Experts\SignalProvider.dll".
        /// </summary>
        private void ClearExpertsFolder(string mql4Path)
        {
            if (string.IsNullOrEmpty(mql4Path))
                return;
            var expertsFolder = Path.Combine(mql4Path, "Experts");
            var oldSignalProvider = Path.Combine(expertsFolder, "SignalProvider.dll");
            var oldSignalProcessor = Path.Combine(expertsFolder, "SignalProcessor.dll");
            RemoveFile(oldSignalProcessor);
            RemoveFile(oldSignalProvider);
        }

        private void RemoveFile(string filePath)
        {
            if(String.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return;    
            }
            // Delete failures are logged and swallowed, so one locked file does not stop the
            // remaining deletions or the copy.
            try
            {
                File.Delete(filePath);
            }
            catch(Exception e)
            {
                Logger.Instance.LogException(e);
            }
        }

        /// <summary>
        /// Copies each map entry in turn, taking Key as the destination and Value as the source,
        /// and overwrites existing files. A write or permission error shows a modal message, then
        /// the loop moves on to the next file. The event is set after the loop, so chart setup
        /// starts once every file has been tried.
        /// </summary>
        private void DoCopyFiles(object param)
        {
            var i = 0;
            var copyingFileMessage = Localizator.Instance.GetPhrase(InstallationProgressPageExpr.CopyingFile, "Copying file") + ": {0}";
            var filesToCopy = (Dictionary<string, string>)param;
            var length = filesToCopy.Count;
            foreach (var item in filesToCopy)
            {
                try
                {
                    // The destination folder is created first because File.Copy does not create
                    // missing directories.
                    var destinationDir = new FileInfo(item.Key).Directory.FullName;
                    Directory.CreateDirectory(destinationDir);
                    File.Copy(item.Value, item.Key, true);
                    // With 4 files, the first copy reports (0+1)*100/4 = 25 and the fourth reports
                    // 100.
                    var percentage = CalcPercentage(i++, length);
                    var message = string.Format(copyingFileMessage, item.Key);
                    Utils.InvokeHandler(InstallProgressChanged, new object[] { this, new ProgressChangedEventArgs(percentage, message) });
                    // Half-second pause after each copied file, so a map of 20 files takes at
                    // least 10 seconds.
                    Thread.Sleep(500);
                }
                catch (IOException ex)
                {
                        var text = Localizator.Instance.GetPhrase(ErrorsAndMessages.MessageCanNotWriteFile, "Can not write file") + Environment.NewLine + ex.Message;
                        var caption = Localizator.Instance.GetPhrase(ErrorsAndMessages.CaptionError, "Error");
                        new MagicMB(text, caption, Lib.Forms.MessageType.Error).ShowDialog();
                }
                catch (UnauthorizedAccessException )
                {
                        var caption = Localizator.Instance.GetPhrase(ErrorsAndMessages.CaptionError, "Error");
                        var text = Localizator.Instance.GetPhrase(ErrorsAndMessages.MessagePermissionRequired, "You must be logged in with administrator privileges or make sure the UAC is off to continue this process.");
                        new MagicMB(text, caption, Lib.Forms.MessageType.Error).ShowDialog();
                }
            }
            resetEvent.Set();
        }

        /// <summary>
        /// Waits for the copy side, then handles each install target, including the VirtualStore
        /// targets added by InitInstallInfosForVirtualStore. For each one it attaches the expert
        /// and writes the chart to the terminal folder, and also to the roaming profile and
        /// VirtualStore where present. It then records the install path. Any exception shows one
        /// error message and skips the remaining targets; the registry key is closed either way.
        /// </summary>
        private void SetupExperts()
        {
            RegistryKey instancesKey = null;
            try
            {
                resetEvent.WaitOne();
                var installInfos = Context["InstallInfos"] as Collection<InstallInfo>;
                // Each install path is recorded as a value name with empty data under the
                // Instances key, which is closed when chart setup ends.
                instancesKey = GetOrCreateInstancesKey();
                // Replaces the list with an expanded copy, so the extra VirtualStore targets also
                // get charts and registry entries.
                installInfos = InitInstallInfosForVirtualStore(installInfos);
                for (var i = 0; i < installInfos.Count; i++)
                {
                    var installInfo = installInfos[i];
                    var chart = installInfo.Chart;
                    InitExpertForChart(installInfo, chart);
                    Logger.Instance.Log("Writing chart to Mt4 folder: " + chart.Path, Lib.MessageType.Info);
                    WriteChart(chart);

                    //Writing to RoamingPath
                    var roamingTerminalPath = Terminal.GetRoamingLastProfileFolder(installInfo.InstallPath);
                    // Skipped when the chart already lies under the roaming profile folder, so it
                    // is not written there twice.
                    if (roamingTerminalPath != null)
                        if (!chart.Path.Contains(roamingTerminalPath))
                        {
                            // The roaming and VirtualStore copies reuse the main chart's Expert,
                            // IsNew, Symbol and Windows but take a new file name chosen for their
                            // own folder.
                            var roamingChartPath = Path.Combine(roamingTerminalPath, Chart.GetNameForNewChart(roamingTerminalPath));
                            var roamingChart = new Chart(roamingChartPath)
                                                   {
                                                       Expert = chart.Expert,
                                                       IsNew = chart.IsNew,
                                                       Symbol = chart.Symbol,
                                                       Windows = chart.Windows
                                                   };
                            Logger.Instance.Log("Writing chart to Roaming folder: " + roamingChart.Path, Lib.MessageType.Info);
                            WriteChart(roamingChart);
                        }

                    //Writing at VirtualStore
                    if (Terminal.HasVirtualFolder(installInfo.InstallPath))
                    {
                        var virtualTerminalPath = Terminal.TerminalVirtualProfilesPath(installInfo.InstallPath);
                        if (!String.IsNullOrEmpty(virtualTerminalPath))
                        {
                            var virtualStoreChartPath = Path.Combine(virtualTerminalPath, Chart.GetNameForNewChart(virtualTerminalPath));
                            var virtualStoreChart = new Chart(virtualStoreChartPath)
                                                        {
                                                            Expert = chart.Expert,
                                                            IsNew = chart.IsNew,
                                                            Symbol = chart.Symbol,
                                                            Windows = chart.Windows
                                                        };
                            Logger.Instance.Log("Writing chart to VirtualStore folder: " + virtualStoreChart.Path, Lib.MessageType.Info);
                            WriteChart(virtualStoreChart);
                        }
                    }


                    instancesKey.SetValue(installInfo.InstallPath, string.Empty);
                }
            }
            catch (Exception exception)
            {
                
                    var caption = Localizator.Instance.GetPhrase(ErrorsAndMessages.CaptionError, "Error");
                    new MagicMB(exception.Message, caption, Lib.Forms.MessageType.Error).ShowDialog();
            }
            finally
            {
                if (instancesKey != null)
                    instancesKey.Close();
            }
        }

        /// <summary>
        /// Creates the chart's folder and writes the .chr file through ChrWriter, which is disposed
        /// before the expert settings file is saved.
        /// </summary>
        private static void WriteChart(Chart chart)
        {
            Directory.CreateDirectory(new FileInfo(chart.Path).Directory.FullName);
            using (var chrWriter = new ChrWriter(chart.Path))
                chrWriter.Write(chart);
            chart.SaveExpertSettingsFile("");
        }

        /// <summary>
        /// Returns a new list with every original target. Right after each target whose last used
        /// profile folder differs from its active one, it inserts a copy whose InstallPath is the
        /// VirtualStore folder. For example, two targets where only the second differs give three
        /// entries: the first, the second, then the second's copy.
        /// </summary>
        private Collection<InstallInfo> InitInstallInfosForVirtualStore(Collection<InstallInfo> installInfos)
        {
            var list = new System.Collections.ObjectModel.Collection<InstallInfo>();
            foreach(var installInfo in installInfos)
            {
                list.Add(installInfo);
                if(Utils.GetLastUsedProfileDir(installInfo.InstallPath) != Utils.GetActiveProfilePath(installInfo.InstallPath))
                {
                    InstallInfo info = new InstallInfo(installInfo);
                    info.InstallPath = Utils.GetVirtualStoreDir(installInfo.InstallPath);
                    if (installInfo.DestinationDirs != null)
                        info.DestinationDirs = installInfo.DestinationDirs;
                    info.Chart = GetNewChartByExistingChart(installInfo);
                    list.Add(info);
                }
            }
            return list;
        }

        /// <summary>
        /// Places a chart with the original's file name in the last used profile folder; Expert,
        /// Symbol and Windows carry over, IsNew does not.
        /// </summary>
        private static Chart GetNewChartByExistingChart(InstallInfo installInfo)
        {
            var dir = Utils.GetLastUsedProfileDir(installInfo.InstallPath);
            var chartFileName = Path.GetFileName(installInfo.Chart.Path);
            var newChartPath = Path.Combine(dir, chartFileName);
            return new Chart(newChartPath)
            {
                Expert = installInfo.Chart.Expert,
                Symbol = installInfo.Chart.Symbol,
                Windows = installInfo.Chart.Windows
            };
        }

        /// <summary>
        /// Runs the old-chart cleanup for the install folder and for its roaming terminal folder.
        /// </summary>
        private void RemoveChartWithOldExpert(InstallInfo installInfo)
        {
           RemoveChartWithOldExpertByMtPath(installInfo.InstallPath, installInfo.ExpertType);
           RemoveChartWithOldExpertByMtPath(Terminal.GetTerminalPathInRoamingFolder(installInfo.InstallPath), installInfo.ExpertType);
        }

        /// <summary>
        /// Collects matching charts first and removes them after the loop, so RemoveChart is not
        /// called while Charts is being enumerated. A chart matches when its path contains
        /// SignalProvider.chr or SignalProcessor.chr, or when its expert name equals the one
        /// GetExpertNameByType gives for the type.
        /// </summary>
        private void RemoveChartWithOldExpertByMtPath(string mtPath, ExpertType expertType)
        {
            var chartsWorker = new ChartsWorker(mtPath);
            var listForDelete = new List<Chart>();
            foreach (var chart in chartsWorker.Charts)
            {
                if (chart.Path.Contains("SignalProvider.chr") || chart.Path.Contains("SignalProcessor.chr"))
                {
                    Logger.Instance.Log("Chart with FC experts found (by chart name): " + chart.Path, Lib.MessageType.Info);
                    listForDelete.Add(chart);
                    continue;
                }
                if (chart.Path == mtPath)
                {
                    //we must not remove profile's chart
                    continue;
                }
                // A chart without an expert cannot match by expert name.
                if (chart.Expert == null)
                {
                    continue;
                }
                if (chart.Expert.Name == GetExpertNameByType(expertType))
                {
                    Logger.Instance.Log("Chart with FC experts found (by expert name): " + chart.Path + " Expert name = " + chart.Expert.Name, Lib.MessageType.Info);
                    listForDelete.Add(chart);
                }
            }
            DeleteCharts(listForDelete, chartsWorker);
        }

        private void DeleteCharts(List<Chart> listForDelete, ChartsWorker chartsWorker)
        {
            foreach (var chart in listForDelete)
            {
                chartsWorker.RemoveChart(chart);
            }
        }

        /// <summary>
        /// Both SignalProvider types map to the same name; any other type gives an empty string.
        /// </summary>
        private string GetExpertNameByType(ExpertType expertType)
        {
            var expertName = "";
            switch (expertType)
            {
                case ExpertType.SignalProcessor:
                    expertName = "SignalProcessor";
                    break;
                case ExpertType.SignalProviderEA:
                    expertName = "SignalProvider";
                    break;
                case ExpertType.SignalProviderZorro:
                    expertName = "SignalProvider";
                    break;
            }
            return expertName;
        }

        /// <summary>
        /// Runs every action in order; an exception from one stops the rest on this thread.
        /// </summary>
        private void DoActions()
        {
            foreach (var action in InstallActions)
            {
                action.InvokeAction();
            }
        }

        /// <summary>
        /// Only SignalProcessor and SignalProviderEA are handled; any other type, or an unset
        /// delegate, leaves chart.Expert as it was.
        /// </summary>
        private void InitExpertForChart(InstallInfo installInfo, Chart chart)
        {
            try
            {
                switch (installInfo.ExpertType)
                {
                    case ExpertType.SignalProcessor:
                        if (InitSignalProcessor != null) chart.Expert = InitSignalProcessor(installInfo);
                        break;
                    case ExpertType.SignalProviderEA:
                        if (InitSignalProvider != null) chart.Expert = InitSignalProvider(installInfo);
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The caller owns the returned writable Instances key and must close it, as SignalExperts
        /// does in its finally block.
        /// </summary>
        private RegistryKey GetOrCreateInstancesKey()
        {
            var currentUser = Registry.CurrentUser;
            var path = string.Format("Software\\{0}\\{1}", "NorraLio", "Forex Copier");
            // Opened writable and created when missing, both for the product key and for
            // Instances; the product key is closed once Instances is open.
            using (var productKey = currentUser.OpenSubKey(path, true) ?? currentUser.CreateSubKey(path))
                return productKey.OpenSubKey("Instances", true) ?? productKey.CreateSubKey("Instances");
        }

        /// <summary>
        /// For example, an InstallPath of "C:\T" gives "C:\T\experts\files".
        /// </summary>
        public static string GetFilesPath(InstallInfo installInfo)
        {
            return Path.Combine(Path.Combine(installInfo.InstallPath, "experts"), "files");
        }

        /// <summary>
        /// i is zero-based, so the +1 makes the last of length files report 100; integer division
        /// rounds down, so 1 of 3 gives 33.
        /// </summary>
        private static int CalcPercentage(int i, int length)
        {
            return ((i + 1) * 100) / length;
        }

        /// <summary>
        /// Only the calling thread's culture changes; Install later copies it to each worker
        /// thread, so call this before Install.
        /// </summary>
        public void ChangeLanguage(Language language)
        {
            Context["Language"] = language;
            Thread.CurrentThread.CurrentUICulture = language.Culture;
        }

        /// <summary>
        /// Starts the three threads without waiting for them. Only a failure to create or start a
        /// thread reaches the catch; errors inside the threads do not raise InstallInterrupted.
        /// </summary>
        public void Install()
        {
            try
            {
                var copyFilesThread = new Thread(CopyFiles);
                var setupExpertsThread = new Thread(SetupExperts)
                                       {
                                           CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                                       };
                var doActionsThread = new Thread(DoActions)
                                          {
                                              CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                                          };
                copyFilesThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                copyFilesThread.Start();
                // Starts right away but blocks on resetEvent until the copy side sets it.
                setupExpertsThread.Start();
                doActionsThread.Start();
            }
            catch (Exception)
            {
                Utils.InvokeHandler(this, EventArgs.Empty, InstallInterrupted);
                throw;
            }
        }
    }
}
