using System.ComponentModel;
using System.Windows.Forms;

namespace NorraLio.Controls.Wizard.UI
{
    /// <summary>
    /// Wizard page with a banner across its top that shows the wizard's banner text.
    /// </summary>
    public class InternalWizardPage : WizardPage
    {
        #region Fields

        protected Label banner;

        #endregion

        #region Constructors

        public InternalWizardPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        private void OnSetActive(object sender, CancelEventArgs e)
        {
            banner.Text = GetWizard().BannerText;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.banner = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // banner
            // 
            this.banner.BackColor = System.Drawing.SystemColors.Window;
            this.banner.Dock = System.Windows.Forms.DockStyle.Top;
            this.banner.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.banner.Name = "banner";
            this.banner.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.banner.Size = new System.Drawing.Size(640, 64);
            this.banner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InternalWizardPage
            // 
            this.Controls.Add(this.banner);
            this.Name = "InternalWizardPage";
            this.Size = new System.Drawing.Size(640, 432);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.OnSetActive);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
