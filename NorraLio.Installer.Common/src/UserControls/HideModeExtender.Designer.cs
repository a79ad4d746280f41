namespace NorraLio.Installer.Common.UserControls
{
    partial class HideModeExtender
    {
        private System.Windows.Forms.RadioButton rbNormalMode;
        private System.Windows.Forms.RadioButton rbHideMode;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.TableLayoutPanel tlpSettings;
        private System.Windows.Forms.Label lblProviderHeader;
        private System.Windows.Forms.Label lblProcTakeProfitPips;
        private System.Windows.Forms.Label lblProcStopLossPips;
        private System.Windows.Forms.Label lblProcIgnoreSLTP;
        private System.Windows.Forms.Label lblProcPendingSellExec;
        private System.Windows.Forms.Label lblProvCopyModify;
        private System.Windows.Forms.Label lblProcPendingBuyExecution;
        private System.Windows.Forms.Label lblProvCopyPending;
        private System.Windows.Forms.Label lblProcessor;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HideModeExtender));
            this.rbNormalMode = new System.Windows.Forms.RadioButton();
            this.rbHideMode = new System.Windows.Forms.RadioButton();
            this.lblTip = new System.Windows.Forms.Label();
            this.tlpSettings = new System.Windows.Forms.TableLayoutPanel();
            this.lblProcTakeProfitPips = new System.Windows.Forms.Label();
            this.lblProcStopLossPips = new System.Windows.Forms.Label();
            this.lblProcIgnoreSLTP = new System.Windows.Forms.Label();
            this.lblProcPendingSellExec = new System.Windows.Forms.Label();
            this.lblProvCopyModify = new System.Windows.Forms.Label();
            this.lblProcPendingBuyExecution = new System.Windows.Forms.Label();
            this.lblProvCopyPending = new System.Windows.Forms.Label();
            this.lblProcessor = new System.Windows.Forms.Label();
            this.lblProviderHeader = new System.Windows.Forms.Label();
            this.tlpSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbNormalMode
            // 
            resources.ApplyResources(this.rbNormalMode, "rbNormalMode");
            this.rbNormalMode.Checked = true;
            this.rbNormalMode.Name = "rbNormalMode";
            this.rbNormalMode.TabStop = true;
            this.rbNormalMode.UseVisualStyleBackColor = true;
            this.rbNormalMode.CheckedChanged += new System.EventHandler(this.rbNormalMode_CheckedChanged);
            // 
            // rbHideMode
            // 
            resources.ApplyResources(this.rbHideMode, "rbHideMode");
            this.rbHideMode.Name = "rbHideMode";
            this.rbHideMode.UseVisualStyleBackColor = true;
            // 
            // lblTip
            // 
            resources.ApplyResources(this.lblTip, "lblTip");
            this.lblTip.Name = "lblTip";
            // 
            // tlpSettings
            // 
            resources.ApplyResources(this.tlpSettings, "tlpSettings");
            this.tlpSettings.Controls.Add(this.lblProcTakeProfitPips, 1, 5);
            this.tlpSettings.Controls.Add(this.lblProcStopLossPips, 1, 4);
            this.tlpSettings.Controls.Add(this.lblProcIgnoreSLTP, 1, 3);
            this.tlpSettings.Controls.Add(this.lblProcPendingSellExec, 1, 2);
            this.tlpSettings.Controls.Add(this.lblProvCopyModify, 0, 2);
            this.tlpSettings.Controls.Add(this.lblProcPendingBuyExecution, 1, 1);
            this.tlpSettings.Controls.Add(this.lblProvCopyPending, 0, 1);
            this.tlpSettings.Controls.Add(this.lblProcessor, 1, 0);
            this.tlpSettings.Controls.Add(this.lblProviderHeader, 0, 0);
            this.tlpSettings.Name = "tlpSettings";
            // 
            // lblProcTakeProfitPips
            // 
            resources.ApplyResources(this.lblProcTakeProfitPips, "lblProcTakeProfitPips");
            this.lblProcTakeProfitPips.Name = "lblProcTakeProfitPips";
            this.lblProcTakeProfitPips.Tag = "TakeProfitPips";
            // 
            // lblProcStopLossPips
            // 
            resources.ApplyResources(this.lblProcStopLossPips, "lblProcStopLossPips");
            this.lblProcStopLossPips.Name = "lblProcStopLossPips";
            this.lblProcStopLossPips.Tag = "StopLossPips";
            // 
            // lblProcIgnoreSLTP
            // 
            resources.ApplyResources(this.lblProcIgnoreSLTP, "lblProcIgnoreSLTP");
            this.lblProcIgnoreSLTP.Name = "lblProcIgnoreSLTP";
            this.lblProcIgnoreSLTP.Tag = "Ignore_SL_TP_ForMarketOrders";
            // 
            // lblProcPendingSellExec
            // 
            resources.ApplyResources(this.lblProcPendingSellExec, "lblProcPendingSellExec");
            this.lblProcPendingSellExec.Name = "lblProcPendingSellExec";
            this.lblProcPendingSellExec.Tag = "ProcessPendingSellExecution";
            // 
            // lblProvCopyModify
            // 
            resources.ApplyResources(this.lblProvCopyModify, "lblProvCopyModify");
            this.lblProvCopyModify.Name = "lblProvCopyModify";
            this.lblProvCopyModify.Tag = "CopyModifyOrders";
            // 
            // lblProcPendingBuyExecution
            // 
            resources.ApplyResources(this.lblProcPendingBuyExecution, "lblProcPendingBuyExecution");
            this.lblProcPendingBuyExecution.Name = "lblProcPendingBuyExecution";
            this.lblProcPendingBuyExecution.Tag = "ProcessPendingBuyExecution";
            // 
            // lblProvCopyPending
            // 
            resources.ApplyResources(this.lblProvCopyPending, "lblProvCopyPending");
            this.lblProvCopyPending.Name = "lblProvCopyPending";
            this.lblProvCopyPending.Tag = "CopyPendingOrders";
            // 
            // lblProcessor
            // 
            resources.ApplyResources(this.lblProcessor, "lblProcessor");
            this.lblProcessor.Name = "lblProcessor";
            // 
            // lblProviderHeader
            // 
            resources.ApplyResources(this.lblProviderHeader, "lblProviderHeader");
            this.lblProviderHeader.Name = "lblProviderHeader";
            this.lblProviderHeader.Tag = "";
            // 
            // HideModeExtender
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpSettings);
            this.Controls.Add(this.rbHideMode);
            this.Controls.Add(this.rbNormalMode);
            this.Controls.Add(this.lblTip);
            this.Name = "HideModeExtender";
            this.Load += new System.EventHandler(this.HideModeExtender_Load);
            this.tlpSettings.ResumeLayout(false);
            this.tlpSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
