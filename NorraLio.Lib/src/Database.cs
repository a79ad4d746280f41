/*
 * Holds fixed reference data. The static constructor builds the language array once: English,
 * French, and a German entry from culture 7. GetSymbols yields 23 symbol names in a set order.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using NorraLio.Lib.Experts.FieldTypes;
using NorraLio.Lib.Interfaces;

namespace NorraLio.Lib
{
	public static class Database
	{
	    private static readonly Language[] languages;
		
        static Database()
		{
            languages = new[] { Language.English,Language.French, new Language("Deutsch",new CultureInfo(7))};
		}

        /// <summary>
        /// This is a lazy iterator, so each enumeration yields the same 23 names in the same order.
        /// </summary>
        public static IEnumerable<string> GetSymbols()
		{
			yield return "USDJPY";
			yield return "EURUSD";
			yield return "GBPUSD";
			yield return "USDCHF";
			yield return "USDCAD";
			yield return "AUDUSD";
			yield return "EURGBP";
			yield return "EURJPY";
			yield return "GBPJPY";
			yield return "EURCHF";
			yield return "USDMXN";
			yield return "CHFJPY";
			yield return "GBPCHF";
			yield return "EURAUD";
			yield return "EURCAD";
			yield return "AUDCAD";
			yield return "AUDJPY";
			yield return "NZDUSD";
			yield return "AUDNZD";
			yield return "CADJPY";
            yield return "USDTRY";
            yield return "XAUUSD";
            yield return "XAGUSD";
		}

        /// <summary>
        /// The returned list is the shared array itself. Add or Remove throw NotSupportedException,
        /// while setting an element changes it for every caller.
        /// </summary>
        public static IList<Language> Languages
        {
            get { return languages; }
        }
	}
}
