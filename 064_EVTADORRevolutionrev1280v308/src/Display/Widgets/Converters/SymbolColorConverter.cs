using System.Drawing;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters
{
    /// <summary>
    /// The colours a symbol widget can take. Each colour has its own symbol sheet
    /// (Resources.icons_operator_N, N being the colour code), which SymbolStyleConverter's texture
    /// map cuts the symbols from.
    /// </summary>
    public class SymbolColorConverter : PropertyConverterBase
    {
        public override int[] MachineReadables => new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

        public override string[] HumanReadables => new[]
        {
            "White", "Black", "Red", "Green", "Blue", "Yellow", "Orange", "Purple",
            "Cyan", "Magenta", "Gray", "Dark Gray", "Dark Red", "Dark Green", "Dark Blue", "Brown"
        };

        /// <summary>
        /// The symbol sheet of a colour; an unknown code gives the white sheet.
        /// </summary>
        public static Bitmap GetColorBitmap(int symbolColor)
        {
            return (Bitmap)Resources.ResourceManager.GetObject("icons_operator_" + symbolColor) ?? Resources.icons_operator_1;
        }
    }

    /// <summary>
    /// Names of the symbol widget's codes.
    /// </summary>
    public static class Symbols
    {
        public enum SymbolColor
        {
            White = 1, Black, Red, Green, Blue, Yellow, Orange, Purple,
            Cyan, Magenta, Gray, DarkGray, DarkRed, DarkGreen, DarkBlue, Brown
        }

        /// <summary>
        /// Symbol codes are SymbolStyleConverter's STYLE_ constants plus one.
        /// </summary>
        public enum SymbolStyle
        {
            Symbol_Check = SymbolStyleConverter.STYLE_CHECKMARK + 1
        }

        /// <summary>
        /// The four states of a symbol (SymbolValueConverter), the first being open/off.
        /// </summary>
        public enum SymbolValue
        {
            Open = 1, State2, State3, State4
        }

        /// <summary>
        /// Visible codes (WidgetBoolConverter: 1 true, 2 false).
        /// </summary>
        public enum SymbolVisible
        {
            Visible = 1,
            Hidden = 2
        }
    }
}
