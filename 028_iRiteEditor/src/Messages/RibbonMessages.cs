/*
 * Ribbon command keys as string constants, plus a message that carries one key with an optional
 * payload object and line number. Each constant's value equals its name, and receivers compare
 * Notification or Content against them. The key always becomes the base Content, and a payload,
 * when given, is passed to the base as the sender.
 */
namespace iRiteEditor.Messages
{
    public class RibbonMessages : GalaSoft.MvvmLight.Messaging.GenericMessage<string>
    {
        public const string NEW_FILE = "NEW_FILE";

        public const string OPEN_FILE = "OPEN_FILE";

        public const string CLOSE_FILE = "CLOSE_FILE";

        public const string SAVE_FILE = "SAVE_FILE";

        public const string SAVE_FILE_AS = "SAVE_FILE_AS";

        public const string PASTE = "PASTE";

        public const string COPY = "COPY";

        public const string CUT = "CUT";

        public const string SELECT_ALL = "SELECT_ALL";

        public const string UNDO = "UNDO";

        public const string REDO = "REDO";

        public const string GOTOLINE = "GOTOLINE";

        public const string FIND = "FIND";

        public const string FIND_PREVIOUS = "FIND_PREVIOUS";

        public const string FIND_NEXT = "FIND_NEXT";

        public const string FIND_ALL = "FIND_ALL";

        public const string FIND_REPLACE = "FIND_REPLACE";

        public const string REPLACE_ALL = "REPLACE_ALL";

        public const string FIND_IN_FILES = "FIND_IN_FILES";

        public const string NEW_PROJECT = "NEW_PROJECT";

        public const string OPEN_PROJECT = "OPEN_PROJECT";

        public const string CLOSE_PROJECT = "CLOSE_PROJECT";

        public const string SAVE_PROJECT = "SAVE_PROJECT";

        public const string SAVE_PROJECT_AS = "SAVE_PROJECT_AS";

        public const string PROJECT_SETTINGS = "PROJECT_SETTINGS";

        public const string COMPILE = "COMPILE";

        public const string SEND_TO_INDICATOR = "SEND_TO_INDICATOR";

        public const string COMMENT = "COMMENT";

        public const string UNCOMMENT = "UNCOMMENT";

        public const string BOOKMARK = "BOOKMARK";

        public const string NEXT_BOOKMARK = "NEXT_BOOKMARK";

        public const string PREVIOUS_BOOKMARK = "PREVIOUS_BOOKMARK";

        public const string CLEAR_BOOKMARKS = "CLEAR_BOOKMARKS";

        public const string VIEW_PROJECT_PANE = "VIEW_PROJECT_PANE";

        public const string VIEW_OUTPUT_PANE = "VIEW_OUTPUT_PANE";

        public const string VIEW_RESULTS_PANE = "VIEW_RESULTS_PANE";

        public const string VIEW_ERRORLIST_PANE = "VIEW_ERRORLIST_PANE";

        public const string PROGRAM_SETTINGS = "PROGRAM_SETTINGS";

        public const string OPEN_FILE_GOTO_LINE = "OPEN_FILE_GOTO_LINE";

        public const string GOTOLINESELECT = "GOTOLINESELECT";

        public const string OPEN_FIND_REPLACE_DIALOG = "OPEN_FIND_REPLACE_DIALOG";

        public const string OPEN_FIND_DIALOG = "OPEN_FIND_DIALOG";

        public const string OPEN_FIND_IN_FILES_DIALOG = "OPEN_FIND_IN_FILES_DIALOG";

        /// <summary>
        /// Mirrors Content, because each constructor sets it to the same key.
        /// </summary>
        private string _notification;

        private object _data;

        /// <summary>
        /// Stays 0 unless one of the line-number constructors is used.
        /// </summary>
        private int _lineNumber;

        /// <summary>
        /// Key only, so Data stays null and LineNumber stays 0.
        /// </summary>
        public RibbonMessages(string notification) : base(notification)
        {
            _notification = notification;
        }

        /// <summary>
        /// Passes data as the MVVM Light sender argument, so Sender also returns the payload.
        /// </summary>
        public RibbonMessages(object data, string notification) : base(data, notification)
        {
            _data = data;
            _notification = notification;
        }

        /// <summary>
        /// The line number is boxed and passed as the sender, and Data stays null.
        /// </summary>
        public RibbonMessages(int lineNumber, string notification) : base(lineNumber, notification)
        {
            _lineNumber = lineNumber;
            _notification = notification;
        }

        /// <summary>
        /// Only data goes to the base as the sender; the line number is kept solely in LineNumber.
        /// </summary>
        public RibbonMessages(object data, int lineNumber, string notification)
            : base(data, notification)
        {
            _data = data;
            _lineNumber = lineNumber;
            _notification = notification;
        }

        public string Notification { get { return _notification; } }

        /// <summary>
        /// Null unless a data constructor is used; with the line-number-only constructor the number
        /// appears in LineNumber and Sender, not here.
        /// </summary>
        public object Data { get { return _data; } }

        public int LineNumber { get { return _lineNumber; } }
    }
}
