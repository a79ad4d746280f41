/*
 * Models symbol name aliases at two levels: a SymbolNameMapping is one group of names that stand
 * for the same symbol, and a SymbolNameMappingList holds several groups. Both levels give a deep
 * Clone, a text form (names joined by " = ", groups by ";" or Environment.NewLine) and an IsValid
 * check that returns false with a message in errorDetails. A group needs at least two distinct
 * non-empty names, and the list forbids a name in more than one group. Both Equals overrides
 * ignore order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorraLio.Lib.Interfaces;
using NorraLio.Lib.Localizator;

namespace NorraLio.Lib.Experts.FieldTypes
{
    public class SymbolNameMappingList : List<SymbolNameMapping>, ICloneable<SymbolNameMappingList>
    {

        #region ICloneable<SymbolNameMappingList> Members

        /// <summary>
        /// Clones every group through SymbolNameMapping.Clone, so edits to the copy's groups leave
        /// the original untouched.
        /// </summary>
        public new SymbolNameMappingList Clone()
        {
            SymbolNameMappingList result = new SymbolNameMappingList();

            foreach (SymbolNameMapping item in this)
                result.Add(item.Clone());

            return result;
        }

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        /// <summary>
        /// Build string and use System.Environment.NewLine as delimiter
        /// </summary>
        /// <returns></returns>
        public string GetStringForDisplay()
        {
            return GetStringByDelimiter(System.Environment.NewLine);
        }

        public override string ToString()
        {
            return GetStringByDelimiter(";");
        }

        /// <summary>
        /// An empty list gives ""; otherwise, e.g. groups "EURUSD = EURUSD.m" and "GBPUSD =
        /// GBPUSD.m" with ";" give "EURUSD = EURUSD.m;GBPUSD = GBPUSD.m".
        /// </summary>
        private string GetStringByDelimiter(string delimiter)
        {
            StringBuilder result = new StringBuilder();

            for (int i = 0; i < Count; i++)
            {
                SymbolNameMapping item = this[i];

                if (result.ToString() == string.Empty)
                {
                    result.Append(item);
                }
                else
                {
                    // Argument {1} is the delimiter, so it lands before the item.
                    result.Append(string.Format("{1}{0}", item, delimiter));
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Compares each group only with the groups after it, so every pair is checked once, and
        /// stops at the first name found in a later group, naming that symbol. Empty and repeated
        /// names inside one group are what SymbolNameMapping.IsValid checks; an empty list is valid
        /// here.
        /// </summary>
        public bool IsValid(out string errorDetails)
        {
            //symbol name can't be located in 2 lists or more

            for (int i = 0; i < Count; i++)
            {
                SymbolNameMapping outerList = this[i];
                foreach (string symbolName in outerList)
                {
                    for (int j = i + 1; j < Count; j++)
                    {
                        SymbolNameMapping anotherList = this[j];
                        // ContainsValue matches exactly, so "eurusd" in one group and "EURUSD" in
                        // another pass this check.
                        if (anotherList.ContainsValue(symbolName))
                        {
                            errorDetails = Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.SymbolNameMappingIsNotValid, "Symbol name's mapping is not valid")
                                + " " + Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.Symbol, "Name")
                                + " \"" + symbolName + "\" " + Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.SymbolNameIsLocatedInTwoListsOrMore, "is present in 2 or more lists, please leave this value in one list only.");
                            return false;
                        }
                    }
                }
            }

            errorDetails = "";
            return true;
        }

        /// <summary>
        /// Needs the same runtime type and count, and each group here found in the other through
        /// SymbolNameMapping.Equals, so neither group order nor name order matters.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
                return false;

            SymbolNameMappingList anotherInstance = obj as SymbolNameMappingList;
            if (anotherInstance == null)
                return false;

            if (anotherInstance.Count != this.Count)
                return false;

            foreach (SymbolNameMapping item in this)
            {
                if (!anotherInstance.Contains(item))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }


    public class SymbolNameMapping : List<string>, ICloneable<SymbolNameMapping>
    {
        #region ICloneable<SymbolNameMapping> Members

        /// <summary>
        /// Copies the names into a new group; strings are immutable, so the copy and the original
        /// change independently.
        /// </summary>
        public new SymbolNameMapping Clone()
        {
            SymbolNameMapping result = new SymbolNameMapping();

            foreach (string item in this)
                result.Add(item);

            return result;
        }

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        /// <summary>
        /// Joins names with " = ": ["EURUSD", "EURUSD.m"] gives "EURUSD = EURUSD.m", and a single
        /// name gives just that name.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            for (int i = 0; i < Count; i++)
            {
                string item = this[i];

                if (result.ToString() == string.Empty)
                {
                    result.Append(item);
                }
                else
                {
                    result.Append(string.Format(" = {0}", item));
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Walks the names in index order and reports the first problem met: an empty name, or a
        /// name repeated later, compared with == and so case-sensitive. For ["A", "", "A"], index
        /// 0's inner loop passes "" and meets the second "A", so the duplicate is reported before
        /// the empty name at index 1 is reached.
        /// </summary>
        public bool IsValid(out string errorDetails)
        {
            // Any empty name returns early, so when the count check is reached this equals Count.
            int countOfMeaningfulElements = 0;

            for (int i = 0; i < Count; i++)
            {
                string item = this[i];

                if (item != string.Empty)
                {
                    countOfMeaningfulElements++;

                    for (int j = i + 1; j < Count; j++)
                    {
                        if (this[i] == this[j])
                        {
                            errorDetails = Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.SymbolNameMappingIsNotValid, "Symbol name's mapping is not valid") 
                                + " " + Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.Symbol, "Name")
                                + " \"" + this[i] +"\" " + Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.HasBeenIncludedSeveralTimes, "has been included several times. Please remove the duplicate values.");
                            return false;
                        }
                    }
                }
                else
                {
                    errorDetails = Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.SymbolNameAliasesAreNotValid, "Symbol name's aliases are not valid.") + " " + Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.ThereShouldBeNoEmptyValues, "There should be no empty values. Please remove empty values.");
                    return false;
                }
            }

            // An empty group and a single-name group both fail here.
            if (countOfMeaningfulElements <= 1)
            {
                errorDetails = Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.SymbolNameAliasesAreNotValid, "Symbol name's aliases are not valid.") + " " + Localizator.Localizator.Instance.GetPhrase((int)SymbolNameMappingPhrases.ThereShouldBeAtLeastTwoAliases, "There should be at least two aliases. Please add more symbol name's aliases.");
                return false;
            }

            errorDetails = "";
            return true;
        }

        /// <summary>
        /// Linear scan with string ==, an ordinal match, giving the same result as
        /// List&lt;string&gt;.Contains.
        /// </summary>
        public bool ContainsValue(string valueToSearch)
        {
            foreach (string item in this)
            {
                if (item == valueToSearch)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Ignores order; each name must appear as often in both groups.
        /// </summary>
        public override bool Equals(object obj)
        {
            // GetType equality rejects subclasses even when they hold the same names.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
                return false;

            SymbolNameMapping anotherInstance = obj as SymbolNameMapping;
            if (anotherInstance != null)
            {
                if (anotherInstance.Count != this.Count)
                    return false;

                // Sorting both sides with the ordinal comparer makes the check order-free but
                // case-sensitive: ["A", "B"] equals ["B", "A"], but ["a"] does not equal ["A"].
                return this.OrderBy(item => item, StringComparer.Ordinal).SequenceEqual(anotherInstance.OrderBy(item => item, StringComparer.Ordinal));
            }

            return false;
        }
    }
}
