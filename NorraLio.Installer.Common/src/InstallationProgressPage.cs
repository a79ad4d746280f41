/*
 * A wizard page that runs the installation when it is shown and reports its progress. On
 * activation it disables the wizard buttons, copies its three delegate properties into the shared
 * Installer instance, subscribes to that instance's progress and interruption events, and starts
 * Install. Progress events may arrive off the UI thread, so they are marshalled before the bar and
 * labels change. At 100 percent the page re-enables navigation and presses Next itself.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Lib.Localizator;
using NorraLio.Lib.LocalizableControls;

namespace NorraLio.Installer.Common
{
	public class InstallationProgressPage : InternalWizardPage	
	{
		/// <summary>
		/// Matches SetInfo's signature so BeginInvoke can queue it onto the UI thread.
		/// </summary>
		private delegate void SetInfoDelegate(int percentage, string progressInfo);
		private Panel panel1;
		private Label labelPercentage;
		private ProgressBar progressBar;
		private Label labelActionDetails;
		private NorraLio.Lib.LocalizableControls.LocalizableLabel labelActionTitle;
		private GetFilesToCopyDelegate getFilesToCopy;
		private InitExpertDelegate initSignalProvider;
		private InitExpertDelegate initSignalProcessor;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InstallationProgressPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Runs after InitializeComponent because the label must already exist, replacing its
			// text with the localized phrase.
			TranslatePage();
		}

		private void TranslatePage()
		{
			labelActionTitle.Text = Localizator.Instance.GetPhrase(InstallationProgressPageExpr.CurrentAction, "Current action:");
		}

		/// <summary>
		/// Must be set before the page becomes active, since OnSetActive copies the current value
		/// then.
		/// </summary>
		public GetFilesToCopyDelegate GetFilesToCopy
		{
			get { return this.getFilesToCopy; }
			set { this.getFilesToCopy = value; }
		}

		public InitExpertDelegate InitSignalProvider
		{
			get { return this.initSignalProvider; }
			set { this.initSignalProvider = value; }
		}

		public InitExpertDelegate InitSignalProcessor
		{
			get { return this.initSignalProcessor; }
			set { this.initSignalProcessor = value; }
		}

		private void SetInfo(int percentage, string progressInfo)
		{
			progressBar.Value = percentage;
			
			// For example, 42 is shown as "42 %".
			labelPercentage.Text = percentage.ToString("# '%'");
			
			System.Diagnostics.Debug.Assert(progressInfo != null);
			
			labelActionDetails.Text = progressInfo;
			
			// Only exactly 100 counts as finished, enabling Next and Cancel and advancing the
			// wizard.
			if (percentage == 100)
			{
				this.SetWizardButtons(WizardButtons.Next);
				
				this.EnableCancelButton(true);
				
				this.PressButton(WizardButtons.Next);
			}
		}

		private void OnSetActive(object sender, CancelEventArgs e)
		{
			// The buttons stay locked while installing, so the user cannot leave mid-install.
			this.SetWizardButtons(WizardButtons.None);
			this.EnableCancelButton(false);

			Installer.Instance.GetFilesToCopy = this.GetFilesToCopy;
			Installer.Instance.InitSignalProcessor = this.InitSignalProcessor;
			Installer.Instance.InitSignalProvider = this.InitSignalProvider;

			Installer.Instance.InstallProgressChanged += new ProgressChangedEventHandler(OnInstallProgressChanged);
			Installer.Instance.InstallInterrupted += new EventHandler(OnInstallerInterrupted);
			Installer.Instance.Install();
		}
		
		private void OnInstallerInterrupted(object sender, EventArgs e)
		{
			// Only Cancel comes back, and Next stays disabled after an interruption.
			this.EnableCancelButton(true);
		}

		private void OnInstallProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			int progressPercentage = e.ProgressPercentage;
			// A non-string UserState becomes null here, which trips the assertion in SetInfo in
			// debug builds.
			string userState = e.UserState as string;

			if (this.InvokeRequired)
			{
				// BeginInvoke queues the update without blocking the thread that raised the event.
				this.BeginInvoke(new SetInfoDelegate(SetInfo), new object[] {progressPercentage, userState});
			}
			else
			{
				SetInfo(progressPercentage, userState);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallationProgressPage));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelActionDetails = new System.Windows.Forms.Label();
            this.labelActionTitle = new NorraLio.Lib.LocalizableControls.LocalizableLabel();
            this.labelPercentage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // banner
            // 
            resources.ApplyResources(this.banner, "banner");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelActionDetails);
            this.panel1.Controls.Add(this.labelActionTitle);
            this.panel1.Controls.Add(this.labelPercentage);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Name = "panel1";
            // 
            // labelActionDetails
            // 
            resources.ApplyResources(this.labelActionDetails, "labelActionDetails");
            this.labelActionDetails.Name = "labelActionDetails";
            // 
            // labelActionTitle
            // 
            resources.ApplyResources(this.labelActionTitle, "labelActionTitle");
            this.labelActionTitle.DefaultValue = "Current action:";
            this.labelActionTitle.LocalizeID = ((int)(NorraLio.Lib.Localizator.InstallationProgressPageExpr.CurrentAction));
            this.labelActionTitle.Name = "labelActionTitle";
            // 
            // labelPercentage
            // 
            resources.ApplyResources(this.labelPercentage, "labelPercentage");
            this.labelPercentage.Name = "labelPercentage";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // InstallationProgressPage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Name = "InstallationProgressPage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.OnSetActive);
            this.Controls.SetChildIndex(this.banner, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
