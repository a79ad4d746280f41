/*
 * Hosts the feedback control on a wizard page and ties its events to the wizard's Next button and
 * navigation. The constructor configures recipients, sender, extra info and skip delay, and Next
 * is disabled on the first load of the control until it raises SkipEnabled. While the page is
 * active, closing the wizard form clicks Skip; pressing Next unhooks that handler and then sends
 * the form or skips it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Installer.Common.UserControls;
using NorraLio.Lib.Localizator;

namespace NorraLio.Installer.Common.Pages
{
    public partial class FeedbackPage : ExternalWizardPage
    {
        /// <summary>
        /// Lets the first Load of the control disable Next while later loads leave Next as it is.
        /// </summary>
        private bool firstEnter = true;

        public FeedbackPage(bool isFreeVersion = false)
        {
            InitializeComponent();

            // These assignments run after InitializeComponent, so they replace the values the
            // designer set.
            _feedbackControlCopierFree.OurEmails = new System.Collections.Generic.List<string> { "support@vendor.example" };
            _feedbackControlCopierFree.FromEmail = "support@vendor.example";
            _feedbackControlCopierFree.HeaderProductName = "Copier"; 
            _feedbackControlCopierFree.AdditionalInfo = string.Format("Product = {0}; Version = {1}", Application.ProductName, Application.ProductVersion);
            _feedbackControlCopierFree.MessageSent += new CommonLib.UI.FeedbackControl.EmptyDelegate(_feedbackControlCopierFree_MessageSent);
            _feedbackControlCopierFree.SkipEnabled += _feedbackControlCopierFree_SkipEnabled;
            if (isFreeVersion)
            {
                _feedbackControlCopierFree.SkipInSec = 20;
            }
            else
            {
                _feedbackControlCopierFree.SkipInSec = 0;
            }

            TranslatePage();
        }

        void OnFormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
        {
            // Closing the wizard while this page is active is treated as a Skip.
            _feedbackControlCopierFree.btnSkip.PerformClick();
        }

        void _feedbackControlCopierFree_SkipEnabled()
        {
            GetWizard().NextButton.Enabled = true;
        }

        void _feedbackControlCopierFree_MessageSent()
        {
            // A successful send moves the wizard on with no further click.
            GetWizard().GoToNextPage();
        }

        private void _feedbackControlCopierFree_Load(object sender, EventArgs e)
        {
            if (firstEnter)
            {
                GetWizard().NextButton.Enabled = false;
                firstEnter = false;
            }
        }

        /// <summary>
        /// Unhooks the closing handler, then returns if mail was already sent. Otherwise Next sends
        /// when the form is filled and skips when it is not.
        /// </summary>
        private void FeedbackPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            // Pairs with the subscription in FeedbackPage_SetActive so the closing handler is
            // removed whenever the page is left through Next.
            GetWizard().FormClosing -= OnFormClosing;
            if (_feedbackControlCopierFree.WasMailSent)
                return;
            if (_feedbackControlCopierFree.IsFilledData())
            {
                _feedbackControlCopierFree.btnSend.PerformClick();
            }
            else
            {
                _feedbackControlCopierFree.btnSkip.PerformClick();
            }
        }

        private void FeedbackPage_SetActive(object sender, CancelEventArgs e)
        {
            GetWizard().FormClosing += OnFormClosing;
        }

    }
}
