// From 030_EVTADORRevolutionrev680v1/src/Indicator.cs, namespace renamed: LoadChildAssembly creates it and no tracer part holds one; cut to the tracer's sections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.revtracerav2.v1.Base;
using EVTADOR.Revolution.revtracerav2.v1.Communications;
using EVTADOR.Revolution.revtracerav2.v1.DigitalIO;
using EVTADOR.Revolution.revtracerav2.v1.General;
using EVTADOR.Revolution.revtracerav2.v1.Navigation;
using EVTADOR.Revolution.revtracerav2.v1.Network;
using EVTADOR.Revolution.revtracerav2.v1.Scale;
using EVTADOR.Revolution.revtracerav2.v1.Stream;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revtracerav2.v1
{
    /// <summary>
    /// Main indicator class for the tracer AV2 indicator, version 1.
    /// </summary>
    public class Indicator : IDisposable, IChildPrint, IIndicator2, IIndicator
    {
        #region Declarations

        /// <summary>
        /// Configuration data tag.
        /// </summary>
        private const string CONFIG_DATA_TAG = "Config";

        /// <summary>
        /// The custom data.
        /// </summary>
        private const string CUSTOM_DATA = "Data";

        /// <summary>
        /// The custom data root.
        /// </summary>
        private const string CUSTOM_DATA_ROOT = "CustomData";

        /// <summary>
        /// Path for the help data
        /// </summary>
        private const string HELP_PATH = "en"; // this folder is for English and is the fall back if a better path is not found

        /// <summary>
        /// The header assembly name.
        /// </summary>
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";

        /// <summary>
        /// The header hash.
        /// </summary>
        private const string HEADER_HASH = "ConfigHash";

        /// <summary>
        /// The header ind model.
        /// </summary>
        private const string HEADER_IND_MODEL = "IndicatorModel";

        /// <summary>
        /// The header ind version.
        /// </summary>
        private const string HEADER_IND_VERSION = "IndicatorVersion";

        /// <summary>
        /// The header rev version.
        /// </summary>
        private const string HEADER_REV_VERSION = "Revision";

        /// <summary>
        /// The header root.
        /// </summary>
        private const string HEADER_ROOT = "Indicator";

        /// <summary>
        /// The name of the help file for this control
        /// </summary>
        private const string HELP_FILE_NAME = "TracerAV2Help.chm";

        /// <summary>
        /// The indicator model number.
        /// </summary>
        private const int IND_MODEL_NUMBER = 0;

        /// <summary>
        /// The XML filename
        /// </summary>
        private const string XML_FILENAME = "traceraV2.v1.xml";

        #endregion

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool Beep(int freq, int dur);

        #region Member Variables

        private List<IndicatorChildBase> m_children;

        /// <summary>
        /// The is disposed.
        /// </summary>
        private bool m_disposed;

        /// <summary>
        /// The m_interface handler.
        /// </summary>
        private InterfaceHandler m_interfaceHandler;

        /// <summary>
        /// The is dirty.
        /// </summary>
        private bool m_isDirty;

        /// <summary>
        /// The is initialized.
        /// </summary>
        private bool m_isInitialized;

        /// <summary>
        /// The m model number.
        /// </summary>
        private string m_modelNumber;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the comm verify command.
        /// </summary>
        public string CommVerifyCommand { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the comm verify pattern.
        /// </summary>
        public string CommVerifyPattern { get; private set; } = string.Empty;

        /// <summary>
        /// Gets a value indicating whether this file is new and has not been
        /// loaded or saved. No data loaded into a new <see cref="Indicator"/>
        /// object is considered to be dirty.
        /// </summary>
        public bool IsNew { get; private set; } = true;

        /// <summary>
        /// Gets or sets the software revision.
        /// </summary>
        public string SoftwareRevision { get; set; } = string.Empty;

        /// <summary>
        /// Gets the old revolution version.
        /// </summary>
        public string OldRevolutionVersion { get; private set; } = string.Empty;

        #endregion

        #region IIndicator Members

        public event ChildObjectChangeEventHandler ChildObjectChange;

        public event LoadErrorEventHandler LoadError;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Indicator"/> class.
        /// </summary>
        public Indicator()
        {
            CurrentFilename = "(New File)";
            // Children are built from the model XML during construction, before Initialize.
            CreateChildren();
        }

        #endregion

        #region Public Implemented Methods

        /// <summary>
        /// Receives a reference to object and returns data for a printout on the printer that uses the
        /// reference object.
        /// </summary>
        /// <param name="pc">The PC.</param>
        /// <returns>A string representing the data for a printer.</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
            {
                // Every public operation that touches the interface handler needs Initialize to
                // have run first.
                throw new ApplicationException("This object is not initialized.");
            }

            // Allocate a string builder to more safely collect the data
            var rval = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            // Loop the objects and add their printable data to the return string.
            foreach (IndicatorChildBase child in m_children)
            {
                rval.Append(((IChildPrint)child).GetPrintData(pc));
            }

            // Return the string
            return rval.ToString();
        }

        /// <summary>
        /// Disposes objects
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }
        #endregion

        /// <summary>
        /// Checks the connection to see if the indicator is in config mode
        /// </summary>
        /// <param name="indicatorComm">The indicator comm object to use</param>
        /// <returns>True if in config mode</returns>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // KNIX is expected to fail while the indicator is in config mode, so a false result
            // from SendCommand means config mode.
            return indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX");
        }

        #region Public Methods

        /// <summary>
        /// Converts the existing data
        /// </summary>
        public void Convert(string dumpAllData)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // An empty dump is ignored, so the current settings and option card stay as they are.
            if (dumpAllData.Length > 0)
            {
                Dictionary<string, string> dict = ParseConfigData(dumpAllData);
                LoadChildren(dict);
                m_interfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// Downloads all settings to the indicator.
        /// </summary>
        /// <param name="parentForm">The parent form.</param>
        /// <param name="indicatorComm"> </param>
        /// <param name="errorStack"> </param>
        /// <param name="msgOnComplete"> </param>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            using (var lodForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
            {
                lodForm.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Import file in either .rev (XML configuration package) or .txt file (plain dump)
        /// </summary>
        /// <param name="importFilename">Fully qualified import file name</param>
        /// <exception cref="FileNotFoundException">When the file can not be found</exception>
        /// <returns>Success of operation</returns>
        public bool Import(string importFilename)
        {
            if (!File.Exists(importFilename))
            {
                throw new FileNotFoundException();
            }

            XmlDocument xmlDoc = null;
            var cfgData = string.Empty;

            // The extension check ignores case. Any extension other than .rev or .txt leaves
            // cfgData empty, so the import parses nothing and still returns true.
            if (string.Compare(Path.GetExtension(importFilename), ".rev", true, CultureInfo.CurrentCulture) == 0)
            {
                // xml- complete package
                xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(importFilename);
                var xmlEle = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
                if (xmlEle != null)
                {
                    cfgData = xmlEle.InnerText;
                }
            }
            else if (string.Compare(Path.GetExtension(importFilename), ".txt", true, CultureInfo.CurrentCulture) == 0)
            {
                // ascii file
                cfgData = File.ReadAllText(importFilename);
            }

            // parse the dump all data
            Dictionary<string, string> config = ParseConfigData(cfgData);
            // Unlike Load, an import skips the revision, model and hash checks.
            LoadChildren(config);
            
            // load custom persist data
            if (xmlDoc != null)
            {
                LoadChildCustomPersist(xmlDoc);
            }

            // we do us the imported filename now
            CurrentFilename = importFilename;
            IsNew = false;
            // After an import the object is marked dirty, because the data did not come from a
            // file this object saved.
            m_isDirty = true;

            // tell the children to update
            m_interfaceHandler.UpdateChild();

            // return that we did finish importing
            return true;
        }

        /// <summary>
        /// Initializes the specified parent form.
        /// </summary>
        /// <param name="parentForm">The parent form.</param>
        /// <param name="navigationHost"> </param>
        /// <param name="childHost"> </param>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += InterfaceHandler_ChildChange;
            m_isInitialized = true;
        }

        /// <summary>
        /// Loads data from the specified XML file.
        /// Raises events as needed by the application.
        /// </summary>
        /// <param name="filename">The XML file fully qualified name.</param>
        /// <exception cref="FileNotFoundException">The file parameter was null, did not have
        /// a valid path or the file does not exist.</exception>
        /// <exception cref="Exception">Something very unexpected happened. Fortunately, the
        /// object should stay in a consistent state, so if the exception is caught and algorithmically
        /// handled, the control can continue to be used.</exception>
        /// <returns>Success of operation.</returns>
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
            XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
            bool cont = true;

            // load the XML for processing
            xmlDoc.Load(filename);

            // check the application revision
            XmlElement xmlEle = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision");
            // Each header check runs only when its element exists. The Attributes["value"] lookup
            // throws NullReferenceException if the element has no value attribute.
            if ((xmlEle != null) && (xmlEle.Attributes["value"].Value.Trim() != Support.AppVersion))
            {
                // tell whoever is listening
                if (LoadError != null)
                {
                    LoadErrorEventArgs lea = new LoadErrorEventArgs { ErrorType = LoadErrors.AssemblyVersion };
                    LoadError(this, lea);
                    // With no LoadError subscriber, cont stays true and every mismatch is accepted
                    // silently.
                    cont = lea.Continue;
                }
            }

            // canceled?
            if (!cont)
            {
                return false;
            }

            // check firmware version
            xmlEle = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");
            // This is compared against SoftwareRevision, which comes from the model XML or from
            // the last parsed dump, not against FirmwareRevision read from the device.
            if ((xmlEle != null) && (xmlEle.Attributes["value"].Value.Trim() != SoftwareRevision))
            {
                // tell whoever is listening
                if (LoadError != null)
                {
                    LoadErrorEventArgs lea = new LoadErrorEventArgs { ErrorType = LoadErrors.IndicatorVersion };
                    LoadError(this, lea);
                    cont = lea.Continue;
                }
            }

            // canceled?
            if (!cont)
            {
                return false;
            }

            // check indicator model
            xmlEle = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel");
            // IndicatorName comes from the ModelName attribute in the model XML file loaded at
            // construction.
            if ((xmlEle != null) && (xmlEle.Attributes["value"].Value.Trim() != IndicatorName))
            {
                // tell whoever is listening
                if (LoadError != null)
                {
                    LoadErrorEventArgs lea = new LoadErrorEventArgs { ErrorType = LoadErrors.IndicatorType };
                    LoadError(this, lea);
                    cont = lea.Continue;
                }
            }

            // canceled?
            if (!cont)
            {
                return false;
            }

            // get the configuration hash
            xmlEle = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash");
            if (xmlEle != null)
            {
                string fileHash = xmlEle.Attributes["value"].Value.Trim();
                xmlEle = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
                if (xmlEle != null)
                {
                    var cfgData = xmlEle.InnerText;
                    // The hash covers the Config text exactly as Save built it. Any edit to that
                    // text, even whitespace, raises FileChanged.
                    // If there is no ConfigHash element, the Config data is not loaded at all.
                    if (GenerateHash(cfgData).Trim() != fileHash)
                    {
                        // tell whoever is listening
                        if (LoadError != null)
                        {
                            LoadErrorEventArgs lea = new LoadErrorEventArgs { ErrorType = LoadErrors.HashValue };
                            LoadError(this, lea);
                            cont = lea.Continue;
                        }
                    }

                    // canceled?
                    if (!cont)
                    {
                        return false;
                    }

                    //  parse the dump all data
                    Dictionary<string, string> config = ParseConfigData(cfgData);
                    // Children are loaded only after every header check has passed, so a cancelled
                    // load leaves the current settings untouched.
                    LoadChildren(config);
                }
            }

            // send the addition loading to the children
            LoadChildCustomPersist(xmlDoc);

            //  we do us the filename now
            CurrentFilename = filename;
            IsNew = false;
            // A successful load marks this object clean. IsDirty still reports dirty if any child
            // says it is.
            m_isDirty = false;

            // tell the children to update
            m_interfaceHandler.UpdateChild();

            //  return that we did finish loading
            return true;
        }

        /// <summary>
        /// Performs any remaining verifications after communications 
        /// has been negotiated. This function gets called just before
        /// any communications are transferred to this object, but 
        /// after the other engineering software versions have had their 
        /// turn (i.e. verified everything is OK and being no other 
        /// engineering program will be interfering).
        /// </summary>
        /// <param name="indicatorComm">The indicator communications.</param>
        /// <returns></returns>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            // load the firmware revision
            try
            {
                LoadFirmwareRevision(indicatorComm);
            }
            catch
                (Exception)
            {
            }

            // This always returns true. A failure to read the firmware revision is ignored so that
            // connecting can still go ahead.
            return true;
        }

        /// <summary>
        /// Saves to the current file name.
        /// </summary>
        /// <exception cref="ApplicationException">The object has not been initialized.</exception>
        /// <exception cref="FileNotFoundException">Save requires a file name</exception>
        /// <returns>Whether the save got aborted.</returns>
        public bool Save()
        {
            if (!m_isInitialized)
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
        /// Saves the specified filename.
        /// </summary>
        /// <param name="filename">The filename to save to.</param>
        /// <exception cref="ApplicationException">The object has not been initialized.</exception>
        /// <returns>Whether the save got aborted.</returns>
        public bool Save(string filename)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            bool abort = false;
            FileStream fout = null;
            XmlTextWriter xtOut = null;
            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (File.Exists(filename + ".tmp"))
                {
                    File.Delete(filename + ".tmp");
                }
                fout = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
                xtOut = new XmlTextWriter(fout, Encoding.UTF8);

                // gather data from the children
                var sb = new StringBuilder(32000);
                foreach (IndicatorChildBase ic in m_children)
                {
                    sb.Append(ic.Save());
                }

                var allOfTheData = sb.ToString();

                // save
                xtOut.Formatting = Formatting.Indented;
                xtOut.WriteStartDocument(true);
                xtOut.WriteStartElement(HEADER_ROOT);
                // application revision
                xtOut.WriteStartElement(HEADER_REV_VERSION);
                xtOut.WriteAttributeString("value", Support.AppVersion);
                xtOut.WriteEndElement();
                // indicator model
                xtOut.WriteStartElement(HEADER_IND_MODEL);
                xtOut.WriteAttributeString("value", IndicatorName);
                xtOut.WriteEndElement();
                // indicator firmware version
                xtOut.WriteStartElement(HEADER_IND_VERSION);
                xtOut.WriteAttributeString("value", SoftwareRevision);
                xtOut.WriteEndElement();
                // application name
                xtOut.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xtOut.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
                xtOut.WriteEndElement();
                // hash code
                xtOut.WriteStartElement(HEADER_HASH);
                // The hash is computed over the exact string written into Config below. The two
                // must stay the same text or Load will report FileChanged.
                xtOut.WriteAttributeString("value", GenerateHash(allOfTheData));
                xtOut.WriteEndElement();
                // final version
                xtOut.WriteStartElement(CONFIG_DATA_TAG);
                xtOut.WriteString(allOfTheData);
                xtOut.WriteEndElement();

                // loop and ask for custum persist data
                SaveChildCustomPersist(xtOut);

                // done
                xtOut.WriteEndElement();
                xtOut.WriteEndDocument();
                xtOut.Close();
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);

                // we do have a file name now
                CurrentFilename = filename;
                IsNew = false;
                m_isDirty = false;
            }
            finally
            {
                if (xtOut != null)
                {
                    // Closing the writer also closes the underlying stream. The extra fout.Close
                    // is harmless because closing a FileStream twice does nothing.
                    xtOut.Close();
                }
                if (fout != null)
                {
                    fout.Close();
                }
            }

            // abort is never set to true, so a completed save always returns false. Failures come
            // out as exceptions.
            return abort;
        }

        /// <summary>
        /// Uploads the configuration from the indicator into this class.
        /// </summary>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }
            // ask the indicator for its data
            // NOTE: the 2 is because all commands end with a CR LF pair.

            var dumpAllCR = "DU" +
                               "MP" +
                               "AL" +
                               "L\r";
            // The 2 accounts for the CR LF pair that ends every reply.
            string dumpAll = indicatorComm.GetData(dumpAllCR, 2, false, true, Encoding.UTF8);
            // An empty reply leaves all settings and the option card as they were, but the beep
            // still sounds.
            if (dumpAll.Length > 0)
            {
                //  load the firmware revision
                LoadFirmwareRevision(indicatorComm);

                //  parse the dump all data
                Dictionary<string, string> config = ParseConfigData(dumpAll);
                LoadChildren(config);

                // tell the children to update
                m_interfaceHandler.UpdateChild();
            }

            if (beepOnComplete)
            {
                // Beep is the kernel32 tone call: 700 Hz for 800 ms. It blocks the calling thread
                // while the tone plays.
                // kernel32 exists on Windows only; elsewhere the console bell sounds.
                try { Beep(700, 800); } catch (TypeLoadException) { Console.Write('\a'); }
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the current filename.
        /// </summary>
        public string CurrentFilename { get; private set; }

        /// <summary>
        /// Gets or sets the firmware revision.
        /// </summary>
        public string FirmwareRevision { get; set; }

        /// <summary>
        /// Gets the path to the help file for this 
        /// <see cref="IRevolutionIndicator"/> 
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                //  first assume the default help file location
                var rval = Support.AppPath + HELP_PATH + @"\" + HELP_FILE_NAME;
                // The check is on AppPath plus a separator, but the path used is built without
                // one. The two agree only if AppPath already ends in a backslash, as the default
                // path assumes.
                if (File.Exists(Support.AppPath + @"\" + Application.CurrentCulture.TwoLetterISOLanguageName + @"\" + HELP_FILE_NAME))
                {
                    rval = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName + @"\" + HELP_FILE_NAME;
                }

                return rval;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to issue <see cref="ICommunications.StreamCheck()"/> after transmitting
        /// data.
        /// </summary>
        /// <value>If <see langword="true"/>, calls to <see cref="ICommunications.StreamCheck()"/> after data has
        /// been sent to the indicator will be ignored. In other words, this communications object will not check
        /// for a valid response from the indicator.</value>
        public bool IgnoreStreamCheck => false;

        /// <summary>
        /// Gets a value indicating whether this
        /// <see cref="Indicator"/> is dirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool rslt = false;

                foreach (var ic in m_children)
                {
                    // Every child is visited even after one is found dirty.
                    rslt = rslt || ic.IsDirty; // any dirty child makes this object dirty
                }

                return rslt || m_isDirty;
            }
        }


        /// <summary>
        /// Gets the model number.
        /// </summary>
        /// <value>The model number.</value>
        public int ModelNumber
        {
            get
            {
                // If ModelNbr is missing or not a number, this falls back to 0.
                if (int.TryParse(m_modelNumber, NumberStyles.Integer, CultureInfo.CurrentCulture, out int model))
                {
                    return model;
                }
                return IND_MODEL_NUMBER;
            }
        }

        /// <summary>
        /// Gets the user interface control.
        /// </summary>
        /// <value>The user interface control.</value>
        public Control UserInterfaceControl => m_interfaceHandler.UserInterfaceControl;

        #endregion

        #region Pubic Methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                // clear the child list
                m_children = null;
                // dispose the children
                GeneralFeatures = null;
                DigitalIo = null;
                CommPorts = null;
                Scale = null;
                // StreamFormats is the only child disposed here; the others are just released.
                StreamFormats.Dispose();
                EthernetTcp = null;
                // Dispose the interface handler
                if (m_interfaceHandler != null)
                {
                    m_interfaceHandler.ChildChange -= InterfaceHandler_ChildChange;
                    m_interfaceHandler.Dispose();
                    m_interfaceHandler = null;
                }
                
                m_disposed = true;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Create the child objects.
        /// </summary>
        private void CreateChildren()
        {
            // get the program path
            var programPath = Path.Combine(Support.AppPath, XML_FILENAME);
            try
            {
                // instance the list
                m_children = new List<IndicatorChildBase>();

                // now load my XML data
                var doc = new XmlDocument();
                // A missing or malformed model XML makes the constructor throw
                // FileNotFoundException, with the real cause kept as the inner exception.
                doc.Load(programPath);

                // load my own information
                LoadMyData(doc);

                // create the scale data
                Scale = new ScaleData(doc, this);
                // The order in which children are added sets the order of print data, save text,
                // include text and custom data. Load order is fixed separately in LoadChildren.
                m_children.Add(Scale);

                // create the general feature data data
                GeneralFeatures = new GeneralData(doc, this);
                m_children.Add(GeneralFeatures);

                // create the digital data data
                DigitalIo = new DigitalIO.DigitalIO(doc, this);
                m_children.Add(DigitalIo);

                // create the comm ports
                CommPorts = new CommPortCollection(doc, this);
                m_children.Add(CommPorts);

                // create the exchange output data
                StreamFormats = StreamFormatCollection.Create(doc, this);
                // StreamFormats comes from a factory method rather than a constructor.
                m_children.Add(StreamFormats);

                // create the Ethernet/TCP data
                EthernetTcp = new EthernetTCPData(doc, this);
                m_children.Add(EthernetTcp);
            }
            catch (Exception xcp)
            {
                throw new FileNotFoundException("XML Data File is missing or corrupt", programPath, xcp);
            }
        }

        /// <summary>
        /// Generates the hash.
        /// </summary>
        /// <param name="contentString">The content string.</param>
        /// <returns></returns>
        private string GenerateHash(string contentString)
        {
            // UnicodeEncoding gives UTF-16 little-endian bytes. Changing the encoding would make
            // every saved ConfigHash stop matching.
            var encoding = new UnicodeEncoding();
            byte[] cs = encoding.GetBytes(contentString);
            using (var hashstring = new SHA1Managed())
            {
                byte[] hash = hashstring.ComputeHash(cs);
                var rval = new StringBuilder();

                foreach (var b in hash)
                {
                    // Each byte is appended as a decimal number followed by a space, for example
                    // bytes 10 and 255 become "10 255 ". Load trims both sides before comparing,
                    // because the trailing space survives the attribute round trip only untrimmed.
                    rval.Append(b);
                    rval.Append(" ");
                }
                return rval.ToString();
            }
        }

        /// <summary>
        /// Gets the value of the specified XML attribute.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="xpath">The xpath.</param>
        /// <param name="attrName">Name of the attr.</param>
        /// <returns>Attribute's value or an empty string.</returns>
        private string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName)
        {
            // locate the node
            XmlNode xmlEle = xmlDoc.SelectSingleNode(xpath);

            // locate the attribute
            if (xmlEle?.Attributes != null && xmlEle.Attributes.Count > 0)
            {
                for (var lp = 0; lp < xmlEle.Attributes.Count; lp++)
                {
                    XmlAttribute attr = xmlEle.Attributes[lp];
                    if (attrName == attr.Name)
                    {
                        return attr.Value;
                    }
                }
            }

            // not found
            return string.Empty;
        }

        /// <summary>
        /// Handles the ChildChange event of the InterfaceHandler control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            ChildObjectChange?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Loads any custom data that has to be persisted.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        /// <returns><see langword="true" /> if there was custom data, false if not.</returns>
        private bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            var rval = false;

            //  select the custom data string.
            var custNode = (XmlElement)xmlDoc.SelectSingleNode("//CustomData/Data");
            if (custNode != null)
            {
                // Every custom-persist child receives the same whole Data block and must pick out
                // its own part.
                var dumpAll = custNode.InnerXml;
                //  tell the children
                foreach (IndicatorChildBase child in m_children)
                {
                    // The interface is looked up by name only, so any interface called
                    // IChildCustomPersist matches here.
                    if (child.GetType().GetInterface("IChildCustomPersist") != null)
                    {
                        // rval reflects only the last child that loaded custom data, not all of
                        // them.
                        rval = ((IChildCustomPersist)child).CustomLoad(dumpAll);
                    }
                }
            }

            return rval;
        }

        /// <summary>
        /// Tells each of the child objects to load their configurations
        /// </summary>
        /// <param name="configDictionary">The configuration dictionary.</param>
        private void LoadChildren(Dictionary<string, string> configDictionary)
        {
            // This fixed order differs from the order children were added. Children that read
            // shared keys depend on which ones have already loaded.
            GeneralFeatures.Load(configDictionary);
            CommPorts.Load(configDictionary);
            DigitalIo.Load(configDictionary);
            Scale.Load(configDictionary);
            StreamFormats.Load(configDictionary);
            EthernetTcp.Load(configDictionary);
        }

        /// <summary>
        /// Loads the firmware revision.
        /// </summary>
        /// <param name="indicatorComm">The indicator comm object to use</param>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            // ask the indicator
            if (indicatorComm?.IsConnected == true)
            {
                // This runs only when the comm object is non-null and connected. Otherwise
                // FirmwareRevision keeps its earlier value.
                string data = indicatorComm.GetData("VERSION", true, true); 
                if (data.Length > 0)
                {
                    // Line endings and the echoed "VERSION" word are removed, leaving only the
                    // revision text.
                    FirmwareRevision = data.Replace("\n", string.Empty).Replace("\r", string.Empty)
                        .Replace("VERSION", string.Empty);
                }
            }
        }

        /// <summary>
        /// Loads my data.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            // load my name
            IndicatorName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");

            // load my model number
            m_modelNumber = GetAttributeValue(xmlDoc, "//Revolution/ModelNbr", "Number");

            // load my revision
            SoftwareRevision = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");

            // get my communications verification command
            CommVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");

            // get my communications verification pattern
            CommVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }

        /// <summary>
        /// Parses the configuration data.
        /// </summary>
        /// <param name="configData">The config data.</param>
        /// <returns>returns the config data in an easy to work with Dictionary</returns>
        private Dictionary<string, string> ParseConfigData(string configData)
        {
            // split the config data in to lines
            string[] datalines = configData.Replace("\n", string.Empty).Split('\r');

            // define some temp variables
            var rsl = new Dictionary<string, string>();
            var oldRevolucionLable = Constants.RevolutionLabel;
            var oldIndVersionLabel = Constants.IndVersionLabel;
            
            // process every line
            foreach (string line in datalines)
            {

                // find the = sign
                var equalSignIndex = line.IndexOf("=", StringComparison.Ordinal);
                if (equalSignIndex != -1)
                {
                    // split on the = sign
                    var designator = line.Substring(0, equalSignIndex).Trim();
                    var parmData = line.Substring(equalSignIndex + 1);

                    if (designator == oldRevolucionLable) // bogus indicator version
                    {
                        // Version label lines are consumed here and not added to the dictionary,
                        // so children never see them.
                        OldRevolutionVersion = parmData;
                    }
                    else if (designator == oldIndVersionLabel) // bogus indicator version
                    {
                        // A dump that carries the version label overwrites SoftwareRevision, which
                        // Load compares against the file's IndicatorVersion and Save writes into
                        // the header.
                        SoftwareRevision = parmData;
                    }
                    else
                    {
                        // add the line to the dictionary
                        Trace.WriteLine("Done: " + designator + " | " + parmData);
                        // Dictionary.Add throws ArgumentException on a duplicate key, so a
                        // repeated designator stops the whole parse. Lines without "=" never
                        // reach this point and are dropped silently.
                        rsl.Add(designator, parmData);
                    }
                }
            }

            return rsl;
        }

        /// <summary>
        /// Saves any custom data that has to be persisted.
        /// </summary>
        /// <param name="xmlWriter">The XML writer.</param>
        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            var dumpAll = new StringBuilder(32000);

            //  add any children custom data
            foreach (IndicatorChildBase child in m_children)
            {
                if (child.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    dumpAll.Append(((IChildCustomPersist)child).CustomSave());
                }
            }

            // write it out
            try
            {
                if (dumpAll.Length > 0)
                {
                    var dataToWrite = dumpAll.ToString();
                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
                    xmlWriter.WriteStartElement(CUSTOM_DATA);
                    // WriteRaw writes the children's text without escaping, so it must already be
                    // well-formed XML or the file will not load. Load reads it back with InnerXml.
                    xmlWriter.WriteRaw(dataToWrite);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            catch (Exception xcp)
            {
                // A failure while writing custom data is only traced. The rest of the save goes
                // ahead, and the file may not be valid XML.
                Trace.WriteLine("Error storing custom data: " + xcp);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the comm ports.
        /// </summary>
        /// <value>
        /// The comm ports.
        /// </value>
        public CommPortCollection CommPorts { get; private set; }
        
        /// <summary>
        /// Gets the digital IO.
        /// </summary>
        /// <value>
        /// The digital IO.
        /// </value>
        public DigitalIO.DigitalIO DigitalIo { get; private set; }

        /// <summary>
        /// Gets the Ethernet data.
        /// </summary>
        /// <value>
        /// The Ethernet data.
        /// </value>
        public EthernetTCPData EthernetTcp { get; private set; }

        /// <summary>
        /// Gets the file creation date.
        /// </summary>
        /// <value>The file creation date.</value>
        public string FileDate
        {
            get
            {
                // default to not saved
                string rval;

                // only if we have been saved
                if (!IsNew)
                {
                    // get the file's creation date
                    try
                    {
                        // Despite the variable name, this reads the creation time, and any failure
                        // gives an empty string.
                        var lastWrite = File.GetCreationTime(CurrentFilename);
                        rval = lastWrite.ToString(CultureInfo.CurrentCulture);
                    }
                    catch
                    {
                        // file is gone or other issue - don't want to bother the end user - oh well
                        rval = string.Empty;
                    }
                }
                else
                {
                    return "Not saved";
                }

                // return the date and time
                return rval;
            }
        }

        /// <summary>
        /// Gets or sets the filename to save to.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename
        {
            get => CurrentFilename;

            set => CurrentFilename = value;
        }

        /// <summary>
        /// Gets the general features.
        /// </summary>
        /// <value>The general features.</value>
        public GeneralData GeneralFeatures { get; private set; }
        
        /// <summary>
        /// Gets the name of the indicator.
        /// </summary>
        /// <value>The name of the indicator.</value>
        public string IndicatorName { get; private set; }

        /// <summary>
        /// Gets the scale.
        /// </summary>
        /// <value>The scale.</value>
        public ScaleData Scale { get; private set; }

        /// <summary>
        /// Gets the stream formats.
        /// </summary>
        /// <value>The stream formats.</value>
        public StreamFormatCollection StreamFormats { get; private set; }

        #endregion
    }
}
