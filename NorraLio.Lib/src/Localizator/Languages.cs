/*
 * Language choices; members have no explicit values, so their order sets their numbers, English
 * being 0.
 */
using System.Windows.Forms;

namespace NorraLio.Lib.Localizator
{
    #region Enums

    public enum Languages
    {
        English,
        Russian,
        Spanish,
        German,
        Japanese,
        SimplifiedChinese,
        TraditionalChinese,
        French,
        Hungarian
    }

    #endregion Enums
}
