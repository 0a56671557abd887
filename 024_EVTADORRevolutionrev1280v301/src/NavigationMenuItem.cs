/*
 * Wraps the Windows Forms MenuItem. Each constructor passes its text, click handler and shortcut
 * straight to the matching base constructor and adds no behaviour.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v301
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
