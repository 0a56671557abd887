/*
 * Backs the error list pane. An ErrorListMessage replaces the shown syntax errors, and the
 * VIEW_ERRORLIST_PANE ribbon notification toggles the pane's visibility, which is kept in the
 * program settings. Choosing an error sends a GOTOLINE ribbon message with its line.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models;
using iRiteEditor.Models.Documents;
using iRiteEditor.Models.Settings;
using log4net;
using Microsoft.Practices.ObjectBuilder2;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
    public class ErrorListControlViewModel : ViewModelBase, IErrorListControlViewModel
    {
        private readonly ILog _logger;
        private readonly IMessenger _messenger;
        private IProgramSettings _settings;
        private ObservableCollection<SyntaxErrorInfo> _errors;
        private RelayCommand<SyntaxErrorInfo> _goToErrorCommand;

        public ErrorListControlViewModel(ILog logger, IMessenger messenger, IProgramSettings settings)
        {
            _logger = logger;
            _messenger = messenger;
            _settings = settings;
            _errors = new ObservableCollection<SyntaxErrorInfo>();
            
            _messenger.Register<RibbonMessages>(this, InterpretMessage);
            _messenger.Register<ErrorListMessage>(this, RecieveErrors);
        }

        private void RecieveErrors(ErrorListMessage msg)
        {
            // The whole collection reference is swapped rather than its items changed, so bindings
            // only see the new errors because ErrorList is raised by name.
            _errors = msg.Errors;
            OnPropertyChanged(@"ErrorList");
        }

        private void InterpretMessage(RibbonMessages msg)
        {
            if (string.CompareOrdinal(msg.Notification, @"VIEW_ERRORLIST_PANE") == 0)
            {
                // Toggles the settings value directly, bypassing the property setter, so
                // SaveUISettings is not called on this path. The change notification is raised by
                // hand.
                _settings.ErrorListPaneVisibility = !_settings.ErrorListPaneVisibility;
                OnPropertyChanged(@"ErrorListPaneVisibility");
            }
        }

        public IEnumerable<SyntaxErrorInfo> ErrorList
        {
            get { return _errors; }
        }

        public bool ErrorListPaneVisibility
        {
            get
            {
                return _settings.ErrorListPaneVisibility;
            }
            set
            {
                // The setter stores and persists the value but raises no PropertyChanged.
                _settings.ErrorListPaneVisibility = value;
                _settings.SaveUISettings();
            }
        }

        public RelayCommand<SyntaxErrorInfo> GotoErrorCommand
        {
            get { return _goToErrorCommand ?? (_goToErrorCommand = new RelayCommand<SyntaxErrorInfo>(error
                =>
                {
                    // Only the error's line number travels with the GOTOLINE notification; acting
                    // on it is left to whichever recipient handles that notification.
                    _messenger.Send(new RibbonMessages(error.Line, @"GOTOLINE"));
                })); }
        }
    }
}
