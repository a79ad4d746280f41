/*
 * Reads and writes a text file whose first line holds the record count, followed by one record per
 * line, each kept as the raw line in ProviderOrderInfo. ReadFromFile returns an empty list when
 * the file is missing, and null after showing an error dialog when parsing fails. WriteToFile
 * writes the same layout, creating the directory first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorraLio.Lib;
using NorraLio.Lib.Forms;
using NorraLio.Lib.Localizator;

namespace NorraLio.Installer.Common
{
    public class ProviderOrderInfo
    {
        private string strInfo;

        public string StrInfo
        {
            get { return strInfo; }
            set { strInfo = value; }
        }

        public void AddFakeAccountNumberIfNecessary()
        {
            // A line such as "a;b;c;d;e;f;g;h" splits into 8 parts and gets
            // Constants.FakeAccountNumber appended as a ninth field; any other count leaves it
            // unchanged.
            string[] parts = strInfo.Split(';');
            if (parts.Length == 8)
            {
                strInfo = strInfo + ";" + Constants.FakeAccountNumber;
            }
        }
    }


    public class ProviderOrdersInfo : List<ProviderOrderInfo>
    {
        public static ProviderOrdersInfo ReadFromFile(string signalProviderDatFilePath)
        {
            if (!File.Exists(signalProviderDatFilePath))
                return new ProviderOrdersInfo();
            try
            {
                using (StreamReader reader = new StreamReader(signalProviderDatFilePath))
                {
                    ProviderOrdersInfo res = new ProviderOrdersInfo();

                    string firstLine = reader.ReadLine();

                    // An empty file gives a null first line, and a non-numeric header also throws;
                    // both land in the catch below.
                    var ordersCount = int.Parse(firstLine);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Blank lines are skipped and not counted against the header.
                        if (string.IsNullOrEmpty(line))
                            continue;

                        res.Add(new ProviderOrderInfo {StrInfo = line});
                    }

                    // For example, a header of 3 followed by two non-empty lines throws here.
                    if (ordersCount != res.Count)
                        throw new Exception("ordersCount and lines count do not match.");

                    return res;
                }
            }
            catch (Exception ex)
            {
                string capt = Localizator.Instance.GetPhrase(ErrorsAndMessages.CaptionError, "Error");
                MagicMB msg =
                    new MagicMB(string.Format("Error, incorrect \"SignalProvider.dat\" file. Details: {0}", ex.Message), capt,
                                NorraLio.Lib.Forms.MessageType.Error, -1);

                msg.ShowDialog();
                // Null marks a failed read, distinct from the empty list returned for a missing
                // file.
                return null;
            }
        }


        public static void WriteToFile(string signalProviderDatFilePath, ProviderOrdersInfo providerOrdersInfo)
        {
            // Creates the parent folder if needed; an existing folder is left as it is.
            Directory.CreateDirectory(new FileInfo(signalProviderDatFilePath).Directory.FullName);

            // StreamWriter replaces any existing file rather than appending to it.
            using (var file = new System.IO.StreamWriter(signalProviderDatFilePath))
            {
                file.WriteLine(providerOrdersInfo.Count);

                foreach (var orderInfo in providerOrdersInfo)
                {
                    
                    file.WriteLine(orderInfo.StrInfo);
                }
            }
        }

        
    }
}
