/*
 * Shows an RTF license inside a wizard and lets the user go on only after ticking the accept box.
 * On load it reads an RTF file beside the executable. It prefers a file for the current UI
 * culture, falls back to a culture-neutral one, and shows an error text if neither has content.
 * The checkbox drives the private LicenseAccepted property, whose setter switches the Next button
 * on or off. WizardNext is cancelled while that property is false. Ticking the box also moves the
 * wizard on by itself after a one-second pause.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NorraLio.Controls;
using NorraLio.Controls.Wizard.UI;

namespace NorraLio.Installer.Common
{
    public class LicensePage : Controls.Wizard.UI.ExternalWizardPage
    {
        #region Fields
        private const string licenseFileNameDefaultPrefix = "License";
        private bool licenseAccepted;
        private System.Windows.Forms.RichTextBox richTextBox1;
        protected System.Windows.Forms.Panel panel1;
        private NorraLio.Lib.LocalizableControls.LocalizableCheckBox chbAccept;
        private string licenseFileNamePrefix = licenseFileNameDefaultPrefix;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        public LicensePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The prefix is only read when the page loads, so it can also be changed through
        /// LicenseFileNamePrefix at any point before then.
        /// </summary>
        public LicensePage(string licenseFileNamePrefix)
        {
            this.licenseFileNamePrefix = licenseFileNamePrefix;
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets license file name prefix.
        /// </summary>
        public string LicenseFileNamePrefix
        {
            get
            {
                return licenseFileNamePrefix;
            }
            set
            {
                licenseFileNamePrefix = value;
            }
        }

        private bool LicenseAccepted
        {
            get
            {
                return licenseAccepted;
            }
            set
            {
                // Only real changes refresh the wizard buttons, so setting the same value again
                // does nothing.
                if (value == licenseAccepted)
                    return;
                licenseAccepted = value;
                LicenseAcceptedChanged();
            }
        }
        #endregion

        #region Event Handlers
        private void OnLoad(object sender, EventArgs e)
        {
            if (CommonHelper.IsRealDesignMode == false)
            {
                string licenseFileContents = ReadLicenseFromFile();

                // A missing file (null) and an empty file both end up showing the error text.
                if (string.IsNullOrEmpty(licenseFileContents) == false)
                {
                    richTextBox1.Rtf = licenseFileContents;
                }
                else
                {
                    richTextBox1.Text = Properties.Resources.ErrorCannotFindLicense;
                }
            }
        }

        private void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            NorraLio.Lib.Utils.OpenLink(e.LinkText, null);
        }

        /// <summary>
        /// Set on CheckedChanged and cleared at the end of chbAccept_CheckStateChanged, which the
        /// checkbox raises after CheckedChanged. Until the flag is cleared, any further
        /// CheckedChanged events leave LicenseAccepted alone.
        /// </summary>
        private bool _accepting = false;
        private void OnAcceptLicenseChecked(object sender, EventArgs e)
        {
            if (!_accepting)
            {
                _accepting = true;
                LicenseAccepted = chbAccept.Checked;
            }
        }

        private void OnSetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When the user returns to this page with the box still ticked, acceptance is
            // restored. The call after it refreshes the buttons even if the setter saw no change.
            if (chbAccept.Checked)
            {
                LicenseAccepted = true;
            }
            LicenseAcceptedChanged();
        }

        private void OnWizardNext(object sender, Controls.Wizard.UI.WizardPageEventArgs e)
        {
            // Blocks Next until the license has been accepted.
            e.Cancel = !LicenseAccepted;
        }
        #endregion

        #region Private Helpers
        private string ReadLicenseFromFile()
        {
            string licenseFileName = GetLicensePath();

            if (File.Exists(licenseFileName))
            {
                using (var streamReader = new StreamReader(licenseFileName))
                {
                    // The whole file is later assigned to RichTextBox.Rtf, so its content has to
                    // be valid RTF.
                    return streamReader.ReadToEnd();
                }
            }
            else
                return null;

        }

        protected virtual string GetLicensePath()
        {
            // With prefix "License" and UI culture "de-DE", this looks for
            // StartupPath\License.de-DE.rtf. If that file is missing, it uses License.rtf instead.
            var rtfPath = Path.Combine(Application.StartupPath, string.Format("{1}.{0}.rtf", Thread.CurrentThread.CurrentUICulture.Name, licenseFileNamePrefix));
            if (File.Exists(rtfPath))
            {
                return rtfPath;
            }
            else
            {
                return Path.Combine(Application.StartupPath, string.Format("{0}.rtf", licenseFileNamePrefix));
            }
        }

        private void LicenseAcceptedChanged()
        {
            if (LicenseAccepted)
            {
                SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
            }
            else
            {
                SetWizardButtons(WizardButtons.Back);
            }
        }
        #endregion

        private void chbAccept_CheckStateChanged(object sender, EventArgs e)
        {
            if (LicenseAccepted)
            {
                // DoEvents lets the checkbox repaint as ticked before the UI thread sleeps for
                // 1000 ms and then goes to the next page.
                Application.DoEvents();
                Thread.Sleep(1000);
                GetWizard().GoToNextPage();
            }
            _accepting = false;
        }

        #region Component Designer generated code
        /// <summary>
        /// Releases the components that the designer created, then disposes the base page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicensePage));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbAccept = new NorraLio.Lib.LocalizableControls.LocalizableCheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sidebar
            // 
            resources.ApplyResources(this.sidebar, "sidebar");
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.OnLinkClicked);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.richTextBox1);
            this.panel1.Controls.Add(this.chbAccept);
            this.panel1.Name = "panel1";
            // 
            // chbAccept
            // 
            resources.ApplyResources(this.chbAccept, "chbAccept");
            this.chbAccept.BaseText = "Accept License";
            this.chbAccept.DefaultValue = "Accept License";
            this.chbAccept.LocalizeID = 12;
            this.chbAccept.Name = "chbAccept";
            this.chbAccept.UseVisualStyleBackColor = true;
            this.chbAccept.CheckedChanged += new System.EventHandler(this.OnAcceptLicenseChecked);
            this.chbAccept.CheckStateChanged += new System.EventHandler(this.chbAccept_CheckStateChanged);
            // 
            // LicensePage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Name = "LicensePage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.OnSetActive);
            this.WizardNext += new NorraLio.Controls.Wizard.UI.WizardPageEventHandler(this.OnWizardNext);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.sidebar, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
