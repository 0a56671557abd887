/*
 * Holds an indicator's communication-port settings: baud rate, data bits, echo and stop bits for
 * each of four ports, plus the daisy-chain port, host port, key-press destination port and host
 * address. Each setting lives in a two-slot array, with one slot for the factory default read from
 * the XML dataset and one for the current user value. ReloadDefaults copies the defaults into the
 * user slots. Values arrive from a config dictionary (Load) or from the indicator
 * (GetFromIndicator), are edited through properties that translate between human-readable and
 * machine-readable text using shared TextLists, and leave as TOKEN=value lines that
 * SendToIndicator sends one command at a time. Create hands out a single instance until Dispose
 * clears it.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revlaserlt;

namespace EVTADOR.Revolution.Communications.revlaserlt
{
	/// <summary>
	/// Sealed, with a private constructor, so Create is the only way to obtain an instance.
	/// </summary>
	public sealed class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint,
		IDisposable
	{
		/// <summary>
		/// Each list pairs human-readable text with machine-readable text. The lists are static, so
		/// every instance shares them, and LoadLists rebuilds them each time the constructor runs.
		/// </summary>
		private static TextList m_baudRateList = null;
		private static TextList m_daisyChainPortList = null;
		private static TextList m_dataBitList  = null;
		private static TextList m_echoList = null;
		private static TextList m_hostPortList = null;
		private static TextList m_keyDestinationList = null;
		private static TextList m_stopBitList = null;

		// ALL BaudRate by port (port counting starts @ one.)
		private string[] m_portOneBaud = new string[2];
		/// <summary>
		/// Like every two-slot array in this class, slot DEFINDEX holds the factory default and
		/// slot USRINDEX holds the current user value, always in machine-readable form.
		/// </summary>
		private string[] m_portTwoBaud = new string[2];
		private string[] m_portThreeBaud = new string[2];
		private string[] m_portFourBaud = new string[2];

		// ALL DataBit choice by port (port counting starts @ one.)
		private string[] m_portOneDataBits = new string[2];
		private string[] m_portTwoDataBits = new string[2];
		private string[] m_portThreeDataBits = new string[2];
		private string[] m_portFourDataBits = new string[2];

		// ALL port Echo choice by port (port counting starts @ one.)
		private string[] m_portOneEcho = new string[2];
		private string[] m_portTwoEcho = new string[2];
		private string[] m_portThreeEcho = new string[2];
		private string[] m_portFourEcho = new string[2];

		// ALL StopBit choice by port (port counting starts @ one.)
		private string[] m_portOneStopBits = new string[2];
		private string[] m_portTwoStopBits = new string[2];
		private string[] m_portThreeStopBits = new string[2];
		private string[] m_portFourStopBits = new string[2];

		// DaisyChain ports.
		private string[] m_daisyChainPort = new string[2];

		// Host ports.
		private int[] m_hostAddress = new int[2];
		/// <summary>
		/// Stores machine-readable text. HostPort translates it through m_hostPortList. The host
		/// address beside it is the only int setting, so it is parsed on load and formatted on
		/// output.
		/// </summary>
		private string[] m_hostPort = new string[2];

		// Port to send KeyPress data.
		private string[] m_keyDestinationPort = new string[2];

		/********** Config Tokens **********/
		private const string ADDRESS = "ADDRESS";
		/// <summary>
		/// Each token serves two roles: it is the key looked up in the XML dataset and config
		/// dictionary, and it is the left side of the TOKEN=value line sent to the indicator.
		/// </summary>
		private const string DAISY = "DAISY";
		private const string HOST = "HOST";
		private const string KEYDST = "KEYDST";
		private const string PORT_FOUR_BAUD = "PORT4.BAUD";
		private const string PORT_FOUR_BITS = "PORT4.BITS";
		private const string PORT_FOUR_ECHO = "PORT4.ECHO";
		private const string PORT_FOUR_SBITS = "PORT4.SBITS";
		private const string PORT_ONE_BAUD = "PORT1.BAUD";
		private const string PORT_ONE_BITS = "PORT1.BITS";
		private const string PORT_ONE_ECHO = "PORT1.ECHO";
		private const string PORT_ONE_SBITS = "PORT1.SBITS";
		private const string PORT_THREE_BAUD = "PORT3.BAUD";
		private const string PORT_THREE_BITS = "PORT3.BITS";
		private const string PORT_THREE_ECHO = "PORT3.ECHO";
		private const string PORT_THREE_SBITS = "PORT3.SBITS";
		private const string PORT_TWO_BAUD = "PORT2.BAUD";
		private const string PORT_TWO_BITS = "PORT2.BITS";
		private const string PORT_TWO_ECHO = "PORT2.ECHO";
		private const string PORT_TWO_SBITS = "PORT2.SBITS";

		// Config Xpath.
		private const string XPATH = "//Revolution/Indicator/" +
			"Dataset[@type='CommPort']";

		/// <summary>
		/// Create fills this on its first call, and Dispose resets it to null so the next Create
		/// builds a new object.
		/// </summary>
		private static CommData m_singletonInstance = null;

		/// <summary>
		/// The base constructor receives the comm-port dataset XPath, and LoadLists then builds the
		/// shared lookup lists from that dataset.
		/// </summary>
		private CommData(XmlDocument xmlDoc, IIndicator indicator) :
			base(xmlDoc, XPATH, indicator)
		{
			LoadLists();
		}

		/// <summary>
		/// No child objects are created under the comm-port dataset.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// Does nothing.
		}

		/// <summary>
		/// Builds one TOKEN=value line per setting, each ending in CRLF, from the user slots only.
		/// The stored values are already machine-readable, so they are written as stored; for
		/// example, a stored port-one baud of "9600" yields "PORT1.BAUD=9600\r\n". The order of the
		/// lines here is the order in which TransmitParameters sends them.
		/// </summary>
		protected internal override string GetConfigData()
		{

            // MaxDataLength only sets the initial capacity; the builder grows past it if the lines
            // need more room.
            System.Text.StringBuilder sb =
                new System.Text.StringBuilder(MaxDataLength);

			//=================Port One parameters==================

			sb.Append(string.Format("{0}={1}\r\n",
                PORT_ONE_BAUD,
                m_portOneBaud[USRINDEX]));			

			sb.Append(string.Format("{0}={1}\r\n",
                PORT_ONE_BITS,
                m_portOneDataBits[USRINDEX]));			
			
			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_ONE_ECHO,
                m_portOneEcho[USRINDEX]));

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_ONE_SBITS,
                m_portOneStopBits[USRINDEX]));

			//=================Port Two parameters==================

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_TWO_BAUD,
                m_portTwoBaud[USRINDEX]));			

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_TWO_BITS,
                m_portTwoDataBits[USRINDEX]));			
			
			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_TWO_ECHO,
                m_portTwoEcho[USRINDEX]));

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_TWO_SBITS,
                m_portTwoStopBits[USRINDEX]));

			//=================Port Three parameters==================

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_THREE_BAUD,
                m_portThreeBaud[USRINDEX]));			

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_THREE_BITS,
                m_portThreeDataBits[USRINDEX]));			
			
			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_THREE_ECHO,
                m_portThreeEcho[USRINDEX]));

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_THREE_SBITS,
                m_portThreeStopBits[USRINDEX]));

			//=================Port Four parameters==================

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_FOUR_BAUD,
                m_portFourBaud[USRINDEX]));			

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_FOUR_BITS,
                m_portFourDataBits[USRINDEX]));			
			
			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_FOUR_ECHO,
                m_portFourEcho[USRINDEX]));

			sb.Append(string.Format("{0}={1}\r\n",
			    PORT_FOUR_SBITS,
                m_portFourStopBits[USRINDEX]));


			//=================Misc parameters==================

			sb.Append(string.Format("{0}={1}\r\n",
			    DAISY,
                m_daisyChainPort[USRINDEX]));	
	
			sb.Append(string.Format("{0}={1}\r\n",
			    HOST,
                m_hostPort[USRINDEX]));

			sb.Append(string.Format("{0}={1}\r\n",
			    KEYDST,
                m_keyDestinationPort[USRINDEX]));			

			// Host address is the only int, so it is formatted with invariant culture to keep the
			// digits the same whatever the machine's locale.
			sb.Append(string.Format("{0}={1}\r\n",
			    ADDRESS,
                m_hostAddress[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture)));			

			return sb.ToString();
		}

		/// <summary>
		/// Reads each token's default from the dataset into the DEFINDEX slots, then copies them
		/// into the user slots through ReloadDefaults.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				//=================Port One parameters==================
				m_portOneBaud[DEFINDEX] = GetDefaultValue(PORT_ONE_BAUD);
				m_portOneDataBits[DEFINDEX] = GetDefaultValue(PORT_ONE_BITS);
				m_portOneEcho[DEFINDEX] = GetDefaultValue(PORT_ONE_ECHO);
				m_portOneStopBits[DEFINDEX] = GetDefaultValue(PORT_ONE_SBITS);

				//=================Port Two parameters==================
				m_portTwoBaud[DEFINDEX] = GetDefaultValue(PORT_TWO_BAUD);
				m_portTwoDataBits[DEFINDEX] = GetDefaultValue(PORT_TWO_BITS);
				m_portTwoEcho[DEFINDEX] = GetDefaultValue(PORT_TWO_ECHO);
				m_portTwoStopBits[DEFINDEX] = GetDefaultValue(PORT_TWO_SBITS);

				//=================Port Three parameters==================
				m_portThreeBaud[DEFINDEX] = GetDefaultValue(PORT_THREE_BAUD);
				m_portThreeDataBits[DEFINDEX] =
					GetDefaultValue(PORT_THREE_BITS);
				m_portThreeEcho[DEFINDEX] = GetDefaultValue(PORT_THREE_ECHO);
				m_portThreeStopBits[DEFINDEX] =
					GetDefaultValue(PORT_THREE_SBITS);

				//=================Port Four parameters==================
				m_portFourBaud[DEFINDEX] = GetDefaultValue(PORT_FOUR_BAUD);
				m_portFourDataBits[DEFINDEX] = GetDefaultValue(PORT_FOUR_BITS);
				m_portFourEcho[DEFINDEX] = GetDefaultValue(PORT_FOUR_ECHO);
				m_portFourStopBits[DEFINDEX] = GetDefaultValue(PORT_FOUR_SBITS);

				//=================Misc parameters==================

				m_hostPort[DEFINDEX] = GetDefaultValue(HOST);
				m_daisyChainPort[DEFINDEX] = GetDefaultValue(DAISY);
				m_keyDestinationPort[DEFINDEX] = GetDefaultValue(KEYDST);

				// If the default is not a whole number, this parse throws. The catch then skips
				// ReloadDefaults and MarkAsNotDirty, so the defaults already read stay in their
				// slots but the user slots are left unchanged.
				m_hostAddress[DEFINDEX] = int.Parse(GetDefaultValue(ADDRESS),
					System.Globalization.CultureInfo.InvariantCulture);
				
				((IReloadDefaults) this).ReloadDefaults();
				MarkAsNotDirty();

			}
			catch (Exception exp)
			{
				// A failure is only traced; nothing is rethrown and the caller is not told.
				Trace.WriteLine(exp.ToString());
			}

		}

		protected internal override string ObjectName()
		{
			return "CommData";
		}

		/// <summary>
		/// Sends each non-empty line of configLines as its own command. When a command fails, the
		/// callback decides what happens: returning true aborts the whole download and returns
		/// false, while returning false moves on to the next line. Returns true once every line has
		/// been tried, even if some commands failed along the way.
		/// </summary>
		protected override bool TransmitParameters(IIndicatorComm IndicatorComm,
			DownloadErrorHandlerCallback callbackFunc, string configLines)
		{

			configLines = configLines.Replace('\n', '\r');

			// Line feeds become '\r' first, so "A=1\r\nB=2" gives "A=1", "", "B=2"; empty pieces
			// are skipped and the last piece is sent even without a trailing separator.
			string[] cEachLine = configLines.Split('\r');

			for (int intIter = 0; intIter <= cEachLine.GetUpperBound(0); intIter++)
			{
				// Trimming drops the surrounding whitespace, so a line made only of spaces becomes
				// empty and is skipped.
				string sCmd = cEachLine[intIter].Trim();

				if (sCmd.Length > 0)
				{
					if (!IndicatorComm.SendCommand(sCmd))
					{
						// Lines after the failed command are not sent when the callback returns
						// true.
						if (callbackFunc(sCmd))
						{
							return false;
						}
					}
				}
				// Lets the Windows Forms message loop process pending messages between commands,
				// which keeps the UI responsive during a long download. It also runs for skipped
				// empty pieces.
				Application.DoEvents();
			}

			return true;
		}

		#region IChildPrint Members

		/// <summary>
		/// Builds a printable report. The print controller's section token and element token head
		/// it, followed by one labelled line per setting. Values come through the public
		/// properties, so they appear in human-readable form rather than as stored.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
            System.Text.StringBuilder sb =
                new System.Text.StringBuilder(MaxPrintLength);

			sb.Append(
                string.Format("{0}Communications\r\n", pc.SectionToken));

			sb.Append(
                string.Format("{0}Communications\r\n", pc.ElementToken));
			
			sb.Append(string.Format("Port One Baud: {0}\r\n",
				PortOneBaud));

			sb.Append(string.Format("Port One Data Bits: {0}\r\n",
				PortOneDataBits));
			
			sb.Append(string.Format("Port One Echo: {0}\r\n",
				PortOneEcho));

			sb.Append(string.Format("Port One Stop Bits: {0}\r\n",
				PortOneStopBits));

			sb.Append(string.Format("Port Two Baud: {0}\r\n",
				PortTwoBaud));

			sb.Append(string.Format("Port Two Data Bits: {0}\r\n",
				PortTwoDataBits));
			
			sb.Append(string.Format("Port Two Echo: {0}\r\n",
				PortTwoEcho));

			sb.Append(string.Format("Port Two Stop Bits: {0}\r\n",
				PortTwoStopBits));

			sb.Append(string.Format("Port Three Baud: {0}\r\n",
				PortThreeBaud));

			sb.Append(string.Format("Port Three Data Bits: {0}\r\n",
				PortThreeDataBits));
			
			sb.Append(string.Format("Port Three Echo: {0}\r\n",
				PortThreeEcho));

			sb.Append(string.Format("Port Three Stop Bits: {0}\r\n",
				PortThreeStopBits));

			sb.Append(string.Format("Port Four Baud: {0}\r\n",
				PortFourBaud));

			sb.Append(string.Format("Port Four Data Bits: {0}\r\n",
				PortFourDataBits));
			
			sb.Append(string.Format("Port Four Echo: {0}\r\n",
				PortFourEcho));

			sb.Append(string.Format("Port Four Stop Bits: {0}\r\n",
				PortFourStopBits));

			sb.Append(string.Format("Daisy Chain Port: {0}\r\n",
				DaisyChainPort));

			sb.Append(string.Format("Host Port: {0}\r\n",
				HostPort));
			
			sb.Append(string.Format("Key Press Destination Port: {0}\r\n",
				KeyPressPortDestination));

			// Host address prints as its number, because it has no lookup list.
			sb.Append(string.Format("Host Address: {0}\r\n",
				HostAddress));

			return sb.ToString();
		}
		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// Overwrites every user slot with its default, including the int host address, and then
		/// marks the object dirty. LoadFactoryDefaults clears that flag again right after calling
		/// this.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_portOneBaud[USRINDEX] = m_portOneBaud[DEFINDEX];
			m_portOneDataBits[USRINDEX] = m_portOneDataBits[DEFINDEX];
			m_portOneEcho[USRINDEX] = m_portOneEcho[DEFINDEX];
			m_portOneStopBits[USRINDEX] = m_portOneStopBits[DEFINDEX];

			m_portTwoBaud[USRINDEX] = m_portTwoBaud[DEFINDEX];
			m_portTwoDataBits[USRINDEX] = m_portTwoDataBits[DEFINDEX];
			m_portTwoEcho[USRINDEX] = m_portTwoEcho[DEFINDEX];
			m_portTwoStopBits[USRINDEX] = m_portTwoStopBits[DEFINDEX];

			m_portThreeBaud[USRINDEX] = m_portThreeBaud[DEFINDEX];
			m_portThreeDataBits[USRINDEX] = m_portThreeDataBits[DEFINDEX];
			m_portThreeEcho[USRINDEX] = m_portThreeEcho[DEFINDEX];
			m_portThreeStopBits[USRINDEX] = m_portThreeStopBits[DEFINDEX];

			m_portFourBaud[USRINDEX] = m_portFourBaud[DEFINDEX];
			m_portFourDataBits[USRINDEX] = m_portFourDataBits[DEFINDEX];
			m_portFourEcho[USRINDEX] = m_portFourEcho[DEFINDEX];
			m_portFourStopBits[USRINDEX] = m_portFourStopBits[DEFINDEX];

			m_daisyChainPort[USRINDEX] = m_daisyChainPort[DEFINDEX];
			m_hostPort[USRINDEX] = m_hostPort[DEFINDEX];
			m_keyDestinationPort[USRINDEX] = m_keyDestinationPort[DEFINDEX];
			m_hostAddress[USRINDEX] = m_hostAddress[DEFINDEX];

			MarkAsDirty();
		}

		#endregion

		/// <summary>
		/// Builds each lookup list from a token's HR and MR values. The baud, data-bit, stop-bit
		/// and echo lists come from port one's tokens only and serve all four ports, so the other
		/// ports' HR and MR entries are never read here. If an exception occurs, it is traced, and
		/// any list not yet reached keeps its previous value, which is null on the first
		/// construction.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				m_baudRateList = new TextList(
					GetHRValue(PORT_ONE_BAUD),
					GetMRValue(PORT_ONE_BAUD));

				m_dataBitList = new TextList(
					GetHRValue(PORT_ONE_BITS),
					GetMRValue(PORT_ONE_BITS));

				m_stopBitList = new TextList(
					GetHRValue(PORT_ONE_SBITS),
					GetMRValue(PORT_ONE_SBITS));

				m_echoList = new TextList(
					GetHRValue(PORT_ONE_ECHO),
					GetMRValue(PORT_ONE_ECHO));

				m_hostPortList = new TextList(
					GetHRValue(HOST),
					GetMRValue(HOST));

				m_daisyChainPortList = new TextList(
					GetHRValue(DAISY),
					GetMRValue(DAISY));

				m_keyDestinationList = new TextList(
					GetHRValue(KEYDST),
					GetMRValue(KEYDST));

			}
			catch(Exception exp)
			{
				Trace.WriteLine(exp.ToString());
			}
		}

		#region static methods

		/// <summary>
		/// Returns the existing instance when there is one. The arguments are used only on the
		/// first call, or on the first call after Dispose.
		/// </summary>
		public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new CommData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Only clears the static instance so the next Create constructs a fresh object. The static
		/// lists are kept, and that new object's constructor rebuilds them.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		#endregion

		#region Public Methods

	    /// <summary>
	    /// Reads every setting from the indicator through the base-class LoadParmValueArray
	    /// overload that takes the comm object, storing into the same two-slot arrays. Always marks
	    /// the object dirty and returns true, whatever the reads produced.
	    /// </summary>
	    public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			//=================Port One parameters==================
			LoadParmValueArray(IndicatorComm, PORT_ONE_BAUD, m_portOneBaud);
			LoadParmValueArray(IndicatorComm, PORT_ONE_BITS, m_portOneDataBits);
			LoadParmValueArray(IndicatorComm, PORT_ONE_ECHO, m_portOneEcho);
			LoadParmValueArray(IndicatorComm, PORT_ONE_SBITS, m_portOneStopBits);
			
			//=================Port Two parameters==================
			LoadParmValueArray(IndicatorComm, PORT_TWO_BAUD, m_portTwoBaud);
			LoadParmValueArray(IndicatorComm, PORT_TWO_BITS, m_portTwoDataBits);
			LoadParmValueArray(IndicatorComm, PORT_TWO_ECHO, m_portTwoEcho);
			LoadParmValueArray(IndicatorComm, PORT_TWO_SBITS, m_portTwoStopBits);

			//=================Port Three parameters==================
			LoadParmValueArray(IndicatorComm, PORT_THREE_BAUD, m_portThreeBaud);
			LoadParmValueArray(IndicatorComm, PORT_THREE_BITS, m_portThreeDataBits);
			LoadParmValueArray(IndicatorComm, PORT_THREE_ECHO, m_portThreeEcho);
			LoadParmValueArray(IndicatorComm, PORT_THREE_SBITS, m_portThreeStopBits);

			//=================Port Four parameters==================
			LoadParmValueArray(IndicatorComm, PORT_FOUR_BAUD, m_portFourBaud);
			LoadParmValueArray(IndicatorComm, PORT_FOUR_BITS, m_portFourDataBits);
			LoadParmValueArray(IndicatorComm, PORT_FOUR_ECHO, m_portFourEcho);
			LoadParmValueArray(IndicatorComm, PORT_FOUR_SBITS, m_portFourStopBits);

			//=================Misc parameters==================
			LoadParmValueArray(IndicatorComm, DAISY, m_daisyChainPort);
			LoadParmValueArray(IndicatorComm, HOST, m_hostPort);
			LoadParmValueArray(IndicatorComm, KEYDST, m_keyDestinationPort);
			// The int host address array goes through the same call as the string arrays.
			LoadParmValueArray(IndicatorComm, ADDRESS, m_hostAddress);		

			MarkAsDirty();
			return true;		
		}

		/// <summary>
		/// Fills the settings from a config dictionary, checking each against the TextList for its
		/// kind. Port settings of the same kind share one list across all four ports. When the
		/// dictionary is null, it returns false without touching anything. Otherwise it clears the
		/// dirty flag and returns true.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool blRc = false;
			if (dicConfig != null)
			{
				//=================Port One parameters==================
				LoadParmValueArray(dicConfig, m_baudRateList, PORT_ONE_BAUD,
					m_portOneBaud);

				LoadParmValueArray(dicConfig, m_dataBitList, PORT_ONE_BITS,
					m_portOneDataBits);			
			
				LoadParmValueArray(dicConfig, m_echoList, PORT_ONE_ECHO,
					m_portOneEcho);

				LoadParmValueArray(dicConfig, m_stopBitList, PORT_ONE_SBITS,
					m_portOneStopBits);

				//=================Port Two parameters==================
				LoadParmValueArray(dicConfig, m_baudRateList, PORT_TWO_BAUD,
					m_portTwoBaud);

				LoadParmValueArray(dicConfig, m_dataBitList, PORT_TWO_BITS,
					m_portTwoDataBits);			
			
				LoadParmValueArray(dicConfig, m_echoList, PORT_TWO_ECHO,
					m_portTwoEcho);

				LoadParmValueArray(dicConfig, m_stopBitList, PORT_TWO_SBITS,
					m_portTwoStopBits);

				//=================Port Three parameters==================
				LoadParmValueArray(dicConfig, m_baudRateList, PORT_THREE_BAUD,
					m_portThreeBaud);

				LoadParmValueArray(dicConfig, m_dataBitList, PORT_THREE_BITS,
					m_portThreeDataBits);			
			
				LoadParmValueArray(dicConfig, m_echoList, PORT_THREE_ECHO,
					m_portThreeEcho);

				LoadParmValueArray(dicConfig, m_stopBitList, PORT_THREE_SBITS,
					m_portThreeStopBits);

				//=================Port Four parameters==================
				LoadParmValueArray(dicConfig, m_baudRateList, PORT_FOUR_BAUD,
					m_portFourBaud);

				LoadParmValueArray(dicConfig, m_dataBitList, PORT_FOUR_BITS,
					m_portFourDataBits);			
			
				LoadParmValueArray(dicConfig, m_echoList, PORT_FOUR_ECHO,
					m_portFourEcho);

				LoadParmValueArray(dicConfig, m_stopBitList, PORT_FOUR_SBITS,
					m_portFourStopBits);

				//=================Misc parameters==================

				LoadParmValueArray(dicConfig, m_daisyChainPortList, DAISY,
					m_daisyChainPort);

				LoadParmValueArray(dicConfig, m_hostPortList, HOST,
					m_hostPort);

				LoadParmValueArray(dicConfig, m_keyDestinationList, KEYDST,
					m_keyDestinationPort);
	
				// Host address has no lookup list, so null is passed in its place.
				LoadParmValueArray(dicConfig, null, ADDRESS,
					m_hostAddress);			

				MarkAsNotDirty();
				blRc = true;
			}

			return blRc;
		}
		
	    /// <summary>
	    /// Builds the config text from the current user values and hands it to TransmitParameters.
	    /// The result is false only when the error callback asked to stop.
	    /// </summary>
	    public override bool SendToIndicator(IIndicatorComm IndicatorComm,
            DownloadErrorHandlerCallback callbackFunc)
		{
			string sCommParms = GetConfigData();
			return TransmitParameters(IndicatorComm, callbackFunc, sCommParms);
		}

		/// <summary>
		/// The same list object that all four port baud properties translate through, so every port
		/// accepts the same set of rates.
		/// </summary>
		public TextList BaudRatesList
		{
			get { return m_baudRateList; }
		}

		/// <summary>
		/// The getter turns the stored machine text into its human-readable form. The setter maps
		/// human-readable text to machine text and stores it only if the mapping is non-empty. A
		/// value the list does not know throws and leaves both the stored value and the dirty flag
		/// unchanged. Each string property below follows this pattern with its own list.
		/// </summary>
		public string DaisyChainPort
		{
			get 
			{
				return m_daisyChainPortList.GetHumanReadable(
					m_daisyChainPort[USRINDEX]);
			}

			set
			{
				string sValue = m_daisyChainPortList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_daisyChainPort[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// The list DaisyChainPort translates through in both directions.
		/// </summary>
		public TextList DaisyChainPortList
		{
			get { return m_daisyChainPortList; }
		}

		/// <summary>
		/// Shared by all four ports' data-bit properties.
		/// </summary>
		public TextList DataBitsList
		{
			get { return m_dataBitList; }
		}
		/// <summary>
		/// Shared by all four ports' echo properties.
		/// </summary>
		public TextList EchoList
		{
			get { return m_echoList; }
		}

		/// <summary>
		/// Accepts 0 through 31 inclusive. For example, 31 is stored and marks the object dirty,
		/// while 32 or -1 throws and changes nothing. No lookup list is involved.
		/// </summary>
		public int HostAddress
		{
			get { return m_hostAddress[USRINDEX]; }
			set 
			{
				if (value < 0 || value > 31)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_hostAddress[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same get/set pattern as DaisyChainPort, translated through m_hostPortList.
		/// </summary>
		public string HostPort
		{
			get 
			{
				return m_hostPortList.GetHumanReadable(m_hostPort[USRINDEX]);
			}

			set
			{
				string sValue = m_hostPortList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_hostPort[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// The list HostPort translates through.
		/// </summary>
		public TextList HostPortList
		{
			get { return m_hostPortList; }
		}

		/// <summary>
		/// Same pattern as DaisyChainPort, translated through m_keyDestinationList; the value goes
		/// out under the KEYDST token.
		/// </summary>
		public string KeyPressPortDestination
		{
			get 
			{
				return m_keyDestinationList.
					GetHumanReadable(m_keyDestinationPort[USRINDEX]);
			}

			set
			{
				string sValue = m_keyDestinationList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_keyDestinationPort[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// The list KeyPressPortDestination translates through.
		/// </summary>
		public TextList KeyPressPortDestinationList
		{
			get { return m_keyDestinationList; }
		}

		/// <summary>
		/// Port four's baud setting. It shares m_baudRateList with the other three ports, so a
		/// value valid for one port is valid for all of them.
		/// </summary>
		public string PortFourBaud
		{
			get 
			{
				return m_baudRateList.GetHumanReadable(
					m_portFourBaud[USRINDEX]);
			}

			set
			{
				string sValue = m_baudRateList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portFourBaud[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Port four's data bits, checked against the shared data-bit list.
		/// </summary>
		public string PortFourDataBits
		{
			get 
			{
				return m_dataBitList.GetHumanReadable(
					m_portFourDataBits[USRINDEX]);
			}

			set
			{
				string sValue = m_dataBitList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portFourDataBits[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Port four's echo choice, checked against the shared echo list.
		/// </summary>
		public string PortFourEcho
		{
			get 
			{
				return m_echoList.GetHumanReadable(m_portFourEcho[USRINDEX]);
			}

			set
			{
				string sValue = m_echoList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portFourEcho[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Port four's stop bits, checked against the shared stop-bit list.
		/// </summary>
		public string PortFourStopBits
		{
			get 
			{
				return m_stopBitList.GetHumanReadable(
					m_portFourStopBits[USRINDEX]);
			}

			set
			{
				string sValue = m_stopBitList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portFourStopBits[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Port one's baud setting. This port's tokens supplied the shared baud list that all four
		/// ports use.
		/// </summary>
		public string PortOneBaud
		{
			get 
			{
				return m_baudRateList.GetHumanReadable(m_portOneBaud[USRINDEX]);
			}

			set
			{
				string sValue = m_baudRateList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portOneBaud[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Port one's data bits. The shared data-bit list was built from this port's token.
		/// </summary>
		public string PortOneDataBits
		{
			get
			{
				return m_dataBitList.GetHumanReadable(
					m_portOneDataBits[USRINDEX]);
			}

			set
			{
				string sValue = m_dataBitList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portOneDataBits[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string PortOneEcho
		{
			get 
			{
				return m_echoList.GetHumanReadable(m_portOneEcho[USRINDEX]);
			}

			set
			{
				string sValue = m_echoList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portOneEcho[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string PortOneStopBits
		{
			get 
			{
				return m_stopBitList.GetHumanReadable(
					m_portOneStopBits[USRINDEX]);
			}

			set
			{
				string sValue = m_stopBitList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portOneStopBits[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Port three's baud setting; same checks as the other ports.
		/// </summary>
		public string PortThreeBaud
		{
			get 
			{
				return m_baudRateList.GetHumanReadable(
					m_portThreeBaud[USRINDEX]);
			}

			set
			{
				string sValue = m_baudRateList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portThreeBaud[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string PortThreeDataBits
		{
			get 
			{
				return m_dataBitList.GetHumanReadable(
					m_portThreeDataBits[USRINDEX]);
			}

			set
			{
				string sValue = m_dataBitList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portThreeDataBits[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string PortThreeEcho
		{
			get 
			{
				return m_echoList.GetHumanReadable(m_portThreeEcho[USRINDEX]);
			}

			set
			{
				string sValue = m_echoList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portThreeEcho[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string PortThreeStopBits
		{
			get 
			{
				return m_stopBitList.GetHumanReadable(
					m_portThreeStopBits[USRINDEX]);
			}

			set
			{
				string sValue = m_stopBitList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portThreeStopBits[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Port two's baud setting; same checks as the other ports.
		/// </summary>
		public string PortTwoBaud
		{
			get 
			{
				return m_baudRateList.GetHumanReadable(m_portTwoBaud[USRINDEX]);
			}

			set
			{
				string sValue = m_baudRateList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portTwoBaud[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string PortTwoDataBits
		{
			get
			{
				return m_dataBitList.GetHumanReadable(
					m_portTwoDataBits[USRINDEX]);
			}

			set
			{
				string sValue = m_dataBitList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portTwoDataBits[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string PortTwoEcho
		{
			get 
			{
				return m_echoList.GetHumanReadable(m_portTwoEcho[USRINDEX]);
			}

			set
			{
				string sValue = m_echoList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portTwoEcho[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Port two's stop bits, checked against the shared stop-bit list.
		/// </summary>
		public string PortTwoStopBits
		{
			get 
			{
				return m_stopBitList.GetHumanReadable(
					m_portTwoStopBits[USRINDEX]);
			}

			set
			{
				string sValue = m_stopBitList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_portTwoStopBits[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// The stop-bit list shared by all four ports' stop-bit properties.
		/// </summary>
		public TextList StopBitsList
		{
			get { return m_stopBitList; }
		}
		#endregion
	}
}
