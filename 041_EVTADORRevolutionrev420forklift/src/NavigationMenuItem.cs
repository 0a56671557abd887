// From 068_EVTADORRevolutionrev420v313/src/NavigationMenuItem.cs, namespace renamed.
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev420.forklift
{
	/// <summary>
	/// A MenuItem with no added behaviour, used for Navigation menu entries so that the click
	/// handler can cast the sender to this type.
	/// </summary>
	public class NavigationMenuItem : MenuItem
	{
		public NavigationMenuItem(string text) : base(text)
		{
		}

		public NavigationMenuItem(string text, System.EventHandler onClick) :base(text, onClick)
		{}

		public NavigationMenuItem(string text, System.EventHandler onClick, Shortcut shortCut) : base(text, onClick, shortCut)
		{}
	}
}
