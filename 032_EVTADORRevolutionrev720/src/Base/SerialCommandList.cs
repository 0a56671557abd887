// From 064_EVTADORRevolutionrev1280v308/src/Base/SerialCommandList.cs, namespace renamed; its members named and typed as the 720 calls them.
using System;
using System.Xml;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev720.Base
{
    /// <summary>
    /// A setting that takes one value of a list. The indicator uses the machine readable entries
    /// (MRList), the screens show the human readable ones (HRList) at the same positions.
    /// </summary>
    public class SerialCommandList : SerialCommandBase
    {
        private string m_machineValue = "";

        public SerialCommandList(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, "", xmlDoc, xpathRoot, indicator)
        {
        }

        public SerialCommandList(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, commandSuffix, null, xmlDoc, xpathRoot, indicator)
        {
        }

        public SerialCommandList(string command, TextList list, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : this(command, "", list, xmlDoc, xpathRoot, indicator)
        {
        }

        /// <summary>
        /// A list handed in replaces the template's value lists.
        /// </summary>
        public SerialCommandList(string command, string commandSuffix, TextList list, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            ParameterList = list ?? CreateTextList();
            m_machineValue = DefaultValue;
        }

        /// <summary>
        /// The template default, else the first entry of the list.
        /// </summary>
        public override string DefaultValue
        {
            get
            {
                string value = GetDefaultValue();
                if (value.Length == 0 && ParameterList != null && ParameterList.Count > 0)
                {
                    value = ParameterList.GetMachineReadable(ParameterList.HumanReadableArray[0]);
                }
                return value;
            }
        }

        /// <summary>
        /// The value the indicator holds; a value from a dump is kept even when the list lacks it.
        /// </summary>
        public override string MachineValue
        {
            get { return m_machineValue; }
            set
            {
                value = value ?? "";
                if (value != m_machineValue)
                {
                    OnValidate(value);
                    m_machineValue = value;
                    MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// Reads as the human readable text; takes a human readable or a machine readable entry of
        /// the list, and refuses anything else.
        /// </summary>
        public override object Value
        {
            get { return ParameterList.IsMachineReadablePresent(m_machineValue) ? ParameterList.GetHumanReadable(m_machineValue) : m_machineValue; }
            set
            {
                string text = Convert.ToString(value);
                string machine = ParameterList.GetMachineReadable(text);
                if (!ParameterList.IsMachineReadablePresent(machine))
                {
                    if (!ParameterList.IsMachineReadablePresent(text))
                    {
                        throw new ArgumentException($"{text} is not a value of {EDPCommand}");
                    }
                    machine = text;
                }
                MachineValue = machine;
            }
        }
    }
}
