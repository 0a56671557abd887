/*
 * Turns an enum value into display text for WPF binding. Convert uses the member's Description
 * attribute text and falls back to the member name. ConvertBack yields an empty string rather than
 * an enum.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Reflection;

namespace iRiteEditor.Converters
{
    public class EnumConverter : IValueConverter
    {
        private string GetEnumDescription(Enum enumeration)
        {
            // A value with no single named member, such as an undefined number or a combined set,
            // names no field, so GetField returns null and the text is empty.
            var fi = enumeration.GetType().GetField(enumeration.ToString());
            if (fi == null) return string.Empty;

            var descriptionAttribute = fi.GetCustomAttributes(typeof(DescriptionAttribute), false)
                        .OfType<DescriptionAttribute>()
                        .FirstOrDefault();
            // Example: Indicator.Indicator820 gives "820i", and a member without the attribute
            // gives its own name.
            return descriptionAttribute != null ? descriptionAttribute.Description : enumeration.ToString();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Enum myEnum = (Enum)value;
            return GetEnumDescription(myEnum);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
