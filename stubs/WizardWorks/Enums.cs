// Stand-in for the WizardWorks wizard library's enums (not served). The parts name the same settings
// differently; every name any part uses is here. The stand-in keeps these values only: the button states
// a page shows come from the flags of its ButtonConfiguration.
namespace WizardWorks
{
    /// <summary>The set of buttons a page's configuration describes.</summary>
    public enum enumConfigurationType
    {
        DEFAULT_CONFIGURATION,
        Normal,
        Interior,
        Final,
        WithFinish,
        WithoutNext,
        WithoutPrevious,
        Back_Next_Cancel,
        BACK_NEXT_CANCEL_HELP,
        BACK_FINISH_CANCEL_HELP,
        NEXT_ONLY_CONFIGURATION,
        CLOSE_ONLY_CONFIGURATION,
        Next_Back_Prev_Cancel_Help,
        Next_Back_Prev_Finish_Cancel_Help,
        DisplayBackAndNextAndCancelButtons,
        DisplayBackAndFinishAndCancelButtons,
        DisplayBackAndNextAndFinishAndCancelButtons,
    }

    /// <summary>The kind of a wizard page.</summary>
    public enum enumPageType
    {
        Standard,
        Interior,
        MiddlePage,
        ConfigBySettings,
        Question,
        Exterior,
        PAGE3,
        PAGE4,
        Final,
        Finish,
        FinishPage,
        Closing,
    }

    /// <summary>How the wizard buttons are spaced.</summary>
    public enum enumSpacingStyle
    {
        Standard,
        NORMAL_BUTTONS,
        AUTO,
        Right,
        Packed,
        SpaceBetweenControls,
    }
}
