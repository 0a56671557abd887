using System;
using System.ComponentModel;
using EVTADOR.Windows.Wpf.Views;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.ViewModels;
using iRiteEditor.Views.ProgramSettings;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The program settings dialog: the topic chosen on the left shows its page on the right; OK saves
    /// the settings and applies them to the open documents, Cancel reloads them.
    /// </summary>
    public partial class ProgramSettingsDialog : WindowBase
    {
        private readonly IMessenger _messenger;

        public ProgramSettingsDialog(IMessenger messenger,
            Func<ThemeSettingsControl> themeSettingsControlFactory,
            Func<FontAndColorSettingsControl> fontAndColorSettingsControlFactory,
            Func<TabsMarginSettingsControl> tabsMarginSettingsControlFactory,
            Func<CommunicationSettingsControl> communicationSettingsControlFactory)
        {
            InitializeComponent();
            _messenger = messenger;
            var viewModel = (IProgramSettingsDialogViewModel) DataContext;
            viewModel.RequestClose += () => Close();
            // The handler needs the factories: the messenger keeps it alive until Closing unregisters it.
            _messenger.Register<NotificationMessage>(this, msg =>
            {
                switch (msg.Notification)
                {
                    case NotificationMessages.SHOW_THEME_SETTINGS:
                        TopicHost.Content = themeSettingsControlFactory();
                        break;
                    case NotificationMessages.SHOW_FONT_SETTINGS:
                        TopicHost.Content = fontAndColorSettingsControlFactory();
                        break;
                    case NotificationMessages.SHOW_TABS_MARGIN_SETTINGS:
                        TopicHost.Content = tabsMarginSettingsControlFactory();
                        break;
                    case NotificationMessages.SHOW_COMMUNICATION_SETTINGS:
                        TopicHost.Content = communicationSettingsControlFactory();
                        break;
                }
            }, true);
        }

        private void WindowBase_Closing(object sender, CancelEventArgs e)
        {
            _messenger.Unregister<NotificationMessage>(this);
            ((IProgramSettingsDialogViewModel) DataContext).Cleanup();
        }
    }
}
