namespace NorraLio.Installer.Common
{
    using NorraLio.Controls;
    using NorraLio.Lib;
    using NorraLio.Lib.Forms;
    using NorraLio.Lib.Localizator;
    using LogCollector.Forms;
    using System;
    using System.Collections;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public static class CommonInstallerStarter
    {
        public static void StartInstaller(Type mainFormType, Language fixedLanguage = null)
        {
            Thread.CurrentThread.Name = "Main Thread";

            Logger.Instance.Log("Version of program: " + Application.ProductVersion);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            // ThreadException covers UI-thread exceptions, and UnhandledException covers those
            // from other threads.
            Application.ThreadException += OnThreadException;

            bool waitForExit = false;

            Application.ApplicationExit += delegate (object sender, EventArgs args)
            {
                waitForExit = true;
            };

            Application.EnableVisualStyles();
            // Windows Forms requires both calls before the first window is created, which is the
            // language dialog.
            Application.SetCompatibleTextRenderingDefault(false);

            // The cast to object forces a reference null check, bypassing any == operator Language
            // may overload.
            if ((object)fixedLanguage == null)
            {
                SelectLanguage();
            }
            else
            {
                Installer.Instance.ChangeLanguage(fixedLanguage);
            }

            // ApplicationExit sets this flag when the language dialog is aborted, so the main
            // window is skipped; the flag never resets.
            if (!waitForExit)
            {
                InitializeLocalizator();

                // mainFormType must derive from Form and have a public parameterless constructor,
                // or this throws.
                Application.Run((Form)Activator.CreateInstance(mainFormType));
            }
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            Exception ex = (Exception)unhandledExceptionEventArgs.ExceptionObject;
            Logger.Instance.LogException(ex);

            GlobalErrorForm form = new GlobalErrorForm(ex.Message, "", true);

            form.ShowDialog();
        }

        private static void InitializeLocalizator()
        {
            Localizator.Instance.Init(Path.Combine(Application.StartupPath, "localization.lng"), 0);

            int number = 0;

            try
            {
                // An unlisted culture name or any lookup failure leaves number at 0, so the first
                // language index is used.
                number = Localizator.Instance.LanguageDictionary[Thread.CurrentThread.CurrentUICulture.EnglishName];
            }
            catch
            {
                Logger.Instance.Log("Cannot read list of languages");
            }

            Localizator.Instance.ChangeLanguage(number);
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string exMess = Environment.NewLine;
            string str = "";
            str = str + "DateTime :   \t" + DateTime.Now + exMess;
            str = str + "Message:     \t" + e.Exception.Message + exMess;
            str = str + "Source:      \t" + e.Exception.Source + exMess;
            str = str + "TargetSite:  \t" + e.Exception.TargetSite + exMess;
            str = str + "InnerException: " + e.Exception.InnerException + exMess;
            str = str + "HelpLink:    \t" + e.Exception.HelpLink + Environment.NewLine + exMess;
            str = str + "CallStack:\n" + e.Exception.StackTrace + Environment.NewLine + exMess;

            string varValues = "Variable values" + Environment.NewLine;

            foreach (DictionaryEntry de in e.Exception.Data)
                varValues = varValues + de.Key + " : " + de.Value + Environment.NewLine;

            str = str + "Data:" + varValues;

            Logger.Instance.LogException(e.Exception);

            var form = new MagicMB(str, "Error", NorraLio.Lib.Forms.MessageType.Error, -1, false);

            form.ShowDialog();
        }

        private static void SelectLanguage()
        {
            LanguageSelector selector = new LanguageSelector();

            // Abort is the only result that ends setup; any other result continues with the chosen
            // language.
            if (selector.ShowDialog() == DialogResult.Abort)
            {
                Application.Exit();
            }
        }
    }
}
