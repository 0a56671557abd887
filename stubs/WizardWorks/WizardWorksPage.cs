// Stand-in for WizardWorks.WizardWorksPage, ButtonConfiguration and the wizard event arguments (WizardWorks
// wizard library, not served): a page is a panel with a heading, the button states to show while it is
// current, and the ValidatePage/PageEnter/PageExit events. Called members only (073, 101 calibration wizards).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WizardWorks
{
    /// <summary>Data of a wizard button event; setting CancelAction stops the button's own action.</summary>
    public class WizardButtonClickEventArgs : EventArgs
    {
        public bool CancelAction { get; set; }
    }

    /// <summary>Data of a page event; setting CancelAction keeps the wizard on the page.</summary>
    public class WizardPageEventArgs : EventArgs
    {
        public bool CancelAction { get; set; }
    }

    /// <summary>The wizard buttons a page shows and enables, their size and their texts.</summary>
    public class ButtonConfiguration
    {
        public ButtonConfiguration(WizardWorksPage page, enumConfigurationType configurationType,
            bool backVisible, bool nextVisible, bool finishVisible, bool cancelVisible,
            bool backEnabled, bool nextEnabled, bool finishEnabled, bool cancelEnabled,
            Size buttonSize, enumSpacingStyle spacingStyle, int spacing,
            string backText, string nextText, string finishText, string cancelText, string helpText,
            bool helpVisible)
        {
            Page = page;
            ConfigurationType = configurationType;
            BackVisible = backVisible;
            NextVisible = nextVisible;
            FinishVisible = finishVisible;
            CancelVisible = cancelVisible;
            BackEnabled = backEnabled;
            NextEnabled = nextEnabled;
            FinishEnabled = finishEnabled;
            CancelEnabled = cancelEnabled;
            ButtonSize = buttonSize;
            SpacingStyle = spacingStyle;
            Spacing = spacing;
            BackText = backText;
            NextText = nextText;
            FinishText = finishText;
            CancelText = cancelText;
            HelpText = helpText;
            HelpVisible = helpVisible;
        }

        internal WizardWorksPage Page { get; }
        internal enumConfigurationType ConfigurationType { get; }
        internal bool BackVisible { get; }
        internal bool NextVisible { get; }
        internal bool FinishVisible { get; }
        internal bool CancelVisible { get; }
        internal bool BackEnabled { get; }
        internal bool NextEnabled { get; }
        internal bool FinishEnabled { get; }
        internal bool CancelEnabled { get; }
        internal Size ButtonSize { get; }
        internal enumSpacingStyle SpacingStyle { get; }
        internal int Spacing { get; }
        internal string BackText { get; }
        internal string NextText { get; }
        internal string FinishText { get; }
        internal string CancelText { get; }
        internal string HelpText { get; }
        internal bool HelpVisible { get; }
    }

    /// <summary>One page of a wizard.</summary>
    public class WizardWorksPage : Panel
    {
        public delegate void ValidatePageEventHandler(object sender, WizardPageEventArgs e);

        public delegate void PageEnterEventHandler(object sender, WizardPageEventArgs e);

        public delegate void PageExitEventHandler(object sender, WizardPageEventArgs e);

        /// <summary>Raised before Next or Finish leaves the page; CancelAction keeps the wizard here.</summary>
        public event ValidatePageEventHandler ValidatePage;

        public event PageEnterEventHandler PageEnter;

        /// <summary>Raised when the wizard leaves the page; CancelAction keeps the wizard here.</summary>
        public event PageExitEventHandler PageExit;

        public ButtonConfiguration ButtonConfig { get; set; }

        public bool OverrideButtonState { get; set; }

        public string PageHeading { get; set; }

        public enumPageType PageType { get; set; }

        /// <summary>True leaves ValidatePage unraised.</summary>
        public bool SuppressValidation { get; set; }

        /// <summary>Raises ValidatePage; returns whether the page may be left.</summary>
        internal bool RaiseValidatePage()
        {
            if (SuppressValidation)
            {
                return true;
            }
            var args = new WizardPageEventArgs();
            ValidatePage?.Invoke(this, args);
            return !args.CancelAction;
        }

        internal void RaisePageEnter()
        {
            PageEnter?.Invoke(this, new WizardPageEventArgs());
        }

        /// <summary>Raises PageExit; returns whether the page may be left.</summary>
        internal bool RaisePageExit()
        {
            var args = new WizardPageEventArgs();
            PageExit?.Invoke(this, args);
            return !args.CancelAction;
        }
    }
}
