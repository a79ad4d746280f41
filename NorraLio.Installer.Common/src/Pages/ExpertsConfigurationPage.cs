/*
 * Wizard page that collects one signal provider install path and one or more signal processor
 * paths, each in its own group box. Callers may set a provider and a processor custom configurator
 * before Load; OnPageLoad reads them to attach extenders and decide how many processor boxes to
 * build, then initialises the configurators. Each configurator's change event reruns ValidateAll,
 * which shows a page-level error on the sidebar and enables Next only when paths are set, distinct
 * and valid. On Next the page offers to kill terminals running from the chosen folders. It then
 * registers an install action that rewrites the provider's SignalProvider.dat and stores all
 * install infos in the installer context for later pages.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using NorraLio.Controls;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Lib;
using NorraLio.Lib.Forms;
using NorraLio.Lib.Localizator;
using NorraLio.Installer.Common.ExpertConfigurators;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
#endregion

namespace NorraLio.Installer.Common.Pages {
    /// <summary>
    /// Implement page of wizard, that collects MT4 experts install paths from user
    /// </summary>
    public class ExpertsConfigurationPage : ExternalWizardPage {
        #region Private members

        private bool _useCustomProcessorGBHeight = false;

        /// <summary>
        /// When true, processor boxes take CustomProcessorGBHeight instead of the provider box's
        /// height; their width always follows the provider box.
        /// </summary>
        protected bool UseCustomProcessorGbHeight {
            get { return _useCustomProcessorGBHeight; }
            set { _useCustomProcessorGBHeight = value; }
        }

        /// <summary>
        /// Read only when UseCustomProcessorGbHeight is true; a derived page sets both in its
        /// constructor.
        /// </summary>
        protected int CustomProcessorGBHeight { get; set; }

        /// <summary>
        /// Both stay null unless the Set methods are called. Null means no provider extenders, one
        /// processor box and no processor extenders.
        /// </summary>
        private IProviderCustomConfigurator providerCustomConfigurator;
        private IProcessorCustomConfigurator processorCustomConfigurator;

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Panel expertsPanel;
        private NorraLio.Lib.LocalizableControls.LocalizableGroupBox groupProvider;
        private NorraLio.Installer.Common.ExpertConfigurators.SignalProviderConfigurator signalProviderConfigurator;
        private System.Windows.Forms.ErrorProvider errorProvider1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Public members

        /// <summary>
        /// Initializes a new instance of the ExpertsConfigurationPage class
        /// </summary>
        public ExpertsConfigurationPage() {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }

        #endregion

      
        #region Private members

        /// <summary>
        /// Checks paths only: the provider must have an install path, and no processor may share it
        /// or another processor's path. At least one usable processor path must exist; the first
        /// rule broken is returned as the error.
        /// </summary>
        private ValidationError AreAllExpertsValid() {
            if (signalProviderConfigurator.InstallInfo == null ||
                    string.IsNullOrEmpty(signalProviderConfigurator.InstallInfo.InstallPath))
                return ValidationError.GetError(Localizator.Instance.GetPhrase(ExpertsConfigurationPageExpr.SignalProviderPathIsInvalid, "SignalProvider path is invalid"));
            // Normalised with GetFullPath, so a processor path written in another form that
            // resolves to the same folder still clashes with the provider.
            string providerPath = Path.GetFullPath(signalProviderConfigurator.InstallInfo.InstallPath);

            StringCollection installPaths = new StringCollection();
            foreach (SignalProcessorConfigurator expertControl in Utils.EnumControls<SignalProcessorConfigurator>(expertsPanel)) {
                string controlPath = expertControl.InstallInfo != null ? expertControl.InstallInfo.InstallPath : null;
                // Processors that are invalid or have no path are skipped here; ValidateAll judges
                // their validity separately.
                if (!expertControl.IsValid || string.IsNullOrEmpty(controlPath))
                    continue;

                // A clash with the provider compares full paths, and a clash between processors is
                // an exact string match. Two processors both set to D:\T1 fail on the second one.
                if (providerPath == Path.GetFullPath(controlPath) || installPaths.Contains(controlPath))
                    return ValidationError.GetError(Localizator.Instance.GetPhrase(ExpertsConfigurationPageExpr.AllPathsShouldBeUnique, "All paths should be unique"));
                installPaths.Add(controlPath);
            }

            // If no processor has a usable path, for instance because every processor box is
            // empty, the page reports an error and Next stays disabled.
            if (installPaths.Count == 0) {
                return ValidationError.GetError(Localizator.Instance.GetPhrase(ExpertsConfigurationPageExpr.SelectPrcessorPath, "Please select processor path"));
            }

            return ValidationError.NoError();
        }

       

        private string ProviderGroupBoxName
        {
            get
            {
                // GetType() gives the runtime type, so a derived page passes its own type; a null
                // result falls back to the English name.
                string value = Utils.GetStringResource(GetType(), "SignalProviderGroupBoxName");
                return value == null ? "Signal Provider" : value;
            }
        }

        private string ProcessorGroupBoxName
        {
            get
            {
                string value = Utils.GetStringResource(GetType(), "SignalProcessorGroupBoxName");
                return value == null ? "Signal Processor" : value;
            }
        }
        

        /// <summary>
        /// On entry only Back is enabled; ValidateAll enables Next once a configurator change
        /// reports a valid state.
        /// </summary>
        private void OnSetActive(object sender, System.ComponentModel.CancelEventArgs e) {
            SetWizardButtons(WizardButtons.Back);
        }

        private void OnPageLoad(object sender, EventArgs e)
        {

            // Custom configurators must be set before Load, because they are read only during this
            // handler.
            if (providerCustomConfigurator != null)
            {
                foreach (IExpertExtender extender in providerCustomConfigurator.GetExtenders())
                {
                    signalProviderConfigurator.AddExtender(extender);
                }
            }

            signalProviderConfigurator.OnChanged += ValidateAll;

            // Calc the panel size and location
            int pGBStartYPos = 2 * groupProvider.Location.Y + groupProvider.Size.Height;

            // The processor boxes start below the provider box, leaving a gap equal to the
            // provider's top offset.
            int processorsCount = GetProcessorsCount();
            // GetProcessorExtenders is an iterator, so each foreach over it calls
            // processorCustomConfigurator.GetExtenders() again, once per processor box.
            IEnumerable<IExpertExtender> processorExtenders = GetProcessorExtenders();
            Size processorGBSize = GetProcessorGroupBoxSize(groupProvider.Size);

            // Boxes are stacked one pixel apart. With the provider at Y=10 and height 200, the
            // first box is at 220, the next at 421, then 622.
            for (int i = 0, yLocation = pGBStartYPos; i < processorsCount; i++, yLocation += (processorGBSize.Height + 1))
            {
                GroupBox gb = new GroupBox
                {
                    Text = string.Format("{0} {1}", ProcessorGroupBoxName, i + 1),
                    Location = new Point(groupProvider.Location.X, yLocation),
                    Padding = groupProvider.Padding,
                    Margin = groupProvider.Margin,
                    Anchor = groupProvider.Anchor
                };
                gb.Width = processorGBSize.Width;
                gb.Height = processorGBSize.Height;

                // Tag holds the zero-based index of the processor box.
                SignalProcessorConfigurator spConfigurator = new SignalProcessorConfigurator
                {
                    Dock = DockStyle.Fill,
                    Tag = i
                };


                foreach (IExpertExtender extender in processorExtenders)
                {
                    spConfigurator.AddExtender(extender);
                }

                spConfigurator.OnChanged += ValidateAll;
                gb.Controls.Add(spConfigurator);
                expertsPanel.Controls.Add(gb);
            }

            // Index 1 is the only processor box, because InitializeComponent added groupProvider
            // to expertsPanel first. A lone box gets the plain name without a number.
            if (processorsCount == 1)
            {
                GroupBox gb = expertsPanel.Controls[1] as GroupBox;
                Debug.Assert(gb != null);
                gb.Text = ProcessorGroupBoxName;
            }

            // provider groupbox changes
            groupProvider.Text = ProviderGroupBoxName;
            
            
            // init all groupboxes and configurators
            InitAllConfigurators();
        }

        /// <summary>
        /// Calls Init on each configurator that GetAllExpertsConfigurators finds, after all
        /// processor boxes have been added.
        /// </summary>
        private void InitAllConfigurators()
        {
            foreach (var configurator in GetAllExpertsConfigurators())
            {
                configurator.Init();
            }
        }

        private Size GetProcessorGroupBoxSize(Size providerGBSize)
        {
            if (_useCustomProcessorGBHeight)
            {
                return new Size(providerGBSize.Width, CustomProcessorGBHeight);
            }
             return providerGBSize;

        }

        private IEnumerable<IExpertExtender> GetProcessorExtenders()
        {
            if (processorCustomConfigurator != null)
            {
                IEnumerable<IExpertExtender> extenders = processorCustomConfigurator.GetExtenders();
                if (extenders != null)
                {
                    foreach (IExpertExtender extender in extenders)
                    {
                        yield return extender;
                    }
                }
            }
        }

        /// <summary>
        /// Without a processor configurator the page shows one box. A Count of 0 builds none, and
        /// AreAllExpertsValid then always reports a missing processor path.
        /// </summary>
        private int GetProcessorsCount()
        {
            return processorCustomConfigurator == null ? 1 : processorCustomConfigurator.Count;
        }
        

        /// <summary>
        /// Next is enabled only if the path check passes and every non-empty configurator reports
        /// IsValid. Empty ones are ignored, so an unused box does not block the page.
        /// </summary>
        private void ValidateAll()
        {
            ValidationError providerError = AreAllExpertsValid();
            ShowError(providerError);

            bool isValid = !providerError.HasError;

            foreach (CopierExpertConfiguratorBase conf in GetAllExpertsConfigurators())
            {
                if (!conf.IsEmpty)
                    isValid = isValid && conf.IsValid;
            }

            SetWizardButtons(isValid ? WizardButtons.Back | WizardButtons.Next : WizardButtons.Back);
        }

        private IEnumerable<CopierExpertConfiguratorBase> GetAllExpertsConfigurators()
        {
            return Utils.EnumControls<CopierExpertConfiguratorBase>(expertsPanel);
        }

        /// <summary>
        /// The error icon sits at the sidebar's top right; when there is no error, every icon from
        /// this provider is cleared.
        /// </summary>
        private void ShowError(ValidationError error)
        {
                if (error.HasError)
                {
                    errorProvider1.SetError(sidebar, error.Message);
                    errorProvider1.SetIconAlignment(sidebar, ErrorIconAlignment.TopRight);
                }
                else
                {
                    errorProvider1.Clear();
                }
        }

        /// <summary>
        /// Runs as an install action whose parameter is the provider install path. It reads orders
        /// from experts\files\SignalProvider.dat under that path, e.g. C:\T gives
        /// C:\T\experts\files\SignalProvider.dat. It calls AddFakeAccountNumberIfNecessary on each
        /// order and writes the file back; a null read leaves the file untouched.
        /// </summary>
        private void UpdateAccNumInSignalProviderDat(object param)
        {
            if (!(param is string))
            {
                MagicMB msgb = new MagicMB("Error: Incorrect action parameter. This is not fatal error but pelase " +
                    "contact us at support@vendor.example to resolve this.", "Error", Lib.Forms.MessageType.Error);
                msgb.ShowDialog();
            }
            var providerInstallPath = param as string;
            var signalProviderDatFilePath = Path.Combine(providerInstallPath, "experts", "files", "SignalProvider.dat");
            var providerOrders = ProviderOrdersInfo.ReadFromFile(signalProviderDatFilePath);

            if (providerOrders == null)
            {
                return;
            }
            foreach (ProviderOrderInfo orderInfo in providerOrders)
            {
                orderInfo.AddFakeAccountNumberIfNecessary();
            }
            ProviderOrdersInfo.WriteToFile(signalProviderDatFilePath, providerOrders);
        }

        /// <summary>
        /// Running terminals are checked first, before anything is recorded. The provider's info
        /// heads the list, and processors without install info are left out.
        /// </summary>
        private void OnNext(object sender, WizardPageEventArgs e)
        {
            TestRunningMTs();
            
            // collect all install infos
            InstallInfo provInstallInfo = signalProviderConfigurator.InstallInfo;
            Collection<InstallInfo> installInfos = new Collection<InstallInfo>
            {
                provInstallInfo
            };
            SetInstallerActions(provInstallInfo);

            // Extenders submit their changes into each install info before the list is published.
            signalProviderConfigurator.SubmitExtendersChanges(provInstallInfo);
            foreach (SignalProcessorConfigurator processorControl in Utils.EnumControls<SignalProcessorConfigurator>(expertsPanel))
            {
                InstallInfo processorInstallInfo = processorControl.InstallInfo;
                processorControl.SubmitExtendersChanges(processorInstallInfo);
                if (processorInstallInfo != null) installInfos.Add(processorInstallInfo);
            }


            // FinishPage.OnFinish reads this key to decide which terminals to start.
            Installer.Instance.Context["InstallInfos"] = installInfos;
        }

        /// <summary>
        /// Only non-empty configurators are checked, using the full path of terminal.exe in their
        /// folder. If any terminal is running the user is asked once, and answering No continues
        /// without closing anything.
        /// </summary>
        private void TestRunningMTs()
        {
            var processesList = new List<Process>();
            foreach (CopierExpertConfiguratorBase exp in GetAllExpertsConfigurators())
            {
                if (exp.IsEmpty) continue;
                var path = exp.InstallInfo.InstallPath;
                var fullTermPath = Path.Combine(path, "terminal.exe"); // had to add explicitly terminal.exe
                Process p = GetProcessByPath(fullTermPath);
                if (p != null)
                {
                    processesList.Add(p);
                }
            }
            if (processesList.Count != 0)
            {
                if (new MagicMB("MetaTrader terminal is running. Do you want close all termianals before proceed?", "",
                        Lib.Forms.MessageType.Warning)
                        .AskYesNo() == DialogResult.Yes)
                    CloseRunningMtProcesses(processesList);
            }
        }

        /// <summary>
        /// Kill ends each process at once; the method does not wait for it to exit.
        /// </summary>
        private void CloseRunningMtProcesses(List<Process> listOfRunningMTs)
        {
            foreach (var process in listOfRunningMTs)
            {
                process.Kill();
            }
        }

        /// <summary>
        /// Returns the first process whose main module file name equals path exactly, or null if
        /// none does. Reading MainModule throws for processes that cannot be inspected; those are
        /// skipped, but ThreadAbortException is rethrown. The returned process is not disposed
        /// here.
        /// </summary>
        public Process GetProcessByPath(string path)
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (process.MainModule.FileName == path)
                    {
                        return process;
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch (Exception)
                {
                }
                // A process that is not returned is released at once.
                process.Dispose();
            }
            return null;
        }

        /// <summary>
        /// The list is replaced rather than appended to, so going Back and pressing Next again
        /// leaves one action, not several.
        /// </summary>
        private void SetInstallerActions(InstallInfo provInstallInfo)
        {
            Installer.Instance.InstallActions = new List<InstallAction>();

            InstallAction ia = new InstallAction();
            ia.Action += UpdateAccNumInSignalProviderDat;
            ia.Param = provInstallInfo.InstallPath;
            Installer.Instance.InstallActions.Add(ia);
        }


        /// <summary>
        /// Must be called before the page loads, since the value is read only during OnPageLoad.
        /// </summary>
        public void SetProcessorCustomConfigurator(IProcessorCustomConfigurator processorConfigurator)
        {
            processorCustomConfigurator = processorConfigurator;
        }

        public void SetProviderCustomConfigurator(IProviderCustomConfigurator providerConfigurator)
        {
            providerCustomConfigurator = providerConfigurator;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Visual Learning Components Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpertsConfigurationPage));
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.expertsPanel = new System.Windows.Forms.Panel();
            this.groupProvider = new NorraLio.Lib.LocalizableControls.LocalizableGroupBox();
            this.signalProviderConfigurator = new NorraLio.Installer.Common.ExpertConfigurators.SignalProviderConfigurator();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.expertsPanel.SuspendLayout();
            this.groupProvider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // sidebar
            // 
            resources.ApplyResources(this.sidebar, "sidebar");
            // 
            // expertsPanel
            // 
            resources.ApplyResources(this.expertsPanel, "expertsPanel");
            this.expertsPanel.Controls.Add(this.groupProvider);
            this.expertsPanel.Name = "expertsPanel";
            // 
            // groupProvider
            // 
            resources.ApplyResources(this.groupProvider, "groupProvider");
            this.groupProvider.BaseText = "Localization Error: text is not set";
            this.groupProvider.Controls.Add(this.signalProviderConfigurator);
            this.groupProvider.DefaultValue = null;
            this.groupProvider.LocalizeID = -1;
            this.groupProvider.Name = "groupProvider";
            this.groupProvider.TabStop = false;
            // 
            // signalProviderConfigurator
            // 
            resources.ApplyResources(this.signalProviderConfigurator, "signalProviderConfigurator");
            this.signalProviderConfigurator.BackColor = System.Drawing.Color.Transparent;
            this.signalProviderConfigurator.ExpertType = NorraLio.Lib.ExpertType.SignalProvider;
            this.signalProviderConfigurator.Name = "signalProviderConfigurator";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ExpertsConfigurationPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.expertsPanel);
            this.Name = "ExpertsConfigurationPage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.OnSetActive);
            this.WizardNext += new NorraLio.Controls.Wizard.UI.WizardPageEventHandler(this.OnNext);
            this.Load += new System.EventHandler(this.OnPageLoad);
            this.Controls.SetChildIndex(this.expertsPanel, 0);
            this.Controls.SetChildIndex(this.sidebar, 0);
            this.expertsPanel.ResumeLayout(false);
            this.groupProvider.ResumeLayout(false);
            this.groupProvider.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
    

}
