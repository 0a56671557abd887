/*
 * A MenuItem subclass that adds nothing of its own; its constructors pass text, an optional click
 * handler and an optional shortcut straight to MenuItem.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308
{
    public class NavigationMenuItem : MenuItem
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
