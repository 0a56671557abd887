// From 016_EVTADORRevolutionrev880v302/src/Indicator.cs (rev880 v3.02, the nearest model), namespace renamed: no rev882is part holds the model's Indicator; cut to the sections the v2 parts hold (no setpoints) and to their names (a dump is a Dictionary, DigitalIo). Its completion tone falls back to the console bell where kernel32 is missing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882is.v2.Analog;
using EVTADOR.Revolution.rev882is.v2.Base;
using EVTADOR.Revolution.rev882is.v2.Communications;
using EVTADOR.Revolution.rev882is.v2.DigitalIO;
using EVTADOR.Revolution.rev882is.v2.General;
using EVTADOR.Revolution.rev882is.v2.Network;
using EVTADOR.Revolution.rev882is.v2.Navigation;
using EVTADOR.Revolution.rev882is.v2.Scale;
using EVTADOR.Revolution.rev882is.v2.Stream;
using EVTADOR.Revolution.rev882is.v2.Ticket;

namespace EVTADOR.Revolution.rev882is.v2
{
    /// <summary>
    /// Indicator class to perform all Revolution functions, download, upload, and
    /// store and retrieve data.
    /// </summary>
    public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
    {
        #region Private Constants
        // Tags/Headers used to store and load configuration data from an external XML file.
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
        private const string HELP_FILE_NAME = "880Help.chm";
        /// <summary>
        /// ModelNumber falls back to this when the XML model number is missing or not an integer.
        /// </summary>
        private const int IND_MODEL_NUMBER = 880;
        /// <summary>
        /// Marks the end of the setpoint block in a dump. See ParseConfigData.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        private const string XML_FILENAME = "882is.v2.xml";
        #endregion

        #region Public Constants
        /// <summary>
        /// Analog output feature cards are set to 153 in the OptionCardHardware property
        /// </summary>
        public const string HARDWARE_ANALOG_OUTPUT = "153";

        /// <summary>
        /// Compact comm cards are set to 170 in the OptionCardHardware property
        /// </summary>
        public const string HARDWARE_COMPACT_COMM = "170";

        /// <summary>
        /// When no card is present, OptionCardHardware is set to 000
        /// </summary>
        public const string HARDWARE_NONE = "000";

        /// <summary>
        /// Relay output feature cards are set to 085 in the OptionCardHardware property
        /// </summary>
        public const string HARDWARE_RELAY_CARD = "085";
        #endregion

        #region Private Variables
        private string _commVerifyCommand = string.Empty;
        private string _commVerifyPattern = string.Empty;
        private AnalogOutCollection _analogOutputs;
        private List<IndicatorChildBase> _children;
        private CommPortCollection _commPorts;
        private DigitalIO.DigitalIO _digitalIO;
        private bool _disposed;
        private EthernetTCPData _ethernetTCP;
        private string _filename = string.Empty;
        private GeneralData _general;
        // used to provide UI capability and data storage between the UI and the model class data
        private InterfaceHandler _interfaceHandler;
        private bool _isDirty;
        private bool _isInitialized;
        private bool _isNew = true;
        private string _modelName;
        private string _modelNumber;
        private string _oldRevolutionVersion = string.Empty;
        private string _softwareRev = string.Empty;
        private ScaleData _scales;
        private StreamData _streamData;
        private StreamFormatCollection _streamFormats;
        private TicketCollection _tickets;
        #endregion

        #region Public Events
        public event ChildObjectChangeEventHandler ChildObjectChange;
        public event LoadErrorEventHandler LoadError;
        #endregion

        #region External DLLs
        [DllImport("kernel32.dll", EntryPoint = "Beep")]
        private static extern bool Beep(int freq, int dur);
        #endregion

        #region Public Constructors
        /// <summary>
        /// Constructs a class and loads the instantiated collections with the required
        /// Revolution data.
        /// </summary>
        public Indicator()
        {
            // The placeholder name is never used for writing, because _isNew stays true until a
            // Load, Import or Save.
            _filename = "(New File)";
            CreateChildren();
            // Stays HARDWARE_NONE until PostConnectVerification reads the card from a connected
            // indicator.
            OptionCardHardware = HARDWARE_NONE;
        }
        #endregion

        #region IChildPrint Members
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            // Add each child block
            foreach (IndicatorChildBase ticketData in _children)
            {
                // Children are printed in _children order. The capacity is only a starting size,
                // not a limit.
                sb.Append(((IChildPrint)ticketData).GetPrintData(pc));
            }

            return sb.ToString();
        }
        #endregion

