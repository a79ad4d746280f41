namespace CommonLib.UI
{
    partial class FeedbackControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackControl));
            this.lblHeader = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.lblName = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblEmail = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblWhereFound = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtWhereFound = new System.Windows.Forms.TextBox();
            this.btnSend = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.btnSkip = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.skipTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.BaseText = "Thank you for choosing the paid version of our software!";
            this.lblHeader.DefaultValue = "Thank you for choosing the paid version of our software!";
            this.lblHeader.LocalizeID = 107;
            this.lblHeader.Name = "lblHeader";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.BaseText = "Your name (optional):";
            this.lblName.DefaultValue = "Your name (optional):";
            this.lblName.LocalizeID = 7;
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.BaseText = "Your e-mail (optional):";
            this.lblEmail.DefaultValue = "Your e-mail (optional):";
            this.lblEmail.LocalizeID = 8;
            this.lblEmail.Name = "lblEmail";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            // 
            // lblWhereFound
            // 
            resources.ApplyResources(this.lblWhereFound, "lblWhereFound");
            this.lblWhereFound.BaseText = "Please tell us where you found this program:";
            this.lblWhereFound.DefaultValue = "Please tell us where you found this program:";
            this.lblWhereFound.LocalizeID = 9;
            this.lblWhereFound.Name = "lblWhereFound";
            // 
            // txtWhereFound
            // 
            resources.ApplyResources(this.txtWhereFound, "txtWhereFound");
            this.txtWhereFound.Multiline = true;
            this.txtWhereFound.Name = "txtWhereFound";
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.BaseText = "Send feedback";
            this.btnSend.DefaultValue = "Send feedback";
            this.btnSend.LocalizeID = 10;
            this.btnSend.Name = "btnSend";
            this.btnSend.Click += new System.EventHandler(this.OnSendClick);
            // 
            // btnSkip
            // 
            resources.ApplyResources(this.btnSkip, "btnSkip");
            this.btnSkip.BaseText = "Skip";
            this.btnSkip.DefaultValue = "Skip";
            this.btnSkip.LocalizeID = 11;
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Click += new System.EventHandler(this.OnSkipClick);
            // 
            // skipTimer
            // 
            this.skipTimer.Tick += new System.EventHandler(this.OnSkipTimerTick);
            // 
            // FeedbackControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblWhereFound);
            this.Controls.Add(this.txtWhereFound);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnSkip);
            this.Name = "FeedbackControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected NorraLio.Lib.LocalizableControls.LocalizableLabel lblHeader;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblName;
        private System.Windows.Forms.TextBox txtName;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblWhereFound;
        private System.Windows.Forms.TextBox txtWhereFound;
        public NorraLio.Lib.LocalizableControls.LocalizableButton btnSend;
        public NorraLio.Lib.LocalizableControls.LocalizableButton btnSkip;
        private System.Windows.Forms.Timer skipTimer;
    }
}
