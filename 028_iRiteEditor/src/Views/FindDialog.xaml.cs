using System.ComponentModel;
using EVTADOR.Windows.Wpf.Views;
using iRiteEditor.ViewModels;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The Find dialog: finds the text in the active document, or bookmarks every line that holds it.
    /// </summary>
    public partial class FindDialog : WindowBase
    {
        public FindDialog()
        {
            InitializeComponent();
            var viewModel = (IFindDialogViewModel) DataContext;
            viewModel.RequestClose += () => Close();
        }

        private void WindowBase_Closing(object sender, CancelEventArgs e)
        {
            ((IFindDialogViewModel) DataContext).Cleanup();
        }
    }
}
