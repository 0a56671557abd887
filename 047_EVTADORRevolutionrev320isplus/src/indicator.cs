using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using EVTADOR.Revolution.Library;
using System.Security.Cryptography;

namespace EVTADOR.Revolution.rev320isplus
{
	/// <summary>
	/// Summary description for Indicator.
	/// </summary>
	public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
	{
		#region constants
		// xml header element
		private const string HEADER_ROOT = "Indicator";
		
		// xml header attributes
		private const string HEADER_REV_VERSION = "Revision";
		private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
		private const string HEADER_IND_MODEL = "IndicatorModel";
		private const string HEADER_IND_VERSION = "IndicatorVersion";
		private const string HEADER_HASH = "ConfigHash";

		// xml configuration element
		private const string CONFIG_DATA_TAG = "Config";
		private const string CUSTOM_DATA_ROOT = "CustomData";
		private const string CUSTOM_HASH = "CustomHash";
		private const string PRINTERS_TAG = "Printers";

		private const string XML_FILENAME = "320ISPlusStd.xml";

		/// <summary>
		/// Parameter that ends a run of setpoint rows in the parsed config; keys after it carry no
		/// setpoint suffix.
		/// </summary>
		private const string PARM_FOLLOWING_SETPOINTS = "SMPRAT";

		private const int IND_MODEL_NUMBER = 320;

		private const int NUMBER_OF_SETPOINTS = 4;

		private const int NUMBER_OF_ANALOG_OUTPUTS=2;

		private const string HELP_FILE_NAME = "320is_plus.chm";
		private const string DEFAULT_HELP_PATH = "en";
		#endregion
		
		#region data
		private Scales.ScalesData m_scales;
		private General.GeneralData m_general;
		private Communications.CommData m_comm;
		private DigitalIO.DigitalIOData m_digitalIO;
		private Analog.AnalogDataCollection m_analog;
		private Tickets.TicketData m_ticket;
		private Setpoints.SetpointsData m_setpoints;
		private bool m_disposed;
		/// <summary>
		/// Stays true until a successful Load, Import or Save; while true, Save() without a name
		/// throws and FileDate reports "Not saved".
		/// </summary>
		private bool m_isNew=true;
		private bool m_isDirty;
		private string m_filename=string.Empty;
		private string m_modelName=string.Empty;
		private string m_revision=string.Empty;
		private IndicatorChildBaseCollection m_children;
		private InterfaceHandler m_interfaceHandler;
		private string m_commVerifyCommand=string.Empty;
		private string m_commVerifyPattern=string.Empty;
		private bool m_isInitialized=false;
		#endregion

		#region events
		public event ChildObjectChangeEventHandler ChildObjectChange;
		public event LoadErrorEventHandler LoadError;
		#endregion
		#region public methods
		public Indicator()
		{
			m_filename="(New File)";
			// Throws FileNotFoundException when the model XML under the app path is missing or
			// cannot be parsed.
			CreateChildren();
		}

		/// <summary>
		/// Clean up the control and free
		/// form resources.
		/// </summary>
		~Indicator()
		{			
			Dispose(false);
		}

		#region construction and initialization
		/// <summary>
		/// Must be called before Convert, DownloadAll, Upload, Load, Save and GetPrintData; each of
		/// them throws ApplicationException until m_isInitialized is set.
		/// </summary>
		public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
		{
			m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
			m_interfaceHandler.ChildChange+=new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
			m_isInitialized=true;
		}
		#endregion

		#region interface implementations

		#region IIndicator implementation
		#region properties
		/// <summary>
		/// Returns the current filename
		/// </summary>
		public string CurrentFilename
		{
			get{return m_filename;}
		}
		
		public string Filename
		{
			set{m_filename=value;}
			get{return m_filename;}
		}

		/// <summary>
		/// Reports the file's creation time, not its last write. Any failure to read it gives an
		/// empty string.
		/// </summary>
		public string FileDate
		{
			get
			{
				if(!m_isNew)
				{
					try
					{
						DateTime fileDateTime = File.GetCreationTime(m_filename);
						return fileDateTime.ToString();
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
		/// Get and Set Software Revision
		/// </summary>
		public string SoftwareRevision
		{
			get{return m_revision;}
			set{m_revision=value;}
		}

		/// <summary>
		/// Get the firmware revision
		/// </summary>
		/// <remarks>This property will only have a value after the indicator has been synchronized or loaded.</remarks>
		public string FirmwareRevision
		{
			get;
			set;
		}


		/// <summary>
		/// Get the indictor model
		/// </summary>
		public string IndicatorName
		{
			get{return m_modelName;}
		}

		/// <summary>
		/// Get the indicator model number
		/// </summary>
		public int ModelNumber
		{
			get{return IND_MODEL_NUMBER;}
		}

		/// <summary>
		/// Returns true if the setup has changed
		/// </summary>
		public bool IsDirty
		{
			// True when this object or any child has unsaved changes.
			get
			{
				bool ret = false;

				// get child's state
				foreach (IndicatorChildBase child in m_children)
				{
					ret = ret || child.IsDirty;
				}

				// combine with our state
				return ret || m_isDirty;
			}
		}

		/// <summary>
		/// Returns true if user has not saved
		/// </summary>
		public bool IsNew
		{
			get{return m_isNew;}
		}

		/// <summary>
		/// Returns the current UI
		/// </summary>
		public Control UserInterfaceControl
		{
			get{return m_interfaceHandler.UserInterfaceControl;}
		}
		#endregion

		/// <summary>
		/// Convert old format (Setup stream).
		/// </summary>
		/// <param name="dumpAllData">Setup stream</param>
		public void Convert(string dumpAllData)
		{			
			if(!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// An empty setup stream leaves the current configuration untouched.
			if(dumpAllData.Length >0)
			{
				ListDictionary config = ParseConfigData(dumpAllData);
				LoadChildren(config);
				m_interfaceHandler.UpdateChild();
			}
		}

		/// <summary>
		/// Transfer data to the indicator (download)
		/// </summary>
		public void DownloadAll(System.Windows.Forms.Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
		{
			if(!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			using(DownloadForm dlform = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete ))
			{
				dlform.ShowDialog(parentForm);
			}
		}

		/// <summary>
		/// Request data from Indicator (upload)
		/// </summary>
		public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
		{
			if(!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// Requests a full dump with a 500 timeout. An empty reply leaves the configuration as
			// it was, but the beep still sounds.
			string ret = indicatorComm.SendRawCommand("DUMPALL\r",false, true, 500);

			if(ret.Length > 0)
			{
				// The firmware revision is read before the dump is parsed, so it is set by the
				// time the children are loaded.
				LoadFirmwareRevision(indicatorComm);
				ListDictionary config = ParseConfigData(ret);
				LoadChildren(config);
				m_interfaceHandler.UpdateChild();
			}

			if(beepOnComplete)
				Win32.Beep(700,800);
		}

		/// <summary>
		/// Imports only the configuration data from file
		/// </summary>
		public bool Import(string filename)
		{
			if(!File.Exists(filename))
				throw new FileNotFoundException();

			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(filename);

				string configData = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config")).InnerText;

				// Load Resources
				ListDictionary config = ParseConfigData(configData);
				LoadChildren(config);

				// Unlike Load, no version, model or hash checks are made here, and any exception
				// is reported only as a false return.
				LoadChildCustomPersist(xmlDoc);

				m_filename = filename;
				m_isNew=false;
				// The setup is marked dirty after an import, whereas Load clears the flag.
				m_isDirty = true;

			
				m_interfaceHandler.UpdateChild();
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Load setup from file
		/// </summary>
		public bool Load(string filename)
		{
			if(!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			if(!File.Exists(filename))
				throw new FileNotFoundException();

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			bool ret = true;

			// The checks below run in a fixed order: app version, indicator revision, model,
			// config hash. Each mismatch raises LoadError, and the handler's Continue decides
			// whether to go on.
			xmlDoc.Load(filename);

			// version check - the revision attribute must equal the current version
			XmlElement xmlAttrib = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_REV_VERSION);

			if(xmlAttrib.Attributes["value"].Value.Trim() != Support.AppVersion)
			{
				LoadErrorEventArgs args = new LoadErrorEventArgs();
				args.ErrorType = LoadErrors.AssemblyVersion;
				OnLoadError(args);
				ret = args.Continue;
			}

			if(!ret)
				return false;

			// indicator version check
			xmlAttrib = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_VERSION);

			if(xmlAttrib.Attributes["value"].Value.Trim() != m_revision)
			{
				LoadErrorEventArgs args = new LoadErrorEventArgs();
				args.ErrorType = LoadErrors.IndicatorVersion;
				OnLoadError(args);
				ret = args.Continue;
			}

			if(!ret)
				return false;

			// indicator model check
			xmlAttrib = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_MODEL);

			if(xmlAttrib.Attributes["value"].Value.Trim() != this.IndicatorName)
			{
				LoadErrorEventArgs args = new LoadErrorEventArgs();
				args.ErrorType = LoadErrors.IndicatorType;
				OnLoadError(args);
				ret = args.Continue;
			}

			if(!ret)
				return false;

			// get the config data and check the hash
			string storedHash = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_HASH)).Attributes["value"].Value.Trim();
			string configData = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;
			
			// check for dirty config data
			if(GenerateHash(configData).Trim() != storedHash)
			{
				LoadErrorEventArgs args = new LoadErrorEventArgs();
				args.ErrorType = LoadErrors.HashValue;
				OnLoadError(args);
				ret = args.Continue;
			}

			if(!ret)
				return false;
			
			// Load the data into the child controls
			ListDictionary config = ParseConfigData(configData);
			LoadChildren(config);
			// Custom data is loaded after the main config, so it is applied on top of what the
			// children just loaded.
			LoadChildCustomPersist(xmlDoc);
			
			m_filename=filename;
			m_isNew=false;
			m_isDirty=false;

			m_interfaceHandler.UpdateChild();

			return true;
		}

		/// <summary>
		/// Saves setup to file
		/// </summary>
		public bool Save()
		{	
			if(!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// Test: make sure we have a filename
			if(m_isNew)
			{
				throw new FileNotFoundException("Save requires a file name");
			}

			return Save(m_filename);
		}

		/// <summary>
		/// Saves setup to file
		/// </summary>
		public bool Save(string filename)
		{
			if(!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			bool ret = false;

			FileStream fs = null;
			XmlTextWriter xmlWriter =null;

			try
			{
				// The file is written beside the old one, which is replaced only once writing succeeds.
				if(File.Exists(filename + ".tmp"))
					File.Delete(filename + ".tmp");
		
				fs = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
				xmlWriter = new XmlTextWriter(fs, Encoding.UTF8);
		
				// Format the output file
				xmlWriter.Formatting = Formatting.Indented;
			
				StringBuilder configBuf = new StringBuilder(32000);

				//build the configuration string
				foreach(IndicatorChildBase child in m_children)
				{
					configBuf.Append(child.Save());
				}

				string configString = configBuf.ToString();

				xmlWriter.WriteStartDocument(true);

				// Save the indicator data
				xmlWriter.WriteStartElement(HEADER_ROOT);

				// App version
				xmlWriter.WriteStartElement(HEADER_REV_VERSION);
				xmlWriter.WriteAttributeString("value",Support.AppVersion);
				xmlWriter.WriteEndElement();

				// indicator model
				xmlWriter.WriteStartElement(HEADER_IND_MODEL);
				xmlWriter.WriteAttributeString("value", this.IndicatorName);
				xmlWriter.WriteEndElement();
			
				// indicator revision
				xmlWriter.WriteStartElement(HEADER_IND_VERSION);
				xmlWriter.WriteAttributeString("value",this.m_revision);
				xmlWriter.WriteEndElement();
			
				// child assembly name
				xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
				xmlWriter.WriteAttributeString("value",Path.GetFileName(Support.AppEXEName));
				xmlWriter.WriteEndElement();

				// hash of the configuration data
				xmlWriter.WriteStartElement(HEADER_HASH);
				xmlWriter.WriteAttributeString("value",GenerateHash(configString));
				xmlWriter.WriteEndElement();

				// Config data
				xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
				xmlWriter.WriteString(configString);
				xmlWriter.WriteEndElement();

				//Save Custom Printers
				SaveChildCustomPersist(xmlWriter);
				
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndDocument();
				xmlWriter.Close();
				if(File.Exists(filename))
					File.Replace(filename + ".tmp", filename, null);
				else
					File.Move(filename + ".tmp", filename);

				m_filename=filename;
				m_isNew=false;
				m_isDirty=false;
				ret=true;
			}
			finally
			{
				if(xmlWriter != null)
					xmlWriter.Close();
				if(fs != null)
					fs.Close();
				if(!ret && File.Exists(filename + ".tmp"))
					File.Delete(filename + ".tmp");
			}
			return ret;
		}

		/// <summary>
		/// Gets an out of bounds flag
		/// </summary>
		public bool IgnoreStreamCheck
		{
			get{return false;}
		}

		/// <summary>
		/// Checks whether the indicator is in configuration mode
		/// </summary>
		bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
		{
			bool ret = true;

			// When not connected, the indicator is reported as in configuration mode.
			if(indicatorComm.IsConnected)
			{
				string testValue = indicatorComm.GetData("GRADS",true,true);

				// The value just read is written back unchanged, so the probe leaves the setting
				// as it was. The result is the negation of SendCommand's result.
				ret=!indicatorComm.SendCommand("GRADS="+testValue);
			}

			return ret;
		}
		#endregion
		#region IIndicator2 implementations
		public bool PostConnectVerification(EVTADOR.Revolution.Interfaces.IIndicatorComm comm)
		{
			return true;
		}
		#endregion
		#region IChildPrint implementation
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if(!m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// MaxPrintLength only sets the initial capacity; the builder still grows past it.
			StringBuilder ret = new StringBuilder(m_scales.MaxPrintLength);

			foreach (IndicatorChildBase child in m_children)
			{
				ret.Append(((IChildPrint)child).GetPrintData(pc));
			}
			
			return ret.ToString();
		}
		#endregion
		#region IDisposable implementation
		/// <summary>
		/// Overload Dispose to add cleanup code.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// A call from the finalizer (disposing false) only sets the flag; children and the
			// interface handler are released only by an explicit Dispose.
			if (!m_disposed)
			{
				if (disposing)
				{
					// Dereference all collections and child objects.
					m_children = null;
					
					m_scales.Dispose();
					m_scales=null;

					m_general.Dispose();
					m_general=null;

					m_comm.Dispose();
					m_comm=null;

					m_digitalIO.Dispose();
					m_digitalIO=null;

					m_analog.Dispose();
					m_analog=null;

					m_ticket.Dispose();
					m_ticket=null;

					m_setpoints.Dispose();
					m_setpoints=null;

					if(m_interfaceHandler != null)
					{
						m_interfaceHandler.ChildChange-=new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);

						// Dispose other objects.
						m_interfaceHandler.Dispose();
						m_interfaceHandler=null;
					}

					// Suppress finalization.
					System.GC.SuppressFinalize(this);
				}
			}
			m_disposed=true;
		}

		/// <summary>
		/// IDisposable implemtation
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		#endregion
		#endregion
		#endregion

		#region properties
		/// <summary>
		/// Returns the help path and filename
		/// </summary>
		public string HelpFilePath
		{
			get
			{
				// Uses the folder named for the current culture's two-letter language code when
				// that help file exists; otherwise it falls back to the "en" folder.
				string path = Support.AppPath + DEFAULT_HELP_PATH + Path.DirectorySeparatorChar + HELP_FILE_NAME;

				if(File.Exists(Support.AppPath + Path.DirectorySeparatorChar + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName + Path.DirectorySeparatorChar + HELP_FILE_NAME))
				{
					path = Support.AppPath + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName + Path.DirectorySeparatorChar + HELP_FILE_NAME;
				}

				return path;
			}
		}

		public Scales.ScalesData ScalesChild
		{ get{return m_scales;} }

		public General.GeneralData GeneralChild
		{ get{return m_general;} }

		public Communications.CommData CommChild
		{ get{return m_comm;} }

		public DigitalIO.DigitalIOData DigIOChild
		{ get{return m_digitalIO;} }

		public Analog.AnalogDataCollection AnalogOutputs
		{ get{return m_analog;} }	

		public Tickets.TicketData TicketChild
		{ get{return m_ticket;} }

		public Setpoints.SetpointsData Setpoints
		{ get{return m_setpoints;} }

		public static int NumberOfSetpoints
		{
			get { return NUMBER_OF_SETPOINTS; }
		}

		public static int NumberOfAnalogOutputs
		{
			get { return NUMBER_OF_ANALOG_OUTPUTS; }
		}

		/// <summary>
		/// Get the command to verify the comm port
		/// </summary>
		public string CommVerifyCommand
		{
			get{return m_commVerifyCommand;}
		}

		/// <summary>
		/// Get the reg ex pattern to verify the comm port
		/// </summary>
		public string CommVerifyPattern
		{
			get{return m_commVerifyPattern;}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Event handler for the child change event
		/// </summary>
		private void InterfaceHandler_ChildChange(object sender, EventArgs e)
		{
			OnChildObjectChange(EventArgs.Empty);
		}

		/// <summary>
		/// Create the default child objects
		/// </summary>
		private void CreateChildren()
		{
			XmlDocument xmlDoc = null;

			try
			{
			
			m_children = new IndicatorChildBaseCollection();

			// Read the setup data
			xmlDoc = new XmlDocument();
			xmlDoc.Load(Support.AppPath + XML_FILENAME);
			}
			catch
			{
				throw new FileNotFoundException("XML Data File is missing or corrupt");
			}

			if(xmlDoc != null)
			{
				// Model name, revision and verify strings are read before the children are
				// created.
				LoadMyData(xmlDoc);

				// Create children
				m_scales = Scales.ScalesData.Create(xmlDoc,this);
				m_children.Add(m_scales);
			
				m_general = General.GeneralData.Create(xmlDoc,this);
				m_children.Add(m_general);
			
				m_comm = Communications.CommData.Create(xmlDoc,this);
				m_children.Add(m_comm);
			
				m_digitalIO = DigitalIO.DigitalIOData.Create(xmlDoc,this);
				m_children.Add(m_digitalIO);
			
				m_analog = Analog.AnalogDataCollection.Create(xmlDoc,this);
				m_children.Add(m_analog);

				m_ticket = Tickets.TicketData.Create(xmlDoc,this);
				m_children.Add(m_ticket);

				m_setpoints = EVTADOR.Revolution.rev320isplus.Setpoints.SetpointsData.Create(xmlDoc,this);
				m_children.Add(m_setpoints);
			}
		}

		/// <summary>
		/// Parse the configuration data into a dictionary
		/// </summary>
		/// <param name="configData"></param>
		/// <returns></returns>
		private ListDictionary ParseConfigData(string configData)
		{
			char NEW_ROW='\r';
			string DROP_CHAR="\n"; //drop those darn line feeds

			string delimitedSP = string.Empty;
			string parameter, config;
			int index;

			// Line feeds are removed and rows are split on carriage returns only, so both CR and
			// CRLF line endings give the same rows.
			string[] configRows = configData.Replace(DROP_CHAR,string.Empty).Split(NEW_ROW);
	
			ListDictionary ld = new ListDictionary();

			foreach (string configRow in configRows)
			{			
				index = configRow.IndexOf("=");

				// Rows without '=' are skipped. Only the name is trimmed; the value keeps any
				// spaces.
				if(index != -1)
				{
					parameter = configRow.Substring(0, index).Trim();//step 1: parse out parameter name
					config = configRow.Substring(index+1);//step2: get config string

					// build for duplicate parameters, single hash for each subsequent instance
					if (parameter == "SETPOINT")
					{
						delimitedSP = "#" + config;
					}
					else
					{
						if (parameter == PARM_FOLLOWING_SETPOINTS)
							delimitedSP = string.Empty;
					}


					// When a key repeats, the first value is kept and later ones are dropped.
					if (!ld.Contains(parameter + delimitedSP))
					{
						ld.Add(parameter + delimitedSP,config);//got one of the parameter, add it to the list
					}
				}
			}

			return ld;
		}

		/// <summary>
		/// Store the original string values in the list dictionary
		/// </summary>
		/// <param name="configDictionary"></param>
		private void LoadChildren(ListDictionary configDictionary)
		{
			foreach(IndicatorChildBase child in m_children)
			{
				child.Load(configDictionary);
			}
		}

		/// <summary>
		/// Calculates a hash of the config data
		/// </summary>
		/// <param name="content"></param>
		/// <returns></returns>
		private string GenerateHash(string content)
		{
			UnicodeEncoding encoder = new UnicodeEncoding();

			// The hash is taken over UTF-16 bytes of the string, so the same text hashes the same
			// regardless of the file's UTF-8 encoding.
			byte[] hashCalc = encoder.GetBytes(content);

			using (SHA1Managed sh1 = new SHA1Managed())
			{
				byte[] hash = sh1.ComputeHash(hashCalc);

				StringBuilder result = new StringBuilder();

				// Each byte is written in decimal and followed by a space. For example, bytes 10
				// and 255 give "10 255 ".
				foreach(byte hexdigit in hash)
				{
                    result.Append(hexdigit.ToString());
                    result.Append(" ");
				}
				return result.ToString();
			}
		}

		/// <summary>
		/// Save child custom data
		/// </summary>
		/// <param name="xmlWriter"></param>
		private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
		{
			// Get the data
			StringBuilder output = new StringBuilder(32000);

			foreach (IndicatorChildBase child in m_children)
			{
				// The interface is found by name, so any child that implements IChildCustomPersist
				// contributes, in child order.
				if (child.GetType().GetInterface("IChildCustomPersist") != null)
				{
					output.Append(((IChildCustomPersist)child).CustomSave());
				}
			}

			try
			{
				if (output.Length > 0)
				{
					string data = output.ToString();

					xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
					xmlWriter.WriteStartElement(CUSTOM_HASH);
					xmlWriter.WriteAttributeString("value",GenerateHash(data));
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement(PRINTERS_TAG);
					xmlWriter.WriteString(data);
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
		/// Load the child's custom data
		/// </summary>
		/// <param name="xmlDoc"></param>
		private bool LoadChildCustomPersist(XmlDocument xmlDoc)
		{
			// Set a return value
			bool ret = false;

			// Local values
			XmlElement xmlAttrib=null;
			bool goodStream = true;

			xmlAttrib = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + CUSTOM_HASH);

			// quit if no hash attribute data
			if(xmlAttrib == null)
				return false;

			string storedHash = xmlAttrib.Attributes["value"].Value.Trim();

			// Load Custom Ticket Printers
			IChildCustomPersist loadCell = m_ticket; // just create an interface to the child

			if (loadCell != null)
			{
				ret = true;

				//Get the custom printers
				xmlAttrib = (XmlElement)xmlDoc.SelectSingleNode("//" + CUSTOM_DATA_ROOT + "/" + PRINTERS_TAG);
				string printerData = xmlAttrib.InnerText;
				// check for dirty config data
				if(GenerateHash(printerData).Trim() != storedHash)
				{
					LoadErrorEventArgs args = new LoadErrorEventArgs();
					args.ErrorType = LoadErrors.HashValue;
					OnLoadError(args);
					// If the handler declines, the custom data is skipped, but true is still
					// returned.
					goodStream = args.Continue;
				}


				if (goodStream)
				{
					ret = loadCell.CustomLoad(printerData);
					// The setpoints' notes (SPTDETAILS#n) are saved in the same custom data.
					m_setpoints.CustomLoad(printerData);
				}
			}
			return ret;
		}

		/// <summary>
		/// Verifies the firmware and version the app supports
		/// </summary>
		/// <param name="indicatorComm"></param>
		private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
		{
			// Sync Firmware revision
			if(indicatorComm != null && indicatorComm.IsConnected)
			{
				string fwRevString = indicatorComm.SendRawCommand("VERSION\r",true,true,500);

				if(fwRevString.Length > 0)
				{
					// Strips CR, LF and the echoed command text, leaving only the revision.
					this.FirmwareRevision = fwRevString.Replace("\n",string.Empty).Replace("\r",string.Empty).Replace("VERSION",string.Empty);
				}
			}
		}

		/// <summary>
		/// Load indicator specific data
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void LoadMyData(XmlDocument xmlDoc)
		{
			// Get model specific info
			m_modelName=GetAttributeValue(xmlDoc,"//Revolution/ModelName","Name");
			m_revision=GetAttributeValue(xmlDoc,"//Revolution/ModelRev","Version");
			m_commVerifyCommand = GetAttributeValue(xmlDoc,"//Revolution/VerifyCommand","Value");
			m_commVerifyPattern = GetAttributeValue(xmlDoc,"//Revolution/VerifyPattern","Value");
		}

		/// <summary>
		/// Get the attrbute value of the node
		/// </summary>
		private string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attributeName)
		{
			// Returns an empty string when the node or attribute is missing. The attribute name
			// match is case-sensitive.
			XmlNode test = (XmlNode)xmlDoc.SelectSingleNode(xpath);
			
			if(test!=null && test.Attributes.Count > 0)
			{
				for(int idx = 0; idx < test.Attributes.Count; idx++)
				{
					XmlAttribute currentAttribute = test.Attributes[idx];

					if(attributeName == currentAttribute.Name)
						return currentAttribute.Value;
				}
			}

			return string.Empty;
		}


		#endregion

		#region event handlers
		protected void OnChildObjectChange(EventArgs e)
		{
			if (ChildObjectChange != null)
			{
				ChildObjectChange(this, e);
			}
		}

		protected void OnLoadError(LoadErrorEventArgs e)
		{
			if (LoadError != null)
			{
				LoadError(this, e);
			}
		}
		#endregion
	}
}
