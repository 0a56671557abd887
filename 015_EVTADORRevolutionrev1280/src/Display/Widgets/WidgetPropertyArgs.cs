/*
 * Carries the property-grid item that changed; the constructor sets it and no member changes it
 * later.
 */
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
    public class WidgetPropertyArgs
    {
        public WidgetPropertyArgs(GridItem changedItem)
        {
            ChangedItem = changedItem;
        }

        public GridItem ChangedItem { get; private set; }
    }
}
