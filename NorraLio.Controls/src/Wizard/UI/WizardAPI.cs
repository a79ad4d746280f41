using System;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

namespace NorraLio.Controls.Wizard.UI
{
    #region API related stuff

    #region Event delegates

    public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);

    #endregion

    #region WizardPageEventArgs class

    /// <summary>
    /// Arguments of a page's wizard events; a handler sets Cancel to stay on the page.
    /// </summary>
    public class WizardPageEventArgs : System.ComponentModel.CancelEventArgs
    {
    }

    #endregion

    #region WizardButtons enum

    /// <summary>
    /// Values are separate bits, so a page can show several buttons together, e.g. Back | Next is
    /// 3.
    /// </summary>
    [Flags]
    public enum WizardButtons
    {
        None = 0,
        Back = 1,
        Next = 2,
        Finish = 4
    }

    #endregion

    #endregion
}
