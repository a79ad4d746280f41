using System.Collections;

namespace NorraLio.Lib.Experts
{
    /// <summary>
    /// The signal processor expert: a <see cref="ReceiverEA"/> under its own name.
    /// </summary>
    public class SignalProcessor : ReceiverEA
    {
        public SignalProcessor()
        {
            Name = "SignalProcessor";
        }

        /// <summary>
        /// Keeps the name the expert was read with (SignalProcessor or SignalProcessorMultilicense),
        /// so saving the chart does not rename it.
        /// </summary>
        public SignalProcessor(Hashtable expertParameters, Hashtable inputs)
            : this(expertParameters, inputs, (string)Utils.GetParamValue(expertParameters, "name"))
        {
        }

        private SignalProcessor(Hashtable expertParameters, Hashtable inputs, string name)
            : base(expertParameters, inputs)
        {
            Name = name ?? "SignalProcessor";
        }
    }
}
