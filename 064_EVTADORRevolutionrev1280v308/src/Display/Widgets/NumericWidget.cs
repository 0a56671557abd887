/*
 * Holds only constants for a numeric widget: its type code and a 13-field property layout, in
 * which indices 4 through 12 run from border to screen.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    public class NumericWidget {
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
        public const int WIDGET_TYPE = 5;
    }
}
