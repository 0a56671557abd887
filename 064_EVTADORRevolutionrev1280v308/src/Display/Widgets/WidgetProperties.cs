/*
 * Each enum counts up from Type = 0, so a member's integer value is its column, and inserting or
 * moving a member shifts every later column. The 920 variants drop or swap columns relative to the
 * native ones.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    // Column positions in a widget's command line ("WGT#n=type,left,top,..."), as each widget's
    // WidgetCommandOutput writes it and its *_INDEX constants name it; the 920 variants are the
    // column layouts of a 920i file, read when one is imported. WidgetFactory reads through them.

    public enum WidgetProperty { Type = 0, Left = 1, Top = 2, Width = 3, Height = 4 }

    /// <summary>
    /// Column 4 is Resolution here, where the other layouts have Height.
    /// </summary>
    public enum ScaleProperty { Type = 0, Left, Top, Width, Resolution, Screen, ForegroundColor, BackgroundColor }

    public enum BitmapProperty { Type = 0, Left, Top, Width, Height, BorderStyle, BitmapType, Alias, Visible, Screen }

    /// <summary>
    /// Differs from BitmapProperty only at column 6, ActiveImage instead of BitmapType.
    /// </summary>
    public enum Bitmap920Property { Type = 0, Left, Top, Width, Height, BorderStyle, ActiveImage, Alias, Visible, Screen }

    public enum BarProperty { Type = 0, Left, Top, Width, Height, BorderStyle, BarType, MaxGraduations, Orientation, Color, Alias, DataSource, DataField, DataSubField, Visible, Screen }

    /// <summary>
    /// Has no Color column, so Alias is column 9 here and column 10 in BarProperty.
    /// </summary>
    public enum Bar920Property { Type = 0, Left, Top, Width, Height, BorderStyle, BarType, MaxGraduations, Orientation, Alias, DataSource, DataField, DataSubField, Visible, Screen }

    public enum LabelProperty { Type = 0, Left, Top, Width, Height, Caption, BorderStyle, Justification, Font, Color, Alias, DataSource, DataField, DataSubField, Visible, Screen }

    /// <summary>
    /// Has no Height, so Message is column 4, and FontSize is column 7 where LabelProperty has Font
    /// at 8.
    /// </summary>
    public enum Label920Property { Type = 0, Left, Top, Width, Message, BorderStyle, Justification, FontSize, Alias, DataSource, DataField, DataSubField, Visible, Screen }

    public enum NumericProperty { Type = 0, Left, Top, Width, Height, Justification, FontSize, Alias, DataSource, DataField, DataSubField, Visible, Screen }

    public enum SymbolProperty { Type = 0, Left, Top, SymbolType, ConditionValue, Color, Alias, DataSource, DataField, DataSubField, Visible, Screen }

    /// <summary>
    /// Has no ConditionValue, Color or Alias, so DataSource moves to column 5.
    /// </summary>
    public enum Symbol920Property { Type = 0, Left, Top, SymbolType, Message, DataSource, DataField, DataSubField, Visible, Screen }

    /// <summary>
    /// Screen comes before Alias here, at columns 9 and 10.
    /// </summary>
    public enum ImageProperty { Type = 0, Left, Top, Width, Height, BorderStyle, Visible, RefreshTime, ImagePath, Screen, Alias }

    public enum ChartProperty { Type = 0, Left, Top, Width, Height, Visible, Style, Screen, Alias }

    public enum LineProperty { Type = 0, Left, Top, Width, Height, Orientation, Visible, Color, Screen }

    public enum SoftkeyProperty { Type = 0, Left, Top, Orientation, Visible, Color, BackgroundColor, Screen }
}
