/*
 * Exposes two application settings, read from the configuration file on each access; a missing key
 * yields null.
 */
using System.Configuration;

namespace NorraLio.Lib
{
    public static class LIGlobals
    {
        public static string LicenseType
        {
            get { return ConfigurationManager.AppSettings["licenseType"]; }
        }
        public static string VendorEmail
        {
            get { return ConfigurationManager.AppSettings["email"]; }
        }
    }
}
