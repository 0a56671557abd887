/*
 * A list view row that carries a SerialCommandList beside its display text.
 */
using System.Windows.Forms;

using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.General
{
	public class SoftKeyListViewItem : ListViewItem
	{
		public SerialCommandList SerialCommand;

		public SoftKeyListViewItem()
		{ }

		public SoftKeyListViewItem(string text)
			: base(text)
		{ }
	}
}
