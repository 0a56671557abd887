/*
 * Adds no behaviour to MenuItem; its constructors pass the text, click handler and shortcut
 * straight to the matching base constructors.
 */
namespace EVTADOR.Revolution.rev120plus
{
	using System;
	using System.Windows.Forms;
		
	/// <summary>
	/// Menu item of the navigation menu.
	/// </summary>
	public class NavigationMenuItem : MenuItem 
	{
		public NavigationMenuItem(string text) : base (text) {}
		public NavigationMenuItem(string text, EventHandler onClick) : base (text, onClick) {}
		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut) : base (text, onClick, shortCut) {}
	}
}
