using System.Collections.Generic;
using NorraLio.Controls;
using NorraLio.Installer.Common.UserControls;

namespace NorraLio.Installer.Common.PartnerSpecific.TALNEREX
{
    public class ProcessorCustomConfiguratorTALNEREX : IProcessorCustomConfigurator
    {
        /// <summary>
        /// One signal processor box.
        /// </summary>
        public int Count { get { return 1; } }

        public IEnumerable<IExpertExtender> GetExtenders()
        {
            // A new editor per call: each processor box shows its own; it stores the chosen
            // systems profile under SignalsSystems.
            yield return new SystemsEditorTALNEREX();
        }
    }
}
