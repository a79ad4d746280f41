/*
 * These tests drive installer wizard pages and dialogs inside a really shown WizardSheet: they set
 * controls found by name and pump the Windows Forms message loop until the expected page, file or
 * message box appears. Each test instance gets its own temp folder, made in the constructor and
 * deleted in Dispose, which also puts back the UI culture the thread had at construction. Modal
 * windows are worked by a one-shot timer that fires inside ShowDialog's own loop. Shared
 * Installer.Instance.Context entries are removed in finally blocks so that later tests in the
 * collection do not see them.
 */
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LogCollector.Forms;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Installer.Common;
using NorraLio.Installer.Common.Pages;
using NorraLio.Installer.Common.PartnerSpecificControls.TALNEREX;
using NorraLio.Installer.Common.UserControls;
using NorraLio.Lib;
using NorraLio.Lib.Forms;
using NorraLio.Lib.Localizator;
using Xunit;

namespace NorraLio.Tests
{
    using Installer = NorraLio.Installer.Common.Installer;

    /// <summary>
    /// The setup wizard's pages of 003 (licence, finish, feedback, registration), the language
    /// selector and the error windows. Pages are hosted in a shown 002 WizardSheet.
    /// </summary>
    [Collection("Localizator")]
    public class PagesTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format, 32 hex digits with no dashes, keeps separate runs from sharing a
        /// folder. Dispose deletes the folder recursively, with everything the tests wrote into it.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "PagesTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before any test body runs. xUnit builds a new instance for each test, so every
        /// test puts back the culture it started with, even after setting de-DE or fr-FR.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

