/*
 * Parses a chart file into a Chart object. The constructor opens the file, Read loads all of its
 * text, and ProcessTag walks the chart, window, indicator, object and expert blocks recursively. A
 * block's own key=value lines are whatever remains after its child blocks are cut from its text,
 * so children are processed before FillHashtable reads the parent. Call Read before GetChart,
 * otherwise the returned Chart is only the one built from the path.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using NorraLio.Lib.Experts;

namespace NorraLio.Lib
{
    public class ChrReader: IDisposable
    {
        private readonly Stream stream;
        private readonly Chart chart;

        public ChrReader(string path)
        {
            stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            chart = new Chart(path);
        }

        /// <summary>
        /// Each line of the form key=value becomes one entry. The key stops at the first '=',
        /// trailing carriage returns are dropped from the value, and lines without '=' are skipped.
        /// A repeated key keeps its last value, so "a=1" followed by "a=2" gives a=2.
        /// </summary>
        private static Hashtable FillHashtable(string content)
        {
            var result = new Hashtable();
            var paramsRegex = new Regex("^(?<ParamKey>.+?)=(?<ParamValue>.*?)\\r*$", RegexOptions.Multiline);
            for (var match = paramsRegex.Match(content); match.Success; match = match.NextMatch())
            {
                result[match.Groups["ParamKey"].Value] = match.Groups["ParamValue"].Value;
            }
            return result;
        }

        /// <summary>
        /// Only the first matching block is used. Its lines become the result, and the block is cut
        /// from source, so the caller's later FillHashtable does not see those lines.
        /// </summary>
        private Hashtable GetExpertInputs(string tag, ref string source)
        {
            var regex = string.Format(@"<({0})>(?<Content>.+?)</\1>", tag);
            var matches = Regex.Matches(source, regex, RegexOptions.Singleline);
            if (matches.Count == 0)
            {
                return new Hashtable();
            }
            var match = matches[0];
            string content = match.Groups["Content"].Value;
            string processedTag = match.Groups[0].Value;
            Hashtable result = FillHashtable(content);
            RemoveProcessedTag(ref source, processedTag);
            return result;
        }

        /// <summary>
        /// The pattern needs at least one character between the tags and ends each block at the
        /// first closing tag with the same name. Matches are taken from source as it was on entry,
        /// so removals made inside the loop do not change which blocks are visited.
        /// </summary>
        private void ProcessTag(string tag, object parent, ref string source)
        {
            var regex = string.Format(@"<({0})>(?<Content>.+?)</\1>", tag);
            var matches = Regex.Matches(source, regex, RegexOptions.Singleline);
            foreach (Match match in matches)
            {
                string content = match.Groups["Content"].Value;
                string processedTag = match.Groups[0].Value;

                switch (tag)
                {
                    case "chart":
                        // Windows and the expert are cut from content here, which leaves only
                        // chart-level lines for the next statement.
                        ProcessTag("window", chart.Windows, ref content);
                        ProcessTag("expert", chart.Expert, ref content);
                        chart.Parameters = FillHashtable(content);
                        break;
                    case "window":
                        var window = new Window();
                        chart.Windows.Add(window);
                        ProcessTag("indicator", window, ref content);
                        window.Parameters = FillHashtable(content);
                        // Removing the window from the chart's text keeps the window's lines out
                        // of the chart parameters.
                        RemoveProcessedTag(ref source, processedTag);
                        break;
                    case "indicator":
                        var indicator = new Indicator();
                        ((Window) parent).Indicators.Add(indicator);
                        ProcessTag("object", indicator, ref content);
                        indicator.Parameters = FillHashtable(content);
                        RemoveProcessedTag(ref source, processedTag);
                        break;
                    case "object":
                        var obj = new Object();
                        obj.Parameters = FillHashtable(content);
                        ((Indicator) parent).Objects.Add(obj);
                        RemoveProcessedTag(ref source, processedTag);
                        break;
                    case "expert":
                        // Inputs are taken out first; otherwise their lines would also land in the
                        // expert parameters.
                        var inputs = GetExpertInputs("inputs", ref content);
                        var parameters = FillHashtable(content);
                        chart.Expert = Expert.GetSpecificExpert(parameters, inputs);
                        RemoveProcessedTag(ref source, processedTag);
                        break;
                }
            }
        }

        private static void RemoveProcessedTag(ref string source, string processedTag)
        {
            // Replace removes every identical copy of the block, not only the one that was
            // matched.
            source = source.Replace(processedTag, string.Empty);
        }

        public void Read()
        {
            string content;

            using (var localReader = new StreamReader(stream))
            {
                content = localReader.ReadToEnd();
            }
            // will process all file, and fill out chart, windows, indicators, objects and expert
            ProcessTag("chart", null, ref content);
        }

        public Chart GetChart()
        {
            return chart;
        }

        public void Dispose()
        {
            if (stream != null)
                stream.Close();
            GC.SuppressFinalize(this);
        }
    }
}
