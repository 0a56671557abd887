using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Editors;
using iRiteEditor.Models.Settings;

namespace iRiteEditor.Models.Margins
{
    /// <summary>
    /// The editor margin that holds a document's bookmarks (zero-based line numbers), drawn on its
    /// presenter in the bookmark colour of the program settings.
    /// </summary>
    public class BookmarkMargin : MarginBase, IBookmarkMargin
    {
        public BookmarkMargin(IProgramSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings", "settings is null.");
            Bookmarks = new ObservableCollection<int>();
            Background = settings.BookmarksBackground;
            Presenter = new Canvas { Width = 16, Background = new SolidColorBrush(Background) };
        }

        public ObservableCollection<int> Bookmarks { get; private set; }

        public Canvas Presenter { get; private set; }

        public Color Background { get; private set; }
    }
}
