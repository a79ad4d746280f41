using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorraLio.Lib.Experts;
using System.IO;
using System.Xml.Serialization;

namespace NorraLio.Lib
{
    #region ChartsWorker class

    /// <summary> Provides methods for work with charts	</summary>
    public class ChartsWorker
    {
        #region Private Methods

        private TradingPlatform platform;
        private string _mtFolder;
        private List<Chart> _charts;

        /// <summary> Reads all <see cref="Chart"/> objects from *.chr files	</summary>
        /// <returns> returns list of <see cref="Chart">Charts</see> presented by *.chr files			</returns>
        private List<Chart> ReadCharts()
        {
            // An empty data folder is an error rather than an empty list; Refresh turns it into an
            // empty list anyway.
            if (!string.IsNullOrEmpty(_mtFolder))
            {
                List<Chart> charts = new List<Chart>();
                // Only the top level of the last used profile folder is scanned.
                string path = Terminal.GetLastProfilePath(_mtFolder, platform);
                if (Directory.Exists(path))
                {
                    string[] chrFiles = Directory.GetFiles(path, "*.chr", SearchOption.TopDirectoryOnly);
                    if (chrFiles.Length > 0)
                    {
                        foreach (var chrFile in chrFiles)
                        {
                            if (chrFile != null)
                            {
                                using (ChrReader reader = new ChrReader(chrFile))
                                {
                                    reader.Read();
                                    charts.Add(reader.GetChart());
                                }
                            }
                        }
                    }
                }
                return charts;
            }
            else
                throw new Exception("Can't found MT folder");
        }
        
        #endregion


        #region Public Methods

        /// <summary> 
        /// Constructs <see cref="ChartsWorker"/> object			
        /// </summary>
        /// <param name="mtFolder"> mt data folder; can be created with <see cref="Terminal"/>.GetMtDataFolderPath	</param>
        public ChartsWorker(string mtFolder, TradingPlatform tradingPlatform = TradingPlatform.Mt4Terminal)
        {
            _mtFolder = mtFolder;
            this.platform = tradingPlatform;
        }

        /// <summary>
        /// Adds new <see cref="Chart"/> to list of <see cref="Charts"/>.
        /// </summary>
        /// <param name="chart"></param>
        /// <returns></returns>
        public bool AddChart(Chart chart)
        {
            if (chart != null)
            {
                Charts.Add(chart);
                return true;
            }
            else
                throw new Exception("Can't add chart, because it is null");            
        }

        /// <summary>
        /// Tries to delete *.chr file that correspondes to <paramref name="chart"/>
        /// and than removes <paramref name="chart"/> from list of all charts.
        /// </summary>
        /// <param name="chart"></param>
        /// <returns></returns>
        public bool RemoveChart(Chart chart)
        {
            if (chart != null)
            {
                if (File.Exists(chart.Path))
                    File.Delete(chart.Path);
                return Charts.Remove(chart);
            }
            else
                throw new Exception("Can't remove chart, because it is null");
        }

        /// <summary> Removes all charts from the list </summary>
        public bool RemoveAllCharts()
        {
            bool result = true;

            // RemoveChart edits Charts, so the loop works over a copy to avoid changing the list
            // it enumerates.
            var chartsCopy = new Chart[Charts.Count];
            Charts.CopyTo(chartsCopy);

            foreach (var chart in chartsCopy)
                result = result && RemoveChart(chart);

            return result;
        }

        /// <summary> Returns a list of all charts from folder 
        /// according to path to the mt folder (<see cref="ChartsWorker"/>(mtFolder)).	
        /// </summary>
        public List<Chart> Charts
        {
            get
            {
                // Loaded lazily on first access; a read failure leaves an empty list instead of
                // throwing.
                if (_charts == null)
                    Refresh();
                return _charts;
            }
            set
            {
                _charts = value;
            }
        }

        /// <summary> 	Returns <see cref="Chart"/> object by <paramref name="chartName"/> if exist, else - null </summary>
        public Chart GetChart(string chartName)
        {
            if (string.IsNullOrEmpty(chartName))
                return null;
            string name = chartName;

            // Names are compared with the extension, so "chart01" and "chart01.chr" find the same
            // chart.
            if (!name.EndsWith(".chr",StringComparison.InvariantCultureIgnoreCase))
            {
                name += ".chr";
            }
            
            // Charts loads the list on first use and is never null, so a chart already in the
            // profile is found.
            foreach (Chart chart in Charts)
            {
                string chartFileName = Path.GetFileName(chart.Path);
                // File name comparison ignores case, as Windows paths do.
                if (chartFileName != null && chartFileName.ToLower() == name.ToLower())
                    return chart;
            }
            return null;
        }

