using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using System.Diagnostics;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.Base;
using EVTADOR.Revolution.revcounterpart.Ticket;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revcounterpart
{
    // Implements objects in Revolution interface library.
    // External classes REFERENCE this class, NOT THE COMM CLASS!

    /// <summary>
    /// Class to provide user with the properties of the indicator.
    /// </summary>
    public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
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
        private const string HELP_FILE_NAME = "Counterpart.chm";
        private const int IND_MODEL_NUMBER = 789;
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        private const string XML_FILENAME = "counterpart_std.xml";

        /// <summary>
        /// Builds a new indicator.  Model name and revision are read from the data file "counterpart_std.xml".
        /// </summary>
        /// <exception cref="FileNotFoundException">Indicates model file cannot be loaded.</exception>
        public Indicator()
        {
            m_filename = "(New File)";

            CreateChildren();
        }

        #region Private Variables and Constants

        private IndicatorChildBaseCollection m_children;

        private EVTADOR.Revolution.revcounterpart.Communications.CommPortCollection m_commPorts;
        private EVTADOR.Revolution.revcounterpart.Communications.EthernetData m_ethernet;
        private string m_commVerifyCommand = string.Empty;
        private string m_commVerifyPattern = string.Empty;
        private EVTADOR.Revolution.revcounterpart.DigitalIO.DigitalIO m_digitalIO;
        private bool m_disposed;
        private string m_filename = string.Empty;
        private EVTADOR.Revolution.revcounterpart.General.GeneralData m_general;
        private IdCollection m_ids;
        private bool m_isDirty;
        private bool m_isInitialized;
        private bool m_isNew = true;
        private InterfaceHandler m_interfaceHandler;
        private string m_modelName = string.Empty;
        private string m_oldRevolutionVersion = string.Empty;

        private EVTADOR.Revolution.revcounterpart.Scale.ScaleDataCollection m_scales;

        private string m_softwareRev = string.Empty;
        private EVTADOR.Revolution.revcounterpart.Ticket.TicketCollection m_tickets;

        private event ChildObjectChangeEventHandler m_ChildObjectChange;
        private event LoadErrorEventHandler m_LoadError;

        #endregion Private Variables and Constants

        #region Beep

        [DllImport("kernel32.dll", EntryPoint = "Beep")]
        private static extern bool Beep(int freq, int dur);

        #endregion Beep

        #region Public Events

        /// <summary>
        /// Event that is thrown when a child object in the <see cref="Indicator">Revolution</see> has a value
        /// change.
        /// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange
        {
            add
            {
                m_ChildObjectChange += value;
            }
            remove
            {
                m_ChildObjectChange -= value;
            }
        }

        /// <summary>
        /// Handles errors that occur while loading the configuration, such as attempting to load
        /// a different indicator type or an older Counterpart revision.
        /// </summary>
        public event LoadErrorEventHandler LoadError
        {
            add
            {
                m_LoadError += value;
            }
            remove
            {
                m_LoadError -= value;
            }
        }

        #endregion Public Events

        #region Public Overrides

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // Concatenates each child's print text in the order CreateChildren added them, so that
            // order is the printed order.
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            foreach (IndicatorChildBase base1 in m_children)
            {
                sb.Append(((IChildPrint)base1).GetPrintData(pc));
            }

            return sb.ToString();
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion Public Overrides

        #region Public Methods

        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // Config mode is inferred from the indicator refusing the KNIX command while
            // connected; a disconnected comm is never reported as in config mode.
            return indicatorComm.IsConnected && (indicatorComm.SendCommand("KNIX") == false);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds every child from the same model XML document. Any failure, including a child
        /// constructor throwing, is rethrown as FileNotFoundException naming the model file, so the
        /// inner exception holds the real cause.
        /// </summary>
        private void CreateChildren()
        {
            string xmlFile = Path.Combine(Support.AppPath, XML_FILENAME);

            try
            {
                m_children = new IndicatorChildBaseCollection();

                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);

                // Model name, revision and verify command must be read before the children are
                // built, because children receive this instance and may query them.
                LoadMyData(doc);

                // The add order here fixes the order used for printing, saving the config text and
                // custom persist data; changing it changes the saved file and therefore its hash.
                m_scales = EVTADOR.Revolution.revcounterpart.Scale.ScaleDataCollection.Create(doc, this);
                m_children.Add(m_scales);

                m_general = new EVTADOR.Revolution.revcounterpart.General.GeneralData(doc, this);
                m_children.Add(m_general);

                m_digitalIO = new EVTADOR.Revolution.revcounterpart.DigitalIO.DigitalIO(doc, this);
                m_children.Add(m_digitalIO);

                m_commPorts = new EVTADOR.Revolution.revcounterpart.Communications.CommPortCollection(doc, this);
                m_children.Add(m_commPorts);

                m_ethernet = new EVTADOR.Revolution.revcounterpart.Communications.EthernetData(doc, this);
                m_children.Add(m_ethernet);

                m_tickets = new EVTADOR.Revolution.revcounterpart.Ticket.TicketCollection(doc, this);
                m_children.Add(m_tickets);

                m_ids = new IdCollection(doc, this);
                m_children.Add(m_ids);
            }
            catch (Exception ex)
            {
                throw new FileNotFoundException("XML Data File is missing or corrupt", xmlFile, ex);
            }
        }

        /// <summary>
        /// Hashes the UTF-16 (UnicodeEncoding) bytes of the text with SHA-1 and writes each byte as
        /// a decimal number followed by a space, e.g. bytes 10, 255 become "10 255 ". The result
        /// keeps a trailing space, which is why Load trims both sides before comparing.
        /// </summary>
        private string GenerateHash(string ContentString)
        {
            byte[] Enc = new UnicodeEncoding().GetBytes(ContentString);

            using (SHA1Managed Hasher = new SHA1Managed())
            {
                byte[] hash = Hasher.ComputeHash(Enc);

                StringBuilder hashData = new StringBuilder();
                foreach (byte hbyte in hash)
                {
                    // Decimal values have no fixed width, so this text must only be compared to
                    // other output of this method, never parsed back into bytes.
                    hashData.Append(hbyte.ToString());
                    hashData.Append(" ");
                }

                return hashData.ToString();
            }

        }

        /// <summary>
        /// Returns the named attribute of the first node matching the XPath, or an empty string
        /// when the node or attribute is absent; a missing model entry therefore yields empty
        /// values rather than an exception.
        /// </summary>
        private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
        {
            XmlNode node = xmlDoc.SelectSingleNode(Xpath);

            if ((node != null) && (node.Attributes.Count > 0))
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
        /// Relays child changes from the UI handler with this indicator as sender, so subscribers
        /// see the indicator rather than the handler.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            if (m_ChildObjectChange != null)
            {
                m_ChildObjectChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hands the whole CustomData/Data inner XML to every child implementing
        /// IChildCustomPersist. The result is only the last such child's return value; false when
        /// the element is absent or no child takes part.
        /// </summary>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool retValue = false;

            // retrieve all custom persist data
            XmlElement elem = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_DATA);
            if (elem != null)
            {
                string customData = elem.InnerXml;

                foreach (IndicatorChildBase rc in m_children)
                {
                    // The interface is matched by its simple name through reflection, so any
                    // interface named IChildCustomPersist counts, whatever its namespace.
                    if (rc.GetType().GetInterface("IChildCustomPersist") != null)
                    {
                        retValue = ((IChildCustomPersist)rc).CustomLoad(customData);
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Every child reads from the same flat dictionary; this order decides which child loads
        /// first, which matters if a later child depends on values an earlier one set.
        /// </summary>
        private void LoadChildren(ListDictionary configDictionary)
        {
            m_general.Load(configDictionary);
            m_commPorts.Load(configDictionary);
            m_ethernet.Load(configDictionary);
            m_digitalIO.Load(configDictionary);
            m_scales.Load(configDictionary);
            m_tickets.Load(configDictionary);
            m_ids.Load(configDictionary);
        }

        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if ((indicatorComm != null) && indicatorComm.IsConnected)
            {
                // we want the returned value to be a string in the format: "1.55" or "1.21"
                string vrsn = indicatorComm.GetData("VERSION", true, true);
                if (vrsn.Length > 0)
                {
                    // Strips line breaks and the echoed VERSION keyword, so a reply of
                    // "VERSION1.55\r\n" becomes "1.55". An empty reply leaves FirmwareRevision
                    // unchanged.
                    FirmwareRevision = vrsn.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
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
        /// Turns "KEY=value" lines into a dictionary. Lines are split on carriage return after
        /// removing line feeds, so both CRLF and CR endings work; lines without '=' are skipped.
        /// Only the key is trimmed, so spaces in the value are kept.
        /// </summary>
        private ListDictionary ParseConfigData(string configData)
        {
            char splitChar = '\r';
            string ignoreChar = "\n";
            string[] configLines = configData.Replace(ignoreChar, string.Empty).Split(splitChar);

            ListDictionary configDictionary = new ListDictionary();

            string key;
            string value;
            string extKey = string.Empty;
            string revopVersionKey = Constants.RevolutionLabel;
            string softVersionKey = Constants.IndVersionLabel;
            int indexOfEqual;

            foreach (string line in configLines)
            {
                // The first '=' divides key from value, so a value may itself contain '='.
                indexOfEqual = line.IndexOf("=");
                if (indexOfEqual != -1)
                {
                    key = line.Substring(0, indexOfEqual).Trim();
                    value = line.Substring(indexOfEqual + 1);

                    // A HARDWARE line ends the setpoint section: keys that follow no longer get a
                    // setpoint suffix. The HARDWARE line itself is still stored below without one.
                    if (key == PARM_FOLLOWING_SETPOINTS)
                    {
                        extKey = string.Empty;
                    }

                    // SETPOINT lines are not stored; they set a suffix for every later key until
                    // the next SETPOINT or HARDWARE, e.g. after "SETPOINT=3" the line "VALUE=10"
                    // is stored as key "VALUE#3". Keys before the first SETPOINT get no suffix.
                    if (key == "SETPOINT")
                    {
                        extKey = "#" + value;
                    }
                    else if (key == revopVersionKey)
                    {
                        m_oldRevolutionVersion = value;
                    }
                    else if (key == softVersionKey)
                    {
                        // The indicator version found in the data overwrites the value read from
                        // the model file, which changes what Load later compares against.
                        m_softwareRev = value;
                    }
                    else if (key.IndexOf("WDGT") > -1)
                    {
                        value = value.Replace(",", "~");
                        // ListDictionary.Add throws ArgumentException on a repeated key, so a key
                        // appearing twice under the same suffix aborts the whole parse.
                        configDictionary.Add(key + extKey, value);
                    }
                    else
                    {
                        Trace.WriteLine("Done: " + key + extKey + " | " + value);
                        configDictionary.Add(key + extKey, value);
                    }
                }
            }


            return configDictionary;
        } 

        /// <summary>
        /// Collects custom XML from each IChildCustomPersist child and writes it raw under
        /// CustomData/Data. Nothing is written when no child gives data, so LoadChildCustomPersist
        /// then finds no element. A write error is traced and swallowed, so Save can still report
        /// success with that section missing.
        /// </summary>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            StringBuilder customData = new StringBuilder(32000);

            // retrieve all custom persist data
            foreach (IndicatorChildBase rc in m_children)
            {
                if (rc.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    customData.Append(((IChildCustomPersist)rc).CustomSave());
                }
            }

            try
            {
                // convert to string
                if (customData.Length > 0)
                {
                    string xmlString = customData.ToString();

                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);

                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    // WriteRaw performs no escaping; the children's output must already be
                    // well-formed XML or the saved file will not reload.
                    xmlWriter.WriteRaw(xmlString);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error storing custom data: " + e.ToString());
            }
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Sets the configuration values using a dump all instead of values from a file.
        /// </summary>
        /// <param name="dumpAllData"></param>
        public void Convert(string dumpAllData)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            if (dumpAllData.Length > 0)
            {
                ListDictionary configDictionary = ParseConfigData(dumpAllData);

                LoadChildren(configDictionary);
                m_interfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            if (m_disposed == false)
            {
                // Clean up
                m_children = null;
                m_tickets = null;
                // Soft keys and scales are released explicitly before their references are
                // dropped; clearing the fields alone does not release them.
                m_general.SoftKeys.Dispose();
                m_general = null;
                m_digitalIO = null;
                m_commPorts = null;
                m_ethernet = null;
                m_scales.Dispose();   // need to call explicit dispose, otherwise the leak is caught in a child autoscale thread
                m_scales = null;
                m_ids = null;

                // Detaches before disposing the handler so that no late child change calls back
                // into this disposed indicator.
                if (m_interfaceHandler != null)
                {
                    m_interfaceHandler.ChildChange -= InterfaceHandler_ChildChange;
                    m_interfaceHandler.Dispose();
                    m_interfaceHandler = null;
                }

                m_disposed = true;
            }
        }

        /// <summary>
        /// The downloads all the data in the indicator to the current form cofiguration open.
        /// </summary>
        /// <param name="parentForm">
        /// A <see cref="Form"/> that specifies the modeless dialog's owner.
        /// </param>
        /// <param name="indicatorComm">
        /// A <see cref="IIndicatorComm"/> that specifies the communication interface to the indicator.
        /// </param>
        /// <param name="errorStack">
        /// A <see cref="Stack">Stack</see> for holding errors encountered while downloading.
        /// </param>
        /// <param name="msgOnComplete">
        /// A <see cref="Boolean">Boolean</see> that specifies if a popup message should be displayed to the
        /// operator when the download is done.  This is useful for power operators.
        /// </param>
        /// <exception cref="ApplicationException">
        /// Configuration data file was not initialized.
        /// </exception>
        /// <permission cref="System.Security.Permissions.SecurityPermission">
        /// Requires all permissions to display the modal form.
        /// </permission>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack,
                                bool msgOnComplete)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // The form is wrapped in a using statement so that at the end
            // of the scope of the form, its Dispose method is called.
            using (DownloadForm downloadForm = new DownloadForm(indicatorComm, this, errorStack,
                                                                msgOnComplete))
            {
                downloadForm.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Imports a file from a previous release.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>True indicates the load is successful.</returns>
        public bool Import(string filename)
        {
            if (File.Exists(filename) == false)
            {
                throw new FileNotFoundException();
            }

            // Build an XML "configuration" walker
            // Load the user's saved XML data 
            try
            {
                XmlDocument myDocument;
                myDocument = new XmlDocument();
                // Clearing the resolver keeps external DTDs and entities in the file from being
                // fetched during load.
                myDocument.XmlResolver = null;
                myDocument.Load(filename);

                string storedConfigData = ((XmlElement)myDocument.SelectSingleNode("//Indicator/" + CONFIG_DATA_TAG)).InnerText;
                ListDictionary configDictionary = ParseConfigData(storedConfigData);

                LoadChildren(configDictionary);

                LoadChildCustomPersist(myDocument);

                // set the new filename
                m_filename = filename;

                // it's not a new file
                m_isNew = false;

                // set dirty to True
                m_isDirty = true;

                // update the rest of the child UI's
                m_interfaceHandler.UpdateChild();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Initializes the <see cref="Indicator">Revolution</see> object and binds a UI control to it.
        /// </summary>
        /// <param name="parentForm">Form that controls will be added to.</param>
        /// <param name="navigationHost">Item that will host the navigation tree.</param>
        /// <param name="childHost">Item that will host the UI for each child.</param>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += InterfaceHandler_ChildChange;

            m_isInitialized = true;
        }

        /// <summary>
        /// Loads a previously saved file.
        /// </summary>
        /// <param name="filename">Name of the saved file to load.</param>
        /// <returns>
        /// True indicates the load is successful.
        /// </returns>
        /// <exception cref="FileNotFoundException">Indicates file specified in filename does not exist.</exception>
        /// <exception cref="XmlException">Indicates the data file is corrupt</exception>
        public bool Load(string filename)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            if (File.Exists(filename) == false)
            {
                throw new FileNotFoundException();
            }

            XmlDocument myDocument;

            bool proceed = true;

            myDocument = new XmlDocument();
            myDocument.XmlResolver = null;
            myDocument.Load(filename);

            // Read the attribute "Revision"
            string revision = ((XmlElement)myDocument.SelectSingleNode("//Indicator/" + HEADER_REV_VERSION)).Attributes["value"].Value.Trim();
            if (revision != Support.AppVersion)
            {
                if (m_LoadError != null)
                {
                    LoadErrorEventArgs loadError = new LoadErrorEventArgs();
                    loadError.ErrorType = LoadErrors.AssemblyVersion;
                    m_LoadError(this, loadError);
                    proceed = loadError.Continue;
                }
            }

            if (proceed == false)
            {
                return false;
            }
            
            string softwareRev = ((XmlElement)myDocument.SelectSingleNode("//Indicator/" + HEADER_IND_VERSION)).Attributes["value"].Value.Trim();
            // Compared against m_softwareRev, which a previous parse of device or file data may
            // have replaced, not only the value from the model file.
            if (softwareRev != m_softwareRev)
            {
                if (m_LoadError != null)
                {
                    LoadErrorEventArgs loadError = new LoadErrorEventArgs();
                    loadError.ErrorType = LoadErrors.IndicatorVersion;
                    m_LoadError(this, loadError);
                    proceed = loadError.Continue;
                }
            }

            if (proceed == false)
            {
                return false;
            }

            string indicatorModel = ((XmlElement)myDocument.SelectSingleNode("//Indicator/" + HEADER_IND_MODEL)).Attributes["value"].Value.Trim();
            if (indicatorModel != IndicatorName)
            {
                if (m_LoadError != null)
                {
                    LoadErrorEventArgs loadError = new LoadErrorEventArgs();
                    loadError.ErrorType = LoadErrors.IndicatorType;
                    m_LoadError(this, loadError);
                    proceed = loadError.Continue;
                }
            }

            if (proceed == false)
            {
                return false;
            }

            string storedHash = ((XmlElement)myDocument.SelectSingleNode("//Indicator/" + HEADER_HASH)).Attributes["value"].Value.Trim();
            string storedConfigData = ((XmlElement)myDocument.SelectSingleNode("//Indicator/" + CONFIG_DATA_TAG)).InnerText;
            // The hash covers only the Config text, read through the same InnerText path used at
            // save time; header values and custom data are not protected by it.
            string hash = GenerateHash(storedConfigData).Trim();
            if (hash != storedHash)
            {
                if (m_LoadError != null)
                {
                    LoadErrorEventArgs loadError = new LoadErrorEventArgs();
                    loadError.ErrorType = LoadErrors.HashValue;
                    m_LoadError(this, loadError);
                    proceed = loadError.Continue;
                }
            }

            if (proceed == false)
            {
                return false;
            }


            // Children load only after every check has passed or been accepted; a declined check
            // leaves the current configuration untouched.
            ListDictionary configDictionary = ParseConfigData(storedConfigData);
            LoadChildren(configDictionary);
            LoadChildCustomPersist(myDocument);

            // set the new filename
            m_filename = filename;

            // it's not a new file
            m_isNew = false;

            // set dirty to False
            m_isDirty = false;

            // update the rest of the child UI's
            m_interfaceHandler.UpdateChild();

            return true;
        }

        /// <summary>
        /// Determines of the FW revision supports connection validation commands.
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns>True if validation was complete.</returns>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            // pull firmware revision from indicator.
            try
            {
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
            }

            // can't verify if required for old firmware, thus always return true
            return true;
        }

        /// <summary>
        /// Saves the current setting to the same file as the file was last saved to (either with
        /// the save or save as method) or loaded from.
        /// </summary>
        /// <returns>
        /// True indicates successful save.
        /// </returns>
        /// <exception cref="FileNotFoundException">Indicates no file has been saved.</exception>
        public bool Save()
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            if (m_isNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }
            return Save(m_filename);
        }

        /// <summary>
        /// Saves the current settings to the specified file.
        /// </summary>
        /// <param name="filename">File to save configuration data to.</param>
        /// <returns>
        /// True indicates successful save.
        /// </returns>
        public bool Save(string filename)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            bool retBool = false;
            FileStream fs = null;
            XmlTextWriter writer = null;
            try
            {
                // Dump the configuration data.
                StringBuilder sb = new StringBuilder(32000);
                foreach (IndicatorChildBase rc in m_children)
                {
                    sb.Append(rc.Save());
                }
                string configData = sb.ToString();

                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (File.Exists(filename + ".tmp"))
                {
                    File.Delete(filename + ".tmp");
                }

                //  Create the new file using an XmlTextWriter
                fs = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
                writer = new XmlTextWriter(fs, Encoding.UTF8);

                // Build the data file
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument(true);

                writer.WriteStartElement(HEADER_ROOT);

                writer.WriteStartElement(HEADER_REV_VERSION);
                writer.WriteAttributeString("value", Support.AppVersion);
                writer.WriteEndElement();

                writer.WriteStartElement(HEADER_IND_MODEL);
                writer.WriteAttributeString("value", IndicatorName);
                writer.WriteEndElement();

                writer.WriteStartElement(HEADER_IND_VERSION);
                writer.WriteAttributeString("value", m_softwareRev);
                writer.WriteEndElement();

                writer.WriteStartElement(HEADER_ASSEMBLY_NAME);
                writer.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                writer.WriteEndElement();

                writer.WriteStartElement(HEADER_HASH);
                writer.WriteAttributeString("value", GenerateHash(configData));
                writer.WriteEndElement();

                // WriteString escapes markup characters; XML parsing gives back the same text
                // through InnerText. Line-ending normalization on reading can still change CR
                // characters, which would make the stored hash not match.
                writer.WriteStartElement(CONFIG_DATA_TAG);
                writer.WriteString(configData);
                writer.WriteEndElement();

                SaveChildCustomPersist(writer);

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);

                // set the new filename
                m_filename = filename;

                // it's not a new file
                m_isNew = false;

                // set dirty to false
                m_isDirty = false;

                retBool = true;
            }
            finally
            {
                if (writer != null)
                {
                    // Closing the writer also closes the underlying stream; the later fs.Close()
                    // does no harm.
                    writer.Close();
                }

                if (fs != null)
                {
                    fs.Close();
                }
                if (!retBool && File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");
            }

            return retBool;
        }

        /// <summary>
        /// Uploads data from the indicator, and loads it to the config.
        /// </summary>
        /// <param name="indicatorComm">
        /// A <see cref="IIndicatorComm"/> that specifies the communication interface to the indicator.
        /// </param>
        /// <param name="beepOnComplete">
        /// A <see cref="Boolean">Boolean</see> specifying if a beep should be played when download is complete.
        /// </param>
        /// <exception cref="ApplicationException">
        /// Configuration data file was not initialized.
        /// </exception>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            string configString = indicatorComm.GetData("dumpall", false, true);
            if (configString.Length > 0)
            {
                LoadFirmwareRevision(indicatorComm);

                ListDictionary configDictionary = ParseConfigData(configString);

                LoadChildren(configDictionary);

                // broadcast it
                m_interfaceHandler.UpdateChild();
            }

            if (beepOnComplete)
            {
                // 700 Hz for 800 ms through the kernel32 Beep call; kernel32 exists on Windows only,
                // elsewhere the console bell sounds.
                try { Beep(0x2bc, 800); } catch (TypeLoadException) { Console.Write('\a'); }
            }
        }

        #endregion Public Methods

        #region Public Propeties

        /// <summary>
        /// Gets the Collection object for managing communication ports.
        /// <para>
        /// Used to setup the communication parameters for communicating with the indicator.
        /// </para>
        /// </summary>
        public EVTADOR.Revolution.revcounterpart.Communications.CommPortCollection CommPorts
        {
            get { return m_commPorts; }
        }

        /// <summary>
        /// The command to be executed to verify connectivity in the field.
        /// </summary>
        public string CommVerifyCommand
        {
            get { return m_commVerifyCommand; }
        }

        /// <summary>
        /// The expected result of the field verification test, as a regular expression.
        /// </summary>
        public string CommVerifyPattern
        {
            get { return m_commVerifyPattern; }
        }

        /// <summary>
        /// Gets the file name that this object was last saved to or loaded from.
        /// </summary>
        public string CurrentFilename
        {
            get { return m_filename; }
        }

        /// <summary>
        /// Gets the Collection object for managing digital input and outputs.
        /// </summary>
        public EVTADOR.Revolution.revcounterpart.DigitalIO.DigitalIO DigitalIO
        {
            get { return m_digitalIO; }
        }

        /// <summary>
        /// Gets the ethernet settings object for socket communications configuration.
        /// </summary>
        public EVTADOR.Revolution.revcounterpart.Communications.EthernetData Ethernet
        {
            get { return m_ethernet; }
        }


        /// <summary>
        /// Gets the date the file was last saved.
        /// </summary>
        public string FileDate
        {
            get
            {
                string fileDate;
                if (!m_isNew)
                {
                    try
                    {
                        fileDate = File.GetCreationTime(m_filename).ToString();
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

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <remarks>
        /// Used to change the filename without saving.
        /// </remarks>
        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        /// <summary>
        /// Gets or sets the indicators firmware revision version.
        /// </summary>
        public string FirmwareRevision { get; set; }

        /// <summary>
        /// Gets the Collection object for managing general configuration.
        /// </summary>
        public EVTADOR.Revolution.revcounterpart.General.GeneralData GeneralFeatures
        {
            get { return m_general; }
        }

        /// <summary>
        /// Returns the full path to the help file.
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                // this will default to the english version
                string helpFilePath = Support.AppPath + DEFAULT_HELP_PATH + @"\" + HELP_FILE_NAME;

                if (File.Exists(Support.AppPath + @"\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME))
                {
                    // the current culture's version
                    helpFilePath = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
                }

                return helpFilePath;
            }
        }

        /// <summary>
        /// Gets the Collection object for managing ID Code Lengths.
        /// </summary>
        public IdCollection Ids
        {
            get { return m_ids; }
        }

        /// <summary>
        /// Ignore stream detection option.
        /// </summary>
        public bool IgnoreStreamCheck
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the indicator model name.
        /// </summary>
        public string IndicatorName
        {
            get { return m_modelName; }
        }

        /// <summary>
        /// Returns true if the any of the child objects are dirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool dirtyFlag = false;

                foreach (IndicatorChildBase rc in m_children)
                {
                    dirtyFlag = dirtyFlag || rc.IsDirty;
                }
                return dirtyFlag || m_isDirty;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if this is a new file.
        /// </summary>
        public bool IsNew
        {
            get { return m_isNew; }
        }

        /// <summary>
        /// Gets the firmware model number for compatibility checking.
        /// </summary>
        public int ModelNumber
        {
            get { return IND_MODEL_NUMBER; }
        }

        /// <summary>
        /// Previous verion of Revolution Opereator for reading older file types.
        /// </summary>
        public string OldRevolutionVersion
        {
            get { return m_oldRevolutionVersion; }
        }

        /// <summary>
        /// Gets the Collection object for managing scales.
        /// </summary>
        public EVTADOR.Revolution.revcounterpart.Scale.ScaleDataCollection Scales
        {
            get { return m_scales; }
        }

        /// <summary>
        /// Gets Or sets the configuration software revision
        /// </summary>
        public string SoftwareRevision
        {
            get { return m_softwareRev; }
            set { m_softwareRev = value; }
        }

        /// <summary>
        /// Gets the Collection object for managing ticket configuration.
        /// </summary>
        public EVTADOR.Revolution.revcounterpart.Ticket.TicketCollection Tickets
        {
            get { return m_tickets; }
        }

        /// <summary>
        /// Gets a Control object thats contains all of the user interface controls for the object.
        /// </summary>
        public Control UserInterfaceControl
        {
            get
            {
                return m_interfaceHandler.UserInterfaceControl;
            }
        }

        #endregion Public Propeties
    }
}
