namespace NorraLio.Installer.Common
{
    /// <summary>
    /// Process-wide installer settings. By default the Professional copier is selected and the
    /// language page is shown first.
    /// </summary>
    public static class Globals
    {
        public const string DONT_SHOW_TIP_FILES = "showTip.txt";

        private static CopierType copierType = CopierType.Professional;
        public static CopierType CopierType
        {
            get { return copierType; }
            set { copierType = value; }
        }

        private static StartPage startPage = StartPage.Language;
        public static StartPage FirstPageForShowing
        {
            get { return startPage; }
            set { startPage = value; }
        }
    }

    /// <summary>
    /// Edition of the copier that this installer sets up.
    /// </summary>
    public enum CopierType
    {
        Professional
    }

    /// <summary>
    /// Page the installer shows first.
    /// </summary>
    public enum StartPage
    {
        Language
    }

    /// <summary>
    /// Addresses of the professional edition.
    /// </summary>
    public static class ProVersionGlobals
    {
        /// <summary>
        /// Link of the Finish page's "contact us" label.
        /// </summary>
        public const string LinkContactSupport = "mailto:support@vendor.example";
    }
}
