using System.ComponentModel;
using EVTADOR.Windows.Wpf.Views;
using iRiteEditor.ViewModels;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The Replace dialog: finds the text in the active document and replaces it, once or everywhere.
    /// </summary>
    public partial class FindReplaceDialog : WindowBase
    {
        public FindReplaceDialog()
        {
            InitializeComponent();
            var viewModel = (IFindReplaceDialogViewModel) DataContext;
            viewModel.RequestClose += () => Close();
        }

        private void WindowBase_Closing(object sender, CancelEventArgs e)
        {
            ((IFindReplaceDialogViewModel) DataContext).Cleanup();
        }
    }
}
