/*
 * Wizard page that hosts the product activation control. When it becomes active, it hides the
 * wizard buttons and passes the install targets from the Installer context to the control. It
 * moves to the next page when the control reports that registration is complete.
 */
using System.Windows.Forms;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Installer.Common.UserControls;

namespace NorraLio.Installer.Common
{
    public class RegistrationPage : ExternalWizardPage
    {
        private readonly ToolTip _toolTip;
        private System.ComponentModel.IContainer components;
        protected Panel panel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel2;
        private UCProductAcivation ucProductAcivation1;
        protected string LinkInstructionsUrl
        {
            get { return _linkInstructionsUrl; }
            set { _linkInstructionsUrl = value; }
        }

        private string _linkInstructionsUrl = "http://www.tradecopy.example/Help/Installation";


        public RegistrationPage()
        {
            InitializeComponent();

            // Hooked once in the constructor; moving forward relies on this event, since
            // OnSetActive hides the wizard buttons.
            ucProductAcivation1.RegistrationComplete += ucProductAcivation1_RegistrationComplete;


        }

        private void ucProductAcivation1_RegistrationComplete()
        {
            this.GetWizard().GoToNextPage();
        }


        private void OnSetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetWizardButtons(WizardButtons.None);
            // Null when the context holds no Collection<InstallInfo> under "InstallInfos"; the
            // value is passed on as is.
            var infos = Installer.Instance.Context["InstallInfos"] as System.Collections.ObjectModel.Collection<NorraLio.Lib.InstallInfo>;
            ucProductAcivation1.SetMtFolders(infos);
        }

        private void OnWizardNext(object sender, WizardPageEventArgs e)
        {

        }

        private void RegistrationPage_Paint(object sender, PaintEventArgs e)
        {
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationPage));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ucProductAcivation1 = new NorraLio.Installer.Common.UserControls.UCProductAcivation();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // sidebar
            // 
            resources.ApplyResources(this.sidebar, "sidebar");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ucProductAcivation1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // ucProductAcivation1
            // 
            resources.ApplyResources(this.ucProductAcivation1, "ucProductAcivation1");
            this.ucProductAcivation1.Name = "ucProductAcivation1";
            // 
            // RegistrationPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Name = "RegistrationPage";
            this.SetActive +=new System.ComponentModel.CancelEventHandler(this.OnSetActive);
            this.WizardNext += OnWizardNext;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RegistrationPage_Paint);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.sidebar, 0);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
