/*
 * Holds a key, an error type and message, and an ok flag for a response.
 */
namespace NorraLio.Lib
{
    public class KeyResponse
    {
        public string Key { get; set; }
        public string ErrorType { get; set; }
        public string Message { get; set; }
        public bool IsResponseOk { get; set; }

        /// <summary>
        /// True whenever Message is non-empty, regardless of IsResponseOk or ErrorType.
        /// </summary>
        public bool HasError { get { return !string.IsNullOrEmpty(Message); } }
    }
}
