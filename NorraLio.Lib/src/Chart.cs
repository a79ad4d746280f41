using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using NorraLio.Lib.Experts;

namespace NorraLio.Lib
{
	/// <summary>
	/// Description of Chart.
	/// </summary>
	public class Chart
	{
        public Chart(string path)
        {
            this.Parameters = new Hashtable();
            this.Windows = new Collection<Window>();
            this.Path = path;
        }
        
        // =============== properties
        
        // hashtable with chart parameters
        internal Hashtable Parameters {get;set;}
        
        public Collection<Window> Windows {get;set;}
        
        public Expert Expert {get;set;}
        
		public string Symbol 
		{
		    get 
		    {
		        return (string) Utils.GetParamValue( Parameters, "symbol");
		    }
		    set 
		    {
		        Parameters["symbol"] = value;
		    }
		}
		
		public int Period 
		{
		    get 
		    {
		        // Throws if "period" is absent or not an integer.
		        return int.Parse( (string)Utils.GetParamValue( Parameters, "period"));
		    }
		    set 
		    {
		        Parameters["period"] = value;
		    }
		}

        public string Path {get;private set;}

        /// <summary>
        /// True for a chart that the installer creates rather than one read from the terminal.
        /// </summary>
        public bool IsNew {get;set;}

        /// <summary>
        /// Returns the first free chart file name in <paramref name="profileFolder"/>, e.g.
        /// "chart01.chr", or null when chart01 to chart99 are all taken.
        /// </summary>
        public static string GetNameForNewChart(string profileFolder)
        {
            for (int i = 1; i < 100; i++)
            {
                string name = string.Format("chart{0:D2}.chr", i);
                if (!File.Exists(System.IO.Path.Combine(profileFolder, name)))
                    return name;
            }
            return null;
        }
        
        public override string ToString()
        {
            // Falls back to the type name when no symbol has been set.
            return this.Symbol ?? base.ToString();
        }
        
        public void SaveExpertSettingsFile(string pathOfSettingsFile = "")
        {
            if (this.Expert == null)
                return; // no expert - nothing to save
            // An empty path means use the default preset location derived from the chart file.
            if(pathOfSettingsFile == "")
            {// setting file name for expert
                pathOfSettingsFile = GetPathForSettingsFile(this.Path, this.Expert);
            }
            // save file
            WriteExpertSettingsToFile(Expert.Inputs, pathOfSettingsFile);
        }

        /// <summary>
        /// helper method for SaveExpertSettingsFile
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="pathOfSettingsFile"></param>
        /// <returns></returns>
        private static void WriteExpertSettingsToFile(IDictionary inputs, string pathOfSettingsFile)
        {
            // The presets folder may not exist yet (a terminal of build 600 and later has no
            // experts folder of its own).
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(pathOfSettingsFile));
            // Opened with append false, so an existing preset is overwritten completely.
            using (StreamWriter sw = new StreamWriter(pathOfSettingsFile, false))
            {
                foreach(DictionaryEntry entry in inputs)
                {
                    // Entries are written as key=value in Hashtable order, which is not insertion
                    // order.
                    sw.WriteLine(string.Format("{0}={1}", entry.Key, entry.Value));
                }
            }
        }

        /// <summary>
        /// helper method for SaveExpertSettingsFile
        /// </summary>
        /// <param name="chartPath"></param>
        /// <param name="expert"></param>
        /// <returns></returns>
        private static string GetPathForSettingsFile(string chartPath, Expert expert)
        {
            string chartDirPath = System.IO.Path.GetDirectoryName(chartPath);
            // Goes up two levels from the chart's directory, so the chart file must sit at least
            // three levels deep or Parent is null and this throws.
            string mq4DataDir = Directory.GetParent(chartDirPath).Parent.FullName;
            string mq4DataDir_experts = System.IO.Path.Combine(mq4DataDir, "experts");
            string mq4DataDir_experts_presets = System.IO.Path.Combine(mq4DataDir_experts, "presets");
            // name file  expertName_DefaultSettings.set
            return System.IO.Path.Combine(mq4DataDir_experts_presets, string.Format("{0}_DefaultSettings.set",expert.Name));
        }
    }
}
