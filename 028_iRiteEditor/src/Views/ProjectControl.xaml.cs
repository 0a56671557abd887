using Infragistics.Windows.DockManager;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The project pane: the open project's files by kind; add, remove and open them.
    /// </summary>
    public partial class ProjectControl : ContentPane
    {
        public ProjectControl()
        {
            InitializeComponent();
        }
    }
}
