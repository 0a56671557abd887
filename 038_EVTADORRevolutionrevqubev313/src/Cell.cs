/*
 * Models one load cell as a configuration object that keeps each setting twice: a factory default
 * loaded from XML and a revised value the user edits. It moves the revised set to and from the
 * indicator as framed byte packets. The public properties read and write only the revised slot,
 * while ReloadDefaults and Import overwrite that slot wholesale. GetFromIndicator sends a packet
 * from BuildReadPacket, turns the reply back into bytes and hands it to ParseReadPacket, which
 * decodes the fields into a temporary cell and imports them here. BuildInitPacket and
 * ParseReadPacket must keep the same field order, and separate static helpers build and parse cell
 * status packets.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube.v313
{
    [Serializable]
    public class Cell : DataChildBase, IReloadDefaults, IChildPrint, ICloneable
    {
        #region Interface

        // properties
        
        public byte CellIndex
        {
            // Zero-based position on the board, fixed at construction and range-checked against
            // Indicator.MaxCellsPerBoard; the printed report adds 1 for display.
            get {return m_cellIndex;}
        }
        public byte BoardIndex
        {
            // Zero-based board number, fixed at construction and range-checked against
            // Indicator.MaxBoards.
            get { return m_boardIndex; }
        }
        public bool Enabled
        {
            get { return m_enabled[(int)DataSets.REVISED]; }
            // Enabled is revised data, but unlike the other setters it does not call MarkAsDirty,
            // so toggling it alone leaves the object's dirty state unchanged.
            set { m_enabled[(int)DataSets.REVISED] = value; }
        }
        public string Name
        {
            get { return m_name[(int)DataSets.REVISED]; }
            set
            {
                // A null value throws NullReferenceException here before the length check; the
                // 16-character limit is also the fixed width Packet.EncodeString is given when the
                // name is sent.
                if (value.Length > MAX_NAME_LENGTH)
                {
                    throw new PropertyException("String value too long.");
                }
                m_name[(int)DataSets.REVISED] = value;
                // Unlike the numeric setters, this passes the property name to MarkAsDirty.
                MarkAsDirty("Name");
            }
        }
        public string SerialNumber
        {
            get { return m_serialNumber[(int)DataSets.REVISED]; }
            set
            {
                // Same 16-character limit as Name, which is also the serial number's encoded width
                // in the init and read packets.
                if (value.Length > MAX_SERIALNUMBER_LENGTH)
                {
                    throw new PropertyException("String value too long.");
                }
                m_serialNumber[(int)DataSets.REVISED] = value;
                MarkAsDirty("SerialNumber");
            }
        }
        public float Capacity
        {
            get { return m_capacity[(int)DataSets.REVISED]; }
            set
            {
                // Only negative capacity is rejected; zero is accepted. ParseReadPacket relies on
                // this throw to report a negative received capacity as ParameterOutOfRange.
                if (value < 0)
                {
                    throw new PropertyException("Value out of range.");
                }
                m_capacity[(int)DataSets.REVISED] = value;
                MarkAsDirty();
            }
        }
        public float ZeroValue
        {
            get { return m_zeroValue[(int)DataSets.REVISED]; }
            set
            {                
                // This and the remaining calibration values are stored without any range check, so
                // negative values and NaN are accepted.
                m_zeroValue[(int)DataSets.REVISED] = value;
                MarkAsDirty();
            }
        }
        public float NormalizationValue
        {
            get { return m_normalizationValue[(int)DataSets.REVISED]; }
            set
            {
                m_normalizationValue[(int)DataSets.REVISED] = value;
                MarkAsDirty();
            }
        }
        public float FactorySensitivity
        {
            get { return m_factorySensitivity[(int)DataSets.REVISED]; }
            set
            {
                m_factorySensitivity[(int)DataSets.REVISED] = value;
                MarkAsDirty();
            }
        }
        public float MeasuredSensitivity
        {
            get { return m_measuredSensitivity[(int)DataSets.REVISED]; }
            set
            {
                m_measuredSensitivity[(int)DataSets.REVISED] = value;
                MarkAsDirty();
            }
        }
        public float CalibrationFactor
        {
            get { return m_calibrationFactor[(int)DataSets.REVISED]; }
            set
            {
                m_calibrationFactor[(int)DataSets.REVISED] = value;
                MarkAsDirty();
            }
        }
        public bool Used
        {
            // Used and Calibrated are single flags outside the default/revised pairs:
            // ReloadDefaults, Import and the packets never touch them, and setting them does not
            // mark the object dirty.
            get {return m_used; }
            set { m_used = value; }
        }
        public bool Calibrated
        {
            get { return m_calibrated; }
            set { m_calibrated = value; }
        }
        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Return the data necessary for reporting in the printable report.
        /// </summary>
        /// <param name="pc">the IPrintController in use to generate tokens for the current print format</param>
        /// <returns>the data as a formatted string</returns>
        String IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder retStr = new StringBuilder(MaxPrintLength);
            retStr.Append(pc.ElementToken); 
            retStr.Append("Load Cell");
            retStr.Append("\r\n");

            // A disabled cell contributes only the element token and the heading line, with no
            // field values.
            if (Enabled) 
            {
                retStr.Append("Cell Index: ");
                // Adjust 0-based cell index to 1-based for report readers
                retStr.Append((CellIndex + 1).ToString());
                retStr.Append("\r\n");
                retStr.Append("Board Index: ");
                // Adjust 0-based board index to 1-based for report readers
                retStr.Append((BoardIndex + 1).ToString());
                retStr.Append("\r\n");
                retStr.Append("Name: ");
                retStr.Append(Name.ToString());
                retStr.Append("\r\n");
                retStr.Append("Serial Number: ");
                retStr.Append(SerialNumber.ToString());
                retStr.Append("\r\n");
                retStr.Append("Capacity: ");
                retStr.Append(Capacity.ToString());
                retStr.Append("\r\n");
                retStr.Append("Zero Value: ");
                retStr.Append(ZeroValue.ToString());
                retStr.Append("\r\n");
                retStr.Append("Normalization Value: ");
                retStr.Append(NormalizationValue.ToString());
                retStr.Append("\r\n");
                retStr.Append("Factory Sensitivity: ");
                retStr.Append(FactorySensitivity.ToString());
                retStr.Append("\r\n");
                retStr.Append("Measured Sensitivity: ");
                retStr.Append(MeasuredSensitivity.ToString());
                retStr.Append("\r\n");
                retStr.Append("Single Cell Calibration Factor: ");
                retStr.Append(CalibrationFactor.ToString());
                // The blank line separates this cell's block from the next one in the collection
                // report.
                retStr.Append("\r\n\r\n");                                            
            }

            return retStr.ToString();            
        }

        #endregion
        
        #region IDataChildBase Members

        // Methods

        public void ReloadDefaults()
        {
            // Copies every default slot over its revised slot, including the name, whose default
            // the constructor builds from the board name and cell number.
            m_name[(int)DataSets.REVISED] = m_name[(int)DataSets.DEFAULT];
            m_serialNumber[(int)DataSets.REVISED] = m_serialNumber[(int)DataSets.DEFAULT];
            m_capacity[(int)DataSets.REVISED] = m_capacity[(int)DataSets.DEFAULT];
            m_zeroValue[(int)DataSets.REVISED] = m_zeroValue[(int)DataSets.DEFAULT];
            m_normalizationValue[(int)DataSets.REVISED] = m_normalizationValue[(int)DataSets.DEFAULT];
            m_factorySensitivity[(int)DataSets.REVISED] = m_factorySensitivity[(int)DataSets.DEFAULT];
            m_measuredSensitivity[(int)DataSets.REVISED] = m_measuredSensitivity[(int)DataSets.DEFAULT];
            m_calibrationFactor[(int)DataSets.REVISED] = m_calibrationFactor[(int)DataSets.DEFAULT];
            m_enabled[(int)DataSets.REVISED] = m_enabled[(int)DataSets.DEFAULT];
            // Marks dirty even when the revised values already equalled the defaults.
            MarkAsDirty();
        }

        public object Clone()
        {
            // Deep copy by a binary serialization round trip through an in-memory stream. Every
            // field and the base class state must be serializable, and m_calibrated, marked
            // NonSerialized, comes back false in the copy.
            Debug.WriteLine("Serializing " + Name);
            MemoryStream stream = new MemoryStream();
            BinaryFormatter f = new BinaryFormatter();
            f.Serialize(stream, this);
            stream.Position = 0;
            Cell returnValue = (Cell)f.Deserialize(stream);
            stream.Close();
            Debug.WriteLine("Cloned child: " + returnValue.Name);
            return returnValue;
        }

        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool returnValue = false;
            IIndicatorComm ic = IndicatorComm;
            // SendRawCommand takes a string, so the packet bytes are turned into text with the
            // Windows-1252 code page; the reply is turned back into bytes with Packet.ConvertTo.
            String cmd = Encoding.GetEncoding(1252).GetString(
                BuildReadPacket(this.CellIndex, this.BoardIndex));
            String result = ic.SendRawCommand(cmd, false, true);
            // An empty reply counts as failure without parsing; otherwise success requires
            // ParseReadPacket to return NoError, and only then has this cell's revised data been
            // replaced.
            if (result.Length > 0)
            {
                byte[] packet = Packet.ConvertTo(result);
                PacketError parseError = ParseReadPacket(packet);
                if (parseError == PacketError.NoError)
                {
                    returnValue= true;
                }
            }
            return returnValue;
        }

        public void Import(Cell newCell)
        {
            // Overwrites only the revised slots with the other cell's current values; this cell's
            // defaults, indices, Used and Calibrated stay as they were. The arrays are assigned
            // directly, so the setters' length and range checks and their individual dirty marking
            // are bypassed.
            m_name[(int)DataSets.REVISED]=newCell.Name;
            m_serialNumber[(int)DataSets.REVISED] = newCell.SerialNumber;
            m_capacity[(int)DataSets.REVISED] = newCell.Capacity;
            m_zeroValue[(int)DataSets.REVISED] = newCell.ZeroValue;
            m_normalizationValue[(int)DataSets.REVISED] = newCell.NormalizationValue;
            m_factorySensitivity[(int)DataSets.REVISED] = newCell.FactorySensitivity;
            m_measuredSensitivity[(int)DataSets.REVISED] = newCell.MeasuredSensitivity;
            m_calibrationFactor[(int)DataSets.REVISED] = newCell.CalibrationFactor;
            m_enabled[(int)DataSets.REVISED] = newCell.Enabled;
            MarkAsDirty();
        }

        #endregion
               
        #region CommandMaps

        /// <summary>
        /// Packs both indices into one byte, with the board index from bit 3 up and the cell index
        /// in bits 0 to 2, then passes it through Packet.EncodeByte. Example: cell 2 on board 1
        /// gives (1 &lt;&lt; 3) | 2 = 0x0A. A cell index above 7 would spill into the board bits.
        /// </summary>
        public static byte EncodedCellNumber(byte cellIndex, byte boardIndex)
        {
            byte b = (byte)(boardIndex << 3);
            b |= cellIndex;
            byte returnValue;
            Packet.EncodeByte(out returnValue, b);
            return returnValue;
        }

        public static void DecodeCellNumber(byte encodedByte, out byte cellIndex, out byte boardIndex)
        {
            // Low three bits give the cell index and the next three the board index, so only
            // indices 0 to 7 come back and bits 6 and 7 are dropped. Example: 0x0A gives cell 2,
            // board 1.
            cellIndex = (byte)(encodedByte & 0x07);
            encodedByte >>= 3;
            boardIndex = (byte)(encodedByte & 0x07);
        }

        #endregion

        #region CommandBuilders

        /// <summary>
        /// Payload before framing: command 0x61, subcommand 0x81, encoded cell number, name and
        /// serial number at a fixed width of 16 each, then six floats. The float order is capacity,
        /// zero, normalization, factory sensitivity, measured sensitivity and calibration factor.
        /// Only revised values are sent, and Enabled is not part of the packet.
        /// </summary>
        public override byte[] BuildInitPacket()
        {
            // build a byte buffer containing our data
            ArrayList packetData = new ArrayList();
            // Cell command and subcommand bytes
            packetData.Add(CELL_COMMAND);
            packetData.Add(INIT_SUBCOMMAND);
            // convert our cell number into a byte array
            packetData.Add(Cell.EncodedCellNumber(m_cellIndex, m_boardIndex));
            byte[] bytes;
            // convert our name to a byte array
            Packet.EncodeString(out bytes, m_name[(int)DataSets.REVISED], MAX_NAME_LENGTH);
            Packet.CopyPacketData(packetData, bytes);
            // convert our serial number to a byte array
            Packet.EncodeString(out bytes, m_serialNumber[(int)DataSets.REVISED], MAX_SERIALNUMBER_LENGTH);
            Packet.CopyPacketData(packetData, bytes);
            // convert the capacity to a byte array
            Packet.EncodeFloat(out bytes, m_capacity[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert the zero value to a byte array
            Packet.EncodeFloat(out bytes, m_zeroValue[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert the normalization value to a byte array
            Packet.EncodeFloat(out bytes, m_normalizationValue[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert the factory sensitivity to a byte array
            Packet.EncodeFloat(out bytes, m_factorySensitivity[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert the measured sensitivity to a byte array
            Packet.EncodeFloat(out bytes, m_measuredSensitivity[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert calibration factor to a byte array 
            Packet.EncodeFloat(out bytes, m_calibrationFactor[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // wrap our packet data inside frame bytes
            return Packet.WrapPacket((byte[])packetData.ToArray(typeof(byte)));
        }

        /// <summary>
        /// A read request carries just the three header bytes; the cell number is packed inline
        /// with the same bit layout as EncodedCellNumber.
        /// </summary>
        public static byte[] BuildReadPacket(byte cellIndex, byte boardIndex)
        {
            ArrayList packetData = new ArrayList();
            packetData.Add(CELL_COMMAND);
            packetData.Add(READ_SUBCOMMAND);
            byte b = (byte)(boardIndex << 3);
            b |= cellIndex;
            byte encodeVal;
            Packet.EncodeByte(out encodeVal, b);
            packetData.Add(encodeVal);
            return Packet.WrapPacket((byte[])packetData.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Produces a framed packet shaped like a read reply for this cell, identical to the init
        /// packet except for the read subcommand, so it can be fed to ParseReadPacket. Any change
        /// to the field order must be made here, in BuildInitPacket and in ParseReadPacket
        /// together.
        /// </summary>
        public byte[] TEST_CreateReceivedReadPacket()
        {
            // build a byte buffer containing our data
            ArrayList packetData = new ArrayList();
            // Cell command and subcommand bytes
            packetData.Add(CELL_COMMAND);
            packetData.Add(READ_SUBCOMMAND);
            // convert our cell number into a byte array
            packetData.Add(Cell.EncodedCellNumber(m_cellIndex, m_boardIndex));
            byte[] bytes;
            // convert our name to a byte array
            Packet.EncodeString(out bytes, m_name[(int)DataSets.REVISED], MAX_NAME_LENGTH);
            Packet.CopyPacketData(packetData, bytes);
            // convert our serial number to a byte array
            Packet.EncodeString(out bytes, m_serialNumber[(int)DataSets.REVISED], MAX_SERIALNUMBER_LENGTH);
            Packet.CopyPacketData(packetData, bytes);
            // convert the capacity to a byte array
            Packet.EncodeFloat(out bytes, m_capacity[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert the zero value to a byte array
            Packet.EncodeFloat(out bytes, m_zeroValue[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert the normalization value to a byte array
            Packet.EncodeFloat(out bytes, m_normalizationValue[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert the factory sensitivity to a byte array
            Packet.EncodeFloat(out bytes, m_factorySensitivity[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert the measured sensitivity to a byte array
            Packet.EncodeFloat(out bytes, m_measuredSensitivity[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // convert calibration factor to a byte array 
            Packet.EncodeFloat(out bytes, m_calibrationFactor[(int)DataSets.REVISED]);
            Packet.CopyPacketData(packetData, bytes);
            // wrap our packet data inside frame bytes
            return Packet.WrapPacket((byte[])packetData.ToArray(typeof(byte)));
        }

        #endregion

        #region CommandParsers

        /// <summary>
        /// Returns the DewrapPacket error unchanged if unframing fails. Otherwise it requires the
        /// cell command in byte 0 and the read subcommand in byte 1, returning BadCommand if either
        /// differs. It then decodes fields from offset 3 in the order BuildInitPacket writes them.
        /// </summary>
        public PacketError ParseReadPacket(byte[] incomingPacket)
        {
            Cell newCell = null;
            PacketError ackError;
            byte[] packetData;
            ackError = Packet.DewrapPacket(out packetData, incomingPacket);
            if (ackError == PacketError.NoError)
            {
                try
                {
                    // A payload too short for the three header bytes throws here and is reported
                    // as MalformedPacket by the outer catch.
                    if (packetData[0] == CELL_COMMAND)
                    {
                        if (packetData[1] == READ_SUBCOMMAND)
                        {
                            byte receivedCellIndex = 0;
                            byte receivedBoardIndex = 0;
                            DecodeCellNumber(packetData[2], out receivedCellIndex, out receivedBoardIndex);

                            int bytesread = 3;
                            try
                            {
                                // Decoding goes into a fresh cell so the property setters validate
                                // each value. An over-long name or serial, a negative capacity, or
                                // a payload that ends early throws and becomes
                                // ParameterOutOfRange, and Import never runs, so this cell stays
                                // untouched.
                                newCell = new Cell(receivedCellIndex, receivedBoardIndex, Indicator.getDefaultsXMLDoc());
                                string s;
                                // Each Decode call returns the number of bytes it consumed, which
                                // moves bytesread on to the next field.
                                bytesread += Packet.DecodeString(out s, packetData, bytesread, Cell.MAX_NAME_LENGTH);
                                newCell.Name = s;
                                bytesread += Packet.DecodeString(out s, packetData, bytesread, Cell.MAX_SERIALNUMBER_LENGTH);
                                newCell.SerialNumber = s;
                                float f;
                                bytesread += Packet.DecodeFloat(out f, packetData, bytesread);
                                newCell.Capacity = f;
                                bytesread += Packet.DecodeFloat(out f, packetData, bytesread);
                                newCell.ZeroValue = f;
                                bytesread += Packet.DecodeFloat(out f, packetData, bytesread);
                                newCell.NormalizationValue = f;
                                bytesread += Packet.DecodeFloat(out f, packetData, bytesread);
                                newCell.FactorySensitivity = f;
                                bytesread += Packet.DecodeFloat(out f, packetData, bytesread);
                                newCell.MeasuredSensitivity = f;
                                bytesread += Packet.DecodeFloat(out f, packetData, bytesread);
                                newCell.CalibrationFactor = f;
                                // A cell read back from the indicator is marked enabled whatever
                                // its previous state.
                                newCell.Enabled = true;
                                // The received indices only go into the temporary cell; Import
                                // does not copy them, so the values land in this instance whatever
                                // indices the reply carried.
                                this.Import(newCell);
                            }
                            catch
                            {
                                ackError = PacketError.ParameterOutOfRange;
                            }
                        }
                        else
                        {
                            ackError = PacketError.BadCommand;
                        }
                    }
                    else
                    {
                        ackError = PacketError.BadCommand;
                    }
                }
                catch
                {
                    ackError = PacketError.MalformedPacket;
                }
            }
            return ackError;
        }

        #endregion

        #region CellStatus
        /// <summary>
        /// Request layout: command, status subcommand 0x82, encoded cell number, and one format
        /// byte mapped from the enum to 0x80 through 0x83. Any format outside the four listed cases
        /// throws ApplicationException before anything is framed.
        /// </summary>
        public static byte[] BuildCellStatusPacket(CellStatusFormat format, byte cellIndex, byte boardIndex)
        {
            ArrayList packetData = new ArrayList();
            packetData.Add(CELL_COMMAND);
            packetData.Add(STATUS_SUBCOMMAND);
            packetData.Add(Cell.EncodedCellNumber(cellIndex, boardIndex));
            switch (format)
            {                
                case CellStatusFormat.ADCount:
                    packetData.Add(STATUS_FORMAT_ADCOUNTS);
                    break;
                case CellStatusFormat.RawMilliVoltReading:
                    packetData.Add(STATUS_FORMAT_RAWMV);
                    break;
                case CellStatusFormat.CorrectedMilliVoltReading:
                    packetData.Add(STATUS_FORMAT_CORRECTEDMV);
                    break;
                case CellStatusFormat.WeightReading:
                    packetData.Add(STATUS_FORMAT_WEIGHT);
                    break;
                default:
                    throw new ApplicationException("Invalid CellStatusFormats selection!");
            }
            return Packet.WrapPacket((byte[])packetData.ToArray(typeof(byte)));
        }

        public static PacketError ParseCellStatusPacket(byte[] incomingPacket,
            out float cellValue, out byte cellIndex, out byte boardIndex, out CellStatusFormat format, out CellStatusFlag status)
        {
            // The out values start at cell 0, board 0, ADCount, NoError and 0 and are copied out
            // only at the end, so every out parameter is set even when the packet is rejected.
            // Callers must check the returned error before using them.
            byte outCellIndex = 0;
            byte outBoardIndex = 0;
            CellStatusFlag outStatus = CellStatusFlag.NoError;
            CellStatusFormat outFormat = CellStatusFormat.ADCount;
            float outCellValue = 0;

            byte[] packetData;
            PacketError ackError = Packet.DewrapPacket(out packetData, incomingPacket);
            if (ackError == PacketError.NoError)
            {
                try
                {
                    if (packetData[0] == CELL_COMMAND)
                    {
                        if (packetData[1] == STATUS_SUBCOMMAND)
                        {
                            DecodeCellNumber(packetData[2], out outCellIndex, out outBoardIndex);
                            int bytesread = 3;
                            try
                            {
                                byte b;
                                // After the cell byte come the format byte, a status flag carried
                                // in 14 bits, and the float value. Fields decoded before a failure
                                // keep their values in the out parameters.
                                bytesread += Packet.DecodeByte(out b, packetData[bytesread]);
                                outFormat = (CellStatusFormat)b;

                                float f;
                                short s;
                                bytesread += Packet.Decode14Bits(out s, packetData, bytesread);
                                outStatus = (CellStatusFlag)s;
                                bytesread += Packet.DecodeFloat(out f, packetData, bytesread);
                                outCellValue = f;
                            }
                            catch
                            {
                                ackError = PacketError.ParameterOutOfRange;
                            }
                        }
                        else
                        {
                            ackError = PacketError.BadCommand;
                        }
                    }
                    else
                    {
                        ackError = PacketError.BadCommand;
                    }
                }
                catch
                {
                    ackError = PacketError.MalformedPacket;
                }
            }
            cellIndex = outCellIndex;
            boardIndex = outBoardIndex;
            cellValue = outCellValue;
            format = outFormat;
            status = outStatus;
            return ackError;
        }
        #endregion

        #region private constants, types, and data

        /// <summary>
        /// XPath of the cells' dataset element in the defaults XML, handed to the base constructor.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Cell']";

        private const int DEFINDEX = 0;
        private const int USRINDEX = 1;
        /// <summary>
        /// Every setting array below has two slots indexed by this enum. DEFAULT holds the factory
        /// values read from XML, and REVISED holds the values the properties expose and the packets
        /// send.
        /// </summary>
        private enum DataSets { DEFAULT = DEFINDEX, REVISED = USRINDEX }

        /// <summary>
        /// Fixed widths for name and serial number, enforced by the setters and used as the encoded
        /// string widths in the packets.
        /// </summary>
        private const int MAX_NAME_LENGTH = 16;
        private const int MAX_SERIALNUMBER_LENGTH = 16;

        /// <summary>
        /// 0x61 marks cell packets, and the subcommand byte selects read, init or status.
        /// </summary>
        private const byte CELL_COMMAND = 0x61;
        private const byte READ_SUBCOMMAND = 0x80;
        private const byte INIT_SUBCOMMAND = 0x81;
        private const byte STATUS_SUBCOMMAND = 0x82;

        /// <summary>
        /// Format codes sent in status requests, one per CellStatusFormat case handled by
        /// BuildCellStatusPacket.
        /// </summary>
        private const byte STATUS_FORMAT_ADCOUNTS = 0x80;
        private const byte STATUS_FORMAT_RAWMV = 0x81;
        private const byte STATUS_FORMAT_CORRECTEDMV = 0x82;
        private const byte STATUS_FORMAT_WEIGHT = 0x83;

        // an index for where to find the cell on the board
        private byte m_cellIndex;

        // an index for which board the cell exists upon
        private byte m_boardIndex;

        // true if the cell will be configured and sent to Indicator.
        private bool m_used;       

        // true if the cell has been calibrated.
        [NonSerialized]
        private bool m_calibrated;

        private String[] m_name = new String[2];
        private String[] m_serialNumber = new String[2];
        private float[] m_capacity = new float[2];
        private float[] m_zeroValue = new float[2];
        private float[] m_normalizationValue = new float[2];
        private float[] m_factorySensitivity = new float[2];
        private float[] m_measuredSensitivity = new float[2];
        private float[] m_calibrationFactor = new float[2];
        private bool[] m_enabled = new bool[2];
        #endregion

        #region Constructors

        public Cell(byte cellIndex, byte boardIndex, XmlDocument xmlDoc)
            : base(xmlDoc,XPATH)
        {
            // Upper bounds come from Indicator.MaxCellsPerBoard and Indicator.MaxBoards; an index
            // out of range throws before any field is set.
            if ( cellIndex < 0 || cellIndex > Indicator.MaxCellsPerBoard - 1)
            {
                throw new IndexOutOfRangeException("Cell Index out of range");
            }
            
            if ( boardIndex < 0 || boardIndex > Indicator.MaxBoards - 1)
            {
                throw new IndexOutOfRangeException("Board Index out of range");
            }

            m_cellIndex = cellIndex;
            m_boardIndex = boardIndex;

            // The default name is the board name followed by the 1-based cell number, so cell
            // index 2 gets the suffix 3. Copying it into the revised slot gives Name a value from
            // the start, and LoadFactoryDefaults supplies no name of its own.
            m_name[DEFINDEX] = Indicator.getBoardName(m_boardIndex) + (m_cellIndex + 1).ToString();
            m_name[USRINDEX] = m_name[DEFINDEX];
        }

        #endregion // Constructors

        #region Protected DataChildBase
        /// <summary>
        /// Plain-text dump of the revised settings, one "Label:value" line each. Unlike the printed
        /// report it keeps the 0-based indices, includes Enabled, and is written whether or not the
        /// cell is enabled.
        /// </summary>
        protected internal override String GetConfigData()
        {
            StringBuilder configData = new StringBuilder(100);
	        configData.Append("Cell Index:" + CellIndex.ToString() + "\r\n");
	        configData.Append("Board Index:" + BoardIndex.ToString() + "\r\n");
	        configData.Append("Name:" + Name + "\r\n");
	        configData.Append("Serial Number:" + SerialNumber + "\r\n");
	        configData.Append("Capacity:" + Capacity.ToString() + "\r\n");
	        configData.Append("Zero Value:" + ZeroValue.ToString() + "\r\n");
	        configData.Append("Normalization Value:" + NormalizationValue.ToString() + "\r\n");
	        configData.Append("Factory Sensitivity:" + FactorySensitivity.ToString() + "\r\n");
	        configData.Append("Measured Sensitivity:" + MeasuredSensitivity.ToString() + "\r\n");
	        configData.Append("Single Cell Calibration Factor:" + CalibrationFactor.ToString() + "\r\n");
	        configData.Append("Enabled:" + Enabled.ToString() + "\r\n");
            return configData.ToString();
        }
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // does nothing
        }
        protected internal override String ObjectName()
        {
            // Returns the current revised name, so a renamed cell reports its new name.
            return Name;
        }
        /// <summary>
        /// Fills the DEFAULT slots from the XML defaults, parsing numbers with the invariant
        /// culture so the decimal separator is read the same under any system locale. It then
        /// copies them into the revised slots and clears the dirty flag that ReloadDefaults set.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_serialNumber[DEFINDEX]=GetDefaultValue("SERIALNUMBER");
                m_capacity[DEFINDEX]= float.Parse(GetDefaultValue("CAPACITY"),
                    CultureInfo.InvariantCulture);
                m_zeroValue[DEFINDEX]= float.Parse(GetDefaultValue("ZEROVALUE"),
                    CultureInfo.InvariantCulture);
                m_normalizationValue[DEFINDEX]= float.Parse(GetDefaultValue("NORMALIZATIONVALUE"),
                    CultureInfo.InvariantCulture);
                m_factorySensitivity[DEFINDEX]= float.Parse(GetDefaultValue("FACTORYSENSETIVITY"),
                    CultureInfo.InvariantCulture);
                m_measuredSensitivity[DEFINDEX]= float.Parse(GetDefaultValue("MEASUREDSENSITIVITY"),
                    CultureInfo.InvariantCulture);
                m_calibrationFactor[DEFINDEX] = float.Parse(GetDefaultValue("CALIBRATIONFACTOR"),
                    CultureInfo.InvariantCulture);
                m_enabled[DEFINDEX] = Boolean.Parse(GetDefaultValue("ENABLED"));

                ReloadDefaults();
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                // Any lookup or parse failure is only traced. Values read before it keep their new
                // defaults, later ones are not updated, and ReloadDefaults and MarkAsNotDirty are
                // skipped.
                Trace.WriteLine(ex.ToString());
            }
        }
        #endregion
    }

}
