// From 030_EVTADORRevolutionrev680v1/src/Navigation/NavigationMenuItem.cs, namespace renamed: the tracer's InterfaceHandler builds its Navigation menu of it and no tracer part holds it.
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revtracerav2.v1.Navigation
{
    /// <summary>
    /// MenuItem subclass that adds no behaviour of its own, only passing text, click handler and
    /// shortcut to the base constructors.
    /// </summary>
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
