using System.Collections.Generic;
using System;
using System.Globalization;
using System.Text;

namespace NorraLio.Lib.Experts.FieldTypes
{
    /// <summary>
    /// Systems specific risk - list of TradingSystemInfo
    /// </summary>
    public class SystemSpecificRiskPercentages:List<TradingSystemInfo>
    {
        /// <summary>
        /// Lookup is a linear scan by exact, case-sensitive name; with duplicate names the first
        /// match wins, and an unknown name throws IndexOutOfRangeException instead of returning
        /// null.
        /// </summary>
        public TradingSystemInfo this[string systemName]
        {
            get
            {
                foreach (TradingSystemInfo info in this)
                {
                    if (info.SystemName == systemName)
                    {
                        return info;
                    }
                }
                
                // not found
                throw new IndexOutOfRangeException(string.Format( "do not know such system - {0}",systemName));
            }
        }
        
        private const char systemSeparator = ';';// str like "sys1:1;sys3:0.5"
        private const char separatorBetweenNameAndValue = ':';
        
        public static SystemSpecificRiskPercentages Parse(string text)
        {
            SystemSpecificRiskPercentages result = new SystemSpecificRiskPercentages();
            
            // Empty entries are skipped, so an empty input or a trailing ';' adds no system.
            string[] systems = text.Split(new[] { systemSeparator }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string system in systems)
            {
                string[] nameAndValue = system.Split(separatorBetweenNameAndValue);
                string systemName = nameAndValue[0];
                double risk;
                // Parsed with the invariant culture, so "sys3:0.5" reads the same on every machine.
                if(!double.TryParse(nameAndValue[1], NumberStyles.Float, CultureInfo.InvariantCulture, out risk))
                {
                    throw new Exceptions.InvalidParameterValueException(string.Format("Invalid risk value for {0}", systemName));
                }
                // Every parsed system is added as active, so the active-only writers return all of
                // them.
                result.Add(new TradingSystemInfo(systemName, risk, true));
            }
            return result;
        }
        
        /// <summary>
        /// return systems in format: expertName1:1;expertName3:0.5 (TradingSystemName:RiskPercentage)
        /// </summary>
        /// <returns></returns>
        public string GetActiveSystemsAsCSV()
        {
            StringBuilder result = new StringBuilder();
            foreach (TradingSystemInfo systemInfo in this)
            {
                if(systemInfo.IsActive)
                {
                    result.Append(systemInfo.SystemName);
                    result.Append(separatorBetweenNameAndValue);
                    // Written with the invariant culture, as Parse reads it: "sys3:0.5".
                    result.Append(systemInfo.RiskPercentage.ToString(CultureInfo.InvariantCulture));
                    result.Append(systemSeparator);
                }
            }
            // trim last ';'
            if( result.Length>0) result.Remove(result.Length-1, 1);
            return result.ToString();
        }

        /// <summary>
        /// return systems in format: expertName1;expertName3 (TradingSystemName)
        /// </summary>
        /// <returns></returns>
        public string GetAllowedSystemsCSV()
        {
            StringBuilder result = new StringBuilder();
            foreach (TradingSystemInfo systemInfo in this)
            {
                // The same active filter as GetActiveSystemsAsCSV, but only names are written,
                // e.g. "sys1;sys3".
                if (systemInfo.IsActive)
                {
                    result.Append(systemInfo.SystemName);
                    result.Append(systemSeparator);
                }
            }
            // trim last ';'
            if (result.Length > 0) result.Remove(result.Length - 1, 1);
            return result.ToString();
        }
    }
}
