/*
 * Holds one indicator model's full configuration as an ordered set of sections built from a
 * template XML in the application folder, and moves it between the device, configuration files and
 * the UI. Device text made of 'name=value' lines separated by carriage returns reaches the
 * sections the same way whether it comes from an upload, from Convert or from a file's Config
 * element: ParseConfigData turns it into a dictionary and LoadChildren hands that dictionary to
 * each section. Saving concatenates each section's output and stores it with header values and a
 * SHA-1 based hash. Load re-checks those headers and the hash, and lets LoadError subscribers
 * decide whether to go on. Initialize must run before most operations, because it creates the
 * interface handler that the load paths refresh afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Analog;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Communications;
using EVTADOR.Revolution.rev1280.v308.Communications.JunctionBox;
using EVTADOR.Revolution.rev1280.v308.Database;
using EVTADOR.Revolution.rev1280.v308.DigitalIO;
using EVTADOR.Revolution.rev1280.v308.DigitalLoadCell;
using EVTADOR.Revolution.rev1280.v308.Display;
using EVTADOR.Revolution.rev1280.v308.Fieldbus;
using EVTADOR.Revolution.rev1280.v308.General;
using EVTADOR.Revolution.rev1280.v308.Hardware;
using EVTADOR.Revolution.rev1280.v308.Network;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.rev1280.v308.Scale;
using EVTADOR.Revolution.rev1280.v308.Setpoints;
using EVTADOR.Revolution.rev1280.v308.Stream;
using EVTADOR.Revolution.rev1280.v308.SystemSettings;
using EVTADOR.Revolution.rev1280.v308.Ticket;

namespace EVTADOR.Revolution.rev1280.v308
{
    public class Indicator : IDisposable, IChildPrint, IIndicator3, IIndicator2, IIndicator
    {
        private const string CONFIG_DATA_TAG = "Config";

        private const string CUSTOM_DATA_ROOT = "CustomData";

        private const string CUSTOM_HASH = "CustomHash";

        private const string HELP_PATH = "en";

        /// <summary>
        /// Element names of the saved file's header. Load reads them back through literal XPaths,
        /// so renaming one here also needs the matching path in Load changed.
        /// </summary>
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";

        private const string HEADER_IND_MODEL = "IndicatorModel";

        private const string HEADER_IND_VERSION = "IndicatorVersion";

        private const string HEADER_REV_VERSION = "Revision";

        private const string HEADER_ROOT = "Indicator";

        private const string HELP_FILE_NAME = "1280_Module_Help.chm";

        private const int IND_MODEL_NUMBER = 1280;
        /// <summary>
        /// A line with this name ends the setpoint block in ParseConfigData, so the keys after it
        /// get no setpoint suffix.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";

        /// <summary>
        /// Holds the combined custom-persist text of every section that provides one, not only
        /// printer settings.
        /// </summary>
        private const string PRINTERS_TAG = "Printers";

        /// <summary>
        /// CreateChildren reads this template from the application folder, and the constructor
        /// fails without it.
        /// </summary>
        private const string XML_FILENAME = "1280std.v308.xml";

        /// <summary>
        /// Table sizes of the sections that hold no template settings of their own.
        /// </summary>
        public static class SectionType
        {
            public const int LoadCells = 16;
        }

        public int MaxAnalogInputs = 8;

        /// <summary>
        /// Upper bounds for the port and TCP client numbers that Upload scans for in the dump; with
        /// 16, it checks EDP.INPUT#1 through EDP.INPUT#16.
        /// </summary>
        public int MaxSerialPorts = 16;

        public int MaxTcpClientConnections = 3;

        /// <summary>
        /// Sections in creation order. This order decides how print data, the saved Config text,
        /// custom data and the include file are concatenated.
        /// </summary>
        private List<IndicatorChildBase> m_children;
        private bool m_disposed;

        private InterfaceHandler m_interfaceHandler;

        /// <summary>
        /// Own dirty flag, which IsDirty combines with the sections' flags. Import sets it, while
        /// Load and a successful Save clear it.
        /// </summary>
        private bool m_isDirty;

        /// <summary>
        /// Set only by Initialize. Load, Save, Convert, DownloadAll, Upload and print data throw
        /// ApplicationException until it is set.
        /// </summary>
        private bool m_isInitialized;

        /// <summary>
        /// Builds every section from the template right away, so a missing or unreadable template
        /// makes construction throw FileNotFoundException. The object starts as new, with a
        /// resource text as its file name.
        /// </summary>
        public Indicator()
        {
            OldRevolutionVersion = string.Empty;
            IndicatorName = string.Empty;
            CommVerifyCommand = string.Empty;
            CommVerifyPattern = string.Empty;
            CurrentFilename = Resources.Indicator_Indicator__New_File_;
            CreateChildren();
        }

        public event ChildObjectChangeEventHandler ChildObjectChange;

        public event LoadErrorEventHandler LoadError;


        public AnalogOutCollection AnalogOut { get; private set; }

        public CommPortCollection CommPorts { get; private set; }

        public string CommVerifyCommand { get; private set; }

        public string CommVerifyPattern { get; private set; }

        public string CurrentFilename { get; private set; }

        public DatabaseCollection Database { get; private set; }

        public SystemSettingsData SysSettings { get; private set; }

        public DigitalIoCollection DigitalIo { get; private set; }

        public LoadCellDataCollection DigitalLoadCells { get; private set; }

        public EthernetTcpData EthernetTcp { get; private set; }

        public FieldbusCollection FieldBus { get; private set; }

        /// <summary>
        /// Gives the creation time of the current file, formatted in the current culture. An
        /// unsaved object returns a 'not saved' resource text, and any file error yields an empty
        /// string.
        /// </summary>
        public string FileDate
        {
            get
            {
                string fileDate;
                if (IsNew == false)
                {
                    try
                    {
                        DateTime fileTime = File.GetCreationTime(CurrentFilename);
                        fileDate = fileTime.ToString(CultureInfo.CurrentCulture);
                    }
                    catch
                    {
                        fileDate = string.Empty;
                    }
                }
                else
                {
                    return Resources.Indicator_FileDate_Not_saved;
                }
                return fileDate;
            }
        }

        /// <summary>
        /// Setting it changes only the name and leaves IsNew as it was, so Save() still refuses a
        /// new object.
        /// </summary>
        public string Filename
        {
            get
            {
                return CurrentFilename;
            }
            set
            {
                CurrentFilename = value;
            }
        }

        public List<string> FeatureFlags { get; set; }

        public GeneralData GeneralFeatures { get; private set; }

        public HardwareCollection HardwareCards { get; private set; }

        /// <summary>
        /// Returns the English help file path unless a copy for the current culture's two-letter
        /// language is found; a German culture, for example, looks for a 'de' folder.
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                var helpFile = Support.AppPath + @"en\" + HELP_FILE_NAME;
                if (File.Exists(Support.AppPath + Path.DirectorySeparatorChar + Application.CurrentCulture.TwoLetterISOLanguageName + Path.DirectorySeparatorChar + HELP_FILE_NAME))
                {
                    helpFile = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName + Path.DirectorySeparatorChar + HELP_FILE_NAME;
                }
                return helpFile;
            }
        }

        public string IndicatorName { get; private set; }

        public bool IsNew { get; private set; } = true;

        public bool IgnoreStreamCheck => false;

        /// <summary>
        /// True when the own flag or any section reports changes. Because of the short-circuit OR,
        /// sections after the first dirty one are not queried.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool dirty = false;
                foreach (IndicatorChildBase child in m_children)
                {
                    dirty = dirty || child.IsDirty;
                }
                return dirty || m_isDirty;
            }
        }

        public string OldRevolutionVersion { get; private set; }

        /// <summary>
        /// Concatenates each section's print text in m_children order; the buffer's initial
        /// capacity is only a size hint.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            StringBuilder printBuffer = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            foreach (IndicatorChildBase child in m_children)
            {
                printBuffer.Append(((IChildPrint)child).GetPrintData(pc));
            }
            return printBuffer.ToString();
        }

        /// <summary>
        /// Sends a fixed command and treats a failed send as config mode. A disconnected link
        /// reports false, and so does an exception, which also shows a message box.
        /// </summary>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            if (indicatorComm.IsConnected) {
                try {
                    return !indicatorComm.SendCommand("KNIX", 0, 10000, 5, Encoding.UTF8);
                } catch (Exception e){
                    Trace.WriteLine(e);
                    MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
                }
            }
            return false;
        }

        /// <summary>
        /// Loads dump text into the sections without touching the file name, IsNew or the own dirty
        /// flag. An empty string is ignored.
        /// </summary>
        public void Convert(string dumpAllData)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            if (dumpAllData.Length > 0)
            {
                Dictionary<string, string> configDictionary = ParseConfigData(dumpAllData);
                LoadChildren(configDictionary);
                m_interfaceHandler.UpdateChild();
            }
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Runs the download as a modal dialog owned by parentForm; the form gets this object, the
        /// link and the error stack, and is disposed when it closes.
        /// </summary>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            using (var downloader = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                downloader.ShowDialog(parentForm);
            }
        }

        public string FirmwareRevision { get; set; }

        /// <summary>
        /// Reads only the Config text and the custom data, without the version, model and hash
        /// checks that Load performs. A missing file throws; any later failure returns false.
        /// </summary>
        public bool Import(string filename)
        {
            if (File.Exists(filename) == false)
            {
                throw new FileNotFoundException();
            }
            try
            {
                var xmlConfig = new XmlDocument();
                xmlConfig.Load(filename);
                var xmlData = (XmlElement)xmlConfig.SelectSingleNode("//Indicator/Config");
                if (xmlData != null)
                {
                    string configData = xmlData.InnerText;
                    Dictionary<string, string> configDictionary = ParseConfigData(configData);
                    LoadChildren(configDictionary);
                }

                // Custom data still passes its own hash check, so LoadError can fire here.
                LoadChildCustomPersist(xmlConfig);

                CurrentFilename = filename;
                IsNew = false;
                // Unlike Load, Import counts the imported data as unsaved.
                m_isDirty = true;
                m_interfaceHandler.UpdateChild();
                return true;
            }
            catch
            {
                return false;
            }
        }


        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += InterfaceHandler_ChildChange;
            m_isInitialized = true;
        }

        /// <summary>
        /// Stores the flags before the shared initialization; the first overload leaves
        /// FeatureFlags unset.
        /// </summary>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost, params string[] featureFlags)
        {
            FeatureFlags = featureFlags.ToList();
            Initialize(parentForm, navigationHost, childHost);
        }

        /// <summary>
        /// Checks the header values in a fixed order, and each mismatch raises LoadError. With no
        /// subscriber the load goes on; with one, its Continue decides, and false returns false
        /// before any section is changed.
        /// </summary>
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

            var xmlConfig = new XmlDocument();
            var allOk = true;
            xmlConfig.Load(filename);
            var xmlData = (XmlElement)xmlConfig.SelectSingleNode("//Indicator/Revision");
            // Revision is compared with the running application's version, so a file saved by
            // another build raises AssemblyVersion.
            if (xmlData != null && xmlData.Attributes["value"].Value.Trim() != Support.AppVersion)
            {
                if (LoadError != null)
                {
                    var eventArgs = new LoadErrorEventArgs { ErrorType = LoadErrors.AssemblyVersion };
                    LoadError(this, eventArgs);
                    allOk = eventArgs.Continue;
                }
            }
            if (allOk == false)
            {
                return false;
            }

            xmlData = (XmlElement)xmlConfig.SelectSingleNode("//Indicator/IndicatorVersion");
            // SoftwareRevision starts from the template, but ParseConfigData replaces it when
            // parsed text holds the version label, so this comparison uses whichever value is
            // current.
            if (xmlData != null && xmlData.Attributes["value"].Value.Trim() != SoftwareRevision)
            {
                if (LoadError != null)
                {
                    var eventArgs = new LoadErrorEventArgs { ErrorType = LoadErrors.IndicatorVersion };
                    LoadError(this, eventArgs);
                    allOk = eventArgs.Continue;
                }
            }
            if (allOk == false)
            {
                return false;
            }

            xmlData = (XmlElement)xmlConfig.SelectSingleNode("//Indicator/IndicatorModel");
            if (xmlData != null && xmlData.Attributes["value"].Value.Trim() != IndicatorName)
            {
                if (LoadError != null)
                {
                    var eventArgs = new LoadErrorEventArgs { ErrorType = LoadErrors.IndicatorType };
                    LoadError(this, eventArgs);
                    allOk = eventArgs.Continue;
                }
            }

            if (allOk == false)
            {
                return false;
            }

            // Config text is loaded only when a ConfigHash element exists; without one, only the
            // custom data below is read.
            xmlData = (XmlElement)xmlConfig.SelectSingleNode("//Indicator/ConfigHash");
            if (xmlData != null)
            {
                string hashValue = xmlData.Attributes["value"].Value.Trim();
                xmlData = (XmlElement)xmlConfig.SelectSingleNode("//Indicator/Config");
                if (xmlData != null)
                {
                    string configData = xmlData.InnerText;
                    // The hash is recomputed over the InnerText exactly as Save wrote it, so any
                    // change to that text, even whitespace, gives a mismatch.
                    string generatedHash = GenerateHash(configData);

                    xmlData = (XmlElement)xmlConfig.SelectSingleNode("//Indicator/CODFile");
                    if (xmlData != null) {
                        // ProgramPath is taken before the hash check, so it stays set even when
                        // the load is then cancelled.
                        ProgramPath = xmlData.Attributes["value"].Value.Trim();
                    }
                    if (generatedHash.Trim() != hashValue)
                    {
                        if (LoadError != null)
                        {
                            var eventArgs = new LoadErrorEventArgs { ErrorType = LoadErrors.HashValue };
                            LoadError(this, eventArgs);
                            allOk = eventArgs.Continue;
                        }
                    }
                    if (allOk == false)
                    {
                        return false;
                    }
                    Dictionary<string, string> configDictionary = ParseConfigData(configData);
                    LoadChildren(configDictionary);
                }
            }

            // Runs whether or not Config was present. A hash refusal there skips only the custom
            // data, and Load still returns true.
            LoadChildCustomPersist(xmlConfig);

            CurrentFilename = filename;
            IsNew = false;
            // A freshly loaded file matches the disk, so the own flag is cleared.
            m_isDirty = false;
            m_interfaceHandler.UpdateChild();
            return true;
        }


        public int ModelNumber => IND_MODEL_NUMBER;

        /// <summary>
        /// Tries to read the firmware revision after connecting. Any error is swallowed, and the
        /// connection is always accepted.
        /// </summary>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
            }
            return true;
        }

        public int PreviousScreen { get; set; }

        public string ProgramPath { get; set; }

        /// <summary>
        /// Saves to the current file. A new, never-saved object throws FileNotFoundException and
        /// needs Save(filename) first.
        /// </summary>
        public bool Save()
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            if (IsNew)
            {
                throw new FileNotFoundException("Save requires a file name");
            }
            return Save(CurrentFilename);
        }

        /// <summary>
        /// The data is written to a temporary file, which is copied over the target only once
        /// complete, so a failure leaves an existing file in place. The writer and stream are
        /// closed in finally on every path. Any error is traced and returns false rather than
        /// throwing.
        /// </summary>
        public bool Save(string filename)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            var allOk = true;

            string tempFilename = null;
            FileStream fileStream = null;
            XmlTextWriter xmlWriter = null;
            try
            {
                tempFilename = Path.GetTempFileName();
                fileStream = new FileStream(tempFilename, FileMode.Create, FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(fileStream, Encoding.UTF8);

                var dataBuffer = new StringBuilder();

                // Concatenated in m_children order. This exact string feeds both the hash and the
                // Config element, so Load can verify it.
                foreach (IndicatorChildBase child in m_children)
                {
                    dataBuffer.Append(child.Save());
                }

                string allDataString = dataBuffer.ToString();

                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement(HEADER_ROOT);

                //Save overall version
                xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", Support.AppVersion);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", IndicatorName);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", SoftwareRevision);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                // Records the file name of the assembly that wrote the data; Load does not read it
                // back.
                xmlWriter.WriteAttributeString("value", Path.GetFileName(Assembly.GetExecutingAssembly().Location));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_HASH);
                xmlWriter.WriteAttributeString("value", GenerateHash(allDataString));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CODFile");
                xmlWriter.WriteAttributeString("value", ProgramPath);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(allDataString);
                xmlWriter.WriteEndElement();

                // Custom data is written inside the Indicator root, after Config.
                SaveChildCustomPersist(xmlWriter);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
                xmlWriter = null;
                // Overwrites the target only after the writer has written and closed the complete
                // document.
                File.Copy(tempFilename, filename, true);
                CurrentFilename = filename;
                IsNew = false;
                m_isDirty = false;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
                allOk = false;
            }
            finally
            {
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
                // On success the writer has already closed the stream, and closing it again is
                // harmless.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (tempFilename != null)
                {
                    try
                    {
                        File.Delete(tempFilename);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e);
                    }
                }
            }
            return allOk;
        }

        public string SoftwareRevision { get; set; } = string.Empty;

        public StreamFormatCollection StreamFormats { get; private set; }

        public ScaleDataCollection Scales { get; private set; }

        public SetpointCollection Setpoints { get; private set; }

        public TicketCollection Tickets { get; private set; }

        /// <summary>
        /// Reads the whole setup from the device, loads it into the sections and optionally beeps.
        /// The file name and the dirty flags are not changed.
        /// </summary>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (m_isInitialized == false)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // Reads the full setup, then for each input stream using an CYLEDEX2 device it appends
            // the device settings and samples as extra "name=value\r" lines. The combined text is
            // then parsed like a normal dump.
            string allData = indicatorComm.GetData("DUMPALL\r", 0, 500, false, true, Encoding.UTF8);
            var inputStreams = new List<string>();
            for (int port = 1; port <= MaxSerialPorts; port++)
            {
                // Matches the exact key and value text in the dump; port 3, for example, gives the
                // stream id PORT3.
                if (allData.Contains($"EDP.INPUT#{port}=CYLEDEX2"))
                {
                    inputStreams.Add($"PORT{port}");
                }
            }

            for(int tcpc = 1; tcpc <= MaxTcpClientConnections; tcpc++)
            {
                if (allData.Contains($"TCPC{tcpc}.INPUT=CYLEDEX2"))
                {
                    inputStreams.Add($"TCPC{tcpc}");
                }
            }

            foreach (var id in inputStreams)
            {
                // Tells the device to fetch the settings first, with a long fixed timeout, and
                // then dumps them.
                indicatorComm.SendCommand(@"SJ#" + id + ".GETFROMDEVICE", 0, 60000, 5, Encoding.UTF8);
                string idDumpAll = indicatorComm.GetData(@"SJ#" + id + ".DUMPALL", 0, 500, false, false, Encoding.UTF8).Replace("\n", string.Empty);
                foreach (string idSetting in idDumpAll.Split('\r'))
                {
                    if (!string.IsNullOrEmpty(idSetting))
                    {
                        // Each non-empty dump line is prefixed with the stream id, so 'A=5' from
                        // PORT3 becomes 'SJ#PORT3.A=5\r'.
                        string idSettingCommand = @"SJ#" + id + '.' + idSetting + '\r';
                        allData += idSettingCommand;
                    }
                }

                // Reads sixteen samples per stream, LC1 to LC16, with line breaks stripped; a
                // reply 'xyz\r\n' for LC1 on TCPC2 appends 'SJ#TCPC2.LC1.SAMPLE=xyz\r'.
                for(var i = 0; i < 16; i++)
                {
                    string sampleCommand = $@"SJ#{id}.LC{i + 1}.SAMPLE{'\r'}";
                    string data = indicatorComm.GetData(sampleCommand, 0, 500, false, true, Encoding.UTF8).Replace("\n", string.Empty).Replace("\r", string.Empty);
                    string sample = $"SJ#{id}.LC{i + 1}.SAMPLE" + '=' + data + '\r';

                    allData += sample;
                }
            }

            if (allData.Length > 0)
            {
                try
                {
                    // The firmware revision is refreshed before parsing. A failure is traced and
                    // rethrown to the caller.
                    LoadFirmwareRevision(indicatorComm);
                    LoadChildren(ParseConfigData(allData));
                    m_interfaceHandler.UpdateChild();
                }
                catch (Exception e) {
                    Trace.WriteLine(e.ToString());
                    throw;
                }
            }

            // Beeps even when the dump was empty and nothing was loaded.
            if (beepOnComplete)
            {
                SystemSounds.Beep.Play();
            }
        }

        /// <summary>
        /// Valid only after Initialize has created the interface handler.
        /// </summary>
        public Control UserInterfaceControl
        {
            get
            {
                return m_interfaceHandler.UserInterfaceControl;
            }
        }

        /// <summary>
        /// Drops the section list, disposes the sections and unhooks the handler. Once m_disposed
        /// is set, repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                m_children = null;
                HardwareCards.Dispose();
                HardwareCards = null;
                DigitalLoadCells.Dispose();
                DigitalLoadCells = null;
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
                JunctionBoxes.Dispose();
                JunctionBoxes = null;
                Scales.Dispose();
                Scales = null;
                SysSettings.Dispose();
                SysSettings = null;
                Setpoints.Dispose();
                Setpoints = null;
                Widgets.Dispose();
                Widgets = null;
                if (m_interfaceHandler != null)
                {
                    m_interfaceHandler.ChildChange -= InterfaceHandler_ChildChange;
                    m_interfaceHandler.Dispose();
                    m_interfaceHandler = null;
                }
                m_disposed = true;
            }
        }

        public WidgetCollection Widgets { get; private set; }

        public JunctionBoxCollection JunctionBoxes { get; private set; }

        /// <summary>
        /// Writes the import text of each section that implements IIRiteImport, in m_children
        /// order, followed by two fixed string constants. Errors are traced, not thrown.
        /// </summary>
        public void GenerateIncludeFile(string fileName)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    const int size = 32000;
                    var dataBuffer = new StringBuilder(size);

                    foreach (IndicatorChildBase child in m_children)
                    {
                        IIRiteImport iRiteImportChild = child as IIRiteImport;
                        if (iRiteImportChild != null)
                        {
                            dataBuffer.Append(iRiteImportChild.GetImportConfig());
                        }
                    }

                    // The name is left-aligned in 10 columns, so 'USBPRN' gets four trailing
                    // spaces before the colon.
                    dataBuffer.Append($"{"USBPRN",-10}: constant string := \"USBPRN\";");
                    dataBuffer.Append(Environment.NewLine);
                    dataBuffer.Append($"{"ADVPRN",-10}: constant string := \"ADVPRN\";");
                    dataBuffer.Append(Environment.NewLine);

                    var allDataString = dataBuffer.ToString();
                    writer.Write(allDataString);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }

        /// <summary>
        /// Sets the header values first, then creates the sections in this order. Any failure,
        /// including one inside a section, is rethrown as FileNotFoundException naming the
        /// template.
        /// </summary>
        private void CreateChildren()
        {
            var defaultXmlFile = Path.Combine(Support.AppPath, XML_FILENAME);
            try
            {
                m_children = new List<IndicatorChildBase>();

                var xmlDoc = new XmlDocument();
                xmlDoc.Load(defaultXmlFile);

                LoadMyData(xmlDoc);

                Scales = ScaleDataCollection.Create(xmlDoc, this);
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

                EthernetTcp = new EthernetTcpData(xmlDoc, this);
                m_children.Add(EthernetTcp);

                JunctionBoxes = JunctionBoxCollection.Create(xmlDoc, this);
                m_children.Add(JunctionBoxes);

                Setpoints = SetpointCollection.Create(xmlDoc, this);
                m_children.Add(Setpoints);

                Widgets = WidgetCollection.Create(xmlDoc, this);
                m_children.Add(Widgets);

                SysSettings = SystemSettingsData.Create(xmlDoc, this);
                m_children.Add(SysSettings);

                Tickets = TicketCollection.Create(xmlDoc, this);
                m_children.Add(Tickets);

                DigitalLoadCells = LoadCellDataCollection.Create(xmlDoc, this);
                m_children.Add(DigitalLoadCells);
            }
            catch (Exception e)
            {
                throw new FileNotFoundException("XML Data File is missing or corrupt", defaultXmlFile, e);
            }
        }

        /// <summary>
        /// Hashes the UTF-16 bytes of the text with SHA-1 and writes each of the 20 digest bytes as
        /// a decimal number followed by a space; bytes 10 and 255 begin '10 255 '. The loaders trim
        /// both sides because of that trailing space.
        /// </summary>
        private string GenerateHash(string contentString)
        {
            var unicodeEncoding = new UnicodeEncoding();
            byte[] hashBytes = unicodeEncoding.GetBytes(contentString);
            using (var sha1 = new SHA1Managed())
            {
                byte[] digest = sha1.ComputeHash(hashBytes);
                var finalString = new StringBuilder();
                foreach (byte b in digest)
                {
                    finalString.Append(b.ToString());
                    finalString.Append(" ");
                }
                return finalString.ToString();
            }
        }

        /// <summary>
        /// Returns the value of the first attribute whose name matches exactly, case included, or
        /// an empty string when the node or the attribute is missing.
        /// </summary>
        private static string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName)
        {
            XmlNode node = xmlDoc.SelectSingleNode(xpath);
            if (node?.Attributes != null)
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
        /// Forwards handler changes with this object as the sender and empty arguments.
        /// </summary>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            ChildObjectChange?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Skips all custom data unless a CustomHash element exists. The hash covers the Printers
        /// text; on a mismatch, LoadError's Continue decides, and with no subscriber the load
        /// proceeds. Each custom-persist section receives the whole combined text.
        /// </summary>
        private void LoadChildCustomPersist(XmlDocument xmlConfig)
        {
            var allOk = true;
            var xmlData = (XmlElement)xmlConfig.SelectSingleNode($"//{CUSTOM_DATA_ROOT}/{CUSTOM_HASH}");
            if (xmlData == null) {
                return;
            }
            var hashValue = xmlData.Attributes["value"].Value.Trim();
            xmlData = (XmlElement)xmlConfig.SelectSingleNode($"//{CUSTOM_DATA_ROOT}/{PRINTERS_TAG}");
            if (xmlData != null)
            {
                string configData = xmlData.InnerText;
                if (GenerateHash(configData).Trim() != hashValue)
                {
                    if (LoadError != null)
                    {
                        var eventArgs = new LoadErrorEventArgs { ErrorType = LoadErrors.HashValue };
                        LoadError(this, eventArgs);
                        allOk = eventArgs.Continue;
                    }
                }
                if (allOk)
                {
                    foreach (IChildCustomPersist child in m_children.OfType<IChildCustomPersist>())
                    {
                        child.CustomLoad(configData);
                    }
                }
            }
        }

        /// <summary>
        /// Hands the same dictionary to every section in a fixed order that differs from
        /// m_children. A new section must be added both here and in CreateChildren to be created
        /// and loaded.
        /// </summary>
        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            HardwareCards.Load(configDictionary);
            GeneralFeatures.Load(configDictionary);
            CommPorts.Load(configDictionary);
            EthernetTcp.Load(configDictionary);
            JunctionBoxes.Load(configDictionary);
            DigitalIo.Load(configDictionary);
            Database.Load(configDictionary);
            StreamFormats.Load(configDictionary);
            Scales.Load(configDictionary);
            FieldBus.Load(configDictionary);
            AnalogOut.Load(configDictionary);
            Setpoints.Load(configDictionary);
            Widgets.Load(configDictionary);
            Tickets.Load(configDictionary);
            SysSettings.Load(configDictionary);
            DigitalLoadCells.Load(configDictionary);
        }

        /// <summary>
        /// Leaves FirmwareRevision unchanged when the link is missing or closed, or when the reply
        /// is empty. Otherwise it strips line breaks and every 'VERSION' occurrence, so
        /// 'VERSION\r\nabc\r\n' gives 'abc'.
        /// </summary>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                string data = indicatorComm.GetData("VERSION", 0, true, false, Encoding.UTF8);
                if (data.Length > 0)
                {
                    FirmwareRevision = data.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
                }
            }
        }

        /// <summary>
        /// Reads the header values from the template; a missing node or attribute leaves an empty
        /// string.
        /// </summary>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            IndicatorName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            SoftwareRevision = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            CommVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            CommVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Turns 'name=value' lines into a dictionary. Line feeds are dropped, the text is split at
        /// carriage returns, and lines without '=' are ignored. The name is trimmed, and the value
        /// is kept as is after the first '='.
        /// </summary>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            string[] allLines = configData.Replace("\n", string.Empty).Split('\r');
            var configElements = new Dictionary<string, string>();
            var setpointIndex = string.Empty;
            var oldRevolutionLabel = Constants.RevolutionLabel;
            var oldVersionLabel = Constants.IndVersionLabel;

            foreach (string line in allLines)
            {
                int eqIndex = line.IndexOf(@"=", StringComparison.Ordinal);
                if (eqIndex != -1)
                {
                    string parmName = line.Substring(0, eqIndex).Trim();
                    string parmValue = line.Substring(eqIndex + 1);

                    // A SETPOINT line starts a suffix that is added to the following names until a
                    // HARDWARE line clears it. The lines 'SETPOINT=2', 'K=X' and 'HARDWARE=Y'
                    // store 'K#2'=X and 'HARDWARE'=Y, and the SETPOINT line itself is not stored.
                    if (parmName == PARM_FOLLOWING_SETPOINTS)
                    {
                        setpointIndex = string.Empty;
                    }

                    if (parmName == "SETPOINT")
                    {
                        setpointIndex = @"#" + parmValue;
                    }

                    else if (parmName == oldRevolutionLabel)
                    {
                        // Both version labels fill properties instead of dictionary entries.
                        OldRevolutionVersion = parmValue;          // Old Revolution Firmware Version
                    }

                    else if (parmName == oldVersionLabel)
                    {
                        SoftwareRevision = parmValue;              // Indicator Firmware Version
                    }
                    else
                    {
                        string fullParmName = parmName + setpointIndex;
                        // The first value of a repeated name wins, and later duplicates are
                        // dropped.
                        if (!configElements.ContainsKey(fullParmName))
                        {
                            configElements.Add(fullParmName, parmValue);
                        }
                    }
                }
            }
            return configElements;
        }

        /// <summary>
        /// Gathers CustomSave text from the sections found by interface name. With none, no
        /// CustomData element is written, so a later load skips custom data. Writer errors are
        /// traced, and Save carries on.
        /// </summary>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            var allData = new StringBuilder(32000);
            foreach (IndicatorChildBase child in m_children)
            {
                if (child.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    allData.Append(((IChildCustomPersist)child).CustomSave());
                }
            }
            try
            {
                if (allData.Length > 0)
                {
                    string allDataString = allData.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);

                    xmlWriter.WriteStartElement(CUSTOM_HASH);
                    xmlWriter.WriteAttributeString("value", GenerateHash(allDataString));
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement(PRINTERS_TAG);
                    xmlWriter.WriteString(allDataString);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine($"Error storing custom data: {e}");
            }
        }
    }
}
