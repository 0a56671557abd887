/*
 * Holds the settings for one indicator model and moves them between a device, an editing interface
 * and files. The constructor reads a definition XML next to the application and builds a fixed
 * list of child sections from it. Configuration text is a series of "NAME=value" rows separated by
 * carriage returns. It comes from a device upload, an import or a saved file, and ParseConfigData
 * turns it into a dictionary that LoadChildren hands to every child. Save writes each child's
 * text, plus a HARDWARE row, into an XML file with header elements and a hash; Load checks those
 * headers and the hash before reloading. Initialize must run before most public members, because
 * it creates the interface handler that they refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev682.v114;

/// <summary>
/// Each section of the configuration is a child object, and this class coordinates loading, saving,
/// printing and dirty tracking across all of them.
/// </summary>
public class Indicator : IDisposable, IChildPrint, IIndicator2, IIndicator
{
	private const string CONFIG_DATA_TAG = "Config";

	private const string CUSTOM_DATA = "Data";

	private const string CUSTOM_DATA_ROOT = "CustomData";

	private const string DEFAULT_HELP_PATH = "en";

	private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";

	private const string HEADER_HASH = "ConfigHash";

	private const string HEADER_IND_MODEL = "IndicatorModel";

	private const string HEADER_IND_VERSION = "IndicatorVersion";

	private const string HEADER_REV_VERSION = "Revision";

	private const string HEADER_ROOT = "Indicator";

	private const string HELP_FILE_NAME = "682Help.chm";

	/// <summary>
	/// Fallback for ModelNumber when the definition file's model number text does not parse as an
	/// integer.
	/// </summary>
	private const int IND_MODEL_NUMBER = 682;

	/// <summary>
	/// Row name that ends a run of setpoint rows during parsing and whose value becomes
	/// OptionCardHardware.
	/// </summary>
	private const string PARM_FOLLOWING_SETPOINTS = "HARDWARE";

	private const string XML_FILENAME = "682.v114.xml";

	public const string HARDWARE_ANALOG_OUTPUT = "99";

	public const string HARDWARE_RELAY = "55";

	public const string HARDWARE_DUAL_SERIAL = "61";

	/// <summary>
	/// Value given to OptionCardHardware in the constructor and by parsing when the configuration
	/// text has no HARDWARE row.
	/// </summary>
	public const string HARDWARE_NONE = "FF";

	/// <summary>
	/// Creation order in CreateChildren fixes the order of printing, of saved configuration text
	/// and of custom persistence.
	/// </summary>
	private List<Base.IndicatorChildBase> m_children;

	private bool m_disposed;

	private Navigation.InterfaceHandler m_interfaceHandler;

	/// <summary>
	/// Flag owned by this class; IsDirty combines it with the children's flags. Import sets it, and
	/// Load and a successful Save clear it.
	/// </summary>
	private bool m_isDirty;

	private bool m_isInitialized;

	/// <summary>
	/// Raw text read from the definition file; ModelNumber parses it on each read.
	/// </summary>
	private string m_modelNumber;

	public string CommVerifyCommand { get; private set; } = String.Empty;

	public string CommVerifyPattern { get; private set; } = String.Empty;

	public string Filename { get; set; } = String.Empty;

	public bool IsNew { get; private set; } = true;

	/// <summary>
	/// Set only when parsed configuration text contains the row named by the library's revolution
	/// label.
	/// </summary>
	public string OldRevolutionVersion { get; private set; } = String.Empty;

	public string SoftwareRevision { get; set; } = String.Empty;

	[DllImport("kernel32.dll")]
	private static extern bool Beep(int freq, int dur);

	public Indicator()
	{
		// CreateChildren runs first, and OptionCardHardware is set afterwards, so a new
		// configuration reports HARDWARE_NONE until parsing or PostConnectVerification changes it.
		Filename = "(New File)";
		CreateChildren();
		OptionCardHardware = HARDWARE_NONE;
	}

	public event ChildObjectChangeEventHandler ChildObjectChange;

	public event LoadErrorEventHandler LoadError;

	string IChildPrint.GetPrintData(IPrintController pc)
	{
		// Output is the concatenation of each child's print text in list order.
		if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");
		var sb = new StringBuilder(Base.IndicatorChildBase.MaxPrintLength);
		foreach (var child in m_children)
			sb.Append(((IChildPrint)child).GetPrintData(pc));

		return sb.ToString();
	}

	void IDisposable.Dispose() => Dispose();

	/// <summary>
	/// True only when the link is connected and sending "KNIX" returns false.
	/// </summary>
	bool IIndicator.IsInConfigMode(IIndicatorComm indicatorComm) => indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX");

	private void CreateChildren()
	{
		string document = System.IO.Path.Combine(Support.AppPath, XML_FILENAME);

		try
		{
			// Every step below sits inside one try block, so a failure in any child constructor
			// surfaces as the same FileNotFoundException.
			m_children = new List<Base.IndicatorChildBase>();
			var doc = new XmlDocument();
			doc.Load(document);

			// The header fields are read before the children are built from the same document, and
			// then each child is appended in a fixed order.
			LoadMyData(doc);

			Scale = new Scale.ScaleData(doc, this);
			m_children.Add(Scale);

			GeneralFeatures = new General.GeneralData(doc, this);
			m_children.Add(GeneralFeatures);

			DigitalIo = new DigitalIO.DigitalIo(doc, this);
			m_children.Add(DigitalIo);

			CommPorts = new Communications.CommPortCollection(doc, this);
			m_children.Add(CommPorts);

			StreamFormats = Stream.StreamFormatCollection.Create(doc, this);
			m_children.Add(StreamFormats);

			Setpoints = new Setpoints.SetpointCollection(doc, this);
			m_children.Add(Setpoints);

			AnalogOutputs = new Analog.AnalogOut(doc, this);
			m_children.Add(AnalogOutputs);

			Fieldbus = new Fieldbus.Fieldbus(doc, this);
			m_children.Add(Fieldbus);

			EthernetTcp = new Network.EthernetTcpData(doc, this);
			m_children.Add(EthernetTcp);

			Tickets = Ticket.TicketCollection.Create(doc, this);
			m_children.Add(Tickets);

			UsbPort = new Communications.UsbPort(doc, this);
			m_children.Add(UsbPort);

			Ids = new IDs.IdCollection(doc, this);
			m_children.Add(Ids);
		}
		catch (Exception ex)
		{
			// The original exception is kept as the inner exception, along with the definition
			// file's path.
			throw new System.IO.FileNotFoundException("XML Data File is missing or corrupt", document, ex);
		}
	}

	/// <summary>
	/// The text is encoded as UTF-16 bytes and hashed with SHA-1. Each hash byte is written in
	/// decimal followed by a space, so bytes 7 and 200 give "7 200 ", with a trailing space that
	/// Load removes with Trim before comparing.
	/// </summary>
	private string GenerateHash(string contentString)
	{
		byte[] encodedStringBytes = new UnicodeEncoding().GetBytes(contentString);

		using var sha1Hasher = new SHA1Managed();
		byte[] hash = sha1Hasher.ComputeHash(encodedStringBytes);
		var sb = new StringBuilder();
		foreach (byte b in hash)
		{
			sb.Append(b.ToString());
			sb.Append(" ");
		}

		return sb.ToString();
	}

	/// <summary>
	/// Only the first node that matches the XPath is checked, and attribute names are matched
	/// case-sensitively. An empty string is returned when the node or the attribute is missing.
	/// </summary>
	private string GetAttributeValue(XmlDocument xmlDoc, string xpath, string attrName)
	{
		var node = xmlDoc.SelectSingleNode(xpath);
		if (node != null && node.Attributes.Count > 0)
		{
			for (int i = 0; i < node.Attributes.Count; i++)
			{
				var attribute = node.Attributes[i];
				if (attrName == attribute.Name) return attribute.Value;
			}
		}
		return string.Empty;
	}

	private void InterfaceHandler_ChildChange(object sender, EventArgs e)
	{
		ChildObjectChange?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// The inner XML of the CustomData/Data element goes to every child that implements the
	/// persistence interface. The return value comes only from the last such child, and it is false
	/// when the element is missing or no child implements the interface.
	/// </summary>
	private bool LoadChildCustomPersist(XmlDocument xmlDoc)
	{
		bool result = false;
		var elem = (XmlElement)xmlDoc.SelectSingleNode($"//{CUSTOM_DATA_ROOT}/{CUSTOM_DATA}");
		if (elem != null)
		{
			string customData = elem.InnerXml;
			foreach (var child in m_children)
			{
				// The interface is looked up by its name string, not by a type check.
				if (child.GetType().GetInterface("IChildCustomPersist") != null)
				{
					result = ((IChildCustomPersist)child).CustomLoad(customData);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Every child receives the same dictionary, and each one picks out its own keys.
	/// </summary>
	private void LoadChildren(Dictionary<string, string> configDictionary)
	{
		GeneralFeatures.Load(configDictionary);
		CommPorts.Load(configDictionary);
		DigitalIo.Load(configDictionary);
		Scale.Load(configDictionary);
		Tickets.Load(configDictionary);
		StreamFormats.Load(configDictionary);
		Setpoints.Load(configDictionary);
		AnalogOutputs.Load(configDictionary);
		Fieldbus.Load(configDictionary);
		EthernetTcp.Load(configDictionary);
		UsbPort.Load(configDictionary);
		Ids.Load(configDictionary);
	}

	/// <summary>
	/// Nothing changes when the link is null, disconnected or returns an empty reply.
	/// </summary>
	private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
	{
		if (indicatorComm != null && indicatorComm.IsConnected)
		{
			string result = indicatorComm.GetData("VERSION", true, true);
			if (result.Length > 0)
			{
				// Line breaks and the echoed word are removed, so a reply of "VERSIONabc\r\n"
				// becomes "abc".
				FirmwareRevision = result.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
			}
		}
	}

	/// <summary>
	/// Any attribute that is missing leaves its property as an empty string.
	/// </summary>
	private void LoadMyData(XmlDocument xmlDoc)
	{
		IndicatorName = GetAttributeValue(xmlDoc, "//Revolution/ModelName", "Name");
		m_modelNumber = GetAttributeValue(xmlDoc, "//Revolution/ModelNbr", "Number");

		SoftwareRevision = GetAttributeValue(xmlDoc, "//Revolution/ModelRev", "Version");

		CommVerifyCommand = GetAttributeValue(xmlDoc, "//Revolution/VerifyCommand", "Value");

		CommVerifyPattern = GetAttributeValue(xmlDoc, "//Revolution/VerifyPattern", "Value");

	}

	/// <summary>
	/// Line feeds are dropped and rows are split on CR. Rows without "=" are skipped, only the name
	/// is trimmed, and a repeated key makes Dictionary.Add throw. For example, "SETPOINT=1",
	/// "VALUE=5", "HARDWARE=55" gives the keys "VALUE#1" and "HARDWARE"; the SETPOINT row itself is
	/// never stored.
	/// </summary>
	private Dictionary<string, string> ParseConfigData(string configData)
	{
		char separator = '\r';
		string newLineExclude = "\n";
		string[] rows = configData.Replace(newLineExclude, string.Empty).Split(new[] { separator });
		var result = new Dictionary<string, string>();
		string parmName, parmValue;
		string prefix = string.Empty;
		string revolutionLabel = EVTADOR.Revolution.Library.Constants.RevolutionLabel;
		string indVersionLabel = EVTADOR.Revolution.Library.Constants.IndVersionLabel;
		foreach (string row in rows)
		{
			int idx = row.IndexOf("=");
			if (idx != -1)
			{
				parmName = row.Substring(0, idx).Trim();
				parmValue = row.Substring(idx + 1);
				// This is a separate if and not part of the else-if chain, so a HARDWARE row
				// clears the prefix and is then stored under its bare name by the final branch.
				if (parmName == PARM_FOLLOWING_SETPOINTS)
				{
					prefix = string.Empty;
				}

				if (parmName == "SETPOINT")
				{
					// Every following row gets this suffix until the next SETPOINT or HARDWARE
					// row.
					prefix = $"#{parmValue}";
				}
				else if (parmName == revolutionLabel)
				{
					// The two revision rows set properties and are left out of the dictionary.
					OldRevolutionVersion = parmValue;
				}
				else if (parmName == indVersionLabel)
				{
					SoftwareRevision = parmValue;
				}
				else if (parmName.Contains("WDGT"))
				{
					// Commas become tildes before storing, so "a,b" is stored as "a~b".
					parmValue = parmValue.Replace(",", "~");
					result.Add(parmName + prefix, parmValue);
				}
				else
				{
					Trace.WriteLine("Done: " + parmName + prefix + " | " + parmValue);
					result.Add(parmName + prefix, parmValue);
				}
			}
		}

		//Prior firmware doesn't have a "save setpoint values with hardware" param
		OptionCardHardware = result.ContainsKey(PARM_FOLLOWING_SETPOINTS) ? result[PARM_FOLLOWING_SETPOINTS] : HARDWARE_NONE;

		return result;
	}

	/// <summary>
	/// The CustomSave text of each persisting child is concatenated. The CustomData/Data element is
	/// written only when that text is non-empty. Its content is written raw, so the children's text
	/// has to be valid XML for LoadChildCustomPersist to read it back.
	/// </summary>
	private void SaveChildCustomPersist(XmlTextWriter xmlWriter)
	{
		var sb = new StringBuilder(32000);
		foreach (var child in m_children)
		{
			if (child.GetType().GetInterface("IChildCustomPersist") != null)
			{
				sb.Append(((IChildCustomPersist)child).CustomSave());
			}
		}

		try
		{
			if (sb.Length > 0)
			{
				string customData = sb.ToString();
				xmlWriter.WriteStartElement(CUSTOM_DATA_ROOT);
				xmlWriter.WriteStartElement(CUSTOM_DATA);
				xmlWriter.WriteRaw(customData);
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
			}
		}
		catch (Exception ex)
		{
			// Errors are only traced, so the rest of the file is still written.
			Trace.WriteLine("Error storing custom data: " + ex.ToString());
		}
	}

	/// <summary>
	/// Parses a dump text and reloads the children. An empty string does nothing, and the file name
	/// and dirty flag are left as they are.
	/// </summary>
	public void Convert(string dumpAllData)
	{
		if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

		if (dumpAllData.Length > 0)
		{
			var configData = ParseConfigData(dumpAllData);

			LoadChildren(configData);
			m_interfaceHandler.UpdateChild();
		}
	}

	public void Dispose()
	{
		if (!m_disposed)
		{
			m_children = null;

			// Tickets and StreamFormats are disposed here; the other children are only dropped.
			Tickets.Dispose();
			Tickets = null;

			GeneralFeatures = null;
			DigitalIo = null;
			CommPorts = null;
			Scale = null;
			StreamFormats.Dispose();
			Setpoints = null;
			AnalogOutputs = null;
			Fieldbus = null;
			EthernetTcp = null;
			// Before Initialize the interface handler is still null, so there is none to release.
			if (m_interfaceHandler != null)
			{
				m_interfaceHandler.ChildChange -= InterfaceHandler_ChildChange;
				m_interfaceHandler.Dispose();
				m_interfaceHandler = null;
			}
			m_disposed = true;

			UsbPort = null;
			Ids = null;
		}
	}

	/// <summary>
	/// Blocks in a modal dialog until the download form closes.
	/// </summary>
	public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
	{
		if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

		using (var dlForm = new DownloadForm(indicatorComm, this, errorStack, msgOnComplete))
		{
			dlForm.ShowDialog(parentForm);
		}
	}

	/// <summary>
	/// Unlike Load, this method does not check Initialize and has no header or hash checks.
	/// Extensions are compared case-insensitively. Any extension other than .rev or .txt leaves the
	/// text empty, so the children receive an empty dictionary.
	/// </summary>
	public bool Import(string importFilename)
	{
		if (!File.Exists(importFilename))
		{
			throw new FileNotFoundException();
		}

		XmlDocument doc = null;
		string dirtyConfig = string.Empty;
		if (string.Compare(Path.GetExtension(importFilename), ".rev", true, CultureInfo.CurrentCulture) == 0)
		{
			doc = new XmlDocument();
			// With no resolver, the document cannot pull in external resources such as DTDs while
			// it loads.
			doc.XmlResolver = null;
			doc.Load(importFilename);
			var elem = (XmlElement)doc.SelectSingleNode($"//{HEADER_ROOT}/{CONFIG_DATA_TAG}");
			if (elem != null) dirtyConfig = elem.InnerText;
		}
		else if (string.Compare(Path.GetExtension(importFilename), ".txt", true, CultureInfo.CurrentCulture) == 0)
		{
			dirtyConfig = File.ReadAllText(importFilename);
		}

		var configData = ParseConfigData(dirtyConfig);
		LoadChildren(configData);

		// Custom data exists only in XML imports.
		if (doc != null) LoadChildCustomPersist(doc);

		Filename = importFilename;
		IsNew = false;
		// The imported settings are not yet saved in this program's own format, so the object
		// counts as changed.
		m_isDirty = true;
		if (m_interfaceHandler != null) m_interfaceHandler.UpdateChild();
		return true;
	}

	public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
	{
		// The interface handler gets this object, and its change events are forwarded as
		// ChildObjectChange.
		m_interfaceHandler = new Navigation.InterfaceHandler(this, parentForm, navigationHost, childHost);
		m_interfaceHandler.ChildChange += new EventHandler(InterfaceHandler_ChildChange);
		m_isInitialized = true;
	}

	/// <summary>
	/// Checks run in order: application version, indicator version, model name, then the hash. Each
	/// mismatch raises LoadError only when a handler is attached, and the handler's Continue value
	/// decides whether to go on. With no handler attached, every mismatch is ignored.
	/// </summary>
	public bool Load(string filename)
	{
		if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

		if (!File.Exists(filename))
		{
			throw new FileNotFoundException();
		}

		var xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		XmlElement elem = null;
		bool result = true;
		xmlDoc.Load(filename);

		elem = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Revision");
		if (elem.Attributes["value"].Value.Trim() != Support.AppVersion && LoadError != null)
		{
			var args = new LoadErrorEventArgs
			{
				ErrorType = LoadErrors.AssemblyVersion
			};
			LoadError(this, args);
			result = args.Continue;
		}
		if (!result) return false;

		elem = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorVersion");
		if (elem.Attributes["value"].Value.Trim() != SoftwareRevision && LoadError != null)
		{
			var args = new LoadErrorEventArgs();
			args.ErrorType = LoadErrors.IndicatorVersion;
			LoadError(this, args);
			result = args.Continue;
		}
		if (!result) return false;

		elem = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/IndicatorModel");
		if (elem.Attributes["value"].Value.Trim() != IndicatorName && LoadError != null)
		{
			var args = new LoadErrorEventArgs();
			args.ErrorType = LoadErrors.IndicatorType;
			LoadError(this, args);
			result = args.Continue;
		}
		if (!result) return false;

		// The program path element is optional; when it is absent, ProgramPath keeps its previous
		// value.
		elem = (XmlElement)xmlDoc.SelectSingleNode($"//{HEADER_ROOT}/{"CODFile"}");
		if (elem != null) ProgramPath = elem.Attributes["value"].Value.Trim();

		elem = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/ConfigHash");
		string digestHash = elem.Attributes["value"].Value.Trim();

		elem = (XmlElement)xmlDoc.SelectSingleNode("//Indicator/Config");
		string configData = elem.InnerText;
		// The hash is computed over the Config element's text exactly as read back from the file.
		if (GenerateHash(configData).Trim() != digestHash && LoadError != null)
		{
			var args = new LoadErrorEventArgs();
			args.ErrorType = LoadErrors.HashValue;
			LoadError(this, args);
			result = args.Continue;
		}
		if (!result) return false;

		var dirtyConfig = ParseConfigData(configData);
		LoadChildren(dirtyConfig);

		LoadChildCustomPersist(xmlDoc);

		Filename = filename;
		IsNew = false;
		m_isDirty = false;
		m_interfaceHandler.UpdateChild();
		return true;
	}

	/// <summary>
	/// Always returns true. A firmware query failure is ignored without a trace, and a hardware
	/// query failure is only traced.
	/// </summary>
	public bool PostConnectVerification(IIndicatorComm indicatorComm)
	{
		try
		{
			LoadFirmwareRevision(indicatorComm);
		}
		catch (Exception)
		{
		}
		try
		{
			string hwData = indicatorComm.GetData("HARDWARE\r", 0, true, true).Replace("HARDWARE=", string.Empty);
			// The reply has its "HARDWARE=" echo removed before it is stored.
			OptionCardHardware = hwData;
		}
		catch (Exception ex)
		{
			Trace.WriteLine(ex);
		}
		return true;
	}

	public bool Save()
	{
		if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

		// A configuration that has never been loaded or saved has no target path.
		if (IsNew) throw new FileNotFoundException("Save requires a file name");

		return Save(Filename);
	}

	/// <summary>
	/// The configuration text is each child's Save output in list order, with the HARDWARE row
	/// last. Exceptions are not caught here and pass to the caller after the finally block has
	/// closed the streams.
	/// </summary>
	public bool Save(string filename)
	{
		if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

		bool result = false;

		FileStream fs = null;
		XmlTextWriter xmlWriter = null;

		try
		{
			// The file is written beside the old one, which is replaced only once writing succeeds.
			if (File.Exists(filename + ".tmp"))
			{
				File.Delete(filename + ".tmp");
			}
			// CreateNew works here because any stale temporary file was deleted just above.
			fs = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
			xmlWriter = new XmlTextWriter(fs, Encoding.UTF8);

			var sb = new StringBuilder(32000);
			foreach (var child in m_children)
			{
				sb.Append(child.Save());
			}

			// Writing HARDWARE last means that reparsing clears any setpoint prefix before this
			// row is stored.
			sb.Append("HARDWARE=" + OptionCardHardware + Environment.NewLine);

			string configData = sb.ToString();

			xmlWriter.Formatting = Formatting.Indented;
			xmlWriter.WriteStartDocument(true);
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
			xmlWriter.WriteAttributeString("value", Path.GetFileName(Support.AppEXEName));
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement(HEADER_HASH);
			// The hash covers exactly the text written into Config, which Load reads back and
			// checks.
			xmlWriter.WriteAttributeString("value", GenerateHash(configData));
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("CODFile");
			xmlWriter.WriteAttributeString("value", ProgramPath);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement(CONFIG_DATA_TAG);
			xmlWriter.WriteString(configData);
			xmlWriter.WriteEndElement();

			SaveChildCustomPersist(xmlWriter);

			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndDocument();
			// The writer is closed first so that the temporary file is complete and unlocked
			// before it replaces or becomes the target.
			xmlWriter.Close();
			if (File.Exists(filename))
				File.Replace(filename + ".tmp", filename, null);
			else
				File.Move(filename + ".tmp", filename);

			Filename = filename;
			IsNew = false;
			m_isDirty = false;
			result = true;
		}
		finally
		{
			if (xmlWriter != null) xmlWriter.Close();
			if (fs != null) fs.Close();
		}

		return result;
	}

	public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
	{
		if (!m_isInitialized) throw new ApplicationException("This object is not initialized.");

		const string serialCmd = "DUMPALL\r";

		// The full configuration dump is requested and decoded as UTF-8.
		string allData = indicatorComm.GetData(serialCmd, 2, 500, false, true, Encoding.UTF8);
		// An empty reply leaves the configuration unchanged, but the completion beep still sounds.
		if (allData.Length > 0)
		{
			LoadFirmwareRevision(indicatorComm);

			var configData = ParseConfigData(allData);

			LoadChildren(configData);
			m_interfaceHandler.UpdateChild();
		}
		// kernel32 exists on Windows only; elsewhere the console bell sounds.
		if (beepOnComplete) try { Beep(700, 800); } catch (TypeLoadException) { Console.Write('\a'); }
	}

	public Analog.AnalogOut AnalogOutputs { get; private set; }
	public Communications.CommPortCollection CommPorts { get; private set; }
	public string CurrentFilename
	{
		get { return Filename; }
	}
	public DigitalIO.DigitalIo DigitalIo { get; private set; }
	public Network.EthernetTcpData EthernetTcp { get; private set; }
	public Fieldbus.Fieldbus Fieldbus { get; private set; }
	/// <summary>
	/// Gives "Not saved" for a new configuration and an empty string when the file's creation time
	/// can't be read.
	/// </summary>
	public string FileDate
	{
		get
		{
			string result;
			if (!IsNew)
			{
				try
				{
					DateTime date = File.GetCreationTime(Filename);
					result = date.ToString();
				}
				catch
				{
					result = string.Empty;
				}
			}
			else
			{
				result = "Not saved";
			}
			return result;
		}
	}
	public string FirmwareRevision { get; set; }
	public General.GeneralData GeneralFeatures { get; private set; }
	/// <summary>
	/// A help file in a folder named after the current culture's two-letter language takes
	/// priority; otherwise the "en" folder is used. For example, culture "de" gives AppPath +
	/// "de\682Help.chm" when that file exists.
	/// </summary>
	public string HelpFilePath
	{
		get
		{
			string result = $"{Support.AppPath}{DEFAULT_HELP_PATH}\\{HELP_FILE_NAME}";
			string language = Application.CurrentCulture.TwoLetterISOLanguageName;
			if (File.Exists($"{Support.AppPath}\\{language}\\{HELP_FILE_NAME}"))
			{
				result = $"{Support.AppPath}{language}\\{HELP_FILE_NAME}";
			}
			return result;
		}
	}
	public bool IgnoreStreamCheck { get => false; }
	public string IndicatorName { get; private set; }
	/// <summary>
	/// True when any child or this object's own flag reports a change.
	/// </summary>
	public bool IsDirty
	{
		get
		{
			bool childDirty = false;
			foreach (var child in m_children)
			{
				childDirty = childDirty || child.IsDirty;
			}
			return childDirty || m_isDirty;
		}
	}
	/// <summary>
	/// For example, "682" parses directly, while an empty or non-numeric value returns
	/// IND_MODEL_NUMBER.
	/// </summary>
	public int ModelNumber
	{
		get
		{
			if (int.TryParse(m_modelNumber, NumberStyles.Integer, CultureInfo.CurrentCulture, out int result))
			{
				return result;
			}
			return IND_MODEL_NUMBER;
		}
	}
	public string OptionCardHardware { get; set; }
	public string ProgramPath { get; set; }
	public Scale.ScaleData Scale { get; private set; }
	public Setpoints.SetpointCollection Setpoints { get; private set; }
	public Stream.StreamFormatCollection StreamFormats { get; private set; }
	public Communications.UsbPort UsbPort { get; private set; }
	public Ticket.TicketCollection Tickets { get; private set; }
	public IDs.IdCollection Ids { get; private set; }
	/// <summary>
	/// Requires Initialize, which creates the handler that supplies this control.
	/// </summary>
	public Control UserInterfaceControl
	{
		get
		{
			return m_interfaceHandler.UserInterfaceControl;
		}
	}
}
