using System.Drawing;
using System.Media;
using System.Windows.Forms;
using NorraLio.Lib.Localizator;

namespace NorraLio.Lib.Forms
{
    /// <summary>
    /// The products' message box: a text, a caption, the icon of its <see cref="MessageType"/>
    /// and OK, or Yes and No through <see cref="AskYesNo"/>.
    /// </summary>
    public partial class MagicMB : Form
    {
        private readonly MessageType _type;
        private readonly bool _playSound;

        public MagicMB(string text, string caption, MessageType type)
            : this(text, caption, type, -1)
        {
        }

        public MagicMB(string text, string caption, MessageType type, int width)
            : this(text, caption, type, width, true)
        {
        }

        /// <param name="width">The box's width in pixels; -1 keeps the default width.</param>
        /// <param name="playSound">Whether the system sound of the message type plays when the box opens.</param>
        public MagicMB(string text, string caption, MessageType type, int width, bool playSound)
        {
            InitializeComponent();
            _type = type;
            _playSound = playSound;
            labelText.Text = text;
            Text = caption;
            if (width != -1)
                Width = width;
            pictureIcon.Image = GetIcon(type).ToBitmap();
            buttonOk.Text = Localizator.Localizator.Instance.GetPhrase(GlobalPhrasesExpr.OK, "OK");
            buttonYes.Text = Localizator.Localizator.Instance.GetPhrase(GlobalPhrasesExpr.Yes, "Yes");
            buttonNo.Text = Localizator.Localizator.Instance.GetPhrase(GlobalPhrasesExpr.No, "No");
        }

        /// <summary>
        /// Shows the box with Yes and No instead of OK and returns the answer.
        /// </summary>
        public DialogResult AskYesNo()
        {
            buttonOk.Visible = false;
            buttonYes.Visible = buttonNo.Visible = true;
            AcceptButton = buttonYes;
            CancelButton = buttonNo;
            return ShowDialog();
        }

        private static Icon GetIcon(MessageType type)
        {
            switch (type)
            {
                case MessageType.Error: return SystemIcons.Error;
                case MessageType.Warning: return SystemIcons.Warning;
                case MessageType.Question: return SystemIcons.Question;
                default: return SystemIcons.Information;
            }
        }

        private void OnShown(object sender, System.EventArgs e)
        {
            if (!_playSound)
                return;
            if (_type == MessageType.Error) SystemSounds.Hand.Play();
            else if (_type == MessageType.Warning) SystemSounds.Exclamation.Play();
            else SystemSounds.Asterisk.Play();
        }
    }
}
