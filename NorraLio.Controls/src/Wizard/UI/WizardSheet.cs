using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NorraLio.Lib.LocalizableControls;
using NorraLio.Lib.Localizator;

namespace NorraLio.Controls.Wizard.UI
{
    /// <summary>
    /// Wizard window: shows its Pages one at a time above the Back, Next, Finish and Cancel
    /// buttons, starting with the first page when the window loads.
    /// </summary>
    public class WizardSheet : Form
    {
        #region Fields

        private int pageIndex;
        private Panel pagePanel;
        private Panel buttonPanel;
        protected LocalizableButton backButton;
        protected LocalizableButton nextButton;
        protected LocalizableButton finishButton;
        protected LocalizableButton cancelButton;

        #endregion

        #region Constructors

        public WizardSheet()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The pages in the order Next walks through them; add them before the sheet is shown.
        /// </summary>
        public List<WizardPage> Pages { get; } = new List<WizardPage>();

        public Button NextButton
        {
            get { return nextButton; }
        }

        /// <summary>
        /// Text the banner of an internal page shows.
        /// </summary>
        internal string BannerText { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Does what a click on Next does, also while Next is disabled or hidden: raises the
        /// current page's WizardNext and, unless a handler cancels, shows the next page. On the
        /// last page it stays.
        /// </summary>
        public void GoToNextPage()
        {
            var e = new WizardPageEventArgs();
            Pages[pageIndex].RaiseWizardNext(e);
            if (!e.Cancel && pageIndex + 1 < Pages.Count)
                ActivatePage(pageIndex + 1);
        }

        public void SetBannerText(string text)
        {
            BannerText = text;
        }

        #endregion

        #region Page requests

        /// <summary>
        /// Enables exactly the flagged buttons among Back, Next and Finish.
        /// </summary>
        internal void SetWizardButtons(WizardButtons buttons)
        {
            backButton.Enabled = (buttons & WizardButtons.Back) != 0;
            nextButton.Enabled = (buttons & WizardButtons.Next) != 0;
            finishButton.Enabled = (buttons & WizardButtons.Finish) != 0;
        }

        internal void EnableCancelButton(bool enable)
        {
            cancelButton.Enabled = enable;
        }

        /// <summary>
        /// Clicks the button; a disabled button does nothing, as for the user.
        /// </summary>
        internal void PressButton(WizardButtons button)
        {
            if (button == WizardButtons.Back)
                backButton.PerformClick();
            else if (button == WizardButtons.Next)
                nextButton.PerformClick();
            else if (button == WizardButtons.Finish)
                finishButton.PerformClick();
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// Hides the current page, shows the page at index and then raises its SetActive, so a
        /// handler that moves on at once is not undone afterwards.
        /// </summary>
        private void ActivatePage(int index)
        {
            Pages[pageIndex].Visible = false;
            pageIndex = index;
            Pages[pageIndex].Visible = true;
            Pages[pageIndex].RaiseSetActive(new CancelEventArgs());
        }

        #endregion

        #region Event handlers

        protected override void OnLoad(EventArgs e)
        {
            // Hidden pages stay in the window, so a page left behind still finds its wizard.
            foreach (WizardPage page in Pages)
            {
                page.Visible = false;
                page.Dock = DockStyle.Fill;
                pagePanel.Controls.Add(page);
            }
            base.OnLoad(e);
            ActivatePage(0);
        }

        private void OnBackClick(object sender, EventArgs e)
        {
            if (pageIndex > 0)
                ActivatePage(pageIndex - 1);
        }

        private void OnNextClick(object sender, EventArgs e)
        {
            GoToNextPage();
        }

        private void OnFinishClick(object sender, EventArgs e)
        {
            var args = new CancelEventArgs();
            Pages[pageIndex].RaiseWizardFinish(args);
            if (!args.Cancel)
                Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pagePanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.backButton = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.nextButton = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.finishButton = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.cancelButton = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Name = "pagePanel";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.backButton);
            this.buttonPanel.Controls.Add(this.nextButton);
            this.buttonPanel.Controls.Add(this.finishButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(640, 48);
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.DefaultValue = "< Back";
            this.backButton.LocalizeID = (int)MainPageExpr.Prev;
            this.backButton.Location = new System.Drawing.Point(310, 12);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.Click += new System.EventHandler(this.OnBackClick);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.DefaultValue = "Next >";
            this.nextButton.LocalizeID = (int)MainPageExpr.Next;
            this.nextButton.Location = new System.Drawing.Point(391, 12);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.Click += new System.EventHandler(this.OnNextClick);
            // 
            // finishButton
            // 
            this.finishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.finishButton.DefaultValue = "Finish";
            this.finishButton.LocalizeID = (int)MainPageExpr.Finish;
            this.finishButton.Location = new System.Drawing.Point(472, 12);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.Click += new System.EventHandler(this.OnFinishClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DefaultValue = "Cancel";
            this.cancelButton.LocalizeID = (int)GlobalPhrasesExpr.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(553, 12);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // WizardSheet
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.buttonPanel);
            this.Name = "WizardSheet";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
