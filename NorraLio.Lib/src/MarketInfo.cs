/*
 * Reads symbol prices and the account balance from a text file in the terminal's experts files
 * folder, and answers price and point-cost queries from that data. Each balance read and each
 * symbol lookup first calls RefreshInfo, which re-reads the file when it can. Entries in
 * _currencies are replaced per symbol and never removed, so a symbol that leaves the file keeps
 * its last prices. GetPointCostUSD converts one point of one lot into US dollars, using cross
 * rates found through HasSymbolInfo for st_Other symbols.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using NorraLio.Lib.Exceptions;

namespace NorraLio.Lib
{
    public class MarketInfo
    {
        /// <summary>
        /// This line ends the symbol section. The line after it holds the balance in the form
        /// name=value.
        /// </summary>
        private const string InfoSeparator = "-----next info block-----";
        private const string PricesFileName = "AccountInfo.txt";
        private readonly Terminal _parentTerminal;
        /// <summary>
        /// Keyed by the symbol name as written in the file. Lookups use only the first six
        /// characters of the requested name.
        /// </summary>
        private readonly Dictionary<string, SymbolInfo> _currencies;
        private double _accountBalance;

        public MarketInfo(Terminal parentTerminal)
        {
            _parentTerminal = parentTerminal;
            _currencies = new Dictionary<string, SymbolInfo>();
        }

        public double AccountBalance
        {
            get
            {
                RefreshInfo();
                return _accountBalance;
            }
        }

        public double GetCurrentPrice(string currencyName, PriceType priceType)
        {
            switch (priceType)
            {
                case PriceType.Ask:
                    return GetSymbolInfo(currencyName).CurrentAskPrice;
                case PriceType.Bid:
                    return GetSymbolInfo(currencyName).CurrentBidPrice;
                default:
                    throw new ArgumentOutOfRangeException("priceType");
            }
        }

        /// <summary>
        /// Makes up to three attempts, 500 ms apart, and retries on IOException and on a file the
        /// terminal is still writing (a line or the balance missing). If all attempts fail, the
        /// cached values stay as they were.
        /// </summary>
        private void RefreshInfo()
        {
            for (var i = 0; i < 3; ++i)
            {
                if (TryRefreshInfo()) return;
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Exception types not listed here are not caught, so they leave RefreshInfo at once
        /// without a retry.
        /// </summary>
        private bool TryRefreshInfo()
        {
            try
            {
                GetInfoFromFile();
            }
            catch (Exception e) when (e is IOException || e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException)
            {
                return false;
            }
            return true;
        }

        private void GetInfoFromFile()
        {
            var pricesFilePath = Path.Combine(_parentTerminal.ExpertsFilesPath, PricesFileName);
            // A missing file counts as success, so the cached values are kept and no retry
            // follows.
            if (File.Exists(pricesFilePath))
            {
                using (var readStream = new StreamReader(pricesFilePath))
                {
                    var line = readStream.ReadLine();
                    // Symbol lines are read until the separator or the end of the file, and blank
                    // lines are skipped.
                    while (line != null && line.Trim() != InfoSeparator)
                    {
                        if (string.IsNullOrEmpty(line))
                        {
                            line = readStream.ReadLine();
                            continue;
                        }

                        SymbolInfo symbolInfo = ParseSymbolInfo(line);
                        if (_currencies.ContainsKey(symbolInfo.Name))
                            _currencies[symbolInfo.Name] = symbolInfo;
                        else _currencies.Add(symbolInfo.Name, symbolInfo);

                        line = readStream.ReadLine();
                    }
                    // If the file ends before the separator, line is null here and Split throws
                    // NullReferenceException. A balance line without '=' throws
                    // IndexOutOfRangeException. Either one fails the attempt and leads to a retry.
                    line = readStream.ReadLine();
                    var balanceString = line.Split('=')[1];
                    _accountBalance = Double.Parse(balanceString, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Numbers are parsed with the invariant culture, as the terminal writes them ("1.2345").
        /// Digits are parsed as a double and truncated, so "5.0" gives 5.
        /// </summary>
        private static SymbolInfo ParseSymbolInfo(string line)
        {
            // Fields are separated by ';' in the order name, bid, ask, digits, lot size, as in
            // "EURUSD;1.1;1.1002;5;100000". Extra fields are ignored, and a line with fewer than
            // five fields throws IndexOutOfRangeException.
            string[] infoArray = line.Split(';');
            string name = infoArray[0];
            double bid = Double.Parse(infoArray[1], CultureInfo.InvariantCulture);
            double ask = Double.Parse(infoArray[2], CultureInfo.InvariantCulture);
            int digits = (int) Double.Parse(infoArray[3], CultureInfo.InvariantCulture);
            double lotSize = Double.Parse(infoArray[4], CultureInfo.InvariantCulture);
            return new SymbolInfo(name, bid, ask, digits, lotSize);
        }

        /// <summary>
        /// Returns the dollar value of one unit of the quote currency, trying four routes in order.
        /// For EURJPY with a USDJPY ask of 150, the second route gives 1/150. For EURGBP with
        /// EURUSD at 1.08 and EURGBP at 0.86, the third route gives 1.08/0.86 ≈ 1.256. Each
        /// HasSymbolInfo and GetSymbolInfo call re-reads the file.
        /// </summary>
        private double GetSecCurCostInUSD(string symbolName)
        {
            var baseCurrencyName = symbolName.Substring(0, 3);
            var quoteCurrencyName = symbolName.Substring(3, 3);
            if (HasSymbolInfo(quoteCurrencyName + "USD"))
                return GetSymbolInfo(quoteCurrencyName + "USD").CurrentAskPrice;
            if (HasSymbolInfo("USD" + quoteCurrencyName))
                return 1 / GetSymbolInfo("USD" + quoteCurrencyName).CurrentAskPrice;
            if (HasSymbolInfo(baseCurrencyName + "USD"))
                return GetSymbolInfo(baseCurrencyName + "USD").CurrentAskPrice / GetSymbolInfo(symbolName).CurrentAskPrice;
            if (HasSymbolInfo("USD" + baseCurrencyName))
                return 1 / GetSymbolInfo("USD" + baseCurrencyName).CurrentAskPrice / GetSymbolInfo(symbolName).CurrentAskPrice;
            throw new GlobalFxException("GetCostInUSD: not enough information");
        }

        /// <summary>
        /// Returns the dollar value of a one-point move for one lot. For st_Normal it is
        /// LotSize*Point. For st_InvertedUSD that amount is divided by the ask, so 100000*0.001/150
        /// ≈ 0.667. For st_Other it is multiplied by the quote currency's dollar value.
        /// </summary>
        public double GetPointCostUSD(string symbolName)
        {
            SymbolInfo symbolInfo = GetSymbolInfo(symbolName);
            switch (symbolInfo.SymbolType)
            {
                case SymbolType.st_Normal:
                    return symbolInfo.LotSize*symbolInfo.Point;
                case SymbolType.st_InvertedUSD:
                    return symbolInfo.LotSize*symbolInfo.Point/symbolInfo.CurrentAskPrice;
                case SymbolType.st_Other:
                    return GetSecCurCostInUSD(symbolName)*symbolInfo.LotSize*symbolInfo.Point;
                default:
                    throw new NotSupportedException("Symbol type is not supported");
            }
        }

        /// <summary>
        /// Only the first six characters are looked up, so "EURUSDm" finds "EURUSD". A name shorter
        /// than six characters makes Substring throw ArgumentOutOfRangeException, which
        /// HasSymbolInfo does not catch.
        /// </summary>
        private SymbolInfo GetSymbolInfo(string symbolName)
        {
            RefreshInfo();
            var shortSymbolName = symbolName.Substring(0, 6);
            if (_currencies.ContainsKey(shortSymbolName))
                return _currencies[shortSymbolName];
            else
            {
                throw new GlobalFxException(string.Format("dont have price information for {0}", shortSymbolName));
            }
        }

        /// <summary>
        /// Tests for presence by attempting a full lookup, so it also refreshes from the file.
        /// </summary>
        public bool HasSymbolInfo(string symbolName)
        {
            try
            {
                GetSymbolInfo(symbolName);
                return true;
            }
            catch (GlobalFxException)
            {
                return false;
            }
        }

        public double GetCurrentPrice(string currencyName, OpType opType, bool isClosing = false)
        {
            return GetCurrentPrice(currencyName, Utils.GetPriceType(opType, isClosing));
        }
    }
}
