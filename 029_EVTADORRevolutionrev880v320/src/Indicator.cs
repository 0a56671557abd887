/*
 * Holds one editable configuration for an 880 indicator model and moves it between an XML
 * definition file, saved project files, plain-text imports and a connected indicator. Construction
 * reads the definition file beside the application and builds a fixed set of child objects from
 * it, covering scales, general data, digital I/O, ports, stream formats, tickets, stream data,
 * setpoints, analog outputs, Ethernet and databases. Every configuration source is reduced to
 * key=value text, which ParseConfigData turns into one dictionary that LoadChildren hands to each
 * child. Saving runs the other way: each child's text is concatenated, an SHA-1 hash of it is
 * stored in a header, and the result is written through a temporary file. Initialize must be
 * called before the print, load, save, convert, upload and download members; it creates the
 * interface handler whose change event is re-raised as ChildObjectChange.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using Lassalle.Flow;
using System.Runtime.InteropServices;
using System.Collections;
using EVTADOR.Revolution.rev880.v320.Scale;
using EVTADOR.Revolution.rev880.v320.Base;
using EVTADOR.Revolution.rev880.v320.Navigation;
using EVTADOR.Revolution.rev880.v320.Ticket;
using EVTADOR.Revolution.rev880.v320.Communications;
using EVTADOR.Revolution.rev880.v320.DigitalIO;
using EVTADOR.Revolution.rev880.v320.Setpoints;
using EVTADOR.Revolution.rev880.v320.Analog;
using EVTADOR.Revolution.rev880.v320.General;
using EVTADOR.Revolution.rev880.v320.Stream;
using EVTADOR.Revolution.rev880.v320.Network;

namespace EVTADOR.Revolution.rev880.v320
{
    public class Indicator : IIndicator2, IDisposable, IChildPrint
    {
        private const string CONFIG_DATA_TAG = "Config";
        private const string CUSTOM_DATA = "Data";
        private const string CUSTOM_DATA_ROOT = "CustomData";
        private const string DEFAULT_HELP_PATH = @"en";
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_ROOT = "Indicator";
        private const string HELP_FILE_NAME = "880Help.chm";
        private const int IND_MODEL_NUMBER = 880;
        /// <summary>
        /// Config key that clears the setpoint number suffix while parsing and carries the option
        /// card hardware code; Save writes it as the final line.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        /// <summary>
        /// Definition file that CreateChildren reads from Support.AppPath to build every child
        /// object.
        /// </summary>
        private const string XML_FILENAME = "880.v320.xml";

        private string _commVerifyCommand = string.Empty;
        private string _commVerifyPattern = string.Empty;
        private string _filename = string.Empty;
        /// <summary>
        /// Stays true until Load, Import or Save succeeds; while true, Save() throws and FileDate
        /// returns "Not saved".
        /// </summary>
        private bool _isNew = true;
        /// <summary>
        /// Set only when parsed config text contains the Revolution label key; that key is kept out
        /// of the dictionary.
        /// </summary>
        private string _oldRevolutionVersion = string.Empty;
        private string _modelName;
        private string _modelNumber;
        /// <summary>
        /// Starts as the ModelRev Version attribute of the definition file; ParseConfigData
        /// overwrites it when the config text holds the indicator version key, and Load compares a
        /// file's IndicatorVersion against whatever value is current at that moment.
        /// </summary>
        private string _softwareRev = string.Empty;
        private string m_optionCardHardware;

        /// <summary>
        /// Three-digit hardware codes compared against OptionCardHardware; HARDWARE_NONE is the
        /// value used when no HARDWARE key is parsed.
        /// </summary>
        public const string HARDWARE_ANALOG_OUTPUT = "153";
        public const string HARDWARE_COMPACT_COMM = "170";
        public const string HARDWARE_DIO_CARD = "032";
        public const string HARDWARE_24VDIO_CARD = "033";
        public const string HARDWARE_NONE = "000";
        public const string HARDWARE_RELAY_CARD = "085";
        public const string HARDWARE_DUAL_SERIAL_CARD = "097";
        /// <summary>
        /// Creation order here sets the order of print output, saved config text and include file
        /// text.
        /// </summary>
        private List<IndicatorChildBase> _children;
        private InterfaceHandler _interfaceHandler;
        private CommPortCollection _commPorts;
        private DigitalIoCollection _digitalIO;
        private EthernetTCPData _ethernetTCP;
        private GeneralData _general;
        private ScaleData _scales;
        private SetpointCollection _setpoints;
        private StreamData _streamData;
        private bool _disposed = false;
        /// <summary>
        /// Set only by Initialize; the guarded public members throw ApplicationException while it
        /// is false.
        /// </summary>
        private bool _isInitialized = false;
        private AnalogOutCollection _analogOutputs;
        private StreamFormatCollection _streamFormats;
        private Revolution.rev880.v320.Database.DatabaseCollection m_databases;
        /// <summary>
        /// Import sets this, while Load and Save clear it; IsDirty combines it with the children's
        /// own flags.
        /// </summary>
        private bool _isDirty = false;

        /// <summary>
        /// Building the children here means a missing or unreadable definition file surfaces as
        /// FileNotFoundException from the constructor; the placeholder name is what Filename and
        /// CurrentFilename report until a load or save.
        /// </summary>
        public Indicator()
	    {
            _filename = "(New File)";
            OptionCardHardware = HARDWARE_NONE;
            CreateChildren();    
	    }


        /// <summary>
        /// Raised with this indicator as sender whenever the interface handler reports a child
        /// change.
        /// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange;
        /// <summary>
        /// Raised by Load once for each failed header check; the handler's Continue value decides
        /// whether loading goes on, and with no subscribers the checks are skipped entirely.
        /// </summary>
        public event LoadErrorEventHandler LoadError;

        #region IChildPrint
        /// <summary>
        /// Concatenates each child's print text in _children order; the StringBuilder capacity is
        /// only its starting size, not a limit.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }

            StringBuilder printData = new StringBuilder(EVTADOR.Revolution.rev880.v320.Base.IndicatorChildBase.MaxPrintLength);

            foreach (IndicatorChildBase child in _children)
            {
                // Each child has to implement IChildPrint, otherwise this cast throws
                // InvalidCastException.
                printData.Append(((IChildPrint)child).GetPrintData(pc));
            }

            return printData.ToString();
        }
        #endregion

        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, KNIX is sent only when connected; config mode is
        /// reported when SendCommand returns false for that command.
        /// </summary>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            return (indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX"));
        }

        //Commands Supported: KNIX

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern bool Beep(int freq, int dur);

        #region IIndicator Members

        #region Private
        /// <summary>
        /// Replaces _children first, then loads the header values and constructs each child from
        /// the same XmlDocument. Any exception, including one from a child constructor, is rethrown
        /// as FileNotFoundException carrying the original as inner exception, so a failure part-way
        /// leaves a partly filled list.
        /// </summary>
        private void CreateChildren()
        {
            string filename = Path.Combine(Support.AppPath, Indicator.XML_FILENAME);
            
            try
            {
                _children = new List<IndicatorChildBase>();

                // load the xml
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filename);
                // Header values are read before the children are created.
                LoadMyData(xmlDoc);

                _scales = new ScaleData(xmlDoc, this);
                _children.Add(_scales);

                _general = new GeneralData(xmlDoc, this);
                _children.Add(_general);

                _digitalIO = new DigitalIoCollection(xmlDoc, this);
                _children.Add(_digitalIO);

                _commPorts = new CommPortCollection(xmlDoc, this);
                _children.Add(_commPorts);
                
                _streamFormats = new StreamFormatCollection(xmlDoc, this);
                _children.Add(_streamFormats);
                
                // Goes through the property because Tickets has a private setter rather than a
                // backing field.
                Tickets = new TicketCollection(xmlDoc, this);
                _children.Add(Tickets);
                
                _streamData = new StreamData(xmlDoc, this);
                _children.Add(_streamData);

                _setpoints = new SetpointCollection(xmlDoc, this);
                _children.Add(_setpoints);

                _analogOutputs = new AnalogOutCollection(xmlDoc, this);
                _children.Add(_analogOutputs);

                _ethernetTCP = new EthernetTCPData(xmlDoc, this);
                _children.Add(_ethernetTCP);

                // Database children come from a static factory method rather than a constructor.
                m_databases = Revolution.rev880.v320.Database.DatabaseCollection.Create(xmlDoc, this);
                _children.Add(m_databases);
            }
            catch (Exception ex)
            {
                throw new FileNotFoundException("XML Data File is missing or corrupt", filename, ex);
            }
        }

        /// <summary>
        /// Encodes the text as UTF-16 little-endian bytes, hashes them with SHA-1 and writes each
        /// of the 20 hash bytes as an unpadded decimal number followed by a space. Example: bytes
        /// 0x0A, 0xFF give "10 255 ". The trailing space is why Load trims both sides before
        /// comparing.
        /// </summary>
        private string GenerateHash(string ContentString)
        {
            UnicodeEncoding encoder = new UnicodeEncoding();
            byte[] contentInBytes = encoder.GetBytes(ContentString);
            StringBuilder sbHash = new StringBuilder();

            using (SHA1Managed sha = new SHA1Managed())
            {
                byte[] hash = sha.ComputeHash(contentInBytes);

                foreach (byte item in hash)
                {
                    sbHash.Append(item.ToString());
                    sbHash.Append(" ");
                }

                return sbHash.ToString();
            }
        }

        /// <summary>
        /// Takes the first node matching the XPath and scans its attributes for an exact,
        /// case-sensitive name match; it returns an empty string when the node is missing, has no
        /// attributes, or lacks that attribute.
        /// </summary>
        private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
        {
            XmlNode node = xmlDoc.SelectSingleNode(Xpath);

            if (node != null && node.Attributes.Count > 0)
            {
                for (int j = 0; j < node.Attributes.Count; j++)
                {
                    XmlAttribute attr = node.Attributes[j];

                    if (attrName == attr.Name)
                    {
                        return attr.Value;
                    }
                }
            }

            return string.Empty;
        }

        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            if (ChildObjectChange != null)
            {
                // The original sender and arguments are dropped; listeners always see this
                // indicator and EventArgs.Empty.
                ChildObjectChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Finds the first CustomData/Data element anywhere in the document and passes the same
        /// inner XML to every child that implements IChildCustomPersist. Each child is expected to
        /// pick out its own part. foundProb ends up holding only the last implementing child's
        /// result, because each call overwrites it, and it is false when there is no custom data.
        /// </summary>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool foundProb = false;

            XmlElement internalCustomData = (XmlElement)xmlDoc.SelectSingleNode(string.Concat("//", CUSTOM_DATA_ROOT, "/", CUSTOM_DATA));

            if (internalCustomData != null)
            {
                string data = internalCustomData.InnerXml;

                foreach (IndicatorChildBase item in _children)
                {
                    // The interface is matched by its simple name string through reflection.
                    if (item.GetType().GetInterface("IChildCustomPersist") != null)
                    {
                        foundProb = ((IChildCustomPersist)item).CustomLoad(data);
                    }
                }
            }

            return foundProb;
        }

        /// <summary>
        /// Every child reads its own keys from the one shared dictionary, in this order: general,
        /// ports, digital I/O, scales, tickets, stream data, setpoints, analog outputs, Ethernet,
        /// databases.
        /// </summary>
        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            _general.Load(configDictionary);
            _commPorts.Load(configDictionary);
            _digitalIO.Load(configDictionary);
            _scales.Load(configDictionary);
            Tickets.Load(configDictionary);
            _streamData.Load(configDictionary);
            _setpoints.Load(configDictionary);
            _analogOutputs.Load(configDictionary);
            _ethernetTCP.Load(configDictionary);
            m_databases.Load(configDictionary);
        }

        /// <summary>
        /// Does nothing when there is no connection or the reply is empty, which leaves
        /// FirmwareRevision unchanged.
        /// </summary>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                string data = indicatorComm.GetData("VERSION", true, true);
                if (data.Length > 0)
                {
                    // Removes CR, LF and the echoed VERSION word without trimming. Example:
                    // "VERSION 1.2\r\n" becomes " 1.2".
                    FirmwareRevision = data.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
                }
            }
        }

        /// <summary>
        /// Attributes missing from the definition become empty strings; ModelNumber then falls back
        /// to 880 and IndicatorName is empty.
        /// </summary>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            _modelName = this.GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            _modelNumber = this.GetAttributeValue(xmlDoc, "//Revolution/ModelNbr", "Number");
            _softwareRev = this.GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            _commVerifyCommand = this.GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            _commVerifyPattern = this.GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Turns key=value text into the dictionary the children load from, and updates the
        /// revision fields and OptionCardHardware as a side effect. Lines without '=' are ignored.
        /// A SETPOINT line adds a "#n" suffix to every following key until a HARDWARE line clears
        /// it. A repeated final key makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            string junk = "\r";
            char newLine = '\n';

            // Removing CR before splitting on LF handles both CRLF and LF line endings.
            string[] lines = configData.Replace(junk, string.Empty).Split(newLine);
            Dictionary<string, string> configDictionary = new Dictionary<string, string>();
            string rawKey, key;
            string val;
            string setpointNumber = string.Empty;
            string revolutionKey = Revolution.Library.Constants.RevolutionLabel;
            string indVersionkey = Revolution.Library.Constants.IndVersionLabel;
            foreach (string line in lines)
            {
                int pos = line.IndexOf("=");
                if (pos != -1)
                {
                    rawKey = line.Substring(0, pos).Trim();
                    // Only the key is trimmed. Example: "SPEED = 5" gives key "SPEED" and value "
                    // 5".
                    val = line.Substring(pos + 1, line.Length - (pos + 1));
                    // This check is separate from the chain below, so the HARDWARE line also falls
                    // through to the final else and is stored under the plain key "HARDWARE",
                    // because the suffix has just been cleared.
                    if (rawKey == PARM_FOLLOWING_SETPOINTS)
                    {
                        setpointNumber = string.Empty;
                    }
                    if (rawKey == "SETPOINT")
                    {
                        // The SETPOINT line itself is not stored. Example: after "SETPOINT=3", a
                        // following "VALUE=10" is stored as "VALUE#3".
                        setpointNumber = "#" + val;
                    }                    
                    else if (rawKey == revolutionKey)
                    {
                        //// load an OLDER version...
                        _oldRevolutionVersion = val;
                    }
                    else if (rawKey == indVersionkey)
                    //// if it is an old version, the software rev will equal the general version.
                    {
                        _softwareRev = val;
                    }
                    else if (rawKey.IndexOf("WDGT") > -1)
                    //// V3 widget border data has a comma in the data, should be ~
                    {
                        // Example: "1,2,3" is stored as "1~2~3".
                        val = val.Replace(",", "~");
                        configDictionary.Add(rawKey + setpointNumber, val);
                    }
                    else
                    {
                        Trace.WriteLine("Done: " + rawKey + setpointNumber + " | " + val);
                        configDictionary.Add(rawKey + setpointNumber, val);
                    }
                }
            }

            // Falls back to HARDWARE_NONE when the text has no HARDWARE key, so a parse always
            // resets the option card value.
            OptionCardHardware = configDictionary.ContainsKey(PARM_FOLLOWING_SETPOINTS) ? configDictionary[PARM_FOLLOWING_SETPOINTS] : HARDWARE_NONE;

            return configDictionary;
        }

        /// <summary>
        /// Joins the CustomSave output of every IChildCustomPersist child. The text is written raw,
        /// not escaped, so it has to be well-formed XML already; nothing is written when it is
        /// empty. Errors are only traced, so Save continues without the custom data.
        /// </summary>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            StringBuilder sb = new StringBuilder(32000);

            foreach (IndicatorChildBase item in _children)
            {
                if (item.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    sb.Append(((IChildCustomPersist)item).CustomSave());
                }
            }

            try
            {
                if (sb.Length > 0)
                {
                    string customData = sb.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    xmlWriter.WriteRaw(customData);
                    xmlWriter.WriteEndElement();	//Data
                    xmlWriter.WriteEndElement();    //CustomData
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error storing custom data: " + ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Loads children from supplied dump text without touching the file name, the new flag or
        /// the dirty flag; empty text is ignored.
        /// </summary>
        public void Convert(string dumpAllData)
        {
            if (!_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }

            if (dumpAllData.Length > 0)
            {
                Dictionary<string, string> configDictionary = ParseConfigData(dumpAllData);
                LoadChildren(configDictionary);
                _interfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// Expects Initialize to have run, since it unsubscribes from and disposes the interface
        /// handler; the _disposed flag makes repeat calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _children = null;
                Tickets = null;
                _general = null;
                _digitalIO = null;
                _commPorts = null;
                _scales = null;
                _streamData = null;
                _setpoints = null;
                _analogOutputs = null;
                _ethernetTCP = null;
                m_databases.Dispose();
                m_databases = null;

                _interfaceHandler.ChildChange -= this.InterfaceHandler_ChildChange;
                _interfaceHandler.Dispose();
                _interfaceHandler = null;
                _disposed = true;
            }
        }

        /// <summary>
        /// Runs the download in a modal DownloadForm; errors go on errorStack, and the form is
        /// disposed once the dialog closes.
        /// </summary>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (!_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }

            using (DownloadForm df = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                df.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Creates or overwrites fileName with the GetImportConfig text of each child that
        /// implements IIRiteImport, in _children order. Every exception is traced and swallowed, so
        /// the caller gets no sign of failure.
        /// </summary>
        public void GenerateIncludeFile(string fileName)
        {
            try
            {
                using (StreamWriter file = new StreamWriter(fileName))
                {
                    StringBuilder configData = new StringBuilder(32000);
                    string includeFileData;

                    foreach (IndicatorChildBase child in _children)
                    {
                        IIRiteImport exportChild = child as IIRiteImport;

                        if (exportChild != null)
                        {
                            configData.Append(exportChild.GetImportConfig());
                        }
                    }

                    includeFileData = configData.ToString();
                    file.Write(includeFileData);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }

        /// <summary>
        /// Extensions are compared case-insensitively. A .rev file supplies its Config element text
        /// without the header and hash checks that Load performs, plus its custom data; a .txt file
        /// is read whole. Any other extension yields empty text, which still resets
        /// OptionCardHardware and loads the children from an empty dictionary. Afterwards the
        /// object counts as not new but dirty, and Save() without a name targets importFilename.
        /// </summary>
        public bool Import(string importFilename)
        {
            if (!File.Exists(importFilename))
            {
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = null;
            string dumpAllData = string.Empty;

            if (string.Compare(Path.GetExtension(importFilename), ".rev", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
            {
                xmlDoc = new XmlDocument();
                // With no resolver, external resources such as DTDs referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(importFilename);
                XmlElement configData = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");

                if (configData != null)
                {
                    dumpAllData = configData.InnerText;
                }
            }
            else if (string.Compare(Path.GetExtension(importFilename), ".txt", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
            {
                dumpAllData = File.ReadAllText(importFilename);
            }

            Dictionary<string, string> configDictionary = ParseConfigData(dumpAllData);          
            LoadChildren(configDictionary);

            if (xmlDoc != null)
            {
                LoadChildCustomPersist(xmlDoc);
            }

            _filename = importFilename;
            _isNew = false;
            _isDirty = true;
            _interfaceHandler.UpdateChild();
            return true;
        }

        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            _interfaceHandler = new Revolution.rev880.v320.Navigation.InterfaceHandler(this, parentForm, navigationHost, childHost);
            _interfaceHandler.ChildChange += new EventHandler(this.InterfaceHandler_ChildChange);
            _isInitialized = true;
        }

        /// <summary>
        /// Runs the header checks in order (application revision, indicator software version, model
        /// name, hash) and returns false with nothing loaded when a LoadError handler sets Continue
        /// to false. The Revision, IndicatorVersion, IndicatorModel, ConfigHash and Config elements
        /// are expected to be present; CODFile is optional. ProgramPath is set before the hash
        /// check, so it keeps the file's value even when the hash check later stops loading.
        /// </summary>
        public bool Load(string filename)
        {
            if (!_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            XmlElement node = null;
            bool cont = true;	//preload tests determine whether or not to continue loading data

            xmlDoc.Load(filename);

            //revision test
            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision");
            if (node.Attributes["value"].Value.Trim() != Support.AppVersion
                && this.LoadError != null)
            {
                LoadErrorEventArgs loadError = new LoadErrorEventArgs();
                loadError.ErrorType = LoadErrors.Revision;
                this.LoadError(this, loadError);
                cont = loadError.Continue;
            }

            if (!cont)
            {
                return false;
            }

            //software test
            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");
            if (node.Attributes["value"].Value.Trim() != _softwareRev
                && this.LoadError != null)
            {
                LoadErrorEventArgs loadError = new LoadErrorEventArgs();
                loadError.ErrorType = LoadErrors.Firmware;
                this.LoadError(this, loadError);
                cont = loadError.Continue;
            }

            if (!cont)
            {
                return false;
            }

            //model test
            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel");
            if (node.Attributes["value"].Value.Trim() != this.IndicatorName
                && this.LoadError != null)
            {
                LoadErrorEventArgs loadError = new LoadErrorEventArgs();
                loadError.ErrorType = LoadErrors.Model;
                this.LoadError(this, loadError);
                cont = loadError.Continue;
            }

            if (!cont)
            {
                return false;
            }

            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/CODFile");
            if (node != null)
            {
                this.ProgramPath = node.Attributes["value"].Value.Trim();
            }

            //hash test
            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash");
            string storedHash = node.Attributes["value"].Value.Trim();
            node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
            string configData = node.InnerText;
            // The hash is recomputed over the Config element's text and compared with the stored
            // hash, both sides trimmed.
            if (GenerateHash(configData).Trim() != storedHash
                && this.LoadError != null)
            {
                LoadErrorEventArgs loadError = new LoadErrorEventArgs();
                loadError.ErrorType = LoadErrors.Hash;
                this.LoadError(this, loadError);
                cont = loadError.Continue;
            }

            if (!cont)
            {
                return false;
            }

            // Unlike Import, a successful Load leaves the document clean, with the dirty flag
            // cleared.
            Dictionary<string, string> configDictionary = ParseConfigData(configData);
            LoadChildren(configDictionary);
            LoadChildCustomPersist(xmlDoc);
            _filename = filename;
            _isNew = false;
            _isDirty = false;

            _interfaceHandler.UpdateChild();
            return true;
        }

        /// <summary>
        /// Always returns true; the HARDWARE reply is stripped of its "HARDWARE=" prefix and passed
        /// through the OptionCardHardware setter. A null comm object is tolerated, because the
        /// first step skips it and the exception from the second step is caught and traced.
        /// </summary>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
                //  supress, important to attemp to read the hardware config below
                //  regardless of whether the firmware is successfully read
            }

            try
            {
                string responseString = indicatorComm.GetData("HARDWARE\r", 0, true, true).Replace("HARDWARE=", string.Empty);
                OptionCardHardware = responseString;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
            return true;
        }

        /// <summary>
        /// Needs an earlier Load, Import or Save(filename) to supply the target; a new document
        /// throws FileNotFoundException.
        /// </summary>
        public bool Save()
        {
            if (!_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }

            if (_isNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }

            return Save(_filename);
        }

        /// <summary>
        /// Builds the config text from every child's Save output plus the HARDWARE line, hashes it,
        /// and writes the header elements Revision, IndicatorModel, IndicatorVersion,
        /// ChildAssembly, ConfigHash and CODFile, then Config and CustomData, under one Indicator
        /// root. Exceptions are not caught; the finally block only closes the writer and the
        /// stream.
        /// </summary>
        public bool Save(string filename)
        {
            if (!_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }
            bool retVal = false;
            // Example: "plant.rev" is written first as "plant.rev.tmp".
            string tempFilename = filename + ".tmp";

            FileStream fStream = null;
            XmlTextWriter xmlWriter = null;

            try
            {
                // The new file is written to a temporary file first. The existing file is only
                // replaced once writing has finished.
                if (File.Exists(tempFilename))
                {
                    // FileMode.CreateNew fails when the file exists, so a leftover temporary file
                    // is removed first.
                    File.Delete(tempFilename);
                }

                fStream = new FileStream(tempFilename, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(fStream, System.Text.Encoding.UTF8);
                StringBuilder sbConfigData = new StringBuilder(32000);

                foreach (IndicatorChildBase item in _children)
                {
                    sbConfigData.Append(item.Save());
                }

                // Placing HARDWARE last lets ParseConfigData restore OptionCardHardware, and its
                // suffix reset affects no later keys.
                sbConfigData.Append(PARM_FOLLOWING_SETPOINTS + "=" + OptionCardHardware + Environment.NewLine);
                string dumpAllData = sbConfigData.ToString();

                xmlWriter.Formatting = Formatting.Indented;
                // Passing true writes standalone="yes" in the XML declaration.
                xmlWriter.WriteStartDocument(true);

                xmlWriter.WriteStartElement(HEADER_ROOT);

                xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", Support.AppVersion);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", IndicatorName);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", _softwareRev);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_HASH);
                // The hash covers exactly the string written into Config, which Load later
                // recomputes from that element's text.
                xmlWriter.WriteAttributeString("value", GenerateHash(dumpAllData));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CODFile");
                xmlWriter.WriteAttributeString("value", this.ProgramPath);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(dumpAllData);
                xmlWriter.WriteEndElement();

                // Custom data goes after Config, inside the root element.
                SaveChildCustomPersist(xmlWriter);

                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndDocument();
                _filename = filename;
                _isNew = false;
                _isDirty = false;
            }
            finally
            {
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }

                if (fStream != null)
                {
                    fStream.Close();
                }
            }

            // File.Replace needs an existing destination and here keeps no backup; File.Move
            // covers a first save to a new path.
            if (File.Exists(filename))
            {
                File.Replace(tempFilename, filename, null);
            }
            else
            {
                File.Move(tempFilename, filename);
            }

            // retVal is set only once the file has been written and put in place.
            retVal = true;
            return retVal;
        }

        /// <summary>
        /// Sends DUMPALL and, only when the reply is non-empty, refreshes the firmware revision and
        /// reloads every child; the file name and flags stay as they were. The beep, 700 Hz for 800
        /// ms through the Win32 Beep call, sounds whether or not data arrived.
        /// </summary>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }

            string configData = indicatorComm.GetData("DUMPALL\r", 2, 500, false, true, System.Text.Encoding.UTF8);

            if (configData.Length > 0)
            {
                LoadFirmwareRevision(indicatorComm);
                Dictionary<string, string> configDictionary = ParseConfigData(configData);
                LoadChildren(configDictionary);
                _interfaceHandler.UpdateChild();
            }

            if (beepOnComplete)
            {
                Indicator.Beep(700, 800);
            }
        }

        public Analog.AnalogOutCollection AnalogOutputs
        {
            get { return _analogOutputs; }
        }

        public CommPortCollection CommPorts
        {
            get { return _commPorts; }
        }

        public string CommVerifyCommand
        {
            get { return _commVerifyCommand; }
        }

        public string CommVerifyPattern
        {
            get { return _commVerifyPattern; }
        }

        public string CurrentFilename
        {
            get { return _filename; }
        }

        public Revolution.rev880.v320.Database.DatabaseCollection Database
        {
            get { return m_databases; }
        }

        public DigitalIO.DigitalIoCollection DigitalIo
        {
            get
            {
                return _digitalIO;
            }
        }

        public EthernetTCPData EthernetTCP
        {
            get { return _ethernetTCP; }
        }

        /// <summary>
        /// Reports the file's creation time in the current culture's format, "Not saved" for a new
        /// document, and an empty string if the lookup throws.
        /// </summary>
        public string FileDate
        {
            get
            {
                string fileDate;

                if (!_isNew)
                {
                    try
                    {
                        DateTime myLastwriteTime = File.GetCreationTime(_filename);
                        fileDate = myLastwriteTime.ToString();
                    }
                    catch
                    {
                        fileDate = string.Empty;
                    }
                }
                else
                {
                    return "Not saved";
                }
                return fileDate;
            }
        }

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public string FirmwareRevision { get; set; }

        public GeneralData GeneralFeatures
        {
            get { return _general; }
        }

        /// <summary>
        /// Uses the current culture's two-letter language folder, for example de, when a help file
        /// exists there, and otherwise the en folder.
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                string path = Support.AppPath + DEFAULT_HELP_PATH + @"\" + HELP_FILE_NAME;

                if (File.Exists((Support.AppPath + @"\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME)))
                {
                    path = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
                }

                return path;
            }
        }

        public bool IgnoreStreamCheck
        {
            get { return false; }
        }

        public string IndicatorName
        {
            get { return _modelName; }
        }

        /// <summary>
        /// Once one child reports dirty, the remaining children's IsDirty is not evaluated, because
        /// || short-circuits.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool dirty = false;

                foreach (IndicatorChildBase child in _children)
                {
                    dirty = dirty || child.IsDirty;
                }

                return (dirty || _isDirty);
            }
        }

        public bool IsNew
        {
            get { return _isNew; }
        }

        /// <summary>
        /// Parses the ModelNbr attribute with the current culture; an empty or non-numeric value
        /// gives 880.
        /// </summary>
        public int ModelNumber
        {
            get
            {
                int modelNumber;
                if (int.TryParse(_modelNumber, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out modelNumber))
                {
                    return modelNumber;
                }
                else
                {
                    return Indicator.IND_MODEL_NUMBER;
                }
            }
        }

        public string OldRevolutionVersion
        {
            get
            {
                return _oldRevolutionVersion;
            }
        }

        public string OptionCardHardware
        {
            get
            {
                return m_optionCardHardware;
            }
            // Example: "12,085" stores "085", and "085" is stored as is; with more than one comma,
            // only the second field is kept.
            set
            {
                string[] parts = value.Split(',');
                //// on stream formats Omega models return "xxx,nn"
                if (parts.Length >= 2)
                {
                    m_optionCardHardware = parts[1];
                }
                else
                {
                    m_optionCardHardware = value;
                }
            }
        }

        /// <summary>
        /// Read from the optional CODFile element on Load and written back into it on Save.
        /// </summary>
        public string ProgramPath { get; set; }

        public ScaleData Scale
        {
            get { return _scales; }
        }

        public SetpointCollection Setpoints
        {
            get { return _setpoints; }
        }

        public string SoftwareRevision
        {
            get { return _softwareRev; }
            set { _softwareRev = value; }
        }

        public StreamData StreamData
        {
            get
            {
                return _streamData;
            }
        }

        public StreamFormatCollection StreamFormats
        {
            get { return _streamFormats; }
        }

        /// <summary>
        /// Assigned once in CreateChildren and cleared in Dispose.
        /// </summary>
        public TicketCollection Tickets
        {
            get;
            private set;
        }

        /// <summary>
        /// Only usable after Initialize, because it reads the interface handler.
        /// </summary>
        public Control UserInterfaceControl
        {
            get { return _interfaceHandler.UserInterfaceControl; }
        }
        #endregion
    }
}
