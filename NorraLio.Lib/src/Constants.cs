namespace NorraLio.Lib
{
    /// <summary>
    /// Values that the experts and the installer write into MetaTrader files.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Stored in a numeric expert input that has no value.
        /// </summary>
        public const int NullNumericValue = -1;

        /// <summary>
        /// Stored in a boolean expert input that has no value.
        /// </summary>
        public const int NullBoolVal = -1;

        /// <summary>
        /// Account number appended to SignalProvider.dat records written without one.
        /// </summary>
        public const string FakeAccountNumber = "0";
    }
}
