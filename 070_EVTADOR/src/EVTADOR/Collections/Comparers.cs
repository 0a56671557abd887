/*
 * IComparer implementations for sorting: a descending case-insensitive object comparer, and
 * ascending and descending comparers that order WinForms ListViewItems by the text of one sub-item
 * column.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace EVTADOR.Collections
{
	public class ReverseCaseInsensitiveComparer : IComparer
	{
		public ReverseCaseInsensitiveComparer()
		{
		}

		/// <summary>
		/// Gives descending order by swapping the arguments passed to CaseInsensitiveComparer; a
		/// new comparer is built on every call.
		/// </summary>
		public int Compare(Object a, Object b, CultureInfo culture)
		{
			return new CaseInsensitiveComparer(culture).Compare(b,a);
		}
    	
		public int Compare(Object a, Object b)
		{
			return(new CaseInsensitiveComparer(CultureInfo.InvariantCulture).Compare(b,a));
		}
	}


	public class ListViewItemComparer : IComparer
	{
		private int _column;
		public ListViewItemComparer()
		{
			_column = 0;
		}
		/// <summary>
		/// Column 0 is the item's own text. A column past the item's sub-items throws, and
		/// arguments that are not ListViewItems throw InvalidCastException.
		/// </summary>
		public ListViewItemComparer(int column)
		{
			_column = column;
		}
		public int Compare(object x, object y)
		{
			return String.Compare(((ListViewItem)x).SubItems[_column].Text, ((ListViewItem)y).SubItems[_column].Text);
		}
	}

	public class ReverseListViewItemComparer : IComparer
	{
		private int _column;
		public ReverseListViewItemComparer()
		{
			_column = 0;
		}
		public ReverseListViewItemComparer(int column)
		{
			_column = column;
		}
		public int Compare(object x, object y)
		{
			// Does the same comparison as ListViewItemComparer with x and y swapped, which gives
			// descending order.
			return String.Compare(((ListViewItem)y).SubItems[_column].Text, ((ListViewItem)x).SubItems[_column].Text);
		}
	}

}
