/*
 * Signature that matches IWidget.WidgetDragged: a sender and WidgetEventArgs.
 */
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	public delegate void DragHandler(object sender, WidgetEventArgs e);
}
