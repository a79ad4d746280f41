using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraLio.Controls;
using NorraLio.Lib;
using NorraLio.Lib.Localizator;

namespace NorraLio.Installer.Common.ExpertConfigurators
{
    /// <summary>
    /// Takes the MetaTrader 4 folder, currency pair suffix and lot multiplier of one expert and
    /// shows the editor of each extender on a tab of its own.
    /// </summary>
    public partial class CopierExpertConfiguratorBase : UserControl
    {
        #region Fields

        private readonly List<IExpertExtender> extenders = new List<IExpertExtender>();

        #endregion

        #region Constructors

        public CopierExpertConfiguratorBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised on every edit of a field.
        /// </summary>
        public event Action OnChanged;

        #endregion

        #region Properties

        public ExpertType ExpertType { get; set; }

        /// <summary>
        /// True while no folder is entered.
        /// </summary>
        public bool IsEmpty
        {
            get { return InstallPath.Length == 0; }
        }

        /// <summary>
        /// The folder holds terminal.exe and the lot multiplier parses.
        /// </summary>
        public bool IsValid
        {
            get { return Utils.IsMetaTraderFolder(InstallPath) && tbLotMultiplier.IsValid; }
        }

        /// <summary>
        /// Null while no folder is entered. The chart lies in the terminal's last profile: the one
        /// that already holds this expert, else a new one; an invalid entry gets no chart.
        /// </summary>
        public InstallInfo InstallInfo
        {
            get
            {
                if (IsEmpty)
                    return null;
                return new InstallInfo
                {
                    ExpertType = ExpertType,
                    InstallPath = InstallPath,
                    Suffix = tbSuffix.Text.Trim(),
                    LotMultiplier = tbLotMultiplier.Value.GetValueOrDefault(),
                    Chart = IsValid ? GetChart() : null
                };
            }
        }

        private string InstallPath
        {
            get { return tbFolder.Text.Trim(); }
        }

        #endregion

        #region Methods

        public void Init()
        {
            folderBrowserDialog.Description = Localizator.Instance.GetPhrase(ExpertsConfigurationPageExpr.PleaseSpecifyMt4Folder, "Please specify the MetaTrader 4 folder");
        }

        public void AddExtender(IExpertExtender extender)
        {
            Control editor = extender.GetEditor();
            editor.Dock = DockStyle.Fill;
            var tabPage = new TabPage(extender.Title);
            tabPage.Controls.Add(editor);
            tabControl.TabPages.Add(tabPage);
            extenders.Add(extender);
        }

        /// <summary>
        /// <paramref name="installInfo"/> may be null; each extender decides what that means.
        /// </summary>
        public void SubmitExtendersChanges(InstallInfo installInfo)
        {
            foreach (IExpertExtender extender in extenders)
                extender.SubmitChanges(installInfo);
        }

        private Chart GetChart()
        {
            var chartsWorker = new ChartsWorker(InstallPath);
            Chart chart = chartsWorker.GetChartByExpertName(ExpertType == ExpertType.SignalProcessor ? "SignalProcessor" : "SignalProvider");
            if (chart != null)
                return chart;
            chart = chartsWorker.CreateNewChart(chartsWorker.GetNameForTheNewChart());
            chart.IsNew = true;
            return chart;
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            errorProvider.SetError(tbFolder, IsEmpty || Utils.IsMetaTraderFolder(InstallPath) ? "" :
                Localizator.Instance.GetPhrase(ExpertsConfigurationPageExpr.InvalidPathMessage, "The path is invalid. Please select a MetaTrader 4 folder."));
            if (OnChanged != null)
                OnChanged();
        }

        private void OnLotMultiplierChanged()
        {
            OnFieldChanged(tbLotMultiplier, EventArgs.Empty);
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                tbFolder.Text = folderBrowserDialog.SelectedPath;
        }

        #endregion
    }
}
