using Infragistics.Windows.DockManager;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The output pane: the last compile's output; a double click on an error opens its file at its line.
    /// </summary>
    public partial class OutputResultsControl : ContentPane
    {
        public OutputResultsControl()
        {
            InitializeComponent();
        }
    }
}
