/*
 * Lets a caller insert a WinForms MenuItem at a given index and later remove it by reference.
 */
using System.Windows.Forms;

namespace EVTADOR.Revolution.Interfaces
{
	public interface IParentMenu
	{
		void AddMenuItem(int newIndex, MenuItem newMenuItem);
		void RemoveMenuItem(MenuItem theMenuItem);
	}
}
