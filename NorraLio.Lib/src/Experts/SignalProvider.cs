/*
 * Exposes a signal provider's settings as typed properties over the Inputs table it inherits from
 * Expert. Each setter writes one entry under a fixed key, and each getter reads that same key back
 * through Utils.GetParamValue. Text settings such as DestinationDir, LotMultiplier and
 * TimeDelaySec go in and come out as strings, unparsed. The nullable flags go through the base
 * class's SetBoolInput and GetBoolInput helpers. AdvancedLogging has its own short-valued storage.
 */
using System;
using System.Collections;
using NorraLio.Lib.Interfaces;

namespace NorraLio.Lib.Experts
{
    /// <summary>
    /// SignalProvider
    /// </summary>
    public class SignalProvider:Expert, IRegisterable
    {
        /// <summary>
        /// Hands both tables to the Expert base constructor, so the properties below act on
        /// whatever inputs the base class keeps.
        /// </summary>
        public SignalProvider(Hashtable expertParameters, Hashtable inputs):base(expertParameters, inputs)
        {
        }

        /// <summary>
        /// Leaves setup to Expert's parameterless constructor.
        /// </summary>
        public SignalProvider()
        {
        }

        // ---------------- public properties
        public bool AdvancedLogging 
        {
            set 
            {
                // The flag is stored as a short, 1 or 0, which GetParamValue returns as text.
                Inputs["AdvancedLogging"] = Convert.ToInt16(value);
            }
            get 
            {
                // Text read from the table becomes a bool through Utils.StringToBoolean.
                return Utils.StringToBoolean((string)Utils.GetParamValue(Inputs, "AdvancedLogging"));
            }
        }
        
        public string DestinationDir
        {
            set
            {
                Inputs["DestinationDir"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "DestinationDir");
            }
        }
        
        public string RemoveSymbolPrefix
        {
            set
            {
                Inputs["RemoveSymbolPrefix"] = value;
            }
            get
            {
                return (string)Utils.GetParamValue(Inputs, "RemoveSymbolPrefix");
            }
        }
        
        public string RemoveSymbolSuffix
        {
            set 
            {
                Inputs["RemoveSymbolSuffix"] = value;
            }
            get 
            {
                return (string)Utils.GetParamValue(Inputs, "RemoveSymbolSuffix");
            }
        }
        
        /// <summary>
        /// LotMultiplier and TimeDelaySec stay raw strings; nothing here checks that they hold
        /// numbers.
        /// </summary>
        public string LotMultiplier
        {
            set
            {
                Inputs["LotMultiplier"] = value;
            }
            get 
            {
                return (string)Utils.GetParamValue(Inputs, "LotMultiplier");
            }
        }
        
        public string RegKey
        {
            set
            {
                Inputs["RegKey"] = value;
            }
            get 
            {
                return (string)Utils.GetParamValue(Inputs, "RegKey");
            }
        }
        
        public string TimeDelaySec
        {
            set
            {
                Inputs["TimeDelaySec"] = value;
            }
            get 
            {
                return (string)Utils.GetParamValue(Inputs, "TimeDelaySec");
            }
        }
        
        /// <summary>
        /// How a null flag is stored or reported is decided by SetBoolInput and GetBoolInput in
        /// Expert, not here.
        /// </summary>
        public bool? CopyPendingOrders
        {
            set 
            {
                SetBoolInput("CopyPendingOrders", value);
            }
            get 
            {
                return GetBoolInput("CopyPendingOrders");
            }
        }
        
        public bool? CopyModifyOrders
        {
            set 
            {
                SetBoolInput("CopyModifyOrders", value);
            }
            get 
            {
                return GetBoolInput("CopyModifyOrders");
            }
        }
        
        public bool? ShowAdvancedLogs
        {
            set 
            {
                SetBoolInput("ShowAdvancedLogs", value);
            }
            get 
            {
                return GetBoolInput("ShowAdvancedLogs");
            }
        }
    }
}
