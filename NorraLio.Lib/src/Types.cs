/*
 * Declares shared enums, version code strings and the ReportDelegate callback used across the
 * library.
 */
using NorraLio.Lib.Delegates;

namespace NorraLio.Lib
{
    public enum MessageType
    {
        Message,
        Error,
        Info
    }

    public enum ExpertType
    {
        SignalProcessor,
        SignalProviderSingle,
        SignalProviderMultilicense,
        SignalProviderZorro,
        /// <summary>
        /// SignalProvider and SignalProviderEA share SignalProviderSingle's value, so they compare
        /// equal to it, and which of the three names ToString returns is not fixed.
        /// </summary>
        SignalProvider = SignalProviderSingle,
        SignalProviderEA = SignalProviderSingle,
    }

    public enum OpType
    {
        Buy,
        Sell,
        SellStop,
        SellLimit,
        BuyStop,
        BuyLimit,
        Delete,
        Modify,
        ExecutedSell,
        ExecutedBuy,
        BuyPending,
        SellPending
    }

    /// <summary>
    /// MarketInfo.GetPointCostUSD applies one formula per member and throws for any other value.
    /// </summary>
    public enum SymbolType
    {
        st_Normal,
        st_InvertedUSD,
        st_Other
    }

    /// <summary>
    /// MarketInfo.GetCurrentPrice throws ArgumentOutOfRangeException for any value other than these
    /// two.
    /// </summary>
    public enum PriceType
    {
        Ask,
        Bid
    }

    public static class VersionCodes
    {
        public const string VersionCodeSingle = "s";
        public const string VersionCodeMultilicense = "m";
        public const string CodeAlriRio = "infs";
        public const string CodeAlriRioMulti = "infm";
        public const string CodeNorroza = "eoles";
        public const string CodeNorrozaMultilicense = "eolem";
        public const string VersionJALVODEX = "jalvodex";
        public const string VersionJALVODEXMultilicense = "ftgm";
        public const string VersionMIVOVEX = "mivovex";
        public const string VersionMIVOVEXMultilicense = "fxssm";
        public const string CodePrismMultilicense = "prm";
    }

    public enum DisplayMessageType
    {
        Error,
        Normal,
        Success
    }
}

namespace NorraLio.Lib.Delegates
{
    /// <summary>
    /// A callback that carries a message text and the style to display it in.
    /// </summary>
    public delegate void ReportDelegate(string message, DisplayMessageType displayMessageType);
}
