using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Windows.Forms;
using NorraLio.Lib;
using NorraLio.Lib.Localizator;
using NorraLio.LicenseInstaller.ACWebServiceRef;

namespace NorraLio.Installer.Common.UserControls
{
    /// <summary>
    /// Activates the product: asks the activation service for a registration key for this
    /// hardware and the user's name and e-mail, and writes the key into the experts of the given
    /// terminals.
    /// </summary>
    public partial class UCProductAcivation : UserControl
    {
        private Collection<InstallInfo> mtFolders;

        public UCProductAcivation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised when the key has been written into every terminal.
        /// </summary>
        public event Action RegistrationComplete;

        /// <summary>
        /// The terminals the key is written into; null means none.
        /// </summary>
        public void SetMtFolders(Collection<InstallInfo> folders)
        {
            mtFolders = folders;
        }

        private void OnGetKeyClick(object sender, EventArgs e)
        {
            lblStatus.Text = Localizator.Instance.GetPhrase(GetterRegistrationKeyFormExpr.PleaseWait, "Please wait...");
            lblStatus.Refresh();
            RegKeyResponse response = new ActivationServiceClient().GetRegKey(LicenseInstaller.LicenseInstaller.GetHardwareID(),
                txtName.Text, txtEmail.Text, ConfigurationManager.AppSettings["licenseType"]);
            if (!response.IsSuccessful)
            {
                lblStatus.Text = Localizator.Instance.GetPhrase(GetterRegistrationKeyFormExpr.CanntGetKey, "Cannot get the registration key.");
                return;
            }
            if (mtFolders != null)
                foreach (InstallInfo info in mtFolders)
                    LicenseInstaller.LicenseInstaller.Instance.InstallLicense(info.InstallPath, response.RegKey);
            if (RegistrationComplete != null)
                RegistrationComplete();
        }
    }
}
