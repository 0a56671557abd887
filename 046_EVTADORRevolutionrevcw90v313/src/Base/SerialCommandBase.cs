// From 064_EVTADORRevolutionrev1280v308/src/Base/SerialCommandBase.cs, namespace renamed; its members named and typed as the cw90 calls them (EDPCommand, ListDictionary dumps), as rev480's copy (071) takes them; with the default a section sets itself.
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revcw90.v313.Base
{
    /// <summary>
    /// One indicator setting ("EDP command"). Its default, limits and value lists come from the
    /// template's Dataset/EDPCommand[@name] node; it is saved and sent as "NAME=VALUE" and loaded
    /// from a dump by its name (command plus suffix, e.g. "EDP.BAUD#1").
    /// </summary>
    public abstract class SerialCommandBase
    {
        #region Class members
        private readonly string m_command;
        private readonly string m_xpathRoot;
        private string m_commandSuffix;
        private Indicator m_indicator;
        private XmlDocument m_xmlDoc;
        private bool m_isDirty;
        private string m_sectionDefault;
        #endregion Class members

        #region Constructor
        protected SerialCommandBase(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator) :
            this(command, "", xmlDoc, xpathRoot, indicator)
        { }

        protected SerialCommandBase(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
        {
            m_command = command;
            m_commandSuffix = commandSuffix ?? "";
            m_xmlDoc = xmlDoc;
            m_xpathRoot = xpathRoot;
            m_indicator = indicator;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// The command plus its suffix, e.g. "EDP.BAUD" and "#2" give "EDP.BAUD#2".
        /// </summary>
        public string EDPCommand => m_command + m_commandSuffix;

        internal string CommandSuffix
        {
            get { return m_commandSuffix; }
            set { m_commandSuffix = value ?? ""; }
        }

        public virtual bool IsDirty => m_isDirty;

        /// <summary>
        /// The value list of a list setting; null for the other kinds.
        /// </summary>
        public TextList ParameterList { get; protected set; }

        /// <summary>
        /// The value as the screens show it (a list setting's human readable text).
        /// </summary>
        public abstract object Value { get; set; }

        /// <summary>
        /// The value as the indicator reads and writes it.
        /// </summary>
        public abstract string MachineValue { get; set; }

        /// <summary>
        /// The default a section sets itself (as the third comm port's trigger), else the kind's
        /// own default from the template.
        /// </summary>
        public string DefaultValue
        {
            get { return m_sectionDefault ?? TemplateDefault; }
            set { m_sectionDefault = value; }
        }

        protected abstract string TemplateDefault { get; }

        public bool IsValueDefault => MachineValue == DefaultValue;
        #endregion Properties

        #region Template lookups
        private XmlNode GetTemplateNode(string element)
        {
            if (m_xmlDoc == null || string.IsNullOrEmpty(m_xpathRoot))
            {
                return null;
            }
            return m_xmlDoc.SelectSingleNode($"{m_xpathRoot}/EDPCommand[@name='{m_command}']/{element}");
        }

        protected string GetDefaultValue()
        {
            return GetTemplateNode("Default")?.InnerText ?? "";
        }

        protected string GetMinimumText()
        {
            return GetTemplateNode("Min")?.InnerText;
        }

        protected string GetMaximumText()
        {
            return GetTemplateNode("Max")?.InnerText;
        }

        /// <summary>
        /// An HRList that is missing or empty falls back to the MRList values.
        /// </summary>
        private string GetHumanReadableValues()
        {
            string values = GetTemplateNode("HRList")?.InnerText;
            return string.IsNullOrEmpty(values) ? GetMachineReadableValues() : values;
        }

        private string GetMachineReadableValues()
        {
            return GetTemplateNode("MRList")?.InnerText ?? "";
        }

        protected TextList CreateTextList()
        {
            return new TextList(GetHumanReadableValues(), GetMachineReadableValues());
        }
        #endregion Template lookups

        #region Dirty tracking
        protected void MarkAsDirty()
        {
            m_isDirty = true;
        }

        internal void MarkAsNotDirty()
        {
            m_isDirty = false;
        }

        public void ReloadDefault()
        {
            MachineValue = DefaultValue;
        }
        #endregion Dirty tracking

        #region Load, save and transfer
        /// <summary>
        /// Takes this setting's value from a dump as its clean state; a setting the dump does not
        /// name keeps its value.
        /// </summary>
        public virtual void Load(ListDictionary dicConfig)
        {
            if (dicConfig.Contains(EDPCommand))
            {
                MachineValue = (string)dicConfig[EDPCommand];
                MarkAsNotDirty();
            }
        }

        /// <summary>
        /// "NAME=VALUE" followed by CR LF, the form a dump line has.
        /// </summary>
        protected internal virtual string GetConfigData()
        {
            return EDPCommand + "=" + MachineValue + "\r\n";
        }

        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            return GetFromIndicator(indicatorComm, true);
        }

        /// <summary>
        /// Reads the setting by its name. An empty answer or one starting with "??" is refused.
        /// </summary>
        public bool GetFromIndicator(IIndicatorComm indicatorComm, bool trimResponse)
        {
            string response = indicatorComm.GetData(EDPCommand, true) ?? "";
            response = response.Replace("\r", "").Replace("\n", "");
            if (trimResponse)
            {
                response = response.Trim();
            }
            if (response.Length == 0 || response.StartsWith("??"))
            {
                return false;
            }
            if (response.StartsWith(EDPCommand + "="))
            {
                response = response.Substring(EDPCommand.Length + 1);
            }
            try
            {
                MachineValue = response;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends "NAME=VALUE"; a refused line stops the transfer only when the callback returns true.
        /// </summary>
        public bool SendToIndicator(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            string line = EDPCommand + "=" + MachineValue;
            if (!indicatorComm.SendCommand(line + "\r", 0) && callbackFunc(line))
            {
                return false;
            }
            Application.DoEvents();
            return true;
        }
        #endregion Load, save and transfer

        /// <summary>
        /// A copy for another section; the caller sets its suffix.
        /// </summary>
        internal SerialCommandBase Copy()
        {
            return (SerialCommandBase)MemberwiseClone();
        }

        public override string ToString()
        {
            return Convert.ToString(Value);
        }

        public virtual string ToString(IFormatProvider provider)
        {
            return ToString();
        }
    }
}
