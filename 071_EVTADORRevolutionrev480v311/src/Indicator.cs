using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev480.v311.Base;
using EVTADOR.Revolution.rev480.v311.Network;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

#region NameSpace

namespace EVTADOR.Revolution.rev480.v311
{
    #region INDICATOR CLASS
    public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
    {
        #region "Constants...."
        private const string CONFIG_DATA_TAG = "Config";
        private const string DEFAULT_HELP_PATH = "en";
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_ROOT = "Indicator";
        private const string HELP_FILE_NAME = "480Help.chm";
        private const int IND_MODEL_NUMBER = 480;
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        private const string XML_FILENAME = "480std.v311.xml";
        #endregion
        
        #region "Local Declarations...."

        //Do not remove!!!
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static private extern bool Beep( Int32 freq, Int32 dur );

        private EVTADOR.Revolution.rev480.v311.Analog.AnalogOut m_analogOut;
        private IndicatorChildBaseCollection m_children;
        private EVTADOR.Revolution.rev480.v311.Communications.CommPortCollection m_commPorts;
        private string m_commVerifyCommand = String.Empty;
        private string m_commVerifyPattern = String.Empty;
        private EVTADOR.Revolution.rev480.v311.DigitalIO.DigitalIO m_digitalIO;
        private bool m_disposed;
        private EthernetTCPData m_ethernetTCP;
        private string m_filename = String.Empty;
        private EVTADOR.Revolution.rev480.v311.General.GeneralData m_general;
        private InterfaceHandler m_interfaceHandler;
        private bool m_isDirty;
        private bool m_isInitialized;
        private bool m_isNew = true;
        private string m_modelName = String.Empty;
        private string m_oldRevolutionVersion = String.Empty;
        private EVTADOR.Revolution.rev480.v311.Scale.ScaleDataCollection m_scales;
        private EVTADOR.Revolution.rev480.v311.Setpoints.SetpointCollection m_setpoints;
        private string m_softwareRev = String.Empty;
        private EVTADOR.Revolution.rev480.v311.Ticket.TicketData m_tickets;
        #endregion

        #region "Constructor...."
        /// <summary>
        /// The constructor already reads the model XML from the application folder and can throw
        /// FileNotFoundException. Initialize must be called before most public members.
        /// </summary>
        public Indicator()
            : base()
        {
            m_filename = "(New File)";
            CreateChildren();
        }
        #endregion

        #region "Public Methods...."

        /// <summary>
        /// Prints outs the confirguration in this indicator.
        /// </summary>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            StringBuilder printOut = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            //Get the configuration data of the children.
            foreach (IndicatorChildBase child in m_children)
            {
                printOut.Append(((IChildPrint)child).GetPrintData(pc));
            }
            //Get the configuration data of tickets 
            printOut.Append(((IChildPrint)m_tickets).GetPrintData(pc));

            return printOut.ToString();
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Reads SC.GRADS and writes the same value back, so a successful write leaves the setting
        /// unchanged. Config mode is reported only when the device refuses that write. It is false
        /// when not connected.
        /// </summary>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            if (indicatorComm.IsConnected)
            {
                string OnResponse = indicatorComm.GetData("SC.GRADS", true, true);
                //The SendCommand.Response removes the leding linefeed (chr(13) and chr(10))
                //of the response.  At this point we need to remove the chr(10), which is a \n
                if (OnResponse.StartsWith("\n"))
                {
                    // The remaining leading line feed is removed so the value written back matches
                    // the value that was read.
                    OnResponse = OnResponse.TrimStart(new char[] { '\n' });
                }
                return !indicatorComm.SendCommand("SC.GRADS=" + OnResponse);
            }
            return false;
        }
        #endregion

        #region "Events...."
        public event ChildObjectChangeEventHandler ChildObjectChange;
        public event LoadErrorEventHandler LoadError;
        #endregion

        #region "Private Methods...."

