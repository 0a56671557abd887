// From 069_EVTADORRevolutionrev120/src/NavigationMenuItem.cs, namespace renamed.
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev390
{
	/// <summary>
	/// Summary description for NavigationMenuItem.
	/// </summary>
	public class NavigationMenuItem : System.Windows.Forms.MenuItem
	{
		/// <summary>
		/// Plain entry. The text "-" makes it a separator, as the Go To menu uses it.
		/// </summary>
		public NavigationMenuItem(string text):base(text)
		{

		}
        
		public NavigationMenuItem(string text, EventHandler onClick) : base(text, onClick)
		{

		}
        
		/// <summary>
		/// Pressing the shortcut raises the same click handler. The Go To entry uses Ctrl+Y.
		/// </summary>
		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut) : base(text, onClick, shortCut)
		{

		}
	}
}
