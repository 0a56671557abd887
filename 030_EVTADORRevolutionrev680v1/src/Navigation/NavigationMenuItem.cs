/*
 * Menu item for navigation menus that adds nothing to MenuItem; each constructor passes its text,
 * optional click handler and optional shortcut straight to the matching base constructor.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev680.v1.Navigation
{
    public class NavigationMenuItem : MenuItem
    {
        public NavigationMenuItem(string text, EventHandler onClick) : base(text, onClick)
        {
        }

        public NavigationMenuItem(string text) : base(text)
        {
        }

        public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut)
            : base(text, onClick, shortCut)
        {
        }
    }
}
