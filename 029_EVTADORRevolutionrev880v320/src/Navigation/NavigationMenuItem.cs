/*
 * Thin MenuItem subclass whose constructors only pass text, an optional click handler and an
 * optional shortcut through to the base constructors.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev880.v302.Navigation
{
    /// <summary>
    /// Class extends System.Windows.Forms.MenuItem
    /// </summary>
    public class NavigationMenuItem : MenuItem
    {
        public NavigationMenuItem(string text, EventHandler onClick) : base(text, onClick){}

        public NavigationMenuItem(string text) : base(text) { }

        public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut)
            : base(text, onClick, shortCut) { }
    }
}
