/*
 * Loads a text language file into per-language phrase tables and looks up translated strings by
 * numeric id. It can also edit that file in place. The file has a <Languages> block of lines like
 * 1 "English" and a <Strings> block with one line per phrase: an id, then quoted texts, each
 * followed by a language id and a one-digit flag. Init reads both blocks into raw dictionaries,
 * then ChangeLanguage parses every raw line with Parse and keeps one text per id for the chosen
 * language, with #13 turned into a line break. Instance builds the single shared object on first
 * use, and GetPhrase reads from it, while GetStrings, AddTranslate and SetTranslatingFlag reread
 * the file instead of using the loaded tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NorraLio.Lib.Properties;

namespace NorraLio.Lib.Localizator
{
    public class Localizator
    {
        #region Fields

        /// <summary>
        /// Raised by GetPhrase each time it returns the default because loading failed; SendReport
        /// stops sending once the count is above 3.
        /// </summary>
        private static int _countOfSentMessages = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Created and loaded by the Instance getter on first access.
        /// </summary>
        private static Localizator _instance;
        /// <summary>
        /// Language name to language id, from the &lt;Languages&gt; block; the key is the quoted
        /// name trimmed of spaces.
        /// </summary>
        private Dictionary<string, int> _languageDictionary;
        /// <summary>
        /// Phrase id to the raw rest of its &lt;Strings&gt; line, holding all languages and
        /// starting with the space after the id; ChangeLanguage builds ExpressionsDictionary from
        /// it.
        /// </summary>
        protected Dictionary<int, string> expressionsStringsDictionary;
        /// <summary>
        /// Phrase id to the text for the current language, rebuilt by ChangeLanguage and read
        /// through the ExpressionsDictionary property.
        /// </summary>
        public Dictionary<int, string> expressionsDictionary;

        /// <summary>
        /// Set by Init; GetLineByPhraseId, GetStrings, AddTranslate and SetTranslatingFlag reread
        /// the file at this path on every call.
        /// </summary>
        private string _languageFilePath;

        /// <summary>
        /// ChangeLanguage sets this together with LanguageID, so the two hold the same value after
        /// any language change.
        /// </summary>
        private int _languageID { get; set; }

        /// <summary>
        /// Created empty on first read, so callers never get null.
        /// </summary>
        public Dictionary<string, int> LanguageDictionary
        {
            get { return _languageDictionary ?? (_languageDictionary = new Dictionary<string, int>()); }
        }

        #endregion

        #region Methods

        #region Public methods

        /// <summary>
        /// Returns the translation for an id in the current language, or defaultPhrase when the id
        /// is absent, the id is not a boxed int or int-based enum, or loading failed outside the debugger.
        /// </summary>
        public string GetPhrase(object phraseID, string defaultPhrase = "Localization error: Cannot find phraseID")
        {
            // IsDebugMode holds only when the current process is named devenv, so in any other
            // process a failed load makes every call return defaultPhrase without a lookup.
            if (InitializationFailed && !IsDebugMode)
            {
                _countOfSentMessages++;
                return defaultPhrase;
            }

            try
            {
                // The cast throws for any id not boxed as an int or an int-based enum (a long, for
                // instance), which the catch turns into the default phrase.
                if (ExpressionsDictionary.ContainsKey((int)phraseID))
                {
                    return ExpressionsDictionary[(int)phraseID];
                }
            }
            catch (Exception)
            {
                return defaultPhrase;
            }

            return defaultPhrase;
        }

        private static void SendReport(int phraseID, string productVersion)
        {
            try
            {
                // Returns without sending once the counter that GetPhrase raises is above 3.
                if (_countOfSentMessages > 3)
                    return;

                var path = string.Format("http://localhost:63640/LocalizationErrorReport?phraseId={0}&appVer={1}&Lang={2}", phraseID, productVersion, Thread.CurrentThread.CurrentUICulture.EnglishName);
                var req = WebRequest.Create(path);
                req.Credentials = CredentialCache.DefaultCredentials;
                req.GetResponse();

                // A report for id -10 sets the counter to 4, so the check above blocks every later
                // report.
                if (phraseID == -10)
                    _countOfSentMessages = 4;
            }
            catch (Exception)
            {
                //ignored
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Protected, so code outside derived classes reaches the object through Instance; the raw
        /// table starts empty until Init fills it.
        /// </summary>
        protected Localizator()
        {
            LanguageID = _languageID;
            expressionsStringsDictionary = new Dictionary<int, string>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The first access creates the object, loads localization.lng from the application's
        /// startup folder and switches to the language in the settings; later accesses return the
        /// same object without reloading.
        /// </summary>
        public static Localizator Instance
        {
            get
            {
                try
                {
                    if (_instance == null)
                    {
                        _instance = new Localizator();
                        // Init already builds the table for language 0, and the settings language
                        // then replaces it, so every line is parsed twice at start-up.
                        _instance.Init(Path.Combine(Application.StartupPath, "localization.lng"), 0);
                        _instance.ChangeLanguage(Settings.Default.DefaultLanguage);
                    }
                }
                catch
                {
                    // _instance is assigned before Init runs, so after a failure a partly filled
                    // object stays in place and later accesses return it without trying again.
                    InitializationFailed = true;
                }
                return _instance;
            }
        }

        /// <summary>
        /// Set by the Instance getter when loading throws; GetPhrase checks it.
        /// </summary>
        public static bool InitializationFailed { get; set; }

        /// <summary>
        /// Created empty on first read; ChangeLanguage clears and refills this same dictionary, so
        /// a reference a caller holds shows the new language.
        /// </summary>
        public Dictionary<int, string> ExpressionsDictionary
        {
            get { return expressionsDictionary ?? (expressionsDictionary = new Dictionary<int, string>()); }
        }

        public int LanguageID { get; set; }

        #endregion

        /// <summary>
        /// Инициализирует объект языком по умолчанию
        /// </summary>
        /// <param name="languageFilePath"></param>
        /// <param name="languageID"></param>
        public void Init(string languageFilePath, int languageID = 0)
        {
            // Clearing first lets Init be called again on another file without keeping old ids or
            // names, which the Add calls below would otherwise reject as duplicates.
            expressionsStringsDictionary.Clear();
            LanguageDictionary.Clear();
            _languageFilePath = languageFilePath;

            // Only a null or empty path throws here; an unreadable path gives empty blocks through
            // GetDataFromLanguageFile, so Init then ends with empty tables.
            if (string.IsNullOrEmpty(_languageFilePath))
                throw new Exception("Incorrect language file path");

            // The raw strings must be in place before ChangeLanguage parses them; a malformed line
            // or a repeated id throws out of Init.
            FillExpressionsStringsDictionary(_languageFilePath);
            FillLanguageDictionary(_languageFilePath);
            ChangeLanguage(languageID);
        }

        /// <summary>
        /// Changes language.
        /// If the translation is not available, then English is used
        /// </summary>
        /// <param name="languageID">The language ID.</param>
        public void ChangeLanguage(int languageID)
        {
            ExpressionsDictionary.Clear();
            LanguageID = _languageID = languageID;

            foreach (var item in expressionsStringsDictionary)
            {
                var parser = new Parse();
                parser.Init(item.Value, languageID);
                // Parse splits the raw line, and the text for languageID is kept, or the
                // language-0 text when that one is empty. E.g. raw  "Hi" 0 0 "Hallo" 1 1 with
                // languageID 1 gives Hallo, and if the language-1 text were "" it would give Hi. A
                // line with no entry for languageID, or for 0 when the fallback is needed, makes
                // the indexer throw KeyNotFoundException and leaves the table partly filled.
                ExpressionsDictionary.Add(item.Key, parser.ExpressionsDictionary[languageID] != "" ? parser.ExpressionsDictionary[languageID] : parser.ExpressionsDictionary[0]);
            }

            // Runs on the freshly rebuilt table, so #13 is converted again after every language
            // switch.
            ReplaceSpecialSymbolNewLine();
        }

        /// <summary>
        /// Replace the special symbol #13 (new line) to "\r\n"
        /// </summary>
        private void ReplaceSpecialSymbolNewLine()
        {
            //Shallow copy required
            var temp = new Dictionary<int, string>();
            // Values are gathered first and written back in a second loop, so the dictionary is
            // not modified while it is being enumerated.
            foreach (var item in ExpressionsDictionary)
            {
                // E.g. Line one#13Line two becomes two lines joined by CR LF.
                temp[item.Key] = item.Value.Replace("#13", "\r\n");
            }

            //We replace the special characters, then no changes occur in paragraph before sophistication
            //dictionary will not, and that to put it simply can not, because they disassemble, it is necessary to
            //do that same here and put back together
            foreach (var item in temp)
            {
                ExpressionsDictionary[item.Key] = item.Value;
            }
        }

        /// <summary>
        /// Извлечение данных тега из указанного файла локализации
        /// </summary>
        /// <param name="languageFilePath">Путь к файлу локализации</param>
        /// <param name="tagName">Тег</param>
        private string GetDataFromLanguageFile(string languageFilePath, string tagName)
        {
            try
            {
                using (var reader = new StreamReader(languageFilePath))
                {
                    var text = reader.ReadToEnd();
                    // The lookbehind and lookahead keep the tags out of the result. With
                    // Singleline, the greedy .* crosses line breaks and runs from the first
                    // opening tag to the last closing one, so for <Strings>, a few lines and
                    // </Strings> the value is the lines between the tags. A missing tag gives an
                    // empty string.
                    var pattern = string.Format("(?<=<{0}>).*(?=</{0}>)", tagName);
                    var match = Regex.Match(text, pattern, RegexOptions.Singleline);
                    string resultStr = string.Empty;
                    if (match.Success)
                    {
                        resultStr = match.Value;
                    }
                    return resultStr;
                }
            }
            catch (Exception)
            {
                // Any read failure, not only a missing file, is logged with this text and treated
                // as an empty block.
                Logger.Instance.Log("Localization file not found", LogMessageType.Normal);
                return "";
            }
        }

        /// <summary>
        /// Заполняет словарь списка фраз
        /// </summary>
        /// <param name="pathToLanguageFile"></param>
        private void FillExpressionsStringsDictionary(string pathToLanguageFile)
        {
            var data = GetDataFromLanguageFile(pathToLanguageFile, "Strings");
            data = data.Trim();
            var array = FilterArrayOfData(data);

            foreach (string item in array)
            {
                var stringOfExpressions = DeleteSpaceInBeginOfLine(item);
                // Each line is cut at the first space after its leading spaces: e.g.   12 "Text" 0
                // 0 gives key 12 and value  "Text" 0 0, which keeps its leading space.
                var indexNumber = stringOfExpressions.IndexOf(' ');
                // A line with no space after the id makes Substring get -1 and throw, and a
                // repeated id makes Add throw; either exception leaves Init.
                expressionsStringsDictionary.Add(int.Parse(stringOfExpressions.Substring(0, indexNumber),
                                                           NumberStyles.
                                                               AllowTrailingWhite |
                                                           NumberStyles.
                                                               AllowLeadingWhite |
                                                           NumberStyles.
                                                               AllowLeadingSign,
                                                           new CultureInfo("EN-us")),
                                                 stringOfExpressions.Substring
                                                     (indexNumber));
            }
        }

        /// <summary>
        /// Заполняет словарь доступных языков
        /// </summary>
        /// <param name="pathToLanguageFile"></param>
        private void FillLanguageDictionary(string pathToLanguageFile)
        {
            var data = GetDataFromLanguageFile(pathToLanguageFile, "Languages");
            data = data.Trim();
            var array = FilterArrayOfData(data);

            foreach (string item in array)
            {
                // A line is an id followed by a quoted name: 1 "English" splits on the quote into
                // "1 ", "English" and "", giving key English and value 1. A line with no quote
                // throws on index 1, and a repeated name makes Add throw.
                var lang = item.Split('"')[0];
                var langName = item.Split('"')[1];
                langName = langName.Trim(' ');
                LanguageDictionary.Add(langName,
                                       int.Parse(lang,
                                                 NumberStyles.
                                                     AllowTrailingWhite |
                                                 NumberStyles.
                                                     AllowLeadingWhite |
                                                 NumberStyles.
                                                     AllowLeadingSign,
                                                 new CultureInfo("EN-us")));
            }
        }


        /// <summary>
        /// Strips only leading space characters, not tabs; a line of spaces alone becomes empty.
        /// </summary>
        private static string DeleteSpaceInBeginOfLine(string stringOfExpressions)
        {
            var result = stringOfExpressions;
            if (stringOfExpressions.StartsWith(" "))
            {
                int count = 0;
                foreach (char c in stringOfExpressions)
                {
                    if (c == ' ')
                        count++;
                    else
                    {
                        break;
                    }
                }
                result = stringOfExpressions.Remove(0, count);
            }
            return result;
        }

        /// <summary>
        /// Фильтрует элемент массива данных по критерию "элемент не должен быть равен пустой строке"
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static IEnumerable<string> FilterArrayOfData(string data)
        {
            // Turning CR into LF lets CR LF, CR and LF endings all split; the empty pieces left
            // between CR and LF are removed, but lines made only of spaces are kept.
            var tempArray = data.Replace('\r', '\n').Split('\n');
            var tempList = new List<string>();
            tempList.AddRange(tempArray);
            tempList.RemoveAll(expression => expression == "");
            return tempList.ToArray();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// True only when the current process name equals devenv, ignoring case.
        /// </summary>
        private bool IsDebugMode
        {
            get
            {
                return String.Compare(Process.GetCurrentProcess().ProcessName, "devenv", true) == 0;
            }
        }

        /// <summary>
        /// Rereads the file and reads ids the same way as FillExpressionsStringsDictionary. It
        /// returns the first line whose id matches, exactly as it stands in the file with leading
        /// spaces included, or null when none matches. AddTranslate and SetTranslatingFlag use it
        /// to find the line they edit.
        /// </summary>
        private string GetLineByPhraseId(int phraseId)
        {
            var data = GetDataFromLanguageFile(_languageFilePath, "Strings");
            data = data.Trim();
            var array = FilterArrayOfData(data);

            foreach (string item in array)
            {
                var stringOfExpressions = DeleteSpaceInBeginOfLine(item);
                var indexNumber = stringOfExpressions.IndexOf(' ');
                var id = int.Parse(stringOfExpressions.Substring(0, indexNumber),
                                                           NumberStyles.
                                                               AllowTrailingWhite |
                                                           NumberStyles.
                                                               AllowLeadingWhite |
                                                           NumberStyles.
                                                               AllowLeadingSign,
                                                           new CultureInfo("EN-us"));

                if (id == phraseId)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Get raw data about strings
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, List<TranslateItem>> GetStrings()
        {
            var translateData = new Dictionary<int, List<TranslateItem>>();
            var data = GetDataFromLanguageFile(_languageFilePath, "Strings");
            data = data.Trim();
            var array = data.Replace('\r', '\n').Split('\n');

            foreach (var item in array)
            {
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }

                // Unlike the loading path, each line is trimmed at both ends, and its id is parsed
                // by int.Parse under the current culture.
                var phrase = item.Trim();

                var pos = phrase.IndexOf(' ');
                var phraseId = int.Parse(phrase.Substring(0, pos));
                phrase = phrase.Remove(0, pos + 1);
                // Each match is a quoted text, a space, the language digits, then an optional
                // space and flag digit. E.g. after the id is removed, "Hi" 0 1 "Salut" 2 gives
                // (Hi, 0, 1) and (Salut, 2, 0).
                const string pattern = "(?<=\\\")(?<phrase>.*?)\\\"\\s(?<lang>\\d+)\\s?(?<changed>\\d?)";

                var result = Regex.Matches(phrase, pattern);
                var translateItems = new List<TranslateItem>();
                foreach (Match match in result)
                {
                    // A missing changed digit leaves the group empty and reads as 0.
                    var translateItem = new TranslateItem { Changed = match.Groups["changed"].Value == "" ? 0 : int.Parse(match.Groups["changed"].Value), Phrase = match.Groups["phrase"].Value, Language = int.Parse(match.Groups["lang"].Value)};
                    translateItems.Add(translateItem);
                }
                // A repeated id makes Add throw. Phrases are returned as stored, without the
                // underscore-to-quote change Parse makes and without the #13 conversion.
                translateData.Add(phraseId, translateItems);
            }
            return translateData;
        }

        /// <summary>
        /// Добавляет перевод для фразы в языковой файл
        /// </summary>
        /// <param name="phraseId"></param>
        /// <param name="newLanguageId"></param>
        /// <param name="translate"></param>
        /// <param name="fromOtherLngFile"></param>
        public void AddTranslate(int phraseId, int newLanguageId, string translate, bool fromOtherLngFile = false)
        {
            var line = GetLineByPhraseId(phraseId);
            // Nothing is written when no line has the id, the line has no text for newLanguageId
            // followed by a 0 or 1 flag, or the file is missing or empty.
            if (!string.IsNullOrEmpty(line))
            {
                //78 790 "Вам необходимо {0} пополнить свой счет" 1 0
                //78 790 "Вам необходимо {0} пополнить свой счет" 1
                var patternHead = string.Format("{0}\\s\\d*(.*)(?=\"\\s({1}\\s[0-1]))", phraseId, newLanguageId);
                var head = Regex.Match(line, patternHead).Value;

                if (!string.IsNullOrEmpty(head))
                {
                    if (File.Exists(_languageFilePath))
                    {
                        var text = File.ReadAllText(_languageFilePath);
                        if (!string.IsNullOrEmpty(text))
                        {
                            // The head is searched for in the whole file, ignoring case, and the
                            // translation goes in right after it, inside the quotes, so the
                            // example line becomes 7 "Hello" 0 0 "Bonjour" 1 0. Any text already
                            // between those quotes stays after the inserted one.
                            var pos = text.IndexOf(head, StringComparison.InvariantCultureIgnoreCase);
                            if (pos > -1)
                            {
                                pos = pos + head.Length;
                                if (!fromOtherLngFile)
                                {
                                    throw new NotImplementedException();
                                }

                                var newText = text.Insert(pos, translate);
                                // Only the file changes; the loaded tables keep the old text until
                                // Init runs again.
                                File.WriteAllText(_languageFilePath, newText);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Помечает фразу в языковом файле, как переведённую, или переведённую автоматически
        /// </summary>
        /// <param name="phraseId"></param>
        /// <param name="newLanguageId"></param>
        /// <param name="newValue"></param>
        /// <param name="fromOtherLngFile"></param>
        public void SetTranslatingFlag(int phraseId, int newLanguageId, bool newValue, bool fromOtherLngFile = true)
        {
            var line = GetLineByPhraseId(phraseId);
            if (!string.IsNullOrEmpty(line))
            {
                var nVal = 0;

                if (newValue) nVal = 1;

                var patternHead = string.Format("{0}\\s\\d*(.*)(?=\"\\s({1}\\s[0-1]))\"\\s\\d*\\s(?=\\d*)", phraseId, newLanguageId);
                var head = Regex.Match(line, patternHead).Value;

                if (!string.IsNullOrEmpty(head))
                {
                    if (File.Exists(_languageFilePath))
                    {
                        var text = File.ReadAllText(_languageFilePath);
                        if (!string.IsNullOrEmpty(text))
                        {
                            var pos = text.IndexOf(head, StringComparison.InvariantCultureIgnoreCase);
                            if (pos > -1)
                            {
                                pos = pos + head.Length;
                                if (!fromOtherLngFile)
                                {
                                    throw new NotImplementedException();
                                }

                                // Inserting the new digit at pos and then removing the character
                                // after it swaps the one-digit flag: with newValue true, "Bonjour"
                                // 1 0 becomes "Bonjour" 1 1. As in AddTranslate, only the file
                                // changes.
                                var newText = text.Insert(pos, nVal.ToString(CultureInfo.InvariantCulture));
                                newText = newText.Remove(pos + 1, 1);
                                File.WriteAllText(_languageFilePath, newText);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// One language's entry in a phrase line as GetStrings reads it: the text, the language id and
    /// the flag digit, which is 0 when absent.
    /// </summary>
    public class TranslateItem
    {
        public string Phrase { get; set; }

        public int Changed { get; set; }

        public int Language { get; set; }
    }
}
