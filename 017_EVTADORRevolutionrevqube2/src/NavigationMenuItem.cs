/*
 * A MenuItem subclass whose three constructors pass the text, click handler and shortcut straight
 * to MenuItem and add no behavior of their own.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube2
{
	public class NavigationMenuItem : MenuItem
	{
		public NavigationMenuItem( string text ) : base( text )
		{
		}

		public NavigationMenuItem( string text, EventHandler onClick ) : base( text, onClick )
		{
		}

		public NavigationMenuItem( string text, EventHandler onClick, Shortcut shortCut ) : base( text, onClick, shortCut )
		{
		}
	}
}
