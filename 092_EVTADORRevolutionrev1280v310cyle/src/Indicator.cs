using System;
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
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Analog;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Communications;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.DigitalIO;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Fieldbus;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Formatting;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.General;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Loadcell;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.LoadcellAssignment;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Navigation;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Network;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.ScaleGeneral;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Setpoints;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.SystemConfig;
using System.Xml.Schema;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3
{
    /// <summary>
    /// Data structure and methods specific to this model-version indicator.
    /// </summary>
    public class Indicator : IDisposable, IChildPrint, IIndicator2, IIndicator
    {
        #region Data Members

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

        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE"; //Any parameter following this needs to be sent after the setpoints.

        private const string XML_FILENAME = "1280std.v310.xml";

        public const string HARDWARE_ANALOG_OUTPUT = "99";

        public const string HARDWARE_RELAY = "55";

        public const string HARDWARE_DUAL_SERIAL = "61";

        public const string HARDWARE_FIBER = "65";

        public const string HARDWARE_NONE = "FF";

        #endregion Data Members

        #region Private Members

        private List<IndicatorChildBase> m_children;

        private bool m_disposed = false;

        private InterfaceHandler m_interfaceHandler;

        private bool m_isDirty = false;

        private bool m_isInitialized = false;

        private string m_modelNumber;

        #endregion Private Members

        #region Construction/Initializing/Loading
        /// <summary>
        /// Constructor that requires the XmlDocument containing structure information
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing structure data.</param>
        /// <exception cref="io.FileNotFoundException">Settings.XML contains invalid XML, or is missing.</exception>
        public Indicator(XmlDocument xmlDoc)
        {
            // New documents start with no hardware reported, so both option-card slots begin as
            // "FF", the value also used for "none".
            Filename = "(New File)";
            // Every child section is built from the structure file before any load, import or
            // upload can fill in its values.
            CreateChildren(xmlDoc);
            UpdateHardwareInformation("FF,FF");
        }

        [DllImport("kernel32.dll")]
        extern static bool Beep(int freq,        // Frequency of sound, in hertz, from 37 to 32,767
        int dur); // Duration of sound, in ms

        /// <summary>
        /// Loads the structure file from the application folder into xmlDoc and builds one child
        /// per settings section. The order children are added to m_children is the order used when
        /// saving, sending, printing and checking dirtiness.
        /// </summary>
        private void CreateChildren(XmlDocument xmlDoc)
        {
            //Schema generic for all indicators
            string xsdPath = Path.Combine(Support.AppPath, XML_FILENAME);
            // Any failure here, including a structure file that parses but lacks expected nodes,
            // comes out as FileNotFoundException with the path and the inner exception.
            try
            {
                m_children = new List<IndicatorChildBase>();
                xmlDoc.Load(xsdPath);
                // Model name, number and revision must be read before the children are built,
                // since they come from the same document.
                LoadMyData(xmlDoc);
                Loadcell = new LoadcellCollection(xmlDoc, this);
                m_children.Add(Loadcell);
                LoadcellAssignment = new LoadcellAssignmentCollection(xmlDoc, this);
                m_children.Add(LoadcellAssignment);
                Scales = ScalesDataCollection.Create(xmlDoc, this);
                m_children.Add(Scales);
                ScalesGeneral = new ScaleGeneralData(xmlDoc, this);
                m_children.Add(ScalesGeneral);
                SystemConfig = new SystemConfigData(xmlDoc, this);
                m_children.Add(SystemConfig);
                GeneralFeatures = new GeneralData(xmlDoc, this);
                m_children.Add(GeneralFeatures);
                DigitalIo = new EVTADOR.Revolution.rev1280.v310.cyleDex3.DigitalIO.DigitalIo(xmlDoc, this);
                m_children.Add(DigitalIo);
                CommPorts = new CommPortCollection(xmlDoc, this);
                m_children.Add(CommPorts);
                Formatting = new FormattingData(xmlDoc, this);
                m_children.Add(Formatting);
                Setpoints = new SetpointCollection(xmlDoc, this);
                m_children.Add(Setpoints);
                AnalogOutputs = new AnalogOutCollection(xmlDoc, this);
                m_children.Add(AnalogOutputs);
                Fieldbus = new Fieldbus.Fieldbus(xmlDoc, this);
                m_children.Add(Fieldbus);
                EthernetTcp = new EthernetTcpData(xmlDoc, this);
                m_children.Add(EthernetTcp);
                UsbPort = new UsbPort(xmlDoc, this);
                m_children.Add(UsbPort);
            }
            catch (Exception ex)
            {
                throw new FileNotFoundException("XML Data File is missing or corrupt", xsdPath, ex);
            }
        }
        #endregion Construction/Initializing/Loading

        #region Private Methods

        /// <summary>
        /// Hashes the UTF-16 bytes of contentString with SHA-1 and writes each of the 20 result
        /// bytes as a decimal number followed by a space. For example, bytes 7 and 200 give "7 200
        /// ". The trailing space is why Load trims the result before comparing.
        /// </summary>
        private string GenerateHash(string contentString)
        {
            string hash;
            byte[] data;
            byte[] result;
            UnicodeEncoding ue;
            ue = new UnicodeEncoding();
            data = ue.GetBytes(contentString);
            using (SHA1Managed sha = new SHA1Managed())
            {
                result = sha.ComputeHash(data);
            }
            StringBuilder builder;
            builder = new StringBuilder();
            foreach (byte data2 in result)
            {
                builder.Append(data2.ToString());
                builder.Append(" ");
            }
            hash = builder.ToString();
            
            return hash;
        }

        /// <summary>
        /// Retrieve the value of an element attribute
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="xpath"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        private string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName)
        {
            // Returns an empty string when the node is missing, has no attributes or lacks the
            // named one.
            string retValue = string.Empty;
            System.Xml.XmlNode xmlNd = xmlDoc.SelectSingleNode(xpath);
            if (xmlNd != null && xmlNd.Attributes.Count > 0)
            {
                for (int idx = 0; idx < xmlNd.Attributes.Count; idx++)
                {
                    System.Xml.XmlAttribute xmlAttr = xmlNd.Attributes[idx];
                    // The attribute name must match exactly, including case.
                    if (attrName == xmlAttr.Name)
                    {
                        retValue = xmlAttr.Value;
                        break;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Re-raises changes from the user interface as coming from this indicator, so listeners
        /// see one sender.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            if (ChildObjectChange != null)
            {
                ChildObjectChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Load other items that do not have active controls
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool retValue = false;
            // Custom data lives under CustomData/Data as raw XML. When that node is absent,
            // nothing is loaded and the result is false.
            XmlElement xmlDataNode = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_DATA);
            if (xmlDataNode != null)
            {
                string customData = xmlDataNode.InnerXml;
                // Every child that implements IChildCustomPersist gets the whole custom block. The
                // result reflects only the last such child.
                foreach (IndicatorChildBase item in m_children)
                {
                    if (item.GetType().GetInterface("IChildCustomPersist") != null)
                    {
                        retValue = ((IChildCustomPersist)item).CustomLoad(customData);
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Each section takes what it needs from the shared dictionary. Keys that no section reads
        /// are ignored.
        /// </summary>
        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            GeneralFeatures.Load(configDictionary);
            CommPorts.Load(configDictionary);
            DigitalIo.Load(configDictionary);
            Loadcell.Load(configDictionary);
            LoadcellAssignment.Load(configDictionary);
            Scales.Load(configDictionary);
            ScalesGeneral.Load(configDictionary);
            SystemConfig.Load(configDictionary);
            Formatting.Load(configDictionary);
            Setpoints.Load(configDictionary);
            AnalogOutputs.Load(configDictionary);
            Fieldbus.Load(configDictionary);
            EthernetTcp.Load(configDictionary); ;
            UsbPort.Load(configDictionary);
        }

        /// <summary>
        /// Does nothing when there is no connection. Otherwise FirmwareRevision keeps its old value
        /// if the reply is empty.
        /// </summary>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            // Retrieve current indicator firmware version
            if (indicatorComm != null)
            {
                if (indicatorComm.IsConnected)
                {
                    string strFirmwareVer = indicatorComm.GetData("VERSION", true, true);

                    if (strFirmwareVer.Length > 0)
                    {
                        // The reply echoes the command name and line breaks, so these are removed
                        // to leave only the revision text.
                        FirmwareRevision = strFirmwareVer.Replace("\n", string.Empty).
                                                          Replace("\r", string.Empty).
                                                          Replace("VERSION", string.Empty);
                    }
                }
            }
        }

        private void LoadMyData(XmlDocument xmlDoc)
        {
            IndicatorName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            m_modelNumber = GetAttributeValue(xmlDoc, "//Revolution/ModelNbr", "Number");
            SoftwareRevision = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            CommVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            CommVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Splits a settings dump into key/value pairs. Line feeds are dropped and lines are split
        /// on carriage return. Lines without '=' are skipped. The key is trimmed, but the value is
        /// kept exactly as it follows the first '='.
        /// </summary>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            char szCR = System.Convert.ToChar(13);
            const string szAsSingleChar = "\n";
            string[] aAllData = configData.Replace(szAsSingleChar, string.Empty).Split(szCR);
            Dictionary<string, string> dictConfigData = new Dictionary<string, string>();

            string szToken = string.Empty;
            string szValue;
            string szSetpointIdx = string.Empty;
            string szRevolutionLabel = Constants.RevolutionLabel;
            string szIndVersionLabel = Constants.IndVersionLabel;
            foreach (string dataItem in aAllData)
            {
                int iEqualPosition = dataItem.IndexOf("=");
                if (iEqualPosition != -1)
                {
                    szToken = dataItem.Substring(0, iEqualPosition).Trim();
                    szValue = dataItem.Substring(iEqualPosition + 1);

                    // The hardware token ends the setpoint block. From here on, keys get no
                    // setpoint suffix.
                    if (szToken == PARM_FOLLOWING_SETPOINTS) //Any parameter following this needs to be sent after the setpoints.
                    {
                        szSetpointIdx = string.Empty;
                    }

                    // A SETPOINT line opens a block. Following keys get "#" plus its value
                    // appended, so "SETPOINT=2" then "SPVAL=5" stores key "SPVAL#2". This keeps
                    // the same parameter name apart for each setpoint.
                    if (szToken == "SETPOINT")
                    {
                        //Special token.  Append the setpoint to the end
                        szSetpointIdx = "#" + szValue;

                        //Do not add to dictionary;
                    }
                    else if (szToken == szRevolutionLabel)
                    {
                        // Revision and version labels set properties and are not stored in the
                        // dictionary.
                        OldRevolutionVersion = szValue;
                    }
                    else if (szToken == szIndVersionLabel)
                    {
                        SoftwareRevision = szValue;
                    }
                    else if (szToken.IndexOf("WDGT") > -1)
                    {
                        // Commas in widget values are stored as '~'.
                        szValue = szValue.Replace(",", "~");
                        // Dictionary.Add throws on a repeated key, so a dump naming the same key
                        // twice within one setpoint block stops the parse.
                        dictConfigData.Add(szToken + szSetpointIdx, szValue);
                    }
                    else
                    {
                        Trace.WriteLine(string.Format("Done: {0} | {1}", szToken + szSetpointIdx, szValue));
                        dictConfigData.Add(szToken + szSetpointIdx, szValue);
                    }
                }
            }

            // A dump without a hardware line is treated as two empty slots, "FF,FF".
            string hardwareParmIdx = (dictConfigData.ContainsKey(PARM_FOLLOWING_SETPOINTS) ?
                                         dictConfigData[PARM_FOLLOWING_SETPOINTS] : "FF,FF");
            UpdateHardwareInformation(hardwareParmIdx);

            return dictConfigData;
        }

        /// <summary>
        /// Save other items that do not have active controls
        /// </summary>
        /// <param name="xmlWriter"></param>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            // Custom data from all implementing children is joined in child order and written raw.
            // Each child's output must therefore already be well-formed XML.
            StringBuilder customData = new StringBuilder(32000);
            foreach( IndicatorChildBase item in m_children )
            {
                //See if child has implemented the interface
                if (item.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    customData.Append(((IChildCustomPersist)item).CustomSave());
                }
            }

            try
            {
                // When no child contributes anything, no CustomData element is written. Load then
                // finds none and skips custom loading.
                if (customData.Length > 0)
                {
                    string writeableData = customData.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    xmlWriter.WriteRaw(writeableData);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // A failure while writing custom data is only traced, so the rest of the file is
                // still written.
                Trace.WriteLine(string.Format("Error storing custom data: {0}", ex));
            }

        }
        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// Converts the parameters received from the indicator into the specific data members
        /// for this indicator.
        /// </summary>
        /// <param name="dumpAllData">The parameter data to convert</param>
        public void Convert(string dumpAllData)
        {
            // Initialize must run first, since the user interface handler is needed to refresh the
            // children.
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // An empty dump changes nothing and does not refresh the display.
            if (dumpAllData.Length > 0)
            {
                Dictionary<string, string> dictConfigData = ParseConfigData(dumpAllData);
                LoadChildren(dictConfigData);

                m_interfaceHandler.UpdateChild();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases objects held by this data object
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                // Only Scales is disposed here. The other children are only released. The handler
                // is unhooked before disposal so no change event reaches a disposed object.
                m_children = null;
                GeneralFeatures = null;
                DigitalIo = null;
                CommPorts = null;
                Scales.Dispose(); Scales = null;
                ScalesGeneral = null;
                SystemConfig = null;
                Loadcell = null;
                LoadcellAssignment = null;
                Formatting = null;
                Setpoints = null;
                AnalogOutputs = null;
                Fieldbus = null;
                EthernetTcp = null;
                UsbPort = null;

                if (m_interfaceHandler != null)
                {
                    m_interfaceHandler.ChildChange -= InterfaceHandler_ChildChange;
                    m_interfaceHandler.Dispose();
                    m_interfaceHandler = null;
                }
                m_disposed = true;
            }
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion IDisposable Members

        /// <summary>
        /// Download all data to the indicator with the forms control
        /// </summary>
        /// <param name="parentForm">Form that represents the parent form (can be null)</param>
        /// <param name="indicatorComm">Reference to the port handler object</param>
        /// <param name="errorStack">Error stack added</param>
        /// <param name="msgOnComplete">add message box to Error pop up onComplete</param>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm,
                                System.Collections.Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            using (DownloadForm dlg = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                dlg.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Imports from an EDF or configuration txt file
        /// </summary>
        /// <param name="importFilename">location of the file for import</param>
        /// <returns>status</returns>
        public bool Import(string importFilename)
        {
            // ".rev" files take their settings from the Config element, and ".txt" files are read
            // whole. Any other extension parses an empty string, which only resets hardware to
            // "FF,FF".
            if (!File.Exists(importFilename)) { throw new FileNotFoundException(); }

            XmlDocument xmlDoc = null;
            string configData = string.Empty;
            //Get data to use in loading to children
            if (string.Compare(Path.GetExtension(importFilename), ".rev", true, CultureInfo.CurrentCulture) == 0)
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(importFilename);
                XmlElement configDataElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/" + CONFIG_DATA_TAG);
                if (configDataElement != null)
                {
                    configData = configDataElement.InnerText;
                }
            }
            else if (string.Compare(Path.GetExtension(importFilename), ".txt", true, CultureInfo.CurrentCulture) == 0)
            {
                configData = File.ReadAllText(importFilename);
            }
            Dictionary<string, string> configDictionary = ParseConfigData(configData);
            LoadChildren(configDictionary);

            if (xmlDoc != null)
            {
                // Custom data exists only in ".rev" files.
                LoadChildCustomPersist(xmlDoc);
            }

            Filename = importFilename;
            IsNew = false;
            // An import marks the document as changed, because it has not yet been saved to the
            // imported file's name.
            m_isDirty = true;
            m_interfaceHandler.UpdateChild();
            return true;
        }

        /// <summary>
        /// Initializes the data object and prepares it for use
        /// </summary>
        /// <param name="parentForm">Form that will be used as the parent for dialogs (can be null)</param>
        /// <param name="navigationHost">The container of the navigation controls</param>
        /// <param name="childHost">The container for the child controls</param>
        public void Initialize(Form parentForm, INavigationHost navigationHost,
                               Control childHost)
        {

            // All public operations that need the user interface check m_isInitialized, which is
            // set only here.
            m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += InterfaceHandler_ChildChange;
            m_isInitialized = true;
        }

        /// <summary>
        /// Loads an editor data file and stores the values.
        /// </summary>
        /// <param name="filename">Path and Filename to load data from</param>
        /// <exception cref="System.IO.FileNotFoundException">Thrown if the filename does not exist</exception>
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
            bool continueLoading = true;
            xmlDoc.Load(filename);

            // Checks run in order: editor revision, indicator version, model, then hash. Each
            // mismatch raises LoadError, and the handler decides through Continue whether to go
            // on. With no handler attached, loading continues. The Revision, IndicatorVersion,
            // IndicatorModel, ConfigHash and Config elements are all expected to be present.
            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision");
            if (xmlElement.Attributes["value"].Value.Trim() != Support.AppVersion)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();
                    e.ErrorType = LoadErrors.EditorVersion;
                    LoadError(this, e);
                    continueLoading = e.Continue;
                }
            }
            if (continueLoading == false)
            {
                return continueLoading;
            }

            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");
            if (xmlElement.Attributes["value"].Value.Trim() != this.SoftwareRevision)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();
                    e.ErrorType = LoadErrors.IndicatorVersion;
                    LoadError(this, e);
                    continueLoading = e.Continue;
                }
            }
            if (continueLoading == false)
            {
                return continueLoading;
            }

            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel");
            if (xmlElement.Attributes["value"].Value.Trim() != IndicatorName)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();
                    e.ErrorType = LoadErrors.IndicatorModel;
                    LoadError(this, e);
                    continueLoading = e.Continue;
                }
            }
            if (continueLoading == false)
            {
                return continueLoading;
            }

            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/CODFile");
            // CODFile is optional, so older files without it leave ProgramPath unchanged.
            if (xmlElement != null) /*Load eth cod file path for import/export from editor*/
                this.ProgramPath = xmlElement.Attributes["value"].Value.Trim();
            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash");
            string hash = xmlElement.Attributes["value"].Value.Trim();
            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
            string configData = xmlElement.InnerText;
            // The hash covers only the Config text as written by Save, so an edit to it outside
            // the editor shows up as a ConfigurationHash error.
            if (GenerateHash(configData).Trim() != hash)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs();
                    e.ErrorType = LoadErrors.ConfigurationHash;
                    LoadError(this, e);
                    continueLoading = e.Continue;
                }
            }
            if (continueLoading == false)
            {
                return continueLoading;
            }

            Dictionary<string, string> configDictionary = ParseConfigData(configData);
            LoadChildren(configDictionary);

            // Custom data is loaded after the regular settings, so values from custom persistence
            // are applied last.
            LoadChildCustomPersist(xmlDoc);

            Filename = filename;
            IsNew = false;
            // A file just loaded counts as clean, unlike an import.
            m_isDirty = false;
            m_interfaceHandler.UpdateChild();
            return true;
        }

        /// <summary>
        /// Splits the current hardware information (as retrieved from the indicator) into
        /// individual settings for easier use
        /// </summary>
        /// <param name="hardware">The current contents of the Hardware Setting</param>
        public void UpdateHardwareInformation(string hardware)
        {
            // Find the location where the string splits.  We will accept either a comma or
            // a single space to represent the split.  This allows us to maintain compatibility with
            // older (single slot) indicators.
            int splitLocation = hardware.Contains(",") ? hardware.IndexOf(",") : hardware.IndexOf(" ");

            // Split into the first card and second card descriptions
            string card1 = hardware.Substring(0, splitLocation);
            this.OptionCardHardwareSlot1 = card1;

            card1 = hardware.Substring(splitLocation + 1);
            this.OptionCardHardwareSlot2 = card1;
        }

        /// <summary>
        /// Failures are swallowed or traced and the method always returns true, so a connection is
        /// never refused over firmware or hardware queries.
        /// </summary>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                // Query firmware revision
                LoadFirmwareRevision(indicatorComm);
            }

            catch (Exception)
            {
            }

            // Query the indicator for its hardware card types
            try
            {
                // The reply carries the "HARDWARE=" prefix, which must be removed before splitting
                // into slots.
                string hardwareResponse = indicatorComm.GetData("HARDWARE\r", 0, true, true).
                    Replace("HARDWARE=", string.Empty);

                UpdateHardwareInformation(hardwareResponse);
            }

            catch (Exception systemException)
            {
                Trace.WriteLine(systemException);
            }

            return (true);
        }

        /// <summary>
        /// Saves the data to the current filename
        /// </summary>
        public bool Save()
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // A document never saved or loaded has no file name to write to.
            if (IsNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }
            return Save(this.Filename);
        }

        /// <summary>
        /// Save the details to a specified filename
        /// </summary>
        /// <param name="filename">The full path and filename to save</param>
        /// <returns>Returns the success of the operation</returns>
        public bool Save(string filename)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            bool retValue = false;

            FileStream stream = null;
            XmlTextWriter xmlWriter = null;
            try
            {
                // The file is deleted first because the stream is opened with CreateNew, which
                // fails if the file exists.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                stream = new FileStream(filename, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(stream, Encoding.UTF8);
                StringBuilder data = new StringBuilder(32000);
                // Settings text is built from every child in m_children order, then the hardware
                // slots are appended last. The stored hash is computed over exactly this text.
                foreach (IndicatorChildBase item in m_children)
                {
                    data.Append(item.Save());
                }

                data.Append(PARM_FOLLOWING_SETPOINTS + "=" + this.OptionCardHardwareSlot1 + "," + this.OptionCardHardwareSlot2 + Environment.NewLine);
                string parameterString = data.ToString();

                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                //<xml version="1.0">
                xmlWriter.WriteStartDocument(true);
                //<Indicator>
                xmlWriter.WriteStartElement(HEADER_ROOT);
                //<Revision>
                xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", Support.AppVersion);
                //</Revision>
                xmlWriter.WriteEndElement();
                //<IndicatorModel>
                xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", this.IndicatorName);
                //</IndicatorModel>
                xmlWriter.WriteEndElement();
                //<IndicatorVersion>
                xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", this.SoftwareRevision);
                //</IndicatorVersion>
                xmlWriter.WriteEndElement();
                //<ChildAssembly>
                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                //</ChildAssembly>
                xmlWriter.WriteEndElement();
                //<ConfigHash>
                xmlWriter.WriteStartElement(HEADER_HASH);
                // The hash must be computed from the same string written into Config below, or
                // Load reports a hash mismatch.
                xmlWriter.WriteAttributeString("value", GenerateHash(parameterString));
                //</ConfigHash>
                xmlWriter.WriteEndElement();
                //<CODFile>
                xmlWriter.WriteStartElement("CODFile");
                xmlWriter.WriteAttributeString("value", this.ProgramPath);
                //</CODFile>
                xmlWriter.WriteEndElement();
                //<Config>
                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(parameterString);
                //</Config>
                xmlWriter.WriteEndElement();

                // Custom data goes after Config and inside the Indicator root.
                SaveChildCustomPersist(xmlWriter);

                //</Indicator>
                xmlWriter.WriteEndElement();
                //</xml>
                xmlWriter.WriteEndDocument();
                Filename = filename;
                IsNew = false;
                m_isDirty = false;
                retValue = true;
            }
            finally
            {
                // Writer and stream are closed even when writing fails. A failure can leave a
                // partial file, since the old one was already deleted.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return retValue;
        }

        /// <summary>
        /// Upload all data from the indicator with the forms control
        /// </summary>
        /// <param name="parent">Form that represents the parent form (can be null)</param>
        /// <param name="indicatorComm">Reference to the port handler object</param>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
           
            // The upload reads the full parameter dump. With an empty reply, nothing is loaded,
            // but the beep still sounds if requested.
            string dumpData = indicatorComm.GetData("DUMPALL\r", 2, 500, false, true, Encoding.UTF8);
            if (dumpData.Length > 0)
            {
                // Read the current firmware revision
                LoadFirmwareRevision(indicatorComm);
                Dictionary<string, string> configDictionary = ParseConfigData(dumpData);
                LoadChildren(configDictionary);                
                m_interfaceHandler.UpdateChild();
            }
            if (beepOnComplete == true)
            {
                // 700 Hz for 800 ms.
                Beep(700, 800);
            }
        }

        /// <summary>
        /// Generates the string used to store data for this data object.
        /// </summary>
        /// <returns>Returns the string used to store the data</returns>
        public string GetWriteableConfiguration()
        {
            // This gives the same text as the Config element in a saved file, but without the
            // hardware line.
            StringBuilder data = new StringBuilder(32000);
            foreach (IndicatorChildBase item in m_children)
            {
                //Collects data with special tokens
                data.Append(item.Save());
            }
            return data.ToString();
        }

        /// <summary>
        /// Generates the string used to send data to the indicator for this model/version.
        /// </summary>
        /// <returns>Returns the string used to send data to the indicator</returns>
        public string GetSendableConfiguration()
        {
            // Children format their own data for sending. The order follows m_children.
            StringBuilder data = new StringBuilder(32000);
            foreach (IndicatorChildBase item in m_children)
            {
                //Collects data formated for sending to indicator
                data.Append(item.GetConfigData());
            }
            return data.ToString();
        }

        /// <summary>
        /// Loads configuration from a parsed configuration dictionary.
        /// </summary>
        public void Load(Dictionary<string, string> configuration)
        {
            LoadChildren(configuration);
            IsNew = false;
            m_isDirty = false;
            // This overload works before Initialize. In that case, the display is simply not
            // refreshed.
            m_interfaceHandler?.UpdateChild();
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Gets a reference to the analog outputs
        /// </summary>
        public AnalogOutCollection AnalogOutputs { get; private set; }

        /// <summary>
        /// Gets a reference to the communication parameters
        /// </summary>
        public CommPortCollection CommPorts { get; private set; }

        /// <summary>
        /// Gets the path and filemame of the current loaded file
        /// </summary>
        public string CurrentFilename
        {
            get
            {
                return Filename;
            }
        }

        /// <summary>
        /// Gets a reference to the digital io parameters
        /// </summary>
        public DigitalIo DigitalIo { get; private set; }

        public EthernetTcpData EthernetTcp { get; private set; }

        /// <summary>
        /// Gets a reference to the fieldbus parameters
        /// </summary>
        public Fieldbus.Fieldbus Fieldbus { get; private set; }

        /// <summary>
        /// Gets the file date of the current loaded file
        /// </summary>
        public string FileDate
        {
            get
            {
                // A new document reports "Not saved". A file time that cannot be read gives an
                // empty string.
                if (!IsNew)
                {
                    try
                    {
                        return File.GetCreationTime(Filename).ToString();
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
        /// Gets the version number of the installed software
        /// as returned by the indicator
        /// </summary>
        public string FirmwareRevision { get; set; }

        /// <summary>
        /// Gets a reference to the setup parameters
        /// </summary>
        public GeneralData GeneralFeatures { get; private set; }

        /// <summary>
        /// Gets the help path and filename
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                // Uses the help file for the current UI language when that folder has one, and
                // otherwise uses the "en" folder.
                string retValue = Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;
                if (File.Exists(Support.AppPath + "\\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME))
                {
                    retValue = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;
                }
                return retValue;
            }
        }

        /// <summary>
        /// Gets if io stream check should not be done (usually for bootloader communications as they are datablock type communications)
        /// </summary>
        public bool IgnoreStreamCheck
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the model name
        /// </summary>
        public string IndicatorName { get; private set; }

        /// <summary>
        /// Returns if the data has been changed and since the last save/load.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool retValue = false;
                foreach (IndicatorChildBase child in m_children)
                {
                    // The document is dirty if any child is dirty or if an import has happened
                    // since the last save or load.
                    retValue = retValue || child.IsDirty;
                }

                return retValue || m_isDirty;
            }
        }

        /// <summary>
        /// Get the indicator model number
        /// </summary>
        public int ModelNumber
        {
            get
            {
                int converted;
                // A missing or non-numeric model number in the structure file gives 0.
                return int.TryParse(m_modelNumber, NumberStyles.Integer, CultureInfo.CurrentCulture, out converted)
                    ? converted : IND_MODEL_NUMBER;
            }
        }

        /// <summary>
        /// Gets or sets the currently-reported hardware type for option card slot 1.
        /// </summary>
        public string OptionCardHardwareSlot1 { get; set; }

        /// <summary>
        /// Gets or sets the currently-reported hardware type for option card slot 2.
        /// </summary>
        public string OptionCardHardwareSlot2 { get; set; }

        /// <summary>
        /// Get or sets the path to the CODFile in the Ethernet Module, it's not part of the configurations.
        /// </summary>
        public string ProgramPath { get; set; }

        /// <summary>
        /// Gets a reference to the scale setup parameteres
        /// </summary>
        public ScalesDataCollection Scales { get; private set; }

        public SystemConfigData SystemConfig { get; private set; }
        
        public ScaleGeneralData ScalesGeneral { get; private set; }

        public LoadcellCollection Loadcell { get; private set; }

        public LoadcellAssignmentCollection LoadcellAssignment { get; private set; }

        public SetpointCollection Setpoints { get; private set; }
        public FormattingData Formatting { get; private set; }
        public UsbPort UsbPort { get; private set; }

        public Control UserInterfaceControl
        {
            get
            {
                // Valid only after Initialize, since the handler is created there.
                return m_interfaceHandler.UserInterfaceControl;
            }
        }
        #region IIndicator2 Members

        public string CommVerifyCommand { get; private set; } = string.Empty;
        public string CommVerifyPattern { get; private set; } = string.Empty;

        public string Filename { get; set; } = string.Empty;

        public bool IsNew { get; private set; } = true;

        public string OldRevolutionVersion { get; private set; } = string.Empty;

        public string SoftwareRevision { get; set; } = string.Empty;

        #endregion IIndicator2 Members
        #endregion Public Properties

        #region IChildPrint Members

        /// <summary>
        /// Accepts print controller interface for generation of printer strings
        /// for version-specific items.  Returns complete print string of all children
        /// for this child.
        /// </summary>
        /// <param name="pc">The print controller instance to use</param>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            StringBuilder printString = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            foreach (IndicatorChildBase child in m_children)
            {
                // Every child is cast to IChildPrint, so each section must implement it.
                printString.Append(((IChildPrint)child).GetPrintData(pc));
            }
            return printString.ToString();
        }

        #endregion IChildPrint Members

        #region IIndicator Members

        /// <summary>
        /// Event to signal a data change has occurred
        /// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange;

        /// <summary>
        /// Determines if the indicator is connected and is currently in Configuration Mode.
        /// </summary>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // Configuration mode counts as on when connected and the KNIX command reports no
            // success.
            return indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX");
        }

        /// <summary>
        /// Event to signal sub-children in error.
        /// </summary>
        public event LoadErrorEventHandler LoadError;
        #endregion IIndicator Members
    }
}
