/*
 * Holds the LaserLT indicator's configuration as three child sections and moves it between the
 * indicator, configuration files and the user interface. The constructor reads the definition XML
 * for model name, revision and verify settings, then builds the General, Comm and Formatting
 * children; their list order fixes the order of saving, printing and loading. Initialize must run
 * before most public members, because they check m_isInitialized and use the interface handler it
 * creates. Load, Import, Upload and Convert each turn CR-separated "label=value" text into a
 * dictionary, hand it to every child and refresh the UI. Save writes a header with a hash of the
 * children's text, then that text, then any custom child data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Specialized;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Communications.revlaserlt;
using EVTADOR.Revolution.revlaserlt.Formatting;
using EVTADOR.Revolution.revlaserlt.General;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revlaserlt
{

    /// <summary>
    /// Manages the configuration data for the Revolution LaserLT indicator.
    /// </summary>
    /// <remarks>
    /// All configuration data is maintained by reference components.  Only the 
    /// indicator has any knowledge of the commands and the file format.  All 
    /// save/retrieve operations are invoked by calls to this component.
    /// </remarks>
    public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
    {

        /// <summary>
        /// Element names that Save writes and Load reads back by XPath, such as //Indicator/Config;
        /// renaming one stops existing files from loading.
        /// </summary>
        const string CONFIG_DATA_TAG = "Config";
        const string CUSTOM_DATA_ROOT = "CustomData";
        const string CUSTOM_HASH = "CustomHash";
        const string DEFAULT_HELP_PATH = "en";
        const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        const string HEADER_HASH = "ConfigHash";
        const string HEADER_IND_MODEL = "IndicatorModel";
        const string HEADER_IND_VERSION = "IndicatorVersion";
        const string HEADER_REV_VERSION = "Revision";
        const string HEADER_ROOT = "Indicator";
        const string HELP_FILE_NAME = "LaserLT.chm";
        const int IND_MODEL_NUMBER = 1;
        const string PRINTERS_TAG = "Printers";


        /// The XML configuration file that defines the 
        /// LaserLT indicator.
        const string XML_FILENAME = "LaserLTstd.xml";

        /// <summary>
        /// Children in creation order General, Comm, Formatting; Dispose sets the list to null, so
        /// the indicator must not be used after disposal.
        /// </summary>
        List<IndicatorChildBase> m_children;
        bool m_disposed = false;
        InterfaceHandler m_interfaceHandler;
        /// <summary>
        /// Indicator-level dirty flag, combined with the children's flags by IsDirty; Import sets
        /// it so imported data counts as unsaved, while Load and a successful Save clear it.
        /// </summary>
        bool m_isDirty = false;
        /// <summary>
        /// Set only by Initialize; most public methods throw ApplicationException while it is
        /// false.
        /// </summary>
        bool m_isInitialized = false;
        // kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
        static Boolean Beep(Int32 freq, Int32 dur) { Console.Beep(freq, dur); return true; }

        public CommData CommChild
        {
            get;
            private set;
        }

        public string CommVerifyCommand
        {
            get;
            private set;
        } = string.Empty;

        public string CommVerifyPattern
        {
            get;
            private set;
        } = string.Empty;

        public string CurrentFilename
        {
            get;
            private set;
        } = string.Empty;

        /// <summary>
        /// Reports the file's creation time, not its last write time, in the current culture's
        /// format; a failure from the file system yields an empty string instead of an exception.
        /// </summary>
        public string FileDate
        {
            get
            {
                if (!this.IsNew)
                {
                    try
                    {
                        var dt = System.IO.File.GetCreationTime(this.CurrentFilename);
                        return dt.ToString();
                    }
                    catch
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return "Not saved";
                }
            }
        }

        /// <summary>
        /// Indicator Interface: Name of the current file.
        /// </summary>
        public string Filename
        {
            get { return this.CurrentFilename; }
            set { this.CurrentFilename = value; }
        }

        public string FirmwareRevision
        {
            get;
            set;
        }

        public FormattingData FormattingData
        {
            get;
            private set;
        }


        public GeneralData GeneralChild
        {
            get;
            private set;
        }

        public IParentComm GetParentCommReference
        {
            get
            {
                // The interface is looked up by name on the host form's runtime type; the result
                // is null when the form does not implement it, and the handler must already exist
                // from Initialize.
                var parent = m_interfaceHandler.ParentForm;

                if (parent.GetType().GetInterface("IParentComm") != null)
                    return (IParentComm)parent;

                else
                    return null;
            }
        }

        public string HelpFilePath
        {
            get
            {
                // Defaults to the file in the en folder; with a culture such as fr, the fr
                // folder's file is used instead when it exists.
                string retVal = string.Format("{0}{1}\\{2}", Support.AppPath, DEFAULT_HELP_PATH, HELP_FILE_NAME);

                if (File.Exists(string.Format("{0}\\{1}\\{2}", Support.AppPath, Application.CurrentCulture.TwoLetterISOLanguageName, HELP_FILE_NAME)))
                    retVal = string.Format("{0}{1}\\{2}", Support.AppPath, Application.CurrentCulture.TwoLetterISOLanguageName, HELP_FILE_NAME);

                return retVal;
            }
        }

        public bool IgnoreStreamCheck
        {
            get
            {
                return false;
            }
        }

        public bool IsDirty
        {
            get
            {
                bool retVal = false;

                // Every child is visited even after one reports dirty; the result is true if any
                // child or the indicator's own flag is set.
                m_children.ForEach((child) =>
                {
                    retVal = retVal || child.IsDirty;
                });

                return (retVal || this.m_isDirty);
            }
        }

        public string IndicatorName
        {
            get;
            private set;
        } = string.Empty;

        /// <summary>
        /// True until Load, Import or a successful Save; the parameterless Save refuses to run
        /// while it is true.
        /// </summary>
        public bool IsNew
        {
            get;
            private set;
        } = true;

        /// <summary>
        /// Filled by ParseConfigData when the dump carries the Revolution version label.
        /// </summary>
        public string OldRevolutionVersion
        {
            get;
            private set;
        } = string.Empty;

        public int ModelNumber
        {
            get
            {
                return IND_MODEL_NUMBER;
            }
        }

        /// <summary>
        /// Starts as the ModelRev version from the definition file and is replaced when parsed data
        /// carries the indicator-version label; Save writes it and Load compares the file's
        /// IndicatorVersion against it.
        /// </summary>
        public string SoftwareRevision
        {
            get;
            set;
        } = string.Empty;

        public Control UserInterfaceControl
        {
            get { return m_interfaceHandler.UserInterfaceControl; }
        }

        /// <summary>
        /// CreateChildren may throw FileNotFoundException; until a file is loaded or saved,
        /// CurrentFilename holds display text and IsNew stays true.
        /// </summary>
        public Indicator()
        {
            this.GeneralChild = null;
            this.CurrentFilename = "(New File)";
            this.CreateChildren();
        }


        public event ChildObjectChangeEventHandler ChildObjectChange;

        public event LoadErrorEventHandler LoadError;


        string IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!this.m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            var printData = new StringBuilder();

            // Concatenates in child order; every child is cast to IChildPrint, so each one must
            // implement it.
            this.m_children.ForEach((child) =>
            {
                printData.Append(((IChildPrint)child).GetPrintData(pc));
            });

            return printData.ToString();
        }

        void System.IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Determine if the indicator is currently in config mode.
        /// </summary>
        /// <param name="indicatorComm">Reference to the communications layer.</param>
        /// <returns>True if indicator is in config mode.</returns>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // Reads the GRADS value and writes the same value back, leaving the setting unchanged;
            // a rejected write is reported as config mode, and a disconnected indicator gives
            // false.
            if (indicatorComm.IsConnected)
            {
                var gradsStatus = indicatorComm.GetData("GRADS", true, true);
                return !indicatorComm.SendCommand("GRADS" + "=" + gradsStatus);
            }

            return false;
        }


        /// <summary>
        /// Create all child components based upon the XML file.
        /// </summary>
        void CreateChildren()
        {
            try
            {
                // Any failure while loading the definition or building a child is reported as a
                // single FileNotFoundException with a fixed message.
                m_children = new List<IndicatorChildBase>();
                var xmlDoc = new XmlDocument();

                // Load Indicator Specefic data
                xmlDoc.Load(Support.AppPath + XML_FILENAME);
                // Indicator-level values come from the same document and are read before any child
                // is built.
                this.LoadMyData(xmlDoc);


                // Create General Object
                this.GeneralChild = GeneralData.Create(xmlDoc, this);
                this.m_children.Add(this.GeneralChild);


                // Create Communication Child
                this.CommChild = CommData.Create(xmlDoc, this);
                this.m_children.Add(this.CommChild);


                // Create Formatting Child
                this.FormattingData = FormattingData.Create(xmlDoc, this);
                this.m_children.Add(this.FormattingData);
            }

            catch
            {
                throw new FileNotFoundException("XML Data File is missing or corrupt");
            }
        }


        /// <summary>
        /// Generate a hash string of the content.
        /// </summary>
        /// <param name="ContentString">Data string to be hashed</param>
        /// <returns>hash value</returns>        
        string GenerateHash(string ContentString)
        {
            // The UTF-16 little-endian bytes of the text are hashed with SHA-1, and each of the 20
            // hash bytes is written in decimal followed by a space, so bytes 7 and 200 become "7
            // 200 "; Load trims both hashes before comparing.
            var unic = new UnicodeEncoding();
            var contentBytes = unic.GetBytes(ContentString);

            using (var sha1 = new SHA1Managed())
            {
                var hashedBytes = sha1.ComputeHash(contentBytes);
                var strOut = new StringBuilder();
                Array.ForEach(hashedBytes, (b) => { strOut.Append(b.ToString()); strOut.Append(" "); });

                return strOut.ToString();
            }
        }


        /// <summary>
        /// Return the value of the Xpath and attribute passed in.
        /// </summary>
        /// <param name="Xpath">Xpath.</param>
        /// <param name="attrName">Attribute name for the value being returned.</param>
        /// <returns>Attribute's value or empty string.</returns>
        string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
        {
            // Only the first node matching the XPath is examined; both a missing node and a
            // missing attribute give an empty string.
            var node = xmlDoc.SelectSingleNode(Xpath);

            if (node != null && node.Attributes.Count > 0)
            {
                for (int i = 0; i < node.Attributes.Count; i++)
                {
                    var xnode = node.Attributes[i];

                    if (attrName == xnode.Name)
                        return xnode.Value;
                }
            }

            return string.Empty;
        }


        void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            // Forwards the handler's change notification with the indicator as sender, only when
            // someone has subscribed.
            if (this.ChildObjectChange != null)
                this.ChildObjectChange(this, new EventArgs());
        }

        /// <summary>
        /// Get the custom data stored in the specified document.
        /// </summary>
        /// <param name="xmlDoc">Document with the custom data.</param>
        /// <returns>True if success.</returns>
        bool LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            var retVal = false;

            try
            {
                var nodeCustomHash = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_HASH);
                var hashedData = nodeCustomHash.Attributes["value"].Value.Trim();

                if (nodeCustomHash == null)
                    return false;
            }

            catch
            {
                // No custom data
            }

            return retVal;
        }

        /// <summary>
        /// Iterate through each of the Revision LaserLT's children and process
        /// the Config data that it has been load with.
        /// </summary>
        /// <param name="configDictionary"></param>
        void LoadChildren(ListDictionary configDictionary)
        {
            // The same dictionary is passed to every child in list order.
            this.m_children.ForEach((child) => child.Load(configDictionary));
        }

        void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            // FirmwareRevision stays unchanged when there is no comm object, no connection or an
            // empty reply.
            if (indicatorComm != null)
            {
                if (indicatorComm.IsConnected)
                {
                    var firmwareComm = indicatorComm.GetData("VERSION", true);

                    if (firmwareComm.Length > 0)
                    {
                        // Carriage returns, line feeds and the word VERSION are removed anywhere
                        // in the reply, so "VERSION1.20\r\n" becomes "1.20", while "VERSION 1.20"
                        // keeps its leading space.
                        this.FirmwareRevision = firmwareComm.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
                    }
                }
            }
        }


        void LoadMyData(XmlDocument xmlDoc)
        {
            // A missing element or attribute leaves the property as an empty string, for example
            // an empty CommVerifyCommand when VerifyCommand is absent.
            this.IndicatorName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
            this.SoftwareRevision = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            this.CommVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            this.CommVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
        }


        ListDictionary ParseConfigData(string configData)
        {
            // Line feeds are dropped and carriage returns split lines, so "GRADS=5000\r\nUNITS=LB"
            // gives two lines; each splits at its first '=', with the label trimmed and the value
            // kept as is, and lines without '=' are skipped.
            var configLines = configData.Replace("\n", string.Empty).Split('\r');
            var LstDic = new ListDictionary();
            var OldRevVerLabel = Constants.RevolutionLabel;
            var OldRevIndLabel = Constants.IndVersionLabel;

            Array.ForEach(configLines, (txtLine) =>
            {
                var pos = txtLine.IndexOf("=");

                if (pos != -1)
                {
                    var parmLabel = txtLine.Substring(0, pos).Trim();
                    var parmValue = txtLine.Substring(pos + 1);

                    // The two revision labels are stored on the indicator rather than in the
                    // dictionary, so children never see them; the indicator-version label
                    // overwrites SoftwareRevision.
                    if (parmLabel == OldRevVerLabel)
                        this.OldRevolutionVersion = parmValue;

                    else if (parmLabel == OldRevIndLabel)
                        this.SoftwareRevision = parmValue;

                    else
                        LstDic.Add(parmLabel, parmValue);
                }
            });

            return LstDic;
        }

        void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            // First get the configuration data from any child
            // class that implements IChildCustomPersist into
            // one single buffer.
            var buffer = new StringBuilder(32000);

            this.m_children.ForEach((child) =>
            {
                // The interface is found by name on each child's type, and the custom text of all
                // such children is joined in list order.
                if (child.GetType().GetInterface("IChildCustomPersist") != null)
                    buffer.Append(((IChildCustomPersist)child).CustomSave());
            });


            // If any child was doing custom persistence, go ahead
            // and save it now at the end of the file.
            try
            {
                // Nothing is written when no child returns custom text; otherwise a CustomData
                // element holds a hash of the text and the text itself inside a Printers element,
                // and write errors are only traced so Save carries on.
                if (buffer.Length > 0)
                {
                    var customBuffer = buffer.ToString();

                    xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);

                    xmlWriter.WriteStartElement(CUSTOM_HASH);
                    xmlWriter.WriteAttributeString("value", this.GenerateHash(customBuffer));
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement(PRINTERS_TAG);
                    xmlWriter.WriteString(customBuffer);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }

            }

            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Error storing custom data: " + ex.ToString());
            }
        }

        /// <summary>
        /// Provides a "universal" conversion between the new and old configuration
        /// command set (format).

        /// Currently used to load indicator configurations with different names
        /// that are thought to be maintained with identical configuration commands.
        /// </summary>
        /// <param name="dumpAllData"></param>
        public void Convert(string dumpAllData)
        {
            if (!this.m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            // An empty dump is ignored; the file name, IsNew and the dirty flag are never touched
            // here.
            if (dumpAllData.Length > 0)
            {
                var configDictionary = ParseConfigData(dumpAllData);
                this.LoadChildren(configDictionary);
                this.m_interfaceHandler.UpdateChild();
            }
        }


        public void Dispose()
        {
            // Runs only once; it unhooks and disposes the interface handler that Initialize
            // created, together with the three children.
            if (!this.m_disposed)
            {
                this.m_children = null;

                this.GeneralChild.Dispose();
                this.GeneralChild = null;

                this.CommChild.Dispose();
                this.CommChild = null;

                this.FormattingData.Dispose();
                this.FormattingData = null;

                this.m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(this.InterfaceHandler_ChildChange);
                this.m_interfaceHandler.Dispose();
                this.m_interfaceHandler = null;

                this.m_disposed = true;
            }
        }


        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, System.Collections.Stack errorStack, bool msgOnComplete)
        {
            if (!this.m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            // Shown modally, so the call returns only after the download form closes; the caller's
            // errorStack and msgOnComplete are passed to the form.
            var frmDownload = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete);
            frmDownload.ShowDialog(parentForm);
        }


        public bool Import(string filename)
        {
            // A missing file throws, while any failure after this point returns false.
            if (!File.Exists(filename))
                throw new FileNotFoundException();

            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(filename);

                // Unlike Load, no revision, model or hash check is made; only the Config text is
                // read.
                var xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");

                var configData = xmlElement.InnerText;
                var configDictionary = this.ParseConfigData(configData);

                this.LoadChildren(configDictionary);
                this.LoadChildCustomPersist(xmlDoc);

                this.CurrentFilename = filename;
                this.IsNew = false;
                // Import leaves the indicator dirty, so the imported data is treated as unsaved.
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
        /// Initialize the indicator object.
        /// </summary>
        /// <param name="parentForm">Form that is hosting this component.</param>
        /// <param name="navigationHost">Passed in class that supports a navigation panel.</param>
        /// <param name="childHost">Control that serves as an area for Child UI.</param>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            this.m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
            // The flag is set last, after the handler exists and its change event is hooked.
            this.m_interfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(this.InterfaceHandler_ChildChange);

            this.m_isInitialized = true;
        }


        /// <summary>
        /// Load the configuration file and distribute the 
        /// commands to each of the child objects.
        /// </summary>
        /// <param name="filename">Complete path to file to be loaded.</param>
        /// <returns>True if success, false if failure.</returns>
        public bool Load(string filename)
        {
            if (!this.m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            if (!File.Exists(filename))
                throw new FileNotFoundException();


            var xmlDoc = new XmlDocument();
            bool cont = true;

            // Checks run in this order: application version, indicator version, model, then hash.
            // Each mismatch raises LoadError and the handler's Continue decides whether loading
            // goes on; with no handler attached, mismatches are ignored.
            xmlDoc.Load(filename);


            // Check revision
            #region Check Revolution Revision

            var xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision");
            // Header values are trimmed before comparison; a file lacking one of these elements
            // makes Load throw rather than return false.
            var fileRevision = xmlElement.Attributes["value"].Value.Trim();
            var ourRevision = Support.AppVersion;

            if (fileRevision != ourRevision)
            {
                if (this.LoadError != null)
                {
                    var le = new LoadErrorEventArgs();
                    le.ErrorType = LoadErrors.AssemblyVersion;
                    this.LoadError(this, le);
                    cont = le.Continue;
                }
            }

            #endregion

            if (!cont)
                return false;


            // Check indicator firmware revision
            #region Check Indicator Firmware Revision

            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");
            fileRevision = xmlElement.Attributes["value"].Value.Trim();
            // This value may already have been replaced by the indicator-version label from an
            // earlier parse.
            ourRevision = this.SoftwareRevision;

            if (fileRevision != ourRevision)
            {
                if (this.LoadError != null)
                {
                    var le = new LoadErrorEventArgs();
                    le.ErrorType = LoadErrors.IndicatorVersion;
                    this.LoadError(this, le);
                    cont = le.Continue;
                }
            }

            #endregion

            if (!cont)
                return false;


            // Check indicator model
            #region Check Indicator Model

            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel");

            var fileModel = xmlElement.Attributes["value"].Value.Trim();
            var currentModel = this.IndicatorName;


            if (fileModel != currentModel)
            {
                if (this.LoadError != null)
                {
                    var le = new LoadErrorEventArgs();
                    le.ErrorType = LoadErrors.IndicatorType;
                    this.LoadError(this, le);
                    cont = le.Continue;
                }
            }

            #endregion

            if (!cont)
                return false;


            // Check hash
            #region Check Hash

            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash");
            var goodHash = xmlElement.Attributes["value"].Value.Trim();


            xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
            var configData = xmlElement.InnerText;
            // The stored hash was made by Save from the same Config text, so any edit to that text
            // makes the hashes differ.
            var testHash = this.GenerateHash(configData).Trim();

            if (testHash != goodHash)
            {
                if (this.LoadError != null)
                {
                    var le = new LoadErrorEventArgs();
                    le.ErrorType = LoadErrors.HashValue;
                    this.LoadError(this, le);
                    cont = le.Continue;
                }
            }

            #endregion

            if (!cont)
                return false;


            // Get Standard data
            var configDictionary = this.ParseConfigData(configData);
            // Children are loaded only after every check has passed or been allowed to continue.
            this.LoadChildren(configDictionary);


            // Now get any custom data
            this.LoadChildCustomPersist(xmlDoc);



            this.CurrentFilename = filename;
            this.IsNew = false;
            // A successful load makes this file current and clean.
            this.m_isDirty = false;

            m_interfaceHandler.UpdateChild();

            return true;
        }

        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                // Any error while reading the firmware revision is swallowed, and the method
                // reports true in every case.
                this.LoadFirmwareRevision(indicatorComm);
            }

            catch (Exception)
            {
            }

            return true;
        }


        public bool Save()
        {
            if (!this.m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            // A document that has never been saved must go through Save(filename).
            if (this.IsNew)
                throw new FileNotFoundException("Save requires a file name");

            return Save(this.CurrentFilename);
        }

        public bool Save(string filename)
        {
            if (!this.m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            var retVal = false;

            FileStream writeStream = null;
            XmlTextWriter xmlWriter = null;

            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");

                // CreateNew fails if a temp file has reappeared since the deletion above;
                // FileShare.None keeps other processes out while it is written.
                writeStream = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
                xmlWriter = new XmlTextWriter(writeStream, System.Text.Encoding.UTF8);

                var buffer = new StringBuilder(32000);


                this.m_children.ForEach((child) =>
                {
                    // Each child's Save clears its dirty flag as it returns its text; the joined
                    // text becomes the Config element and the input to ConfigHash.
                    buffer.Append(child.Save());
                });


                var configurationData = buffer.ToString();


                // Get Formatted
                xmlWriter.Formatting = System.Xml.Formatting.Indented;

                // The document is declared standalone.
                xmlWriter.WriteStartDocument(true);


                // Write Header Info
                #region Header

                xmlWriter.WriteStartElement(HEADER_ROOT);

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
                xmlWriter.WriteAttributeString("value", Path.GetFileName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase));
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(HEADER_HASH);
                xmlWriter.WriteAttributeString("value", GenerateHash(configurationData));
                xmlWriter.WriteEndElement();

                #endregion


                // Add each child config
                xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(configurationData);
                xmlWriter.WriteEndElement();


                // Add anywhere data
                this.SaveChildCustomPersist(xmlWriter);


                // Done
                xmlWriter.WriteEndElement(); // </root> (End of LaserLT root)
                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
                // The writer is closed first so the temp file is complete and unlocked;
                // File.Replace swaps it over an existing file, and File.Move is used for a new
                // one.
                if (File.Exists(filename))
                    File.Replace(filename + ".tmp", filename, null);
                else
                    File.Move(filename + ".tmp", filename);


                this.CurrentFilename = filename;
                this.IsNew = false;
                this.m_isDirty = false;
                retVal = true;
            }

            finally
            {
                // Closing an already closed writer or stream has no effect; exceptions are not
                // caught, so Save either returns true or throws after this cleanup.
                if (xmlWriter != null)
                    xmlWriter.Close();

                if (writeStream != null)
                    writeStream.Close();
                // The temp file is removed only when the save did not complete, leaving any
                // earlier file untouched.
                if (!retVal && File.Exists(filename + ".tmp"))
                    File.Delete(filename + ".tmp");
            }

            return retVal;
        }


        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!this.m_isInitialized)
                throw new ApplicationException("This object is not initialized.");

            // DUMPALL returns the whole configuration; an empty reply changes nothing but still
            // beeps, and the file name, IsNew and dirty flag are never changed by an upload.
            var indicatorData = indicatorComm.GetData("DUMPALL", false);

            if (indicatorData.Length > 0)
            {
                this.LoadFirmwareRevision(indicatorComm);

                var tempDictionary = this.ParseConfigData(indicatorData);
                this.LoadChildren(tempDictionary);
                this.m_interfaceHandler.UpdateChild();
            }

            if (beepOnComplete)
                Beep(700, 800);
        }
    }
}
