/*
 * Starts LicenseInstaller.exe from the running assembly's folder after writing the current UI
 * culture name into that program's defaultLang app setting, and passes the same name as its
 * argument; it also reports whether the current process is named devenv.
 */
using System;
using System.IO;
using System.Threading;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;

namespace NorraLio.Installer.Common
{
	public class CommonHelper
	{
		public static bool IsRealDesignMode
		{
			get
			{
				// The comparison ignores case, so "DevEnv" also matches.
				return String.Compare(Process.GetCurrentProcess().ProcessName, "devenv", true) == 0;
			}
		}

		public static void StartLicenseInstaller()
		{
			string executingPath = Assembly.GetExecutingAssembly().Location;
			string executingDir = Path.GetDirectoryName(executingPath);
			string licenseInstallerPath = Path.Combine(executingDir, "LicenseInstaller.exe");

			// The config is saved before Process.Start, so the installer starts with defaultLang
			// already written.
			SetDefaultCultureForInstaller(licenseInstallerPath);

			Process.Start(licenseInstallerPath, Thread.CurrentThread.CurrentUICulture.Name);
		}

		private static void SetDefaultCultureForInstaller(string licenseInstallerPath)
		{
			Configuration config = ConfigurationManager.OpenExeConfiguration(licenseInstallerPath);
			KeyValueConfigurationElement langElement = config.AppSettings.Settings["defaultLang"];
			// If the key is missing, it is added with an empty value that the next step
			// overwrites.
			if (langElement == null)
			{
				langElement = new KeyValueConfigurationElement("defaultLang", String.Empty);
				config.AppSettings.Settings.Add(langElement);
			}

			langElement.Value = Thread.CurrentThread.CurrentUICulture.Name;
			config.Save();
		}
	}
}
