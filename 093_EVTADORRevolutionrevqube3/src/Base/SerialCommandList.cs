// From 066_EVTADORRevolutionrev682v114/src/Base/SerialCommandList.cs (rev682 v1.14's Base, itself taken from rev680's), namespace renamed.
using System;
using System.Collections.Generic;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube3.Base
{
    /// <summary>
    /// A setting that takes one entry of a list. The indicator reads and writes the machine
    /// readable entries (the template's MRList), the screens show the human readable ones (HRList)
    /// at the same positions.
    /// </summary>
    [Serializable]
    public class SerialCommandList : SerialCommandBase
    {
        #region Class members
        private string m_machineValue = "";

        /// <summary>
        /// Built from the template on first use, so a copy made by IndicatorChildBase (which
        /// serializes its settings) builds its own once its document is set again.
        /// </summary>
        [NonSerialized] private TextList m_parameterList;
        #endregion Class members

        #region Constructor
        public SerialCommandList(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, "", xmlDoc, xpathRoot, indicator)
        { }

        public SerialCommandList(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            LoadFactoryDefault();
        }

        /// <summary>
        /// A list handed in replaces the template's value lists.
        /// </summary>
        public SerialCommandList(string command, string commandSuffix, TextList list, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            m_parameterList = list;
            LoadFactoryDefault();
        }
        #endregion Constructor

        #region Properties
        public override string CommandType
        {
            get { return "List"; }
        }

        /// <summary>
        /// The choices: HRList paired entry by entry with MRList.
        /// </summary>
        public override TextList ParameterList
        {
            get { return m_parameterList ?? (m_parameterList = CreateTextList()); }
        }

        /// <summary>
        /// The value as the indicator holds it. A value the list lacks is kept as it is (a dump may
        /// hold one the template does not name).
        /// </summary>
        public override string MachineValue
        {
            get { return m_machineValue; }
            set { SetValue(value ?? ""); }
        }

        /// <summary>
        /// Reads as the human readable text. Takes a human readable or a machine readable entry of
        /// the list; anything else throws ArgumentException.
        /// </summary>
        public override object Value
        {
            get { return ParameterList.GetHumanReadable(m_machineValue); }
            set
            {
                string text = Convert.ToString(value) ?? "";
                string machine = ParameterList.IsMachineReadablePresent(text) ? text.Trim() : ParameterList.GetMachineReadable(text);
                if (!ParameterList.IsMachineReadablePresent(machine))
                {
                    throw new ArgumentException(text + " is not a value of " + EdpCommand);
                }
                SetValue(machine);
            }
        }
        #endregion Properties

        #region Overrides
        /// <summary>
        /// The template's Default, else the first entry of the list.
        /// </summary>
        protected override void LoadFactoryDefault()
        {
            string value = GetDefaultValue();
            if (value.Length == 0 && ParameterList.Count > 0)
            {
                value = ParameterList.GetMachineReadable(ParameterList.HumanReadableArray[0]);
            }
            m_machineValue = value;
        }

        public override void ReloadDefault()
        {
            string old = m_machineValue;
            LoadFactoryDefault();
            if (old != m_machineValue)
            {
                MarkAsDirty();
            }
        }

        protected internal override string GetConfigData()
        {
            return EdpCommand + "=" + m_machineValue + "\r\n";
        }

        /// <summary>
        /// Takes the value of this setting's name from a dump; a dump without it leaves the value.
        /// </summary>
        public override void Load(Dictionary<string, string> dicConfig)
        {
            string value;
            if (dicConfig.TryGetValue(EdpCommand, out value))
            {
                m_machineValue = value.Trim();
            }
        }

        public override bool GetFromIndicator(IIndicatorComm indicatorComm, bool trimResponse)
        {
            string response = SerialCommandReply.Read(indicatorComm, EdpCommand, trimResponse);
            if (!IsValidResponse(response, trimResponse))
            {
                return false;
            }
            m_machineValue = response.Trim();
            return true;
        }

        public override string ToString()
        {
            return Convert.ToString(Value);
        }
        #endregion Overrides

        private void SetValue(string machine)
        {
            if (machine == m_machineValue)
            {
                return;
            }
            var e = new ValidateEventArgs(machine);
            OnValidate(e);
            if (e.Cancel)
            {
                throw new ArgumentException(machine + " is refused for " + EdpCommand);
            }
            m_machineValue = machine;
            MarkAsDirty();
        }
    }
}
