/*
 * Code-behind for the error list pane. A double-click sends the selected entry to the view model's
 * GotoErrorCommand, and closing the pane flips the view model's visibility flag.
 */
using System.Windows.Input;
using Microsoft.Practices.ServiceLocation;
using iRiteEditor.ViewModels;
using Infragistics.Windows.DockManager.Events;

namespace iRiteEditor.Views
{
    /// <summary>
    /// Interaction logic for ErrorListControl.xaml
    /// </summary>
    public partial class ErrorListControl
    {
        private IErrorListControlViewModel _viewModel;

        #region ctor

        public ErrorListControl() {
            InitializeComponent();
            _viewModel = (IErrorListControlViewModel) DataContext;
        }

        #endregion ctor

        private void ErrorList_DoubleClick(object sender, MouseButtonEventArgs e) {
            // SelectedItem may be null when no row is selected; CanExecute decides whether to act.
            if (_viewModel.GotoErrorCommand.CanExecute(ErrorList.SelectedItem)) {
                _viewModel.GotoErrorCommand.Execute(ErrorList.SelectedItem);
            }
        }

        private void HidingErrorListPane(object sender, PaneClosingEventArgs e) {
            // Toggles rather than assigns false, so the flag stays correct only if each closing
            // matches one visibility change.
            _viewModel.ErrorListPaneVisibility = !_viewModel.ErrorListPaneVisibility;
        }
    }
}
