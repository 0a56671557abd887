using System;
using System.Drawing;
using System.Windows.Forms;
namespace EVTADOR.Revolution.Interfaces
{
	/// <summary>
	/// Event arguments used to support and item click in the navigation host.
	/// </summary>
	public class NavigationItemEventArgs : System.EventArgs
	{
		/// <summary>
		/// Plain fields behind settable properties, so a handler may rewrite ID or Text before
		/// other handlers see them.
		/// </summary>
		private int m_id;
		private string m_text;
		/// <summary>
		/// Constructor method.
		/// </summary> 
		/// <param name="ID">Item ID.</param>
		/// <param name="Text">Item text.</param> 
		public NavigationItemEventArgs(int ID, string Text)
		{
			// Both values are stored as given; no check is made on ID range or a null Text.
			m_id = ID;
			m_text = Text;
		}

		/// <summary>
		/// ID of the item that was clicked.
		/// </summary>
		public int ID
		{
			// The ID is the one passed to AddItem or AddGroup, so handlers match on it instead of
			// on Text.
			get {return m_id;}
			set {m_id = value;}
		}

		/// <summary>
		/// Text of the item that is was clicked.
		/// </summary>
		public string Text
		{
			get {return m_text;}
			set {m_text = value;}
		}
	}

	/// <summary>
	/// Event Handler that raises a NavigationItemEvent when the item is clicked
	/// </summary>
	public delegate void NavigationItemClickEventHandler(object sender, NavigationItemEventArgs e);

	/// <summary>
	/// Methods and properties for a navigation group.
	/// </summary>
	public interface INavigationGroup
	{
		/// <summary>
		/// Text of the group
		/// </summary>
		string Text
		{
			// Changing Text after adding updates the shown label of the existing group.
			get;
			set;
		}
		
		/// <summary>
		/// Icon displayed at left of the group text
		/// </summary>
		Image Icon
		{
			// Icon may be replaced after the group is added; the host owns how it is drawn.
			get;
			set;
		}
	}
	
	/// <summary>
	/// Methods and properties for a navigation item.
	/// </summary> 
	public interface INavigationItem
	{
		/// <summary>
		/// Text of the navigation item
		/// </summary>
		string Text
		{
			// Text is the label shown in the navigation list and passed back in
			// NavigationItemEventArgs.
			get;
			set;
		}
		
		/// <summary>
		/// Icon displayed at left of the item text
		/// </summary>
		Image Icon
		{
			// Icon can be swapped at run time, for example to show a changed state.
			get;
			set;
		} 
	} 
	
	/// <summary>
	/// Methods and properties for a Navigation widget.
	/// </summary>
	/// <remarks>
	/// Revolution uses an object that implements this interface to show navigation items (tree, tabs, etc.) to the user.
	/// </remarks>
	public interface INavigationHost
	{
		/// <summary>
		/// Called by Revolution to add a navigation group.
		/// </summary>
		/// <param name="id">The ID of the new group.</param>
		/// <param name="text">The text to display for this group.</param>
		/// <param name="icon">The icon to display with this group..</param>
		INavigationGroup AddGroup(int id, string text, Image icon);
		
		/// <summary>
		/// This group will add an item to the lineup and return a reference to the Navigation Item
		/// </summary>
		/// <param name="id">The ID of the new item.</param>
		/// <param name="text">The text to display for this item.</param>
		/// <param name="icon">The icon to display with this item.</param>
		/// <returns>The INavigatonItem .</returns>
		INavigationItem AddItem(int id, string text, Image icon, INavigationGroup parentGroup);
		
		/// <summary>
		/// This method will remove the item as supplied in INavigationItem object. 
		/// </summary>
		/// <param name="item">INavigationItem object to be removed.</param>
		void RemoveItem(INavigationItem item);
		
		/// <summary>
		/// This method will activate the supplied item in the Navitation list 
		/// </summary>
		/// <param name="item">INavigationItem object to be activated.</param>
		void ActivateItem(INavigationItem item);

		/// <summary>
		/// This method will remove the Group as supplied in the INavigationGroup object.
		/// </summary>
		/// <param name="group">INavigationGroup object to be removed.</param>
		void RemoveGroup(INavigationGroup group);
		
		/// <summary>
		/// This method will activate the supplied group in the Navigation list
		/// </summary> 
		/// <param name="group">INavigationGroup object to be activated.</param>
		void ActivateGroup(INavigationGroup group);

		/// <summary>
		/// This method will remove all the items in the navigation list. 
		/// </summary>
		void RemoveAll();

		/// <summary>
		/// This method will expand all the items in the navigation list .
		/// </summary>
		void ExpandAll();

		/// <summary>
		/// This method will collapse all the items in the navigation list .
		/// </summary>
		void CollapseAll();

		/// <summary>
		/// This method will suspend the layout in the navigation list .
		/// </summary>
		void SuspendLayout();

		/// <summary>
		/// This method will resume the layout in the navigation list .
		/// </summary>
		void ResumeLayout();
	
		/// <summary>
		/// This method will refresh the navigation list .
		/// </summary>
		void Refresh();

		/// <summary>
		/// When false the host stops raising NavigationItemClick, so navigation is blocked during
		/// long operations.
		/// </summary>
		bool Enabled
		{get;set;}

		/// <summary>
		/// Event triggered when navigation item is clicked .
		/// </summary>
		event NavigationItemClickEventHandler NavigationItemClick;
	}
}
