using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev682.v1.Navigation
{
	/// <summary>
	/// Class extends the funtionality of windows menu item
	/// by adding an extra identifyer which will be used for navigation
	/// </summary>
	public class NavigationMenuItem : MenuItem
	{
		/// <summary>
		/// Each constructor passes its arguments unchanged to the matching MenuItem constructor;
		/// the class declares no members of its own.
		/// </summary>
		public NavigationMenuItem(string text,EventHandler onClick) : base(text,onClick) {}
		public NavigationMenuItem(string text) : base(text){}
		public NavigationMenuItem(string text,EventHandler onClick,Shortcut shortCut) : base(text,onClick,shortCut) {}

	}
}
