/*
 * Holds the communication-port settings for two channels, EDP and PRN, plus the stream and
 * print-destination choices, as a single shared instance made by Create. Each setting is a
 * two-slot array: the DEFINDEX slot holds the factory default and the USRINDEX slot holds the
 * working value. LoadFactoryDefaults fills the defaults and copies them into the working slots.
 * GetFromIndicator or Load then overwrite the working slots, and the properties read and validate
 * them. GetConfigData and the print method turn the working values back into text. Static
 * TextLists, built when the instance is constructed, translate between stored machine-readable
 * codes and the human-readable text the properties expose.
 */
namespace EVTADOR.Revolution.rev320.v204.Communications
{
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.Library;

	using System;
	using System.Collections.Specialized;
	using System.Diagnostics;
	using System.Globalization;
	using System.Text;
	using System.Threading;
	using System.Xml;


	/// <summary>
	/// Keeps one process-wide instance, guarded by a static mutex; the private constructor means
	/// Create is the only way to get one.
	/// </summary>
	public class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Parameter keys, each used in up to four places: default lookup, TextList creation,
		/// indicator reads and dictionary loads; they also prefix the lines GetConfigData writes,
		/// so renaming one changes all of these at once.
		/// </summary>
		private const string EDP_ADDRESS = "EDP.ADDRESS";
		private const string EDP_BAUD = "EDP.BAUD";
		private const string EDP_BITS = "EDP.BITS";
		private const string EDP_ECHO = "EDP.ECHO";
		private const string EDP_EOLDLY = "EDP.EOLDLY";
		private const string EDP_PORT = "EDP.PORT";
		private const string EDP_RESPONSE = "EDP.RESPONSE";
		private const string EDP_TERMIN = "EDP.TERMIN";
		/// <summary>
		/// Upper limit reported by Max485Address; the address setters check against the literal
		/// 0xff, which has the same value, so changing this constant alone does not change what the
		/// setters accept.
		/// </summary>
		private const int MAX_485ADDRESS = 255;
		/// <summary>
		/// Inclusive upper limit for both EOL delay setters and the value reported by MaxEOLDelay.
		/// </summary>
		private const double MAX_EOL_DELAY = 255.0;
		private const string PRN_ADDRESS = "PRN.ADDRESS";
		private const string PRN_BAUD = "PRN.BAUD";
		private const string PRN_BITS = "PRN.BITS";
		private const string PRN_ECHO = "PRN.ECHO";
		private const string PRN_EOLDLY = "PRN.EOLDLY";
		private const string PRN_PORT = "PRN.PORT";
		private const string PRN_RESPONSE = "PRN.RESPONSE";
		private const string PRN_TERMIN = "PRN.TERMIN";
		private const string PRNDEST = "PRNDEST";
		private const string STREAM = "STREAM";
		/// <summary>
		/// Same selector string the constructor passes to the base class as a literal.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
		/// <summary>
		/// Static, so the lists are shared by every instance and by both channels; the PRN baud,
		/// bits, terminator, port and echo properties reuse the lists built from the EDP keys.
		/// </summary>
		private static TextList m_baudRateList;
		private static TextList m_bitsList;
		/// <summary>
		/// Set by Dispose so the cleanup body runs at most once.
		/// </summary>
		private bool m_disposed;
		private static TextList m_echoList;
		private static TextList m_edpResponseList;
		private static TextList m_portList;
		private static TextList m_printDestinationList;
		private static TextList m_prnResponseList;
		private static TextList m_streamList;
		private static TextList m_terminatorList;

