/*
 * Holds one indicator's configuration as a list of child sections built from an XML definition
 * file beside the application, and moves that configuration between a connected device, saved .rev
 * files, imported text and the user interface. The constructor reads the definition file and
 * creates the children in a fixed order. Initialize must then attach the interface handler before
 * most public operations will run. Configuration text from a device dump, an import or a saved
 * file is parsed into one key/value dictionary, handed to every child's Load, and the UI is then
 * refreshed. Saving collects each child's output, hashes it and writes a header, the config text
 * and any custom data to a temporary file that then replaces the target.
 */
namespace EVTADOR.Revolution.rev882d.v1 {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;
    using EVTADOR.Revolution.rev882d.v1.Analog;
    using EVTADOR.Revolution.rev882d.v1.Base;
    using EVTADOR.Revolution.rev882d.v1.Communications;
    using EVTADOR.Revolution.rev882d.v1.Database;
    using EVTADOR.Revolution.rev882d.v1.DigitalIO;
    using EVTADOR.Revolution.rev882d.v1.Fieldbus;
    using EVTADOR.Revolution.rev882d.v1.General;
    using EVTADOR.Revolution.rev882d.v1.Hardware;
    using EVTADOR.Revolution.rev882d.v1.Navigation;
    using EVTADOR.Revolution.rev882d.v1.Network;
    using EVTADOR.Revolution.rev882d.v1.Scale;
    using EVTADOR.Revolution.rev882d.v1.Setpoints;
    using EVTADOR.Revolution.rev882d.v1.Stream;
    using EVTADOR.Revolution.rev882d.v1.Ticket;
    #region IIndicator Model Class

    /// <summary>
    /// Root configuration object. m_children fixes the order used for printing, saving, custom
    /// persistence and dirty checks, while the typed properties give direct access to each section.
    /// </summary>
    public class Indicator : IDisposable, IChildPrint, IIndicator2, IIndicator {

        private const string CONFIG_DATA_TAG = "Config";
        private const string CUSTOM_DATA = "Data";
        /// <summary>
        /// The custom data tag
        /// </summary>
        private const string CUSTOM_DATA_ROOT = "CustomData";
        /// <summary>
        /// The def help file name
        /// </summary>
        private const string DEFAULT_HELP_PATH = "en";
        /// <summary>
        /// Element names written into the saved file's header. Load looks several of them up by
        /// literal XPath strings, so renaming one here stops Load from finding it in files written
        /// afterwards.
        /// </summary>
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_REV_VERSION = "Revision";
        /// <summary>
        /// XML Header section
        /// </summary>
        private const string HEADER_ROOT = "Indicator";
        /// <summary>
        /// Help file name joined with a language folder by HelpFilePath.
        /// </summary>
        private const string HELP_FILE_NAME = "880Help.chm";
        /// <summary>
        /// Fallback returned by ModelNumber when the definition file's ModelNbr attribute is
        /// missing or not an integer.
        /// </summary>
        private const int IND_MODEL_NUMBER = 880;
        /// <summary>
        /// Config key that clears the setpoint suffix in ParseConfigData, so that key and the keys
        /// after it are stored without a "#n" tag.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
        /// <summary>
        /// Definition file read from Support.AppPath by CreateChildren. If it is absent or
        /// unreadable, the constructor throws.
        /// </summary>
        private const string XML_FILENAME = "882d.v1.xml";

        /// <summary>
        /// Option card codes. HARDWARE_NONE is the default OptionCardHardware until
        /// PostConnectVerification reads the device.
        /// </summary>
        public const string HARDWARE_ANALOG_OUTPUT = "153";

        public const string HARDWARE_COMPACT_COMM = "170";
        public const string HARDWARE_DIO_CARD = "032";
        public const string HARDWARE_NONE = "000";

        public const string HARDWARE_RELAY_CARD = "085";

        /// <summary>
        /// Hold all of the indicator children.
        /// </summary>
        private List<IndicatorChildBase> m_children;

        /// <summary>
        /// Set by the first Dispose so a later call does nothing.
        /// </summary>
        private bool m_disposed;
        /// <summary>
        /// Created by Initialize and null before it. UpdateChild, ChildChange and
        /// UserInterfaceControl all go through this object.
        /// </summary>
        private InterfaceHandler m_interfaceHandler;
        /// <summary>
        /// Indicator-level dirty flag, combined with each child's flag in IsDirty. Import sets it,
        /// while Load and Save clear it.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Set only by Initialize. Most public methods throw ApplicationException while it is
        /// false.
        /// </summary>
        private bool m_isInitialized;
        /// <summary>
        /// Raw text of the ModelNbr attribute, parsed on each read of ModelNumber.
        /// </summary>
        private string m_modelNumber;
        /// <summary>
        /// Command prefixes tested by IsReadOnlyCommand, filled in the constructor.
        /// </summary>
        private List<string> m_readOnlyCommands;

        // kernel32's Beep, which Mono on Linux does not have: the system beep.
        private static bool Beep(int freq, int dur) { System.Media.SystemSounds.Beep.Play(); return true; }

