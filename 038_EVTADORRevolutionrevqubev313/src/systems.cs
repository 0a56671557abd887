/*
 * Models an indicator's weighing systems and moves their settings and live readings to and from
 * the device as byte packets. Each QubeSystem keeps every setting twice, a factory default read
 * from the defaults XML and a working value that the properties read and write; ReloadDefaults
 * copies the first over the second. BuildInitPacket writes the working values in a fixed order.
 * GetFromIndicator sends BuildReadPacket's query, and ParseReadPacket decodes the reply in that
 * same order into a temporary system that Import copies back. QubeSystemCollection creates one
 * system per system number, is shared through Create, and forwards sending, dirty checks and
 * printing to its members, while RTCell polls one cell's live status and RTCellCollection holds
 * one RTCell per enabled cell.
 */
#region Using Directives
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
#endregion

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// Serializable so that Clone can copy the object through a BinaryFormatter round trip.
	/// </summary>
	[Serializable]
	public class QubeSystem : DataChildBase, IReloadDefaults, ICloneable, IChildPrint
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='System']";
		/// <summary>
		/// Slot indexes for every two-element settings array below: LoadFactoryDefaults fills
		/// DEFINDEX, and properties, packets and printing use USRINDEX.
		/// </summary>
		private const int DEFINDEX = 0;
		private const int USRINDEX = 1;
		/// <summary>
		/// Names longer than MAX_NAME_LENGTH are cut by the Name setter, while units longer than
		/// MAX_UNITS_LENGTH are refused; both limits are also passed to the packet string encoders
		/// and decoders.
		/// </summary>
		private const int MAX_NAME_LENGTH = 32;
		private const int MAX_UNITS_LENGTH = 16;
		/// <summary>
		/// The first two bytes of every system packet are SYSTEM_COMMAND followed by one of the
		/// three operation codes below; the parsers return BadCommand when a reply's first two
		/// bytes differ.
		/// </summary>
		private const byte SYSTEM_COMMAND = 0x63;
		private const byte READ_CONFIG = 0x80;
		private const byte WRITE_CONFIG =  0x81;
		private const byte READ_STATUS = 0x82;
		/// <summary>
		/// Shared platform list that ParseReadPacket uses to turn decoded platform numbers back
		/// into Platform objects; it is also handed to the temporary system built there.
		/// </summary>
		private PlatformCollection m_platforms;
        /// <summary>
        /// Lookup lists between the text exposed by TareType and DecimalPoint and the enum names or
        /// numbers kept in the fields; LoadLists builds them.
        /// </summary>
        private TextList m_tareTypes;
        private TextList m_decimalPoints;
		private byte[] m_SystemNumber = new byte[2];		
		private string[] m_Name = new string[2];
		/// <summary>
		/// Each slot is allocated by CreateMyChildren with Indicator.MaxPlatforms entries; a null
		/// entry is an unused slot, and the packet and config code treat the first null as the end
		/// of the list.
		/// </summary>
		private Platform[][] m_AssignedPlatforms = new Platform[2][];
		private string[] m_Units = new string[2];
		private QubeSystemTareType[] m_TareType = new QubeSystemTareType[2];
		private float[] m_FullScale = new float[2];
		private float[] m_Graduations = new float[2];
		private float[] m_DecimalPoint = new float[2];
		private float[] m_SnapToZero = new float[2];
		private float[] m_ManualTare = new float[2];
        /// <summary>
        /// Excluded from serialization, so a clone made by Clone starts with false; ReloadDefaults
        /// and Import leave it untouched.
        /// </summary>
        [NonSerialized]
        private bool m_Calibrated = false;
		#region Constructors & Loading
		/// <summary>
		/// sysNumber 0 gives the default name "System 1"; both slots get the same number and name,
		/// so ReloadDefaults keeps them. A number above Indicator.MaxSystems throws
		/// ApplicationException before anything else is set.
		/// </summary>
		public QubeSystem(byte sysNumber, System.Xml.XmlDocument xmlDoc, PlatformCollection platforms) : base(xmlDoc, XPATH) 		
		{
			
			// A byte is never negative, so only the upper bound can fail here, and that bound
			// includes Indicator.MaxSystems itself.
			if (sysNumber >= 0 && sysNumber <= Indicator.MaxSystems)
			{
				m_SystemNumber[DEFINDEX] = sysNumber;
				m_SystemNumber[USRINDEX] = sysNumber;				
			}
			else
			{
				throw new System.ApplicationException("System Number out of range");
			}

            LoadLists(xmlDoc);
            m_platforms = platforms;

			m_Name[DEFINDEX] = "System "+ (SystemNumber + 1);
			m_Name[USRINDEX] = m_Name[DEFINDEX];			
		}

		/// <summary>
		/// Plain-text summary of the working values. Platforms are listed by number up to the first
		/// null slot, each followed by a comma: numbers 2 and 5 followed by an empty slot give
		/// "Platforms: 2,5,". Tare type and decimal point appear as their human-readable text
		/// through the properties.
		/// </summary>
		protected internal override string GetConfigData()
		{
			System.Text.StringBuilder PrintData = new System.Text.StringBuilder(100);

			PrintData.Append("System Number: "+SystemNumber+ "\r\n");
			PrintData.Append("Name: "+Name+ "\r\n");
			PrintData.Append("Platforms: ");
			int i=0;
			// Slot 0 is read before the loop; the inner guard keeps the next read inside the array
			// when every slot is filled.
			Platform plat = m_AssignedPlatforms[USRINDEX][i];
			while(plat!=null&&i<Indicator.MaxPlatforms)
			{
				PrintData.Append(plat.PlatformNumber+",");
				i++;
                if ( i < Indicator.MaxPlatforms )
                {
				    plat = m_AssignedPlatforms[USRINDEX][i];
                }
			}
			PrintData.Append("\r\n");
			PrintData.Append("Units: "+Units+"\r\n");
			PrintData.Append("Tare Type: "+TareType+"\r\n");
			PrintData.Append("Full Scale: "+FullScale+ "\r\n");
			PrintData.Append("Graduations: "+Graduations+ "\r\n");
			PrintData.Append("Decimal Point: "+DecimalPoint+"\r\n");
			PrintData.Append("Snap To Zero: "+SnapToZero+"\r\n");
			PrintData.Append("Manual Tare: "+ManualTare+"\r\n");

			return PrintData.ToString();

		}

		/// <summary>
		/// Both platform arrays must exist before LoadFactoryDefaults or ReloadDefaults index them;
		/// every entry starts null.
		/// </summary>
		protected override void CreateMyChildren(System.Xml.XmlDocument xmlDoc)
		{
			
			m_AssignedPlatforms[USRINDEX] = new Platform[Indicator.MaxPlatforms];
			m_AssignedPlatforms[DEFINDEX] = new Platform[Indicator.MaxPlatforms];			
		}

		protected internal override string ObjectName()
		{
			return Name;
		}

		/// <summary>
		/// Fills the default slot from the defaults XML, then copies it to the working slot.
		/// ReloadDefaults marks the object dirty, so MarkAsNotDirty must come after it to leave
		/// freshly loaded defaults clean. A parse failure is only traced: fields set before it keep
		/// their new defaults, the rest keep their earlier values, and the copy and the clean mark
		/// are skipped.
		/// </summary>
		protected override void LoadFactoryDefaults(System.Xml.XmlDocument xmlDoc)
		{
			try
			{
				for(int i=0;i<Indicator.MaxPlatforms;i++)
				{
					m_AssignedPlatforms[DEFINDEX][i]=null;
				}

				m_Units[DEFINDEX] = GetDefaultValue("UNITS");
				// This Enum.Parse is case-sensitive, so the XML text must match a
				// QubeSystemTareType member name exactly; the numbers below use the invariant
				// culture so a locale with comma decimals reads them the same way.
				m_TareType[DEFINDEX] = (QubeSystemTareType)System.Enum.Parse(typeof(QubeSystemTareType),GetDefaultValue("TARETYPE"));
				m_FullScale[DEFINDEX] = Single.Parse(GetDefaultValue("FULLSCALE"),CultureInfo.InvariantCulture);
				m_Graduations[DEFINDEX] = Single.Parse(GetDefaultValue("GRADUATIONS"),CultureInfo.InvariantCulture);
				m_DecimalPoint[DEFINDEX] = Single.Parse(GetDefaultValue("DECIMALPOINT"),CultureInfo.InvariantCulture);
				m_SnapToZero[DEFINDEX] = Single.Parse(GetDefaultValue("SNAPTOZERO"),CultureInfo.InvariantCulture);
				m_ManualTare[DEFINDEX] = Single.Parse(GetDefaultValue("MANUALTARE"),CultureInfo.InvariantCulture);

				ReloadDefaults();
                MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

        /// <summary>
        /// Errors are traced and swallowed: the first failure leaves its list and any later one
        /// null, and the TareType and DecimalPoint properties and ParseReadPacket then fail with a
        /// null reference when they use it.
        /// </summary>
        private void LoadLists(System.Xml.XmlDocument xmlDoc)
        {
            try
            {
                m_tareTypes = new TextList(GetHRValue("TARETYPE"), GetMRValue("TARETYPE"));
                m_decimalPoints = new TextList(GetHRValue("DECIMALPOINT"), GetMRValue("DECIMALPOINT"));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        #endregion

		#region Printing
		/// <summary>
		/// Report block for one system, opened by the controller's element token. The number is
		/// shown one-based, so system 0 prints as "System #1". Unlike GetConfigData and
		/// BuildInitPacket, every non-null platform slot is listed by name, including slots after
		/// an empty one.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			System.Text.StringBuilder PrintData = new System.Text.StringBuilder(MaxPrintLength);
			PrintData.Append(pc.ElementToken);
			PrintData.Append("System #"+((SystemNumber+1)));
			PrintData.Append("\r\n");
			PrintData.Append("Name: ");
			PrintData.Append(Name);
			PrintData.Append("\r\n");
			PrintData.Append("Assigned Platforms:\r\n");
			for(int i=0;i<m_AssignedPlatforms[USRINDEX].GetLength(0);i++)
			{
				if (m_AssignedPlatforms[USRINDEX][i]!=null) 
				{
					PrintData.Append("\t"+m_AssignedPlatforms[USRINDEX][i].Name);
					PrintData.Append("\r\n");
				}
			}
			PrintData.Append("\r\n");
			PrintData.Append("Units: ");
			PrintData.Append(Units);
			PrintData.Append("\r\n");
			PrintData.Append("Tare Type: ");
			PrintData.Append(TareType);
			PrintData.Append("\r\n");
			PrintData.Append("Full Scale Value: ");
			PrintData.Append(FullScale.ToString());
			PrintData.Append("\r\n");
			PrintData.Append("Graduations: ");
			PrintData.Append(Graduations);
			PrintData.Append("\r\n");
			PrintData.Append("Decimal Point: ");
			PrintData.Append(DecimalPoint);
			PrintData.Append("\r\n");
			PrintData.Append("Snap To Zero Value: ");
			PrintData.Append(SnapToZero);
			PrintData.Append("\r\n");
			PrintData.Append("Manual Tare Value: ");
			PrintData.Append(ManualTare);
			PrintData.Append("\r\n");
			PrintData.Append("\r\n");
			return PrintData.ToString();
		}
		#endregion

		#region Resetting Defaults

		/// <summary>
		/// Copies each default slot over the working slot and marks the object dirty, so restored
		/// values count as unsent changes until LoadFactoryDefaults clears the mark.
		/// </summary>
		public void ReloadDefaults()
		{
			// The default system number is the one given at construction, so reloading
			// defaults keeps each system's own number.
			m_SystemNumber[USRINDEX] = m_SystemNumber[DEFINDEX];
			m_Name[USRINDEX] = m_Name[DEFINDEX];
			//Copy this completely. 
			for(int i=0;i<m_AssignedPlatforms[USRINDEX].GetLength(0);i++)
			{
				// References are copied, so both slots point at the same Platform objects.
				m_AssignedPlatforms[USRINDEX][i] = m_AssignedPlatforms[DEFINDEX][i];
			}
			m_Units[USRINDEX] = m_Units[DEFINDEX];
			m_TareType[USRINDEX] = m_TareType[DEFINDEX];
			m_FullScale[USRINDEX] = m_FullScale[DEFINDEX];
			m_Graduations[USRINDEX] = m_Graduations[DEFINDEX];
			m_DecimalPoint[USRINDEX] = m_DecimalPoint[DEFINDEX];
			m_SnapToZero[USRINDEX] = m_SnapToZero[DEFINDEX];
			m_ManualTare[USRINDEX] = m_ManualTare[DEFINDEX];
            MarkAsDirty();
		}
		#endregion

		#region Object Functions
		/// <summary>
		/// Copies another system's working values through the property setters, so each change
		/// marks this object dirty, Name is cut to MAX_NAME_LENGTH and a Units value that is too
		/// long throws. SystemNumber is not copied. Tare type and decimal point travel as
		/// human-readable text and are mapped back by the lookup lists.
		/// </summary>
		public void Import(QubeSystem newSys)
		{
			Name = newSys.Name;
			// Writes straight into the working platform array without the Platforms setter,
			// copying all Indicator.MaxPlatforms slots, nulls included.
			System.Array.Copy(newSys.Platforms, 0, m_AssignedPlatforms[USRINDEX], 0, Indicator.MaxPlatforms);
			Units = newSys.Units;
			TareType = newSys.TareType;
			FullScale = newSys.FullScale;
			Graduations = newSys.Graduations;
			DecimalPoint = newSys.DecimalPoint;
			SnapToZero = newSys.SnapToZero;
			ManualTare = newSys.ManualTare;
		}

		#region ICloneable Members

		/// <summary>
		/// The serialization round trip copies the whole object graph, so the clone shares no
		/// arrays or lists with this object; its m_Calibrated is false because that field is not
		/// serialized.
		/// </summary>
		public object Clone()
		{
			//Perform serialization/deserialization to make deep copies
			MemoryStream memStream = new MemoryStream();
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(memStream, this);
			memStream.Position = 0;

			QubeSystem newSys = (QubeSystem)formatter.Deserialize(memStream);
			memStream.Close();
			return newSys;
		}

		#endregion

		/// <summary>
		/// Compares through the public properties, so only working values count, with tare type and
		/// decimal point compared as their human-readable text.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;
			QubeSystem compSys = obj as QubeSystem;
			if(compSys!=null 
				&& compSys.SystemNumber == this.SystemNumber
				&& compSys.Name == this.Name
				&& compSys.Units == this.Units
				&& compSys.TareType == this.TareType
				&& compSys.FullScale == this.FullScale
				&& compSys.Graduations == this.Graduations
				&& compSys.DecimalPoint == this.DecimalPoint
				&& compSys.SnapToZero == this.SnapToZero
				&& compSys.ManualTare == this.ManualTare
				&& compSys.Platforms == this.Platforms)//Check that the platforms are equal.
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// XORs five of the working values that Equals also compares.
		/// </summary>
		public override int GetHashCode()
		{
			return m_SystemNumber[USRINDEX].GetHashCode() ^ m_Name[USRINDEX].GetHashCode() ^ m_FullScale[USRINDEX].GetHashCode() ^
				m_Graduations[USRINDEX].GetHashCode() ^ m_DecimalPoint[USRINDEX].GetHashCode();
		}

		#endregion

		#region Communicating with Indicator

		/// <summary>
		/// Queries this system's configuration and loads a clean reply into this object through
		/// ParseReadPacket and Import. Returns true only when the reply parses with NoError; an
		/// empty response returns false and leaves the values unchanged.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			//Indicator must support IIndicatorComm interface.
			bool retVal = false;
			
			// SendRawCommand takes a string, so the packet bytes are carried as a code page 1252
			// string, and Packet.ConvertTo turns the reply back into bytes below.
			IIndicatorComm comm = (IIndicatorComm)IndicatorComm;
			
			//Encode packet
			string packet  = System.Text.Encoding.GetEncoding(1252).GetString(BuildReadPacket(SystemNumber));

			//Send query to revqube
			string response = comm.SendRawCommand(packet,false,true);

			if(response.Length > 0)
			{
				//Parse response 
				PacketError error = ParseReadPacket(global::EVTADOR.Revolution.revqube.v313.Packet.ConvertTo(response));
				if(error==PacketError.NoError)
				{
					retVal =  true;
				}
			}

			return retVal;
		}

		/// <summary>
		/// ORs the Packet.PacketDataIndicator bits into the system number before it goes into a
		/// packet; the compound assignment changes only the local copy of the argument.
		/// </summary>
		public static byte EncodeSystemNumber(byte SysNumber)
		{
			return SysNumber|=Packet.PacketDataIndicator;
		}
		/// <summary>
		/// XOR with the same bits undoes EncodeSystemNumber when those bits are set.
		/// </summary>
		public static byte DecodeSystemNumber(byte SysNumber)
		{
			return SysNumber^=Packet.PacketDataIndicator;
		}
		/// <summary>
		/// Write-config layout, which ParseReadPacket reads back in the same order after a
		/// read-config header: command, operation, encoded system number, name and units encoded
		/// with their length limits, tare type as one byte, full scale, graduations and decimal
		/// point as floats, platform numbers, then snap-to-zero and manual tare. Packet.WrapPacket
		/// wraps the whole content.
		/// </summary>
		public override byte[] BuildInitPacket()
		{
			ArrayList packetContent = new ArrayList();
			packetContent.Add(SYSTEM_COMMAND);
			packetContent.Add(WRITE_CONFIG);
			byte SysNumber = EncodeSystemNumber(m_SystemNumber[USRINDEX]);
			packetContent.Add(SysNumber);

			byte[] encodedData;
			Packet.EncodeString(out encodedData, m_Name[USRINDEX], MAX_NAME_LENGTH);
			Packet.CopyPacketData(packetContent, encodedData);
			
			Packet.EncodeString(out encodedData, m_Units[USRINDEX], MAX_UNITS_LENGTH);
			Packet.CopyPacketData(packetContent, encodedData);
			
			packetContent.Add((byte)m_TareType[USRINDEX]);

			Packet.EncodeFloat(out encodedData, m_FullScale[USRINDEX]);
			Packet.CopyPacketData(packetContent, encodedData);

			Packet.EncodeFloat(out encodedData, m_Graduations[USRINDEX]);
			Packet.CopyPacketData(packetContent, encodedData);

			Packet.EncodeFloat(out encodedData, m_DecimalPoint[USRINDEX]);
			Packet.CopyPacketData(packetContent, encodedData);

			// Platform numbers are sent up to the first null slot, so slots after a gap are not
			// sent. The early-terminate token follows only when fewer than Indicator.MaxPlatforms
			// numbers were written: with room for 4 and platforms in slots 0 and 1, two numbers
			// and the token are sent; with all 4 filled, no token is sent.
			int i=0;
			Platform plat = m_AssignedPlatforms[USRINDEX][i];
			while(plat!=null&&i<Indicator.MaxPlatforms)
			{
				packetContent.Add(Platform.EncodePlatformNumber(plat.PlatformNumber));
				i++;
                if ( i < Indicator.MaxPlatforms )
                {
				    plat = m_AssignedPlatforms[USRINDEX][i];
                }
			}
			if(i<Indicator.MaxPlatforms) packetContent.Add(Packet.PacketEarlyTerminateToken);

			Packet.EncodeFloat(out encodedData, m_SnapToZero[USRINDEX]);
			Packet.CopyPacketData(packetContent, encodedData);

			Packet.EncodeFloat(out encodedData, m_ManualTare[USRINDEX]);
			Packet.CopyPacketData(packetContent, encodedData);

			return Packet.WrapPacket((byte[])packetContent.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Static, so a query can be built without an instance; the request carries only the header
		/// and the encoded system number.
		/// </summary>
		public static byte[] BuildReadPacket(byte systemNumber)
		{
			ArrayList packetContent = new ArrayList(){SYSTEM_COMMAND, READ_CONFIG};
			byte sysNumber = EncodeSystemNumber(systemNumber);
			packetContent.Add(sysNumber);

			return Packet.WrapPacket((byte[])packetContent.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Decodes a read-config reply into a temporary system built from the defaults XML, then
		/// imports it into this object. Each Decode call returns the number of bytes it consumed,
		/// which moves nextByte through the layout written by BuildInitPacket. Unwrapping errors
		/// are returned as they are, a wrong command or operation gives BadCommand, and an
		/// exception while decoding the fields gives ParameterOutOfRange.
		/// </summary>
		public PacketError ParseReadPacket(byte[] incomingPacket)
		{
			QubeSystem sys = null;
			byte[] packetContent;
			PacketError result = Packet.DewrapPacket(out packetContent, incomingPacket);

			if(result==PacketError.NoError)
			{
				// An exception while reading the header bytes, such as a packet shorter than three
				// bytes, reaches the outer catch and gives MalformedPacket.
				try
				{
					if((packetContent[0]==SYSTEM_COMMAND)&&(packetContent[1]==READ_CONFIG))
					{
						byte systemNumber = DecodeSystemNumber(packetContent[2]);
						try
						{
							// The constructor throws for a decoded number above
							// Indicator.MaxSystems, which the inner catch reports as
							// ParameterOutOfRange. Import runs only after every field has decoded,
							// so an error before it leaves this system's values unchanged.
							sys = new QubeSystem(systemNumber, Indicator.getDefaultsXMLDoc(), m_platforms);

							int nextByte = 3;
							string decodedString;
							float decodedFloat;

							nextByte+= Packet.DecodeString(out decodedString, packetContent, nextByte, MAX_NAME_LENGTH);
							sys.Name = decodedString;           

							nextByte+= Packet.DecodeString(out decodedString, packetContent, nextByte, MAX_UNITS_LENGTH );
							sys.Units = decodedString;

							// The tare byte is cast to the enum and its name mapped to text, which
							// the TareType setter then maps back to the enum.
							sys.TareType = m_tareTypes.GetHumanReadable(((QubeSystemTareType)packetContent[nextByte++]).ToString());

							nextByte+= Packet.DecodeFloat(out decodedFloat, packetContent, nextByte);
							sys.FullScale = decodedFloat;

							nextByte+= Packet.DecodeFloat(out decodedFloat, packetContent, nextByte);
							sys.Graduations = decodedFloat;

							nextByte+= Packet.DecodeFloat(out decodedFloat, packetContent, nextByte);
							// Formatted with the invariant culture so the lookup text does not
							// depend on the locale; a value of 2.0 becomes "2".
							sys.DecimalPoint = m_decimalPoints.GetHumanReadable(decodedFloat.ToString(CultureInfo.InvariantCulture));

							//Platforms:
							byte platformNumber;
							int i = 0;
							// Reads platform bytes until the early-terminate token or until
							// Indicator.MaxPlatforms have been read. The terminator is skipped
							// only in the first case, matching BuildInitPacket, which leaves it
							// out when the list is full.
							for(; (packetContent[nextByte]!=Packet.PacketEarlyTerminateToken)&&(i<Indicator.MaxPlatforms);i++,nextByte++)
							{
								platformNumber = Platform.DecodePlatformNumber(packetContent[nextByte]);

								// Resolved through the shared list, so the temporary system holds
								// the same Platform objects that Import then copies.
								Platform platform = m_platforms.GetPlatform(platformNumber);

								sys.Platforms[i]=platform;
							}
							if(i<Indicator.MaxPlatforms) nextByte++;

							nextByte+= Packet.DecodeFloat(out decodedFloat, packetContent, nextByte);
							sys.SnapToZero = decodedFloat;

							nextByte+= Packet.DecodeFloat(out decodedFloat, packetContent, nextByte);
							sys.ManualTare = decodedFloat;
							Import(sys);
						}
						catch
						{
							result = PacketError.ParameterOutOfRange;
						}
					}
					else
					{
						result = PacketError.BadCommand;
					}
				}
				catch
				{
					result = PacketError.MalformedPacket;
				}
			}
			return result;
		}

		/// <summary>
		/// Asks for a live reading in the given format. When decimalPointCorrection is set, bit
		/// 0x08 is ORed into the format byte; ParseStatusPacket masks that bit out again when it
		/// reads the format back.
		/// </summary>
		public static byte[] BuildStatusPacket(QubeSystemStatusFormat eStatus, byte sysNumber, bool decimalPointCorrection)	
		{
			ArrayList packetContent = new ArrayList();
			packetContent.Add(SYSTEM_COMMAND);
			packetContent.Add(READ_STATUS);
			byte SysNumber = EncodeSystemNumber(sysNumber);
			packetContent.Add(SysNumber);
			if(decimalPointCorrection)
			{
				packetContent.Add((byte)((byte)eStatus | 0x08));
			}
			else
			{
				packetContent.Add((byte)eStatus);
			}

			return Packet.WrapPacket((byte[])packetContent.ToArray(typeof(byte)));
		}
 
		/// <summary>
		/// Every out parameter starts from a default, and the defaults stand for any field not
		/// reached before an error: system 0, value 0, raw millivolt format and NoError status.
		/// After the header the layout is a format byte, a status byte and a float value.
		/// </summary>
		public static PacketError ParseStatusPacket(byte[] incomingPacket, out float sysValue, out byte sysNumber, out QubeSystemStatusFormat sysFormat,  out QubeSystemStatusFlag sysStatus)
		{
			byte newSysNumber = 0x00;
			sysStatus = QubeSystemStatusFlag.NoError;
			sysFormat = QubeSystemStatusFormat.RawMilliVoltReading;
			float newSysValue = 0.0f;

			byte[] packetContent;
			PacketError result = Packet.DewrapPacket(out packetContent, incomingPacket);

			if(result==PacketError.NoError)
			{
				try
				{				
					if((packetContent[0]==SYSTEM_COMMAND)&&(packetContent[1]==READ_STATUS))
					{
						newSysNumber = DecodeSystemNumber(packetContent[2]);
						int nextByte = 3;
						try
						{							
							// 0xF7 clears only bit 0x08, the flag BuildStatusPacket adds for
							// decimal point correction, so the returned format matches the
							// requested enum value.
							sysFormat = (QubeSystemStatusFormat)((byte)(packetContent[nextByte]&(byte)0xF7));
							nextByte++;

							byte status;
							nextByte+= Packet.DecodeByte(out status, packetContent[nextByte]);
							sysStatus = (QubeSystemStatusFlag)status;

							float newValue;							
							nextByte+= Packet.DecodeFloat(out newValue, packetContent, nextByte);
							newSysValue = newValue;
						}
						catch
						{
							result = PacketError.ParameterOutOfRange;
						}
					}
					else
					{
						result = PacketError.BadCommand;
					}
				}
				catch
				{
					result = PacketError.MalformedPacket;
				}
			}

			// Assigned outside the try blocks so both outputs are set on every path.
			sysNumber = newSysNumber;
			sysValue = newSysValue;

			return result;

		} 
		#endregion

		#region get/set

		public int MaxAssignedPlatforms
		{
			get{return Indicator.MaxPlatforms;}
		}

		public string Name 
		{
			get 
			{ 
				return m_Name[USRINDEX]; 
			}  
						
			set 
			{
				// Names that are too long are cut rather than refused: a 40-character name keeps
				// its first 32 characters.
				if(value.Length <= MAX_NAME_LENGTH )
				{
					m_Name[USRINDEX] = value; 
				}
				else
				{
					System.Text.StringBuilder fname = new System.Text.StringBuilder(value, 0, MAX_NAME_LENGTH, MAX_NAME_LENGTH);
					m_Name[USRINDEX] = fname.ToString();
				}

				MarkAsDirty("Name");
			}
		}

		public byte SystemNumber
			
		{
			get 
			{ 
				return m_SystemNumber[USRINDEX];
			}
			// Accepts only values below Indicator.MaxSystems and marks the object dirty;
			// ReloadDefaults restores the number given at construction.
			set
			
			{
				if (value < Indicator.MaxSystems)
				{
					m_SystemNumber[USRINDEX] = value; 
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public Platform[] Platforms
			
		{
			// Returns the live array, so writes through it, as ParseReadPacket makes on its
			// temporary system, skip the dirty mark.
			get 
			{ 
				return m_AssignedPlatforms[USRINDEX]; 
			}
			// Copies into the existing array from index 0 instead of replacing it, so a shorter
			// array leaves the later slots unchanged: a two-element array overwrites slots 0 and 1
			// only.
			set
			{
				if (value.GetLength(0) <= Indicator.MaxPlatforms)
				{
					value.CopyTo(m_AssignedPlatforms[USRINDEX], 0);
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("value out of range");
				}
			}
		}

		public string Units
		{
			get 
			{ 
				return m_Units[USRINDEX]; 
			}
			set 
			{
				// Unlike Name, a value longer than MAX_UNITS_LENGTH throws instead of being cut.
				if (value.Length <= MAX_UNITS_LENGTH)
				{
					m_Units[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Units value too long");
				}
			}
		}

		/// <summary>
		/// Exposed as text: the getter maps the enum name through m_tareTypes, and the setter maps
		/// the text back to a name and parses it ignoring case, throwing when no enum member
		/// matches.
		/// </summary>
		public string TareType
			
		{
            get 
            { 
                return m_tareTypes.GetHumanReadable(m_TareType[USRINDEX].ToString()); 
            }
            set 
            { 
                m_TareType[USRINDEX] = (QubeSystemTareType)Enum.Parse(typeof(QubeSystemTareType), m_tareTypes.GetMachineReadable(value), true); 
                MarkAsDirty(); 
            }
		}

        public TextList TareTypes
        {
            get { return m_tareTypes; }
        }

		public float FullScale
			
		{
			get 
			{ 
				return m_FullScale[USRINDEX]; 
			}
			
			set 
			{
				m_FullScale[USRINDEX] = value; 
				MarkAsDirty();				
			}
		}

		public float Graduations
			
		{
			get 
			{ 
				return m_Graduations[USRINDEX]; 
			}
			
			set 
			{

				m_Graduations[USRINDEX] = value; 
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Stored as a float but exposed as text from m_decimalPoints; both directions use the
		/// invariant culture, so the value converts the same way in any locale.
		/// </summary>
		public string DecimalPoint
			
		{
            get
            {
                return m_decimalPoints.GetHumanReadable(m_DecimalPoint[USRINDEX].ToString(CultureInfo.InvariantCulture));
            }
            set
            {
                m_DecimalPoint[USRINDEX]= Single.Parse(m_decimalPoints.GetMachineReadable(value), CultureInfo.InvariantCulture); 
                MarkAsDirty();
            }
		}

        public TextList DecimalPoints
        {
            get { return m_decimalPoints; }
        }

		public float SnapToZero
			
            
		{
			get 
			{ 
				return m_SnapToZero[USRINDEX]; 
			}
			
			set 
			{
				m_SnapToZero[USRINDEX] = value; 
				MarkAsDirty();			
			}
		}

        public float ManualTare
			
			
		{
			get 
			{ 
				return m_ManualTare[USRINDEX]; 
			}
			
			set 
			{
				m_ManualTare[USRINDEX] = value; 
				MarkAsDirty();
			}
		}

        /// <summary>
        /// True when at least one platform slot is assigned, at any position; QubeSystemCollection
        /// prints only the systems for which this holds.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool test = false;
                for (int i = 0; i < Indicator.MaxPlatforms; i++)
                {
                    if (Platforms[i] != null)
                    {
                        test = true;
                        break;
                    }
                }
                return test;
            }
        }

        public bool Calibrated
        {
            get { return m_Calibrated; }
            set { m_Calibrated = value; }
        }

		#endregion
	}

	/// <summary>
	/// Holds one QubeSystem per system number, all created in the constructor, and is shared as a
	/// single instance obtained through Create.
	/// </summary>
	[Serializable()]
	public class QubeSystemCollection : DataChildBase, IDisposable, IChildPrint, IEnumerable
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Systems']";
		private static QubeSystemCollection m_singletonInstance=null;
		private const string DEFAULT_NAME = "System ";
		private QubeSystem[] m_systemArray;

		private QubeSystemCollection(System.Xml.XmlDocument xmlDoc, PlatformCollection platforms) : base(xmlDoc, XPATH) 
		{
			m_systemArray = new QubeSystem[Indicator.MaxSystems];
			for(int i=0;i<Indicator.MaxSystems;i++)
			{
				m_systemArray[i] = new QubeSystem((byte)i, xmlDoc, platforms);
			}
		}

		/// <summary>
		/// Returns the existing instance if there is one and ignores the new arguments; only the
		/// first call, or the first after Dispose, builds systems from them.
		/// </summary>
		public static QubeSystemCollection Create(System.Xml.XmlDocument xmlDoc, PlatformCollection platforms)
		{
			if(m_singletonInstance==null)
			{
				m_singletonInstance = new QubeSystemCollection(xmlDoc, platforms);
			}
			return m_singletonInstance;
		}

		/// <summary>
		/// Only drops the shared reference so that the next Create builds a new collection;
		/// references already held to this instance keep working.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		/// <summary>
		/// Out-of-range numbers throw ApplicationException, while the indexer below has no check
		/// and fails with the array's IndexOutOfRangeException.
		/// </summary>
		public QubeSystem GetSystem(int systemNumber)
		{
			if(systemNumber >= 0 && systemNumber < Indicator.MaxSystems)
			{
				return m_systemArray[systemNumber];
			}
			else
			{
				throw new System.ApplicationException("System Number out of range");
			}
		}

		public QubeSystem GetSystem(byte systemNumber)
		{
			int myNumber = (int)systemNumber;
			if(myNumber >= 0 && myNumber < Indicator.MaxSystems)
			{
				return m_systemArray[systemNumber];
			}
			else
			{
				throw new System.ApplicationException("System Number out of range");
			}
		}

		public QubeSystem this[int systemNumber]
		{
			get {return m_systemArray[systemNumber];}
		}

		#region Serialization and Defaults

		protected internal override string GetConfigData()
		{
			return "";
		}

		protected override void CreateMyChildren(System.Xml.XmlDocument xmlDoc)
		{
		}

		protected internal override string ObjectName()
		{
			return "QubeSystems";
		}

		protected override void LoadFactoryDefaults(System.Xml.XmlDocument xmlDoc)
		{
		}

		#endregion

		#region Communicating with Indicator

		/// <summary>
		/// Sends no query and always returns true.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			return true;
		}

		/// <summary>
		/// Sends each system to the indicator.
		/// </summary>
		/// <returns>Status of download.  True for success, false for failure.</returns>
		public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Systems are sent in number order, so a failure leaves the higher-numbered systems
			// unsent.
			for (int i = 0; i < Indicator.MaxSystems; i++)
			{
				if (!m_systemArray[i].SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false; //Break out if one of the elements fails to send.
				}
			}
			return true;
		}

		/// <summary>
		/// The collection has no packet of its own and returns null; SendToIndicator sends each
		/// system instead.
		/// </summary>
		public override byte[] BuildInitPacket()
		{
			return null;
		}


		#endregion

		#region get/set
		/// <summary>
		/// Dirty when any system is; once one is found, the || short-circuits and later systems'
		/// IsDirty is not read.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				bool retVal = false;
				for(int i=0;i<Indicator.MaxSystems;i++)
				{
					retVal = retVal || m_systemArray[i].IsDirty;
				}
				return retVal;
			}	
		}
		#endregion

		#region Printing
		/// <summary>
		/// Prints a section header and then only the systems with at least one platform; a closing
		/// note is added when any system was skipped. With four systems of which two have
		/// platforms, two blocks and the note are printed.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			System.Text.StringBuilder PrintData = new System.Text.StringBuilder(MaxPrintLength);
			PrintData.Append(pc.SectionToken);
			PrintData.Append("System Configuration");
			PrintData.Append("\r\n");
            int count = 0;
			for(int i = 0; i < Indicator.MaxSystems; i++)
			{
                if ( this.m_systemArray[i].IsValid )
                {
				    PrintData.Append(m_systemArray[i].GetPrintData(pc));
                    count++;
                }
			}
            if ( count < Indicator.MaxSystems )
            {
                PrintData.Append("\r\nThe remaining systems do not have platforms assigned.\r\n\r\n");
            }
			return PrintData.ToString();
		}
		#endregion

        #region IEnumerable Members

        /// <summary>
        /// Walks the backing array directly, so all Indicator.MaxSystems systems are returned in
        /// number order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new SystemEnumerator(m_systemArray);
        }

        #endregion
	}

    /// <summary>
    /// Wraps a system so that ToString returns its current Name, read at call time, and QubeSystem
    /// returns the wrapped object.
    /// </summary>
    internal class SystemDisplay
    {
        private QubeSystem m_system;

        public SystemDisplay(QubeSystem system)
        {
            m_system = system;
        }

        public override string ToString()
        {
            return m_system.Name;
        }

        public QubeSystem QubeSystem
        {
            get { return this.m_system; }
        }
    }

    /// <summary>
    /// Cursor starts at -1 before the first element and stops at m_array.Length after the last. For
    /// a two-element array MoveNext returns true, true, then false and keeps returning false;
    /// Current throws at -1 and at Length.
    /// </summary>
    public class SystemEnumerator : IEnumerator
    {
        private QubeSystem[] m_array;
        int Cursor;
        
        public SystemEnumerator(QubeSystem[] qubeSystemArray)
        {
            m_array = qubeSystemArray;
            Cursor = -1;
        }

        #region IEnumerator Members

        void IEnumerator.Reset()
        {
            Cursor = -1;
        }

        bool IEnumerator.MoveNext()
        {
            if (Cursor < m_array.Length)
                Cursor++;
            return (Cursor == m_array.Length) ? false : true;
        }

        object IEnumerator.Current
        {
            get
            {
                if ((Cursor < 0) || (Cursor == m_array.Length))
                    throw new InvalidOperationException();
                return m_array[Cursor];
            }
        }

        #endregion
    }

    #region RT Cell Object

    /// <summary>
    /// Live state of one cell: Update polls the indicator and stores value, status and format, and
    /// the properties expose the last stored state.
    /// </summary>
    public class RTCell
    {
        public static readonly byte NO_PLATFORM_ASSIGNED = 0xFF;
        private const int CELL_NOT_ASSIGNED = -1;
        private Indicator m_indicator;
        private Cell m_cell;
        private byte m_platformIndex = NO_PLATFORM_ASSIGNED;

        private float m_currentValue;
        private CellStatusFlag m_currentStatus;
        private UpdateStatusFlag m_updateStatus;
        private CellStatusFormat m_currentFormat;

        #region Event Handlers

        public delegate void DataChangedEventHandler(object sender, EventArgs args);
        private DataChangedEventHandler DataChangedEventHandlerDelegate;
        public event DataChangedEventHandler DataChanged { add { this.DataChangedEventHandlerDelegate += value; } remove { this.DataChangedEventHandlerDelegate -= value; } }

        #endregion

        /// <summary>
        /// Checks platforms 0 to Indicator.MaxPlatforms-1 and records the first one whose assigned
        /// cells include this cell; if none does, PlatformIndex stays NO_PLATFORM_ASSIGNED.
        /// </summary>
        public RTCell(Indicator indicator, Cell cell)
        {
            m_indicator = indicator;
            m_cell = cell;

            for (int i = 0; i < Indicator.MaxPlatforms; i++)
            {
                if (m_indicator.Platforms.GetPlatform(i).ContainsAssignedCell(m_cell))
                {
                    m_platformIndex = (byte)i;
                    break;

                }
            }
        }

        protected virtual void OnDataChanged(EventArgs e)
        {
            if (DataChangedEventHandlerDelegate != null)
            {
                DataChangedEventHandlerDelegate(this, e);
            }
        }

        /// <summary>
        /// Sends a cell status query with a 200 ms delay. A reply that parses but reports another
        /// format, cell or board is ignored: nothing is stored, no event fires and false is
        /// returned, as for an empty response. A packet error stores zero and the requested format,
        /// sets CellUnAssigned for a NotAvailable NAK or GeneralPacketError for anything else, and
        /// raises DataChanged.
        /// </summary>
        public bool Update(IIndicatorComm comm, CellStatusFormat format)
        {
            bool retVal = false;

            //	Encode packet
            string packet = System.Text.Encoding.GetEncoding(1252).GetString(global::EVTADOR.Revolution.revqube.v313.Cell.BuildCellStatusPacket(format, m_cell.CellIndex, m_cell.BoardIndex));

            //	Send query to revqube
            string response = comm.SendRawCommand(packet, false, true, 200); //Set the delay to 200 ms to prevent timeouts in the thread loop.
            if (response.Length > 0)
            {
                PacketError error;

                byte platformIndex;
                byte cellIndex;
                float value;
                CellStatusFormat retFormat;
                CellStatusFlag retStatus;
                // Parse response 
                error = global::EVTADOR.Revolution.revqube.v313.Cell.ParseCellStatusPacket(Packet.ConvertTo(response), out value, out cellIndex, out platformIndex, out retFormat, out retStatus);
                if (error == PacketError.NoError)
                {
                    // The parser's platformIndex output is compared with the cell's BoardIndex,
                    // the same index that went into BuildCellStatusPacket.
                    if ((format == retFormat) && (this.m_cell.CellIndex == cellIndex) && (this.m_cell.BoardIndex == platformIndex))
                    {
                        this.m_currentValue = value;
                        this.m_currentStatus = retStatus;
                        this.m_currentFormat = retFormat;

                        this.m_updateStatus = UpdateStatusFlag.NoError;
                        this.OnDataChanged(new EventArgs());
                        retVal = true;
                    }
                }
                else	//Real packet error.
                {
                    PacketNakResponseCode code = PacketNakResponseCode.NoError;
                    if (Packet.IsNakPacket(out code, Packet.ConvertTo(response)) && (code == PacketNakResponseCode.NotAvailable))
                    {
                        this.m_currentValue = 0f;
                        this.m_currentStatus = CellStatusFlag.NoError;
                        this.m_currentFormat = format;
                        this.m_updateStatus = UpdateStatusFlag.CellUnAssigned;
                        this.OnDataChanged(new EventArgs());
                        retVal = false;
                    }
                    else
                    {
                        this.m_currentValue = 0f;
                        this.m_currentStatus = CellStatusFlag.NoError;
                        this.m_currentFormat = format;
                        this.m_updateStatus = UpdateStatusFlag.GeneralPacketError;
                        this.OnDataChanged(new EventArgs());
                        retVal = false;
                    }
                }
            }
            return retVal;
        }


        public byte PlatformIndex
        {
            get { return this.m_platformIndex; }
        }

        public Cell Cell
        {
            get { return this.m_cell; }
        }

        public float Value
        {
            get { return this.m_currentValue; }
        }

        public CellStatusFlag Status
        {
            get { return this.m_currentStatus; }
        }

        public UpdateStatusFlag UpdateStatus
        {
            get { return this.m_updateStatus; }
        }

        public CellStatusFormat Format
        {
            get { return m_currentFormat; }
        }
    }

    public class RTCellCollection : CollectionBase
    {
        /// <summary>
        /// Boards form the outer loop and cells the inner one, so entries are ordered by board and
        /// then by cell; disabled cells get no entry, so a list position is not a cell number.
        /// </summary>
        public RTCellCollection(Indicator indicator)
        {
            for (int i = 0; i < Indicator.MaxBoards; i++)
            {
                for (int j = 0; j < Indicator.MaxCellsPerBoard; j++)
                {
                    // getCell takes the cell index first and the board index second.
                    Cell cell = indicator.Cells.getCell(j, i);
                    if (cell.Enabled)
                    {
                        this.Add(new RTCell(indicator, cell));
                    }
                }
            }
        }

        public RTCell this[int Index]
        {
            get { return (RTCell)this.List[Index]; }
            set { this.List[Index] = value; }
        }
        /// <summary>
        /// Add, Insert and Remove have no access modifier and are therefore private, so outside
        /// code cannot add entries through them; the public indexer setter can still replace an
        /// entry.
        /// </summary>
        int Add(RTCell Value)
        {
            return this.List.Add(Value);
        }
        public bool Contains(RTCell Value)
        {
            return this.List.Contains(Value);
        }
        public void CopyTo(RTCell[] Array, int Index)
        {
            this.List.CopyTo(Array, Index);
        }
        public int IndexOf(RTCell Value)
        {
            return this.List.IndexOf(Value);
        }
        void Insert(int Index, RTCell Value)
        {
            this.List.Insert(Index, Value);
        }
        /// <summary>
        /// Hides CollectionBase.GetEnumerator so that foreach gets a typed enumerator whose Current
        /// is an RTCell.
        /// </summary>
        public new RTCellEnumerator GetEnumerator()
        {
            return new RTCellEnumerator(this);
        }
        void Remove(RTCell Value)
        {
            this.List.Remove(Value);
        }
        /// <summary>
        /// Forwards every call to the list's own enumerator; the typed Current casts the element,
        /// and the explicit IEnumerator members do the same work as the public ones.
        /// </summary>
        public class RTCellEnumerator : IEnumerator
        {
            IEnumerator Base;
            IEnumerable Local;
            public RTCellEnumerator(RTCellCollection Mappings)
            {
                Local = Mappings;
                Base = Local.GetEnumerator();
            }
            public RTCell Current
            {
                get
                {
                    return (RTCell)Base.Current;
                }
            }
            object IEnumerator.Current
            {
                get
                {
                    return Base.Current;
                }
            }
            public bool MoveNext()
            {
                return Base.MoveNext();
            }
            bool IEnumerator.MoveNext()
            {
                return Base.MoveNext();
            }
            public void Reset()
            {
                Base.Reset();
            }

            void IEnumerator.Reset()
            {
                Base.Reset();
            }
        }
    }
    #endregion
}