		/// <summary>
		/// Only Create calls this; the base constructor receives the XML document and selector
		/// before the TextLists are built from it.
		/// </summary>
		private CommData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, "//Revolution/Indicator/Dataset[@type='CommPort']", indicator)
		{
			// Rebuilds the static lists on each construction, so a new instance made after Dispose
			// gets fresh lists too.
			this.LoadLists();
		}

		/// <summary>
		/// This dataset has no child objects, so nothing is created here.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// With disposing true, clears the shared instance so the next Create builds a new one, and
		/// suppresses the finalizer; from the finalizer only the flag is set.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.m_disposed)
			{
				if (disposing)
				{
					// Written without taking m_mutex, unlike the assignment in Create.
					m_singletonInstance = null;
					GC.SuppressFinalize(this);
				}
				this.m_disposed = true;
			}
		}

		/// <summary>
		/// Builds the working values as "KEY=value" lines joined by CRLF, one line for each of the
		/// 18 settings, in machine-readable form.
		/// </summary>
		protected internal override string GetConfigData()
		{
			// MaxDataLength comes from the base class and only sets the initial capacity; longer
			// output still grows the builder.
			StringBuilder builder = new StringBuilder(MaxDataLength);
			builder.Append("EDP.BAUD=" + this.m_edpBaud[USRINDEX].ToString() + "\r\n");
			builder.Append("EDP.BITS=" + this.m_edpBits[USRINDEX].ToString() + "\r\n");
			builder.Append("EDP.TERMIN=" + this.m_edpTerminator[USRINDEX].ToString() + "\r\n");
			// The invariant culture keeps the decimal point a dot whatever the machine locale,
			// e.g. 1.5 is written as "EDP.EOLDLY=1.5"; the PRN delay line does the same.
			builder.Append("EDP.EOLDLY=" + this.m_edpEndOfLineDelay[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			builder.Append("EDP.ADDRESS=" + this.m_edpAddress[USRINDEX].ToString() + "\r\n");
			builder.Append("EDP.PORT=" + this.m_edpPort[USRINDEX].ToString() + "\r\n");
			builder.Append("EDP.ECHO=" + this.m_edpEcho[USRINDEX].ToString() + "\r\n");
			builder.Append("EDP.RESPONSE=" + this.m_edpResponse[USRINDEX].ToString() + "\r\n");
			builder.Append("PRN.BAUD=" + this.m_printerBaud[USRINDEX].ToString() + "\r\n");
			builder.Append("PRN.BITS=" + this.m_printerBits[USRINDEX].ToString() + "\r\n");
			builder.Append("PRN.TERMIN=" + this.m_printerTerminator[USRINDEX].ToString() + "\r\n");
			builder.Append("PRN.EOLDLY=" + this.m_printerEndOfLineDelay[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			builder.Append("PRN.ADDRESS=" + this.m_printerAddress[USRINDEX].ToString() + "\r\n");
			builder.Append("PRN.PORT=" + this.m_printerPort[USRINDEX].ToString() + "\r\n");
			builder.Append("PRN.ECHO=" + this.m_printerEcho[USRINDEX].ToString() + "\r\n");
			builder.Append("PRN.RESPONSE=" + this.m_prnResponse[USRINDEX].ToString() + "\r\n");
			builder.Append("STREAM=" + this.m_stream[USRINDEX].ToString() + "\r\n");
			builder.Append("PRNDEST=" + this.m_printDestination[USRINDEX].ToString() + "\r\n");
			return builder.ToString();
		}

		/// <summary>
		/// Reads each factory default into the DEFINDEX slots, then copies them into the working
		/// slots and clears the dirty flag.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// GetDefaultValue is a base-class lookup keyed by the parameter name; its result
				// is stored as is.
				this.m_edpBaud[DEFINDEX] = this.GetDefaultValue(EDP_BAUD);
				this.m_edpBits[DEFINDEX] = this.GetDefaultValue(EDP_BITS);
				this.m_edpTerminator[DEFINDEX] = this.GetDefaultValue(EDP_TERMIN);
				// The delay and address defaults must parse as invariant-culture numbers; a parse
				// failure jumps to the catch, leaving the later slots unchanged and skipping
				// ReloadDefaults.
				this.m_edpEndOfLineDelay[DEFINDEX] = double.Parse(this.GetDefaultValue(EDP_EOLDLY), CultureInfo.InvariantCulture);
				this.m_edpAddress[DEFINDEX] = int.Parse(this.GetDefaultValue(EDP_ADDRESS), CultureInfo.InvariantCulture);
				this.m_edpPort[DEFINDEX] = this.GetDefaultValue(EDP_PORT);
				this.m_edpEcho[DEFINDEX] = this.GetDefaultValue(EDP_ECHO);
				this.m_edpResponse[DEFINDEX] = this.GetDefaultValue(EDP_RESPONSE);
				this.m_printerBaud[DEFINDEX] = this.GetDefaultValue(PRN_BAUD);
				this.m_printerBits[DEFINDEX] = this.GetDefaultValue(PRN_BITS);
				this.m_printerTerminator[DEFINDEX] = this.GetDefaultValue(PRN_TERMIN);
				this.m_printerEndOfLineDelay[DEFINDEX] = double.Parse(this.GetDefaultValue(PRN_EOLDLY), CultureInfo.InvariantCulture);
				this.m_printerAddress[DEFINDEX] = int.Parse(this.GetDefaultValue(PRN_ADDRESS), CultureInfo.InvariantCulture);
				this.m_printerPort[DEFINDEX] = this.GetDefaultValue(PRN_PORT);
				this.m_printerEcho[DEFINDEX] = this.GetDefaultValue(PRN_ECHO);
				this.m_prnResponse[DEFINDEX] = this.GetDefaultValue(PRN_RESPONSE);
				this.m_stream[DEFINDEX] = this.GetDefaultValue(STREAM);
				this.m_printDestination[DEFINDEX] = this.GetDefaultValue(PRNDEST);
				// ReloadDefaults marks the object dirty, so MarkAsNotDirty must come after it for
				// a freshly loaded default set to count as clean.
				this.ReloadDefaults();
				base.MarkAsNotDirty();
			}
            catch (Exception ex)
			{
				// Exceptions are only written to the trace output; the caller gets no failure
				// signal.
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Runs only if Dispose(true) was not called, since that path suppresses finalization.
		/// </summary>
		~CommData()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// Builds a printable report from the property getters, so list-backed settings appear in
		/// human-readable text rather than as stored codes.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder builder = new StringBuilder(MaxPrintLength);
			// Section and element marker tokens come from the print controller and start the
			// report.
			builder.Append(pc.SectionToken + "Communications\r\n");
			builder.Append(pc.ElementToken + "Communications\r\n");
			builder.Append("EDP Baud: " + this.EDPBaud.ToString() + "\r\n");
			builder.Append("EDP Bits: " + this.EDPBits.ToString() + "\r\n");
			builder.Append("EDP Terminator: " + this.EDPTerminator.ToString() + "\r\n");
			// Unlike GetConfigData, this ToString uses the current culture, so the decimal
			// separator follows the machine locale.
			builder.Append("EDP EOL Delay: " + this.EDPEolDelay.ToString() + "\r\n");
			builder.Append("EDP Address: " + this.EDPAddress.ToString() + "\r\n");
			builder.Append("EDP Port: " + this.EDPPort.ToString() + "\r\n");
			builder.Append("EDP Echo: " + this.EDPEcho.ToString() + "\r\n");
			builder.Append("EDP Response: " + this.EDPResponse.ToString() + "\r\n");
			// Blank lines separate the EDP group, the PRN group and the stream/destination group.
			builder.Append("\r\n");
			builder.Append("PRN Baud: " + this.PRNBaud.ToString() + "\r\n");
			builder.Append("PRN Bits: " + this.PRNBits.ToString() + "\r\n");
			builder.Append("PRN Terminator: " + this.PRNTerminator.ToString() + "\r\n");
			builder.Append("PRN EOL Delay: " + this.PRNEolDelay.ToString() + "\r\n");
			builder.Append("PRN Address: " + this.PRNAddress.ToString() + "\r\n");
			builder.Append("PRN Port: " + this.PRNPort.ToString() + "\r\n");
			builder.Append("PRN Echo: " + this.PRNEcho.ToString() + "\r\n");
			builder.Append("PRN Response: " + this.PRNResponse.ToString() + "\r\n");
			builder.Append("\r\n");
			builder.Append("Stream: " + this.Stream.ToString() + "\r\n");
			builder.Append("Print Destination: " + this.PrintDestination.ToString() + "\r\n");
			return builder.ToString();
		}

		/// <summary>
		/// Builds the nine shared TextLists from the XML keys; the two responses get separate
		/// lists, while most other PRN settings have none of their own.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				// A failure in any CreateTextList call is caught below, and the lists after it
				// keep their previous value, which is null the first time.
				m_baudRateList = base.CreateTextList(EDP_BAUD);
				m_bitsList = base.CreateTextList(EDP_BITS);
				m_terminatorList = base.CreateTextList(EDP_TERMIN);
				m_portList = base.CreateTextList(EDP_PORT);
				m_echoList = base.CreateTextList(EDP_ECHO);
				m_streamList = base.CreateTextList(STREAM);
				m_printDestinationList = base.CreateTextList(PRNDEST);
				m_edpResponseList = base.CreateTextList(EDP_RESPONSE);
				m_prnResponseList = base.CreateTextList(PRN_RESPONSE);
			}
            catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Returns the shared instance, constructing it on the first call; later calls ignore both
		/// arguments and return the existing object.
		/// </summary>
		public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// The mutex makes the null check and construction atomic, so two threads cannot each
			// build an instance.
			m_mutex.WaitOne();
			if (m_singletonInstance == null)
			{
				// If the constructor throws, ReleaseMutex below is not reached.
				m_singletonInstance = new CommData(xmlDoc, indicator);
			}
			// Released before returning, so the returned reference is read outside the lock.
			m_mutex.ReleaseMutex();
			return m_singletonInstance;
		}

		/// <summary>
		/// Public disposal entry point; clears the shared instance through Dispose(true).
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// Pulls every setting from the indicator into the arrays through the base-class loader,
		/// then marks the object dirty; it returns true in every case.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm comm)
		{
			bool retVal = true;
			// Each call passes the whole two-slot array, so which slots get filled is decided by
			// the base-class loader.
			base.LoadParmValueArray(comm, EDP_BAUD, this.m_edpBaud);
			base.LoadParmValueArray(comm, EDP_BITS, this.m_edpBits);
			base.LoadParmValueArray(comm, EDP_TERMIN, this.m_edpTerminator);
			base.LoadParmValueArray(comm, EDP_EOLDLY, this.m_edpEndOfLineDelay);
			base.LoadParmValueArray(comm, EDP_ADDRESS, this.m_edpAddress);
			base.LoadParmValueArray(comm, EDP_PORT, this.m_edpPort);
			base.LoadParmValueArray(comm, EDP_ECHO, this.m_edpEcho);
			base.LoadParmValueArray(comm, EDP_RESPONSE, this.m_edpResponse);
			base.LoadParmValueArray(comm, PRN_BAUD, this.m_printerBaud);
			base.LoadParmValueArray(comm, PRN_BITS, this.m_printerBits);
			base.LoadParmValueArray(comm, PRN_TERMIN, this.m_printerTerminator);
			base.LoadParmValueArray(comm, PRN_EOLDLY, this.m_printerEndOfLineDelay);
			base.LoadParmValueArray(comm, PRN_ADDRESS, this.m_printerAddress);
			base.LoadParmValueArray(comm, PRN_PORT, this.m_printerPort);
			base.LoadParmValueArray(comm, PRN_ECHO, this.m_printerEcho);
			base.LoadParmValueArray(comm, PRN_RESPONSE, this.m_prnResponse);
			base.LoadParmValueArray(comm, STREAM, this.m_stream);
			base.LoadParmValueArray(comm, PRNDEST, this.m_printDestination);
			// Marked dirty because values read from the device may differ from what was saved.
			base.MarkAsDirty();
			return retVal;
		}

		/// <summary>
		/// Loads the settings from a key/value dictionary, mapping text through the matching
		/// TextList; a null dictionary changes nothing and returns false.
		/// </summary>
		public override bool Load(ListDictionary dictionary)
		{
			bool retVal = false;
			// Only a non-null dictionary reaches the loads, MarkAsNotDirty and the true result.
			if (dictionary != null)
			{
				// The TextList argument lets the base loader translate the stored text for
				// list-backed settings.
				base.LoadParmValueArray(dictionary, m_baudRateList, EDP_BAUD, this.m_edpBaud);
				base.LoadParmValueArray(dictionary, m_bitsList, EDP_BITS, this.m_edpBits);
				base.LoadParmValueArray(dictionary, m_terminatorList, EDP_TERMIN, this.m_edpTerminator);
				// Numeric settings pass null for the list because they have no list of choices.
				base.LoadParmValueArray(dictionary, null, EDP_EOLDLY, this.m_edpEndOfLineDelay);
				base.LoadParmValueArray(dictionary, null, EDP_ADDRESS, this.m_edpAddress);
				base.LoadParmValueArray(dictionary, m_portList, EDP_PORT, this.m_edpPort);
				base.LoadParmValueArray(dictionary, m_echoList, EDP_ECHO, this.m_edpEcho);
				base.LoadParmValueArray(dictionary, m_edpResponseList, EDP_RESPONSE, this.m_edpResponse);
				base.LoadParmValueArray(dictionary, m_prnResponseList, PRN_RESPONSE, this.m_prnResponse);
				base.LoadParmValueArray(dictionary, m_baudRateList, PRN_BAUD, this.m_printerBaud);
				base.LoadParmValueArray(dictionary, m_bitsList, PRN_BITS, this.m_printerBits);
				base.LoadParmValueArray(dictionary, m_terminatorList, PRN_TERMIN, this.m_printerTerminator);
				base.LoadParmValueArray(dictionary, null, PRN_EOLDLY, this.m_printerEndOfLineDelay);
				base.LoadParmValueArray(dictionary, null, PRN_ADDRESS, this.m_printerAddress);
				base.LoadParmValueArray(dictionary, m_portList, PRN_PORT, this.m_printerPort);
				base.LoadParmValueArray(dictionary, m_echoList, PRN_ECHO, this.m_printerEcho);
				base.LoadParmValueArray(dictionary, m_streamList, STREAM, this.m_stream);
				base.LoadParmValueArray(dictionary, m_printDestinationList, PRNDEST, this.m_printDestination);
				// Freshly loaded values are treated as saved, so the dirty flag is cleared.
				base.MarkAsNotDirty();
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Copies every factory default into its working slot, overwriting all user changes, and
		/// marks the object dirty so the reset is seen as unsaved.
		/// </summary>
		public void ReloadDefaults()
		{
			this.m_edpBaud[USRINDEX] = this.m_edpBaud[DEFINDEX];
			this.m_edpBits[USRINDEX] = this.m_edpBits[DEFINDEX];
			this.m_edpTerminator[USRINDEX] = this.m_edpTerminator[DEFINDEX];
			this.m_edpEndOfLineDelay[USRINDEX] = this.m_edpEndOfLineDelay[DEFINDEX];
			this.m_edpAddress[USRINDEX] = this.m_edpAddress[DEFINDEX];
			this.m_edpPort[USRINDEX] = this.m_edpPort[DEFINDEX];
			this.m_edpEcho[USRINDEX] = this.m_edpEcho[DEFINDEX];
			this.m_edpResponse[USRINDEX] = this.m_edpResponse[DEFINDEX];
			this.m_printerBaud[USRINDEX] = this.m_printerBaud[DEFINDEX];
			this.m_printerBits[USRINDEX] = this.m_printerBits[DEFINDEX];
			this.m_printerTerminator[USRINDEX] = this.m_printerTerminator[DEFINDEX];
			this.m_printerEndOfLineDelay[USRINDEX] = this.m_printerEndOfLineDelay[DEFINDEX];
			this.m_printerAddress[USRINDEX] = this.m_printerAddress[DEFINDEX];
			this.m_printerPort[USRINDEX] = this.m_printerPort[DEFINDEX];
			this.m_printerEcho[USRINDEX] = this.m_printerEcho[DEFINDEX];
			this.m_prnResponse[USRINDEX] = this.m_prnResponse[DEFINDEX];
			this.m_stream[USRINDEX] = this.m_stream[DEFINDEX];
			this.m_printDestination[USRINDEX] = this.m_printDestination[DEFINDEX];
			base.MarkAsDirty();
		}

		/// <summary>
		/// Exposes the shared baud list, used for both channels, so callers can offer the valid
		/// choices.
		/// </summary>
		public TextList BaudRates
		{
			get
			{
				return m_baudRateList;
			}
		}

		public TextList BitSettings
		{
			get
			{
				return m_bitsList;
			}
		}

		public TextList Echos
		{
			get
			{
				return m_echoList;
			}
		}

		/// <summary>
		/// Address range is 0 to 255 inclusive; e.g. 255 is stored, while 256 or -1 throws and
		/// leaves the old value.
		/// </summary>
		public int EDPAddress
		{
			get
			{
				return this.m_edpAddress[USRINDEX];
			}
			set
			{
				// 0xff equals MAX_485ADDRESS (255).
				if ((value < 0) || (value > 0xff))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				this.m_edpAddress[USRINDEX] = value;
				base.MarkAsDirty();
			}
		}

		/// <summary>
		/// The getter maps the stored code to display text; the setter maps display text back to a
		/// code and rejects anything the list does not translate.
		/// </summary>
		public string EDPBaud
		{
			get
			{
				return m_baudRateList.GetHumanReadable(this.m_edpBaud[USRINDEX]);
			}
			set
			{
				// A null or empty result means the text is not one of the list's entries.
				string machineReadable = m_baudRateList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_edpBaud[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					// On rejection the stored value and dirty flag are left unchanged.
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Validated against the shared bits list in the same way as EDPBaud.
		/// </summary>
		public string EDPBits
		{
			get
			{
				return m_bitsList.GetHumanReadable(this.m_edpBits[USRINDEX]);
			}
			set
			{
				string machineReadable = m_bitsList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_edpBits[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Echo setting, validated and translated through the shared echo list like EDPBaud.
		/// </summary>
		public string EDPEcho
		{
			get
			{
				return m_echoList.GetHumanReadable(this.m_edpEcho[USRINDEX]);
			}
			set
			{
				string machineReadable = m_echoList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_edpEcho[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Accepted range is 0.0 to MAX_EOL_DELAY inclusive; e.g. 255.0 is stored and 255.5 throws.
		/// </summary>
		public double EDPEolDelay
		{
			get
			{
				return this.m_edpEndOfLineDelay[USRINDEX];
			}
			set
			{
				if ((value < 0.0) || (value > MAX_EOL_DELAY))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				this.m_edpEndOfLineDelay[USRINDEX] = value;
				base.MarkAsDirty();
			}
		}

		/// <summary>
		/// Port setting, translated through the shared port list that PRNPort also uses.
		/// </summary>
		public string EDPPort
		{
			get
			{
				return m_portList.GetHumanReadable(this.m_edpPort[USRINDEX]);
			}
			set
			{
				string machineReadable = m_portList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_edpPort[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Uses the EDP-only response list; PRNResponse has its own list.
		/// </summary>
		public string EDPResponse
		{
			get
			{
				return m_edpResponseList.GetHumanReadable(this.m_edpResponse[USRINDEX]);
			}
			set
			{
				string machineReadable = m_edpResponseList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_edpResponse[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Exposes the EDP response choices; they are kept separate from PRNResponseList.
		/// </summary>
		public TextList EDPResponseList
		{
			get
			{
				return m_edpResponseList;
			}
		}

		/// <summary>
		/// Terminator setting, translated through the terminator list shared with PRNTerminator.
		/// </summary>
		public string EDPTerminator
		{
			get
			{
				return m_terminatorList.GetHumanReadable(this.m_edpTerminator[USRINDEX]);
			}
			set
			{
				string machineReadable = m_terminatorList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_edpTerminator[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Exposes the address limit so callers can bound input before the setters reject it.
		/// </summary>
		public int Max485Address
		{
			get
			{
				return MAX_485ADDRESS;
			}
		}

		/// <summary>
		/// Exposes the delay limit that the EOL delay setters enforce.
		/// </summary>
		public double MaxEOLDelay
		{
			get
			{
				return MAX_EOL_DELAY;
			}
		}

		/// <summary>
		/// The same port list serves both channels.
		/// </summary>
		public TextList Ports
		{
			get
			{
				return m_portList;
			}
		}

		/// <summary>
		/// Print-destination choice, translated through its own list.
		/// </summary>
		public string PrintDestination
		{
			get
			{
				return m_printDestinationList.GetHumanReadable(this.m_printDestination[USRINDEX]);
			}
			set
			{
				string machineReadable = m_printDestinationList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_printDestination[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Exposes the valid print-destination choices.
		/// </summary>
		public TextList PrintDestinations
		{
			get
			{
				return m_printDestinationList;
			}
		}

		/// <summary>
		/// Same 0 to 255 range check as EDPAddress, applied to the printer channel.
		/// </summary>
		public int PRNAddress
		{
			get
			{
				return this.m_printerAddress[USRINDEX];
			}
			set
			{
				if ((value < 0) || (value > 0xff))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				this.m_printerAddress[USRINDEX] = value;
				base.MarkAsDirty();
			}
		}

		/// <summary>
		/// Printer baud, validated against the same list as EDPBaud.
		/// </summary>
		public string PRNBaud
		{
			get
			{
				return m_baudRateList.GetHumanReadable(this.m_printerBaud[USRINDEX]);
			}
			set
			{
				string machineReadable = m_baudRateList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_printerBaud[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Printer bits, validated against the same list as EDPBits.
		/// </summary>
		public string PRNBits
		{
			get
			{
				return m_bitsList.GetHumanReadable(this.m_printerBits[USRINDEX]);
			}
			set
			{
				string machineReadable = m_bitsList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_printerBits[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Printer echo, validated against the same list as EDPEcho.
		/// </summary>
		public string PRNEcho
		{
			get
			{
				return m_echoList.GetHumanReadable(this.m_printerEcho[USRINDEX]);
			}
			set
			{
				string machineReadable = m_echoList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_printerEcho[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Same 0.0 to 255.0 inclusive check as EDPEolDelay.
		/// </summary>
		public double PRNEolDelay
		{
			get
			{
				return this.m_printerEndOfLineDelay[USRINDEX];
			}
			set
			{
				if ((value < 0.0) || (value > MAX_EOL_DELAY))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				this.m_printerEndOfLineDelay[USRINDEX] = value;
				base.MarkAsDirty();
			}
		}

		/// <summary>
		/// Printer port, validated against the list shared with EDPPort.
		/// </summary>
		public string PRNPort
		{
			get
			{
				return m_portList.GetHumanReadable(this.m_printerPort[USRINDEX]);
			}
			set
			{
				string machineReadable = m_portList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_printerPort[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Printer response, translated through the PRN-only response list.
		/// </summary>
		public string PRNResponse
		{
			get
			{
				return m_prnResponseList.GetHumanReadable(this.m_prnResponse[USRINDEX]);
			}
			set
			{
				string machineReadable = m_prnResponseList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_prnResponse[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Exposes the printer response choices.
		/// </summary>
		public TextList PRNResponseList
		{
			get
			{
				return m_prnResponseList;
			}
		}

		/// <summary>
		/// Printer terminator, validated against the same list as EDPTerminator.
		/// </summary>
		public string PRNTerminator
		{
			get
			{
				return m_terminatorList.GetHumanReadable(this.m_printerTerminator[USRINDEX]);
			}
			set
			{
				string machineReadable = m_terminatorList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_printerTerminator[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stream setting, translated through its own list.
		/// </summary>
		public string Stream
		{
			get
			{
				return m_streamList.GetHumanReadable(this.m_stream[USRINDEX]);
			}
			set
			{
				string machineReadable = m_streamList.GetMachineReadable(value);
				if ((machineReadable != null) && (machineReadable.Length > 0))
				{
					this.m_stream[USRINDEX] = machineReadable;
					base.MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Exposes the valid stream choices.
		/// </summary>
		public TextList Streams
		{
			get
			{
				return m_streamList;
			}
		}

		/// <summary>
		/// The same terminator list serves both channels.
		/// </summary>
		public TextList Terminators
		{
			get
			{
				return m_terminatorList;
			}
		}

		/// <summary>
		/// Static lock used only by Create; Dispose clears the instance without taking it.
		/// </summary>
		private static Mutex m_mutex = new Mutex();
		/// <summary>
		/// Shared instance returned by Create; null until the first Create and again after Dispose.
		/// </summary>
		private static CommData m_singletonInstance = null;
		/// <summary>
		/// Every setting array has two slots, addressed by DEFINDEX for the factory default and
		/// USRINDEX for the working value.
		/// </summary>
		private int[] m_edpAddress = new int[2];
		private string[] m_edpBaud = new string[2];
		private string[] m_edpBits = new string[2];
		private string[] m_edpEcho = new string[2];
		private double[] m_edpEndOfLineDelay = new double[2];
		private string[] m_edpPort = new string[2];
		private string[] m_edpResponse = new string[2];
		private string[] m_edpTerminator = new string[2];
		private string[] m_printDestination = new string[2];
		private int[] m_printerAddress = new int[2];
		private string[] m_printerBaud = new string[2];
		private string[] m_printerBits = new string[2];
		private string[] m_printerEcho = new string[2];
		private double[] m_printerEndOfLineDelay = new double[2];
		private string[] m_printerPort = new string[2];
		private string[] m_printerTerminator = new string[2];
		private string[] m_prnResponse = new string[2];
		private string[] m_stream = new string[2];
	}
}
