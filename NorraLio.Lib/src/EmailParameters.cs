/*
 * Holds the parts of an e-mail, and From and To keep only addresses that EmailSender.IsValidEmail
 * accepts.
 */
using System;
using System.Net.Mail;

namespace NorraLio.Lib
{
    public class EmailParameters
    {
        public EmailParameters() { }

        private string _to;
        private string _from;

        public string From
        {
            get { return _from; }
            // An invalid From is silently ignored and the previous value (null at first) stays,
            // whereas To throws.
            set
            {
                if (EmailSender.IsValidEmail(value))
                {
                    _from = value;
                }
            }
        }
        public string To
        {
            get { return _to; }
            set
            {
                if (EmailSender.IsValidEmail(value))
                {
                    _to = value;
                }
                else { throw new Exception("Incorrect email"); }
            }
        }

        public string Subject { get; set; }

        public string Text { get; set; }
    }
}
