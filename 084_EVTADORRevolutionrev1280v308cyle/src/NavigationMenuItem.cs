/*
 * Derives from the WinForms MenuItem with three constructors that hand text, an optional click
 * handler and an optional shortcut straight to the base class, adding no behavior.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex {
    /// <summary>
    /// Navigation menu item
    /// </summary>
    public class NavigationMenuItem : System.Windows.Forms.MenuItem
    {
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
