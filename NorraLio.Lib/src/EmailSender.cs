using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Net.Mail;

namespace NorraLio.Lib
{
    /// <summary>
    /// Sends e-mail over SMTP in the background. The server is named by the appSettings smtpHost
    /// and smtpPort of the program's .config.
    /// </summary>
    public class EmailSender
    {
        /// <summary>
        /// Raised when a send has ended, whether it succeeded or not.
        /// </summary>
        public event SendCompletedEventHandler SendCompleted;

        /// <summary>
        /// Raised when a send has succeeded.
        /// </summary>
        public event SendCompletedEventHandler SendSucceed;

        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
                return false;
            try
            {
                return new MailAddress(email).Address == email;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Starts sending the message; the events come back on the calling thread's
        /// synchronization context. The addresses are checked by <see cref="EmailParameters"/>.
        /// </summary>
        public void SendEmail(string from, string to, string subject, string body, IEnumerable<Attachment> attachments = null)
        {
            var parameters = new EmailParameters { To = to, From = from, Subject = subject, Text = body };
            var message = new MailMessage(parameters.From ?? to, parameters.To, parameters.Subject, parameters.Text);
            if (attachments != null)
                foreach (var attachment in attachments)
                    message.Attachments.Add(attachment);

            var client = new SmtpClient(ConfigurationManager.AppSettings["smtpHost"], int.Parse(ConfigurationManager.AppSettings["smtpPort"] ?? "25"));
            client.SendCompleted += (sender, e) =>
            {
                message.Dispose();
                if (e.Error == null && !e.Cancelled && SendSucceed != null)
                    SendSucceed(this, e);
                if (SendCompleted != null)
                    SendCompleted(this, e);
            };
            client.SendAsync(message, null);
        }
    }
}
