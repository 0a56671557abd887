/*
 * Connects the dock manager view to the document list. It exposes the documents for the panes,
 * turns the view's active-pane change into a change of the current document, and offers a command
 * that saves the UI settings. It keeps no document state of its own; everything is read and
 * written through the shared document manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Infragistics.Windows.DockManager;
using iRiteEditor.Models.Documents;
using iRiteEditor.Models.Settings;
using log4net;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
    /// <summary>
    /// The dock manager's documents; the pane the user brings forward makes its document the active
    /// one, and the pane layout's visibility settings are saved at shutdown.
    /// </summary>
    public class DockManagerViewModel : ViewModelBase, IDockManagerViewModel
    {
        private readonly ILog _logger;
        private readonly IDocumentManager _documentManager;
        private readonly IProgramSettings _settings;
        private RelayCommand<object> _changeDocumentCommand;
        private RelayCommand _saveLayoutSettings;

        public DockManagerViewModel(ILog logger, IDocumentManager documentManager, IProgramSettings settings)
        {
            if (logger == null)
                throw new ArgumentNullException("logger", "logger is null.");
            if (documentManager == null)
                throw new ArgumentNullException("documentManager", "documentManager is null.");
            if (settings == null)
                throw new ArgumentNullException("settings", "settings is null.");
            _logger = logger;
            _documentManager = documentManager;
            _settings = settings;
        }

        public IEnumerable<IDocument> Documents
        {
            get { return _documentManager.Documents; }
        }

        /// <summary>
        /// Takes the dock manager's ActiveDocumentChanged arguments.
        /// </summary>
        public RelayCommand<object> ChangeDocumentCommand
        {
            get
            {
                // Created on first access and then cached, so the binding always receives the same
                // command instance.
                return _changeDocumentCommand ?? (_changeDocumentCommand = new RelayCommand<object>(e =>
                {
                    // The parameter must be the event's
                    // RoutedPropertyChangedEventArgs<ContentPane>; any other argument throws
                    // InvalidCastException.
                    var pane = ((RoutedPropertyChangedEventArgs<ContentPane>)e).NewValue;
                    // A pane is matched to its document by reference, comparing the pane's content
                    // with the document's control. A null pane, or a pane whose content is no
                    // document's control, matches nothing and leaves the current document
                    // unchanged.
                    var document = Documents.FirstOrDefault(d => pane != null && d.DocumentControl == pane.Content);
                    if (document != null)
                        _documentManager.CurrentDocument = document;
                }));
            }
        }

        public RelayCommand SaveLayoutSettings
        {
            // Also created once on first access; it only calls SaveUISettings on the program
            // settings.
            get { return _saveLayoutSettings ?? (_saveLayoutSettings = new RelayCommand(() => _settings.SaveUISettings())); }
        }
    }
}
