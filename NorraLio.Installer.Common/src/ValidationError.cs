namespace NorraLio.Installer.Common
{
    /// <summary>
    /// The result of a page check: no error, or an error with the message to show.
    /// </summary>
    public class ValidationError
    {
        private ValidationError(string message)
        {
            Message = message;
        }

        public static ValidationError GetError(string message)
        {
            return new ValidationError(message);
        }

        public static ValidationError NoError()
        {
            return new ValidationError(null);
        }

        public bool HasError
        {
            get { return Message != null; }
        }

        public string Message { get; private set; }
    }
}
