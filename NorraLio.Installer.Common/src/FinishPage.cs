/*
 * Last wizard page: on entry it leaves only Finish enabled and Cancel disabled. On Finish it can
 * start terminal.exe from each install path that the experts page stored in the installer context
 * under "InstallInfos". It then either starts the license installer and re-enables Cancel, or
 * exits the application. The support link opens its URL through Utils and marks itself visited.
 * The constructor used decides whether the page is translated and whether the license installer
 * runs.
 */
#region Using Directives

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using NorraLio.Controls.Wizard.UI;
using NorraLio.Lib;
using Microsoft.Win32;
using NorraLio.Lib.Localizator;
using NorraLio.Lib.LocalizableControls;


#endregion

namespace NorraLio.Installer.Common {
    /// <summary>
    /// Finish installation page of wizard
    /// </summary>
    public class FinishPage : ExternalWizardPage {
        #region Protected members

        protected LocalizableLabel lblIfYouHaveAnyProblems;
        protected LinkLabel linkContactSupport;
        protected Panel panel1;
        protected TableLayoutPanel tlpCongratulations;
        protected TableLayoutPanel tlpYouWillBePrompted;
        protected TableLayoutPanel tlpSupport;

        #endregion

        #region Public members

        public LocalizableLabel lblCongratulations;

