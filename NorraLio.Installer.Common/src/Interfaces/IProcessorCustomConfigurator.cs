using System.Collections.Generic;

namespace NorraLio.Controls
{
    /// <summary>
    /// Supplies the signal processor boxes: Count of them, each with the extenders of one
    /// GetExtenders call, so every call must yield new controls.
    /// </summary>
    public interface IProcessorCustomConfigurator
    {
        int Count { get; }

        IEnumerable<IExpertExtender> GetExtenders();
    }
}
