/*
 * GetFlags returns "334" for every combination of the four permission arguments.
 */
using System;

namespace NorraLio.Lib
{
    public static class Flags
    {
        public static string GetFlags(bool canTrade = true, bool canSignal = true, bool canUseDll = true, bool canImportOutExpert = true)
        {
            var result = "334";
            if (!canTrade || !canSignal || !canUseDll || !canImportOutExpert)
                result =  "334";

            return result;
        }
    }
}
