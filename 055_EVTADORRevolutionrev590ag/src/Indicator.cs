//
// Model: 590AG
//

using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Runtime.InteropServices;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev590ag 
{
	/// <summary>
	///	This is the main Indicator Module Support Class for the Revolution Support Item - it handles 
	///  all activity and screen handling, the IndicatorChildBase class provides support for the child
	/// class functions.
	/// </summary>
	public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
	{
		#region Public Events
		///	<summary>
		///	this is a standard event handler for child object change notifications - also exposed as
		///	part of the IIndicator interface
		///	</summary>
		public event ChildObjectChangeEventHandler ChildObjectChange;
		///	<summary>
		///	this is a standard event handler for file load error notifications - also exposed as part
		///	of the IIndicator interface
		///	</summary>
		public event LoadErrorEventHandler LoadError;
		#endregion

		#region Public Methods
		/// <summary>
		/// Retrieve the configuration data from the revolution support object used for printing
		/// packets - used for the IChildPrint Interface
		/// </summary>
		/// <param name="pc">Print Controller object used to control fixed printed texts</param>
		/// <returns></returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Every public entry point refuses to run before Initialize has set this flag, because
			// the interface handler it creates is used on most paths.
			if(! m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// The capacity is only a starting size taken from the scales child; the builder grows
			// past it if the children return more text.
			StringBuilder sbData = new StringBuilder(m_Scales.MaxPrintLength);

			// Children print in the order CreateChildren added them: scales, general, comm, then
			// ticket.
			foreach(IndicatorChildBase chBase in m_Children)
				sbData.Append(((IChildPrint)chBase).GetPrintData(pc));

			return sbData.ToString();
		}


		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		/// <summary>
		///	This method checks to see if the indicator is currently in Configuration Mode.
		/// </summary>
		/// <param name="indicatorComm">IndicatorComm object</param>
		/// <returns>true if in Configuration Mode, otherwise false</returns>
		bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
		{
			if(indicatorComm.IsConnected) 
			{
				// The current GRADS value is read and then written back unchanged, so this probe
				// never alters the setting on the device.
				string response = indicatorComm.GetData("GRADS", 1, true, true); // "GRADS=x" is rejected in RUN mode
				// The result is the negation of SendCommand's success, so a failed write-back is
				// reported as true.
				return (!indicatorComm.SendCommand("GRADS=" + response, 1));
			}
			return false;
		}
		#endregion

		#region Private Methods
		/// <summary>
		///	Builds the internal list of indicator child objects from the XML data file.
		///	This list is used for all create/store functions
		/// </summary>
		/// <returns></returns>
		private void CreateChildren() 
		{
			try
			{
				// The order in which children are added below sets the order of the saved config
				// text, of loading and of printing.
				m_Children = new ArrayList(10);
				XmlDocument xmlDoc = new XmlDocument();
				// The model definition file is read from the application folder, not from the
				// user's file.
				xmlDoc.Load(Support.AppPath + XML_FILENAME);

				// Own header values are read first, so Load can later compare files against
				// m_ModelName and m_SoftwareRev.
				LoadMyData(xmlDoc);

				// Create and add the Indicator's child objects

				m_Scales = ScalesData.Create(xmlDoc, this);
				m_Children.Add(m_Scales);

				m_General = GeneralData.Create(xmlDoc, this);
				m_Children.Add(m_General);

				m_Comm = CommData.Create(xmlDoc, this);
				m_Children.Add(m_Comm);

				m_Ticket = TicketData.Create(xmlDoc, this);
				m_Children.Add(m_Ticket);
			}
			catch
			{
				// Any failure here, including a child factory throwing, reaches the caller only as
				// this FileNotFoundException; the first error is lost.
				throw new FileNotFoundException("XML Data File is missing or corrupt");
			}
		}

		///	<summary>
		///	This method will generate a SHA1 hash value for the passed value string
		///	</summary>
		///	<param name="ContentString">This is the value string to provide a hash for.</param> 
		///	<returns></returns>
		private string GenerateHash(string ContentString) 
		{
			// Get a list of bytes from the contents of the query string
			byte[] UCode = new UnicodeEncoding().GetBytes(ContentString);

			// Create an instance of SHA1 to hash the bytes.
			using( SHA1Managed Sha = new SHA1Managed() ) 
			{
				// The hash covers the UTF-16 little-endian bytes of the text, so the same text in
				// another encoding gives a different hash and existing files would fail the check.
				byte[] Hash = Sha.ComputeHash(UCode);
				StringBuilder sb = new StringBuilder();

				// Convert the hashed byte values back to string format and return.
				foreach (byte b in Hash) 
				{
					// Each of the 20 SHA1 bytes is written in decimal with a trailing space, e.g.
					// bytes 0x0A,0xFF give "10 255 ". Callers Trim before comparing because of the
					// final space.
					sb.Append(b.ToString());
					sb.Append(" ");
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// This method will retrieve the string Attribute in the given XML node parameter.
		/// </summary>
		/// <param name="xmlDoc">A XML document.</param>
		/// <param name="Xpath">The XPath to search.</param>
		/// <param name="attrName">The name of the attribute to retrieve in the node.</param>
		/// <returns>Returns the string value of the specified attribute.</returns>
		private string GetAttributeValue(XmlDocument xmlDoc, string Xpath, string attrName)
		{
			// A missing node, a node without attributes or a missing attribute all give an empty
			// string rather than an error.
			XmlNode node = xmlDoc.SelectSingleNode(Xpath);
			if (node != null && node.Attributes.Count > 0) 
			{
				for(int i = 0; i < node.Attributes.Count; i++)
				{
					XmlAttribute attr = node.Attributes[i];
					if(attrName == attr.Name)
					{
						return attr.Value;
					}
				}
			}
			return string.Empty;
		}

		
		///	<summary>
		///		This is a private event handler to trap the change event from the interface handler and forward on
		///		to the main UI.
		///	</summary>
		///	<param name="sender">object sending message</param>
		///	<param name="e">event arugments</param>
		private void InterfaceHandler_ChildChange(object sender, EventArgs e)
		{
			// The change is re-raised with this indicator as sender, not the interface handler.
			if(ChildObjectChange != null)
				ChildObjectChange(this, new EventArgs());
		}


		///	<summary>
		///		This method looks for a IChildCustomPersist in the children of the main indicator and as a first come
		///		first served method - the first found is loaded and stops the search.
		///	</summary>
		///	<param name="xmlDoc">References the xml file's document object</param>
		///	<returns>true if loaded with data, otherwise false if an error occurs</returns>
		private bool LoadChildCustomPersist(XmlDocument xmlDoc)
		{
			bool rc = false;
			bool dataOK = true;
			try 
			{
				// check hash
				XmlElement eHash = (XmlElement)xmlDoc.SelectSingleNode("//CustomData/CustomHash");
				string fileHash = eHash.Attributes["value"].Value.Trim();

				if(eHash == null)
					return false;   // no data there!

				// Only the ticket child is consulted for custom data; other children are not
				// searched.
				IChildCustomPersist customChild = m_Ticket;
				if(customChild != null)
				{
					rc = true;
					string configData = ((XmlElement)xmlDoc.SelectSingleNode("//CustomData/Printers")).InnerText;

					// On a hash mismatch the data is still loaded when no LoadError handler is
					// attached, or when the handler sets Continue.
					if(GenerateHash(configData).Trim() != fileHash) 
					{
						if(LoadError != null)
						{
							LoadErrorEventArgs e = new LoadErrorEventArgs();
							e.ErrorType = LoadErrors.HashValue;
							LoadError(this, e);
							dataOK = e.Continue;
						}
					}
					if(dataOK)
						rc = customChild.CustomLoad(configData);
				}
			}
			catch{}
			// Any exception in the block above is swallowed and the value set so far is returned.
			return rc;
		}

		///	<summary>
		///	This method passes the values indicatied by the specific value in the HashTable in the parameter to the child object constructors
		///	specified by the key in the HashTable. If the HashTable value is null, it is a child not mapped in the HashTable, and the child
		///	object contructor will be loaded with nulls.
		///	</summary>
		///	<param name="configDictionary">a HashTable containing the indicator data</param>
		///	<returns></returns>
		private void LoadChildren(ListDictionary configDictionary)
		{
			// Each child picks its own keys out of the shared dictionary; keys no child reads are
			// ignored.
			foreach(IndicatorChildBase child in m_Children)
				child.Load(configDictionary);
		}

		/// <summary>
		/// Retrieves the firmware revision used for verification tracking.
		/// </summary>
		/// <param name="indicatorComm">IndicatorComm object that will be used to load version from.</param>
		private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
		{
			if(indicatorComm != null && indicatorComm.IsConnected) 
			{
				// The response is expected to echo the command name, which is stripped below.
				string version = indicatorComm.GetData("VERSION", 1, true);
				if(version.Length > 0) 
				{
					// strip carriage returns and linefeeds
					this.FirmwareRevision = version.Replace("\n" , string.Empty).Replace("\r" , string.Empty).Replace("VERSION" , string.Empty);
				}
			}
		}


		/// <summary>
		/// Load data for this file that does not go in child modules.
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void LoadMyData(XmlDocument xmlDoc)
		{
			// These header values come from the model definition file; any that are absent stay
			// empty strings.
			m_ModelName = GetAttributeValue(xmlDoc,"//Revolution/ModelName", "Name");
			m_SoftwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
			m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
			m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
		}


		///	<summary>
		///	This method converts a string of configuration data into a standard hashtable that can be passed to the
		///	various constructors. Note that some items received from DUMPCFG include the command name, others do
		///	not. If the command name is missing, the response is stored in the hashtable with a key of "".
		///	</summary>
		///	<param name="configData">a string of configuration data in the format noted in the transceive setup module</param>
		///	<returns></returns>
		private ListDictionary ParseConfigData(string configData)
		{
			// NOTE: Since this allows for comments, it is easier to parse the entire buffer
			// Initial step is to parse out carriage returns (may mean reformating at the	
			// end!)

			char LF = '\r';
			string strVbLf = "\n" ;
			// Line feeds are removed and the text is split on carriage returns, so both CRLF and
			// CR-only data give one entry per line.
			string[] configLines = configData.Replace(strVbLf, string.Empty).Split(LF); 

			ListDictionary aDict = new ListDictionary();

			string ucCmdName, cmdValue;
			string revolutionVersion = Constants.RevolutionLabel;
			string indVersionLabel = Constants.IndVersionLabel;

			foreach(string aLine in configLines)
			{
				// Lines without '=' are dropped, which is how comment lines are skipped. Only the
				// first '=' splits, so the value may itself contain '='.
				int pos = aLine.IndexOf("=");
				if(pos != -1)
				{
					// The name is trimmed but the value is not: "GRADS = 5000" gives key "GRADS"
					// and value " 5000". A line starting with '=' gives key "".
					ucCmdName = aLine.Substring(0, pos).Trim();
					cmdValue  = aLine.Substring(pos+1);
					
					// The two version labels are kept on this object and never reach the
					// children's dictionary.
					if(ucCmdName == revolutionVersion) // Identifies file and what build was used
						m_OldRevolutionVer = cmdValue;
					else if(ucCmdName == indVersionLabel) // Identifies file and what build was used
						m_SoftwareRev = cmdValue;
					else
						aDict[ucCmdName] = cmdValue;
				}
			}
			return aDict;
		}


		///	<summary>
		///	Customized section to store the text view if the button is loaded. If the button is NOT loaded, this
		///	section will be completely ignored - so any customization here is available only to the button 
		///	section in which ticket formats are stored. Since the textview area changes over time, this item is
		///	a good storage area for the textview format prior to version 1.0.13.0.
		///	</summary>
		///	<param name="xmlWriter">References the main xml file's data structure for storage</param>
		private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
		{
			// Children that do not implement IChildCustomPersist add nothing; when none add text,
			// no CustomData element is written at all.
			StringBuilder sb = new StringBuilder(32000);

			foreach(IndicatorChildBase chBase in m_Children)
				if(chBase.GetType().GetInterface("IChildCustomPersist") != null)
					sb.Append(((IChildCustomPersist)chBase).CustomSave());
			try
			{			
				if(sb.Length > 0)
				{
					string configData = sb.ToString();
					xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
					xmlWriter.WriteStartElement(CUSTOM_HASH);
					// The hash is taken over the exact text written in Printers below, which is
					// what LoadChildCustomPersist recomputes.
					xmlWriter.WriteAttributeString("value", GenerateHash(configData));
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement(PRINTERS_TAG);
					xmlWriter.WriteString(configData);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
				}
			} 
			catch(Exception e)
			{
				// Failures while writing custom data are only traced; the caller's save still goes
				// on.
				System.Diagnostics.Trace.WriteLine("Error storing custom data: " + e.ToString());
			}
		}

		#endregion

		#region File and Arbitrary Public Methods

		/// <summary>
		/// This file is used to enable creation of a COMPLETE configuration data object ability.
		/// </summary>
		/// <param name="dumpAllData"></param>
		/// <returns></returns>
		public void Convert(string dumpAllData) 
		{
			if(! m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			// Empty input leaves the current data and UI unchanged.
			if(dumpAllData.Length > 0) 
			{
				ListDictionary aDict = ParseConfigData(dumpAllData);
				LoadChildren(aDict);
				// The UI is refreshed only after every child has loaded.
				m_InterfaceHandler.UpdateChild();
			}
		}


		///	<summary>
		///	Releases all managed resources used by this object
		///	</summary>
		public void Dispose()
		{
			if( ! m_disposed)
			{
				// The list is cleared before the children are disposed, so IsDirty and printing
				// fail after Dispose. A second call does nothing because of m_disposed.
				m_Children = null;
				m_Scales.Dispose();
				m_Scales = null;
				m_General.Dispose();
				m_General = null;
				m_Comm.Dispose();
				m_Comm = null;
				m_Ticket.Dispose();
				m_Ticket = null;

				// The handler is unhooked before disposal so a late change event cannot reach this
				// object.
				m_InterfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange);
				m_InterfaceHandler.Dispose();
				m_InterfaceHandler = null;

				m_disposed = true;
			}
		}

		///	<summary>
		///	Puts all data in the current indicator and sends it to the indicator
		/// </summary>
		///	<param name="parentForm">references the form that will own the dialog while being displayed</param>
		///	<param name="indicatorComm">IndicatorComm object that will be used to download configuration data.</param>
		///	<param name="errorStack">Stack object to record errors on.</param>
		///	<param name="msgOnComplete">true to display a message box when download is completed.</param>
		public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
		{
			if(! m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			using(DownloadForm dlForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
				dlForm.ShowDialog(parentForm);
		}


		///	<summary>
		///	Loads a file for import (config data only at this time - no custom printer).
		///	</summary>
		///	<param name="filename">A fully qualified path to the file to be loaded.</param> 
		///	<returns></returns>
		public bool Import(string filename)
		{
			string configData;
			ListDictionary aDict;
			// A missing file throws here, outside the try, instead of returning false.
			if(! File.Exists(filename))
				throw new FileNotFoundException();
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver the document cannot pull in external DTDs or entities.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(filename);

				// Import skips the revision, version, model and hash checks that Load makes.
				configData = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config")).InnerText;			

				aDict = ParseConfigData(configData);
				// A failure after this point returns false with the children already partly
				// loaded.
				LoadChildren(aDict);

				LoadChildCustomPersist(xmlDoc);

				m_Filename = filename;
				m_isNew = false;
				// An imported file is marked dirty, since its contents have not been saved under
				// the current headers.
				m_isDirty = true;

				m_InterfaceHandler.UpdateChild();

				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}


		///	<summary>
		///	Initializes the Indicator for UI and Comm Support
		///	</summary>
		///	<param name="parentForm">References the form that is the owner of the user interface (the revolution indicator main form).</param>
		///	<param name="navigationHost">References the form that is being used to serve as the navigation host</param>
		///	<param name="childHost">References the form that is being used to host the navigation host's child</param>
		///	<returns></returns>
		public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
		{
			m_InterfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
			m_InterfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(this.InterfaceHandler_ChildChange);
			m_isInitialized = true;
		}

		///	<summary>
		///	Loads a file into memory, includes an integrity check and will return
		///	a false value if any errors occur during the load. On error, the data will
		///	remain unchanged.
		///	</summary>
		///	<param name="filename">A fully qualified path to the file to be loaded.</param> 
		///	<returns></returns>
		public bool Load(string filename)
		{
			if(! m_isInitialized)
				throw new ApplicationException("This object is not initialized.");
			if(! File.Exists(filename))
				throw new FileNotFoundException();

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			bool dataOK = true;

			// Parse errors and missing header elements throw out of Load rather than returning
			// false.
			xmlDoc.Load(filename);

			string appVer = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision")).Attributes["value"].Value.Trim();

			// The checks run in a fixed order: application revision, indicator version, model,
			// then hash. Each mismatch stops the load only when a handler is attached and clears
			// Continue; with no handler every mismatch is ignored.
			if(appVer != Support.AppVersion) 
			{
				if(this.LoadError != null )
				{
					LoadErrorEventArgs e = new LoadErrorEventArgs();
					 e.ErrorType = LoadErrors.AssemblyVersion;
					 LoadError(this, e);
					 dataOK = e.Continue;
				}
			}
			if(! dataOK) return false;

			appVer = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion")).Attributes["value"].Value.Trim();

			if(appVer != m_SoftwareRev)			// not checking major rev for data version here				
			{
				if(this.LoadError != null )
				{
					LoadErrorEventArgs e = new LoadErrorEventArgs();
					e.ErrorType = LoadErrors.IndicatorVersion;
					LoadError(this, e);
					dataOK = e.Continue;
				}
			}
			if(! dataOK) return false;

			string modelName = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel")).Attributes["value"].Value.Trim(); 

			if(modelName != m_ModelName)				
			{
				if(this.LoadError != null )
				{
					LoadErrorEventArgs e = new LoadErrorEventArgs();
					e.ErrorType = LoadErrors.IndicatorType;
					LoadError(this, e);
					dataOK = e.Continue;
				}
			}
			if(! dataOK) return false;

			// The hash element is read as an attribute and the config as element text, matching
			// how Save writes them.
			string ConfigHash = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash")).Attributes["value"].Value.Trim();
			string ConfigData = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config")).InnerText;			

			if(GenerateHash(ConfigData).Trim() != ConfigHash) 
			{
				if(this.LoadError != null)
				{
					LoadErrorEventArgs e = new LoadErrorEventArgs();
					e.ErrorType = LoadErrors.HashValue;
					LoadError(this, e);
					dataOK = e.Continue;
				}
			}

			if(! dataOK) return false;

			// Children are loaded only after every header check has passed, so a rejected file
			// leaves the current data untouched.
			ListDictionary aDict = ParseConfigData(ConfigData);
			LoadChildren(aDict);

			// The custom data result is ignored; a file without CustomData still loads.
			LoadChildCustomPersist(xmlDoc);

			m_Filename = filename;
			m_isNew = false;
			// Freshly loaded data counts as clean, unlike Import.
			m_isDirty = false;

			m_InterfaceHandler.UpdateChild();

			return true;
		}

		///	<summary>
		///	This method allows extra action for the file post verification processes that
		///	are generic for all indicators. In the 590ag, this process will load the firmware 
		///	revision for tracking purposes.
		///	</summary>
		///	<param name="indicatorComm">Reference to the indicator comm object for communications.</param>
		///	<returns></returns>
		public bool PostConnectVerification(IIndicatorComm indicatorComm)
		{
			try 
			{
				// Any communication failure is swallowed, so a failed read leaves FirmwareRevision
				// unchanged.
				LoadFirmwareRevision(indicatorComm);
			}
			catch(Exception){}
			return true;			// this method will never fail.
		}


		///	<summary>
		///	Saves a file to the filename currently set.
		///	</summary>
		///	<returns></returns>
		public bool Save()
		{
			if(! m_isInitialized)
				throw new ApplicationException("This object is not initialized.");
			// A new document has only the "(New File)" placeholder name, so an explicit filename
			// is required.
			if(m_isNew)
				throw new FileNotFoundException("Save requires a file name");

			return Save(m_Filename);
		}


		///	<summary>
		///	Saves a file to the passed filename. It will set the CurrentFilename to the passed filename
		///	if the file save is successful.
		///	</summary>
		///	<param name="filename">A fully qualified path to the file to be saved.</param> 
		///	<returns></returns>
		public bool Save(string filename)
		{
			if(! m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			bool rc = false;
			FileStream fStream = null;
			XmlTextWriter xmlWriter = null;

			try 
			{
				// The file is written beside the old one, which is replaced only once writing succeeds.
				if(File.Exists(filename + ".tmp"))
					File.Delete(filename + ".tmp");

				fStream = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
				xmlWriter = new XmlTextWriter( fStream, Encoding.UTF8);

				StringBuilder sb = new StringBuilder(32000);
				// Child Save clears each child's dirty flag while the text is gathered, before the
				// file is finished.
				foreach(IndicatorChildBase chBase in m_Children)
					sb.Append(chBase.Save());

				string configData = sb.ToString();

				xmlWriter.Formatting = System.Xml.Formatting.Indented;
				xmlWriter.WriteStartDocument(true);
				// The element names written here are the ones Load reads by XPath under
				// //Indicator; renaming a constant breaks reading existing files.
				xmlWriter.WriteStartElement(HEADER_ROOT);

				xmlWriter.WriteStartElement(HEADER_REV_VERSION);
				xmlWriter.WriteAttributeString("value", Support.AppVersion);
				xmlWriter.WriteEndElement();		

				xmlWriter.WriteStartElement(HEADER_IND_MODEL);
				xmlWriter.WriteAttributeString("value", m_ModelName);
				xmlWriter.WriteEndElement();			

				xmlWriter.WriteStartElement(HEADER_IND_VERSION);
				xmlWriter.WriteAttributeString("value", m_SoftwareRev); 
				xmlWriter.WriteEndElement();		

				xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
				xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
				xmlWriter.WriteEndElement();		

				xmlWriter.WriteStartElement(HEADER_HASH);
				// The hash is computed over the same string written as Config text just below, so
				// Load can verify it.
				xmlWriter.WriteAttributeString("value", GenerateHash(configData));
				xmlWriter.WriteEndElement();			

				xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
				xmlWriter.WriteString(configData);
				xmlWriter.WriteEndElement();

				// Custom data goes inside the Indicator root, after Config, so it must be written
				// before the root element closes.
				SaveChildCustomPersist(xmlWriter);

				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
				xmlWriter.Close();
				if(File.Exists(filename))
					File.Replace(filename + ".tmp", filename, null);
				else
					File.Move(filename + ".tmp", filename);

				// The filename and flags change only when the whole document was written; an
				// exception leaves them as they were.
				m_Filename = filename;
				m_isNew = false;
				m_isDirty = false;
				rc = true;
			}
			finally
			{
				// The writer is closed before the stream so buffered XML is flushed into the file.
				if(xmlWriter != null)
					xmlWriter.Close();
				if(fStream != null)
					fStream.Close();
				if(!rc && File.Exists(filename + ".tmp"))
					File.Delete(filename + ".tmp");
			}
			return rc;
		}


		///	<summary>
		///	This method uploads configuration data from the indicator and stores it in the 
		///	currently open XML file.
		///	</summary>
		///	<param name="parent">References the form that is hosting the user interface - used as the owner for messages.</param>
		///	<param name="indicatorComm">Reference to the indicator comm object for communications.</param>
		///	<param name="beepOnComplete">Boolean flag to indicate to do a beep when the upload is finished.</param>
		public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
		{
			if(! m_isInitialized)
				throw new ApplicationException("This object is not initialized.");

			ListDictionary aDict;

			// DUMPALL returns the full configuration in the same name=value form that
			// ParseConfigData expects.
			string allData = indicatorComm.GetData("DUMPALL", 1, false);

			// An empty dump leaves the data untouched, yet the beep below still sounds.
			if(allData.Length > 0) 
			{	
				// The firmware revision is refreshed only when the dump returned data.
				LoadFirmwareRevision(indicatorComm);

				aDict = ParseConfigData(allData);
				LoadChildren(aDict);

				m_InterfaceHandler.UpdateChild();
			}
			if (beepOnComplete)
				Beep(700, 800);
		}
		#endregion

		#region Contstants

		private const string CONFIG_DATA_TAG   = "Config";
		private const string CUSTOM_DATA_ROOT  = "CustomData"; 
		private const string CUSTOM_HASH       = "CustomHash";
		/// <summary>
		/// Fallback help subfolder when none exists for the current UI language.
		/// </summary>
		private const string DEFAULT_HELP_PATH = "en";
		private const string HEADER_ASSEMBLY_NAME = "ChildAssembly"; 
		private const string HEADER_HASH          = "ConfigHash";
		private const string HEADER_IND_MODEL     = "IndicatorModel"; 
		private const string HEADER_IND_VERSION   = "IndicatorVersion";
		private const string HEADER_REV_VERSION   = "Revision";
		private const string HEADER_ROOT          = "Indicator";
		private const string HELP_FILE_NAME       = "590Help.chm";
		private const int IND_MODEL_NUMBER        = 591;
		private const string PRINTERS_TAG         = "Printers";
		private const string XML_FILENAME		  = "590agstd.xml";
		#endregion

		#region Properties
		/// <summary>
		/// Gets the current Comm Data
		/// </summary>
		public CommData CommChild
		{
			get {return m_Comm;}
		}

		/// <summary>
		///Comm Verification Command used to prove comm connectivity.
		/// </summary>
		public string CommVerifyCommand
		{
			get{return m_commVerifyCommand;}
		}

		/// <summary>
		/// Comm Verification Pattern to compare responses from command.
		/// </summary>
		public string CommVerifyPattern
		{
			get{return m_commVerifyPattern;}
		}

		/// <summary>
		///	This attribute contact the name of the current file - this is used when saving or loading
		///	files, this will return an empty string if the file is "new" and has never been saved or loaded.
		///	</summary>
		public string CurrentFilename
		{
			get {return m_Filename;}
		}


		/// <summary>
		///	This returns the date stamp of the current file being edited (may be an empty string if the file is not yet saved).
		/// </summary>
		public string FileDate
		{
			get 
			{
				DateTime dt;
				string rc;
				// A new document reports "Not saved"; a saved one whose file cannot be read
				// reports an empty string.
				if(! m_isNew)
				{
					try 
					{
						dt = File.GetCreationTime(m_Filename);
						rc = dt.ToString();
					}
					catch
					{
						rc = string.Empty;
					}
				}
				else
					return "Not saved";
				return rc;
			}
		}


		///	<summary>
		///	This allows access to the set filename or can be used to set a "NEW FILE" file name.
		///	</summary>
		public string Filename
		{
			get {return m_Filename;}
			set {m_Filename = value;}
		}

		/// <summary>
		/// Identifies the firmware revision in the indicator.
		/// </summary>
		public string FirmwareRevision
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the current General Data
		/// </summary>
		public GeneralData GeneralChild
		{
			get {return m_General;}
		}

		/// <summary>
		/// This is the path that the help files will be getting their content from. Used to resolve the
		/// help file screens to a specific folder. Utilizes the current language for the system to
		/// locate a subfolder under the location where the assembly was initialized from.
		/// </summary>
		public string HelpFilePath
		{
			get 
			{
				string rc = Support.AppPath + DEFAULT_HELP_PATH + "\\" + HELP_FILE_NAME;
				// The language folder is used only if the help file exists there; otherwise the
				// "en" folder path is returned without checking it.
				if(File.Exists(Support.AppPath + "\\" + 
					Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + 
					"\\" + HELP_FILE_NAME))
					rc = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + 
						"\\" + HELP_FILE_NAME;
				return rc;
			}
		}

		/// <summary>
		/// This returns false since the indicator does care about the mode of the indicator when downloading
		/// (cannot download unless command mode is active).
		/// </summary>
		public bool IgnoreStreamCheck
		{
			get {return false;} 
		}

		/// <summary>
		///	This returns the formal descriptive name of the indicator being supported or
		/// detected - that which displays to the end user.
		/// </summary>
		public string IndicatorName
		{
			get {return this.m_ModelName;}
		}


		///	<summary>
		///	This returns true if the data in the current file has been modified.
		///	</summary>
		public bool IsDirty
		{
			get 
			{
				bool rc = false;
				// Every child is asked, so the result is true if any child or this object has
				// changes.
				foreach(IndicatorChildBase chBase in m_Children)
					rc = rc || chBase.IsDirty;
				return rc || m_isDirty;
			}
		}

		///	<summary>
		///	This returns true if the file is new (never saved or loaded).
		///	</summary>
		public bool IsNew
		{
			get {return m_isNew;}
		}


		/// <summary>
		/// This returns the model number associated with the indicator in an integer
		/// </summary>
		public int ModelNumber
		{
			get {return IND_MODEL_NUMBER;}
		}

		/// <summary>
		/// This is the revolution version - only used for conversion from version 1.0.13 and lower config files where
		/// the concept of revolution level version was defined.
		/// </summary>
		public string OldRevolutionVersion
		{
			get { return m_OldRevolutionVer;}
		}

		/// <summary>
		/// Gets the current Scales Data
		/// </summary>
		public ScalesData ScalesChild
		{
			get {return m_Scales;}
		}

		/// <summary>
		/// Gets or Set the current software revision stored in the indicator
		/// </summary>
		public string SoftwareRevision
		{
			get {return m_SoftwareRev;}
			set {this.m_SoftwareRev = value;}
		}

		/// <summary>
		/// Gets the current Ticket Data
		/// </summary>
		public TicketData TicketChild
		{
			get {return m_Ticket;}
		}

		///	<summary>
		///	This attribute returns a handle to the actual object used for the
		///	user interface of the module.
		///	</summary>
		public Control UserInterfaceControl
		{
			get {return m_InterfaceHandler.UserInterfaceControl;}
		}
		#endregion

		#region Declarations
		#region DLL Imports
		// kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
		private static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }
		#endregion
		private ArrayList m_Children;
		private CommData m_Comm;
		private string m_commVerifyCommand = string.Empty;
		private string m_commVerifyPattern = string.Empty;
		private bool m_disposed = false;
		private GeneralData m_General;
		private InterfaceHandler m_InterfaceHandler;
		private bool m_isDirty = false;
		private bool m_isInitialized;
		private bool m_isNew = true;
		private string m_Filename = string.Empty;
		private string m_ModelName = string.Empty;
		private string m_OldRevolutionVer = string.Empty;

		private string m_SoftwareRev = string.Empty;
		private ScalesData m_Scales;
		private TicketData m_Ticket;
		#endregion

		#region ConstructorsDestructors

		///	<summary>
		///	If a filename is not supplied, a new filename will be assumed and marked as dirty, this will initialize
		///	all data structures
		///	</summary>
		public Indicator()
		{
			// The placeholder name is shown to the user, but m_isNew stays true, so Save() without
			// a name still throws.
			m_Filename = "(New File)";
			CreateChildren();
		}

		#endregion
	}
}
