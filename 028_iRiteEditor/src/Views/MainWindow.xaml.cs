/*
 * Hosts the ribbon and dock manager and turns messenger requests into windows. Each handler
 * registered in the constructor builds a fresh dialog from its factory and, where needed, sends
 * the dialog's starting values as a message. It then shows the dialog, owned by this window.
 * Starting values are sent after the factory call and before Show, so anything the new dialog
 * registered while being built receives them. Go To Line, program settings, project settings and
 * About are modal; find and download dialogs are modeless.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The editor's window: the ribbon above the dock manager. It opens the dialogs the view models
    /// ask for over the messenger, hands each its starting values, and shows the user's messages.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly IMessenger _messenger;

        public MainWindow(IMessenger messenger,
            Func<RibbonControl> ribbonControlFactory,
            Func<DockManagerControl> dockManagerControlFactory,
            Func<GoToLineDialog> goToLineDialogFactory,
            Func<FindDialog> findDialogFactory,
            Func<FindReplaceDialog> findReplaceDialogFactory,
            Func<FindInFilesDialog> findInFilesDialogFactory,
            Func<ProjectSettingsDialog> projectSettingsDialogFactory,
            Func<ProgramSettingsDialog> programSettingsDialogFactory,
            Func<DownloadDialog> downloadDialogFactory,
            Func<AboutBox> aboutBoxFactory)
        {
            InitializeComponent();
            _messenger = messenger;
            // The ribbon and dock manager are built once here; the dialog factories are called
            // again on every request.
            RibbonHost.Content = ribbonControlFactory();
            DockManagerHost.Content = dockManagerControlFactory();

            // The handlers need the factories: the messenger keeps them alive (it holds a handler weakly otherwise).
            _messenger.Register<NotificationMessage>(this, msg =>
            {
                // Notification text that matches no case is ignored.
                switch (msg.Notification)
                {
                    case NotificationMessages.SHOW_GOTOLINE_DIALOG:
                        ShowDialog(goToLineDialogFactory());
                        break;
                    case NotificationMessages.PROGRAM_SETTINGS_DIALOG:
                        ShowDialog(programSettingsDialogFactory());
                        break;
                    case NotificationMessages.ABOUT_BOX:
                        ShowDialog(aboutBoxFactory());
                        break;
                    case NotificationMessages.CLOSE_APPLICATION:
                        // Closing the main window; the handler does nothing more.
                        Close();
                        break;
                }
            }, true);
            _messenger.Register<ShowFindAndReplaceDialogsMessage>(this, msg =>
            {
                // The Content picks the dialog: the two named values give Find Replace or Find in
                // Files, and any other value gets the plain Find dialog. The Window cast gives the
                // conditional one result type.
                Window dialog = msg.Content == FindAndReplaceMessage.SHOW_FIND_REPLACE_DIALOG ? findReplaceDialogFactory()
                    : msg.Content == FindAndReplaceMessage.SHOW_FIND_IN_FILES_DIALOG ? (Window)findInFilesDialogFactory()
                    : findDialogFactory();
                // Passes the requested mode, the default search text and the selection flag on to
                // the dialog just created.
                _messenger.Send(new FindAndReplaceMessage(msg.Content, msg.DefaultFind, msg.SelectionEnabled));
                dialog.Owner = this;
                // Show returns at once. Owner keeps the dialog above this window and closes it
                // with the window.
                dialog.Show();
            }, true);
            _messenger.Register<ShowProjectSettingsDialogMessage>(this, msg =>
            {
                var dialog = projectSettingsDialogFactory();
                // The project settings arrive in the request and are forwarded before the modal
                // dialog opens.
                _messenger.Send(new ProjectSettingsMessage(msg.Settings));
                ShowDialog(dialog);
            }, true);
            _messenger.Register<ShowSendToIndicatorDialog>(this, msg =>
            {
                // Nothing is read from the message itself; any such message opens a new download
                // dialog.
                var dialog = downloadDialogFactory();
                dialog.Owner = this;
                dialog.Show();
            }, true);
            // The error text is shown in a modal box owned by this window, with a fixed caption.
            _messenger.Register<ErrorMessage>(this, msg => MessageBox.Show(this, msg.Content, "iRite Editor"), true);
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. The message handler, and so the Send that
        /// raised it, waits until then.
        /// </summary>
        private void ShowDialog(Window dialog)
        {
            dialog.Owner = this;
            dialog.ShowDialog();
        }
    }
}
