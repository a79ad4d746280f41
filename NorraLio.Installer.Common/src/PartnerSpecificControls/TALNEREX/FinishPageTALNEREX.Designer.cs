namespace NorraLio.Installer.Common.PartnerSpecificControls.TALNEREX
{
	partial class FinishPageTALNEREX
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinishPageTALNEREX));
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.linkTALNEREXSite = new System.Windows.Forms.LinkLabel();
            this.tlpNowYouCanEnjoy = new System.Windows.Forms.TableLayoutPanel();
            this.tlpVisitTALNEREXSite = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            this.tlpNowYouCanEnjoy.SuspendLayout();
            this.tlpVisitTALNEREXSite.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tlpVisitTALNEREXSite);
            this.panel1.Controls.Add(this.tlpNowYouCanEnjoy);
            this.panel1.Controls.SetChildIndex(this.tlpNowYouCanEnjoy, 0);
            this.panel1.Controls.SetChildIndex(this.tlpVisitTALNEREXSite, 0);
            resources.ApplyResources(this.sidebar, "sidebar");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // linkTALNEREXSite
            // 
            resources.ApplyResources(this.linkTALNEREXSite, "linkTALNEREXSite");
            this.linkTALNEREXSite.Name = "linkTALNEREXSite";
            this.linkTALNEREXSite.TabStop = true;
            this.linkTALNEREXSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // tlpNowYouCanEnjoy
            // 
            resources.ApplyResources(this.tlpNowYouCanEnjoy, "tlpNowYouCanEnjoy");
            this.tlpNowYouCanEnjoy.Controls.Add(this.label3, 0, 0);
            this.tlpNowYouCanEnjoy.Name = "tlpNowYouCanEnjoy";
            // 
            // tlpVisitTALNEREXSite
            // 
            resources.ApplyResources(this.tlpVisitTALNEREXSite, "tlpVisitTALNEREXSite");
            this.tlpVisitTALNEREXSite.Controls.Add(this.label4, 0, 0);
            this.tlpVisitTALNEREXSite.Controls.Add(this.linkTALNEREXSite, 1, 0);
            this.tlpVisitTALNEREXSite.Name = "tlpVisitTALNEREXSite";
            // 
            // FinishPageTALNEREX
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FinishPageTALNEREX";
            this.panel1.ResumeLayout(false);
            this.tlpNowYouCanEnjoy.ResumeLayout(false);
            this.tlpNowYouCanEnjoy.PerformLayout();
            this.tlpVisitTALNEREXSite.ResumeLayout(false);
            this.tlpVisitTALNEREXSite.PerformLayout();
            this.ResumeLayout(false);

		}
        private System.Windows.Forms.LinkLabel linkTALNEREXSite;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tlpVisitTALNEREXSite;
        private System.Windows.Forms.TableLayoutPanel tlpNowYouCanEnjoy;


		#endregion
	}
}