        /// <summary>
        /// Gets the communication verify command.
        /// </summary>
        /// <value>The communication verify command.</value>
        public string CommVerifyCommand {
            // Filled from the Value attribute of Revolution/VerifyCommand in LoadMyData, and left
            // empty when the node or attribute is absent.
            get;
            private set;
        } = string.Empty;

        /// <summary>
        /// Gets the communication verify match string.
        /// </summary>
        /// <value>The communication verify match string.</value>
        public string CommVerifyPattern {
            // Filled from Revolution/VerifyPattern the same way, and empty when absent.
            get;
            private set;
        } = string.Empty;

        /// <summary>
        /// The current filename.
        /// </summary>
        /// <remarks>This provides the current filename for use internally as well as externally.</remarks>
        public string CurrentFilename {
            // Starts as "(New File)" and is replaced by a successful Load, Import or Save.
            // Filename reads and writes the same value.
            get;
            private set;
        } = string.Empty;

        /// <summary>
        /// True until a Load, Import or Save succeeds. While it is true, the parameterless Save
        /// throws and FileDate reports "Not saved".
        /// </summary>
        public bool IsNew {
            get;
            private set;
        } = true;

        /// <summary>
        /// Gets the old revolution version.
        /// </summary>
        /// <remarks>This value is desinged to be read after the data has been imported and can be used.
        /// to verify compatibility with the firmware or whatever else you like.</remarks>
        public string OldRevolutionVersion {
            // Assigned in ParseConfigData when a line's key equals Constants.RevolutionLabel. That
            // line is consumed there and never reaches the dictionary.
            get;
            private set;
        } = string.Empty;

        /// <summary>
        /// Starts from the definition file's ModelRev Version attribute and is overwritten whenever
        /// parsed text has a Constants.IndVersionLabel key. Save writes it to the header, and Load
        /// compares the file's IndicatorVersion against it.
        /// </summary>
        public string SoftwareRevision {
            get;
            set;
        } = string.Empty;

        #region Class Constructors

        /// <summary>
        /// Children are built before anything else, so a bad definition file fails construction.
        /// The model still has no UI until Initialize.
        /// </summary>
        public Indicator() {

            this.CurrentFilename = "(New File)";
            //Build all of the indicator children
            this.CreateChildren();
            //This is set in case the device is set to NOT upload the Hardware, we still know the default state.
            this.OptionCardHardware = Indicator.HARDWARE_NONE;
            // Matched with StartsWith. For example, "VERSION=2.1" matches "VERSION=", and any
            // command beginning with "OK" matches the last entry.
            this.m_readOnlyCommands = new List<string>() { "ETH.MACADDRESS=", "DISPLAYVERSION=", "VERSION=", "HARDWARE=", "OK" };
        }
        #endregion

        #region Class Events

        /// <summary>
        /// Raised with this Indicator as sender whenever the interface handler reports a child
        /// change.
        /// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange;

        /// <summary>
        /// Raised by Load once for each header or hash mismatch. The handler's Continue decides
        /// whether loading goes on; with no subscriber, mismatches are ignored.
        /// </summary>
        public event LoadErrorEventHandler LoadError;

        #endregion Class Events

        #region Implemented Interface Methods

        /// <summary>
        /// Concatenates each child's print text in m_children order, which is the construction
        /// order in CreateChildren.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) {
            if (!m_isInitialized) {
                throw new ApplicationException("This object is not initialized.");
            }

            // MaxPrintLength only sets the starting capacity; the builder grows if the children
            // return more.
            StringBuilder printData = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            foreach (IndicatorChildBase child in this.m_children) {
                _ = printData.Append(((IChildPrint)child).GetPrintData(pc));
            }
            return printData.ToString();
        }

        /// <summary>
        /// Explicit interface member that forwards to the public Dispose so both paths share the
        /// m_disposed guard.
        /// </summary>
        void IDisposable.Dispose() => this.Dispose();

        #endregion Implemented Interface Methods

        /// <summary>
        /// True only when the link is connected and sending "KNIX" reports failure. A disconnected
        /// link always yields false without sending anything.
        /// </summary>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm) => indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX");

