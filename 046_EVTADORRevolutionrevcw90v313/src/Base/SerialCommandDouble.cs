// From 064_EVTADORRevolutionrev1280v308/src/Base/SerialCommandDouble.cs, namespace renamed.
using System;
using System.Globalization;
using System.Xml;

namespace EVTADOR.Revolution.revcw90.v313.Base
{
    /// <summary>
    /// A decimal number setting limited by the template's Min and Max. The indicator reads and
    /// writes it with a '.' decimal point.
    /// </summary>
    public class SerialCommandDouble : SerialCommandBase
    {
        private double m_value;

        public SerialCommandDouble(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            string min = GetMinimumText();
            string max = GetMaximumText();
            // A missing Min falls back to double.MinValue, the most negative finite double, so an
            // absent bound leaves that side open; template text is read with the invariant
            // culture, so it must use a '.' decimal point.
            MinValue = min != null ? double.Parse(min, CultureInfo.InvariantCulture) : double.MinValue;
            MaxValue = max != null ? double.Parse(max, CultureInfo.InvariantCulture) : double.MaxValue;
            // The start value goes straight into the field, skipping the Value setter, so it is
            // neither range checked nor marked dirty.
            m_value = double.Parse(DefaultValue, CultureInfo.InvariantCulture);
        }

        public double MinValue { get; }

        public double MaxValue { get; }

        protected override string TemplateDefault
        {
            get
            {
                string value = GetDefaultValue();
                // An empty template default becomes the larger of 0 and Min: Min -5 gives "0", and
                // Min 2.5 gives "2.5".
                return value.Length > 0 ? value : Math.Max(0, MinValue).ToString(CultureInfo.InvariantCulture);
            }
        }

        public override string MachineValue
        {
            get { return m_value.ToString(CultureInfo.InvariantCulture); }
            // Indicator text allows exponents such as "1.5e3" and then goes through Value, so the
            // range check and the dirty flag still apply.
            set { Value = double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Takes a number or its text in the current culture; a value outside Min..Max throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override object Value
        {
            get { return m_value; }
            set
            {
                // Text is parsed in the current culture here, unlike MachineValue, so "1,5" means
                // 1.5 only where the comma is the decimal separator; null converts to 0.
                double number = Convert.ToDouble(value, CultureInfo.CurrentCulture);
                // NaN needs its own test because every comparison with NaN is false, so it would
                // pass both bound checks.
                if (double.IsNaN(number) || number < MinValue || number > MaxValue)
                {
                    throw new ArgumentOutOfRangeException(EDPCommand, number, $"The value must be between {MinValue} and {MaxValue}.");
                }
                // Setting the same value leaves the dirty flag untouched.
                if (number != m_value)
                {
                    m_value = number;
                    MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// Formats with the caller's provider, so the output can differ from the invariant text
        /// that MachineValue gives.
        /// </summary>
        public override string ToString(IFormatProvider provider)
        {
            return m_value.ToString(provider);
        }
    }
}
