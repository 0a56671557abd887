// From 097_EVTADORRevolutionrev680v116/src/Base/IndicatorChildBase.cs, namespace renamed; with the Settings the section screens list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Linq;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Base
{
    /// <summary>
    /// A configuration section: named SerialCommandBase settings built from the command elements
    /// under one XPath root, plus optional child sections. Loading, reading from the device and
    /// sending walk this section's own parameters first, then each child in the order it was added.
    /// </summary>
    public abstract class IndicatorChildBase : IReloadDefaults
    {
        #region Protected fields
        /// <summary>
        /// Used as the initial StringBuilder capacity in GetConfigData and reported by
        /// MaxDataLength; the builder grows past it, so text is not cut at this length.
        /// </summary>
        protected const int INITIAL_CONFIG_DATA_LEN = 10000;
        protected const int INITIAL_PRINTOUT_LEN = 2000;
        protected const int MAX_WEIGHT_VALUE = 9999999;
        #endregion

        #region Private fields
        private readonly string m_xpathRoot = "";
        /// <summary>
        /// Settings keyed by command name; while a setting belongs to this section, its Validate
        /// event is wired to parameter_Validate.
        /// </summary>
        private readonly Dictionary<String, SerialCommandBase> m_parameters;

        private string m_commandSuffix = "";

        private Indicator m_indicator;
        private XmlDocument m_xmlDoc;

        #endregion

        #region constructors
        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator)
            : this(xmlDoc, xPath, indicator, 50, "")
        {
        }

        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements)
            : this(xmlDoc, xPath, indicator, initialElements, "")
        {
        }

        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, Indicator indicator, int initialElements, string commandSuffix)
        {
            m_xmlDoc = xmlDoc;
            m_xpathRoot = xPath;
            m_indicator = indicator;

            // The count is only an initial capacity, and the dictionary is created only when it is
            // positive.
            if (initialElements > 0)
            {
                m_parameters = new Dictionary<String, SerialCommandBase>(initialElements);
            }

            m_commandSuffix = commandSuffix;

            // Runs last so the document, root path, indicator and suffix handed to each new
            // setting are already set. Because it is a virtual call from a constructor, an
            // override runs before the derived constructor body and can't rely on fields that body
            // assigns.
            LoadXmlParameters();
        }

        /// <summary>
        /// Deep-copies another section's settings and rebinds them to a new document, indicator and
        /// suffix; the other section's Children are not copied.
        /// </summary>
        protected IndicatorChildBase(XmlDocument xmlDoc, string xPath, IndicatorChildBase copy, Indicator indicator, string commandSuffix)
        {
            // If any argument is null, the constructor returns at once with no document and no
            // settings dictionary assigned.
            m_xmlDoc = null;
            if (xmlDoc == null || xPath == null || copy == null || indicator == null || commandSuffix == null)
                return;
            m_xmlDoc = xmlDoc;
            m_xpathRoot = xPath;
            m_indicator = indicator;
            m_commandSuffix = commandSuffix;

            // The document, indicator and suffix fields of SerialCommandBase are NonSerialized, so
            // the copies come back without them, and Validate was detached before copying; the
            // loop restores all four on each copy.
            m_parameters = copy.GetParameters();

            foreach(SerialCommandBase cmd in m_parameters.Values)
            {
                cmd.ConfigDoc = m_xmlDoc;
                cmd.Indicator = m_indicator;
                cmd.CommandSuffix = m_commandSuffix;
                cmd.Validate += parameter_Validate;
            }
        }

        /// <summary>
        /// An explicit interface member, reached only through an IReloadDefaults reference; it
        /// resets this section's own parameters and does not descend into Children.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            foreach(KeyValuePair<string, SerialCommandBase> parm in Parameters)
            {
                parm.Value.ReloadDefault();
            }
        }
        #endregion

        #region Protected members
        protected Dictionary<String, SerialCommandBase> Parameters { get { return m_parameters; } }

        /// <summary>
        /// The section's settings, for the screens that list them.
        /// </summary>
        internal IEnumerable<SerialCommandBase> Settings { get { return m_parameters.Values; } }
        
        /// <summary>
        /// Children is created on first use, so a section with no children keeps it null, and every
        /// walk tests for that.
        /// </summary>
        protected void AddChild(IndicatorChildBase child)
        {
            if (Children == null)
                Children = new List<IndicatorChildBase>();

            Children.Add(child);
        }

        /// <summary>
        /// Appends each parameter's text, then each child's whole text recursively, with no
        /// separator; any line breaks come from the parts themselves.
        /// </summary>
        protected internal virtual string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(INITIAL_CONFIG_DATA_LEN);

            foreach (var parm in m_parameters)
            {
                sb.Append(parm.Value.GetConfigData());
            }

            if (Children != null)
            {
                foreach (var child in Children)
                {
                    sb.Append(child.GetConfigData());
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds one setting per child node of the root: it reads the node's name, reads the Type
        /// text through a path rebuilt from the root and that name, and creates that type through
        /// its (name, suffix, document, root path, indicator) constructor. A node that fails any
        /// step is skipped without error.
        /// </summary>
        protected virtual void LoadXmlParameters()
        {
            if (m_xpathRoot != String.Empty)
            {
                XmlNode node = m_xmlDoc.SelectSingleNode(m_xpathRoot);
                if (node != null)
                {
                    if (node.HasChildNodes)
                    {
                        foreach (XmlNode cmdNode in node.ChildNodes)
                        {
                            string name = "";

                            try
                            {
                                // Nodes with no attributes, such as text or comment nodes, keep
                                // the empty name. On an element with no name attribute,
                                // GetNamedItem returns null, the Value read throws, and the catch
                                // skips the element.
                                if (null != cmdNode.Attributes)
                                {
                                    name = cmdNode.Attributes.GetNamedItem("name").Value;
                                }
                            }
                            catch
                            {
                                continue;
                            }

                            StringBuilder sb = new StringBuilder();
                            sb.Append(m_xpathRoot);
                            sb.Append("/EDPCommand[@name='");
                            sb.Append(name);
                            sb.Append("']/Type");

                            // The query is rooted like m_xpathRoot. For example, root
                            // "/Config/Scale" and name "Zero" give
                            // "/Config/Scale/EDPCommand[@name='Zero']/Type", which, being
                            // absolute, resolves against the whole document rather than cmdNode.
                            XmlNode typeNode = cmdNode.SelectSingleNode(sb.ToString());
                            if (typeNode != null)
                            {
                                //Creates a dynamic instance of a class located in this assembly.  
                                //It uses the Type string in the element to specify the type to instantiate.
                                try
                                {
                                    string type = typeNode.InnerText;

                                    // GetType needs a full type name in this assembly and returns
                                    // null when none matches. CreateInstance then throws, as it
                                    // also does when no constructor fits the five arguments or the
                                    // constructor throws (SerialCommandBase rethrows on a bad
                                    // ReadOnly value); the catch drops that command.
                                    SerialCommandBase s = Activator.CreateInstance(Assembly.GetExecutingAssembly().GetType(type), new object[] { name, m_commandSuffix, m_xmlDoc, m_xpathRoot, Indicator }) as SerialCommandBase;
                                    if (s != null)
                                    {
                                        s.Validate += parameter_Validate;
                                        // Add throws on a name already present, so with a repeated
                                        // name the first setting stays and the later one is
                                        // discarded by the catch.
                                        Parameters.Add(name, s);
                                    }
                                }
                                catch (Exception)
                                {
                                    //Fail silently, a command whose type can't be created is skipped.
                                }
                            }
                        } 
                    }
                }
            }
        }

        /// <summary>
        /// Subclasses override this to veto a new value; command is the setting's EdpCommand,
        /// suffix included. The base accepts every value.
        /// </summary>
        protected virtual bool Validate(string command, object newValue)
        {
            return true;
        }

        protected void parameter_Validate(object sender, SerialCommandBase.ValidateEventArgs e)
        {
            SerialCommandBase s = sender as SerialCommandBase;
            if (s != null)
            {
                e.Cancel = !Validate(s.EdpCommand, e.NewValue);
            }
        }

        /// <summary>
        /// Override this method to return the name of an object to distinguish by string
        /// </summary>
        protected internal virtual string ObjectName()
        {
            return this.GetType().Name;
        }

        /// <summary>
        /// Without ignoreUploadErrors, the first failed parameter ends the read with false and
        /// nothing after it is read. With ignoreUploadErrors, every parameter is read and its
        /// result dropped. All stops at the first child that returns false. The one-argument
        /// parameter read trims responses.
        /// </summary>
        protected virtual bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (KeyValuePair<String, SerialCommandBase> parm in Parameters)
            {
                if (!ignoreUploadErrors)
                {
                    if (!parm.Value.GetFromIndicator(indicatorComm))
                        return false;
                }
                else
                {
                    parm.Value.GetFromIndicator(indicatorComm);
                }
            }

            if (Children != null)
            {
                return Children.All(child => child.GetFromIndicator(indicatorComm, ignoreUploadErrors));
            }

            return true;
        }

        /// <summary>
        /// A null dictionary does nothing at all, dirty flags included. Each parameter loads inside
        /// its own try, so one bad value doesn't stop the rest; children load through Load, which
        /// clears their own flags.
        /// </summary>
        protected virtual void LoadImpl(Dictionary<String, String> dicConfig)
        {
            if (dicConfig != null)
            {
                foreach (KeyValuePair<String, SerialCommandBase> parm in Parameters)
                {
                    try
                    {
                        parm.Value.Load(dicConfig);
                    }
                    catch (Exception)
                    {
                        //if a config string is bad, ignore it as best we can.
                    }
                }

                if (Children != null)
                {
                    foreach (var child in Children)
                    {
                        child.Load(dicConfig);
                    }
                }

                MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Clears only this section's parameters; Children are not visited.
        /// </summary>
        protected virtual void MarkAsNotDirtyImpl()
        {
            foreach(KeyValuePair<string, SerialCommandBase> parm in Parameters)
            {
                parm.Value.MarkAsNotDirty();
            }
        }
        #endregion

        #region Internal Members

        /// <summary>
        /// Force a deep copy of m_parameters dictionary. 
        /// </summary>
        /// <returns>
        /// A dictionary of copied serial commands
        /// </returns>
        internal Dictionary<string, SerialCommandBase> GetParameters()
        {
            // prevent validate event handling on copy
            foreach (SerialCommandBase cmd in m_parameters.Values)
            {
                // The event's delegate field is serialized with each setting, so detaching keeps
                // this section's handler out of the serialized graph, and the copies come back
                // with no subscribers.
                cmd.Validate -= parameter_Validate;
            }
            // Serialize the member dictionary to a Memory Stream and deserialize it again
            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();

            try
            {
                // Writes the dictionary and every setting as one object graph; fields marked
                // NonSerialized are left out.
                formatter.Serialize(stream, this.m_parameters);
                stream.Seek(0, SeekOrigin.Begin);
                return (Dictionary<string, SerialCommandBase>) formatter.Deserialize(stream);
            }
            finally
            {
                // Resubscribes the originals even when serialization or deserialization throws, so
                // this section keeps validating its own settings.
                foreach (SerialCommandBase cmd in m_parameters.Values)
                {
                    cmd.Validate += parameter_Validate;
                }
            }
        }

        internal void MarkAsNotDirty()
        {
            MarkAsNotDirtyImpl();
        }
        #endregion

        #region Public Members

        public void Load(Dictionary<String, String> dicConfig)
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

        protected virtual string SaveImpl()
        {
            // Saved values are the clean baseline again, as after a load.
            MarkAsNotDirty();
            return GetConfigData();
        }

        public bool SendToIndicator(IIndicatorComm indicatorComm, Func<string,bool> callbackFunc)
        {
            return SendToIndicatorImpl(indicatorComm, callbackFunc);
        }

        /// <summary>
        /// Any stops at the first parameter whose send returns false, which skips the remaining
        /// parameters and all children. Children are then sent in order until one fails. An
        /// exception is traced, shown in a message box and returned as false.
        /// </summary>
        protected virtual bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string,bool> callbackFunc)
        {
            try
            {
                if(Parameters.Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                    return false;

                return Children == null || Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc));
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex);
                MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
            }
            return false;
        }

        /// <summary>
        /// Line feeds become carriage returns before the split, so a CRLF pair yields an empty
        /// segment that the Trim test skips. The loop ends one below the last index:
        /// "A=1\r\nB=2\r\n" splits into five segments, indexes 0 to 3 are visited, and "A=1" and
        /// "B=2" are sent.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string,bool> callbackFunc, string configLines)
        {
            configLines = configLines.Replace('\n', '\r');

            string[] configCommands = configLines.Split('\r');
            for (int i = 0; i < configCommands.GetUpperBound(0); i++)
            {
                if (configCommands[i].Trim().Length > 0)
                {
                    string s = PrepareOutgoingCommand(configCommands[i]);
                    // On a failed send the callback decides: true aborts with false, and false
                    // goes on to the next line.
                    if(!indicatorComm.SendCommand(s, 0, 400, 1))
                        if(callbackFunc.Invoke(s))
                            return false;
                }

                // Pumps pending window messages between commands so the UI keeps responding during
                // a long send.
                Application.DoEvents();
            }

            return true;
        }

        public override string ToString()
        {
            return GetConfigData();
        }

        /// <summary>
        /// Leaves exactly one trailing carriage return: "X\r\n" drops its last character to become
        /// "X\r", and "X" becomes "X\r".
        /// </summary>
        private string PrepareOutgoingCommand(string command)
        {
            if (command.EndsWith("\r\n"))
                command = command.Substring(0, command.Length - 1);

            if (!command.EndsWith("\r"))
                command += "\r";

            return command;
        }

        #endregion

        #region Public, Children
        internal List<IndicatorChildBase> Children { get; private set; }
        #endregion

        #region Public, MaxDataLength
        public static int MaxDataLength { get { return INITIAL_CONFIG_DATA_LEN; } }
        #endregion

        #region Public, MaxPrintLength
        public static int MaxPrintLength { get { return INITIAL_PRINTOUT_LEN; } }
        #endregion

        #region Public CommandSuffix
        /// <summary>
        /// Pushes the suffix to each own parameter, which changes their EdpCommand; Children keep
        /// their own suffix.
        /// </summary>
        public string CommandSuffix
        {
            get
            {
                return m_commandSuffix;
            }
            set 
            { 
                m_commandSuffix = value;
                foreach (SerialCommandBase parm in m_parameters.Values)
                {
                    parm.CommandSuffix = value;
                }
            }
        }
        #endregion

        #region Public this
        /// <summary>
        /// An unknown name throws KeyNotFoundException from the dictionary.
        /// </summary>
        public SerialCommandBase this[string command]
        {
            get
            {
                return Parameters[command];
            }
        }
        #endregion

        #region Public MaxWeightValue
        public static int MaxWeightValue { get { return MAX_WEIGHT_VALUE; } }
        #endregion

        #region Public IsDirty
        /// <summary>
        /// True as soon as any own parameter is dirty; Children are not checked.
        /// </summary>
        public virtual bool IsDirty
        {
            get
            {
                foreach (var parm in Parameters.Where(parm => parm.Value.IsDirty))
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region Public Indicator
        /// <summary>
        /// The setter updates only this section's own parameters; Children keep their indicator.
        /// </summary>
        public Indicator Indicator
        {
            get
            {
                return m_indicator;
            }
            set
            {
                m_indicator = value;
                foreach(SerialCommandBase parm in m_parameters.Values)
                {
                    parm.Indicator = m_indicator;
                }
            }
        }
        #endregion

        #region Public ConfigDoc
        /// <summary>
        /// The setter updates only this section's own parameters; Children keep their document.
        /// </summary>
        public XmlDocument ConfigDoc
        {
            get
            {
                return m_xmlDoc;
            }
            set
            {
                m_xmlDoc = value;
                foreach (SerialCommandBase parm in m_parameters.Values)
                {
                    parm.ConfigDoc = m_xmlDoc;
                }
            }
        }

        #endregion
    }
}
