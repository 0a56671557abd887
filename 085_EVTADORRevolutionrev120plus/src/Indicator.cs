using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120plus
{
	/// <summary>
	/// Persisted data storage base object for the indicator.
	/// </summary>
	public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
	{
		#region "Public Events"
		/// <summary>
		/// Fired when a Child object changes its data
		/// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange;
		/// <summary>
		/// Fired when LoadFromFile finds a mismatch
		/// </summary>
        public event LoadErrorEventHandler LoadError;
		#endregion

		#region "Private Constants"
		/// <summary>
		/// These element names are written by Save and read back by Load and LoadChildCustomPersist
		/// through fixed XPath strings. Renaming one stops files that were already saved from
		/// loading.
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
		private const string HELP_FILE_NAME = "120PlusHelp.chm";
		private const int IND_MODEL_NUMBER = 120;
		private const string PRINTERS_TAG = "Printers";
		private const string XML_FILENAME = "120plusstd.xml";
		#endregion

		#region "Private Variables"
		private string m_commVerifyCommand = string.Empty;
		private string m_commVerifyPattern = string.Empty;
		private ArrayList m_children;
		private CommData m_comm;
		private bool m_disposed = false;
		private string m_filename = string.Empty;
		private GeneralData m_general;
		private InterfaceHandler m_interfaceHandler;
		private bool m_isDirty = false;
		private bool m_isInitialized = false;
		private bool m_isNew = true;
		private string m_modelName = string.Empty;
		private ScalesData m_scales;
		private SetpointData m_setpoints;
		private string m_softwareRev = string.Empty;
		private TicketData m_ticket;
		#endregion

		/// <summary>
		/// Win32 Beep takes a frequency in hertz and a duration in milliseconds, and it blocks
		/// until the tone ends.
		/// </summary>
		// kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
		private static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }

		#region "Construction, Initialization, Destruction"
		/// <summary>
		/// Constructor.
		/// </summary>
		public Indicator()
		{
			// This placeholder is shown until a Save(filename) or Load succeeds. m_isNew stays
			// true, so Save() without a name throws.
			m_filename = "(New File)";

			// The children are built from the default XML file, so a fresh object already holds
			// factory defaults before any file is loaded.
			CreateChildren();
		}

		/// <summary>
		/// This creates all of the child objects that hold the data.
		/// </summary>
		/// <remarks>
		/// This will immediately load the XML File in the installation folder
		/// which holds the default configuration.
		/// </remarks>
		void CreateChildren()
		{
			// Any failure here is rethrown as FileNotFoundException, and the original exception is
			// discarded. That covers a missing file, malformed XML, or a child that fails to
			// build.
			try
			{
				m_children = new ArrayList(10);

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(Support.AppPath + XML_FILENAME);

				// This must run before the children are created. It sets the model name and
				// software revision that Load compares against file headers.
				LoadMyData(xmlDoc);

				// The order of m_children sets the order in which data is concatenated by Save,
				// loaded by LoadChildren and printed by GetPrintData. Reordering changes the saved
				// Config text and the printout.
				m_scales = ScalesData.Create(xmlDoc, this);
				m_children.Add(m_scales);

				m_general = GeneralData.Create(xmlDoc, this);
				m_children.Add(m_general);

				m_comm = CommData.Create(xmlDoc, this);
				m_children.Add(m_comm);

				m_ticket = TicketData.Create(xmlDoc, this);
				m_children.Add(m_ticket);

				m_setpoints = SetpointData.GetInstance(xmlDoc, this);
				m_children.Add(m_setpoints);
			}
			catch
			{
				throw new FileNotFoundException("XML Data File is missing or corrupt");
			}
		}

		/// <summary>
		/// Initializes the Indicator Object to be presented to the user.
		/// </summary>
		/// <param name="parentForm">The application's parent form (used for user prompt boxes).</param>
		/// <param name="navigationHost">The host that handles navigation.</param>
		/// <param name="childHost">The control that will own the user interface.</param>
		public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
		{
			// Every operational method checks m_isInitialized, so Initialize must run before Load,
			// Upload, Save, Convert or printing.
			m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
			m_interfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
			
			m_isInitialized = true;
		}

		/// <summary>
		/// IDisposable Implementation
		/// </summary>
		public void Dispose()
		{
			// The guard makes a second Dispose a no-op. Child references are cleared so later use
			// fails instead of touching disposed objects.
			if (!m_disposed)
			{
				m_children = null;

				m_scales.Dispose(); m_scales = null;
				m_general.Dispose(); m_general = null;
				m_comm.Dispose(); m_comm = null;
				m_ticket.Dispose(); m_ticket = null;
				m_setpoints.Dispose(); m_setpoints = null;

				if (m_interfaceHandler != null)
				{
					m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
					m_interfaceHandler.Dispose(); m_interfaceHandler = null;
				}

				m_disposed = true;
			}
		}

		/// <summary>
		/// Implements the Dispose interface for IDisposable
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose();
		}
		#endregion

		#region "Operational methods"
		/// <summary>
		/// Attempts to load the specified configuration file.
		/// </summary>
		/// <param name="filename">The name and path of the file to load.</param>
		/// <returns>Returns True on a clean load.  
		/// Returns False if the load was aborted by the user.</returns>
		public bool Load(string filename)
		{
			if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");
			if (!File.Exists(filename)) throw new FileNotFoundException();

			XmlDocument xmlDoc = new XmlDocument();
			bool proceed = true;

			xmlDoc.Load(filename);

			// The header reads cast and dereference without checks. A missing element or value
			// attribute throws NullReferenceException instead of raising LoadError.
			string revision = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/Revision"))).Attributes["value"].Value.Trim();
			string compatRev = Support.AppVersion;                                     // Test for Previous revision doc file
			
			// If no LoadError handler is attached, the mismatch is not reported and loading
			// continues. A handler can stop the load by leaving Continue false.
			if (revision != compatRev && LoadError != null)
			{
				LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
				eventArgs.ErrorType = LoadErrors.AssemblyVersion;
				LoadError(this, eventArgs);
				proceed = eventArgs.Continue;
			}
			if (!proceed) return false;

			// This is compared with the revision read from the default XML file, not with the
			// connected indicator.
			string frev = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion"))).Attributes["value"].Value.Trim();
			if (frev != m_softwareRev && LoadError != null)
			{
				LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
				eventArgs.ErrorType = LoadErrors.IndicatorVersion;
				LoadError(this, eventArgs);
				proceed = eventArgs.Continue;
			}
			if (!proceed) return false;

			string model = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/IndicatorModel"))).Attributes["value"].Value.Trim();
			if (model != m_modelName && LoadError != null)
			{
				LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
				eventArgs.ErrorType = LoadErrors.IndicatorType;
				LoadError(this, eventArgs);
				proceed = eventArgs.Continue;
			}
			if (!proceed) return false;

			// The hash is recomputed over the same Config text that Save hashed. The computed
			// value is trimmed because GenerateHash ends with a trailing space.
			string configHash = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/ConfigHash"))).Attributes["value"].Value.Trim();
			string configData = ((XmlElement)(xmlDoc.SelectSingleNode("//Indicator/Config"))).InnerText;
			if (GenerateHash(configData).Trim() != configHash && LoadError != null)
			{
				LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
				eventArgs.ErrorType = LoadErrors.HashValue;
				LoadError(this, eventArgs);
				proceed = eventArgs.Continue;
			}
			if (!proceed) return false;

			// Parsing and loading happen only after every check passed, so an aborted load leaves
			// the current data untouched.
			ListDictionary dicConfig = ParseConfigData(configData);
			LoadChildren(dicConfig);

			// Custom data is optional. The result is ignored, and a file without a CustomData
			// block still loads.
			LoadChildCustomPersist(xmlDoc);

			this.m_filename = filename;
			this.m_isNew = false;
			// Freshly loaded data counts as saved. Each child keeps its own dirty flag alongside
			// this one.
			this.m_isDirty = false;

			m_interfaceHandler.UpdateChild();

			return true;
		}

		/// <summary>
		/// Uploads the indicator configuration and syncs the Indicator object contents.
		/// </summary>
		/// <param name="parent">The parent form.</param>
		/// <param name="indicatorComm">The OLE communications Control.</param>
		/// <param name="beepOnComplete">Beep after the upload is complete.</param>
		public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
		{
			if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

			// An empty DUMPALL response skips all loading, but the completion beep still sounds.
			string dumpAllData = indicatorComm.GetData("DUMPALL", false);

			if (dumpAllData.Length > 0)
			{
				// The firmware revision is refreshed only when the indicator returned data.
				LoadFirmwareRevision(indicatorComm);

				ListDictionary configDictionary = ParseConfigData(dumpAllData);
				// The ticket child receives the WWPF responses before LoadChildren runs on the
				// dump.
				string wwpfResponses = indicatorComm.GetData("WWPF", false);
				m_ticket.ProcessUploadedTicket(wwpfResponses);
				LoadChildren(configDictionary);
				m_interfaceHandler.UpdateChild();
			}
			if (beepOnComplete)
			{
				// 700 Hz for 800 ms.
				Beep(700, 800);
			}
		}
		
		/// <summary>
		/// Downloads the configuration data from the object to the connected
		/// indicator.
		/// </summary>
		/// <param name="indicatorComm">The OLE Communications Control.</param>
		/// <param name="errorStack">A stack to hold errors generated during Download</param>
		/// <param name="parentForm">The parent form.</param>
		/// <param name="msgOnComplete">Flag to determine whether to display completion messages or not</param>
		public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
		{
			if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");
			// The transfer runs inside the modal download form, and errors are collected in
			// errorStack. This call returns only after the form closes.
			using (DownloadForm downloadForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
			{
			    downloadForm.ShowDialog(parentForm);
			}
		}

		/// <summary>
		/// Imports information from the given file into the calling object.
		/// </summary>
		/// <param name="filename">The file to import.</param>
		/// <returns>
		/// Returns true if it was able to import the file. 
		/// </returns>
		public bool Import(string filename)
		{
			if (!File.Exists(filename))
			{
				throw new FileNotFoundException();
			}
			else
			{
				try
				{
					// Read file.
				    XmlDocument xmlDoc = new XmlDocument();
				    xmlDoc.Load(filename);
				    string configData = ((XmlElement) (xmlDoc.SelectSingleNode("//Indicator/Config"))).InnerText;

					// Decode file.
				    ListDictionary configDictionary = ParseConfigData(configData);
					LoadChildren(configDictionary);

					LoadChildCustomPersist(xmlDoc);
					
					this.m_filename = filename;
					this.m_isNew = false;
					// Imported data is marked dirty because it has not yet been written back to a
					// file.
					this.m_isDirty = true;
					
					m_interfaceHandler.UpdateChild();
					return true;
				}
				catch (Exception)
			    {
					// Any failure while reading or decoding returns false. Children that loaded
					// before the failure keep their new values.
					return false;
				}
			}
		}
		
		/// <summary>
		/// Saves the configuration to the currently saved file.
		/// </summary>
		/// <returns>
		/// Returns true if a save was performed.  
		/// Throws a FileNotFoundException if the file was never saved.
		/// </returns>
		public bool Save()
		{
			if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

			// m_isNew stays true until Load or Save(filename) succeeds.
			if (this.m_isNew) 
			{
				throw new FileNotFoundException("Save requires a file name");
			}
			else
			{
				return this.Save(this.m_filename);
			}
		}

		/// <summary>
		/// Saves the data stored in this Indicator object to a specified file.
		/// </summary>
		/// <param name="filename">The path and name of the file to save.</param>
		/// <returns>
		/// Returns true if a save was performed.
		/// </returns>
		public bool Save(string filename)
		{
			if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

			bool saved = false;
			FileStream fileStream = null;
			XmlTextWriter xmlWriter = null;

			try
			{
				// The file is written beside the old one, which is replaced only once writing succeeds.
				if (File.Exists(filename + ".tmp"))
				{
					File.Delete(filename + ".tmp");
				}

				fileStream = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
				xmlWriter = new XmlTextWriter(fileStream, Encoding.UTF8);

				// 32000 is only an initial capacity; the builder grows as needed.
				StringBuilder allData = new StringBuilder(32000);

				foreach (IndicatorChildBase child in m_children)
				{
					// Save child.
					allData.Append(child.Save());
				}

				string saveData = allData.ToString();

				// Setup the document header and params.
				xmlWriter.Formatting = Formatting.Indented;
				// This writes a standalone="yes" XML declaration.
				xmlWriter.WriteStartDocument(true);
				xmlWriter.WriteStartElement(HEADER_ROOT);
				xmlWriter.WriteStartElement(HEADER_REV_VERSION);
				xmlWriter.WriteAttributeString("value", Support.AppVersion);
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(HEADER_IND_MODEL);
				xmlWriter.WriteAttributeString("value", m_modelName);
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(HEADER_IND_VERSION);
				xmlWriter.WriteAttributeString("value", m_softwareRev);
                xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
				xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(HEADER_HASH);
				// The hash covers exactly the string written into Config. Load recomputes it from
				// that element's InnerText, which returns the unescaped text.
				xmlWriter.WriteAttributeString("value", GenerateHash(saveData));
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
				xmlWriter.WriteString(saveData);
				xmlWriter.WriteEndElement();

				// The custom data block is written inside the root element, after Config.
				SaveChildCustomPersist(xmlWriter);

				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
				xmlWriter.Close();
				if (File.Exists(filename))
					File.Replace(filename + ".tmp", filename, null);
				else
					File.Move(filename + ".tmp", filename);

				this.m_filename = filename;
				this.m_isNew = false;
				this.m_isDirty = false;
				saved = true;
			}		
			finally
			{
				// The writer is closed before the stream. The finally block runs on exceptions
				// too, and those exceptions still propagate to the caller.
				if (xmlWriter != null) xmlWriter.Close();
				if (fileStream != null) fileStream.Close();
				if (!saved && File.Exists(filename + ".tmp")) File.Delete(filename + ".tmp");
			}

			return saved;
		}

		/// <summary>
		/// Loads the children from the given configuration dump.
		/// </summary>
		/// <param name="dumpAllData">Carriage-return-separated configuration data.</param>
		public void Convert(string dumpAllData)
		{
			if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

			// An empty dump is ignored, and the current data stays unchanged.
			if (dumpAllData.Length > 0)
			{
				ListDictionary configDictionary = ParseConfigData(dumpAllData);
				LoadChildren(configDictionary);

				m_interfaceHandler.UpdateChild();
			}
		}
		#endregion

		#region "Public Properties"
		/// <summary>
		/// Read-only property for the communications child.
		/// </summary>
		public CommData CommChild
		{
			get
			{
				return m_comm;
			}
		}
		/// <summary>
		/// Holds the command to send to the indicator for Comm Verify
		/// </summary>
		public string CommVerifyCommand
		{
			get
			{
				return m_commVerifyCommand;
			}
		}
		/// <summary>
		/// Holds the pattern to test against the indicator response for Comm Verify
		/// </summary>
		public string CommVerifyPattern
		{
			get
			{
				return m_commVerifyPattern;
			}
		}

		/// <summary>
		/// Gets the name of the currently loaded file.
		/// </summary>
		public string CurrentFilename
		{
			get
			{
                return m_filename;
			}
		}

		/// <summary>
		/// Returns a date string reflecting the date the current file being worked on
		/// was created.  If the file has never been saved, returns "Not saved".
		/// </summary>
		public string FileDate
		{
			get
			{
				// A new configuration has no file on disk yet, so no date is read.
				if (!this.m_isNew)
				{
					try
					{
						DateTime creationTime = File.GetCreationTime(this.m_filename);
						return creationTime.ToString();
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
		/// Gets the filename associated with the current save/load operation.
		/// </summary>
		public string Filename
		{
			get
			{
				return this.m_filename;
			}
			set
			{
				this.m_filename = value;
			}
		}

		/// <summary>
		/// Stores the current version of the firmware that is running on the indicator.
		/// This is not saved and restored when saving the configuration.
		/// </summary>
		public string FirmwareRevision
		{
            get;
			set;
		}
		
		/// <summary>
		/// Read-only property for the general data child.
		/// </summary>
		public GeneralData GeneralChild
		{
			get
			{
				return m_general;
			}
		}

		/// <summary>
		/// Gets the file name and path of the Indicator Help File.
		/// </summary>
		public string HelpFilePath
		{
			get
			{
                // English help is the default. If a folder named for the current culture's
                // two-letter code holds the help file, that copy is used instead. For example,
                // culture "de" gives AppPath + "de\120PlusHelp.chm".
                string output = (Support.AppPath + @"en\120PlusHelp.chm");
				if (File.Exists(Support.AppPath + @"\" + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\120PlusHelp.chm"))
				{
					output = (Support.AppPath + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\120PlusHelp.chm");
				}
				return output;
			}
		}
		
		/// <summary>
		/// Returns false if the indicator must send back an echo (to signal that it has received
		/// characters from the HOST).
		/// </summary>
		public bool IgnoreStreamCheck
		{
			get
			{
				// This always returns false, so the host always expects the indicator to echo.
				return false;
			}
		}

		/// <summary>
		/// Gets the Indicator Name.
		/// <remarks>
		/// Gets the Indicator's name based on the XML Data File settings.
		/// </remarks>
		/// </summary>
		public string IndicatorName
		{
			get
			{
				return this.m_modelName;
			}
		}
				
		/// <summary>
		/// Returns true is any of the child objects are dirty or
		/// if any global data that was changed through the UI has not
		/// been saved.
		/// </summary>
		public bool IsDirty
		{
			get
			{
                bool isDirty = false;

				foreach (IndicatorChildBase child in m_children)
				{
					isDirty = isDirty || child.IsDirty;
				}
				return isDirty || this.m_isDirty;
			}
		}

		/// <summary>
		/// Indicates whether the record has been saved.
		/// An otherwise unchanged record is still new until it is saved.
		/// </summary>
		public bool IsNew
		{
			get
			{
                return m_isNew;
			}
		}

        #region IIndicator2 properties
        /// <summary>
        /// Returns the model number of the indicator.
        /// This is used to identify which plugin use use with which indicator.
        /// </summary>
        public int ModelNumber
        {
            get
            {
                return IND_MODEL_NUMBER;
            }
        }
        #endregion

		/// <summary>
		/// Read-only property for the scales child.
		/// </summary>
		public ScalesData ScalesChild
		{
			get
			{
				return m_scales;
			}
		}

		/// <summary>
		/// Read-only property for the setpoints child.
		/// </summary>
		public SetpointData Setpoints
		{
			get
			{
				return m_setpoints;
			}
		}
		
		/// <summary>
		/// Returns the current Indicator software revision.
		/// </summary>
		public string SoftwareRevision
		{
			get
			{
				return this.m_softwareRev;
			}
			set
			{
				m_softwareRev = value;
			}
		}
		
		/// <summary>
		/// Read-only property for the ticket child.
		/// </summary>
		public TicketData TicketChild
		{
			get
			{
				return m_ticket;
			}
		}

		/// <summary>
		/// Returns the indicator user level User Custom Controls for The host to place into a container.
		/// </summary>
		public Control UserInterfaceControl
		{
			get
			{
				return m_interfaceHandler.UserInterfaceControl;
			}
		}
		#endregion

		#region "Private methods"
		/// <summary>
		/// Asks each child object to load its data.  This branches the implementation
		/// to the child objects.  The children carry most of the data in this object.
		/// </summary>
		/// <param name="configDictionary">The dictionary object containing the machine-readable values 
		/// used to populate the parameter indexed by the dictionary parameter keyword</param>
		private void LoadChildren(ListDictionary configDictionary)
		{
				// All children share one dictionary, and each child picks out its own keywords.
				foreach (object child in m_children)
				{
					((IndicatorChildBase)child).Load(configDictionary);
				}
		}
		
		/// <summary>
		///     Queries the <see cref="EVTADOR.Revolution.Interfaces.IIndicatorComm">IIndicatorComm</see> and loads its firmware revision for reporting purposes.
		/// </summary>
		/// <param name="indicatorComm">The communications control to query.</param>
		private void LoadFirmwareRevision(IIndicatorComm indicatorComm) 
		{
            if (indicatorComm != null && indicatorComm.IsConnected)
			{
				// The response is stripped of CR, LF and the echoed word VERSION. For example,
				// "VERSION1.00\r\n" becomes "1.00".
				string delimitedRevision = indicatorComm.GetData("VERSION", true);
                if (delimitedRevision.Length > 0)
				{
					this.FirmwareRevision = delimitedRevision.Replace("\n", string.Empty)
						.Replace("\r", string.Empty)
						.Replace("VERSION", string.Empty);
				}
			}
		}
		
		/// <summary>
		/// Reads general data from the XML document into the local object.
		/// </summary>
		/// <param name="xmlDoc">The XML Data File document.</param>
		private void LoadMyData(XmlDocument xmlDoc)
		{
			// A missing node or attribute leaves the field as an empty string, because
			// GetAttributeValue returns string.Empty.
			m_modelName = GetAttributeValue(xmlDoc, @"//Revolution/ModelName", "Name");
			m_softwareRev = GetAttributeValue(xmlDoc, @"//Revolution/ModelRev", "Version");

			m_commVerifyCommand = GetAttributeValue(xmlDoc, @"//Revolution/VerifyCommand", "Value");
			m_commVerifyPattern = GetAttributeValue(xmlDoc, @"//Revolution/VerifyPattern", "Value");
		}
		
		/// <summary>
		/// Builds a dictionary from the cariage-return-separated, [param_keyword][equals_operator][machine-readable_value] list in  configData
		/// </summary>
		/// <param name="configData">Assumes carriage-return-separated, [param_keyword][equals_operator][machine-readable_value] values</param>
		/// <returns>The dictionary object containing the machine-readable values used to populate the parameter indexed by the dictionary parameter keyword</returns>
		private ListDictionary ParseConfigData(string configData)
		{
			char LineSeparater = '\r';
		    string Eliminator = "\n";
		    // LF characters are removed and the text is split on CR. For example,
		    // "A=1\r\nB=x=y\r\n" gives A -> "1" and B -> "x=y". Lines without '=' are skipped.
		    string[] ConfigLines = configData.Replace(Eliminator, string.Empty).Split(LineSeparater);

			ListDictionary configDictionary = new ListDictionary();
			string command;
			string data ;
		    int index;
			
			foreach (string line in ConfigLines)
			{
			    index = line.IndexOf("=");
				if (index != -1 ) 
				{
				    // Only the keyword is trimmed. The value keeps any surrounding spaces.
				    command = line.Substring(0, index).Trim();
				    data = line.Substring(index + 1);
					// ListDictionary.Add throws ArgumentException on a duplicate keyword, so a
					// repeated key aborts the whole parse.
					configDictionary.Add(command, data);
				}
			}
			
			return configDictionary;
		}
		
		/// <summary>
		/// Reads XML file value given XPath to node and the node's attribute name
		/// </summary>
		/// <param name="xmlDoc">Initialized XmlDocument object</param>
		/// <param name="Xpath">/A/B/C</param>
		/// <param name="attrName">Tag under which value is stored across all XML files</param>
		/// <returns>string value of attribute name</returns>
		private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
		{
			XmlNode node = xmlDoc.SelectSingleNode(Xpath);
			// validate node 
			if ((node != null) && (node.Attributes.Count > 0))
			{
				for (int jj = 0; jj < node.Attributes.Count; jj++)
				{
					XmlAttribute attribNode = node.Attributes[jj];
					// Attribute names are matched case-sensitively, and the first match is
					// returned.
					if (attrName == attribNode.Name)
					{
						return attribNode.Value;
					}
				}
			}
				    
			return String.Empty;
		}
		
		/// <summary>
		/// Creates an SHA hash string from the given string.
		/// </summary>
		/// <param name="ContentString">The content to hash.</param>
		/// <returns>The hash bytes as space-separated decimal numbers.</returns>
		private string GenerateHash(string ContentString)
		{
			// File is now encoded to have an SHA hash 
			UnicodeEncoding encoder = new UnicodeEncoding();
			// The hash is taken over the UTF-16 bytes of the text. SHA-1 gives 20 bytes, written
			// as 20 decimal numbers, each followed by a space. Changing the encoding or the format
			// invalidates every saved hash.
			byte[] contentData = encoder.GetBytes(ContentString);
			SHA1Managed sha = new SHA1Managed();
			byte[] result = sha.ComputeHash(contentData);

			StringBuilder hashedString = new StringBuilder();

			foreach (byte number in result)
			{
				hashedString.Append(number.ToString());
				hashedString.Append(" ");
			}
			return hashedString.ToString();
		}

		/// <summary>
		/// Calls upon the ticket child to load its custom data.
		/// </summary>
		/// <param name="xmlDoc">The data stream</param>
		/// <returns>True if successful, false if not.</returns>
		private bool LoadChildCustomPersist(XmlDocument xmlDoc)
		{
			bool returnVal = false;
			bool kickOn = true;

            // Files saved without custom data have no CustomHash element and load without it.
            XmlElement hashElement = (XmlElement)(xmlDoc.SelectSingleNode(@"//CustomData/CustomHash"));
            if (hashElement == null)
            {
                return false;
            }
			string readHash = hashElement.Attributes["value"].Value.Trim();
			// On load, custom data goes only to the ticket child.
			IChildCustomPersist customChild = m_ticket;

			if (customChild != null)
			{
				returnVal = true;

				// When CustomHash is present, the Printers element is expected to be present too;
				// otherwise the cast result is null and InnerText throws.
				string customData = ((XmlElement)(xmlDoc.SelectSingleNode(@"//CustomData/" + PRINTERS_TAG))).InnerText;
				
				// A mismatch is reported as ConfigDataCorrupted, the same type used for the Config
				// hash.
				if (GenerateHash(customData).Trim() != readHash && LoadError != null)
				{
					LoadErrorEventArgs eventArgs = new LoadErrorEventArgs();
					eventArgs.ErrorType = LoadErrors.HashValue;
					LoadError(this, eventArgs);
					kickOn = eventArgs.Continue;
				}

				if (kickOn)
				{
					returnVal = customChild.CustomLoad(customData);
				}
			}
			
			return returnVal;
		}

		/// <summary>
		/// Handles a change that has been passed from an object's direct child.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		void InterfaceHandler_ChildChange(object sender, System.EventArgs e)
		{
			// Call the event.
            if (ChildObjectChange != null)
			{
				ChildObjectChange(this, new EventArgs());
			}
		}
		
		/// <summary>
		/// Crates XML element storage container specifically for child config data that is not contained within the
		/// child config line,
		/// </summary>
		/// <param name="xmlWriter">The writer of the configuration file.</param>
		private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
		{			
			StringBuilder customStringBuilder = new StringBuilder(32000);
			foreach (IndicatorChildBase child in m_children)
			{
				// The interface is looked up by its name.
				if(child.GetType().GetInterface("IChildCustomPersist") != null)
				{
					customStringBuilder.Append(((IChildCustomPersist)child).CustomSave());
				}
			}
			
			try
			{
				// Nothing is written when no child produced custom text. Load then finds no
				// CustomHash and skips this step.
				if (customStringBuilder.Length > 0) 
				{
					string fullCustomString = customStringBuilder.ToString();
					xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
					xmlWriter.WriteStartElement(CUSTOM_HASH);
					xmlWriter.WriteAttributeString("value", GenerateHash(fullCustomString));
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement(PRINTERS_TAG);
					xmlWriter.WriteString(fullCustomString);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so Save still finishes the root element and the
				// document.
				Trace.WriteLine("Error storing custom data: " + ex.ToString());
			}
		}
		#endregion

		#region IIndicator Members

        bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            if (indicatorComm.IsConnected)
            {
                // The GRADS value is read and then written back unchanged. If the indicator
                // rejects that write, it is taken to be in configuration mode.
                String noEcho = indicatorComm.GetData("GRADS", true, true);
                return !indicatorComm.SendCommand("GRADS=" + noEcho);
            }

            return false;
        }
		#endregion

		#region IChildPrint Members
		/// <summary>
		/// Collects the print data of all child objects.
		/// </summary>
		/// <param name="pc">The print controller.</param>
		/// <returns>The combined print data.</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

			// MaxPrintLength (2000) is only the initial capacity.
			StringBuilder printData = new StringBuilder(m_scales.MaxPrintLength);
			foreach (IndicatorChildBase child in m_children)
			{
				// Every child must implement IChildPrint, or this cast throws
				// InvalidCastException.
				printData.Append(((IChildPrint)child).GetPrintData(pc));
			}
			return printData.ToString();
		}
		#endregion

		/// <summary>
		/// Called upon successful communications connect.
		/// Loads the firmware revision of the connected indicator.
		/// </summary>
		/// <returns>Always true.</returns>
		public bool PostConnectVerification(IIndicatorComm indicatorComm)
		{
			try
			{
				// Failures are ignored so that a connection is never refused here; the method
				// always returns true.
				LoadFirmwareRevision(indicatorComm);
			}
			catch (Exception)
			{
			}
			return true;
		}
    }
}
