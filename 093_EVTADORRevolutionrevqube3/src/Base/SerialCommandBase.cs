// From 066_EVTADORRevolutionrev682v114/src/Base/SerialCommandBase.cs (rev682 v1.14's Base, itself taken from rev680's), namespace renamed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube3.Base
{
    /// <summary>
    /// Base for one indicator setting that pairs a command name with its entry in an XML template,
    /// found under the xpath root by an EDPCommand element whose name attribute is the command. The
    /// entry supplies the default, limits, value lists and read-only flag. Subclasses supply the
    /// value, its config text and how it is parsed.
    /// </summary>
    [Serializable]
    public abstract class SerialCommandBase
    {
        #region Class members
        protected const int MAX_WEIGHT_VALUE = 9999999;

        /// <summary>
        /// The bare command name. Every template lookup in this class keys on this name, whether or
        /// not a suffix is set.
        /// </summary>
        private readonly string    m_command;
        private readonly string    m_xpathRoot;
        /// <summary>
        /// Appended to the command to form EdpCommand, for example a channel marker. It is not
        /// serialized, like the template document and the indicator.
        /// </summary>
        [NonSerialized] private string m_commandSuffix;
        [NonSerialized] private Indicator m_indicator;
        /// <summary>
        /// Set by MarkAsDirty and cleared only by Save or MarkAsNotDirty; IsDirty reports it unless
        /// a subclass overrides IsDirtyImpl.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Read once from the template when the object is built. When true, SendToIndicator sends
        /// nothing and reports success.
        /// </summary>
        private bool m_isIndicatorReadOnly;
        #endregion Class members
        
        #region Constructor
        /// <summary>
        /// Same as the full constructor with an empty suffix, so EdpCommand equals the command.
        /// </summary>
        protected SerialCommandBase(string command, XmlDocument xmlDoc, string xpathRoot, Indicator indicator) :
            this(command, "", xmlDoc, xpathRoot, indicator)
        { }

        protected SerialCommandBase(string command, string commandSuffix, XmlDocument xmlDoc, string xpathRoot, Indicator indicator)
        {
            m_command = command;
            m_commandSuffix = commandSuffix;
            m_xmlDoc = xmlDoc;
            m_xpathRoot = xpathRoot;
            m_indicator = indicator;
            // Must run last, because the lookup reads the document, xpath root and command
            // assigned above. A non-integer ReadOnly value makes the constructor throw.
            LoadIsIndicatorReadOnly();
        }
        #endregion Constructor
        
        #region Event handling
        /// <summary>
        /// Raised through OnValidate with the proposed value; a handler can set Cancel on the event
        /// args to ask that the change be refused.
        /// </summary>
        public event ValidateEventHandler Validate;
        protected virtual void OnValidate(ValidateEventArgs e)
        {
            if (this.Validate != null)
                Validate(this, e);
        }
        #endregion Event handling
        
        #region Indicator Communication
        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            return GetFromIndicator(indicatorComm, true);
        }

        protected internal TextList CreateTextList()
        {
            return new TextList(GetHumanReadableValues(), GetMachineReadableValues());
        }

        public abstract bool GetFromIndicator(IIndicatorComm indicatorComm, bool trimResponse);

        /// <summary>
        /// With trimResponse a reply of only whitespace counts as empty, so "  " is rejected.
        /// Without it, "  " is accepted. A reply starting with "??" is always rejected.
        /// </summary>
        protected bool IsValidResponse(string IndicatorResponse, bool trimResponse)
        {
            if (trimResponse)
            {
                return (IndicatorResponse.Trim().Length > 0 && !IndicatorResponse.StartsWith("??"));
            }
            else
            {
                return (IndicatorResponse.Length > 0 && !IndicatorResponse.StartsWith("??"));
            }
        }

        /// <summary>
        /// Looks up the Default text for the command. A missing node yields "", and any exception
        /// is traced and also yields "".
        /// </summary>
        protected virtual string GetDefaultValue()
        {
            try
            {
                // When the suffix is empty, EdpCommand equals ConfigCommand, so either branch
                // looks up the bare command. For example, command "SP" with suffix "#2" still
                // reads the "SP" entry.
                string commandText = EdpCommand;
                if (this.CommandSuffix.Length > 0)
                {
                    commandText = this.ConfigCommand;
                }

                StringBuilder xpath = new StringBuilder();
                xpath.Append(m_xpathRoot);
                xpath.Append("/EDPCommand[@name='");
                xpath.Append(commandText);
                xpath.Append("']/Default");
                XmlNode node = m_xmlDoc.SelectSingleNode(xpath.ToString());
                if (node != null)
                    return node.InnerText;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(EdpCommand + ":" + ex);
            }
            return "";
        }

        /// <summary>
        /// Unlike the string lookups, a Min text that does not parse as an int is traced and
        /// rethrown rather than hidden.
        /// </summary>
        protected virtual int GetMinimumValue()
        {
            string commandText = EdpCommand;
            try
            {
                if (this.CommandSuffix.Length > 0)
                {
                    commandText = this.ConfigCommand;
                }

                StringBuilder xpath = new StringBuilder();
                xpath.Append(m_xpathRoot);
                xpath.Append("/EDPCommand[@name='");
                xpath.Append(commandText);
                xpath.Append("']/Min");
                XmlNode node = m_xmlDoc.SelectSingleNode(xpath.ToString());
                if (node != null)
                    return Convert.ToInt32(node.InnerText);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(String.Format("{0}:{1}", EdpCommand, exc));
                throw;
            }

            // No Min node means no lower bound, reported as the smallest int.
            return int.MinValue;
        }

        protected virtual int GetMaximumValue()
        {
            string commandText = EdpCommand;
            try
            {
                if (this.CommandSuffix.Length > 0)
                {
                    commandText = this.ConfigCommand;
                }

                StringBuilder xpath = new StringBuilder();
                xpath.Append(m_xpathRoot);
                xpath.Append("/EDPCommand[@name='");
                xpath.Append(commandText);
                xpath.Append("']/Max");
                XmlNode node = m_xmlDoc.SelectSingleNode(xpath.ToString());
                if (node != null)
                    return Convert.ToInt32(node.InnerText);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(String.Format("{0}:{1}", EdpCommand, exc));
                throw;
            }

            // No Max node means no upper bound, reported as the largest int.
            return int.MaxValue;
        }

        protected virtual string GetHumanReadableValues()
        {
            string commandText = EdpCommand;
            try
            {
                if (this.CommandSuffix.Length > 0)
                {
                    commandText = this.ConfigCommand;
                }

                StringBuilder xpath = new StringBuilder();
                xpath.Append(m_xpathRoot);
                xpath.Append("/EDPCommand[@name='");
                xpath.Append(commandText);
                xpath.Append("']/HRList");
                XmlNode node = m_xmlDoc.SelectSingleNode(xpath.ToString());
                // An HRList element that is present but empty falls back to the machine list, so
                // both lists match. A missing element gives "".
                if (node != null && node.InnerText.Length == 0)
                    return GetMachineReadableValues();
                if (node != null)
                    return node.InnerText;
            }
            catch (Exception exc)
            {
                Trace.WriteLine(String.Format("{0}:{1}", EdpCommand, exc));
            }

            return "";
        }

        protected virtual string GetMachineReadableValues()
        {
            string commandText = EdpCommand;
            try
            {
                if (this.CommandSuffix.Length > 0)
                {
                    commandText = this.ConfigCommand;
                }

                StringBuilder xpath = new StringBuilder();
                xpath.Append(m_xpathRoot);
                xpath.Append("/EDPCommand[@name='");
                xpath.Append(commandText);
                xpath.Append("']/MRList");
                XmlNode node = m_xmlDoc.SelectSingleNode(xpath.ToString());
                if (node != null)
                    return node.InnerText;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(EdpCommand + ":" + ex);
            }

            return "";
        }

        /// <summary>
        /// Subclasses restore the template default here; the base class only provides
        /// GetDefaultValue for them to read.
        /// </summary>
        public abstract void ReloadDefault();

        /// <summary>
        /// Subclasses call this when the value changes, so IsDirty reports unsaved edits.
        /// </summary>
        protected virtual void MarkAsDirty()
        {
            m_isDirty = true;
        }//end MarkAsDirty
        
        public abstract string CommandType { get; }

        public abstract object Value { get; set; }

        /// <summary>
        /// The value as the indicator reads and writes it.
        /// </summary>
        public abstract string MachineValue { get; set; }

        /// <summary>
        /// The value list of a list setting; null for the other kinds.
        /// </summary>
        public virtual TextList ParameterList
        {
            get { return null; }
        }

        /// <summary>
        /// The template's multichannel attribute, set as the section builds the setting.
        /// </summary>
        public bool MultiChannel { get; set; }

        /// <summary>
        /// True while the value is the one the template gives as its default.
        /// </summary>
        public bool IsValueDefault
        {
            // Loads the template default into a memberwise copy rather than into this setting. It
            // then compares the machine forms, so values that format the same count as equal.
            get
            {
                var factory = (SerialCommandBase)MemberwiseClone();
                factory.LoadFactoryDefault();
                return factory.MachineValue == MachineValue;
            }
        }

        /// <summary>
        /// Sends the config text one line at a time. Line feeds are dropped and the text is split
        /// on carriage returns, so "A\r\nB\r\n" yields "A", "B" and "".
        /// </summary>
        protected virtual bool TransmitParameter(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines)
        {
            configLines = configLines.Replace("\n", "");
            string[] commandString = configLines.Split('\r');

            for (int index=0; index<commandString.GetUpperBound(0); index++)
            {
                // Blank lines are skipped without a send. A send that fails passes its trimmed
                // line to the callback.
                if (commandString[index].Trim().Length > 0 &&
                    !indicatorComm.SendCommand(commandString[index], 0))
                {
                    // A callback returning true stops the transfer with false. Returning false
                    // skips the failed line and keeps sending.
                    if (callbackFunc( commandString[index].Trim() ))
                        return false;
                }

                // Lets the Windows Forms message loop run between lines, so the UI stays
                // responsive during a long transfer.
                Application.DoEvents();
            }

            return true;
        }

        protected abstract void LoadFactoryDefault();

        [NonSerialized] private XmlDocument m_xmlDoc;

        /// <summary>
        /// Settable so the template can be attached again, for example after deserialization, where
        /// this field is not restored.
        /// </summary>
        internal XmlDocument ConfigDoc
        {
            get { return m_xmlDoc; }
            set { m_xmlDoc = value; }
        }

        protected string XPath
        {
            get { return m_xpathRoot; }
        }

        protected string ConfigCommand
        {
            get { return m_command; }
        }

        public string EdpCommand
        {
            // A USB command with the "#4" suffix keeps its bare name, so "USB.X" with "#4" gives
            // "USB.X". Any other pair is concatenated, so "SP" with "#2" gives "SP#2".
            get
            {
                //verify custom USB EDP
                if (m_commandSuffix == "#4" && m_command.StartsWith("USB."))
                    return m_command;

                //else
                return m_command + m_commandSuffix;
            }
        }

        internal Indicator Indicator
        {
            get { return m_indicator; }
            set { m_indicator = value; }
        }

        internal string CommandSuffix
        {
            get { return m_commandSuffix; }
            set { m_commandSuffix = value; }
        }
        #endregion Indicator Communication

        /// <summary>
        /// Clears the dirty flag before building the text. A subclass whose GetConfigData throws is
        /// therefore left marked clean.
        /// </summary>
        protected virtual string SaveImpl()
        {
            MarkAsNotDirty();
            return GetConfigData();
        }//end SaveImpl

        internal void MarkAsNotDirty()
        {
            m_isDirty = false;
        }//end MarkAsNotDirty

        /// <summary>
        /// Returns the same text as Save but leaves the dirty flag alone.
        /// </summary>
        protected virtual string GetTestViewDataImpl()
        {
            return GetConfigData();
        }//end GetTestViewDataImpl

        protected virtual bool IsDirtyImpl
        {
            get { return m_isDirty; }
        }

        public virtual bool IsDirty
        {
            get { return IsDirtyImpl; }
        }

        protected virtual bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // A setting marked read-only in the template is never written to the indicator, and
            // the caller sees success.
            if (!m_isIndicatorReadOnly)
            {
                string config = GetConfigData();
                return TransmitParameter(indicatorComm, callbackFunc, config);
            }
            return true;
        }

        protected internal abstract string GetConfigData();

        public abstract void Load(Dictionary<string, string> dicConfig);

        #region Class members
        /// <summary>
        /// NewValue is the proposed value; Cancel starts false and is left to handlers to set.
        /// </summary>
        public class ValidateEventArgs : EventArgs
        {
            public readonly object NewValue;
            public bool Cancel;
            public ValidateEventArgs(object newValue)
            {
                NewValue = newValue;
            }//end .ctor
        }//end ValidateEventArgs

        public delegate void ValidateEventHandler(object sender, ValidateEventArgs e);
        #endregion Class members
        
        #region Utility procedures
        public string GetTextViewData()
        {
            return GetTestViewDataImpl();
        }//end GetTextViewData

        public string Save()
        {
            return SaveImpl();
        }//end Save
        
        public bool SendToIndicator(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            return SendToIndicatorImpl(indicatorComm, callbackFunc);
        }//end SendToIndicator

        public override string ToString()
        {
            return GetConfigData();
        }

        /// <summary>
        /// Ignores the provider and returns the config text, as ToString does.
        /// </summary>
        public virtual string ToString(IFormatProvider provider)
        {
            return ToString();
        }

        /// <summary>
        /// Starts as read-only so the flag is not left false when the lookup fails, though the
        /// exception is rethrown anyway.
        /// </summary>
        private void LoadIsIndicatorReadOnly()
        {
            m_isIndicatorReadOnly = true;
            string commandText = EdpCommand;
            try
            {
                if (this.CommandSuffix.Length > 0)
                {
                    commandText = this.ConfigCommand;
                }

                StringBuilder xpath = new StringBuilder();
                xpath.Append(m_xpathRoot);
                xpath.Append("/EDPCommand[@name='");
                xpath.Append(commandText);
                xpath.Append("']/ReadOnly");
                XmlNode node = m_xmlDoc.SelectSingleNode(xpath.ToString());
                // Only an integer value of 1 marks the setting read-only; 0 or any other integer
                // clears it, and a missing node also clears it.
                if (node != null)
                    m_isIndicatorReadOnly = (Convert.ToInt32(node.InnerText) == 1);
                else
                    m_isIndicatorReadOnly = false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(EdpCommand + ":" + ex);
                throw;
            }
        }
        #endregion Utility procedures
    }
}
