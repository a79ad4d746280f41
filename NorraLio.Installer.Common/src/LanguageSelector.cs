using System.Windows.Forms;
using NorraLio.Lib;

namespace NorraLio.Installer.Common
{
    /// <summary>
    /// First window of setup: the user picks the language of the installer. OK applies the choice;
    /// closing the window any other way returns Abort, which ends setup.
    /// </summary>
    public partial class LanguageSelector : Form
    {
        public LanguageSelector()
        {
            InitializeComponent();
            cbLanguages.DataSource = Database.Languages;
        }

        private void OnOkClick(object sender, System.EventArgs e)
        {
            Installer.Instance.ChangeLanguage((Language)cbLanguages.SelectedItem);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                DialogResult = DialogResult.Abort;
        }
    }
}
