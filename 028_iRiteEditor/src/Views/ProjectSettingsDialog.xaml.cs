using System.ComponentModel;
using EVTADOR.Windows.Wpf.Views;
using iRiteEditor.ViewModels;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The project settings dialog: the indicator the project compiles for, the preprocessor and include folders.
    /// </summary>
    public partial class ProjectSettingsDialog : WindowBase
    {
        public ProjectSettingsDialog()
        {
            InitializeComponent();
            var viewModel = (IProjectSettingsDialogViewModel) DataContext;
            viewModel.RequestClose += () => Close();
        }

        private void WindowBase_Closing(object sender, CancelEventArgs e)
        {
            ((IProjectSettingsDialogViewModel) DataContext).Cleanup();
        }
    }
}
