/*
 * Starts a Windows Forms installer. It names the main thread, logs the product version and hooks
 * handlers for unhandled AppDomain exceptions and UI-thread exceptions. It then takes the language
 * from a selector dialog or from a fixed value, loads localization and runs the main form built
 * from the given type. A local flag set by ApplicationExit stops startup once the language dialog
 * has been aborted. Both exception handlers log the exception and then show a modal error form.
 */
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
            Application.ThreadException += OnThreadException;

            // The ApplicationExit handler below sets this flag. Application.Exit in SelectLanguage
            // raises that event, so the main form is never created after an abort.
            bool applicationExiting = false;

            Application.ApplicationExit += delegate (object sender, EventArgs args)
            {
                applicationExiting = true;
            };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A null fixedLanguage shows the selector dialog. Otherwise the given language is
            // applied to Installer without asking the user.
            if (fixedLanguage == null)
            {
                SelectLanguage();
            }
            else
            {
                Installer.Instance.ChangeLanguage(fixedLanguage);
            }

            if (!applicationExiting)
            {
                InitializeLocalizator();

                // mainFormType must be a Form type with a public parameterless constructor, or
                // Activator.CreateInstance or the cast throws.
                Application.Run((Form)Activator.CreateInstance(mainFormType));
            }
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            Exception ex = (Exception)unhandledExceptionEventArgs.ExceptionObject;
            Logger.Instance.LogException(ex);

            // Logging happens before this call, so the exception is recorded even while the modal
            // dialog blocks the thread.
            GlobalErrorForm form = new GlobalErrorForm(ex.Message, "", true);

            form.ShowDialog();
        }

        private static void InitializeLocalizator()
        {
            // The file is loaded from the startup folder, so LanguageDictionary is filled before
            // the lookup below reads it.
            Localizator.Instance.Init(Path.Combine(Application.StartupPath, "localization.lng"), 0);

            int languageID = 0;

            try
            {
                // An unlisted culture name or any lookup failure leaves languageID at 0, so the first
                // language index is used.
                languageID = Localizator.Instance.LanguageDictionary[Thread.CurrentThread.CurrentUICulture.EnglishName];
            }
            catch
            {
                Logger.Instance.Log("Cannot read list of languages");
            }

            Localizator.Instance.ChangeLanguage(languageID);
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Builds a report with one labelled field per line, followed by every Data entry as
            // "key : value". The user sees this text, while the log gets the exception object.
            string newLine = Environment.NewLine;
            string message = "";
            message = message + "DateTime :   \t" + DateTime.Now + newLine;
            message = message + "Message:     \t" + e.Exception.Message + newLine;
            message = message + "Source:      \t" + e.Exception.Source + newLine;
            message = message + "TargetSite:  \t" + e.Exception.TargetSite + newLine;
            message = message + "InnerException: " + e.Exception.InnerException + newLine;
            message = message + "HelpLink:    \t" + e.Exception.HelpLink + Environment.NewLine + newLine;
            message = message + "CallStack:\n" + e.Exception.StackTrace + Environment.NewLine + newLine;

            string varValues = "Variable values" + Environment.NewLine;

            foreach (DictionaryEntry de in e.Exception.Data)
                varValues = varValues + de.Key + " : " + de.Value + Environment.NewLine;

            message = message + "Data:" + varValues;

            Logger.Instance.LogException(e.Exception);

            var form = new MagicMB(message, "Error", NorraLio.Lib.Forms.MessageType.Error, -1, false);

            form.ShowDialog();
        }

        private static void SelectLanguage()
        {
            LanguageSelector selector = new LanguageSelector();

            // Only Abort ends the application. Any other dialog result lets startup continue.
            if (selector.ShowDialog() == DialogResult.Abort)
            {
                Application.Exit();
            }
        }
    }
}
