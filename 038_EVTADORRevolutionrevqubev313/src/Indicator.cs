/*
 * Holds the full configuration of one indicator model as a tree of data children and moves it
 * between a defaults XML document, a saved XML file and a connected device. The constructor builds
 * the tree from the defaults document in the application folder. Initialize must then attach the
 * interface handler before Load, Save, Upload, DownloadAll or printing may run. Save
 * binary-serializes the private data holder to base64 and writes it with header elements and a
 * hash. Load reverses this after checking each header, and a LoadError handler decides whether
 * loading goes on. Upload fills the same tree from the device piece by piece, while dirty state
 * and print text are gathered from its Children list.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using System.Runtime.InteropServices;
using System.Collections;

namespace EVTADOR.Revolution.revqube.v313
{
    /// <summary>
    /// Every public data property reads through the single m_myData instance, so each yields null
    /// once Dispose has cleared it.
    /// </summary>
    public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
    {
        #region XML versioning constants

        /// <summary>
        /// These element names form the saved file's layout. Save writes them under the Indicator
        /// root, and Load finds them with XPath strings that spell out the same names, so renaming
        /// a constant alone stops existing files from loading.
        /// </summary>
        private const string CONFIG_DATA_TAG = "Config";

        /// <summary>
        /// This optional section comes after Config and is written only when some child returns
        /// custom data; it carries its own hash followed by the joined text.
        /// </summary>
        private const string CUSTOM_DATA_ROOT = "CustomData";

        private const string CUSTOM_HASH = "CustomHash";

        private const string DEFAULT_HELP_PATH = "en";

        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";

        private const string HEADER_HASH = "ConfigHash";

        private const string HEADER_IND_MODEL = "IndicatorModel";

        private const string HEADER_IND_VERSION = "IndicatorVersion";

        private const string HEADER_REV_VERSION = "Revision";

        private const string HEADER_ROOT = "Indicator";

        /// <summary>
        /// HelpFilePath joins this name to a language folder.
        /// </summary>
        private const string HELP_FILE_NAME = "cyledex_help.chm";

        private const int IND_MODEL_NUMBER = 0;

        /// <summary>
        /// These limits bound the loops in Upload and the index check in getBoardName;
        /// MaxTotalCells multiplies two of them, 5 × 8 = 40.
        /// </summary>
        private const int MAX_ANALOG_OUTPUTS = 1;

        private const int MAX_BOARDS = 5;

        private const int MAX_CELLS_PER_BOARD = 8;

        private const int MAX_CELLS_PER_PLATFORM = 16;

        private const int MAX_DIGITAL_IO = 8;

        private const int MAX_PLATFORMS = 4;

        private const int MAX_SYSTEMS = 4;

        private const string PRINTERS_TAG = "Printers";

        // API functions
        // kernel32.dll is absent under Mono; Console.Beep sounds the tone.
        private static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }

        #endregion

        #region cyleDex-specific resources

        /// <summary>
        /// getDefaultsXMLDoc loads this from the application folder, and construction fails without
        /// it.
        /// </summary>
        private const string XML_FILENAME = "cyleDex.v313.xml";

        /// <summary>
        /// LoadMyData fills this and the pattern below from the VerifyCommand and VerifyPattern
        /// attributes of the defaults document; they stay empty when those are absent.
        /// </summary>
        private string m_commVerifyCommand = String.Empty;

        private string m_commVerifyPattern = String.Empty;

        #endregion

        #region Member variables
        bool m_disposed = false;
        InterfaceHandler m_interfaceHandler;
        /// <summary>
        /// This flag is combined with the children's own flags in IsDirty, and a successful Load or
        /// Save clears it.
        /// </summary>
        bool m_isDirty = false;
        private bool m_isInitialized = false;
        /// <summary>
        /// This is the root of the data tree. CreateChildren builds it, Load replaces it wholesale
        /// through deserialization, and Dispose sets it to null.
        /// </summary>
        IndicatorData m_myData;
        private string m_Filename = String.Empty;
        /// <summary>
        /// This stays true until Load or Save(string) succeeds; FileDate and the parameterless Save
        /// depend on it.
        /// </summary>
        private bool m_isNew = true;
        private string m_ModelName = string.Empty;
        private string m_OldRevolutionVer = String.Empty;
        /// <summary>
        /// This is the model revision text from the defaults document. Load compares it with the
        /// saved IndicatorVersion, and it is parsed as an integer for the algorithm.
        /// </summary>
        private string m_SoftwareRev = String.Empty;
        #endregion

        #region Public properties
        public Algorithm Algorithm
        {
            get
            {
                if (m_myData == null)
                    return null;
                return m_myData.Algorithm;
            }
        }
        public AnalogOutputCollection AnalogOutputs
        {
            get
            {
                if (m_myData == null)
                    return null;
                return m_myData.AnalogOutputs;
            }
        }
        public CalibrationCollection Calibrations
        {
            get
            {
                if (m_myData == null)
                    return null;
                return m_myData.Calibrations;
            }
        }
        public CellCollection Cells
        {
            get
            {
                if (m_myData == null)
                    return null;
                return m_myData.Cells;
            }
        }
        /// <summary>
        /// This reads through the handler created by Initialize, so it needs Initialize to have
        /// run; the same holds for UserInterfaceControl.
        /// </summary>
        public IIndicatorComm Communications
        {
            get { return m_interfaceHandler.Communications; }
        }
        public string CommVerifyCommand
        {
            get { return m_commVerifyCommand; }
        }
        public string CommVerifyPattern
        {
            get { return m_commVerifyPattern; }
        }
        public Core Core
        {
            get
            {
                if (m_myData == null)
                    return null;
                return m_myData.Core;
            }
        }
        public string CurrentFilename
        {
            get { return m_Filename; }
        }
        public DigitalIOCollection DigitalIOs
        {
            get
            {
                if (m_myData == null)
                    return null;
                return m_myData.DigitalIOs;
            }
        }
        public string FileDate
        {
            get
            {
                DateTime dt;
                string ret;

                // A new object reports "Not saved". Otherwise the file's creation time is
                // formatted in the current culture, and any failure to read it yields an empty
                // string.
                if (!m_isNew)
                {
                    try
                    {
                        dt = File.GetCreationTime(m_Filename);
                        ret = dt.ToString();
                    }
                    catch
                    {
                        ret = string.Empty;
                    }
                }
                else
                    return ("Not saved");
                return ret;
            }
        }
        public string Filename
        {
            get { return m_Filename; }
            set { m_Filename = value; }
        }
        /// <summary>
        /// Gets/sets the firmware revision for this object instance.
        /// </summary>
        public string FirmwareRevision { get; set; }
        public string HelpFilePath
        {
            get
            {
                // The default is the help file in the en folder under the application path. If the
                // file also exists in a folder named for the current culture's two-letter code,
                // that path is returned, so a German culture with a de folder gets the de copy.
                string tmpStr = Support.AppPath + @"en\" + HELP_FILE_NAME;
                if (File.Exists(Support.AppPath + @"\" +
                    Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" +
                    HELP_FILE_NAME))
                {
                    tmpStr = Support.AppPath +
                        Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
                }
                return tmpStr;
            }
        }
        /// <summary>
        /// Gets a value indicating whether the check for stream availability should be utilized
        /// or unconditionally set to true (available).
        /// </summary>
        /// <remarks>
        /// Some devices don't support disabling and cannot be used with other devices. This
        /// property allows the framework to detect these types of devices and NOT perform
        /// the stream check and instead assume that stream is available.
        /// </remarks>
        public bool IgnoreStreamCheck
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the indicator name.
        /// </summary>
        public string IndicatorName
        {
            get { return m_ModelName; }
        }
        public bool IsDirty
        {
            get
            {
                bool ret = false;
                // With no data or an empty Children list the answer is false, and m_isDirty is not
                // consulted in that case.
                if (null == m_myData || null == m_myData.Children || m_myData.Children.Count == 0)
                    return false;
                foreach (DataChildBase dc in m_myData.Children)
                {
                    // This ORs every child's flag, so one dirty child makes the whole indicator
                    // dirty.
                    ret |= dc.IsDirty;
                }
                return ret || m_isDirty;
            }
        }
        /// <summary>
        /// Gets a flag indicating if this file is new.
        /// </summary>
        public bool IsNew
        {
            get { return m_isNew; }
        }
        public static int MaxAnalogOutputs
        {
            get { return MAX_ANALOG_OUTPUTS; }
        }
        public static int MaxBoards
        {
            get { return MAX_BOARDS; }
        }
        public static int MaxCellsPerBoard
        {
            get { return MAX_CELLS_PER_BOARD; }
        }
        public static int MaxCellsPerPlatform
        {
            get { return MAX_CELLS_PER_PLATFORM; }
        }
        public static int MaxDigitalIO
        {
            get { return MAX_DIGITAL_IO; }
        }
        public static int MaxPlatforms
        {
            get { return MAX_PLATFORMS; }
        }
        public static int MaxSystems
        {
            get { return MAX_SYSTEMS; }
        }
        public static int MaxTotalCells
        {
            get { return MAX_BOARDS * MAX_CELLS_PER_BOARD; }
        }
        public int ModelNumber
        {
            get { return IND_MODEL_NUMBER; }
        }
        public string OldRevolutionVersion
        {
            get { return m_OldRevolutionVer; }
        }
        public PlatformCollection Platforms
        {
            get
            {
                if (m_myData == null)
                    return null;
                return m_myData.Platforms;
            }
        }
        public string SoftwareRevision
        {
            get { return m_SoftwareRev; }
            set { m_SoftwareRev = value; }
        }
        public QubeSystemCollection Systems
        {
            get
            {
                if (null == m_myData)
                    return null;
                return m_myData.Systems;
            }
        }
        public Control UserInterfaceControl
        {
            get { return m_interfaceHandler.UserInterfaceControl; }
        }
        #endregion

        #region Public events
        public event ChildObjectChangeEventHandler ChildObjectChange;
        public event LoadErrorEventHandler LoadError;
        #endregion

        #region Constructors
        /// <summary>
        /// The default tree is built right away, so construction reads the defaults document and
        /// throws FileNotFoundException when that fails. The filename is only a display placeholder
        /// until Load or Save sets a real path.
        /// </summary>
        public Indicator()
        {
            m_Filename = "(New File)";

            CreateChildren();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Print text is concatenated from each child that implements IChildPrint, in Children
        /// order; CreateChildren sets that order as Core, Cells, Platforms, Systems, AnalogOutputs,
        /// DigitalIOs, Algorithm, Calibrations.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            StringBuilder csb = new StringBuilder(DataChildBase.MaxPrintLength);
            foreach (DataChildBase child in this.m_myData.Children)
            {
                // The interface is looked up by name, so children without it are skipped rather
                // than cast.
                if (child.GetType().GetInterface("IChildPrint") != null)
                {
                    IChildPrint cp = (IChildPrint)child;
                    csb.Append(cp.GetPrintData(pc));
                }
            }
            return csb.ToString();
        }
        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// The indicator counts as in configuration mode exactly when the link reports that it is
        /// not connected.
        /// </summary>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            if (indicatorComm.IsConnected)
                return false;

            return true;
        }

        /// <summary>
        /// Creates all of the children of the parent object cascading the
        /// creation of all of the objects in the data tree.
        /// </summary>
        void CreateChildren()
        {
            // The order of steps is required. LoadMyData must run before the algorithm is built
            // because m_SoftwareRev feeds it, and each collection receives those built before it:
            // Platforms take Cells, Systems take Platforms, DigitalIOs take both, and Calibrations
            // take Cells.
            try
            {
                // Read in the defaults
                m_myData = new IndicatorData();
                m_myData.Children = new DataChildBaseCollection();

                XmlDocument xmlDoc = Indicator.getDefaultsXMLDoc();

                LoadMyData(xmlDoc);

                // add the core data object
                m_myData.Core = Core.Create(xmlDoc);
                m_myData.Children.Add(m_myData.Core);

                // add the cell collection
                m_myData.Cells = CellCollection.Create(xmlDoc);
                m_myData.Children.Add(m_myData.Cells);

                // add the platform collection
                m_myData.Platforms = PlatformCollection.Create(xmlDoc, m_myData.Cells);
                m_myData.Children.Add(m_myData.Platforms);

                // add the system collection
                m_myData.Systems = QubeSystemCollection.Create(xmlDoc, m_myData.Platforms);
                m_myData.Children.Add(m_myData.Systems);

                // add the analog output collection
                m_myData.AnalogOutputs = AnalogOutputCollection.Create(xmlDoc);
                m_myData.Children.Add(m_myData.AnalogOutputs);

                // add the digital I/O collection
                m_myData.DigitalIOs = DigitalIOCollection.Create(xmlDoc, m_myData.Platforms,
                    m_myData.Systems);
                m_myData.Children.Add(m_myData.DigitalIOs);

                // add the algorithm object - parsed as an int (prevents problems)
                int tmpInt = 0;
                try
                {
                    tmpInt = int.Parse(m_SoftwareRev, CultureInfo.InvariantCulture);
                }
                catch
                {
                }
                m_myData.Algorithm = Algorithm.Create(xmlDoc, m_myData.Cells,
                    m_myData.Platforms, tmpInt);
                m_myData.Children.Add(m_myData.Algorithm);

                // add the calibration object
                m_myData.Calibrations = CalibrationCollection.Create(m_myData.Cells, xmlDoc);
                m_myData.Children.Add(m_myData.Calibrations);
            }
            catch
            {
                // Any failure while building, not only a missing file, surfaces as this exception
                // with a fixed message, and the original cause is dropped.
                throw new System.IO.FileNotFoundException("XML Data File is missing or corrupt.");
            }
        }
        /// <summary>
        /// Restores this object's data from the base 64 representation
        /// of its serialized byte stream.
        /// </summary>
        private void DeSerializeMyData(string base64Data)
        {
            MemoryStream ms = new MemoryStream();
            byte[] bB;

            /* serialization code */
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            
            try
            {
                // The decoded bytes are written into the stream, which is then rewound to position
                // 0 so Deserialize reads from the first byte.
                bB = System.Convert.FromBase64String(base64Data);
                ms.Write(bB, 0, bB.Length);
                ms.Position = 0;

                // need to use a surrogate that can instruct the deserializer to deserialize this
                // Revolution v3.1 object using this version of the Revolution assemblies
                bf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                bf.Binder = new Version312ToVersion313DeserializationBinder();

                // This replaces the whole tree, including its Children list, so references to the
                // previous Core, Cells and other parts no longer match this indicator.
                this.m_myData = (IndicatorData)bf.Deserialize(ms);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                // Errors are traced and then rethrown, so Load stops at a payload that cannot be
                // read.
                throw ex;
            }
            finally
            {
                // The stream is closed whether or not deserialization succeeded.
                if (ms != null)
                    ms.Close();
            }
        }
        /// <summary>
        /// The text's UTF-16 bytes are hashed with SHA-1, and each of the 20 hash bytes is written
        /// in decimal followed by a space, so bytes 7 and 200 give "7 200 ". Load trims both sides
        /// before comparing, so the trailing space does not matter there.
        /// </summary>
        private string GenerateHash(string ContentString)
        {
            // generate a hash from the content string
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] ba = ue.GetBytes(ContentString);

            using (SHA1Managed sha1 = new SHA1Managed())
            {
                byte[] hashBytes = sha1.ComputeHash(ba);
                StringBuilder hashSB = new StringBuilder();
                // this "silly" code inserts a space (and leaves one at the end)
                // this is done because of a bug that trims characters
                // from the end of the string.
                foreach (byte value in hashBytes)
                {
                    hashSB.Append(value.ToString());
                    hashSB.Append(" ");
                }
                return hashSB.ToString();
            }
        }
        /// <summary>
        /// Finds a specific value attribute in a tag in an XML Document
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="Xpath"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        private string GetAttributeValue(XmlDocument xmlDoc, string Xpath,
            string attrName)
        {
            // The first node the XPath selects is searched for the first attribute whose name
            // matches attrName exactly, case included. A missing node, a node without attributes
            // or no matching name all give an empty string.
            XmlNode xn = xmlDoc.SelectSingleNode(Xpath);
            if (xn != null && xn.Attributes.Count > 0)
            {
                for (int xi = 0; xi < xn.Attributes.Count; xi++)
                {
                    XmlAttribute xa = xn.Attributes[xi];
                    if (attrName == xa.Name)
                        return xa.Value;
                }
            }
            return String.Empty;
        }
        void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            // The handler's change notice is relayed to ChildObjectChange subscribers with this
            // indicator as the sender.
            if (ChildObjectChange != null)
                ChildObjectChange(this, new EventArgs());
        }
        /// <summary>
        /// Loads model specific data into member variables.
        /// </summary>
        void LoadMyData(XmlDocument xmlDoc)
        {
            // Each attribute falls back to an empty string, so a defaults file without ModelRev
            // leaves the revision empty and the algorithm receives 0.
            this.m_ModelName = this.GetAttributeValue(xmlDoc, @"//Revolution/ModelName", "Name");
            this.m_SoftwareRev = this.GetAttributeValue(xmlDoc, @"//Revolution/ModelRev", "Version");
            this.m_commVerifyCommand = this.GetAttributeValue(xmlDoc, @"//Revolution/VerifyCommand", "Value");
            this.m_commVerifyPattern = this.GetAttributeValue(xmlDoc, @"//Revolution/VerifyPattern", "Value");
        }
        /// <summary>
        /// CustomSave output is joined from every child that implements IChildCustomPersist, in
        /// Children order, and the CustomData section is written only when the result is not empty.
        /// </summary>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            StringBuilder sb = new StringBuilder(32000);
            foreach (DataChildBase child in this.m_myData.Children)
            {
                if (child.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    IChildCustomPersist cp = (IChildCustomPersist)child;
                    sb.Append(cp.CustomSave());
                }
            }

            try
            {
                if (sb.Length > 0)
                {
                    string sbs = sb.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_HASH);
                    // This hash is built the same way as ConfigHash, over the exact text written
                    // into Printers.
                    xmlWriter.WriteAttributeString("value", GenerateHash(sbs));
                    xmlWriter.WriteEndElement();// CUSTOM_HASH
                    xmlWriter.WriteStartElement(PRINTERS_TAG);
                    xmlWriter.WriteString(sbs);
                    xmlWriter.WriteEndElement(); // PRINTERS_TAG
                    xmlWriter.WriteEndElement(); // CUSTOM_DATA_ROOT
                }
            }
            catch (Exception ex)
            {
                // A write error is traced and swallowed, so Save still goes on to close the root
                // element and finish the document.
                Trace.WriteLine("Error storing custom data: " + ex.ToString());
            }
        }
        /// <summary>
        /// Serializes this object into a byte array based stream and
        /// returns the base 64 representation in a string.
        /// </summary>
        private string SerializeMyData()
        {
            MemoryStream ms = null;

            string rs = String.Empty;
            try
            {
                ms = new MemoryStream();

                // serialization code
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The Simple assembly style writes assembly names without full version details.
                bf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                bf.Serialize(ms, this.m_myData);

                // The base64 text becomes the content of the Config element, and Load reads it
                // back as InnerText.
                rs = System.Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                throw ex;
            }
            finally
            {
                if (ms != null)
                    ms.Close();
            }
            return (rs);
        }
        /// <summary>
        /// The defaults document is loaded fresh from the application path on every call;
        /// XmlDocument.Load throws when the file is missing or is not well-formed XML.
        /// </summary>
        internal static XmlDocument getDefaultsXMLDoc()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Support.AppPath + XML_FILENAME);
            return xmlDoc;
        }
        #endregion

        #region Public support methods and functions
        /// <summary>
        /// The argument is accepted and ignored.
        /// </summary>
        public void Convert(string dumpAllData)
        {
            // dummy routine
        }
        /// <summary>
        /// Releases un-managed resources and disposes of this object
        /// instance.
        /// </summary>
        public void Dispose()
        {
            // m_disposed guards this block, so a second call does nothing. It expects Initialize
            // to have run, since it unsubscribes from the handler created there and disposes it.
            if (!m_disposed)
            {
                // IndicatorData.Dispose disposes every part of the tree before the reference is
                // dropped.
                this.m_myData.Dispose();
                m_myData = null;

                this.m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
                m_interfaceHandler.Dispose(); m_interfaceHandler = null;

                this.m_disposed = true;
            }
        }

        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            // A modal DownloadForm is shown over parentForm with this indicator, the link and the
            // error stack, and the form is disposed when the dialog closes.
            using (DownloadForm df = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                df.ShowDialog(parentForm);
            }
        }
        public static string getBoardName(int boardIndex)
        {
            // Board indexes 0 to 4 map to the letters A to E. Anything outside 0 to MAX_BOARDS − 1
            // throws before the switch, so the default branch only serves index 4.
            if (boardIndex < 0 || boardIndex > (MAX_BOARDS - 1))
                throw new IndexOutOfRangeException("Board index out of allowable range.");

            switch (boardIndex)
            {
                case 0:
                    return ("A");
                case 1:
                    return ("B");
                case 2:
                    return ("C");
                case 3:
                    return ("D");
                default:
                    return ("E");
            }
        }
        public static string getShortBoardName(int boardIndex)
        {
            // The same range check applies, and the result is the same letter getBoardName returns
            // for that index.
            if (boardIndex < 0 || boardIndex > (MAX_BOARDS - 1))
                throw new IndexOutOfRangeException("Board index out of allowable range.");

            switch (boardIndex)
            {
                case 0:
                    return ("A");
                case 1:
                    return ("B");
                case 2:
                    return ("C");
                case 3:
                    return ("D");
                default:
                    return ("E");
            }
        }

        public bool Import(string Filename)
        {
            // This always throws.
            throw new NotSupportedException("Import is not supported in this module.");
        }

        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            // Until this runs, the methods that check m_isInitialized throw ApplicationException,
            // and Communications and UserInterfaceControl have no handler to read from.
            m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);

            m_isInitialized = true;
        }
        /// <summary>
        /// Loads the object instance from the specified xml data file.
        /// The load performs some versioning checks by searching for specific
        /// values in the XML file as defined by constants in the source code.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool Load(string filename)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            if (!File.Exists(filename))
                throw new FileNotFoundException();

            XmlDocument xmlDoc = new XmlDocument();
            bool loadokay = true;

            // XmlDocument.Load throws for XML that is not well-formed. The checks below expect the
            // header elements and value attributes that Save(string) writes.
            xmlDoc.Load(filename);

            //---------------------------------------------------------------
            // Check Revision 
            //---------------------------------------------------------------
            if (((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/Revision")))
                .Attributes["value"].Value.Trim() != Support.AppVersion)
            {
                // The saved Revision must equal the running application's version. Every check
                // here follows one pattern: on a mismatch LoadError fires, and the load stops with
                // false if a handler clears Continue. With no handler attached, the mismatch is
                // ignored and loading goes on.
                if (LoadError != null)
                {
                    LoadErrorEventArgs lea = new LoadErrorEventArgs();
                    lea.ErrorType = LoadErrors.AssemblyVersion;
                    LoadError(this, lea);
                    loadokay = lea.Continue;
                }
            }
            if (!loadokay)
                return (false);
            //---------------------------------------------------------------
            // Check Version
            //---------------------------------------------------------------
            if (((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion")))
                .Attributes["value"].Value.Trim() != m_SoftwareRev)
            {
                // IndicatorVersion is compared with m_SoftwareRev from the defaults document.
                if (LoadError != null)
                {
                    LoadErrorEventArgs lea = new LoadErrorEventArgs();
                    lea.ErrorType = LoadErrors.IndicatorVersion;
                    LoadError(this, lea);
                    loadokay = lea.Continue;
                }
            }
            if (!loadokay)
                return (false);
            //---------------------------------------------------------------
            // Check Model
            //---------------------------------------------------------------
            if (((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/IndicatorModel")))
                .Attributes["value"].Value.Trim() != this.IndicatorName)
            {
                // IndicatorModel is compared with the model name read from the defaults document.
                if (LoadError != null)
                {
                    LoadErrorEventArgs lea = new LoadErrorEventArgs();
                    lea.ErrorType = LoadErrors.IndicatorType;
                    LoadError(this, lea);
                    loadokay = lea.Continue;
                }
            }
            if (!loadokay)
                return (false);
            //---------------------------------------------------------------
            // Validate Data by checking data hashcode against generated hashcode
            //---------------------------------------------------------------
            string compare, data;
            // The stored hash is compared with a fresh hash of the Config text, so any change to
            // that payload raises a HashValue error.
            compare = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/ConfigHash")))
                .Attributes["value"].Value.Trim();
            data = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/Config")))
                .InnerText;
            if (GenerateHash(data).Trim() != compare)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs lea = new LoadErrorEventArgs();
                    lea.ErrorType = LoadErrors.HashValue;
                    LoadError(this, lea);
                    loadokay = lea.Continue;
                }
            }
            if (!loadokay) return (false);

            //---------------------------------------------------------------
            // Deserialize data and data
            //---------------------------------------------------------------
            DeSerializeMyData(data);

            // Only a numeric, nonzero SoftwareRevision overrides the module revision stored in the
            // loaded data; "abc" or "0" leaves the loaded value as it is.
            int xx = 0;
            try
            {
                xx = int.Parse(SoftwareRevision, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            if (xx != 0)
                this.m_myData.Algorithm.cyleDexModuleRevision = xx;

            // Clearing every dirty flag marks the tree as matching the file just read.
            this.m_myData.MarkAsNotDirty();

            m_Filename = filename;
            // The object now counts as saved, so FileDate reports this file and the parameterless
            // Save writes back to it.
            m_isNew = false;
            m_isDirty = false;
            // The handler refreshes the user interface for the replaced tree, which is one reason
            // Load needs Initialize.
            m_interfaceHandler.UpdateChild();

            return (true);
        }

        /// <summary>
        /// dummy function, always returns true
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns></returns>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            return true;
        }
        /// <summary>
        /// Saves the contents of this object instance and data directly
        /// to the last file name that was used in the load or save operations.
        /// If the object has never been saved, returns an exception due to
        /// the fact that the destination filename is unkown.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            // m_Filename holds the placeholder until Load or Save(string) has succeeded, so a new
            // object cannot be saved without a name.
            if (m_isNew)
                throw new FileNotFoundException("Save requires a file name");

            return Save(this.m_Filename);
        }
        /// <summary>
        /// Saves the contents of this object instance and data to the file
        /// specified. Performs some custom processing for the object childen that need to
        /// persist customized data.
        /// </summary>
        public bool Save(string filename)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            // ret becomes true only once the finished file is in place, and the finally block uses
            // it to delete a leftover .tmp file on any failure.
            bool ret = false;

            FileStream fStream = null;
            XmlTextWriter xmlWriter = null;

            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");
                // CreateNew with no sharing gives this call a fresh temporary file of its own; the
                // delete above removes one left by an interrupted save.
                fStream = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write,
                    FileShare.None);

                xmlWriter = new XmlTextWriter(fStream, Encoding.UTF8);

                // serialize my data into a string representation
                string data = this.SerializeMyData();

                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement(HEADER_ROOT);

                    // Header order is Revision, IndicatorModel, IndicatorVersion, ChildAssembly,
                    // ConfigHash, then Config. Load finds each element by name, not by position.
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
                    xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement(HEADER_HASH);
                    // The hash covers exactly the base64 text written into Config next.
                    xmlWriter.WriteAttributeString("value", GenerateHash(data));
                    xmlWriter.WriteEndElement();
                
                    xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                    xmlWriter.WriteString(data);
                    xmlWriter.WriteEndElement();

                    //check if children have custom printers and add them
                    SaveChildCustomPersist(xmlWriter);
                
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                // The writer is closed before the swap so the temporary file is fully flushed and
                // released; it was opened with no sharing.
                xmlWriter.Close();
                // File.Replace with a null backup name overwrites the existing file, and File.Move
                // handles the first save to a new name.
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);

                // State changes only after the file is in place, so a failed save leaves the
                // previous name and dirty flags unchanged.
                m_Filename = filename;
                m_myData.MarkAsNotDirty();
                m_isNew = false;
                m_isDirty = false;
                ret = true;
            }
            finally
            {
                // These closes cover the path where an exception skipped the close above.
                if (xmlWriter != null)
                    xmlWriter.Close();
                if (fStream != null)
                    fStream.Close();
                // A failed save removes its partial temporary file, and the original file stays
                // untouched.
                if (!ret && File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");
            }
            return (ret);
        }
        public void Upload(Form parent, IIndicatorComm indicatorComm,
            bool beepOnComplete)
        {
            if (!m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            // With no link or a closed one, nothing is read and no beep sounds.
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                try
                {
                    // If Core does not answer, the user can stop. Choosing No returns early, but
                    // the finally block still beeps when asked.
                    if (!m_myData.Core.GetFromIndicator(indicatorComm))
                    {
                        if (System.Windows.Forms.MessageBox.Show(
                            "The cyleDex did not respond to an upload command. Do you wish to attempt further upload commands?",
                             "Upload Error", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Board configuration is read before the cell loop, which asks Core for each
                    // board's cell count; a board reporting 0 cells contributes nothing.
                    this.m_myData.Core.GetBoardConfig(indicatorComm);

                    // upload cells
                    for (int bx = 0; bx < MAX_BOARDS; bx++)
                    {
                        for (int cx = 0; cx < m_myData.Core.getBoardCellCount(bx); cx++)
                        {
                            // getCell takes the cell index first and the board index second.
                            Cell tc = m_myData.Cells.getCell(cx, bx);
                            // Always verify
                            tc.Enabled = true; // force it to read config always
                            // Enabling the cell before the read ensures its configuration is
                            // fetched even if it was disabled.
                            tc.GetFromIndicator(indicatorComm);
                        }
                    }
                    // upload platforms
                    for (int px = 0; px < MAX_PLATFORMS; px++)
                    {
                        // Every platform, system, analog output and digital I/O slot up to its
                        // maximum is read, whatever is configured.
                        m_myData.Platforms.GetPlatform(px).GetFromIndicator(indicatorComm);
                    }
                    // upload systems
                    for (int sx = 0; sx < MAX_SYSTEMS; sx++)
                    {
                        m_myData.Systems.GetSystem(sx).GetFromIndicator(indicatorComm);
                    }
                    // upload analog outputs
                    for (int ax = 0; ax < MAX_ANALOG_OUTPUTS; ax++)
                    {
                        m_myData.AnalogOutputs.getAnalogOutput(ax).GetFromIndicator(indicatorComm);
                    }
                    // upload digital i/o's
                    for (int dx = 0; dx < MAX_DIGITAL_IO; dx++)
                    {
                        m_myData.DigitalIOs[dx].GetFromIndicator(indicatorComm);
                    }

                    // The algorithm is read last, after all the other parts.
                    this.m_myData.Algorithm.GetFromIndicator(indicatorComm);

                    // The interface is refreshed once after all reads. An exception from any read
                    // skips the refresh and propagates after the beep.
                    m_interfaceHandler.UpdateChild();
                }
                finally
                {
                    if (beepOnComplete)
                    {
                        // This sounds 700 Hz for 800 milliseconds.
                        Beep(700, 800);
                    }
                }
            }
        }
        #endregion

        #region Private classes
        /// <summary>
        /// All indicator data contained in an object that can be serialized
        /// to persistent storage/memory.
        /// </summary>
        [Serializable]
        private class IndicatorData: IDisposable
        {
            // child objects
            public Algorithm Algorithm;
            public AnalogOutputCollection AnalogOutputs;
            public CalibrationCollection Calibrations;
            public CellCollection Cells;
            /// <summary>
            /// This list holds the same objects as the named fields and drives printing, custom
            /// persistence and IsDirty.
            /// </summary>
            public DataChildBaseCollection Children;
            public Core Core;
            public DigitalIOCollection DigitalIOs;
            public PlatformCollection Platforms;
            public QubeSystemCollection Systems;

            /// <summary>
            /// The Children list is cleared first, and then every field is disposed, so each field
            /// must have been assigned.
            /// </summary>
            public void Dispose()
            {
                this.Children.Clear();
                this.Children = null;

                this.Cells.Dispose();
                this.Cells = null;

                this.Core.Dispose();
                this.Core = null;

                this.Platforms.Dispose();
                this.Platforms = null;

                this.Systems.Dispose();
                this.Systems = null;

                this.AnalogOutputs.Dispose();
                this.AnalogOutputs = null;

                this.DigitalIOs.Dispose();
                this.DigitalIOs = null;

                this.Algorithm.Dispose();
                this.Algorithm = null;

                this.Calibrations.Dispose();
                this.Calibrations = null;
            }
            /// <summary>
            /// Dirty flags are cleared on Core, the Algorithm and each item inside the collections;
            /// the Children list itself is not walked.
            /// </summary>
            public void MarkAsNotDirty()
            {
                this.Core.MarkAsNotDirty();
                this.Algorithm.MarkAsNotDirty();
                foreach (Cell c in this.Cells)
                {
                    c.MarkAsNotDirty();
                }
                foreach (Platform p in this.Platforms)
                {
                    p.MarkAsNotDirty();
                }
                foreach (QubeSystem s in this.Systems)
                {
                    s.MarkAsNotDirty();
                }
                foreach (AnalogOutput ao in this.AnalogOutputs)
                {
                    ao.MarkAsNotDirty();
                }
                foreach (DigitalIO dio in this.DigitalIOs)
                {
                    dio.MarkAsNotDirty();
                }
                foreach (Calibration cal in this.Calibrations)
                {
                    cal.MarkAsNotDirty();
                }
            }
        }
        #endregion
    }
}
