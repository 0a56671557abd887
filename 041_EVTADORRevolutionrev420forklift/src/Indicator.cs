// From 068_EVTADORRevolutionrev420v313/src/Indicator.cs, namespace renamed; its one child is the comm ports.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using RevLibrary = EVTADOR.Revolution.rev420.forklift; // Support is this module's own

namespace EVTADOR.Revolution.rev420.forklift
{
	// -----------------------------------------------------------------------------------------
	//                                     Class Indicator
	// -----------------------------------------------------------------------------------------
	/// <summary>
	/// This class provides all of the high-level capability needed to configure
	/// an indicator
	/// </summary>
	public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
	{
	    #region Event Handling ------------------------------------------------------------------

	    /// <summary>
	    /// Fired when ever a child objects PropertyChanged event is fired 
	    /// </summary>
	    public event ChildObjectChangeEventHandler ChildObjectChange;

        #endregion
        #region Instance and XML Constants ------------------------------------------------------


        // Numeric Constants
        /// <summary>
        /// Indicator model number returned from the GET IMODNUM command
        /// </summary>
		private const int IND_MODEL_NUMBER = 420;

        /// <summary>
        /// Initial capacity of the child object collection
        /// </summary>
        private const int CHILD_COLLECTION_STARTING_SIZE = 10;

	    // String Constants
        private const string DEFAULT_HELP_PATH = "en";
        private const string XML_FILENAME = "420forklift.xml";
        private const string HELP_FILE_NAME = "420Help.chm";

		// Other constants
		private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";


        // File header tags
        private const string HEADER_ROOT = "Indicator";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string CONFIG_DATA_TAG = "Config";

        // Custom data tags
        private const string CUSTOM_DATA_ROOT = "CustomData";
        private const string CUSTOM_HASH = "CustomHash";
        private const string PRINTERS_TAG = "Printers";


	    #endregion
        #region Private Data --------------------------------------------------------------------

        //
	    // Child objects
        //
        private ArrayList           m_Children;
        private CommData            m_Comm;


		//
		// Private instance vars
		//
	    private string m_commVerifyCommand = string.Empty;
	    private string m_commVerifyPattern = string.Empty;
        private string m_Filename = string.Empty;
        private InterfaceHandler m_InterfaceHandler;
        private bool m_isDirty = false;

        private bool m_isInitialized = false;
        private bool m_isNew = true;
        private string m_ModelName = string.Empty;
        private string m_SoftwareRev = string.Empty;

        // kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
		private static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; } // Used to beep on download/extract complete

		#endregion
		
		#region Constructor ---------------------------------------------------------------------
		
		public Indicator()
		{
			m_Filename = "(New File)";
			CreateChildren();
		}

        #endregion
        #region File format exceptions ----------------------------------------------------------

        /// <summary>
        /// An event that notifies when errors are encountered that go beyond validation
        /// </summary>
        public event LoadErrorEventHandler LoadError;

        #endregion
        #region IChildPrint members -------------------------------------------------------------

        /// <summary>
        /// Collects the print data of all child objects
        /// </summary>
        /// <param name="pc">Print controller requesting the data</param>
        /// <returns>Combined print data of the child objects</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Print data is gathered from the children, which are created in the constructor but
            // not usable until Initialize has attached the interface handler.
            if (!m_isInitialized) { throw new ApplicationException("This object is not initialized."); }

