using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	/// <summary>
	/// Values are set explicitly, so existing numbers stay fixed if members are reordered.
	/// </summary>
	public enum WidgetType
	{
		ScaleWidget = 0,
		BitmapWidget = 1,
		BargraphWidget = 2,
		LabelWidget = 3,
		NumericWidget = 4,
		SymbolWidget = 5,
		ImageWidget = 6,
		ChartWidget = 7,
		LineWidget = 8,
		SoftkeyWidget = 9,
		MonospaceLabelWidget = 10
	}
}
