// From 047_EVTADORRevolutionrev320isplus/src/NavigationMenuItem.cs, namespace renamed: the InterfaceHandler's Navigation menu uses it and no rev320 part holds it.
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// Navigation specific menu item
	/// </summary>
	public class NavigationMenuItem : MenuItem
	{
        /// <summary>
        /// GotoMenuItem_Clicked casts its sender to this type, so items wired to that handler must
        /// be created from this class.
        /// </summary>
        public NavigationMenuItem(string text) : base(text)
        {
        }

        public NavigationMenuItem(string text, EventHandler onClick) : base(text, onClick)
        {
        }

		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut) : base(text, onClick, shortCut)
		{ 
		}
	}
}
