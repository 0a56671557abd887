/*
 * Merges several bound values into one flat list for a multi-binding. The converter parameter
 * gives one comma-separated name per value. A named value becomes a FolderItem group holding its
 * items, while an unnamed value has its items added directly. The conversion is one-way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace iRiteEditor.Converters
{
    public class SimpleFolderConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: parameter "Sources, Includes" with three values gives the names Sources and
            // Includes, then "" after padding, so the first two values become folders and the
            // third value's items are inlined.
            var grouping = ((parameter as string) ?? "").Split(',').Select(f => f.Trim()).ToList();
            while (values.Length > grouping.Count)
            {
                grouping.Add(string.Empty);
            }
            var result = new List<object>();
            for (var i = 0; i < values.Length; i++)
            {
                var items = values[i] as IEnumerable;
                // A value that is not a collection, including null, becomes a one-item list so it
                // still appears in the result.
                if (items == null)
                {
                    items = new List<object>();
                    ((List<object>)items).Add(values[i]);
                }
                var iGroup = items;
                if (grouping[i] != string.Empty)
                {
                    var folder = new FolderItem
                    {
                        Name = grouping[i],
                        Items = iGroup
                    };
                    result.Add(folder);
                }
                else
                {
                    foreach (var t in iGroup)
                    {
                        result.Add(t);
                    }
                }
            }
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException("Cannot perform reverse-conversion");
        }
    }
}
