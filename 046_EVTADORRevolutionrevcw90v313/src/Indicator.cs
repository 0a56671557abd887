/*
 * Holds the whole configuration of one model-90 indicator and moves it between the device,
 * configuration files and the editing UI. The constructor reads the definition XML beside the
 * application and captures the model name, software revision and connection-verify strings. It
 * then builds seven child sections, each given that document and a back-reference to this object.
 * Initialize must run before loading, saving, converting, uploading, downloading or printing,
 * because it creates the InterfaceHandler those paths refresh. Configuration arrives as KEY=value
 * text, from a saved file's Config element or the device's dumpall reply, is parsed into one
 * dictionary and handed to the children; Save concatenates each child's XML, hashes it and writes
 * it with header elements through a temporary file.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90.v313
{
    /// <summary>
    /// GetPrintData, IsInConfigMode and the IDisposable Dispose are explicit implementations, so
    /// callers reach them only through an interface reference; the public Dispose is also callable
    /// directly.
    /// </summary>
    public class Indicator: IDisposable, IIndicator, IChildPrint, IIndicator2
    {
        #region DLL Imports
            //Beep
        [DllImport("kernel32.dll")]
        static extern bool Beep(int freq, int dur);
        #endregion  DLL Imports

        #region Constructors

        /// <summary>
        /// If the definition XML cannot be loaded or a child constructor fails, the
        /// FileNotFoundException from CreateChildren leaves the constructor, so no instance is
        /// returned. m_isNew keeps its initial true, so FileDate reports "Not saved" and the
        /// parameterless Save refuses until Load, Import or Save(filename) succeeds.
        /// </summary>
        public Indicator()
        {
            // A display placeholder rather than a path; Save() still refuses to use it while
            // m_isNew is true.
            m_filename      = "(New File)";
            CreateChildren();
        }
        #endregion Constructors

        #region Events

        /// <summary>
        /// Raised by InterfaceHandler_ChildChange whenever the handler reports a change; the sender
        /// is this Indicator and the arguments are always EventArgs.Empty.
        /// </summary>
        public event ChildObjectChangeEventHandler  ChildObjectChange;
        /// <summary>
        /// Raised by Load once per failed header check; the handler sets Continue to decide whether
        /// loading goes on, and with no subscriber every mismatch is ignored.
        /// </summary>
        public event LoadErrorEventHandler           LoadError;

        #endregion Events

        #region Properties

        public EVTADOR.Revolution.revcw90.v313.Communications.CommPortCollection CommPorts
        {
            get { return m_commPorts; }
        }

        /// <summary>
        /// Filled at construction from the Value attribute of Revolution/VerifyCommand in the
        /// definition XML; empty when that node or attribute is absent.
        /// </summary>
        public string CommVerifyCommand
        {
            get { return m_commVerifyCommand; }
        }

        public string CommVerifyPattern
        {
            get { return m_commVerifyPattern; }
        }

        public string CurrentFilename
        {
            get { return m_filename; }
        }

        public EVTADOR.Revolution.revcw90.v313.DigitalIO.DigitalIO DigitalIO
        {
            get { return m_digitalIO; }
        }

        /// <summary>
        /// Returns the file's creation time, not its last write time, formatted with the current
        /// culture's default DateTime format; any error reading it yields an empty string.
        /// </summary>
        public string FileDate
        {
            get
            {
                string retVal;
                if (!m_isNew)
                {
                    try
                    {
                        DateTime d = System.IO.File.GetCreationTime(m_filename);
                        retVal = d.ToString();
                    }
                    catch
                    {
                        retVal = string.Empty;
                    }
                }
                else
                {
                    return("Not saved");
                }

                return(retVal);
            }
        }

        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        /// <summary>
        /// Stays null until LoadFirmwareRevision gets a non-empty reply from the device.
        /// </summary>
        public string FirmwareRevision
        {
            get;
            set;
        }

        /// <summary>
        /// Access the GeneralData
        /// </summary>
        public EVTADOR.Revolution.revcw90.v313.General.GeneralData GeneralFeatures
        {
            get { return m_general; }
        }

        /// <summary>
        /// Defaults to the en folder under Support.AppPath; when cw90Help.chm exists in a folder
        /// named by the current culture's two-letter code, for example fr, that folder's path is
        /// returned instead.
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                string retVal = Support.AppPath + "en\\cw90Help.chm";
                if (System.IO.File.Exists(
                    Support.AppPath + "\\" + Application.CurrentCulture.TwoLetterISOLanguageName + "\\cw90Help.chm"))
                    retVal = Support.AppPath +
                        Application.CurrentCulture.TwoLetterISOLanguageName + "\\cw90Help.chm";
                return(retVal);
            }
        }

        public IdCollection Ids
        {
            get { return m_ids; }
        }
        public bool IgnoreStreamCheck
        {
            get { return (false); }
        }

        /// <summary>
        /// Read once from the Name attribute of Revolution/ModelName; Load compares a file's
        /// IndicatorModel header against it and Save writes it back.
        /// </summary>
        public string IndicatorName
        {
            get { return m_modelName; }
        }

        /// <summary>
        /// True when this object's own flag or any child reports dirty. Load and Save clear only
        /// the own flag and leave each child's flag to the child, while Import sets the own flag so
        /// imported data counts as unsaved.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool test=false;
                foreach (EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBase o in m_children)
                    test=test || o.IsDirty;
                return(test || m_isDirty);
            }
        }

        public bool IsNew
        {
            get { return m_isNew; }
        }

        public int ModelNumber
        {
            // Constant 90 from IND_MODEL_NUMBER, independent of the definition XML.
            get { return IND_MODEL_NUMBER; }
        }

        /// <summary>
        /// Set only by ParseConfigData when a line's key equals Constants.RevolutionLabel; stays
        /// empty otherwise.
        /// </summary>
        public string OldRevolutionVersion
        {
            get { return m_oldRevolutionVersion; }
        }

        /// <summary>
        /// Access the ScaleData
        /// </summary>
        public EVTADOR.Revolution.revcw90.v313.Scale.ScaleData Scale
        {
            get { return m_scales; }
        }

        /// <summary>
        /// Starts as the Version attribute of Revolution/ModelRev and is overwritten by
        /// ParseConfigData whenever parsed text carries the IndVersionLabel key; Load compares
        /// against it and Save writes it.
        /// </summary>
        public string SoftwareRevision
        {
            get { return m_softwareRev; }
            set { m_softwareRev = value; }
        }

        public EVTADOR.Revolution.revcw90.v313.Stream.StreamData StreamData
        {
            get { return m_streamData; }
        }

        public EVTADOR.Revolution.revcw90.v313.Ticket.TicketCollection Tickets
        {
            get { return m_tickets; }
        }

        public Control UserInterfaceControl
        {
            // Depends on m_interfaceHandler, which exists only after Initialize.
            get { return m_interfaceHandler.UserInterfaceControl; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Joins every child's print text in m_children order: scales, general, digital IO, comm
        /// ports, tickets, stream data, ids. Each child is cast to IChildPrint, so a child lacking
        /// that interface makes the cast throw InvalidCastException.
        /// </summary>
        string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // MaxPrintLength only sets the builder's starting capacity; longer output still grows
            // it.
            StringBuilder retVal = new StringBuilder(EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBase.MaxPrintLength);
            foreach (EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBase c in m_children)
            {
                retVal.Append(((EVTADOR.Revolution.Interfaces.IChildPrint)c).GetPrintData(pc));
            }
            return(retVal.ToString());
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// True only when the link is connected and SendCommand("KNIX") returns false; when not
        /// connected the &amp;&amp; short-circuits, so no command is sent and the result is false.
        /// </summary>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            bool retVal = indicatorComm.IsConnected &&
                (!indicatorComm.SendCommand("KNIX"));
            return(retVal);
        }

        /// <summary>
        /// Order in m_children fixes the order of saved XML, of print output and therefore of the
        /// hashed text, so reordering the Adds makes files saved earlier fail Load's hash check.
        /// </summary>
        private void CreateChildren()
        {
            string xmlFile = Path.Combine(Support.AppPath, XML_FILENAME);
            try
            {
                m_children = new EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBaseCollection();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlFile);

                LoadMyData(xmlDoc);  //before loading child.  Some child constructors need data from here

                m_scales        = new EVTADOR.Revolution.revcw90.v313.Scale.ScaleData(xmlDoc, this);
                m_children.Add( m_scales);
                m_general       = new EVTADOR.Revolution.revcw90.v313.General.GeneralData(xmlDoc, this);
                m_children.Add( m_general);
                m_digitalIO     = new EVTADOR.Revolution.revcw90.v313.DigitalIO.DigitalIO(xmlDoc, this);
                m_children.Add( m_digitalIO);
                m_commPorts     = new EVTADOR.Revolution.revcw90.v313.Communications.CommPortCollection(xmlDoc, this);
                m_children.Add( m_commPorts);
                m_tickets       = new EVTADOR.Revolution.revcw90.v313.Ticket.TicketCollection(xmlDoc, this);
                m_children.Add( m_tickets);
                m_streamData    = new EVTADOR.Revolution.revcw90.v313.Stream.StreamData(xmlDoc, this);
                m_children.Add( m_streamData);
                m_ids           = new IdCollection(xmlDoc, this);
                m_children.Add( m_ids);
            }
            catch(Exception e)
            {
                // Any failure in the block, whether a missing file, malformed XML or an exception
                // from a child constructor, is reported as this exception carrying the path, with
                // the original as InnerException.
                throw new FileNotFoundException("XML Data File is missing or corrupt",
                    xmlFile, e);
            }
        }

        /// <summary>
        /// Encodes the text as UTF-16 little-endian, takes its SHA-1 and writes each of the 20
        /// bytes as a decimal number followed by a space; bytes 0x0A, 0xFF give "10 255 ". The
        /// trailing space survives in the header attribute, and Load trims both sides before
        /// comparing, so this exact format must not change.
        /// </summary>
        private string GenerateHash(string ContentString)
        {
            byte[] buffer;
            byte[] outputBuffer;
            UnicodeEncoding converter = new UnicodeEncoding();
            buffer = converter.GetBytes(ContentString);

            using (SHA1Managed sha = new SHA1Managed())
            {
                outputBuffer = sha.ComputeHash(buffer);
                StringBuilder outputBulder = new StringBuilder();
                foreach(byte b in outputBuffer)
                {
                    outputBulder.Append(b.ToString());
                    outputBulder.Append(" ");
                }
                return(outputBulder.ToString());
            }
        }

        /// <summary>
        /// Uses the first node matching the XPath and scans its attributes for an exact,
        /// case-sensitive name match; a missing node, no attributes or no matching name all give an
        /// empty string.
        /// </summary>
        private String GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
        {
            XmlNode rev = xmlDoc.SelectSingleNode(Xpath);
            if (rev != null)
            {
                if (rev.Attributes.Count > 0)
                {
                    for(int i = 0; i < rev.Attributes.Count; i++)
                    {
                        XmlAttribute att = rev.Attributes[i];
                        if (attrName == att.Name)
                            return(att.Value);
                    }
                }
            }
            return(string.Empty);
        }

        /// <summary>
        /// Re-raises the handler's change as ChildObjectChange with this Indicator as sender,
        /// dropping the handler's own sender and arguments.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            if (ChildObjectChange != null)
            {
                ChildObjectChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes the inner XML of the first CustomData/Data element to every child whose type
        /// implements IChildCustomPersist, found by interface name through reflection. The result
        /// is the last such child's return value, or false when the element is missing or no child
        /// implements the interface; Load and Import do not use it.
        /// </summary>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool retVal=false;
            XmlElement xmlCustData = (XmlElement)xmlDoc.SelectSingleNode("//" +
                CUSTOM_DATA_ROOT + "/" + CUSTOM_DATA);
            if (xmlCustData != null)
            {
                string s = xmlCustData.InnerXml;
                foreach (EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBase o in m_children)
                {
                    if (o.GetType().GetInterface("IChildCustomPersist") != null)
                        retVal = ((IChildCustomPersist)o).CustomLoad(s);
                }
            }
            return(retVal);
        }

        /// <summary>
        /// Every child receives the same whole dictionary and takes its own keys from it. This
        /// loading order differs from the order children were added to m_children.
        /// </summary>
        private void LoadChildren(ListDictionary configDictionary)
        {
            m_general.Load(configDictionary);
            m_commPorts.Load(configDictionary);
            m_digitalIO.Load(configDictionary);
            m_scales.Load(configDictionary);
            m_tickets.Load(configDictionary);
            m_streamData.Load(configDictionary);
            m_ids.Load(configDictionary);
        }

        /// <summary>
        /// A null or disconnected link does nothing, and an empty reply keeps the previous
        /// FirmwareRevision. Otherwise CR, LF and each occurrence of VERSION are removed without
        /// trimming, so a reply "VERSION 1.2\r\n" becomes " 1.2".
        /// </summary>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            // get firmware revision
            if ((indicatorComm != null) && (indicatorComm.IsConnected))
            {
                string retVal = indicatorComm.GetData(
                    COMM_COMMAND_VERSION, true, true);
                if (retVal.Length > 0)
                    FirmwareRevision = retVal.Replace("\n", string.Empty).Replace("\r", string.Empty)
                        .Replace("VERSION", string.Empty);
            }
        }

        /// <summary>
        /// Runs before any child is built; every value missing from the definition XML becomes an
        /// empty string via GetAttributeValue.
        /// </summary>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            // indicator model name
            m_modelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            // current model software rev
            m_softwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            // the connection verification strings
            m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Turns KEY=value lines into a dictionary, keeping the value verbatim after the first '='
        /// and trimming only the key; lines without '=' are skipped. A SETPOINT line adds no entry
        /// but appends "#value" to the keys of later lines until a HARDWARE key clears it. Because
        /// the clear happens before HARDWARE is stored, SETPOINT=1, KIND=GROSS, HARDWARE=X give
        /// keys KIND#1 and HARDWARE.
        /// </summary>
        private ListDictionary ParseConfigData(string configData)
        {
            char[] delimiter = new char[] {'\r'};
            //CRLF conversions, only split on the CR
            string[] configLines = configData.Replace("\n", string.Empty).Split(delimiter);
            ListDictionary retVal = new ListDictionary();
            string key, data;
            string setpoint = string.Empty;
            // Lines with these two keys update fields instead of being stored in the dictionary.
            string oldRevolutionLabel = EVTADOR.Revolution.Library.Constants.RevolutionLabel;
            string indicatorVersion = EVTADOR.Revolution.Library.Constants.IndVersionLabel;

            foreach (string s in configLines)
            {
                int i = s.IndexOf("=");
                if (i!=-1)
                    {
                        key = s.Substring(0, i).Trim();
                        data = s.Substring(i + 1);
                        if (key == PARM_FOLLOWING_SETPOINTS)
                            setpoint = string.Empty;

                        if (key == "SETPOINT")
                        {
                            setpoint = "#" + data;
                        }
                        else if (key == oldRevolutionLabel)
                        {
                            m_oldRevolutionVersion = data;
                        }
                        else if (key == indicatorVersion)
                        {
                            m_softwareRev = data;
                        }
                        else
                        {
                            // For keys containing WDGT, commas are replaced with tildes, so a
                            // value "1,2" is stored as "1~2".
                            if(key.IndexOf("WDGT")>-1)
                            {
                                data=data.Replace(",","~");
                                retVal.Add(key + setpoint, data);
                            }
                            else
                            {
                                Trace.WriteLine("Done: " +
                                key + setpoint +
                                " | " + data);
                                // ListDictionary.Add throws ArgumentException for a repeated key,
                                // so the same key twice under the same setpoint suffix stops
                                // parsing; Import turns that into false, while Load, Upload and
                                // Convert let it propagate.
                                retVal.Add(key + setpoint, data);
                            }
                        }
                    }
            }

            return(retVal);
        }

        /// <summary>
        /// Joins the CustomSave text of every child implementing IChildCustomPersist and writes it
        /// unescaped via WriteRaw, so each child must return well-formed XML; when the text is
        /// empty no CustomData element is written.
        /// </summary>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            StringBuilder custData = new StringBuilder(32000);
            foreach (EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBase o in m_children)
            {
                if (o.GetType().GetInterface("IChildCustomPersist") != null)
                    custData.Append(((IChildCustomPersist)o).CustomSave());
            }

            try
            {
                if (custData.Length > 0)
                {
                    string s = custData.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    xmlWriter.WriteRaw(s);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch(Exception ex)
            {
                // A failure here is only traced, so the rest of Save still completes and reports
                // success.
                Trace.WriteLine("Error storing custom data: " + ex.ToString());
            }
        }
        #region IIndicator Implementations

        /// <summary>
        /// Parses and loads raw dumpall-style text without contacting the device; an empty string
        /// changes nothing, and the filename, new and dirty flags are never touched.
        /// </summary>
        public void Convert(string dumpAllData)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            if (dumpAllData.Length > 0)
            {
                ListDictionary parsed = ParseConfigData(dumpAllData);
                LoadChildren(parsed);
                m_interfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// The m_disposed flag makes repeated calls do nothing; the handler is unhooked before it
        /// is disposed so it cannot raise ChildChange into a released object.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                m_children = null;
                m_tickets = null;
                m_general = null;
                m_digitalIO = null;
                m_commPorts = null;
                m_scales = null;
                m_streamData = null;
                m_ids = null;
                m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
                m_interfaceHandler.Dispose();
                m_interfaceHandler = null;
                m_disposed = true;
            }
        }

        /// <summary>
        /// The transfer itself runs inside the modal DownloadForm owned by parentForm, which is
        /// disposed once the dialog closes.
        /// </summary>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm,
            Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            using(DownloadForm dlIndForm = new DownloadForm(
                      indicatorComm, this, errorStack, msgOnComplete))
            {
                dlIndForm.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Unlike Load, performs no initialization check and skips the version, model and hash
        /// checks, reading only the Config text and custom data. Any exception after the existence
        /// check, including a missing Config element, returns false.
        /// </summary>
        public bool Import(string filename)
        {
            // verify file exists
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filename);

                XmlElement xmlConfigData = (XmlElement)xmlDoc.SelectSingleNode("//" +
                    HEADER_ROOT + "/" +  CONFIG_DATA_TAG);

                string configData = xmlConfigData.InnerText;
                ListDictionary parsed = ParseConfigData(configData);
                LoadChildren(parsed);
                LoadChildCustomPersist(xmlDoc);

                m_filename = filename;
                m_isNew = false;
                m_isDirty = true;

                m_interfaceHandler.UpdateChild();
                return(true);
            }
            catch(Exception)
            {
                return(false);
            }
        }


        /// <summary>
        /// Creates the handler that the UI and UpdateChild calls rely on; until m_isInitialized is
        /// set, Load, both Saves, Convert, Upload, DownloadAll and GetPrintData throw
        /// ApplicationException.
        /// </summary>
        public void Initialize(Form parentForm, INavigationHost navigationHost,
            Control childHost)
        {
            // all other initialization is in constructor
            m_interfaceHandler =
                new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange +=
                new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);

            m_isInitialized = true;
        }

        /// <summary>
        /// Checks four headers in order: application revision, indicator version, model name, then
        /// the Config hash. On a mismatch LoadError lets the subscriber choose, and a refusal
        /// returns false before any child data changes. A missing header element or attribute
        /// throws NullReferenceException, which is not caught here.
        /// </summary>
        public bool Load(string filename)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = new XmlDocument();
            bool allOk = true;

            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filename);

            #region Check revision
            // Check this file revision
            if (((XmlElement)xmlDoc.SelectSingleNode("//" +
                HEADER_ROOT + "/" + HEADER_REV_VERSION)).Attributes["value"].Value.Trim() != Support.AppVersion)
            {
                if (LoadError != null)
                {
                    EVTADOR.Revolution.Interfaces.LoadErrorEventArgs e =
                        new EVTADOR.Revolution.Interfaces.LoadErrorEventArgs();
                    e.ErrorType = EVTADOR.Revolution.Interfaces.LoadErrors.AssemblyVersion;
                    this.LoadError(this, e);
                    allOk = e.Continue;
                }
            }
            if (allOk == false)
            {
                return(false);
            }
            #endregion Check revision

            #region Check indicator model revision
            // m_softwareRev can already hold a value parsed by an earlier Load, Upload or Convert,
            // so a file is compared against the latest parsed indicator version rather than only
            // the definition XML.
            if (((XmlElement)xmlDoc.SelectSingleNode("//" +
                HEADER_ROOT + "/" + HEADER_IND_VERSION)).Attributes["value"].Value.Trim() != m_softwareRev)
            {
                if (LoadError != null)
                {
                    EVTADOR.Revolution.Interfaces.LoadErrorEventArgs e =
                        new EVTADOR.Revolution.Interfaces.LoadErrorEventArgs();
                    e.ErrorType = EVTADOR.Revolution.Interfaces.LoadErrors.IndicatorVersion;
                    this.LoadError(this, e);
                    allOk = e.Continue;
                }
            }
            if (allOk == false)
            {
                return(false);
            }
            #endregion Check indicator model revision

            #region Check indicator type
            if (((XmlElement)xmlDoc.SelectSingleNode("//" +
                HEADER_ROOT + "/" + HEADER_IND_MODEL)).Attributes["value"].Value.Trim() != IndicatorName)
            {
                if (LoadError != null)
                {
                    EVTADOR.Revolution.Interfaces.LoadErrorEventArgs e =
                        new EVTADOR.Revolution.Interfaces.LoadErrorEventArgs();
                    e.ErrorType = EVTADOR.Revolution.Interfaces.LoadErrors.IndicatorType;
                    this.LoadError(this, e);
                    allOk = e.Continue;
                }
            }
            if (allOk == false)
            {
                return(false);
            }
            #endregion Check indicator type

            #region Check the Hash value
            string hashAttValue = string.Empty;
            string configData = string.Empty;

            hashAttValue = ((XmlElement)xmlDoc.SelectSingleNode("//" +
                HEADER_ROOT + "/" + HEADER_HASH)).Attributes["value"].Value.Trim();

            configData = ((XmlElement)xmlDoc.SelectSingleNode("//" +
                HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;

            // InnerText undoes the escaping WriteString applied at save, so the same string that
            // Save hashed is hashed again here.
            if (GenerateHash(configData).Trim() != hashAttValue)
            {
                if (LoadError!= null)
                {
                    EVTADOR.Revolution.Interfaces.LoadErrorEventArgs e =
                        new EVTADOR.Revolution.Interfaces.LoadErrorEventArgs();
                    e.ErrorType = EVTADOR.Revolution.Interfaces.LoadErrors.HashValue;
                    this.LoadError(this, e);
                    allOk = e.Continue;
                }
            }
            if (allOk == false)
            {
                return(false);
            }
            #endregion Check the Hash value

            ListDictionary parsed = ParseConfigData(configData);
            LoadChildren(parsed);
            LoadChildCustomPersist(xmlDoc);

            m_filename = filename;
            m_isNew = false;
            // Clears only the own flag; children's dirty state comes from the children.
            m_isDirty = false;

            m_interfaceHandler.UpdateChild();
            return(true);
        }

        /// <summary>
        /// Always returns true; any failure while reading the firmware revision is swallowed.
        /// </summary>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                LoadFirmwareRevision(indicatorComm);
            }
            catch(Exception) {}
            return(true);
        }

        /// <summary>
        /// Requires a name obtained from Load, Import or Save(filename); a new object throws even
        /// though m_filename holds a placeholder.
        /// </summary>
        public bool Save()
        {
            // verify initialization
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // verify file exists
            if (m_isNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }
            return(Save(m_filename));
        }

        /// <summary>
        /// Writes filename.tmp with CreateNew and no sharing, then swaps it in with File.Replace
        /// without a backup, or File.Move when no file exists yet. There is no catch, so exceptions
        /// reach the caller after the finally block closes the streams and deletes the temporary
        /// file; true is returned only when every step succeeded.
        /// </summary>
        public bool Save(string filename)
        {
            // verify initialization
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            bool retVal = false;
            System.IO.FileStream fs = null;
            XmlTextWriter xmlWriter = null;


            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");

                fs = new System.IO.FileStream(filename + ".tmp", System.IO.FileMode.CreateNew,
                    System.IO.FileAccess.Write, System.IO.FileShare.None);
                xmlWriter = new XmlTextWriter(fs, Encoding.UTF8);

                // The joined child XML is both hashed and written as escaped text of the Config
                // element, which is what lets Load hash InnerText and get a match.
                StringBuilder xmlData = new StringBuilder(32000);
                foreach (EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBase o in m_children)
                {
                    xmlData.Append(o.Save());
                }

                string xmlOutput = xmlData.ToString();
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
                xmlWriter.WriteAttributeString("value", m_softwareRev);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                // Written for every file but never read back by Load or Import.
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_HASH);
                xmlWriter.WriteAttributeString("value", GenerateHash(xmlOutput));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(xmlOutput);
                xmlWriter.WriteEndElement();

                SaveChildCustomPersist(xmlWriter);

                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndDocument();
                // The writer, and with it the stream, must be closed before File.Replace or
                // File.Move can take over the temporary file.
                xmlWriter.Close();
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);

                m_filename = filename;
                m_isNew = false;
                m_isDirty = false;
                retVal = true;
            }
            finally
            {
                if (xmlWriter != null)
                    xmlWriter.Close();
                if (fs != null)
                    fs.Close();
                if (!retVal && File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");
            }
            return(retVal);
        }

        /// <summary>
        /// Sends dumpall and, for a non-empty reply, refreshes FirmwareRevision, parses and loads
        /// the configuration, then updates the UI. An empty reply leaves everything unchanged but
        /// the beep still sounds; the filename and dirty flags are never changed.
        /// </summary>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            // verify initialization
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // get the configuration
            string retVal = indicatorComm.GetData(
                COMM_COMMAND_UPLOAD, false, true);
            if (retVal.Length > 0)
            {
                LoadFirmwareRevision(indicatorComm);
                ListDictionary parsed = ParseConfigData(retVal);
                LoadChildren(parsed);
                m_interfaceHandler.UpdateChild();
            }
            // Calls kernel32 Beep at FREQ_BEEP Hz for DURATION_BEEP ms; kernel32 exists on Windows
            // only, elsewhere the console bell sounds.
            if (beepOnComplete)
                try { Beep(FREQ_BEEP, DURATION_BEEP); } catch (TypeLoadException) { Console.Write('\a'); }
        }
        #endregion IIndicator Implementations
        #endregion Methods

        #region Declarations
        // special constants
        private const string COMM_COMMAND_UPLOAD = "dumpall";
        /// <summary>
        /// Sent by LoadFirmwareRevision and also removed from the reply text.
        /// </summary>
        private const string COMM_COMMAND_VERSION = "VERSION";
        /// <summary>
        /// These element names are part of the saved file layout; changing any of them stops Load
        /// and Import from reading files already written.
        /// </summary>
        private const string CONFIG_DATA_TAG = "Config";
        private const string CUSTOM_DATA = "Data";
        private const string CUSTOM_DATA_ROOT = "CustomData";
        private const string DEFAULT_HELP_PATH = "en";
        private const int DURATION_BEEP = 800;
        private const int FREQ_BEEP = 700;
        /// <summary>
        /// Header element names under the Indicator root; each carries its data in a value
        /// attribute.
        /// </summary>
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_ROOT = "Indicator";
        private const string HELP_FILE_NAME = "cw90Help.chm";
        private const int IND_MODEL_NUMBER = 90;
        /// <summary>
        /// A key equal to this clears the SETPOINT suffix in ParseConfigData.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        /// <summary>
        /// Resolved against Support.AppPath in CreateChildren.
        /// </summary>
        private const string XML_FILENAME = "cw90std.v313.xml";

        // fields
        private EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBaseCollection m_children;
        private EVTADOR.Revolution.revcw90.v313.Communications.CommPortCollection m_commPorts;
        private string m_commVerifyCommand  = string.Empty;
        private string m_commVerifyPattern  = string.Empty;
        private EVTADOR.Revolution.revcw90.v313.DigitalIO.DigitalIO m_digitalIO;
        private bool m_disposed=false;
        /// <summary>
        /// Replaced with "(New File)" by the constructor before any use.
        /// </summary>
        private string m_filename               = string.Empty;
        private EVTADOR.Revolution.revcw90.v313.General.GeneralData m_general;
        private IdCollection m_ids;
        private InterfaceHandler m_interfaceHandler;
        /// <summary>
        /// Cleared by a successful Load, Import or Save; while true, FileDate returns "Not saved"
        /// and Save() throws.
        /// </summary>
        private bool m_isNew                    = true;
        private bool m_isInitialized            = false;
        /// <summary>
        /// Only this object's own flag; IsDirty also consults the children.
        /// </summary>
        private bool m_isDirty;
        private string m_modelName      = string.Empty;
        private string m_oldRevolutionVersion= string.Empty;
        private EVTADOR.Revolution.revcw90.v313.Scale.ScaleData m_scales;
        private string m_softwareRev             = string.Empty;
        private EVTADOR.Revolution.revcw90.v313.Stream.StreamData m_streamData;
        private EVTADOR.Revolution.revcw90.v313.Ticket.TicketCollection m_tickets;
        #endregion Declarations

    }
}
