/*
 * Phrase ids for the interface texts, one enum per screen, dialog or topic. Every member has an
 * explicit number, and that number cast to int is what selects a phrase, in the way
 * SymbolNameMapping passes (int) casts of its phrase enum to GetPhrase. Changing a number
 * therefore changes which text appears wherever the member is used; renaming a member does not.
 */
using NorraLio.Lib.Forms;

namespace NorraLio.Lib.Localizator
{
    /// <summary>
    /// Global phrases
    /// </summary>
    public enum GlobalPhrasesExpr
    {
        /// <summary>
        /// OK
        /// </summary>
        OK = 1001,

        /// <summary>
        /// Yes
        /// </summary>
        Yes = 1002,

        /// <summary>
        /// No
        /// </summary>
        No = 1003,

        /// <summary>
        /// Cancel ends the 1001 to 1004 block of common button words; every other id in this file
        /// lies between 0 and 229.
        /// </summary>
        Cancel = 1004
    }

    /// <summary>
    /// Message-box captions and error texts; the first nine ids run 45 to 53 in order, the last
    /// three 79 to 81.
    /// </summary>
    public enum ErrorsAndMessages
    {
        CaptionAttention = 45,
        CaptionError = 46,
        ErrorCannotFindLicense = 47,
        HideModeTabName = 48,
        MessageCanNotWriteFile = 49,
        MessageErrorCreatingFile = 50,
        MessageErrorWritingFile = 51,
        MessagePermissionRequired = 52,
        WarningVirtualization = 53,
        FailedToSendEmailMessage = 79,
        ServerIsNotRespondingMessage = 80,
        SuccessMessage = 81
    }

    /// <summary>
    /// Wizard navigation labels: Prev and Next are 35 and 36, Finish is 41.
    /// </summary>
    public enum MainPageExpr
    {
        Prev = 35,
        Next = 36,
        Finish = 41
    }


    /// <summary>
    /// Declaration order does not follow the ids, so refer to members by name:
    /// ThisInstallerWillCopyTheSoftwareAndConfigure is the third member but its id is 5, and this
    /// page's texts also reach 38 to 40.
    /// </summary>
    public enum WelcomePageExpr
    {
        WelcomeToTheForexCopierInstallationWizard = 0,
        /// <summary>
        /// Click & read here to get more information about installation.
        /// </summary>
        ClickHereToSeeInstallationInstructions = 1,
        ThisInstallerWillCopyTheSoftwareAndConfigure = 5,
        ManualInstallationInstruction = 3,
        ClickTheLinkBelowToReviewManualInstallationInstructions = 2,
        NoteThatManualInstallationIsNotRecommended = 4,
        PleasepressNextButtonToContinue = 38,
        CloseAllMt4Terminals = 39,
        MetaTraderTerminalIsRunning = 40
    }

    /// <summary>
    /// Ids 28 and 29, just below the free-version ids 30 to 33.
    /// </summary>
    public enum NumOfTerminalPageExpr
    {
        ThisInstallerWillAlsoInstallMetaTraderAlertProgram = 28,
        RunMetaTraderAlertProgram = 29
    }

    /// <summary>
    /// Ids 30 to 33 in declaration order.
    /// </summary>
    public enum FreeVersionInfoExpr
    {
        PleaseNoteThatYouHaveInstalledFreeVersion = 30,

        ClickOnThisLinkToGetMoreInformation = 31,

        IgnoreAndClose = 32,
        InformationAboutFreeVersion = 33
    }

    /// <summary>
    /// Ids 25 to 27, then 34; as elsewhere, the number, not the position, picks the text.
    /// </summary>
    public enum FinishPageExpr
    {
        ClickHereToGetMoreInformation = 25,

        InNextWindowYouWillBePromptedToRegister = 26,

        ContactUsAt = 27,

        Congratulations = 34
    }

