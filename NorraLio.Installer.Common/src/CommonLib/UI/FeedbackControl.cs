using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NorraLio.Lib;
using NorraLio.Lib.Forms;
using NorraLio.Lib.Localizator;

namespace CommonLib.UI
{
    /// <summary>
    /// Asks the user for feedback: name, e-mail and where they found the program. Send mails the
    /// answers to <see cref="OurEmails"/>; Skip becomes available after <see cref="SkipInSec"/>
    /// seconds.
    /// </summary>
    public partial class FeedbackControl : UserControl
    {
        public delegate void EmptyDelegate();

        #region Fields

        private readonly EmailSender emailSender = new EmailSender();
        private int mailsPending;

        #endregion

        #region Constructors

        public FeedbackControl()
        {
            InitializeComponent();
            emailSender.SendCompleted += OnSendCompleted;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised once the feedback has reached every address of <see cref="OurEmails"/>.
        /// </summary>
        public event EmptyDelegate MessageSent;

        /// <summary>
        /// Raised when Skip becomes available.
        /// </summary>
        public event EmptyDelegate SkipEnabled;

        #endregion

        #region Properties

        /// <summary>
        /// Addresses the feedback is mailed to.
        /// </summary>
        public List<string> OurEmails { get; set; }

        /// <summary>
        /// Sender address of the feedback mail.
        /// </summary>
        public string FromEmail { get; set; }

        /// <summary>
        /// Product name put in the subject of the feedback mail.
        /// </summary>
        public string HeaderProductName { get; set; }

        /// <summary>
        /// Text added below the user's answers, e.g. the product and its version.
        /// </summary>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// What else is known about the user (e.g. an account); added to the mail when set.
        /// </summary>
        public object UserInfo { get; set; }

        public bool WasMailSent { get; set; }

        /// <summary>
        /// Seconds after the control loads until Skip is enabled; 0 enables it at once.
        /// </summary>
        public int SkipInSec { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// True when the user has answered at least one question.
        /// </summary>
        public bool IsFilledData()
        {
            return txtName.Text.Trim() != "" || txtEmail.Text.Trim() != "" || txtWhereFound.Text.Trim() != "";
        }

        #endregion

        #region Event handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (SkipInSec > 0)
            {
                skipTimer.Interval = SkipInSec * 1000;
                skipTimer.Start();
            }
            else
                OnSkipTimerTick(skipTimer, EventArgs.Empty);
        }

        private void OnSkipTimerTick(object sender, EventArgs e)
        {
            skipTimer.Stop();
            btnSkip.Enabled = true;
            if (SkipEnabled != null)
                SkipEnabled();
        }

        private void OnSendClick(object sender, EventArgs e)
        {
            btnSend.Enabled = false;
            mailsPending = OurEmails.Count;
            string body = string.Format("Name: {0}\r\nE-mail: {1}\r\nWhere found: {2}\r\n\r\n{3}\r\n{4}",
                txtName.Text, txtEmail.Text, txtWhereFound.Text, AdditionalInfo, UserInfo);
            foreach (string to in OurEmails)
                emailSender.SendEmail(FromEmail, to, HeaderProductName + " feedback", body);
        }

        /// <summary>
        /// A failed mail is reported and Send enabled again; after the last mail has gone,
        /// <see cref="MessageSent"/> is raised.
        /// </summary>
        private void OnSendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                btnSend.Enabled = true;
                new MagicMB(Localizator.Instance.GetPhrase(ErrorsAndMessages.FailedToSendEmailMessage, "Failed to send the e-mail message."),
                    Localizator.Instance.GetPhrase(ErrorsAndMessages.CaptionError, "Error"), NorraLio.Lib.Forms.MessageType.Error).ShowDialog();
                return;
            }
            if (--mailsPending > 0)
                return;
            WasMailSent = true;
            if (MessageSent != null)
                MessageSent();
        }

        /// <summary>
        /// The user declines: the feedback ends without a mail.
        /// </summary>
        private void OnSkipClick(object sender, EventArgs e)
        {
            skipTimer.Stop();
            btnSend.Enabled = btnSkip.Enabled = false;
        }

        #endregion
    }
}
