// From 064_EVTADORRevolutionrev1280v308/src/Base/SerialCommandInt.cs, namespace renamed; with the constructor without a suffix the cw90 calls.
using System;
using System.Globalization;
using System.Xml;

namespace EVTADOR.Revolution.revcw90.v313.Base
{
    /// <summary>
    /// A whole number setting limited by the template's Min and Max.
    /// </summary>
    public class SerialCommandInt : SerialCommandBase
    {
        private int m_value;

        /// <summary>
        /// Uses an empty suffix and otherwise builds the setting just as the full constructor does.
        /// </summary>
        public SerialCommandInt(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, "", xmlDoc, xpathRoot, indicator)
        {
        }

        public SerialCommandInt(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            string min = GetMinimumText();
            string max = GetMaximumText();
            // A missing bound falls back to the int limit on that side; template text that is not
            // a plain whole number makes int.Parse throw here.
            MinValue = min != null ? int.Parse(min, CultureInfo.InvariantCulture) : int.MinValue;
            MaxValue = max != null ? int.Parse(max, CultureInfo.InvariantCulture) : int.MaxValue;
            // The start value is stored directly, without the range check and without marking the
            // setting dirty.
            m_value = int.Parse(DefaultValue, CultureInfo.InvariantCulture);
        }

        public int MinValue { get; }

        public int MaxValue { get; }

        protected override string TemplateDefault
        {
            get
            {
                string value = GetDefaultValue();
                // An empty template default becomes the larger of 0 and Min: Min 3 gives "3", and
                // Min -10 gives "0".
                return value.Length > 0 ? value : Math.Max(0, MinValue).ToString(CultureInfo.InvariantCulture);
            }
        }

        public override string MachineValue
        {
            get { return m_value.ToString(CultureInfo.InvariantCulture); }
            // NumberStyles.Integer takes a sign and surrounding spaces but no decimal point, so
            // "12.0" throws FormatException; the parsed number still passes through Value's range
            // check.
            set { Value = int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Takes a number or its text; a value outside Min..Max throws ArgumentOutOfRangeException.
        /// </summary>
        public override object Value
        {
            get { return m_value; }
            set
            {
                // A double is rounded to the nearest even whole number (2.5 gives 2, 3.5 gives 4)
                // before the bounds are checked; text is read in the current culture, and null
                // gives 0.
                int number = Convert.ToInt32(value, CultureInfo.CurrentCulture);
                if (number < MinValue || number > MaxValue)
                {
                    throw new ArgumentOutOfRangeException(EDPCommand, number, $"The value must be between {MinValue} and {MaxValue}.");
                }
                // Only a real change marks the setting dirty.
                if (number != m_value)
                {
                    m_value = number;
                    MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// Formats with the caller's provider instead of the invariant text used for the indicator.
        /// </summary>
        public override string ToString(IFormatProvider provider)
        {
            return m_value.ToString(provider);
        }
    }
}
