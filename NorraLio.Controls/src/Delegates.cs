using NorraLio.Lib;
using System.Windows.Forms;

namespace NorraLio.Controls
{
    /// <summary>
    /// Handlers get the firing control typed as Control, not object.
    /// </summary>
    public delegate void EventWithSender(Control sender);  // A delegate for an event that delivers its sender.
}
