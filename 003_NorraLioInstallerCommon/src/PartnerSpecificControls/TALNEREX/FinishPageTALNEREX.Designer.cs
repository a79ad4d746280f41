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
            this.tplNowYouCanEnjoy = new System.Windows.Forms.TableLayoutPanel();
            this.tplVisitTALNEREXSite = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            this.tplNowYouCanEnjoy.SuspendLayout();
            this.tplVisitTALNEREXSite.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tplVisitTALNEREXSite);
            this.panel1.Controls.Add(this.tplNowYouCanEnjoy);
            this.panel1.Controls.SetChildIndex(this.tplNowYouCanEnjoy, 0);
            this.panel1.Controls.SetChildIndex(this.tplVisitTALNEREXSite, 0);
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
            // tplNowYouCanEnjoy
            // 
            resources.ApplyResources(this.tplNowYouCanEnjoy, "tplNowYouCanEnjoy");
            this.tplNowYouCanEnjoy.Controls.Add(this.label3, 0, 0);
            this.tplNowYouCanEnjoy.Name = "tplNowYouCanEnjoy";
            // 
            // tplVisitTALNEREXSite
            // 
            resources.ApplyResources(this.tplVisitTALNEREXSite, "tplVisitTALNEREXSite");
            this.tplVisitTALNEREXSite.Controls.Add(this.label4, 0, 0);
            this.tplVisitTALNEREXSite.Controls.Add(this.linkTALNEREXSite, 1, 0);
            this.tplVisitTALNEREXSite.Name = "tplVisitTALNEREXSite";
            // 
            // FinishPageTALNEREX
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FinishPageTALNEREX";
            this.panel1.ResumeLayout(false);
            this.tplNowYouCanEnjoy.ResumeLayout(false);
            this.tplNowYouCanEnjoy.PerformLayout();
            this.tplVisitTALNEREXSite.ResumeLayout(false);
            this.tplVisitTALNEREXSite.PerformLayout();
            this.ResumeLayout(false);

		}
        private System.Windows.Forms.LinkLabel linkTALNEREXSite;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tplVisitTALNEREXSite;
        private System.Windows.Forms.TableLayoutPanel tplNowYouCanEnjoy;


		#endregion
	}
}
