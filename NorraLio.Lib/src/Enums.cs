/*
 * Plain enumerations shared across the library. None of them assigns explicit values, so each
 * member's number is its position counting from 0, and inserting or reordering members changes any
 * number that was stored or cast.
 */
namespace NorraLio.Lib
{
    public enum Hints
    {
        ChooseMtTerminal,
        EnterYourEmail,
        EnterYourPassword,
        EnterYourServerAddress,
        CheckConnection,
        CheckInetAndServer,
        CheckingConnection,
        ConnectionError,
        PressGetKey,
        OK,
        Uknown
    }

    public enum LogMessageType
    {
        Normal,
        Error,
        Debug,
        Crash
    }

    public enum MtFileType
    {
        ExpertAdvisor, Script, Indicator, Template, Preset, Library, OtherFiles
    }

    public enum OSName
    {
        /// <summary>
        /// All members sit on one line but still number by position, so Other is 11.
        /// </summary>
        WinNT31, WinNT4, Win95, Win98, Win2000, WinServer2003, WinMillenium, WinXp, Vista_Server2008, Win7_Server2008R2, Win8_Server2012, Other
    }

    public enum OnErrorAction
    {
        /// <summary>
        /// DoNothing is 0, so it is the value a default OnErrorAction holds.
        /// </summary>
        DoNothing,
        ShowMessage,
        ThrowException
    }

    public enum OnSuccessAction
    {
        DoNothing,
        ShowMessage
    }

    public enum TerminalDataFolderType
    {
        /// <summary>
        /// Root folder for old terminal versions (below 600)
        /// </summary>
        Root_OldTerminal,

        /// <summary>
        /// Root folder for 600+ build terminal versions (!below 600).
        /// </summary>
        Root_600PlusTerminal,

        /// <summary>
        /// for buildings above 509 (AppData folder)
        /// </summary>
        Roaming
    }

    public enum TradingPlatform
    {
        Mt5Terminal,
        Mt4Terminal,
        ForexTester,
        ForexTester3,
        Forextester2_or_Forextester3
    }

    public enum EaType
    {
        /// <summary>
        /// None is 0, the value a default EaType field holds.
        /// </summary>
        None,
        SourceEa,
        ReceiverEa
    }
}
