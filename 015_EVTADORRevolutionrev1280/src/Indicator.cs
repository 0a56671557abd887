/*
 * Holds one indicator model's whole configuration as a fixed set of child objects and moves it
 * between an XML data file, saved configuration files and a connected device. The constructor
 * reads a data file next to the application and builds every child, and Initialize must then be
 * called before Convert, Load, Save, Upload, DownloadAll or printing. Every way data comes in (a
 * file, an import, an upload or a raw dump) ends in ParseConfigData, which turns CR-separated
 * "label=value" lines into a dictionary, and LoadChildren, which hands that dictionary to each
 * child. Saving reverses this by joining each child's Save text under a SHA-1 hash that Load
 * checks again.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.rev1280.Analog;
using EVTADOR.Revolution.rev1280.Base;
using EVTADOR.Revolution.rev1280.Communications;
using EVTADOR.Revolution.rev1280.Database;
using EVTADOR.Revolution.rev1280.Diagnostics;
using EVTADOR.Revolution.rev1280.DigitalIO;
using EVTADOR.Revolution.rev1280.Display;
using EVTADOR.Revolution.rev1280.Fieldbus;
using EVTADOR.Revolution.rev1280.General;
using EVTADOR.Revolution.rev1280.Hardware;
using EVTADOR.Revolution.rev1280.Network;
using EVTADOR.Revolution.rev1280.Scale;
using EVTADOR.Revolution.rev1280.Setpoints;
using EVTADOR.Revolution.rev1280.Stream;
using EVTADOR.Revolution.rev1280.Ticket;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EventArgs=System.EventArgs;
using LoadErrors=EVTADOR.Revolution.Interfaces.LoadErrors;

#endregion

namespace EVTADOR.Revolution.rev1280
{
    /// <summary>
    /// 
    /// </summary>
    public class Indicator : IDisposable, IChildPrint, IIndicator2, IIndicator
    {
        #region Public Events

        /// <summary>
        /// 
        /// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange;

        /// <summary>
        /// 
        /// </summary>
        public event LoadErrorEventHandler LoadError;

        #endregion

        #region Private Fields

        /// <summary>
        /// Element and attribute names written by Save and looked up again by Load, Import and
        /// LoadChildCustomPersist; changing one breaks reading files written with the old name.
        /// </summary>
        private const string CONFIG_DATA_TAG = "Config";
        private const string CUSTOM_DATA_ROOT = "CustomData";
        private const string CUSTOM_HASH = "CustomHash";
        private const string DEFAULT_HELP_PATH = "en";
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_ROOT = "Indicator";
        private const string HELP_FILE_NAME = "1280_Module_Help.chm";
        /// <summary>
        /// Returned by ModelNumber; it is fixed in code, unlike IndicatorName, which comes from the
        /// XML data file.
        /// </summary>
        private const int IND_MODEL_NUMBER = 1280;
        /// <summary>
        /// A config label that ends a block of setpoint lines: when ParseConfigData meets it, it
        /// stops adding the "#n" suffix to the labels that follow.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        private const string PRINTERS_TAG = "Printers";
        /// <summary>
        /// Read from Support.AppPath by CreateChildren; the constructor throws if it is missing or
        /// cannot be parsed.
        /// </summary>
        private const string XML_FILENAME = "1280std.xml";

        /// <summary>
        /// Filled in creation order by CreateChildren; that order sets the order of Save output,
        /// print data, include-file data and custom-persist data.
        /// </summary>
        private List<IndicatorChildBase> m_children;
        private bool m_disposed;
        private InterfaceHandler m_interfaceHandler;
        /// <summary>
        /// Dirty flag for the indicator itself; IsDirty also ORs in every child's flag.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Set only by Initialize; most public operations throw ApplicationException until it is
        /// true.
        /// </summary>
        private bool m_isInitialized;
        /// <summary>
        /// True until a Load, Import or named Save succeeds; while true, the parameterless Save
        /// throws and FileDate reports the not-saved text.
        /// </summary>
        private bool m_isNew = true;
        private string m_softwareRev = string.Empty;
        public int MaxAnalogInputs = 2;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds every child straight away, so a new instance already holds the defaults from the
        /// XML data file even before any configuration is loaded.
        /// </summary>
        public Indicator()
        {
            OldRevolutionVersion = string.Empty;
            IndicatorName = string.Empty;
            Prompts = null;
            CommVerifyCommand = string.Empty;
            CommVerifyPattern = string.Empty;
            // Starts with a placeholder name from resources; the parameterless Save cannot use it
            // because m_isNew is still true.
            CurrentFilename = Properties.Resources.Indicator_Indicator__New_File_;
            // Must come last: LoadMyData, called inside it, overwrites IndicatorName and the comm
            // verify strings set above.
            CreateChildren();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Create all the children from the XML file.
        /// </summary>
        private void CreateChildren()
        {
            // Path.Combine with the application folder, so the data file is looked for beside the
            // running program and not in the working directory.
            string xmlFile = Path.Combine(Support.AppPath, XML_FILENAME);
            try
            {
                // A fresh list each call, so creating the children again replaces the old set
                // instead of adding to it.
                m_children = new List<IndicatorChildBase>();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlFile);

                // load this data first because it is need by other objects
                LoadMyData(xmlDoc);

                // load all children and create the dependency list
                Scales = ScaleDataCollection.Create(xmlDoc, this);
                // Each child is added right after it is created; later children are passed this
                // indicator and may rely on the ones already built, so keep this order.
                m_children.Add(Scales);

                GeneralFeatures = GeneralData.Create(xmlDoc, this);
                m_children.Add(GeneralFeatures);

                HardwareCards = HardwareCollection.Create(xmlDoc, this);
                m_children.Add(HardwareCards);

                DigitalIo = DigitalIoCollection.Create(xmlDoc, this);
                m_children.Add(DigitalIo);

                AnalogOut = AnalogOutCollection.Create(xmlDoc, this);
                m_children.Add(AnalogOut);

                Database = DatabaseCollection.Create(xmlDoc, this);
                m_children.Add(Database);

                CommPorts = CommPortCollection.Create(xmlDoc, this);
                m_children.Add(CommPorts);

                FieldBus = FieldbusCollection.Create(xmlDoc, this);
                m_children.Add(FieldBus);

                StreamFormats = StreamFormatCollection.Create(xmlDoc, this);
                m_children.Add(StreamFormats);

                // The Ethernet and diagnostics children are built with constructors, not a static
                // Create, but they join the list the same way.
                EthernetTcp = new EthernetTcpData(xmlDoc, this);
                m_children.Add(EthernetTcp);

                Setpoints = SetpointCollection.Create(xmlDoc, this);
                m_children.Add(Setpoints);

                Widgets = WidgetCollection.Create(xmlDoc, this);
                m_children.Add(Widgets);

                Diagnostics = new DiagnosticsData(xmlDoc, this);
                m_children.Add(Diagnostics);

                Tickets = TicketCollection.Create(xmlDoc, this);
                m_children.Add(Tickets);
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by a child's Create, is reported as a missing
                // or corrupt data file, with the real cause kept as the inner exception.
                throw new FileNotFoundException("XML Data File is missing or corrupt", xmlFile, ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="contentString"></param>
        /// <returns></returns>
        private string GenerateHash(string contentString)
        {
            // Convert the message string to binary data.
            UnicodeEncoding byteConverter = new UnicodeEncoding();
            // UnicodeEncoding gives UTF-16 little-endian bytes, so the same text always hashes the
            // same way, whatever the system code page.
            byte[] dataToHash = byteConverter.GetBytes(contentString);

            // The returned text is not hex: each of the 20 SHA-1 bytes is written as a decimal
            // number followed by a space, for example bytes 0x0A, 0xFF give "10 255 ".
            using (SHA1Managed sha = new SHA1Managed())
            {
                // Create a SHA1
                byte[] shaBytes = sha.ComputeHash(dataToHash);

                // Display the hash
                StringBuilder hexHash = new StringBuilder();

                foreach (byte by in shaBytes)
                {
                    hexHash.Append(by.ToString());
                    hexHash.Append(" ");
                }

                // Ends with a trailing space, which is why every comparison trims both sides
                // first.
                return hexHash.ToString();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="xpath"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        private static string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName)
        {
            // Only the first node that matches the XPath is looked at; attributes on later matches
            // are ignored.
            XmlNode node = xmlDoc.SelectSingleNode(xpath);
            if ((node != null) && (node.Attributes != null))
            {
                for (int i = 0; i < node.Attributes.Count; i++)
                {
                    XmlAttribute attribute = node.Attributes[i];
                    // An exact, case-sensitive comparison of attribute names.
                    if (attrName == attribute.Name)
                    {
                        return attribute.Value;
                    }
                }
            }
            // Returned both when the node is missing and when it lacks the attribute, so callers
            // cannot tell these cases apart.
            return string.Empty;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            // Passes on a change from the interface handler with this indicator as sender and a
            // new EventArgs, so subscribers never see the original sender.
            if (ChildObjectChange != null)
                ChildObjectChange(this, new EventArgs());
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmlConfig"></param>
        private void LoadChildCustomPersist(XmlDocument xmlConfig)
        {
            // Stays true unless a LoadError handler clears Continue on a hash mismatch.
            bool doLoad = true;

            // get the hash from the file
            XmlElement node = (XmlElement)xmlConfig.SelectSingleNode("//CustomData/CustomHash");
            // Without the hash element the custom data is skipped entirely, even when a Printers
            // element is present.
            if (node == null)
            {
                return;
            }

            // get the original hash algorithm in case we need it doesn't 
            // match
            string origHashAlgorithm = node.Attributes["value"].Value.Trim();

            // get all the "printers" data from the config file
            node = (XmlElement)xmlConfig.SelectSingleNode("//CustomData/Printers");
            if (node != null)
            {
                // InnerText of the Printers element holds the joined CustomSave output of all
                // children, which is the same text SaveChildCustomPersist hashed.
                string printersData = node.InnerText;

                // When no handler is attached to LoadError, a mismatched hash is not reported and
                // the data is loaded anyway.
                if ((GenerateHash(printersData).Trim() != origHashAlgorithm) && (LoadError != null))
                {
                    LoadErrorEventArgs e = new LoadErrorEventArgs()
                                               {
                                                   ErrorType = LoadErrors.HashMismatch
                                               };
                    LoadError(this, e);
                    // The handler decides: leaving Continue true loads the data despite the
                    // mismatch.
                    doLoad = e.Continue;
                }

                if (doLoad)
                {
                    // give all the children the data
                    foreach (IChildCustomPersist child in m_children.OfType<IChildCustomPersist>())
                    {
                        // Every child that implements IChildCustomPersist gets the whole combined
                        // string, not just its own part, so each child must find its own section
                        // in it.
                        child.CustomLoad(printersData);
                    }
                }
            }
        }

        /// <summary>
        /// Loads all the children.
        /// </summary>
        /// <param name="configDictionary"></param>
        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            // Load order differs from creation order: hardware and general features are loaded
            // first, so keep them ahead of any child whose loading reads them.
            HardwareCards.Load(configDictionary);
            GeneralFeatures.Load(configDictionary);
            CommPorts.Load(configDictionary);
            EthernetTcp.Load(configDictionary);
            DigitalIo.Load(configDictionary);
            Database.Load(configDictionary);
            StreamFormats.Load(configDictionary);
            Scales.Load(configDictionary);
            FieldBus.Load(configDictionary);
            AnalogOut.Load(configDictionary);
            Setpoints.Load(configDictionary);
            Widgets.Load(configDictionary);
            Tickets.Load(configDictionary);
            Diagnostics.Load(configDictionary);
        }

        /// <summary>
        /// Loads the firmware revision from the connected indicator.
        /// </summary>
        /// <param name="indicatorComm"></param>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            // Without a connected channel the firmware revision keeps its old value.
            if ((indicatorComm != null) && indicatorComm.IsConnected)
            {
                string data = indicatorComm.GetData("VERSION", 0, true, false, Encoding.UTF8);
                if (data.Length > 0)
                {
                    // Removes line breaks and the echoed "VERSION" text from the reply, so a reply
                    // like "VERSION 1.2\r\n" becomes " 1.2", with the leading space kept.
                    FirmwareRevision = data.Replace("\n", string.Empty).Replace("\r", string.Empty).
                        Replace("VERSION", string.Empty);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            // Each value is empty when its node or attribute is absent from the data file.
            IndicatorName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            // Sets the default software revision; ParseConfigData and SoftwareRevision can
            // overwrite it later.
            m_softwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            CommVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            CommVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Convert string into array of strings at CR
        /// Create a dictionary where the label is the key
        /// and the values are stored ina  list (may be empty)
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            // get a list of strings by breaking at the return
            string[] dataArray = configData.Replace("\n", string.Empty).Split('\r');

            // create a dictionary of the data with the label as the key
            Dictionary<string, string> dataDictionary = new Dictionary<string, string>();

            // Once set, the suffix stays on every following label until the next SETPOINT line or
            // the line that ends the block.
            string counterSuffix = string.Empty; // used for parms that repeat, like setpoints and analog

            string ver = Constants.RevolutionLabel;
            string modelver = Constants.IndVersionLabel;

            // Lines without "=" (blank lines, trailing pieces) are skipped.
            foreach (string dataItem in dataArray)
            {
                // find the = for prompts
                int index = dataItem.IndexOf("=", StringComparison.Ordinal);
                
                // found
                if (index != -1)
                {
                    // get the label and data
                    string label = dataItem.Substring(0, index).Trim();
                    // The label is trimmed but the value is not, so spaces after "=" stay part of
                    // the value.
                    string data = dataItem.Substring(index + 1);

                    // top
                    if (label == PARM_FOLLOWING_SETPOINTS)
                    {
                        // This check is separate from the chain below, so the block-ending label
                        // is itself still added to the dictionary, without a suffix.
                        counterSuffix = string.Empty;
                    }

                    // set point
                    if (label == "SETPOINT")
                    {
                        // The SETPOINT line itself is not stored; for example "SETPOINT=3"
                        // followed by "X=5" stores the key "X#3" with value "5".
                        counterSuffix = "#" + data;
                    }

                    // version number
                    else if (label == ver)
                    {
                        // The two version lines are captured in properties and kept out of the
                        // dictionary that the children get.
                        OldRevolutionVersion = data;
                    }

                    // version number
                    else if (label == modelver)
                    {
                        m_softwareRev = data;
                    }

                    // normal
                    else
                    {
                        // Dictionary.Add throws ArgumentException when the same label and suffix
                        // pair appears twice, which ends the whole parse.
                        dataDictionary.Add((label) + counterSuffix, data);
                    }
                }
            }

            return dataDictionary;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmlWriter"></param>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            // Collects every custom-persisting child's CustomSave text in list order so the hash
            // covers one combined string.
            StringBuilder printerData = new StringBuilder(32000);

            // Children are picked by looking up the interface by its simple name, unlike
            // LoadChildCustomPersist, which uses OfType.
            foreach (IndicatorChildBase child in m_children.Where(child => child.GetType().GetInterface("IChildCustomPersist") != null))
            {
                printerData.Append(((IChildCustomPersist) child).CustomSave());
            }

            try
            {
                // When no child gives any text, no CustomData element is written, and
                // LoadChildCustomPersist later finds no hash and loads nothing.
                if (printerData.Length > 0)
                {
                    string custData = printerData.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);

                    // write hash attribute
                    xmlWriter.WriteStartElement(CUSTOM_HASH);
                    // The hash is taken over the same string written below, so
                    // LoadChildCustomPersist can compare it to InnerText.
                    xmlWriter.WriteAttributeString("value", GenerateHash(custData));
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement(PRINTERS_TAG);
                    xmlWriter.WriteString(custData);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // Errors while writing custom data are only traced, so Save still reports success
                // even if this section is missing or cut short.
                Trace.WriteLine("Error storing custom data: " + ex);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads this object from the data received from the indicator.
        /// </summary>
        /// <param name="dumpAllData"></param>
        public void Convert(string dumpAllData)
        {
            // Needs Initialize first because the interface handler notified below is created
            // there.
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // An empty dump changes nothing and sends no update notice.
            if (dumpAllData.Length > 0)
            {
                // Only labels present in the dump reach the children; how a child treats missing
                // labels is up to its Load.
                Dictionary<string, string> configDictionary = ParseConfigData(dumpAllData);
                LoadChildren(configDictionary);
                
                // notify to update
                m_interfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void Dispose()
        {
            // Guards against a second call, which would otherwise dereference the child properties
            // already set to null.
            if (!m_disposed)
            {
                // The list is dropped first, so IsDirty and the save or print loops throw after
                // disposal.
                m_children = null;

                HardwareCards.Dispose();
                HardwareCards = null;

                Tickets.Dispose();
                Tickets = null;

                Database.Dispose();
                Database = null;

                GeneralFeatures.Dispose();
                GeneralFeatures = null;

                DigitalIo.Dispose();
                DigitalIo = null;

                AnalogOut.Dispose();
                AnalogOut = null;

                CommPorts.Dispose();
                CommPorts = null;

                FieldBus.Dispose();
                FieldBus = null;

                StreamFormats.Dispose();
                StreamFormats = null;

                Scales.Dispose();
                Scales = null;

                Setpoints.Dispose();
                Setpoints = null;

                Widgets.Dispose();
                Widgets = null;

                // Unsubscribing before disposing keeps the handler from raising ChildObjectChange
                // through this object.
                m_interfaceHandler.ChildChange -= InterfaceHandler_ChildChange;
                m_interfaceHandler.Dispose();
                m_interfaceHandler = null;

            	// Diagnostics is set to null here without being disposed.
            	Diagnostics = null;

                // Only set at the end, so an exception thrown by a child's Dispose leaves the
                // object marked as not disposed.
                m_disposed = true;
            }
        }

        /// <summary>
        /// Perform the indicator file download.
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="indicatorComm"></param>
        /// <param name="errorStack"></param>
        /// <param name="msgOnComplete"></param>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            // The download itself runs inside a modal DownloadForm that is given this indicator
            // and the comm channel; this call blocks until the dialog closes.
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            using (DownloadForm nlForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                nlForm.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Generate an Include.txt file for iToolbox
        /// </summary>
        /// <param name="fileName"></param>
        public void GenerateIncludeFile(string fileName)
        {
            // Any failure, including an unwritable path, is only traced, and the caller gets no
            // sign of it.
            try
            {
                // open the file for write
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    // create the data to write
                    StringBuilder printerData = new StringBuilder(32000);
                    // Only children that implement IIRiteImport add to the output; the others are
                    // skipped without error.
                    foreach (IndicatorChildBase child in m_children)
                    {
                        // The file is still created, and left empty, when no child gives import
                        // data.
                        if (child is IIRiteImport)
                        {
                            printerData.Append(((IIRiteImport) child).GetImportConfig());
                        }
                    }
                    string configData = printerData.ToString();

                    // write it
                    sw.Write(configData);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Specialized import functionality for configs imported from iRite or iTolbox
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool Import(string filename)
        {
            // check to see if the file exists
            if (!File.Exists(filename))
            {
                // Unlike Load, Import does not check m_isInitialized; the UpdateChild call below
                // throws before Initialize and is caught, so it returns false.
                throw new FileNotFoundException();
            }

            try
            {
                // create a new document
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities in the imported file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filename);

                // get config node and split on '\r' into array, load it
                // strip the return
                XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
                // A file without a Config element still runs the custom-data step below and counts
                // as a success.
                if (node != null)
                {
                    string configData = node.InnerText;
                    Dictionary<string, string> configDictionary = ParseConfigData(configData);
                    // Unlike Load, no revision, model or hash checks are made before the children
                    // are loaded.
                    LoadChildren(configDictionary);
                }

                // load the custom
                LoadChildCustomPersist(xmlDoc);

                // file is good at this point, so save the name and mark it as unsaved
                CurrentFilename = filename;
                // The file becomes the current file but stays dirty, so it is shown as having
                // unsaved changes.
                m_isNew = false;
                m_isDirty = true;

                // notify all interfaces to update
                m_interfaceHandler.UpdateChild();

                // Any exception, from XML parsing, a duplicate label or a child's Load, turns into
                // false; children already loaded keep their new values.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="navigationHost"></param>
        /// <param name="childHost"></param>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            // The handler is given this indicator together with the hosting form and controls;
            // UpdateChild and UserInterfaceControl both depend on it.
            m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += InterfaceHandler_ChildChange;
            // Calling Initialize again creates a second handler and subscribes again without
            // releasing the first.
            m_isInitialized = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool Load(string filename)
        {
            // Checks run in a fixed order: application revision, software revision, model name,
            // then the config hash, and each can stop the load through LoadError.
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // check to see if the file exists
            if (!File.Exists(filename))
            {
                // Thrown with no message or file name, unlike the other FileNotFoundException uses
                // in this class.
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = new XmlDocument();
            // Stops external resources named in the file from being resolved while it is parsed.
            xmlDoc.XmlResolver = null;
            // Starts true and is cleared only by a handler setting Continue to false, so with no
            // LoadError subscriber no check can stop the load.
            bool doItem = true;

            // open file
            xmlDoc.Load(filename);

            if (doItem)
            {
                // An absent element skips this check instead of failing it.
                XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision");
                if (node != null)
                {
                    // Compared against the running application's version; a file saved by a
                    // different build raises VersionMismatch.
                    if ((node.Attributes["value"].Value.Trim() != Support.AppVersion) && (LoadError != null))
                    {
                        LoadErrorEventArgs e = new LoadErrorEventArgs()
                                                   {
                                                       ErrorType = LoadErrors.VersionMismatch
                                                   };
                        LoadError(this, e);
                        doItem = e.Continue;
                    }
                }
            }

            // Returning here leaves the children and the current file name unchanged, since
            // nothing has been loaded yet.
            if (!doItem)
            {
                return false;
            }

            if (doItem)
            {
                XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");
                if (node != null)
                {
                    // Compares with the revision read from the XML data file at construction or
                    // later set through SoftwareRevision or a parse.
                    if ((node.Attributes["value"].Value.Trim() != m_softwareRev) && (LoadError != null))
                    {
                        LoadErrorEventArgs e = new LoadErrorEventArgs()
                        {
                            ErrorType = LoadErrors.SoftwareMismatch
                        };
                        LoadError(this, e);
                        doItem = e.Continue;
                    }
                }
            }

            if (!doItem)
            {
                return false;
            }

            if (doItem)
            {
                XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel");
                if (node != null)
                {
                    // IndicatorName comes from the data file's ModelName attribute, which is the
                    // same value Save writes into this element.
                    if ((node.Attributes["value"].Value.Trim() != IndicatorName) && (LoadError != null))
                    {
                        LoadErrorEventArgs e = new LoadErrorEventArgs()
                        {
                            ErrorType = LoadErrors.ModelMismatch
                        };
                        LoadError(this, e);
                        doItem = e.Continue;
                    }
                }
            }

            if (!doItem)
            {
                return false;
            }

            if (doItem)
            {
                // Without a ConfigHash element the configuration text is not parsed at all, yet
                // the method still loads custom data and returns true.
                XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash");
                if (node != null)
                {
                    // found the hash
                    string origHashAlgorithm = node.Attributes["value"].Value.Trim();

                    // get config node and split on '\r' into array, load it
                    // strip the return
                    node = (XmlElement) xmlDoc.SelectSingleNode("//Indicator/Config");
                    if (node != null)
                    {
                        string configData = node.InnerText;
                        // Hashes the same InnerText that Save hashed; any change to the text,
                        // whitespace included, changes the result.
                        string hashAlgorithm = GenerateHash(configData);

                        // replace the prg file from the path in the file if available
                        node = (XmlElement) xmlDoc.SelectSingleNode("//Indicator/CODFile");
                        if (node != null)
                        {
                            // Overwrites ProgramPath before the hash check, so it keeps the file's
                            // value even if the load stops on a mismatch below.
                            ProgramPath = node.Attributes["value"].Value.Trim();
                        }

                        if (doItem)
                        {
                            // Example: a hand-edited Config text gives a new digest string, which
                            // differs from the stored one and raises HashMismatch.
                            if ((hashAlgorithm.Trim() != origHashAlgorithm) && (LoadError != null))
                            {
                                LoadErrorEventArgs e = new LoadErrorEventArgs()
                                {
                                    ErrorType = LoadErrors.HashMismatch
                                };
                                LoadError(this, e);
                                doItem = e.Continue;
                            }

                            if (!doItem)
                            {
                                return false;
                            }

                            // Exceptions from parsing or from a child's Load are not caught here
                            // and reach the caller, unlike in Import.
                            Dictionary<string, string> configDictionary = ParseConfigData(configData);
                            LoadChildren(configDictionary);
                        }
                    }
                }
            }

            // Custom data has its own hash check and event, separate from the config hash above.
            LoadChildCustomPersist(xmlDoc);

            // file is good at this point, so save the name and mark it as saved
            CurrentFilename = filename;
            m_isNew = false;
            // Unlike Import, a loaded file is marked clean.
            m_isDirty = false;

            // notify all interfaces to update
            m_interfaceHandler.UpdateChild();

            return true;
        }

        /// <summary>
        /// Perform actions after a successful comm connection with the indicator.
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns></returns>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            // Only the firmware revision query runs; the method reports success whether or not it
            // worked.
            try
            {
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
                // if this fails then the comm isn't open
            }

            return true;
        }

        /// <summary>
        /// Saves to CurrentFilename, which only names a real file after a Load, Import or named
        /// Save.
        /// </summary>
        public bool Save()
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // Blocks saving to the placeholder name set in the constructor; the Filename setter
            // changes the name but does not clear this flag.
            if (m_isNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }

            return Save(CurrentFilename);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool Save(string filename)
        {
            // The steps below delete the target, build the config text, and then write the header,
            // the hash, the program path, the config and the custom data, in that order.
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            bool bResult = true;
            FileStream fs = null;
            XmlTextWriter xmlWriter = null;

            try
            {
                // The old file is deleted before the new one is written, so a failure later in the
                // method leaves no file at the path.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                // CreateNew would fail if the file were still there, which is why it is deleted
                // first.
                fs = new FileStream(filename, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(fs, Encoding.UTF8);

                // create config data string
                StringBuilder fileData = new StringBuilder();
                // Each child's Save text is joined in list order; this is exactly the text later
                // hashed and written as Config.
                foreach (IndicatorChildBase child in m_children)
                {
                    fileData.Append(child.Save());
                }
                string configData = fileData.ToString();

                // write it
                xmlWriter.Formatting = Formatting.Indented;
                // Marks the document standalone in the XML declaration.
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
                // Stores only the file name of the running assembly, not its folder.
                xmlWriter.WriteAttributeString("value", Path.GetFileName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                xmlWriter.WriteEndElement();

                // The hash is written ahead of the config text it covers; Load reads both back by
                // element name, so their order does not matter there.
                xmlWriter.WriteStartElement(HEADER_HASH);
                xmlWriter.WriteAttributeString("value", GenerateHash(configData));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CODFile");
                // ProgramPath may be null here, in which case the writer outputs an empty
                // attribute value.
                xmlWriter.WriteAttributeString("value", ProgramPath);
                xmlWriter.WriteEndElement();

                // WriteString escapes markup characters, so the text comes back unchanged through
                // InnerText on load.
                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(configData);
                xmlWriter.WriteEndElement();

                // write custom persist out
                SaveChildCustomPersist(xmlWriter);

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

                // The name and flags are only updated when every step above succeeded.
                CurrentFilename = filename;
                m_isNew = false;
                m_isDirty = false;
            }
            catch (Exception ex)
            {
                // Failures are traced and reported only through the false return; any partly
                // written file stays on disk.
                Trace.WriteLine(ex);
                bResult = false;
            }
            finally
            {
                // The writer is closed before the stream; the stream is then closed again
                // explicitly in case the writer was never created.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }

                if (fs != null)
                {
                    fs.Close();
                }
            }

            return bResult;
        }

        /// <summary>
        /// Perform the upload action.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="indicatorComm"></param>
        /// <param name="beepOnComplete"></param>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            // The dump request runs before any check on the connection, so comm errors from
            // GetData reach the caller.
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // for Upload and Merge we only care about the print data
            string dataToRead = indicatorComm.GetData("DUMPALL", 0, false, false, Encoding.UTF8);

            // An empty reply leaves the configuration and firmware revision unchanged, but the
            // beep below still sounds when asked for.
            if (dataToRead.Length > 0)
            {
                // The firmware revision is refreshed only when the dump returned data.
                LoadFirmwareRevision(indicatorComm);
                Dictionary<string, string> configDictionary = ParseConfigData(dataToRead);
                LoadChildren(configDictionary);
                // notify to update
                m_interfaceHandler.UpdateChild();
            }

            // this sounds if checkbox set and Upload OK pressed
            if (beepOnComplete)
            {
                // The Windows Beep call takes a frequency in hertz and a duration in milliseconds:
                // a 700 Hz tone for 800 ms.
                Beep(700, 800);
            }
        }

        #endregion

        /// <summary>
        /// Windows only; the call blocks the calling thread while the tone plays.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool Beep(int freq, int dur);

        #region IChildPrint Members

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Builds the printout by joining each child's print data in list order.
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // Only the starting capacity; the builder grows past MaxPrintLength if needed.
            StringBuilder printData = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            foreach (IndicatorChildBase child in m_children)
            {
                // The cast assumes every child implements IChildPrint; a child that does not would
                // throw InvalidCastException here.
                printData.Append(((IChildPrint)child).GetPrintData(pc));
            }

            return printData.ToString();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// 
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion

        #region IIndicator Members

        /// <summary>
        /// Checks to see if the connected indicator is in configuration mode.
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns></returns>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // A disconnected channel is reported as not in configuration mode, with no message.
            if (indicatorComm.IsConnected)
            {
                try
                {
                    // Sends the "KNIX" command and reports configuration mode when SendCommand
                    // returns false.
                    return (!indicatorComm.SendCommand("KNIX", 0, 10000, 5, Encoding.UTF8));
                }
                catch(Exception ex)
                {
                    Trace.WriteLine(ex);
                    // Errors are shown to the user in a message box as well as traced, so this
                    // method must run on the UI thread.
                    MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
                }
            }
            // Also reached after an exception, so a comm failure reads as not being in
            // configuration mode.
            return false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Analog.AnalogOutCollection AnalogOut { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Communications.CommPortCollection CommPorts { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public string CommVerifyCommand { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public string CommVerifyPattern { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public string CurrentFilename { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Database.DatabaseCollection Database { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Diagnostics.DiagnosticsData Diagnostics { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.DigitalIO.DigitalIoCollection DigitalIo { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Network.EthernetTcpData EthernetTcp { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Fieldbus.FieldbusCollection FieldBus { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public string FileDate
        {
            get
            {
                // A saved or loaded file reports its creation time on disk, not its last write
                // time.
                if (m_isNew == false)
                {
                    string sFdate;
                    try
                    {
                        // Save deletes and recreates the file, so after a save this is the time of
                        // that save.
                        DateTime dt = File.GetCreationTime(CurrentFilename);
                        sFdate = dt.ToString(CultureInfo.CurrentCulture);
                    }
                    catch
                    {
                        // Any file-system error, such as the file having been removed, yields an
                        // empty string instead of an exception.
                        sFdate = string.Empty;
                    }
                    return sFdate;
                }
                else
                {
                    // Shown for a configuration that was never loaded or saved.
                    return Properties.Resources.Indicator_FileDate_Not_saved;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string Filename
        {
            // Same value as CurrentFilename; setting it does not clear IsNew, so the parameterless
            // Save still throws.
            get { return CurrentFilename; }
            set { CurrentFilename = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string FirmwareRevision { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.General.GeneralData GeneralFeatures { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Hardware.HardwareCollection HardwareCards { get; private set; }

        /// <summary>
        /// Gets the name of the help file for this indicator.
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                // Starts with the default language folder and is replaced below only when a help
                // file exists for the current UI language.
                string filePath = string.Format("{0}{1}\\{2}", Support.AppPath, DEFAULT_HELP_PATH, HELP_FILE_NAME);

                // Example: with an application culture of French, the "fr" folder is used when it
                // holds the help file, otherwise the "en" path is kept.
                if (File.Exists(string.Format("{0}\\{1}\\{2}", Support.AppPath, Application.CurrentCulture.TwoLetterISOLanguageName, HELP_FILE_NAME)))
                {
                    filePath = string.Format("{0}{1}\\{2}", Support.AppPath, Application.CurrentCulture.TwoLetterISOLanguageName, HELP_FILE_NAME);
                }
                
                return filePath;
            }
        }

        /// <summary>
        /// Define that this indicators SendCommands should not perform stream checks.
        /// </summary>
        public bool IgnoreStreamCheck { get { return false; } }

        /// <summary>
        /// 
        /// </summary>
        public string IndicatorName { get; private set; }

        /// <summary>
        /// True if the object is dirty
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // Every child is polled; the indicator counts as dirty if any one child is, or if
                // its own flag is set.
                bool dirty = false;
                foreach (IndicatorChildBase child in m_children)
                {
                    dirty = dirty || child.IsDirty;
                }
                return (dirty || m_isDirty);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsNew
        {
            get { return m_isNew; }
        }

        /// <summary>
        /// 
        /// </summary>
        public int ModelNumber
        {
            // Fixed at 1280 in code, separate from IndicatorName, which is read from the data
            // file.
            get { return IND_MODEL_NUMBER; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string OldRevolutionVersion { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public string ProgramPath { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Setpoints.PromptsData Prompts { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Scale.ScaleDataCollection Scales { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Setpoints.SetpointCollection Setpoints { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public string SoftwareRevision
        {
            get { return m_softwareRev; }
            // Writing this changes the revision that Load compares against and that Save writes to
            // the file.
            set { m_softwareRev = value;}
        }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Stream.StreamFormatCollection StreamFormats { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Ticket.TicketCollection Tickets { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public Control UserInterfaceControl
        {
            // Throws NullReferenceException before Initialize, since the handler is only created
            // there.
            get { return m_interfaceHandler.UserInterfaceControl; }
        }

        /// <summary>
        /// 
        /// </summary>
        public EVTADOR.Revolution.rev1280.Display.WidgetCollection Widgets { get; private set; }

        #endregion
    }
}
