/*
 * Models one indicator configuration made of six child sections, which it creates from an
 * application XML definition file in a fixed order. Configuration text arrives as CR-separated
 * KEY=value lines, from an indicator's DUMPALL reply, a saved file or an import. ParseConfigData
 * turns that text into a dictionary, and every child loads from it. Saving concatenates each
 * child's Save output into one XML file with header values and a hash of the text. Loading checks
 * those headers and the hash, raising LoadError so a handler can choose to continue. Initialize
 * must run before most public members, because it creates the InterfaceHandler that they refresh
 * through UpdateChild.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev320.v204.Analog;
using EVTADOR.Revolution.rev320.v204.Communications;
using EVTADOR.Revolution.rev320.v204.DigitalIO;
using EVTADOR.Revolution.rev320.v204.General;
using EVTADOR.Revolution.rev320.v204.Scales;
using EVTADOR.Revolution.rev320.v204.Tickets;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// Public members that check m_isInitialized throw ApplicationException until Initialize has
	/// run.
	/// </summary>
	public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
	{
		#region Constants
		private const string XML_FILENAME				= "320ISStd.v204.xml";
		private const string CONFIG_DATA_TAG			= "Config";	
		private const string HEADER_ROOT				= "Indicator";
		private const string HEADER_REV_VERSION			= "Revision";
		private const string HEADER_IND_MODEL			= "IndicatorModel";
		private const string HEADER_IND_VERSION			= "IndicatorVersion";
		private const string HEADER_ASSEMBLY_NAME		= "ChildAssembly";
		private const string HEADER_HASH				= "ConfigHash";		
		private const int IND_MODEL_NUMBER				= 320;
		private const string CUSTOM_DATA_ROOT			= "CustomData";
		private const string CUSTOM_HASH				= "CustomHash";
		private const string PRINTERS_TAG				= "Printers";
		private const int NUMBER_OF_ANALOG_OUTPUTS		= 2;
		private const string HELP_FILE_NAME				= "320V2Help.chm";	
		private const string DEFAULT_HELP_PATH			= @"en";		
		/// <summary>
		/// Parameter key that ends a setpoint group in ParseConfigData; the keys after it are no
		/// longer given a setpoint suffix.
		/// </summary>
		private const string PARM_FOLLOWING_SETPOINTS	= "SMPRAT";	
		#endregion

		#region Private Members
		
		AnalogDataCollection m_analog;
		IndicatorChildBaseCollection m_children;
		CommData m_comm;
		string  m_commVerifyCommand = string.Empty;
		string  m_commVerifyPattern = string.Empty;
		DigitalIOData m_digitalIO;
		bool	m_disposed = false;
		string m_filename = string.Empty;
		GeneralData m_general;
		InterfaceHandler m_interfaceHandler;
		bool	m_isDirty = false;
		bool	m_isInitialized = false;
		/// <summary>
		/// Stays true until a successful Load, Import or Save(string), and while it is true, Save()
		/// refuses to run.
		/// </summary>
		bool	m_isNew = true;
		string	m_modelName = string.Empty;
		string	m_revision = string.Empty;
		ScalesData m_scales;
		TicketData m_ticket;
		#endregion

		#region Events
		public event ChildObjectChangeEventHandler ChildObjectChange;
		public event LoadErrorEventHandler LoadError;
		#endregion

		#region Constructor and destructor
		/// <summary>
		/// Creating the object reads the definition file at once, so construction throws
		/// FileNotFoundException when that file cannot be loaded.
		/// </summary>
		public Indicator()
		{
			m_filename = "(New File)";
			CreateChildren();
		}

		/// <summary>
		/// Finalization only marks the object disposed; children and the handler are released only
		/// by an explicit Dispose.
		/// </summary>
		~Indicator()
		{
			Dispose(false);
		}
		#endregion

		#region Explicit Interface Members
		/// <summary>
		/// Concatenates each child's print text in collection order, which is the creation order.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if (this.m_isInitialized == false)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);
			foreach (IndicatorChildBase child in this.m_children)
			{
				sb.Append(((IChildPrint) child).GetPrintData(pc));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads GRADS and writes back the same value. The result is the negation of SendCommand's
		/// reply, so a refused write reports config mode, and so does a closed connection.
		/// </summary>
		bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
		{
			if (indicatorComm.IsConnected == true)
			{
				string grads = indicatorComm.GetData("GRADS", true, true);
				return !indicatorComm.SendCommand("GRADS=" + grads);
			}
			return true;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// LoadMyData runs before the children are built, so the model name, revision and verify
		/// strings are set before any child's Create call.
		/// </summary>
		private void CreateChildren()
		{
			XmlDocument xmlDoc = null;

			try 
			{
				m_children = new IndicatorChildBaseCollection();
				xmlDoc = new XmlDocument();
				xmlDoc.Load(Support.AppPath + XML_FILENAME);
			} 
			catch 
			{
				// Any failure to read or parse the XML is reported as this single exception, and
				// the original cause is discarded.
				throw new FileNotFoundException("XML Data File is missing or corrupt");
			}

			if (xmlDoc != null)
			{
				LoadMyData(xmlDoc);
			
				//Create each child
				this.m_scales = ScalesData.Create(xmlDoc, this);
				// The order added here is the order used for loading, saving, printing and the
				// dirty check.
				this.m_children.Add(m_scales);
				this.m_general = GeneralData.Create(xmlDoc, this);
				this.m_children.Add(m_general);
				this.m_comm = CommData.Create(xmlDoc, this);
				this.m_children.Add(m_comm);
				this.m_digitalIO = DigitalIOData.Create(xmlDoc, this);
				this.m_children.Add(m_digitalIO);
				this.m_analog = AnalogDataCollection.Create(xmlDoc, this);
				this.m_children.Add(m_analog);
				this.m_ticket = TicketData.Create(xmlDoc, this);
				this.m_children.Add(m_ticket);
			}
		}

		/// <summary>
		/// Encodes the text as UTF-16 and hashes it with SHA-1. Each hash byte is written as a
		/// decimal number followed by a space, so bytes 5 and 200 give "5 200 ". Callers trim both
		/// sides before comparing because of that trailing space.
		/// </summary>
		private string GenerateHash(string content)
		{
			UnicodeEncoding uniEnc = new UnicodeEncoding();
			byte[] contentAsByte = uniEnc.GetBytes(content);

			using (SHA1Managed hasher = new SHA1Managed())
			{
				byte[] hashValue = hasher.ComputeHash(contentAsByte);
				
				StringBuilder sb = new StringBuilder();
				foreach(byte b in hashValue)
				{
					sb.Append(b.ToString());
					sb.Append(" ");
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// Returns the named attribute of the first node matching the XPath, or an empty string
		/// when either the node or the attribute is absent.
		/// </summary>
		private string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attributeName)
		{
			XmlNode xn = xmlDoc.SelectSingleNode(xpath);
			if (xn != null)
			{
				if (xn.Attributes.Count > 0)
				{
					for (int i = 0; i < xn.Attributes.Count; i++)
					{
						XmlAttribute xa = xn.Attributes[i];
						if (attributeName == xa.Name)
						{
							return xa.Value;
						}
					}
				}
			}

			return string.Empty;
		}

		private void InterfaceHandler_ChildChange(object sender, EventArgs e)
		{
			this.OnChildObjectChange(EventArgs.Empty);
			return;
		}

		/// <summary>
		/// Returns false when the file has no CustomHash element. Otherwise it passes the Printers
		/// text to the ticket child's CustomLoad. Load and Import ignore the result.
		/// </summary>
		private bool LoadChildCustomPersist(XmlDocument xmlDoc)
		{
			bool retVal = false;
			XmlElement el = null;
			bool loadPrinters = true;

			el = (XmlElement) xmlDoc.SelectSingleNode("//CustomData/" + CUSTOM_HASH);
			if (el == null) 
			{
				return retVal;
			}
			// A CustomHash element without a "value" attribute throws here.
			string providedHashValue = el.Attributes["value"].Value.Trim();
						
			IChildCustomPersist printers = (IChildCustomPersist) this.m_ticket;
			if (printers != null)
			{
				retVal = true;

				el = (XmlElement) xmlDoc.SelectSingleNode("//CustomData/" + PRINTERS_TAG);
				string content = el.InnerText;
				string calculatedHash = GenerateHash(content);
				if (calculatedHash.Trim() != providedHashValue)
				{
					LoadErrorEventArgs le = new LoadErrorEventArgs();
					le.ErrorType = LoadErrors.HashValue;
					this.OnLoadError(le);
					// When the handler declines after a hash mismatch, the printer data is
					// skipped, but the method still returns true.
					loadPrinters = le.Continue;
				}

				if (loadPrinters)
				{
					retVal = printers.CustomLoad(content);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Each child picks its own keys out of the shared dictionary.
		/// </summary>
		private void LoadChildren(ListDictionary configDictionary)
		{
			foreach (IndicatorChildBase ind in this.m_children)
			{
				ind.Load(configDictionary);
			}
			return;
		}

		/// <summary>
		/// Does nothing when there is no connection or the reply is empty. Otherwise it strips CR,
		/// LF and the echoed command word, so a reply of "VERSION\r\nX\r\n" becomes "X".
		/// </summary>
		private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
		{		
			if (indicatorComm != null)
			{
				if (indicatorComm.IsConnected == true)
				{
					string firmwareRev = indicatorComm.SendRawCommand("VERSION\r", true, true, 500);
					if (firmwareRev.Length > 0)
					{
						this.FirmwareRevision = firmwareRev
							.Replace("\n", string.Empty)
							.Replace("\r", string.Empty)
							.Replace("VERSION", string.Empty);
					}
				}
			}
			return;
		}

		private void LoadMyData(XmlDocument xmlDoc)
		{
			this.m_modelName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
			this.m_revision = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");
			this.m_commVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
			this.m_commVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
		}

		/// <summary>
		/// Drops LF characters, splits on CR, and splits each line at its first '='. Lines with no
		/// '=' are skipped. The key is trimmed but the value is kept as sent.
		/// </summary>
		private ListDictionary ParseConfigData(string configData)
		{
			char splitByChar = (char)(System.Convert.ToInt16(0x0d));
			string stripChar = ((char)(System.Convert.ToInt16(0x0A))).ToString();
			configData = configData.Replace(stripChar, string.Empty);
			string[] cfgData = configData.Split(splitByChar);

			string cmd = string.Empty;
			string value = string.Empty;
			string paramID = string.Empty;
			int equalPos;

			ListDictionary d = new ListDictionary();

			foreach (string s in cfgData)
			{
				equalPos = s.IndexOf("=");
				if (equalPos != -1)
				{
					cmd = s.Substring(0, equalPos).Trim();
					value = s.Substring(equalPos + 1);
					// A SETPOINT line sets a "#value" suffix that stays on every following key,
					// itself included, until an SMPRAT line clears it. So SETPOINT=1, LIMIT=5,
					// SMPRAT=2 produce the keys "SETPOINT#1", "LIMIT#1" and "SMPRAT".
					if (cmd == "SETPOINT")
					{
						paramID = "#" + value;
					}
					else if (cmd == PARM_FOLLOWING_SETPOINTS)
					{
						paramID = string.Empty;
					}

					// On duplicate keys the first value wins and later ones are dropped.
					if (d.Contains(cmd + paramID) == false)
					{
						d.Add(cmd + paramID, value);
					}
				}
			}

			return d;
		}

		/// <summary>
		/// Writes the CustomData block only when at least one child produced custom text. The hash
		/// in that block covers the combined text that Load later reads back from Printers.
		/// </summary>
		private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
		{
			StringBuilder sb = new StringBuilder(32000);
			foreach (IndicatorChildBase child in this.m_children)
			{
				// The interface is looked up by its simple name, so only children whose type
				// reports IChildCustomPersist contribute.
				if (child.GetType().GetInterface("IChildCustomPersist") != null)
				{
					sb.Append(((IChildCustomPersist) child).CustomSave());
				}
			}

			try 
			{
				if (sb.Length > 0)
				{					
					string customData = sb.ToString();
					xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
					xmlWriter.WriteStartElement(CUSTOM_HASH);
					xmlWriter.WriteAttributeString("value", GenerateHash(customData));
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement(PRINTERS_TAG);
					xmlWriter.WriteString(customData);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
				}
			}
			catch (Exception e) 
			{
				// Write errors in this block are traced and swallowed, so the main save continues.
				System.Diagnostics.Trace.WriteLine("Error storing custom data: " + e.ToString());
			}
		}

		#endregion

		#region IDisposable Implementation
		/// <summary>
		/// The children are disposed in their creation order, and the InterfaceHandler is disposed
		/// after its ChildChange handler is removed, so it stops raising events into this object.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if ( this.m_disposed == true ) return;

			if ( disposing == true )
			{
				this.m_children = null;
				
				m_scales.Dispose();
				this.m_scales = null;
				m_general.Dispose();
				this.m_general = null;
				m_comm.Dispose();
				this.m_comm = null;
				m_digitalIO.Dispose();
				this.m_digitalIO = null;
				m_analog.Dispose();
				this.m_analog = null;
				m_ticket.Dispose();
				this.m_ticket = null;

				if (m_interfaceHandler != null)
				{
					m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(this.InterfaceHandler_ChildChange);
					m_interfaceHandler.Dispose();
					this.m_interfaceHandler = null;
				}

				// Suppress finalize
				System.GC.SuppressFinalize(this);
			}

			m_disposed = true;
		}
		#endregion

		#region Virtuals

		protected void OnChildObjectChange(EventArgs e)
		{
			if (this.ChildObjectChange != null)
			{
				this.ChildObjectChange(this, e);
			}
			return;
		}

		protected void OnLoadError (LoadErrorEventArgs e)
		{
			if (this.LoadError != null)
			{
				this.LoadError(this, e);
			}
			return;
		}

		#endregion

		#region IIndicator Members

		/// <summary>
		/// Empty text is ignored. Otherwise the children reload from the text and the UI refreshes,
		/// with the file name and flags left unchanged.
		/// </summary>
		public void Convert(string dumpAllData)
		{
			if (this.m_isInitialized == false)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			if (dumpAllData.Length > 0)
			{
				ListDictionary d = ParseConfigData(dumpAllData);
				LoadChildren(d);
				this.m_interfaceHandler.UpdateChild();
			}

			return;
		}

		public void Dispose()
		{
			Dispose(true);
			return;
		}

		public void DownloadAll(	System.Windows.Forms.Form parentForm, 
									IIndicatorComm indicatorComm, 
									System.Collections.Stack errorStack, 
									bool msgOnComplete)
		{
			if (this.m_isInitialized == false)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			// The download runs entirely inside the modal progress form, so this call blocks until
			// that form closes.
			using (EVTADOR.Revolution.rev320.v204.DownloadForm progress = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
			{
				progress.ShowDialog(parentForm);
			}
			return;
		}

		/// <summary>
		/// Unlike Load, this skips the version, model and hash checks, and any exception after the
		/// existence check becomes a false return.
		/// </summary>
		public bool Import(string filename)
		{
			if (File.Exists(filename) == false) throw new FileNotFoundException();

			try
			{
				XmlDocument importData = new XmlDocument();
				importData.XmlResolver = null;
				importData.Load(filename);

				string dumpAllData = ((XmlElement)importData.SelectSingleNode("//Indicator/Config")).InnerText;
				ListDictionary d = ParseConfigData(dumpAllData);

				this.LoadChildren(d);
				this.LoadChildCustomPersist(importData);
	
				//Only change certain object properties
				this.m_filename = filename;
				this.m_isNew = false;
				// Imported data is marked dirty, so the user is prompted to save it even though it
				// came from a file.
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
		/// Hooks ChildChange so that edits in the UI re-raise ChildObjectChange from this object.
		/// </summary>
		public void Initialize(Form parentForm, 
									INavigationHost navigationHost, 
									Control childHost)
		{
			this.m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
			this.m_interfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(this.InterfaceHandler_ChildChange);
			this.m_isInitialized = true;
			return;
		}

		/// <summary>
		/// Runs four checks in order: application version, indicator revision, model name, then
		/// config hash. Each mismatch raises LoadError and stops with false unless the handler sets
		/// Continue. A missing header element throws rather than returning false.
		/// </summary>
		public bool Load(string filename)
		{
			if (this.m_isInitialized == false)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			if (File.Exists(filename) == false) 
			{
				throw new FileNotFoundException();
			}

			bool retVal = true;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(filename);

			// Support.AppVersion is the same value Save writes into Revision, so a file written by
			// another build triggers AssemblyVersion.
			if (((XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision")).Attributes["value"].Value.Trim() != Support.AppVersion)
			{
				LoadErrorEventArgs le = new LoadErrorEventArgs();
				le.ErrorType = LoadErrors.AssemblyVersion;
				this.OnLoadError(le);
				retVal = le.Continue;
			}

			if (retVal == false) return retVal;

			if (((XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion")).Attributes["value"].Value.Trim() != this.m_revision)
			{
				LoadErrorEventArgs le = new LoadErrorEventArgs();
				le.ErrorType = LoadErrors.IndicatorVersion;
				this.OnLoadError(le);
				retVal = le.Continue;
			}

			if (retVal == false) return retVal;

			if (((XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel")).Attributes["value"].Value.Trim() != this.IndicatorName)
			{
				LoadErrorEventArgs le = new LoadErrorEventArgs();
				le.ErrorType = LoadErrors.IndicatorType;
				this.OnLoadError(le);
				retVal = le.Continue;
			}

			if (retVal == false) return retVal;

			// The hash is recomputed from InnerText, so any edit to the Config text, even
			// whitespace, changes it.
			string providedHashValue = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash")).Attributes["value"].Value.Trim();
			string content = ((XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config")).InnerText;
			string calculatedHash = GenerateHash(content);
			if (calculatedHash.Trim() != providedHashValue)
			{
				LoadErrorEventArgs le = new LoadErrorEventArgs();
				le.ErrorType = LoadErrors.HashValue;
				this.OnLoadError(le);
				retVal = le.Continue;
			}

			if (retVal == false) return retVal;

			ListDictionary d = ParseConfigData(content);

			this.LoadChildren(d);
			// Custom data loads after the main parameters, so the printer data is applied last.
			this.LoadChildCustomPersist(xmlDoc);

			m_filename = filename;
			m_isNew = false;
			m_isDirty = false;

			this.m_interfaceHandler.UpdateChild();
			return retVal;					
		}

		public bool PostConnectVerification(IIndicatorComm comm)
		{
			return true;
		}

		/// <summary>
		/// Re-saves to the file last loaded or saved; a new object has no file name yet.
		/// </summary>
		public bool  Save()
		{
			if (this.m_isInitialized == false)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			if (this.m_isNew == true)
			{
				throw new System.IO.FileNotFoundException("Save requires a file name");
			}

			return this.Save(m_filename);
		}


		/// <summary>
		/// An existing file is replaced once the new one is written. The hash covers the unescaped
		/// dump text, which is what Load gets back through InnerText.
		/// </summary>
		public bool Save(string filename)
		{
			if (this.m_isInitialized == false)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			bool retVal = false;
			FileStream fs = null;
			XmlTextWriter xw = null;
			
			try
			{
				// The file is written beside the old one, which is replaced only once writing succeeds.
				if (File.Exists(filename + ".tmp") == true)
				{
					File.Delete(filename + ".tmp");
				}

				// CreateNew fails if the temporary file reappeared after the delete above, so an
				// unrelated file is never overwritten.
				fs = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
				xw = new XmlTextWriter(fs, System.Text.Encoding.UTF8);
       
				StringBuilder sb = new StringBuilder(32000);
				foreach (IndicatorChildBase child in this.m_children)
				{
					sb.Append(child.Save());
				}

				string dumpAllData = sb.ToString();

				xw.Formatting = Formatting.Indented;
				xw.WriteStartDocument(true);
				xw.WriteStartElement(HEADER_ROOT);
				
				xw.WriteStartElement(HEADER_REV_VERSION);
				xw.WriteAttributeString("value", Support.AppVersion);
				xw.WriteEndElement();

				xw.WriteStartElement(HEADER_IND_MODEL);
				xw.WriteAttributeString("value", this.IndicatorName);
				xw.WriteEndElement();

				xw.WriteStartElement(HEADER_IND_VERSION);
				xw.WriteAttributeString("value", this.m_revision);
				xw.WriteEndElement();

				xw.WriteStartElement(HEADER_ASSEMBLY_NAME);
				xw.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
				xw.WriteEndElement();
 
				xw.WriteStartElement(HEADER_HASH);
				// The hash covers the exact text written into Config, which Load hashes again the
				// same way.
				xw.WriteAttributeString("value", GenerateHash(dumpAllData));
				xw.WriteEndElement();

				xw.WriteStartElement(CONFIG_DATA_TAG);
				xw.WriteString(dumpAllData);
				xw.WriteEndElement();
	
				this.SaveChildCustomPersist(xw);

				xw.WriteEndElement();
				xw.WriteEndDocument();
				xw.Close();
				// File.Replace with a null backup name keeps no copy of the previous file.
				if (File.Exists(filename))
					File.Replace(filename + ".tmp", filename, null);
				else
					File.Move(filename + ".tmp", filename);

				this.m_filename = filename;
				this.m_isNew = false;
				this.m_isDirty = false;
				retVal = true;
			}
			finally
			{
				if (xw != null) xw.Close();
				if (fs != null) fs.Close();
				// After any failure the temporary file is removed and the exception still
				// propagates, so a call that returns has returned true.
				if (!retVal && File.Exists(filename + ".tmp")) File.Delete(filename + ".tmp");
			}

			return retVal;
		}

		/// <summary>
		/// The firmware revision is read only when DUMPALL returned data. The dirty flag and file
		/// name are not changed.
		/// </summary>
		public void Upload(	System.Windows.Forms.Form parent, 
									IIndicatorComm indicatorComm,
									bool beepOnComplete)
		{
			if (this.m_isInitialized == false)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			// The reply is loaded only if it is non-empty; an empty reply leaves every child as it
			// was.
			string allData = indicatorComm.SendRawCommand("DUMPALL\r", false, true, 500);
			if (allData.Length > 0)
			{
				LoadFirmwareRevision(indicatorComm);
				ListDictionary d = ParseConfigData(allData);
				this.LoadChildren(d);
				this.m_interfaceHandler.UpdateChild();
			}

			if (beepOnComplete == true)
			{
				Win32.Beep(700, 800);
			}

			return;
		}
		#endregion

		#region Properties
		public rev320.v204.Analog.AnalogDataCollection AnalogOutputs
		{
			get { return this.m_analog; }
		}

		public rev320.v204.Communications.CommData CommChild
		{
			get { return this.m_comm; }
		}

		public string CommVerifyCommand
		{
			get { return this.m_commVerifyCommand; }
		}

		public string CommVerifyPattern
		{
			get { return this.m_commVerifyPattern; }
		}

		public string CurrentFilename
		{
			get { return this.m_filename; }
		}

		public rev320.v204.DigitalIO.DigitalIOData DigIOChild
		{
			get { return this.m_digitalIO; }
		}

		/// <summary>
		/// Reports the file's creation time, not its last write time; it returns an empty string if
		/// the file cannot be queried.
		/// </summary>
		public string FileDate
		{
			get 
			{
				if (m_isNew == false)
				{
					try
					{
						DateTime fileCreationDate = File.GetCreationTime(this.m_filename);
						return fileCreationDate.ToString();
					} 
					catch
					{
						return string.Empty;
					}
				}
				return "Not saved";
			}
		}

		public string Filename
		{
			get { return this.m_filename; }
			set { this.m_filename = value; }
		}

		public string FirmwareRevision
		{ get; set; }

		public rev320.v204.General.GeneralData GeneralChild
		{
			get { return this.m_general; }
		}

		/// <summary>
		/// Uses the help file in the folder named after the current culture's two-letter code when
		/// it exists. For "de" that gives AppPath + "de\320V2Help.chm"; otherwise the "en" folder
		/// is used.
		/// </summary>
		public string HelpFilePath
		{
			get 
			{ 
				string defaultLoc = Support.AppPath + @"en\" + HELP_FILE_NAME;

				if (File.Exists(Support.AppPath + @"\" + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME) == true)
				{
					defaultLoc = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
				}

				return defaultLoc;
			}
		}

		public bool IgnoreStreamCheck
		{
			get { return false; }
		}

		public string IndicatorName
		{
			get { return this.m_modelName; }
		}

		/// <summary>
		/// True if any child reports changes or this object was marked dirty, as after an Import.
		/// </summary>
		public bool IsDirty
		{
			get 
			{
				bool dirty = false;
				foreach (IndicatorChildBase child in this.m_children)
				{
					dirty = dirty || child.IsDirty;
				}
				return dirty || this.m_isDirty; 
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

		public static int NumberOfAnalogOutputs
		{
			get { return NUMBER_OF_ANALOG_OUTPUTS; }
		}

		public rev320.v204.Scales.ScalesData ScalesChild
		{
			get { return this.m_scales; }
		}

		public string SoftwareRevision
		{
			get { return this.m_revision; }
			set { this.m_revision = value; }
		}

		public rev320.v204.Tickets.TicketData TicketChild
		{
			get { return this.m_ticket; }
		}

		public System.Windows.Forms.Control UserInterfaceControl
		{
			get { return this.m_interfaceHandler.UserInterfaceControl; }
		}
		#endregion
	}
}
