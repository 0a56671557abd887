/*
 * Holds only the field positions of a 13-field comma-separated record for a numeric widget, from
 * Border at 4 to Screen at 12, together with an empty constructor.
 */
namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
  public class NumericWidget
  {
    #region Constants

    public const int PROPERTIES_920i_COUNT = 13;
    public const int BORDER_INDEX_920i = 4;
    public const int JUSTIFICATION_INDEX_920i = 5;
    public const int FONT_INDEX_920i = 6;
    public const int ALIAS_INDEX_920i = 7;
    public const int SOURCE_INDEX_920i = 8;
    public const int FIELD_INDEX_920i = 9;
    public const int SUBFIELD_INDEX_920i = 10;
    public const int VISIBLE_INDEX_920i = 11;
    public const int SCREEN_INDEX_920i = 12;

    #endregion

    #region NumericWidget()

    public NumericWidget()
    {
    }

    #endregion
  }
}
