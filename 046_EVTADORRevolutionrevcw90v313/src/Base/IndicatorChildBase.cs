// From 064_EVTADORRevolutionrev1280v308/src/Base/IndicatorChildBase.cs, namespace renamed; its members named and typed as the cw90 calls them (ListDictionary dumps, LoadXMLParameters), as rev480's copy (071) takes them.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90.v313.Base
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
        private readonly Dictionary<string, SerialCommandBase> m_parameters;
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
        /// LoadXMLParameters runs here, before the derived constructor's body.
        /// </summary>
        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements, string commandSuffix)
        {
            m_xmlDoc = xmlDoc;
            m_xpathRoot = xPath;
            m_indicator = indicator;
            m_parameters = new Dictionary<string, SerialCommandBase>(Math.Max(initialElements, 0));
            m_commandSuffix = commandSuffix;

            LoadXMLParameters();
        }

        /// <summary>
        /// Copy constructor: the settings are a copy of the given section's, renamed with this
        /// section's suffix.
        /// </summary>
        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, IndicatorChildBase copy, Indicator indicator, string commandSuffix)
        {
            m_xmlDoc = xmlDoc;
            m_xpathRoot = xPath;
            m_indicator = indicator;
            m_commandSuffix = commandSuffix;

            m_parameters = copy.m_parameters.ToDictionary(p => p.Key, p => p.Value.Copy());
            foreach (SerialCommandBase cmd in m_parameters.Values)
            {
                cmd.CommandSuffix = m_commandSuffix;
            }
        }
        #endregion

        #region Properties
        protected Dictionary<string, SerialCommandBase> Parameters => m_parameters;

        internal List<IndicatorChildBase> Children { get; private set; }

        public Indicator Indicator => m_indicator;

        public XmlDocument ConfigDoc => m_xmlDoc;

        /// <summary>
        /// The section's number ("#1" ...); changing it renames every setting.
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

        public SerialCommandBase this[string command] => m_parameters[command];

        /// <summary>
        /// True when a setting or a child section has changed since the last load or save.
        /// </summary>
        public virtual bool IsDirty
        {
            get
            {
                return m_parameters.Values.Any(p => p.IsDirty) || (Children != null && Children.Any(c => c.IsDirty));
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
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(typeName) || m_parameters.ContainsKey(name))
                {
                    continue;
                }
                try
                {
                    Type type = Assembly.GetExecutingAssembly().GetType(typeName, true);
                    m_parameters.Add(name, (SerialCommandBase)Activator.CreateInstance(type, name, m_commandSuffix, m_xmlDoc, m_xpathRoot, m_indicator));
                }
                catch (Exception e)
                {
                    Trace.WriteLine($"{name}: {e.Message}");
                }
            }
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
                    // A setting with a value it can't take keeps its value.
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
                if (m_parameters.Values.Any(parm => !parm.SendToIndicator(indicatorComm, callbackFunc)))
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
        #endregion

        #region Internal members
        internal void MarkAsNotDirty()
        {
            MarkAsNotDirtyImpl();
        }
        #endregion
    }
}
