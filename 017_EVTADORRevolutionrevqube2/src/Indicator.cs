/*
 * Holds the full configuration model for one indicator model and moves it between a
 * model-definition XML file, saved configuration files and a live device link. The constructor
 * reads the definition file and builds ten child objects in a fixed order, and every load, save,
 * print and dirty check then walks them in that order. Configuration text is parsed by
 * ParseConfigData into a key/value dictionary that each child reads, whether it comes from a saved
 * file, an import, a pasted dump or the device. Initialize must be called before most public
 * methods, because it creates the interface handler that refreshes the UI after data changes.
 * Saved files carry header elements and a hash over the configuration text, and Load checks these
 * one after another.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Collections.Specialized;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Security.Cryptography;
using System.Collections;
namespace EVTADOR.Revolution.revqube2
{
    public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
    {
        #region constants
        /// <summary>
        /// Exposed through MaxCellsPerScale and has the same value as NUMBER_OF_LOADCELLS.
        /// </summary>
        const int MAX_LOADCELLS_PER_SCALE = 16;
        /// <summary>
        /// Element names in the saved file: Config holds the escaped configuration text, and
        /// CustomData/Data holds raw XML from children that persist extra data.
        /// </summary>
        private const string CONFIG_DATA_TAG = "Config";
        private const string CUSTOM_DATA = "Data";
        private const string CUSTOM_DATA_ROOT = "CustomData";
        const string DEFAULT_HELP_PATH = @"en";
        /// <summary>
        /// Header element names that Save writes under the Indicator root, each with a single value
        /// attribute; Load reads back all of them except ChildAssembly.
        /// </summary>
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_ROOT = "Indicator";
        const string HELP_FILE_NAME = "cyleDex2_help.chm";
        const int IND_MODEL_NUMBER = 0;
        const int MAX_NUMBER_OF_SLAVES = 3;
        const int NUMBER_OF_COM_PORTS = 3;
        const int NUMBER_OF_DIGIO = 4;
        const int NUMBER_OF_LOADCELLS = 16;
        const int NUMBER_OF_NON_TOTAL_SCALES = 4;
        const int NUMBER_OF_SCALE_DIAGNOSTICS = 4;
        const int NUMBER_OF_SCALES = 5;
        const int NUMBER_OF_SETPOINTS = 4;
        /// <summary>
        /// Record key that ends the setpoint suffix started by a SETPOINT record in
        /// ParseConfigData.
        /// </summary>
        const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        /// <summary>
        /// With five scale slots of which four are non-total, index 4 is the last of the five.
        /// </summary>
        const int TOTAL_SCALE_INDEX = 4;
        /// <summary>
        /// Model-definition file read from the application folder by CreateChildren; the
        /// constructor throws if it cannot be read.
        /// </summary>
        const string XML_FILENAME = "qube2std.xml";
        #endregion

        #region events
        /// <summary>
        /// Raised by Load for each header or hash mismatch; the handler sets Continue on the event
        /// args to let loading go on or stop it.
        /// </summary>
        public event LoadErrorEventHandler LoadError;
        /// <summary>
        /// Relayed from the interface handler's ChildChange event, with this object as sender.
        /// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange;
        #endregion

        #region members
        /// <summary>
        /// Read through BusEnabled; when it is true, ParseConfigData passes each value through
        /// FilterBusData.
        /// </summary>
        bool m_busEnabled;
        /// <summary>
        /// Children in creation order; IsDirty, loading, saving, custom persistence and printing
        /// all walk this list.
        /// </summary>
        IndicatorChildBaseCollection m_Children;
        CommCollection m_Comm;
        string m_commVerifyCommand = string.Empty;
        string m_commVerifyPattern = string.Empty;
        DiagnosticCollection m_diagnostics;
        DigioCollection m_DigIO;
        bool m_disposed;
        string m_Filename = string.Empty;
        GeneralData m_General;
        InterfaceHandler m_InterfaceHandler;
        /// <summary>
        /// Own dirty flag, combined with the children's flags by IsDirty; Import sets it, while
        /// Load and Save clear it.
        /// </summary>
        bool m_isDirty;
        bool m_isInitialized = false;
        /// <summary>
        /// True until Load, Import or Save succeeds; the parameterless Save and FileDate both
        /// depend on it.
        /// </summary>
        bool m_isNew = true;
        ScaleLoadcellAssignmentCollection m_loadcellAssignments;
        LoadcellCollection m_loadcells;
        string m_ModelName = string.Empty;
        MasterSlaveData m_MasterSlave;
        /// <summary>
        /// Value of the record whose key is Constants.RevolutionLabel, captured by ParseConfigData
        /// instead of being passed to the children.
        /// </summary>
        string m_OldRevolutionVer = string.Empty;
        ScaleDataCollection m_Scales;
        SetpointCollection m_Setpoints;
        /// <summary>
        /// First set from the definition file, then overwritten by any record keyed
        /// Constants.IndVersionLabel; Load compares a file's IndicatorVersion against it and Save
        /// writes it out.
        /// </summary>
        string m_SoftwareRev = string.Empty;
        TicketData m_Ticket;
        #endregion

        #region public properties
        public bool BusEnabled
        {
            get
            {
                return m_busEnabled;
            }
        }
        public CommCollection CommChild
        {
            get
            {
                return m_Comm;
            }
        }
        public string CommVerifyCommand
        {
            get
            {
                return m_commVerifyCommand;
            }
        }
        public string CommVerifyPattern
        {
            get
            {
                return m_commVerifyPattern;
            }
        }
        public string CurrentFilename
        {
            get
            {
                return m_Filename;
            }
        }
        public DiagnosticCollection DiagnosticsChild
        {
            get
            {
                return m_diagnostics;
            }
        }
        public DigioCollection DigIOChild
        {
            get
            {
                return m_DigIO;
            }
        }
        /// <summary>
        /// Returns "Not saved" for a configuration that has not been loaded or saved. Otherwise it
        /// returns the file's creation time formatted by the current culture, or an empty string if
        /// reading it throws.
        /// </summary>
        public string FileDate
        {
            get
            {
                DateTime creationTime;
                string file_date_str = String.Empty;
                if (!m_isNew)
                {
                    try
                    {
                        creationTime = System.IO.File.GetCreationTime(m_Filename);
                        file_date_str = creationTime.ToString();
                    }
                    catch (System.Exception)
                    {
                        file_date_str = string.Empty;
                    }
                }
                else
                {
                    return "Not saved";
                }
                return file_date_str;
            }
        }
        public string Filename
        {
            get
            {
                return m_Filename;
            }
            set
            {
                m_Filename = value;
            }
        }
        /// <summary>
        /// Set by LoadFirmwareRevision from the device's VERSION reply; it stays null until a
        /// non-empty reply arrives.
        /// </summary>
        public string FirmwareRevision { get; set; }
        public GeneralData GeneralChild
        {
            get
            {
                return m_General;
            }
        }
        /// <summary>
        /// Defaults to the en subfolder and switches to a subfolder named by the current culture's
        /// two-letter language code only when the help file exists there.
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                string file = Support.AppPath + @"en\" + HELP_FILE_NAME;
                if (System.IO.File.Exists(Support.AppPath + @"\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME))
                {
                    file = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
                }
                return file;
            }
        }
        public bool IgnoreStreamCheck
        {
            get
            {
                return false;
            }
        }
        public string IndicatorName
        {
            get
            {
                return m_ModelName;
            }
        }
        /// <summary>
        /// A single dirty child, or this object's own flag, makes the whole configuration dirty;
        /// the loop always visits every child.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool dirtyFlag = false;
                foreach (IndicatorChildBase child in m_Children)
                {
                    dirtyFlag = dirtyFlag || child.IsDirty;
                }
                dirtyFlag = dirtyFlag || m_isDirty;
                return dirtyFlag;
            }
        }
        public bool IsNew
        {
            get
            {
                return m_isNew;
            }
        }
        public LoadcellCollection LoadcellChild
        {
            get
            {
                return m_loadcells;
            }
        }
        public MasterSlaveData MasterSlaveChild
        {
            get
            {
                return m_MasterSlave;
            }
        }
        public static int MaxCellsPerScale
        {
            get
            {
                return MAX_LOADCELLS_PER_SCALE;
            }
        }
        public int MaxNumberOfSlaves
        {
            get
            {
                return MAX_NUMBER_OF_SLAVES;
            }
        }
        public int ModelNumber
        {
            get
            {
                return IND_MODEL_NUMBER;
            }
        }
        public static int NumberOfComPorts
        {
            get
            {
                return NUMBER_OF_COM_PORTS;
            }
        }
        public static int NumberOfDigitalIO
        {
            get
            {
                return NUMBER_OF_DIGIO;
            }
        }
        public static int NumberOfLoadcells
        {
            get
            {
                return NUMBER_OF_LOADCELLS;
            }
        }
        public static int NumberOfNonTotalScales
        {
            get
            {
                return NUMBER_OF_NON_TOTAL_SCALES;
            }
        }
        public static int NumberOfScaleDiagnostics
        {
            get
            {
                return NUMBER_OF_SCALE_DIAGNOSTICS;
            }
        }
        public static int NumberOfScales
        {
            get
            {
                return NUMBER_OF_SCALES;
            }
        }
        public static int NumberOfSetpoints
        {
            get
            {
                return NUMBER_OF_SETPOINTS;
            }
        }
        public string OldRevolutionVersion
        {
            get
            {
                return m_OldRevolutionVer;
            }
        }
        public ScaleLoadcellAssignmentCollection ScaleLoadcellAssignmentChild
        {
            get
            {
                return m_loadcellAssignments;
            }
        }
        public ScaleDataCollection ScalesChild
        {
            get
            {
                return m_Scales;
            }
        }
        public SetpointCollection SetpointChild
        {
            get
            {
                return m_Setpoints;
            }
        }
        public string SoftwareRevision
        {
            get
            {
                return m_SoftwareRev;
            }
            set
            {
                m_SoftwareRev = value;
            }
        }
        public TicketData TicketChild
        {
            get
            {
                return m_Ticket;
            }
        }
        public static int TotalScaleIndex
        {
            get
            {
                return TOTAL_SCALE_INDEX;
            }
        }

        /// <summary>
        /// Depends on Initialize, which creates the handler; before that call the field is null.
        /// </summary>
        public Control UserInterfaceControl
        {
            get
            {
                return m_InterfaceHandler.UserInterfaceControl;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// The placeholder name stays until a load, import or save sets a real path; CreateChildren
        /// throws FileNotFoundException if the definition file or any child cannot be built.
        /// </summary>
        public Indicator()
        {
            m_Filename = "(New File)";
            CreateChildren();
        }
        #endregion

        #region Private methods
        private void CreateChildren()
        {
            // The order of the Add calls below fixes the order in which children are loaded, saved
            // and printed; the load cell assignments are created after the load cells because
            // their Create takes that collection.
            try
            {
                //Create the collection to hold all the children
                m_Children = new IndicatorChildBaseCollection();

                //Create our member doc
                XmlDocument xmlDoc = new XmlDocument();
                // Any failure here or in a child's Create is replaced by the generic
                // FileNotFoundException in the catch, so the original exception is not passed on.
                xmlDoc.Load(Support.AppPath + XML_FILENAME);

                // The model name, software revision and verify command and pattern are read before
                // any child is built.
                LoadMyData(xmlDoc);

                //There are now children that need to be created
                //if they exist in their docs (which they should).
                //Create Scales
                m_Scales = ScaleDataCollection.Create(xmlDoc, this);
                //Add it to the collection
                m_Children.Add(m_Scales);

                //Create MasterSlaveData...
                m_MasterSlave = MasterSlaveData.Create(xmlDoc, this);
                //...and add it to the collection.
                m_Children.Add(m_MasterSlave);

                //Create General...
                m_General = GeneralData.Create(xmlDoc, this);
                //..and add it to the collection
                m_Children.Add(m_General);

                //Create CommCollection...
                m_Comm = CommCollection.Create(xmlDoc, this);
                //..and add it to the collection
                m_Children.Add(m_Comm);

                //Create Digio...
                m_DigIO = DigioCollection.Create(xmlDoc, this);
                //..and add it to the collection
                m_Children.Add(m_DigIO);

                //Create Ticket...
                m_Ticket = TicketData.Create(xmlDoc, this);
                //..and add it to the collection
                m_Children.Add(m_Ticket);

                //Create Setpoints...
                m_Setpoints = SetpointCollection.Create(xmlDoc, this);
                //..and add it to the collection
                m_Children.Add(m_Setpoints);

                //Create diagnostics...
                m_diagnostics = DiagnosticCollection.Create(xmlDoc, this);
                //..and add it to the collection
                m_Children.Add(m_diagnostics);

                //Create Loadcells...
                m_loadcells = LoadcellCollection.Create(xmlDoc, this);
                //..and add it to the collection
                m_Children.Add(m_loadcells);

                //Create Scale LayoutCollection...
                m_loadcellAssignments = ScaleLoadcellAssignmentCollection.Create(xmlDoc, this, m_loadcells);
                //..and add it to the collection
                m_Children.Add(m_loadcellAssignments);
            }
            catch
            {
                throw new System.IO.FileNotFoundException("XML Data File is missing or corrupt");
            }
        }

        /// <summary>
        /// Encodes the text as UTF-16 through UnicodeEncoding, hashes it with SHA-1 and writes each
        /// of the 20 digest bytes as a decimal number followed by a space. For example, bytes 7,
        /// 255 and 0 start the result as "7 255 0 ". Load trims both the stored and the recomputed
        /// string, so the trailing space never causes a mismatch.
        /// </summary>
        private String GenerateHash(string ContentString)
        {
            byte[] ByteString ;
            byte[] MD5HashByte;
            StringBuilder HashResult = new StringBuilder();
            ByteString= new UnicodeEncoding().GetBytes(ContentString);
            SHA1Managed hasher;
            hasher = new SHA1Managed();
            MD5HashByte = hasher.ComputeHash(ByteString);
            foreach (byte h in MD5HashByte)
            {
                HashResult.Append(h.ToString());
                HashResult.Append(" ");
            }  
            return HashResult.ToString();
        }

        /// <summary>
        /// Returns the first attribute on the first node matching the XPath whose name equals
        /// attrName exactly, with case counted. A missing node or attribute gives an empty string
        /// rather than null, so callers can assign the result directly.
        /// </summary>
        private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, String attrName)
        {
            XmlNode theNode = xmlDoc.SelectSingleNode(Xpath);

            if (theNode != null)
            {
                if (theNode.Attributes.Count > 0)
                {
                    for (int i = 0; i < theNode.Attributes.Count; i++)
                    {
                        XmlAttribute tempAttr = theNode.Attributes[i];
                        if (attrName == tempAttr.Name)
                        {
                            return tempAttr.Value;
                        }
                    }
                }
            }
            return string.Empty;
        }
        #endregion

        #region InterfaceHandler events
        /// <summary>
        /// Forwards the event with this indicator as sender and fresh EventArgs, so listeners never
        /// see the handler's original sender or arguments.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            //Pass the event through to the UI
            if (ChildObjectChange != null)
            {
                ChildObjectChange(this, new EventArgs());
            }
        }
        #endregion

        #region Load/Save helper methods
        /// <summary>
        /// Passes the same inner XML of CustomData/Data to every child that implements
        /// IChildCustomPersist, detected by interface name. Result is overwritten for each such
        /// child, so the value returned is the last child's; with no custom node, or no such child,
        /// it is false.
        /// </summary>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            // true means that children were in the file
            bool Result = false;

            XmlElement customNode = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_DATA);

            if (customNode != null)
            {
                string inputString = customNode.InnerXml;
                foreach (IndicatorChildBase child in m_Children)
                {
                    if (child.GetType().GetInterface(typeof(IChildCustomPersist).Name) != null)
                    {
                        Result = ((IChildCustomPersist)child).CustomLoad(inputString);
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// Every child receives the whole dictionary and picks out its own keys.
        /// </summary>
        private void LoadChildren(ListDictionary configDictionary)
        {
            foreach (IndicatorChildBase child in m_Children)
            {
                child.Load(configDictionary);
            }
        }
        /// <summary>
        /// Leaves FirmwareRevision unchanged when the link is null, not connected, or returns an
        /// empty reply. For example, the reply "VERSION=V1.23\r\n" loses CR and LF, then "VERSION",
        /// then "=", then every "V", leaving "1.23".
        /// </summary>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                string firmwareRevision = indicatorComm.GetData("VERSION", true);
                if (firmwareRevision.Length > 0)
                {
                    FirmwareRevision = firmwareRevision.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty).Replace("=", string.Empty).Replace("V", string.Empty);
                }
            }
        }
        /// <summary>
        /// Each value is empty if its element or attribute is missing from the definition file.
        /// </summary>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            m_ModelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            m_SoftwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }
        /// <summary>
        /// Every LF is removed first and the text is then split on CR, so both CRLF and a bare CR
        /// end a record. Records without "=" are skipped. A SETPOINT record is not stored itself;
        /// it makes later keys carry "#" plus its value until a HARDWARE record appears. For
        /// example, "SETPOINT=2", "MODE=GROSS" and "HARDWARE=X" yield MODE#2=GROSS and HARDWARE=X.
        /// ListDictionary.Add throws on a repeated key, so a duplicate record aborts the whole
        /// parse.
        /// </summary>
        private ListDictionary ParseConfigData(string configData)
        {
            char[] recordMarker = "\r".ToCharArray();
            String skipSeparator = "\n";

            //Remove these, don't know where they are coming from
            string[] Records = configData.Replace(skipSeparator, string.Empty).Split(recordMarker);

            ListDictionary Parameters = new ListDictionary();
            //Parse the records, creating associate arrays.
            String sKey;
            String sData;
            String sTrailSetPoint = string.Empty;
            string rev = Constants.RevolutionLabel;
            string swRev = Constants.IndVersionLabel;

            int pos = 0;
            foreach (string parm in Records)
            {
                // Only the first "=" splits the record, so the value may itself contain "=".
                pos = parm.IndexOf("=");
                if (pos != -1)
                {
                    // Trim with an empty char array trims white space, so " KEY " becomes "KEY";
                    // the value is not trimmed.
                    sKey = parm.Substring(0, pos).Trim("".ToCharArray());
                    sData = parm.Substring(pos + 1);
                    if (BusEnabled)
                    {
                        sData = FilterBusData(sData);
                    }
                    //Filter the record
                    if (sKey == PARM_FOLLOWING_SETPOINTS)
                    {
                        // The reset happens before the key is stored, so the HARDWARE record
                        // itself gets no suffix.
                        sTrailSetPoint = string.Empty;
                    }
                    if (sKey == "SETPOINT")
                    {
                        sTrailSetPoint = "#" + sData;
                    }
                    else if (sKey == rev)
                    {
                        m_OldRevolutionVer = sData;
                    }
                    else if (sKey == swRev)
                    {
                        m_SoftwareRev = sData;
                    }
                    else
                    {
                        //Load the remaining data into a Dictionary that is passed to the 
                        //Child Loaders.
                        Parameters.Add(sKey + sTrailSetPoint, sData);
                    }
                }

            }
            return Parameters;
        }
        /// <summary>
        /// Concatenates each persisting child's CustomSave output in child order. WriteRaw inserts
        /// this text unescaped, so each child must return well-formed XML. The wrapper elements are
        /// written only when some text was produced, and a write error is traced and swallowed so
        /// that Save carries on.
        /// </summary>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            //build up a block of xml text
            StringBuilder customXMLInput = new StringBuilder(32000);

            foreach (IndicatorChildBase child in m_Children)
            {
                if (child.GetType().GetInterface(typeof(IChildCustomPersist).Name) != null)
                {
                    customXMLInput.Append(((IChildCustomPersist)child).CustomSave());
                }
            }
            try
            {
                //insert the xml into the _.xml file ..."CustomData"
                if (customXMLInput.Length > 0)
                {
                    string customXMLString = customXMLInput.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    xmlWriter.WriteRaw(customXMLString);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error storing custom data: " + ex.ToString());
            }
        }
        #endregion

        #region public methods
        // kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
        static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }

        /// <summary>
        /// Every child is cast to IChildPrint, so a child without that interface would throw
        /// InvalidCastException; the sections follow child order.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }
            StringBuilder printData = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            foreach (IndicatorChildBase child in m_Children)
            {
                printData.Append(((IChildPrint)child).GetPrintData(pc));
            }
            return printData.ToString();
        }
        void IDisposable.Dispose()
        {
            Dispose();
        }
        /// <summary>
        /// Applies a configuration dump given as text without changing the file name or the new and
        /// dirty flags; an empty string does nothing.
        /// </summary>
        public void Convert(string dumpAllData)
        {
            if (!m_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }
            if (dumpAllData.Length > 0)
            {
                //Parse the data into a name/value collection
                ListDictionary configDictionary = ParseConfigData(dumpAllData);

                //Restore my children
                LoadChildren(configDictionary);
                m_InterfaceHandler.UpdateChild();

            }
        }
        /// <summary>
        /// The child list is dropped first, then each child is disposed, which needs every child
        /// field to be non-null, as it is once the constructor has succeeded. The handler exists
        /// only after Initialize, hence its null check. A second call does nothing because of
        /// m_disposed.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                m_Children = null;
                m_Scales.Dispose();
                m_Scales = null;
                m_MasterSlave.Dispose();
                m_MasterSlave = null;
                m_General.Dispose();
                m_General = null;
                m_Comm.Dispose();
                m_Comm = null;
                m_DigIO.Dispose();
                m_DigIO = null;
                m_Ticket.Dispose();
                m_Ticket = null;
                m_Setpoints.Dispose();
                m_Setpoints = null;
                m_diagnostics.Dispose();
                m_diagnostics = null;
                m_loadcells.Dispose();
                m_loadcells = null;
                m_loadcellAssignments.Dispose();
                m_loadcellAssignments = null;
                if (m_InterfaceHandler != null)
                {
                    m_InterfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
                    m_InterfaceHandler.Dispose();
                    m_InterfaceHandler = null;
                }
                m_disposed = true;
            }
        }
        /// <summary>
        /// The modal DownloadForm performs the transfer, and this method returns only after the
        /// form closes.
        /// </summary>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }
            DownloadForm dlForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete);
            dlForm.ShowDialog(parentForm);
        }
        /// <summary>
        /// Strips CR and LF, then drops the last two characters, so "12.5kg\r\n" becomes "12.5".
        /// Text shorter than two characters after stripping is returned unchanged.
        /// </summary>
        public static string FilterBusData(String indicatorData)
        {
            indicatorData = indicatorData.Replace("\r", string.Empty);


            indicatorData = indicatorData.Replace("\n", string.Empty);
            if (indicatorData.Length < 2)
                return indicatorData;
            return indicatorData.Substring(0, indicatorData.Length - 2);
        }
        /// <summary>
        /// Unlike Load, this checks no header or hash and reads only the Config text and the custom
        /// data. Any exception, including a missing Config element, returns false, although
        /// children may already hold part of the data by then. On success the configuration is
        /// marked dirty and takes the imported path as its file name.
        /// </summary>
        public bool Import(string filename)
        {
            if (!System.IO.File.Exists(filename))
            {
                throw new System.IO.FileNotFoundException();
            }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external resources such as DTDs are not fetched while the file
                // loads.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filename);

                string configData = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;

                //Parse the data into a name/value collection
                ListDictionary configDictionary = ParseConfigData(configData);

                //Restore my children
                LoadChildren(configDictionary);

                //Restore their custom persistor, too (and after)
                LoadChildCustomPersist(xmlDoc);

                m_Filename = filename;
                m_isNew = false;

                //Mark me dirty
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
        /// Must run before Load, Save, Convert, Upload, DownloadAll and GetPrintData, which throw
        /// ApplicationException otherwise.
        /// </summary>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            m_InterfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_InterfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);

            //That's all
            m_isInitialized = true;
        }
        /// <summary>
        /// Only a reply containing the exact text SYSMODE=SETUP yields false; any other reply, and
        /// a link that is not connected, yield true.
        /// </summary>
        public bool IsInConfigMode(IIndicatorComm indicatorComm)
        {
            if (indicatorComm.IsConnected)
            {
                string configMode = indicatorComm.GetData("SYSMODE", 1, true, false);
                if (configMode.IndexOf("SYSMODE=SETUP") != -1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            //default to true:
            return true;
        }
        /// <summary>
        /// The checks run in a fixed order, application version, indicator software revision, model
        /// name and then hash, and stop at the first mismatch whose handler clears Continue. With
        /// no LoadError subscriber, every mismatch is passed over and loading proceeds. A missing
        /// header element or value attribute throws a NullReferenceException, which is not caught
        /// here.
        /// </summary>
        public bool Load(string filename)
        {
            if (!m_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }
            if (!System.IO.File.Exists(filename))
            {
                throw new System.IO.FileNotFoundException();
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            bool continueLoading = true;
            string configData = string.Empty;


            xmlDoc.Load(filename);

            //Check version
            string FirmwareVersion = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_REV_VERSION))
                .Attributes["value"].Value.Trim();
            if (FirmwareVersion != Support.AppVersion)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs errEvent = new LoadErrorEventArgs();
                    errEvent.ErrorType = LoadErrors.AssemblyVersion;
                    LoadError(this, errEvent);
                    continueLoading = errEvent.Continue;
                }
            }

            if (continueLoading == true)
            {
                //Check indicator software revision
                string PrimarySoftwareVersion = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_VERSION))
                    .Attributes["value"].Value.Trim();
                if (PrimarySoftwareVersion != m_SoftwareRev)
                {
                    if (LoadError != null)
                    {
                        LoadErrorEventArgs errEvent = new LoadErrorEventArgs();
                        errEvent.ErrorType = LoadErrors.IndicatorVersion;
                        LoadError(this, errEvent);
                        continueLoading = errEvent.Continue;
                    }
                }
            }

            if (continueLoading == true)
            {
                //Check indicator model
                string IndicatorModel = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_MODEL))
                    .Attributes["value"].Value.Trim();
                if (IndicatorModel != IndicatorName)
                {
                    if (LoadError != null)
                    {
                        LoadErrorEventArgs errEvent = new LoadErrorEventArgs();
                        errEvent.ErrorType = LoadErrors.IndicatorType;
                        LoadError(this, errEvent);
                        continueLoading = errEvent.Continue;
                    }
                }
            }


            if (continueLoading == true)
            {
                //Verify integrity against tampering
                string storedHashValue = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_HASH))
                    .Attributes["value"].Value.Trim();
                // configData is filled only in this step, and the parse below runs only when this
                // step has run.
                configData = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;
                // The hash is recomputed over the Config element's InnerText and compared with the
                // trimmed stored value.
                if (this.GenerateHash(configData).Trim() != storedHashValue)
                {
                    if (LoadError != null)
                    {
                        LoadErrorEventArgs errEvent = new LoadErrorEventArgs();
                        errEvent.ErrorType = LoadErrors.HashValue;
                        LoadError(this, errEvent);
                        continueLoading = errEvent.Continue;
                    }
                }
            }

            if (continueLoading)
            {
                //Parse the data into a name/value collection
                ListDictionary configDictionary = ParseConfigData(configData);

                //Restore my children
                LoadChildren(configDictionary);

                //Restore their custom persistor, too (and after)
                LoadChildCustomPersist(xmlDoc);

                m_Filename = filename;
                m_isNew = false;
                // Unlike Import, a successful Load leaves the configuration clean.
                m_isDirty = false;

                m_InterfaceHandler.UpdateChild();

                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Always returns true; a failure while reading the firmware revision is swallowed and
        /// leaves FirmwareRevision as it was.
        /// </summary>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
                //do not accept errors, fail silently
            }
            return true;
        }
        /// <summary>
        /// Needs a path from an earlier successful load, import or save.
        /// </summary>
        public bool Save()
        {
            if (!m_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }
            if (m_isNew)
            {
                throw new System.IO.FileNotFoundException("Save requires a file name");
            }
            return Save(m_Filename);
        }
        public bool Save(string filename)
        {
            if (!m_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }

            bool Result = false;
            FileStream fs = null;

            XmlTextWriter xmlWriter = null;

            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (System.IO.File.Exists(filename + ".tmp"))
                {
                    System.IO.File.Delete(filename + ".tmp");
    
                }

                fs = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);

                xmlWriter = new XmlTextWriter(fs, System.Text.Encoding.UTF8);

                // The children's Save outputs are concatenated in child order, and the header hash
                // is computed over exactly this string.
                StringBuilder configInputBuffer = new StringBuilder(32000);
                foreach (IndicatorChildBase child in m_Children)
                {
                    configInputBuffer.Append(child.Save());
                }
                string configOutput = configInputBuffer.ToString();

                //write node out with children
                xmlWriter.Formatting = Formatting.Indented;
                // Passing true writes standalone="yes" in the XML declaration.
                xmlWriter.WriteStartDocument(true);

                xmlWriter.WriteStartElement(HEADER_ROOT);
                xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", Support.AppVersion);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", this.IndicatorName);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", m_SoftwareRev);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                // Only the executable's file name is stored, not its folder.
                xmlWriter.WriteAttributeString("value", System.IO.Path.GetFileName(Support.AppEXEName));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_HASH);
                xmlWriter.WriteAttributeString("value", this.GenerateHash(configOutput));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(configOutput);
                xmlWriter.WriteEndElement();

                // Custom data follows the Config element inside the root.
                SaveChildCustomPersist(xmlWriter);

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                // Closing the writer frees the temp file before it replaces the target or is moved
                // into place.
                xmlWriter.Close();
                if (System.IO.File.Exists(filename))
                    System.IO.File.Replace(filename + ".tmp", filename, null);
                else
                    System.IO.File.Move(filename + ".tmp", filename);

                // State changes only after the file is in place; an exception skips these lines,
                // propagates to the caller and leaves the temp file behind.
                m_Filename = filename;
                m_isNew = false;
                m_isDirty = false;
                Result = true;
            }
            finally
            {
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return Result;
        }
        /// <summary>
        /// Requests the DUMPALL dump from the device; the firmware revision is read, and the
        /// children refreshed, only when the reply is non-empty. The file name and dirty flag stay
        /// untouched. When beepOnComplete is set, a 700 Hz tone sounds for 800 ms whether or not
        /// data arrived.
        /// </summary>
        public void Upload(System.Windows.Forms.Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new System.ApplicationException("This object is not initialized.");
            }
            string dumpResponse = indicatorComm.GetData("DUMPALL", 1000, false);
            if (dumpResponse.Length > 0)
            {
                LoadFirmwareRevision(indicatorComm);
                //Parse the data into a name/value collection
                ListDictionary configDictionary = ParseConfigData(dumpResponse);
                //Restore my children
                LoadChildren(configDictionary);
                m_InterfaceHandler.UpdateChild();
            }
            if (beepOnComplete)
            {
                Beep(700, 800);
            }
        }
        #endregion
    }
}
