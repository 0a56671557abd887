/*
 * Holds one configuration for the model-720 indicator and moves it between the device, text dumps
 * and saved XML files. The constructor reads default data from the XML file beside the application
 * and builds seven child objects. Initialize must then be called, since most public methods throw
 * until it has created the InterfaceHandler. Text from a file, an upload or a dump goes the same
 * way: ParseConfigData turns it into a key/value ListDictionary, LoadChildren hands that to every
 * child, and UpdateChild refreshes the interface. Save joins each child's output under header
 * elements with a SHA-1 hash, and Load checks those headers before loading, letting LoadError
 * subscribers stop it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev720.Analog;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.rev720.General;
using EVTADOR.Revolution.rev720.Communications;
using EVTADOR.Revolution.rev720.DigitalIO;
using EVTADOR.Revolution.rev720.Scale;
using EVTADOR.Revolution.rev720.Ticket;

#pragma warning disable 1591

namespace EVTADOR.Revolution.rev720
{
	public class Indicator: IDisposable, IIndicator, IChildPrint, IIndicator2
	{
		#region Constants

		/// <summary>
		/// These element names are written by Save and looked up by Load as
		/// //Indicator/&lt;name&gt;, so both sides must use the same text.
		/// </summary>
		private const string CONFIG_DATA_TAG = "Config";
		private const string DEFAULT_HELP_PATH = "en";
		private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
		private const string HEADER_HASH = "ConfigHash";
		private const string HEADER_IND_MODEL = "IndicatorModel";
		private const string HEADER_IND_VERSION = "IndicatorVersion";
		private const string HEADER_REV_VERSION = "Revision";
		private const string HEADER_ROOT = "Indicator";
		private const string HELP_FILE_NAME = "720Help.chm";
		private const int	 IND_MODEL_NUMBER = 720;
		/// <summary>
		/// A key with this name ends the run of setpoint-suffixed keys in ParseConfigData.
		/// </summary>
		private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
		/// <summary>
		/// Default model data, read from the application folder by CreateChildren.
		/// </summary>
		private const string XML_FILENAME = "720std.xml";

		#endregion

		#region Private Variables

		private AnalogOut m_analogOut;
		/// <summary>
		/// Children in creation order. Printing, saving and IsDirty walk this list, so its order is
		/// the order of the saved config text.
		/// </summary>
		private IndicatorChildBaseCollection m_children;
		private CommPortCollection m_commPorts;
		private string m_commVerifyCommand = String.Empty;
		private string m_commVerifyPattern = String.Empty;
		private DigitalIO.DigitalIO m_digitalIO;
		private bool m_disposed = false;
		private string m_filename = String.Empty;
		private GeneralData m_general;
		private InterfaceHandler m_interfaceHandler = null;
		/// <summary>
		/// Own dirty flag, set by Import and cleared by Load and Save. Children keep their own
		/// flags, which IsDirty combines with this one.
		/// </summary>
		private bool m_isDirty;
		/// <summary>
		/// Set only by Initialize; the guarded methods throw ApplicationException while it is
		/// false.
		/// </summary>
		private bool m_isInitialized = false;
		/// <summary>
		/// True until Load, Import or a successful Save gives the object a real file name; FileDate
		/// and Save() both test it.
		/// </summary>
		private bool m_isNew = true;
		private JunctionBoxCollection m_junctionBoxes;
		private string m_modelName = String.Empty;
		/// <summary>
		/// Last value of the Revolution label key seen by ParseConfigData, kept so it can be read
		/// after an import.
		/// </summary>
		private string m_oldRevolutionVersion = String.Empty;
		private ScaleDataCollection m_scales;
		/// <summary>
		/// Starts from the ModelRev attribute of the default XML. It is overwritten whenever parsed
		/// config data contains the indicator-version key, so Load compares files against whichever
		/// value was set last.
		/// </summary>
		private string m_softwareRev = String.Empty;
		private TicketCollection m_tickets;

		/// <summary>
		/// Used only to signal that an upload from the device has finished.
		/// </summary>
		// kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
		private static bool Beep(int freq,int dur) { Console.Beep(freq, dur); return true; }

		#endregion

		#region Public Variables

		public int MAX_ANALOG_INPUTS = 1;

		#endregion

		#region Events

		public event ChildObjectChangeEventHandler ChildObjectChange;
		public event LoadErrorEventHandler LoadError;

		#endregion

		#region Constructors/Destructors

		public Indicator()
		{
			// The caption stays until Load, Import or Save sets a real path. Construction throws
			// FileNotFoundException if the default XML cannot be read.
			m_filename = "(New File)";
			CreateChildren();
		}

		#endregion
		
		#region Interface Members
		
		#region IChildPrint

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if (!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// Parts are appended in m_children order: scales, general, digital I/O, analog out,
			// comm ports, junction boxes, tickets. MaxPrintLength is only the starting capacity;
			// the builder grows if the data is longer.
			StringBuilder printString = new StringBuilder(IndicatorChildBase.MaxPrintLength);

			foreach (IndicatorChildBase child in m_children)
			{
				printString.Append(((IChildPrint)child).GetPrintData(pc));
			}

			return printString.ToString();
		}
		#endregion
		
		#region IDisposable

		void IDisposable.Dispose()
		{
			// Forwards to the public Dispose, which ignores repeat calls.
			Dispose();
		}
		#endregion

		#region IRemote
		bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
		{
			// Only a connected link whose SendCommand for KNIX returns false counts as config
			// mode. A disconnected link returns false without sending anything.
			return (indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX"));
		}
		#endregion
		
		#endregion
		
		#region Helpers

		/// <summary>
		/// This will create the children and their default values
		/// </summary>
		private void CreateChildren()
		{
			// Path of the default model data, also reported in the exception below.
			String filename = Path.Combine(Support.AppPath, XML_FILENAME);
			try
			{
				m_children = new IndicatorChildBaseCollection();
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(filename);
				// Model name, version and verify strings are read before any child exists.
				LoadMyData(xmlDoc);
				m_scales = ScaleDataCollection.Create(xmlDoc, this);
				m_children.Add(m_scales);

				// This must be done after the scales are created
				m_general = GeneralData.Create(xmlDoc, this);
				m_children.Add(m_general);

				m_digitalIO = EVTADOR.Revolution.rev720.DigitalIO.DigitalIO.Create(xmlDoc, this);
				m_children.Add(m_digitalIO);


				m_analogOut = AnalogOut.Create(xmlDoc, this);
				m_children.Add(m_analogOut);

				m_commPorts = CommPortCollection.Create(xmlDoc, this);
				m_children.Add(m_commPorts);

				m_junctionBoxes = JunctionBoxCollection.Create(xmlDoc, this);
				m_children.Add(m_junctionBoxes);


				m_tickets = TicketCollection.Create(xmlDoc, this);
				m_children.Add(m_tickets);

			}
			catch(Exception ex)
				{
					// Any failure is rethrown as FileNotFoundException with the original as inner
					// exception. This covers a missing file, bad XML and an error inside a child's
					// Create.
					throw new FileNotFoundException("XML Data File is missing or corrupt", filename, ex);
				}
		}

		private string GenerateHash(string ContentString)
		{
			// The text is hashed as UTF-16 bytes, so the result depends only on the characters and
			// not on the encoding of the file they came from.
			UnicodeEncoding ByteConverter = new UnicodeEncoding();

			byte[] DataToHash = ByteConverter.GetBytes(ContentString);
			SHA1Managed sha1Hasher = new SHA1Managed();
			byte[] hash = sha1Hasher.ComputeHash(DataToHash);
			StringBuilder returnHash = new StringBuilder();
			// Each of the 20 SHA-1 bytes is written in decimal followed by a space, so bytes 10
			// and 255 give "10 255 ". The trailing space is why Load trims before comparing.
			foreach(byte hashByte in hash)
			{
				returnHash.Append(hashByte.ToString());
				returnHash.Append(" ");
			}
			return returnHash.ToString();
		}

		private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
		{
			// Returns the first attribute whose name matches exactly, case included. A missing
			// node or attribute gives an empty string, not null.
			XmlNode xn = xmlDoc.SelectSingleNode(Xpath);
			if(xn != null && xn.Attributes.Count > 0)
			{
				for(int i = 0; i < xn.Attributes.Count; i++)
				{
					XmlAttribute xa = xn.Attributes[i];
					if(attrName == xa.Name) 
						return xa.Value;
				}
			}
			return String.Empty;
		}



		private void InterfaceHandler_ChildChange(object sender, System.EventArgs e)
		{
			// Rebroadcasts the handler's change notice with this Indicator as sender and new empty
			// EventArgs.
			if (ChildObjectChange != null)
				ChildObjectChange(this, new EventArgs());
		}

		private void LoadChildren(ListDictionary configDictionary)
		{
			// Each child reads its own keys from the shared dictionary. The order here differs
			// from the m_children order used for saving.
			m_general.Load(configDictionary);
			m_commPorts.Load(configDictionary);
			m_junctionBoxes.Load(configDictionary);
			m_digitalIO.Load(configDictionary);
			m_scales.Load(configDictionary);
			m_analogOut.Load(configDictionary);
			m_tickets.Load(configDictionary);
		}

		private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
		{
			// Does nothing when the link is null or disconnected, or when the reply is empty, so
			// FirmwareRevision keeps its previous value.
			if (indicatorComm != null && indicatorComm.IsConnected)
			{
				string firmwareVersion = indicatorComm.GetData("VERSION", true);
				if (firmwareVersion.Length > 0)
				{
					// Removes every CR, LF and the word VERSION but does not trim, so a reply of
					// VERSION 1.2 followed by CR LF becomes " 1.2" with its leading space.
					FirmwareRevision = firmwareVersion.Replace("\n", String.Empty).Replace("\r", String.Empty).Replace("VERSION", String.Empty);
				}
			}
		}
		
		/// <summary>
		/// Loads and validates all of the required data for a specific model.  
		/// </summary>
		private void LoadMyData(XmlDocument xmlDoc)
		{
			// Missing nodes or attributes leave these fields empty rather than failing.
			m_modelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
			m_softwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
			m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
			m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
		}

		private ListDictionary ParseConfigData(string configData)
		{
			char[] configSep = {(char)(13)}; // carriage return '13';
			string crLf = "\n";
			// Line feeds are dropped and the text is split on carriage returns, so CR and CRLF
			// endings both give one piece per line. Text with only LF endings becomes a single
			// piece.
			string[] configPieces = configData.Replace(crLf, String.Empty).Split(configSep);
			ListDictionary list = new ListDictionary();
			
			string key;
			string val;
			string postfix = String.Empty;
			string label = Constants.RevolutionLabel;
			string labelSW = Constants.IndVersionLabel;
			int splitPos;

			// Tokenize all of the config data
			foreach(string item in configPieces)
			{
				// Pieces without '=' are skipped. The key is cut at the first '=' and trimmed,
				// while the value keeps its spaces, so "A = 5" yields key "A" and value " 5".
				splitPos = item.IndexOf("=");
				if(splitPos != -1)
				{
					key = item.Substring(0,splitPos).Trim();
					// Entries go into a ListDictionary, whose Add throws ArgumentException on a
					// repeated key, so a key appearing twice under the same suffix aborts the
					// parse.
					val = item.Substring(splitPos + 1);
					// This is for the hardware data that follows Setpoints
					// all other entries need to be unique
					// B/c the setpoints data comes before the hardware data 
					// appending the data with this # fixes the issue
					if(key == PARM_FOLLOWING_SETPOINTS)
					   postfix = String.Empty;
					// A SETPOINT line is not stored itself; it sets the suffix added to the keys
					// that follow, until a HARDWARE key clears it. For example SETPOINT=2,
					// KIND=GROSS, HARDWARE=X store KIND#2=GROSS and HARDWARE=X.
					if(key == "SETPOINT")
					   postfix = "#" + val; 
					else if(key == label)
					{
						// there are times where we need access to a version of
						// the older datasetting during import, 
						// so save it off to access later
						m_oldRevolutionVersion = val;
					}
					else if(key == labelSW)
					{
						// The version key updates SoftwareRevision and, like the Revolution label,
						// is not added to the dictionary.
						m_softwareRev = val;
					}
					else if(key.IndexOf("WDGT") > -1)
					   {
						   val = val.Replace(",","~");
						   list.Add(key + postfix, val);
					   }
					else
					   list.Add(key + postfix, val);
				}
			}
			return list;
		}
		#endregion

		#region Property Accessors

		public AnalogOut AnalogOut
		{ get { return m_analogOut; } }

		public CommPortCollection CommPorts
		{ get { return m_commPorts; } }

		public string CommVerifyCommand
		{ get { return m_commVerifyCommand; }}

		public string CommVerifyPattern
		{ get { return m_commVerifyPattern; }}

		public string CurrentFilename
		{ get { return m_filename; } }

		public DigitalIO.DigitalIO DigitalIO
		{ get { return m_digitalIO; } }

		public string FileDate
		{
			get
			{
				string returnDate;
				// New objects report Not saved. Otherwise the result is the file's creation time,
				// or an empty string if that cannot be read.
				if(!m_isNew)
				{
					try
					{
						// If it can't find the file then creationtime will throw an error.
						DateTime fileDate = File.GetCreationTime(m_filename);
						returnDate = fileDate.ToString();
					}
					catch
					{
						returnDate = String.Empty;
					}

				}
				else
				{
					return "Not saved";
				}
				
				return returnDate;
			}
		}

		public string Filename
		{
			get { return m_filename; }
			set { m_filename = value; }
		}

		public string FirmwareRevision
		{ get; set; }

		public GeneralData GeneralFeatures
		{ get { return m_general; } }

		public string HelpFilePath
		{ get 
			{
				string path = Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;	// default to English if no Help directory is ready
				// Uses the help file in a folder named after the current culture's two-letter
				// language code when it exists there, and otherwise the one in the en folder.
				if(File.Exists(Support.AppPath + "\\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME))
					path = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + "\\" + HELP_FILE_NAME;
				return path;
			
			} 
		}

		/// <summary>
		/// If set true then setpoint data wont be compared to stream data when exiting config.
		/// </summary>
		public bool IgnoreStreamCheck
		{ get { return false; } }

		public string IndicatorName
		{ get { return m_modelName; } }

		public bool IsDirty
		{ 
			get
			{
				bool returnVal = false;

				// True if this object or any child is dirty. Every child is visited even after a
				// dirty one is found.
				foreach(IndicatorChildBase child in m_children)
				{
					returnVal = returnVal || child.IsDirty;
				}

				return returnVal || m_isDirty;
			}
		}

		public bool IsNew
		{ get { return m_isNew; } }

		public JunctionBoxCollection JunctionBoxes
		{ get { return m_junctionBoxes; } }

		public int ModelNumber
		{ get { return IND_MODEL_NUMBER; } }

		public string OldRevolutionVersion
		{ get { return m_oldRevolutionVersion; } }

		public ScaleDataCollection Scales
		{ get { return m_scales; } }

		public string SoftwareRevision
		{ 
			get { return m_softwareRev; }
			set { m_softwareRev = value; }
		}


		public TicketCollection Tickets
		{ get { return m_tickets; } }

		public System.Windows.Forms.Control UserInterfaceControl
		{
			// Needs Initialize first; before that the handler is null and reading this property
			// throws.
			get { return m_interfaceHandler.UserInterfaceControl; }	
		}
		#endregion

		#region Methods

		/// <summary>
		/// Convert takes the data format that we typically get on the 
		/// DUMPALL and turns this into something that SOFT uses for 
		/// import.  Once converted, Save() should be called to put the 
		/// data into a revs file that SOFT can use.
		/// </summary>
		public void Convert(string dumpAllData)
		{
			if (!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// An empty dump leaves every child unchanged and does not refresh the interface.
			if(dumpAllData.Length > 0)
			{
				ListDictionary configDictionary = ParseConfigData(dumpAllData);
				LoadChildren(configDictionary);
				m_interfaceHandler.UpdateChild();
			}
		}

		public void Dispose()
		{
			// The flag makes a second call do nothing.
			if (!m_disposed)
			{
				m_children = null;
				m_tickets.Dispose();
				m_tickets = null;		

				m_general.Dispose();
				m_general = null;

				m_digitalIO.Dispose();
				m_digitalIO = null;

				m_analogOut.Dispose();
				m_analogOut = null;

				m_commPorts.Dispose();
				m_commPorts = null;

				m_junctionBoxes.Dispose();
				m_junctionBoxes = null;

				m_scales.Dispose();
				m_scales = null;			
	
				// Unsubscribing with a new delegate over the same method and target removes the
				// earlier one, because delegate equality compares those two.
				m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
				m_interfaceHandler.Dispose();
				m_interfaceHandler = null;

				m_disposed = true;
				
			}
		}

		public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
		{
			if (!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			//Open new DL dialog
			DownloadForm DLForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete);
			// Shows the download dialog modally over parentForm, passing the link, this
			// configuration, errorStack and msgOnComplete through unchanged.
			DLForm.ShowDialog(parentForm);
		}

		public bool Import(string filename)
		{
			// A missing file throws here, before the try block, so it is not turned into a false
			// return.
			if(!File.Exists(filename))
				throw new FileNotFoundException(); 

			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				// A null resolver stops the loader from fetching external DTDs or entities.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(filename);

				// Unlike Load, no header or hash is checked; only the Config text is read. Any
				// failure, including a missing Config element, ends in a false return.
				string Content = ((System.Xml.XmlElement) xmlDoc.SelectSingleNode("//Indicator/Config")).InnerText;
				ListDictionary configDictionary = ParseConfigData(Content);
				LoadChildren(configDictionary);
				m_filename = filename;
				m_isNew = false;
				// Imported data is marked dirty so it counts as unsaved even though a file name is
				// now set.
				m_isDirty = true;
				m_interfaceHandler.UpdateChild();
				return true;
			}
			catch (Exception)
			{
				return false;
			}		
		}

		public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
		{
			// Forwards the handler's ChildChange to ChildObjectChange, then sets the flag that the
			// guarded methods check.
			m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
			m_interfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
			m_isInitialized = true;
		}

		public bool Load(string filename)
		{
			if (!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			if(!File.Exists(filename))
				throw new FileNotFoundException();

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;

			// The following code prompts the user for errors when opening
			// the revs file.   
			bool continueLoad = true;
			xmlDoc.Load(filename);
			// This is the first of four checks, made in this order: app revision against
			// Support.AppVersion, indicator version against m_softwareRev, model against
			// IndicatorName, then the hash. A mismatch raises LoadError with its kind, and the
			// subscriber's Continue decides; with no subscriber, loading goes on. A missing header
			// element throws instead of raising LoadError.
			if(((System.Xml.XmlElement) xmlDoc.SelectSingleNode("//Indicator/Revision")).Attributes["value"].Value.Trim() != Support.AppVersion)
			{
				if (LoadError != null)
				{				
					LoadErrorEventArgs err = new LoadErrorEventArgs();
					err.ErrorType = LoadErrors.AssemblyVersion;
					LoadError(this, err);
					continueLoad = err.Continue;
				}
			}
			
			if(!continueLoad)
				return false;

			// m_softwareRev may hold a version parsed from earlier data rather than the default
			// from the model XML.
			if(((System.Xml.XmlElement) xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion")).Attributes["value"].Value.Trim() != m_softwareRev)
			{
				if (LoadError != null)
				{				
					LoadErrorEventArgs err = new LoadErrorEventArgs();
					err.ErrorType = LoadErrors.IndicatorVersion;
					LoadError(this, err);
					continueLoad = err.Continue;
				}
			}
			
			if(!continueLoad)
				return false;
			
			if(((System.Xml.XmlElement) xmlDoc.SelectSingleNode("//Indicator/IndicatorModel")).Attributes["value"].Value.Trim() != IndicatorName)
			{
				if (LoadError != null)
				{				
					LoadErrorEventArgs err = new LoadErrorEventArgs();
					err.ErrorType = LoadErrors.IndicatorType;
					LoadError(this, err);
					continueLoad = err.Continue;
				}
			}
			
			if(!continueLoad)
				return false;

			// The hash is recomputed from the Config text the same way Save built it, so any edit
			// to that text makes the two differ.
			string sentHash = ((System.Xml.XmlElement) xmlDoc.SelectSingleNode("//Indicator/ConfigHash")).Attributes["value"].Value.Trim();
			string Content = ((System.Xml.XmlElement) xmlDoc.SelectSingleNode("//Indicator/Config")).InnerText;
			
			if(GenerateHash(Content).Trim() != sentHash)
			{
				if (LoadError != null)
				{				
					LoadErrorEventArgs err = new LoadErrorEventArgs();
					err.ErrorType = LoadErrors.HashValue;
					LoadError(this, err);
					continueLoad = err.Continue;
				}
			}
			
			if(!continueLoad)
				return false;

			// The children change only after every check passes; a false return leaves the current
			// configuration untouched.
			ListDictionary configDictionary = ParseConfigData(Content);
			LoadChildren(configDictionary);
			
			m_filename = filename;
			m_isNew = false;
			// A freshly loaded file matches its disk copy, so it is clean.
			m_isDirty = false;
			m_interfaceHandler.UpdateChild();

			return true;
		}

		public bool PostConnectVerification(IIndicatorComm indicatorComm)
		{
			// Any exception while reading the firmware version is swallowed, and the method
			// reports success in every case.
			try
			{
				// Uses the VERSION firmware command, if the firmware format changes
				// update this to match.
				LoadFirmwareRevision(indicatorComm);
			}
			catch (Exception)
			{
				// Doesn't matter if this exception was thrown
				// Connect already does validation.

			}

			return true;
		}

		public bool Save()
		{
			if (!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// Save() needs a file name from Load, Import or an earlier Save(filename).
			if(m_isNew)
				throw new FileNotFoundException("Save requires a file name");

			return Save(m_filename);
		}

		public bool Save(string filename)
		{
			if (!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			bool returnVal = false;
			FileStream fileStream = null;
			XmlTextWriter xmlWriter = null;

			try
			{
				// The file is written beside the old one, which is replaced only once writing succeeds.
				if (File.Exists(filename + ".tmp"))
					File.Delete(filename + ".tmp");
				
				// CreateNew fails if the temporary file exists again at this point. FileShare.None
				// keeps other openers out while writing.
				fileStream = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
				xmlWriter = new XmlTextWriter(fileStream, Encoding.UTF8);

				// Child outputs are joined in m_children order, and the same string is both hashed
				// and written, which Load's hash check relies on.
				StringBuilder configData = new StringBuilder(32000);
				foreach(IndicatorChildBase child in m_children)
				{
					configData.Append(child.Save());
				}
				string configString = configData.ToString();

				xmlWriter.Formatting = Formatting.Indented;
				// WriteStartDocument(true) marks the XML declaration standalone="yes".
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
				xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement(HEADER_HASH);
				xmlWriter.WriteAttributeString("value", this.GenerateHash(configString));
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
				xmlWriter.WriteString(configString);
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
				// The writer is closed before the rename so the temporary file is complete and no
				// longer locked.
				xmlWriter.Close();
				// File.Replace is used when the target exists, since File.Move fails onto an
				// existing file.
				if (File.Exists(filename))
					File.Replace(filename + ".tmp", filename, null);
				else
					File.Move(filename + ".tmp", filename);

				// State changes only after the file is in place. An exception skips these lines
				// and propagates once the finally block has closed the streams.
				m_filename = filename;
				m_isNew = false;
				m_isDirty = false;
				returnVal = true;

			}
			finally
			{
				// Closing again here covers the exception path.
				if (xmlWriter != null)
					xmlWriter.Close();
				if (fileStream != null)
					fileStream.Close();
			}

			return returnVal;
		}

		public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
		{
			if (!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// The DUMPALL reply is parsed by the same ParseConfigData used for saved files.
			string s = indicatorComm.GetData("DUMPALL", false);
			if (s.Length > 0)
			{
				// The firmware version is refreshed only when the dump was non-empty.
				LoadFirmwareRevision(indicatorComm);
				ListDictionary configDictionary = ParseConfigData(s);
				LoadChildren(configDictionary);
				m_interfaceHandler.UpdateChild();
			}

			// The beep sounds whenever it is requested, even if the dump was empty.
			if (beepOnComplete) Beep(700, 800);
		}

		#endregion
	}
}

#pragma warning restore 1591
