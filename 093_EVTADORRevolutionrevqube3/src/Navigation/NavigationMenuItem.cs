// From 066_EVTADORRevolutionrev682v114/src/Navigation/NavigationMenuItem.cs (rev682 v1.14's), namespace renamed.
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube3.Navigation
{
	/// <summary>
	/// Menu item that supports custom tagging
	/// </summary>
	public class NavigationMenuItem:MenuItem
	{
		/// <summary>
		/// Adds no behaviour to MenuItem. GotoMenuItem_Clicked casts its sender to this type, so
		/// entries it handles must be built from it.
		/// </summary>
		public NavigationMenuItem( string text, EventHandler onClick):base( text, onClick)
		{}

		public NavigationMenuItem(string text):base( text)
		{}

		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut) : base( text, onClick, shortCut)
		{}
	}
}
