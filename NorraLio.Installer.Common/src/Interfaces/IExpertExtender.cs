using System.Windows.Forms;
using NorraLio.Lib;

namespace NorraLio.Controls
{
    /// <summary>
    /// Extra settings of an expert, shown by its configurator on a tab named Title.
    /// </summary>
    public interface IExpertExtender
    {
        string Title { get; }

        Control GetEditor();

        /// <summary>
        /// Stores the edited settings; <paramref name="installInfo"/> may be null.
        /// </summary>
        void SubmitChanges(InstallInfo installInfo);
    }
}
