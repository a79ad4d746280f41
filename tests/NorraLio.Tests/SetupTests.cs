using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Installer.Common;
using NorraLio.Installer.Common.ExpertConfigurators;
using NorraLio.Installer.Common.Pages;
using NorraLio.Lib;
using NorraLio.Lib.Localizator;
using Xunit;

namespace NorraLio.Tests
{
    /// <summary>
    /// The setup program run from its own start (NorraLioSetup.exe's Main, in an AppDomain of its
    /// own so that it is the entry assembly), its windows driven from a second thread as a user
    /// would: language, licence, two terminal folders, installation, feedback, finish.
    /// </summary>
    [Collection("Localizator")]
    public class SetupTests : IDisposable
    {
        private const string InstancesKey = @"Software\NorraLio\Forex Copier\Instances";
        private static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(SetupTests).Assembly.CodeBase).LocalPath);
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SetupTests_" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _licenseConfig = Path.Combine(Bin, "LicenseInstaller.exe.config");
        private readonly string _licenseConfigText;

        public SetupTests()
        {
            _licenseConfigText = File.ReadAllText(_licenseConfig);
        }

        public void Dispose()
        {
            File.WriteAllText(_licenseConfig, _licenseConfigText);
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// A stand-in MetaTrader 4 folder whose terminal.exe only notes that it was started.
        /// </summary>
        private string MakeTerminal(string name, bool mql4)
        {
            string path = Path.Combine(_dir, name);
            Directory.CreateDirectory(Path.Combine(path, "profiles", "default"));
            if (mql4)
            {
                Directory.CreateDirectory(Path.Combine(path, "MQL4", "experts"));
                Directory.CreateDirectory(Path.Combine(path, "MQL4", "libraries"));
            }
            File.WriteAllText(Path.Combine(path, "profiles", "lastprofile.ini"), "default");
            File.WriteAllText(Path.Combine(path, "terminal.exe"), "#!/bin/sh\ntouch \"$(dirname \"$0\")/started\"\n");
            Process.Start("chmod", "+x \"" + Path.Combine(path, "terminal.exe") + "\"").WaitForExit();
            return path;
        }

        /// <summary>
        /// Runs the setup's Main in a new AppDomain while the driver works its windows there the
        /// <paramref name="drive"/> way; returns the domain, which holds what the driver saw.
        /// </summary>
        private static AppDomain RunSetup(string drive, params string[] args)
        {
            var domain = AppDomain.CreateDomain("setup", null, new AppDomainSetup { ApplicationBase = Bin, ConfigurationFile = Path.Combine(Bin, "NorraLioSetup.exe.config") });
            domain.SetData("args", args);
            domain.SetData("drive", drive);
            domain.DoCallBack(Driver.Start);
            // A thread of its own, as a new process would have (Main names its thread).
            var main = new Thread(() => domain.ExecuteAssembly(Path.Combine(Bin, "NorraLioSetup.exe")));
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            main.Join();
            return domain;
        }

        [Fact]
        public void ClosingTheLanguageDialog_EndsSetup()
        {
            AppDomain domain = RunSetup("Close");
            Assert.Equal("LanguageSelector", domain.GetData("closed"));
            Assert.Null(domain.GetData("title"));
            AppDomain.Unload(domain);
        }

        [Fact]
        public void Setup_InstallsIntoTwoTerminals_ThenStartsThemAndTheLicenceInstaller()
        {
            string provider = MakeTerminal("provider", true), processor = MakeTerminal("processor", false);
            DateTime started = DateTime.Now;

            AppDomain domain = RunSetup("Install", provider, processor);

            Assert.Null(domain.GetData("error"));
            Assert.Equal("de", domain.GetData("culture"));
            Assert.Equal("NorraLio Copier 1.0.0", domain.GetData("title"));
            Assert.Equal("NorraLio Copier 1.0.0", domain.GetData("banner"));
            // The install's own thread goes on after the wizard has closed, as it does in the
            // program's process. (Mono's registry is read per AppDomain, so it is read there.)
            domain.DoCallBack(Driver.WaitForInstances);
            Assert.Subset(((string[])domain.GetData("listed")).ToHashSet(), new[] { provider, processor }.ToHashSet());
            AppDomain.Unload(domain);

            foreach (string file in new[] { @"MQL4/experts/SignalProvider.ex4", @"MQL4/libraries/SignalProvider.dll", @"MQL4/libraries/StdLib.ex4" })
                Assert.True(File.Exists(Path.Combine(provider, file)), file);
            foreach (string file in new[] { @"experts/SignalProcessor.ex4", @"experts/libraries/SignalProcessor.dll", @"experts/libraries/StdLib.ex4" })
                Assert.True(File.Exists(Path.Combine(processor, file)), file);
            Assert.Equal("SignalProvider", ReadChart(provider).Expert.Name);
            Assert.Equal("SignalProcessor", ReadChart(processor).Expert.Name);
            Assert.True(File.Exists(Path.Combine(provider, "experts", "presets", "SignalProvider_DefaultSettings.set")));
            Assert.True(File.Exists(Path.Combine(processor, "experts", "presets", "SignalProcessor_DefaultSettings.set")));

            // Finish started both terminals and the licence installer in the chosen culture.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(provider, "started")) && File.Exists(Path.Combine(processor, "started")), 10000));
            Assert.Contains("key=\"defaultLang\" value=\"de\"", File.ReadAllText(_licenseConfig));
            Process licenseInstaller = null;
            Assert.True(SpinWait.SpinUntil(() => (licenseInstaller = FindLicenseInstaller(started, "de")) != null, 10000));
            licenseInstaller.Kill();

        }

        private static Chart ReadChart(string terminal)
        {
            string chart = Directory.GetFiles(Path.Combine(terminal, "profiles", "default"), "*.chr").Single();
            using (var reader = new ChrReader(chart))
            {
                reader.Read();
                return reader.GetChart();
            }
        }

        /// <summary>
        /// The licence installer that this test's setup started: the one in the setup's own folder,
        /// run with exactly <paramref name="culture"/> as its argument, since <paramref name="after"/>.
        /// </summary>
        private static Process FindLicenseInstaller(DateTime after, string culture)
        {
            string path = Path.Combine(Bin, "LicenseInstaller.exe");
            foreach (string dir in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
            {
                try
                {
                    string[] args = File.ReadAllText(Path.Combine(dir, "cmdline")).TrimEnd('\0').Split('\0');
                    var process = Process.GetProcessById(int.Parse(Path.GetFileName(dir)));
                    if (args.Length >= 2 && args[args.Length - 2] == path && args[args.Length - 1] == culture && process.StartTime >= after.AddSeconds(-1))
                        return process;
                }
                catch (Exception)
                {
                    // a process that ended meanwhile
                }
            }
            return null;
        }

        /// <summary>
        /// Runs in the setup's AppDomain: a thread that waits for each window and works it on the
        /// UI thread, noting what it saw with AppDomain.SetData.
        /// </summary>
        private static class Driver
        {
            public static void Start()
            {
                new Thread(Drive) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Waits until the install, which records the terminal folders last, has recorded both
            /// under the Instances key that the licence installer lists; notes them and removes them.
            /// </summary>
            public static void WaitForInstances()
            {
                var args = (string[])AppDomain.CurrentDomain.GetData("args");
                string[] listed = null;
                SpinWait.SpinUntil(() => args.All((listed = Registry.CurrentUser.OpenSubKey(InstancesKey)?.GetValueNames() ?? new string[0]).Contains), 20000);
                Set("listed", listed);
                // Until they are gone: the install closes its own writable handle last, and Mono's
                // registry voids a writable handle of the same key that is open at that moment.
                SpinWait.SpinUntil(() =>
                {
                    try
                    {
                        using (var key = Registry.CurrentUser.OpenSubKey(InstancesKey, true))
                        {
                            foreach (string path in args.Where(key.GetValueNames().Contains))
                                key.DeleteValue(path);
                            key.Flush();
                        }
                        using (var key = Registry.CurrentUser.OpenSubKey(InstancesKey))
                            return !args.Any(key.GetValueNames().Contains);
                    }
                    catch (IOException)
                    {
                        return false;
                    }
                }, 20000);
            }

            private static void Set(string name, object value) => AppDomain.CurrentDomain.SetData(name, value);

            private static T WaitFor<T>(Func<T> probe) where T : class
            {
                T found = null;
                if (!SpinWait.SpinUntil(() => (found = probe()) != null, 60000))
                    throw new TimeoutException("waited for " + typeof(T).Name);
                return found;
            }

            private static T Field<T>(object owner, string name)
            {
                Type type = owner.GetType();
                while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null)
                    type = type.BaseType;
                return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
            }

            private static WizardPage Current(WizardSheet wizard) => (WizardPage)wizard.Invoke(new Func<WizardPage>(() => wizard.Pages.FirstOrDefault(p => p.Visible)));

            private static TPage WaitForPage<TPage>(WizardSheet wizard) where TPage : WizardPage =>
                WaitFor(() => Current(wizard) as TPage);

            /// <summary>
            /// Runs <paramref name="action"/> on the window's thread as its own events run there:
            /// without the driver's execution context, which would restore the thread's culture after
            /// the call.
            /// </summary>
            private static void OnUi(Control control, Action action)
            {
                using (ExecutionContext.SuppressFlow())
                    control.Invoke(action);
            }

            private static void Drive()
            {
                try
                {
                    // A window is worked only once its handle is made on the UI thread: before that
                    // Mono's Invoke fails or runs the call on the driver's own thread.
                    var selector = WaitFor(() => Application.OpenForms.OfType<LanguageSelector>().FirstOrDefault(f => f.Visible && f.IsHandleCreated && f.InvokeRequired));
                    if ((string)AppDomain.CurrentDomain.GetData("drive") == "Close")
                    {
                        OnUi(selector, selector.Close);
                        Set("closed", "LanguageSelector");
                        return;
                    }
                    OnUi(selector, () =>
                    {
                        Field<ComboBox>(selector, "cbLanguages").SelectedItem = Database.Languages.Single(l => l.Culture.Name == "de");
                        Field<Button>(selector, "btnOk").PerformClick();
                    });

                    var wizard = WaitFor(() => Application.OpenForms.OfType<WizardSheet>().FirstOrDefault(f => f.Visible && f.IsHandleCreated && f.InvokeRequired));
                    var args = (string[])AppDomain.CurrentDomain.GetData("args");
                    OnUi(wizard, () =>
                    {
                        Set("culture", Thread.CurrentThread.CurrentUICulture.Name);
                        Set("title", wizard.Text);
                    });

                    var license = WaitForPage<LicensePage>(wizard);
                    OnUi(wizard, () =>
                    {
                        Field<CheckBox>(license, "chbAccept").CheckState = CheckState.Checked;
                        wizard.NextButton.PerformClick();
                    });

                    var experts = WaitForPage<ExpertsConfigurationPage>(wizard);
                    OnUi(wizard, () =>
                    {
                        Field<TextBox>(Utils.EnumControls<SignalProviderConfigurator>(experts).Single(), "tbFolder").Text = args[0];
                        Field<TextBox>(Utils.EnumControls<SignalProcessorConfigurator>(experts).First(), "tbFolder").Text = args[1];
                        wizard.NextButton.PerformClick();
                    });

                    var progress = WaitForPage<InstallationProgressPage>(wizard);
                    WaitForPage<FeedbackPage>(wizard);
                    OnUi(wizard, () =>
                    {
                        Set("banner", Field<Control>(progress, "banner").Text);
                        wizard.NextButton.PerformClick();
                    });

                    var finish = WaitForPage<FinishPage>(wizard);
                    OnUi(wizard, () =>
                    {
                        Field<CheckBox>(finish, "cbLaunchMT").CheckState = CheckState.Checked;
                        Field<Button>(wizard, "finishButton").PerformClick();
                    });
                }
                catch (Exception ex)
                {
                    Set("error", ex.ToString());
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.BeginInvoke(new Action(form.Close));
                }
            }
        }
    }
}
