/*
 * MenuItem subclass that adds no behavior; its constructors pass text, a click handler and a
 * shortcut straight to MenuItem.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev682.v114.Navigation
{
	/// <summary>
	/// Menu item that supports custom tagging
	/// </summary>
	public class NavigationMenuItem:MenuItem
	{
		public NavigationMenuItem( string text, EventHandler onClick):base( text, onClick)
		{}

		public NavigationMenuItem(string text):base( text)
		{}

		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut) : base( text, onClick, shortCut)
		{}
	}
}
