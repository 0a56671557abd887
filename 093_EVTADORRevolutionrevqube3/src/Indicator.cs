namespace EVTADOR.Revolution.revqube3
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;
    using EVTADOR.Revolution.revqube3.Analog;
    using EVTADOR.Revolution.revqube3.Base;
    using EVTADOR.Revolution.revqube3.Communications;
    using EVTADOR.Revolution.revqube3.DigitalIO;
    using EVTADOR.Revolution.revqube3.Formatting;
    using EVTADOR.Revolution.revqube3.Fieldbus;
    using EVTADOR.Revolution.revqube3.General;
    using EVTADOR.Revolution.revqube3.Loadcell;
    using EVTADOR.Revolution.revqube3.LoadcellAssignment;
    using EVTADOR.Revolution.revqube3.Navigation;
    using EVTADOR.Revolution.revqube3.Network;
    using EVTADOR.Revolution.revqube3.ScaleGeneral;
    using EVTADOR.Revolution.revqube3.Scale;
    using EVTADOR.Revolution.revqube3.Setpoints;
    using EVTADOR.Revolution.revqube3.SystemConfig;

    /// <summary>
    /// Hold object data for the indicator
    /// </summary>
    public class Indicator : IDisposable, IChildPrint, IIndicator2, IIndicator
    {
        private const string CONFIG_DATA_TAG = "Config";
        private const string CUSTOM_DATA = "Data";
        private const string CUSTOM_DATA_ROOT = "CustomData";
        private const string DEFAULT_HELP_PATH = "en";
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_ROOT = "Indicator";
        private const string HELP_FILE_NAME = "cyleDex3Help.chm";
        private const int IND_MODEL_NUMBER = 0;
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        private const string XML_FILENAME = "qube3.xml";
        public const String HARDWARE_ANALOG_OUTPUT = "99";
        public const String HARDWARE_RELAY = "55";
        public const String HARDWARE_DUAL_SERIAL = "61";
        public const String HARDWARE_FIBER = "65";
        public const String HARDWARE_NONE = "FF";

        /// <summary>
        /// List of all child objects
        /// </summary>
        private List<IndicatorChildBase> m_children;

        /// <summary>
        /// Flag set to true if this object is disposed
        /// </summary>
        private bool m_disposed;

        /// <summary>
        /// User interface handler for this object
        /// </summary>
        private InterfaceHandler m_interfaceHandler;

        /// <summary>
        /// Flag set to true if a property of this class changed
        /// </summary>
        private bool m_isDirty;

        /// <summary>
        /// Flag set to true if the protocol has been initialized
        /// </summary>
        private bool m_isInitialized;

        /// <summary>
        /// Model number of the indicator as read from the xml file
        /// </summary>
        private string m_modelNumber;

        /// <summary>
        /// Access to a Beep function in windows OS
        /// </summary>
        /// <param name="freq">Frequency of beep</param>
        /// <param name="dur">Duration of beep</param>
        /// <returns>True, if the beep worked</returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool Beep(int freq, int dur);


        /// <summary>
        /// Gets or sets the filename
        /// </summary>
        public string Filename { get; set; } = string.Empty;

        /// <summary>
        /// Gets a flag set to true if this object has not been loaded or saved
        /// </summary>
        public bool IsNew { get; private set; } = true;

        /// <summary>
        /// Gets a string, if it isn't blank, then this revision of data is older
        /// then the current revolution version.
        /// </summary>
        public String OldRevolutionVersion { get; private set; } = string.Empty;

        /// <summary>
        /// Gets or sets the software revision
        /// </summary>
        public string SoftwareRevision { get; set; } = string.Empty;

        /// <summary>
        /// Gets the verify command for determining if we are connected
        /// to this indicator
        /// </summary>
        public string CommVerifyCommand { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the verify pattern for determining if we are connected 
        /// to this indicator
        /// </summary>
        public string CommVerifyPattern { get; private set; } = string.Empty;

        /// <summary>
        /// Initializes a new instance of the Indicator class
        /// </summary>
        public Indicator()
        {
            this.Filename = "(New File)";
            this.CreateChildren();
            // A new indicator starts with no option card in either slot.
            this.UpdateHardwareInformation(Indicator.HARDWARE_NONE + "," + Indicator.HARDWARE_NONE);
        }

        /// <summary>
        /// Occurs when a child object is modified
        /// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange;

        /// <summary>
        /// Occurs when there are errors during loading
        /// </summary>
        public event LoadErrorEventHandler LoadError;

        /// <summary>
        /// Gets the print data for this object
        /// </summary>
        /// <param name="pc">Object controlling printing</param>
        /// <returns>A string containing the print data</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Initialize must run before printing, loading, saving, converting or transferring
            // data.
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // The capacity only presizes the buffer. Longer output still grows the buffer.
            StringBuilder printData = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            foreach (IChildPrint child in this.m_children)
            {
                printData.Append(child.GetPrintData(pc));
            }

            return printData.ToString();
        }

        /// <summary>
        /// Dispose this object
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Determines if this indicator is in configuration mode. Returns true if this
        /// object is in configuration mode, otherwise false.
        /// </summary>
        /// <param name="indicatorComm">Object providing communications interface to the indicator</param>
        /// <returns>Flag set to true if this object is in configuration mode</returns>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // The indicator counts as being in configuration mode only when it is connected and
            // the KNIX command fails.
            return indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX");
        }

        /// <summary>
        /// Creates the child objects from the protocol data.
        /// </summary>
        private void CreateChildren()
        {
            string path = Path.Combine(Support.AppPath, XML_FILENAME);

            try
            {
                this.m_children = new List<IndicatorChildBase>();

                XmlDocument xmlDoc = new XmlDocument();
                // The model description is read from the application folder, so every indicator
                // instance depends on it being present.
                xmlDoc.Load(path);

                this.LoadMyData(xmlDoc);
                this.Loadcell = new LoadcellCollection(xmlDoc, this);
                this.m_children.Add(this.Loadcell);
                // The add order fixes the order of save and print output. LoadChildren uses its
                // own order.
                this.LoadcellAssignment = new LoadcellAssignmentData(xmlDoc, this);
                this.m_children.Add(this.LoadcellAssignment);
                this.Scales = ScalesDataCollection.Create(xmlDoc, this);
                this.m_children.Add(this.Scales);
                this.ScalesGeneral = new ScaleGeneralData(xmlDoc, this);
                this.m_children.Add(this.ScalesGeneral);
                this.SystemConfig = new SystemConfigData(xmlDoc, this);
                this.m_children.Add(this.SystemConfig);
                this.GeneralFeatures = new GeneralData(xmlDoc, this);
                this.m_children.Add(this.GeneralFeatures);
                this.DigitalIo = new DigitalIo(xmlDoc, this);
                this.m_children.Add(this.DigitalIo);
                this.CommPorts = new CommPortCollection(xmlDoc, this);
                this.m_children.Add(this.CommPorts);
                this.Formatting = new FormattingData(xmlDoc, this);
                this.m_children.Add(this.Formatting);
                this.Setpoints = new SetpointCollection(xmlDoc, this);
                this.m_children.Add(this.Setpoints);
                this.AnalogOutputs = new AnalogOutCollection(xmlDoc, this);
                this.m_children.Add(this.AnalogOutputs);
                this.Fieldbus = new Fieldbus.Fieldbus(xmlDoc, this);
                this.m_children.Add(this.Fieldbus);
                this.EthernetTcp = new EthernetTcpData(xmlDoc, this);
                this.m_children.Add(this.EthernetTcp);
                this.UsbPort = new UsbPort(xmlDoc, this);
                this.m_children.Add(this.UsbPort);
            }
            catch (Exception ex)
            {
                // Any failure while building the children, not only a missing file, is reported as
                // FileNotFoundException, with the cause kept as the inner exception.
                throw new FileNotFoundException("XML Data File is missing or corrupt", path, ex);
            }
        }

        /// <summary>
        /// Generates a hash based off of the data provided to this method
        /// </summary>
        /// <param name="contentString">Data to calculate from</param>
        /// <returns>A string containing a hash</returns>
        private string GenerateHash(string contentString)
        {
            UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
            byte[] content = unicodeEncoding.GetBytes(contentString);

            using (SHA1Managed sHA1Managed = new SHA1Managed())
            {
                // The hash covers the UTF-16 bytes of the config text, so any change to whitespace
                // or line endings changes it.
                byte[] hash = sHA1Managed.ComputeHash(content);
                StringBuilder wsb = new StringBuilder();

                // Each byte is written in decimal followed by a space. For example, bytes 7 and
                // 255 give "7 255 ". Load trims both sides before comparing, so the trailing space
                // does not matter.
                foreach (byte by in hash)
                {
                    wsb.Append(by);
                    wsb.Append(" ");
                }

                return wsb.ToString();
            }
        }

        /// <summary>
        /// Gets the attribute value
        /// </summary>
        /// <param name="xmlDoc">Xml document to search</param>
        /// <param name="xpath">Xpath to search</param>
        /// <param name="attrName">Attribute to get from the node in question</param>
        /// <returns>A string containing the attribute value</returns>
        private string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName)
        {
            XmlNode node = xmlDoc.SelectSingleNode(xpath);

            // A missing node or attribute gives an empty string, so missing model fields load as
            // empty rather than throwing.
            if (node != null && node.Attributes.Count > 0)
            {
                for (int i = 0; i < node.Attributes.Count; ++i)
                {
                    XmlAttribute attribute = node.Attributes[i];

                    if (attrName == attribute.Name)
                    {
                        return attribute.Value;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Handles the child change event of the interface handler
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event parameters</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Scope holder will take care of disposing")]
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            // The event is forwarded with this indicator as sender, whichever child changed.
            if (this.ChildObjectChange != null)
            {
                this.ChildObjectChange(this, EventArgs.Empty);
            }
        }

        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool result = false;
            XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("//CustomData/Data");
            if (node != null)
            {
                string customData = node.InnerXml;
                foreach (IndicatorChildBase child in this.m_children)
                {
                    // The interface is looked up by name. When several children implement it, the
                    // returned result comes from the last one.
                    if (child.GetType().GetInterface("IChildCustomPersist") != null)
                    {
                        result = ((IChildCustomPersist)child).CustomLoad(customData);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the child objects from the configuration dictionary
        /// </summary>
        /// <param name="configDictionary">A dictionary containing the key("parameter name")-value("parameter value") pairs of the indicator configuration</param>
        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            // GeneralFeatures is loaded first, before the other children.
            this.GeneralFeatures.Load(configDictionary);

            this.CommPorts.Load(configDictionary);
            this.DigitalIo.Load(configDictionary);
            this.Loadcell.Load(configDictionary);
            this.LoadcellAssignment.Load(configDictionary);
            this.Scales.Load(configDictionary);
            this.ScalesGeneral.Load(configDictionary);
            this.SystemConfig.Load(configDictionary);
            this.Formatting.Load(configDictionary);
            this.Setpoints.Load(configDictionary);
            this.AnalogOutputs.Load(configDictionary);
            this.Fieldbus.Load(configDictionary);
            this.EthernetTcp.Load(configDictionary);
            this.UsbPort.Load(configDictionary);
        }

        /// <summary>
        /// Loads the revision of the software release
        /// </summary>
        /// <param name="indicatorComm">Object providing communications interface to the indicator</param>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                // The reply echoes the command and line breaks, which are stripped so that only
                // the version text remains.
                string firmwareRev = indicatorComm.GetData("VERSION", 0, 1000, true, true, Encoding.Default);

                // An empty reply keeps the previous FirmwareRevision.
                if (firmwareRev.Length > 0)
                {
                    this.FirmwareRevision = firmwareRev.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
                }
            }
        }

        /// <summary>
        /// Loads the root data from the xml file
        /// </summary>
        /// <param name="xmlDoc">Xml document holding values</param>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            this.IndicatorName = this.GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            this.m_modelNumber = this.GetAttributeValue(xmlDoc, "//Revolution/ModelNbr", "Number");
            this.SoftwareRevision = this.GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            this.CommVerifyCommand = this.GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            this.CommVerifyPattern = this.GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Parses the configuration data into a dictionary containing key-value pairs of the indicator settings
        /// </summary>
        /// <param name="configData">Indicator configuration data to be parsed</param>
        /// <returns>A dictionary containing the key("parameter name")-value("parameter value") pairs of the indicator configuration</returns>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            char lineDelim = '\r';
            string removeChar = "\n";
            // Removing "\n" and then splitting on "\r" handles both CRLF and CR line endings. Text
            // that uses only "\n" is read as a single line.
            string[] splitLines = configData.Replace(removeChar, string.Empty).Split(lineDelim);

            Dictionary<string, string> configDictionary = new Dictionary<string, string>();

            string parmName;
            string parmValue;
            string parmSuffix = string.Empty;

            string currentRevolutionString = Constants.RevolutionLabel;
            string currentIndVersionString = Constants.IndVersionLabel;

            foreach (string oneLine in splitLines)
            {
                int splitIndex = oneLine.IndexOf("=");

                // Lines without "=" are skipped. Only the first "=" splits the line, so a value
                // may itself contain "=".
                if (splitIndex != -1)
                {
                    parmName = oneLine.Substring(0, splitIndex).Trim();
                    parmValue = oneLine.Substring(splitIndex + 1);

                    // When this parameter is read we are done with setpoints data
                    if (parmName == PARM_FOLLOWING_SETPOINTS)
                    {
                        parmSuffix = string.Empty;
                    }

                    if (parmName == "SETPOINT")
                    {
                        // Parameters after "SETPOINT=3" are stored as "NAME#3" until the next
                        // SETPOINT or HARDWARE line. This keeps the same parameter name unique for
                        // each setpoint. The SETPOINT line itself is not stored.
                        parmSuffix = "#" + parmValue;
                    }
                    else if (parmName == currentRevolutionString)
                    {
                        // The Revolution label line is kept as the version that wrote the data and
                        // is not passed to the children.
                        OldRevolutionVersion = parmValue;
                    }
                    else if (parmName == currentIndVersionString)
                    {
                        // The version line overwrites the revision read from the model
                        // description, and that revision is what Load later compares against.
                        SoftwareRevision = parmValue;
                    }
                    else if (parmName.IndexOf("WDGT") > -1)
                    {
                        // Commas inside WDGT values are stored as "~". For example, "1,2,3"
                        // becomes "1~2~3".
                        parmValue = parmValue.Replace(",", "~");
                        // Dictionary.Add throws ArgumentException on a duplicate key, so the same
                        // name and suffix appearing twice aborts the whole parse.
                        configDictionary.Add(parmName + parmSuffix, parmValue);
                    }
                    else
                    {
                        Trace.WriteLine("Done: " + parmName + parmSuffix + " | " + parmValue);
                        // Only the name is trimmed. The value keeps any leading or trailing spaces
                        // that follow the "=".
                        configDictionary.Add(parmName + parmSuffix, parmValue);
                    }
                }
            }

            // A dump with no HARDWARE entry is treated as having no option card in either slot.
            var hardware = configDictionary.ContainsKey(PARM_FOLLOWING_SETPOINTS) ? configDictionary[PARM_FOLLOWING_SETPOINTS] : "FF,FF";
            // This overwrites the slot values on every parse, so a file without a HARDWARE line
            // clears any card detected earlier.
            this.UpdateHardwareInformation(hardware);

            return configDictionary;
        }

        /// <summary>
        /// Saves extended data to the XML file.
        /// </summary>
        /// <param name="xmlWriter">Xml writer to store data to</param>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            StringBuilder customDataString = new StringBuilder(32000);

            // Loop through and get all the custom data
            foreach (IndicatorChildBase child in this.m_children)
            {
                if (child.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    customDataString.Append(((IChildCustomPersist)child).CustomSave());
                }
            }

            try
            {
                // An empty custom string writes no CustomData element. Load treats a missing
                // element as having nothing to read.
                if (customDataString.Length > 0)
                {
                    string xmlInfo = customDataString.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    // The children's text is written raw, so it has to be well-formed XML by
                    // itself.
                    xmlWriter.WriteRaw(xmlInfo);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error storing custom data: {0}", ex));
            }
        }

        /// <summary>
        /// Converts the indicator dump from the serial port into the format used by QUBE3
        /// </summary>
        /// <param name="dumpAllData">ASCII configuration text (the result of sending a DUMPALL command)</param>
        public void Convert(string dumpAllData)
        {
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // Empty dump text is ignored and the current settings stay as they are.
            if (dumpAllData.Length > 0)
            {
                Dictionary<string, string> configDictionary = this.ParseConfigData(dumpAllData);

                this.LoadChildren(configDictionary);
                this.m_interfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// Dispose this object
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "We are disposing all objects in our class")]
        public void Dispose()
        {
            if (!this.m_disposed)
            {
                this.m_children = null;
                this.GeneralFeatures = null;
                this.DigitalIo = null;
                this.CommPorts = null;
                // Of the children, only Scales is disposed explicitly. The others are just
                // released.
                this.Scales.Dispose();
                this.Scales = null;
                this.ScalesGeneral = null;
                this.SystemConfig = null;
                this.Loadcell = null;
                this.LoadcellAssignment = null;
                this.Formatting = null;
                this.Setpoints = null;
                this.AnalogOutputs = null;
                this.Fieldbus = null;
                this.EthernetTcp = null;
                this.UsbPort = null;

                // The event is unhooked before disposing, so the handler no longer refers to this
                // object.
                this.m_interfaceHandler.ChildChange -= this.InterfaceHandler_ChildChange;
                this.m_interfaceHandler.Dispose();
                this.m_interfaceHandler = null;

                this.m_disposed = true;
            }
        }

        /// <summary>
        /// Downloads all this indicators data
        /// </summary>
        /// <param name="parentForm">Parent form</param>
        /// <param name="indicatorComm">Object providing communications interface to the indicator</param>
        /// <param name="errorStack">Error stack to put error messages on</param>
        /// <param name="msgOnComplete">Flag set to true to message on completion, otherwise false</param>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, System.Collections.Stack errorStack, bool msgOnComplete)
        {
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            using (DownloadForm downloadForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                downloadForm.ShowDialog(parentForm);
            }
        }

        public Boolean Import(String importFilename)
        {
            if (!File.Exists(importFilename))
            {
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = null;
            String configData = string.Empty;

            // The extension comparison ignores case. A .rev file gives its Config text plus custom
            // data, and a .txt file is read as a plain dump.
            if (string.Compare(Path.GetExtension(importFilename), ".rev", true, CultureInfo.CurrentCulture) == 0)
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(importFilename);

                XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");

                if (node != null)
                {
                    configData = node.InnerText;
                }
            }
            else if (string.Compare(Path.GetExtension(importFilename), ".txt", true, CultureInfo.CurrentCulture) == 0)
            {
                configData = File.ReadAllText(importFilename);
            }

            // Any other extension leaves the config text empty. The children are then loaded from
            // an empty dictionary, and both slots are reset to "FF".
            Dictionary<string, string> configDictionary = ParseConfigData(configData);
            LoadChildren(configDictionary);

            if (xmlDoc != null)
            {
                LoadChildCustomPersist(xmlDoc);
            }

            this.Filename = importFilename;
            this.IsNew = false;
            // An import is marked dirty because the data has not yet been saved as a configuration
            // file under this name.
            this.m_isDirty = true;

            this.m_interfaceHandler.UpdateChild();

            return true;
        }

        /// <summary>
        /// Initializes the object with needed parameters
        /// </summary>
        /// <param name="parentForm">Parent form</param>
        /// <param name="navigationHost">Navigation host</param>
        /// <param name="childHost">Child host</param>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            // The handler is created here, so UserInterfaceControl and the UpdateChild calls need
            // Initialize first.
            this.m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            this.m_interfaceHandler.ChildChange += this.InterfaceHandler_ChildChange;

            this.m_isInitialized = true;
        }

        /// <summary>
        /// Loads the indicator configuration data from a file
        /// </summary>
        /// <param name="filename">Filename to load</param>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Scope holder will take care of disposing")]
        public bool Load(String filename)
        {
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement node = null;
            bool letsContinue = true;

            xmlDoc.Load(filename);

            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision");

            // All header checks follow the same pattern: raise LoadError with the mismatch type,
            // then return false unless the handler sets Continue. The checks run in a fixed order:
            // application version, indicator version, model, then hash.
            if (node.Attributes["value"].Value.Trim() != Support.AppVersion && this.LoadError != null)
            {
                LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
                eventArgs.ErrorType = LoadErrors.AssemblyVersion;
                this.LoadError(this, eventArgs);
                letsContinue = eventArgs.Continue;
            }

            if (!letsContinue)
            {
                return false;
            }

            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");

            if (node.Attributes["value"].Value.Trim() != this.SoftwareRevision && this.LoadError != null)
            {
                LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
                eventArgs.ErrorType = LoadErrors.IndicatorVersion;
                this.LoadError(this, eventArgs);
                letsContinue = eventArgs.Continue;
            }

            if (!letsContinue)
            {
                return false;
            }

            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel");

            if (node.Attributes["value"].Value.Trim() != this.IndicatorName && this.LoadError != null)
            {
                LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
                eventArgs.ErrorType = LoadErrors.IndicatorType;
                this.LoadError(this, eventArgs);
                letsContinue = eventArgs.Continue;
            }

            if (!letsContinue)
            {
                return false;
            }

            // CODFile is optional. When it is absent, ProgramPath keeps its previous value.
            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/CODFile");

            if (node != null)
            {
                this.ProgramPath = node.Attributes["value"].Value.Trim();
            }

            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash");

            string hash = node.Attributes["value"].Value.Trim();
            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
            string configData = node.InnerText;

            // Without a LoadError handler a mismatch is not reported and loading goes on. With a
            // handler, the handler's Continue value decides whether loading goes on.
            if (this.GenerateHash(configData).Trim() != hash && this.LoadError != null)
            {
                LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
                eventArgs.ErrorType = LoadErrors.HashValue;
                this.LoadError(this, eventArgs);
                letsContinue = eventArgs.Continue;
            }

            if (!letsContinue)
            {
                return false;
            }

            Dictionary<string, string> configDictionary = this.ParseConfigData(configData);
            this.LoadChildren(configDictionary);
            // Custom data is read after the dictionary load, so it can override values that the
            // children have just set.
            this.LoadChildCustomPersist(xmlDoc);

            this.Filename = filename;
            this.IsNew = false;
            // A freshly loaded file matches disk, so the indicator is left clean.
            this.m_isDirty = false;

            this.m_interfaceHandler.UpdateChild();

            return true;
        }


        /// <summary>
        /// Update indicator firmware based on detected hardware option card
        /// </summary>
        /// <param name="hardware">Hardware identification of both option card slots</param>
        public void UpdateHardwareInformation(string hardware)
        {

            // The value must contain a comma or a space between the two slot ids, and a comma
            // takes precedence. For example, "55,99" gives slot 1 "55" and slot 2 "99", and "61
            // FF" gives "61" and "FF". Everything after the first separator, including any
            // trailing characters, goes to slot 2.
            int splitPoint = hardware.Contains(",") ? hardware.IndexOf(",") : hardware.IndexOf(" ");

            string hardwareOptionSlot1 = hardware.Substring(0, splitPoint);
            OptionCardHardwareSlot1 = hardwareOptionSlot1;

            string hardwareOptionSlot2 = hardware.Substring(splitPoint + 1);
            OptionCardHardwareSlot2 = hardwareOptionSlot2;
        }
            
        /// <summary>
        /// Call post-connect verification commands as needed
        /// </summary>
        /// <param name="indicatorComm">Communications object</param>
        /// <returns>True if the post-connect verification succeeds.</returns>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            // Ignore any failure to retrieve the version...Give user a chance to download 
            // firmware and reset the indicator later
            try
            {
                this.LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
            }

            try
            {
                // The reply is expected as "HARDWARE=xx,yy". Only the prefix is removed before the
                // slots are split.
                string hardware = indicatorComm.GetData("HARDWARE\r", 0, 1000, true, true, Encoding.Default).Replace("HARDWARE=", string.Empty);
                UpdateHardwareInformation(hardware);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }

            return true;
        }

        /// <summary>
        /// Saves this object
        /// </summary>
        public bool Save()
        {
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            if (this.IsNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }

            return this.Save(this.Filename);
        }

        /// <summary>
        /// Saves this object
        /// </summary>
        /// <param name="filename">Filename to save as</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Recommended dispose order doesn't work")]
        public bool Save(string filename)
        {
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            bool letsContinue = false;
            FileStream fileStream = null;
            XmlTextWriter xmlWriter = null;

            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (File.Exists(filename + ".tmp"))
                {
                    File.Delete(filename + ".tmp");
                }

                fileStream = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(fileStream, Encoding.UTF8);

                StringBuilder configSB = new StringBuilder(32000);

                // Children write their text in the order they were added in CreateChildren, which
                // is also the order used for printing.
                foreach (IndicatorChildBase child in this.m_children)
                {
                    configSB.Append(child.Save());
                }

                // The hardware line goes last, after all setpoints, and is part of the hashed
                // text.
                configSB.Append(PARM_FOLLOWING_SETPOINTS + "=" + OptionCardHardwareSlot1 + "," + OptionCardHardwareSlot2 + Environment.NewLine);

                string configData = configSB.ToString();

                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement(HEADER_ROOT);

                xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", Support.AppVersion);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", this.IndicatorName);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", this.SoftwareRevision);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_HASH);
                // The hash is computed over exactly the text that is written into the Config
                // element below, which is what Load re-hashes.
                xmlWriter.WriteAttributeString("value", this.GenerateHash(configData));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CODFile");
                xmlWriter.WriteAttributeString("value", this.ProgramPath);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(configData);
                xmlWriter.WriteEndElement();

                // Custom data is written after Config and is not covered by the hash.
                this.SaveChildCustomPersist(xmlWriter);

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);

                this.Filename = filename;
                this.IsNew = false;
                this.m_isDirty = false;
                letsContinue = true;
            }
            finally
            {
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return letsContinue;
        }

        /// <summary>
        /// Gets all the configuration data from an indicator
        /// </summary>
        /// <param name="parent">Owning form</param>
        /// <param name="indicatorComm">Communications mechanism for this upload</param>
        /// <param name="beepOnComplete">Set to true to beep when this method completes, otherwise set to false</param>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // DUMPALL is read as UTF-8, while VERSION and HARDWARE use the system default
            // encoding.
            string configData = indicatorComm.GetData("DUMPALL\r", 0, 1000, false, true, Encoding.UTF8);

            // An empty dump leaves all settings unchanged, but a beep may still follow.
            if (configData.Length > 0)
            {
                // The firmware revision is read before parsing, and the dump's own version line
                // may still replace SoftwareRevision.
                this.LoadFirmwareRevision(indicatorComm);
                Dictionary<string, string> configDictionary = this.ParseConfigData(configData);
                this.LoadChildren(configDictionary);
                this.m_interfaceHandler.UpdateChild();
            }

            if (beepOnComplete)
            {
                // This beep is at 700 Hz for 800 ms. kernel32 exists on Windows only; elsewhere the
                // console bell sounds.
                try { Beep(700, 800); } catch (TypeLoadException) { Console.Write('\a'); }
            }
        }

        /// <summary>
        /// Gets the analog output collection
        /// </summary>
        public AnalogOutCollection AnalogOutputs { get; private set; }

        /// <summary>
        /// Gets the comm ports
        /// </summary>
        public CommPortCollection CommPorts { get; private set; }

        /// <summary>
        /// Gets the current filename
        /// </summary>
        public string CurrentFilename
        {
            get { return this.Filename; }
        }
        /// <summary>
        /// Gets the Digital Io
        /// </summary>
        public DigitalIo DigitalIo { get; private set; }

        /// <summary>
        /// Gets the ethernet port data
        /// </summary>
        public EthernetTcpData EthernetTcp { get; private set; }

        /// <summary>
        /// Gets the Fieldbus data
        /// </summary>
        public Fieldbus.Fieldbus Fieldbus { get; private set; }

        /// <summary>
        /// Gets the file date
        /// </summary>
        public string FileDate
        {
            get
            {
                // Until a load, import or save has happened, the text "Not saved" is shown.
                if (!this.IsNew)
                {
                    try
                    {
                        // This uses the file's creation time, not the time it was last written.
                        DateTime dt = File.GetCreationTime(this.Filename);

                        return dt.ToString();
                    }
                    catch
                    {
                        return string.Empty;
                    }
                }

                return "Not saved";
            }
        }

        /// <summary>
        /// Gets the main software revision of the indicator.
        /// </summary>
        public String FirmwareRevision { get; set; }

        /// <summary>
        /// Gets the general features collection
        /// </summary>
        public GeneralData GeneralFeatures { get; private set; }

        /// <summary>
        /// Gets the main help file name
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                string helpFilePath = Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;

                // The localized help file is chosen when it exists for the UI language. Otherwise
                // the "en" folder is used.
                if (File.Exists(Support.AppPath + "\\" + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME))
                {
                    helpFilePath = Support.AppPath + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;
                }

                return helpFilePath;
            }
        }

        /// <summary>
        /// Gets a flag set to true to ignore the check that determines if this object is in configuration mode.
        /// </summary>
        public bool IgnoreStreamCheck
        {
            get
            {
                // The configuration-mode check is never skipped for this indicator.
                return false;
            }
        }

        /// <summary>
        /// Gets the model name of the indicator
        /// </summary>
        public string IndicatorName { get; private set; }

        /// <summary>
        /// Gets an indication if this object is dirty or not
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool isDirty = false;

                foreach (IndicatorChildBase child in this.m_children)
                {
                    // The indicator is dirty if any child or the indicator itself has changed.
                    isDirty = isDirty || child.IsDirty;
                }

                return isDirty || this.m_isDirty;
            }
        }

        /// <summary>
        /// Gets the model number of the indicator
        /// </summary>
        public int ModelNumber
        {
            get
            {
                int modelNumber;

                // A model number that is missing or not numeric reads as 0.
                if (int.TryParse(this.m_modelNumber, NumberStyles.Integer, CultureInfo.CurrentCulture, out modelNumber))
                {
                    return modelNumber;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the option card hardware identification currently installed on slot 1
        /// </summary>
        public string OptionCardHardwareSlot1 { get; set; }

        /// <summary>
        /// Gets the option card hardware identification currently installed on slot 2
        /// </summary>
        public string OptionCardHardwareSlot2 { get; set; }

        /// <summary>
        /// Gets the program path of the CODX file associated with the system file
        /// </summary>
        public string ProgramPath { get; set; }

        /// <summary>
        /// Gets the scales data collection
        /// </summary>
        public ScalesDataCollection Scales { get; private set; }

        /// <summary>
        /// Gets the system config collection
        /// </summary>
        public SystemConfigData SystemConfig { get; private set; }

        /// <summary>
        /// Gets the scale general configuration
        /// </summary>
        public ScaleGeneralData ScalesGeneral { get; private set; }

        /// <summary>
        /// Gets the loadcell collection
        /// </summary>
        public LoadcellCollection Loadcell { get; private set; }

        /// <summary>
        /// Gets the loadcell assignment collection
        /// </summary>
        public LoadcellAssignmentData LoadcellAssignment { get; private set; }

        /// <summary>
        /// Gets the setpoint collection
        /// </summary>
        public SetpointCollection Setpoints { get; private set; }

        /// <summary>
        /// Gets the formatting data
        /// </summary>
        public FormattingData Formatting { get; private set; }

        /// <summary>
        /// Gets the USB port
        /// </summary>
        public UsbPort UsbPort { get; private set; }

        /// <summary>
        /// Gets user interface control
        /// </summary>
        public Control UserInterfaceControl
        {
            get { return this.m_interfaceHandler.UserInterfaceControl; }
        }
    }
}
