/*
 * Keeps one indicator's core settings and moves them to and from the device as byte packets. One
 * shared instance is handed out by Create and cleared by Dispose. Each setting lives in a two-slot
 * array: slot 0 holds the factory default read from the XML dataset, and slot 1 holds the user
 * value. LoadFactoryDefaults fills slot 0, and ReloadDefaults copies it into slot 1. Each Build
 * method frames a command byte, a sub-command byte and a body through Packet. The matching Parse
 * method checks those two bytes, decodes the reply into the fields and raises OnDataChanged.
 */
using System;
using System.Text;
using System.Collections;
using System.Xml;
using System.Globalization;
using System.Xml.Serialization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
    [Serializable()]
    public class Core : DataChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region Class Constants
        /// <summary>
        /// XPath handed to the base constructor to select this class's dataset in the configuration
        /// XML.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Core']";
        
        // Indices for $factory$ and [user] pairs 
        private static Core m_singletonInstance = null;
        /// <summary>
        /// Slot numbers for every two-slot setting array below; anything shown, sent or edited uses
        /// USRINDEX, and only ReloadDefaults and LoadFactoryDefaults touch DEFINDEX.
        /// </summary>
        private const int DEFINDEX = 0;
        private const int USRINDEX = 1;
        
        // Command and Sub-Commands
        private const byte CORE_COMMAND = 100;
        /// <summary>
        /// Every packet this class builds or accepts starts with CORE_COMMAND followed by one of
        /// these sub-command bytes; the Parse methods reject a reply whose pair does not match with
        /// BadCommand.
        /// </summary>
        private const byte CORE_SUB_RESET = 128;
        private const byte CORE_SUB_RUNTEST = 129;
        private const byte CORE_SUB_READ_SERIAL_NUMBERS = 130;
        private const byte CORE_SUB_READ_VERSION_NUMBERS = 131;
        private const byte CORE_SUB_AUTO_OFFSET_TIME = 132;
        private const byte CORE_SUB_CONTROL_AUTO_OFFSET = 133;
        private const byte CORE_SUB_STATUS = 134;
        private const byte CORE_SUB_TEMPERATURE = 135;
        private const byte CORE_SUB_READ_BOARD_CONFIG = 136;
        private const byte CORE_SUB_SET_MISC_VALUES = 137;
        private const byte CORE_SUB_READ_MISC_VALUES = 138;
        #endregion Class Constants

        #region Data Members
        /// <summary>
        /// Filled only by the serial and version parsers, which replace the contents in place;
        /// ReloadDefaults swaps in new lists, so a reference taken earlier through the properties
        /// stops tracking this object.
        /// </summary>
        ArrayList m_serialNumbers;
        ArrayList m_versionNumbers;
        /// <summary>
        /// Each array is a factory/user pair indexed by DEFINDEX and USRINDEX, so it always has
        /// exactly two entries.
        /// </summary>
        float[] m_offsetCorrectionTime = new float[2];
		float[] m_autoTransmitTime     = new float[2];
		float[] m_decimalPoint         = new float[2];
		CoreAutoTransmitCommPort[] m_autoTransmitPort = new CoreAutoTransmitCommPort[2];
        /// <summary>
        /// One flag per system or platform; a true entry at index i is sent as the index byte i and
        /// shown as i + 1.
        /// </summary>
        bool[] m_systemList;
        bool[] m_platformList;
        /// <summary>
        /// Lookup tables that map between the display text shown to users and the stored text
        /// behind DecimalPoint and AutoTransmitPort.
        /// </summary>
        TextList m_decimalPoints;
        TextList m_autoTransmitPorts;
        /// <summary>
        /// One cell count per board, written only by ParseReadConfigPacket and zeroed by
        /// ReloadDefaults.
        /// </summary>
        byte[] m_boardCellCount;
        #endregion

        #region Constructors
        private Core(XmlDocument xmlDoc) : base(xmlDoc, XPATH)
        {
            // Runs after the base constructor has bound the dataset, since the lookup tables are
            // read from it.
            LoadLists(xmlDoc);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Returns the shared instance; once one exists, a later call returns it unchanged and
        /// ignores the xmlDoc passed in, until Dispose clears it.
        /// </summary>
        public static Core Create(XmlDocument xmlDoc)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new Core(xmlDoc);
            }

            return m_singletonInstance;
        }

        public void Dispose()
        {
            // Only drops the static reference, so the next Create builds a fresh instance from its
            // document; callers still holding the old object can keep using it.
            m_singletonInstance = null;
        }
        #endregion

        #region Abstract Method Implementations
        /// <summary>
        /// Builds a plain-text summary from the user slots and the last values read from the
        /// device; the decimal point is written as its raw float, not through the lookup table.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder returnVal = new StringBuilder(100);
			int index = 1;

			// Serial and version numbers are numbered from 1 in the order the device sent them.
			foreach(int serialNumber in m_serialNumbers)
			{
				returnVal.Append(string.Format("Serial Number ({0}): {1}\r\n", index++, serialNumber.ToString()));
			}

			index = 1;
			foreach(int versionNumber in m_versionNumbers)
			{
				returnVal.Append(string.Format("Version Number ({0}): {1}\r\n", index++, versionNumber.ToString()));
			}
            
			returnVal.Append("Offset Correction Time: " + m_offsetCorrectionTime[USRINDEX].ToString() + "\r\n");
			returnVal.Append("Decimal Point: " + m_decimalPoint[USRINDEX].ToString() + "\r\n");
			returnVal.Append("Auto Transmit Time: " + m_autoTransmitTime[USRINDEX].ToString() + "\r\n");
			// Any port value other than Comm0 is written as "Comm 1".
			returnVal.Append("Auto Transmit Port: " + (m_autoTransmitPort[USRINDEX] == CoreAutoTransmitCommPort.Comm0 ? "Comm 0" : "Comm 1") + "\r\n");
			
			returnVal.Append("Platforms to auto transmit: ");
			// Writes the 1-based numbers of the flagged entries among the first four; for example,
			// flags {true, false, true, false} give "1 3 ".
			for (int i = 0; i < 4; i++)
			{
				returnVal.Append(m_platformList[i] ? (i + 1).ToString() + " " : "");
			}
			returnVal.Append("\r\n");

			returnVal.Append("Systems to auto transmit: ");
			for (int i = 0; i < 4; i++)
			{
				returnVal.Append(m_systemList[i] ? (i + 1).ToString() + " " : "");
			}
			returnVal.Append("\r\n");
            
            return returnVal.ToString();
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

		protected internal override string ObjectName()
		{
			return "Core";
		}
		#endregion

        #region Overridden Methods
        /// <summary>
        /// Parses the factory defaults with the invariant culture, so the XML text must use '.' as
        /// the decimal separator whatever the machine's locale.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_offsetCorrectionTime[DEFINDEX] = float.Parse(GetDefaultValue("OFFSETCORRECTION"), CultureInfo.InvariantCulture);
                m_autoTransmitTime[DEFINDEX] = float.Parse(GetDefaultValue("AUTOTRANSMITTIME"), CultureInfo.InvariantCulture);
                m_decimalPoint[DEFINDEX] = float.Parse(GetDefaultValue("DECIMALPOINT"), CultureInfo.InvariantCulture);
                // The port default must be the text of a CoreAutoTransmitCommPort member name or
                // its numeric value, as Enum.Parse requires.
                m_autoTransmitPort[DEFINDEX] = (CoreAutoTransmitCommPort) Enum.Parse(typeof(CoreAutoTransmitCommPort), GetDefaultValue("AUTOTRANSMITPORT"));
                
                // Copying the defaults into the user slots marks the object dirty, so the next
                // step clears that flag because freshly loaded defaults are not a user change.
                ReloadDefaults();
                MarkAsNotDirty();
            }
            catch(Exception e)
            {
                // A parse failure is only traced; defaults parsed before it stay set, and
                // ReloadDefaults and MarkAsNotDirty are skipped.
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }
        #endregion

        #region Other Methods
        private void LoadLists(XmlDocument xmlDoc)
        {
            // Each table pairs the display and stored text found under the same key in the
            // dataset.
            m_decimalPoints        = new TextList(GetHRValue("DECIMALPOINT"), GetMRValue("DECIMALPOINT"));
            m_autoTransmitPorts    = new TextList(GetHRValue("AUTOTRANSMITPORT"), GetMRValue("AUTOTRANSMITPORT"));
        }

		/// <summary>
		/// Builds the printed report; unlike GetConfigData, it reads the decimal point and port
		/// through their properties, so users see the display text from the lookup tables.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
            StringBuilder printString = new StringBuilder(DataChildBase.MaxPrintLength);
			// The section token comes first, so the print controller can find where this section
			// starts.
			printString.Append(pc.SectionToken);
			printString.Append("Core Configuration");
			printString.Append("\r\n");

			int i = 1;
			foreach (int serialNumber in m_serialNumbers)
			{
				printString.Append(string.Format("Serial Number ({0}): {1}\r\n", i++, serialNumber.ToString()));
			}

			i = 1;
			foreach (int versionNumber in m_versionNumbers)
			{
				printString.Append(string.Format("Version Number ({0}): {1}\r\n", i++, versionNumber.ToString()));
			}
			
			printString.Append("Offset Correction Time (Seconds): ");
			printString.Append(this.OffsetCorrectionTime.ToString());
			printString.Append("\r\n");
			printString.Append("Decimal Point: ");
			printString.Append(this.DecimalPoint);
			printString.Append("\r\n");

			printString.Append("Auto Transmit Time (Seconds): ");
			printString.Append(this.AutoTransmitTime.ToString());
			printString.Append("\r\n");

			printString.Append("Auto Transmit Port: ");
			printString.Append(this.AutoTransmitPort);
			printString.Append("\r\n");

			printString.Append("Platforms to Auto Transmit: ");
			// Same 1-based rendering of the first four flags as in GetConfigData.
			for (i = 0; i < 4; i++)
			{
				printString.Append(m_platformList[i] ? (i + 1).ToString() + " " : "");
			}
			printString.Append("\r\n");

			printString.Append("Systems to Auto Transmit: ");
			for (i = 0; i < 4; i++)
			{
				printString.Append(m_systemList[i] ? (i + 1).ToString() + " " : "");
			}
			printString.Append("\r\n");

			return printString.ToString();
		}

		/// <summary>
		/// Resets the device-read data and the flag arrays to empty or zeroed state, sized by the
		/// Indicator limits, and copies every factory default into its user slot.
		/// </summary>
		public void ReloadDefaults()
		{
			m_serialNumbers = new ArrayList();
			m_versionNumbers = new ArrayList();
			m_systemList = new bool[Indicator.MaxSystems];
			m_platformList = new bool[Indicator.MaxPlatforms];
			m_boardCellCount = new byte[Indicator.MaxBoards];

			m_offsetCorrectionTime[USRINDEX] = m_offsetCorrectionTime[DEFINDEX];
            m_decimalPoint[USRINDEX] = m_decimalPoint[DEFINDEX];
			m_autoTransmitTime[USRINDEX] = m_autoTransmitTime[DEFINDEX];
			m_autoTransmitPort[USRINDEX] = m_autoTransmitPort[DEFINDEX];

			// Marks the object dirty, so the restored defaults count as an unsaved change until
			// something calls MarkAsNotDirty.
			MarkAsDirty();
		}
		#endregion

		#region Overridden Workstation-Indicator Methods
		/// <summary>
		/// Reads the board configuration first and asks for the misc values only if that reply is
		/// non-empty and parses with no error. It returns true only when both steps succeed, so a
		/// failed first step leaves the misc values untouched.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool returnValue = false;
			IIndicatorComm comm = IndicatorComm;
			// SendRawCommand takes a string, so the packet bytes are turned into characters
			// through code page 1252, and each reply is turned back into bytes with
			// Packet.ConvertTo.
			Encoding latin1 = Encoding.GetEncoding(1252);
			
			string buildString = latin1.GetString(Core.BuildReadConfigPacket());
			string responseString = comm.SendRawCommand(buildString, false, true);
			if ((responseString.Length > 0) && (ParseReadConfigPacket(Packet.ConvertTo(responseString)) == PacketError.None))
			{
				buildString = latin1.GetString(this.BuildReadMiscValuesPacket());
				responseString = comm.SendRawCommand(buildString, false, true);
				if ((responseString.Length > 0) && (ParseReadMiscValuesPacket(Packet.ConvertTo(responseString)) == PacketError.None))
				{
					returnValue = true;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Sends the user values in a set-misc packet and expects an acknowledgement back.
		/// </summary>
		public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			IIndicatorComm comm = IndicatorComm;
			Encoding latin1 = Encoding.GetEncoding(1252);
			
			byte[] response, packet = this.BuildSetMiscValuesPacket();
			string resultString, sendCmd = latin1.GetString(packet);
			
			resultString = comm.SendRawCommand(sendCmd, false, true);
			response = Packet.ConvertTo(resultString);
			// On a missing acknowledgement, the callback decides the outcome: returning true makes
			// this method return false, while returning false lets it report success and carry on.
			if (!Packet.IsAckPacket(response))
			{
				if (callbackFunc("Core parameters failed download."))
				{
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Returns true only when the device acknowledges the reset.
        /// </summary>
        public bool SendBoardReset(IIndicatorComm IndicatorComm, CoreBoardResetSelector boardSelect)
        {
            IIndicatorComm comm = IndicatorComm;
            Encoding latin1 = Encoding.GetEncoding(1252);

            byte[] packet = BuildResetPacket(boardSelect);
            string sendCmd = latin1.GetString(packet);
            string resultString = comm.SendRawCommand(sendCmd, false, true);
            return Packet.IsAckPacket(Packet.ConvertTo(resultString));
        }
		#endregion

		#region Class Packet Methods
		#region InitPacket
		/// <summary>
		/// This class sends no init packet, so callers get null instead of a byte array.
		/// </summary>
		public override byte[] BuildInitPacket()
		{
			return null;
		}
		#endregion
        #region ResetPacket
        public static byte[] BuildResetPacket(CoreBoardResetSelector boardIndex)
		{
			// The selector's enum value is sent as a single byte after the command pair.
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_RESET, (byte) boardIndex };
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
        #endregion
        #region RunTestPacket
        /// <summary>
        /// Body is the encoded test number followed by the test text, encoded by
        /// Packet.EncodeString with a limit of 32.
        /// </summary>
        public static byte[] BuildRunTestPacket(byte testNumber, string testData)
		{
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_RUNTEST };
			
			byte numberData;
			byte[] myData;
			Packet.EncodeByte(out numberData, testNumber);
			packetContents.Add(numberData);
			
			Packet.EncodeString(out myData, testData, 32);
			Packet.CopyPacketData(packetContents, myData);
			
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
        #endregion
        #region ReadSerialNumbers
        public static byte[] BuildReadSerialNumbersPacket()
		{
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_READ_SERIAL_NUMBERS };
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
		/// <summary>
		/// Decodes 32-bit values from the body start to the end of the packet, adding the byte
		/// count each decode reports to the position.
		/// </summary>
		public PacketError ParseReadSerialNumbersPacket(byte[] incomingPacket)
		{
			byte[] myPacket;
			PacketError result = Packet.DewrapPacket(out myPacket, incomingPacket);
            if (result == PacketError.None)
            {
                try
                {
                    if ((myPacket[(int)PacketOffset.CommandPos] == CORE_COMMAND) && (myPacket[(int)PacketOffset.CommandPos + 1] == CORE_SUB_READ_SERIAL_NUMBERS))
                    {
                        int currentPos = (int)PacketOffset.BodyStartPos;
                        try
                        {
                            int serialNumber;
                            // Values are collected in a temporary list first, so a decode failure
                            // partway through leaves the stored serial numbers as they were and
                            // returns ParameterOutOfRange.
                            ArrayList serialTemp = new ArrayList();
                            while (currentPos < myPacket.Length)
                            {
                                currentPos += Packet.Decode32Bits(out serialNumber, myPacket, currentPos);
                                serialTemp.Add(serialNumber);
                            }
                            m_serialNumbers.Clear();
                            m_serialNumbers.AddRange(serialTemp);
                            serialTemp = null;

                            OnDataChanged(new DataChangedEventArgs("SerialNumbers"));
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
        #endregion
        #region ReadVersionNumbers
        public static byte[] BuildReadVersionNumbersPacket()
		{
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_READ_VERSION_NUMBERS };
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
		/// <summary>
		/// Same layout and failure handling as ParseReadSerialNumbersPacket, applied to the version
		/// list.
		/// </summary>
		public PacketError ParseReadVersionNumbersPacket(byte[] incomingPacket)
		{
			byte[] myPacket;
            PacketError result = Packet.DewrapPacket(out myPacket, incomingPacket);
            if (result == PacketError.None)
            {
                try
                {
                    if ((myPacket[(int)PacketOffset.CommandPos] == CORE_COMMAND) && (myPacket[(int)PacketOffset.CommandPos + 1] == CORE_SUB_READ_VERSION_NUMBERS))
                    {
                        int currentPos = (int)PacketOffset.BodyStartPos;
                        try
                        {
                            int versionNumber;
                            ArrayList versionTemp = new ArrayList();
                            while (currentPos < myPacket.Length)
                            {
                                currentPos += Packet.Decode32Bits(out versionNumber, myPacket, currentPos);
                                versionTemp.Add(versionNumber);
                            }
                            m_versionNumbers.Clear();
                            m_versionNumbers.AddRange(versionTemp);
                            OnDataChanged(new DataChangedEventArgs("VersionNumbers"));
                            versionTemp = null;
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
        #endregion
        #region StopOffsetCorrection
        /// <summary>
        /// Sends the control-auto-offset sub-command with the action's enum value as its only body
        /// byte.
        /// </summary>
        public static byte[] BuildStopOffsetCorrectionPacket(CoreOffsetCycleAction action)
		{
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_CONTROL_AUTO_OFFSET, (byte) action };
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
        #endregion
        #region ReadStatus
        public static byte[] BuildReadStatusPacket()
		{
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_STATUS };
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
		/// <summary>
		/// Static, so it updates no field. The status is boxed into the out parameter and is 0
		/// whenever decoding does not succeed.
		/// </summary>
		public static PacketError ParseReadStatusPacket(byte[] incomingPacket, out object status)
		{
			int myStatus = 0;
			byte[] myPacket;
            PacketError result = Packet.DewrapPacket(out myPacket, incomingPacket);
            if (result == PacketError.None)
            {
                try
                {
                    if ((myPacket[(int)PacketOffset.CommandPos] == CORE_COMMAND) && (myPacket[(int)PacketOffset.CommandPos + 1] == CORE_SUB_STATUS))
                    {
                        int currentPos = (int)PacketOffset.BodyStartPos;
                        try
                        {
                            int statusTmp;
                            currentPos += Packet.Decode32Bits(out statusTmp, myPacket, currentPos);
                            myStatus = statusTmp;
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
			status = myStatus;
			return result;
		}
        #endregion
        #region ReadTemperature
        public static byte[] BuildReadTemperaturePacket(CoreBoardSelector boardIndex)
		{
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_TEMPERATURE, (byte) boardIndex };
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
		/// <summary>
		/// Static; the body holds one float decoded by Packet.DecodeFloat, and the out value is 0
		/// unless decoding succeeds.
		/// </summary>
		public static PacketError ParseReadTemperaturePacket(byte[] incomingPacket, out float temperature)
		{
			float tempTemp = 0;
			byte[] myPacket;
            PacketError result = Packet.DewrapPacket(out myPacket, incomingPacket);
            if (result == PacketError.None)
            {
                try
                {
                    if ((myPacket[(int)PacketOffset.CommandPos] == CORE_COMMAND) && (myPacket[(int)PacketOffset.CommandPos + 1] == CORE_SUB_TEMPERATURE))
                    {
                        int currentPos = (int)PacketOffset.BodyStartPos;
                        try
                        {
                            float tmp;
                            currentPos += Packet.DecodeFloat(out tmp, myPacket, currentPos);
                            tempTemp = tmp;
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
			temperature = tempTemp;
			return result;
		}
        #endregion
        #region ReadConfig
        public static byte[] BuildReadConfigPacket()
		{
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_READ_BOARD_CONFIG };
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
		/// <summary>
		/// Reads five single-byte cell counts, for boards 0 to 4 in order, from the body.
		/// </summary>
		public PacketError ParseReadConfigPacket(byte[] incomingPacket)
		{
			byte[] myPacket;
            PacketError result = Packet.DewrapPacket(out myPacket, incomingPacket);
            if (result == PacketError.None)
            {
                try
                {
                    if ((myPacket[(int)PacketOffset.CommandPos] == CORE_COMMAND) && (myPacket[(int)PacketOffset.CommandPos + 1] == CORE_SUB_READ_BOARD_CONFIG))
                    {
                        int currentPos = (int)PacketOffset.BodyStartPos;
                        try
                        {
                            byte boardCells;
                            currentPos += Packet.DecodeByte(out boardCells, myPacket[currentPos]);
                            // Each count is stored as soon as it is read, so a reply that ends
                            // early keeps the counts already written and returns
                            // ParameterOutOfRange.
                            m_boardCellCount[0] = boardCells;
                            currentPos += Packet.DecodeByte(out boardCells, myPacket[currentPos]);
                            m_boardCellCount[1] = boardCells;
                            currentPos += Packet.DecodeByte(out boardCells, myPacket[currentPos]);
                            m_boardCellCount[2] = boardCells;
                            currentPos += Packet.DecodeByte(out boardCells, myPacket[currentPos]);
                            m_boardCellCount[3] = boardCells;
                            currentPos += Packet.DecodeByte(out boardCells, myPacket[currentPos]);
                            m_boardCellCount[4] = boardCells;

                            OnDataChanged(new DataChangedEventArgs("BoardCellCount"));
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
        #endregion
        #region Set MiscValues
        /// <summary>
        /// Body layout: decimal-point float, port byte, auto-transmit-time float, system index
        /// list, platform index list, then the offset-correction float. ParseReadMiscValuesPacket
        /// reads the same order, so both methods must change together.
        /// </summary>
        public byte[] BuildSetMiscValuesPacket()
		{
			ArrayList packetContents = new ArrayList();
			packetContents.Add(CORE_COMMAND);
			packetContents.Add(CORE_SUB_SET_MISC_VALUES);
			
			byte encodedIndex;
			byte[] bytes;
			Packet.EncodeFloat(out bytes, m_decimalPoint[USRINDEX]);
			Packet.CopyPacketData(packetContents, bytes);
			
			// The port is sent as its raw enum value, with no encoding step.
			packetContents.Add((byte) m_autoTransmitPort[USRINDEX]);

			Packet.EncodeFloat(out bytes, this.AutoTransmitTime);
			Packet.CopyPacketData(packetContents, bytes);

			// Only the indices of set flags are sent; for example, flags {false, true, true,
			// false} produce the bytes for 1 and 2, followed by the terminator.
			int systemCount = 0;
			for (int i = 0; i < m_systemList.GetLength(0); i++)
			{
				if (m_systemList[i])
				{
					Packet.EncodeByte(out encodedIndex, (byte) i);
					packetContents.Add(encodedIndex);
					systemCount++;
				}
			}
			
			// A full list of four needs no terminator because the reader stops after four entries;
			// any shorter list, including an empty one, ends with the token.
			if (systemCount < 4)
			{
				packetContents.Add(Packet.PacketEarlyTerminateToken);
			}

			int platformCount = 0;
			for (int i = 0; i < m_platformList.GetLength(0); i++)
			{
				if (m_platformList[i])
				{
					Packet.EncodeByte(out encodedIndex, (byte) i);
					packetContents.Add(encodedIndex);
					platformCount++;
				}
			}

			if (platformCount < 4)
			{
				packetContents.Add(Packet.PacketEarlyTerminateToken);
			}

			Packet.EncodeFloat(out bytes, this.OffsetCorrectionTime);
			Packet.CopyPacketData(packetContents, bytes);
			
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
        #endregion
        #region Read MiscValues
        /// <summary>
        /// Asks for the values that BuildSetMiscValuesPacket writes; the reply is decoded by
        /// ParseReadMiscValuesPacket.
        /// </summary>
        public byte[] BuildReadMiscValuesPacket()
		{
			ArrayList packetContents = new ArrayList { CORE_COMMAND, CORE_SUB_READ_MISC_VALUES };
			return Packet.WrapPacket((byte[]) packetContents.ToArray(typeof(byte)));
		}
		/// <summary>
		/// Decodes the misc-values reply field by field in the set-packet order. Each value is
		/// stored as it is read, so a failure midway keeps the fields already decoded and returns
		/// ParameterOutOfRange.
		/// </summary>
		public PacketError ParseReadMiscValuesPacket(byte[] incomingPacket)
		{
			byte[] myPacket;
            PacketError result = Packet.DewrapPacket(out myPacket, incomingPacket);
            if (result == PacketError.None)
            {
                try
                {
                    if ((myPacket[(int)PacketOffset.CommandPos] == CORE_COMMAND) && (myPacket[(int)PacketOffset.CommandPos + 1] == CORE_SUB_READ_MISC_VALUES))
                    {
                        int currentPos = (int)PacketOffset.BodyStartPos;
                        try
                        {
                            byte tByte;
                            float tFloat;

                            currentPos += Packet.DecodeFloat(out tFloat, myPacket, currentPos);
                            // A decimal point is accepted only if its invariant text is a stored
                            // entry in the lookup table; otherwise the current user value is kept.
                            if (DecimalPointsList.IsMachineReadablePresent(tFloat.ToString(CultureInfo.InvariantCulture)) == true)
                            {
                                m_decimalPoint[USRINDEX] = tFloat;
                            }

                            // The port byte is cast straight to the enum and is not checked
                            // against its members.
                            m_autoTransmitPort[USRINDEX] = (CoreAutoTransmitCommPort)myPacket[currentPos];
                            currentPos++;

                            currentPos += Packet.DecodeFloat(out tFloat, myPacket, currentPos);
                            // Set through the property, so a negative time throws; the catch below
                            // reports it as ParameterOutOfRange. The property also marks the
                            // object dirty.
                            this.AutoTransmitTime = tFloat;

                            int count = 0;
                            bool done = false;
                            // Reads index bytes until the terminator token or four entries. For
                            // example, bytes 0, 3, terminator set systems 0 and 3 and consume the
                            // terminator too. An index outside the array is skipped but still
                            // counts toward the four.
                            m_systemList = new bool[4];
                            while (!done)
                            {
                                if (myPacket[currentPos] != Packet.PacketEarlyTerminateToken)
                                {
                                    currentPos += Packet.DecodeByte(out tByte, myPacket[currentPos]);
                                    if (tByte >= 0 && tByte < m_systemList.GetLength(0))
                                        m_systemList[tByte] = true;
                                    count++;
                                    if (count >= m_systemList.GetLength(0))
                                    {
                                        done = true;
                                    }
                                }
                                else
                                {
                                    currentPos++;
                                    done = true;
                                }
                            }

                            count = 0;
                            done = false;
                            // Same terminator-or-four rule as the system list, applied to
                            // platforms.
                            m_platformList = new bool[4];
                            while (!done)
                            {
                                if (myPacket[currentPos] != Packet.PacketEarlyTerminateToken)
                                {
                                    currentPos += Packet.DecodeByte(out tByte, myPacket[currentPos]);
                                    if (tByte >= 0 && tByte < m_platformList.GetLength(0))
                                        m_platformList[tByte] = true;
                                    count++;
                                    if (count >= m_platformList.GetLength(0))
                                    {
                                        done = true;
                                    }
                                }
                                else
                                {
                                    currentPos++;
                                    done = true;
                                }
                            }

                            currentPos += Packet.DecodeFloat(out tFloat, myPacket, currentPos);
                            this.OffsetCorrectionTime = tFloat;

                            // The empty name tells listeners that more than one value may have
                            // changed.
                            OnDataChanged(new DataChangedEventArgs(""));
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
		#endregion
        #region Other Methods
        /// <summary>
        /// Does nothing unless a connected comm object is given. It then requests serial numbers,
        /// version numbers and board config in turn. Parse results are ignored, so a failed reply
        /// just leaves that part of the data as it was.
        /// </summary>
        public void GetBoardConfig(IIndicatorComm IndicatorComm)
		{
			IIndicatorComm comm = IndicatorComm;
			if ((comm != null) && (comm.IsConnected == true))
			{
				Encoding latin1 = Encoding.GetEncoding(1252);
                string buildString;
                byte[] receivedPacket;
                
                buildString = latin1.GetString(Core.BuildReadSerialNumbersPacket());
                receivedPacket = Packet.ConvertTo(comm.SendRawCommand(buildString, false, true));
                this.ParseReadSerialNumbersPacket(receivedPacket);

                buildString = latin1.GetString(Core.BuildReadVersionNumbersPacket());
                receivedPacket = Packet.ConvertTo(comm.SendRawCommand(buildString, false, true));
                this.ParseReadVersionNumbersPacket(receivedPacket);

                buildString = latin1.GetString(Core.BuildReadConfigPacket());                
                receivedPacket = Packet.ConvertTo(comm.SendRawCommand(buildString, false, true));
                this.ParseReadConfigPacket(receivedPacket);
            }
		}
		#endregion
		#endregion

		#region Public Properties
        /// <summary>
        /// Reads and writes the user slot only; the setter accepts any value and marks the property
        /// dirty.
        /// </summary>
        public float OffsetCorrectionTime
        {
            get { return m_offsetCorrectionTime[USRINDEX]; }
            set
            {
                m_offsetCorrectionTime[USRINDEX] = value;
                MarkAsDirty("OffsetCorrectionTime");
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later parses refill it.
        /// </summary>
        public ArrayList SerialNumbers
        {
            get { return m_serialNumbers; }
        }
            
        public ArrayList VersionNumbers
        {
            get { return m_versionNumbers; }
        }
            
        /// <summary>
        /// The display text comes from the lookup table. The setter maps display text back to
        /// stored text, which must parse as an invariant float.
        /// </summary>
        public string DecimalPoint
        {
            // The lookup key is the float's invariant text, as the setter parses it.
            get { return m_decimalPoints.GetHumanReadable(m_decimalPoint[USRINDEX].ToString(CultureInfo.InvariantCulture)); }
            set
            {
				m_decimalPoint[USRINDEX] = float.Parse(m_decimalPoints.GetMachineReadable(value), CultureInfo.InvariantCulture);
                MarkAsDirty("DecimalPoint");
            }
        }

        public TextList DecimalPointsList
        {
            get { return m_decimalPoints; }
        }

        /// <summary>
        /// Negative times throw before anything is stored; zero is accepted.
        /// </summary>
        public float AutoTransmitTime
        {
            get { return m_autoTransmitTime[USRINDEX]; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("AutoTransmitTime", value, "Value must be greater than zero.");
                }
                m_autoTransmitTime[USRINDEX] = value;
                MarkAsDirty("AutoTransmitTime");
            }
        }

        /// <summary>
        /// The lookup key is the enum's name text. The setter expects the stored text to be a
        /// CoreAutoTransmitCommPort member name or number.
        /// </summary>
        public string AutoTransmitPort
        {
            get { return m_autoTransmitPorts.GetHumanReadable(m_autoTransmitPort[USRINDEX].ToString()); }
            set
            {
                m_autoTransmitPort[(int)USRINDEX] = (CoreAutoTransmitCommPort)Enum.Parse(typeof(CoreAutoTransmitCommPort), m_autoTransmitPorts.GetMachineReadable(value));
                MarkAsDirty("AutoTransmitPort");
            }
        }

        public TextList AutoTransmitPortList
        {
            get { return m_autoTransmitPorts; }
        }

        /// <summary>
        /// Valid indices run from 0 to Indicator.MaxSystems - 1; anything else throws before the
        /// array is read.
        /// </summary>
        public bool getSystemAutoTransmit(int systemIndex)
        {
			if (systemIndex < 0 || systemIndex > Indicator.MaxSystems - 1)
			{
				throw new IndexOutOfRangeException("System index out of range.");
			}
            return m_systemList[systemIndex];
        }
        
        /// <summary>
        /// Same bounds as the getter; a valid write marks the object dirty under
        /// "SystemAutoTransmit".
        /// </summary>
        public void setSystemAutoTransmit(int systemIndex, bool value)
        {
			if (systemIndex < 0 || systemIndex > Indicator.MaxSystems - 1)
			{
				throw new IndexOutOfRangeException("System index out of range.");
			}
            m_systemList[systemIndex] = value;
            MarkAsDirty("SystemAutoTransmit");
        }

        /// <summary>
        /// Valid indices run from 0 to Indicator.MaxPlatforms - 1.
        /// </summary>
        public bool getPlatformAutoTransmit(int platformIndex)
        {
			if (platformIndex < 0 || platformIndex > Indicator.MaxPlatforms - 1)
			{
				throw new IndexOutOfRangeException("Platform index out of range.");
			}
            return m_platformList[platformIndex];
        }

        /// <summary>
        /// Same bounds as the getter; a valid write marks the object dirty under
        /// "PlatformAutoTransmit".
        /// </summary>
        public void setPlatformAutoTransmit(int platformIndex, bool value)
        {
			if (platformIndex < 0 || platformIndex > Indicator.MaxPlatforms - 1)
			{
				throw new IndexOutOfRangeException("Platform index out of range.");
			}
            m_platformList[platformIndex] = value;
            MarkAsDirty("PlatformAutoTransmit");
        }

        /// <summary>
        /// Returns the count from the last board-config reply, or 0 after ReloadDefaults; indices
        /// must fall within Indicator.MaxBoards.
        /// </summary>
        public byte getBoardCellCount(int boardIndex)
        {
			if (boardIndex < 0 || boardIndex > Indicator.MaxBoards - 1)
			{
				throw new IndexOutOfRangeException("Board index out of range.");
			}
			return m_boardCellCount[boardIndex];
        }
		#endregion
	}
}
