// From 018_EVTADORRevolutionrev710/src/NavigationMenuItem.cs, namespace renamed.
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// This class serves merely as an overloaded version of a standard menu item.
	/// </summary>
	public class NavigationMenuItem : MenuItem
	{
		/// <summary>
		/// Each constructor passes straight to MenuItem; the subclass adds no state or behaviour.
		/// </summary>
		public NavigationMenuItem( string text ) : base ( text ) { }
		public NavigationMenuItem( string text, EventHandler onClick ) : base ( text, onClick ) { }
		public NavigationMenuItem( string text, EventHandler onClick, Shortcut shortCut ) : 
			base ( text, onClick, shortCut ) { }
	}
}
