/*
 * Holds one analog output's settings in two-slot arrays. Slot DEFINDEX holds factory defaults
 * parsed from the XML dataset, and slot USRINDEX holds the working values that the properties,
 * printing and init packet use. LoadFactoryDefaults fills the default slot and copies it into the
 * working slot through ReloadDefaults. Traffic with the indicator uses wrapped packets that start
 * with ANALOG_COMMAND and a subcommand: a read request, an init packet built from working values,
 * and special-control packets. GetFromIndicator sends a read request, decodes the reply into a
 * temporary AnalogOutput and imports its values into this instance.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	[Serializable]
	public class AnalogOutput : DataChildBase, IChildPrint, IReloadDefaults
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOutput']";
		/// <summary>
		/// Slot 0 of each value array is the factory default and slot 1 is the working value.
		/// </summary>
		private const int DEFINDEX = 0;
		private const int USRINDEX = 1;

		private const byte	ANALOG_COMMAND		= 0x66;		// read or write parameters
		private const byte	READ_SUBCOMMAND		= 0x80;		// read parameters
		private const byte	INIT_SUBCOMMAND		= 0x81;		// initialize parameters
		private const byte	SPECIAL_SUBCOMMAND	= 0x82;		// special control

		/// <summary>
		/// Each value is sent as the single byte after the encoded output number in a
		/// special-control packet.
		/// </summary>
		public enum SpecialControlState : byte
		{
			Normal			= 0x80,
			SetToZero		= 0x81,
			SetToFullScale	= 0x82,
			Sweep			= 0x83,
			Hold			= 0x84
		};

		#region	Private Instance Fields
		/// <summary>
		/// Zero-based output index; the constructor checks it against Indicator.MaxAnalogOutputs.
		/// </summary>
		private byte		m_analogNumber;

		private byte[]		m_systemNumber			= new byte[2];
		private float[]		m_zeroValue				= new float[2];
		private float[]		m_fullScaleValue		= new float[2];
		private byte[]		m_averagingValue		= new byte[2];
		#endregion

		public AnalogOutput(byte analogNumber, XmlDocument xmlDoc) : base(xmlDoc, XPATH)
		{
			// Throws for any index at or above MaxAnalogOutputs; with four outputs, 4 is rejected.
			if((analogNumber < 0) || (analogNumber > Indicator.MaxAnalogOutputs - 1))
			{
				throw new IndexOutOfRangeException( "Analog Output Index out of range" );
			}
			m_analogNumber = analogNumber;
		}

		#region Overrides from DataChildBase
		/// <summary>
		/// Numbers are shown 1-based: output 0 with system 2 prints "Analog Output #1" and "Source
		/// System Number: 3". Each line ends in CRLF.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder _configData = new System.Text.StringBuilder(200);
			_configData.Append("Analog Output #");
			_configData.Append((m_analogNumber+1).ToString());
			_configData.Append("\r\n");
			_configData.Append("Source System Number: ");
			_configData.Append((SystemNumber+1).ToString());
			_configData.Append("\r\n");
			_configData.Append("Zero mV Value: ");
			_configData.Append(this.ZeroValue.ToString());
			_configData.Append("\r\n");
			_configData.Append("Full Scale Value: ");
			_configData.Append(this.FullScaleValue.ToString());
			_configData.Append("\r\n");
			_configData.Append("Averaging Value: ");
			_configData.Append(this.AveragingValue.ToString());
			_configData.Append("\r\n");
			return _configData.ToString();
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		protected internal override string ObjectName()
		{
			// Zero-based, so output 0 is named "AnalogOutput0".
			return "AnalogOutput" + m_analogNumber.ToString();
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// Invariant culture parses the XML defaults the same way under any locale.
				m_systemNumber[DEFINDEX] = byte.Parse(GetDefaultValue("SYSTEMNUMBER"), System.Globalization.CultureInfo.InvariantCulture);
				m_zeroValue[DEFINDEX] = float.Parse(GetDefaultValue("ZEROVALUE"), System.Globalization.CultureInfo.InvariantCulture);
				m_fullScaleValue[DEFINDEX] = float.Parse(GetDefaultValue("FULLSCALEVALUE"), System.Globalization.CultureInfo.InvariantCulture);
				m_averagingValue[DEFINDEX] = byte.Parse(GetDefaultValue("AVERAGINGVALUE"), System.Globalization.CultureInfo.InvariantCulture);
				ReloadDefaults();
				// ReloadDefaults marks the object dirty, so the dirty mark is cleared again
				// because loading defaults is not a user change.
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				// A parse failure is only traced. Values parsed before it stay in the default
				// slot, later ones keep their previous contents, and ReloadDefaults is skipped.
				Trace.WriteLine(ex.ToString());
			}
		}
		#endregion

		#region Implement IReloadDefaults
		/// <summary>
		/// Copies every default straight into the working slot, bypassing the property setters and
		/// their range check.
		/// </summary>
		public void ReloadDefaults()
		{
			m_systemNumber[USRINDEX] = m_systemNumber[DEFINDEX];
			m_zeroValue[USRINDEX] = m_zeroValue[DEFINDEX];
			m_fullScaleValue[USRINDEX] = m_fullScaleValue[DEFINDEX];
			m_averagingValue[USRINDEX] = m_averagingValue[DEFINDEX];
			MarkAsDirty();
		}
		#endregion

		#region Interface IChildPrint

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Same text as GetConfigData, preceded by the controller's element token.
			StringBuilder _printData = new System.Text.StringBuilder(MaxPrintLength);

			_printData.Append(pc.ElementToken);
			_printData.Append("Analog Output #");
			_printData.Append((m_analogNumber+1).ToString());
			_printData.Append("\r\n");
			_printData.Append("Source System Number: ");
			_printData.Append(this.SystemNumber+1);
			_printData.Append("\r\n");
			_printData.Append("Zero mV Value: ");
			_printData.Append(this.ZeroValue.ToString());
			_printData.Append("\r\n");
			_printData.Append("Full Scale Value: ");
			_printData.Append(this.FullScaleValue.ToString());
			_printData.Append("\r\n");
			_printData.Append("Averaging Value: ");
			_printData.Append(this.AveragingValue.ToString());
			_printData.Append("\r\n");
			return _printData.ToString();
		}
		#endregion

		#region Serial Communication
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool _isAnswered = false;

			IIndicatorComm _comm = IndicatorComm;
			// Code page 1252 maps each packet byte to one character for the raw command string.
			string _cmdString = Encoding.GetEncoding(1252).GetString(BuildReadPacket(AnalogNumber));
			string _retStr	= _comm.SendRawCommand(_cmdString, false, true);
            // An empty reply counts as unanswered; otherwise only a successful parse returns true.
            if (_retStr.Length > 0) 
			{
				byte[] litFirst = Packet.ConvertTo(_retStr);

				if (ParseReadPacket(litFirst) == PacketError.Success)
				{
					_isAnswered = true;
				}
			}
			return _isAnswered;
		}
		#endregion

		public void Import(AnalogOutput newAnalogOutput)
		{
			// Going through the setters applies the SystemNumber range check and marks each
			// property dirty.
			SystemNumber = newAnalogOutput.SystemNumber;
			ZeroValue = newAnalogOutput.ZeroValue;
			FullScaleValue = newAnalogOutput.FullScaleValue;
			AveragingValue = newAnalogOutput.AveragingValue;
			MarkAsDirty();
		}

		public static byte EncodeAnalogOutputNumber(byte analogNumber)
		{
			// Sets the Packet.PacketDataIndicator bits on the output number.
			return (byte)(analogNumber | Packet.PacketDataIndicator);
		}

		public static byte DecodeAnalogOutputNumber(byte encodedData)
		{
			// Keeps the low seven bits, so 0x82 decodes to 2.
			return (byte)(encodedData & 0x7F);
		}


		#region Indicator Initialization
		/// <summary>
		/// Payload order is command, init subcommand, encoded output number, encoded system byte,
		/// zero float, full-scale float and encoded averaging byte, all from the working slot.
		/// </summary>
		public override byte[] BuildInitPacket() 
		{
			ArrayList packetData = new ArrayList();
			packetData.Add(ANALOG_COMMAND);
			packetData.Add(INIT_SUBCOMMAND);
			packetData.Add(EncodeAnalogOutputNumber(m_analogNumber));

			byte tmp;
			Packet.EncodeByte (out tmp, m_systemNumber[USRINDEX]);
			packetData.Add(tmp);
			byte[] seg;
			Packet.EncodeFloat(out seg, m_zeroValue[USRINDEX]);
			Packet.CopyPacketData (packetData, seg);
			Packet.EncodeFloat(out seg, m_fullScaleValue[USRINDEX]);
			Packet.CopyPacketData (packetData, seg);
			Packet.EncodeByte (out tmp, m_averagingValue[USRINDEX]);
			packetData.Add(tmp);

			return Packet.WrapPacket((byte[])packetData.ToArray(typeof(byte)));
		}

		/// <summary>
		/// The request carries only the command, the read subcommand and the encoded output number.
		/// </summary>
		static public byte[] BuildReadPacket(byte analogNumber)
		{
			ArrayList packetData = new ArrayList();
			packetData.Add(ANALOG_COMMAND);
			packetData.Add(READ_SUBCOMMAND);
			packetData.Add(AnalogOutput.EncodeAnalogOutputNumber(analogNumber));

			return Packet.WrapPacket((byte[])packetData.ToArray(typeof(byte)));
		}
		
		/// <summary>
		/// A dewrap failure is returned unchanged, a wrong command or subcommand gives BadCommand,
		/// failures while building or decoding the values give ParameterOutOfRange, and any other
		/// failure, such as a payload shorter than three bytes, gives MalformedPacket.
		/// </summary>
		public PacketError ParseReadPacket(byte[] incomingPacket)
		{
			AnalogOutput data = null;
			byte[] payload;
			PacketError err = Packet.DewrapPacket(out payload, incomingPacket);
			if (err == PacketError.Success)
			{
				try 
				{
					if(payload[0] == ANALOG_COMMAND && payload[1] == READ_SUBCOMMAND)
					{
						byte inAnalogNumber = DecodeAnalogOutputNumber(payload[2]);
						int	payloadPointer = 3;
						try
						{
							// The constructor rejects an out-of-range output number, which ends in
							// ParameterOutOfRange.
							data = new AnalogOutput(inAnalogNumber, Indicator.getDefaultsXMLDoc());
							float floatVar;
							byte byteVar;
							// Each decode returns how many payload bytes it used, and
							// payloadPointer advances by that count.
							payloadPointer += Packet.DecodeByte(out byteVar, payload[payloadPointer]);
							data.SystemNumber = byteVar;
							payloadPointer += Packet.DecodeFloat(out floatVar, payload, payloadPointer);
							data.ZeroValue = floatVar;
							payloadPointer += Packet.DecodeFloat(out floatVar, payload, payloadPointer);
							data.FullScaleValue = floatVar;
							payloadPointer += Packet.DecodeByte(out byteVar, payload[payloadPointer]);
							data.AveragingValue = byteVar;

							// Values are copied into this instance, not into the temporary object.
							Import(data);
						}
						catch
						{
							err = PacketError.ParameterOutOfRange;
						}
					}
					else
					{
						err = PacketError.BadCommand;
					}
				}
				catch
				{
					err = PacketError.MalformedPacket;
				}
			}
			return err;
		}

		#region Special Control
		static public byte[] BuildSpecialControlPacket(byte analogNumber, SpecialControlState controlState)
		{
			// Sweep needs an increment, so it must use the three-argument overload.
			if(controlState == SpecialControlState.Sweep)
			{
				throw new ApplicationException("sweepIncrement parameter not provided.");
			}
			ArrayList packetData = new ArrayList();
			packetData.Add(ANALOG_COMMAND);
			packetData.Add(SPECIAL_SUBCOMMAND);
			packetData.Add(AnalogOutput.EncodeAnalogOutputNumber(analogNumber));
			packetData.Add((byte)controlState);
			
			return Packet.WrapPacket((byte[])packetData.ToArray(typeof(byte)));
		}

		static public byte[] BuildSpecialControlPacket(byte analogNumber, SpecialControlState controlState, int sweepIncrement)
		{
			// This overload accepts only Sweep and appends the increment as 32 bits after the
			// state byte.
			if(controlState != SpecialControlState.Sweep)
			{
				throw new ApplicationException("sweepIncrement parameter not needed for this SpecialControlState.");
			}
			ArrayList packetData = new ArrayList();
			packetData.Add(ANALOG_COMMAND);
			packetData.Add(SPECIAL_SUBCOMMAND);
			packetData.Add(AnalogOutput.EncodeAnalogOutputNumber(analogNumber));

			packetData.Add((byte)controlState);
			byte[] seg;
			Packet.Encode32Bits(out seg, sweepIncrement);
			Packet.CopyPacketData(packetData, seg);
			
			return Packet.WrapPacket((byte[])packetData.ToArray(typeof(byte)));
		}
		#endregion
		#endregion

		#region Public properties

		public byte AnalogNumber
		{
			get 
			{
				return m_analogNumber;
			}
		}

		public byte SystemNumber
		{
			get
			{
				return m_systemNumber[USRINDEX];
			}
			set
			{
				// Accepts 0 through Indicator.MaxSystems inclusive.
				if((value < 0) || (value > Indicator.MaxSystems))
				{
					throw new IndexOutOfRangeException( "System Number is out of range." );
				}
				m_systemNumber[USRINDEX] = value;
				MarkAsDirty("SystemNumber");
			}
		}

		public float ZeroValue
		{
			get
			{
				return m_zeroValue[USRINDEX];
			}
			set
			{
				m_zeroValue[USRINDEX] = value;
				MarkAsDirty("ZeroValue");
			}
		}

		public float FullScaleValue
		{
			get
			{
				return m_fullScaleValue[USRINDEX];
			}
			set
			{
				m_fullScaleValue[USRINDEX] = value;
				MarkAsDirty("FullScaleValue");
			}
		}

		public byte AveragingValue
		{
			get
			{
				return m_averagingValue[USRINDEX];
			}
			set
			{
				m_averagingValue[USRINDEX] = value;
				MarkAsDirty("AveragingValue");
			}
		}
		#endregion
	}
}
