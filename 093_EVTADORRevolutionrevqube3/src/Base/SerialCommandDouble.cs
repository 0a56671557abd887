// From 066_EVTADORRevolutionrev682v114/src/Base/SerialCommandDouble.cs (rev682 v1.14's Base, itself taken from rev680's), namespace renamed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Base
{
    /// <summary>
    /// A decimal number setting limited by the template's Min and Max. The indicator reads and
    /// writes it with a '.' decimal point.
    /// </summary>
    [Serializable]
    public class SerialCommandDouble : SerialCommandBase
    {
        #region Class members
        /// <summary>
        /// Current value. Only the Value setter checks Min..Max, runs the validate event and marks
        /// the setting dirty. LoadFactoryDefault, Load and GetFromIndicator write this field
        /// directly and skip all three.
        /// </summary>
        private double m_value;
        /// <summary>
        /// Without a Min element in the template this is double.MinValue, so no lower bound is
        /// applied in practice.
        /// </summary>
        private readonly double m_minValue;
        private readonly double m_maxValue;
        #endregion Class members

        #region Constructor
        /// <summary>
        /// Used for a setting with no suffix: it chains to the full constructor with an empty
        /// suffix.
        /// </summary>
        public SerialCommandDouble(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, "", xmlDoc, xpathRoot, indicator)
        { }

        public SerialCommandDouble(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            // Min and Max here may be decimal, so they are read as text and not through the
            // integer lookups.
            m_minValue = ReadLimit("Min", double.MinValue);
            m_maxValue = ReadLimit("Max", double.MaxValue);
            // This must come after both limits are read, because an empty Default falls back to
            // Math.Max(0, m_minValue).
            LoadFactoryDefault();
        }
        #endregion Constructor

        #region Properties
        public override string CommandType
        {
            get { return "Double"; }
        }

        public override string MachineValue
        {
            // Invariant formatting keeps the '.' decimal point under any UI culture: 2.5 becomes
            // "2.5" and never "2,5".
            get { return m_value.ToString(CultureInfo.InvariantCulture); }
            // The text is parsed as invariant Float and then passed through Value, so range and
            // validation rules still apply. NumberStyles.Float does not allow group separators, so
            // "1,500" throws FormatException.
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
                // A string is parsed with the current culture, and a number is converted directly.
                // A null converts to 0, which is then checked against the limits.
                double number = Convert.ToDouble(value, CultureInfo.CurrentCulture);
                // NaN compares false against both limits, so it must be rejected explicitly or it
                // would get through. With Min 0 and Max 10, 12.5 throws.
                if (double.IsNaN(number) || number < m_minValue || number > m_maxValue)
                {
                    throw new ArgumentOutOfRangeException(EdpCommand, number,
                        string.Format(CultureInfo.CurrentCulture, "The value must be between {0} and {1}.", m_minValue, m_maxValue));
                }
                // Setting the value it already has returns quietly: no validate event is raised
                // and the setting is not marked dirty.
                if (number == m_value)
                {
                    return;
                }
                // Validate handlers can veto the new number. A veto throws ArgumentException and
                // leaves m_value unchanged.
                var e = new ValidateEventArgs(number);
                OnValidate(e);
                if (e.Cancel)
                {
                    throw new ArgumentException(number + " is refused for " + EdpCommand);
                }
                m_value = number;
                MarkAsDirty();
            }
        }
        #endregion Properties

        #region Overrides
        /// <summary>
        /// Parses the template's Default as invariant text. An empty Default gives 0 raised to Min:
        /// with Min 5 the result is 5, and with Min -3 it is 0. Max is not applied, and nothing is
        /// marked dirty here.
        /// </summary>
        protected override void LoadFactoryDefault()
        {
            string value = GetDefaultValue();
            m_value = value.Length > 0
                ? double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture)
                : Math.Max(0, m_minValue);
        }

        public override void ReloadDefault()
        {
            double old = m_value;
            LoadFactoryDefault();
            // The value is marked dirty only when the reloaded default differs from the value held
            // before.
            if (old != m_value)
            {
                MarkAsDirty();
            }
        }

        protected internal override string GetConfigData()
        {
            // Produces one dump line in invariant format, such as "NAME=2.5\r\n", with NAME being
            // EdpCommand.
            return EdpCommand + "=" + MachineValue + "\r\n";
        }

        public override void Load(Dictionary<string, string> dicConfig)
        {
            string value;
            if (dicConfig.TryGetValue(EdpCommand, out value))
            {
                // The value is taken as stored, without a range check, validation or dirty
                // marking. Text that is not a number throws FormatException.
                m_value = double.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public override bool GetFromIndicator(IIndicatorComm indicatorComm, bool trimResponse)
        {
            string response = SerialCommandReply.Read(indicatorComm, EdpCommand, trimResponse);
            double number;
            // A reply that fails IsValidResponse or does not parse as an invariant number returns
            // false and keeps the current value.
            if (!IsValidResponse(response, trimResponse) ||
                !double.TryParse(response.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }
            m_value = number;
            return true;
        }

        public override string ToString()
        {
            // Display text in the current culture, which can differ from MachineValue: 2.5 shows
            // as "2,5" in a comma-decimal culture.
            return m_value.ToString(CultureInfo.CurrentCulture);
        }

        public override string ToString(IFormatProvider provider)
        {
            return m_value.ToString(provider);
        }
        #endregion Overrides

        private double ReadLimit(string element, double none)
        {
            // With a suffix the template entry is looked up by ConfigCommand, and otherwise by
            // EdpCommand.
            string command = CommandSuffix.Length > 0 ? ConfigCommand : EdpCommand;
            // Builds a path of the form XPath/EDPCommand[@name='NAME']/Min or /Max.
            XmlNode node = ConfigDoc.SelectSingleNode(XPath + "/EDPCommand[@name='" + command + "']/" + element);
            // A missing element gives the fallback in none. An element whose text is not a number
            // throws FormatException during construction.
            return node != null ? double.Parse(node.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture) : none;
        }
    }
}
