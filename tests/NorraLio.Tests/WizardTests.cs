/*
 * xUnit tests that drive a shown WizardSheet through its buttons and page helpers, checking which
 * page is visible, which events fire, which buttons are enabled, when the form closes, and how
 * page controls are translated. Nested subclasses expose protected members so the tests can click
 * buttons and call page methods from outside. Show builds and displays each sheet, and every test
 * disposes it through using. The Localizator collection keeps these tests from running in parallel
 * with others that touch the shared Localizator.Instance.
 */
using System.IO;
using System.Windows.Forms;
using NorraLio.Controls.Wizard.UI;
using NorraLio.Lib.LocalizableControls;
using NorraLio.Lib.Localizator;
using Xunit;

namespace NorraLio.Tests
{
    /// <summary>
    /// The wizard of 002: a shown WizardSheet with pages derived from its page classes.
    /// </summary>
    [Collection("Localizator")]
    public class WizardTests
    {
        /// <summary>
        /// Exposes the sheet's back, finish and cancel buttons for clicking. NextButton is already
        /// reachable on the sheet itself.
        /// </summary>
        private class Sheet : WizardSheet
        {
            public Button Back => backButton;
            public Button Finish => finishButton;
            public Button Cancel => cancelButton;
        }

        /// <summary>
        /// The new members re-publish protected base methods so tests can call them on a page
        /// instance.
        /// </summary>
        private class Page : ExternalWizardPage
        {
            public WizardSheet Wizard => GetWizard();
            public new void SetWizardButtons(WizardButtons buttons) => base.SetWizardButtons(buttons);
            public new void EnableCancelButton(bool enable) => base.EnableCancelButton(enable);
            public new void PressButton(WizardButtons button) => base.PressButton(button);
        }

        /// <summary>
        /// Reads the page's banner, which shows whether the sheet passed its banner text on to the
        /// page.
        /// </summary>
        private class BannerPage : InternalWizardPage
        {
            public string BannerText => banner.Text;
        }

        /// <summary>
        /// The sheet must be shown, because in WinForms a control reports Visible as true only
        /// while its parents are visible too. The caller owns the returned sheet.
        /// </summary>
        private static Sheet Show(string bannerText, params WizardPage[] pages)
        {
            var sheet = new Sheet();
            sheet.SetBannerText(bannerText);
            sheet.Pages.AddRange(pages);
            sheet.Show();
            return sheet;
        }

        [Fact]
        public void NextRaisesWizardNextAndShowsTheNextPageUnlessCancelled_BackReturns()
        {
            var first = new Page();
            var second = new BannerPage();
            int nexts = 0, activations = 0;
            bool stay = true;
            // While stay is true, the handler cancels the move, so the first click must leave the
            // first page showing.
            first.WizardNext += (s, e) => { nexts++; e.Cancel = stay; };
            second.SetActive += (s, e) => activations++;
            using (var sheet = Show("Setup 1.2.3", first, second))
            {
                Assert.True(first.Visible);
                sheet.NextButton.PerformClick();
                Assert.True(first.Visible);
                Assert.Equal(0, activations);

                stay = false;
                sheet.NextButton.PerformClick();
                // nexts counts both clicks, since WizardNext fires even when the handler cancels
                // it.
                Assert.Equal(2, nexts);
                Assert.True(second.Visible);
                Assert.False(first.Visible);
                Assert.Equal(1, activations);
                Assert.Equal("Setup 1.2.3", second.BannerText);

                // After going back, a second Next raises SetActive again, so the count reaches 2:
                // each arrival on a page activates it.
                sheet.Back.PerformClick();
                Assert.True(first.Visible);
                sheet.NextButton.PerformClick();
                Assert.Equal(2, activations);
            }
        }

