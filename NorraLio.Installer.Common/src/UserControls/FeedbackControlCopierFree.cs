using CommonLib.UI;
using NorraLio.Lib.Localizator;

namespace NorraLio.Installer.Common.UserControls
{
    /// <summary>
    /// The copier's feedback control: it thanks the user for choosing the copier rather than the
    /// paid version.
    /// </summary>
    public class FeedbackControlCopierFree : FeedbackControl
    {
        public FeedbackControlCopierFree()
        {
            lblHeader.DefaultValue = "Thank you for choosing our software!";
            lblHeader.LocalizeID = (int)FeedbackPageExpr.ThankYouForChoosingForexCopier;
        }
    }
}
