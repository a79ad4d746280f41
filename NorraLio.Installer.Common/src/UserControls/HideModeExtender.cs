/*
 * Hosts a choice between normal and hide mode, previews the parameter values each mode implies,
 * and records the choice in the installer context. Load and the normal-mode radio's CheckedChanged
 * both rebuild the preview from the current radio state. Both radios sit in one container, so
 * checking either unchecks the other, and that one handler sees every switch. SubmitChanges reads
 * the same radio state.
 */
using System;
using NorraLio.Installer.Common.Properties;
using NorraLio.Controls;
using NorraLio.Lib;
using System.Windows.Forms;

namespace NorraLio.Installer.Common.UserControls
{
    public partial class HideModeExtender : UserControl, IExpertExtender
    {
        /// <summary>
        /// The key to get a Hide Mode value from Installer.Instance.Context.
        /// </summary>
        public const string KeyHideMode = "UseHideMode";
        
        public HideModeExtender()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name of the tab in MDI Client.
        /// </summary>
        public string Title
        {
            get { return Resources.HideModeTabName; }
        }

        /// <summary>
        /// Returns the control itself as editor.
        /// </summary>
        public Control GetEditor()
        {
            return this;
        }

        /// <summary>
        /// Add a single parameter.
        /// </summary>
        public void SubmitChanges(InstallInfo installInfo)
        {
            // A null installInfo leaves the context untouched. Otherwise the argument is unused
            // and the result goes into the shared Installer.Instance.Context.
            if (installInfo == null) return;

            // Only hidden mode writes the key; choosing normal mode removes an earlier value, so
            // the processor keeps its defaults.
            if (UseHideMode)
            {
                Installer.Instance.Context[KeyHideMode] = UseHideMode;
            }
            else
            {
                Installer.Instance.Context.Remove(KeyHideMode);
            }
        }

        /// <summary>
        /// Reads only the hide radio. Normal mode is simply its complement.
        /// </summary>
        protected bool UseHideMode
        {
            get { return rbHideMode.Checked; }
        }

        private void rbNormalMode_CheckedChanged(object sender, EventArgs e)
        {
            // Fires when normal mode becomes checked or unchecked, so it also covers switching to
            // hide mode.
            PopulateTableSettings();
        }

        private void PopulateTableSettings()
        {
            if (UseHideMode)
            {
                SetValue(lblProvCopyPending, "false");
                SetValue(lblProvCopyModify, "false");
                SetValue(lblProcPendingBuyExecution, "true");
                SetValue(lblProcPendingSellExec, "true");
                SetValue(lblProcIgnoreSLTP, "true");

                // Stop-loss and take-profit rows are shown only in hide mode. Both branches still
                // write "0" into them.
                lblProcTakeProfitPips.Visible = true;
                lblProcStopLossPips.Visible = true;
                SetValue(lblProcStopLossPips, "0");
                SetValue(lblProcTakeProfitPips, "0");
            }
            else
            {
                SetValue(lblProvCopyPending, "true");
                SetValue(lblProvCopyModify, "true");
                SetValue(lblProcPendingBuyExecution, "false");
                SetValue(lblProcPendingSellExec, "false");
                SetValue(lblProcIgnoreSLTP, "false");

                lblProcTakeProfitPips.Visible = false;
                lblProcStopLossPips.Visible = false;
                SetValue(lblProcStopLossPips, "0");
                SetValue(lblProcTakeProfitPips, "0");
            }     
        }

        private void SetValue(Label label, string paramValue)
        {
            // For example, Tag "CopyPendingOrders" with "false" gives "CopyPendingOrders = false".
            label.Text = string.Format("{0} = {1}", label.Tag, paramValue);
        }

        private void HideModeExtender_Load(object sender, EventArgs e)
        {
            // Needed for the first fill, because the designer sets Checked before attaching
            // CheckedChanged.
            PopulateTableSettings();
        }
    }
}