        [Fact]
        public void PagesSetTheButtons_PressThem_AndGoToNextPageWhileNextIsDisabled()
        {
            var first = new Page();
            var second = new Page();
            var third = new Page();
            int secondNexts = 0;
            second.WizardNext += (s, e) => secondNexts++;
            using (var sheet = Show("", first, second, third))
            {
                // Back | Finish enables those two buttons and disables Next. Pressing Next while
                // it is disabled leaves the first page in place.
                first.SetWizardButtons(WizardButtons.Back | WizardButtons.Finish);
                Assert.Equal(new[] { true, false, true }, new[] { sheet.Back.Enabled, sheet.NextButton.Enabled, sheet.Finish.Enabled });
                first.PressButton(WizardButtons.Next);
                Assert.True(first.Visible);

                first.SetWizardButtons(WizardButtons.Next);
                first.PressButton(WizardButtons.Next);
                Assert.True(second.Visible);

                // None disables every navigation button, and EnableCancelButton(false) turns off
                // Cancel as well.
                second.SetWizardButtons(WizardButtons.None);
                second.EnableCancelButton(false);
                Assert.Equal(new[] { false, false, false, false }, new[] { sheet.Back.Enabled, sheet.NextButton.Enabled, sheet.Finish.Enabled, sheet.Cancel.Enabled });
                // GoToNextPage ignores the disabled buttons. It still raises the page's WizardNext
                // and moves to the third page.
                second.Wizard.GoToNextPage();
                Assert.Equal(1, secondNexts);
                Assert.True(third.Visible);
            }
        }

        [Fact]
        public void FinishRaisesWizardFinishAndClosesUnlessCancelled_CancelCloses()
        {
            var page = new Page();
            int finishes = 0;
            bool keepOpen = true;
            // While keepOpen is true, the first Finish click raises the event but the form stays
            // open.
            page.WizardFinish += (s, e) => { finishes++; e.Cancel = keepOpen; };
            using (var sheet = Show("", page))
            {
                bool closed = false;
                sheet.FormClosed += (s, e) => closed = true;
                sheet.Finish.PerformClick();
                Assert.Equal(1, finishes);
                Assert.False(closed);

                keepOpen = false;
                sheet.Finish.PerformClick();
                Assert.True(closed);
            }
            // A fresh sheet checks that Cancel closes the form without any handler attached.
            using (var sheet = Show("", new Page()))
            {
                bool closed = false;
                sheet.FormClosed += (s, e) => closed = true;
                sheet.Cancel.PerformClick();
                Assert.True(closed);
            }
        }

        [Fact]
        public void TranslatePageGivesNestedLocalizableControlsTheirPhrases()
        {
            var page = new Page();
            var panel = new Panel();
            // hello sits inside a panel, so TranslatePage must walk nested controls. missing has
            // an ID the language file lacks, and noId has no LocalizeID at all.
            var hello = new LocalizableLabel { DefaultValue = "Default", LocalizeID = 12 };
            var missing = new LocalizableCheckBox { DefaultValue = "Fallback", LocalizeID = 13 };
            var noId = new LocalizableLabel { DefaultValue = "Designer", BaseText = "Keep" };
            panel.Controls.Add(hello);
            page.Controls.AddRange(new Control[] { panel, missing, noId });

            string lng = Path.GetTempFileName();
            try
            {
                // The file defines language 0 and a string only for ID 12.
                File.WriteAllText(lng, "<Languages>\n0 \"English\"\n</Languages>\n<Strings>\n12 \"Hello\" 0 0\n</Strings>\n");
                Localizator.Instance.Init(lng, 0);
                // Stale text shows that TranslatePage overwrites BaseText: ID 12 gets "Hello", ID
                // 13 falls back to its DefaultValue, and noId keeps its text.
                hello.BaseText = missing.BaseText = "stale";

                page.TranslatePage();

                Assert.Equal("Hello", hello.BaseText);
                Assert.Equal("Fallback", missing.BaseText);
                Assert.Equal("Keep", noId.BaseText);
            }
            finally
            {
                // Deletes the temporary file even when an assertion fails.
                File.Delete(lng);
            }
        }
    }
}
