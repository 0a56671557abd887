// From 064_EVTADORRevolutionrev1280v308/src/Base/SerialCommandString.cs, namespace renamed; with the constructor without a suffix the cw90 calls.
using System;
using System.Globalization;
using System.Xml;

namespace EVTADOR.Revolution.revcw90.v313.Base
{
    /// <summary>
    /// A text setting. The template's Max, where given, is the longest text the indicator takes.
    /// </summary>
    public class SerialCommandString : SerialCommandBase
    {
        private string m_value;

        public SerialCommandString(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, "", xmlDoc, xpathRoot, indicator)
        {
        }

        public SerialCommandString(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            string max = GetMaximumText();
            MaxLength = max != null ? int.Parse(max, CultureInfo.InvariantCulture) : int.MaxValue;
            m_value = DefaultValue;
        }

        public int MaxLength { get; }

        protected override string TemplateDefault => GetDefaultValue();

        public override string MachineValue
        {
            get { return m_value; }
            set { Value = value; }
        }

        /// <summary>
        /// A text longer than the template's Max throws ArgumentOutOfRangeException.
        /// </summary>
        public override object Value
        {
            get { return m_value; }
            set
            {
                string text = Convert.ToString(value) ?? "";
                if (text.Length > MaxLength)
                {
                    throw new ArgumentOutOfRangeException(EDPCommand, text, $"The text must be at most {MaxLength} characters long.");
                }
                if (text != m_value)
                {
                    m_value = text;
                    MarkAsDirty();
                }
            }
        }
    }
}
