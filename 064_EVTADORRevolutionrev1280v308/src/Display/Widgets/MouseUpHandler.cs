/*
 * Signature that matches IWidget.WidgetMouseUp: a sender and WidgetEventArgs.
 */
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	public delegate void MouseUpHandler(object sender, WidgetEventArgs e);
}
