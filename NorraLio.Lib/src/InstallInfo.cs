/*
 * Holds the settings for installing an expert: its type, target chart and paths, symbol prefix and
 * suffix, lot sizing and risk options, order limits, and symbol and comment filters. The copy
 * constructor gives the new instance its own CustomProperties table, while Chart and
 * DestinationDirs remain references shared with the source.
 */
using System.Collections;
using System.Collections.Generic;

namespace NorraLio.Lib
{
    public class InstallInfo
    {
        /// <summary>
        /// Prefix and Suffix start as empty strings, while the other reference properties start
        /// null.
        /// </summary>
        public InstallInfo()
        {
            Prefix = Suffix = string.Empty;
            // CustomProperties starts as an empty table rather than null, so entries can be added
            // straight away.
            CustomProperties = new Hashtable();
        }

        /// <summary>
        /// Copies every value of <paramref name="other"/>; CustomProperties gets a table of its own.
        /// </summary>
        public InstallInfo(InstallInfo other)
        {
            // A null other throws NullReferenceException here, before any property is set.
            ExpertType = other.ExpertType;
            // Only the reference is copied, so changes made to the Chart through either instance
            // show in both.
            Chart = other.Chart;
            InstallPath = other.InstallPath;
            Currency = other.Currency;
            Prefix = other.Prefix;
            Suffix = other.Suffix;
            InstallToChart = other.InstallToChart;
            // The new table holds the same keys and values, so adding or removing keys on the copy
            // leaves the source unchanged, but mutable values are shared. A null source table
            // makes this constructor throw ArgumentNullException.
            CustomProperties = new Hashtable(other.CustomProperties);
            // The same enumerable instance is kept, not a snapshot, so a lazily evaluated sequence
            // is enumerated afresh by each user.
            DestinationDirs = other.DestinationDirs;
            LotMultiplier = other.LotMultiplier;
            LotSize = other.LotSize;
            UseExactLotSize = other.UseExactLotSize;
            UseFixedLot = other.UseFixedLot;
            AutoAdjustLotSizeBasedOnBalance = other.AutoAdjustLotSizeBasedOnBalance;
            AutoAdjustLotSizeBasedOnEquity = other.AutoAdjustLotSizeBasedOnEquity;
            ConsiderPendingInMaxLotSum = other.ConsiderPendingInMaxLotSum;
            ReverseMode = other.ReverseMode;
            RiskPercentage = other.RiskPercentage;
            MaxLotSum = other.MaxLotSum;
            SkipLotsBiggerThan = other.SkipLotsBiggerThan;
            SkipLotsLessThan = other.SkipLotsLessThan;
            MaxNumberOfOrders = other.MaxNumberOfOrders;
            MaxNumberOfOrdersPerSymbol = other.MaxNumberOfOrdersPerSymbol;
            AllowedSymbols = other.AllowedSymbols;
            AllowedComments = other.AllowedComments;
        }

        public ExpertType ExpertType { get; set; }

        public Chart Chart { get; set; }

        public string InstallPath { get; set; }

        public string Currency { get; set; }

        public string Prefix { get; set; }

        public string Suffix { get; set; }

        public bool InstallToChart { get; set; }

        public Hashtable CustomProperties { get; set; }

        /// <summary>
        /// The provider's destination folders: the processors' experts\files folders.
        /// </summary>
        public IEnumerable<string> DestinationDirs { get; set; }

        public double LotMultiplier { get; set; }

        public string LotSize { get; set; }

        public bool UseExactLotSize { get; set; }

        public bool UseFixedLot { get; set; }

        public bool AutoAdjustLotSizeBasedOnBalance { get; set; }

        public bool AutoAdjustLotSizeBasedOnEquity { get; set; }

        public bool ConsiderPendingInMaxLotSum { get; set; }

        public bool ReverseMode { get; set; }

        /// <summary>
        /// The nullable limits keep their null when copied, so a null value stays distinct from
        /// zero.
        /// </summary>
        public double? RiskPercentage { get; set; }

        public double? MaxLotSum { get; set; }

        public double? SkipLotsBiggerThan { get; set; }

        public double? SkipLotsLessThan { get; set; }

        public int? MaxNumberOfOrders { get; set; }

        public int? MaxNumberOfOrdersPerSymbol { get; set; }

        public string AllowedSymbols { get; set; }

        public string AllowedComments { get; set; }
    }
}
