/*
 * Typed view over the source expert's inputs, each property mapped to one key in the Inputs
 * collection from Expert, in the same styles as the receiver class: text through
 * Utils.GetParamValue, a 0/1 flag via Convert.ToInt16, and bool? settings through GetBoolInput and
 * SetBoolInput.
 */
using System;
using System.Collections;
using NorraLio.Lib.Localizator;
using NorraLio.Lib.Forms;
using NorraLio.Lib.Interfaces;
using NorraLio.Lib;

namespace NorraLio.Lib.Experts
{
    public class SourceEA : Expert, IRegisterable
    {
        /// <summary>
        /// Unlike ReceiverEA, neither constructor sets Name, so it stays as Expert leaves it.
        /// </summary>
        public SourceEA(Hashtable expertParameters, Hashtable inputs)
            : base(expertParameters, inputs)
        {

        }

        public SourceEA()
        {

        }

        #region Expert Parameters

        public bool AdvancedLogging
        {
            get { return Utils.StringToBoolean((string)Utils.GetParamValue(Inputs, "AdvancedLogging"), false); }
            // Stored as 0 or 1; GetParamValue returns it as text, so the getter reads it back.
            set { Inputs["AdvancedLogging"] = Convert.ToInt16(value); }
        }

        /// <summary>
        /// Stored as given; no path check or normalisation happens here.
        /// </summary>
        public string DestinationDir
        {
            get { return (string)Utils.GetParamValue(Inputs, "DestinationDir"); }
            set { Inputs["DestinationDir"] = value; }
        }

        public string RemoveSymbolPrefix
        {
            get { return (string)Utils.GetParamValue(Inputs, "RemoveSymbolPrefix"); }
            set { Inputs["RemoveSymbolPrefix"] = value; }
        }

        public string RemoveSymbolSuffix
        {
            get { return (string)Utils.GetParamValue(Inputs, "RemoveSymbolSuffix"); }
            set { Inputs["RemoveSymbolSuffix"] = value; }
        }

        /// <summary>
        /// Same key name as the receiver's LotMultiplier, kept as raw text.
        /// </summary>
        public string LotMultiplier
        {
            get { return (string)Utils.GetParamValue(Inputs, "LotMultiplier"); }
            set { Inputs["LotMultiplier"] = value; }
        }

        public string RegKey
        {
            get { return (string)Utils.GetParamValue(Inputs, "RegKey"); }
            set { Inputs["RegKey"] = value; }
        }

        /// <summary>
        /// A delay held as text; nothing here converts it to seconds or checks that it is a number.
        /// </summary>
        public string TimeDelaySec
        {
            get { return (string)Utils.GetParamValue(Inputs, "TimeDelaySec"); }
            set { Inputs["TimeDelaySec"] = value; }
        }

        #endregion Expert Parameters

        #region Added in Version 2.3.6.0

        /// <summary>
        /// Returned straight from GetBoolInput, so null is possible when unset.
        /// </summary>
        public bool? CopyPendingOrders
        {
            get { return GetBoolInput("CopyPendingOrders"); }
            set { SetBoolInput("CopyPendingOrders", value); }
        }

        public bool? CopyModifyOrders
        {
            get { return GetBoolInput("CopyModifyOrders"); }
            set { SetBoolInput("CopyModifyOrders", value); }
        }

        #endregion Added in Version 2.3.6.0

        #region Added in Version 2.3.9.2

        /// <summary>
        /// A separate key from AdvancedLogging, stored through SetBoolInput rather than as an
        /// Int16.
        /// </summary>
        public bool? ShowAdvancedLogs
        {
            get { return GetBoolInput("ShowAdvancedLogs"); }
            set { SetBoolInput("ShowAdvancedLogs", value); }
        }

        #endregion Added in Version 2.3.9.2

    }
}
