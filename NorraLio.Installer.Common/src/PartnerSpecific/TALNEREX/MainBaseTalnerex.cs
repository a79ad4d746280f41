/*
 * Builds the paid signal-processor and signal-provider experts for the installer and, when the
 * installer context holds a "UseHideMode" entry, adjusts their order-handling flags. The processor
 * path also attaches per-system risk percentages from the install info's custom properties and
 * sets the allowed comments from them. All hide-mode decisions read the shared
 * Installer.Instance.Context. IsHideModeSet must be checked before GetHideModeSetting, because the
 * read casts the entry without checking that it exists.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using NorraLio.Lib;
using NorraLio.Lib.Experts;
using NorraLio.Lib.Experts.FieldTypes;

namespace NorraLio.Installer.Common.PartnerSpecific.TALNEREX
{
    public class MainBaseTalnerex : MainBase
    {
        private Container components = null;

        public MainBaseTalnerex()
        {
            InitializeComponent();
        }

        protected static Expert InitSignalProcessorTALNEREX(InstallInfo installInfo)
        {
            var sigProc = GetSignalProcessor_Paid(installInfo);

            // An empty custom-property collection returns the processor unchanged, so hide mode is
            // not applied either.
            if (installInfo.CustomProperties.Count != 0)
            {
                // The as-cast gives null if the entry has another type, and Debug.Assert only
                // checks in debug builds.
                var systems = installInfo.CustomProperties["SignalsSystems"] as SystemSpecificRiskPercentages;
                Debug.Assert(systems != null);

                if (IsHideModeSet())
                {
                    InitHideModeProcessor(GetHideModeSetting(), sigProc);
                }

                // Hide-mode setup runs first, then risk percentages and allowed comments are set
                // from the same systems object.
                sigProc.SystemSpecificRiskPercentages = systems;
                sigProc.AllowedComments = systems.GetAllowedSystemsCSV();
            }

            return sigProc;
        }

        static private bool GetHideModeSetting()
        {
            // Unboxing throws if the key is missing or the value is not a bool, so callers test
            // IsHideModeSet first.
            return (bool) Installer.Instance.Context["UseHideMode"];
        }

        static private bool IsHideModeSet()
        {
            return Installer.Instance.Context.Contains("UseHideMode");
        }

        static private void InitHideModeProcessor(bool useHideMode, SignalProcessor signalProcessor)
        {
            // True enables pending executions, ignores SL/TP for market orders and zeroes both pip
            // distances. False clears the three flags but leaves the pip values as they were.
            if (useHideMode == true)
            {
                signalProcessor.ProcessPendingBuyExecution = true;
                signalProcessor.ProcessPendingSellExecution = true;
                signalProcessor.Ignore_SL_TP_ForMarketOrders = true;
                signalProcessor.StopLossPips = 0;
                signalProcessor.TakeProfitPips = 0;
            }
            else
            {
                signalProcessor.ProcessPendingBuyExecution = false;
                signalProcessor.ProcessPendingSellExecution = false;
                signalProcessor.Ignore_SL_TP_ForMarketOrders = false;
            }
        }


        protected Expert InitSignalProviderSingleTALNEREX(InstallInfo installInfo)
        {
            var signalProvider = InitSignalProviderPro(installInfo);

            InitHideMode(signalProvider);

            return signalProvider;
        }

        protected SignalProvider InitSignalProviderMultiTALNEREX(InstallInfo installInfo)
        {
            var signalProvider = InitSignalProviderMulti(installInfo);
            
            InitHideMode(signalProvider);
            
            return signalProvider;
        }

        /// <summary>
        /// Shared by the single and multi provider paths. Nothing changes when the key is absent.
        /// </summary>
        private void InitHideMode(SignalProvider signalProvider)
        {
            if (IsHideModeSet())
            {
                InitHideModeProvider(GetHideModeSetting(), signalProvider);
            }
        }

        static private void InitHideModeProvider(bool useHideMode, SignalProvider signalProvider)
        {
            // Only a true setting changes the provider. False keeps the copy flags as the base
            // initializer set them.
            if (useHideMode == true)
            {
                signalProvider.CopyPendingOrders = false;
                signalProvider.CopyModifyOrders = false;
            }
        }




        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
