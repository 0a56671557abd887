// From 064_EVTADORRevolutionrev1280v308/src/Base/IndicatorChildBase.cs, namespace renamed; its members named and typed as the 720 calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720.Base
{
    /// <summary>
    /// Base for one configuration section of the Indicator: builds its settings from the template's
    /// Dataset at an XPath (each EDPCommand's Type names the SerialCommandBase class to create),
    /// and hands load, upload, send, dirty tracking and text output to those settings and then to
    /// its child sections.
    /// </summary>
    public abstract class IndicatorChildBase : IReloadDefaults
    {
        #region Protected fields
        protected const int INITIAL_CONFIG_DATA_LEN = 10000;
        protected const int INITIAL_PRINTOUT_LEN = 2000;
        protected const int MAX_WEIGHT_VALUE = 9999999;
        #endregion

        #region Private fields
        private readonly string m_xpathRoot = "";
        private readonly ParameterTable m_parameters;
        private string m_commandSuffix = "";
        private Indicator m_indicator;
        private XmlDocument m_xmlDoc;
        #endregion

        #region Constructors
        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator)
            : this(xmlDoc, xPath, indicator, 50, "")
        {
        }

        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements)
            : this(xmlDoc, xPath, indicator, initialElements, "")
        {
        }

        /// <summary>
        /// LoadXmlParameters runs here, before the derived constructor's body.
        /// </summary>
        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements, string commandSuffix)
        {
            m_xmlDoc = xmlDoc;
            m_xpathRoot = xPath;
            m_indicator = indicator;
            m_parameters = new ParameterTable(Math.Max(initialElements, 0));
            m_commandSuffix = commandSuffix;

            LoadXMLParameters();
        }

        /// <summary>
        /// Copy constructor: the settings are a deep copy of the template section's, rewired to
        /// this section's document, indicator and suffix.
        /// </summary>
        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, IndicatorChildBase copy, Indicator indicator, string commandSuffix)
        {
            m_xmlDoc = xmlDoc;
            m_xpathRoot = xPath;
            m_indicator = indicator;
            m_commandSuffix = commandSuffix;

            m_parameters = copy.GetParameters();
            foreach (SerialCommandBase cmd in m_parameters.Values)
            {
                cmd.ConfigDoc = m_xmlDoc;
                cmd.Indicator = m_indicator;
                cmd.CommandSuffix = m_commandSuffix;
                cmd.Validate += parameter_Validate;
            }
        }
        #endregion

        #region Properties
        protected ParameterTable Parameters => m_parameters;

        /// <summary>
        /// The settings by name, in the template's order.
        /// </summary>
        protected internal class ParameterTable : OrderedDictionary
        {
            public ParameterTable(int capacity)
                : base(capacity)
            {
            }

            public bool ContainsKey(string key)
            {
                return Contains(key);
            }
        }

        /// <summary>
        /// The section's settings, for the screens that list them.
        /// </summary>
        internal virtual IEnumerable<SerialCommandBase> Settings => m_parameters.Values.Cast<SerialCommandBase>();

        internal List<IndicatorChildBase> Children { get; private set; }

        public Indicator Indicator => m_indicator;

        public XmlDocument ConfigDoc => m_xmlDoc;

        /// <summary>
        /// The section's number ("#1" ...); changing it renames every setting, as when two
        /// setpoints swap places.
        /// </summary>
        public string CommandSuffix
        {
            get { return m_commandSuffix; }
            set
            {
                m_commandSuffix = value;
                foreach (SerialCommandBase cmd in m_parameters.Values)
                {
                    cmd.CommandSuffix = value;
                }
            }
        }

        public SerialCommandBase this[string command] => (SerialCommandBase)m_parameters[command];

        /// <summary>
        /// True when a setting or a child section has changed since the last load or save.
        /// </summary>
        public virtual bool IsDirty
        {
            get
            {
                return m_parameters.Values.Cast<SerialCommandBase>().Any(p => p.IsDirty) || (Children != null && Children.Any(c => c.IsDirty));
            }
        }

        public static int MaxDataLength => INITIAL_CONFIG_DATA_LEN;

        public static int MaxPrintLength => INITIAL_PRINTOUT_LEN;

        public static int MaxWeightValue => MAX_WEIGHT_VALUE;
        #endregion

        #region Public members
        void IReloadDefaults.ReloadDefaults()
        {
            ReloadDefaults();
        }

        public virtual void ReloadDefaults()
        {
            foreach (SerialCommandBase parm in m_parameters.Values)
            {
                parm.ReloadDefault();
            }
            if (Children != null)
            {
                foreach (IndicatorChildBase child in Children)
                {
                    child.ReloadDefaults();
                }
            }
        }

        public void Load(ListDictionary dicConfig)
        {
            LoadImpl(dicConfig);
        }

        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            return GetFromIndicatorImpl(indicatorComm, false);
        }

        public bool GetFromIndicator(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            return GetFromIndicatorImpl(indicatorComm, ignoreUploadErrors);
        }

        public virtual string GetTextViewData()
        {
            return GetConfigData();
        }

        public string Save()
        {
            return SaveImpl();
        }

        public bool SendToIndicator(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            return SendToIndicatorImpl(indicatorComm, callbackFunc);
        }

        public override string ToString()
        {
            return GetConfigData();
        }
        #endregion

        #region Protected members
        protected void AddChild(IndicatorChildBase child)
        {
            if (Children == null)
            {
                Children = new List<IndicatorChildBase>();
            }
            Children.Add(child);
        }

        protected internal virtual string GetConfigData()
        {
            var sb = new StringBuilder(INITIAL_CONFIG_DATA_LEN);
            foreach (SerialCommandBase parm in m_parameters.Values)
            {
                sb.Append(parm.GetConfigData());
            }
            if (Children != null)
            {
                foreach (IndicatorChildBase child in Children)
                {
                    sb.Append(child.GetConfigData());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates one setting per EDPCommand node of the section's Dataset. The node's Type text
        /// is the full name of a SerialCommandBase class of this assembly; a node whose type can't
        /// be created is skipped, and the first of two equal names wins.
        /// </summary>
        protected virtual void LoadXMLParameters()
        {
            if (string.IsNullOrEmpty(m_xpathRoot))
            {
                return;
            }
            XmlNode root = m_xmlDoc.SelectSingleNode(m_xpathRoot);
            if (root == null)
            {
                return;
            }
            foreach (XmlNode cmdNode in root.ChildNodes)
            {
                string name = cmdNode.Attributes?.GetNamedItem("name")?.Value;
                string typeName = cmdNode.SelectSingleNode("Type")?.InnerText.Trim();
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(typeName) || m_parameters.Contains(name))
                {
                    continue;
                }
                try
                {
                    Type type = Assembly.GetExecutingAssembly().GetType(typeName, true);
                    var cmd = (SerialCommandBase)Activator.CreateInstance(type, name, m_commandSuffix, m_xmlDoc, m_xpathRoot, m_indicator);
                    bool multiChannel;
                    cmd.MultiChannel = bool.TryParse(cmdNode.Attributes.GetNamedItem("multichannel")?.Value, out multiChannel) && multiChannel;
                    cmd.Validate += parameter_Validate;
                    m_parameters.Add(name, cmd);
                }
                catch (Exception e)
                {
                    Trace.WriteLine($"{name}: {e.Message}");
                }
            }
        }

        protected virtual bool Validate(string command, object newValue)
        {
            return true;
        }

        protected void parameter_Validate(object sender, SerialCommandBase.ValidateEventArgs e)
        {
            var cmd = sender as SerialCommandBase;
            if (cmd != null)
            {
                e.Cancel = !Validate(cmd.EDPCommand, e.NewValue);
            }
        }

        protected internal virtual string ObjectName()
        {
            return GetType().Name;
        }

        protected virtual bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (SerialCommandBase parm in m_parameters.Values)
            {
                if (!parm.GetFromIndicator(indicatorComm) && !ignoreUploadErrors)
                {
                    return false;
                }
            }
            return Children == null || Children.All(child => child.GetFromIndicator(indicatorComm, ignoreUploadErrors));
        }

        /// <summary>
        /// Each setting takes its value from the dump where the dump has it; the others keep
        /// theirs. Loaded values are the new clean state.
        /// </summary>
        protected virtual void LoadImpl(ListDictionary dicConfig)
        {
            if (dicConfig == null)
            {
                return;
            }
            foreach (SerialCommandBase parm in m_parameters.Values)
            {
                try
                {
                    parm.Load(dicConfig);
                }
                catch (Exception)
                {
                    // A setting missing from the dump, or with a value it can't take, keeps its value.
                }
            }
            if (Children != null)
            {
                foreach (IndicatorChildBase child in Children)
                {
                    child.Load(dicConfig);
                }
            }
            MarkAsNotDirty();
        }

        protected virtual void MarkAsNotDirtyImpl()
        {
            foreach (SerialCommandBase parm in m_parameters.Values)
            {
                parm.MarkAsNotDirty();
            }
            if (Children != null)
            {
                foreach (IndicatorChildBase child in Children)
                {
                    child.MarkAsNotDirty();
                }
            }
        }

        /// <summary>
        /// Saving makes the current values the clean state.
        /// </summary>
        protected virtual string SaveImpl()
        {
            string data = GetConfigData();
            MarkAsNotDirty();
            return data;
        }

        /// <summary>
        /// Sends every setting, then every child section; the first failure that the callback
        /// chooses to stop on ends the transfer.
        /// </summary>
        protected virtual bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            try
            {
                if (m_parameters.Values.Cast<SerialCommandBase>().Any(parm => !parm.SendToIndicator(indicatorComm, callbackFunc)))
                {
                    return false;
                }
                return Children == null || Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
            }
            return false;
        }

        /// <summary>
        /// Sends "NAME=VALUE" lines one at a time, each ended by one CR.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
        {
            foreach (string line in configLines.Replace('\n', '\r').Split('\r'))
            {
                if (line.Trim().Length > 0)
                {
                    string command = line + "\r";
                    if (!indicatorComm.SendCommand(command, 0) && callbackFunc(command))
                    {
                        return false;
                    }
                }
                Application.DoEvents();
            }
            return true;
        }
        #endregion

        #region Internal members
        /// <summary>
        /// A copy of each setting (value, dirty flag and value list), without the validation
        /// handlers, for a section built from this one.
        /// </summary>
        internal ParameterTable GetParameters()
        {
            var copy = new ParameterTable(m_parameters.Count);
            foreach (DictionaryEntry entry in m_parameters)
            {
                copy.Add(entry.Key, ((SerialCommandBase)entry.Value).Copy());
            }
            return copy;
        }

        internal void MarkAsNotDirty()
        {
            MarkAsNotDirtyImpl();
        }
        #endregion
    }
}
