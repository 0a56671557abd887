// From 064_EVTADORRevolutionrev1280v308/src/Base/SerialCommandBase.cs, namespace renamed; its members named and typed as the 720 calls them.
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev720.Base
{
    /// <summary>
    /// One indicator setting ("EDP command"). Its default, limits and value lists come from the
    /// template's Dataset/EDPCommand[@name] node; it is saved and sent as "NAME=VALUE" and loaded
    /// from a dump by its name (command plus suffix, e.g. "SC.ALIAS#1").
    /// </summary>
    public abstract class SerialCommandBase
    {
        #region Class members
        protected const int MAX_WEIGHT_VALUE = 9999999;

        private readonly string m_command;
        private readonly string m_xpathRoot;
        private string m_commandSuffix;
        private Indicator m_indicator;
        private XmlDocument m_xmlDoc;
        private bool m_isDirty;
        private bool m_isIndicatorReadOnly;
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
            LoadIsIndicatorReadOnly();
        }
        #endregion Constructor

        #region Event handling
        public event ValidateEventHandler Validate;

        /// <summary>
        /// Asks the owning section whether newValue may be stored; a refused value throws, so a
        /// screen can show the message next to its control.
        /// </summary>
        protected void OnValidate(object newValue)
        {
            var e = new ValidateEventArgs(newValue);
            Validate?.Invoke(this, e);
            if (e.Cancel)
            {
                throw new ArgumentException($"Invalid value for {EDPCommand}: {newValue}");
            }
        }

        public class ValidateEventArgs : EventArgs
        {
            public readonly object NewValue;
            public bool Cancel;
            public ValidateEventArgs(object newValue)
            {
                NewValue = newValue;
            }
        }

        public delegate void ValidateEventHandler(object sender, ValidateEventArgs e);
        #endregion Event handling

        #region Properties
        /// <summary>
        /// The command plus its suffix, e.g. "EDP.BAUD" and "#2" give "EDP.BAUD#2".
        /// </summary>
        public string EDPCommand => m_command + m_commandSuffix;

        protected string ConfigCommand => m_command;

        protected string XPath => m_xpathRoot;

        internal XmlDocument ConfigDoc
        {
            get { return m_xmlDoc; }
            set { m_xmlDoc = value; }
        }

        internal Indicator Indicator
        {
            get { return m_indicator; }
            set { m_indicator = value; }
        }

        internal string CommandSuffix
        {
            get { return m_commandSuffix; }
            set { m_commandSuffix = value ?? ""; }
        }

        public bool MultiChannel { get; set; }

        public bool IsIndicatorReadOnly => m_isIndicatorReadOnly;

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

        public abstract string DefaultValue { get; }

        public bool IsValueDefault => MachineValue == DefaultValue;
        #endregion Properties

        #region Template lookups
        private XmlNode GetTemplateNode(string element)
        {
            if (m_xmlDoc == null || string.IsNullOrEmpty(m_xpathRoot))
            {
                return null;
            }
            // Numbered variants ("#1", "#2" ... in the suffix or in the command itself, as in
            // "AUXFMT.PORT#3") share the bare command's EDPCommand definition, unless the template
            // defines the numbered command itself.
            return m_xmlDoc.SelectSingleNode($"{m_xpathRoot}/EDPCommand[@name='{m_command}']/{element}")
                ?? m_xmlDoc.SelectSingleNode($"{m_xpathRoot}/EDPCommand[@name='{m_command.Split('#')[0]}']/{element}");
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
        /// An HRList that is present but empty falls back to the MRList values.
        /// </summary>
        protected string GetHumanReadableValues()
        {
            XmlNode node = GetTemplateNode("HRList");
            if (node != null && node.InnerText.Length == 0)
            {
                return GetMachineReadableValues();
            }
            return node?.InnerText ?? GetMachineReadableValues();
        }

        protected string GetMachineReadableValues()
        {
            return GetTemplateNode("MRList")?.InnerText ?? "";
        }

        protected internal TextList CreateTextList()
        {
            return new TextList(GetHumanReadableValues(), GetMachineReadableValues());
        }

        /// <summary>
        /// ReadOnly 1 marks a setting the indicator reports but does not accept.
        /// </summary>
        private void LoadIsIndicatorReadOnly()
        {
            XmlNode node = GetTemplateNode("ReadOnly");
            m_isIndicatorReadOnly = node != null && Convert.ToInt32(node.InnerText) == 1;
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
        /// Takes this setting's value from a dump; a setting the dump does not name keeps its value.
        /// </summary>
        public virtual void Load(ListDictionary dicConfig)
        {
            if (dicConfig.Contains(EDPCommand))
            {
                MachineValue = (string)dicConfig[EDPCommand];
            }
        }

        /// <summary>
        /// "NAME=VALUE" followed by CR LF, the form a dump line has.
        /// </summary>
        protected internal virtual string GetConfigData()
        {
            return EDPCommand + "=" + MachineValue + "\r\n";
        }

        public string Save()
        {
            return GetConfigData();
        }

        public string GetTextViewData()
        {
            return GetConfigData();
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
            MachineValue = response;
            return true;
        }

        /// <summary>
        /// A read-only setting is not sent and counts as sent.
        /// </summary>
        public bool SendToIndicator(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            if (m_isIndicatorReadOnly)
            {
                return true;
            }
            return TransmitParameter(indicatorComm, callbackFunc, GetConfigData());
        }

        /// <summary>
        /// Sends the lines one at a time; a failed line stops the transfer only when the callback
        /// returns true.
        /// </summary>
        protected bool TransmitParameter(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
        {
            foreach (string line in configLines.Replace("\n", "").Split('\r'))
            {
                if (line.Trim().Length > 0 && !indicatorComm.SendCommand(line + "\r", 0))
                {
                    if (callbackFunc(line.Trim()))
                    {
                        return false;
                    }
                }
                Application.DoEvents();
            }
            return true;
        }
        #endregion Load, save and transfer

        /// <summary>
        /// A copy for another section; the caller sets its document, indicator and suffix.
        /// </summary>
        internal SerialCommandBase Copy()
        {
            var copy = (SerialCommandBase)MemberwiseClone();
            copy.Validate = null;
            return copy;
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
