/*
 * Wraps the Windows Forms MenuItem so navigation menus have their own item type, passing each
 * constructor's arguments unchanged to the base.
 */
namespace EVTADOR.Revolution.rev820.v312
{
    using System.Windows.Forms;

    public class NavigationMenuItem: MenuItem
    {
        public NavigationMenuItem(string text): base (text) { }
        public NavigationMenuItem(string text, System.EventHandler onClick): base (text, onClick) { }
        public NavigationMenuItem(string text, System.EventHandler onClick, Shortcut shortCut): base (text, onClick, shortCut) { }
    }
}
