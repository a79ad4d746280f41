namespace NorraLio.Installer.Common.Pages
{
    partial class FeedbackPage
    {
        private System.Windows.Forms.Panel feedbackPanel;
        private UserControls.FeedbackControlCopierFree _feedbackControlCopierFree;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackPage));
            this.feedbackPanel = new System.Windows.Forms.Panel();
            this._feedbackControlCopierFree = new NorraLio.Installer.Common.UserControls.FeedbackControlCopierFree();
            this.feedbackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sidebar
            // 
            this.sidebar.Size = new System.Drawing.Size(165, 583);
            // 
            // feedbackPanel
            // 
            this.feedbackPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.feedbackPanel.BackColor = System.Drawing.Color.White;
            this.feedbackPanel.Controls.Add(this._feedbackControlCopierFree);
            this.feedbackPanel.Location = new System.Drawing.Point(172, 4);
            this.feedbackPanel.Name = "feedbackPanel";
            this.feedbackPanel.Size = new System.Drawing.Size(706, 567);
            this.feedbackPanel.TabIndex = 1;
            // 
            // _feedbackControlCopierFree
            // 
            this._feedbackControlCopierFree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._feedbackControlCopierFree.BackColor = System.Drawing.Color.White;
            this._feedbackControlCopierFree.FromEmail = "feedback.sender@mail.example";
            this._feedbackControlCopierFree.Location = new System.Drawing.Point(74, 44);
            this._feedbackControlCopierFree.Name = "_feedbackControlCopierFree";
            this._feedbackControlCopierFree.OurEmails = ((System.Collections.Generic.List<string>)(resources.GetObject("_feedbackControlCopierFree.OurEmails")));
            this._feedbackControlCopierFree.Size = new System.Drawing.Size(583, 467);
            this._feedbackControlCopierFree.TabIndex = 0;
            this._feedbackControlCopierFree.UserInfo = null;
            this._feedbackControlCopierFree.WasMailSent = false;
            this._feedbackControlCopierFree.Load += new System.EventHandler(this._feedbackControlCopierFree_Load);
            // 
            // FeedbackPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.feedbackPanel);
            this.Name = "FeedbackPage";
            this.Size = new System.Drawing.Size(881, 583);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.FeedbackPage_SetActive);
            this.WizardNext += new NorraLio.Controls.Wizard.UI.WizardPageEventHandler(this.FeedbackPage_WizardNext);
            this.Controls.SetChildIndex(this.feedbackPanel, 0);
            this.Controls.SetChildIndex(this.sidebar, 0);
            this.feedbackPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
