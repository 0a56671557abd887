/*
 * Holds one indicator's whole configuration as a fixed, ordered set of child sections built from a
 * model-description XML document. It moves that configuration between three forms: the device's
 * text dump of "KEY=value" lines, a saved XML file, and the user interface held by the interface
 * handler. Incoming text is parsed into a key/value dictionary that every child loads from in
 * turn. Outgoing data is built by joining each child's output in the same collection order.
 * Initialize must run before uploading, downloading, importing or loading from a file, because
 * those paths use the interface handler or check the initialized flag.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Application = System.Windows.Forms.Application;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    public class Indicator : IDisposable, IChildPrint, IIndicator2, IIndicator
    {
        #region "Module Members"

        #region "Constants"

        /// <summary>
        /// Element name that Save writes for the configuration text; Load and Import read it back
        /// through the literal path "//Indicator/Config".
        /// </summary>
        private const string CONFIG_DATA_TAG = "Config";

        /// <summary>
        /// Wrapper elements that SaveChildCustomPersist writes and LoadChildCustomPersist reads as
        /// "//CustomData/Data".
        /// </summary>
        private const string CUSTOM_DATA = "Data",
                             CUSTOM_DATA_ROOT = "CustomData";

        private const string DEFAULT_HELP_PATH = "en";
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";

        /// <summary>
        /// Header element names that Save writes, each with a "value" attribute; Load reads the
        /// revision, indicator version, model and hash elements back by the same literal names.
        /// </summary>
        private const string HEADER_HASH = "ConfigHash",
                             HEADER_IND_MODEL = "IndicatorModel",
                             HEADER_IND_VERSION = "IndicatorVersion",
                             HEADER_REV_VERSION = "Revision",
                             HEADER_ROOT = "Indicator";

        private const string HELP_FILE_NAME = "cyleDex2_help.chm";
        private const int IND_MODEL_NUMBER = 0;
        private const int MAX_LOADCELLS_PER_SCALE = 16;

        /// <summary>
        /// Scales are indexed 0 to 4, so with NUMBER_OF_SCALES at 5 and TOTAL_SCALE_INDEX at 4, the
        /// non-total scales are indexes 0 to 3, which matches NUMBER_OF_NON_TOTAL_SCALES.
        /// </summary>
        private const int MAX_NUMBER_OF_SLAVES = 3, NUMBER_OF_COM_PORTS = 3,
            NUMBER_OF_DIGIO = 4,
            NUMBER_OF_LOADCELLS = 16,
            NUMBER_OF_NON_TOTAL_SCALES = 4,
                           NUMBER_OF_SCALE_DIAGNOSTICS = 4,
            NUMBER_OF_SCALES = 5, // indexed 0 to 4, with 4 as total scale
            NUMBER_OF_SETPOINTS = 4;

        /// <summary>
        /// A key with this name clears the setpoint suffix that ParseConfigData adds to the keys
        /// that follow a SETPOINT line.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";

        private const int TOTAL_SCALE_INDEX = 4;

        #endregion

        #region "Members"

        /// <summary>
        /// Order of this collection sets the order in which children load, save, print and build
        /// device data.
        /// </summary>
        private IndicatorChildBaseCollection m_children;

        private bool m_disposed;
        private InterfaceHandler m_interfaceHandler;
        /// <summary>
        /// Indicator-level dirty flag, kept apart from the children's own flags: Import sets it,
        /// while Load and Save clear it.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Set only by Initialize; DownloadAll and Upload throw while it is false.
        /// </summary>
        private bool m_isInitialized;

        #endregion

        #endregion

        #region "Module Functions/Subs"

        /// <summary>
        /// Win32 Beep, taking a frequency in hertz and a duration in milliseconds; Upload uses it
        /// to signal completion.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool Beep(int freq, int dur);

        /// <summary>
        /// Builds every child from the same model document and registers each one in m_children.
        /// </summary>
        private void CreateChildren(XmlDocument xmlDoc)
        {
            try
            {
                this.m_children = new IndicatorChildBaseCollection();
                // Runs before the children are built, so name, revision and verify strings are
                // already set when each child receives this indicator.
                this.LoadMyData(xmlDoc);
                this.ScalesChild = new ScaleDataCollection(xmlDoc, this);
                this.m_children.Add(this.ScalesChild);
                this.MasterSlaveChild = new MasterSlaveData(xmlDoc, this);
                this.m_children.Add(this.MasterSlaveChild);
                this.GeneralChild = new GeneralData(xmlDoc, this);
                this.m_children.Add(this.GeneralChild);
                this.CommChild = new CommCollection(xmlDoc, this);
                this.m_children.Add(this.CommChild);
                this.DigIoChild = new DigioCollection(xmlDoc, this);
                this.m_children.Add(this.DigIoChild);
                this.TicketChild = new TicketData(xmlDoc, this);
                this.m_children.Add(this.TicketChild);
                this.SetpointChild = new SetpointCollection(xmlDoc, this);
                this.m_children.Add(this.SetpointChild);
                this.DiagnosticsChild = new DiagnosticCollection(xmlDoc, this);
                this.m_children.Add(this.DiagnosticsChild);
                // The loadcell collection is created before the assignment collection because the
                // assignment collection takes it as a constructor argument.
                this.LoadcellChild = new LoadcellCollection(xmlDoc, this);
                this.m_children.Add(this.LoadcellChild);
                this.ScaleLoadcellAssignmentChild = new ScaleLoadcellAssignmentCollection(xmlDoc, this, this.LoadcellChild);
                this.m_children.Add(this.ScaleLoadcellAssignmentChild);
            }
            catch
            {
                // Any failure while building the children, whatever its cause, surfaces as this
                // single FileNotFoundException, and the original exception is not kept.
                throw new FileNotFoundException("XML Data File is missing or corrupt");
            }
        }

        /// <summary>
        /// Produces the text stored in the ConfigHash element: a SHA-1 over the UTF-16 bytes of the
        /// content, written as decimal byte values each followed by a space. For example, the bytes
        /// 10 and 255 give "10 255 ". Because of the trailing space, Load trims the result before
        /// it compares it with the stored value.
        /// </summary>
        private static string GenerateHash(string contentString)
        {
            var encoder = new UnicodeEncoding();
            byte[] data = encoder.GetBytes(contentString);
            var sha = new SHA1Managed();

            byte[] shadata = sha.ComputeHash(data);
            var guidString = new StringBuilder();
            foreach (byte b in shadata)
            {
                guidString.Append(b.ToString());
                guidString.Append(" ");
            }
            return guidString.ToString();
        }

        /// <summary>
        /// Returns the value of the first attribute named exactly attrName on the first node
        /// matching xpath. If the node or the attribute is missing, it returns an empty string, so
        /// a missing entry in the model document leaves the matching property empty rather than
        /// throwing.
        /// </summary>
        private string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName)
        {
            XmlNode myNode = xmlDoc.SelectSingleNode(xpath);
            int numAttrbutes = (myNode != null ? myNode.Attributes : null) != null ? myNode.Attributes.Count : 0;

            if (numAttrbutes > 0)
            {
                for (int x = 0; x < numAttrbutes; x++)
                {
                    XmlAttribute attr = myNode.Attributes[x];
                    if (attrName == attr.Name)
                    {
                        return attr.Value;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Passes the handler's change notification on to this object's subscribers, with this
        /// indicator as the sender.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            this.ChildObjectChange?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Gives the inner XML of the custom data element to each child that implements
        /// IChildCustomPersist. The returned flag comes from the last such child only, because each
        /// result overwrites the one before it. If the element is missing, no child is called and
        /// the method returns false.
        /// </summary>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool hasCustom = false;
            var customNode = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_DATA);
            if (customNode != null)
            {
                // Give children a chance to hear their custom data
                string customData = customNode.InnerXml;
                foreach (IndicatorChildBase child in this.m_children)
                {
                    var icp = child as IChildCustomPersist;
                    if (icp != null)
                    {
                        hasCustom = icp.CustomLoad(customData);
                    }
                }
            }
            return hasCustom;
        }

        /// <summary>
        /// Every child receives the whole dictionary and picks out its own keys.
        /// </summary>
        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            foreach (IndicatorChildBase child in this.m_children)
            {
                child.Load(configDictionary);
            }
        }

        /// <summary>
        /// Does nothing unless a connection is open and the reply is not empty.
        /// </summary>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                // get the VERSION
                string version = indicatorComm.GetData("VERSION", 0, true, false, Encoding.UTF8);
                if (version.Length > 0)
                {
                    // Removes line breaks, the text "VERSION", every "=" and every uppercase "V".
                    // For example, "VERSION=V1.2\r\n" becomes "1.2".
                    FirmwareRevision = version.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty).Replace("=", string.Empty).Replace("V", string.Empty);
                }
            }
        }

        private void LoadMyData(XmlDocument xmlDoc)
        {
            // Reads the model name, software revision and the verify command and pattern from the
            // model document's Revolution element.
            IndicatorName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            SoftwareRevision = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            CommVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            CommVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Turns dump or file text into a dictionary. Line feeds are removed and the text is split
        /// on carriage returns. In each line the key is the text before the first "=" and the value
        /// is everything after it, and lines without "=" are skipped.
        /// </summary>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            // Splitting on '\r' after removing '\n' handles both CRLF and bare CR line endings.
            // Text that uses only LF ends up as a single line.
            string[] lines = configData.Replace("\n", string.Empty).Split('\r');

            var configDictionary = new Dictionary<string, string>();
            string setpointIndex = string.Empty;
            string oldRevisionLabel = Library.Constants.RevolutionLabel;
            string currentRevisionLabel = Library.Constants.IndVersionLabel;

            foreach (string line in lines)
            {
                int separatorIndex = line.IndexOf("=", StringComparison.Ordinal);
                if (separatorIndex != -1)
                {
                    string key = line.Substring(0, separatorIndex).Trim("\r\n".ToCharArray());
                    string data = line.Substring(separatorIndex + 1);
                    // FilterBusData runs only when BusEnabled is true, and BusEnabled returns
                    // false in this class.
                    if (this.BusEnabled)
                    {
                        data = FilterBusData(data);
                    }

                    // A HARDWARE line clears the suffix first, and then, like any other key, it is
                    // stored without a suffix.
                    if (key == PARM_FOLLOWING_SETPOINTS)
                    {
                        setpointIndex = string.Empty;
                    }

                    // A SETPOINT line is not stored. It sets a suffix for the keys that follow;
                    // for example, after "SETPOINT=2", the line "VALUE=10" is stored as "VALUE#2"
                    // → "10".
                    if (key == "SETPOINT")
                    {
                        setpointIndex = "#" + data;
                    }
                    else if (key == oldRevisionLabel)
                    {
                        // The old and current revision labels update properties instead of being
                        // stored in the dictionary.
                        OldRevolutionVersion = data;
                    }
                    else if (key == currentRevisionLabel)
                    {
                        SoftwareRevision = data;
                    }
                    else
                    {
                        // Dictionary.Add throws ArgumentException when the same key, including its
                        // suffix, appears twice in the text.
                        configDictionary.Add(key + setpointIndex, data);
                    }
                }
            }
            return configDictionary;
        }

        /// <summary>
        /// Joins the custom output of every IChildCustomPersist child and writes it raw inside
        /// CustomData/Data. Nothing is written when the combined text is empty.
        /// </summary>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            var allData = new StringBuilder(32000);

            foreach (IndicatorChildBase child in this.m_children)
            {
                var icp = child as IChildCustomPersist;
                if (icp != null)
                {
                    allData.Append(icp.CustomSave());
                }
            }

            try
            {
                if (allData.Length > 0)
                {
                    string data = allData.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    // WriteRaw does not escape the text, so the children's output must already be
                    // well-formed XML for the saved file to load again.
                    xmlWriter.WriteRaw(data);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // Write failures are only traced, so the rest of the file is still written.
                Trace.WriteLine("Error storing custom data: " + ex);
            }
        }

        #endregion

        #region "Constructor"

        public Indicator(XmlDocument xmlDoc)
        {
            // A new indicator shows this placeholder name, while IsNew stays true until Load,
            // Import or Save succeeds.
            this.CurrentFilename = "(New File)";
            this.CreateChildren(xmlDoc);
        }

        #endregion

        #region "Interface Implementation"

        #region Properties

        public bool BusEnabled => false;

        public CommCollection CommChild { get; private set; }

        public string CommVerifyCommand { get; private set; } = string.Empty;

        public string CommVerifyPattern { get; private set; } = string.Empty;

        public string CurrentFilename { get; private set; } = string.Empty;

        public DiagnosticCollection DiagnosticsChild { get; private set; }

        public DigioCollection DigIoChild { get; private set; }

        /// <summary>
        /// Returns "Not saved" for a new indicator, otherwise the file's creation time formatted in
        /// the current culture. If the lookup throws, it returns an empty string.
        /// </summary>
        public string FileDate
        {
            get
            {
                if (this.IsNew)
                {
                    return "Not saved";
                }

                string fileDate;
                try
                {
                    DateTime creationTime = File.GetCreationTime(this.CurrentFilename);
                    fileDate = creationTime.ToString(CultureInfo.CurrentCulture);
                }
                catch
                {
                    fileDate = string.Empty;
                }

                return fileDate;
            }
        }

        public string Filename
        {
            get => this.CurrentFilename;
            set => this.CurrentFilename = value;
        }

        public string FirmwareRevision { get; set; }

        public GeneralData GeneralChild { get; private set; }

        /// <summary>
        /// Uses the help file in the folder named for the current culture's two-letter language
        /// code when that file exists, and otherwise the one in the DEFAULT_HELP_PATH folder.
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                string helpPath = Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;
                if (File.Exists(Support.AppPath + "\\" + Application.CurrentCulture.TwoLetterISOLanguageName + "\\" + HELP_FILE_NAME))
                {
                    helpPath = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName + "\\" + HELP_FILE_NAME;
                }
                return helpPath;
            }
        }

        public string IndicatorName { get; private set; } = string.Empty;

        public bool IgnoreStreamCheck => false;

        /// <summary>
        /// True when any child reports dirty or when the indicator-level flag is set.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool result = false;
                foreach (IndicatorChildBase child in this.m_children)
                {
                    result = result || child.IsDirty;
                }
                return result || this.m_isDirty;
            }
        }

        public bool IsNew { get; private set; } = true;

        public LoadcellCollection LoadcellChild { get; private set; }

        public MasterSlaveData MasterSlaveChild { get; private set; }

        public static int MaxCellsPerScale => MAX_LOADCELLS_PER_SCALE;

        public int MaxNumberOfSlaves => MAX_NUMBER_OF_SLAVES;

        public int ModelNumber => IND_MODEL_NUMBER;

        public string OldRevolutionVersion { get; private set; } = string.Empty;

        public static int NumberOfComPorts => NUMBER_OF_COM_PORTS;

        public static int NumberOfDigitalIo => NUMBER_OF_DIGIO;

        public static int NumberOfLoadcells => NUMBER_OF_LOADCELLS;

        public static int NumberOfNonTotalScales => NUMBER_OF_NON_TOTAL_SCALES;

        public static int NumberOfScaleDiagnostics => NUMBER_OF_SCALE_DIAGNOSTICS;

        public static int NumberOfScales => NUMBER_OF_SCALES;

        public static int NumberOfSetpoints => NUMBER_OF_SETPOINTS;

        public ScaleLoadcellAssignmentCollection ScaleLoadcellAssignmentChild { get; private set; }
        public ScaleDataCollection ScalesChild { get; private set; }

        public SetpointCollection SetpointChild { get; private set; }

        public string SoftwareRevision { get; set; } = string.Empty;

        public TicketData TicketChild { get; private set; }

        public static int TotalScaleIndex => TOTAL_SCALE_INDEX;

        /// <summary>
        /// Reads through the interface handler, so it is only available after Initialize.
        /// </summary>
        public Control UserInterfaceControl => this.m_interfaceHandler.UserInterfaceControl;

        #endregion

        #region Methods

        /// <summary>
        /// Joins each child's print text in collection order. Every child must implement
        /// IChildPrint, or the cast throws InvalidCastException.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var fullPrintData = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            foreach (IndicatorChildBase child in this.m_children)
            {
                fullPrintData.Append(((IChildPrint)child).GetPrintData(pc));
            }
            return fullPrintData.ToString();
        }

        #endregion

        #region Events

        public event ChildObjectChangeEventHandler ChildObjectChange;

        public event LoadErrorEventHandler LoadError;

        #endregion

        #endregion

        #region IDisposable Support

        /// <summary>
        /// The explicit interface member forwards to the public Dispose, so both paths share the
        /// same one-time cleanup.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Loads configuration from dump text that the caller already holds, following the same
        /// path as Upload but without the initialized check or the firmware query. Empty text
        /// changes nothing.
        /// </summary>
        public void Convert(string dumpAllData)
        {
            if (dumpAllData.Length > 0)
            {
                Dictionary<string, string> configDictionary = this.ParseConfigData(dumpAllData);
                this.LoadChildren(configDictionary);
                this.m_interfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// Releases the child references and the interface handler once; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this.m_disposed)
            {
                this.m_children = null;
                this.ScalesChild = null;
                this.MasterSlaveChild = null;
                this.GeneralChild = null;
                this.CommChild = null;
                this.DigIoChild = null;
                this.TicketChild = null;
                this.SetpointChild = null;
                this.DiagnosticsChild = null;
                this.LoadcellChild = null;
                this.ScaleLoadcellAssignmentChild = null;
                if (this.m_interfaceHandler != null)
                {
                    // The handler event is unhooked before the handler is disposed, so it cannot
                    // raise ChildObjectChange on this object afterwards.
                    this.m_interfaceHandler.ChildChange -= this.InterfaceHandler_ChildChange;
                    this.m_interfaceHandler.Dispose();
                    this.m_interfaceHandler = null;
                }
                this.m_disposed = true;
            }
        }

        /// <summary>
        /// Opens the download dialog modally over parentForm, passing this indicator and the
        /// caller's error stack.
        /// </summary>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            var dlForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete);

            dlForm.ShowDialog(parentForm);
        }

        /// <summary>
        /// Removes CR and LF, then drops the last two characters. For example, "1234AB\r\n" becomes
        /// "1234AB" and then "1234", while text shorter than two characters is returned unchanged.
        /// </summary>
        public static string FilterBusData(string indicatorData)
        {
            indicatorData = indicatorData.Replace("\r", string.Empty);
            indicatorData = indicatorData.Replace("\n", string.Empty);
            if (indicatorData.Length < 2)
                return indicatorData;
            return indicatorData.Substring(0, indicatorData.Length - 2);
        }

        /// <summary>
        /// Joins each child's calibration data in collection order to make the text sent to the
        /// device.
        /// </summary>
        public string GetSendableCalibration()
        {
            var fullConfiguration = new StringBuilder(32000);
            foreach (IndicatorChildBase child in this.m_children)
            {
                fullConfiguration.Append(child.GetCalibrationData());
            }
            return fullConfiguration.ToString();
        }

        /// <summary>
        /// Same as GetWriteableConfiguration in shape, but uses each child's device-bound
        /// configuration output, GetConfigData(false), instead of its file output.
        /// </summary>
        public string GetSendableConfiguration()
        {
            var fullConfiguration = new StringBuilder(32000);
            foreach (IndicatorChildBase child in this.m_children)
            {
                fullConfiguration.Append(child.GetConfigData(false));
            }
            return fullConfiguration.ToString();
        }

        /// <summary>
        /// Joins each child's Save output; this is the same text that Save writes into the Config
        /// element and hashes.
        /// </summary>
        public string GetWriteableConfiguration()
        {
            var fullConfiguration = new StringBuilder(32000);
            foreach (IndicatorChildBase child in this.m_children)
            {
                fullConfiguration.Append(child.Save());
            }
            return fullConfiguration.ToString();
        }

        /// <summary>
        /// Loads only the Config text and custom data from a file, without the revision, model or
        /// hash checks that Load performs. Any failure after the existence check, including an
        /// uninitialized handler, returns false.
        /// </summary>
        public bool Import(string filename)
        {
            var xmlDoc = new XmlDocument();
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            try
            {
                xmlDoc.Load(filename);
                var configNode = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
                if (configNode != null)
                {
                    string fileData = configNode.InnerText;
                    Dictionary<string, string> configDictionary = this.ParseConfigData(fileData);
                    this.LoadChildren(configDictionary);
                }
                this.LoadChildCustomPersist(xmlDoc);
                this.CurrentFilename = filename;
                this.IsNew = false;
                // The indicator is marked dirty after an import, unlike after Load, so the
                // imported settings still count as unsaved.
                this.m_isDirty = true;
                this.m_interfaceHandler.UpdateChild();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Must run before Upload, DownloadAll, Import or Load(string); it creates the handler that
        /// builds the user interface and subscribes to its change event.
        /// </summary>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            this.m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            this.m_interfaceHandler.ChildChange += this.InterfaceHandler_ChildChange;
            this.m_isInitialized = true;
        }

        /// <summary>
        /// Indicates whether the specified indicator or any connected to it through the master/slave
        /// connections of a transparent MUX system are are in configuration mode using either the front
        /// buttons or the configuration command.
        /// </summary>
        /// <param name="indicatorComm">The indicator communication used to query the device.</param>
        /// <returns>Returns true if the specified indicator is in configuration mode.</returns>
        public bool IsInConfigMode(IIndicatorComm indicatorComm)
        {
            return !indicatorComm.IsConnected || indicatorComm.GetData("SYSMODE", 1, true, false, Encoding.UTF8).IndexOf("SYSMODE=SETUP", StringComparison.Ordinal) == -1;
        }

        /// <summary>
        /// Loads from a dictionary the caller has already parsed and marks the indicator clean. The
        /// null-conditional call allows this before Initialize.
        /// </summary>
        public void Load(Dictionary<string, string> configuration)
        {
            this.LoadChildren(configuration);
            this.IsNew = false;
            this.m_isDirty = false;
            this.m_interfaceHandler?.UpdateChild();
        }

        /// <summary>
        /// Checks the file's header in this order: application revision, indicator version, model
        /// name and then hash. Each mismatch raises LoadError, and if a handler sets Continue to
        /// false the load stops and returns false. With no handler attached, every mismatch is
        /// ignored.
        /// </summary>
        public bool Load(string filename)
        {
            var xmlDoc = new XmlDocument();
            bool cont = true;

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            xmlDoc.Load(filename);
            var revNode = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision");

            // The file's Revision is compared with the running application's version, and a
            // missing element skips the check; a Revision element without a "value" attribute
            // throws NullReferenceException.
            if (revNode != null && revNode.Attributes["value"].Value.Trim() != Support.AppVersion)
            {
                if (this.LoadError != null)
                {
                    var leea = new LoadErrorEventArgs { ErrorType = LoadErrors.AssemblyVersion };
                    this.LoadError(this, leea);
                    cont = leea.Continue;
                }
            }
            if (!cont)
            {
                return false;
            }

            revNode = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");
            if (revNode != null && revNode.Attributes["value"].Value.Trim() != this.SoftwareRevision)
            {
                if (this.LoadError != null)
                {
                    var leea = new LoadErrorEventArgs { ErrorType = LoadErrors.IndicatorVersion };
                    this.LoadError(this, leea);
                    cont = leea.Continue;
                }
            }
            if (!cont)
            {
                return false;
            }

            revNode = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel");
            if (revNode != null && revNode.Attributes["value"].Value.Trim() != this.IndicatorName)
            {
                if (this.LoadError != null)
                {
                    var leea = new LoadErrorEventArgs { ErrorType = LoadErrors.IndicatorType };
                    this.LoadError(this, leea);
                    cont = leea.Continue;
                }
            }
            if (!cont)
            {
                return false;
            }

            revNode = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash");
            // Configuration is parsed only when both ConfigHash and Config are present, so a file
            // without a hash element loads custom data alone.
            if (revNode != null)
            {
                string configHash = revNode.Attributes["value"].Value.Trim();

                revNode = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
                if (revNode != null)
                {
                    string fileData = revNode.InnerText;
                    // The hash is recomputed over the Config element's text as read back and
                    // compared after trimming, which removes the trailing space that GenerateHash
                    // adds.
                    if (GenerateHash(fileData).Trim() != configHash)
                    {
                        if (this.LoadError != null)
                        {
                            var leea = new LoadErrorEventArgs { ErrorType = LoadErrors.HashValue };
                            this.LoadError(this, leea);
                            cont = leea.Continue;
                        }
                    }
                    if (!cont)
                    {
                        return false;
                    }
                    Dictionary<string, string> configDictionary = this.ParseConfigData(fileData);
                    this.LoadChildren(configDictionary);
                }
            }
            this.LoadChildCustomPersist(xmlDoc);

            this.CurrentFilename = filename;
            this.IsNew = false;
            this.m_isDirty = false;
            // This call requires Initialize; without it the load throws after the children have
            // already been updated.
            this.m_interfaceHandler.UpdateChild();

            return true;
        }

        /// <summary>
        /// Refreshes the firmware revision from the device and swallows any error, so it always
        /// reports success.
        /// </summary>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                this.LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Saves back to the current file; a new indicator has no file yet, so this throws.
        /// </summary>
        public bool Save()
        {
            if (this.IsNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }
            return this.Save(this.CurrentFilename);
        }

        public bool Save(string filename)
        {
            // Delete the file if it exists.
            if (File.Exists(filename))
            {
                // The file is deleted first because the stream below opens with CreateNew, which
                // fails if the file already exists.
                File.Delete(filename);
            }

            using var myStream = new FileStream(filename, FileMode.CreateNew, FileAccess.Write, FileShare.None);
            using var xmlWriter = new XmlTextWriter(myStream, Encoding.UTF8);
            bool retVal = false;
            var fullConfiguration = new StringBuilder(32000);

            // Config text is built once, then used both for the hash and for the Config element,
            // so both cover identical content.
            foreach (IndicatorChildBase child in this.m_children)
            {
                fullConfiguration.Append(child.Save());
            }

            string allConfigData = fullConfiguration.ToString();
            xmlWriter.Formatting = Formatting.Indented;

            // Writes, under the Indicator root: Revision, IndicatorModel, IndicatorVersion,
            // ChildAssembly, ConfigHash, Config, and then the optional CustomData.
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
            xmlWriter.WriteAttributeString("value", GenerateHash(allConfigData));
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
            xmlWriter.WriteString(allConfigData);
            xmlWriter.WriteEndElement();
            this.SaveChildCustomPersist(xmlWriter);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            // State is updated only after every element is written; an exception before this point
            // leaves the filename and flags unchanged.
            this.CurrentFilename = filename;
            this.IsNew = false;
            this.m_isDirty = false;
            retVal = true;
            return retVal;
        }

        /// <summary>
        /// Requires Initialize. It sends the DUMPALL request, and if the reply is not empty it
        /// refreshes the firmware revision, parses and loads the reply and refreshes the user
        /// interface. Unlike Load, it does not change IsNew or the dirty flag.
        /// </summary>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!this.m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            string dumpAllData = indicatorComm.GetData("DUMPALL", 1000, false, false, Encoding.UTF8);
            if (dumpAllData.Length > 0)
            {
                this.LoadFirmwareRevision(indicatorComm);
                Dictionary<string, string> configDictionary = this.ParseConfigData(dumpAllData);
                this.LoadChildren(configDictionary);
                this.m_interfaceHandler.UpdateChild();
            }
            if (beepOnComplete)
            {
                // Beeps at 700 Hz for 800 ms; the result is discarded.
                _ = Beep(700, 800);
            }
        }
        #endregion
    }
}
