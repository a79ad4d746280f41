using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using NorraLio.Lib;
using NorraLio.Lib.Interfaces;
using NorraLio.LicenseInstaller.ACWebServiceRef;

namespace NorraLio.LicenseInstaller
{
    /// <summary>
    /// Checks registration keys and writes them into the experts of MetaTrader terminals.
    /// </summary>
    public class LicenseInstaller
    {
        private static readonly LicenseInstaller instance = new LicenseInstaller();

        public static LicenseInstaller Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The ID of this machine: a hash of its name and the MAC addresses of its network
        /// adapters, e.g. "1A2B-3C4D-5E6F-7A8B".
        /// </summary>
        public static string GetHardwareID()
        {
            var macs = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(m => m.Length > 0)
                .OrderBy(m => m);
            byte[] hash;
            using (var md5 = MD5.Create())
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + string.Join("|", macs)));
            string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            return string.Join("-", Enumerable.Range(0, 4).Select(i => hex.Substring(i * 4, 4)));
        }

        /// <summary>
        /// The licence check: the key's algorithm belongs to the vendor's licence service, which
        /// decides.
        /// </summary>
        public static bool CheckRegistrationKey(string key, string licenseType)
        {
            return new ActivationServiceClient().CheckRegKey(key, licenseType);
        }

        /// <summary>
        /// Writes <paramref name="regKey"/> into the RegKey input of every registrable expert on
        /// the charts of the terminal <paramref name="mtFolder"/> (and of its per-user data folder
        /// and VirtualStore copy, where the setup also puts charts), and into their preset files.
        /// </summary>
        /// <exception cref="Exception">No chart of the terminal holds such an expert.</exception>
        public void InstallLicense(string mtFolder, string regKey)
        {
            int registered = 0;
            string[] folders = { mtFolder, Terminal.GetTerminalPathInRoamingFolder(mtFolder), Terminal.HasVirtualFolder(mtFolder) ? Utils.GetVirtualStoreDir(mtFolder) : null };
            foreach (string folder in folders.Where(f => f != null))
            {
                var charts = new ChartsWorker(folder).Charts.Where(c => c.Expert is IRegisterable).ToList();
                if (charts.Count == 0)
                    continue;
                // Only the charts that get the key are written: reading a chart resets its
                // expert's flags, so writing the others would change them.
                foreach (Chart chart in charts)
                {
                    ((IRegisterable)chart.Expert).RegKey = regKey;
                    using (var writer = new ChrWriter(chart.Path))
                        writer.Write(chart);
                    chart.SaveExpertSettingsFile();
                }
                registered += charts.Count;
            }

            if (registered == 0)
                throw new Exception(string.Format("No SignalProvider or SignalProcessor expert was found on the charts of the MetaTrader folder {0}", mtFolder));
        }
    }
}
