/*
 * Contract for display widgets. They draw themselves and their selection on a Graphics, take
 * mouse, drag, hover and property-change callbacks, and report position and bounds. They also
 * produce print text and command output. Two events tell listeners about property changes and
 * shared-property changes; the shared form carries a shared and a base property object. Right,
 * Bottom, Moving, Type and Index are read-only, and ICloneable lets widgets be copied.
 */
using System;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	public interface IWidget : ICloneable
	{
		event PropertyChangedHandler OnPropertyChanged;
		event SharedPropertyChangedHandler OnSharedPropertyChanged;

		void Draw(Graphics graphics);
		void DrawSelection(Graphics graphics);
		void WidgetMouseDown(Object sender, WidgetEventArgs e);
		void WidgetMouseUp(Object sender, WidgetEventArgs e);
		void WidgetDragged(Object sender, WidgetEventArgs e);
		void WidgetHovered(Object sender, WidgetEventArgs e);
		void WidgetPropertyChanged(Object sender, EventArgs e);
		void WidgetSharedPropertyChanged(Object sender, Object sharedProperty, Object baseProperty, EventArgs e);
		void SetReadOnly(Boolean flag);
		void SaveSharedProperties(Object sharedProperty, Object baseProperty);
		string GetPrintData(IPrintController pc);

		Boolean Selected { get; set; }

		WidgetType Type { get; }
		Int32 Index { get; }
		Int32 Left { get; set; }
		Int32 Top { get; set; }
		Int32 Screen { get; set; }

		Int32 Right { get; }
		Int32 Bottom { get; }

		Point Position { get; set; }
		Rectangle DrawBounds { get; }
		Rectangle CollisionBounds { get; }
		Boolean Moving { get; }

		string WidgetCommandOutput { get; }

		void RevertToPreviousPosition();
	}
}
