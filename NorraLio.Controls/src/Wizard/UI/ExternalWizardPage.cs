using System.Windows.Forms;

namespace NorraLio.Controls.Wizard.UI
{
    /// <summary>
    /// Wizard page with a side panel along its left edge.
    /// </summary>
    public class ExternalWizardPage : WizardPage
    {
        #region Fields

        protected Panel sidebar;

        #endregion

        #region Constructors

        public ExternalWizardPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sidebar = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // sidebar
            // 
            this.sidebar.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.sidebar.Dock = System.Windows.Forms.DockStyle.Left;
            this.sidebar.Name = "sidebar";
            this.sidebar.Size = new System.Drawing.Size(165, 432);
            // 
            // ExternalWizardPage
            // 
            this.Controls.Add(this.sidebar);
            this.Name = "ExternalWizardPage";
            this.Size = new System.Drawing.Size(640, 432);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
