/*
 * Holds the whole configuration of one indicator model as a fixed set of child collections, and
 * moves it between a template XML file, saved XML files, text dumps read from a connected device
 * and the user interface. The constructor reads the template from the application folder and
 * builds every child in a fixed order. Initialize must be called next, because most public methods
 * throw until it has attached the interface handler. Load, Import, Convert and Upload all parse
 * key=value text into one dictionary that each child reads. Save does the reverse and stores a
 * SHA-1 hash beside the text so Load can detect edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301.Analog;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Communications;
using EVTADOR.Revolution.rev1280.v301.Database;
using EVTADOR.Revolution.rev1280.v301.DigitalIO;
using EVTADOR.Revolution.rev1280.v301.Diagnostics;
using EVTADOR.Revolution.rev1280.v301.Display;
using EVTADOR.Revolution.rev1280.v301.Fieldbus;
using EVTADOR.Revolution.rev1280.v301.General;
using EVTADOR.Revolution.rev1280.v301.Hardware;
using EVTADOR.Revolution.rev1280.v301.Network;
using EVTADOR.Revolution.rev1280.v301.Properties;
using EVTADOR.Revolution.rev1280.v301.Scale;
using EVTADOR.Revolution.rev1280.v301.Setpoints;
using EVTADOR.Revolution.rev1280.v301.Stream;
using EVTADOR.Revolution.rev1280.v301.Ticket;

namespace EVTADOR.Revolution.rev1280.v301
{
	public class Indicator : IDisposable, IIndicator2, IChildPrint
	{
		/// <summary>
		/// Element names of the saved file layout written by Save and looked up by Load, Import and
		/// the custom-data methods.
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
		private const string HELP_FILE_NAME = "1280_Module_Help.chm";
		private const Int32 IND_MODEL_NUMBER = 1280;
		/// <summary>
		/// Key that clears the setpoint suffix in ParseConfigData, so keys after it are no longer
		/// tied to the last SETPOINT value.
		/// </summary>
		private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";
		private const string PRINTERS_TAG = "Printers";
		private const string XML_FILENAME = "1280std.v301.xml";

		/// <summary>
		/// Prompts stays null here and is never assigned elsewhere in this class; a failure reading
		/// the template surfaces from CreateChildren as FileNotFoundException.
		/// </summary>
		public Indicator()
		{
			this.OldRevolutionVersion = String.Empty;
			this.IndicatorName = String.Empty;
			this.Prompts = null;
			this.CommVerifyCommand = String.Empty;
			this.CommVerifyPattern = String.Empty;
			this.CurrentFilename = Resources.Indicator_Indicator__New_File_;
			this.CreateChildren();
		}

		#region Events

		public event ChildObjectChangeEventHandler ChildObjectChange;
		public event LoadErrorEventHandler LoadError;

		#endregion

		/// <summary>
		/// Concatenates each child's print text in m_children order; MaxPrintLength only sets the
		/// builder's starting capacity, not a limit.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if (!this.m_isInitialized)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			var printData = new System.Text.StringBuilder(IndicatorChildBase.MaxPrintLength);
			foreach( IndicatorChildBase child in m_children )
			{
				printData.Append( ((IChildPrint)child).GetPrintData( pc ) );
			}

			return printData.ToString();
		}

		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "Beep")]
		static extern bool Beep(Int32 freq, Int32 dur);

		/// <summary>
		/// Explicit interface member that forwards to the public Dispose, so both paths share the
		/// m_disposed guard.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose();
		}

		/// <summary>
		/// Returns true only when connected and the KNIX command call reports false; when
		/// disconnected, or after a communication exception has been traced and shown to the user,
		/// it returns false.
		/// </summary>
		bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
		{
			if (indicatorComm.IsConnected)
			{
				try
				{
					return !indicatorComm.SendCommand("KNIX", 0, 10000, 5, System.Text.Encoding.UTF8);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex);
					MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
				}
			}

			return false;
		}

		/// <summary>
		/// The order children are added here fixes the order of their output in Save, GetPrintData,
		/// GenerateIncludeFile and custom persistence. LoadMyData runs first so name and revision
		/// exist before any child is created. Any exception, including one thrown by a child's
		/// Create, is rethrown as FileNotFoundException naming the template path.
		/// </summary>
		private void CreateChildren()
		{
			string xmlSource = System.IO.Path.Combine(Support.AppPath, XML_FILENAME);
			try
			{
				this.m_children = new List<IndicatorChildBase>();

				var xmlDoc = new XmlDocument();
				xmlDoc.Load(xmlSource);

				this.LoadMyData(xmlDoc);

				this.Scales = ScaleDataCollection.Create(xmlDoc, this);
				this.m_children.Add(this.Scales);

				this.GeneralFeatures = GeneralData.Create(xmlDoc, this);
				this.m_children.Add(this.GeneralFeatures);

				this.HardwareCards = HardwareCollection.Create(xmlDoc, this);
				this.m_children.Add(this.HardwareCards);

				this.DigitalIo = DigitalIoCollection.Create(xmlDoc, this);
				this.m_children.Add(this.DigitalIo);

				this.AnalogOut = AnalogOutCollection.Create(xmlDoc, this);
				this.m_children.Add(this.AnalogOut);

				this.Database = DatabaseCollection.Create(xmlDoc, this);
				this.m_children.Add(this.Database);

				this.CommPorts = CommPortCollection.Create(xmlDoc, this);
				this.m_children.Add(this.CommPorts);

				this.FieldBus = FieldbusCollection.Create(xmlDoc, this);
				this.m_children.Add(this.FieldBus);

				this.StreamFormats = StreamFormatCollection.Create(xmlDoc, this);
				this.m_children.Add(this.StreamFormats);

				this.EthernetTcp = new EthernetTcpData(xmlDoc, this);
				this.m_children.Add(this.EthernetTcp);

				// After streams... and after digital IO
				this.Setpoints = SetpointCollection.Create(xmlDoc, this);
				this.m_children.Add(this.Setpoints);

				this.Widgets = WidgetCollection.Create(xmlDoc, this);
				this.m_children.Add(this.Widgets);

				this.Diagnostics = new DiagnosticsData(xmlDoc, this);
				this.m_children.Add(this.Diagnostics);

				this.Tickets = TicketCollection.Create(xmlDoc, this);
				this.m_children.Add(this.Tickets );
			}
			catch (Exception ex)
			{
				throw new System.IO.FileNotFoundException("XML Data File is missing or corrupt", xmlSource, ex);
			}
		}

		/// <summary>
		/// Encodes the text as UTF-16 little-endian, hashes it with SHA-1 and writes each of the 20
		/// bytes as a decimal number followed by a space. For bytes 7 and 200 the output starts "7
		/// 200 ". The result ends with a space, which is why callers Trim before comparing.
		/// </summary>
		private string GenerateHash(string contentString)
		{
			// Convert contector to bytes
			var encoder = new System.Text.UnicodeEncoding();
			byte[] unicodeText = encoder.GetBytes(contentString);

			// Compute checksum of content
			using (var sha = new SHA1Managed())
			{
				byte[] result = sha.ComputeHash(unicodeText);

				// Create checksum string
				var hash = new System.Text.StringBuilder();
				foreach (byte t in result)
				{
					hash.Append(t.ToString());
					hash.Append(" ");
				}

				return hash.ToString();
			}
		}

		/// <summary>
		/// Returns the named attribute of the first node matching the XPath; a missing node, a node
		/// without attributes or a missing attribute all give an empty string. Names are compared
		/// exactly, including case.
		/// </summary>
		private static string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName)
		{
			XmlNode xmlNode = xmlDoc.SelectSingleNode(xpath);

			if (xmlNode != null)
			{
				if (xmlNode.Attributes != null)
				{
					for (int j = 0; j < xmlNode.Attributes.Count; j++)
					{
						XmlAttribute attr = xmlNode.Attributes[j];
						if (attrName == attr.Name)
						{
							return attr.Value;
						}
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Re-raises the handler's change event with this indicator as sender, so subscribers never
		/// see the InterfaceHandler itself.
		/// </summary>
		private void InterfaceHandler_ChildChange(object sender, EventArgs e)
		{
			if (ChildObjectChange != null)
			{
				ChildObjectChange(this, new EventArgs());
			}
		}

		/// <summary>
		/// Reads CustomData/CustomHash and CustomData/Printers as written by
		/// SaveChildCustomPersist. With no hash element nothing loads, and with no Printers element
		/// nothing loads either. On a hash mismatch the LoadError handler decides through Continue;
		/// without a handler the data is loaded anyway.
		/// </summary>
		private void LoadChildCustomPersist(XmlDocument xmlConfig)
		{
			bool doLoad = true;
			var hashNode = (XmlElement)xmlConfig.SelectSingleNode("//" + Indicator.CUSTOM_DATA_ROOT + "/" + Indicator.CUSTOM_HASH );
			if (hashNode == null ) return; // No custom data to load
			string currentHash = hashNode.Attributes[ "value" ].Value.Trim();

			hashNode = (XmlElement)xmlConfig.SelectSingleNode("//" + Indicator.CUSTOM_DATA_ROOT + "/" + Indicator.PRINTERS_TAG );
			if ( hashNode != null )
			{
				string customData = hashNode.InnerText;

				if ( GenerateHash( customData ).Trim() != currentHash && LoadError != null)
				{
					var args = new LoadErrorEventArgs { ErrorType = LoadErrors.CorruptFileLoaded };
					LoadError( this, args );
					doLoad = args.Continue;
				}

				if ( doLoad )
				{
					// Every child implementing IChildCustomPersist receives the same whole string
					// and must pick out its own part.
					foreach (IChildCustomPersist cstData in from x in m_children
															where x is IChildCustomPersist
															select x as IChildCustomPersist )
					{
						cstData.CustomLoad( customData );
					}
				}
			}
		}

		/// <summary>
		/// Every child receives the whole shared dictionary and reads only its own keys; the order
		/// here differs from creation order in CreateChildren.
		/// </summary>
		private void LoadChildren(Dictionary<string, string> configDictionary)
		{
			this.HardwareCards.Load(configDictionary);
			this.GeneralFeatures.Load(configDictionary);
			this.CommPorts.Load(configDictionary);
			this.EthernetTcp.Load(configDictionary);
			this.DigitalIo.Load(configDictionary);
			this.Database.Load(configDictionary);
			this.StreamFormats.Load(configDictionary);
			this.Scales.Load(configDictionary);
			this.FieldBus.Load(configDictionary);
			this.AnalogOut.Load(configDictionary);
			this.Setpoints.Load(configDictionary);
			this.Widgets.Load(configDictionary);
			this.Tickets.Load(configDictionary);
			this.Diagnostics.Load(configDictionary);
		}

		/// <summary>
		/// An empty reply leaves FirmwareRevision unchanged. Line breaks and the text VERSION are
		/// removed but other spaces are kept, so "VERSIONabc\r\n" becomes "abc".
		/// </summary>
		private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
		{
			if (indicatorComm != null && indicatorComm.IsConnected)
			{
				string rev = indicatorComm.GetData("VERSION", 0, true, false, System.Text.Encoding.UTF8);

				if (rev.Length > 0)
				{
					this.FirmwareRevision = rev.Replace("\n", String.Empty).Replace("\r", String.Empty).Replace("VERSION", string.Empty);
				}
			}
		}

		/// <summary>
		/// Values come from the template file only; SoftwareRevision set here may later be replaced
		/// by ParseConfigData when a dump carries the version label.
		/// </summary>
		private void LoadMyData(XmlDocument xmlDoc)
		{
			this.IndicatorName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");

			// At present like products have the same firmware revision but when this stops being the
			// case, the following line of code will have to go where the device type code is decided.
			// This will also have to be done the firmware revision is read from the device...

			this.m_softwareRev = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");

			// See if we have comm verification data

			this.CommVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");
			this.CommVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");
		}

		/// <summary>
		/// Parse the locations of the keywords in the INI file.
		/// </summary>
		/// <param name="configData">Config Data</param>
		/// <returns>Dictionary(Of String, String) containing config tags and values</returns>
		private Dictionary<string, string> ParseConfigData(string configData)
		{
			// Line feeds are dropped and carriage returns split lines, so both CRLF and CR-only
			// text give one entry per line.
			var linesColl = configData.Replace("\n", string.Empty).Split('\r');

			var theDictionary = new Dictionary<string, string>();
			string setpointDataId = string.Empty;
			string rev1280VersionLabel = Constants.RevolutionLabel;
			string indVersionLabel = Constants.IndVersionLabel;

			foreach( string line in linesColl )
			{
				// Only the first '=' splits, so a value may itself contain '='; the key is trimmed
				// but the value keeps its spaces, and lines without '=' are skipped.
				int iEqual = line.IndexOf( "=", StringComparison.Ordinal );
				if (iEqual != -1)
				{
					// Section start...
					string dictionaryName = line.Substring( 0, iEqual ).Trim();
					string dictionaryValue = line.Substring( iEqual + 1 );

					// Reset the setpoint data index: so each setpoint family- setpoint colletion necessarily contains unique keys....
					if ( dictionaryName == Indicator.PARM_FOLLOWING_SETPOINTS)
					{
						// The reset key is not excluded from the chain below, so HARDWARE itself
						// is still stored, under its plain name.
						setpointDataId = string.Empty;
					}
					if ( dictionaryName == "SETPOINT")
					{
						// The SETPOINT line is not stored; its value becomes a suffix for the
						// following keys. After "SETPOINT=2", a line "MODE=X" is stored as key
						// "MODE#2", so the same key under different setpoints stays unique.
						setpointDataId = "#" + dictionaryValue;
					}
					else if ( dictionaryName == rev1280VersionLabel)
					{
						this.OldRevolutionVersion = dictionaryValue;
					}
					else if ( dictionaryName == indVersionLabel)
					{
						this.m_softwareRev = dictionaryValue;
					}
					else
					{
						// Dictionary.Add throws ArgumentException if the same key and suffix
						// appear twice; the two version labels never reach the dictionary.
						theDictionary.Add( dictionaryName + setpointDataId, dictionaryValue );
					}
				}
			}

			return theDictionary;
		}

		/// <summary>
		/// Children are matched by interface name through reflection, and their CustomSave strings
		/// are joined in m_children order. Nothing is written when the result is empty, and write
		/// errors are only traced so Save still finishes.
		/// </summary>
		private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
		{
			var customData = new System.Text.StringBuilder(32000);

			foreach (IndicatorChildBase child in this.m_children)
			{
				if (child.GetType().GetInterface("IChildCustomPersist" ) != null )
				{
					customData.Append( ((IChildCustomPersist)child).CustomSave() );
				}
			}

			try
			{
				if(customData.Length > 0 )
				{
					string customDataString = customData.ToString();

					xmlWriter.WriteStartElement( Indicator.CUSTOM_DATA_ROOT );

					xmlWriter.WriteStartElement( Indicator.CUSTOM_HASH );
					// Store the hash as an attribute - This helps us avoid malformed xml being stored in the file...
					xmlWriter.WriteAttributeString( "value", GenerateHash( customDataString ) );
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement( PRINTERS_TAG );
					xmlWriter.WriteString( customDataString );
					xmlWriter.WriteEndElement();

					xmlWriter.WriteEndElement();
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("Error storing custom data: " + ex);
			}
		}

		#region IIndicator Members

		/// <summary>
		/// Convert takes a data stream (not an ini file) as an argument and
		/// then loads the data from it's items including the instrument name.
		/// </summary>
		/// <param name="dumpAllData"></param>
		public void Convert(string dumpAllData)
		{
			// A zero-length dump does nothing, not even a UI refresh.
			if (!m_isInitialized)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			if (dumpAllData.Length > 0 )
			{
				var theDictionary = this.ParseConfigData(dumpAllData);

				this.LoadChildren(theDictionary);

				// Refreshes the user interface after the children hold the new values.
				this.m_interfaceHandler.UpdateChild();
			}
		}

		/// <summary>
		/// The second and later calls do nothing. m_children is cleared first, so IsDirty and the
		/// other list walks cannot be used afterwards. The handler is unsubscribed before it is
		/// disposed so it cannot raise ChildObjectChange into a half-torn-down object.
		/// </summary>
		public void Dispose()
		{
			if (!m_disposed)
			{
				// Nullify the references
				this.m_children = null;

				// Tell the properties to dispose of themselves...
				this.HardwareCards.Dispose();
				this.HardwareCards = null;

				this.Tickets.Dispose();
				this.Tickets = null;

				this.Database.Dispose();
				this.Database = null;

				this.GeneralFeatures.Dispose();
				this.GeneralFeatures = null;

				this.DigitalIo.Dispose();
				this.DigitalIo = null;

				this.AnalogOut.Dispose();
				this.AnalogOut = null;

				this.CommPorts.Dispose();
				this.CommPorts = null;

				this.FieldBus.Dispose();
				this.FieldBus = null;

				this.StreamFormats.Dispose();
				this.StreamFormats = null;

				this.Scales.Dispose();
				this.Scales = null;

				this.Setpoints.Dispose();
				this.Setpoints = null;

				this.Widgets.Dispose();
				this.Widgets = null;

				this.m_interfaceHandler.ChildChange -= InterfaceHandler_ChildChange;
				this.m_interfaceHandler.Dispose();
				this.m_interfaceHandler = null;

				this.Diagnostics = null;

				this.m_disposed = true;
			}
		}

		/// <summary>
		/// Shows a modal DownloadForm owned by parentForm, which does the transfer and reports into
		/// errorStack; the form is disposed when the dialog closes.
		/// </summary>
		public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, System.Collections.Stack errorStack, bool msgOnComplete)
		{
			if (!m_isInitialized)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			using (var downloadForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
			{
				downloadForm.ShowDialog(parentForm);
			}
		}

		/// <summary>
		/// Writes the import configuration of each child implementing IIRiteImport, in m_children
		/// order, to the file. Exceptions are only traced, so callers get no failure signal.
		/// </summary>
		public void GenerateIncludeFile(string fileName)
		{
			try
			{
				using (var theFile = new System.IO.StreamWriter(fileName))
				{
					var allData = new System.Text.StringBuilder(32000);

					foreach (IndicatorChildBase child in this.m_children)
					{
						var importChild = child as IIRiteImport;
						if (importChild != null)
						{
							allData.Append(importChild.GetImportConfig());
						}
					}

					string fileData = allData.ToString();

					theFile.Write(fileData);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// Differs from Load: no header, version, model or hash checks, and the result is marked
		/// dirty because it has not been saved yet. A missing file throws, but any later exception
		/// returns false.
		/// </summary>
		public bool Import(string filename)
		{
			if (!System.IO.File.Exists(filename))
			{
				throw new System.IO.FileNotFoundException();
			}

			try
			{
				var xmlDoc = new XmlDocument();
				xmlDoc.Load(filename);

				// A file without a Config element still loads custom data and becomes the current
				// file.
				var config = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG);
				if (config != null)
				{
					string configData = config.InnerText;

					var theDictionary = this.ParseConfigData(configData);

					this.LoadChildren(theDictionary);
				}

				this.LoadChildCustomPersist(xmlDoc);
				this.CurrentFilename = filename;
				this.m_isNew = false;
				this.m_isDirty = true;

				this.m_interfaceHandler.UpdateChild();

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Must run before Load, Save, Convert, Upload, DownloadAll and GetPrintData, which throw
		/// ApplicationException while m_isInitialized is false.
		/// </summary>
		public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
		{
			this.m_interfaceHandler = new InterfaceHandler(this, parentForm, navigationHost, childHost);
			this.m_interfaceHandler.ChildChange += InterfaceHandler_ChildChange;
			this.m_isInitialized = true;
		}

		/// <summary>
		/// The header checks run in a fixed order: application revision, indicator version, model
		/// name, then config hash. Each mismatch raises LoadError when subscribed, and a false
		/// Continue stops with false. When no handler is subscribed, every mismatch is accepted.
		/// Config data loads only when both ConfigHash and Config elements exist.
		/// </summary>
		public bool Load(string filename)
		{
			if (!this.m_isInitialized)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			if (!System.IO.File.Exists(filename))
			{
				throw new System.IO.FileNotFoundException();
			}

			var xmlDoc = new XmlDocument();
			bool continueWithLoad = true;
			xmlDoc.Load(filename);

			XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_REV_VERSION);
			// A header element that is absent skips its check entirely, so older files without it
			// load without prompting.
			if (node != null && node.Attributes["value"].Value.Trim() != Support.AppVersion)
			{
				if (this.LoadError != null)
				{
					var args = new LoadErrorEventArgs { ErrorType = LoadErrors.BadRevision };
					this.LoadError(this, args);
					continueWithLoad = args.Continue;
				}
			}

			if (!continueWithLoad)
			{
				return false;
			}

			node = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_VERSION);
			if (node != null && node.Attributes["value"].Value.Trim() != this.m_softwareRev)
			{
				if (this.LoadError != null)
				{
					var args = new LoadErrorEventArgs { ErrorType = LoadErrors.BadINIVersion };
					this.LoadError(this, args);
					continueWithLoad = args.Continue;
				}
			}

			if (!continueWithLoad)
			{
				return false;
			}

			node = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_IND_MODEL);
			if (node != null && node.Attributes["value"].Value.Trim() != this.IndicatorName)
			{
				if (this.LoadError != null)
				{
					var args = new LoadErrorEventArgs { ErrorType = LoadErrors.BadIndModel };
					this.LoadError(this, args);
					continueWithLoad = args.Continue;
				}
			}

			if (!continueWithLoad)
			{
				return false;
			}

			node = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + HEADER_HASH);
			if (node != null)
			{
				string currentHash = node.Attributes["value"].Value.Trim();

				node = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + CONFIG_DATA_TAG);
				if (node != null)
				{
					string configData = node.InnerText;

					string generateHash = this.GenerateHash(configData); // InnerText - so it's mattched with what is sent down from the device (via STREAM)...

					node = (XmlElement)xmlDoc.SelectSingleNode("//" + HEADER_ROOT + "/" + "CODFile");
					if (node != null)
					{
						// ProgramPath is taken before the hash check, so it stays set even when
						// the user then cancels the load.
						this.ProgramPath = node.Attributes["value"].Value.Trim();
					}

					if (generateHash.Trim() != currentHash)
					{
						if (this.LoadError != null)
						{
							var args = new LoadErrorEventArgs { ErrorType = LoadErrors.CorruptFileLoaded };
							this.LoadError(this, args);
							continueWithLoad = args.Continue;
						}
					}

					if (!continueWithLoad)
					{
						return false;
					}

					var theDictionary = this.ParseConfigData(configData);
					this.LoadChildren(theDictionary);
				}
			}

			// Custom data has its own hash check inside LoadChildCustomPersist, independent of the
			// config check above.
			this.LoadChildCustomPersist( xmlDoc );

			this.CurrentFilename = filename;
			this.m_isNew = false;
			this.m_isDirty = false;

			this.m_interfaceHandler.UpdateChild();

			return true;
		}

		/// <summary>
		/// Always returns true; a failure reading the firmware revision is swallowed so connecting
		/// still succeeds.
		/// </summary>
		public bool PostConnectVerification(IIndicatorComm indicatorComm)
		{
			try
			{
				this.LoadFirmwareRevision(indicatorComm);
			}
			catch (Exception)
			{
			}

			return true;
		}

		/// <summary>
		/// A new, never-saved indicator has no file name, so this overload throws instead of
		/// writing.
		/// </summary>
		public bool Save()
		{
			if (!this.m_isInitialized)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			if (this.m_isNew)
			{
				throw new System.IO.FileNotFoundException("Save requires a file name");
			}

			return this.Save(this.CurrentFilename);
		}

		public bool Save(string filename)
		{
			if (!this.m_isInitialized)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			bool retVal = true;
			string tempFilename = null;
			System.IO.FileStream theFileStream = null;
			XmlTextWriter xmlWriter = null;
			try
			{
				// The data is written to a temporary file first and copied over the target only
				// once complete, so a failure in Save leaves the existing file in place.
				tempFilename = System.IO.Path.GetTempFileName();

				// FileShare.None keeps other processes from touching the temporary file until it
				// is closed.
				theFileStream = new System.IO.FileStream(tempFilename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
				xmlWriter = new XmlTextWriter(theFileStream, System.Text.Encoding.UTF8);

				// The concatenated child text is both hashed and stored, so Load recomputes the
				// hash from the Config element's inner text.
				var configData = new System.Text.StringBuilder();
				foreach (IndicatorChildBase child in this.m_children)
				{
					configData.Append(child.Save());
				}

				string sCfgData = configData.ToString();

				xmlWriter.Formatting = Formatting.Indented;
				xmlWriter.WriteStartDocument(true);
				xmlWriter.WriteStartElement(HEADER_ROOT);

				xmlWriter.WriteStartElement(HEADER_REV_VERSION);
				xmlWriter.WriteAttributeString("value", Support.AppVersion);
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement(HEADER_IND_MODEL);
				xmlWriter.WriteAttributeString("value", this.IndicatorName);
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement(HEADER_IND_VERSION);
				xmlWriter.WriteAttributeString("value", this.m_softwareRev);
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
				xmlWriter.WriteAttributeString("value", System.IO.Path.GetFileName(System.Reflection.Assembly.GetExecutingAssembly().Location));
				xmlWriter.WriteEndElement();

				xmlWriter.WriteStartElement(HEADER_HASH);
				xmlWriter.WriteAttributeString("value", this.GenerateHash(sCfgData));
				xmlWriter.WriteEndElement();

				//Start COD file reader portion
				xmlWriter.WriteStartElement("CODFile");
				xmlWriter.WriteAttributeString("value", this.ProgramPath);
				xmlWriter.WriteEndElement();
				//End COD file reader portion

				xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
				xmlWriter.WriteString(sCfgData);
				xmlWriter.WriteEndElement();

				this.SaveChildCustomPersist( xmlWriter );

				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();

				// The writer is closed and cleared before the copy so the temporary file is
				// flushed and released; the finally block then skips closing it again.
				xmlWriter.Close();
				xmlWriter = null;
				// The copy overwrites the target; only after it succeeds are the filename and the
				// new and dirty flags updated.
				System.IO.File.Copy(tempFilename, filename, true);

				this.CurrentFilename = filename;
				this.m_isNew = false;
				this.m_isDirty = false;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
				retVal = false;
			}
			finally
			{
				if (xmlWriter != null)
				{
					xmlWriter.Close();
				}

				if (theFileStream != null)
				{
					theFileStream.Close();
				}

				// The temporary file is removed on success and failure; a delete error is only
				// traced and does not change the result.
				if (tempFilename != null)
				{
					try
					{
						System.IO.File.Delete(tempFilename);
					}
					catch (Exception ex)
					{
						System.Diagnostics.Trace.WriteLine(ex);
					}
				}
			}

			return retVal;
		}

		public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
		{
			if (!this.m_isInitialized)
			{
				throw new ApplicationException("This object is not initialized.");
			}

			// This one gets it all...
			string sCfgData = indicatorComm.GetData("DUMPALL", 0, false, false, System.Text.Encoding.UTF8);

			if (sCfgData.Length > 0)
			{
				this.LoadFirmwareRevision(indicatorComm);

				var theDictionary = this.ParseConfigData(sCfgData);

				this.LoadChildren(theDictionary);

				this.m_interfaceHandler.UpdateChild();
			}

			if (beepOnComplete)
			{
				// Calls the kernel32 Beep function with 700 Hz for 800 milliseconds.
				Beep(700, 800);
			}
		}

		public AnalogOutCollection AnalogOut { get; private set; }
		public CommPortCollection CommPorts { get; private set; }
		public string CommVerifyCommand { get; private set; }
		public string CommVerifyPattern { get; private set; }
		public string CurrentFilename { get; private set; }
		public DatabaseCollection Database { get; private set; }
		public DiagnosticsData Diagnostics { get; private set; }
		public DigitalIoCollection DigitalIo { get; private set; }
		public EthernetTcpData EthernetTcp { get; private set; }
		public FieldbusCollection FieldBus { get; private set; }

		/// <summary>
		/// Returns a resource text for a new indicator, the current file's creation time in the
		/// current culture otherwise, and an empty string if reading it fails.
		/// </summary>
		public string FileDate
		{
			get
			{
				string fileDate;

				if (!this.m_isNew)
				{
					try
					{
						DateTime fileCreationDate = System.IO.File.GetCreationTime(this.CurrentFilename);
						fileDate = fileCreationDate.ToString(System.Globalization.CultureInfo.CurrentCulture);
					}
					catch
					{
						fileDate = string.Empty;
					}
				}
				else
				{
					return Resources.Indicator_FileDate_Not_saved;
				}

				return fileDate;
			}
		}

		public string Filename
		{
			get { return this.CurrentFilename; }
			set { this.CurrentFilename = value; }
		}

		public string FirmwareRevision { get; set; }
		public GeneralData GeneralFeatures { get; private set; }
		public HardwareCollection HardwareCards { get; private set; }

		/// <summary>
		/// Prefers the help file under the folder named by the current culture's two-letter
		/// language code, and falls back to the default language folder when no such file exists.
		/// </summary>
		public string HelpFilePath
		{
			get
			{
				var path = string.Format("{0}{1}\\{2}", Support.AppPath, DEFAULT_HELP_PATH, HELP_FILE_NAME);

				if (System.IO.File.Exists(string.Format("{0}\\{1}\\{2}", Support.AppPath, Application.CurrentCulture.TwoLetterISOLanguageName, HELP_FILE_NAME)))
				{
					path = string.Format("{0}{1}\\{2}", Support.AppPath, Application.CurrentCulture.TwoLetterISOLanguageName, HELP_FILE_NAME);
				}

				return path;
			}
		}

		public bool IgnoreStreamCheck
		{
			get { return false; }
		}

		public string IndicatorName { get; private set; }

		/// <summary>
		/// Every child is visited and ORed with the indicator's own flag, which only Import sets to
		/// true.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				bool isChildDirty = false;

				foreach (IndicatorChildBase child in m_children)
				{
					isChildDirty = isChildDirty || child.IsDirty;
				}

				return isChildDirty || this.m_isDirty;
			}
		}

		public bool IsNew
		{
			get { return this.m_isNew; }
		}

		public Int32 ModelNumber
		{
			get { return Indicator.IND_MODEL_NUMBER; }
		}

		public string OldRevolutionVersion { get; private set; }
		public string ProgramPath { get; set; }
		public PromptsData Prompts { get; private set; }
		public ScaleDataCollection Scales { get; private set; }
		public SetpointCollection Setpoints { get; private set; }

		private string m_softwareRev = string.Empty;
		/// <summary>
		/// Filled from the template, replaced by the version label in parsed config data, compared
		/// against the file header in Load and written by Save.
		/// </summary>
		public string SoftwareRevision
		{
			get { return this.m_softwareRev; }
			set { this.m_softwareRev = value; }
		}

		public StreamFormatCollection StreamFormats { get; private set; }
		public TicketCollection Tickets { get; private set; }
		/// <summary>
		/// Valid only after Initialize has created the interface handler.
		/// </summary>
		public Control UserInterfaceControl
		{
			get { return this.m_interfaceHandler.UserInterfaceControl; }
		}

		public WidgetCollection Widgets { get; private set; }

		#endregion

		private List<IndicatorChildBase> m_children;
		private bool m_disposed;
		private InterfaceHandler m_interfaceHandler;
		private bool m_isDirty;
		private bool m_isInitialized;
		/// <summary>
		/// Starts true; Load, Import and a successful Save clear it, and Save() without a name
		/// depends on it.
		/// </summary>
		private bool m_isNew = true;
		public Int32 MaxAnalogInputs = 2;
	}
}
