using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace NorraLio.Lib
{
    /// <summary>
    /// Helpers shared by the experts, the installer pages and the licence installer.
    /// </summary>
    public static class Utils
    {
        #region Values

        /// <summary>
        /// Returns the value stored under <paramref name="key"/> as invariant text, or null when
        /// the key is absent.
        /// </summary>
        public static object GetParamValue(Hashtable table, string key)
        {
            return table.Contains(key) ? Convert.ToString(table[key], CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// Reads a stored flag: "1" or "true" is true, anything else false.
        /// </summary>
        public static bool StringToBoolean(string value)
        {
            return value != null && (value.Trim() == "1" || value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Like <see cref="StringToBoolean(string)"/>, but an empty or missing value gives
        /// <paramref name="defaultValue"/>.
        /// </summary>
        public static bool StringToBoolean(string value, bool defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : StringToBoolean(value);
        }

        /// <summary>
        /// Parses a number written with '.' or ',' as decimal separator and rounds it to
        /// <paramref name="digits"/> digits; throws FormatException when it is not a number.
        /// </summary>
        public static double ParseDoubleENUS(string text, int digits)
        {
            return Math.Round(double.Parse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US")), digits);
        }

        #endregion

        #region Application

        /// <summary>
        /// True only inside the Visual Studio designer process.
        /// </summary>
        public static bool IsRealDesignMode
        {
            get { return string.Compare(Process.GetCurrentProcess().ProcessName, "devenv", true) == 0; }
        }

        public static void EnsureDirectoryExists(string path)
        {
            if (!string.IsNullOrEmpty(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Opens <paramref name="url"/> in the browser and marks the clicked link visited.
        /// </summary>
        public static void OpenLink(string url, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null && e.Link != null)
                e.Link.Visited = true;
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex);
            }
        }

        /// <summary>
        /// Raises <paramref name="handler"/> with <paramref name="args"/> when it has subscribers.
        /// </summary>
        public static void InvokeHandler(Delegate handler, object[] args)
        {
            if (handler != null)
                handler.DynamicInvoke(args);
        }

        public static void InvokeHandler(object sender, EventArgs e, EventHandler handler)
        {
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// The product name of <paramref name="assembly"/>, its simple name when it has none, or
        /// an empty string for null.
        /// </summary>
        public static string GetAssemblyProductName(Assembly assembly)
        {
            if (assembly == null)
                return string.Empty;
            var attribute = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            return attribute != null ? attribute.Product : assembly.GetName().Name;
        }

        /// <summary>
        /// A string from the .resx of <paramref name="type"/>, or null when it has none.
        /// </summary>
        public static string GetStringResource(Type type, string name)
        {
            try
            {
                return new ComponentResourceManager(type).GetString(name);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        /// <summary>
        /// Every control of type <typeparamref name="T"/> inside <paramref name="parent"/>, at any
        /// depth, in control order.
        /// </summary>
        public static IEnumerable<T> EnumControls<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                    yield return (T)control;
                foreach (T child in EnumControls<T>(control))
                    yield return child;
            }
        }

        #endregion

        #region MetaTrader

        public static bool IsMetaTraderRunning()
        {
            return Process.GetProcessesByName("terminal").Length > 0;
        }

        /// <summary>
        /// A MetaTrader folder holds terminal.exe.
        /// </summary>
        public static bool IsMetaTraderFolder(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(Path.Combine(path, "terminal.exe"));
        }

        /// <summary>
        /// The profile folder named in the terminal's profiles\lastprofile.ini.
        /// </summary>
        public static string GetLastUsedProfileDir(string mtPath)
        {
            return Terminal.GetLastProfilePath(mtPath, TradingPlatform.Mt4Terminal);
        }

        /// <summary>
        /// The profile folder that the terminal works with: that of its VirtualStore copy when
        /// Windows keeps one, else its own last used one.
        /// </summary>
        public static string GetActiveProfilePath(string mtPath)
        {
            return Terminal.HasVirtualFolder(mtPath) ? Terminal.TerminalVirtualProfilesPath(mtPath) : GetLastUsedProfileDir(mtPath);
        }

        /// <summary>
        /// The VirtualStore copy of a terminal folder: the same path below
        /// LocalApplicationData\VirtualStore.
        /// </summary>
        public static string GetVirtualStoreDir(string mtPath)
        {
            string full = Path.GetFullPath(mtPath);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VirtualStore", full.Substring(Path.GetPathRoot(full).Length));
        }

        #endregion
    }
}
