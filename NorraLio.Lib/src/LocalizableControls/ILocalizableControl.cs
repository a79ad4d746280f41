/*
 * Describes a control whose shown text is picked by the numeric LocalizeID, with DefaultValue and
 * BaseText held alongside; the interface exposes Text read-only.
 */
using System;
using NorraLio.Lib.Localizator;

namespace NorraLio.Lib.LocalizableControls
{
    public interface ILocalizableControl
    {
        int LocalizeID { get; set; }

        [Obsolete("Do not use \"Text\" property, use LocalizeID or BaseText instead")]
        string Text { get; }

        string DefaultValue { get; set; }

        /// <summary>
        /// Control's text specified in Designer View
        /// </summary>
        string BaseText { get; set; }
    }
}
