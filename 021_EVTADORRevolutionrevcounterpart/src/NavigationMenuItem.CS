using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revcounterpart
{
    /// <summary>
    /// Summary description for NavigationMenuItem.
    /// </summary>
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