    /// <summary>
    /// CopyingFile uses 86, well past the 22 to 24 of the other members, so its neighbours in the
    /// id range belong to other enums.
    /// </summary>
    public enum InstallationProgressPageExpr
    {
        CurrentAction = 22,

        InstallingProcess = 23,


        PleaseWaitWhileInstallationFinished = 24,
        CopyingFile = 86
    }

    /// <summary>
    /// Ids 74, 75, 76 and 78 for the first four members, then 106 for CanntGetKey.
    /// </summary>
    public enum GetterRegistrationKeyFormExpr
    {
        Name = 74,

        Email = 75,

        PleaseWait = 76,

        GetRegistrationKey = 78,

        CanntGetKey = 106,
    }

    /// <summary>
    /// Ids 12 to 14, between the feedback ids below and the experts-configuration ids starting at
    /// 15.
    /// </summary>
    public enum LicensePageExpr
    {
        AcceptLicense = 12,

        DoNotAccept = 13,

        Accept = 14
    }

    /// <summary>
    /// Ids 6 to 11 in order, plus 107 for the last member.
    /// </summary>
    public enum FeedbackPageExpr
    {
        ThankYouForChoosingForexCopier = 6,

        YourNameOptional = 7,

        YourEmailOptional = 8,

        PleaseTellUsWhereYouFoundThisProgram = 9,

        SendFeedback = 10,

        Skip = 11,

        ThankYouForChoosingPay = 107

    }


    /// <summary>
    /// Ids 15 to 21 cover the first seven members; the rest are scattered from 44 to 87, filling
    /// slots between other enums.
    /// </summary>
    public enum ExpertsConfigurationPageExpr
    {
        EaForexCopier = 15,

        CurrencyPairSuffix = 16,

        LotMultiplier = 17,

        MetaTrader4Folder = 18,

        ExistingEa = 19,

        InstallEaToTheChart = 20,

        PleaseSpecifyMt4Folder = 21,

        InvalidPathMessage = 44,

        SelectPrcessorPath = 82,

        AllPathsShouldBeUnique = 83,

        InvalidFolder = 84,

        SpecifyOtherLocation = 85,

        SignalProviderPathIsInvalid = 87
        
    }

    /// <summary>
    /// Code inside namespace NorraLio.Lib finds the NorraLio.Lib.LotManagement namespace under the
    /// bare name LotManagement before its using directives are consulted, so there this enum may
    /// need the Localizator.LotManagement qualifier. AutoAdjustLotSize, declared first, carries
    /// 229, the highest id outside the 1001 block.
    /// </summary>
    public enum LotManagement
    {
        AutoAdjustLotSize = 229,

        UseFixedLot = 109,

        UseRiskManagement = 110,

        DoNotRiskMoreThan = 111,

        PercentOfEquity = 112,

        UseExactLotSize = 113,

        MultyplyEveryLotsFromMasters = 114,

        MasterAccSize = 115,

        InUSDEquivalent = 116,

        SlaveAccSize = 117,

        SlaveAccEquity = 118,

        OriginalLotSize = 119,

        StopLoss = 120,

        SlaveAccountWillOpenAnOrder = 121,

        lots = 122,

        AutoAdjustHintMessage = 123,

        AutoAdjustHintSubject = 148,

        FixedLotHintMessage = 149,

        FixedLotHintCaption = 150,

        RiskManagementHintMessage = 151,

        RiskManagementHintCaption = 152,

        ExactLotHintMessage = 153,

        ExactLotHintCaption = 154,

        LotMultiplierHintMessage = 155,

        LotMultiplierHintCaption = 156,

        DoYouWantToSaveChanges = 167,

        AutoAdjustEquityLotSize = 168,

        AndMultiplyTheResult = 169
    }

    /// <summary>
    /// Labels and messages with ids between 124 and 160, then 169 to 172 for the last four members.
    /// </summary>
    public enum VisualExpertConfiguratorPhrases
    {
        Name = 124,

