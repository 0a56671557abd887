/*
 * A MenuItem subclass with no added behavior; its three constructors pass text, click handler and
 * shortcut to the matching MenuItem constructors.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revlaserlt
{
    public class NavigationMenuItem : MenuItem
    {
        public NavigationMenuItem(string text)
            : base(text)
        { }

        public NavigationMenuItem(string text, EventHandler onClick)
            : base(text, onClick)
        { }

        public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut)
            : base(text, onClick, shortCut)
        { }
    }

}
