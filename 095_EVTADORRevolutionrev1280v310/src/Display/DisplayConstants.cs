/*
 * Supplies fixed widget colors as static properties. Each getter builds a new Color from alpha,
 * red, green and blue bytes, so callers never share or change a stored instance.
 */
using System.Drawing;

namespace EVTADOR.Revolution.rev1280.v308.Display
{
    /// <summary>
    /// Static color values for widgets.
    /// </summary>
    public static class DisplayConstants
    {
        public static Color EditorBackground
        {
            get
            {
                // The alpha byte 0xFF makes every color here fully opaque; only the last three
                // bytes differ between the properties.
                return Color.FromArgb(0xFF, 0xF0, 0xEE, 0xEE);
            }
        }

        public static Color GalbeTroRed
        {
            get
            {
                return Color.FromArgb(0xFF, 0xF3, 0x00, 0x2E);
            }
        }

        public static Color DarkDarkGray
        {
            get
            {
                return Color.FromArgb(0xFF, 0x22, 0x22, 0x22);
            }
        }

        public static Color DarkGray
        {
            get
            {
                return Color.FromArgb(0xFF, 0x39, 0x39, 0x39);
            }
        }

        public static Color MediumGray
        {
            get
            {
                return Color.FromArgb(0xFF, 0xCF, 0xCE, 0xCE);
            }
        }

    }
}
