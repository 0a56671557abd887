using System.Drawing;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Communications.JunctionBox
{
	/// <summary>
	/// The Custom 'Navigation Group' class for the Junction Box's nav panel.
	/// </summary>
	public class ExplorerBarNavGroup : Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup, Interfaces.INavigationGroup
	{
		/// <summary>
		/// Held only in this property; the group's own appearance image is left unchanged.
		/// </summary>
		public System.Drawing.Image Icon { get; set; }
		public int Id { get; set; }

		public ExplorerBarNavGroup() : base() { }
		/// <summary>
		/// Explicit implementation forwards the interface caption to the control's own Text.
		/// </summary>
		string Interfaces.INavigationGroup.Text { get { return base.Text; } set { base.Text = value; } }
	}

	/// <summary>
	/// The Custom 'Navigation Item' class for the Junction Box's nav panel.
	/// </summary>
	public class ExplorerBarNavItem : Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem, Interfaces.INavigationItem
	{
		private System.Drawing.Image m_icon;
		public System.Drawing.Image Icon
		{
			get { return m_icon; }
			set
			{
				m_icon = value;
				// Also feeds the large appearance image, so the item shows this icon in its large
				// view; assigning null clears that image too.
				Settings.AppearancesLarge.Appearance.Image = m_icon;
			}
		}
		public int Id { get; set; }

		public ExplorerBarNavItem() : base() { }
		string Interfaces.INavigationItem.Text { get { return base.Text; } set { base.Text = value; } }
	}
}
