// From 033_EVTADORRevolutionrev820v314/src/NavigationMenuItem.cs, namespace renamed.
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revcw90.v313
{
	/// <summary>
	/// Another globally accessable object.
	/// </summary>
	public class NavigationMenuItem : MenuItem
	{
        /// <summary>
        /// Each constructor only forwards its arguments to the matching MenuItem constructor and
        /// adds no state or behaviour of its own.
        /// </summary>
        public NavigationMenuItem(string text): base(text){}

        /// <summary>
        /// The base class attaches the handler passed here as the item's Click handler.
        /// </summary>
        public NavigationMenuItem(string text, System.EventHandler onClick) : base(text, onClick) { }

        public NavigationMenuItem(string text, System.EventHandler onClick, Shortcut shortCut) : base(text, onClick, shortCut) { }
	}
}
