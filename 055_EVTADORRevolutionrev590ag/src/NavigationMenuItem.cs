using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// Wrapper for Menu item with navigation related parms
	/// </summary>
	public class NavigationMenuItem : MenuItem
	{
		/// <summary>
		/// Text "-" gives a separator.
		/// </summary>
		public NavigationMenuItem(string text): base(text)
		{
		}

		public NavigationMenuItem(string text, System.EventHandler onClick) : base(text, onClick)
		{
		}

		/// <summary>
		/// GotoMenuItem_Clicked casts its sender to this class, so items wired to it must use this
		/// type.
		/// </summary>
		public NavigationMenuItem(string text, System.EventHandler onClick, Shortcut shortCut) : base (text, onClick, shortCut)
		{
		}
	}
}