            // The starting capacity only sizes the buffer; the combined output may grow past it.
            StringBuilder printData = new StringBuilder(m_Comm.MaxPrintLength);
            // The one child is the comm ports.
            foreach (IndicatorChildBase child in m_Children)
            {
                printData.Append(((IChildPrint)child).GetPrintData(pc));
            }
            return printData.ToString();
        }

        #endregion
        #region IDisposable members -------------------------------------------------------------

        private bool m_disposed;

	    // Dispose pattern implementation
		void IDisposable.Dispose()
		{
			Dispose();
		}

		/// <summary>
		/// Repeated calls do nothing once m_disposed is set. Every child is disposed, so this must
		/// not run before CreateChildren has set all of them.
		/// </summary>
		public void Dispose()
		{
			if (!m_disposed)
			{
                m_Children = null;

			    // Dispose all owned objects
                m_Comm.Dispose();
			    m_Comm      = null;

                // Release the user interface
			    m_InterfaceHandler.ChildChange -= this.InterfaceHandler_ChildChange;
                m_InterfaceHandler.Dispose();
				m_InterfaceHandler = null;

				m_disposed = true;
			}
		}
		
		#endregion
		#region Indicator OBJECT MEMBERS --------------------------------------------------------

        /// <summary>
        /// Converts a string returned from a GET DUMPALL command and loads it into
        /// the child objects
        /// </summary>
        /// <param name="dumpAllData">String returned from GET DUMPALL</param>
        public void Convert(string dumpAllData)
        {
            if (!m_isInitialized) { throw new ApplicationException("This object is not initialized."); }

            // An empty dump is ignored, and the current children and user interface stay as they
            // were.
            if (dumpAllData.Length > 0)
            {
                ListDictionary dictionary = ParseConfigData(dumpAllData);
                // Children must be loaded before UpdateChild so the controls show the new values.
                LoadChildren(dictionary);
                this.m_InterfaceHandler.UpdateChild();
            }
        }

        /// <summary>
        /// Downloads all configuration data to the indicator
        /// </summary>
        /// <param name="parentForm">Form executing the download</param>
        /// <param name="indicatorComm">IndicatorComm interface to the indicator</param>
        /// <param name="errorStack">DownloadErrorHandler stack</param>
        /// <param name="msgOnComplete">Flag indicating whether or not to display a form when the download completes</param>
        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, System.Collections.Stack errorStack, bool msgOnComplete)
        {
            if (!m_isInitialized) { throw new ApplicationException("This object is not initialized."); }

            // The dialog is modal, so this call returns only once the download form closes.
            using (DownloadForm downloadForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
                downloadForm.ShowDialog(parentForm);
        }

        /// <summary>
        /// Imports the configuration data of the given file without checking its header
        /// </summary>
        /// <param name="filename">File name to import</param>
        /// <returns>True if the data was imported, False otherwise</returns>
        public bool Import(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            // Load the xmlDoc that makes this all work
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filename);

                // Get EDP-Formatted data
                string configDataStr = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;

                ListDictionary configParams = ParseConfigData(configDataStr);
                LoadChildren(configParams);
                // Custom data is loaded after the main parameters, so the children already hold
                // their basic settings when CustomLoad runs.
                LoadChildCustomPersist(xmlDoc);

                this.m_Filename = filename;
                this.m_isNew = false;
                // An imported configuration counts as unsaved, unlike Load, which leaves the
                // object clean.
                this.m_isDirty = true;

                m_InterfaceHandler.UpdateChild();
                return true;
            }
            catch (Exception)
            {
                // Not much we can do other than return false?
            }
            return false;
        }

        /// <summary>
        /// Routine called when the object is instantiated and the various GUI controls can be connected
        /// </summary>
        /// <param name="parentForm">The active form executing the child</param>
        /// <param name="navigationHost">The host used to navigate the various selections possible with the child object</param>
        /// <param name="childHost">The panel on which the GUI controls will be created</param>
        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            m_InterfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
		    this.m_InterfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
            m_isInitialized = true;
        }

        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
           if (this.ChildObjectChange!=null) ChildObjectChange(this, new EventArgs() );
        }

        /// <summary>
        /// Determines if the indicator is in config mode
        /// </summary>
        /// <param name="indicatorComm">IndicatorComm object it use to communicate with the indicator</param>
        /// <returns>True if the indicator is in config mode, False otherwise</returns>
        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // Without a connection the indicator is reported as not in config mode, and nothing is
            // sent.
            if (indicatorComm.IsConnected)
            {
                // The current GRADS value is read and written straight back, so the setting itself
                // is unchanged. A rejected write is taken to mean the indicator is not accepting
                // configuration, so the method then returns true.
                string gradsResponse = indicatorComm.GetData("GRADS", true, true);
                return (!indicatorComm.SendCommand("GRADS" + "=" + gradsResponse));
            }
            return false;
        }

        /// <summary>
        /// Loads a previously saved EDP File into memory
        /// </summary>
        /// <param name="filename">Filename to load</param>
        /// <returns>True if the file was successfully loaded, False otherwise</returns>
        public bool Load(string filename)
        {
            if (!m_isInitialized) { throw new ApplicationException("This object is not initialized."); }

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException(); 
            }

            XmlDocument xmlDoc = new XmlDocument();
		    bool fileOK = true;
            xmlDoc.Load(filename);

            //
            // Check the file Revision against my assembly revision
            //
            if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_REV_VERSION)).Attributes["value"].Value.Trim() != RevLibrary.Support.AppVersion)
            {
                if (this.LoadError != null)
                {
                    LoadErrorEventArgs args = new LoadErrorEventArgs();
                    args.ErrorType = LoadErrors.AssemblyVersion;
                    this.LoadError(this, args);
                    fileOK = args.Continue;
                }
            }
            if (!fileOK) return false;


            //
            // Check file against indicator model
            //
            if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_VERSION)).Attributes["value"].Value.Trim() != this.m_SoftwareRev)
            {
                if (this.LoadError != null)
                {
                    LoadErrorEventArgs args = new LoadErrorEventArgs();
                    args.ErrorType = LoadErrors.IndicatorVersion;
                    this.LoadError(this, args);
                    fileOK = args.Continue;
                }
            }
            if (!fileOK) return false;

            //
            // Check the file model for match
            //
            if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_MODEL)).Attributes["value"].Value.Trim() != this.IndicatorName)
            {
                if (this.LoadError != null)
                {
                    LoadErrorEventArgs args = new LoadErrorEventArgs();
                    args.ErrorType = LoadErrors.IndicatorType;
                    this.LoadError(this, args);
                    fileOK = args.Continue;
                }
            }
            if (!fileOK) return false;

            // Verify my hash
            string hashStr = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_HASH)).Attributes["value"].Value.Trim();
            string configDataStr = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;

            // Verify my hash data
            if (GenerateHash(configDataStr).Trim() != hashStr)
            {
                if (this.LoadError != null)
                {
                    LoadErrorEventArgs args = new LoadErrorEventArgs();
                    args.ErrorType = LoadErrors.HashValue;
                    this.LoadError(this, args);
                    fileOK = args.Continue;
                }
            }
            if (!fileOK) return false;

            // Load Children
            ListDictionary configParams = ParseConfigData(configDataStr);
            LoadChildren(configParams);
            LoadChildCustomPersist(xmlDoc);
            

			m_Filename = filename;
			m_isNew = false;
			// A freshly loaded file matches the disk, so the object is marked clean.
			m_isDirty = false;

			m_InterfaceHandler.UpdateChild();
            return true;
        }

        /// <summary>
        /// A routine for performing post connect verifications.  Perform such things as checking the
        /// Indicator Software Revision
        /// </summary>
        /// <param name="indicatorComm">IndicatorComm for performing any comm required</param>
        /// <returns>True if verification was successful, False otherwise</returns>
        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            //
            // Load the Firmware revision - Place in a try because it could fail and if so, no
            // effect
            //
            try
            {
                // The firmware query is optional. Any exception is swallowed and verification
                // always reports success.
                this.LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception)
            {
                // Don't fail if firmware ver is not supported
            }
            return true;
        }

        /// <summary>
        /// Saves the configuration file with the current name
        /// </summary>
        /// <returns>True if the file was saved, False otherwise</returns>
        public bool Save()
		{
            if (!m_isInitialized) { throw new ApplicationException("This object is not initialized."); }
    		// A new object has no real file yet; its name is only the "(New File)" placeholder, so
    		// a name must be given first.
    		if (m_isNew) { throw new FileNotFoundException("Save requires a file name"); }

            return this.Save(this.m_Filename);
		}
		
        /// <summary>
        /// Saves the configuration file with a new name
        /// </summary>
        /// <param name="filename">File name to use</param>
        /// <returns>True if the file was saved, False otherwise</returns>
        public bool Save(string filename)
        {
            if (!m_isInitialized) { throw new ApplicationException("This object is not initialized."); }

			bool      returnData = false;
			FileStream inputFile = null;
			XmlTextWriter xmlWriter = null;

			try
			{
				// The file is written beside the old one, which is replaced only once writing succeeds.
				if (File.Exists(filename + ".tmp"))
				{
				    File.Delete(filename + ".tmp");
				}

				inputFile = new FileStream(filename + ".tmp", FileMode.CreateNew , FileAccess.Write, FileShare.None);
				xmlWriter = new XmlTextWriter(inputFile, Encoding.UTF8);
				StringBuilder configData = new StringBuilder(32000);

                //
                // Prep the configuration data output
                //
                
				foreach (IndicatorChildBase o in m_Children)
                {
					configData.Append(o.Save());
                }
                string configDataStr = configData.ToString();

                //
                // Build the xml document
                //
                xmlWriter.Formatting = Formatting.Indented;
				// The element order here is the layout that Load reads back by XPath. Only the
				// Config text is covered by ConfigHash.
				xmlWriter.WriteStartDocument(true);
				xmlWriter.WriteStartElement(HEADER_ROOT);
				xmlWriter.WriteStartElement(HEADER_REV_VERSION);
                xmlWriter.WriteAttributeString("value", RevLibrary.Support.AppVersion);
                xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(HEADER_IND_MODEL);
                xmlWriter.WriteAttributeString("value", this.IndicatorName);
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(HEADER_IND_VERSION);
                xmlWriter.WriteAttributeString("value", this.m_SoftwareRev);
				xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                xmlWriter.WriteAttributeString("value", Path.GetFileName(RevLibrary.Support.AppEXEName) );
                xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(HEADER_HASH);
                // The hash is computed from the exact string written below into Config, so a
                // reload that reads the same InnerText gets a match.
                xmlWriter.WriteAttributeString("value", GenerateHash(configDataStr) );
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
                xmlWriter.WriteString(configDataStr);
                xmlWriter.WriteEndElement();

		        // Custom data goes inside the root element, after Config, so it must be written
		        // before the root is closed.
		        SaveChildCustomPersist(xmlWriter);

                xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
				xmlWriter.Close();
				if (File.Exists(filename))
					File.Replace(filename + ".tmp", filename, null);
				else
					File.Move(filename + ".tmp", filename);

				// Update member values after successful save
				m_Filename = filename;
				m_isNew = false;
                m_isDirty = false;
                returnData = true;
			}
			finally
			{
				// Closing the writer also flushes the buffered XML to the stream before the file
				// is closed.
				xmlWriter.Close();
				inputFile.Close();
				if (!returnData && File.Exists(filename + ".tmp"))
					File.Delete(filename + ".tmp");
			}


			return returnData;
		}

        /// <summary>
        /// Uploads configuration settings from the indicator and loads
        /// them into the memory
        /// </summary>
        /// <param name="parent">Form executing the upload</param>
        /// <param name="indicatorComm">IndicatorComm it use to retrieve indicator data</param>
        /// <param name="beepOnComplete">Flag indicating whether or not to beep when the upload completes</param>
        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if (!m_isInitialized) { throw new ApplicationException("This object is not initialized."); }

            // Load up my xml file
            string configData = indicatorComm.GetData("DUMPALL", false);
            if (configData.Length > 0)
            {
                // The firmware revision is refreshed only when the dump returned data.
                LoadFirmwareRevision(indicatorComm);
                ListDictionary configParams = ParseConfigData(configData);
                LoadChildren(configParams);
                this.m_InterfaceHandler.UpdateChild();
            }

            // Beep - Upload Complete!
		    if (beepOnComplete) Beep(700,800);
		}
		
		#endregion
		#region PROPERTIES ----------------------------------------------------------------------

        /// <summary>
        /// Communications Child object
        /// </summary>
        public CommData CommChild
        {
            get { return m_Comm; }
        }

        /// <summary>
        /// CommunicationsVerify command for connecting to the indicator
        /// </summary>
        public string CommVerifyCommand
        {
            get { return m_commVerifyCommand; }
        }

        /// <summary>
        /// CommunicationsVerify pattern for connecting to the indicator
        /// </summary>
        public string CommVerifyPattern
        {
            get { return m_commVerifyPattern; }
        }

        /// <summary>
        /// Current Filename
        /// </summary>
        public string CurrentFilename
        {
            get
            {
                return this.m_Filename;
            }
        }


        /// <summary>
        /// Last date the file was saved
        /// </summary>
        public string FileDate
        {
            get
            {
                string fileDate;
                // A file that was never saved or loaded has no real path, so it shows "Not saved"
                // instead of a date.
                if (!m_isNew)
                {
                    DateTime fileSaveTime;
                    try
                    {
                        // The creation time is used. Because Save replaces the file with a newly written
                        // one, this matches the last save.
                        fileSaveTime = System.IO.File.GetCreationTime(m_Filename);
                        fileDate = fileSaveTime.ToString();
                    }
                    catch
                    {
                        // An unreadable path yields an empty string rather than an exception.
                        fileDate = string.Empty;
                    }                            
                }
                else
                    fileDate = "Not saved";
                return fileDate;
            }
        }

        /// <summary>
        /// File name that was last loaded or saved as
        /// </summary>
        public string Filename
        {
            get { return m_Filename; }
            set { m_Filename = value; }
        }

        /// <summary>
        /// Indicator's firmware revision as returned by the VERSION command
        /// </summary>
        public string FirmwareRevision
        {
            get;
            set;
        }


        /// <summary>
        /// The local application directory path to the indicator's help file
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                // The "en" folder is the fallback. A help file in a folder named for the current
                // culture's two-letter language is used instead when it exists.
                string helpFilePath = RevLibrary.Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;
                if (File.Exists(RevLibrary.Support.AppPath + "\\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME))
                    helpFilePath = RevLibrary.Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;
        
                return helpFilePath;
            }
        }

        /// <summary>
        /// True if the stream check is to be skipped; always false for this indicator
        /// </summary>
        public bool IgnoreStreamCheck
        {
            get { return false; }
        }

        /// <summary>
        /// Indicator description such as 'Model 420'
        /// </summary>
        public string IndicatorName
        {
            get { return m_ModelName; }
        }

        /// <summary>
        /// True if the object is dirty or if any other child object is dirty
        /// </summary>
        public bool IsDirty
		{
		    get
                        {
                            bool dirty = false;

                            // The whole object counts as dirty if it or any child is dirty.
                            foreach (IndicatorChildBase c in m_Children)
                            {
                                dirty = dirty || c.IsDirty;
                            }
                            return (dirty || m_isDirty);
                        }
		}

        /// <summary>
        /// True if the object has not been saved yet
        /// </summary>
        public bool IsNew
        {
            get { return m_isNew; }
        }

        /// <summary>
        /// The model number of the indicator supported by this object
        /// </summary>
        public int ModelNumber
        {
            get { return IND_MODEL_NUMBER; }
        }




        /// <summary>
        /// The firmware revision supported by the application
        /// </summary>
        public string SoftwareRevision
        {
            get { return m_SoftwareRev; }
            set { m_SoftwareRev = value; }
        }


        /// <summary>
        /// This control should be used to provide the general user interface
        /// functionality for the child object
        /// 
        /// This may or may not be a user control
        /// </summary>
        public Control UserInterfaceControl
		{
			get { return m_InterfaceHandler.UserInterfaceControl; }
		}

		#endregion

        #region ----------------------- Private Routines ----------------------------------------
        
	    /// <summary>
        /// Creates my child objects and collects default data
        /// </summary>
        private void CreateChildren()
        {
            // Any failure while reading the model XML or building a child is reported as a missing
            // or corrupt data file, and the original exception is discarded.
            try
            {
                // Create my collection
                m_Children = new ArrayList(CHILD_COLLECTION_STARTING_SIZE);
                
                // Load my xml file
                XmlDocument xmlDoc = new XmlDocument();
                // The model XML sits beside the application and supplies model data and factory
                // defaults for every child.
                xmlDoc.Load(RevLibrary.Support.AppPath + XML_FILENAME);

                // Get my model's information
                LoadMyData(xmlDoc);               

                // Create my children
                m_Comm = CommData.Create(xmlDoc, this);
                m_Children.Add(m_Comm);

            }
            catch
            {
                throw new FileNotFoundException("XML Data File is missing or corrupt");
            }
        }


        /// <summary>
        /// This hashes the UTF-16 bytes of the text with SHA-1 and writes each of the 20 bytes in
        /// decimal, followed by a space. For example, bytes 7 and 200 give "7 200 ". The result is
        /// used only to check that stored text matches its hash.
        /// </summary>
        private string GenerateHash(string ContentString)
        {
            UnicodeEncoding encoder = new UnicodeEncoding();
            byte[] bytes = encoder.GetBytes(ContentString);

            using (SHA1Managed sha1Managed = new SHA1Managed())
            {
                byte[] hash = sha1Managed.ComputeHash(bytes);
                StringBuilder stb = new StringBuilder();
                foreach (byte b in hash)
                {
                    stb.Append(b.ToString());
                    stb.Append(" ");
                }
                return stb.ToString();
            }
        }

        /// <summary>
        /// Returns an empty string when the node is missing or has no attribute with that exact
        /// name.
        /// </summary>
        private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
        {
		    XmlNode modelKey = xmlDoc.SelectSingleNode(Xpath);

		    if ((modelKey != null) && (modelKey.Attributes.Count > 0))
			    {
				    for (int i = 0; i < modelKey.Attributes.Count; i++)
				    {
					    XmlAttribute attribute = modelKey.Attributes[i];
					    if (attrName == attribute.Name)
					    {
						    return attribute.Value;
					    }
				    }
			    }
		    return string.Empty;
        }
        
        // Load child-defined persist data held outside of GetConfigData
        private void LoadChildCustomPersist(XmlDocument xmlDoc)
        {
            bool fileOK = true;
            XmlElement hashElement = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_HASH);

            // Files without a CustomHash element have no custom data, so the step is skipped
            // without error.
            if (hashElement != null)
            {
                string hashStr = hashElement.Attributes["value"].Value.Trim();

                string customData = ((XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + PRINTERS_TAG)).InnerText;

                // Check hash
                if (GenerateHash(customData).Trim() != hashStr) // - Custom data hash mismatch - log message
                {
                    if (this.LoadError != null)
                    {
                        LoadErrorEventArgs args = new LoadErrorEventArgs();
                        args.ErrorType = LoadErrors.HashValue;
                        this.LoadError(this, args);
                        fileOK = args.Continue;
                    }
                }
                // Custom data is given to the children only after its hash check passes or a
                // LoadError subscriber chooses to continue.
                if (!fileOK) return;

                // Load Children
                foreach (object o in this.m_Children)
                {
                    // Only children that implement IChildCustomPersist receive the custom text,
                    // and each gets the whole combined block.
                    IChildCustomPersist c = o as IChildCustomPersist;
                    if (c != null) c.CustomLoad(customData);
                }
            }
        }

        private void LoadChildren(ListDictionary configDictionary)
        { 
            // Load Children
            foreach (Object o in this.m_Children)
            {
                ((IndicatorChildBase)o).Load(configDictionary);
            }
        }

        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            //
            // Load the Firmware revision
            //
            if (indicatorComm != null)
            {
                // Without a connection, FirmwareRevision keeps its previous value.
                if (indicatorComm.IsConnected)
                {
                    string firmwareVer = indicatorComm.GetData("VERSION", true);
                    if (firmwareVer.Length > 0)
                    {
                        // Line breaks and the echoed "VERSION" word are stripped, leaving the
                        // revision text only.
                        this.FirmwareRevision = firmwareVer.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty); 
                    }
                }
            }
        }

        /// <summary>
        /// Load my file's information from the XML file reference
        /// </summary>
        /// <param name="xmlDoc">the XML File with the model data</param>
        private void LoadMyData(XmlDocument xmlDoc)
        {
            // Missing nodes or attributes give empty strings, and those empty values are then used
            // for header checks and saving.
            this.m_ModelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName" ,"Name");
            this.m_SoftwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
            this.m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
            this.m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
 	    }

        /// <summary>
        /// Parses config data into an ListDictionary so that it can be handled like a Dictionary later.  This
        /// allows us to use Dictionary-style syntax to retrieve the data from the string.  The parsed items
        /// result are in the form (Parm, Value).
        /// </summary>
        /// <param name="configData">Config data string that is CRLF Delimited</param>
        /// <returns>ListDictionary of Parameter Names with Values</returns>
        private ListDictionary ParseConfigData(string configData)
        {
            //
            // Separate the config data into lines
            //            
            const char delimiter = '\r';
            const string replaceString = "\n";
            // LF characters are dropped and lines are split on CR, so both CRLF and bare CR line
            // endings are handled.
            string[] lines = configData.Replace(replaceString, string.Empty).Split(delimiter);
       
            //
            // Create a Dictionary with all the items and split them into param and value
            //
            ListDictionary parmDictionary = new ListDictionary();
            string iParm, iValue;
            string iKey = string.Empty;
            int sepIndex;

            foreach (string aLine in lines)
            {
                // Lines without "=" are skipped. The value keeps any spaces around it and may
                // itself contain further "=" characters.
                sepIndex = aLine.IndexOf("=");
                if (sepIndex != -1)
                {
                    iParm = aLine.Substring(0, sepIndex).Trim();
                    iValue = aLine.Substring(sepIndex + 1);
 
                    // Before we add, figure out proper key based on node reference
                    if (iParm == Indicator.PARM_FOLLOWING_SETPOINTS)
                    {
                        iKey = string.Empty;
                    }
                    if (iParm == "SETPOINT")
                    {
                        // The SETPOINT line itself is not stored; it only sets the suffix.
                        iKey = "#" + iValue;
                    }
                    else
                    {
                        // ListDictionary.Add throws ArgumentException if the same key appears
                        // twice, such as a parameter repeated within one setpoint block.
                        parmDictionary.Add(iParm + iKey, iValue);
                    }
                }
            }
        
            return parmDictionary;
        }

        private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
        {
            StringBuilder customData = new StringBuilder(32000);
            foreach (IndicatorChildBase o in this.m_Children)
            {
                // Custom data is concatenated in child order into one block and hashed as a whole,
                // matching how LoadChildCustomPersist checks and shares it.
                if (o.GetType().GetInterface("IChildCustomPersist") != null)
                {
                    customData.Append(((IChildCustomPersist)o).CustomSave());
                }
            }

            try
            {
                // Nothing is written when no child has custom data, so Load later finds no
                // CustomHash and skips this step.
                if (customData.Length > 0)
                {
                    string customDataString = customData.ToString();

                    xmlWriter.WriteStartElement(Indicator.CUSTOM_DATA_ROOT);

                    xmlWriter.WriteStartElement(CUSTOM_HASH);
                    xmlWriter.WriteAttributeString("value", this.GenerateHash(customDataString));
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement(PRINTERS_TAG);
                    xmlWriter.WriteString(customDataString);
                       xmlWriter.WriteEndElement();
                       xmlWriter.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Error storing custom data: " + ex.ToString());
            }
        }

        #endregion
    }
}
