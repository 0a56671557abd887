/*
 * Holds only constants for numeric widgets: the widget type code 5 and field positions in a
 * 13-entry property list, of which indexes 4 through 12 are named here (border, justification,
 * font, alias, source, field, subfield, visible, screen).
 */
using EVTADOR.Revolution.rev1280.v303.Display.Widgets.Converters;
using EVTADOR.Revolution.Interfaces;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v303.Display.Widgets
{
	public class NumericWidget
	{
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
