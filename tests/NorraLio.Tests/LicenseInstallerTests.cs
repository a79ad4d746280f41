/*
 * Drives the licence installer's Main window through its private controls, reached by reflection,
 * and through its own button handlers. A timer answers every modal dialog so that calls which open
 * one still return, and records what each dialog said. Other tests call LicenseInstaller directly
 * on terminal folders built under a temp folder for each test instance. Some also use a per-user
 * data folder under ApplicationData, tied back to the install by origin.txt. A loopback SMTP
 * listener captures the key-request mail, and a second AppDomain with its own config checks the
 * demo setting. Opened forms are disposed together with the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NorraLio.Lib;
using NorraLio.Lib.Experts;
using NorraLio.Lib.Localizator;
using NorraLio.LicenseInstaller;
using NorraLio.LicenseInstaller.ACWebServiceRef;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace NorraLio.Tests
{
    /// <summary>
    /// The licence installer's window (004 Main) driven through its own handlers, and the
    /// LicenseInstaller of 001 on terminal folders made in a temp folder.
    /// </summary>
    [Collection("Localizator")]
    public class LicenseInstallerTests : IDisposable
    {
        private const string InstancesKey = @"Software\NorraLio\Forex Copier\Instances";
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LicenseInstallerTests_" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Every form a test opens is kept here so Dispose can close it even when an assertion
        /// fails.
        /// </summary>
        private readonly List<Form> _forms = new List<Form>();

        public LicenseInstallerTests()
        {
            // The program reads localization.lng from its own folder.
            Localizator.Instance.Init(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "localization.lng"), 0);
        }

        public void Dispose()
        {
            _forms.ForEach(f => f.Dispose());
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The form is shown so that handlers run and Visible reads true; passing a prebuilt form
        /// lets a test pick the constructor.
        /// </summary>
        private Main Open(Main form = null)
        {
            form = form ?? new Main();
            _forms.Add(form);
            form.Show();
            return form;
        }

        /// <summary>
        /// Reads a private instance field of Main by its name; if no field has that name, GetField
        /// returns null and the GetValue call throws.
        /// </summary>
        private static T Get<T>(Main form, string name) =>
            (T)typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        private static void Click(Main form, string button) => Get<Button>(form, button).PerformClick();

        /// <summary>
        /// Runs <paramref name="action"/> while a timer answers every modal dialog (its OK button
        /// when it has one, else it is closed); returns "caption: text" of each.
        /// </summary>
        private static List<string> Answering(Action action)
        {
            // Counts the ticks each dialog has been seen, so a dialog is answered only after it
            // has been open a while.
            var shown = new List<string>();
            var seen = new Dictionary<Form, int>();
            // Only MessageBox's nested private form keeps its text in msgbox_text; other dialogs
            // are recorded with empty text.
            var textField = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // A snapshot is taken because clicking or closing a dialog changes
                    // Application.OpenForms while it is being walked.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        seen[dialog] = seen.ContainsKey(dialog) ? seen[dialog] + 1 : 1;
                        // At a 50 ms interval, five ticks leave each dialog open for about 250 ms
                        // before it is answered.
                        if (seen[dialog] < 5)
                            continue;   // the folder browser takes a moment to select its path
                        shown.Add(dialog.Text + ": " + (textField.DeclaringType.IsInstanceOfType(dialog) ? textField.GetValue(dialog) : ""));
                        Button ok = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                        if (ok != null)
                            ok.PerformClick();
                        else
                            dialog.Close();
                    }
                };
                // Tick runs on the message loop, and a modal dialog pumps its own loop, so the
                // timer still fires while the action is blocked inside ShowDialog.
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// Processes window messages so that handlers, timers and completions queued for the UI
        /// thread can run; it stops quietly after 20 seconds, leaving the caller's assertion to
        /// report a timeout.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static string Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A terminal folder (terminal.exe) with a chart per expert name in its default profile.</summary>
        private string MtFolder(string name, params string[] experts)
        {
            // An empty terminal.exe is what marks the folder as a terminal (the empty folder in
            // the Add test lacks it); chart names stay two digits only for up to nine experts.
            string mt = Path.Combine(_dir, name);
            Write(Path.Combine(mt, "terminal.exe"), "");
            // Every chart gets the same symbol, an empty RegKey and LotSize 0.1, so a later RegKey
            // shows what the installer wrote.
            for (int i = 0; i < experts.Length; i++)
                Write(Path.Combine(mt, "profiles", "default", "chart0" + (i + 1) + ".chr"),
                    "<chart>\r\nsymbol=EURUSD\r\nperiod=60\r\n<window>\r\nheight=100\r\n</window>\r\n<expert>\r\nname=" + experts[i]
                    + "\r\nflags=279\r\nwindow_num=0\r\n<inputs>\r\nRegKey=\r\nLotSize=0.1\r\n</inputs>\r\n</expert>\r\n</chart>\r\n");
            return mt;
        }

        /// <summary>
        /// Maps each chart's expert name to its RegKey; two charts with the same expert name would
        /// make ToDictionary throw.
        /// </summary>
        private static Dictionary<string, string> RegKeys(string mt) =>
            new ChartsWorker(mt).Charts.ToDictionary(c => c.Expert.Name, c => (string)Utils.GetParamValue(c.Expert.Inputs, "RegKey"));

        /// <summary>
        /// Run in a domain of its own whose .config says allowDemoMode=false: whether each Demo
        /// button shows, in domain data "visible".
        /// </summary>
        private static void DemoButtonsVisible()
        {
            // Runs inside the other domain, so it reports through SetData instead of a return
            // value; it has to be static to be passed to DoCallBack.
            using (var form = new Main())
            {
                form.Show();
                bool first = Get<Button>(form, "btnEvaluate").Visible;
                // A control on a tab page that is not shown reads Visible as false, so the second
                // page is selected before reading btnEvaluate2.
                Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
                AppDomain.CurrentDomain.SetData("visible", new[] { first, Get<Button>(form, "btnEvaluate2").Visible });
            }
        }

        /// <summary>A small SMTP server on the configured port; keeps the envelope and data of each mail.</summary>
        private sealed class SmtpListener : IDisposable
        {
            /// <summary>
            /// Listens only on loopback, on the port given by the smtpPort app setting.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, int.Parse(ConfigurationManager.AppSettings["smtpPort"]));
            public readonly List<string> Mails = new List<string>();

            public SmtpListener()
            {
                _listener.Start();
                // A background thread does not keep the test process alive after the run.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                try
                {
                    // Serves one client at a time; the 220 greeting opens the session and every
                    // command line gets a 250 reply.
                    while (true)
                        using (TcpClient client = _listener.AcceptTcpClient())
                        using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                        using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            var mail = new StringBuilder();
                            writer.WriteLine("220 localhost");
                            // Command lines before DATA, such as the MAIL FROM and RCPT TO
                            // envelope, are kept in the same record as the message.
                            for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT");)
                            {
                                if (line.StartsWith("DATA"))
                                {
                                    writer.WriteLine("354 go on");
                                    // After the 354 reply, lines are read until a lone "." ends
                                    // the data; the 250 sent afterwards accepts the message.
                                    for (string data; (data = reader.ReadLine()) != "." ;)
                                        mail.Append(data + "\r\n");
                                    lock (Mails) Mails.Add(mail.ToString());
                                }
                                else
                                    mail.Append(line + "\r\n");
                                writer.WriteLine("250 OK");
                            }
                            writer.WriteLine("221 bye");
                        }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }

            /// <summary>
            /// Mails is filled on the listener thread, so it is read under the same lock.
            /// </summary>
            public int Count { get { lock (Mails) return Mails.Count; } }

            public void Dispose() => _listener.Stop();
        }

        [Fact]
        public void TheWindowOpensWithThisMachinesHardwareIdAndTheRecordedTerminalFolders()
        {
            // No handle is held while the window reads the key: Mono's registry voids a writable
            // handle when another writable handle of the same key is closed.
            using (RegistryKey instances = Registry.CurrentUser.CreateSubKey(InstancesKey))
                instances.SetValue(_dir, string.Empty);
            try
            {
                Main form = Open();
                string id = Get<TextBox>(form, "txtHardwareId").Text;
                // The hardware id is four groups of four upper-case hex digits joined by dashes,
                // e.g. "0A1B-2C3D-4E5F-6071".
                Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){3}$", id);
                Assert.Equal(LicenseInstaller.LicenseInstaller.GetHardwareID(), id);
                Assert.Contains(_dir, Get<ListBox>(form, "listBoxPaths").Items.Cast<string>());
            }
            finally
            {
                using (RegistryKey instances = Registry.CurrentUser.OpenSubKey(InstancesKey, true))
                    instances.DeleteValue(_dir);
            }
        }

        [Fact]
        public void AddAcceptsOnlyATerminalFolder_RemoveAndDeleteSelectTheNextOrTheFirst()
        {
            Main form = Open();
            var list = Get<ListBox>(form, "listBoxPaths");
            var browser = Get<FolderBrowserDialog>(form, "folderBrowserDialog");
            // Folders already recorded on this machine are cleared, so the list holds only what
            // the test adds.
            list.Items.Clear();
            string[] terminals = { MtFolder("a"), MtFolder("b"), MtFolder("c") };
            // The empty folder comes first, then three terminal folders; each Add click is
            // expected to raise exactly one dialog, and only the terminal folders end up in the
            // list.
            foreach (string folder in new[] { Directory.CreateDirectory(Path.Combine(_dir, "empty")).FullName }.Concat(terminals))
            {
                browser.SelectedPath = folder;
                Assert.Single(Answering(() => Click(form, "btnAdd")));
            }
            Assert.Equal(terminals, list.Items.Cast<string>());

            // Removing the middle item (index 1) leaves the selection at 1, which is now the next
            // item.
            list.SelectedIndex = 1;
            Click(form, "btnRemove");
            Assert.Equal(new[] { terminals[0], terminals[2] }, list.Items.Cast<string>());
            Assert.Equal(1, list.SelectedIndex);

            // OnKeyDown is protected, so it is called by reflection to send the Delete key;
            // removing the last item moves the selection back to index 0.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });
            Assert.Equal(new[] { terminals[0] }, list.Items.Cast<string>());
            Assert.Equal(0, list.SelectedIndex);
        }

        [Fact]
        public void PastePutsTheClipboardIntoTheKeyBox_RegisterIsEnabledOnlyWithAKey()
        {
            Main form = Open();
            var register = Get<Button>(form, "btnRegister");
            // With no key typed, Register starts disabled; its state follows the text of the key
            // box.
            Assert.False(register.Enabled);

            Clipboard.SetText("PASTED-KEY");
            Click(form, "btnPaste");
            Assert.Equal("PASTED-KEY", Get<TextBox>(form, "txtRegKey").Text);
            Assert.True(register.Enabled);

            Get<TextBox>(form, "txtRegKey").Text = "";
            Assert.False(register.Enabled);
        }

        [Fact]
        public void RegisterIsRefusedByTheLicenceCheck_AndChangesNoChart()
        {
            string mt = MtFolder("mt", "SignalProvider");
            string chart = File.ReadAllText(Path.Combine(mt, "profiles", "default", "chart01.chr"));
            Main form = Open();
            Get<ListBox>(form, "listBoxPaths").Items.Add(mt);
            Get<TextBox>(form, "txtRegKey").Text = "SOME-KEY";

            // The key fails the licence check, which shows a single error dialog and leaves the
            // window open.
            Assert.Equal(new[] { "Error: Registration key is invalid" }, Answering(() => Click(form, "btnRegister")));
            Assert.Equal(chart, File.ReadAllText(Path.Combine(mt, "profiles", "default", "chart01.chr")));
            Assert.False(form.IsDisposed);
        }

        [Fact]
        public void InstallLicense_WritesTheKeyIntoEveryRegistrableExpertAndItsPreset_AlsoInThePerUserDataFolder()
        {
            string mt = MtFolder("mt", "SignalProvider", "SignalProcessorMultilicense", "OtherEA");
            // A per-user data folder whose origin.txt points at the install; it gets a copy of the
            // install's first chart.
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MetaQuotes", "Terminal", Guid.NewGuid().ToString("N"));
            Write(Path.Combine(data, "origin.txt"), mt);
            // Write creates the profile folder and an empty file, which Copy then overwrites.
            File.Copy(Path.Combine(mt, "profiles", "default", "chart01.chr"), Write(Path.Combine(data, "profiles", "default", "chart01.chr"), ""), true);
            string other = Path.Combine(mt, "profiles", "default", "chart03.chr");
            // The bytes of the OtherEA chart are kept to prove the installer leaves that chart as
            // it was.
            byte[] otherBytes = File.ReadAllBytes(other);
            try
            {
                LicenseInstaller.LicenseInstaller.Instance.InstallLicense(mt, "THE-KEY");
                Assert.Equal(otherBytes, File.ReadAllBytes(other));

                // Only the two registrable experts get the key; OtherEA keeps its empty RegKey and
                // gets no preset.
                Assert.Equal(new Dictionary<string, string> { { "SignalProvider", "THE-KEY" }, { "SignalProcessorMultilicense", "THE-KEY" }, { "OtherEA", "" } }, RegKeys(mt));
                Assert.Equal("THE-KEY", RegKeys(data)["SignalProvider"]);
                foreach (string preset in new[] { Path.Combine(mt, "experts", "presets", "SignalProvider_DefaultSettings.set"), Path.Combine(mt, "experts", "presets", "SignalProcessorMultilicense_DefaultSettings.set"), Path.Combine(data, "experts", "presets", "SignalProvider_DefaultSettings.set") })
                    Assert.Contains("RegKey=THE-KEY", File.ReadAllLines(preset));
                Assert.False(File.Exists(Path.Combine(mt, "experts", "presets", "OtherEA_DefaultSettings.set")));
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void InstallLicense_ThrowsForAFolderWithoutSuchAnExpert()
        {
            string mt = MtFolder("mt", "OtherEA");
            // The thrown message names both the missing experts and the folder path.
            var error = Assert.Throws<Exception>(() => LicenseInstaller.LicenseInstaller.Instance.InstallLicense(mt, "THE-KEY"));
            Assert.Contains("No SignalProvider or SignalProcessor expert", error.Message);
            Assert.Contains(mt, error.Message);
        }

        [Fact]
        public void BehindTheCheck_ARunningMetaTraderBlocksRegistration_AndAFolderWithoutExpertReportsTheFailure()
        {
            string mt = MtFolder("mt", "OtherEA");
            Main form = Open();
            var register = Get<Button>(form, "btnRegister");
            Get<ListBox>(form, "listBoxPaths").Items.Clear();
            Get<ListBox>(form, "listBoxPaths").Items.Add(mt);
            // PerformRegistration is private and is called directly with a key, so the licence
            // check behind btnRegister is not run.
            MethodInfo perform = typeof(Main).GetMethod("PerformRegistration", BindingFlags.NonPublic | BindingFlags.Instance);

            string terminal = Path.Combine(_dir, "terminal");
            // A copy of /bin/sleep named "terminal" stands in as a running terminal process for 60
            // seconds; this needs a Unix system with chmod.
            File.Copy("/bin/sleep", terminal);
            Process.Start("chmod", "+x " + terminal).WaitForExit();
            using (Process running = Process.Start(terminal, "60"))
            {
                // Waits up to 20 seconds until Utils.IsMetaTraderRunning sees the process before
                // registering.
                PumpUntil(() => Utils.IsMetaTraderRunning());
                try
                {
                    Assert.StartsWith("Warning: MetaTrader terminal is launched", Assert.Single(Answering(() => perform.Invoke(form, new object[] { "THE-KEY" }))));
                }
                finally
                {
                    // The process is killed and awaited in finally, so it never outlives the test
                    // even when the assertion fails.
                    running.Kill();
                    running.WaitForExit();
                }
            }
            // After the warning, Register is enabled again.
            Assert.True(register.Enabled);

            var shown = Answering(() => perform.Invoke(form, new object[] { "THE-KEY" }));
            // A failure shows "Registration failed", a line break, "Error message:", another line
            // break, then the exception's message.
            Assert.StartsWith("Error: Registration failed" + Environment.NewLine + "Error message:" + Environment.NewLine + "No SignalProvider or SignalProcessor expert", Assert.Single(shown));
            Assert.True(register.Enabled);
            Assert.False(form.IsDisposed);
        }

        [Fact]
        public void RequestKey_MarksEachMissingOrBadFieldAndSendsNothing_ThenMailsTheRequestAndThanks()
        {
            using (var server = new SmtpListener())
            {
                Main form = Open();
                var errors = Get<ErrorProvider>(form, "errorProvider");
                var send = Get<Button>(form, "btnSendRequest");
                Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
                // Each step fills one more field, and the error marker moves to the next missing
                // or bad one; "john@" is rejected as invalid.
                var steps = new[]
                {
                    new { Box = (string)null, Value = "", Marked = "txtName", Error = "Name is required" },
                    new { Box = "txtName", Value = "John Smith", Marked = "txtEmail", Error = "E-mail is required" },
                    new { Box = "txtEmail", Value = "john@", Marked = "txtEmail", Error = "Invalid e-mail" },
                    new { Box = "txtEmail", Value = "john@customer.example", Marked = "txtOrderNo", Error = "Order # is required" },
                };
                foreach (var step in steps)
                {
                    if (step.Box != null)
                        Get<TextBox>(form, step.Box).Text = step.Value;
                    Assert.Empty(Answering(send.PerformClick));
                    Assert.Equal(step.Error, errors.GetError(Get<TextBox>(form, step.Marked)));
                }
                Get<TextBox>(form, "txtOrderNo").Text = "ORD-42";
                // Typing the order number clears its error marker.
                Assert.Equal("", errors.GetError(Get<TextBox>(form, "txtOrderNo")));
                Get<TextBox>(form, "txtMessage").Text = "Please send my key";
                Assert.True(send.Enabled);
                Assert.Equal(0, server.Count);

                var shown = Answering(() =>
                {
                    // Sending disables the button at once; the wait runs until it is enabled again
                    // and every modal dialog has been answered.
                    send.PerformClick();
                    Assert.False(send.Enabled);
                    PumpUntil(() => send.Enabled);
                    PumpUntil(() => Application.OpenForms.Cast<Form>().All(f => !f.Modal));
                });

                Assert.True(send.Enabled);
                // The only dialog is the thank-you message, with the caption before the colon.
                Assert.Equal(new[] { "Key had been requested successfully: Thank you for the request." }, shown);
                string mail = Assert.Single(server.Mails);
                // The envelope holds the recipient, and the subject names the sender.
                Assert.Contains("RCPT TO:<keys@vendor.example>", mail);
                Assert.Contains("Subject: Key request from John Smith", mail);
                // The body holds key = value lines: name, hardware id, e-mail, price, order number
                // as memo, and licence type.
                Assert.Contains("name = John Smith\r\nid = " + LicenseInstaller.LicenseInstaller.GetHardwareID() + "\r\nemail = john@customer.example\r\nprice = 1\r\nmemo = ORD-42\r\nlicencetype = Professional\r\n", mail);
                // The message text follows, and the unanswered "How did you know about us"
                // question reads SKIPPED.
                Assert.Contains("Message:\r\nPlease send my key\r\nHow did you know about us:\r\nSKIPPED", mail);
            }
        }

        [Fact]
        public void DontRememberFillsTheOrderNumberWithItsCaptionAndLocksIt_UncheckingClearsIt()
        {
            Main form = Open();
            var check = Get<CheckBox>(form, "chkDontRemember");
            var orderNo = Get<TextBox>(form, "txtOrderNo");

            // Checking the box fills the order number with the box's caption and locks it;
            // unchecking clears it and unlocks it.
            check.Checked = true;
            Assert.Equal("I do not remember", orderNo.Text);
            Assert.True(orderNo.ReadOnly);

            check.Checked = false;
            Assert.Equal("", orderNo.Text);
            Assert.False(orderNo.ReadOnly);
        }

        [Fact]
        public void DemoClosesTheProgram_AllowDemoModeFalseHidesBothDemoButtons()
        {
            Main form = Open();
            Assert.True(Get<Button>(form, "btnEvaluate").Visible);
            // The Demo button disposes the window.
            Click(form, "btnEvaluate");
            Assert.True(form.IsDisposed);

            string config = Write(Path.Combine(_dir, "NoDemo.config"), "<configuration><appSettings><add key=\"allowDemoMode\" value=\"false\" /></appSettings></configuration>");
            // The new domain loads assemblies from the same folder but reads its settings from
            // NoDemo.config, where allowDemoMode is false.
            AppDomain domain = AppDomain.CreateDomain("NoDemo", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.DoCallBack(DemoButtonsVisible);
                // The bool array set inside the other domain is returned by value through GetData.
                Assert.Equal(new[] { false, false }, (bool[])domain.GetData("visible"));
            }
            finally
            {
                // Unloading in finally frees the domain even when the assertion fails.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void AFetchedKeyIsShownInTheKeyBox_AFailedFetchShowsTheErrorMessage()
        {
            // A window built from a successful RegKeyResponse shows the key at once and enables
            // Register.
            Main form = Open(new Main(new RegKeyResponse { IsSuccessful = true, RegKey = "FETCHED-KEY" }));
            Assert.Equal("FETCHED-KEY", Get<TextBox>(form, "txtRegKey").Text);
            Assert.True(Get<Button>(form, "btnRegister").Enabled);

            Main failed = null;
            // A failed response raises its error dialog inside the constructor, so construction
            // runs inside Answering; the dialog's caption is empty.
            var shown = Answering(() => failed = new Main(new RegKeyResponse { IsSuccessful = false }));
            // The form was not opened through Open, so it is added here to be disposed.
            _forms.Add(failed);
            Assert.StartsWith(": Sorry I was not able to retrieve the key from server", Assert.Single(shown));
            Assert.Equal("", Get<TextBox>(failed, "txtRegKey").Text);
        }
    }
}