        /// <summary>
        /// Initializes a new instance of the FinishPage class
        /// </summary>
        public FinishPage() {
            InitializeComponent();
            // Called only after InitializeComponent has created the localizable controls.
            this.TranslatePage();
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, so this one runs only
        /// when a value is passed. It sets the flag before building controls and does not call
        /// TranslatePage.
        /// </summary>
        public FinishPage(bool launchLicenseInstaller = true) {
            _launchLicenseInstaller = launchLicenseInstaller;
            InitializeComponent();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Its Checked state, read in OnFinish, decides whether any terminals are started.
        /// </summary>
        private LocalizableCheckBox cbLaunchMT;

        // launch license ativator or not
        // initially in minimal it was set to false so not to launch ativator,
        // now we are launching licenser because it will be needed
        // but we need this var for cases in future when we will not need the license and will install minimal
        // only saving accounts
        private bool _launchLicenseInstaller = true;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs each time the page becomes active, so the button state is reapplied on every visit.
        /// </summary>
        private void OnSetActive(object sender, System.ComponentModel.CancelEventArgs e) {
            // in finish page only Finish button enabled
			EnableCancelButton(false);
            SetWizardButtons(WizardButtons.Finish);
        }

        private void OpenLink(LinkLabel link, string url, LinkLabelLinkClickedEventArgs e) {
            link.LinkVisited = true;
            Utils.OpenLink(url, e);
        }


        /// <summary>
        /// Launches the selected terminals and then the license installer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnFinish(object sender, CancelEventArgs e) {

            if (cbLaunchMT.Checked)
            {
                // Filled by the experts page's OnNext, with the provider's info first and then
                // each processor's.
                Collection<InstallInfo> installInfos = Installer.Instance.Context["InstallInfos"] as Collection<InstallInfo>;

                foreach (InstallInfo info in installInfos)
                {
                    // Entries without a path are skipped. Each other entry starts terminal.exe
                    // from its folder, e.g. D:\Term1 gives D:\Term1\terminal.exe.
                    if (!string.IsNullOrEmpty(info.InstallPath))
                    {

                        var metatraderApp = Path.Combine(info.InstallPath, "terminal.exe");
                        Process.Start(metatraderApp);
                    }
                }
                
            }

            // If the license installer is started, the wizard stays open with Cancel usable;
            // otherwise the whole application exits.
            if(_launchLicenseInstaller)
            {
                CommonHelper.StartLicenseInstaller();
                // allow to Cancel wizard
                EnableCancelButton(true);
            }
            else
            {
                Application.Exit();
            }
        }

        private void linkContactSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            OpenLink(linkContactSupport, ProVersionGlobals.LinkContactSupport, e);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Visual Learning Components Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinishPage));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlpYouWillBePrompted = new System.Windows.Forms.TableLayoutPanel();
            this.cbLaunchMT = new NorraLio.Lib.LocalizableControls.LocalizableCheckBox();
            this.tlpSupport = new System.Windows.Forms.TableLayoutPanel();
            this.lblIfYouHaveAnyProblems = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.linkContactSupport = new System.Windows.Forms.LinkLabel();
            this.tlpCongratulations = new System.Windows.Forms.TableLayoutPanel();
            this.lblCongratulations = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.panel1.SuspendLayout();
            this.tlpYouWillBePrompted.SuspendLayout();
            this.tlpSupport.SuspendLayout();
            this.tlpCongratulations.SuspendLayout();
            this.SuspendLayout();
            // 
            // sidebar
            // 
            resources.ApplyResources(this.sidebar, "sidebar");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tlpYouWillBePrompted);
            this.panel1.Controls.Add(this.tlpSupport);
            this.panel1.Controls.Add(this.tlpCongratulations);
            this.panel1.Name = "panel1";
            // 
            // tlpYouWillBePrompted
            // 
            resources.ApplyResources(this.tlpYouWillBePrompted, "tlpYouWillBePrompted");
            this.tlpYouWillBePrompted.Controls.Add(this.cbLaunchMT, 0, 1);
            this.tlpYouWillBePrompted.Name = "tlpYouWillBePrompted";
            // 
            // cbLaunchMT
            // 
            resources.ApplyResources(this.cbLaunchMT, "cbLaunchMT");
            this.cbLaunchMT.BaseText = "Launch MetaTrader terminals";
            this.cbLaunchMT.DefaultValue = "Launch MetaTrader terminals";
            this.cbLaunchMT.LocalizeID = 184;
            this.cbLaunchMT.Name = "cbLaunchMT";
            this.cbLaunchMT.UseVisualStyleBackColor = true;
            // 
            // tlpSupport
            // 
            resources.ApplyResources(this.tlpSupport, "tlpSupport");
            this.tlpSupport.Controls.Add(this.lblIfYouHaveAnyProblems, 0, 0);
            this.tlpSupport.Controls.Add(this.linkContactSupport, 0, 1);
            this.tlpSupport.Name = "tlpSupport";
            // 
            // lblIfYouHaveAnyProblems
            // 
            this.lblIfYouHaveAnyProblems.BaseText = "If you have any problems/questions with Forex Copier please don\'t hesitate to con" +
    "tact us at:";
            this.lblIfYouHaveAnyProblems.DefaultValue = "If you have any problems/questions with Forex Copier please don\'t hesitate to con" +
    "tact us at:";
            resources.ApplyResources(this.lblIfYouHaveAnyProblems, "lblIfYouHaveAnyProblems");
            this.lblIfYouHaveAnyProblems.LocalizeID = 27;
            this.lblIfYouHaveAnyProblems.Name = "lblIfYouHaveAnyProblems";
            // 
            // linkContactSupport
            // 
            resources.ApplyResources(this.linkContactSupport, "linkContactSupport");
            this.linkContactSupport.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkContactSupport.Name = "linkContactSupport";
            this.linkContactSupport.TabStop = true;
            this.linkContactSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkContactSupport_LinkClicked);
            // 
            // tlpCongratulations
            // 
            resources.ApplyResources(this.tlpCongratulations, "tlpCongratulations");
            this.tlpCongratulations.Controls.Add(this.lblCongratulations, 0, 0);
            this.tlpCongratulations.Name = "tlpCongratulations";
            // 
            // lblCongratulations
            // 
            resources.ApplyResources(this.lblCongratulations, "lblCongratulations");
            this.lblCongratulations.BaseText = "In next window you\'ll be prompted to register your\nForex Copier license.";
            this.lblCongratulations.DefaultValue = "In next window you\'ll be prompted to register your\nForex Copier license.";
            this.lblCongratulations.LocalizeID = 34;
            this.lblCongratulations.Name = "lblCongratulations";
            // 
            // FinishPage
            // 
            this.Controls.Add(this.panel1);
            this.Name = "FinishPage";
            resources.ApplyResources(this, "$this");
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.OnSetActive);
            this.WizardFinish += new System.ComponentModel.CancelEventHandler(this.OnFinish);
            this.Controls.SetChildIndex(this.sidebar, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.tlpYouWillBePrompted.ResumeLayout(false);
            this.tlpYouWillBePrompted.PerformLayout();
            this.tlpSupport.ResumeLayout(false);
            this.tlpSupport.PerformLayout();
            this.tlpCongratulations.ResumeLayout(false);
            this.tlpCongratulations.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
