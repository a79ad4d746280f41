using System.Collections;

namespace NorraLio.Lib
{
    public class InstallInfo
    {
        /// <summary>
        /// Prefix and Suffix start as empty strings, while the other reference properties start
        /// null.
        /// </summary>
        public InstallInfo()
        {
            Prefix = Suffix = string.Empty;
            CustomProperties = new Hashtable();
        }

        public ExpertType ExpertType { get; set; }

        public Chart Chart { get; set; }

        public string InstallPath { get; set; }

        public string Currency { get; set; }

        public string Prefix { get; set; }

        public string Suffix { get; set; }

        public bool InstallToChart { get; set; }

        public Hashtable CustomProperties { get; set; }
    }
}