        /// <summary> Creates <see cref="Chart"/> with <paramref name="chartName"/> name 
        /// and correspondence path to the *.chr files	</summary>
        public Chart CreateNewChart(string chartName)
        {
            string fileName = "";
            if (chartName.EndsWith(".chr", StringComparison.InvariantCultureIgnoreCase))
                fileName = chartName;
            else
                fileName = chartName + ".chr";

            // The path is built from the MT4 profile even when this worker was created for another
            // platform.
            return new Chart(Path.Combine(Terminal.GetLastProfilePath(_mtFolder, TradingPlatform.Mt4Terminal), fileName))
            {
                Symbol = Terminal.GetSymbolFromDefaultChart(_mtFolder)
            };
        }

        /// <summary> Refreshes the list of charts from charts folder	</summary>
        public void Refresh()
        {
            try
            {
                _charts = ReadCharts();
            }
            catch (Exception)
            {
                _charts = new List<Chart>();
            }
        }

        /// <summary> Returns the first chart that contains expert with name equals <paramref name="expertName"/> 	</summary>
        public Chart GetChartByExpertName(string expertName)
        {
            // Re-reads the files first, discarding charts added or edited in memory but not yet
            // saved.
            Refresh();
            if (_charts != null)
                foreach (Chart chart in _charts)
                {
                    if (chart.Expert != null)
                        if (chart.Expert.Name == expertName)
                        {
                            return chart;
                        }
                }
            return null;
        }

        bool IsCorrectChartName(string chartPath)
        {
            string chartName = string.IsNullOrEmpty(chartPath.Trim()) ? "" : Path.GetFileNameWithoutExtension(chartPath).Trim();
            // Unanchored match, so any name containing "chart" passes, e.g. "mychart" or
            // "chart01"; the digits are optional.
            return System.Text.RegularExpressions.Regex.IsMatch(chartName.ToLower(), @"chart(\d*)");
        }

        /// <summary> Returns the first chart that contains expert with name equals <paramref name="expertName"/> and correct chart name. e.g. "chart01.chr 	</summary>
        public Chart GetChartWithCorrectNameByExpertName(string expertName)
        {
            Refresh();
            if (_charts != null)
                foreach (Chart chart in _charts)
                {
                    if (chart.Expert != null && IsCorrectChartName(chart.Path))
                        if (chart.Expert.Name == expertName)
                        {
                            return chart;
                        }
                }
            return null;
        }

        /// <summary> Sets <paramref name="expert"/> on the <paramref name="chart"/> and returns the chart 	</summary>
        public Chart SetExpertOnChart(Chart chart, Expert expert)
        {
            if (chart != null && expert != null) {
                chart.Expert = expert;
                return chart;
            }
            else
                throw new Exception(string.Format("Can't set expert <{0}> on the chart <{1}>", (expert != null ? expert.Name : null) ?? "Expert", chart));
        }

        /// <summary> returns the first expert from chart 	</summary>
        /// <param name="chart"> the first expert from the <paramref name="chart"/> will be taken </param>
        public Expert GetExpertFromChart(Chart chart)
        {
            if (chart != null)
                return chart.Expert;
            else
                throw new Exception("Can't get expert from chart (chart is null)");
        }
        
        /// <summary> 	Saves all charts in chart folder	</summary>
        public void Save()
        {
            // MT5 charts are edited directly by InstallExpertMT5, so nothing is written here.
            if (platform == TradingPlatform.Mt5Terminal)
                return;

            // Charts loads the list on first use, so Save works before Charts or Refresh was read.
            foreach (Chart chart in Charts)
            {
                using (ChrWriter writer = new ChrWriter(chart.Path))
                {
                    writer.Write(chart);
                }
            }
        }

