using NorraLio.Lib;

namespace NorraLio.Installer.Common.ExpertConfigurators
{
    /// <summary>
    /// Configures the signal provider: its terminal, the suffix it removes and its lot multiplier.
    /// </summary>
    public class SignalProviderConfigurator : CopierExpertConfiguratorBase
    {
        public SignalProviderConfigurator()
        {
            ExpertType = ExpertType.SignalProvider;
        }
    }
}
