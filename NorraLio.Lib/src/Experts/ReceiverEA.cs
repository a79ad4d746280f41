/*
 * Gives the receiver expert's inputs typed properties, each reading and writing one key in the
 * Inputs collection inherited from Expert. Text settings are stored as given and read back through
 * Utils.GetParamValue cast to string; on/off flags are written as Convert.ToInt16 results and read
 * through Utils.StringToBoolean; int, double and bool? settings go through the base class's
 * Get/Set input helpers. Every GetIntInput and GetDoubleInput getter except Slippage's calls
 * GetValueOrDefault, so an unset value reads as 0 even where the property is nullable.
 * UseExactLotSize alone lives on the object instead of in Inputs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NorraLio.Lib.Localizator;
using NorraLio.Lib.Forms;
using NorraLio.Lib.Interfaces;
using NorraLio.Lib;
using NorraLio.Lib.LocalizableControls;
using NorraLio.Lib.Experts.FieldTypes;

namespace NorraLio.Lib.Experts
{
    /// <summary>
    /// Represent receiver Expert Advisor
    /// </summary>
    public class ReceiverEA : Expert, IRegisterable
    {
        /// <summary>
        /// Name is assigned after the base constructor has run, so it ends up "ReceiverEA" whatever
        /// Expert may have set.
        /// </summary>
        public ReceiverEA(Hashtable expertParameters, Hashtable inputs)
            : base(expertParameters, inputs)
        {
            Name = "ReceiverEA";
        }

        /// <summary>
        /// Gives the same fixed name as the table-based constructor.
        /// </summary>
        public ReceiverEA()
        {
            Name = "ReceiverEA";
        }

        /// <summary>
        /// Takes the name as given, with no default; null or an empty string is kept.
        /// </summary>
        public ReceiverEA(string expertName)
        {
            Name = expertName;
        }

        /// <summary>
        /// Returns 0 when the key is unset, since GetValueOrDefault replaces a null from
        /// GetIntInput.
        /// </summary>
        public int ExpirationMinutes
        {
            get { return GetIntInput("ExpirationMinutes").GetValueOrDefault(); }
            set { SetIntInput("ExpirationMinutes", value); }
        }

        #region Parameters

        /// <summary>
        /// Kept as raw text: nothing here parses or range-checks the multiplier, so a value like
        /// "1,5" is stored exactly as typed.
        /// </summary>
        public string LotMultiplier
        {
            // GetParamValue returns the stored value as invariant text, whatever its type.
            get { return (string)Utils.GetParamValue(Inputs, "LotMultiplier"); }
            set { Inputs["LotMultiplier"] = value; }
        }

        public string StepByStepLotMultiplier
        {
            get { return (string)Utils.GetParamValue(Inputs, "StepByStepLotMultiplier"); }
            set { Inputs["StepByStepLotMultiplier"] = value; }
        }

        public string RegKey
        {
            get { return (string)Utils.GetParamValue(Inputs, "RegKey"); }
            set { Inputs["RegKey"] = value; }
        }

        public string PriceDifferencePips
        {
            get { return (string)Utils.GetParamValue(Inputs, "PriceDifferencePips"); }
            set { Inputs["PriceDifferencePips"] = value; }
        }

        public string NumberOfTries
        {
            get { return (string)Utils.GetParamValue(Inputs, "NumberOfTries"); }
            set { Inputs["NumberOfTries"] = value; }
        }

        public string LotSize
        {
            get { return (string)Utils.GetParamValue(Inputs, "LotSize"); }
            set { Inputs["LotSize"] = value; }
        }

        /// <summary>
        /// true is stored as the Int16 value 1 and false as 0, not as a bool or a string.
        /// </summary>
        public bool UseFixedLot
        {
            get { return Utils.StringToBoolean((string)Utils.GetParamValue(Inputs, "UseFixedLot"), false); }
            set { Inputs["UseFixedLot"] = Convert.ToInt16(value); }
        }

        /// <summary>
        /// The Inputs key is "Consider_Pending_In_MaxLotSum", with underscores, not the property
        /// name; the key is what the getter and setter share.
        /// </summary>
        public bool ConsiderPendingInMaxLotSum
        {
            get { return Utils.StringToBoolean((string)Utils.GetParamValue(Inputs, "Consider_Pending_In_MaxLotSum"), false); }
            set { Inputs["Consider_Pending_In_MaxLotSum"] = Convert.ToInt16(value); }
        }

        /// <summary>
        /// An auto-property: this class never puts it into Inputs, so it starts false and holds
        /// only what is set on this instance.
        /// </summary>
        public bool UseExactLotSize
        {
            get;
            set;
        }

        public bool AutoAdjustLotSizeBasedOnBalance
        {
            // A missing key reads as false.
            get { return Utils.StringToBoolean((string)Utils.GetParamValue(Inputs, "AutoAdjustLotSizeBasedOnBalance"), false); }
            set { Inputs["AutoAdjustLotSizeBasedOnBalance"] = Convert.ToInt16(value); }
        }

        public bool AutoAdjustLotSizeBasedOnEquity
        {
            // Same rule as the balance flag: a missing key reads as false.
            get { return Utils.StringToBoolean((string)Utils.GetParamValue(Inputs, "AutoAdjustLotSizeBasedOnEquity"), false); }
            set { Inputs["AutoAdjustLotSizeBasedOnEquity"] = Convert.ToInt16(value); }
        }
        

        public bool ReverseMode
        {
            // GetParamValue gives the stored Int16 as text, so the value reads back.
            get { return Utils.StringToBoolean((string)Utils.GetParamValue(Inputs, "ReverseMode"), false); }
            set { Inputs["ReverseMode"] = Convert.ToInt16(value); }
        }

        /// <summary>
        /// The setter stores the prefix text as given, with no trimming, so surrounding spaces are
        /// kept.
        /// </summary>
        public string AddSymbolPrefix
        {
            get { return (string)Utils.GetParamValue(Inputs, "AddSymbolPrefix"); }
            set { Inputs["AddSymbolPrefix"] = value; }
        }

        public string AddSymbolSuffix
        {
            get { return (string)Utils.GetParamValue(Inputs, "AddSymbolSuffix"); }
            set { Inputs["AddSymbolSuffix"] = value; }
        }

        /// <summary>
        /// Same 1/0 storage as UseFixedLot; the key keeps the property's underscores.
        /// </summary>
        public bool Ignore_SL_TP_ForMarketOrders
        {
            get { return Utils.StringToBoolean((string)Utils.GetParamValue(Inputs, "Ignore_SL_TP_ForMarketOrders"), false); }
            set { Inputs["Ignore_SL_TP_ForMarketOrders"] = Convert.ToInt16(value); }
        }

        /// <summary>
        /// Sound settings are plain strings; nothing in this class checks that they name an
        /// existing file.
        /// </summary>
        public string OpenOrderSound
        {
            get { return (string)Utils.GetParamValue(Inputs, "OpenOrderSound"); }
            set { Inputs["OpenOrderSound"] = value; }
        }

        public string CloseOrderSound
        {
            get { return (string)Utils.GetParamValue(Inputs, "CloseOrderSound"); }
            set { Inputs["CloseOrderSound"] = value; }
        }

        public string OpenPendingOrderSound
        {
            get { return (string)Utils.GetParamValue(Inputs, "OpenPendingOrderSound"); }
            set { Inputs["OpenPendingOrderSound"] = value; }
        }

        public string ModifyOrderSound
        {
            get { return (string)Utils.GetParamValue(Inputs, "ModifyOrderSound"); }
            set { Inputs["ModifyOrderSound"] = value; }
        }

        /// <summary>
        /// Stored as a single string exactly as set.
        /// </summary>
        public string AllowedComments
        {
            get { return (string)Utils.GetParamValue(Inputs, "AllowedComments"); }
            set { Inputs["AllowedComments"] = value; }
        }

        #endregion Parameters

        #region Added in Version 2.3.5.0

        /// <summary>
        /// Typed double? but never returns null: GetValueOrDefault turns an unset value into 0.0,
        /// while the setter still passes a null on to SetDoubleInput.
        /// </summary>
        public double? RiskPercentage
        {
            get { return GetDoubleInput("RiskPercentage").GetValueOrDefault(); }
            set { SetDoubleInput("RiskPercentage", value); }
        }

        /// <summary>
        /// A read of 0 cannot be told apart from an unset value, for the same reason as
        /// RiskPercentage.
        /// </summary>
        public double? MaxLotSum
        {
            get { return GetDoubleInput("MaxLotSum").GetValueOrDefault(); }
            set { SetDoubleInput("MaxLotSum", value); }
        }

        /// <summary>
        /// Like the double limits, reads 0 when unset.
        /// </summary>
        public int? MaxNumberOfOrders
        {
            get { return GetIntInput("MaxNumberOfOrders").GetValueOrDefault(); }
            set { SetIntInput("MaxNumberOfOrders", value); }
        }

        public int? MaxNumberOfOrdersPerSymbol
        {
            get { return GetIntInput("MaxNumberOfOrdersPerSymbol").GetValueOrDefault(); }
            set { SetIntInput("MaxNumberOfOrdersPerSymbol", value); }
        }

        #endregion Added in Version 2.3.5.0

        #region Added in Version 2.3.6.0

        /// <summary>
        /// Parsed from the stored text on each read, and the setter keeps only
        /// value.GetActiveSystemsAsCSV(); changes to an object returned by the getter reach Inputs
        /// only when it is assigned back, and assigning null throws NullReferenceException.
        /// </summary>
        public SystemSpecificRiskPercentages SystemSpecificRiskPercentages
        {
            get { return SystemSpecificRiskPercentages.Parse((string)Utils.GetParamValue(Inputs, "SystemSpecificRiskPercentages")); }
            set { Inputs["SystemSpecificRiskPercentages"] = value.GetActiveSystemsAsCSV(); }
        }

        #endregion Added in Version 2.3.6.0

        #region Added in Version 2.3.8.7

        /// <summary>
        /// Returns GetBoolInput's result unchanged, so unlike the numeric getters this can be null.
        /// </summary>
        public bool? ProcessPendingBuyExecution
        {
            get { return GetBoolInput("ProcessPendingBuyExecution"); }
            set { SetBoolInput("ProcessPendingBuyExecution", value); }
        }

        public bool? ProcessPendingSellExecution
        {
            get { return GetBoolInput("ProcessPendingSellExecution"); }
            set { SetBoolInput("ProcessPendingSellExecution", value); }
        }

        #endregion Added in Version 2.3.8.7

        #region Added in Version 2.3.8.8

        /// <summary>
        /// Reads 0 when unset; the setter stores whatever int? it is given.
        /// </summary>
        public int? StopLossPips
        {
            get { return GetIntInput("StopLossPips").GetValueOrDefault(); }
            set { SetIntInput("StopLossPips", value); }
        }

        public int? TakeProfitPips
        {
            get { return GetIntInput("TakeProfitPips").GetValueOrDefault(); }
            set { SetIntInput("TakeProfitPips", value); }
        }

        #endregion Added in Version 2.3.8.8

        #region Added in Version 2.3.9.2

        public bool? ShowAdvancedLogs
        {
            get { return GetBoolInput("ShowAdvancedLogs"); }
            set { SetBoolInput("ShowAdvancedLogs", value); }
        }

        #endregion Added in Version 2.3.9.2

        #region Added in Version 100.X.X.X

        /// <summary>
        /// Nullable flag read straight from GetBoolInput, like the pending-execution flags.
        /// </summary>
        public bool? WaitForOpenPrice
        {
            get { return GetBoolInput("WaitForOpenPrice"); }
            set { SetBoolInput("WaitForOpenPrice", value); }
        }
        public bool? WaitForClosePrice
        {
            get { return GetBoolInput("WaitForClosePrice"); }
            set { SetBoolInput("WaitForClosePrice", value); }
        }
        /// <summary>
        /// The one int? getter here without GetValueOrDefault, so an unset slippage reads as null
        /// rather than 0.
        /// </summary>
        public int? Slippage
        {
            get { return GetIntInput("Slippage");}
            set { SetIntInput("Slippage", value); }
        }

        #endregion Added in Version 100.X.X.X

        #region Added in Version 2.6.0.0

        /// <summary>
        /// Execution price borders read 0 when unset; each long and short border is a separate key.
        /// </summary>
        public double? TopExecutionPriceBorderLong
        {
            get { return GetDoubleInput("TopExecutionPriceBorderLong").GetValueOrDefault(); }
            set { SetDoubleInput("TopExecutionPriceBorderLong", value); }
        }

        public double? BottomExecutionPriceBorderLong
        {
            get { return GetDoubleInput("BottomExecutionPriceBorderLong").GetValueOrDefault(); }
            set { SetDoubleInput("BottomExecutionPriceBorderLong", value); }
        }

        public double? TopExecutionPriceBorderShort
        {
            get { return GetDoubleInput("TopExecutionPriceBorderShort").GetValueOrDefault(); }
            set { SetDoubleInput("TopExecutionPriceBorderShort", value); }
        }

        public double? BottomExecutionPriceBorderShort
        {
            get { return GetDoubleInput("BottomExecutionPriceBorderShort").GetValueOrDefault(); }
            set { SetDoubleInput("BottomExecutionPriceBorderShort", value); }
        }

        /// <summary>
        /// Reads 0 when unset, which the getter cannot distinguish from a stored 0.
        /// </summary>
        public double? SkipLotsLessThan
        {
            get { return GetDoubleInput("SkipLotsLessThan").GetValueOrDefault(); }
            set { SetDoubleInput("SkipLotsLessThan", value); }
        }

        public double? SkipLotsBiggerThan
        {
            get { return GetDoubleInput("SkipLotsBiggerThan").GetValueOrDefault(); }
            set { SetDoubleInput("SkipLotsBiggerThan", value); }
        }

        /// <summary>
        /// The border values above are separate keys; nothing in this class ties them to this flag.
        /// </summary>
        public bool? EnableExecutionPriceBorders
        {
            get { return GetBoolInput("EnableExecutionPriceBorders"); }
            set { SetBoolInput("EnableExecutionPriceBorders", value); }
        }

        /// <summary>
        /// Plain text, set and read like AllowedComments.
        /// </summary>
        public string AllowedSymbols
        {
            get { return (string)Utils.GetParamValue(Inputs, "AllowedSymbols"); }
            set { Inputs["AllowedSymbols"] = value; }
        }

        #endregion Added in Version 2.6.0.0
    }
}
