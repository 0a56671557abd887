// From 066_EVTADORRevolutionrev682v114/src/Base/SerialCommandString.cs (rev682 v1.14's Base, itself taken from rev680's), namespace renamed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Base
{
    /// <summary>
    /// A text setting. The template's Max, where given, is the longest text the indicator takes.
    /// </summary>
    [Serializable]
    public class SerialCommandString : SerialCommandBase
    {
        #region Class members
        /// <summary>
        /// Starts as the empty string so length checks and comparisons never see null.
        /// </summary>
        private string m_value = "";
        /// <summary>
        /// The longest text the Value setter accepts, taken from the template's Max.
        /// </summary>
        private readonly int m_maxLength;
        #endregion Class members

        #region Constructor
        public SerialCommandString(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, "", xmlDoc, xpathRoot, indicator)
        { }

        public SerialCommandString(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            // The limit is read from the template before the default is loaded.
            m_maxLength = GetMaximumValue();
            LoadFactoryDefault();
        }
        #endregion Constructor

        #region Properties
        public override string CommandType
        {
            get { return "String"; }
        }

        public int MaxLength
        {
            get { return m_maxLength; }
        }

        public override string MachineValue
        {
            get { return m_value; }
            // Sends machine text through Value, so it passes the same length check and validation
            // as user input.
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
                // Null becomes "". Other objects are converted with the current culture, so 2.5
                // becomes "2,5" in a comma-decimal culture and is then checked and stored as that
                // text.
                string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
                // With Max 8, "ABCDEFGH" (8 characters) passes and "ABCDEFGHI" (9 characters)
                // throws.
                if (text.Length > m_maxLength)
                {
                    throw new ArgumentOutOfRangeException(EdpCommand, text,
                        string.Format(CultureInfo.CurrentCulture, "The text must be at most {0} characters long.", m_maxLength));
                }
                // Assigning the same text is a no-op: no validation and no dirty flag.
                if (text == m_value)
                {
                    return;
                }
                // Validate handlers can refuse the text. A refusal throws ArgumentException and
                // keeps the old text.
                var e = new ValidateEventArgs(text);
                OnValidate(e);
                if (e.Cancel)
                {
                    throw new ArgumentException(text + " is refused for " + EdpCommand);
                }
                m_value = text;
                MarkAsDirty();
            }
        }
        #endregion Properties

        #region Overrides
        protected override void LoadFactoryDefault()
        {
            // The default is stored directly, with no length check.
            m_value = GetDefaultValue();
        }

        public override void ReloadDefault()
        {
            string old = m_value;
            LoadFactoryDefault();
            if (old != m_value)
            {
                MarkAsDirty();
            }
        }

        protected internal override string GetConfigData()
        {
            // The text is written as it is held, with no quoting, followed by CR LF.
            return EdpCommand + "=" + m_value + "\r\n";
        }

        /// <summary>
        /// Takes the text of this setting's name from a dump as it stands (spaces included); a
        /// dump without it leaves the value.
        /// </summary>
        public override void Load(Dictionary<string, string> dicConfig)
        {
            string value;
            if (dicConfig.TryGetValue(EdpCommand, out value))
            {
                // The value is stored untrimmed and without a length check or dirty marking.
                m_value = value;
            }
        }

        public override bool GetFromIndicator(IIndicatorComm indicatorComm, bool trimResponse)
        {
            string response = SerialCommandReply.Read(indicatorComm, EdpCommand, trimResponse);
            // A reply starting with two question marks counts as failure and leaves the value as
            // it was.
            if (response.StartsWith("??"))
            {
                return false;
            }
            // Any other reply, the empty string included, replaces the value. It is trimmed only
            // when trimResponse was set.
            m_value = response;
            return true;
        }

        public override string ToString()
        {
            return m_value;
        }
        #endregion Overrides
    }
}