        /// <summary>
        /// Instantiates the child classes of the indicator. 
        /// </summary>
        private void CreateChildren()
        {
            String xmlFile = Path.Combine(Support.AppPath, XML_FILENAME);
            try
            {
                m_children = new IndicatorChildBaseCollection();

                //Create the base xml doc.
                XmlDocument parentXmlDoc = new XmlDocument();
                parentXmlDoc.Load(xmlFile);

                // Model name, revision and verify strings are read before the children are created
                // from the same document.
                LoadMyData(parentXmlDoc);

                //Create each child object.
                m_scales = EVTADOR.Revolution.rev480.v311.Scale.ScaleDataCollection.Create(parentXmlDoc, this);
                m_children.Add(m_scales);

                m_general = EVTADOR.Revolution.rev480.v311.General.GeneralData.Create(parentXmlDoc, this);
                m_children.Add(m_general);

                m_digitalIO = EVTADOR.Revolution.rev480.v311.DigitalIO.DigitalIO.Create(parentXmlDoc, this);
                m_children.Add(m_digitalIO);

                m_analogOut = EVTADOR.Revolution.rev480.v311.Analog.AnalogOut.Create(parentXmlDoc, this);
                m_children.Add(m_analogOut);

                m_commPorts = EVTADOR.Revolution.rev480.v311.Communications.CommPortCollection.Create(parentXmlDoc, this);
                m_children.Add(m_commPorts);

                m_setpoints = EVTADOR.Revolution.rev480.v311.Setpoints.SetpointCollection.Create(parentXmlDoc, this);
                m_children.Add(m_setpoints);

                // Tickets stay outside m_children, so every loop over m_children must handle
                // m_tickets separately.
                m_tickets = EVTADOR.Revolution.rev480.v311.Ticket.TicketData.Create(parentXmlDoc, this);
                // dont add Tickets to the children collection object because Tickets is not
                // an child object, it does not have a config identifier and is not a WINDOW class

                m_ethernetTCP = new EthernetTCPData(parentXmlDoc,this);
                m_children.Add(m_ethernetTCP);

            }
            #region Handle any File Exceptions!!!
            catch (Exception ex)
            {
                // Any failure, including one while a child is created, is reported as a missing or
                // corrupt data file. The original error is kept as the inner exception.
                throw new FileNotFoundException("XML Data File is missing or corrupt", xmlFile, ex);
            }
            #endregion
        }

        /// <summary>
        /// Produces the integrity string stored in ConfigHash. Each of the 20 SHA-1 bytes is
        /// written in decimal followed by a space, for example bytes 0x0A, 0xFF give "10 255 ". The
        /// input is encoded as UTF-16. Any change to the encoding, algorithm or format makes every
        /// existing file report a hash mismatch.
        /// </summary>
        private string GenerateHash(string ContentString)
        {
            /////////The the byte array for generation the hash/////////////
            UnicodeEncoding utf16 = new UnicodeEncoding();
            Byte[] EncodedBytes = utf16.GetBytes(ContentString);

            /////////Se the encripting standards to be used/////////////
            SHA1Managed sha1 = new SHA1Managed();

            //////Generate the hash//////
            Byte[] BytehashSha1 = sha1.ComputeHash(EncodedBytes);

            StringBuilder hash = new StringBuilder();

            foreach (Byte i in BytehashSha1)
            {
                hash.Append(((int)i).ToString());
                hash.Append(" ");
            }
            return hash.ToString();
        }

