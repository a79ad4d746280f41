/*
 * Base wizard sheet for the installer, with static helpers that its derived sheets use. The
 * constructor puts the entry assembly's product name and version into the banner and the title,
 * and the Load handler centers the form and makes Next the default button. GetFilesToCopy maps
 * every target file in each terminal's install folder and roaming folder to a source file under
 * the installer's "files" folder. Other helpers build SignalProvider, SignalProviderMultilicense
 * and SignalProcessor settings objects from InstallInfo values. Several helpers collect a
 * StringBuilder trace that is logged only when an exception escapes, and then rethrow the
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Lib;
using NorraLio.Lib.Experts;

namespace NorraLio.Installer.Common
{
	public class MainBase : WizardSheet
	{
		#region Fields

		IContainer components = null;

		#endregion Fields

		#region Constructors (1) 

		public MainBase()
		{
			InitializeComponent();

			// Banner and title are set only at run time; in real design mode they keep their
			// designer values.
			if (!CommonHelper.IsRealDesignMode)
			{
				string productNameWithVersion = GetProductNameWithVersion();
				SetBannerText(productNameWithVersion);
				Text = productNameWithVersion;
			}
		}

		#endregion Constructors 

		#region Methods

		/// <summary>
		/// Returns a map from destination path to source path. Dictionary.Add throws on a repeated
		/// key, so two entries of the same ExpertType that resolve to the same folder make the call
		/// fail. Example: for C:\T with C:\T\MQL4\experts present, the key is
		/// C:\T\MQL4\experts\SignalProcessor.ex4. That path contains "mql4", so the source is
		/// files\NewMT4_after574_Build\SignalProcessor.ex4.
		/// </summary>
		protected static Dictionary<string, string> GetFilesToCopy(
			IEnumerable<InstallInfo> installInfos)
		{
			//путь к папке, в котрой лежит инсталлер и все необходимые файлы
			string currentDirPath =
				Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			//папка с файлами
			string filesDirPath = Path.Combine(currentDirPath, "files");
			// Sources come in two sets, for terminals without an MQL4 folder and for those with
			// one.
			string oldMT4_dirPath = Path.Combine(filesDirPath, "OldMT4");
			string newMT4_dirPath = Path.Combine(filesDirPath, "NewMT4_after574_Build");

			// SignalProvider
			string signalProviderExPath_old = Path.Combine(oldMT4_dirPath, "SignalProvider.ex4");
			string signalProviderDllPath_old = Path.Combine(oldMT4_dirPath, "SignalProvider.dll");

			// SignalProcessor
			string signalProcessorExPath_old = Path.Combine(oldMT4_dirPath, "SignalProcessor.ex4");
			string signalProcessorDllPath_old = Path.Combine(oldMT4_dirPath, "SignalProcessor.dll");

			// SignalProvider mq4
			string signalProviderExPath_new = Path.Combine(newMT4_dirPath, "SignalProvider.ex4");
			string signalProviderDllPath_new = Path.Combine(newMT4_dirPath, "SignalProvider.dll");

			// SignalProcessor mq4
			string signalProcessorExPath_new = Path.Combine(newMT4_dirPath, "SignalProcessor.ex4");
			string signalProcessorDllPath_new = Path.Combine(newMT4_dirPath, "SignalProcessor.dll");

			// StdLib
			string stdLibFilePath_old = Path.Combine(filesDirPath, "StdLib.ex4");
			string stdLibFilePath_new = Path.Combine(newMT4_dirPath, "StdLib.ex4");
			
			
			var result = new Dictionary<string, string>();
			foreach (var installInfo in installInfos)
			{
				string mtPath = installInfo.InstallPath;
				string mtExpertsPath = GetExpertsDirPath(mtPath);
				string mtLibrariesPath = GetLibrariesDirPath(mtPath, mtExpertsPath);

				// If the roaming path is null, both roaming helpers below return null and the
				// roaming entries are skipped.
				string mtRoamingPath = Terminal.GetTerminalPathInRoamingFolder(installInfo.InstallPath);
				string mtRoamingExpertsPath = GetExpertsDirPath(mtRoamingPath);
				string mtRoamingLibrariesPath = GetLibrariesDirPath(mtRoamingPath, mtRoamingExpertsPath);

				switch (installInfo.ExpertType)
				{
					case ExpertType.SignalProcessor:
						Logger.Instance.Log("Add " + Path.Combine(mtExpertsPath, "SignalProcessor.ex4"), MessageType.Info);
						// The old or new source is chosen by a case-insensitive "mql4" check on
						// the resolved target folder, not on the install path.
						result.Add(Path.Combine(mtExpertsPath, "SignalProcessor.ex4"),
							   mtExpertsPath.ToLower().Contains("mql4") ? signalProcessorExPath_new : signalProcessorExPath_old);

						Logger.Instance.Log("Add " + Path.Combine(mtLibrariesPath, "SignalProcessor.dll"), MessageType.Info);
						result.Add(Path.Combine(mtLibrariesPath, "SignalProcessor.dll"),
							   mtLibrariesPath.ToLower().Contains("mql4") ? signalProcessorDllPath_new : signalProcessorDllPath_old);

						// Roaming targets always get the new sources, with no "mql4" check.
						if (mtRoamingExpertsPath != null)
						{
							string path = Path.Combine(mtRoamingExpertsPath, "SignalProcessor.ex4");
							Logger.Instance.Log("Add " + path, MessageType.Info);
							result.Add(path, signalProcessorExPath_new);
						}

						if (mtRoamingLibrariesPath != null)
						{
							string path = Path.Combine(mtRoamingLibrariesPath, "SignalProcessor.dll");
							Logger.Instance.Log("Add " + path, MessageType.Info);
							result.Add(path, signalProcessorDllPath_new);
						}
						
						break;
					case ExpertType.SignalProvider:
						Logger.Instance.Log("Add " + Path.Combine(mtExpertsPath, "SignalProvider.ex4"), MessageType.Info);
						result.Add(Path.Combine(mtExpertsPath, "SignalProvider.ex4"),
							   mtExpertsPath.ToLower().Contains("mql4") ? signalProviderExPath_new : signalProviderExPath_old);

						Logger.Instance.Log("Add " + Path.Combine(mtLibrariesPath, "SignalProvider.dll"), MessageType.Info);
						result.Add(Path.Combine(mtLibrariesPath, "SignalProvider.dll"),
							   mtLibrariesPath.ToLower().Contains("mql4") ? signalProviderDllPath_new : signalProviderDllPath_old);

						if (mtRoamingExpertsPath != null)
						{
							string path = Path.Combine(mtRoamingExpertsPath, "SignalProvider.ex4");
							Logger.Instance.Log("Add " + path, MessageType.Info);
							result.Add(path, signalProviderExPath_new);
						}

						if (mtRoamingLibrariesPath != null)
						{
							string path = Path.Combine(mtRoamingLibrariesPath, "SignalProvider.dll");
							Logger.Instance.Log("Add " + path, MessageType.Info);
							result.Add(path, signalProviderDllPath_new);
						}
						
						break;
					default:
						// An unknown ExpertType aborts the whole mapping, and no partial result is
						// returned.
						throw new ArgumentOutOfRangeException();
				}
				// StdLib is shared by both expert types, so the ContainsKey guard adds it once per
				// libraries folder. The roaming StdLib key is added only inside this guard.
				string mtStdLibFilePath = Path.Combine(mtLibrariesPath, "StdLib.ex4");
				if (!result.ContainsKey(mtStdLibFilePath))
				{
					Logger.Instance.Log("Add " + mtStdLibFilePath, MessageType.Info);
					result.Add(mtStdLibFilePath,
						   mtLibrariesPath.ToLower().Contains("mql4") ? stdLibFilePath_new : stdLibFilePath_old);

					if (mtRoamingLibrariesPath != null)
					{
						string path = Path.Combine(mtRoamingLibrariesPath, "StdLib.ex4");
						result.Add(path, stdLibFilePath_new);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Uses MQL4\libraries when the terminal has an MQL4 folder and that subfolder exists.
		/// Otherwise it falls back to the libraries folder inside expertsPath. Example: C:\T
		/// without MQL4 gives C:\T\experts\libraries.
		/// </summary>
		private static string GetLibrariesDirPath(string mtPath, string expertsPath)
		{
			if (mtPath == null)
				return null;

			if (IsMt4From574Build(mtPath))
			{
				string path = Path.Combine(mtPath, "MQL4", "libraries");

				if (Directory.Exists(path))
				{
					return path;
				}
			}

			return Path.Combine(expertsPath, "libraries");
		}

		/// <summary>
		/// Same selection as for libraries: MQL4\experts if it exists, else C:\T\experts for mtPath
		/// C:\T.
		/// </summary>
		private static string GetExpertsDirPath(string mtPath)
		{
			if (mtPath == null)
				return null;

			if (IsMt4From574Build(mtPath))
			{
				string path = Path.Combine(mtPath, "MQL4", "experts");

				if (Directory.Exists(path))
				{
					return path;
				}
			}

			return Path.Combine(mtPath, "experts");
		}

		/// <summary>
		/// True when mtPath has a direct subfolder named MQL4. DirectoryInfo.GetDirectories throws
		/// if mtPath itself does not exist.
		/// </summary>
		private static bool IsMt4From574Build(string mtPath)
		{
			var directoryInfo = new DirectoryInfo(mtPath);
			DirectoryInfo[] directories = directoryInfo.GetDirectories("MQL4");

			return directories.Length>0;
		}

		private static string GetProductNameWithVersion()
		{
			Assembly assembly = Assembly.GetEntryAssembly();
			string productName = Utils.GetAssemblyProductName(assembly);

			if (assembly == null) return String.Empty;
			AssemblyName entryAssemblyName = assembly.GetName();
			return String.Format("{0} {1}", productName, entryAssemblyName.Version.ToString(3));
		}

		/// <summary>
		/// Runs once the form is loaded; setting AcceptButton makes Enter press Next.
		/// </summary>
		private void MainBase_Load(object sender, EventArgs e)
		{
			CenterForm();
			AcceptButton = NextButton;
		}

		private void CenterForm()
		{
			// Uses the bounds of the screen that holds the form. For a 1920x1080 screen at (1920, 0)
			// and a 600x400 form, the form goes to (2580, 340).
			Rectangle bounds = Screen.GetBounds(Bounds);
			Location = new Point(bounds.X + bounds.Width / 2 - Width / 2, bounds.Y + bounds.Height / 2 - Height / 2);
		}

		/// <summary>
		/// Builds a provider whose DestinationDir is the files path of the first SignalProcessor
		/// entry in installInfos. If there is no such entry, null is passed on to
		/// Installer.GetFilesPath as it is.
		/// </summary>
		protected static SignalProvider GetDefaultSignalProvider_ProOrFree(
			InstallInfo providerInstallInfo, Collection<InstallInfo> installInfos)
		{
			var result = new SignalProvider();
			string signalProcessorFilesPath = GetProcessorExpertsFilesPath(installInfos);

			InitCommonPropsForSignalProvider(result, providerInstallInfo);
			result.DestinationDir = signalProcessorFilesPath;

			return result;
		}

		/// <summary>
		/// Linear scan that stops at the first SignalProcessor, so later processors are ignored.
		/// </summary>
		private static string GetProcessorExpertsFilesPath(Collection<InstallInfo> installInfos)
		{
			InstallInfo processorInstallInfo = null;
			foreach (var installInfo in installInfos)
			{
				if (installInfo.ExpertType != ExpertType.SignalProcessor)
					continue;

				processorInstallInfo = installInfo;
				break;
			}
			return Installer.GetFilesPath(processorInstallInfo);
		}

		/// <summary>
		/// Destination folders come from providerInstallInfo.DestinationDirs through the
		/// InstallInfo overload of SetDestinationDirs. Any exception is logged with the trace
		/// gathered so far and rethrown.
		/// </summary>
		protected static SignalProviderMultilicense GetDefaultSignalProviderMulti(
			InstallInfo providerInstallInfo, IEnumerable<InstallInfo> installInfos)
		{
			var logString = new StringBuilder();
			try
			{
				logString.AppendLine("GetDefaultSignalProviderMulti started");
				var result = new SignalProviderMultilicense();

				logString.AppendLine("providerProps passed");

				InitCommonPropsForSignalProvider(result, providerInstallInfo);

				logString.AppendLine("passed InitCommonPropsForSignalProvider");

				SetDestinationDirs(result, providerInstallInfo);

				Logger.Instance.Log("GetDefaultSignalProviderMulti finished", MessageType.Info);

				return result;
			}
			catch
			{
				logString.AppendLine("eeeeeexeption in GetDefaultSignalProviderMulti");
				Logger.Instance.Log(logString.ToString(), MessageType.Error);
				throw;
			}
		}

		/// <summary>
		/// Writes each entry of DestinationDirs into the numbered properties DestinationDir1,
		/// DestinationDir2, and so on, in enumeration order. With more folders than numbered
		/// properties, GetProperty returns null, SetValue throws, and the error is logged and
		/// rethrown.
		/// </summary>
		private static void SetDestinationDirs(
			SignalProviderMultilicense provider, InstallInfo installInfo)
		{
			var logString = new StringBuilder();
			try
			{
				logString.AppendLine("SetDestinationDirs started");
				int i = 0;
				// A null DestinationDirs list is rejected at once with an exception.
				if (installInfo.DestinationDirs == null) throw new Exception("Destination dirs == null in SetDestinationDirs method!");
				PropertyInfo destinationDirProperty;
				foreach (string destinationDir in installInfo.DestinationDirs)
				{
					logString.AppendLine("i=" + i + " destinationDir =" + destinationDir);
					// The pre-increment numbers the properties from 1, while the log line above
					// prints i before the increment, counting from 0.
					destinationDirProperty = typeof(SignalProviderMultilicense).GetProperty("DestinationDir" + (++i));

					logString.AppendLine("destinationDirProperty =" + destinationDirProperty);

					destinationDirProperty.SetValue(provider, destinationDir, null);

					logString.AppendLine("SetValue passed");
				}
				Logger.Instance.Log("SetDestinationDirs finished", MessageType.Info);
			}
			catch
			{
				logString.AppendLine("eeeeeexeption in InitExpertForChart");
				Logger.Instance.Log(logString.ToString(), MessageType.Error);
				throw;
			}
		}

		/// <summary>
		/// Same numbered filling as the overload above, but the folders are the files paths of all
		/// SignalProcessor entries, in input order.
		/// </summary>
		private static void SetDestinationDirs(
			SignalProviderMultilicense provider, IEnumerable<InstallInfo> installInfos)
		{
			int i = 0;
			PropertyInfo destinationDirProperty;
			foreach (string destinationDir in GetAllDestinationDirs(installInfos))
			{
				destinationDirProperty = typeof(SignalProviderMultilicense).GetProperty("DestinationDir" + (++i));
				destinationDirProperty.SetValue(provider, destinationDir, null);
			}
		}

		/// <summary>
		/// Yields one files path per SignalProcessor entry, keeping duplicates and skipping
		/// providers.
		/// </summary>
		private static List<string> GetAllDestinationDirs(IEnumerable<InstallInfo> installInfos)
		{
			var result = new List<string>();
			foreach (var installInfo in installInfos)
			{
				if (installInfo.ExpertType == ExpertType.SignalProcessor)
					result.Add(Installer.GetFilesPath(installInfo));
			}
			return result;
		}

		/// <summary>
		/// Fills the settings shared by every provider variant. The provider removes the install's
		/// symbol prefix and suffix.
		/// </summary>
		private static void InitCommonPropsForSignalProvider(
			SignalProvider provider, InstallInfo signalProviderInstallInfo)
		{
			provider.Name = "SignalProvider";
			provider.Flags = "343";
			provider.WindowNum = "0";
			
			provider.RemoveSymbolPrefix = signalProviderInstallInfo.Prefix;
			Logger.Instance.Log("provider.RemoveSymbolPrefix = signalProviderInstallInfo.Prefix; passed", MessageType.Info);
			provider.RemoveSymbolSuffix = signalProviderInstallInfo.Suffix;
			Logger.Instance.Log("provider.RemoveSymbolSuffix = signalProviderInstallInfo.Suffix; passed", MessageType.Info);
			// Uses three decimals and en-US formatting, so the decimal separator is always a dot
			// whatever the machine culture: 1.5 becomes "1.500".
			provider.LotMultiplier = signalProviderInstallInfo.LotMultiplier.ToString(
				"F3", CultureInfo.GetCultureInfo("EN-us"));
			Logger.Instance.Log("provider.LotMultiplier = signalProviderInstallInfo.LotMultiplier.ToString(... passed", MessageType.Info);
		}

		/// <summary>
		/// Paid processor: the defaults plus every lot-sizing, limit and filter setting copied from
		/// installInfo. LotMultiplier is formatted the same way as in the defaults.
		/// </summary>
		protected static SignalProcessor GetSignalProcessor_Paid(InstallInfo installInfo)
		{
			var result = GetDefaultSignalProcessor(installInfo);

			result.LotSize = installInfo.LotSize;
			result.UseExactLotSize = installInfo.UseExactLotSize;
			result.UseFixedLot = installInfo.UseFixedLot;
			result.RiskPercentage = installInfo.RiskPercentage;
			result.AutoAdjustLotSizeBasedOnBalance = installInfo.AutoAdjustLotSizeBasedOnBalance;
			result.AutoAdjustLotSizeBasedOnEquity = installInfo.AutoAdjustLotSizeBasedOnEquity;
			result.LotMultiplier = installInfo.LotMultiplier.ToString("F3", CultureInfo.GetCultureInfo("EN-us"));
			result.MaxLotSum = installInfo.MaxLotSum;
			result.MaxNumberOfOrders = installInfo.MaxNumberOfOrders;
			result.MaxNumberOfOrdersPerSymbol = installInfo.MaxNumberOfOrdersPerSymbol;
			result.SkipLotsBiggerThan = installInfo.SkipLotsBiggerThan;
			result.SkipLotsLessThan = installInfo.SkipLotsLessThan;
			result.AllowedSymbols = installInfo.AllowedSymbols;
			result.AllowedComments = installInfo.AllowedComments;
			result.ConsiderPendingInMaxLotSum = installInfo.ConsiderPendingInMaxLotSum;

			return result;
		}

		/// <summary>
		/// Free processor: only the defaults, with LotMultiplier set again in the same F3, en-US
		/// format.
		/// </summary>
		protected static SignalProcessor GetSignalProcessor_Free(InstallInfo installInfo)
		{
			var result = GetDefaultSignalProcessor(installInfo);

			result.LotMultiplier = installInfo.LotMultiplier.ToString("F3", CultureInfo.GetCultureInfo("EN-us"));
			
			return result;
		}

		/// <summary>
		/// Base processor settings. Unlike the provider, it appends the suffix to symbols and
		/// carries ReverseMode.
		/// </summary>
		private static SignalProcessor GetDefaultSignalProcessor(InstallInfo installInfo)
		{
			var result = new SignalProcessor();

			result.Name = "SignalProcessor";
			result.Flags = "343";
			result.WindowNum = "0";
			result.AddSymbolSuffix = installInfo.Suffix;
			result.ReverseMode = installInfo.ReverseMode;
			result.LotMultiplier = installInfo.LotMultiplier.ToString("F3", CultureInfo.GetCultureInfo("EN-us"));

			return result;
		}

		protected static SignalProvider InitSignalProviderPro(InstallInfo signalProviderInstallInfo)
		{
			// Reads the install list from the shared installer context. The as-cast gives null if
			// the "InstallInfos" key holds some other type.
			var installInfos = (Installer.Instance.Context["InstallInfos"] as Collection<InstallInfo>);
			return GetDefaultSignalProvider_ProOrFree(signalProviderInstallInfo, installInfos);
		}

		protected static SignalProvider InitSignalProviderMulti(InstallInfo signalProviderInstallInfo)
		{
			var logString = new StringBuilder();
			try
			{
				logString.AppendLine("InitSignalProviderMulti started");
				var installInfos = (Installer.Instance.Context["InstallInfos"] as Collection<InstallInfo>);
				logString.AppendLine("installInfos passed");
				// The count is traced only when the context list is present.
				if (installInfos != null)
				{
					logString.AppendLine("installInfos count = " + installInfos.Count);
				}
				var result = GetDefaultSignalProviderMulti(signalProviderInstallInfo, installInfos);
				logString.AppendLine("passed: GetDefaultSignalProviderMulti");
				Logger.Instance.Log("InitSignalProviderMulti finished", MessageType.Info);
				return result;
			}
			catch
			{
				logString.AppendLine("eeeeeexeption in InitSignalProviderMulti");
				Logger.Instance.Log(logString.ToString(), MessageType.Error);
				throw;
			}
		}

		#endregion Methods 

		#region Overrides

		/// <summary>
		/// Disposes the designer component container only on explicit disposal, and then always
		/// lets the base class release the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Overrides

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(MainBase));
			SuspendLayout();

			// 
			// AcceptButton
			// 
			AcceptButton = nextButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
			Name = "MainBase";
			Load += MainBase_Load;
			ResumeLayout(false);
		}
		#endregion
	}
}
