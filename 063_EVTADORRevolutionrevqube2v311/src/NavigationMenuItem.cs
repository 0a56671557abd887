/*
 * Adds no behaviour to MenuItem; each constructor passes its arguments straight to the matching
 * base constructor.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube2.v311
{
	public class NavigationMenuItem: MenuItem
	{
		public NavigationMenuItem(string text): base(text)
		{}
		public NavigationMenuItem(string text, EventHandler onClick): base(text, onClick)
		{}
		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut): base(text, onClick, shortCut)
		{}
	}
}
