// STAND-IN for the vendor's activation/licence web service (the service reference
// "ACWebServiceRef"), which is not to be had. It checks no key and issues no key: every key is
// refused and every key request fails. Nothing here contacts a network.
namespace NorraLio.LicenseInstaller.ACWebServiceRef
{
    /// <summary>
    /// The answer to a key request: the key when <see cref="IsSuccessful"/>.
    /// </summary>
    public class RegKeyResponse
    {
        public bool IsSuccessful { get; set; }
        public string RegKey { get; set; }
    }

    /// <summary>
    /// Client of the activation service. The stand-in refuses everything.
    /// </summary>
    public class ActivationServiceClient
    {
        /// <summary>
        /// Whether the service accepts <paramref name="regKey"/> for <paramref name="licenseType"/>:
        /// always false.
        /// </summary>
        public bool CheckRegKey(string regKey, string licenseType)
        {
            return false;
        }

        /// <summary>
        /// Asks the service for a key for this hardware and customer: always refused, with no key.
        /// </summary>
        public RegKeyResponse GetRegKey(string hardwareId, string name, string email, string licenseType)
        {
            return new RegKeyResponse { IsSuccessful = false, RegKey = null };
        }
    }
}
