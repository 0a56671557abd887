/*
 * Extends the standard color type converter so that three exact RGB triples show as named
 * defaults, and any other color falls through to the base conversion.
 */
using System.Drawing;
using System.ComponentModel;
using System;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters
{

    public class ColorConverter : System.Drawing.ColorConverter
    {
        public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
        {
            // The cast throws InvalidCastException for any value that is not a Color, including
            // null. Alpha is never compared, and the three names are returned whatever
            // destinationType asks for.
            Color currentColor = (Color)value;
            if (currentColor.R == 57 && currentColor.G == 57 && currentColor.B == 57)
                return "Default Foreground";
            if (currentColor.R == 240 && currentColor.G == 238 && currentColor.B == 238)
                return "Default Background";
            if (currentColor.R == 243 && currentColor.G == 0 && currentColor.B == 46)
                return "Brand Red";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
