using System;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using NorraLio.Lib.Localizator;

namespace NorraLio.LicenseInstaller
{
    static class Program
    {
        /// <summary>
        /// Starts the licence installer. args[0], when given, is the UI culture name (the setup
        /// passes its own); otherwise the appSettings defaultLang, when set, is used.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string culture = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["defaultLang"];
            if (!string.IsNullOrEmpty(culture))
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);

            // As the setup does: the language named like the UI culture, else the first one.
            int languageID;
            Localizator.Instance.LanguageDictionary.TryGetValue(Thread.CurrentThread.CurrentUICulture.EnglishName, out languageID);
            Localizator.Instance.ChangeLanguage(languageID);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