        private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
        {
            XmlNode node = xmlDoc.SelectSingleNode(Xpath);
            // Returns the first attribute whose name matches exactly, case-sensitively. It returns
            // an empty string when the node or the attribute is missing.
            if (node != null && node.Attributes.Count > 0)
            {
                for (int i = 0; i < node.Attributes.Count; i++)
                {
                    XmlAttribute attr = node.Attributes[i];
                    if (attrName == attr.Name)
                    {
                        return attr.Value;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Re-raises the handler's change with this indicator as the sender.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            if (ChildObjectChange != null)
            {
                ChildObjectChange(this, new EventArgs());
            }
        }

        /// <summary>
        /// Loads all child data from the configDictionary.
        /// </summary>
        /// <param name="configDictionary">The dictionary contains the config information of an indicator model 480.</param>
        private void LoadChildren(ListDictionary configDictionary)
        {
            m_general.Load(configDictionary);
            m_commPorts.Load(configDictionary);
            m_digitalIO.Load(configDictionary);
            m_scales.Load(configDictionary);
            m_setpoints.Load(configDictionary);
            m_analogOut.Load(configDictionary);
            m_tickets.Load(configDictionary);
            m_ethernetTCP.Load(configDictionary);

        }

        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                string version = indicatorComm.GetData("VERSION", true);
                if (version.Length > 0)
                {
                    // Line breaks and the echoed word VERSION are removed from the reply.
                    FirmwareRevision = version.Replace("\n",string.Empty).Replace("\r",string.Empty).Replace("VERSION",string.Empty);
                }
            }
        }

        private void LoadMyData(XmlDocument xmlDoc)
        {
            m_modelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            m_softwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Turns a dump into key/value pairs. Line feeds are removed, the text is split on carriage
        /// returns, and lines without '=' are skipped. Keys are trimmed but values are not.
        /// ListDictionary.Add throws on a repeated key.
        /// </summary>
        private ListDictionary ParseConfigData(string configData)
        {
            char splitter = '\r';
            string appendChar = "\n";

            string[] list = configData.Replace(appendChar, String.Empty).Split(splitter);

            ListDictionary configDictionary = new ListDictionary();
            string key;
            string val;
            string setpointIndex = String.Empty;
            String RevolutionLabel = Constants.RevolutionLabel;
            String IndicatorLabel = Constants.IndVersionLabel;

            for (int i = 0; i < list.Length; i++)
            {
                string line = list[i];
                int ix = line.IndexOf("=");
                if (ix != -1)
                {
                    key = line.Substring(0, ix).Trim();
                    val = line.Substring(ix + 1);

                    //Check for the hardware start
                    if (key == PARM_FOLLOWING_SETPOINTS)
                    {
                        setpointIndex = String.Empty;
                    }

                    #region "Build Config Item Objects....."
                    // From here on, each key gets the current setpoint number as a suffix. For
                    // example, "SETPOINT=2" followed by "VALUE=100" stores "VALUE#2" = "100". The
                    // suffix is cleared when a HARDWARE line appears, and HARDWARE itself is
                    // stored without one.
                    if (key == "SETPOINT")
                    {
                        setpointIndex = "#" + val;
                    }
                    else if (key == RevolutionLabel)
                    {
                        // The version lines are kept in fields, not in the dictionary.
                        // m_softwareRev starts from the model XML, and this line replaces it, so
                        // later checks in Load compare against the last parsed value.
                        m_oldRevolutionVersion = val;
                    }
                    else if (key == IndicatorLabel)
                    {
                        m_softwareRev = val;
                    }
                    else if (key.IndexOf("WDGT") > -1)
                    {
                        // In WDGT values, commas are stored as '~'.
                        val = val.Replace(",", "~");
                        configDictionary.Add(key + setpointIndex, val);
                    }
                    else
                    {
                        configDictionary.Add(key + setpointIndex, val);
                    }
                    #endregion
                }
            }
            return configDictionary;
        }
        #endregion

        #region "Public Methods...."
        /// <summary>
        /// Parses a quanity of configuration data 'dumpAllData',
        /// and loads the data into the indicator's child settings.
        /// On Success the indicator's UI is updated to reflect 
        /// the new configuration data.
        /// </summary>
        /// <param name="dumpAllData">The configuration data of the indicator.</param>
        public void Convert(String dumpAllData)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // Empty input is ignored and the current settings remain.
            if (dumpAllData.Length > 0)
            {
                ListDictionary dictionary = ParseConfigData(dumpAllData);
                LoadChildren(dictionary);
                m_interfaceHandler.UpdateChild();
            }
        }

        public void Dispose()
        {
            // The flag makes repeated calls do nothing. Each child is disposed through its own
            // field after m_children is dropped. The handler is unsubscribed before it is
            // disposed.
            if (!m_disposed)
            {
                m_children = null;
                m_tickets.Dispose();
                m_tickets = null;
                m_general.Dispose();
                m_general = null;
                m_digitalIO.Dispose();
                m_digitalIO = null;
                m_analogOut.Dispose();
                m_analogOut = null;
                m_commPorts.Dispose();
                m_commPorts = null;
                m_scales.Dispose();
                m_scales = null;
                m_setpoints.Dispose();
                m_setpoints = null;
                m_ethernetTCP = null;
                // m_interfaceHandler is null if Initialize never ran.
                if (m_interfaceHandler != null)
                {
                    m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
                    m_interfaceHandler.Dispose();
                    m_interfaceHandler = null;
                }
                m_disposed = true;
            }
        }

        /// <summary>
        /// Downloads the current indicator configuration from the UI to a specified indicator.
        /// </summary>
        /// <param name="parentForm">The parent form (service windows are modal to this form)</param>
        /// <param name="indicatorComm">The indicator to send the data to.</param>
        /// <param name="errorStack">Will contain any errors that occur.</param>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // The modal dialog performs the transfer and pushes errors onto errorStack.
            DownloadForm form = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete);
            form.ShowDialog(parentForm);
        }

        /// <summary>
        /// Imports the configuration data of a ".rev" or ".txt" file and loads it into the indicator.
        /// </summary>
        /// <param name="importFilename">The full path of the file to import.</param>
        public bool Import(string importFilename)
        {
            // Import does not check initialization, version, model or hash. The screens are
            // refreshed only when m_interfaceHandler exists, i.e. after Initialize.
            if (!File.Exists(importFilename))
            {
                throw new FileNotFoundException();
            }

            string data = string.Empty;
            ListDictionary configDictionary;

            //retrieve the indicator data
            if (string.Compare(Path.GetExtension(importFilename), ".rev", true, CultureInfo.CurrentCulture) == 0)
            {
                XmlDocument xmlDcoument = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched.
                xmlDcoument.XmlResolver = null;
                xmlDcoument.Load(importFilename);
                XmlElement configDataElement = (XmlElement)xmlDcoument.SelectSingleNode("//Indicator/Config");
                if (configDataElement != null)
                {
                    data = configDataElement.InnerText;
                }
            }
            else if (string.Compare(Path.GetExtension(importFilename), ".txt", true, CultureInfo.CurrentCulture) == 0)
            {
                data = File.ReadAllText(importFilename);
            }

            //parse indicator data
            configDictionary = ParseConfigData(data);
            


            //process configDictionary
            LoadChildren(configDictionary);


            //finalize import process
            m_filename = importFilename;
            m_isNew = false;
            //It is dirty because it has not been saved as a new .rev file
            m_isDirty = true;
            if (m_interfaceHandler != null)
                m_interfaceHandler.UpdateChild();

            return true;
        }

        /// <summary>
        /// Initializes the UI of the object.  This should be called as soon as possible.
        /// </summary>
        /// <param name="parentForm">Used to calc the size of dynamic windows and contains the command bar/menu.</param>
        /// <param name="navigationHost">The object to host our navigation control.</param>
        /// <param name="childHost">The control to contain the child controls.</param>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            // Required before Load, Save, Convert, Upload, DownloadAll and printing, which all
            // throw without it. UserInterfaceControl also uses the handler created here.
            m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
            m_isInitialized = true;
        }

        /// <summary>
        /// Processes a given ".rev" file and loads its contents into the indicator
        /// </summary>
        /// <param name="filename">The full path of the file to load</param>
        public bool Load(String filename)
        {
            //Ensure initialization!
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            if (!System.IO.File.Exists(filename))
            {
                throw new FileNotFoundException();
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // Four checks run in order: application version, indicator version, model, then hash.
            // Each mismatch raises LoadError, and the handler's Continue decides whether to go on.
            // With no subscriber, a mismatch does not stop the load. The element names must match
            // the HEADER_ constants that Save writes.
            bool allowLoad = true;

            xmlDoc.Load(filename);
            
            //1 - Check for a version mismatch
            if (((XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision")).Attributes["value"].Value.Trim() != Support.AppVersion)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();

                    e.ErrorType = LoadErrors.AssemblyVersion;
                    LoadError(this, e);
                    allowLoad = e.Continue;
                }
            }

            if (!allowLoad)
            {
                return false;
            }


            //2 - Check for a indicator version mistmatch
            if (((XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion")).Attributes["value"].Value.Trim() != m_softwareRev)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();

                    e.ErrorType = LoadErrors.IndicatorVersion;
                    LoadError(this, e);
                    allowLoad = e.Continue;
                }
            }

            if (!allowLoad)
            {
                return false;
            }

            //3 - Check for an indicator model mismatch
            if (((XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel")).Attributes["value"].Value.Trim() != this.IndicatorName)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();

                    e.ErrorType = LoadErrors.IndicatorType;
                    LoadError(this, e);
                    allowLoad = e.Continue;
                }
            }

            if (!allowLoad)
            {
                return false;
            }


            //4 - Check for a hash mismatch
            String fileHash = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash")).Attributes["value"].Value.Trim();
            String configData = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config")).InnerText;

            // The hash is recomputed over the Config text as read back. The stored value is
            // trimmed and so is the computed one, because GenerateHash ends with a space.
            if (GenerateHash(configData).Trim() != fileHash)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();

                    e.ErrorType = LoadErrors.HashValue;
                    LoadError(this, e);
                    allowLoad = e.Continue;
                }
            }

            if (!allowLoad)
            {
                return false;
            }


            #region Load up the config items!!!!

            //Parse the dump into base child objects.
            ListDictionary dictionary = ParseConfigData(xmlDoc.SelectSingleNode("//Indicator/Config").InnerText);

            //Send the data off to the base children.
            LoadChildren(dictionary);

            //Update the saved info 
            m_filename = filename;
            // A file that was just loaded matches the disk, so it is not dirty. Import does the
            // opposite, because its file is not a .rev save.
            m_isNew = false;
            //It is not dirty because it has just been saved
            m_isDirty = false;
            m_interfaceHandler.UpdateChild();
            #endregion
            return true;
        }

        /// <summary>
        /// Helper function to verify that the indicator is communicating with us
        /// properly.
        /// </summary>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {

                // Reading the firmware revision is best effort. A failure leaves FirmwareRevision
                // unchanged, and true is returned regardless.
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Saves the current configuration of the indicator back to the current
        /// file (if already open) .   If not then it goes to the save as method.
        /// </summary>
        public bool Save()
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // A configuration that has never been loaded, imported or saved has no file name.
            // Callers must use Save(filename) for it.
            if (m_isNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }
            return Save(m_filename);
        }

        /// <summary>
        /// Saves current contents of the the app to the hard drive.
        /// </summary>
        /// <param name="filename">The full path of the file to be saved.</param>
        public bool Save(string filename)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            bool ret = false;
            FileStream fs = null;
            XmlTextWriter writer = null;

            try
            {
                if (File.Exists(filename + ".tmp"))
                {
                    File.Delete(filename + ".tmp");
                }
                // The file is written beside the old one, which is replaced only once writing succeeds.
                // Exceptions still propagate after finally closes the writer and stream.
                fs = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
                writer = new XmlTextWriter(fs, Encoding.UTF8);

                StringBuilder builder = new StringBuilder(32000);
                // Tickets are not in m_children, so they are appended after the other children.
                // The same applies in GetPrintData and IsDirty.
                foreach (IndicatorChildBase child in m_children)
                {
                    builder.Append(child.Save());
                }
                builder.Append(m_tickets.Save());
                String configData = builder.ToString();

                //Create the xml dump.

                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument(true);
                writer.WriteStartElement(HEADER_ROOT);

                writer.WriteStartElement(HEADER_REV_VERSION);
                writer.WriteAttributeString("value", Support.AppVersion);
                writer.WriteEndElement();

                writer.WriteStartElement(HEADER_IND_MODEL);
                writer.WriteAttributeString("value", this.IndicatorName);
                writer.WriteEndElement();

                writer.WriteStartElement(HEADER_IND_VERSION);
                writer.WriteAttributeString("value", m_softwareRev);
                writer.WriteEndElement();

                writer.WriteStartElement(HEADER_ASSEMBLY_NAME);
                writer.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                writer.WriteEndElement();

                writer.WriteStartElement(HEADER_HASH);
                // The hash covers exactly the string written into Config below, which is what Load
                // compares.
                writer.WriteAttributeString("value", GenerateHash(configData));
                writer.WriteEndElement();
                
                /////////Write the content string after hashing////

                writer.WriteStartElement(CONFIG_DATA_TAG);
                writer.WriteString(configData);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);

                //Remeber the info to set our save status.
                m_filename = filename;
                m_isNew = false;
                m_isDirty = false;
                ret = true;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
                if (fs != null)
                    fs.Close();
            }
            return ret;
        }

        /// <summary>
        /// Takes the current indicator and uploads its settings to "parent".
        /// </summary>
        /// <param name="parent">The parent form of the dialog, this indiciates mode.</param>
        /// <param name="indicatorComm">The object responsible for communicating with the hardware.</param>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // A blank response leaves the current settings in place. In that case the firmware
            // revision is not refreshed either.
            string dumpAllData = indicatorComm.GetData(@"DUMPALL", false);

            if (dumpAllData.Length > 0)
            {
                LoadFirmwareRevision(indicatorComm);
                //Dissect the data into usable chunks.
                ListDictionary dictionary = ParseConfigData(dumpAllData);

                //Send the data off to the base children.
                LoadChildren(dictionary);
                m_interfaceHandler.UpdateChild();
            }
            if (beepOnComplete)
                // kernel32 exists on Windows only; elsewhere the console bell sounds.
                try { Beep(700, 800); } catch (TypeLoadException) { Console.Write('\a'); }
        }
        #endregion

        #region "Public Properties...."
        public EVTADOR.Revolution.rev480.v311.Analog.AnalogOut AnalogOut
        {
            get {return m_analogOut;}
        }

        public EVTADOR.Revolution.rev480.v311.Communications.CommPortCollection CommPorts
        {
            get {return m_commPorts;}
        }

        public string CommVerifyCommand
        {
            get {return m_commVerifyCommand;}
        }

        public string CommVerifyPattern
        {
            get {return m_commVerifyPattern;}
        }

        public string CurrentFilename
        {
            get{return m_filename;}
        }

        public EVTADOR.Revolution.rev480.v311.DigitalIO.DigitalIO DigitalIO
        {
            get{return m_digitalIO;}
        }

        public EthernetTCPData EthernetTCP
        {
            get{return m_ethernetTCP;}
        }

        public string FileDate
        {
            get
            {
                // New configurations report "Not saved". An exception while reading the file time
                // yields an empty string.
                string date;
                if (!m_isNew)
                {
                    try
                    {
                        DateTime write = System.IO.File.GetCreationTime(m_filename);
                        date = write.ToString();
                    }
                    catch
                    {
                        date = String.Empty;
                    }
                }
                else
                {
                    return "Not saved";
                }
                return date;
            }
        }

        public string Filename
        {
            get{return m_filename;}
            set{m_filename = value;}
        }

        public string FirmwareRevision
        {
            get;
            set;
        }

        public EVTADOR.Revolution.rev480.v311.General.GeneralData GeneralFeatures
        {
            get{return m_general;}
        }

        public string HelpFilePath
        {
            get
            {
                // Support.AppPath is concatenated directly, so it must end with a separator. The
                // help file for the current UI language, for example a "de" folder, is used when
                // it exists. Otherwise the "en" copy is returned.
                string defaultHelp = Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;
                string localizedHelp = Support.AppPath + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;

                if (File.Exists(localizedHelp))
                {
                    defaultHelp = Support.AppPath + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;
                }
                
                return defaultHelp;
            }
        }

        public bool IgnoreStreamCheck
        {
            get{return false;}
        }

        public string IndicatorName
        {
            get { return m_modelName; }
        }

        public bool IsDirty
        {
            get
            {
                // The configuration is dirty if any child, the tickets or the indicator's own flag
                // is dirty. Only Import sets that flag.
                bool isDirty = false;
                foreach (IndicatorChildBase child in m_children)
                {
                    isDirty = isDirty || child.IsDirty;
                }
                isDirty = isDirty || m_tickets.IsDirty;
                return isDirty || m_isDirty;
            }
        }

        public bool IsNew
        {
            get { return m_isNew; }
        }

        public int ModelNumber
        {
            get { return IND_MODEL_NUMBER; }
        }

        public string OldRevolutionVersion
        {
            get { return m_oldRevolutionVersion; }
        }

        public EVTADOR.Revolution.rev480.v311.Scale.ScaleDataCollection Scales
        {
            get{return m_scales;}
        }

        public EVTADOR.Revolution.rev480.v311.Setpoints.SetpointCollection Setpoints
        {
            get{return m_setpoints;}
        }

        public string SoftwareRevision
        {
            get {return m_softwareRev;}
            set{m_softwareRev = value;}
        }

        public EVTADOR.Revolution.rev480.v311.Ticket.TicketData Tickets
        {
            get{return m_tickets;}
        }

        public Control UserInterfaceControl
        {
            get {return m_interfaceHandler.UserInterfaceControl;}
        }
        #endregion
    }
    #endregion
}
#endregion
