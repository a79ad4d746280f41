using System.Collections.Generic;

namespace NorraLio.Controls
{
    /// <summary>
    /// Supplies the extenders of the signal provider configurator.
    /// </summary>
    public interface IProviderCustomConfigurator
    {
        int Count { get; }

        IEnumerable<IExpertExtender> GetExtenders();
    }
}
