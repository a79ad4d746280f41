/*
 * Describes one file to install: its source path, the file name derived from that path, and a
 * FileType that selects the destination folder.
 */
using System.IO;

namespace NorraLio.Lib
{
    public class MtFile
    {
        public string SourceFilePath
        {
            get;
            set;
        }
        public string SourceFileName
        {
            get { return Path.GetFileName(SourceFilePath); }
        }
        
        public MtFileType FileType
        {
            get;
            set;
        }
        public MtFile() { }
    }
}
