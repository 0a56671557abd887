/*
 * Backs the find-in-files results pane. A FindInFilesMessage forces the pane visible and replaces
 * the listed results. The VIEW_RESULTS_PANE ribbon notification toggles visibility, and picking a
 * result asks for its file to be opened at that line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models;
using iRiteEditor.Models.Settings;
using log4net;
using Microsoft.Practices.ObjectBuilder2;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
    public class FindInFileResultsControlViewModel : ViewModelBase, IFindInFileResultsControlViewModel
    {
        /// <summary>
        /// This one readonly instance is cleared and refilled rather than replaced, so bindings to
        /// FindInFilesResults keep working without a property change.
        /// </summary>
        private readonly ObservableCollection<FindInFilesResults> _findInFilesResults;
        private readonly ILog _logger;
        private readonly IMessenger _messenger;
        private readonly IProgramSettings _settings;

        private RelayCommand<FindInFilesResults> _goToFileAndLine;

        public FindInFileResultsControlViewModel(ILog logger, IMessenger messenger, IProgramSettings settings)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "logger is null.");
            }
            if (messenger == null)
            {
                throw new ArgumentNullException("messenger", "messenger is null.");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings", "settings is null.");
            }

            _logger = logger;
            _messenger = messenger;
            _settings = settings;

            _findInFilesResults = new ObservableCollection<FindInFilesResults>();

            _messenger.Register<RibbonMessages>(this, InterpretMessage);
            _messenger.Register<FindInFilesMessage>(this, FindInFiles);
        }

        public bool ResultsPaneVisibility
        {
            get { return _settings.ResultsPaneVisibility; }
            set
            {
                // The setter persists through SaveUISettings but raises no PropertyChanged of its
                // own.
                _settings.ResultsPaneVisibility = value;
                _settings.SaveUISettings();
            }
        }

        public RelayCommand<FindInFilesResults> GoToFileAndLine
        {
            get
            {
                return _goToFileAndLine ?? (_goToFileAndLine = new RelayCommand<FindInFilesResults>(results =>
                {
                    // Sends both path and line, so the receiver can open a file that is not
                    // already loaded; the zero-based index becomes the one-based line GoToLine takes.
                    _messenger.Send(new RibbonMessages(results.FilePath, results.LineIndex + 1, @"OPEN_FILE_GOTO_LINE"));
                }));
            }
        }

        public IEnumerable<FindInFilesResults> FindInFilesResults
        {
            get { return _findInFilesResults; }
        }

        private void InterpretMessage(RibbonMessages msg)
        {
            if (string.CompareOrdinal(msg.Notification, @"VIEW_RESULTS_PANE") == 0)
            {
                // Toggled on the settings object directly, so this path does not call
                // SaveUISettings.
                _settings.ResultsPaneVisibility = !_settings.ResultsPaneVisibility;
                OnPropertyChanged(@"ResultsPaneVisibility");
            }
        }

        private void FindInFiles(FindInFilesMessage findInMessage)
        {
            // New results always reveal the pane, even if the user had hidden it.
            _settings.ResultsPaneVisibility = true;
            OnPropertyChanged(@"ResultsPaneVisibility");
            _findInFilesResults.Clear();
            // Enumerating Results here is what runs the search query built by the dialog, so the
            // files are read at this point. Each Add raises its own collection-change
            // notification.
            findInMessage.Results.ForEach(result => _findInFilesResults.Add(result));
        }
    }
}
