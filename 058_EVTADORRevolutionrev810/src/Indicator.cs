using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Globalization;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace EVTADOR.Revolution.rev810
{
    public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
    {
        private string m_Filename = string.Empty;
        private bool m_isNew = true;
        private string m_ModelName = string.Empty;
        private string m_SoftwareRev = string.Empty;
        private string m_OldRevolutionVer = string.Empty;
        private bool m_isDirty = false;
        private bool m_isInitialized = false;
        private bool m_disposed = false;

        //CONSTANTS
        private const string XML_FILENAME = "810std.xml";
        private const string HEADER_ROOT = "Indicator";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string CONFIG_DATA_TAG = "Config";
        private const string HELP_FILE_NAME = "810Help.chm";
        private const string CUSTOM_DATA = "Data";
        private const string CUSTOM_DATA_ROOT = "CustomData";
        private const string DEFAULT_HELP_PATH = "en";
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        private const int IND_MODEL_NUMBER = 810;
        private const int NUMBER_OF_ANALOG_OUTPUTS = 2;
        private const int NUMBER_OF_SCALES = 5;
        private const int NUMBER_OF_SETPOINTS = 20;
        private const int TOTAL_SCALE_INDEX = 0;

        private ScaleDataCollection m_Scales;
        private AnalogDataCollection m_Analog;
        private GeneralData m_General;
        private CommData m_Comm;
        private DigioData m_DigIO;
        private TicketData m_Ticket;
        private PromptsData m_Prompts;
        private SetpointsData m_Setpoints;
        private IndicatorChildBaseCollection m_Children;
        private InterfaceHandler m_InterfaceHandler;
        private string m_commVerifyCommand = string.Empty;
        private string m_commVerifyPattern = string.Empty;
        private bool m_busEnabled = false;

        #region Public Properties
        public AnalogDataCollection AnalogOutputs
        {
            get { return m_Analog; }
        }

        /// <summary>
        /// Gets a flag indicating whether the indicator's communications port supports Bus mode communications
        /// </summary>
        public bool BusEnabled
        {
            get { return m_busEnabled; }
        }

        public CommData CommChild
        {
            get { return m_Comm; }
        }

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
            get { return m_Filename; }
        }

        public DigioData DigIOChild
        {
            get { return m_DigIO; }
        }

        public string FileDate
        {
            get
            {
                DateTime FileTime;
                if (!m_isNew)
                {
                    try
                    {
                        FileTime = File.GetCreationTime(m_Filename);
                        return FileTime.ToString();
                    }
                    catch
                    {
                        return string.Empty;
                    }
                }
                else
                    return "Not saved";
            }
        }

        public string Filename
        {
            get { return m_Filename; }
            set { m_Filename = value; }
        }

        public string FirmwareRevision { get; set; }

        public GeneralData GeneralChild
        {
            get { return m_General; }
        }

        /// <summary>
        /// Get the full pathname to the indicator help file.
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                string localHelpFile = Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;
                if (File.Exists(Support.AppPath + "\\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME))
                    localHelpFile = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;
                return localHelpFile;
            }
        }

        public bool IgnoreStreamCheck
        {
            get { return false; }
        }

        public string IndicatorName
        {
            get { return m_ModelName; }
        }

        public bool IsDirty
        {
            get
            {
                bool bDirty = false;
                foreach (IndicatorChildBase child in m_Children)
                    bDirty = bDirty || child.IsDirty;

                return bDirty || m_isDirty;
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

        public static int NumberOfAnalogOutputs
        {
            get { return NUMBER_OF_ANALOG_OUTPUTS; }
        }

        public static int NumberOfScales
        {
            get { return NUMBER_OF_SCALES; }
        }

        /// <summary>
        /// Gets the number of setpoints supported on the indicator.
        /// </summary>
        public static int NumberOfSetpoints
        {
            get { return NUMBER_OF_SETPOINTS; }
        }

        /// <summary>
        /// Gets a string representing the Revolution version from which the configuration was loaded BEFORE it was saved to the newer Revolution format (i.e. QA810)
        /// </summary>
        public string OldRevolutionVersion
        {
            get { return m_OldRevolutionVer; }
        }

        public PromptsData PromptsChild
        {
            get { return m_Prompts; }
        }

        public ScaleDataCollection ScalesChild
        {
            get { return m_Scales; }
        }

        public SetpointsData Setpoints
        {
            get { return m_Setpoints; }
        }

        public string SoftwareRevision
        {
            get { return m_SoftwareRev; }
            set { m_SoftwareRev = value; }
        }

        public TicketData TicketChild
        {
            get { return m_Ticket; }
        }

        public static int TotalScaleIndex
        {
            get { return TOTAL_SCALE_INDEX; }
        }

        public System.Windows.Forms.Control UserInterfaceControl
        {
            get { return m_InterfaceHandler.UserInterfaceControl; }
        }
        #endregion

        #region Events
        public event ChildObjectChangeEventHandler ChildObjectChange;
        public event LoadErrorEventHandler LoadError;
        #endregion

        #region IChildPrint implementation
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            //Get printout for all children
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            foreach (IndicatorChildBase child in m_Children)
                sb.Append(((IChildPrint)child).GetPrintData(pc));

            return sb.ToString();
        }
        #endregion

        public Indicator()
        {
            m_Filename = "(New File)";
            CreateChildren();
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        // kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
        private static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }

        /// <summary>
        /// Creates the indicator data collections that make up an indicator object.
        /// </summary>
        private void CreateChildren()
        {
            try
            {
                //Retrieve DOM with XML Data
                m_Children = new IndicatorChildBaseCollection();
                XmlDocument DOMDoc = new XmlDocument();
                DOMDoc.Load(Support.AppPath + XML_FILENAME);

                LoadMyData(DOMDoc);

                //Scale
                m_Scales = ScaleDataCollection.Create(DOMDoc,this);
                m_Children.Add(m_Scales);

                //General
                m_General = GeneralData.Create(DOMDoc, this);
                m_Children.Add(m_General);

                //Comm
                m_Comm = CommData.Create(DOMDoc, this);
                m_Children.Add(m_Comm);

                //Digital I/O
                m_DigIO = DigioData.Create(DOMDoc, this);
                m_Children.Add(m_DigIO);

                //Analog Outputs
                m_Analog = AnalogDataCollection.Create(DOMDoc, this);
                m_Children.Add(m_Analog);

                //Ticket
                m_Ticket = TicketData.Create(DOMDoc, this);
                m_Children.Add(m_Ticket);

                //Prompts
                m_Prompts = PromptsData.Create(DOMDoc, this);
                m_Children.Add(m_Prompts);

                //Setpoints
                m_Setpoints = SetpointsData.Create(DOMDoc, m_Prompts, this);
                m_Children.Add(m_Setpoints);
            }
            catch
            {
                throw new FileNotFoundException("XML Data File is missing or corrupt");
            }
        }

        /// <summary>
        /// Computes and returns a cryptographic hash of the given content string.
        /// </summary>
        /// <param name="ContentString"></param>
        private string GenerateHash(string ContentString)
        {
            //Convert the configuration string to a byte array.
            UnicodeEncoding bytee = new UnicodeEncoding();
            byte[] unicodeString = bytee.GetBytes(ContentString);

            //Create SHA1 Manager instance
            using (SHA1Managed SHA1Man = new SHA1Managed())
            {
                //Compute hash
                byte[] hash = SHA1Man.ComputeHash(unicodeString);

                StringBuilder sbHashItOut1103 = new StringBuilder();
                foreach (byte b in hash)
                {
                    sbHashItOut1103.Append(b.ToString());
                    sbHashItOut1103.Append(" ");
                }

                return sbHashItOut1103.ToString();
            }
        }

        /// <summary>
        /// Returns the value of a node attributes from an XML document.
        /// </summary>
        /// <param name="Xpath">XPath string indicating the node whose attribute will be returned.</param>
        /// <param name="attrName">The attribute to find.</param>
        /// <returns></returns>
        private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
        {
            XmlNode myNode = xmlDoc.SelectSingleNode(Xpath);
            if (myNode != null && myNode.Attributes.Count > 0)
                for (int Count = 0; Count < myNode.Attributes.Count; Count++)
                {
                    XmlAttribute xAttr1 = myNode.Attributes[Count];

                    if (attrName == xAttr1.Name)
                        return xAttr1.Value;
                }
            return string.Empty;
        }

        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            if (ChildObjectChange != null)
                ChildObjectChange(this, new EventArgs());
        }

        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            XmlElement myElem = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_DATA);
            bool returnValue = false;
            if (myElem != null)
            {
                string tabInfo = myElem.InnerXml;
                foreach (IndicatorChildBase child in m_Children)
                    if (child.GetType().GetInterface("IChildCustomPersist") != null)
                        returnValue = ((IChildCustomPersist)child).CustomLoad(tabInfo);
            }

            return returnValue;
        }

        private void LoadChildren(ListDictionary configDictionary)
        {
            foreach (IndicatorChildBase child in m_Children)
                child.Load(configDictionary);
        }

        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                string response = indicatorComm.GetData("VERSION", true);
                if (response.Length > 0)
                    FirmwareRevision = response.Replace("\n", string.Empty)
                                               .Replace("\r", string.Empty)
                                               .Replace("VERSION", string.Empty);
            }
        }

        /// <summary>
        /// Loads data found in the XML data file.
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing the XML data file.</param>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            m_ModelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            m_SoftwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Converts a string of multiple configuration commands, each on a new line, into a dictionary of parameter values. 
        /// </summary>
        /// <param name="configData"></param>
        /// <returns>Dictionary containing all configuration data.</returns>
        private ListDictionary ParseConfigData(string configData)
        {
            char cr = (char)13;
            string lf = ((char)10).ToString();

            //Ensure there are no <CR><LF> pairs by transforming them to just <CR>
            string[] Lines = configData.Replace(lf, string.Empty).Split(cr);
            ListDictionary retVal = new ListDictionary();

            int Idx;
            string parmName;
            string parmValue;
            string defaultParmName = string.Empty;

            //Retrieve old Rev/Revision label strings
            string revLabel = EVTADOR.Revolution.Library.Constants.RevolutionLabel;
            string indRevLabel = EVTADOR.Revolution.Library.Constants.IndVersionLabel;

            foreach (string row in Lines)
            {
                 Idx = row.IndexOf("=");

                //If no equal sign was found, it means it's an empty row (ex: last row).
                //Also ignore special commands.
                if (Idx != -1)
                {
                    parmName = row.Substring(0, Idx).Trim("".ToCharArray());
                    parmValue = row.Substring(Idx + 1);

                    if (BusEnabled)
                    {
                        parmValue = FilterBusData(parmValue);
                    }

                    //Special case: after "HARDWARE" parameter, setpoints can now have duplicate names. 
                    //Need to set defaultParmName to something so that all the setpoints don't have the same name.
                    //We use the setpoint number as the string value to be appended to the name to make it unique.
                    if (parmName == PARM_FOLLOWING_SETPOINTS)
                        defaultParmName = string.Empty;

                    if (parmName == "SETPOINT")
                        defaultParmName = "#" + parmValue;
                    else if (parmName == revLabel)
                        m_OldRevolutionVer = parmValue;
                    else if (parmName == indRevLabel)
                        m_SoftwareRev = parmValue;
                    else
                        retVal.Add(parmName + defaultParmName, parmValue);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Stores the string containing custom data in an XML element in a tree running thru the given
        /// XmlTextWriter.
        /// </summary>
        /// <param name="xmlWriter"></param>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            StringBuilder retVal = new StringBuilder(32000);

            foreach (IndicatorChildBase child in m_Children)
            {
                if (child.GetType().GetInterface("IChildCustomPersist") != null)
                    retVal.Append(((IChildCustomPersist)child).CustomSave());
            }

            try
            {
                if (retVal.Length > 0)
                {
                    string dataString = retVal.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    xmlWriter.WriteRaw(dataString);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error storing custom data: " + e.ToString());
            }
        }

        /// <summary>
        /// Converts a string with data to an object.
        /// </summary>
        public void Convert(string dumpAllData)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            if (dumpAllData.Length > 0)
            {
                ListDictionary retVal = ParseConfigData(dumpAllData);
                LoadChildren(retVal);
                m_InterfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// Releases the resources owned by this object.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                m_Children = null;

                m_Scales.Dispose();
                m_Scales = null;

                m_General.Dispose();
                m_General = null;

                m_Comm.Dispose();
                m_Comm = null;

                m_DigIO.Dispose();
                m_DigIO = null;

                m_Analog.Dispose();
                m_Analog = null;

                m_Ticket.Dispose();
                m_Ticket = null;

                m_Setpoints.Dispose();
                m_Setpoints = null;

                m_Prompts.Dispose();
                m_Prompts = null;
                m_InterfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
                m_InterfaceHandler.Dispose();
                m_InterfaceHandler = null;
                m_disposed = true;
            }
        }

        /// <summary>
        /// Downloads the configuration data in memory to an indicator.
        /// </summary>
        /// <param name="indicatorComm">An instance of an IIndicatorComm class attached to an Indicator.</param>
        /// <param name="errorStack">Stack holding download errors</param>
        /// <returns></returns>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            using (DownloadForm df = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
                df.ShowDialog(parentForm);
        }

        /// <summary>
        /// Strips off the trailing bytes from indicator commands response
        /// when bus mode is active.
        /// </summary>
        /// <param name="indicatorData"></param>
        /// <returns></returns>
        public static string FilterBusData(string indicatorData)
        {
            indicatorData = indicatorData.Replace("\r", string.Empty);
            indicatorData = indicatorData.Replace("\n", string.Empty);
            if (indicatorData.Length < 2)
                return indicatorData;
            return indicatorData.Substring(0, indicatorData.Length - 2);
        }

        /// <summary>
        /// Imports configuration data from a file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool Import(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filename);
                string configData = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;
                ListDictionary retVal = ParseConfigData(configData);
                LoadChildren(retVal);
                LoadChildCustomPersist(xmlDoc);
                m_Filename = filename;
                m_isNew = false;
                m_isDirty = true;
                m_InterfaceHandler.UpdateChild();

                return true;
            }
            catch (Exception)
            {

                return false;
           }            
        }

        /// <summary>
        /// Connects the user interface handler and marks this object as initialized.
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="navigationHost"></param>
        /// <param name="childHost"></param>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            //Connects all the handlers.
            m_InterfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_InterfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
            m_isInitialized = true;
        }

        /// <summary>
        /// Returns whether or not the device that the object is communicating with is in configuration mode.
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns></returns>
        public bool IsInConfigMode(IIndicatorComm indicatorComm)
        {
            if (indicatorComm.IsConnected)
            {
                string response = indicatorComm.GetData("GRADS#1", true, true);
                if (BusEnabled)
                    response = FilterBusData(response);

                string[] lines = response.Split('=');
                return indicatorComm.GetData("GRADS#1=" + lines[lines.Length - 1], true, true).ToUpper().IndexOf("OK") == -1;
            }
            return false;
        }

        /// <summary>
        /// Loads the configuration data from disk and stores it in memory in this object.
        /// </summary>
        /// <param name="filename">The filename from which to load the indicator configuration data.</param>
        /// <returns></returns>
        public bool Load(string filename)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            if (!File.Exists(filename))
                throw new FileNotFoundException();

            XmlDocument xmlDoc = new XmlDocument();
            bool continueLoad = true;
            xmlDoc.Load(filename);

            //Check revision
            if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_REV_VERSION)).Attributes["value"].Value.Trim() != Support.AppVersion &&
                LoadError != null)
            {
                LoadErrorEventArgs e = new LoadErrorEventArgs();
                e.ErrorType = LoadErrors.AssemblyVersion;
                LoadError(this, e);
                continueLoad = e.Continue;
            }
            if (!continueLoad)
                return false;

            //Check indicator version
            if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_VERSION)).Attributes["value"].Value.Trim() != m_SoftwareRev &&
                LoadError != null)
            {
                LoadErrorEventArgs e = new LoadErrorEventArgs();
                e.ErrorType = LoadErrors.IndicatorVersion;
                LoadError(this, e);
                continueLoad = e.Continue;
            }
            if (!continueLoad)
                return false;

            //Check model
            if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_MODEL)).Attributes["value"].Value.Trim() != IndicatorName &&
                LoadError != null)
            {
                LoadErrorEventArgs e = new LoadErrorEventArgs();
                e.ErrorType = LoadErrors.IndicatorType;
                LoadError(this, e);
                continueLoad = e.Continue;
            }
            if (!continueLoad)
                return false;

            //Check crypto hash
            string check = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_HASH)).Attributes["value"].Value.Trim();
            string configData = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;
            if (GenerateHash(configData).Trim() != check && LoadError != null)
            {
                LoadErrorEventArgs e = new LoadErrorEventArgs();
                e.ErrorType = LoadErrors.HashValue;
                LoadError(this, e);
                continueLoad = e.Continue;
            }
            if (!continueLoad)
                return false;

            ListDictionary loadResult = ParseConfigData(configData);
            LoadChildren(loadResult);
            LoadChildCustomPersist(xmlDoc);

            m_Filename = filename;
            m_isNew = false;
            m_isDirty = false;
            m_InterfaceHandler.UpdateChild();

            return true;
        }

        /// <summary>
        /// Saves an indicator's firmware revision level, detects bus mode and verifies the end of line delay.
        /// </summary>
        /// <param name="indicatorComm"></param>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            //Bail if the driver does not have an open port.
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                //Try to load the firmware revision
                try
                {
                    LoadFirmwareRevision(indicatorComm);
                }
                catch (Exception)
                {
                }

                try
                {
                    //Try a command that has a 'USB bus mode' response to see if
                    //that mode is enabled.
                    String resp = indicatorComm.GetData("lflew\r\n", true, true);
                    resp = resp.Replace("\r", string.Empty).Replace("\n", string.Empty);
                    if (resp.ToUpper().StartsWith("? UNKNOWN COMMAND"))
                    {
                        if (resp.Length > "? UNKNOWN COMMAND".Length)
                        {
                            m_busEnabled = true;
                        }
                    }

                    //Perform EOL verification
                    string eol = indicatorComm.GetData("EDP.EOLDLY", true, true);

                    //Valid responses will obviously return a valid response.
                    //If someone blows up the CX (or max command set) up with a "?" character,
                    //it will return with that.
                    if (eol.Length > 0)
                    {
                        try
                        {
                            int nEol = 0;

                            if (m_busEnabled)
                            {
                                nEol = int.Parse(FilterBusData(eol), System.Globalization.CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                nEol = int.Parse(eol, System.Globalization.CultureInfo.InvariantCulture);
                            }

                            //The End-Of-Line setting delay is non-zero.
                            //We warn the user about EOL delay setting.
                            if (nEol > 0)
                            {
                                MessageBox.Show("The EDP End Of Line command is set to a value greater than zero (0). Please enter setup mode on the indicator and change it to zero (0).\r\nCommunications with the indicator may not work correctly with this parameter configured in this way.");
                            }
                        }
                        catch
                        {
                            //No handling required.
                        }
                    }
                }
                catch
                {
                    //No handling required.
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the configuration data to disk and stores it in the same filename that was used to load or save it.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            if (m_isNew)
                throw new FileNotFoundException("Save requires a file name");

            return Save(m_Filename);
        }

        /// <summary>
        /// Saves the configuration data to disk and stores the file with the given filename.
        /// </summary>
        /// <param name="filename">The filename under which to save the file.</param>
        /// <returns></returns>
        public bool Save(string filename)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            bool retVal = false;
            FileStream saveStream = null;
            XmlTextWriter xmlWriter = null;

            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");

                //Create the file
                saveStream = new FileStream(filename + ".tmp", System.IO.FileMode.CreateNew, FileAccess.Write, FileShare.None);

                //Create writter
                xmlWriter = new XmlTextWriter(saveStream, Encoding.UTF8);

                StringBuilder configData = new StringBuilder(32000);

                //Get output from all children
                foreach (IndicatorChildBase child in m_Children)
                    configData.Append(child.Save());

                //Compute SaveConfig's data
                string myString = configData.ToString();

                //Write to disk
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement(HEADER_ROOT);

                xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", Support.AppVersion);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", IndicatorName);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", m_SoftwareRev);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_HASH);
                xmlWriter.WriteAttributeString("value", GenerateHash(myString));
                xmlWriter.WriteEndElement();

                //Save actual configuration data
                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(myString);
                xmlWriter.WriteEndElement();

                //Save actual custom data.
                SaveChildCustomPersist(xmlWriter);

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);

                m_Filename = filename;
                m_isNew = false;
                m_isDirty = false;
                retVal = true;
            }
            finally
            {
                if (xmlWriter != null)
                    xmlWriter.Close();
                if (saveStream != null)
                    saveStream.Close();
                if (!retVal && File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");
            }

            return retVal;
        }

        /// <summary>
        /// Initiates the upload of all setup code data from an indicator to a Indicator object in memory.
        /// </summary>
        /// <param name="parent">Parent form.</param>
        /// <param name="indicatorComm">An instance of a IIndicatorComm class attached to an Indicator.</param>
        /// <param name="beepOnComplete">Indicates if we have to post a beep at the end of the upload.</param>
        /// <returns></returns>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            //Attempt upload
            string configPage = indicatorComm.GetData("DUMPALL", false);

            if (configPage.Length > 0)
            {
                LoadFirmwareRevision(indicatorComm);

                ListDictionary loadResult = ParseConfigData(configPage);
                LoadChildren(loadResult);
                m_InterfaceHandler.UpdateChild();
            }

            if (beepOnComplete)
                Beep(700, 800);
        }
    }
}
