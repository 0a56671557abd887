/*
 * Widget contract adding a Selected flag and drawing the selection.
 */
using System.Drawing;

namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
    public interface ISelectableWidget : IWidget
    {
        void DrawSelection(Graphics graphics);
        bool Selected { get; set; }
    }
}