        /// <summary>
        /// Builds all of the child objects.
        /// </summary>
        private void CreateChildren() {
            // Definition file path under the application folder. It is also the file name reported
            // in the exception below.
            string xmlFilename = Path.Combine(Support.AppPath, XML_FILENAME);

            try {
                // The list order set by the Adds below is the order every later loop over
                // m_children follows.
                this.m_children = new List<IndicatorChildBase>();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlFilename);
                // Header values are read before any child is built, so SoftwareRevision,
                // IndicatorName and the verify strings are set even if a child constructor later
                // throws.
                this.LoadMyData(xmlDoc);
                this.Scale = new ScaleData(xmlDoc, this);
                this.m_children.Add(this.Scale);
                this.PulseInputs = new PulseInputCollection(xmlDoc, this);
                this.m_children.Add(this.PulseInputs);
                this.GeneralFeatures = new GeneralData(xmlDoc, this);
                this.m_children.Add(this.GeneralFeatures);
                this.HardwareCards = HardwareCollection.Create(xmlDoc, this);
                this.m_children.Add(this.HardwareCards);
                this.DigitalIo = new DigitalIoCollection(xmlDoc, this);
                this.m_children.Add(this.DigitalIo);
                this.CommPorts = new CommPortCollection(xmlDoc, this);
                this.m_children.Add(this.CommPorts);
                this.FieldBus = FieldbusCollection.Create(xmlDoc, this);
                this.m_children.Add(this.FieldBus);
                this.StreamFormats = new StreamFormatCollection(xmlDoc, this);
                this.m_children.Add(this.StreamFormats);
                this.Tickets = new TicketCollection(xmlDoc, this);
                this.m_children.Add(this.Tickets);
                this.StreamData = new StreamData(xmlDoc, this);
                this.m_children.Add(this.StreamData);
                this.Setpoints = new SetpointCollection(xmlDoc, this);
                this.m_children.Add(this.Setpoints);
                this.AnalogOutputs = new AnalogOutCollection(xmlDoc, this);
                this.m_children.Add(this.AnalogOutputs);
                this.EthernetTcp = new EthernetTcpData(xmlDoc, this);
                this.m_children.Add(this.EthernetTcp);
                this.Database = DatabaseCollection.Create(xmlDoc, this);
                this.m_children.Add(this.Database);
            } catch (Exception ex) {
                // Any failure, including one thrown inside a child constructor, is rethrown as
                // FileNotFoundException naming the definition file. The real cause is in
                // InnerException.
                throw new FileNotFoundException($"XML Data File is missing or corrupt", xmlFilename, ex);
            }
        }

        /// <summary>
        /// Generates the hash.
        /// </summary>
        /// <returns>System.String.</returns>
        private string GenerateHash(string contentString) {
            // Hashes the UTF-16 little-endian bytes of the text with SHA-1 and writes each of the
            // 20 hash bytes as a decimal number followed by a space. For example, bytes 0x0A, 0xFF
            // start the result as "10 255 ". Load trims both sides before comparing, so the
            // trailing space does not matter.
            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            byte[] dataToHash = ByteConverter.GetBytes(contentString);
            using (SHA1 shaAlgo = new SHA1Managed()) {
                byte[] hashArray = shaAlgo.ComputeHash(dataToHash);
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hashArray) {
                    _ = sb.Append(b.ToString());
                    _ = sb.Append(" ");
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets the value stored in the attribute in the XML doc.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="xpath">The xpath expression</param>
        /// <param name="attrName">The name of the attribute</param>
        /// <returns>If it exists, the value. If not an empty string.</returns>
        private string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName) {
            // Uses only the first node matching the XPath. It returns an empty string when there
            // is no node, the node has no attributes, or no attribute name matches exactly, case
            // included.
            XmlNode modelNameNode = xmlDoc.SelectSingleNode(xpath);
            if (modelNameNode != null) {
                if (modelNameNode.Attributes.Count > 0) {
                    for (int i = 0; i < modelNameNode.Attributes.Count; i++) {
                        XmlAttribute att = modelNameNode.Attributes[i];
                        if (attrName == att.Name) {
                            return att.Value;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Re-raises the handler's change as ChildObjectChange, replacing the original sender and
        /// arguments with this Indicator and EventArgs.Empty.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e) => this.ChildObjectChange?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// True when the command begins with any prefix in m_readOnlyCommands. An empty prefix list
        /// always gives false.
        /// </summary>
        private bool IsReadOnlyCommand(string command) => this.m_readOnlyCommands.Any(x => command.StartsWith(x));

        /// <summary>
        /// Passes the inner XML of the first CustomData/Data element, unchanged, to every child
        /// that implements IChildCustomPersist. The returned flag comes from the last such child
        /// only, because each call overwrites it. It is false when the file has no custom element.
        /// </summary>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc) {
            bool errorLoadingData = false;

            //Load Custom Data
            XmlElement customElement = (XmlElement)xmlDoc.SelectSingleNode($"//{CUSTOM_DATA_ROOT}/{CUSTOM_DATA}");
            if (customElement != null) {
                string customData = customElement.InnerXml;
                foreach (IndicatorChildBase child in this.m_children) {
                    // GetInterface looks up the interface by its simple name, the same name
                    // SaveChildCustomPersist obtains through nameof.
                    if (child.GetType().GetInterface("IChildCustomPersist") != null) {
                        errorLoadingData = ((IChildCustomPersist)child).CustomLoad(customData);
                    }
                }
            }
            return errorLoadingData;
        }

        /// <summary>
        /// Loads the children with data from the config dictionary.
        /// </summary>
        /// <param name="configDictionary">The ConfigDictionary.</param>
        private void LoadChildren(Dictionary<string, string> configDictionary) {
            // Every child receives the whole dictionary and picks its own keys. Hardware cards are
            // loaded first, which is a different order from construction.
            this.HardwareCards.Load(configDictionary);
            this.GeneralFeatures.Load(configDictionary);
            this.CommPorts.Load(configDictionary);
            this.DigitalIo.Load(configDictionary);
            this.Scale.Load(configDictionary);
            this.FieldBus.Load(configDictionary);
            this.StreamFormats.Load(configDictionary);
            this.Tickets.Load(configDictionary);
            this.StreamData.Load(configDictionary);
            this.Setpoints.Load(configDictionary);
            this.AnalogOutputs.Load(configDictionary);
            this.EthernetTcp.Load(configDictionary);
            this.Database.Load(configDictionary);
            this.PulseInputs.Load(configDictionary);
        }

        /// <summary>
        /// Does nothing unless a link is present and connected. Exceptions from GetData are not
        /// caught here, so callers decide whether a failed VERSION query matters.
        /// </summary>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm) {
            if (indicatorComm != null && indicatorComm.IsConnected) {
                var versionData = indicatorComm.GetData("VERSION", true, true);
                if (versionData.Length > 0) {
                    // Removes every CR, LF and literal "VERSION" from the reply, keeping the rest
                    // as is. An empty reply leaves FirmwareRevision unchanged.
                    this.FirmwareRevision = versionData
                                            .Replace("\n", string.Empty)
                                            .Replace("\r", string.Empty)
                                            .Replace("VERSION", string.Empty);
                }
            }
        }

        /// <summary>
        /// Loads the child data from the root node.
        /// </summary>
        /// <param name="xmlDoc">The XmlDoc.</param>
        private void LoadMyData(XmlDocument xmlDoc) {
            // Each value falls back to an empty string when its node or attribute is missing, and
            // ModelNumber then falls back to 880.
            this.IndicatorName = this.GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            this.m_modelNumber = this.GetAttributeValue(xmlDoc, "//Revolution/ModelNbr", "Number");
            this.SoftwareRevision = this.GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            this.CommVerifyCommand = this.GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            this.CommVerifyPattern = this.GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Removes LF characters and splits on CR, so CRLF and CR-only dumps both give one entry
        /// per line. Lines without "=" are skipped. The key is the trimmed text before the first
        /// "=", and the value is the untrimmed rest. A repeated stored key makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        private Dictionary<string, string> ParseConfigData(string configData) {
            char[] charLine = { '\r' };
            string charReplace = "\n";
            string[] configLines = configData.Replace(charReplace, string.Empty).Split(charLine);
            Dictionary<string, string> configDictionary = new Dictionary<string, string>();

            string key;
            string value;
            var following = string.Empty;
            var RevVer = Constants.RevolutionLabel;
            var IndVer = Constants.IndVersionLabel;

            var i = 0;
            foreach (string line in configLines) {
                i = line.IndexOf("=");
                if (i != -1) {
                    key = line.Substring(0, i).Trim();
                    value = line.Substring(i + 1);

                    // Not part of the else-if chain below. A HARDWARE line clears the suffix and
                    // is then stored by the final branch as plain "HARDWARE".
                    if (key == PARM_FOLLOWING_SETPOINTS) {
                        following = string.Empty;
                    }
                    // Opens a setpoint block. Lines "SETPOINT=1", "VALUE=100", "SETPOINT=2",
                    // "VALUE=200" store "VALUE#1"=100 and "VALUE#2"=200. SETPOINT lines themselves
                    // are not stored.
                    if (key == "SETPOINT") {
                        following = "#" + value;
                    } else if (key == RevVer) {
                        this.OldRevolutionVersion = value;
                    } else if (key == IndVer) {
                        this.SoftwareRevision = value;
                    } else if (key.IndexOf("WDGT") > -1) {
                        value = value.Replace(",", "~");
                        configDictionary.Add($"{key}{following}", value);
                    } else {
                        // Traces every pair stored through this branch. WDGT pairs above are not
                        // traced.
                        Trace.WriteLine("Done: " + key + following + " | " + value);
                        configDictionary.Add($"{key}{following}", value);
                    }
                }
            }
            return configDictionary;
        }

        /// <summary>
        /// Exceptions thrown by a child's CustomSave are outside the try below and propagate into
        /// Save.
        /// </summary>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter) {
            //Build all of the custom data and folder it into one string
            StringBuilder customStringBuilder = new StringBuilder(32000);
            foreach (IndicatorChildBase child in this.m_children) {
                if (child.GetType().GetInterface(nameof(IChildCustomPersist)) != null) {
                    // Each child's custom output is appended without separators in m_children
                    // order. WriteRaw later inserts it unescaped, so together it must form valid
                    // XML content for the file to load again.
                    _ = customStringBuilder.Append(((IChildCustomPersist)child).CustomSave());
                }
            }

            try {
                //Don't save it if it's empty
                if (customStringBuilder.Length > 0) {
                    var customData = customStringBuilder.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    xmlWriter.WriteRaw(customData);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            } catch (Exception ex) {
                System.Diagnostics.Trace.WriteLine("Error storing custom data: " + ex?.ToString());
            }
        }

        /// <summary>
        /// Converts the configure data to new settings.
        /// </summary>
        /// <param name="dumpAllData"></param>
        public void Convert(string dumpAllData) {
            // Same parse-and-load path as Upload, but it leaves the file name, dirty flag and
            // firmware revision untouched.
            if (!this.m_isInitialized) {
                throw new ApplicationException("This object is not initialized.");
            }

            // An empty string changes nothing and does not refresh the UI. A null argument throws
            // NullReferenceException here.
            if (dumpAllData.Length > 0) {
                Dictionary<string, string> configDictionary = this.ParseConfigData(dumpAllData);
                this.LoadChildren(configDictionary);
                this.m_interfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// Only the hardware, digital I/O, analog output, fieldbus and database children are
        /// disposed; the rest are just released. After this, anything that walks m_children or uses
        /// the handler can no longer be called.
        /// </summary>
        public void Dispose() {
            if (!this.m_disposed) {
                this.m_children = null;
                this.HardwareCards.Dispose();
                this.HardwareCards = null;
                this.Tickets = null;
                this.GeneralFeatures = null;
                this.DigitalIo.Dispose();
                this.DigitalIo = null;
                this.CommPorts = null;
                this.Scale = null;
                this.StreamData = null;
                this.Setpoints = null;
                this.AnalogOutputs.Dispose();
                this.AnalogOutputs = null;
                this.EthernetTcp = null;
                this.FieldBus.Dispose();
                this.FieldBus = null;
                this.Database?.Dispose();
                this.Database = null;

                // The handler event is detached before the handler is disposed, so no late
                // ChildChange reaches this object.
                this.m_interfaceHandler.ChildChange -= this.InterfaceHandler_ChildChange;
                this.m_interfaceHandler.Dispose();
                this.m_interfaceHandler = null;
                this.m_disposed = true;
            }
        }

        /// <summary>
        /// Downloads all of the config data to the connected Indicator.
        /// </summary>
        /// <param name="parentForm">The parent form.</param>
        /// <param name="indicatorComm">The Indicator comm interface.</param>
        /// <param name="errorStack">The error stack.</param>
        /// <param name="msgOnComplete">if set to <c>true</c> [message on complete].</param>
        /// <exception cref="ApplicationException">This object is not initialized.</exception>
        public void DownloadAll(
            Form parentForm,
            IIndicatorComm indicatorComm,
            Stack errorStack,
            bool msgOnComplete
        ) {
            // Blocks until the modal DownloadForm closes. That form does the transfer with this
            // model and the error stack, and the using disposes it afterwards.
            if (!this.m_isInitialized) {
                throw new ApplicationException("This object is not initialized.");
            }

            using DownloadForm downloadForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete);
            _ = downloadForm.ShowDialog(parentForm);
        }

        /// <summary>
        /// Generates an include file of approved commands.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void GenerateIncludeFile(string fileName) {
            // Only children implementing IIRiteImport contribute, concatenated in m_children
            // order. The StreamWriter creates or truncates the file first, so a later failure can
            // leave it empty. Any exception is traced and not reported to the caller.
            try {
                using StreamWriter writer = new StreamWriter(fileName);
                StringBuilder sb = new StringBuilder(32000);
                foreach (IndicatorChildBase child in this.m_children) {
                    if (child is IIRiteImport importChild) {
                        _ = sb.Append(importChild.GetImportConfig());
                    }
                }
                writer.Write(sb.ToString());
            } catch (Exception ex) {
                Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Loads the configure file.
        /// </summary>
        /// <param name="importFilename">The import filename.</param>
        /// <exception cref="System.IO.FileNotFoundException"></exception>
        public bool Import(string importFilename) {
            // The file must exist. Unlike Load, this checks no header, version, model or hash.
            if (!File.Exists(importFilename)) {
                throw new FileNotFoundException();
            }

            var impData = string.Empty;
            XmlDocument xmlDoc = null;

            // Extension checks ignore case. A .rev file is read as XML and its //Indicator/Config
            // text is used. A .txt file is read whole. Any other extension leaves the text empty,
            // so the children get an empty dictionary.
            if (string.Compare(Path.GetExtension(importFilename), ".rev", true, System.Globalization.CultureInfo.CurrentCulture) == 0) {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(importFilename);
                XmlElement configData = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
                if (configData != null) {
                    impData = configData.InnerText;
                }
            } else if (string.Compare(Path.GetExtension(importFilename), ".txt", true, CultureInfo.CurrentCulture) == 0) {
                impData = File.ReadAllText(importFilename);
            }

            Dictionary<string, string> configDictionary = this.ParseConfigData(impData);
            this.LoadChildren(configDictionary);
            if (xmlDoc != null) {
                // Custom data is restored only from .rev files, because only they are parsed as
                // XML. The returned flag is ignored.
                _ = this.LoadChildCustomPersist(xmlDoc);
            }
            // The import path becomes the current file, so a later parameterless Save writes the
            // XML format to that same path.
            this.CurrentFilename = importFilename;
            this.IsNew = false;
            // Marked dirty so IsDirty reports true until the next Save.
            this.m_isDirty = true;
            this.m_interfaceHandler.UpdateChild();
            return true;
        }

        /// <summary>
        /// Must run before Load, Save, Convert, Upload, DownloadAll or printing. It builds the UI
        /// handler from the supplied form and hosts and forwards its change events.
        /// </summary>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost) {
            this.m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            this.m_interfaceHandler.ChildChange += this.InterfaceHandler_ChildChange;
            this.m_isInitialized = true;
        }

        /// <summary>
        /// Loads a configuration file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool Load(string filename) {
            // Checks run in a fixed order: application version, indicator version, model name,
            // then config hash. Each mismatch raises LoadError with its own type, and a handler
            // that clears Continue makes the method return false before any data is applied.
            if (!this.m_isInitialized) {
                throw new ApplicationException("This object is not initialized.");
            }

            if (!File.Exists(filename)) {
                throw new FileNotFoundException();
            }

            XmlDocument fileXmlDoc = new XmlDocument();
            XmlElement node = null;
            bool continueLoading = true;

            fileXmlDoc.Load(filename);

            // The Revision, IndicatorVersion, IndicatorModel, ConfigHash and Config elements must
            // be present. If one is missing, the node is null and a NullReferenceException is
            // thrown instead of a LoadError.
            node = (XmlElement)fileXmlDoc.SelectSingleNode("//Indicator/Revision");
            if (node.Attributes["value"].Value.Trim() != Support.AppVersion) {
                if (this.LoadError != null) {
                    LoadErrorEventArgs ev1 = new LoadErrorEventArgs {
                        ErrorType = LoadErrors.AssemblyVersion
                    };
                    this.LoadError(this, ev1);
                    continueLoading = ev1.Continue;
                }
            }

            if (!continueLoading) {
                return false;
            }

            node = (XmlElement)fileXmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");
            // Compared against SoftwareRevision as it stands now, which comes from the definition
            // file or from the last parsed config text.
            if (node.Attributes["value"].Value.Trim() != this.SoftwareRevision) {
                if (this.LoadError != null) {
                    LoadErrorEventArgs ev2 = new LoadErrorEventArgs {
                        ErrorType = LoadErrors.IndicatorVersion
                    };
                    this.LoadError(this, ev2);
                    continueLoading = ev2.Continue;
                }
            }

            if (!continueLoading) {
                return false;
            }

            node = (XmlElement)fileXmlDoc.SelectSingleNode("//Indicator/IndicatorModel");
            // Compared against IndicatorName from the definition file's ModelName.
            if (node.Attributes["value"].Value.Trim() != this.IndicatorName) {
                if (this.LoadError != null) {
                    LoadErrorEventArgs ev3 = new LoadErrorEventArgs {
                        ErrorType = LoadErrors.IndicatorType
                    };
                    this.LoadError(this, ev3);
                    continueLoading = ev3.Continue;
                }
            }
            if (!continueLoading) {
                return false;
            }

            // Optional element. When it is absent, ProgramPath keeps whatever value it already
            // had.
            node = (XmlElement)fileXmlDoc.SelectSingleNode("//Indicator/CODFile");
            if (node != null) {
                this.ProgramPath = node.Attributes["value"].Value.Trim();
            }

            node = (XmlElement)fileXmlDoc.SelectSingleNode("//Indicator/ConfigHash");
            string hashValue = node.Attributes["value"].Value.Trim();
            node = (XmlElement)fileXmlDoc.SelectSingleNode("//Indicator/Config");
            // InnerText returns the config text unescaped, which is the same string Save hashed
            // before WriteString escaped it.
            string contentString = node.InnerText;
            // Recomputes the hash over that text. Trimming the trailing space on both sides lets
            // an untouched file compare equal.
            if (this.GenerateHash(contentString).Trim() != hashValue) {
                if (this.LoadError != null) {
                    LoadErrorEventArgs ev4 = new LoadErrorEventArgs {
                        ErrorType = LoadErrors.HashValue
                    };
                    this.LoadError(this, ev4);
                    continueLoading = ev4.Continue;
                }
            }
            if (!continueLoading) {
                return false;
            }

            // Children are loaded only after every check passes or every mismatch is accepted by
            // the handler.
            Dictionary<string, string> configDictionary = this.ParseConfigData(contentString);
            this.LoadChildren(configDictionary);
            _ = this.LoadChildCustomPersist(fileXmlDoc);
            this.CurrentFilename = filename;
            this.IsNew = false;
            // Only the indicator-level flag is cleared. IsDirty still reports true if any child
            // keeps its own flag set after loading.
            this.m_isDirty = false;
            this.m_interfaceHandler.UpdateChild();
            return true;
        }

        /// <summary>
        /// Always returns true. Failures only leave FirmwareRevision or OptionCardHardware at their
        /// earlier values.
        /// </summary>
        public bool PostConnectVerification(IIndicatorComm indicatorComm) {
            try {
                this.LoadFirmwareRevision(indicatorComm);
            } catch (Exception) {
                // The only way to know we are running against a device that has V2.01.07D
                // firmware is to fail to load its firmware version because it doesn't have 
                // VERSION support, so the failure is ignored.
            }

            try {
                // The reply has "HARDWARE=" removed, and the remainder replaces the "000" default
                // set in the constructor. A null indicatorComm ends up in the catch below.
                var hw = indicatorComm.GetData("HARDWARE\r", 0, true, true).Replace("HARDWARE=", string.Empty);
                this.OptionCardHardware = hw;
            } catch (Exception ex) {
                Trace.WriteLine(ex);
            }
            return true;
        }

        /// <summary>
        /// Saves to CurrentFilename, so a model that has never been loaded, imported or saved
        /// throws FileNotFoundException instead.
        /// </summary>
        public bool Save() {
            if (!this.m_isInitialized) {
                throw new ApplicationException("This object is not initialized.");
            }

            if (this.IsNew) {
                throw new FileNotFoundException("Save requires a file name");
            }
            return this.Save(this.CurrentFilename);
        }

        /// <summary>
        /// The file is written beside the old one, which is replaced only once writing succeeds.
        /// The return value is always false; errors surface as exceptions.
        /// </summary>
        public bool Save(string filename) {
            if (!this.m_isInitialized) {
                throw new ApplicationException("This object is not initialized.");
            }

            bool hadError = false;
            FileStream fileStream = null;
            XmlTextWriter xmlWriter = null;

            try {
                // A leftover temporary file is deleted first because FileMode.CreateNew below
                // throws if the file already exists.
                if (File.Exists(filename + ".tmp")) {
                    File.Delete(filename + ".tmp");
                }

                fileStream = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(fileStream, Encoding.UTF8);

                //Get the config data from the children
                StringBuilder configStringBuilder = new StringBuilder(32000);
                foreach (IndicatorChildBase child in this.m_children) {
                    _ = configStringBuilder.Append(child.Save());
                }
                string configData = configStringBuilder.ToString();

                //Write the Header
                xmlWriter.Formatting = Formatting.Indented;
                // Writes the XML declaration with standalone="yes".
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement(HEADER_ROOT);
                xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", Support.AppVersion);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", this.IndicatorName);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", this.SoftwareRevision);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_HASH);
                xmlWriter.WriteAttributeString("value", this.GenerateHash(configData));
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("CODFile");
                xmlWriter.WriteAttributeString("value", this.ProgramPath);
                xmlWriter.WriteEndElement();
                // WriteString escapes the config text, and Load reads it back unescaped through
                // InnerText.
                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(configData);
                xmlWriter.WriteEndElement();
                // Custom data goes after Config, inside the Indicator root, which is where
                // LoadChildCustomPersist searches for it.
                this.SaveChildCustomPersist(xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                // The writer is closed before the swap so the temporary file is no longer held
                // open by this process.
                xmlWriter.Close();
                // File.Replace needs an existing target, so a first save moves the temporary file
                // into place instead. No backup copy is kept.
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);
                // File name and state are updated only after the swap. If anything throws earlier,
                // they keep their old values and the .tmp file may remain.
                this.CurrentFilename = filename;
                this.IsNew = false;
                this.m_isDirty = false;
            } finally {
                xmlWriter?.Close();
                fileStream?.Close();
            }
            return hadError;
        }

        /// <summary>
        /// Uploads the configuration.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="port">The port.</param>
        /// <exception cref="System.ApplicationException">This object is not initialized.</exception>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete) {
            if (!this.m_isInitialized) {
                throw new ApplicationException("This object is not initialized.");
            }

            // Sends DUMPALL with a 2 character delay and a 500 ms wait, removes the echo and
            // decodes the reply as UTF-8.
            string dumpData = indicatorComm.GetData("DUMPALL\r",
                                                    characterDelay: 2,
                                                    waitDelayMilliseconds: 500,
                                                    suspendEvents: false,
                                                    removeEcho: true,
                                                    encoding: Encoding.UTF8);
            // An empty dump loads nothing and does not refresh the UI, but the beep below still
            // plays.
            if (dumpData.Length > 0) {
                // Firmware revision is read only after a non-empty dump, and its exceptions
                // propagate out of Upload.
                this.LoadFirmwareRevision(indicatorComm);
                Dictionary<string, string> configDictionary = this.ParseConfigData(dumpData);
                this.LoadChildren(configDictionary);
                this.m_interfaceHandler.UpdateChild();
            }
            if (beepOnComplete) {
                // Beep ignores the frequency and duration passed here.
                _ = Beep(700, 800);
            }
        }

        public AnalogOutCollection AnalogOutputs {
            // Each child property is set once in CreateChildren and set to null by Dispose.
            get;
            private set;
        }

        public CommPortCollection CommPorts {
            get;
            private set;
        }

        public DatabaseCollection Database {
            get;
            private set;
        }

        public DigitalIoCollection DigitalIo {
            get;
            private set;
        }

        public EthernetTcpData EthernetTcp {
            get;
            private set;
        }

        /// <summary>
        /// Gets the field bus.
        /// </summary>
        /// <value>The field bus.</value>
        public FieldbusCollection FieldBus {
            get;
            private set;
        }

        /// <summary>
        /// Returns the file's creation time, not its modification time. Because Save replaces
        /// the file with a newly written one, each save may reset it, subject to NTFS tunnelling.
        /// Errors give an empty string.
        /// </summary>
        public string FileDate {
            get {
                if (!this.IsNew) {
                    try {
                        // The creation time is formatted with DateTime.ToString, so its format
                        // follows the current culture.
                        DateTime CreateDate = File.GetCreationTime(this.CurrentFilename);
                        return CreateDate.ToString();
                    } catch {
                        return string.Empty;
                    }
                } else {
                    return "Not saved";
                }
            }
        }

        public string Filename {
            // The setter changes CurrentFilename only. IsNew stays as it was, so the parameterless
            // Save still throws for a new model after a name is set.
            get => this.CurrentFilename;
            set => this.CurrentFilename = value;
        }

        public string FirmwareRevision {
            // Null until LoadFirmwareRevision gets a non-empty reply or a caller assigns it.
            get;
            set;
        }

        public GeneralData GeneralFeatures {
            get;
            private set;
        }

        /// <summary>
        /// Gets the hardware cards.
        /// </summary>
        /// <value>The hardware cards.</value>
        public HardwareCollection HardwareCards {
            get;
            private set;
        }

        /// <summary>
        /// Gets the setup help file.
        /// </summary>
        /// <value></value>
        public string HelpFilePath {
            get {
                // Defaults to the help file in the "en" folder. If a copy exists in the folder
                // named by the current culture's two-letter code, for example "fr" for fr-FR, that
                // path is used instead.
                string helpPath = Support.AppPath + DEFAULT_HELP_PATH + @"\" + HELP_FILE_NAME;
                if (File.Exists(Support.AppPath + @"\" + CultureInfo.CurrentCulture.TwoLetterISOLanguageName + @"\" + HELP_FILE_NAME)) {
                    helpPath = Support.AppPath + CultureInfo.CurrentCulture.TwoLetterISOLanguageName + @"\" + HELP_FILE_NAME;
                }
                return helpPath;
            }
        }

        /// <summary>
        /// Stream checks are in the stream object and count the number
        /// of outputs selected.  Some devices like the RS-600 allow
        /// more outputs than stream formats.  This flags the stream check
        /// process to not give the error about using more streams than
        /// defined formats.
        /// </summary>
        public bool IgnoreStreamCheck =>
                    false;

        /// <summary>
        /// Indicator1 Model
        /// </summary>
        public string IndicatorName {
            // Read from the Name attribute of Revolution/ModelName. Save writes it as
            // IndicatorModel, and Load compares that header against it.
            get;
            private set;
        }

        public bool IsDirty {
            get {
                // Stays true once the first dirty child is found; the short-circuit means later
                // children's flags are not read.
                bool isDirty = false;
                foreach (IndicatorChildBase child in this.m_children) {
                    isDirty = isDirty || child.IsDirty;
                }
                return isDirty || this.m_isDirty;
            }
        }

        public int ModelNumber {
            get {
                // Parsed on every read. For example, "882" returns 882, while "" or "88x" returns
                // 880.
                return int.TryParse(this.m_modelNumber, NumberStyles.Integer, CultureInfo.CurrentCulture, out int modelNumber)
                    ? modelNumber
                    : IND_MODEL_NUMBER;
            }
        }

        /// <summary>
        /// Gets or sets the option card hardware.
        /// </summary>
        /// <remarks>
        /// If there are no option cards, you will get 3 000's back,
        /// so a value should always be reported back.
        /// </remarks>
        public string OptionCardHardware {
            // "000" after construction, and replaced by the device's HARDWARE reply in
            // PostConnectVerification.
            get;
            set;
        }

        public string ProgramPath {
            // Read from the optional CODFile element on Load and written back as CODFile on Save.
            get;
            set;
        }

        public PulseInputCollection PulseInputs {
            get;
            private set;
        }

        public ScaleData Scale {
            get;
            private set;
        }

        /// <summary>
        /// Gets the setpoints.
        /// </summary>
        /// <value>The setpoints.</value>
        public SetpointCollection Setpoints {
            get;
            private set;
        }

        public StreamData StreamData {
            get;
            private set;
        }

        public StreamFormatCollection StreamFormats {
            get;
            private set;
        }

        public TicketCollection Tickets {
            get;
            private set;
        }

        /// <summary>
        /// Requires Initialize first, because the handler that owns the control is created there.
        /// </summary>
        public Control UserInterfaceControl => this.m_interfaceHandler.UserInterfaceControl;
    }

    #endregion IIndicator Model Class
}
