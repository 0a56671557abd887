/*
 * Widget kinds with explicit values 1 to 11; SoftkeyWidget (9) is declared after LineWidget (10),
 * so declaration order differs from value order.
 */
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	public enum WidgetType
	{
		ScaleWidget = 1,
		BitmapWidget = 2,
		BargraphWidget = 3,
		LabelWidget = 4,
		NumericWidget = 5,
		SymbolWidget = 6,
		ImageWidget = 7,
		ChartWidget = 8,
		LineWidget = 10,
		SoftkeyWidget = 9,
		MonospaceLabelWidget = 11
	}
}
