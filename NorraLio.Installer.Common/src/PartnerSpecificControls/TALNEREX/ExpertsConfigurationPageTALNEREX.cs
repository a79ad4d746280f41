/*
 * Experts configuration page variant whose processor group boxes are 270 pixels tall instead of
 * matching the provider box; its own resources lay out the sidebar and page.
 */
using NorraLio.Installer.Common.Pages;

namespace NorraLio.Installer.Common.PartnerSpecificControls.TALNEREX
{
    public class ExpertsConfigurationPageTALNEREX:ExpertsConfigurationPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ExpertsConfigurationPageTALNEREX():base ()
        {
            InitializeComponent();
            // Set in the constructor so the values are in place before Load runs OnPageLoad and
            // sizes the boxes.
            UseCustomProcessorGbHeight = true;
            CustomProcessorGBHeight = 270;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpertsConfigurationPageTALNEREX));
            this.SuspendLayout();
            // 
            // sidebar
            // 
            resources.ApplyResources(this.sidebar, "sidebar");
            // 
            // ExpertsConfigurationPageTALNEREX
            // 
            this.Name = "ExpertsConfigurationPageTALNEREX";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

    }

}
