using System.Windows.Forms;
using System.Media;
using NorraLio.Lib.Forms;
using NorraLio.Lib.Localizator;

namespace NorraLio.Lib.Forms
{
    /// <summary>
    /// Message types
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Use when information sent from EA is not critical
        /// </summary>
        Warning,

        /// <summary>
        /// Use when EA encounters error
        /// </summary>
        Error,

        /// <summary>
        /// Use to transfer simple messages or for transfering responses from UI to EA
        /// </summary>
        Info,

        /// <summary>
        /// Represents the Question
        /// </summary>
        Question
    }

    /// <summary>
    /// Buttons in MagicMessageBox dialog
    /// </summary>
    public enum MagicMBButtons
    {
        /// <summary>
        /// Values are given explicitly, so the order of the members does not change their numbers.
        /// </summary>
        Yes = 0,

        No = 1,

        Ok = 2,
    }
}
