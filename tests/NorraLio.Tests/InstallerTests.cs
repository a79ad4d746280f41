/*
 * The tests drive the setup's install engine on throwaway MetaTrader folders below a per-instance
 * temp root. A test fills the experts page's configurators and presses Next, which stores
 * InstallInfos in the Installer singleton's Context. It then starts Installer.Install, or the
 * progress page starts it, and polls until registry values, progress reports or rewritten files
 * show the background work has finished. The Installer singleton, HKCU\Software\NorraLio, open
 * forms and the files folder beside the installer's assembly are shared across tests, so Dispose
 * first waits for the running install and then resets each of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Installer.Common;
using NorraLio.Installer.Common.ExpertConfigurators;
using NorraLio.Installer.Common.PartnerSpecific.TALNEREX;
using NorraLio.Installer.Common.PartnerSpecificControls.TALNEREX;
using NorraLio.Installer.Common.UserControls;
using NorraLio.Lib;
using NorraLio.Lib.Experts;
using NorraLio.Lib.Experts.FieldTypes;
using NorraLio.Lib.Forms;
using Xunit;

namespace NorraLio.Tests
{
    using Installer = NorraLio.Installer.Common.Installer;

    /// <summary>
    /// The install engine of 003: the experts page with the TALNEREX configurators, Installer and
    /// the progress page, on stand-in terminals in a temp folder.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// Dispose deletes this whole tree only when it did not exist before the test instance was
        /// built; otherwise it removes only the values this run added.
        /// </summary>
        private const string CompanyKey = @"Software\NorraLio";
        /// <summary>
        /// Install records each terminal as a value name under this key, and the tests use those
        /// names to see that an install has finished.
        /// </summary>
        private const string InstancesKey = @"Software\NorraLio\Forex Copier\Instances";

        /// <summary>
        /// The setup as its start joins it: the engine's delegates are protected members of
        /// MainBase and MainBaseTalnerex.
        /// </summary>
        private class Setup : MainBaseTalnerex
        {
            /// <summary>
            /// These properties expose protected delegates of the setup so a test can hand them to
            /// the Installer singleton.
            /// </summary>
            public GetFilesToCopyDelegate FilesToCopy => GetFilesToCopy;
            public InitExpertDelegate Provider => InitSignalProviderSingleTALNEREX;
            public InitExpertDelegate Processor => InitSignalProcessorTALNEREX;
        }

        /// <summary>
        /// xUnit builds a new instance for each fact, so each test gets its own root, and Dispose
        /// matches the instance values it added by this prefix.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "norralio-installer-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when the instance is built, before any install of this test can create the key.
        /// </summary>
        private readonly bool companyKeyExisted = Registry.CurrentUser.OpenSubKey(CompanyKey) != null;
        private readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Set only when MakeSourceFiles creates the folder, so Dispose never deletes a files
        /// folder it found already there.
        /// </summary>
        private string createdFilesDir;
        /// <summary>
        /// Starts as done, so Dispose's wait returns at once for tests that start no install; tests
        /// that install replace it with their completion check.
        /// </summary>
        private Func<bool> installed = () => true;

        public InstallerTests()
        {
            Directory.CreateDirectory(root);
            // A fresh list, so the Single call in the experts page test sees only the action added
            // by that test.
            Installer.Instance.InstallActions = new List<InstallAction>();
        }

        public void Dispose()
        {
            // A failed test still lets its install finish, so no worker thread meets a removed
            // folder and stops on an error box.
            WaitFor(installed);
            // An error box holds its thread modal and disables every window shown after it, so it
            // is closed, and gone, before the next test starts.
            foreach (var box in Application.OpenForms.OfType<MagicMB>().Where(b => b.Visible).ToList())
                box.Invoke(new Action(box.Close));
            // Close runs through Invoke on the box's own thread, so this polls until the closing
            // has taken effect.
            WaitFor(() => !Application.OpenForms.OfType<MagicMB>().Any(b => b.Visible));
            forms.ForEach(f => f.Dispose());
            // The progress page never unsubscribes from the singleton.
            typeof(Installer).GetField("InstallProgressChanged", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Installer.Instance, null);
            // Clearing these keys keeps a later test from inheriting the previous test's install
            // list or hide mode.
            Installer.Instance.Context.Remove("InstallInfos");
            Installer.Instance.Context.Remove(HideModeExtender.KeyHideMode);
            Installer.Instance.InstallActions = new List<InstallAction>();
            if (!companyKeyExisted)
                Registry.CurrentUser.DeleteSubKeyTree(CompanyKey, false);
            else
                // Until a fresh read shows them gone: Mono's registry voids a writable handle of the
                // key when the install closes its own at that moment.
                WaitFor(() =>
                {
                    // An IOException makes this check return false, so WaitFor retries with new
                    // handles instead of failing the test.
                    try
                    {
                        // Values are deleted only when their name starts with this instance's
                        // root, which leaves entries of real terminals untouched.
                        using (var key = Registry.CurrentUser.OpenSubKey(InstancesKey, true))
                            foreach (var name in key?.GetValueNames().Where(n => n.StartsWith(root)) ?? new string[0])
                                key.DeleteValue(name);
                        // A second, read-only handle checks the result, because the writable one
                        // may no longer show the key's current state.
                        using (var key = Registry.CurrentUser.OpenSubKey(InstancesKey))
                            return key == null || !key.GetValueNames().Any(n => n.StartsWith(root));
                    }
                    catch (IOException)
                    {
                        return false;
                    }
                });
            // Set only when this test created the files folder; a folder that was already there
            // stays.
            if (createdFilesDir != null)
                Directory.Delete(createdFilesDir, true);
            Directory.Delete(root, true);
        }

        #region Helpers

        /// <summary>
        /// A stand-in MetaTrader 4 terminal; with <paramref name="mql4"/> it has the layout of
        /// build 574 and later.
        /// </summary>
        private string NewTerminal(string name, bool mql4 = false)
        {
            // terminal.exe makes Utils.IsMetaTraderFolder true, and lastprofile.ini naming "main"
            // makes Terminal.GetLastProfilePath resolve to profiles\main, which is created empty.
            string path = Path.Combine(root, name);
            Directory.CreateDirectory(Path.Combine(path, "profiles", "main"));
            File.WriteAllText(Path.Combine(path, "terminal.exe"), "");
            File.WriteAllText(Path.Combine(path, "profiles", "lastprofile.ini"), "main");
            if (mql4)
            {
                // Only a folder with MQL4 counts for Terminal.GetMQ4TerminalPath, which then
                // returns path\MQL4.
                Directory.CreateDirectory(Path.Combine(path, "MQL4", "experts"));
                Directory.CreateDirectory(Path.Combine(path, "MQL4", "libraries"));
            }
            return path;
        }

        /// <summary>
        /// The files MainBase copies, beside the installer's assembly; each holds its own
        /// relative path.
        /// </summary>
        private void MakeSourceFiles()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(MainBase).Assembly.Location), "files");
            // An existing files folder is reused as it is and left in place after the test.
            if (Directory.Exists(dir))
                return;
            createdFilesDir = dir;
            // Each file's content is its own relative path, so the copy test can tell from a
            // file's text which layout it came from.
            foreach (var layout in new[] { "OldMT4", "NewMT4_after574_Build" })
            {
                Directory.CreateDirectory(Path.Combine(dir, layout));
                foreach (var file in new[] { "SignalProvider.ex4", "SignalProvider.dll", "SignalProcessor.ex4", "SignalProcessor.dll" })
                    File.WriteAllText(Path.Combine(dir, layout, file), layout + "/" + file);
            }
            // The newer layout has its own StdLib.ex4, while the older layout uses the one at the
            // top of the folder.
            File.WriteAllText(Path.Combine(dir, "NewMT4_after574_Build", "StdLib.ex4"), "NewMT4_after574_Build/StdLib.ex4");
            File.WriteAllText(Path.Combine(dir, "StdLib.ex4"), "StdLib.ex4");
        }

        /// <summary>
        /// The sheet is shown, and not only built, so page switching and the Next button state can
        /// be checked.
        /// </summary>
        private WizardSheet ShowSheet(params WizardPage[] pages)
        {
            var sheet = new WizardSheet();
            forms.Add(sheet);
            sheet.Pages.AddRange(pages);
            sheet.Show();
            return sheet;
        }

        /// <summary>
        /// The experts page as the setup uses it.
        /// </summary>
        private static ExpertsConfigurationPageTALNEREX NewExpertsPage()
        {
            var page = new ExpertsConfigurationPageTALNEREX();
            page.SetProviderCustomConfigurator(new ProviderCustomConfiguratorTALNEREX());
            page.SetProcessorCustomConfigurator(new ProcessorCustomConfiguratorTALNEREX());
            return page;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws when no control or more than one control has the name, so a renamed
            // control fails the test at once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Controls are found by name; an empty suffix and a multiplier of "1" are used when a test
        /// passes only a folder.
        /// </summary>
        private static void Fill(CopierExpertConfiguratorBase configurator, string folder, string suffix = "", string multiplier = "1")
        {
            Find<TextBox>(configurator, "tbSuffix").Text = suffix;
            Find<TextBox>(configurator, "tbLotMultiplier").Text = multiplier;
            Find<TextBox>(configurator, "tbFolder").Text = folder;
        }

        /// <summary>
        /// DoEvents lets queued UI work run, such as Invoke calls from the install thread. After 30
        /// seconds the final check is returned as false, so an Assert fails instead of the test
        /// hanging.
        /// </summary>
        private static bool WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        #endregion

        [Fact]
        public void Install_CopiesTheExperts_WritesChartsAndPresets_RecordsInstances_AndRunsTheSignalProviderDatAction()
        {
            // The provider terminal has the old layout and the processor terminal the MQL4 layout,
            // which decides which source files each one receives.
            string provider = NewTerminal("provider"), processor = NewTerminal("processor", mql4: true);
            string dat = Path.Combine(provider, "experts", "files", "SignalProvider.dat");
            Directory.CreateDirectory(Path.GetDirectoryName(dat));
            // The file holds a count of 2, then one line of 8 fields and one of 9; the install
            // appends Constants.FakeAccountNumber only to the 8-field line.
            File.WriteAllText(dat, "2\n1;2;3;4;5;6;7;8\n1;2;3;4;5;6;7;8;9\n");
            MakeSourceFiles();

            var page = NewExpertsPage();
            var sheet = ShowSheet(page, new ExternalWizardPage());
            Fill(Utils.EnumControls<SignalProviderConfigurator>(page).Single(), provider, ".m", "1.5");
            Fill(Utils.EnumControls<SignalProcessorConfigurator>(page).Single(), processor, ".p", "2");
            Find<RadioButton>(page, "rbHideMode").Checked = true;
            sheet.NextButton.PerformClick();
            var infos = (Collection<InstallInfo>)Installer.Instance.Context["InstallInfos"];
            // The prefix is set after Next has built the infos and before Install reads them, and
            // it ends up in RemoveSymbolPrefix.
            infos[0].Prefix = "pre.";

            var progress = new List<int>();
            using (var setup = new Setup())
            {
                Installer.Instance.GetFilesToCopy = setup.FilesToCopy;
                Installer.Instance.InitSignalProvider = setup.Provider;
                Installer.Instance.InitSignalProcessor = setup.Processor;
                // Progress arrives from the install thread, so both the handler and the completion
                // check lock the list.
                Installer.Instance.InstallProgressChanged += (s, e) => { lock (progress) progress.Add(e.ProgressPercentage); };
                Installer.Instance.Install();
                // The install counts as done only when progress has reached 100, the processor
                // terminal is recorded and the dat file has been rewritten.
                installed = () =>
                {
                    using (var key = Registry.CurrentUser.OpenSubKey(InstancesKey))
                        lock (progress)
                            return progress.Contains(100) && key != null && key.GetValueNames().Contains(processor)
                                && File.ReadAllText(dat).Contains(";8;0");
                };
                Assert.True(WaitFor(installed));
            }

            // The values are k*100/6 rounded down for k = 1..6; for example 100/6 gives 16 and
            // 500/6 gives 83.
            Assert.Equal(new[] { 16, 33, 50, 66, 83, 100 }, progress);
            var copied = new Dictionary<string, string>
            {
                { Path.Combine(provider, "experts", "SignalProvider.ex4"), "OldMT4/SignalProvider.ex4" },
                { Path.Combine(provider, "experts", "libraries", "SignalProvider.dll"), "OldMT4/SignalProvider.dll" },
                { Path.Combine(provider, "experts", "libraries", "StdLib.ex4"), "StdLib.ex4" },
                { Path.Combine(processor, "MQL4", "experts", "SignalProcessor.ex4"), "NewMT4_after574_Build/SignalProcessor.ex4" },
                { Path.Combine(processor, "MQL4", "libraries", "SignalProcessor.dll"), "NewMT4_after574_Build/SignalProcessor.dll" },
                { Path.Combine(processor, "MQL4", "libraries", "StdLib.ex4"), "NewMT4_after574_Build/StdLib.ex4" },
            };
            foreach (var file in copied)
                Assert.Equal(file.Value, File.ReadAllText(file.Key));

            // The multiplier is read back as text with three decimals, so 1.5 becomes "1.500".
            var signalProvider = (SignalProvider)new ChartsWorker(provider).GetChartByExpertName("SignalProvider").Expert;
            Assert.Equal(new[] { "pre.", ".m", "1.500", Path.Combine(processor, "experts", "files") },
                new[] { signalProvider.RemoveSymbolPrefix, signalProvider.RemoveSymbolSuffix, signalProvider.LotMultiplier, signalProvider.DestinationDir });
            Assert.Equal(new bool?[] { false, false }, new[] { signalProvider.CopyPendingOrders, signalProvider.CopyModifyOrders });
            var signalProcessor = (SignalProcessor)new ChartsWorker(processor).GetChartByExpertName("SignalProcessor").Expert;
            Assert.Equal(new[] { ".p", "2.000", "Bora Tempere:2;Swing Weekly:1.5", "Bora Tempere;Swing Weekly" },
                new[] { signalProcessor.AddSymbolSuffix, signalProcessor.LotMultiplier, (string)signalProcessor.Inputs["SystemSpecificRiskPercentages"], signalProcessor.AllowedComments });
            Assert.Equal(new bool?[] { true, true }, new[] { signalProcessor.ProcessPendingBuyExecution, signalProcessor.ProcessPendingSellExecution });
            Assert.True(signalProcessor.Ignore_SL_TP_ForMarketOrders);
            Assert.Equal(0, signalProcessor.StopLossPips);
            Assert.Contains("RemoveSymbolSuffix=.m", File.ReadAllLines(Path.Combine(provider, "experts", "presets", "SignalProvider_DefaultSettings.set")));
            Assert.Contains("AddSymbolSuffix=.p", File.ReadAllLines(Path.Combine(processor, "experts", "presets", "SignalProcessor_DefaultSettings.set")));

            using (var key = Registry.CurrentUser.OpenSubKey(InstancesKey))
                Assert.Contains(provider, key.GetValueNames());
            // The count line and the 9-field line stay as they were; only the 8-field line gains a
            // field.
            Assert.Equal(new[] { "2", "1;2;3;4;5;6;7;8;" + Constants.FakeAccountNumber, "1;2;3;4;5;6;7;8;9" }, File.ReadAllLines(dat));
        }

        [Fact]
        public void Install_WithNoFilesToCopy_StillWritesTheChartAndRecordsTheTerminal()
        {
            string terminal = NewTerminal("t");
            // The copy signal as a new process has it: not yet set by an earlier install.
            var copied = (ManualResetEvent)typeof(Installer).GetField("resetEvent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Installer.Instance);
            // The signal is reset, so chart setup has to go ahead without a copy having set it
            // first.
            copied.Reset();
            // With no delegate for the files, nothing is copied, but the chart and the instance
            // value must still be written.
            Installer.Instance.GetFilesToCopy = null;
            Installer.Instance.Context["InstallInfos"] = new Collection<InstallInfo> { new InstallInfo { InstallPath = terminal, Chart = new Chart(Path.Combine(terminal, "profiles", "main", "chart01.chr")) } };
            try
            {
                Installer.Instance.Install();
                installed = () =>
                {
                    using (var key = Registry.CurrentUser.OpenSubKey(InstancesKey))
                        return key != null && key.GetValueNames().Contains(terminal);
                };
                Assert.True(WaitFor(installed));
                Assert.True(File.Exists(Path.Combine(terminal, "profiles", "main", "chart01.chr")));
            }
            finally
            {
                // Releases a chart setup that still waits, so no thread outlives the test.
                copied.Set();
            }
        }

        [Fact]
        public void ExpertsPage_EnablesNextForAValidProviderUniquePathsAndAProcessor_AndNextStoresInstallInfosWithExtenderChanges()
        {
            string a = NewTerminal("a"), b = NewTerminal("b");
            var page = NewExpertsPage();
            var after = new ExternalWizardPage();
            var sheet = ShowSheet(page, after);
            var provider = Utils.EnumControls<SignalProviderConfigurator>(page).Single();
            var processor = Utils.EnumControls<SignalProcessorConfigurator>(page).Single();

            // Next stays disabled until both experts have valid settings: a provider alone is not
            // enough.
            Assert.False(sheet.NextButton.Enabled);
            Fill(provider, a, ".m", "1.5");
            Assert.False(sheet.NextButton.Enabled);
            // A processor on the same terminal as the provider keeps Next disabled; a different
            // terminal enables it.
            Fill(processor, a);
            Assert.False(sheet.NextButton.Enabled);
            Fill(processor, b, ".p", "2");
            Assert.True(sheet.NextButton.Enabled);
            // The temp root has no terminal.exe, so it is not a MetaTrader folder, and Next turns
            // off.
            Fill(provider, root, ".m", "1.5");
            Assert.False(sheet.NextButton.Enabled);
            // A multiplier that cannot be parsed also keeps Next disabled.
            Fill(provider, a, ".m", "x");
            Assert.False(sheet.NextButton.Enabled);
            Fill(provider, a, ".m", "1.5");
            Assert.True(sheet.NextButton.Enabled);

            Find<RadioButton>(provider, "rbHideMode").Checked = true;
            Find<RadioButton>(processor, "rbActif").Checked = true;
            sheet.NextButton.PerformClick();

            Assert.True(after.Visible);
            var infos = (Collection<InstallInfo>)Installer.Instance.Context["InstallInfos"];
            Assert.Equal(new[] { a, b }, infos.Select(i => i.InstallPath));
            Assert.Equal(new[] { ExpertType.SignalProvider, ExpertType.SignalProcessor }, infos.Select(i => i.ExpertType).ToArray());
            Assert.Equal(new[] { ".m", ".p" }, infos.Select(i => i.Suffix));
            Assert.Equal(new[] { 1.5, 2 }, infos.Select(i => i.LotMultiplier));
            // The empty profile gives each terminal a new chart01.chr.
            Assert.Equal(new[] { Path.Combine(a, "profiles", "main", "chart01.chr"), Path.Combine(b, "profiles", "main", "chart01.chr") }, infos.Select(i => i.Chart.Path));
            Assert.Equal(true, Installer.Instance.Context[HideModeExtender.KeyHideMode]);
            var systems = (SystemSpecificRiskPercentages)infos[1].CustomProperties[SystemsEditorTALNEREX.KeySignalsSystems];
            Assert.Equal(new[] { "Bora Tempere", "Bora EURUSD", "Swing Weekly" }, systems.Select(s => s.SystemName));
            // Hide mode on the provider adds a single install action for the provider's terminal.
            Assert.Equal(a, Installer.Instance.InstallActions.Single().Param);
        }

        [Fact]
        public void Configurator_TakesTheChartHoldingItsExpert_ElseANewChartWithTheDefaultSymbol()
        {
            string terminal = NewTerminal("t");
            string existing = Path.Combine(terminal, "profiles", "main", "chart01.chr");
            using (var writer = new ChrWriter(existing))
                writer.Write(new Chart(existing) { Symbol = "GBPUSD", Expert = new SignalProcessor() });
            var processor = new SignalProcessorConfigurator();
            var provider = new SignalProviderConfigurator();
            Fill(processor, terminal);
            Fill(provider, terminal);

            Assert.Equal(existing, processor.InstallInfo.Chart.Path);
            Assert.False(processor.InstallInfo.Chart.IsNew);
            var chart = provider.InstallInfo.Chart;
            // The provider gets the next free chart name, with the symbol of the chart already in
            // the profile, as Terminal.GetSymbolFromDefaultChart gives for it.
            Assert.Equal(new object[] { Path.Combine(terminal, "profiles", "main", "chart02.chr"), "GBPUSD", true }, new object[] { chart.Path, chart.Symbol, chart.IsNew });
        }

        [Fact]
        public void SystemsEditorGridShowsTheChosenProfileList_ThatSubmitChangesStores()
        {
            var editor = new SystemsEditorTALNEREX();
            var form = new Form();
            forms.Add(form);
            form.Controls.Add(editor);
            form.Show();
            Find<RadioButton>(editor, "rbDynamique").Checked = true;
            var info = new InstallInfo();
            ((NorraLio.Controls.IExpertExtender)editor).SubmitChanges(info);

            var systems = (SystemSpecificRiskPercentages)info.CustomProperties[SystemsEditorTALNEREX.KeySignalsSystems];
            var grid = Find<DataGridView>(editor, "dataGridViewSystems");
            Assert.Equal(5, systems.Count);
            // The grid must be bound to the same objects that were stored, in the same order.
            Assert.Equal(systems.Cast<object>(), Enumerable.Range(0, systems.Count).Select(i => grid.Rows[i].DataBoundItem));
        }

        [Fact]
        public void SignalProviderDat_ACountMismatchIsRejectedWithAnErrorBox_AMissingFileGivesNoOrders()
        {
            string dat = Path.Combine(root, "SignalProvider.dat");
            // The count says 3 but only one line follows, which must be rejected.
            File.WriteAllText(dat, "3\n1;2;3;4;5;6;7;8\n");
            string caption = null;
            // ReadFromFile shows its error box modally on this thread; a Windows Forms timer still
            // ticks inside that modal loop, so it can read the caption and close the box.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<MagicMB>().FirstOrDefault();
                if (box == null) return;
                caption = box.Text;
                box.Close();
            };
            timer.Start();
            var orders = ProviderOrdersInfo.ReadFromFile(dat);
            timer.Dispose();

            Assert.Null(orders);
            Assert.Equal("Error", caption);
            // A missing file gives an empty result and not null, unlike the rejected one.
            Assert.Empty(ProviderOrdersInfo.ReadFromFile(Path.Combine(root, "none.dat")));
        }

        [Fact]
        public void ProgressPage_ReachesHundredPercentAndPressesNext()
        {
            string terminal = NewTerminal("t"), source = Path.Combine(root, "source.ex4"), destination = Path.Combine(terminal, "experts", "x.ex4");
            File.WriteAllText(source, "x");
            Installer.Instance.Context["InstallInfos"] = new Collection<InstallInfo> { new InstallInfo { InstallPath = terminal, Chart = new Chart(Path.Combine(terminal, "profiles", "main", "chart01.chr")) } };
            // The progress page copies this one file, and then the chart setup continues.
            var page = new InstallationProgressPage { GetFilesToCopy = infos => new Dictionary<string, string> { { destination, source } } };
            var after = new ExternalWizardPage();
            ShowSheet(page, after);

            // Chart setup follows the copy and records the terminal last, under a key that may
            // already be there.
            installed = () =>
            {
                using (var key = Registry.CurrentUser.OpenSubKey(InstancesKey))
                    return after.Visible && key != null && key.GetValueNames().Contains(terminal);
            };
            Assert.True(WaitFor(installed));
            // The bar and its label must both show the end value once the page has moved on.
            Assert.Equal(100, Find<ProgressBar>(page, "progressBar").Value);
            Assert.Equal("100 %", Find<Label>(page, "labelPercentage").Text);
            Assert.True(File.Exists(destination));
        }
    }
}