        /// <summary> <paramref name="chartName"/> - name of currently-loaded chart (chart#.chr). Search 
        /// if the expert exist on this chart </summary>
        public bool IsExpertOnTheChart(string chartName, Expert expert)
        {
            if (expert == null || string.IsNullOrEmpty(chartName))
                return false;
            Chart chart = GetChart(chartName);
            if (chart != null)
            {
                Expert chartExpert = chart.Expert;
                if (chartExpert != null && chartExpert.Name == expert.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary> 
        /// Finds a chart with the name <paramref name="chartName"/> and sets <paramref name="expert"/>
        /// </summary>
        public void SetupExpertOnTheChart(string chartName, Expert expert)
        {
            // Reuses an existing chart of that name; otherwise a new chart is created with the
            // symbol of the default chart.
            Chart chart = GetChart(chartName);
            if (chart != null)
            {
                this.SetExpertOnChart(chart, expert);
            }
            else
            {
                chart = CreateNewChart(chartName);
                chart.Expert = expert;
                AddChart(chart);
            }
        }

        /// <summary> Searches for the first chart with the <paramref name="expert"/>
        /// Return true if the expert is on the some chart and false if it's not.
        /// </summary>
        public bool IsExpertOnTheSomeChart(Expert expert)
        {
            if (expert == null)
                return false;
            return GetChartByExpertName(expert.Name) != null;
            
        }

        /// <summary> Searches for the <paramref name="expertName"/> expert in all *.chr files</summary>
        public bool IsExpertInTerminal(string expertName)
        {
            // Reloads from disk, so only saved charts are seen; unlike IsExpertOnTheSomeChart it
            // also requires a chart-style file name.
            Refresh();

            foreach (Chart chart in Charts)
            {
                if (chart.Expert != null && IsCorrectChartName(chart.Path))
                    if (chart.Expert.Name == expertName)
                        return true;
            }

            return false;
        }

        /// <summary> Searches for the first chart with correct name that contains the <paramref name="expert"/> </summary>
        public bool IsExpertOnTheSomeCorrectChart(Expert expert)
        {
            if (expert == null)
                return false;
            return GetChartWithCorrectNameByExpertName(expert.Name) != null;
        }

        /// <summary> Returns the name of possible new chart, e.r: "chart01", "chart02" </summary>
        public string GetNameForTheNewChart()
        {
            return Chart.GetNameForNewChart(Terminal.GetLastProfilePath(_mtFolder, TradingPlatform.Mt4Terminal));
        }

        /// <summary> Setups the <paramref name="expert"/> for the new chart </summary>
        public void SetupExpertOnTheNewChart(Expert expert)
        {
            if (platform == TradingPlatform.Mt5Terminal)
            {
                InstallExpertMT5(_mtFolder, expert.Name);
            }
            else
            {
                string name = GetNameForTheNewChart();
                // A null name means no free chart name was found, and then nothing is added.
                if (name != null)
                {
                    Chart newChart = CreateNewChart(name);
                    newChart.Expert = expert;
                    AddChart(newChart);
                }
            }            
        }

        /// <summary>
        /// Writes the expert block into the first chart file in the last MT5 profile that has no
        /// expert yet; returns true only when a file was changed.
        /// </summary>
        public static bool InstallExpertMT5(string terminalDataFolderPath, string expertName)
        {
            string directoryPath = Terminal.GetLastProfileMt5Path(terminalDataFolderPath);
            string[] filesArray = Directory.GetFiles(directoryPath, "*.chr", SearchOption.TopDirectoryOnly);
            // Expert block for an .ex5 file, for example "name=X" and "path=Experts\X.ex5", one
            // entry per line.
            string expertBlock = string.Format("<expert>{0}name={1}{0}path=Experts\\{1}.ex5{0}expertmode=5{0}<inputs>{0}</inputs>{0}</expert>{0}", Environment.NewLine, expertName);

            if (filesArray.Length == 0)
                return false;

            for (int fileIndex = 0; fileIndex < filesArray.Length; fileIndex++)
            {
                string file = filesArray[fileIndex];
                bool fileContainsExpert = false;

                using (var reader = new StreamReader(file))
                {                    
                    while (!reader.EndOfStream)
                    {
                        // Any line reading "<expert>" counts, so a file with an expert on any
                        // window is skipped.
                        string line = reader.ReadLine().Trim();
                        if (line == "<expert>")
                            fileContainsExpert = true;
                    }
                }

                if (!fileContainsExpert)
                {
                    var sb = new System.Text.StringBuilder();
                    var allLines = System.IO.File.ReadAllLines(file);
                    for (int i = 0; i < allLines.Count(); i++)
                    {
                        // The block goes before the first "<window>" line only, so a file with
                        // several windows gets it once.
                        if (allLines[i].Trim() == "<window>" && !fileContainsExpert)
                        {
                            sb.AppendLine(expertBlock);
                            fileContainsExpert = true;
                        }

                        // The last line gets no trailing newline, so the line count of the file is
                        // kept.
                        if (i == allLines.Count() - 1)
                            sb.Append(allLines[i]);
                        else
                            sb.AppendLine(allLines[i]);
                    }
                    System.IO.File.WriteAllText(file, sb.ToString());
                    // Stops after the first file it changes; later files stay untouched.
                    return true;
                }
            }
            return false;
        }
        #endregion
    }

    #endregion
}
