using System;
using System.Collections;
using System.Xml;
using System.Diagnostics;
using System.Text;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube.v313;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// This class holds the all of the data for a single Digital input/output. 
	/// </summary>
	[Serializable]
	public class DigitalIO  : DataChildBase, IChildPrint, IReloadDefaults
	{
		/// <summary>
		/// The xpath of the xml section containing default settings.
		/// </summary>
		private		const	string				XPATH			=	"//Revolution/Indicator/Dataset[@type='DigitalIO']";

		/// <summary>
		/// When we load the factory default values, we store them in this index.
		/// </summary>
		private		const	int					DEFINDEX	=	0;
		/// <summary>
		/// Settings that appear in the Subview are stored in this index.
		/// </summary>
		private		const	int					USRINDEX	=	1;

		// Command Constants
		private		const byte			DIGITALIO_COMMAND		= 0x67;
		private		const byte			DIGITALIO_READ			= 0x80;
		private		const byte			DIGITALIO_WRITE			= 0x81;
		private		const byte			DIGITALIO_BIT_READ		= 0x82;
		private		const byte			DIGITALIO_BIT_WRITE		= 0x83;
		private		const byte			DIGITALIO_BYTE_READ		= 0x84;
		private		const byte			DIGITALIO_BYTE_WRITE	= 0x85;
		private		const byte			DIGITALIO_START_EMPTY	= 0x86;

		// Bit value constants
		private		const byte			DIGITALIO_OFF			= 0x80;
		private		const byte			DIGITALIO_ON			= 0x81;


		/// <summary>
		/// we allow this many characters for the name of a Digital IO Point
		/// </summary>
		private		const int				MAX_NAME_LENGTH			=	16;

		/// <summary>
		/// Which digital I/O bit is this?
		/// </summary>
		private		byte					m_bitNumber;

		/// <summary>
		/// List of systems about which to transmit trigger messages.
		/// </summary>
		private		ArrayList				m_triggerSerialSystemsList;

		/// <summary>
		/// List of platforms about which to transmit trigger messages.
		/// </summary>
		private		ArrayList				m_triggerSerialPlatformsList;

		/// <summary>
		/// Reference to the collection of system.
		/// </summary>
		private		QubeSystemCollection	m_systems;
		/// <summary>
		/// Reference to the collection of platforms.
		/// </summary>
		private		PlatformCollection		m_platforms;
		
		/// <summary>
		/// Selectable modes for this Digital I/O Point.
		/// </summary>
		private		TextList				m_modes;

		/// <summary>
		/// The collection of selectable Directions for this Digital I/O Point.
		/// </summary>
		private		TextList				m_directions;

		/// <summary>
		/// The collection of Modes this Digital I/O Point is currently in.
		/// </summary>
		private		DigitalIOMode[]			m_mode		= new DigitalIOMode[2];

		/// <summary>
		/// This Digital I/O Point's name.
		/// </summary>
		private		string[]				m_name		= new string[2];

		/// <summary>
		/// The Direction of this Digital I/O Point.
		/// </summary>
		private		DigitalIODirection[]	m_direction = new DigitalIODirection[2];

		/// <summary>
		/// The mask for which Digital I/O Points trigger this one to fire
		/// </summary>
		private		byte[]					m_triggerDigitalInputMask = new byte[2];	

		/// <summary>
		/// The event type that causes this I/O Point to fire
		/// </summary>
		private		DigitalIOEventObject[] m_eventObject = new DigitalIOEventObject[2];

		/// <summary>
		/// The subsystem or platform number for the event that causes this IO Point to fire
		/// </summary>
		private		byte[]					m_eventSubObject = new byte[2];

		/// <summary>
		/// The operator used to compare the event value to the setpoint
		/// </summary>
		private		DigitalIOEventOperator[] m_eventOperator = new DigitalIOEventOperator[2];

		/// <summary>
		/// The setpoint for the event value
		/// </summary>
		private		float[]					m_eventSetpoint = new float[2];

		/// <summary>
		/// The change in value that must occur to trigger this bit
		/// </summary>
		private		float[]					m_emptyDelta = new float[2];

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="xmlDoc">The xml document containing the default values of this object.</param>
		/// <param name="bitNumber">The number of that bit for this object.</param>
		/// <param name="platforms">The platform collection.  This must be created first.</param>
		/// <param name="systems">The system collection.  This must be created second.</param>
		public DigitalIO(XmlDocument xmlDoc, byte bitNumber, PlatformCollection platforms, QubeSystemCollection systems) : base(xmlDoc, XPATH)
		{
			// Lists are loaded before anything else so that the Mode and Direction properties can
			// translate between human-readable and machine-readable text.
			LoadLists(xmlDoc);

			m_bitNumber = bitNumber;
			m_systems	= systems;
			m_platforms	= platforms;

			// Default Name
			m_name[DEFINDEX] = "Digital IO#" + (bitNumber+1);
			// Both slots get the same generated name, so the point has a usable name even if the
			// factory defaults fail to load.
			m_name[USRINDEX] = m_name[DEFINDEX];
		}

		/// <summary>
		/// Overrides the basic identity function. 
		/// </summary>
		/// <returns>information about this I/O Point.</returns>
		override protected internal string GetConfigData()
		{
			// Same layout as the print output, but without the print controller's element token.
			StringBuilder sb = new StringBuilder(DataChildBase.MaxPrintLength);

			sb.Append("Digital I/O Point #");
			sb.Append((m_bitNumber+1).ToString());
			sb.Append("\r\n");

			sb.Append("Name: ");
			sb.Append(Name);
			sb.Append("\r\n");

			sb.Append("Mode: ");
			sb.Append(Mode);
			sb.Append("\r\n");

			sb.Append("Direction: ");
			sb.Append(Direction);
			sb.Append("\r\n");

			// Index 1 is the user slot, so this branch follows the user's current mode.
			if( m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output)
			{
				sb.Append("Platforms to Transmit:\r\n");
				foreach ( Platform p in m_triggerSerialPlatformsList )
				{
					sb.Append("\t" + p.Name + "\r\n");
				}
				sb.Append("\r\n");

				sb.Append("Systems to Transmit:\r\n");
				foreach ( QubeSystem s in m_triggerSerialSystemsList )
				{
					sb.Append("\t" + s.Name + "\r\n");
				}
				sb.Append("\r\n");
			}
			else if (m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)
			{
				sb.Append("Input Triggers:\r\n");
				// Bit 0 of the mask stands for point #1 and bit 7 for point #8. For example, mask
				// 0x05 lists points #1 and #3.
				if( (TriggerDigitalInputMask & 0x01) == 0x01) {
					sb.Append("\tDigital I/O Point #1 \r\n");
				}
				if( (TriggerDigitalInputMask & 0x02) == 0x02) {
					sb.Append("\tDigital I/O Point #2 \r\n");
				}
				if( (TriggerDigitalInputMask & 0x04) == 0x04) {
					sb.Append("\tDigital I/O Point #3 \r\n");
				}
				if( (TriggerDigitalInputMask & 0x08) == 0x08) {
					sb.Append("\tDigital I/O Point #4 \r\n");
				}
				if( (TriggerDigitalInputMask & 0x10) == 0x10) {
					sb.Append("\tDigital I/O Point #5 \r\n");
				}
				if( (TriggerDigitalInputMask & 0x20) == 0x20) {
					sb.Append("\tDigital I/O Point #6 \r\n");
				}
				if( (TriggerDigitalInputMask & 0x40) == 0x40) {
					sb.Append("\tDigital I/O Point #7 \r\n");
				}
				if( (TriggerDigitalInputMask & 0x80) == 0x80) {
					sb.Append("\tDigital I/O Point #8 \r\n");
				}
				sb.Append("\r\n");
			}
			sb.Append("\r\n");

			return sb.ToString();
		}
	
		/// <summary>
		/// Overrides the virtual function in DataChildBase
		/// </summary>
		/// <param name="xmlDoc">Xml document to search for defaults.</param>
		override protected void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		override protected internal string ObjectName()
		{
			return (m_name[USRINDEX]);
		}

		/// <summary>
		/// This function goes through the XML document for this object and 
		/// loads all the matching elements as the factory defaults.
		/// </summary>
		/// <param name="xmlDoc"></param>
		override protected void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_mode[DEFINDEX]				= (DigitalIOMode) Enum.Parse(typeof(DigitalIOMode), GetDefaultValue("MODE"));
				m_name[DEFINDEX]				= GetDefaultValue("NAME");
				m_direction[DEFINDEX]			= 	(DigitalIODirection) Enum.Parse(typeof(DigitalIODirection), GetDefaultValue("DIRECTION"));
				// The trigger lists have no factory default, so they always start empty.
				m_triggerSerialSystemsList		= new ArrayList(Indicator.MaxSystems);
				m_triggerSerialPlatformsList	= new ArrayList(Indicator.MaxPlatforms);
				m_triggerDigitalInputMask[DEFINDEX]	= byte.Parse(GetDefaultValue("DIGITALINPUTMASK"), CultureInfo.InvariantCulture);
				m_eventObject[DEFINDEX]			= (DigitalIOEventObject) Enum.Parse(typeof(DigitalIOEventObject), GetDefaultValue("EVENTOBJECT"));
				m_eventSubObject[DEFINDEX]		= byte.Parse(GetDefaultValue("EVENTSUBOBJECT"), CultureInfo.InvariantCulture);
				m_eventOperator[DEFINDEX]		= (DigitalIOEventOperator) Enum.Parse(typeof(DigitalIOEventOperator), GetDefaultValue("EVENTOPERATOR"));
				m_eventSetpoint[DEFINDEX]		= float.Parse(GetDefaultValue("EVENTSETPOINT"), CultureInfo.InvariantCulture);
				m_emptyDelta[DEFINDEX]			= float.Parse(GetDefaultValue("EMPTYDELTA"), CultureInfo.InvariantCulture);

				// The below lines take the above factory defaults and assign them to the settings
				// that that user will see, so that they show up in the UI
				ReloadDefaults();

				// ReloadDefaults marks the object dirty. Clearing that flag here means freshly
				// loaded factory values do not count as user changes.
				MarkAsNotDirty();
			}
			catch(Exception e)
			{
				// A missing or unparsable default is only traced. Fields parsed before the failure
				// keep their new values, and ReloadDefaults is skipped.
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Creates and loads all of the lists for this object.
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void LoadLists(XmlDocument xmlDoc)
		{
			try
			{
				// Get the lists
				m_directions = new TextList(GetHRValue("DIRECTION"), GetMRValue("DIRECTION"));
				m_modes      = new TextList(GetHRValue("MODE"),      GetMRValue("MODE"));
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.ToString());	
			}
		}

		/// <summary>
		/// Take the factory defaults and make the user settings the same as them.
		/// </summary>
		public void ReloadDefaults()
		{
			m_mode [USRINDEX] = m_mode [DEFINDEX];
			m_name [USRINDEX] = m_name [DEFINDEX];
			m_direction [USRINDEX] = m_direction [DEFINDEX];
			// Resetting to defaults also drops every selected trigger system and platform.
			m_triggerSerialSystemsList = new ArrayList(Indicator.MaxSystems);
			m_triggerSerialPlatformsList = new ArrayList(Indicator.MaxPlatforms);
			m_triggerDigitalInputMask [USRINDEX] = m_triggerDigitalInputMask [DEFINDEX];
			m_eventObject [USRINDEX] = m_eventObject [DEFINDEX];
			m_eventSubObject [USRINDEX] = m_eventSubObject [DEFINDEX];
			m_eventOperator [USRINDEX] = m_eventOperator [DEFINDEX];
			m_eventSetpoint [USRINDEX] = m_eventSetpoint [DEFINDEX];
			m_emptyDelta [USRINDEX] = m_emptyDelta [DEFINDEX];

			// Dirty, so that the reset values are treated as changes to send.
			MarkAsDirty();
		}

		/// <summary>
		/// This function fills a stringbuilder for printing using the standardized print format.
		/// </summary>
		/// <param name="pc">the Print Controller</param>
		/// <returns>The string that this object put in</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(DataChildBase.MaxPrintLength);

			// Each printed element starts with the controller's token.
			sb.Append( pc.ElementToken );
			sb.Append("Digital I/O Point #");
			sb.Append((m_bitNumber+1).ToString());
			sb.Append("\r\n");
			sb.Append("Name: ");
			sb.Append( Name );
			sb.Append("\r\n");
			sb.Append("Mode: ");
			sb.Append( Mode );
			sb.Append("\r\n");
			sb.Append("Direction: ");
			sb.Append( Direction );
			sb.Append("\r\n");

			if( m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output)
			{
				sb.Append("Platforms to Transmit:\r\n");
				foreach ( Platform p in m_triggerSerialPlatformsList )
				{
					sb.Append("\t" + p.Name + "\r\n");
				}
				sb.Append("\r\n");

				sb.Append("Systems to Transmit:\r\n");
				foreach ( QubeSystem s in m_triggerSerialSystemsList )
				{
					sb.Append("\t" + s.Name + "\r\n");
				}

				sb.Append("\r\n");
			}
			else if( m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)
			{
				sb.Append("Input Triggers:\r\n");
				if( (TriggerDigitalInputMask & 0x01) == 0x01) {
					sb.Append("\tDigital I/O Point #1 \r\n");
					}
				if( (TriggerDigitalInputMask & 0x02) == 0x02) {
					sb.Append("\tDigital I/O Point #2 \r\n");
					}
				if( (TriggerDigitalInputMask & 0x04) == 0x04) {
					sb.Append("\tDigital I/O Point #3 \r\n");
					}
				if( (TriggerDigitalInputMask & 0x08) == 0x08) {
					sb.Append("\tDigital I/O Point #4 \r\n");
					}
				if( (TriggerDigitalInputMask & 0x10) == 0x10) {
					sb.Append("\tDigital I/O Point #5 \r\n");
					}
				if( (TriggerDigitalInputMask & 0x20) == 0x20) {
					sb.Append("\tDigital I/O Point #6 \r\n");
					}
				if( (TriggerDigitalInputMask & 0x40) == 0x40) {
					sb.Append("\tDigital I/O Point #7 \r\n");
					}
				if( (TriggerDigitalInputMask & 0x80) == 0x80) {
					sb.Append("\tDigital I/O Point #8 \r\n");
					}
					sb.Append("\r\n");
			}
			sb.Append("\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Take another Digital I/O point, and make us identical.
		/// </summary>
		/// <param name="newDigitalIO">Digital I/O Point to clone from.</param>
		public void Import(DigitalIO newDigitalIO)
		{
			// Mode must be copied before Direction, because the Mode setter forces the direction
			// for some modes and the Direction setter checks the mode that is already set.
			this.Name						  = newDigitalIO.Name;
			this.Mode						  = newDigitalIO.Mode;
			this.Direction					  = newDigitalIO.Direction;
			this.TriggerDigitalInputMask	  = newDigitalIO.TriggerDigitalInputMask;
			// The lists are refilled in place rather than replaced, so this object keeps its own
			// list instances.
			this.m_triggerSerialSystemsList.Clear();
			this.m_triggerSerialSystemsList.AddRange(newDigitalIO.TriggerSerialSystemsList);
			this.m_triggerSerialPlatformsList.Clear();
			this.m_triggerSerialPlatformsList.AddRange(newDigitalIO.TriggerSerialPlatformsList);
			// EventObject must come before EventSubObject, because setting EventObject resets the
			// sub-object to its default and would overwrite a value copied earlier.
			this.EventObject				  = newDigitalIO.EventObject;
			this.EventSubObject				  = newDigitalIO.EventSubObject;
			this.EventOperator				  = newDigitalIO.EventOperator;
			this.EventSetpoint				  = newDigitalIO.EventSetpoint;
			this.EmptyDelta					  = newDigitalIO.EmptyDelta;
		}

		
		/// <summary>
		/// Get the config packet from the indicator.
		/// </summary> 
		/// <param name="IndicatorComm">The indicator's communications class.</param> 
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool result = false;

			IIndicatorComm ic = IndicatorComm;
			// The packet bytes are carried through SendRawCommand as a string using code page
			// 1252, and converted back with Packet.ConvertTo.
			string sendStr = Encoding.GetEncoding(1252).GetString(DigitalIO.BuildReadConfigPacket(BitNumber));

			string retval = ic.SendRawCommand(sendStr, false, true);
			// An empty reply counts as a failure, and the method returns false without touching
			// the settings.
			if(retval.Length > 0)
			{
				if( ParseReadConfigPacket(Packet.ConvertTo(retval)) == PacketError.NoError )
				{
					result = true;
				}
			}
			return result;
		}


		/// <summary>
		/// Build an initialization packet for the Indicator which contains this
		/// object's settings.
		/// </summary>
		public override byte[] BuildInitPacket()
		{
			ArrayList packetData = new ArrayList();
			byte[] alltypesdata;
			byte token;

			packetData.Add(DigitalIO.DIGITALIO_COMMAND);
			packetData.Add(DigitalIO.DIGITALIO_WRITE);
			packetData.Add(DigitalIO.EncodeBitNumber(BitNumber));
			// Header layout: command, write sub-command, encoded bit number, mode, direction. The
			// mode-specific fields follow, and the name always ends the packet.
			Packet.EncodeByte(out token, (byte) m_mode[USRINDEX]);
			packetData.Add(token);
			Packet.EncodeByte(out token, (byte) m_direction[USRINDEX]);
			packetData.Add(token);

			// Every mode writes its fields in the same slots. A field a mode does not use is sent
			// as an early-terminate token, which the parser skips as a single byte.
			if( m_mode[USRINDEX] == DigitalIOMode.Host )
			{
				// nothing special
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
			}
			else if( m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output )
			{
				int test;
				test = 0;
				foreach( QubeSystem s in m_triggerSerialSystemsList )
				{
					packetData.Add(QubeSystem.EncodeSystemNumber(s.SystemNumber));
					test++;
				}
				// A list is terminated only when it is shorter than the maximum. A full list ends
				// by its count alone.
				if (test < Indicator.MaxSystems)
				{
					packetData.Add(Packet.PacketEarlyTerminateToken); // terminate the list
				}
				test = 0;
				foreach( Platform p in m_triggerSerialPlatformsList )
				{
					packetData.Add(Platform.EncodePlatformNumber(p.PlatformNumber));
					test++;
				}
				if (test < Indicator.MaxPlatforms)
				{
					packetData.Add(Packet.PacketEarlyTerminateToken); // terminate the list
				}
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
			}
			else if( m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output )
			{
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				// The 8-bit mask is sent as two 7-bit pieces, low bits first. For example, 0xA5
				// goes out as 0x25 and then 1.
				byte toEncode = m_triggerDigitalInputMask[USRINDEX];
				Packet.EncodeByte(out token, (byte)(toEncode & 0x7f));
				packetData.Add(token);
				// After a shift by 7, only the top bit of the mask remains.
				toEncode >>= 7;
				Packet.EncodeByte(out token, (byte)(toEncode & 0x7f));
				packetData.Add(token);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
			}
			else if( m_mode[USRINDEX] == DigitalIOMode.Event )
			{
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				Packet.EncodeByte(out token, (byte)m_eventObject[USRINDEX]);
				packetData.Add(token);
				Packet.EncodeByte(out token, m_eventSubObject[USRINDEX]);
				packetData.Add(token);
				Packet.EncodeByte(out token, (byte)m_eventOperator[USRINDEX]);
				packetData.Add(token);
				Packet.EncodeFloat(out alltypesdata, m_eventSetpoint[USRINDEX]);
				Packet.CopyPacketData(packetData, alltypesdata);
				packetData.Add(Packet.PacketEarlyTerminateToken);
			}
			else if( m_mode[USRINDEX] == DigitalIOMode.Empty )
			{
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				Packet.EncodeByte(out token, (byte)m_eventObject[USRINDEX]);
				packetData.Add(token);
				Packet.EncodeByte(out token, m_eventSubObject[USRINDEX]);
				packetData.Add(token);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				Packet.EncodeFloat(out alltypesdata, m_emptyDelta[USRINDEX]);
				Packet.CopyPacketData(packetData, alltypesdata);
			}
			else
			{
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
				packetData.Add(Packet.PacketEarlyTerminateToken);
			}

			Packet.EncodeString(out alltypesdata, m_name[USRINDEX], MAX_NAME_LENGTH);
			Packet.CopyPacketData(packetData, alltypesdata);

			return (Packet.WrapPacket( (byte[])packetData.ToArray(typeof(byte)) ));
		}
		
		/// <summary>
		/// Encode the bit number for use in commands to the Indicator
		/// </summary>
		/// <param name="bitNumber">Number of the relative bit.</param>
		public static byte EncodeBitNumber(byte bitNumber)
		{
			// This sets the packet's data-indicator bit on the bit number. DecodeBitNumber strips
			// the top bit, so an encoded 0x83 decodes back to 3.
			return ((byte)(bitNumber|(byte)Packet.PacketDataIndicator));
		}

		/// <summary>
		/// Decode the bit number from the received data.
		/// </summary>
		/// <param name="encodedData">Byte containing encoded bit number.</param>
		/// <returns>The actual bit number.</returns>
		public static byte DecodeBitNumber(byte encodedData)
		{
			return ((byte)(encodedData&0x7f));
		}

		/// <summary>
		/// Build the packet to send to read the config data.
		/// </summary>
		public static byte[] BuildReadConfigPacket(byte bitNumber)
		{
			ArrayList packetData = new ArrayList();

			packetData.Add(DigitalIO.DIGITALIO_COMMAND);
			// A read request carries only the header and the encoded bit number.
			packetData.Add(DigitalIO.DIGITALIO_READ);						// Indicate this is a read config packet
			packetData.Add(DigitalIO.EncodeBitNumber(bitNumber));

			return (Packet.WrapPacket( (byte[])packetData.ToArray(typeof(byte)) ));
		}

		/// <summary>
		/// Parse the Indicator's response to the data request
		/// </summary>
		/// <param name="incomingPacket"></param>
		public PacketError ParseReadConfigPacket(byte[] incomingPacket)
		{
			byte[] unwrappedPacket;

			// Check to see if the packet is correct first.
			PacketError retval = Packet.DewrapPacket(out unwrappedPacket, incomingPacket);
			if (retval == PacketError.NoError)
			{
				try
				{
					// Only a response to a config read is accepted. Any other command pair gives
					// BadCommand.
					if (unwrappedPacket[0] == DigitalIO.DIGITALIO_COMMAND && unwrappedPacket[1] == DigitalIO.DIGITALIO_READ)
					{
						// Values are parsed into a separate object and imported only once all
						// fields are read. A failure partway through therefore leaves this object
						// unchanged.
						DigitalIO newDigIO = null;  // give me a fresh digital
						try
						{
							byte data;
							float floatTmp;
							string strTmp;
							int i = 2; // Start after the header
							// DecodeByte returns the number of bytes it consumed, which advances
							// the read index.
							i += (byte) Packet.DecodeByte(out data, unwrappedPacket[i]);
							// The decoded bit number in the reply becomes the bit number of the
							// temporary object.
							newDigIO = new DigitalIO(Indicator.getDefaultsXMLDoc(), data, m_platforms, m_systems);

							i += (byte) Packet.DecodeByte(out data, unwrappedPacket[i]);
							DigitalIOMode mode = (DigitalIOMode)data;
							// The Mode property takes human-readable text, so the enum name is
							// mapped back first. Setting Mode before Direction lets the Direction
							// setter apply the new mode's rules.
							newDigIO.Mode = m_modes.GetHumanReadable(mode.ToString());

							i += (byte) Packet.DecodeByte(out data, unwrappedPacket[i]);
							newDigIO.Direction = m_directions.GetHumanReadable(((DigitalIODirection)data).ToString());

							// The list is read until a terminator or until the maximum count is
							// reached. The i++ after the loop steps over the terminator when there is one.
							if (unwrappedPacket[i] != Packet.LIST_SELECTION_NONE && unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								int j;
								for (j=0; ((unwrappedPacket[i] != Packet.PacketEarlyTerminateToken) && (j<Indicator.MaxSystems)); j++, i++)
								{
									Packet.DecodeByte(out data, unwrappedPacket[i]);
									// A system number that GetSystem cannot resolve, or a list
									// longer than the limit, throws. That is reported as
									// ParameterOutOfRange.
									newDigIO.AddTriggerSerialSystem( m_systems.GetSystem(data) );
								}
								if (j < Indicator.MaxSystems)
								{
									i++;
								}
							}
							else
							{
								i++;
							}
						
							if (unwrappedPacket[i] != Packet.LIST_SELECTION_NONE && unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								int j;
								for (j=0; ((unwrappedPacket[i] != Packet.PacketEarlyTerminateToken) && (j<Indicator.MaxPlatforms)); j++, i++)
								{
									Packet.DecodeByte(out data, unwrappedPacket[i]);
									newDigIO.AddTriggerSerialPlatform( m_platforms.GetPlatform(data) );
								}
								if (j < Indicator.MaxPlatforms)
								{
									i++;
								}
							}
							else
							{
								i++;
							}

							if (unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								// The two 7-bit pieces are rejoined. For example, 0x25 | (1 << 7)
								// gives 0xA5.
								i += Packet.DecodeByte(out data, unwrappedPacket[i]);
								newDigIO.TriggerDigitalInputMask = data;
								i += Packet.DecodeByte(out data, unwrappedPacket[i]);
								data = (byte) ((int) data << 7);
								newDigIO.TriggerDigitalInputMask |= data;
							}
							else
							{
								i++;
							}
						
							// Each remaining field is optional. An early-terminate token in its
							// slot leaves the default value and takes one byte.
							if (unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								i += Packet.DecodeByte(out data, unwrappedPacket[i]);
								// EventObject is set before EventSubObject, because its setter
								// resets the sub-object.
								newDigIO.EventObject = (DigitalIOEventObject) data;
							}
							else
							{
								i++;
							}
						
							if (unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								i += Packet.DecodeByte(out data, unwrappedPacket[i]);
								newDigIO.EventSubObject = data;
							}
							else
							{
								i++;
							}

							if (unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								i += Packet.DecodeByte(out data, unwrappedPacket[i]);
								newDigIO.EventOperator = (DigitalIOEventOperator) data;
							}
							else
							{
								i++;
							}

							if (unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								// DecodeFloat returns the number of bytes used by the float.
								i += Packet.DecodeFloat(out floatTmp, unwrappedPacket, i);
								newDigIO.EventSetpoint = floatTmp;
							}
							else
							{
								i++;
							}

							if (unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								i += Packet.DecodeFloat(out floatTmp, unwrappedPacket, i);
								newDigIO.EmptyDelta = floatTmp;
							}
							else
							{
								i++;
							}

							if (unwrappedPacket[i] != Packet.PacketEarlyTerminateToken)
							{
								i += Packet.DecodeString(out strTmp, unwrappedPacket, i, MAX_NAME_LENGTH);
								newDigIO.Name = strTmp;
							}
							else
							{
								i++;
							}

							// Import marks each copied field dirty through the property setters.
							this.Import( newDigIO );
						}
						catch
						{
							// Any exception while decoding fields, including reading past the end,
							// is reported as ParameterOutOfRange.
							retval = PacketError.ParameterOutOfRange;
						}
					}
					else
					{
						retval = PacketError.BadCommand;
					}
				}
				catch
				{
					// A packet too short for the header is reported as MalformedPacket.
					retval = PacketError.MalformedPacket;
				}
			}
			return retval;
		}
		
		/// <summary>
		/// Build a packet to read the value on a particular bit of the digital bus.
		/// </summary>
		/// <param name="bitNumber">Bit number to read.</param>
		public static byte[] BuildReadBitValuePacket(byte bitNumber)
		{
			ArrayList packetData = new ArrayList();

			packetData.Add(DigitalIO.DIGITALIO_COMMAND);
			packetData.Add(DigitalIO.DIGITALIO_BIT_READ);						// Indicate this is for reading a bit
			packetData.Add(DigitalIO.EncodeBitNumber(bitNumber));

			return (Packet.WrapPacket( (byte[])packetData.ToArray(typeof(byte)) ));
		}

		/// <summary>
		/// Parse the returned value of a bit on the digital bus.
		/// </summary>
		/// <param name="incomingPacket">Indicator's resposne to a query for bit data.</param>
		/// <param name="bitNumber">Number of the bit that was read.</param>
		/// <param name="bitValue">Value on that bit.</param>
		public static PacketError ParseReadBitValuePacket(byte[] incomingPacket, out byte bitNumber, out bool bitValue)
		{
			byte[] unwrappedPacket;
			// The out values stay 0 and false whenever the packet is rejected.
			byte receivedBit = 0;
			bool value = false;

			// Check to see if the packet is correct first.
			PacketError retval = Packet.DewrapPacket(out unwrappedPacket, incomingPacket);
			if (retval == PacketError.NoError)
			{
				try
				{
					if (unwrappedPacket[0] == DigitalIO.DIGITALIO_COMMAND && unwrappedPacket[1] == DigitalIO.DIGITALIO_BIT_READ)
					{
						try
						{
							byte data;
							int i = 2; // Start after the header
							i += (byte) Packet.DecodeByte(out data, unwrappedPacket[i]);
							receivedBit = data;
							i += (byte) Packet.DecodeByte(out data, unwrappedPacket[i]);
							// Only a decoded value of exactly 1 means the bit is on.
							value = (data == 1);
						}
						catch
						{
							retval = PacketError.ParameterOutOfRange;
						}
					}
					else
					{
						retval = PacketError.BadCommand;
					}
				}
				catch
				{
					retval = PacketError.MalformedPacket;
				}
			}

			bitValue = value;
			bitNumber = receivedBit;
			return retval;
		}

		/// <summary>
		/// Build a packet to write to a particular bit on the digital bus
		/// </summary>
		/// <param name="bitNumber">Which bit to write.</param>
		/// <param name="bitValue">The value to write to that bit.</param>
		public static byte[] BuildWriteBitValuePacket(byte bitNumber, bool bitValue)
		{
			ArrayList packetData = new ArrayList();

			packetData.Add(DigitalIO.DIGITALIO_COMMAND);
			packetData.Add(DigitalIO.DIGITALIO_BIT_WRITE);						// Indicate this is for writing a bit
			packetData.Add(DigitalIO.EncodeBitNumber(bitNumber));
			packetData.Add(bitValue ? DigitalIO.DIGITALIO_ON : DigitalIO.DIGITALIO_OFF); // needs to be 0x80 or 0x81

			return (Packet.WrapPacket( (byte[])packetData.ToArray(typeof(byte)) ));
		}

		/// <summary>
		/// Add an enabled platform to the collection of platforms.
		/// </summary>
		/// <param name="platform"></param>
		public void AddTriggerSerialPlatform(Platform platform)
		{
			// Throws once the list already holds MaxPlatforms entries, even if the platform is
			// already in it.
			if (m_triggerSerialPlatformsList.Count >= Indicator.MaxPlatforms )
			{
				throw new ApplicationException("Too many platforms in the list.");
			}
			// A duplicate is ignored and does not mark the object dirty.
			if (!m_triggerSerialPlatformsList.Contains(platform))
			{
				m_triggerSerialPlatformsList.Add(platform);
				MarkAsDirty("TriggerSerialPlatforms");
			}
		}

		/// <summary>
		/// Remove a single Platform from the list of platformss.
		/// </summary>
		/// <param name="platform"></param>
		public void RemoveTriggerSerialPlatform(Platform platform)
		{
			// Removing from an empty list is a no-op and does not mark the object dirty.
			if (m_triggerSerialPlatformsList.Count == 0 )
			{
				return; // nothing here...
			}
			if (m_triggerSerialPlatformsList.Contains(platform))
			{
				m_triggerSerialPlatformsList.Remove(platform);
				MarkAsDirty("TriggerSerialPlatforms");
			}
		}

		/// <summary>
		/// Remove all Platforms form the collection.
		/// </summary>
		public void ClearAllTriggerSerialPlatforms()
		{
			m_triggerSerialPlatformsList.Clear();
			MarkAsDirty("TriggerSerialPlatforms");
		}

		/// <summary>
		/// Add a system to the list of systems to transmit.
		/// </summary>
		/// <param name="system"></param>
		public void AddTriggerSerialSystem(QubeSystem system)
		{
			// Throws once the list already holds MaxSystems entries, even if the system is already
			// in it.
			if (m_triggerSerialSystemsList.Count >= Indicator.MaxSystems )
			{
				throw new ApplicationException("Too many systems in the list.");
			}
			// A duplicate is ignored and does not mark the object dirty.
			if (!m_triggerSerialSystemsList.Contains(system))
			{
				m_triggerSerialSystemsList.Add(system);
				MarkAsDirty("TriggerSerialSystems");
			}
		}

		/// <summary>
		/// Remove a single Subsytem from the list of Systems.
		/// </summary>
		/// <param name="system"></param>
		public void RemoveTriggerSerialSystem(QubeSystem system)
		{
			if (m_triggerSerialSystemsList.Count == 0 )
			{
				return; // nothing here...
			}
			if (m_triggerSerialSystemsList.Contains(system))
			{
				m_triggerSerialSystemsList.Remove(system);
				MarkAsDirty("TriggerSerialSystems");
			}
		}

		/// <summary>
		/// Remove all subsystems from the collection.
		/// </summary>
		public void ClearAllTriggerSerialSystems()
		{
			m_triggerSerialSystemsList.Clear();
			MarkAsDirty("TriggerSerialSystems");
		}

		public byte BitNumber {
			get { return m_bitNumber; }
		}

		internal DigitalIOMode getCurrentMode() { return (m_mode[USRINDEX]); }

		public string Mode {
			// Returns display text, not the enum name.
			get { return ( m_modes.GetHumanReadable( m_mode[USRINDEX].ToString() )); }
			set
			{
				// The display text is mapped to the machine name and parsed ignoring case. Unknown
				// text throws from Enum.Parse or the list lookup.
				m_mode[USRINDEX] = (DigitalIOMode) Enum.Parse(typeof(DigitalIOMode), m_modes.GetMachineReadable(value), true);
				// These modes fix the direction: Event, Empty and multiple-input modes always
				// output, and serial-trigger mode always inputs. Other modes keep the current
				// direction.
				if (m_mode[USRINDEX] == DigitalIOMode.Event || m_mode[USRINDEX] == DigitalIOMode.Empty || m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output )
				{
					m_direction[USRINDEX] = DigitalIODirection.Output;
				} 
				else if (m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output)
				{
					m_direction[USRINDEX] = DigitalIODirection.Input;
				}
				MarkAsDirty("Mode");
			}
		}

		public TextList Modes
		{
			get { return (m_modes); }
		}

		public ArrayList TriggerSerialPlatformsList {
			// A copy is returned, so callers must use the Add and Remove methods, which enforce
			// the limits and mark the object dirty.
			get { return ( new ArrayList(m_triggerSerialPlatformsList) );	}
		}

		public ArrayList TriggerSerialSystemsList {
			get { return ( new ArrayList(m_triggerSerialSystemsList) );	}
		}

		public byte TriggerDigitalInputMask {
			get { return (m_triggerDigitalInputMask[USRINDEX]); }
			set
			{
				m_triggerDigitalInputMask[USRINDEX] = value;
				MarkAsDirty("TriggerDigitalInputMask");
			}
		}

		public string Name {
			get { return (m_name[USRINDEX]); }
			set 
			{
				// The limit matches the field width used when the name is encoded into packets. A
				// null value throws here.
				if( value.Length > MAX_NAME_LENGTH)
				{
					throw new PropertyException("Name is too long.");
				}
				m_name[USRINDEX] = value;
				MarkAsDirty("Name");
			}
		}

		internal DigitalIODirection getCurrentDirection() { return (m_direction[USRINDEX]); }

		public string Direction {
			get { return ( m_directions.GetHumanReadable(m_direction[USRINDEX].ToString()) ); }
			set
			{
				// In modes with a fixed direction, the given value is ignored and the fixed
				// direction is stored. It is still marked dirty.
				if( m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output )
				{
					m_direction[USRINDEX] = DigitalIODirection.Output;
				}
				else if( m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output )
				{
					m_direction[USRINDEX] = DigitalIODirection.Input;
				}
				else
				{
					m_direction[USRINDEX] = (DigitalIODirection) Enum.Parse(typeof(DigitalIODirection), m_directions.GetMachineReadable(value), true);
				}
				MarkAsDirty("Direction");
			}
		}

		public TextList Directions {
			get { return (m_directions); }
		}

		public DigitalIOEventObject EventObject {
			get { return (m_eventObject[USRINDEX]); }
			set
			{
				m_eventObject[USRINDEX] = value;
				// Changing the event object resets the sub-object to its factory default, clamped
				// to the range of the new object.
				EventSubObject = m_eventSubObject[DEFINDEX];
				MarkAsDirty("EventObject");
			}
		}
		
		public byte EventSubObject {
			get { return (m_eventSubObject[USRINDEX]); }
			set
			{
				// For System the value is clamped to 0..MaxSystems-1, and for Platform to
				// 0..MaxPlatforms-1. Other event objects store the value unchanged.
				switch (EventObject)
				{
					case DigitalIOEventObject.System:
						if (value < 0)
						{value = 0;}
						if (value >= Indicator.MaxSystems)
						{value = (byte) (Indicator.MaxSystems-1);}
						break;
					case DigitalIOEventObject.Platform:
						if (value < 0)
						{value = 0;}
						if (value >= Indicator.MaxPlatforms)
						{value = (byte) (Indicator.MaxPlatforms-1);}
						break;
				}
				m_eventSubObject[USRINDEX] = value;
				MarkAsDirty("EventSubObject");
			}
		}

		public DigitalIOEventOperator EventOperator {
			get { return (m_eventOperator[USRINDEX]); }
			set
			{
				m_eventOperator[USRINDEX] = value;
				MarkAsDirty("EventOperator");
			}
		}
		
		public float EventSetpoint {
			get { return (m_eventSetpoint[USRINDEX]); }
			set
			{
				m_eventSetpoint[USRINDEX] = value;
				MarkAsDirty("EventSetpoint");
			}
		}

		public float EmptyDelta {
			get { return (m_emptyDelta[USRINDEX]); }
			set
			{
				m_emptyDelta[USRINDEX] = value;
				MarkAsDirty("EmptyDelta");
			}
		}
	}
}
