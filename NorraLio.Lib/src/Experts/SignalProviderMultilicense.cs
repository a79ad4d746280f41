/*
 * Extends SignalProvider with ten more destination folders, DestinationDir1 to DestinationDir10,
 * each stored in Inputs under a key of the same name. It adds no logic of its own: setters put the
 * string into Inputs and getters read it back through Utils.GetParamValue. The inherited
 * DestinationDir, logging flags and other settings still apply alongside the numbered folders.
 */
using System.Collections;

namespace NorraLio.Lib.Experts
{
    public class SignalProviderMultilicense : SignalProvider
    {
        /// <summary>
        /// Forwards both tables to SignalProvider, which passes them on to Expert.
        /// </summary>
        public SignalProviderMultilicense(Hashtable expertParameters, Hashtable inputs):base(expertParameters, inputs)
        {
        }

        /// <summary>
        /// Leaves construction to SignalProvider's parameterless constructor.
        /// </summary>
        public SignalProviderMultilicense()
        {
        }

        /// <summary>
        /// Each numbered accessor uses one literal key in both its setter and its getter, so a
        /// copied block must have the key changed in both places or the value will not round-trip.
        /// </summary>
        public string DestinationDir1
        {
            set
            {
                Inputs["DestinationDir1"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir1");
            }
        }

        public string DestinationDir2
        {
            set
            {
                Inputs["DestinationDir2"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir2");
            }
        }
        
        public string DestinationDir3
        {
            set
            {
                Inputs["DestinationDir3"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir3");
            }
        }
        
        public string DestinationDir4
        {
            set
            {
                Inputs["DestinationDir4"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir4");
            }
        }
        
        public string DestinationDir5
        {
            set
            {
                Inputs["DestinationDir5"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir5");
            }
        }
        
        public string DestinationDir6
        {
            set
            {
                Inputs["DestinationDir6"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir6");
            }
        }
        
        public string DestinationDir7
        {
            set
            {
                Inputs["DestinationDir7"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir7");
            }
        }
        
        public string DestinationDir8
        {
            set
            {
                Inputs["DestinationDir8"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir8");
            }
        }
        
        public string DestinationDir9
        {
            set
            {
                Inputs["DestinationDir9"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir9");
            }
        }
        
        /// <summary>
        /// Last numbered folder. A further folder would need another property of the same shape.
        /// </summary>
        public string DestinationDir10
        {
            set
            {
                Inputs["DestinationDir10"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir10");
            }
        }
    }
}
