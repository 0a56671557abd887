using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters
{
    /// <summary>
    /// Shows a widget's numeric code in the property grid as its text and offers the codes of
    /// MachineReadables as the only choices (HumanReadables holds their texts, position by position).
    /// </summary>
    public abstract class PropertyConverterBase : TypeConverter, IPropertyConverter
    {
        public abstract int[] MachineReadables { get; }

        public abstract string[] HumanReadables { get; }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(MachineReadables);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// A code shows as its text; a code not in the list shows as the number.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is int)
            {
                int index = Array.IndexOf(MachineReadables, (int)value);
                return index >= 0 ? HumanReadables[index] : value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Takes a text of the list, or a number.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text != null)
            {
                int index = Array.IndexOf(HumanReadables, text);
                return index >= 0 ? MachineReadables[index] : int.Parse(text, culture);
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// The text of a code, as the printout shows it.
        /// </summary>
        public string GetHumanReadable(int machineReadable)
        {
            int index = Array.IndexOf(MachineReadables, machineReadable);
            return index >= 0 ? HumanReadables[index] : machineReadable.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Base of the data binding converters: the choices are the keys of one of the widget's
    /// IDataBinding dictionaries, which change with its data source.
    /// </summary>
    public abstract class DataBindingConverterBase : TypeConverter
    {
        protected abstract System.Collections.Generic.Dictionary<int, string> GetChoices(IDataBinding binding);

        private System.Collections.Generic.Dictionary<int, string> Choices(ITypeDescriptorContext context)
        {
            var binding = context?.Instance as IDataBinding;
            return binding != null ? GetChoices(binding) : new System.Collections.Generic.Dictionary<int, string>();
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Choices(context).Keys.ToArray());
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string text;
            if (destinationType == typeof(string) && value is int && Choices(context).TryGetValue((int)value, out text))
            {
                return text;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text != null)
            {
                foreach (var pair in Choices(context).Where(p => p.Value == text))
                {
                    return pair.Key;
                }
                return int.Parse(text, culture);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>The source a widget shows: scale, program or setpoint data.</summary>
    public class DataSourceConverter : DataBindingConverterBase
    {
        protected override System.Collections.Generic.Dictionary<int, string> GetChoices(IDataBinding binding) => binding.DataSources;
    }

    /// <summary>The item of the source: which scale or setpoint.</summary>
    public class DataFieldConverter : DataBindingConverterBase
    {
        protected override System.Collections.Generic.Dictionary<int, string> GetChoices(IDataBinding binding) => binding.DataFields;
    }

    /// <summary>The value of the item: gross, net, target and so on.</summary>
    public class DataSubFieldConverter : DataBindingConverterBase
    {
        protected override System.Collections.Generic.Dictionary<int, string> GetChoices(IDataBinding binding) => binding.DataSubFields;
    }

    /// <summary>Label text alignment: 1 left, 2 right, 3 centred (LabelWidget.GetStringAlignment).</summary>
    public class JustificationConverter : PropertyConverterBase
    {
        public override int[] MachineReadables => new[] { 1, 2, 3 };

        public override string[] HumanReadables => new[] { "Left", "Right", "Center" };
    }

    /// <summary>Line and softkey bar direction: 1 horizontal, 2 vertical.</summary>
    public class OrientationConverter : PropertyConverterBase
    {
        public override int[] MachineReadables => new[] { 1, 2 };

        public override string[] HumanReadables => new[] { "Horizontal", "Vertical" };
    }

    /// <summary>Bar graph shape: 1 horizontal bar, 2 vertical bar, 3 ring, 4 pill (BargraphWidget.DrawWidget).</summary>
    public class BargraphOrientationConverter : PropertyConverterBase
    {
        public override int[] MachineReadables => new[] { 1, 2, 3, 4 };

        public override string[] HumanReadables => new[] { "Horizontal", "Vertical", "Circular", "Pill" };
    }

    /// <summary>The seven scale readout sizes of DisplayRepository.GetScaleWidgetSize.</summary>
    public class ScaleSizeConverter : PropertyConverterBase
    {
        public override int[] MachineReadables => new[] { 1, 2, 3, 4, 5, 6, 7 };

        public override string[] HumanReadables => new[] { "Size 1", "Size 2", "Size 3", "Size 4", "Size 5", "Size 6", "Size 7" };
    }
}
