/*
 * Hosts the editor's docking layout: tool panes built from injected factories, plus one content
 * pane per open document kept in step with the view model's Documents collection. The constructor
 * restores the saved layout from a file, and dispatcher shutdown writes it back after running the
 * view model's save-layout command. Messenger messages bring the find-in-files pane, or on a
 * compile notification the output pane, to the front. Document pane closes are cancelled and sent
 * as a close-file ribbon message instead.
 */
namespace iRiteEditor.Views
{
    using System;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using GalaSoft.MvvmLight.Messaging;
    using Infragistics.Windows.DockManager;
    using iRiteEditor.Messages;
    using iRiteEditor.Models.Documents;
    using iRiteEditor.ViewModels;
    using log4net;

    /// <summary>
    /// Interaction logic for DockManagerControl.xaml
    /// </summary>
    public partial class DockManagerControl : UserControl
    {
        private readonly IMessenger _messenger;

        private readonly ILog _logger;

        private readonly IDockManagerViewModel _viewModel;

        /// <summary>
        /// The layout file is under the common application data folder, so it is shared by all
        /// users of the machine. Its directory is only created when saving.
        /// </summary>
        private readonly string _layoutFile =
            string.Format(
                "{0}\\Contoso Instruments\\iRiteEditor\\layout.xml",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

        #region Reference Panes

        private readonly ProjectControl _projectControl;

        private readonly FindInFileResultsControl _findInFileResultsControl;

        private readonly OutputResultsControl _outputResultsControl;

        private readonly ErrorListControl _errorListControl;

        #endregion

        public DockManagerControl(
            IMessenger messenger, 
            ILog logger,
            Func<ErrorListControl> errorListControlFactory,
            Func<FindInFileResultsControl> findInFileResultsControlFactory, 
            Func<ProjectControl> projectControlFactory,
            Func<OutputResultsControl> outputResultsControlFactory)
        {
            InitializeComponent();

            _messenger = messenger;
            _logger = logger;
            // This is read after InitializeComponent so that any DataContext set in markup is
            // present. A DataContext of another type throws InvalidCastException here.
            _viewModel = (IDockManagerViewModel)DataContext;

            Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;

            _projectControl = projectControlFactory.Invoke();
            _errorListControl = errorListControlFactory.Invoke();
            _findInFileResultsControl = findInFileResultsControlFactory.Invoke();
            _outputResultsControl = outputResultsControlFactory.Invoke();

            ProjectPane.Panes.Add(_projectControl);

            PaneTabs.Items.Add(_errorListControl);
            PaneTabs.Items.Add(_findInFileResultsControl);
            PaneTabs.Items.Add(_outputResultsControl);

            // If the layout file is missing, unreadable or invalid, a warning is logged and the
            // current layout stays as it is.
            try
            {
                using (var layout = new FileStream(_layoutFile, FileMode.Open, FileAccess.Read))
                using (layout)
                {
                    DockManager.LoadLayout(layout);
                }
            }
            catch (Exception ex)
            {
                _logger.Warn("Layout File Empty", ex);
            }

            _messenger.Register<FindInFilesMessage>(this, this.ActivateResultPane);
            _messenger.Register<RibbonMessages>(this, this.ActivateOutputResultsPane);
            ((INotifyCollectionChanged)_viewModel.Documents).CollectionChanged += DocumentsChanged;
        }

        private void ActivateResultPane(FindInFilesMessage msg)
        {
            _findInFileResultsControl.Activate();
        }

        private void ActivateOutputResultsPane(RibbonMessages msg)
        {
            // Only an exact ordinal match on COMPILE brings the output pane forward. Other
            // notifications, including different casing, are ignored.
            if (string.CompareOrdinal(msg.Notification, "COMPILE") == 0)
            {
                _outputResultsControl.Activate();
            }
        }

        /// <summary>
        /// Runs when the dispatcher begins shutting down. Failures are logged rather than thrown,
        /// so shutdown goes on.
        /// </summary>
        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_layoutFile));

                using (var layout = new FileStream(_layoutFile, FileMode.Create, FileAccess.Write))
                using (layout)
                {
                    // The view model's save-layout command runs, if executable, before the dock
                    // manager writes its layout.
                    if (_viewModel.SaveLayoutSettings.CanExecute(null))
                    {
                        _viewModel.SaveLayoutSettings.Execute(null);
                    }

                    DockManager.SaveLayout(layout);
                }
            }
            catch (Exception ex)
            {
                _logger.Warn("Layout File Not Saved", ex);
            }
        }

        private void OnDocumentChange(object sender, RoutedPropertyChangedEventArgs<ContentPane> e)
        {
            if (_viewModel.ChangeDocumentCommand.CanExecute(e))
            {
                _viewModel.ChangeDocumentCommand.Execute(e);
            }
        }

        /// <summary>
        /// Each open document is a content pane in the document host: a new one is brought forward,
        /// a closed one removed; closing its pane closes the document.
        /// </summary>
        private void DocumentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Panes whose Content is the control of a removed document are copied with ToList
            // before removal, so Items is not changed while it is being enumerated. On Reset,
            // OldItems is null and nothing is removed.
            foreach (var pane in DocumentTabs.Items.OfType<ContentPane>().Where(p => e.OldItems != null && e.OldItems.OfType<IDocument>().Any(d => d.DocumentControl == p.Content)).ToList())
            {
                DocumentTabs.Items.Remove(pane);
            }
            // NewItems is null for Remove and Reset, so an empty array is used. Each added
            // document gets a pane that shows its control, with the header bound to the document's
            // Header.
            foreach (var document in (e.NewItems ?? new IDocument[0]).OfType<IDocument>())
            {
                var pane = new ContentPane { Content = document.DocumentControl };
                pane.SetBinding(ContentPane.HeaderProperty, new Binding("Header") { Source = document });
                pane.Closing += (s, args) =>
                {
                    // The close is always cancelled, and the pane is made current before the
                    // close-file message is sent. The pane only goes away when its document leaves
                    // the collection.
                    args.Cancel = true;
                    pane.Activate();
                    _messenger.Send(new RibbonMessages(RibbonMessages.CLOSE_FILE));
                };
                DocumentTabs.Items.Add(pane);
                pane.Activate();
            }
        }
    }
}
