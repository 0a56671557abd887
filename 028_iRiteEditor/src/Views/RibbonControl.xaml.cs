using System.Windows;
using System.Windows.Controls;
using iRiteEditor.ViewModels;

namespace iRiteEditor.Views
{
    /// <summary>
    /// The ribbon: the editor's commands, as a menu bar (see RibbonControlViewModel).
    /// </summary>
    public partial class RibbonControl : UserControl
    {
        public RibbonControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A recent file chosen from the list is opened.
        /// </summary>
        private void RecentFileClick(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            if (item != null && item != RecentFiles)
                ((IRibbonControlViewModel)DataContext).OpenFileFromRecentFiles.Execute(item.DataContext as string);
        }
    }
}
