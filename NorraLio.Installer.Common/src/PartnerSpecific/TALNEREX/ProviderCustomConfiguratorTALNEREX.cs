/*
 * Supplies exactly one extender, a HideModeExtender, to provider configuration. Count returns 1 to
 * match what GetExtenders yields.
 */
using System.Collections.Generic;
using NorraLio.Controls;
using NorraLio.Installer.Common.UserControls;

namespace NorraLio.Installer.Common.PartnerSpecific.TALNEREX
{
    public class ProviderCustomConfiguratorTALNEREX : IProviderCustomConfigurator
    {
        public int Count { get { return 1; } }

        public IEnumerable<IExpertExtender> GetExtenders()
        {
            yield return new HideModeExtender();
        }
    }
}
