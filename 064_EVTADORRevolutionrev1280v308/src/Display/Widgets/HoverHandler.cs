/*
 * Signature that matches IWidget.WidgetHovered: a sender and WidgetEventArgs.
 */
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	public delegate void HoverHandler(object sender, WidgetEventArgs e);
}
