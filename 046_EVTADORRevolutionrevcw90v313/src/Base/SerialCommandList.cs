// From 064_EVTADORRevolutionrev1280v308/src/Base/SerialCommandList.cs, namespace renamed.
using System;
using System.Xml;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revcw90.v313.Base
{
    /// <summary>
    /// A setting that takes one value of a list. The indicator uses the machine readable entries
    /// (MRList), the screens show the human readable ones (HRList) at the same positions.
    /// </summary>
    public class SerialCommandList : SerialCommandBase
    {
        private string m_machineValue = "";

        public SerialCommandList(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
            : base(command, commandSuffix, xmlDoc, xpathRoot, indicator)
        {
            ParameterList = CreateTextList();
            m_machineValue = DefaultValue;
        }

        /// <summary>
        /// The template's Default, else the list's first entry.
        /// </summary>
        protected override string TemplateDefault
        {
            get
            {
                string value = GetDefaultValue();
                if (value.Length == 0 && ParameterList.Count > 0)
                {
                    value = ParameterList.GetMachineReadable(ParameterList.HumanReadableArray[0]);
                }
                return value;
            }
        }

        public override string MachineValue
        {
            get { return m_machineValue; }
            set
            {
                value = value ?? "";
                if (value != m_machineValue)
                {
                    m_machineValue = value;
                    MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// Takes a human readable or a machine readable entry of the list; anything else throws.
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
