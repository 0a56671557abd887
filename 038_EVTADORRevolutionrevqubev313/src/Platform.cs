using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// Encapsulates an cyleDex platform
	/// </summary>
	[Serializable]
	public class Platform : DataChildBase, IReloadDefaults, ICloneable, IChildPrint
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Platform']";
		private const int DEFINDEX = 0;
		/// <summary>
		/// Every setting is a two-slot array: slot 0 holds factory defaults from the XML and slot 1
		/// the user's working value, which is what every property reads, writes, prints and sends.
		/// </summary>
		private const int USRINDEX = 1;

		private const int MAX_NAME_LENGTH = 32;
		private const int MAX_ASSIGNED_CELLS = 16;

		private const byte PLATFORM_COMMAND		= 0x62;
		private const byte READ_CONFIG			= 0x80;
		private const byte WRITE_CONFIG			= 0x81;
		private const byte READ_STATUS          = 0x82;
		private const byte NORMALIZE			= 0x83;

		
		private byte[]					m_PlatformNumber = new byte[2];
		private CellCollection			m_cells;
		/// <summary>
		/// Name, cells and settings keep the same default/user slot pairing as the platform number
		/// above.
		/// </summary>
		private string[]				m_Name = new string[2];
		/// <summary>
		/// The user slot's cells are kept packed at the front, so the first null marks the end of
		/// the list; counting, printing and packet building all stop there.
		/// </summary>
		private Cell[][]				m_AssignedCells = new Cell[2][];
		private PlatformSectionType[]	m_SectionType = new PlatformSectionType[2];
		private float[]					m_Capacity = new float[2];
		private byte[]					m_Averaging = new byte[2];
		private float[]					m_FilterDeact = new float[2];

		private float[]					m_DecimalPoint = new float[2];
		private float[]					m_stabilityValue = new float[2];
		private TextList				m_decimalPoints;
		private TextList				m_sectionTypes;

		/// <summary>
		/// Not serialized, so it never survives Clone; it is also never part of a packet.
		/// </summary>
		[NonSerialized]
		private bool m_Calibrated;

		/// <summary>
		/// Initializes an empty platform collection
		/// </summary>
		/// <param name="PlatformNbr">The platform number</param>
		/// <param name="xmlDoc">The XMLDocument encapsulating this element</param>
		/// <param name="cells">The cell collection.</param>
		public Platform(byte PlatformNbr, XmlDocument xmlDoc, CellCollection cells) : base (xmlDoc, XPATH)
		{
			if ((PlatformNbr >= 0) && (PlatformNbr <= Indicator.MaxPlatforms))
			{
				m_PlatformNumber[USRINDEX] = PlatformNbr;
				m_PlatformNumber[DEFINDEX] = PlatformNbr;
			}
			else
			{
				throw new System.ApplicationException("Platform Number out of range");
			}
			LoadLists(xmlDoc);
			m_cells = cells;

			// Platform numbers are zero-based internally but shown one-based, e.g. number 0
			// becomes "Platform 1".
			m_Name[DEFINDEX] = "Platform " + (PlatformNumber+1);
			m_Name[USRINDEX] = m_Name[DEFINDEX];
		}

		/// <summary>
		/// Get the name of the platform
		/// </summary>
		/// <returns></returns>
		protected internal override string ObjectName()
		{
			return Name;
		}

		/// <summary>
		/// Return the ANSI text representation of the platform
		/// </summary>
		/// <returns></returns>
		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder(100);
			byte cni;

			// platform number
			sb.Append("Platform Number: "+(PlatformNumber+1)+"\r\n");
			// name
			sb.Append("Name: "+Name.ToString()+"\r\n");
			// assigned load cells
			sb.Append("Load Cells: ");
			// Stops at the first empty slot; each cell is written as its encoded cell number
			// followed by a comma, so the line ends with a trailing comma.
			int index = 0;
			Cell cell = m_AssignedCells[USRINDEX][index];
			while ( (cell != null) && (index < MAX_ASSIGNED_CELLS) )
			{
				cni = Cell.EncodedCellNumber(cell.CellIndex, cell.BoardIndex);
				sb.Append(cni+",");
				if (++index < MAX_ASSIGNED_CELLS)
				{
					cell = m_AssignedCells[USRINDEX][index];
				}
			}
			sb.Append("\r\n");

			sb.Append("Section Type: "+SectionType+"\r\n");
			sb.Append("Capacity: "+Capacity.ToString()+"\r\n");
			sb.Append("Averaging: "+AveragingValue.ToString()+"\r\n");
			sb.Append("Filter Deactivation: "+FilterDeactValue.ToString()+"\r\n");
			sb.Append("Decimal Point: " + DecimalPoint + "\r\n");
			sb.Append("Stability Value: " + StabilityValue + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Create any child objects specific to this instance
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			m_AssignedCells[USRINDEX] = new Cell[MAX_ASSIGNED_CELLS];
			m_AssignedCells[DEFINDEX] = new Cell[MAX_ASSIGNED_CELLS];
		}

		/// <summary>
		/// Initialize factory settings
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				for (int i=0; i<MAX_ASSIGNED_CELLS; i++)
				{
					m_AssignedCells[DEFINDEX][i] = null;
				}

				m_SectionType[DEFINDEX] = (PlatformSectionType)Enum.Parse(typeof(PlatformSectionType), GetDefaultValue("SECTIONTYPE"));
				// The invariant culture makes the XML parse with '.' as the decimal separator,
				// whatever the machine's locale is.
				m_Capacity[DEFINDEX] = float.Parse(GetDefaultValue("CAPACITY"), CultureInfo.InvariantCulture);
				m_Averaging[DEFINDEX] = byte.Parse(GetDefaultValue("AVERAGINGVALUE"), CultureInfo.InvariantCulture);
				m_FilterDeact[DEFINDEX]	= float.Parse(GetDefaultValue("FILTERDEACTIVATION"), CultureInfo.InvariantCulture);
				m_DecimalPoint[DEFINDEX] = float.Parse(GetDefaultValue("DECIMALPOINT"), CultureInfo.InvariantCulture);
				m_stabilityValue[DEFINDEX] = float.Parse(GetDefaultValue("STABILITYVALUE"), CultureInfo.InvariantCulture);
				// ReloadDefaults marks the object dirty, so the flag is cleared right after,
				// leaving a freshly loaded platform counted as unchanged.
				ReloadDefaults();
				MarkAsNotDirty();
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Populate all TextList objects from the specified branch element of the 
		/// supplied XML document object.
		/// </summary>
		/// <param name="xmlDoc"></param>
		private void LoadLists(XmlDocument xmlDoc)
		{
			try
			{
				m_decimalPoints = new TextList(GetHRValue("DECIMALPOINT"), GetMRValue("DECIMALPOINT"));
				m_sectionTypes = new TextList(GetHRValue("SECTIONTYPE"), GetMRValue("SECTIONTYPE"));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Gets the print text for this object.
		/// </summary>
		/// <param name="pc">The print controller to be used.</param>
		/// <returns></returns>
		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.ElementToken);
			sb.Append("Platform #"+(PlatformNumber+1));
			sb.Append("\r\n");

			sb.Append("Name: ");
			sb.Append(Name);
			sb.Append("\r\n");

			sb.Append("Assigned Load Cells:\r\n");
			for (int i=0; i < m_AssignedCells[USRINDEX].GetLength(0); i++)
			{
				if (m_AssignedCells[USRINDEX][i] != null)
				{
					sb.Append("\t" + m_AssignedCells[USRINDEX][i].Name);
					sb.Append("\r\n");
				}
			}
			sb.Append("\r\n");

			sb.Append("Section Type: ");
			sb.Append(SectionType);
			sb.Append("\r\n");

			sb.Append("Capacity: ");
			sb.Append(Capacity);
			sb.Append("\r\n");

			sb.Append("Averaging Value: ");
			sb.Append(AveragingValue);
			sb.Append("\r\n");

			sb.Append("Filter Deactivation Value: ");
			sb.Append(FilterDeactValue);
			sb.Append("\r\n");

			sb.Append("Decimal Point: ");
			sb.Append(DecimalPoint);
			sb.Append("\r\n");

			sb.Append("Stability Value: ");
			sb.Append(StabilityValue);
			sb.Append("\r\n");

			sb.Append("\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Refresh local properties from the XMLDocument
		/// </summary>
		public void ReloadDefaults()
		{
			m_PlatformNumber[USRINDEX] = m_PlatformNumber[DEFINDEX];
			m_Name[USRINDEX] = m_Name[DEFINDEX];
			// Copies the cell references themselves; both slots then point at the same Cell
			// objects.
			for (int i=0; i<m_AssignedCells[USRINDEX].GetLength(0); i++)
			{
				m_AssignedCells[USRINDEX][i] = m_AssignedCells[DEFINDEX][i];
			}
			m_SectionType[USRINDEX] = m_SectionType[DEFINDEX];
			m_Capacity[USRINDEX] = m_Capacity[DEFINDEX];
			m_Averaging[USRINDEX] = m_Averaging[DEFINDEX];
			m_FilterDeact[USRINDEX] = m_FilterDeact[DEFINDEX];
			m_DecimalPoint[USRINDEX] = m_DecimalPoint[DEFINDEX];
			m_stabilityValue[USRINDEX] = m_stabilityValue[DEFINDEX];
			MarkAsDirty();
		}

		/// <summary>
		/// Add or assign another Platform
		/// </summary>
		/// <param name="newPF"></param>
		public void Import(Platform newPF)
		{
			// Setting through the properties keeps their rules: the name is cut to 32 characters,
			// and text-list values are converted back to machine form.
			Name = newPF.Name;
			// Copies exactly MaxCellsPerPlatform entries, so the source array must hold at least
			// that many.
			Array.Copy(newPF.LoadCells, 0, m_AssignedCells[USRINDEX], 0, Indicator.MaxCellsPerPlatform);
			SectionType = newPF.SectionType;
			Capacity = newPF.Capacity;
			AveragingValue = newPF.AveragingValue;
			FilterDeactValue = newPF.FilterDeactValue;
			DecimalPoint = newPF.DecimalPoint;
			StabilityValue = newPF.StabilityValue;
			MarkAsDirty();
		}


		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Deep copy through binary serialization; every referenced object, including the cells
			// and text lists, must be serializable, and Calibrated comes back false because it is
			// not serialized.
			MemoryStream stream = new MemoryStream();
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(stream, this);
			stream.Position = 0;
			Platform obj = (Platform)bf.Deserialize(stream);
			stream.Close();
			return obj;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			bool retVal = false;

			Platform pf = obj as Platform;
			if (pf != null)
			{
				if ( (pf.PlatformNumber == PlatformNumber) &&
							(pf.Name == Name) &&
							(pf.Capacity == Capacity) &&
							(pf.AveragingValue == AveragingValue) &&
							(pf.FilterDeactValue == FilterDeactValue) &&
							(pf.DecimalPoint == DecimalPoint) &&
							(pf.SectionType == SectionType) &&
							(pf.StabilityValue == StabilityValue) &&
							SameCells(pf.LoadCells, LoadCells) )
				{
					retVal = true;
				}
			}
			
			return retVal;
		}

		private static bool SameCells(Cell[] a, Cell[] b)
		{
			if (a.Length != b.Length)
			{
				return false;
			}
			for (int i=0; i<a.Length; i++)
			{
				if ((a[i] == null) || (b[i] == null))
				{
					if ((a[i] != null) || (b[i] != null))
					{
						return false;
					}
				}
				else if ((a[i].CellIndex != b[i].CellIndex) || (a[i].BoardIndex != b[i].BoardIndex))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Get the hashcode for this instance
		/// </summary>
		/// <returns>the hashcode</returns>
		public override int GetHashCode()
		{
			return (m_PlatformNumber[USRINDEX].GetHashCode() ^
					m_Name[USRINDEX].GetHashCode() ^
					m_Capacity[USRINDEX].GetHashCode() ^
					m_Averaging[USRINDEX].GetHashCode() ^
					m_FilterDeact[USRINDEX].GetHashCode() ^
					m_stabilityValue[USRINDEX].GetHashCode() ^
					m_DecimalPoint[USRINDEX].GetHashCode());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <returns></returns>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool retVal = false;
			IIndicatorComm comm = IndicatorComm;
			// Code page 1252 turns each packet byte into one character for the string-based send
			// call.
			string packet = Encoding.GetEncoding(1252).GetString(BuildReadPacket(PlatformNumber));
			string response = comm.SendRawCommand(packet, false, true);


			// An empty response counts as a failed read, and this platform is left unchanged.
			if (response.Length > 0)
			{
				if ( ParseReadPacket(Packet.ConvertTo(response)) == PacketError.None )
				{
					retVal = true;
				}
			}
			return retVal;
		}


		/// <summary>
		/// Assigns a Cell object to this platform.
		/// </summary>
		/// <param name="loadCell">The Cell object to add.</param>
		/// <returns>true if the cell was added.</returns>
		public bool AddLoadCell(Cell loadCell)
		{
			bool retVal = false;
			int i=0;

			// Fills the first empty slot; returns false when all slots are taken.
			while ( (i < m_AssignedCells[USRINDEX].GetLength(0)) &&
				(m_AssignedCells[USRINDEX][i] != null) )
			{
				i++;
			}

			if (i < m_AssignedCells[USRINDEX].GetLength(0))
			{
				m_AssignedCells[USRINDEX][i] = loadCell;
				retVal = true;
				MarkAsDirty("Assigned Load Cells");
			}

			return retVal;
		}

		/// <summary>
		/// Removes a Cell object from this platform.
		/// </summary>
		/// <param name="delCell"></param>
		/// <returns></returns>
		public bool RemoveLoadCell(Cell delCell)
		{
			bool retVal = false;
			int i=0;

			// A null argument matches the first empty slot, so the method then returns true
			// without removing anything.
			while ( (i < m_AssignedCells[USRINDEX].GetLength(0)) && (m_AssignedCells[USRINDEX][i] != delCell) )
			{
				i++;
			}

			if (i < m_AssignedCells[USRINDEX].GetLength(0))
			{
				try
				{
					m_AssignedCells[USRINDEX][i] = null;
					retVal = true;
					int j = i;
					// Shifts the run of cells that follows the removed one left by one place, so
					// the list stays packed. Example: removing B from [A,B,C,null] leaves
					// [A,C,null,null].
					for (i = i+1; (i < m_AssignedCells[USRINDEX].GetLength(0)) && (m_AssignedCells[USRINDEX][i] != null); i++)
					{
						if (m_AssignedCells[USRINDEX][i] != null)
						{
							m_AssignedCells[USRINDEX][j] = m_AssignedCells[USRINDEX][i];
							m_AssignedCells[USRINDEX][i] = null;
						}
						j++;
					}
					MarkAsDirty("Assigned Load Cells");
				}
				catch (Exception e)
				{
					Trace.WriteLine("Cell remove error: "+e);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Replaces the load cells.
		/// </summary>
		/// <param name="cellIndex">Index of the cell.</param>
		/// <param name="repCell">The rep cell.</param>
		/// <returns></returns>
		public bool ReplaceLoadCell(int cellIndex, Cell repCell)
		{
			bool retVal = false;
			// There is no lower-bound check: a negative index throws IndexOutOfRangeException.
			// Assigning null here cuts off the cells after it for the count and packet code.
			if (cellIndex < m_AssignedCells[USRINDEX].GetLength(0))
			{
				m_AssignedCells[USRINDEX][cellIndex] = repCell;
				retVal = true;
				MarkAsDirty("Assigned Load Cells");
			}
			return retVal;
		}

		/// <summary>
		/// Gets the load cell.
		/// </summary>
		/// <param name="cellIndex">Index of the cell.</param>
		/// <returns>Cell object assigned to this platform</returns>
		public Cell GetLoadCell(int cellIndex)
		{
			if (cellIndex < m_AssignedCells[USRINDEX].GetLength(0))
			{
				return m_AssignedCells[USRINDEX][cellIndex];
			}
			return null;
		}

		/// <summary>
		/// Gets a value indicating whether the supplied cell is assigned to this platform.
		/// </summary>
		/// <returns></returns>
		public bool ContainsAssignedCell(Cell cell)
		{
			for (int i=0; i < m_AssignedCells[USRINDEX].GetLength(0); i++)
			{
				if (m_AssignedCells[USRINDEX][i] == cell)
				{
					return true;
				}
			}			
			return false;
		}

		/// <summary>
		/// Returns the number of Cell objects assigned to this platform
		/// </summary>
		/// <returns></returns>
		public int AssignedCellCount()
		{
			// Counts only up to the first empty slot, relying on the list being packed.
			int i = 0;
			while ( (i < m_AssignedCells[USRINDEX].GetLength(0)) && 
				(m_AssignedCells[USRINDEX][i] != null) )
			{
				i++;
			}
			return i;
		}

        /// <summary>
        /// Returns an encoded (8-bit) platform number
        /// </summary>
        /// <param name="PfNumber"></param>
        /// <returns></returns>
        static public byte EncodePlatformNumber(byte PfNumber)
		{
			// Platform numbers go on the wire with the packet data-indicator bits ORed in, so
			// DecodePlatformNumber assumes those bits are present.
			return (byte)(PfNumber|Packet.PacketDataIndicator);
		}

        /// <summary>
        /// Extracts the usable part of the platform number from the supplied byte
        /// </summary>
        /// <param name="PfNumber"></param>
        /// <returns></returns>
        static public byte DecodePlatformNumber(byte PfNumber)
		{
			// XOR clears the data-indicator bits only when they are set, as EncodePlatformNumber
			// leaves them; on a byte without them it would set them instead.
			return (byte)(PfNumber^Packet.PacketDataIndicator);
		}

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override byte[] BuildInitPacket()
		{
			ArrayList list = new ArrayList();
			
			list.Add(PLATFORM_COMMAND);
			list.Add(WRITE_CONFIG);

			byte encodedNbr = EncodePlatformNumber(m_PlatformNumber[USRINDEX]);
			list.Add(encodedNbr);

			byte[] temp;
			Packet.EncodeString(out temp, m_Name[USRINDEX], MAX_NAME_LENGTH);
			Packet.CopyPacketData(list, temp);

			Packet.EncodeFloat(out temp, m_Capacity[USRINDEX]);
			Packet.CopyPacketData(list, temp);

			byte bTemp;
			Packet.EncodeByte(out bTemp, m_Averaging[USRINDEX]);
			list.Add(bTemp);

			Packet.EncodeFloat(out temp, m_FilterDeact[USRINDEX]);
			Packet.CopyPacketData(list, temp);

			Packet.EncodeFloat(out temp, m_DecimalPoint[USRINDEX]);
			// The field order from here to the stability value must match the decode order in
			// ParseReadPacket, or every later field is read from the wrong offset.
			Packet.CopyPacketData(list, temp);

			list.Add((byte)m_SectionType[USRINDEX]);

			byte cni;
			int index = 0;
			Cell cell = m_AssignedCells[USRINDEX][index];
			while ( (cell != null) && (index < MAX_ASSIGNED_CELLS) )
			{
				cni = Cell.EncodedCellNumber(cell.CellIndex, cell.BoardIndex);
				list.Add(cni);
				if (++index < MAX_ASSIGNED_CELLS)
				{
					cell = m_AssignedCells[USRINDEX][index];
				}
			}
			// The terminator is sent only when fewer than the maximum number of cells are listed;
			// with all slots full, the stability value follows the last cell directly.
			if (index < MAX_ASSIGNED_CELLS)
			{
				list.Add(Packet.PacketEarlyTerminateToken);
			}

			Packet.EncodeFloat(out temp, m_stabilityValue[USRINDEX]);
			Packet.CopyPacketData(list, temp);

			return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="platformNumber"></param>
		/// <returns></returns>
		static public byte[] BuildReadPacket(byte platformNumber)
		{
			ArrayList list = new ArrayList(3);
			list.Add(PLATFORM_COMMAND); 
			list.Add(READ_CONFIG);
			byte encodedNbr = EncodePlatformNumber(platformNumber);
			list.Add(encodedNbr);
			return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="incomingPacket"></param>
		/// <returns></returns>
		public PacketError ParseReadPacket(byte[] incomingPacket)
		{
			Platform newPf = null;
			byte[] retPacket;
			PacketError eReturn = Packet.DewrapPacket(out retPacket, incomingPacket);

			if (eReturn == PacketError.None)
			{
				try
				{
					if ((retPacket[0] == PLATFORM_COMMAND) && (retPacket[1] == READ_CONFIG))
					{
						byte platformNumber = DecodePlatformNumber(retPacket[2]);
						try
						{
							// Fields are decoded into a throwaway platform built from the defaults
							// document, and copied into this instance only by the Import call at
							// the end, after every field has decoded.
							newPf = new Platform(platformNumber, Indicator.getDefaultsXMLDoc(), m_cells);

							byte b_Temp;
							float f_Temp;
							string s_Temp;

							int i = 3;
							i+=Packet.DecodeString(out s_Temp, retPacket, i, MAX_NAME_LENGTH);
							newPf.Name = s_Temp;
							i+=Packet.DecodeFloat(out f_Temp, retPacket, i);
							newPf.Capacity = f_Temp;
							i+=Packet.DecodeByte(out b_Temp, retPacket[i]);
							newPf.AveragingValue = b_Temp;
							i+=Packet.DecodeFloat(out f_Temp, retPacket, i);
							newPf.FilterDeactValue = f_Temp;
							i+=Packet.DecodeFloat(out f_Temp, retPacket, i);
							// The raw decimal point and section type are turned into their
							// human-readable text first, because both setters take the text-list
							// form.
							newPf.DecimalPoint = m_decimalPoints.GetHumanReadable(f_Temp.ToString(CultureInfo.InvariantCulture));
							newPf.SectionType = m_sectionTypes.GetHumanReadable(((PlatformSectionType)retPacket[i++]).ToString());

							byte cellNbr, boardNbr;

							// Cells are read until the terminator byte or until the maximum number
							// of cells, matching the layout BuildInitPacket writes.
							for (int j=0; (retPacket[i] != Packet.PacketEarlyTerminateToken) && 
								(j < MAX_ASSIGNED_CELLS); j++, i++)
							{
								boardNbr = 0;
								cellNbr = 0;

								Cell.DecodeCellNumber(retPacket[i], out cellNbr, out boardNbr);
								// An unknown cell number gives a null cell; the next line then
								// throws, and the packet is reported as ParameterOutOfRange.
								Cell cell = m_cells.getCell(cellNbr, boardNbr);
								newPf.LoadCells[j] = cell;
								// The cell is flagged as in use as soon as it is decoded, before
								// the rest of the packet is known to be good.
								cell.Used = true;
							}
							if (retPacket[i] == Packet.PacketEarlyTerminateToken)
							{
								i++;
							}
							i+=Packet.DecodeFloat(out f_Temp, retPacket, i);
							newPf.StabilityValue = f_Temp;
							Import(newPf);
						}
						catch (Exception)
						{
							eReturn = PacketError.ParameterOutOfRange;
						}
					}
					else
					{
						eReturn = PacketError.BadCommand;
					}
				}
				catch (Exception)
				{
					eReturn = PacketError.MalformedPacket;
				}
			}
			return eReturn;
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="eStatus"></param>
        /// <param name="PfNumber"></param>
        /// <param name="decimalPointCorrection"></param>
        /// <returns></returns>
        public static byte[] BuildStatusPacket(PlatformStatusFormat eStatus, byte PfNumber, bool decimalPointCorrection)
		{
			ArrayList list = new ArrayList();
			list.Add(PLATFORM_COMMAND); 
			list.Add(READ_STATUS);
			byte encodedNbr = EncodePlatformNumber(PfNumber);
			list.Add(encodedNbr);

            // Bit 0x08 carries the decimal point correction flag on top of the status format;
            // ParseStatusPacket masks it off again with 0xf7.
            if (decimalPointCorrection)
				list.Add((byte)((byte)eStatus | 0x08) );
			else
				list.Add((byte)eStatus);

			return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="incomingPacket"></param>
		/// <param name="PFvalue"></param>
		/// <param name="PFnumber"></param>
		/// <param name="PFformat"></param>
		/// <param name="PFstatus"></param>
		/// <returns></returns>
		public static PacketError ParseStatusPacket(byte[] incomingPacket, out float PFvalue, out byte PFnumber, out PlatformStatusFormat PFformat, out PlatformStatusFlag PFstatus)
		{
			byte platformNumber = 0;
			PlatformStatusFlag eStatus = PlatformStatusFlag.NoError;
			PlatformStatusFormat eFormat = PlatformStatusFormat.RawMilliVoltReading;
			float rawSignal = 0;
			byte[] retPacket;
			PacketError eReturn = Packet.DewrapPacket(out retPacket, incomingPacket);

			if (eReturn == PacketError.None)
			{
				try
				{
					if ((retPacket[0] == PLATFORM_COMMAND) && (retPacket[1] == READ_STATUS))
					{
						platformNumber = DecodePlatformNumber(retPacket[2]);

						int offset = 3;
						try
						{
							// Masking with 0xf7 drops the decimal point correction bit, so the
							// format compares equal whichever way the request was sent.
							eFormat = (PlatformStatusFormat)((byte)(retPacket[offset] & 0xf7));
							offset++;
							byte b_Temp;
							offset+=Packet.DecodeByte(out b_Temp, retPacket[offset]);
							eStatus = (PlatformStatusFlag)b_Temp;

							float f_Temp;
							offset+=Packet.DecodeFloat(out f_Temp, retPacket, offset);
							rawSignal = f_Temp;
						}
						catch (Exception)
						{
							eReturn = PacketError.ParameterOutOfRange;
						}
					}
					else
					{
						eReturn = PacketError.BadCommand;
					}
				}
				catch (Exception)
				{
					eReturn = PacketError.MalformedPacket;
				}
			}
			// The out values are always assigned; on any error they keep the defaults set at the
			// top of the method.
			PFnumber = platformNumber;
			PFvalue = rawSignal;
			PFformat = eFormat;
			PFstatus = eStatus;

			return eReturn;
		}
        /// <summary>
        /// 
        /// </summary>
        /// <param name="PfNumber"></param>
        /// <returns></returns>
        public static byte[] BuildNormalizePacket(byte PfNumber)
        {
            ArrayList list = new ArrayList(3);
            list.Add(PLATFORM_COMMAND); 
            list.Add(NORMALIZE);
            byte encodedNbr = EncodePlatformNumber(PfNumber);
            list.Add(encodedNbr);
            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public PlatformSectionType getSectionType()
        {
            return m_SectionType[USRINDEX];
        }
		#region Properties

		/// <summary>
		/// Gets the max allowed number of assigned cells.
		/// </summary>
		/// <value>The max assigned cells.</value>
		public int MaxAssignedCells
		{
			get
			{
				return MAX_ASSIGNED_CELLS;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [cells assigned].
		/// </summary>
		/// <value><c>true</c> if [cells assigned]; otherwise, <c>false</c>.</value>
		public bool CellsAssigned
		{
			get
			{
				bool retVal = false;
				for (int i=0; i < m_AssignedCells[USRINDEX].GetLength(0); i++)
				{
					if (m_AssignedCells[USRINDEX][i] != null)
					{
						retVal = true;
						break;
					}
				}			
				return retVal;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is valid.
		/// </summary>
		/// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
		public bool IsValid
		{
			get
			{
				bool retVal = false;
				for (int i=0; i < m_AssignedCells[USRINDEX].GetLength(0); i++)
				{
					if (m_AssignedCells[USRINDEX][i] != null)
					{
						retVal = true;
						break;
					}
				}			
				return retVal;
			}
		}

		/// <summary>
		/// Gets or sets the number of the platform.
		/// </summary>
		/// <value>The number of the platform.</value>
		public byte PlatformNumber
		{
			get
			{
				return m_PlatformNumber[USRINDEX];
			}
			set
			{
				// Valid numbers run from 0 to MaxPlatforms - 1.
				if (value < Indicator.MaxPlatforms)
				{
					m_PlatformNumber[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the platform.
		/// </summary>
		/// <value>The name of the platform.</value>
		public string Name
		{
			get
			{
				return m_Name[USRINDEX];
			}
			set
			{
				// Longer names are cut to the first 32 characters, the same length EncodeString is
				// given; a null value throws at Length.
				if (value.Length <= MAX_NAME_LENGTH)
				{
					m_Name[USRINDEX] = value;
				}
				else
				{
					StringBuilder sb = new StringBuilder(value, 0, MAX_NAME_LENGTH, MAX_NAME_LENGTH);
					m_Name[USRINDEX] = sb.ToString();
				}
				MarkAsDirty("Name");
			}
		}

		/// <summary>
		/// Gets or sets the load cells.
		/// </summary>
		/// <value>The load cells.</value>
		private Cell[] LoadCells
		{
			get
			{
				return m_AssignedCells[USRINDEX];
			}
			set
			{
				// Arrays shorter than the maximum overwrite only the leading slots, and the rest
				// keep their old cells.
				if (value.GetLength(0) <= MAX_ASSIGNED_CELLS)
				{
					value.CopyTo(m_AssignedCells[USRINDEX], 0);
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("value out of range");
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the section.
		/// </summary>
		/// <value>The type of the section.</value>
		public string SectionType
		{
			get
			{
				return m_sectionTypes.GetHumanReadable(m_SectionType[USRINDEX].ToString());
			}
			set
			{
				// The text is mapped to its machine-readable form, then parsed case-insensitively
				// into the enum.
				m_SectionType[USRINDEX] = (PlatformSectionType)Enum.Parse(typeof(PlatformSectionType),m_sectionTypes.GetMachineReadable(value), true);
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Gets the section types.
		/// </summary>
		/// <value>The section types.</value>
		public TextList SectionTypes
		{
			get
			{
				return m_sectionTypes;
			}
		}

		/// <summary>
		/// Gets or sets the platform capacity.
		/// </summary>
		/// <value>The capacity.</value>
		public float Capacity
		{
			get
			{
				return m_Capacity[USRINDEX];
			}
			set
			{
				m_Capacity[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Gets or sets the averaging value.
		/// </summary>
		/// <value>The averaging value.</value>
		public byte AveragingValue
		{
			get
			{
				return m_Averaging[USRINDEX];
			}
			set
			{
				m_Averaging[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Gets or sets the filter deact value.
		/// </summary>
		/// <value>The filter deact value.</value>
		public float FilterDeactValue
		{
			get
			{
				return m_FilterDeact[USRINDEX];
			}
			set
			{
				m_FilterDeact[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Gets or sets the decimal point preference.
		/// </summary>
		/// <value>The decimal point.</value>
		public string DecimalPoint
		{
			get
			{
				return m_decimalPoints.GetHumanReadable(m_DecimalPoint[USRINDEX].ToString(CultureInfo.InvariantCulture));
			}
			set
			{
				// The machine-readable value is parsed with the invariant culture, so it must use
				// '.' as its decimal separator.
				m_DecimalPoint[USRINDEX] = float.Parse(m_decimalPoints.GetMachineReadable(value), CultureInfo.InvariantCulture);
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Gets the decimal points.
		/// </summary>
		/// <value>The decimal points.</value>
		public TextList DecimalPoints
		{
			get
			{
				return m_decimalPoints;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Platform"/> is calibrated.
		/// </summary>
		/// <value><c>true</c> if calibrated; otherwise, <c>false</c>.</value>
		public bool Calibrated
		{
			get
			{
				return m_Calibrated;
			}
			set
			{
				m_Calibrated = value;
			}
		}

		public float StabilityValue
		{
			get
			{
				return m_stabilityValue[USRINDEX];
			}
			set
			{
				m_stabilityValue[USRINDEX] = value;
				MarkAsDirty("StabilityValue");
			}
		}

		#endregion
	}
}
