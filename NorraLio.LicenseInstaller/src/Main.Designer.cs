namespace NorraLio.LicenseInstaller
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.btnRegister = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.txtHardwareId = new System.Windows.Forms.TextBox();
            this.lblHardwareId = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.lblRegKey = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtRegKey = new System.Windows.Forms.TextBox();
            this.lblPath = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.listBoxPaths = new System.Windows.Forms.ListBox();
            this.btnAdd = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.btnRemove = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.lblEmail = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.btnSendRequest = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.lblOrderNo = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.lblMessage = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.chkDontRemember = new NorraLio.Lib.LocalizableControls.LocalizableCheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new NorraLio.Lib.LocalizableControls.LocalizableTabPage();
            this.panelTips = new System.Windows.Forms.Panel();
            this.lblTip1 = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.linkRegisterInfo = new NorraLio.Lib.LocalizableControls.LocalizableLinkLabel();
            this.btnPaste = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.btnEvaluate = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.tabPage2 = new NorraLio.Lib.LocalizableControls.LocalizableTabPage();
            this.btnEvaluate2 = new NorraLio.Lib.LocalizableControls.LocalizableButton();
            this.lblHowDidYouKnow = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.txtHowDidYouKnow = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelTips.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRegister
            // 
            resources.ApplyResources(this.btnRegister, "btnRegister");
            this.btnRegister.BaseText = "Localization Error: text is not set";
            this.btnRegister.DefaultValue = null;
            this.btnRegister.LocalizeID = 57;
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.OnBtnRegisterClick);
            // 
            // txtHardwareId
            // 
            resources.ApplyResources(this.txtHardwareId, "txtHardwareId");
            this.txtHardwareId.Name = "txtHardwareId";
            this.txtHardwareId.ReadOnly = true;
            // 
            // lblHardwareId
            // 
            resources.ApplyResources(this.lblHardwareId, "lblHardwareId");
            this.lblHardwareId.BaseText = "Localization Error: text is not set";
            this.lblHardwareId.DefaultValue = null;
            this.lblHardwareId.LocalizeID = 62;
            this.lblHardwareId.Name = "lblHardwareId";
            // 
            // lblRegKey
            // 
            resources.ApplyResources(this.lblRegKey, "lblRegKey");
            this.lblRegKey.BaseText = "Localization Error: text is not set";
            this.lblRegKey.DefaultValue = null;
            this.lblRegKey.LocalizeID = 68;
            this.lblRegKey.Name = "lblRegKey";
            // 
            // txtRegKey
            // 
            resources.ApplyResources(this.txtRegKey, "txtRegKey");
            this.txtRegKey.Name = "txtRegKey";
            this.txtRegKey.TextChanged += new System.EventHandler(this.OnRegKeyTextChanged);
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.BaseText = "Localization Error: text is not set";
            this.lblPath.DefaultValue = null;
            this.lblPath.LocalizeID = 67;
            this.lblPath.Name = "lblPath";
            // 
            // listBoxPaths
            // 
            resources.ApplyResources(this.listBoxPaths, "listBoxPaths");
            this.listBoxPaths.FormattingEnabled = true;
            this.listBoxPaths.Name = "listBoxPaths";
            this.listBoxPaths.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxPaths_KeyDown);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BaseText = "Localization Error: text is not set";
            this.btnAdd.DefaultValue = null;
            this.btnAdd.LocalizeID = 73;
            this.btnAdd.Name = "btnAdd";
            this.toolTip1.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnBtnAddClick);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.BaseText = "Localization Error: text is not set";
            this.btnRemove.DefaultValue = null;
            this.btnRemove.LocalizeID = 58;
            this.btnRemove.Name = "btnRemove";
            this.toolTip1.SetToolTip(this.btnRemove, resources.GetString("btnRemove.ToolTip"));
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.OnBtnRemoveClick);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.BaseText = "Localization Error: text is not set";
            this.lblName.DefaultValue = null;
            this.lblName.LocalizeID = 65;
            this.lblName.Name = "lblName";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.BaseText = "Localization Error: text is not set";
            this.lblEmail.DefaultValue = null;
            this.lblEmail.LocalizeID = 61;
            this.lblEmail.Name = "lblEmail";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // btnSendRequest
            // 
            resources.ApplyResources(this.btnSendRequest, "btnSendRequest");
            this.btnSendRequest.BaseText = "Localization Error: text is not set";
            this.btnSendRequest.DefaultValue = null;
            this.btnSendRequest.LocalizeID = 59;
            this.btnSendRequest.Name = "btnSendRequest";
            this.btnSendRequest.UseVisualStyleBackColor = true;
            this.btnSendRequest.Click += new System.EventHandler(this.OnBtnSendRequestClick);
            // 
            // lblOrderNo
            // 
            resources.ApplyResources(this.lblOrderNo, "lblOrderNo");
            this.lblOrderNo.BaseText = "Localization Error: text is not set";
            this.lblOrderNo.DefaultValue = null;
            this.lblOrderNo.LocalizeID = 66;
            this.lblOrderNo.Name = "lblOrderNo";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BaseText = "Localization Error: text is not set";
            this.lblMessage.DefaultValue = null;
            this.lblMessage.LocalizeID = 64;
            this.lblMessage.Name = "lblMessage";
            // 
            // txtOrderNo
            // 
            resources.ApplyResources(this.txtOrderNo, "txtOrderNo");
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // txtMessage
            // 
            resources.ApplyResources(this.txtMessage, "txtMessage");
            this.txtMessage.Name = "txtMessage";
            // 
            // chkDontRemember
            // 
            resources.ApplyResources(this.chkDontRemember, "chkDontRemember");
            this.chkDontRemember.BaseText = "Localization Error: text is not set";
            this.chkDontRemember.DefaultValue = null;
            this.chkDontRemember.LocalizeID = 60;
            this.chkDontRemember.Name = "chkDontRemember";
            this.chkDontRemember.UseVisualStyleBackColor = true;
            this.chkDontRemember.CheckedChanged += new System.EventHandler(this.OnDontRememberCheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Window;
            this.tabPage1.BaseText = "Localization Error: text is not set";
            this.tabPage1.Controls.Add(this.panelTips);
            this.tabPage1.Controls.Add(this.btnPaste);
            this.tabPage1.Controls.Add(this.btnEvaluate);
            this.tabPage1.Controls.Add(this.lblHardwareId);
            this.tabPage1.Controls.Add(this.btnRemove);
            this.tabPage1.Controls.Add(this.txtRegKey);
            this.tabPage1.Controls.Add(this.btnAdd);
            this.tabPage1.Controls.Add(this.lblRegKey);
            this.tabPage1.Controls.Add(this.listBoxPaths);
            this.tabPage1.Controls.Add(this.txtHardwareId);
            this.tabPage1.Controls.Add(this.lblPath);
            this.tabPage1.Controls.Add(this.btnRegister);
            this.tabPage1.DefaultValue = null;
            this.tabPage1.LocalizeID = 71;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // panelTips
            // 
            resources.ApplyResources(this.panelTips, "panelTips");
            this.panelTips.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelTips.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTips.Controls.Add(this.lblTip1);
            this.panelTips.Controls.Add(this.linkRegisterInfo);
            this.panelTips.Name = "panelTips";
            // 
            // lblTip1
            // 
            resources.ApplyResources(this.lblTip1, "lblTip1");
            this.lblTip1.BaseText = "Localization Error: text is not set";
            this.lblTip1.DefaultValue = null;
            this.lblTip1.LocalizeID = 69;
            this.lblTip1.Name = "lblTip1";
            // 
            // linkRegisterInfo
            // 
            resources.ApplyResources(this.linkRegisterInfo, "linkRegisterInfo");
            this.linkRegisterInfo.BaseText = "Localization Error: text is not set";
            this.linkRegisterInfo.DefaultValue = null;
            this.linkRegisterInfo.LocalizeID = 70;
            this.linkRegisterInfo.Name = "linkRegisterInfo";
            this.linkRegisterInfo.TabStop = true;
            this.linkRegisterInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // btnPaste
            // 
            resources.ApplyResources(this.btnPaste, "btnPaste");
            this.btnPaste.BaseText = "Localization Error: text is not set";
            this.btnPaste.DefaultValue = null;
            this.btnPaste.LocalizeID = 56;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.OnBtnPasteClick);
            // 
            // btnEvaluate
            // 
            resources.ApplyResources(this.btnEvaluate, "btnEvaluate");
            this.btnEvaluate.BaseText = "Localization Error: text is not set";
            this.btnEvaluate.DefaultValue = null;
            this.btnEvaluate.LocalizeID = 54;
            this.btnEvaluate.Name = "btnEvaluate";
            this.btnEvaluate.UseVisualStyleBackColor = true;
            this.btnEvaluate.Click += new System.EventHandler(this.OnBtnEvaluateClick);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Window;
            this.tabPage2.BaseText = "Localization Error: text is not set";
            this.tabPage2.Controls.Add(this.btnEvaluate2);
            this.tabPage2.Controls.Add(this.lblHowDidYouKnow);
            this.tabPage2.Controls.Add(this.txtHowDidYouKnow);
            this.tabPage2.Controls.Add(this.txtName);
            this.tabPage2.Controls.Add(this.btnSendRequest);
            this.tabPage2.Controls.Add(this.chkDontRemember);
            this.tabPage2.Controls.Add(this.txtEmail);
            this.tabPage2.Controls.Add(this.lblName);
            this.tabPage2.Controls.Add(this.txtOrderNo);
            this.tabPage2.Controls.Add(this.lblEmail);
            this.tabPage2.Controls.Add(this.lblOrderNo);
            this.tabPage2.Controls.Add(this.lblMessage);
            this.tabPage2.Controls.Add(this.txtMessage);
            this.tabPage2.DefaultValue = null;
            this.tabPage2.LocalizeID = 72;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // btnEvaluate2
            // 
            resources.ApplyResources(this.btnEvaluate2, "btnEvaluate2");
            this.btnEvaluate2.BaseText = "Localization Error: text is not set";
            this.btnEvaluate2.DefaultValue = null;
            this.btnEvaluate2.LocalizeID = 55;
            this.btnEvaluate2.Name = "btnEvaluate2";
            this.btnEvaluate2.UseVisualStyleBackColor = true;
            this.btnEvaluate2.Click += new System.EventHandler(this.OnBtnEvaluateClick);
            // 
            // lblHowDidYouKnow
            // 
            this.lblHowDidYouKnow.BaseText = "Localization Error: text is not set";
            this.lblHowDidYouKnow.DefaultValue = null;
            resources.ApplyResources(this.lblHowDidYouKnow, "lblHowDidYouKnow");
            this.lblHowDidYouKnow.LocalizeID = 63;
            this.lblHowDidYouKnow.Name = "lblHowDidYouKnow";
            // 
            // txtHowDidYouKnow
            // 
            resources.ApplyResources(this.txtHowDidYouKnow, "txtHowDidYouKnow");
            this.txtHowDidYouKnow.Name = "txtHowDidYouKnow";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // Main
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.Name = "Main";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.OnMainLoad);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panelTips.ResumeLayout(false);
            this.panelTips.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private NorraLio.Lib.LocalizableControls.LocalizableButton btnRegister;
        private System.Windows.Forms.TextBox txtHardwareId;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblHardwareId;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblRegKey;
        private System.Windows.Forms.TextBox txtRegKey;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ListBox listBoxPaths;
        private NorraLio.Lib.LocalizableControls.LocalizableButton btnAdd;
        private NorraLio.Lib.LocalizableControls.LocalizableButton btnRemove;
        private System.Windows.Forms.TextBox txtName;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblName;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private NorraLio.Lib.LocalizableControls.LocalizableButton btnSendRequest;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblOrderNo;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblMessage;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtMessage;
        private NorraLio.Lib.LocalizableControls.LocalizableCheckBox chkDontRemember;
        private System.Windows.Forms.TabControl tabControl1;
        private NorraLio.Lib.LocalizableControls.LocalizableTabPage tabPage1;
        private NorraLio.Lib.LocalizableControls.LocalizableTabPage tabPage2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private NorraLio.Lib.LocalizableControls.LocalizableButton btnEvaluate;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblTip1;
        private NorraLio.Lib.LocalizableControls.LocalizableButton btnPaste;
        private NorraLio.Lib.LocalizableControls.LocalizableLinkLabel linkRegisterInfo;
        private System.Windows.Forms.Panel panelTips;
        private NorraLio.Lib.LocalizableControls.LocalizableLabel lblHowDidYouKnow;
        private System.Windows.Forms.TextBox txtHowDidYouKnow;
        private NorraLio.Lib.LocalizableControls.LocalizableButton btnEvaluate2;
    }
}
