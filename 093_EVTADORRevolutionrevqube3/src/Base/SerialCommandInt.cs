// From 066_EVTADORRevolutionrev682v114/src/Base/SerialCommandInt.cs (rev682 v1.14's Base, itself taken from rev680's), namespace renamed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Base
{
    /// <summary>
    /// A whole number setting limited by the template's Min and Max.
    /// </summary>
    [Serializable]
    public class SerialCommandInt : SerialCommandBase
    {
        #region Class members
        /// <summary>
        /// Current value. The Value setter guards it with Min..Max checks, validation and dirty
        /// marking. The default, dump and indicator paths assign it directly.
        /// </summary>
        private int m_value;
        private readonly int m_minValue;
        private readonly int m_maxValue;
        #endregion Class members

        #region Constructor
        public SerialCommandInt(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, "", xmlDoc, xpathRoot, indicator)
        { }

        public SerialCommandInt(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            // The limits are read first, because LoadFactoryDefault falls back to Math.Max(0,
            // m_minValue).
            m_minValue = GetMinimumValue();
            m_maxValue = GetMaximumValue();
            LoadFactoryDefault();
        }
        #endregion Constructor

        #region Properties
        public override string CommandType
        {
            get { return "Int"; }
        }

        /// <summary>
        /// Exposes the limits the Value setter enforces, for example for bounding an input control.
        /// </summary>
        public int MinValue
        {
            get { return m_minValue; }
        }

        public int MaxValue
        {
            get { return m_maxValue; }
        }

        /// <summary>
        /// The value as the indicator writes it.
        /// </summary>
        public override string MachineValue
        {
            get { return m_value.ToString(CultureInfo.InvariantCulture); }
            // Parsed with NumberStyles.Integer, so surrounding spaces and a sign are accepted ("
            // -3 " gives -3), while "2.5" throws FormatException.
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
                // A double is rounded to the nearest even integer (2.5 gives 2, 3.5 gives 4). A
                // string such as "2.5" throws FormatException, and null becomes 0.
                int number = Convert.ToInt32(value, CultureInfo.CurrentCulture);
                // With Min 1 and Max 99, 0 and 100 throw while 1 and 99 pass.
                if (number < m_minValue || number > m_maxValue)
                {
                    throw new ArgumentOutOfRangeException(EdpCommand, number,
                        string.Format(CultureInfo.CurrentCulture, "The value must be between {0} and {1}.", m_minValue, m_maxValue));
                }
                // An unchanged value raises no validate event and does not make the setting dirty.
                if (number == m_value)
                {
                    return;
                }
                // A handler that sets Cancel makes the setter throw ArgumentException before the
                // value is stored.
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
        /// The template's Default, else 0 raised to Min.
        /// </summary>
        protected override void LoadFactoryDefault()
        {
            string value = GetDefaultValue();
            // The default text must be an invariant integer. A Default such as "1.5" throws
            // FormatException in the constructor.
            m_value = value.Length > 0
                ? int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture)
                : Math.Max(0, m_minValue);
        }

        public override void ReloadDefault()
        {
            int old = m_value;
            LoadFactoryDefault();
            // Dirty is marked only when reloading changed the value, so a setting already at its
            // default stays clean.
            if (old != m_value)
            {
                MarkAsDirty();
            }
        }

        protected internal override string GetConfigData()
        {
            // Writes "NAME=value" in invariant digits, closed by CR LF.
            return EdpCommand + "=" + MachineValue + "\r\n";
        }

        /// <summary>
        /// Takes the value of this setting's name from a dump; a dump without it leaves the value,
        /// and text that is no number throws (the section skips it).
        /// </summary>
        public override void Load(Dictionary<string, string> dicConfig)
        {
            string value;
            if (dicConfig.TryGetValue(EdpCommand, out value))
            {
                // The value is stored without the Min..Max check and without marking the setting
                // dirty.
                m_value = int.Parse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
        }

        public override bool GetFromIndicator(IIndicatorComm indicatorComm, bool trimResponse)
        {
            string response = SerialCommandReply.Read(indicatorComm, EdpCommand, trimResponse);
            int number;
            // Both a reply rejected by IsValidResponse and a non-integer reply return false, and
            // the old value is kept.
            if (!IsValidResponse(response, trimResponse) ||
                !int.TryParse(response.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }
            // An indicator value outside the template's limits is kept as it is.
            m_value = number;
            return true;
        }

        public override string ToString()
        {
            // Formats in the current culture for display, while MachineValue always uses invariant
            // digits.
            return m_value.ToString(CultureInfo.CurrentCulture);
        }

        public override string ToString(IFormatProvider provider)
        {
            return m_value.ToString(provider);
        }
        #endregion Overrides
    }
}
