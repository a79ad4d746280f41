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
}
