/*
 * String keys for application-level notifications; each value equals its constant name, and
 * receivers compare message content against them.
 */
namespace iRiteEditor.Messages
{
    public static class NotificationMessages
    {
        public const string ABOUT_BOX = "ABOUT_BOX";

        public const string DISPLAY_EDITOR = "DISPLAY_EDITOR";

        public const string SHOW_GOTOLINE_DIALOG = "SHOW_GOTOLINE_DIALOG";

        /// <summary>
        /// The three find keys equal the FindAndReplaceMessage constants of the same name, so the
        /// two sets are interchangeable in comparisons.
        /// </summary>
        public const string SHOW_FIND_DIALOG = "SHOW_FIND_DIALOG";

        public const string SHOW_FIND_IN_FILES_DIALOG = "SHOW_FIND_IN_FILES_DIALOG";

        public const string SHOW_FIND_REPLACE_DIALOG = "SHOW_FIND_REPLACE_DIALOG";

        /// <summary>
        /// A distinct string from SHOW_FIND_REPLACE_DIALOG, so a receiver comparing keys treats the
        /// two as different requests.
        /// </summary>
        public const string SHOW_FIND_REPLACE_DIALOG_SELECTED = "SHOW_FIND_REPLACE_DIALOG_SELECTED";
        
        public const string PROJECT_SETTINGS_DIALOG = "PROJECT_SETTINGS_DIALOG";

        public const string CLOSE_APPLICATION = "CLOSE_APPLICATION";

        public const string PROGRAM_SETTINGS_DIALOG = "PROGRAM_SETTINGS_DIALOG";

        public const string SHOW_FONT_SETTINGS = "SHOW_FONT_SETTINGS";

        public const string SHOW_THEME_SETTINGS = "SHOW_THEME_SETTINGS";

        public const string SHOW_TABS_MARGIN_SETTINGS = "SHOW_TABS_MARGIN_SETTINGS";

        public const string SHOW_COMMUNICATION_SETTINGS = "SHOW_COMMUNICATION_SETTINGS";
        
        public const string SUBMIT_SETTINGS = "SUBMIT_SETTINGS";
    }
}
