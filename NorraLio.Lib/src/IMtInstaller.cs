/*
 * Contract for copying MtFiles into MtFolder and checking that they exist and are correct.
 */
using System.Collections.Generic;

namespace NorraLio.Lib
{
    public interface IMtInstaller
    {
        List<MtFile> MtFiles { get; set; }

        string MtFolder { get; set; }

        bool CopyMtFiles();

        bool MtFilesExistsAndAreCorrect();
    }
}
