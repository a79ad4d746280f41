using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NorraLio.Lib.Localizator
{
    /// <summary>
    /// Splits one phrase line into text per language id.
    /// </summary>
    public class Parse
    {
        private Dictionary<int, string> _expressionDictionary;

        public Dictionary<int, string> ExpressionsDictionary
        {
            get
            {
                return _expressionDictionary ?? (_expressionDictionary = new Dictionary<int, string>());
            }
        }

        /// <summary>
        /// Инициализирует словарь выражений для языка languageID
        /// </summary>
        /// <param name="sourceString">Входная строка</param>
        /// <param name="languageID">Язык</param>
        /// <param name="delimiter">Разделитель для входной строки</param>
        public void Init(string sourceString, int languageID, char delimiter = '"')
        {
            // Splitting on quotes puts texts at odd indexes and the "lang flag" part after each at
            // the next index.
            string[] array = sourceString.Split(delimiter);

            for (int i = 1; i < array.Length; i += 2)
            {
                // The language id and the flag are separated by white space; a text with no such
                // part after it, as after a trailing unmatched quote, is an error in the file too.
                if (i + 1 >= array.Length || !Regex.IsMatch(array[i + 1], @"\s*\d+\s+\d\s*"))
                {
                    throw new Exception("Error in language file");
                }

                // Takes the first token between white space; e.g. " 1 0" gives 1.
                int textLanguageID =
                    int.Parse(array[i + 1].Split((char[])null, StringSplitOptions.RemoveEmptyEntries)[0], NumberStyles.AllowTrailingWhite |
                              NumberStyles.AllowLeadingWhite | NumberStyles.AllowLeadingSign,
                              new CultureInfo("EN-us"));
                // Underscores stand for literal quotes inside a text, since the quote is the
                // delimiter; a repeated language id throws.
                ExpressionsDictionary.Add(textLanguageID, array[i].Replace("_", "\""));
            }
        }
    }
}
