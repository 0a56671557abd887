using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// ListView that finds an item by the text of its sub items (the data columns after the
    /// first), as the scale multiplier forms look up a multiplier value.
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>
        /// How a cell's text is compared: equal (ExactMatch; the forms also say Exact and Text),
        /// starting with the text, or containing it. Ignoring case.
        /// </summary>
        public enum SearchType
        {
            ExactMatch = 0, Exact = ExactMatch, Text = ExactMatch,
            StartsWith = 1,
            FirstDataCellContaining = 2
        }

        /// <summary>
        /// Which cells are searched: the sub items after the first column. The forms name it
        /// SubItems, Subitems, SubItem, SubItem1 (the first data column) and Below (the cells
        /// below each item's first column).
        /// </summary>
        public enum SearchLocation
        {
            SubItems = 0, Subitems = SubItems, SubItem = SubItems, SubItem1 = SubItems, Below = SubItems
        }

        /// <summary>
        /// The first item (in list order) with a data cell matching the text, or null.
        /// </summary>
        public ListViewItem FindItem(string text, SearchType searchType, SearchLocation searchLocation)
        {
            if (text == null)
                return null;
            foreach (ListViewItem item in Items)
            {
                for (int i = 1; i < item.SubItems.Count; i++)
                {
                    if (IsMatch(item.SubItems[i].Text, text, searchType))
                        return item;
                }
            }
            return null;
        }

        private static bool IsMatch(string cell, string text, SearchType searchType)
        {
            switch (searchType)
            {
                case SearchType.StartsWith:
                    return cell.StartsWith(text, StringComparison.OrdinalIgnoreCase);
                case SearchType.FirstDataCellContaining:
                    return cell.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                default:
                    return string.Equals(cell, text, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
