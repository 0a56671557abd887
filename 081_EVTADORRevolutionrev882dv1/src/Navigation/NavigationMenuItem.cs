/*
 * Windows Forms MenuItem subclass with no behaviour of its own. Its three constructors pass the
 * text, an optional click handler and an optional shortcut straight to the matching MenuItem
 * constructors.
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.Navigation
{
    public class NavigationMenuItem : MenuItem
    {
        public NavigationMenuItem(string text, EventHandler onClick)
            : base(text, onClick)
        {
        }

        public NavigationMenuItem(string text)
            : base(text)
        {
        }

        public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut)
            : base(text, onClick, shortCut)
        {
        }
    }
}
