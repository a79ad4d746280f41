namespace NorraLio.Lib.LocalizableControls
{
    /// <summary>
    /// Puts the Localizator's phrase for a control's LocalizeID on the control.
    /// </summary>
    public static class ControlLocalizer
    {
        /// <summary>
        /// Shows the phrase of the control's LocalizeID, with <paramref name="text"/> as the
        /// fallback; a control without a LocalizeID (-1) shows <paramref name="text"/> itself.
        /// </summary>
        public static void SetLocalizableText(ILocalizableControl control, string text)
        {
            control.BaseText = control.LocalizeID != -1
                ? Localizator.Localizator.Instance.GetPhrase(control.LocalizeID, text)
                : text;
        }
    }
}
