/*
 * Code-behind that ties an Infragistics code editor to the view model set as its DataContext: the
 * constructor hands the view model the editor's appearance map and custom margins, then forwards
 * editor load and active-view changes to view-model commands. DataContext must already hold an
 * IDocumentControlViewModel once InitializeComponent returns, or the cast throws.
 */
using System.Windows;
using System.Windows.Controls;
using iRiteEditor.ViewModels;
using Infragistics.Controls.Editors;

namespace iRiteEditor.Views
{
    /// <summary>
    /// Interaction logic for DocumentControl.xaml
    /// </summary>
    public partial class DocumentControl : UserControl
    {
        private IDocumentControlViewModel _viewModel;

        public DocumentControl() {
            InitializeComponent();
            _viewModel = (IDocumentControlViewModel) DataContext;
            _viewModel.SyntaxMap = Editor.ClassificationAppearanceMap;
            _viewModel.CustomMargins = Editor.CustomMargins;

            Editor.ActiveDocumentViewChanged += ActiveDocumentLoaded;
            Editor.Loaded += EditorLoaded;
        }

        void EditorLoaded(object sender, RoutedEventArgs e) {
            if (_viewModel.EditorLoadedCommand.CanExecute(e.Source)) {
                _viewModel.EditorLoadedCommand.Execute(e.Source);
            }
        }

        private void ActiveDocumentLoaded(object sender, ActiveDocumentViewChangedEventArgs e) {
            // The view and its caret are stored before the command runs, so the command can read
            // them.
            _viewModel.ActiveDocumentView = e.NewValue;
            _viewModel.Caret = e.NewValue.Caret;
            if (_viewModel.ActiveDocumentLoadedCommand.CanExecute(e)) {
                _viewModel.ActiveDocumentLoadedCommand.Execute(e);
            }
        }
    }
}
