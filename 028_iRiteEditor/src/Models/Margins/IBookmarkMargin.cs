/*
 * Bookmark margin contract: an observable list of integer bookmarks, a canvas presenter and a
 * background color.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace iRiteEditor.Models.Margins
{
    public interface IBookmarkMargin
    {
        ObservableCollection<int> Bookmarks { get; }

        Canvas Presenter { get; }

        Color Background { get; }
    }
}
