/*
 * Builds the setup wizard from five pages added to Pages in InitializeComponent, then gives the
 * experts configuration page the partner's provider and processor configurators and sets the three
 * delegate properties of the installation page.
 */
using NorraLio.Controls.Wizard.UI;
using NorraLio.Installer.Common;
using NorraLio.Installer.Common.Pages;
using NorraLio.Installer.Common.PartnerSpecific.TALNEREX;
using NorraLio.Installer.Common.PartnerSpecificControls.TALNEREX;

namespace NorraLio.Installer.TALNEREX
{
    /// <summary>
    /// The setup wizard: licence, experts configuration, installation, feedback and finish.
    /// </summary>
    public class MainTalnerex : MainBaseTalnerex
    {
        #region Fields

        private LicensePage licensePage;
        private ExpertsConfigurationPageTALNEREX expertsConfigurationPage;
        private InstallationProgressPage installationProgressPage;
        private FeedbackPage feedbackPage;
        private FinishPageTALNEREX finishPage;

        #endregion

        public MainTalnerex()
        {
            // Runs first because it creates the page fields; before it they are null and the
            // assignments below would throw.
            InitializeComponent();
            expertsConfigurationPage.SetProviderCustomConfigurator(new ProviderCustomConfiguratorTALNEREX());
            expertsConfigurationPage.SetProcessorCustomConfigurator(new ProcessorCustomConfiguratorTALNEREX());
            // Method groups are assigned, so the page holds delegates to this instance's methods.
            installationProgressPage.GetFilesToCopy = GetFilesToCopy;
            installationProgressPage.InitSignalProvider = InitSignalProviderSingleTALNEREX;
            installationProgressPage.InitSignalProcessor = InitSignalProcessorTALNEREX;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.licensePage = new NorraLio.Installer.Common.LicensePage();
            this.expertsConfigurationPage = new NorraLio.Installer.Common.PartnerSpecificControls.TALNEREX.ExpertsConfigurationPageTALNEREX();
            this.installationProgressPage = new NorraLio.Installer.Common.InstallationProgressPage();
            this.feedbackPage = new NorraLio.Installer.Common.Pages.FeedbackPage();
            this.finishPage = new NorraLio.Installer.Common.PartnerSpecificControls.TALNEREX.FinishPageTALNEREX();
            this.SuspendLayout();
            // 
            // MainTalnerex
            // 
            this.Pages.AddRange(new NorraLio.Controls.Wizard.UI.WizardPage[] {
            this.licensePage,
            this.expertsConfigurationPage,
            this.installationProgressPage,
            this.feedbackPage,
            this.finishPage});
            this.Name = "MainTalnerex";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
