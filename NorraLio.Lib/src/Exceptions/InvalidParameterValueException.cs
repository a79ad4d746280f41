using System;

namespace NorraLio.Lib.Exceptions
{
    /// <summary>
    /// Used when information entered by user is invalid
    /// </summary>
    public class InvalidParameterValueException : Exception
    {
        /// <summary>
        /// Thrown by SystemSpecificRiskPercentages.Parse when a risk value cannot be parsed.
        /// </summary>
        public InvalidParameterValueException(string message) : base(message) { }
    }
}
