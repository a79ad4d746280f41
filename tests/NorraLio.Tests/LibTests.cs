/*
 * Tests the library on terminal folder trees built under a unique temp folder for each test
 * instance. Chart files are written in the chr layout, read back through ChrReader and ChrWriter,
 * and edited through ChartsWorker. Other tests check how Terminal finds profiles and per-user data
 * folders, typed expert inputs, risk-list parsing, e-mail checks and the logger's file. A second
 * class loads a phrase file of its own into the Localizator singleton and reloads the shipped file
 * on dispose. It joins the "Localizator" collection so xUnit never runs it alongside the other
 * classes in that collection.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorraLio.Lib;
using NorraLio.Lib.Exceptions;
using NorraLio.Lib.Experts;
using NorraLio.Lib.Experts.FieldTypes;
using NorraLio.Lib.LocalizableControls;
using NorraLio.Lib.Localizator;
using Xunit;
using Loc = NorraLio.Lib.Localizator.Localizator;

namespace NorraLio.Tests
{
    /// <summary>The library jobs of 001 on terminal folders made in a temp folder.</summary>
    public class LibTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every [Fact], so each test starts from its own
        /// empty folder; the Guid in the name keeps parallel runs apart, and Dispose removes the
        /// whole tree.
        /// </summary>
        private readonly string _mt = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LibTests_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(_mt, true);

        /// <summary>
        /// Creates any missing parent folders first, so a nested profile path can be written in one
        /// call; returning the path lets callers keep it inline.
        /// </summary>
        private static string Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A chart in MetaTrader's chr layout; no expert when <paramref name="expert"/> is null.</summary>
        private static string Chr(string profile, string file, string symbol, string expert, params string[] inputs) =>
            Write(Path.Combine(profile, file), "<chart>\r\nsymbol=" + symbol + "\r\nperiod=60\r\n<window>\r\nheight=100\r\n</window>\r\n"
                + (expert == null ? "" : "<expert>\r\nname=" + expert + "\r\nflags=279\r\nwindow_num=0\r\n<inputs>\r\n" + string.Join("\r\n", inputs) + "\r\n</inputs>\r\n</expert>\r\n")
                + "</chart>\r\n");

        /// <summary>
        /// Read must run before GetChart, which returns what was parsed; disposing the reader
        /// releases the file so a later step can rewrite or reopen it.
        /// </summary>
        private static Chart Read(string path)
        {
            using (var reader = new ChrReader(path))
            {
                reader.Read();
                return reader.GetChart();
            }
        }

        /// <summary>
        /// Keys are sorted so that two input tables compare equal whatever their Hashtable order,
        /// and each value goes through Utils.GetParamValue as the library reads it.
        /// </summary>
        private static string[] Lines(Hashtable inputs) =>
            inputs.Keys.Cast<string>().OrderBy(k => k).Select(k => k + "=" + Utils.GetParamValue(inputs, k)).ToArray();

        [Fact]
        public void ChartsWorker_ListsTypedExperts_AndSavesANewChartThatReadsBack()
        {
            // lastprofile.ini names "Mine", so the worker must use profiles/Mine rather than the
            // default profile.
            string profile = Path.Combine(_mt, "profiles", "Mine");
            Write(Path.Combine(_mt, "profiles", "lastprofile.ini"), "Mine\r\n");
            Chr(profile, "chart01.chr", "GBPUSD", "SignalProvider", "RegKey=K1");
            string multi = Chr(profile, "chart02.chr", "EURJPY", "SignalProcessorMultilicense", "LotSize=0.1");
            var worker = new ChartsWorker(_mt);

            // Ordering by path puts chart01 first, so index 0 is the SignalProvider chart and
            // index 1 is the multilicense one.
            var experts = worker.Charts.OrderBy(c => c.Path).Select(c => c.Expert).ToList();
            Assert.Equal("K1", Assert.IsType<SignalProvider>(experts[0]).RegKey);
            // The multilicense name is read as a SignalProcessor object while keeping its own
            // name.
            Assert.Equal("SignalProcessorMultilicense", Assert.IsType<SignalProcessor>(experts[1]).Name);

            var added = new SignalProcessor { RegKey = "K2", UseFixedLot = true, MaxNumberOfOrders = 3, RiskPercentage = 2.5 };
            worker.SetupExpertOnTheNewChart(added);
            worker.Save();

            // With chart01 and chart02 already present, the new chart is expected as chart03,
            // carrying chart01's symbol.
            var saved = Read(Path.Combine(profile, "chart03.chr"));
            Assert.Equal("GBPUSD", saved.Symbol);
            Assert.Equal("SignalProcessor", Assert.IsType<SignalProcessor>(saved.Expert).Name);
            Assert.Equal(Lines(added.Inputs), Lines(saved.Expert.Inputs));
            // Saving must leave the other chart's expert name as it was.
            Assert.Equal("SignalProcessorMultilicense", Read(multi).Expert.Name);
        }

        [Fact]
        public void SetupExpertOnTheChart_OnAFreshWorker_PutsTheExpertOnTheChartOfThatName()
        {
            string profile = Path.Combine(_mt, "profiles", "default");
            string path = Chr(profile, "chart01.chr", "GBPUSD", null);
            var worker = new ChartsWorker(_mt);

            worker.SetupExpertOnTheChart("chart01", new SignalProcessor());
            worker.Save();

            Assert.Single(worker.Charts);
            // Adding the expert must not add a window; the chart still holds only the one it was
            // written with.
            Assert.Single(Read(path).Windows);
            // A fresh worker re-reads the folder, so this checks what reached disk rather than the
            // first worker's memory.
            Assert.True(new ChartsWorker(_mt).IsExpertOnTheChart("chart01.chr", new SignalProcessor()));
        }

        [Fact]
        public void SaveExpertSettingsFile_WritesThePresetOfTheChartsExpert()
        {
            string profile = Path.Combine(_mt, "profiles", "default");
            Chr(profile, "chart01.chr", "EURUSD", "SignalProvider", "RegKey=K1", "LotMultiplier=2.000");
            string presets = Path.Combine(_mt, "experts", "presets");

            // The preset is expected at experts/presets/<expert name>_DefaultSettings.set; lines
            // are compared sorted because their order is not fixed by the input table.
            new ChartsWorker(_mt).GetChartByExpertName("SignalProvider").SaveExpertSettingsFile();

            Assert.Equal(new[] { "LotMultiplier=2.000", "RegKey=K1" },
                File.ReadAllLines(Path.Combine(presets, "SignalProvider_DefaultSettings.set")).OrderBy(l => l));
        }

        [Fact]
        public void InstallExpertMT5_PutsTheExpertOnTheFirstChartWithoutOne()
        {
            // The MT5 layout keeps the last profile name in config/common.ini under [Charts]
            // ProfileLast, and the profile folder lies under MQL5/Profiles/Charts.
            Write(Path.Combine(_mt, "config", "common.ini"), "[Charts]\r\nProfileLast=Mine\r\n");
            string profile = Terminal.GetLastProfileMt5Path(_mt);
            Assert.Equal(Path.Combine(_mt, "MQL5", "Profiles", "Charts", "Mine"), profile);
            string taken = Chr(profile, "chart01.chr", "EURUSD", "Other");
            // A second chart with two windows and no expert block; it is the first chart without
            // an expert.
            string free = Write(Path.Combine(profile, "chart02.chr"), "<chart>\r\nsymbol=USDJPY\r\n<window>\r\nheight=100\r\n</window>\r\n<window>\r\nheight=50\r\n</window>\r\n</chart>\r\n");
            string before = File.ReadAllText(taken);

            new ChartsWorker(_mt, TradingPlatform.Mt5Terminal).SetupExpertOnTheNewChart(new SignalProcessor());

            // The chart that already carries an expert must stay byte-for-byte unchanged.
            Assert.Equal(before, File.ReadAllText(taken));
            var chart = Read(free);
            Assert.Equal("SignalProcessor", Assert.IsType<SignalProcessor>(chart.Expert).Name);
            // Installing the expert adds exactly one expert block and keeps both existing windows.
            Assert.Equal(2, chart.Windows.Count);
            Assert.Single(File.ReadAllLines(free), l => l == "<expert>");
            // With both charts now carrying an expert, the test expects InstallExpertMT5 to report
            // false.
            Assert.False(ChartsWorker.InstallExpertMT5(_mt, "SignalProcessor"));
        }

        [Fact]
        public void Terminal_FindsTheLastProfile_AndThePerUserDataFolderOfAnInstall_NoneWhenAbsent()
        {
            string profiles = Path.Combine(_mt, "profiles");
            // With no lastprofile.ini present, the lookup falls back to profiles/default.
            Assert.Equal(Path.Combine(profiles, "default"), Terminal.GetLastProfilePath(_mt, TradingPlatform.Mt4Terminal));
            Write(Path.Combine(profiles, "lastprofile.ini"), "Mine\r\n");
            Assert.Equal(Path.Combine(profiles, "Mine"), Terminal.GetLastProfilePath(_mt, TradingPlatform.Mt4Terminal));
            Assert.Null(Terminal.GetMQ4TerminalPath(_mt));

            Assert.Null(Terminal.GetTerminalPathInRoamingFolder(_mt));
            Assert.Null(Terminal.GetRoamingLastProfileFolder(_mt));
            // A per-user data folder under ApplicationData, named by an upper-case 32-hex-digit
            // Guid, is tied to an install only by the path in its origin.txt.
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MetaQuotes", "Terminal", Guid.NewGuid().ToString("N").ToUpperInvariant());
            Directory.CreateDirectory(data);
            try
            {
                // origin.txt is written as UTF-16 here.
                File.WriteAllText(Path.Combine(data, "origin.txt"), _mt, Encoding.Unicode);
                // A trailing separator on the queried path still matches the stored path.
                Assert.Equal(data, Terminal.GetTerminalPathInRoamingFolder(_mt + Path.DirectorySeparatorChar));
                Assert.Equal(Path.Combine(data, "profiles", "default"), Terminal.GetRoamingLastProfileFolder(_mt));
                // A path that only starts with the same text must not match.
                Assert.Null(Terminal.GetTerminalPathInRoamingFolder(_mt + "2"));
            }
            finally
            {
                // This folder lies outside the temp tree that Dispose removes, so it is deleted
                // here even when an assertion fails.
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void ExpertInputs_BoolIntDouble_RoundTripThroughAChartFile_NullsAsTheSentinel()
        {
            string path = Path.Combine(_mt, "chart01.chr");
            var chart = new Chart(path) { Symbol = "EURUSD", Period = 43200 };
            chart.Expert = new SignalProcessor
            {
                UseFixedLot = true, ProcessPendingBuyExecution = true, ProcessPendingSellExecution = false,
                MaxNumberOfOrders = 4, MaxNumberOfOrdersPerSymbol = null, RiskPercentage = 1.25
            };
            var set = (SignalProcessor)chart.Expert;
            // Setters read straight back before any file is involved; the two AutoAdjust flags
            // were never set and read as false.
            Assert.Equal(new object[] { true, 4, 1.25, false, false }, new object[] { set.ProcessPendingBuyExecution, set.MaxNumberOfOrders, set.RiskPercentage, set.AutoAdjustLotSizeBasedOnBalance, set.AutoAdjustLotSizeBasedOnEquity });
            // Disposing the writer closes the file before Read opens it again.
            using (var writer = new ChrWriter(path))
                writer.Write(chart);

            Assert.Equal(43200, Read(path).Period);
            var p = Assert.IsType<SignalProcessor>(Read(path).Expert);
            Assert.True(p.UseFixedLot);
            Assert.True(p.ProcessPendingBuyExecution);
            Assert.False(p.ProcessPendingSellExecution);
            Assert.Equal(4, p.MaxNumberOfOrders);
            // A null numeric input is written as Constants.NullNumericValue and reads back as that
            // sentinel, not as null.
            Assert.Equal(Constants.NullNumericValue, p.MaxNumberOfOrdersPerSymbol);
            Assert.Equal(1.25, p.RiskPercentage);
        }

        [Fact]
        public void SystemRisks_ParseAndWriteTheActiveSystems_BadRiskThrows()
        {
            // Entries are "name:risk" pairs separated by ';', and a name may contain spaces.
            var systems = SystemSpecificRiskPercentages.Parse("Bora EURUSD:2;Swing Weekly:1.5;Swing AUDUSD:3");
            Assert.Equal(1.5, systems["Swing Weekly"].RiskPercentage);
            systems["Swing AUDUSD"].IsActive = false;
            // An inactive system is dropped from both lists; the allowed list carries names only,
            // e.g. "Bora EURUSD;Swing Weekly".
            Assert.Equal("Bora EURUSD:2;Swing Weekly:1.5", systems.GetActiveSystemsAsCSV());
            Assert.Equal("Bora EURUSD;Swing Weekly", systems.GetAllowedSystemsCSV());

            Assert.Empty(SystemSpecificRiskPercentages.Parse(""));
            // A trailing ';' yields no empty entry.
            Assert.Single(SystemSpecificRiskPercentages.Parse("Bora EURUSD:2;"));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so this shows "0.5" is parsed and written back
            // with a dot whatever the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("Swing Weekly:0.5", SystemSpecificRiskPercentages.Parse("Swing Weekly:0.5").GetActiveSystemsAsCSV());
            }
            finally
            {
                // Culture is set per thread, so it is restored in finally to keep other tests on
                // this thread unaffected.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // A risk that is not a number throws InvalidParameterValueException, both when the
            // list is parsed and when RiskPercentage reads a bad value from Inputs.
            Assert.Throws<InvalidParameterValueException>(() => SystemSpecificRiskPercentages.Parse("Bora EURUSD:two"));
            var processor = new SignalProcessor();
            processor.Inputs["RiskPercentage"] = "two";
            Assert.Throws<InvalidParameterValueException>(() => processor.RiskPercentage);
        }

        [Fact]
        public void EmailAddresses_AreChecked_InvalidToThrows_InvalidFromIsIgnored()
        {
            Assert.True(EmailSender.IsValidEmail("user@example.com"));
            Assert.False(EmailSender.IsValidEmail("user.example.com"));
            // A display-name form with angle brackets is rejected, so only a bare address passes.
            Assert.False(EmailSender.IsValidEmail("User <user@example.com>"));
            Assert.False(EmailSender.IsValidEmail(null));

            var parameters = new EmailParameters { To = "to@example.com", From = "from@example.com" };
            // An invalid To throws a plain Exception and leaves the old value, while an invalid
            // From is ignored without any error.
            Assert.Throws<Exception>(() => parameters.To = "nobody");
            parameters.From = "nobody";
            Assert.Equal("to@example.com", parameters.To);
            Assert.Equal("from@example.com", parameters.From);
            // Sending to an invalid recipient throws as well.
            Assert.Throws<Exception>(() => new EmailSender().SendEmail("from@example.com", "nobody", "s", "b"));
        }

        [Fact]
        public void Logger_AppendsDatedLinesOfEachTypeToItsFile()
        {
            // The unique id marks this run's lines, because the log file is shared and grows
            // across runs.
            string id = Guid.NewGuid().ToString("N");
            Logger.Instance.Log("plain " + id);
            Logger.Instance.Log("crash " + id, LogMessageType.Crash);
            Logger.Instance.Log("info " + id, MessageType.Info);

            var lines = File.ReadAllLines(Path.Combine(Application.StartupPath, "MtImportsLogs.txt")).Where(l => l.EndsWith(id)).ToArray();
            string date = DateTime.UtcNow.ToShortDateString();
            // The first word names the type: a message with no type writes "Message",
            // LogMessageType.Crash writes "Error" and MessageType.Info writes "Info".
            Assert.Equal(new[] { "Message", "Error", "Info" }, lines.Select(l => l.Split(' ')[0]));
            // The type word is followed by the current UTC date in the short date format of the
            // current culture.
            Assert.All(lines, l => Assert.StartsWith(l.Split(' ')[0] + " " + date + " ", l));
        }
    }

    /// <summary>The Localizator singleton on a phrase file of the test's own; the shipped one is reloaded after.</summary>
    [Collection("Localizator")]
    public class LocalizatorLibTests : IDisposable
    {
        /// <summary>
        /// An enum whose value is 1, showing that GetPhrase also takes an enum value as the phrase
        /// id.
        /// </summary>
        private enum Ids { Next = 1 }

        private readonly string _file = Path.GetTempFileName();

        public LocalizatorLibTests()
        {
            // Each string line holds an id, then for each language a quoted text, the language
            // index and a changed flag; "#13" in a text reads back as a CRLF line break.
            File.WriteAllText(_file, "<Languages>\r\n0 \"English\"\r\n1 \"Deutsch\"\r\n</Languages>\r\n<Strings>\r\n"
                + "1 \"Next >\" 0 0 \"Weiter >\" 1 0\r\n2 \"Finish\" 0 0 \"\" 1 0\r\n3 \"One#13Two\" 0 0 \"Eins#13Zwei\" 1 0\r\n</Strings>\r\n");
            // Init loads the file and selects language 0.
            Loc.Instance.Init(_file, 0);
        }

        public void Dispose()
        {
            // CodeBase is a URI, so LocalPath gives the folder of the test assembly; the shipped
            // localization.lng is reloaded from there so that later tests see the real phrases.
            Loc.Instance.Init(Path.Combine(Path.GetDirectoryName(new Uri(typeof(LocalizatorLibTests).Assembly.CodeBase).LocalPath), "localization.lng"), 0);
            File.Delete(_file);
        }

        [Fact]
        public void LngFile_LoadsTwoLanguages_SwitchesTexts_FallsBackToLanguage0AndToTheDefault()
        {
            var loc = Loc.Instance;
            Assert.Equal(1, loc.LanguageDictionary["Deutsch"]);
            Assert.Equal("Next >", loc.GetPhrase(1));

            loc.ChangeLanguage(1);
            Assert.Equal("Weiter >", loc.GetPhrase(Ids.Next));
            // Phrase 2 has an empty German text, so language 0's "Finish" is returned.
            Assert.Equal("Finish", loc.GetPhrase(2));
            Assert.Equal("Eins\r\nZwei", loc.GetPhrase(3));
            // An id missing from the file returns the default passed by the caller.
            Assert.Equal("fallback", loc.GetPhrase(99, "fallback"));

            // A translation written without its changed flag reads as unchanged.
            File.WriteAllText(_file, "<Strings>\r\n1 \"Next >\" 0 \"Weiter >\" 1 1\r\n2 \"Finish\" 0 0 \"Fertig\" 1\r\n</Strings>\r\n");
            // GetStrings reads the file again, so it reflects the text written above rather than
            // what Init loaded.
            var items = loc.GetStrings();
            // Phrase 1's entries list each language with its changed flag; the German text carries
            // flag 1.
            Assert.Equal(new[] { "Next >:0:0", "Weiter >:1:1" }, items[1].Select(i => i.Phrase + ":" + i.Language + ":" + i.Changed));
            Assert.Equal(new[] { "Finish:0:0", "Fertig:1:0" }, items[2].Select(i => i.Phrase + ":" + i.Language + ":" + i.Changed));
        }

        [Fact]
        public void LocalizableControls_ShowThePhraseOfTheirLocalizeID_ElseTheirOwnText()
        {
            // A label with a known LocalizeID shows its phrase, an unknown id shows its
            // DefaultValue, and a label with no id keeps the Text it was given.
            using (var known = new LocalizableLabel { LocalizeID = 1 })
            using (var unknown = new LocalizableLabel { DefaultValue = "Own", LocalizeID = 99 })
            using (var plain = new LocalizableLabel { Text = "Plain" })
            {
                Assert.Equal("Next >", known.Text);
                Assert.Equal("Own", unknown.Text);
                Assert.Equal("Plain", plain.Text);
            }
        }
    }
}
