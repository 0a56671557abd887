using System.ComponentModel;
using EVTADOR.Windows.Wpf.Views;
using iRiteEditor.ViewModels;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The Find in Files dialog: searches the open files or a folder; the hits go to the find results pane.
    /// </summary>
    public partial class FindInFilesDialog : WindowBase
    {
        public FindInFilesDialog()
        {
            InitializeComponent();
            var viewModel = (IFindInFilesDialogViewModel) DataContext;
            viewModel.RequestClose += () => Close();
        }

        private void WindowBase_Closing(object sender, CancelEventArgs e)
        {
            ((IFindInFilesDialogViewModel) DataContext).Cleanup();
        }
    }
}
