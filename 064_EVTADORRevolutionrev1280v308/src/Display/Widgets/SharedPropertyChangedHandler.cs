/*
 * Handler type for IWidget.OnSharedPropertyChanged, carrying the shared and base property objects
 * along with the sender.
 */
using System;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	public delegate void SharedPropertyChangedHandler(object sender, object sharedProperty, object baseProperty, EventArgs e);
}
