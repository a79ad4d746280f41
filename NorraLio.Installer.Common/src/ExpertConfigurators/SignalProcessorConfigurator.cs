using NorraLio.Lib;

namespace NorraLio.Installer.Common.ExpertConfigurators
{
    /// <summary>
    /// Configures one signal processor: its terminal, the suffix it adds and its lot multiplier;
    /// the other processor settings keep InstallInfo's defaults.
    /// </summary>
    public class SignalProcessorConfigurator : CopierExpertConfiguratorBase
    {
        public SignalProcessorConfigurator()
        {
            ExpertType = ExpertType.SignalProcessor;
        }
    }
}
