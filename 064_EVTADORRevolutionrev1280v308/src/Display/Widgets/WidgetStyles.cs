namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    /// <summary>
    /// The chart widget's styles, the codes of ChartStyleConverter (1 line, 2 bar) and the pie the
    /// range allows.
    /// </summary>
    public enum ChartWidgetChartStyle
    {
        Line = 1,
        Bar = 2,
        Pie = 3
    }

    /// <summary>
    /// The image widget's border codes, as BorderStyleConverter offers them (1 flat, 2 etched).
    /// </summary>
    public enum ImageWidgetBorder
    {
        Flat = 1,
        Etched = 2
    }

    /// <summary>
    /// The chart widget's Visible codes (WidgetBoolConverter: 1 true, 2 false).
    /// </summary>
    public enum ChartWidgetVisible
    {
        Visible = 1,
        Hidden = 2
    }

    /// <summary>
    /// The image widget's Visible codes (WidgetBoolConverter: 1 true, 2 false).
    /// </summary>
    public enum ImageWidgetVisible
    {
        Visible = 1,
        Hidden = 2
    }
}
