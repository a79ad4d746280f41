using System.ComponentModel;
using System.Windows.Forms;
using NorraLio.Controls.Interfaces;
using NorraLio.Lib.LocalizableControls;
using NorraLio.Lib.Localizator;

namespace NorraLio.Controls.Wizard.UI
{
    /// <summary>
    /// One step of a WizardSheet. The sheet raises SetActive each time it shows the page,
    /// WizardNext before it leaves the page on Next and WizardFinish on Finish.
    /// </summary>
    public class WizardPage : UserControl, IAmLocalizable
    {
        #region Events

        /// <summary>
        /// Raised each time the page is shown; pages set their buttons here.
        /// </summary>
        public event CancelEventHandler SetActive;

        /// <summary>
        /// Raised before the sheet leaves the page on Next; Cancel keeps the page.
        /// </summary>
        public event WizardPageEventHandler WizardNext;

        /// <summary>
        /// Raised on Finish; Cancel keeps the sheet open.
        /// </summary>
        public event CancelEventHandler WizardFinish;

        #endregion

        #region Protected methods

        protected WizardSheet GetWizard()
        {
            return (WizardSheet)FindForm();
        }

        /// <summary>
        /// Enables exactly the flagged buttons among Back, Next and Finish.
        /// </summary>
        protected void SetWizardButtons(WizardButtons buttons)
        {
            GetWizard().SetWizardButtons(buttons);
        }

        protected void EnableCancelButton(bool enable)
        {
            GetWizard().EnableCancelButton(enable);
        }

        /// <summary>
        /// Clicks the wizard's button, as the user would.
        /// </summary>
        protected void PressButton(WizardButtons button)
        {
            GetWizard().PressButton(button);
        }

        #endregion

        #region IAmLocalizable

        public string GetPhrase(object phraseCode)
        {
            return Localizator.Instance.GetPhrase(phraseCode);
        }

        /// <summary>
        /// Gives every localizable control of the page, however deeply nested, the current
        /// language's text of its LocalizeID; DefaultValue, else the present text, is kept where
        /// the language has none. Controls without a LocalizeID (-1) keep their text.
        /// </summary>
        public void TranslatePage()
        {
            TranslateControls(this);
        }

        private static void TranslateControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                var localizable = child as ILocalizableControl;
                if (localizable != null && localizable.LocalizeID != -1)
                    ControlLocalizer.SetLocalizableText(localizable,
                        string.IsNullOrEmpty(localizable.DefaultValue) ? localizable.BaseText : localizable.DefaultValue);
                TranslateControls(child);
            }
        }

        #endregion

        #region Raised by the sheet

        internal void RaiseSetActive(CancelEventArgs e)
        {
            if (SetActive != null)
                SetActive(this, e);
        }

        internal void RaiseWizardNext(WizardPageEventArgs e)
        {
            if (WizardNext != null)
                WizardNext(this, e);
        }

        internal void RaiseWizardFinish(CancelEventArgs e)
        {
            if (WizardFinish != null)
                WizardFinish(this, e);
        }

        #endregion
    }
}
