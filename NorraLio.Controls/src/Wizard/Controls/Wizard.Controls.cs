/*
 * Declares EtchEdge, an enum naming two edges, Top and Bottom, with the explicit values 0 and 1.
 */
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

namespace NorraLio.Controls.Wizard.Controls
{
    #region EtchEdge enum

    public enum EtchEdge
    {
        Top = 0,
        Bottom = 1
    }

    #endregion
}
