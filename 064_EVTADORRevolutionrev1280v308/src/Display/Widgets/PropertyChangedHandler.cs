/*
 * Handler type for IWidget.OnPropertyChanged, taking a sender and plain EventArgs.
 */
using System;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	public delegate void PropertyChangedHandler(object sender, EventArgs e);
}
