namespace NorraLio.Installer.Common.UserControls
{
    partial class UCProductAcivation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCProductAcivation));
            this.lblName = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblEmail = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.btnGetKey = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.BaseText = "Name:";
            this.lblName.DefaultValue = "Name:";
            this.lblName.LocalizeID = 74;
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
            this.lblEmail.BaseText = "E-mail:";
            this.lblEmail.DefaultValue = "E-mail:";
            this.lblEmail.LocalizeID = 75;
            this.lblEmail.Name = "lblEmail";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            // 
            // btnGetKey
            // 
            resources.ApplyResources(this.btnGetKey, "btnGetKey");
            this.btnGetKey.BaseText = "Get registration key";
            this.btnGetKey.DefaultValue = "Get registration key";
            this.btnGetKey.LocalizeID = 78;
            this.btnGetKey.Name = "btnGetKey";
            this.btnGetKey.Click += new System.EventHandler(this.OnGetKeyClick);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // UCProductAcivation
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.btnGetKey);
            this.Controls.Add(this.lblStatus);
            this.Name = "UCProductAcivation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblName;
        private System.Windows.Forms.TextBox txtName;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private NorraLio.Lib.LocalizableControls.LocalizableButton btnGetKey;
        private System.Windows.Forms.Label lblStatus;
    }
}
