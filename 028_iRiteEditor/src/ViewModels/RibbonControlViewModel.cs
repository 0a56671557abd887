/*
 * Turns each ribbon button into a RelayCommand whose only action is to send a message. The
 * MvvmLight NotificationMessage carries the window-level requests that MainWindow switches on;
 * RibbonMessages carry the rest. Commands are made on the first read of their property and cached
 * by message name. Repeated binding reads, and MainWindowViewModel's pass-through properties,
 * therefore get the same instance. Nothing here knows who handles a message: a click with no
 * registered recipient does nothing. No command has a can-execute check, so every button stays
 * enabled.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models.Settings;
using log4net;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
    /// <summary>
    /// The ribbon's commands. Each sends its request over the messenger: file, edit, find, project,
    /// compile and bookmark requests as RibbonMessages, dialogs and closing as NotificationMessages.
    /// </summary>
    public class RibbonControlViewModel : ViewModelBase, IRibbonControlViewModel
    {
        private readonly ILog _logger;
        private readonly IMessenger _messenger;
        private readonly IProgramSettings _settings;
        /// <summary>
        /// Keyed by the message string alone. A RibbonMessages name and a NotificationMessages name
        /// must differ: if they matched, the second property read would get the first's command and
        /// send the other message type.
        /// </summary>
        private readonly Dictionary<string, RelayCommand> _commands = new Dictionary<string, RelayCommand>();
        /// <summary>
        /// Kept apart from the dictionary because this command takes a string parameter.
        /// </summary>
        private RelayCommand<string> _openFileFromRecentFiles;

        public RibbonControlViewModel(ILog logger, IMessenger messenger, IProgramSettings settings)
        {
            if (logger == null)
                throw new ArgumentNullException("logger", "logger is null.");
            if (messenger == null)
                throw new ArgumentNullException("messenger", "messenger is null.");
            if (settings == null)
                throw new ArgumentNullException("settings", "settings is null.");
            _logger = logger;
            _messenger = messenger;
            _settings = settings;
        }

        public RelayCommand NewDocumentCommand { get { return Ribbon(RibbonMessages.NEW_FILE); } }
        public RelayCommand OpenDocumentCommand { get { return Ribbon(RibbonMessages.OPEN_FILE); } }
        public RelayCommand CloseDocumentCommand { get { return Ribbon(RibbonMessages.CLOSE_FILE); } }
        public RelayCommand SaveDocumentCommand { get { return Ribbon(RibbonMessages.SAVE_FILE); } }
        public RelayCommand SaveDocumentAsCommand { get { return Ribbon(RibbonMessages.SAVE_FILE_AS); } }
        public RelayCommand CloseApplicationCommand { get { return Notification(NotificationMessages.CLOSE_APPLICATION); } }
        public RelayCommand ProgramSettingsCommand { get { return Notification(NotificationMessages.PROGRAM_SETTINGS_DIALOG); } }
        public RelayCommand AboutBoxCommand { get { return Notification(NotificationMessages.ABOUT_BOX); } }

        public RelayCommand<string> OpenFileFromRecentFiles
        {
            get
            {
                // Created once. The command parameter is the clicked recent file, sent with
                // OPEN_FILE so the receiver can open that path; the plain Open command sends
                // OPEN_FILE with no file.
                return _openFileFromRecentFiles ?? (_openFileFromRecentFiles =
                    new RelayCommand<string>(file => _messenger.Send(new RibbonMessages(file, RibbonMessages.OPEN_FILE))));
            }
        }

        public IEnumerable<string> RecentItems
        {
            // Returns the settings' list directly. This class never raises a change for
            // RecentItems, so the menu only sees updates that RecentFiles itself announces.
            get { return _settings.RecentFiles; }
        }

        public RelayCommand PasteCommand { get { return Ribbon(RibbonMessages.PASTE); } }
        public RelayCommand CopyCommand { get { return Ribbon(RibbonMessages.COPY); } }
        public RelayCommand CutCommand { get { return Ribbon(RibbonMessages.CUT); } }
        public RelayCommand SelectAllCommand { get { return Ribbon(RibbonMessages.SELECT_ALL); } }
        public RelayCommand UndoCommand { get { return Ribbon(RibbonMessages.UNDO); } }
        public RelayCommand RedoCommand { get { return Ribbon(RibbonMessages.REDO); } }
        /// <summary>
        /// Go To Line goes as a NotificationMessage, which MainWindow handles by opening its
        /// dialog. The Find commands below send RibbonMessages instead; the window opens those
        /// dialogs only on a ShowFindAndReplaceDialogsMessage.
        /// </summary>
        public RelayCommand GoToLineCommand { get { return Notification(NotificationMessages.SHOW_GOTOLINE_DIALOG); } }
        public RelayCommand FindCommand { get { return Ribbon(RibbonMessages.OPEN_FIND_DIALOG); } }
        public RelayCommand FindPreviousCommand { get { return Ribbon(RibbonMessages.FIND_PREVIOUS); } }
        public RelayCommand FindNextCommand { get { return Ribbon(RibbonMessages.FIND_NEXT); } }
        public RelayCommand FindReplaceCommand { get { return Ribbon(RibbonMessages.OPEN_FIND_REPLACE_DIALOG); } }
        public RelayCommand FindInFilesCommand { get { return Ribbon(RibbonMessages.OPEN_FIND_IN_FILES_DIALOG); } }
        public RelayCommand NewProjectCommand { get { return Ribbon(RibbonMessages.NEW_PROJECT); } }
        public RelayCommand OpenProjectCommand { get { return Ribbon(RibbonMessages.OPEN_PROJECT); } }
        public RelayCommand CloseProjectCommand { get { return Ribbon(RibbonMessages.CLOSE_PROJECT); } }
        public RelayCommand SaveProjectCommand { get { return Ribbon(RibbonMessages.SAVE_PROJECT); } }
        public RelayCommand SaveProjectAsCommand { get { return Ribbon(RibbonMessages.SAVE_PROJECT_AS); } }
        public RelayCommand ProjectSettingsCommand { get { return Ribbon(RibbonMessages.PROJECT_SETTINGS); } }
        public RelayCommand CompileCommand { get { return Ribbon(RibbonMessages.COMPILE); } }
        public RelayCommand SendToIndicatorCommand { get { return Ribbon(RibbonMessages.SEND_TO_INDICATOR); } }
        public RelayCommand CommentCommand { get { return Ribbon(RibbonMessages.COMMENT); } }
        public RelayCommand UncommentCommand { get { return Ribbon(RibbonMessages.UNCOMMENT); } }
        public RelayCommand BookmarkCommand { get { return Ribbon(RibbonMessages.BOOKMARK); } }
        public RelayCommand NextBookmarkCommand { get { return Ribbon(RibbonMessages.NEXT_BOOKMARK); } }
        public RelayCommand PreviousBookmarkCommand { get { return Ribbon(RibbonMessages.PREVIOUS_BOOKMARK); } }
        public RelayCommand ClearBookmarksCommand { get { return Ribbon(RibbonMessages.CLEAR_BOOKMARKS); } }
        public RelayCommand ProjectViewCommand { get { return Ribbon(RibbonMessages.VIEW_PROJECT_PANE); } }
        public RelayCommand OutputViewCommand { get { return Ribbon(RibbonMessages.VIEW_OUTPUT_PANE); } }
        public RelayCommand ResultsViewCommand { get { return Ribbon(RibbonMessages.VIEW_RESULTS_PANE); } }
        public RelayCommand ErrorListViewCommand { get { return Ribbon(RibbonMessages.VIEW_ERRORLIST_PANE); } }

        /// <summary>
        /// Used for requests meant for the document and project side, sent with the name only.
        /// </summary>
        private RelayCommand Ribbon(string notification)
        {
            return Command(notification, () => _messenger.Send(new RibbonMessages(notification)));
        }

        /// <summary>
        /// Sends a plain NotificationMessage whose text MainWindow matches in its switch.
        /// </summary>
        private RelayCommand Notification(string notification)
        {
            return Command(notification, () => _messenger.Send(new NotificationMessage(notification)));
        }

        /// <summary>
        /// Looks the name up and builds the command only once. On later calls the send action
        /// passed in is ignored, because the cached command already holds the first one.
        /// </summary>
        private RelayCommand Command(string name, Action send)
        {
            RelayCommand command;
            if (!_commands.TryGetValue(name, out command))
                _commands[name] = command = new RelayCommand(send);
            return command;
        }
    }
}
