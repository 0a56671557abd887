/*
 * Go-to-line dialog that registers itself with a window position manager, closes on the view
 * model's RequestClose, and calls Cleanup on the view model while closing.
 */
using System.Windows;
using System.ComponentModel;
using GalaSoft.MvvmLight.Messaging;
using EVTADOR.Windows.Wpf.Views;
using EVTADOR.Windows.Wpf.Services;
using iRiteEditor.ViewModels;

namespace iRiteEditor.Views
{
    /// <summary>
    /// Interaction logic for GoToLineDialog.xaml
    /// </summary>
    public partial class GoToLineDialog : WindowBase
    {
        public GoToLineDialog(IWindowPositionManager positionManager) {
            InitializeComponent();

            positionManager.RegisterForm(this);

            var viewModel = (IGoToLineDialogViewModel) DataContext;

            viewModel.RequestClose += () => Close();
        }
        
        private void WindowBase_Closing(object sender, CancelEventArgs e) {
            var viewModel = (IGoToLineDialogViewModel) DataContext;
            viewModel.Cleanup();
        }
    }
}