        public PagesTests()
        {
            // The folder must exist before the tests write their licence files and script output
            // into it.
            Directory.CreateDirectory(temp);
            // The test host's start folder is not the output folder: load the shipped phrases from
            // the output folder.
            Localizator.Instance.Init(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "localization.lng"), 0);
        }

        public void Dispose()
        {
            // Restored first, so the culture is back even if deleting the folder below throws.
            Thread.CurrentThread.CurrentUICulture = culture;
            Directory.Delete(temp, true);
        }

        #region Helpers

        /// <summary>
        /// The sheet is shown modelessly, so the test keeps running with the first page current.
        /// Callers dispose it through using once their assertions are done.
        /// </summary>
        private static WizardSheet Show(params WizardPage[] pages)
        {
            var sheet = new WizardSheet();
            sheet.Pages.AddRange(pages);
            sheet.Show();
            return sheet;
        }

        /// <summary>
        /// The search covers all descendants. Single throws when the name matches no control or
        /// more than one, so a renamed or duplicated control fails the test right here.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the message loop in 10 ms steps until done returns true or 10 seconds pass. On
        /// timeout it returns silently, so each caller asserts its condition again afterwards.
        /// Timer ticks and posted completions run only inside DoEvents.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Shows the form modally; once it is up, <paramref name="act"/> runs on it (and must close it).
        /// </summary>
        private static DialogResult ShowModal(Form form, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread from the loop that ShowDialog starts,
            // so act runs once the dialog is up. Stopping it first makes it fire only once. If act
            // does not close the form, ShowDialog never returns.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) => { timer.Stop(); act(form); };
            timer.Start();
            return form.ShowDialog();
        }

        /// <summary>
        /// A harmless stand-in program: a script that writes its first argument to a file.
        /// </summary>
        private static void WriteStandIn(string path, string output)
        {
            // The script echoes its first argument into the output file. The output path is
            // wrapped in single quotes, so it must not contain one itself.
            File.WriteAllText(path, "#!/bin/sh\necho \"$1\" > '" + output + "'\n");
            // Waiting for chmod makes sure the file is executable before any test starts it.
            Process.Start("chmod", "+x '" + path + "'").WaitForExit();
        }

        /// <summary>
        /// Accepts one SMTP session on the loopback listener and returns the message it received.
        /// </summary>
        private static string ReceiveMail(TcpListener listener)
        {
            // Plays the server side of one session. It greets with 220, answers 250 to each
            // command and 354 to DATA, collects message lines until the lone "." and stops at QUIT
            // with 221.
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream);
                // SMTP replies end with CRLF. AutoFlush sends each reply at once; otherwise the
                // client would wait for a reply still sitting in the buffer.
                var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
                var data = new StringBuilder();
                bool inData = false;
                writer.WriteLine("220 localhost");
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    // The inData test comes first, so a message line that starts with DATA or QUIT
                    // is kept as content rather than taken as a command.
                    if (inData && line == ".") { inData = false; writer.WriteLine("250 OK"); }
                    else if (inData) data.AppendLine(line);
                    else if (line.StartsWith("DATA")) { inData = true; writer.WriteLine("354 Go on"); }
                    else if (line.StartsWith("QUIT")) { writer.WriteLine("221 Bye"); break; }
                    else writer.WriteLine("250 OK");
                }
                // Returns the collected message lines. If the client disconnects without QUIT,
                // ReadLine returns null and whatever arrived so far is returned.
                return data.ToString();
            }
        }

        #endregion

        #region Licence page

        [Fact]
        public void LicensePageShowsTheCultureFileFirst_NextOnlyOnceAccepted()
        {
            // Both a plain and a de-DE file exist, so the page has to prefer the culture-specific
            // one.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            File.WriteAllText(Path.Combine(temp, "License.rtf"), @"{\rtf1 Default licence}");
            File.WriteAllText(Path.Combine(temp, "License.de-DE.rtf"), @"{\rtf1 German licence}");
            // An absolute prefix makes the page read from the temp folder instead of the start folder.
            var page = new LicensePage(Path.Combine(temp, "License"));
            var next = new ExternalWizardPage();
            using (var sheet = Show(page, next))
            {
                Assert.Equal("German licence", Find<RichTextBox>(page, "richTextBox1").Text.Trim());
                // Next stays disabled until the licence is accepted.
                Assert.False(sheet.NextButton.Enabled);
                // Going forward while the licence is not accepted leaves the page shown.
                sheet.GoToNextPage();
                Assert.True(page.Visible);

                // A click sets CheckState, which raises CheckedChanged and CheckStateChanged (under
                // Mono setting Checked raises only the first).
                Find<CheckBox>(page, "chbAccept").CheckState = CheckState.Checked;
                // No Next click happens between setting the check box and this assertion, so
                // accepting alone has to bring the next page up.
                Assert.True(next.Visible);
            }
        }

        [Fact]
        public void LicensePageFallsBackToLicenseRtf_AndShowsAnErrorWithoutIt()
        {
            // There is no License.fr-FR.rtf, so the first page has to fall back to License.rtf.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
            File.WriteAllText(Path.Combine(temp, "License.rtf"), @"{\rtf1 Default licence}");
            var withFile = new LicensePage(Path.Combine(temp, "License"));
            // No file at all starts with this prefix.
            var without = new LicensePage(Path.Combine(temp, "Missing"));
            using (Show(withFile))
                Assert.Equal("Default licence", Find<RichTextBox>(withFile, "richTextBox1").Text.Trim());
            // The expected text is read from the installer's own resources in the current UI
            // culture. It is compared without Trim, so the page must show the resource string
            // unchanged.
            using (Show(without))
                Assert.Equal(new ResourceManager("NorraLio.Installer.Common.Properties.Resources", typeof(LicensePage).Assembly).GetString("ErrorCannotFindLicense"), Find<RichTextBox>(without, "richTextBox1").Text);
        }

        #endregion

        #region Finish page

        [Fact]
        public void FinishLaunchesTheChosenTerminalsAndTheLicenceInstallerInTheUiLanguage()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
            // StartLicenseInstaller starts LicenseInstaller.exe beside the installer's assembly (here
            // the test's shadow copy of it): put a stand-in there.
            string installerDir = Path.GetDirectoryName(typeof(FinishPage).Assembly.Location);
            // The program is started from beside the installer's assembly, so the script has to be
            // written there and not in the temp folder.
            string licenseInstaller = Path.Combine(installerDir, "LicenseInstaller.exe");
            // The finally block deletes this path, so the test refuses to run over an existing
            // program that it would otherwise overwrite and then delete.
            Assert.False(File.Exists(licenseInstaller), "the stand-in must not replace a real program");
            string terminalDir = Path.Combine(temp, "MT4");
            Directory.CreateDirectory(terminalDir);
            WriteStandIn(Path.Combine(terminalDir, "terminal.exe"), Path.Combine(temp, "terminal.txt"));
            WriteStandIn(licenseInstaller, Path.Combine(temp, "installer.txt"));
            // The second InstallInfo has no InstallPath. Only the first folder holds a script, so
            // only terminal.txt can come from a terminal launch.
            Installer.Instance.Context["InstallInfos"] = new Collection<InstallInfo> { new InstallInfo { InstallPath = terminalDir }, new InstallInfo() };
            try
            {
                var page = new FinishPageTALNEREX();
                using (var sheet = Show(page))
                {
                    var cancel = Find<Button>(sheet, "cancelButton");
                    // On the finish page both Next and Cancel are disabled, leaving Finish as the
                    // only way out.
                    Assert.False(sheet.NextButton.Enabled);
                    Assert.False(cancel.Enabled);
                    Find<CheckBox>(page, "cbLaunchMT").Checked = true;
                    bool closed = false;
                    sheet.FormClosed += (s, e) => closed = true;

                    // FormClosed is raised before PerformClick returns, so closed is already true
                    // on the next line without pumping.
                    Find<Button>(sheet, "finishButton").PerformClick();
                    Assert.True(closed);
                    Assert.True(cancel.Enabled);
                }
                // The length check guards against a file that exists but is still empty while the
                // script is writing it.
                Func<string, bool> written = name => File.Exists(Path.Combine(temp, name)) && new FileInfo(Path.Combine(temp, name)).Length > 0;
                Pump(() => written("terminal.txt") && written("installer.txt"));
                Assert.True(written("terminal.txt"));
                // The script echoes its first argument, so this shows that the installer was
                // started with the UI culture name as its argument.
                Assert.Equal("fr-FR", File.ReadAllText(Path.Combine(temp, "installer.txt")).Trim());
                // The launch also writes defaultLang into the program's .config file beside it.
                // The finally block deletes that file.
                Assert.Equal("fr-FR", ConfigurationManager.OpenExeConfiguration(licenseInstaller).AppSettings.Settings["defaultLang"].Value);
            }
            finally
            {
                // Cleanup runs even when an assertion fails, so no shared context entry or written
                // file is left for other tests.
                Installer.Instance.Context.Remove("InstallInfos");
                File.Delete(licenseInstaller);
                File.Delete(licenseInstaller + ".config");
            }
        }

        #endregion

        #region Feedback page

        [Fact]
        public void FeedbackPageMailsTheAnswersThroughEmailSenderAndMovesOn_AFailedMailIsReported()
        {
            // Saved so that the finally block can put back the test thread's previous context.
            var context = SynchronizationContext.Current;
            // Application.Run installs this context in the program; the mail's completion comes
            // back through it.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The host and port come from the test's app settings. The listener is not started
            // yet, so the first send finds nothing listening and fails.
            var listener = new TcpListener(IPAddress.Parse(ConfigurationManager.AppSettings["smtpHost"]), int.Parse(ConfigurationManager.AppSettings["smtpPort"]));
            try
            {
                var page = new FeedbackPage();
                var next = new ExternalWizardPage();
                using (var sheet = Show(page, next))
                {
                    Assert.True(sheet.NextButton.Enabled);
                    Find<TextBox>(page, "txtName").Text = "Jane Tester";
                    Find<TextBox>(page, "txtWhereFound").Text = "a forum";
                    var send = Find<Button>(page, "btnSend");

                    // No server listens yet: the failure is shown and Send can be pressed again.
                    string shown = null;
                    // Message boxes already open are recorded, so the timer picks only the one the
                    // failed send opens.
                    var others = Application.OpenForms.OfType<MagicMB>().ToList();
                    var closer = new System.Windows.Forms.Timer { Interval = 100 };
                    closer.Tick += (s, e) =>
                    {
                        // Until the failure box appears the tick returns early, and the timer
                        // keeps polling every 100 ms.
                        var box = Application.OpenForms.OfType<MagicMB>().Except(others).FirstOrDefault();
                        if (box == null) return;
                        closer.Stop();
                        shown = Find<Label>(box, "labelText").Text;
                        box.Close();
                    };
                    closer.Start();
                    send.PerformClick();
                    // The loop waits for both the shown text and Send being enabled again, because
                    // the failure path re-enables the button.
                    Pump(() => shown != null && send.Enabled);
                    Assert.Equal("Failed to send the e-mail message.", shown);
                    Assert.True(page.Visible);

                    listener.Start();
                    string mail = null;
                    // Accepts exactly one session; a second send would find no one accepting it.
                    var server = new Thread(() => mail = ReceiveMail(listener));
                    server.Start();
                    send.PerformClick();
                    // After a successful send the page moves on by itself, with no Next click.
                    Pump(() => next.Visible);
                    Assert.True(next.Visible);
                    // The join has a timeout, so a session that never reaches QUIT fails the test
                    // instead of blocking it.
                    Assert.True(server.Join(10000));
                    Assert.Contains("To: support@vendor.example", mail);
                    Assert.Contains("Jane Tester", mail);
                    Assert.Contains("a forum", mail);
                    Assert.Contains("Version", mail);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                listener.Stop();
            }
        }

        [Fact]
        public void FeedbackPageSkipsWithoutMailWhenNothingIsFilled_FreeVersionWaitsBeforeSkip()
        {
            var page = new FeedbackPage();
            var next = new ExternalWizardPage();
            using (var sheet = Show(page, next))
            {
                // With every field empty, Next moves on without sending any mail.
                sheet.NextButton.PerformClick();
                Assert.True(next.Visible);
                // Send stays disabled while no answer has been typed.
                Assert.False(Find<Button>(page, "btnSend").Enabled);
            }
            var free = new FeedbackPage(true);
            var control = Find<FeedbackControlCopierFree>(free, "_feedbackControlCopierFree");
            // The free variant counts down 20 seconds by default. The test cuts this to 1 second
            // before the page is shown so the run stays short.
            Assert.Equal(20, control.SkipInSec);
            control.SkipInSec = 1;
            using (var sheet = Show(free, new ExternalWizardPage()))
            {
                // Both Next and Skip stay disabled until the countdown ends.
                Assert.False(sheet.NextButton.Enabled);
                Assert.False(control.btnSkip.Enabled);
                Pump(() => sheet.NextButton.Enabled);
                Assert.True(control.btnSkip.Enabled);
            }
        }

        #endregion

        #region Language selector

        [Fact]
        public void LanguageSelectorOkSetsTheCulture_ClosingReturnsAbort()
        {
            var result = ShowModal(new LanguageSelector(), form =>
            {
                // Index 2 is the entry that the assertions below expect to be German.
                Find<ComboBox>(form, "cbLanguages").SelectedItem = Database.Languages[2];
                Find<Button>(form, "btnOk").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("German", Thread.CurrentThread.CurrentUICulture.EnglishName);
            // Assert.Same checks that the context holds the very list entry, not an equal copy.
            Assert.Same(Database.Languages[2], Installer.Instance.Context["Language"]);

            // Closing without OK gives Abort rather than Cancel.
            Assert.Equal(DialogResult.Abort, ShowModal(new LanguageSelector(), form => form.Close()));
        }

        #endregion

        #region Error windows

        [Fact]
        public void GlobalErrorFormAndMagicMBShowTheirText()
        {
            var error = new GlobalErrorForm("Something broke", "at Somewhere()", true);
            ShowModal(error, form =>
            {
                Assert.Equal("Something broke", Find<Label>(form, "lblMessage").Text);
                Assert.Equal("at Somewhere()", Find<TextBox>(form, "txtDetails").Text);
                Find<Button>(form, "btnOk").PerformClick();
            });
            // The title is read after the dialog has closed, so it was set by the form itself and
            // not by the test.
            Assert.Equal("Fatal error", error.Text);

            var box = new MagicMB("Disk is full", "Attention", NorraLio.Lib.Forms.MessageType.Warning, -1, false);
            ShowModal(box, form =>
            {
                Assert.Equal("Disk is full", Find<Label>(form, "labelText").Text);
                Assert.Equal("Attention", form.Text);
                Find<Button>(form, "buttonOk").PerformClick();
            });
        }

        #endregion

        #region Registration page

        [Fact]
        public void RegistrationPageAsksTheActivationServiceWhichRefuses_ThePageStays()
        {
            // Removed first, so that an entry left by another test cannot reach the page.
            Installer.Instance.Context.Remove("InstallInfos");
            var page = new RegistrationPage();
            var next = new ExternalWizardPage();
            using (var sheet = Show(page, next))
            {
                Assert.False(sheet.NextButton.Enabled);
                Find<TextBox>(page, "txtName").Text = "Jane Tester";
                Find<TextBox>(page, "txtEmail").Text = "jane@mail.example";
                Find<Button>(page, "btnGetKey").PerformClick();
                // The status text is already set when PerformClick returns. The page stays and the
                // next page is not shown.
                Assert.Equal("Cannot get the registration key.", Find<Label>(page, "lblStatus").Text);
                Assert.True(page.Visible);
                Assert.False(next.Visible);
            }
        }

        #endregion
    }
}