        #region IDisposable Members
        void IDisposable.Dispose()
        {
            Dispose();
        }
        #endregion

        #region IIndicator Members

        /// <summary>
        /// Is the indicator connected and in configuration mode
        /// </summary>
        /// <param name="indicatorComm">Communication interface to the indicator.</param>
        /// <returns>True if the indicator is connected and in configuration mode.</returns>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // True only when the link is up and the command is not accepted.
            return indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX");
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initialize all of the collections needed to track the associated Revolution
        /// features.
        /// </summary>
        private void CreateChildren()
        {
            string xmlFilename = Path.Combine(Support.AppPath, XML_FILENAME);

            try
            {
                _children = new List<IndicatorChildBase>();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlFilename);
                // Model name, number, revision and the verify settings are read before any child
                // is built, because each child is constructed with a reference to this indicator.
                LoadMyData(xmlDoc);

                _scales = new ScaleData(xmlDoc, this);
                // The order children are added here sets the order of the saved Config text and of
                // the printed output.
                _children.Add(_scales);
                _general = new GeneralData(xmlDoc, this);
                _children.Add(_general);
                _digitalIO = new DigitalIO.DigitalIO(xmlDoc, this);
                _children.Add(_digitalIO);
                _commPorts = new CommPortCollection(xmlDoc, this);
                _children.Add(_commPorts);
                _streamFormats = new StreamFormatCollection(xmlDoc, this);
                _children.Add(_streamFormats);
                _tickets = new TicketCollection(xmlDoc, this);
                _children.Add(_tickets);
                _streamData = new StreamData(xmlDoc, this);
                _children.Add(_streamData);
                _analogOutputs = new AnalogOutCollection(xmlDoc, this);
                _children.Add(_analogOutputs);
                _ethernetTCP = new EthernetTCPData(xmlDoc, this);
                _children.Add(_ethernetTCP);
            }
            catch (Exception ex)
            {
                // Any failure while building the children, not only a missing file, is reported as
                // a FileNotFoundException that names the XML file.
                throw new FileNotFoundException(
                    "XML Data File is missing or corrupt", xmlFilename, ex);
            }
        }
        /// <summary>
        /// Builds the integrity hash stored in the ConfigHash header. The string is hashed as
        /// UTF-16 bytes with SHA-1, and each byte is written in decimal without padding and
        /// followed by a space. For example, bytes 10 and 255 become "10 255 ". Changing the
        /// encoding, the algorithm or this format makes every previously saved file fail the check
        /// in Load.
        /// </summary>
        private string GenerateHash(string ContentString)
        {
            // Create a hash value for the string
            byte[] contentData = new UnicodeEncoding().GetBytes(ContentString);

            using (SHA1Managed sha1 = new SHA1Managed())
            {
                byte[] hashCode = sha1.ComputeHash(contentData);

                // convert resulting data to string format
                StringBuilder hexString = new StringBuilder();
                foreach (byte b in hashCode)
                {
                    hexString.Append(b.ToString());
                    hexString.Append(" ");
                }
                return hexString.ToString();
            }
        }

        /// <summary>
        /// Get the attribute value based on the xpath and the attribute to return.
        /// </summary>
        /// <param name="xmlDoc">The xml document containing the data</param>
        /// <param name="Xpath">The xpath to the node</param>
        /// <param name="attrName">Name of the attribute to return.</param>
        /// <returns>The value of the attribute.</returns>
        private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
        {
            // Returns an empty string when the node or the attribute is absent. The attribute name
            // is matched case-sensitively.
            XmlNode currentNode = xmlDoc.SelectSingleNode(Xpath);  
            if (currentNode != null && currentNode.Attributes.Count > 0)
            {
                for (int i = 0; i < currentNode.Attributes.Count; i++)
                {
                    XmlAttribute attr = currentNode.Attributes[i];
                    if (attrName == attr.Name)
                    {
                        return attr.Value;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Register for any child changes for event notification
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments appropriate for this event.</param>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            // trigger our own event.

            if (ChildObjectChange != null)
            {
                // Re-raised with this indicator as sender and empty arguments, so listeners never
                // see the handler or the original arguments.
                ChildObjectChange(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Returns the load-error flag from the custom-persist children. It returns false when no
        /// CustomData/Data element exists.
        /// </summary>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool loadErrors = false;

            XmlElement customNode = (XmlElement)(xmlDoc.SelectSingleNode(string.Format(
                System.Globalization.CultureInfo.InvariantCulture, "//{0}/{1}",
                CUSTOM_DATA_ROOT, CUSTOM_DATA)));

            if (customNode != null)
            {
                string data = customNode.InnerXml;

                for (int childNumber = 0; childNumber < _children.Count; childNumber++)
                {
                    if (_children[childNumber].GetType().GetInterface("IChildCustomPersist") != null)
                    {
                        // Every custom-persist child receives the whole inner XML of the Data
                        // element. The flag is reassigned for each child, so the value returned
                        // comes from the last such child.
                        loadErrors = ((IChildCustomPersist)_children[childNumber]).CustomLoad(data);
                    }
                }
            }
            return loadErrors;
        }
        /// <summary>
        /// Each child reads its own keys from the shared dictionary. Keys a child does not ask for
        /// are ignored.
        /// </summary>
        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            _general.Load(configDictionary);
            _commPorts.Load(configDictionary);
            _digitalIO.Load(configDictionary);
            _scales.Load(configDictionary);         
            _streamFormats.Load(configDictionary);
            _tickets.Load(configDictionary);
            _streamData.Load(configDictionary);
            _analogOutputs.Load(configDictionary);
            _ethernetTCP.Load(configDictionary);
        }

        /// <summary>
        /// Read the firmware revision from an actual indicator.
        /// </summary>
        /// <param name="indicatorComm">Reference to the indicator communication
        /// object to use to connect with the indicator.</param>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                string fwRev = indicatorComm.GetData("VERSION", true, true);
                if (fwRev.Length > 0)
                {
                    // Removes CR, LF and the echoed "VERSION" token. An empty response leaves the
                    // previous FirmwareRevision unchanged.
                    FirmwareRevision = fwRev.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
                }
            }           
        }
        /// <summary>
        /// Missing elements leave these values as empty strings.
        /// </summary>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            _modelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            _modelNumber = GetAttributeValue(xmlDoc, "//Revolution/ModelNbr", "Number");
            _softwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            _commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            _commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");

        }
        /// <summary>
        /// Break dump data into a dictionary of parameter/value pairs.
        /// </summary>
        /// <param name="configData">The raw dump data.</param>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            // Lines end at CR once every LF has been removed. Lines without "=" are skipped. The
            // parameter is trimmed, but the value keeps its spaces and any further "=" characters,
            // because only the first "=" splits the line.
            const char parameterEndChar = '\r';
            const string removeString = "\n";
            const string separatorChar = "=";

            // break the incoming string into usable variables
            string[] allconfigs = configData.Replace(removeString, string.Empty).Split(parameterEndChar);
            Dictionary<string, string> _configDictionary = new Dictionary<string, string>();

            string parameter;
            string setpoint;
            string value;
            setpoint = string.Empty;
            string revVersionLabel = Constants.RevolutionLabel;
            string indVersionLabel = Constants.IndVersionLabel;

            foreach (string oneConfig in allconfigs)
            {
                // split the string at the separator character
                int separatorPos = oneConfig.IndexOf(separatorChar);

                // if there was a location for the separator, its a valid string to process
                if (separatorPos != -1)
                {
                    // get the parameter string
                    parameter = oneConfig.Substring(0, separatorPos).Trim();
                    // get the value string
                    value = oneConfig.Substring(separatorPos + 1);

                    // append the setpoint number to the parameters following a SETPOINT entry
                    // (cleared again at the HARDWARE string), the setpoints are always structured
                    // the same so this always gives a unique dictionary key.

                    if (parameter == PARM_FOLLOWING_SETPOINTS)
                    {
                        // HARDWARE is checked before SETPOINT so the HARDWARE key itself, and
                        // everything after it, gets no setpoint suffix.
                        setpoint = string.Empty;
                    }
                    if (parameter == "SETPOINT")
                    {
                        // From here on every key gets "#" and the setpoint value appended until
                        // the next SETPOINT or HARDWARE. For example, "SETPOINT=2" followed by
                        // "KIND=GROSS" stores the key "KIND#2". The SETPOINT line itself is not
                        // stored.
                        setpoint = "#" + value;
                    }
                    else if (parameter == revVersionLabel)
                    {
                        // The two version labels set fields only and are not added to the
                        // dictionary.
                        _oldRevolutionVersion = value;
                    }
                    else if (parameter == indVersionLabel)
                    {
                        // A dump overwrites SoftwareRevision. That value is written to the
                        // IndicatorVersion header on save and is compared against it by Load.
                        _softwareRev = value;
                    }
                    else if (parameter.IndexOf("WDGT") > -1)
                    {
                        // Commas inside WDGT values are stored as "~".
                        value = value.Replace(",", "~");
                        // Dictionary.Add throws ArgumentException on a duplicate key, so a
                        // dump that repeats a parameter outside a distinct setpoint block fails
                        // the whole parse.
                        _configDictionary.Add(parameter + setpoint, value);
                    }
                    else
                    {
                        Trace.WriteLine("Done: " + parameter + setpoint + " | " + value);
                        _configDictionary.Add(parameter + setpoint, value);
                    }
                }
            }
            return _configDictionary;
        }
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            StringBuilder persistData = new StringBuilder(32000);
            foreach (IndicatorChildBase child in _children)
            {
                if (child.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    persistData.Append(((IChildCustomPersist)child).CustomSave());
                }
            }

            try
            {
                // The CustomData section is written only when some child returned data.
                // LoadChildCustomPersist treats a missing section as nothing to load.
                if (persistData.Length > 0)
                {
                    string data = persistData.ToString();

                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    // WriteRaw inserts the child data without escaping, so it must be a
                    // well-formed XML fragment, or the saved file cannot be reloaded.
                    xmlWriter.WriteRaw(data);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception e)
            {
                // A failure here is only traced. The rest of the document is still closed
                // normally.
                Trace.WriteLine("Error storing custom data: " + e.ToString());   
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Convert an external dumpall document to a current indicator configuration.
        /// If there are no errors, then the new data has been uploaded to the
        /// configuration in memory.  If there are errors, it is up to the host to
        /// report the errors.
        /// </summary>
        /// <param name="dumpAllData">The data to load configuration data from.</param>
        public void Convert(string dumpAllData)
        {
            if (!_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // An empty dump changes nothing and does not notify the UI.
            if (dumpAllData.Length > 0)
            {
                Dictionary<string, string> configDictionary = ParseConfigData(dumpAllData);
                LoadChildren(configDictionary);
                // Refreshes the editing screens from the newly loaded data.
                _interfaceHandler.UpdateChild();
            }
        }
        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                // After disposal the collection properties return null, and IsDirty and
                // GetPrintData cannot enumerate children.
                _children = null;
                _tickets = null;
                _general = null;
                _digitalIO = null;
                _commPorts = null;
                _scales = null;
                _streamData = null;
                _analogOutputs = null;
                _ethernetTCP = null;

                if (_interfaceHandler != null)
                {
                    // The handler is unsubscribed before it is disposed, so no ChildObjectChange
                    // is raised during or after disposal.
                    _interfaceHandler.ChildChange -= InterfaceHandler_ChildChange;
                    _interfaceHandler.Dispose();
                    _interfaceHandler = null;
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Force the download of current configuration data to the indicator.
        /// </summary>
        /// <param name="parentForm">Reference to the parent UI form to use to contain
        /// any dialogs that must be displayed.</param>
        /// <param name="indicatorComm">Reference to the indicator communication
        /// object to use to connect with the indicator.</param>
        /// <param name="errorStack">Reference to the stack object to track errors.</param>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack,
            bool msgOnComplete)
        {
            if (!_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // The dialog is modal, so the call returns only after the download dialog closes.
            using (DownloadForm dlg = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                dlg.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Import data from a simple text file into the configuration contained in this class.
        /// Data is not saved to an external file.
        /// </summary>
        /// <param name="importFilename">Filename to import data from</param>
        /// <returns>Import Data</returns>
        public bool Import(string importFilename)
        {
            if (!File.Exists(importFilename))
            {
                throw new FileNotFoundException();
            }
            XmlDocument xmlDoc = null;
            string fileText = string.Empty;
            if (string.Compare(Path.GetExtension(importFilename), ".rev", true,
                CultureInfo.CurrentCulture) == 0)
            {
                // load the xml file
                xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while the file is
                // parsed.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(importFilename);
                XmlElement importNode =
                    (XmlElement)(xmlDoc.SelectSingleNode("//Indicator/Config"));
                if (importNode != null)
                {
                    // A .rev import takes the Config text without the revision, model or hash
                    // checks that Load performs.
                    fileText = importNode.InnerText;
                }
            }
            else if (string.Compare(Path.GetExtension(importFilename), ".txt", true,
                CultureInfo.CurrentCulture) == 0)
            {
                // For any extension other than .rev or .txt, fileText stays empty, and the
                // children are loaded from an empty dictionary.
                fileText = File.ReadAllText(importFilename);
            }
            Dictionary<string, string> configDictionary = ParseConfigData(fileText);
            LoadChildren(configDictionary);
            if (xmlDoc != null)
            {
                LoadChildCustomPersist(xmlDoc);
            }
            // A later Save() writes XML to this imported path, even when it was a .txt file.
            _filename = importFilename;
            _isNew = false;
            // Imported data counts as unsaved, unlike Load, which clears the flag.
            _isDirty = true;
            _interfaceHandler.UpdateChild();
            return true;
        }

        /// <summary>
        /// Instantiate the classes parent and child class references.
        /// </summary>
        /// <param name="parentForm">Reference to the parent form object.</param>
        /// <param name="navigationHost">Reference to the navigation host object.</param>
        /// <param name="childHost">Reference to the UI parent for child HMIs</param>
        public void Initialize(Form parentForm, INavigationHost navigationHost,
            Control childHost)
        {
            _interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost,
                childHost);

            // Child changes are re-raised through ChildObjectChange.
            _interfaceHandler.ChildChange += InterfaceHandler_ChildChange;
            // Load, Save, Convert, Upload, DownloadAll and GetPrintData throw until this flag is
            // set.
            _isInitialized = true;
        }

        /// <summary>
        /// Bind external data to the class.
        /// </summary>
        /// <param name="filename">File name to use for creating configuration data</param>
        public bool Load(string filename)
        {
            if (!_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            bool continueLoad = true;

            // load the xml file
            xmlDoc.Load(filename);

            // check the revolution version that was used to build the file, warn
            // user if its not this build
            if (((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/Revision"))).Attributes["value"].Value.Trim() != Support.AppVersion)
            {
                // Each check asks the LoadError subscriber whether to continue. With no
                // subscriber, continueLoad stays true and the load goes on despite a mismatch,
                // including a hash mismatch.
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();
                    e.ErrorType = LoadErrors.AssemblyVersion;
                    LoadError(this, e);
                    continueLoad = e.Continue;
                }
            }

            if (!continueLoad)
            {
                return false;
            }
            // check the build date, warn the user if its not the same as this build.
            if (((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion"))).Attributes["value"].Value.Trim() != this.SoftwareRevision)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();
                    e.ErrorType = LoadErrors.IndicatorVersion;
                    LoadError(this, e);
                    continueLoad = e.Continue;
                }
            }
            if (!continueLoad)
            {
                return false;
            }
            // check the indicator the file was configured with, warn the user if its
            // not the same as this model.
            if (((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/IndicatorModel"))).Attributes["value"].Value.Trim() != this.IndicatorName)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();
                    e.ErrorType = LoadErrors.IndicatorType;
                    LoadError(this, e);
                    continueLoad = e.Continue;
                }
            }
            if (!continueLoad)
            {
                return false;
            }
            // Check the data validity.
            string sourceHash = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/ConfigHash"))).Attributes["value"].Value.Trim();
            string configData = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/Config"))).InnerText;
            // The trailing space that GenerateHash always adds is trimmed here, and the stored
            // attribute was trimmed above. The Config text was written with WriteString and is
            // read back through InnerText, so escaped characters come back to the same string that
            // was hashed on save.
            if (GenerateHash(configData).Trim() != sourceHash)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();
                    e.ErrorType = LoadErrors.HashValue;
                    LoadError(this, e);
                    continueLoad = e.Continue;
                }
            }
            if (!continueLoad)
            {
                return false;
            }
            Dictionary<string, string> configDictionary = ParseConfigData(configData);
            LoadChildren(configDictionary);
            // Custom data is loaded after the dictionary so it is applied on top of the parsed
            // settings.
            LoadChildCustomPersist(xmlDoc);
            // update class members
            _filename = filename;
            _isNew = false;
            // The data in memory now matches the file, so the instance is not dirty.
            _isDirty = false;
            _interfaceHandler.UpdateChild();
            return true;
        }


        /// <summary>
        /// Any verification that needs to take place once the comm port can talk to
        /// the indicator. Sets up flags, values, etc. to indicate that the indicator
        /// is ready to talk to. Initially, this just checks the firmware version.
        /// </summary>
        /// <param name="indicatorComm">Reference to the indicator communication
        /// object to use to connect with the indicator.</param>
        /// <returns>True for pass, false for fail</returns>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                // The two reads are in separate try blocks so a failed firmware read does not stop
                // option card detection.
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
                // we dont really cae if this does not work.
            }
            // determine what option card is installed
            try
            {
                string hardwareString;
                // The hardware string replaces the HARDWARE_NONE default set in the constructor
                // and is compared with the HARDWARE_* constants.
                hardwareString = indicatorComm.GetData("HARDWARE\r", 0, true, true);
                // Only the "HARDWARE=" prefix is removed. The rest of the response is kept as
                // returned.
                hardwareString = hardwareString.Replace("HARDWARE=", string.Empty);
                OptionCardHardware = hardwareString;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
                // we dont really cae if this does not work.
            }
            // Always reports success. Both reads swallow their failures.
            return true;
        }

        /// <summary>
        /// Update the currently loaded file with new data.
        /// </summary>
        /// <returns>True for success, False if an error occurs.</returns>
        public bool Save()
        {
            if (!_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // A new indicator still has the "(New File)" placeholder name, so Save(string) must be
            // called first.
            if (_isNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }
            return Save(_filename);
        }
        public bool Save(string filename)
        {
            if (!_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            bool retVal = false;

            FileStream xmlFS = null;
            XmlTextWriter xmlWriter = null;

            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (File.Exists(filename + ".tmp"))
                {
                    File.Delete(filename + ".tmp");
                }

                xmlFS = new FileStream(filename + ".tmp", FileMode.CreateNew,
                    FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(xmlFS, Encoding.UTF8);

                // get data from each data block and add it to our buffer
                StringBuilder configData = new StringBuilder(32000);
                // Config text is the children's Save output concatenated in _children order, the
                // order set in CreateChildren.
                foreach (IndicatorChildBase theTickets in _children)
                {
                    configData.Append(theTickets.Save());
                }

                string configDataString = configData.ToString();

                // Write the header data
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement(HEADER_ROOT);
                xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", Support.AppVersion);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", this.IndicatorName);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", this._softwareRev);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_HASH);
                // The hash covers only the Config text. The headers and the CustomData section are
                // not included in it.
                xmlWriter.WriteAttributeString("value", GenerateHash(configDataString));
                xmlWriter.WriteEndElement();

                // Write the rest of the data.
                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                // WriteString escapes markup characters, and Load undoes this through InnerText.
                xmlWriter.WriteString(configDataString);
                xmlWriter.WriteEndElement();
                SaveChildCustomPersist(xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);

                // update class members
                _filename = filename;

                // flag that we were successful.
                _isNew = false;
                _isDirty = false;
                // This is reached only when nothing threw. Exceptions propagate after the finally
                // block, so a call either returns true or throws.
                retVal = true;
            }
            finally
            {
                // close the writer
                if (xmlWriter != null)
                {
                    // Closing the writer also closes the stream, so the second Close has nothing
                    // left to do. It only matters when the writer was never created.
                    xmlWriter.Close();
                }

                // close the file
                if (xmlFS != null)
                {
                    xmlFS.Close();
                }
                if (!retVal && File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");
            }

            return retVal;
        } 
        /// <summary>
        /// Upload the indicator configuration to update this classes configuration data.
        /// </summary>
        /// <param name="parent">Parent UI Form to use for modal dialogs.</param>
        /// <param name="indicatorComm">Reference to the indicator communication
        /// object to use to connect with the indicator.</param>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // The dump is parsed only when something came back. The beep below sounds even if
            // nothing did.
            String allConfigs = indicatorComm.SendRawCommand("dumpall\r", 0, false, true, 2500);
            if (allConfigs.Length > 0)
            {
                // The firmware revision is refreshed only after a non-empty dump.
                LoadFirmwareRevision(indicatorComm);
                Dictionary<string, string> configDictionary = ParseConfigData(allConfigs);
                LoadChildren(configDictionary);
                _interfaceHandler.UpdateChild();
            }
            if (beepOnComplete)
            {
                // Win32 Beep at 700 Hz for 800 ms; kernel32 exists on Windows only, elsewhere the
                // console bell sounds.
                try { Beep(700, 800); } catch (TypeLoadException) { Console.Write('\a'); }
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Return the analog output collection for upload /download management.
        /// </summary>
        public AnalogOutCollection AnalogOutputs
        {
            get { return _analogOutputs; }
        }

        public CommPortCollection CommPorts
        {
            get { return _commPorts; }
        }

        /// <summary>
        /// Gets the verification command issued after a connection to an indicator is made. 
        /// </summary>
        public string CommVerifyCommand
        {
            get { return _commVerifyCommand; }
        }

        /// <summary>
        /// Gets the string expected as a response to the verification command issued after
        /// a connection to an indicator is made. 
        /// </summary>
        public string CommVerifyPattern
        {
            get { return _commVerifyPattern; }
        }
        /// <summary>
        /// Return the filename of the loaded data.
        /// </summary>
        public string CurrentFilename
        {
            get { return _filename; }
        }

        /// <summary>
        /// Return the Digital IO collection for upload /download management.
        /// </summary>
        public DigitalIO.DigitalIO DigitalIo
        {
            get { return _digitalIO; }
        }

        /// <summary>
        /// Return the Ethernet TCP collection for upload /download management.
        /// </summary>
        public EthernetTCPData EthernetTCP
        {
            get { return _ethernetTCP; }
        }

        /// <summary>
        /// Return the date in the XML file format.
        /// </summary>
        public string FileDate
        {
            get
            {
                DateTime s;
                string sFileDate;
                // The creation time is read only for a file that was loaded or saved. If reading
                // it fails, an empty string is returned.
                if (!_isNew)
                {
                    try
                    {
                        s = File.GetCreationTime(_filename);
                        sFileDate = s.ToString();
                    }
                    catch
                    {
                        sFileDate = string.Empty;
                    }
                }
                else
                {
                    return "Not saved";
                }
                return sFileDate;
            }
        }

        /// <summary>
        /// Get or set the filename to be used for saving data.
        /// </summary>
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public String FirmwareRevision { get; set; }

        /// <summary>
        /// Return the general data collection for upload /download management.
        /// </summary>
        public GeneralData GeneralFeatures
        {
            get { return _general; }
        }

        /// <summary>
        /// Get the path to the help file based on the language setting
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                string filepath = Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;

                // Uses the help file under the UI culture's two-letter language folder if it
                // exists, otherwise the "en" folder.
                if (File.Exists(Support.AppPath + "\\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME))
                {
                    filepath = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;
                }
                return (filepath);
            }
        }

        /// <summary>
        /// Some indicators output streams dont need to be checked because there is always
        /// data being output.
        /// </summary>
        public bool IgnoreStreamCheck
        {
            get { return false; }
        }

        public string IndicatorName
        {
            get { return _modelName; }
        }

        /// <summary>
        /// See if the data in this class is in need of being saved.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool isClassDirty = false;

                // see if any of the child collections have changed
                foreach (IndicatorChildBase ticketData in _children)
                {
                    // Once a dirty child is found, || skips asking the remaining children.
                    isClassDirty = isClassDirty || ticketData.IsDirty;
                }

                // compare child class status with parent status.
                return isClassDirty || _isDirty;
            }
        }

        /// <summary>
        /// See if the data has been saved or not
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
        }

        /// <summary>
        /// The report indicator model number based on the report line sent by the indicator
        /// for the current format setting.
        /// </summary>
        public int ModelNumber
        {
            get
            {
                // a helpful property to have around, handle if the indicator does not
                // report its model number
                int retVal;
                // GetAttributeValue returns an empty string for a missing attribute, which fails
                // to parse and gives IND_MODEL_NUMBER.
                if (Int32.TryParse(this._modelNumber,
                    NumberStyles.Integer, CultureInfo.CurrentCulture, out retVal))
                {
                    return retVal;
                }
                return IND_MODEL_NUMBER;
            }
        }

        public string OldRevolutionVersion
        {
            get { return _oldRevolutionVersion; }
        }

        /// <summary>
        /// What is the option card hardware for Revolution
        /// </summary>
        public String OptionCardHardware { get; set; }

        /// <summary>
        /// Return the scales data collection for upload /download management.
        /// </summary>
        public ScaleData Scale
        {
            get { return _scales; }
        }

        /// <summary>
        /// Return the date in the XML file format. Might be a build / release number, but
        /// cant always count on that.
        /// </summary>
        public string SoftwareRevision
        {
            get { return _softwareRev; }
            set { _softwareRev = value; }
        }

        /// <summary>
        /// Allow access to stream data configuration.
        /// </summary>
        public StreamData StreamData
        {
            get { return _streamData; }
        }

        /// <summary>
        /// Return the stream format collection for upload /download management.
        /// </summary>
        public StreamFormatCollection StreamFormats
        {
            get { return _streamFormats; }
        }

        /// <summary>
        /// Return the ticket configuration collection for upload /download management.
        /// </summary>
        public TicketCollection Tickets
        {
            get { return _tickets; }
        }

        /// <summary>
        /// Return the user interface control.
        /// </summary>
        public Control UserInterfaceControl
        {
            get { return _interfaceHandler.UserInterfaceControl; }
        }
        #endregion
    }
}