        MtPath = 125,

        Chart = 126,

        LotManagement = 127,

        General = 128,

        Advances = 129,

        SlavesAccounts = 130,

        MastersAccounts = 131,

        ReverseMode = 132,

        Suffix = 133,

        Mt4PathRequiredMessage = 134,

        AccountNameRequiredMessage = 135,

        AreYouSureThatYouWant = 136,

        accountFromTheCopyingScheme = 137,

        AddNewChart = 138,

        MastersListAlreadyContainsMaster = 139,

        ItIsNecessaryToRestartMTTerminalsNow = 140,

        AddMaster = 141,

        AddSlave = 142,

        SlavesListAlreadyContainsSlave = 143,

        WithotExpertAdvisor = 144,

        //Tab names
        Parameters = 145,

        EASettings = 146,

        PleaseChooseAnotherMt = 147,

        ReverseHelpIconText = 157,

        MastersAccountsHelpIconText = 158,

        SlavesAccountsHelpIconText = 159,

        SuffixHintText = 160,

        PleaseAddAtLeastOneMasterAccount = 169,

        PleaseAddAtLeastOneSlaveAccount = 170,

        PleaseSetupCopyingDirection = 171,

        UserRefusedToRestartTerminals = 172
    }

    /// <summary>
    /// Ids rise with declaration order from 54 to 103; several members carry their English text in
    /// doc comments.
    /// </summary>
    public enum LicenseInstallerExpr
    {
        /// <summary>
        /// Demo
        /// </summary>
        Demo = 54,

        /// <summary>
        /// Paste
        /// </summary>
        Paste = 56,

        /// <summary>
        /// Register
        /// </summary>
        Register = 57,

        /// <summary>
        /// Request Key
        /// </summary>
        RequestKey = 59,

        DoNotRemember = 60,

        /// <summary>
        /// Email
        /// </summary>
        Email = 61,

        /// <summary>
        /// Hardware ID
        /// </summary>
        HardwareID = 62,

        /// <summary>
        /// How did you know
        /// </summary>
        HowDidYouKnow = 63,
        /// <summary>
        /// Message
        /// </summary>
        Message = 64,

        /// <summary>
        /// Name
        /// </summary>
        Name = 65,

        /// <summary>
        /// Order num
        /// </summary>
        OrderNum = 66,

        /// <summary>
        /// Meta Trader Instances
        /// </summary>
        MetaTradersInstances = 67,

        /// <summary>
        /// Registration Key
        /// </summary>
        RegistrationKey = 68,

        /// <summary>
        /// (If you do not remember the HID, please download license from the website)
        /// </summary>
        IfYouDontKnow = 69,

        /// <summary>
        /// Click here
        /// </summary>
        ClickHere = 70,

        /// <summary>
        /// If you already have received a key, please
        /// </summary>
        HaveTheRegKey = 71,

        /// <summary>
        /// If you do not have a key, please
        /// </summary>
        DontHave = 72,

        /// <summary>
        /// Your registration key is not valid for your Meta Trader instance!{0}Please request a new key (in not free)
        /// </summary>
        RegistrationKeuIsInvalid = 88,

        MetaTraderTerminalIsLanched = 89,

        TheProductHasBeenSuccesfullyRegistered = 90,

        Congratulations = 91,

        KeyHadBeenRequestedSuccessfully = 92,

        ThankYouForTheRequestWellSend = 93,

        RegistrationFailed = 94,

        EmailIsRequired = 95,

        InvalidEmail = 96,

        NameIsRequired = 97,

        OrderNumIsRequired = 98,

        PleaseCloseAllMetaTraderTerminals = 99,

        SendingRequestFailed = 100,

        ThankYouForTheRequest = 101,

        Warning = 102,

        /// <summary>
        /// A member added after this one without a value would get 104, one more than this.
        /// </summary>
        ActivationServerIsNotResponding = 103,



    }
}
