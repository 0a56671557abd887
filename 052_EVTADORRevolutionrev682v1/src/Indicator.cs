/*
 * Models one indicator's configuration as a set of child sections built from an XML description
 * file beside the application, and moves that configuration between the editor, saved files and a
 * connected device. The constructor reads the description file and creates the children in a fixed
 * order. Initialize must then attach the interface handler before printing, converting,
 * downloading, loading, saving or uploading. Device dumps, saved files and imported text all pass
 * through ParseConfigData, which turns name=value lines into a dictionary that LoadChildren hands
 * to each child. Saving goes the other way: each child's Save text is concatenated, hashed and
 * written with header elements to a temporary file that then replaces the target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev682.v1.Analog;
using EVTADOR.Revolution.rev682.v1.Base;
using EVTADOR.Revolution.rev682.v1.Communications;
using EVTADOR.Revolution.rev682.v1.Diagnostics;
using EVTADOR.Revolution.rev682.v1.DigitalIO;
using EVTADOR.Revolution.rev682.v1.General;
using EVTADOR.Revolution.rev682.v1.Navigation;
using EVTADOR.Revolution.rev682.v1.Network;
using EVTADOR.Revolution.rev682.v1.Fieldbus;
using EVTADOR.Revolution.rev682.v1.Scale;
using EVTADOR.Revolution.rev682.v1.Setpoints;
using EVTADOR.Revolution.rev682.v1.Stream;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using EVTADOR.Revolution.rev682.v1.Ticket;

namespace EVTADOR.Revolution.rev682.v1
{
    /// <summary>
    /// Represents the 682 indicator
    /// </summary>
    public class Indicator : IDisposable, IChildPrint, IIndicator2, IIndicator
    {
        #region CONSTANTS

        /// <summary>
        /// Element names used in saved files. Load and Save must agree on them, so changing one
        /// breaks reading of files written with the old name.
        /// </summary>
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
        private const string HELP_FILE_NAME = "682Help.chm";

        private const int IND_MODEL_NUMBER = 682;

        /// <summary>
        /// Configuration key that carries the option card hardware code. ParseConfigData also
        /// treats it as the end of a setpoint block, and Save writes it last.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";

        private const string XML_FILENAME = "682.v1.xml";

        #endregion

        #region Constants

        public const string HARDWARE_ANALOG_OUTPUT = "153";
        public const string HARDWARE_NONE = "000";

        #endregion CONSTANTS
        #region FIELDS

        private EVTADOR.Revolution.rev682.v1.Analog.AnalogOutCollection m_analogOutputs;
        /// <summary>
        /// Child sections in creation order. This order decides the order of printed output, saved
        /// configuration text and custom persisted data.
        /// </summary>
        private System.Collections.Generic.List<EVTADOR.Revolution.rev682.v1.Base.IndicatorChildBase> m_children;
        private EVTADOR.Revolution.rev682.v1.Communications.CommPortCollection m_commPorts;
        /// <summary>
        /// Both verify values come from the description file through LoadMyData and stay empty if
        /// the matching node or attribute is missing.
        /// </summary>
        private string m_commVerifyCommand = string.Empty;
        private string m_commVerifyPattern = string.Empty;
        private EVTADOR.Revolution.rev682.v1.Diagnostics.DiagnosticsData m_diagnostics;
        private EVTADOR.Revolution.rev682.v1.DigitalIO.DigitalIo m_digitalIo;
        private bool m_disposed;
        private EVTADOR.Revolution.rev682.v1.Network.EthernetTcpData m_ethernetTcp;
        private EVTADOR.Revolution.rev682.v1.Fieldbus.Fieldbus m_fieldbus;
        private string m_filename = string.Empty;
        private EVTADOR.Revolution.rev682.v1.General.GeneralData m_general;
        private EVTADOR.Revolution.rev682.v1.Navigation.InterfaceHandler m_interfaceHandler;
        /// <summary>
        /// Holds only the indicator's own unsaved state; IsDirty also asks every child.
        /// </summary>
        private bool m_isDirty;
        private bool m_isInitialized;
        /// <summary>
        /// Starts true and becomes false only after a successful Load, Import or Save. Save()
        /// without a name refuses to run while it is true.
        /// </summary>
        private bool m_isNew = true;
        private string m_modelName;
        private string m_modelNumber;
        /// <summary>
        /// Filled only when parsed configuration data contains the Revolution label line; otherwise
        /// it keeps its last value.
        /// </summary>
        private string m_oldRevolutionVersion = string.Empty;
        private EVTADOR.Revolution.rev682.v1.Scale.ScaleData m_scales;
        /// <summary>
        /// Set first from the description file, then overwritten whenever parsed data holds the
        /// indicator version label. Load compares a file's IndicatorVersion header against this
        /// value.
        /// </summary>
        private string m_softwareRev = string.Empty;
        private EVTADOR.Revolution.rev682.v1.Setpoints.SetpointCollection m_setpoints;
        private EVTADOR.Revolution.rev682.v1.Stream.StreamFormatCollection m_streamFormats;

        #endregion FIELDS
        #region DllImportStatement

        [DllImport("kernel32.dll")]
        static extern bool Beep(int freq, int dur);

        #endregion
        #region PUBLIC PROPERTIES

        public EVTADOR.Revolution.rev682.v1.Analog.AnalogOutCollection AnalogOutputs
        {
            get
            {
                return m_analogOutputs;
            }
        }

        public EVTADOR.Revolution.rev682.v1.Communications.CommPortCollection CommPorts
        {
            get
            {
                return m_commPorts;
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
                return m_filename;
            }
        }

        public EVTADOR.Revolution.rev682.v1.Diagnostics.DiagnosticsData DiagnosticsFeatures
        {
            get
            {
                return m_diagnostics;
            }
        }

        public EVTADOR.Revolution.rev682.v1.DigitalIO.DigitalIo DigitalIo
        {
            get
            {
                return m_digitalIo;
            }
        }

        public EVTADOR.Revolution.rev682.v1.Network.EthernetTcpData EthernetTcp
        {
            get
            {
                return m_ethernetTcp;
            }
        }

        public EVTADOR.Revolution.rev682.v1.Fieldbus.Fieldbus Fieldbus
        {
            get
            {
                return m_fieldbus;
            }
        }

        public string FileDate
        {
            get
            {
                // Reports the file system creation time, not the last write time. Any failure
                // reading it, such as a moved file, yields an empty string rather than an
                // exception.
                DateTime fileDate;
                string ret;
                if (!m_isNew)
                {
                    try
                    {
                        fileDate = File.GetCreationTime(m_filename);
                        ret = fileDate.ToString();
                    }
                    catch
                    {
                        ret = string.Empty;
                    }
                }
                else
                {
                    //New files don't have a date in the file system yet.
                    return "Not saved";
                }

                return ret;
            }
        }

        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        public string FirmwareRevision { get; set; }

        public EVTADOR.Revolution.rev682.v1.General.GeneralData GeneralFeatures
        {
            get
            {
                return m_general;
            }
        }

        public string HelpFilePath
        {
            get
            {
                // Falls back to the help file in the "en" folder. A folder named after the current
                // culture's two-letter language code is used only if the file exists there; for a
                // German culture that code is "de".
                string ret = Support.AppPath + "en\\" + HELP_FILE_NAME;
                if (File.Exists(Support.AppPath + "\\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\682Help.chm") == true)
                {
                    ret = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;
                }
                return ret;
            }
        }

        public bool IgnoreStreamCheck
        {
            get { return false; }
        }

        public string IndicatorName
        {
            get { return m_modelName; }
        }

        public bool IsDirty
        {
            get
            {
                bool isChildHasChanges = false;

                // The || short-circuits, so once one child reports changes, the remaining
                // children's IsDirty getters are not called.
                foreach (IndicatorChildBase child in m_children)
                {
                    isChildHasChanges = isChildHasChanges || child.IsDirty;
                }

                return isChildHasChanges || m_isDirty;
            }
        }

        /// <summary>
        /// Gets the state of this instance. If the indicator
        /// has never been saved to a file, this property will return true.
        /// </summary>
        public bool IsNew
        {
            get { return m_isNew; }
        }

        public int ModelNumber
        {
            get
            {
                // The model number text comes from the description file. If it is empty, because
                // GetAttributeValue found nothing, or is not an integer, the built-in constant is
                // returned instead.
                int n;
                if (Int32.TryParse(m_modelNumber, NumberStyles.Integer, CultureInfo.CurrentCulture, out n))
                {
                    return n;
                }
                else
                {
                    return IND_MODEL_NUMBER;
                }
            }
        }

        public string OldRevolutionVersion
        {
            get { return m_oldRevolutionVersion; }
        }

        public string OptionCardHardware { get; set; }

        /// Absolute path of the CodFiles
        public string ProgramPath { get; set; }

        public EVTADOR.Revolution.rev682.v1.Setpoints.PromptsData Prompts { get; private set; }

        public EVTADOR.Revolution.rev682.v1.Scale.ScaleData Scale
        {
            get
            {
                return m_scales;
            }
        }

        public EVTADOR.Revolution.rev682.v1.Setpoints.SetpointCollection Setpoints
        {
            get
            {
                return m_setpoints;
            }
        }

        public string SoftwareRevision
        {
            get { return m_softwareRev; }
            set { m_softwareRev = value; }
        }

        public EVTADOR.Revolution.rev682.v1.Stream.StreamFormatCollection StreamFormats
        {
            get
            {
                return m_streamFormats;
            }
        }

        public EVTADOR.Revolution.rev682.v1.General.ContactData ContactData { get; private set; }

        public EVTADOR.Revolution.rev682.v1.Communications.UsbPort UsbPort { get; private set;}

        public EVTADOR.Revolution.rev682.v1.Ticket.TicketCollection Tickets { get; private set; }

        public Control UserInterfaceControl
        {
            get
            {
                return m_interfaceHandler.UserInterfaceControl;
            }
        }

        #endregion PUBLIC PROPERTIES

        #region CONSTRUCTORS

        public Indicator()
        {
            // This placeholder is what CurrentFilename shows until a Load, Import or Save sets a
            // real path.
            m_filename = "(New File)";
            this.Prompts = null;

            // Throws if the description file cannot be read, so an Indicator is never left
            // half-built without its children.
            CreateChildren();

            OptionCardHardware = HARDWARE_NONE;
        }
        #endregion CONSTRUCTORS

        #region PUBLIC EVENTS

        public event ChildObjectChangeEventHandler ChildObjectChange;

        public event LoadErrorEventHandler LoadError;

        #endregion PUBLIC EVENTS

        #region PUBLIC METHODS

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Printing needs Initialize to have run first; this guard is shared by most public
            // operations below.
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // The builder is only given an initial capacity; it still grows if the children return
            // more text.
            System.Text.StringBuilder builder = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            foreach (IndicatorChildBase child in m_children)
            {
                // Each child supplies its own section, so the printout follows the m_children
                // order.
                builder.Append(((IChildPrint)child).GetPrintData(pc));
            }

            return builder.ToString();
        }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion IDisposable Members

        /// <summary>
        /// Checks to see if an indicator is in config mode.
        /// </summary>
        /// <param name="indicatorComm">Indicates if the device is in part config mode.</param>
        /// <returns></returns>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // In config mode means connected and the KNIX command being refused. The && stops a
            // disconnected device from being sent anything, and then false is returned.
            return indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX");
        }

        private void CreateChildren()
        {
            // The description file is looked for only in the application folder, under a fixed
            // name.
            string xmlFile = Path.Combine(EVTADOR.Revolution.rev682.v1.Support.AppPath, XML_FILENAME);

            try
            {

                m_children = new List<IndicatorChildBase>();

                XmlDocument xmlDoc = new XmlDocument();
                // Any load or parse failure falls to the catch below and is reported as a missing
                // or corrupt file, with the real cause kept as the inner exception.
                xmlDoc.Load(xmlFile);

                // Runs before any child is built, so model name, number, revision and verify
                // settings are already set.
                LoadMyData(xmlDoc);

                // Each child gets the same XmlDocument and a reference back to this indicator. The
                // Add order here is the order used for printing, saving and custom persistence.
                m_scales = new ScaleData(xmlDoc, this);
                m_children.Add(m_scales);

                m_general = new GeneralData(xmlDoc, this);
                m_children.Add(m_general);

                m_digitalIo = new DigitalIo(xmlDoc, this);
                m_children.Add(m_digitalIo);

              
                m_commPorts = new CommPortCollection(xmlDoc, this);
                m_children.Add(m_commPorts);

                
                m_streamFormats = EVTADOR.Revolution.rev682.v1.Stream.StreamFormatCollection.Create(xmlDoc, this);
                m_children.Add(m_streamFormats);

                 m_setpoints = new SetpointCollection(xmlDoc, this);
                m_children.Add(m_setpoints);

                
                m_analogOutputs = new AnalogOutCollection(xmlDoc, this);
                m_children.Add(m_analogOutputs);

                m_fieldbus = new EVTADOR.Revolution.rev682.v1.Fieldbus.Fieldbus(xmlDoc, this);
                m_children.Add(m_fieldbus);

                m_ethernetTcp = new EVTADOR.Revolution.rev682.v1.Network.EthernetTcpData(xmlDoc, this);
                m_children.Add(m_ethernetTcp);

                Tickets = EVTADOR.Revolution.rev682.v1.Ticket.TicketCollection.Create(xmlDoc, this);
                m_children.Add(Tickets);

                ContactData = new EVTADOR.Revolution.rev682.v1.General.ContactData(xmlDoc, this);
                m_children.Add(ContactData);

                UsbPort = new EVTADOR.Revolution.rev682.v1.Communications.UsbPort(xmlDoc, this);
                m_children.Add(UsbPort);
            
            }
            catch (Exception ex)
            {
                throw new System.IO.FileNotFoundException("XML Data File is missing or corrupt", xmlFile, ex);
            }
        }

        /// <summary>
        /// Generate a SHA1 hash from and arbitrary string.
        /// </summary>
        /// <param name="contentString">String to hash.</param>
        /// <returns>Same content will always generate the same hash.</returns>
        private string GenerateHash(string contentString)
        {
            // Produces text, not hex. Each SHA-1 byte is written as a decimal number followed by a
            // space: bytes 5 and 200 become "5 200 ". All 20 bytes give 20 numbers with a trailing
            // space, which is why Load trims before comparing.
            StringBuilder hashResult = new StringBuilder();

            // turn the string into a byte[]
            UnicodeEncoding uEncode = new UnicodeEncoding();
            // UnicodeEncoding is UTF-16 little-endian, two bytes per character, so the hash
            // depends on the exact characters including line breaks.
            byte[] bytes = uEncode.GetBytes(contentString);

            // hash the contents of the string
            using (SHA1Managed sha = new SHA1Managed())
            {
                byte[] hash = sha.ComputeHash(bytes);

                foreach (byte b in hash)
                {
                    hashResult.Append(b.ToString());
                    hashResult.Append(" ");
                }
            }

            return hashResult.ToString();
        }

        /// <summary>
        /// Returns the value of the first attribute whose name matches exactly (case-sensitive) on
        /// the first node the XPath selects. A missing node or attribute yields an empty string,
        /// never null.
        /// </summary>
        private string GetAttributeValue(XmlDocument xmlDoc, string xpath, String attrName)
        {
            XmlNode xNode = xmlDoc.SelectSingleNode(xpath);
            if (xNode != null)
            {
                if (xNode.Attributes.Count > 0)
                {
                    for (int i = 0; i < xNode.Attributes.Count; i++)
                    {
                        XmlAttribute attribute = xNode.Attributes[i];
                        if ((attrName == attribute.Name))
                        {
                            return (String)attribute.Value;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Forwards the interface handler's change notice with the indicator as sender and empty
        /// event data.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            if (ChildObjectChange != null)
            {
                ChildObjectChange(this, EventArgs.Empty);
            }
        }

        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool isImported = false;

            // The "//" path finds a CustomData/Data element anywhere in the file, and only the
            // first one found is used.
            XmlElement xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_DATA);

            if (xmlElement != null)
            {
                // InnerXml keeps the markup, so each custom-persisting child gets the same raw XML
                // fragment that SaveChildCustomPersist wrote.
                string dataToLoad = xmlElement.InnerXml;

                foreach (IndicatorChildBase child in m_children)
                {
                    // Children are matched by interface name through reflection. The returned flag
                    // is the result of the last matching child, and false when the element or any
                    // such child is missing.
                    if (child.GetType().GetInterface("IChildCustomPersist") != null)
                    {
                        isImported = ((IChildCustomPersist)child).CustomLoad(dataToLoad);
                    }
                }

            }

            return isImported;
        }

        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            // Every child reads its own keys from the shared dictionary. General data and comm
            // ports load first here, which is not the creation order.
            m_general.Load(configDictionary);
            m_commPorts.Load(configDictionary);
          
            m_digitalIo.Load(configDictionary);
            m_scales.Load(configDictionary);
            this.Tickets.Load(configDictionary);
            this.StreamFormats.Load(configDictionary);
            m_setpoints.Load(configDictionary);
            m_analogOutputs.Load(configDictionary);
            m_fieldbus.Load(configDictionary);
            m_ethernetTcp.Load(configDictionary);
            ContactData.Load(configDictionary);
            UsbPort.Load(configDictionary);
        }

        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                // A missing connection or an empty reply leaves FirmwareRevision unchanged.
                string version = indicatorComm.GetData("VERSION", true, true);
                if (version.Length > 0)
                {
                    // Removes every CR, every LF and every occurrence of the text VERSION,
                    // wherever it appears in the reply.
                    FirmwareRevision = version.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
                }
            }

        }

        private void LoadMyData(XmlDocument xmlDoc)
        {
            m_modelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            m_modelNumber = GetAttributeValue(xmlDoc, "//Revolution/ModelNbr", "Number");
            m_softwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Lines are split on CR after all LF characters are removed, so both CR LF and bare CR
        /// endings work. Segments without '=' (including the empty one after a trailing break) are
        /// skipped. The name is trimmed; the value keeps its spaces. Only the first '=' splits, so
        /// a value may contain '='.
        /// </summary>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            const char dtLineBreak = '\r';
            const string sNewLine = "\n";
            string[] arrSplitData = configData.Replace(sNewLine, String.Empty).Split(dtLineBreak);
            Dictionary<string, string> configDictionary = new Dictionary<string, string>();
            string pName;
            string pValue;
            string spAppend = string.Empty;

            string sRevolutionLabel = Constants.RevolutionLabel;
            string sIndVersionLabel = Constants.IndVersionLabel;

            int nPos;
            foreach (string sProperty in arrSplitData)
            {
                nPos = sProperty.IndexOf("=");
                if (nPos != -1)
                {
                    pName = sProperty.Substring(0, nPos).Trim();
                    // The Revolution and indicator version labels update fields instead of
                    // entering the dictionary.
                    pValue = sProperty.Substring(nPos + 1);

                    // Ends any setpoint suffix. Example: "A=1", "SETPOINT=2", "B=3",
                    // "HARDWARE=153" gives keys "A", "B#2" and "HARDWARE". The HARDWARE line
                    // itself is stored without a suffix because the reset happens before it is
                    // added.
                    if (pName == PARM_FOLLOWING_SETPOINTS)
                    {
                        spAppend = String.Empty;
                    }

                    if (pName == "SETPOINT")
                    {
                        // The SETPOINT line is not stored. It sets a "#value" suffix that is
                        // appended to every following key until a HARDWARE line, so keys repeated
                        // per setpoint stay distinct.
                        spAppend = "#" + pValue;
                    }
                    else if (pName == sRevolutionLabel)
                    {
                        m_oldRevolutionVersion = pValue;
                    }
                    else if (pName == sIndVersionLabel)
                    {
                        m_softwareRev = pValue;
                    }
                    else
                    {
                        if (pName.IndexOf("WDGT") > -1) //Special handling for wedgenet settings
                        {
                            // Every comma in the value becomes '~': "1,2" is stored as "1~2".
                            pValue = pValue.Replace(",", "~");
                            configDictionary.Add(pName + spAppend, pValue);
                            continue;
                        }

                        
                        Trace.WriteLine("Done: " + pName.ToString() + spAppend +  " | " + pValue.ToString());
                        // Dictionary.Add throws on a repeated key, so data with the same name
                        // twice in one setpoint block stops the parse with an exception.
                        configDictionary.Add(pName.ToString() + spAppend, pValue.ToString()); ; 

                    }
                }

            }

            // When the data carries no hardware line, the option card falls back to the none code;
            // data without one can therefore reset an earlier value.
            OptionCardHardware = (configDictionary.ContainsKey(PARM_FOLLOWING_SETPOINTS)) ? configDictionary[PARM_FOLLOWING_SETPOINTS] : HARDWARE_NONE;
            return configDictionary;
        }

        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            // Children are asked in m_children order, and their results are simply concatenated.
            StringBuilder strBuilder = new StringBuilder(32000);

            foreach (IndicatorChildBase child in m_children)
            {
                if (child.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    strBuilder.Append(((IChildCustomPersist)child).CustomSave());
                }
            }

            try
            {
                // No element is written when no child returns custom data, and
                // LoadChildCustomPersist then finds nothing to load.
                if (strBuilder.Length > 0)
                {
                    string dataToSave = strBuilder.ToString();

                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    // WriteRaw writes the text without escaping, so the concatenated child output
                    // must itself be well-formed XML for the file to reload.
                    xmlWriter.WriteRaw(dataToSave);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // A failure here is only traced, so the rest of the file is still written and Save
                // can still succeed without the custom data.
                System.Diagnostics.Trace.WriteLine("Error storing custom data: " + ex.ToString());
            }
        }

        #endregion PRIVATE METHODS

        #region PUBLIC METHODS

        public void Convert(string dumpAllData)
        {
            //Parse string and load into dictionary

            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // An empty dump changes nothing. Otherwise the parsed values replace the children's
            // settings without marking the indicator dirty.
            if (dumpAllData.Length > 0)
            {
                Dictionary<string, string> configDictionary = ParseConfigData(dumpAllData);

                LoadChildren(configDictionary);
                // Refreshes the user interface so the newly loaded values are shown.
                m_interfaceHandler.UpdateChild();
            }
        }

        public void Dispose()
        {
            if (!m_disposed)
            {
                // Dropping the references lets the children be collected; only the stream formats
                // are disposed explicitly.
                m_children = null;

                this.Tickets = null;
                m_general = null;
                m_digitalIo = null;
                m_commPorts = null;
                m_scales = null;
                StreamFormats.Dispose();
                m_setpoints = null;
                m_analogOutputs = null;
                m_fieldbus = null;
                m_ethernetTcp = null;
                m_diagnostics = null;
                // Relies on Initialize having created the handler. Unsubscribing before disposal
                // keeps the handler from calling back into this object.
                m_interfaceHandler.ChildChange -= new EventHandler(InterfaceHandler_ChildChange);
                m_interfaceHandler.Dispose();
                m_interfaceHandler = null;
                m_disposed = true;
                this.ContactData = null;
                this.UsbPort = null;
            }
        }

        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // The dialog is modal and owned by parentForm; the using block disposes it once it
            // closes.
            using (DownloadForm downloader = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                downloader.ShowDialog(parentForm);
            }

        }

        public void GenerateIncludeFile(string fileName)
        {
            try
            {
                // StreamWriter overwrites an existing file. Any error, including an unwritable
                // path, is only traced, so the caller gets no signal of failure.
                using (StreamWriter sw = new StreamWriter(@fileName))
                {
                    System.Text.StringBuilder strBuilder = new StringBuilder(32000);

                    foreach (IndicatorChildBase child in m_children)
                    {
                        // Only children that implement IIRiteImport contribute, in m_children
                        // order.
                        IIRiteImport myObject = (IIRiteImport)(child as IIRiteImport);

                        if (myObject != null)
                        {
                            strBuilder.Append(myObject.GetImportConfig());
                        }
                    }

                    string dataToSave = strBuilder.ToString();

                    sw.Write(dataToSave);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        public bool Import(string importFilename)
        {
            if (!File.Exists(importFilename))
            {
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = null;
            string dataToLoad = String.Empty;

            // The extension decides the format and is compared without regard to case. A .rev file
            // is XML whose Indicator/Config text holds the configuration; a .txt file is the raw
            // name=value text.
            if (String.Compare(Path.GetExtension(importFilename), ".rev", true, CultureInfo.CurrentCulture) == 0)
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(importFilename);
                XmlElement xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//" + "Indicator" + "/" + "Config");

                if (xmlElement != null)
                {
                    dataToLoad = xmlElement.InnerText;
                }
            }
            else if (String.Compare(Path.GetExtension(importFilename), ".txt", true, CultureInfo.CurrentCulture) == 0)
            {
                dataToLoad = File.ReadAllText(importFilename);
            }

            // Any other extension leaves dataToLoad empty, so the children are loaded from an
            // empty dictionary. Unlike Load, no version, model or hash checks are made.
            Dictionary<string, string> configDictionary = ParseConfigData(dataToLoad);
            LoadChildren(configDictionary);
            if (xmlDoc != null)
            {
                // Custom data exists only in the XML form, so text imports skip this step.
                LoadChildCustomPersist(xmlDoc);
            }
            m_filename = importFilename;
            m_isNew = false;
            // Marked dirty because the imported content has not been saved by this program yet,
            // even though Filename now points at the imported file.
            m_isDirty = true;
            m_interfaceHandler.UpdateChild();
            return true;
        }

        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            // The handler gets the host controls. Its ChildChange event is forwarded so listeners
            // see changes as coming from the indicator.
            m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += new EventHandler(InterfaceHandler_ChildChange);
            m_isInitialized = true;
        }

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
            XmlElement xmlElement = null;
            bool continueLoad = true;

            xmlDoc.Load(filename);

            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_REV_VERSION);

            // Each header check raises LoadError only when a handler is subscribed. With no
            // handler, a mismatch is ignored and loading goes on. A handler stops the load by
            // leaving e.Continue false, and Load then returns false with nothing changed.
            if ((xmlElement.Attributes["value"].Value.Trim() != Support.AppVersion) && (LoadError != null))
            {
                LoadErrorEventArgs e = new LoadErrorEventArgs();
                e.ErrorType = LoadErrors.VersionDifference;
                LoadError(this, e);
                continueLoad = e.Continue;
            }

            if (!continueLoad)
            {
                return false;
            }


            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_VERSION);

            // Compared against the revision read from the description file or from the most
            // recently parsed data.
            if ((xmlElement.Attributes["value"].Value.Trim() != SoftwareRevision) && (LoadError != null))
            {
                LoadErrorEventArgs e = new LoadErrorEventArgs();
                e.ErrorType = LoadErrors.SoftwareRevisionDifference;

                LoadError(this, e);
                continueLoad = e.Continue;
            }

            if (!continueLoad)
            {
                return false;
            }

            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_MODEL);

            if ((xmlElement.Attributes["value"].Value.Trim() != IndicatorName) && (LoadError != null))
            {
                LoadErrorEventArgs e = new LoadErrorEventArgs();
                e.ErrorType = LoadErrors.IndicatorModelDifference;
                LoadError(this, e);
                continueLoad = e.Continue;
            }

            if (!continueLoad)
            {
                return false;
            }

            // The CODFile element is optional; when absent, ProgramPath keeps its previous value.
            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + "CODFile");
            if (xmlElement != null)
            {
                ProgramPath = xmlElement.Attributes["value"].Value.Trim();
            }

            string hash;
            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_HASH);
            // Holds the space-separated decimal text written by Save, trimmed to match the trimmed
            // recomputed hash.
            hash = xmlElement.Attributes["value"].Value.Trim();

            string content;
            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG);
            content = xmlElement.InnerText;

            // The hash is recomputed over the Config text exactly as read back, so any edit to
            // that text outside the program raises a storage-difference LoadError.
            if ((GenerateHash(content).Trim() != hash) && (LoadError != null))
            {
                LoadErrorEventArgs e = new LoadErrorEventArgs();
                e.ErrorType = LoadErrors.StorageDifference;
                LoadError(this, e);
                continueLoad = e.Continue;
            }

            if (!continueLoad)
            {
                return false;
            }

            // State changes only here, after every check has passed, so a refused load leaves the
            // current configuration as it was.
            Dictionary<string, string> configDictionary = ParseConfigData(content);
            LoadChildren(configDictionary);
            LoadChildCustomPersist(xmlDoc);
            m_filename = filename;
            m_isNew = false;
            // The file and memory now agree, so the indicator's own flag is cleared.
            m_isDirty = false;
            m_interfaceHandler.UpdateChild();

            return true;
        }

        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                // Firmware revision failures are swallowed so the hardware query below still runs.
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
            }
            
            try
            {
                // Strips the HARDWARE= echo and keeps the rest as the option card code. Errors are
                // only traced, and the method returns true in every case.
                string data = indicatorComm.GetData("HARDWARE\r", 0, true, true).Replace("HARDWARE=", String.Empty);
                OptionCardHardware = data;
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine(exception);
            }
            return true;
        }

        /// <summary>
        /// Save to the previous file using the same name.
        /// </summary>
        /// <returns>True on saving completely</returns>
        public bool Save()
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            if (m_isNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }

            // Delegates with the remembered name; the m_isNew check above makes sure that name
            // came from a real Load, Import or Save.
            return Save(m_filename);
        }

        public bool Save(string filename)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            bool success = false;

            FileStream fs = null;
            XmlTextWriter xmlWriter = null;
            // The temporary file sits next to the target, so the final Replace or Move stays on
            // the same volume.
            string tempFilename = filename + ".tmp";

            try
            {
                // The data is written to a temporary file first, and the existing file is
                // replaced only after writing succeeds. CreateNew throws if something
                // recreates the temporary file in between.
                if (File.Exists(tempFilename))
                {
                    System.IO.File.Delete(tempFilename);
                }

                // FileShare.None keeps other processes from opening the temporary file while it is
                // written.
                fs = new FileStream(tempFilename, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(fs, Encoding.UTF8);

                System.Text.StringBuilder strBuilder = new StringBuilder(32000);

                foreach (IndicatorChildBase child in m_children)
                {
                    // Concatenates each child's configuration text in m_children order.
                    strBuilder.Append(child.Save());
                }

                // Appending the hardware line last means ParseConfigData restores
                // OptionCardHardware on load and also ends any pending setpoint suffix.
                strBuilder.Append(PARM_FOLLOWING_SETPOINTS + "=" + OptionCardHardware + Environment.NewLine);

                string dataToSave = strBuilder.ToString();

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
                xmlWriter.WriteAttributeString("value", m_softwareRev);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_HASH);
                // The hash covers exactly the text written into Config below, which is what Load
                // reads back and verifies.
                xmlWriter.WriteAttributeString("value", GenerateHash(dataToSave));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CODFile");
                xmlWriter.WriteAttributeString("value", ProgramPath);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(dataToSave);
                xmlWriter.WriteEndElement();

                // Custom data comes after Config and sits outside the hash.
                SaveChildCustomPersist(xmlWriter);

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

                // Both writer and stream are closed and nulled before the file swap: an open
                // handle would block Replace or Move, and nulling stops finally from closing them
                // a second time.
                xmlWriter.Close();
                fs.Close();
                xmlWriter = null;
                fs = null;

                if (File.Exists(filename))
                {
                    // File.Replace with a null backup name swaps the new content in without
                    // keeping a copy of the old file. Move is used when there is nothing to
                    // replace.
                    System.IO.File.Replace(tempFilename, filename, null);
                }
                else
                {
                    System.IO.File.Move(tempFilename, filename);
                }

                m_filename = filename;
                m_isNew = false;
                m_isDirty = false;
                success = true;
            }
            finally
            {
                // No catch follows, so any exception still reaches the caller after cleanup. The
                // caller therefore sees either true or an exception.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                if (!success)
                {
                    // Removes the partial temporary file after a failure. A failed delete is only
                    // traced so that it does not hide the original exception.
                    try
                    {
                        System.IO.File.Delete(tempFilename);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine(ex);
                    }
                }
            }
            return success;

        }

        public void Upload(System.Windows.Forms.Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            //Parse string and load into dictionary
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            
            // Requests the full configuration dump, decoded as UTF-8. An empty reply leaves all
            // settings untouched.
            System.String data = indicatorComm.GetData("DUMPALL\r", 2 , false, true, System.Text.Encoding.UTF8);
            if (data.Length > 0)
            {
                // The firmware revision is refreshed only when the dump returned data.
                LoadFirmwareRevision(indicatorComm);
                Dictionary<string, string> configDictionary = ParseConfigData(data);

                LoadChildren(configDictionary);
                m_interfaceHandler.UpdateChild();
            }

            if (beepOnComplete)
            {
                // Beeps at 700 Hz for 800 ms, whether or not any data arrived.
                Beep(700, 800);
            }
        }

        #endregion
    }
}
