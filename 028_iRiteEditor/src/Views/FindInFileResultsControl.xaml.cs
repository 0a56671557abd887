using Infragistics.Windows.DockManager;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The find results pane: each matched line; a double click opens its file at that line.
    /// </summary>
    public partial class FindInFileResultsControl : ContentPane
    {
        public FindInFileResultsControl()
        {
            InitializeComponent();
        }
    }
}
