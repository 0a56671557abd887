using EVTADOR.Revolution.rev480.Analog;
using EVTADOR.Revolution.rev480.Base;
using EVTADOR.Revolution.rev480.Communications;
using EVTADOR.Revolution.rev480.DigitalIO;
using EVTADOR.Revolution.rev480.General;
using EVTADOR.Revolution.rev480.Scale;
using EVTADOR.Revolution.rev480.Setpoints;
using EVTADOR.Revolution.rev480.Ticket;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace EVTADOR.Revolution.rev480
{

	/// <summary>
	/// Holds one indicator's configuration, split across child objects, and moves it between
	/// settings files, old dump text and the device. Most members require Initialize first.
	/// </summary>
	public class Indicator : System.IDisposable, IIndicator, IChildPrint, IIndicator2
	{
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern bool Beep(int freq, int dur);

		#region Constants

		/// <summary>
		/// Element names shared by Save, Load and Import; renaming any of them makes existing files
		/// unreadable.
		/// </summary>
		private const string CONFIG_DATA_TAG = "Config";
		/// <summary>
		/// Path to the default help file
		/// </summary>
		private const string DEFAULT_HELP_PATH = "en";
		/// <summary>
		/// XML document node label for the child assembly to which this indicator belongs.
		/// </summary>
		private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
		/// <summary>
		/// Holds GenerateHash of the Config text.
		/// </summary>
		private const string HEADER_HASH = "ConfigHash";
		/// <summary>
		/// XML document node label for the iindicator name.
		/// </summary>
		private const string HEADER_IND_MODEL = "IndicatorModel";
		/// <summary>
		/// XML document node label for the indicator software version.
		/// </summary>
		private const string HEADER_IND_VERSION = "IndicatorVersion";
		/// <summary>
		/// XML document node label for the Revolution version.
		/// </summary>
		private const string HEADER_REV_VERSION = "Revision";
		private const string HEADER_ROOT = "Indicator";
		private const string HELP_FILE_NAME = "480Help.chm";
		/// <summary>
		/// Number identifying this indicator's model.
		/// </summary>
		private const int IND_MODEL_NUMBER = 480;
		/// <summary>
		/// Record name that ends a setpoint block in ParseConfigData.
		/// </summary>
		private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
		/// <summary>
		/// File name where the list of supported features can be found.
		/// </summary>
		private const string XML_FILENAME = "480std.xml";

		#endregion Constants

		#region Member Variables

		private AnalogOut							m_analogOut;
		private IndicatorChildBaseCollection		m_children;
		private CommPortCollection					m_commPorts;
		private string								m_commVerifyCommand = string.Empty;
		private string								m_commVerifyPattern = string.Empty;
		private DigitalIO.DigitalIO					m_digitalIO;
		private bool								m_disposed = false;
		private string								m_filename = string.Empty;
		private GeneralData							m_general;
		private InterfaceHandler					m_interfaceHandler;
		private bool								m_isDirty = false;
		private bool								m_isInitialized = false;
		private bool								m_isNew = true;
		private string								m_modelName = string.Empty;
		private string								m_oldRevolutionVersion = string.Empty;
		private ScaleDataCollection					m_scales;
		private SetpointCollection					m_setpoints;
		private string								m_softwareRev = string.Empty;
		private TicketData							m_tickets;
			
		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of the indicator.
		/// </summary>
		public Indicator()
		{
			// Shown as the name until the first save; m_isNew keeps Save() from writing to it.
			this.m_filename = "(New File)";
			// Throws FileNotFoundException when 480std.xml beside the application is missing or
			// unreadable, so no instance exists without it.
			this.CreateChildren();
		}

		#endregion

		#region Events

		public event ChildObjectChangeEventHandler ChildObjectChange;

		public event LoadErrorEventHandler LoadError;

		#endregion

		#region IChildPrint Implementation

		/// <summary>
		/// Children first, then tickets, which are not in m_children.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if(!this.m_isInitialized)
			{
				throw new System.ApplicationException("This object is not initialized.");
			}

			System.Text.StringBuilder builder	= new System.Text.StringBuilder(IndicatorChildBase.MaxPrintLength);

			foreach(IndicatorChildBase child in m_children)
			{
				builder.Append(((IChildPrint)child).GetPrintData(pc));
			}

			builder.Append(((IChildPrint)this.m_tickets).GetPrintData(pc));

			return builder.ToString();
		}

		#endregion

		void System.IDisposable.Dispose()
		{
			this.Dispose();
		}

		#region IIndicator Implementation

		/// <summary>
		/// Tells the caller if the attached device is in configuration mode.
		/// </summary>
		/// <param name="indicatorComm">
		/// The IndicatorComm object that was supplied to the InstantiateChildIndicator method.
		/// </param>
		bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
		{
			// Writes back the value just read, so the device setting is unchanged. A refused write
			// is taken to mean configuration mode.
			if (indicatorComm.IsConnected)
			{
				string grads = indicatorComm.GetData("SC.GRADS", true, true);
				return !indicatorComm.SendCommand("SC.GRADS=" + grads);
			}

			return false;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Create all of the configuration objects.
		/// </summary>
		private void CreateChildren()
		{
			string xmlFile = Path.Combine(Support.AppPath, XML_FILENAME);

			try
			{
				this.m_children = new IndicatorChildBaseCollection();
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				xmlDoc.Load(xmlFile);

				this.LoadMyData(xmlDoc);

				this.m_scales = ScaleDataCollection.Create(xmlDoc, this);
				this.m_children.Add(this.m_scales);

				this.m_general = GeneralData.Create(xmlDoc, this);
				this.m_children.Add(this.m_general);

				this.m_digitalIO = DigitalIO.DigitalIO.Create(xmlDoc, this);
				this.m_children.Add(this.m_digitalIO);

				this.m_analogOut = AnalogOut.Create(xmlDoc, this);
				this.m_children.Add(this.m_analogOut);

				this.m_commPorts = CommPortCollection.Create(xmlDoc, this);
				this.m_children.Add(this.m_commPorts);

				this.m_setpoints = SetpointCollection.Create(xmlDoc, this);
				this.m_children.Add(this.m_setpoints);

				// Tickets are kept out of m_children, so printing, saving and IsDirty each handle
				// m_tickets separately. A child added to m_children is picked up by all three.
				this.m_tickets = TicketData.Create(xmlDoc, this);
			}
			catch (Exception ex)
			{
				// Any failure, including one inside a child's Create, is reported as this
				// exception with the original as the inner exception.
				throw new System.IO.FileNotFoundException("XML Data File is missing or corrupt", xmlFile, ex);
			}
		}

		/// <summary>
		/// Hashes the UTF-16 little-endian bytes of the text with SHA-1 and writes each of the 20
		/// bytes in decimal followed by a space; for example, bytes 7 and 200 give "7 200 ".
		/// Changing the encoding or this format makes every saved file fail the check in Load.
		/// </summary>
		string GenerateHash(string ContentString)
		{
			byte[] unicodeText = new UnicodeEncoding().GetBytes(ContentString);
			SHA1Managed hashobj = new SHA1Managed();
			byte[] result = hashobj.ComputeHash(unicodeText);
			StringBuilder hashstring = new StringBuilder();
			foreach (byte sum in result)
			{
				hashstring.Append(sum.ToString());
				hashstring.Append(" ");
			}
			return hashstring.ToString();
		}

		/// <summary>
		/// Common xml document for locating an atribute value.
		/// </summary>
		/// <param name="Xpath">The xml path.</param>
		/// <param name="attrName">Name of the attribute to retrieve.</param>
		/// <returns>string</returns>
		private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
		{
			// Returns the first attribute with the exact name on the first matching node; a
			// missing node or attribute gives an empty string.
			XmlNode node = xmlDoc.SelectSingleNode(Xpath);
			if (node != null && node.Attributes.Count > 0)
			{
				for (int i = 0; i < node.Attributes.Count; i++)
				{
					XmlAttribute a = node.Attributes[i];
					if (attrName == a.Name)
					{
						return a.Value;
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Method for handling a bubbled child change event
		/// </summary>
		private void InterfaceHandler_ChildChange(object sender, System.EventArgs e)
		{
			if(this.ChildObjectChange != null)
			{
				this.ChildObjectChange(this, new System.EventArgs());
			}
		}
		
		/// <summary>
		/// Distribute the configuration information to the children
		/// </summary>
		/// <param name="configDictionary">
		/// The indicator configuration.
		/// </param>
		private void LoadChildren(System.Collections.Specialized.ListDictionary configDictionary)
		{
			// Each child receives the whole dictionary and picks out its own keys.
			this.m_general.Load(configDictionary);
			this.m_commPorts.Load(configDictionary);
			this.m_digitalIO.Load(configDictionary);
			this.m_scales.Load(configDictionary);
			this.m_setpoints.Load(configDictionary);
			m_analogOut.Load(configDictionary);
			this.m_tickets.Load(configDictionary);
		}

		/// <summary>
		/// Pull the firmware rev from the indicator
		/// </summary>
		private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
		{
			// With a null or disconnected link, FirmwareRevision is left as it was.
			if (indicatorComm != null && indicatorComm.IsConnected)
			{
				string revData = indicatorComm.GetData("VERSION", true);
				// CR, LF and every "VERSION" are removed, but other spaces are kept; for example,
				// "VERSION 1.2\r\n" becomes " 1.2".
				if (revData.Length > 0)
				{
					// Trim out the VERSION response
					this.FirmwareRevision = revData.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
				}
			}
		}

		/// <summary>
		/// Retrieve indicator specific data from the xml file
		/// </summary>
		private void LoadMyData(System.Xml.XmlDocument xmlDoc)
		{
			this.m_modelName				= this.GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
			this.m_softwareRev				= this.GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
			this.m_commVerifyCommand		= this.GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
			this.m_commVerifyPattern		= this.GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
		}

		/// <returns>ListDictionary.</returns>
		private ListDictionary ParseConfigData(string configData)
		{
			// Separate each parameter into a list
			char[] splitor = { (char)13 };
			// Records end at CR, and LF is removed first so both CRLF and bare CR split. For
			// example, "A=1\r\nB=2" gives "A=1" and "B=2". Text separated by LF alone stays one
			// record.
			string[] cfgData = configData.Replace("\n", string.Empty).Split(splitor);
			ListDictionary cfgDict = new ListDictionary();

			string parmName;
			string parmData;

			// Keep track of the last parameter type for following setpoint data
			string lastType = string.Empty;

			// A special indicator specific firmware has been detected;
			// this indicator was not shipping with the correct ports set;
			// bug 11292
			string labelWithMissingCommPorts = Constants.RevolutionLabel;
			string labelFirmwareRevWithMissingCommPorts = Constants.IndVersionLabel;

			// Enumerate each parameter looking for keywords
			foreach (string strParmPair in cfgData)
			{
				// The first '=' splits, so values may contain '='. Names are trimmed but values
				// are not. Records without '=', such as the empty one after a final CR, are
				// dropped.
				int parmSplit = strParmPair.IndexOf("=");

				// Don't add invalid parameters
				if (parmSplit != -1)
				{
					parmName = strParmPair.Substring(0, parmSplit).Trim();
					parmData = strParmPair.Substring(parmSplit + 1);

					// Clear the type keeper if we need to
					if (parmName == PARM_FOLLOWING_SETPOINTS)
					{
						// The HARDWARE record ends the setpoint block; it is stored itself, and it
						// and every later key have no suffix.
						lastType = string.Empty;
					}

					// Keep track of the setpoints
					if (parmName == "SETPOINT")
					{
						// The SETPOINT record itself is not stored; later keys get its value as a
						// suffix. For example, SETPOINT=3 then KIND=X stores "KIND#3". The value
						// is not trimmed, so any spaces end up in the key.
						lastType = "#" + parmData;
					}
					else if (parmName == labelWithMissingCommPorts)
					{
						// These two labels are kept in fields and never reach the dictionary.
						this.m_oldRevolutionVersion = parmData;
					}
					else if (parmName == labelFirmwareRevWithMissingCommPorts)
					{
						// Overrides the version read from 480std.xml; Save writes this value as
						// IndicatorVersion.
						this.m_softwareRev = parmData;
					}
					else
					{
						// Stop splitting ticket lines; 
						// bug 8364
						if (parmName.IndexOf("WDGT") > -1)
						{
							// The ticket reader therefore sees '~' where the device sent ','.
							parmData = parmData.Replace(",", "~");
							// ListDictionary.Add throws ArgumentException on a repeated key in
							// either branch. The same name twice within one setpoint block
							// therefore aborts the whole parse.
							cfgDict.Add(parmName + lastType, parmData);
						}
						else
						{
							cfgDict.Add(parmName + lastType, parmData);
						}
					}
				}
			}

			return cfgDict;
		}

		#endregion

		#region IIndicator Implementation

		/// <summary>
		/// Parses and loads the indicator configuration from the string dump
		/// </summary>
		/// <param name="dumpAllData">string to parse</param>
		/// <remarks>
		/// This method should be called when importing data from an old Revolution file
		/// </remarks>
		public void Convert(string dumpAllData)
		{
			// Empty text changes nothing. Unlike Load, the file name and the new and dirty flags
			// are left as they are.
			if (!this.m_isInitialized)
			{
				throw new System.ApplicationException("This object is not initialized.");
			}

			if (dumpAllData.Length > 0)
			{
				ListDictionary cfgDict = this.ParseConfigData(dumpAllData);
				this.LoadChildren(cfgDict);
				this.m_interfaceHandler.UpdateChild();
			}
		}

		/// <summary>
		/// Release unmanaged resources
		/// </summary>
		public void Dispose()
		{
			if (!this.m_disposed)
			{
				// The children are disposed through their own fields below, so clearing the
				// collection first loses nothing.
				this.m_children = null;

				this.m_tickets.Dispose();
				this.m_tickets = null;

				this.m_general.Dispose();
				this.m_general = null;

				this.m_digitalIO.Dispose();
				this.m_digitalIO = null;
				
				this.m_analogOut.Dispose();
				this.m_analogOut = null;

				this.m_commPorts.Dispose();
				this.m_commPorts = null;

				this.m_scales.Dispose();
				this.m_scales = null;

				this.m_setpoints.Dispose();
				this.m_setpoints = null;

				// m_interfaceHandler is created only by Initialize, so it is null if Initialize
				// never ran.
				if (this.m_interfaceHandler != null)
				{
					this.m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
					this.m_interfaceHandler.Dispose();
					this.m_interfaceHandler = null;
				}

				this.m_disposed = true;
			}
		}

		/// <summary>
		/// Downloads the indicator configuration to the end point.
		/// </summary>
		/// <param name="parentForm">
		/// Parent form (used for modal forms)
		/// </param>
		/// <param name="indicatorComm">
		/// Communications object to pass commands and responses.
		/// </param>
		/// <param name="errorStack">
		/// Collection to hold key press errors encountered during setpoint download.
		/// </param>
		/// <param name="msgOnComplete">
		/// True if a completion notification should be shown; false if it should be suppressed.
		/// </param>
		public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, System.Collections.Stack errorStack, bool msgOnComplete)
		{
			if (!this.m_isInitialized)
			{
				throw new System.ApplicationException("This object is not initialized.");
			}

			DownloadForm frm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete);
			// Blocks until the download dialog closes.
			frm.ShowDialog(parentForm);
		}

		/// <summary>
		/// Imports a configuration file from a Revolution file dump.
		/// This method assumes that the indicator has not been initialized.
		/// </summary>
		/// <param name="filename">Filename to import.</param>
		/// <returns>True if the load was successful; false if it was not.</returns>
		public bool Import(string filename)
		{
			// Unlike Load, this makes no version, model or hash check. Any failure returns false,
			// and the children may already hold part of the new data.
			if (!File.Exists(filename))
			{
				throw new System.IO.FileNotFoundException();
			}

			try
			{
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				xmlDoc.Load(filename);

				// A missing Config element throws here and is caught as a false result.
				string rawData = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/" + CONFIG_DATA_TAG)).InnerText;

				ListDictionary cfgDict = this.ParseConfigData(rawData);

				this.LoadChildren(cfgDict);
				this.m_filename = filename;
				this.m_isNew = false;
				// Marked dirty so the imported data counts as unsaved.
				this.m_isDirty = true;

				if (this.m_interfaceHandler != null)
					this.m_interfaceHandler.UpdateChild();

				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Passes instantiation entry values to the child
		/// </summary>
		/// <param name="parentForm">The form that the child class will use as its parent.</param>
		/// <param name="navigationHost">The object to host the child's navigation elements.</param>
		/// <param name="childHost">The object to host the child class.</param>
		public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
		{
			this.m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);

			// Bubble this event up because the UI doesn't know who the event originated from
			this.m_interfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
			this.m_isInitialized = true;
		}

		/// <summary>
		/// Loads an indicator configuration.
		/// </summary>
		/// <param name="filename">Filename to load.</param>
		/// <returns>True if the load was successful; false if it was not.</returns>
		public bool Load(string filename)
		{
			if (!this.m_isInitialized)
			{
				throw new System.ApplicationException("This object is not initialized.");
			}

			if (!File.Exists(filename))
			{
				throw new System.IO.FileNotFoundException();
			}

			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			bool keepGoing = true;

			// A missing header element or value attribute throws here and is not caught. With no
			// LoadError subscriber keepGoing stays true, so every mismatch below is ignored and
			// the file loads anyway.
			xmlDoc.Load(filename);

			// Is this from an older version of Revolution?
			if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_REV_VERSION)).Attributes["value"].Value.Trim() != Support.AppVersion)
			{
				// The handler decides whether loading goes on by setting Continue.
				if(this.LoadError != null)
				{
					LoadErrorEventArgs e = new LoadErrorEventArgs();
					e.ErrorType = LoadErrors.OlderVersion;
					this.LoadError(this, e);
					keepGoing = e.Continue;
				}
			}

			if (!keepGoing)
			{
				return false;
			}
			
			// Too old or the wrong type?
			if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_VERSION)).Attributes["value"].Value.Trim() != this.m_softwareRev)
			{
				// m_softwareRev comes from 480std.xml but may have been replaced by a value parsed
				// during an earlier load, import or upload.
				if(this.LoadError != null)
				{
					LoadErrorEventArgs e = new LoadErrorEventArgs();
					e.ErrorType = LoadErrors.IndicatorVersionMismatch;
					this.LoadError(this, e);
					keepGoing = e.Continue;
				}
			}

			if (!keepGoing)
			{
				return false;
			}

			// Wrong type?
			if (((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_MODEL)).Attributes["value"].Value.Trim() != this.IndicatorName)
			{
				if(this.LoadError != null)
				{
					LoadErrorEventArgs e = new LoadErrorEventArgs();
					e.ErrorType = LoadErrors.IndicatorModelMismatch;
					this.LoadError(this, e);
					keepGoing = e.Continue;
				}
			}

			if (!keepGoing)
			{
				return false;
			}

			// Both sides are trimmed, which drops the trailing space GenerateHash leaves.
			string fileHash = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_HASH)).Attributes["value"].Value.Trim();

			string rawData = ((XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG)).InnerText;

			// Compare it with what we have...
			if (this.GenerateHash(rawData).Trim() != fileHash)
			{
				if(this.LoadError != null)
				{
					LoadErrorEventArgs e = new LoadErrorEventArgs();
					e.ErrorType = LoadErrors.ConfigurationCorrupt;
					this.LoadError(this, e);
					keepGoing = e.Continue;
				}
			}

			if (!keepGoing)
			{
				return false;
			}

			// A repeated key in the data throws out of Load; nothing is caught here.
			ListDictionary cfgDict = this.ParseConfigData(rawData);

			this.LoadChildren(cfgDict);
			this.m_filename = filename;
			this.m_isNew = false;
			this.m_isDirty = false;

			this.m_interfaceHandler.UpdateChild();

			return true;
		}

		/// <summary>
		/// Performs and indicator specific work after the #{DUMPDATA} sequence has executed
		/// </summary>
		/// <param name="indicatorComm">
		/// The IndicatorCommSerial object that was supplied to the InstantiateChildIndicator method.
		/// </param>
		/// <returns>
		/// True if verification was successful; false if not succesful and the connection should be terminated.
		/// </returns>
		public bool PostConnectVerification(IIndicatorComm indicatorComm)
		{
			// Always reports success; a failure reading the revision is swallowed so the
			// connection is kept.
			try
			{
				this.LoadFirmwareRevision(indicatorComm);
			}
			catch (System.Exception)
			{}
			
			return true;
		}


		/// <summary>
		/// Save all options that can be saved by this object and
		/// any dependent objects.
		/// </summary>
		/// <throws cref="IO.FileNotFoundException">
		/// Repackages all errors as a FileNotFoundException
		/// </throws>
		/// <remarks>Only works if the document is NOT new</remarks>
		/// <returns>True if the save was successful, false if not.</returns>
		/// <seealso cref="EVTADOR.Revolution.Interfaces.IIndicator.IsNew"/>
		public bool Save()
		{
			if (!this.m_isInitialized)
			{
				throw new System.ApplicationException("This object is not initialized.");
			}

			// A new document has only the placeholder name; Save(filename) must be used instead.
			if (this.m_isNew)
			{
				throw new System.IO.FileNotFoundException("Save requires a file name");
			}

			return this.Save(this.m_filename);
		}

		/// <summary>
		/// Save all options to a file
		/// </summary>
		/// <param name="filename">Filename to use.</param>
		public bool Save(string filename)
		{
			if (!this.m_isInitialized)
			{
				throw new System.ApplicationException("This object is not initialized.");
			}

			bool result = false;
			FileStream fs = null;
			XmlTextWriter textWriter = null;

			// There is no catch, so failures propagate and this returns true or throws. CreateNew
			// below fails on an existing file, hence the delete. The old file is gone before the
			// new one is written, so a later failure leaves no copy of the previous save.
			try
			{
				// clean out the old
				if (File.Exists(filename))
					File.Delete(filename);

				// create a new one
				fs = new FileStream(filename, FileMode.CreateNew, FileAccess.Write, FileShare.None);
				textWriter = new XmlTextWriter(fs, Encoding.UTF8);

				System.Text.StringBuilder sb = new System.Text.StringBuilder(32000);

				// put the config data in the temp stream
				foreach (IndicatorChildBase child in this.m_children)
				{
					sb.Append(child.Save());
				}

				sb.Append(this.m_tickets.Save());
				// The hash covers exactly the text written into Config, which Load hashes again
				// from InnerText.
				string contentString = sb.ToString();

				textWriter.Formatting = Formatting.Indented;
				textWriter.WriteStartDocument(true);
				// Load finds the header elements by XPath, so their order here is free.
				textWriter.WriteStartElement(HEADER_ROOT);
				{
					textWriter.WriteStartElement(HEADER_REV_VERSION);
					textWriter.WriteAttributeString("value", Support.AppVersion);
					textWriter.WriteEndElement();

					textWriter.WriteStartElement(HEADER_IND_MODEL);
					textWriter.WriteAttributeString("value", this.IndicatorName);
					textWriter.WriteEndElement();

					textWriter.WriteStartElement(HEADER_IND_VERSION);
					textWriter.WriteAttributeString("value", this.m_softwareRev);
					textWriter.WriteEndElement();

					textWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
					// Recorded only; Load does not check it.
					textWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
					textWriter.WriteEndElement();

					textWriter.WriteStartElement(HEADER_HASH);
					textWriter.WriteAttributeString("value", this.GenerateHash(contentString));
					textWriter.WriteEndElement();

					textWriter.WriteStartElement(CONFIG_DATA_TAG);
					textWriter.WriteString(contentString);
					textWriter.WriteEndElement();
				}
				textWriter.WriteEndElement();
				textWriter.WriteEndDocument();

				this.m_filename = filename;
				this.m_isNew = false;
				this.m_isDirty = false;
				result = true;
			}
			finally
			{
				if (textWriter != null)
					textWriter.Close();
				if (fs != null)
					fs.Close();
			}

			return result;
		}

		public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
		{
			if (!this.m_isInitialized)
			{
				throw new System.ApplicationException("This object is not initialized.");
			}

			// An empty reply leaves the configuration untouched, yet the beep still sounds. The
			// file name and dirty flag are never changed here.
			string cfgData = indicatorComm.GetData("DUMPALL", false);

			if (cfgData.Length > 0)
			{
				// The revision is fetched before parsing, so an IndVersionLabel record in the dump
				// can still override m_softwareRev.
				LoadFirmwareRevision(indicatorComm);
				ListDictionary cfgDict = this.ParseConfigData(cfgData);

				this.LoadChildren(cfgDict);
				this.m_interfaceHandler.UpdateChild();
			}

			if (beepOnComplete)
			{
				// 700 Hz for 800 ms; the call blocks until the tone ends.
				Beep(700, 800);
			}
		}

		#endregion IIndicator Implentation

		#region IIndicator2 Implementation

		#region Public Properties

		public AnalogOut AnalogOut
		{
			get { return this.m_analogOut; }
		}

		public CommPortCollection CommPorts
		{
			get { return this.m_commPorts; }
		}

		public string CommVerifyCommand
		{
			get { return m_commVerifyCommand; }
		}

		public string CommVerifyPattern
		{
			get { return m_commVerifyPattern; }
		}

		public string CurrentFilename
		{
			get { return this.m_filename; }
		}

		public DigitalIO.DigitalIO DigitalIO
		{
			get { return this.m_digitalIO; }
		}

		public string FileDate
		{
			get
			{
				string result;
				if (!this.m_isNew)
				{
					try
					{
						// Uses the creation time rather than the last write time; any failure
						// yields an empty string.
						System.DateTime fileDate = System.IO.File.GetCreationTime(m_filename);
						result = fileDate.ToString();
					}
					catch
					{
						result = string.Empty;
					}
				}
				else
				{
					return "Not saved";
				}

				return result;
			}
		}

		public string Filename
		{
			get { return this.m_filename; }
			// Setting the name does not clear m_isNew, so Save() still refuses a new document.
			set { this.m_filename = value; }
		}

		public string FirmwareRevision
		{
			get;
			set;
		}

		public GeneralData GeneralFeatures
		{
			get { return this.m_general; }
		}

		public string HelpFilePath
		{
			get 
			{
				string filename = Support.AppPath + DEFAULT_HELP_PATH + @"\" + HELP_FILE_NAME;

				string cultureName = Support.AppPath + @"\" + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
				// When no help file exists for the UI culture's two-letter language, the "en"
				// folder is used.
				if (File.Exists(cultureName))
				{
					filename = Support.AppPath + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
				}
				
				return filename;
			}
		}

		/// <summary>
		/// Determines whether or not the configuration hash is checked when the file is loaded.
		/// </summary>
		/// <returns>return a boolean to force the checking mechanism to be skipped or run</returns>
		public bool IgnoreStreamCheck
		{
			get { return false; }
		}

		public string IndicatorName
		{
			get { return this.m_modelName; }
		}

		public bool IsDirty
		{
			get
			{
				// Are the components dirty?
				bool result = false;
				// True if any child, the tickets, or an import since the last load or save changed
				// something.
				foreach (IndicatorChildBase child in this.m_children)
				{
					result = result || child.IsDirty;
				}

				result = result || this.m_tickets.IsDirty;

				return result || this.m_isDirty;
			}
		}

		public bool IsNew
		{
			get { return this.m_isNew; }
		}

		public int ModelNumber
		{
			get { return IND_MODEL_NUMBER; }
		}

		public string OldRevolutionVersion
		{
			get { return this.m_oldRevolutionVersion; }
		}

		public ScaleDataCollection Scales
		{
			get { return this.m_scales; }
		}

		public SetpointCollection Setpoints
		{
			get { return this.m_setpoints; }
		}

		public string SoftwareRevision
		{
			get { return this.m_softwareRev; }
			set { this.m_softwareRev = value; }
		}

		public TicketData Tickets
		{
			get { return this.m_tickets; }
		}

		public Control UserInterfaceControl
		{
			// Throws before Initialize, since m_interfaceHandler is created there.
			get { return this.m_interfaceHandler.UserInterfaceControl; }
		}

		#endregion Public Properties

		#endregion IIndicator2 Implementation
	}
}
