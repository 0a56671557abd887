/*
 * Holds one platform's calibration setup (a calibration type, eight millivolt points, eight weight
 * points and a multiplier) and converts it to and from indicator packets. Each value lives in a
 * two-slot array: slot 0 keeps factory defaults, and slot 1 keeps the user values that the
 * properties, print methods and packet code use. LoadFactoryDefaults allocates the point arrays
 * and copies the defaults into the user slot, so it must run before anything that indexes those
 * arrays. GetFromIndicator sends a read request and parses the reply into the user slot, and
 * SendToIndicator sends the user slot back as a write packet. The remaining builders make the
 * packets that step a calibration run on the indicator.
 */
using System;
using System.Collections;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313 
{
  [Serializable()]
	public class Calibration : DataChildBase, IChildPrint, IReloadDefaults 
	{
    #region "Static Data Members"

    private const string XPATH                    = "//Revolution/Indicator/Dataset[@type='Calibration']";
    /// <summary>
    /// Slot indexes into every two-element array below: factory default values sit at 0 and user
    /// values at 1.
    /// </summary>
    private const int    DEFINDEX                 = 0;
    private const int    USRINDEX                 = 1;
    /// <summary>
    /// Set from the constructor argument, which the collection numbers from 0 upward;
    /// ParseReadCalPacket overwrites it with the number decoded from the indicator's reply.
    /// </summary>
    private byte m_platformNumber;

    /// <summary>
    /// First byte of every calibration packet except the abort packet; the byte after it selects
    /// one of the operations below.
    /// </summary>
    private const byte CALIBRATION_COMMAND = 104;
    private const byte READ_CALIB_CONFIG = 128;
    private const byte WRITE_CALIB_CONFIG = 129;
    private const byte PERFORM_CALIB = 130;
    private const byte THEORETICAL_CALIB = 131;
    private const byte READ_SYSTEM_CALIB = 132;
    private const byte WRITE_SYSTEM_CALIB = 133;
    /// <summary>
    /// Sent on its own, without the calibration command byte, by BuildAbortCalibrationPacket.
    /// </summary>
    private const byte ABORT_CALIBRATION = 1;

    /// <summary>
    /// Both point lists hold this many entries; reads and writes shorten a list with an
    /// early-terminate byte when fewer entries are present.
    /// </summary>
    private const int MAX_LINEAR_POINTS = 8;
    private const int FIRST_CALMATCH_STEP = 0;
    /// <summary>
    /// These last-step values are returned by LastCalibrationStep for the matching type; that step
    /// and step 0 carry a terminator instead of a weight in a perform packet.
    /// </summary>
    private const int LAST_CALMATCH_STEP = 17;
    private const int FIRST_FACTORY_STEP = 0;
    private const int LAST_FACTORY_STEP = 9;
    private const int FIRST_SECTION_STEP = 0;
    private const int LAST_SECTION_STEP = 9;
    /// <summary>
    /// Used as a step number to ask for the tables to be cleared; it is higher than every last-step
    /// value, so its perform packet always carries an encoded weight of 0.
    /// </summary>
    private const int CLEAR_LINEAR_TABLES = 127;
    #endregion
    #region "Instance Data Members"

    private CalibrationType[] m_calType = new CalibrationType[2];
    /// <summary>
    /// The inner arrays stay null until LoadFactoryDefaults allocates them.
    /// </summary>
    private Single[][] m_linearPointsMV = new Single[2][];
    private Single[][] m_linearPointsWt = new Single[2][];
        private Single[] m_calMatchMultiplier = new Single[2];

    #endregion

    /// <summary>
    /// Stores only the platform number; the point arrays stay null until LoadFactoryDefaults runs.
    /// </summary>
    public Calibration(byte platformNumber, XmlDocument xmlDoc, CellCollection cells) : base(xmlDoc, XPATH)
    {
      m_platformNumber = platformNumber;
    }
    #region DataChildBase overrides
    override protected void CreateMyChildren(XmlDocument xmlDoc) 
		{		
		}

    /// <summary>
    /// Builds a plain-text dump of the user values: the platform number as stored (not shifted to
    /// 1-based as in GetPrintData), then each point's weight and mV value, then the multiplier.
    /// </summary>
    protected internal override string GetConfigData()
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);
      sb.Append("Platform #" + m_platformNumber.ToString());
      sb.Append("\r\n");
      for(int i = 0; i < MAX_LINEAR_POINTS; i++)
      {
        sb.Append("  Linear Point #" + (i + 1).ToString());
        sb.Append("\r\n");
        sb.Append("    Weight: " + this.m_linearPointsWt[USRINDEX][i].ToString());
        sb.Append("\r\n");
        sb.Append("    mV Value: " + this.m_linearPointsMV[USRINDEX][i].ToString());
        sb.Append("\r\n");
      }
      sb.Append("CalMatch Multiplier: ");
      sb.Append(m_calMatchMultiplier[USRINDEX].ToString());
      sb.Append("\r\n");

      return sb.ToString();
    }
    /// <summary>
    /// Factory defaults are all-zero points, a zero multiplier and the CalMatch type.
    /// </summary>
    override protected void LoadFactoryDefaults(XmlDocument xmlDoc)
    {
            try
            {
                // Allocates fresh arrays for both slots, so any earlier user values are discarded.
                m_linearPointsMV[DEFINDEX] = new Single[MAX_LINEAR_POINTS];
                m_linearPointsMV[USRINDEX] = new Single[MAX_LINEAR_POINTS];
                m_linearPointsWt[DEFINDEX] = new Single[MAX_LINEAR_POINTS];
                m_linearPointsWt[USRINDEX] = new Single[MAX_LINEAR_POINTS];

                for (int i = 0; i < m_linearPointsMV[DEFINDEX].GetLength(0); i++)
                {
                    m_linearPointsMV[DEFINDEX][i] = 0;
                    m_linearPointsWt[DEFINDEX][i] = 0;
                }

                m_calMatchMultiplier[DEFINDEX] = 0;
                m_calType[DEFINDEX] = CalibrationType.CalMatch;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }

            // ReloadDefaults copies slot 0 into slot 1 and marks the object dirty; MarkAsNotDirty
            // then clears that mark so freshly loaded defaults don't count as an unsaved change.
            ReloadDefaults();
            MarkAsNotDirty();
        }
        #endregion    
        #region IReloadDefaults implementation
        /// <summary>
        /// Copies every default value into the user slot and marks the object dirty. If the arrays
        /// have not been allocated yet, the exception is only traced and nothing is marked.
        /// </summary>
        public void ReloadDefaults()
        {
            try
            {
                for (int i = 0; i < m_linearPointsMV[USRINDEX].GetLength(0); i++)
                {
                    m_linearPointsMV[USRINDEX][i] = m_linearPointsMV[DEFINDEX][i];
                    m_linearPointsWt[USRINDEX][i] = m_linearPointsWt[DEFINDEX][i];
                }
                m_calMatchMultiplier[USRINDEX] = m_calMatchMultiplier[DEFINDEX];

                m_calType[USRINDEX] = m_calType[DEFINDEX];
                MarkAsDirty();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }
        #endregion
        #region IChildPrint implementation
        /// <summary>
        /// Same content as GetConfigData, but it starts with the print controller's element token
        /// and uses a 1-based platform number, so a stored 0 prints as Platform #1. It also adds
        /// blank lines around the multiplier.
        /// </summary>
        public string GetPrintData(IPrintController pc) 
		{
			System.Text.StringBuilder strToReturn = new System.Text.StringBuilder(MaxPrintLength);
			
			strToReturn.Append(pc.ElementToken);
			strToReturn.Append("Platform #" + (m_platformNumber + 1).ToString());
			strToReturn.Append("\r\n");
			
      for(int i = 0; i < MAX_LINEAR_POINTS; i++)
      {
				strToReturn.Append("  Linear Point #" + (i + 1).ToString());
				strToReturn.Append("\r\n");
				strToReturn.Append("    Weight: " + this.m_linearPointsWt[USRINDEX][i].ToString());
				strToReturn.Append("\r\n");
				strToReturn.Append("    mV Value: " + this.m_linearPointsMV[USRINDEX][i].ToString());
				strToReturn.Append("\r\n");
			}

			strToReturn.Append("\r\n");
			strToReturn.Append("CalMatch Multiplier: ");
			strToReturn.Append(m_calMatchMultiplier[USRINDEX].ToString());
			strToReturn.Append("\r\n");
			strToReturn.Append("\r\n");

      return strToReturn.ToString();
    }
    #endregion

        #region IIndicatorProtocol overrides
        override public byte[] BuildInitPacket() { return null; }
        /// <summary>
        /// Requests this platform's configuration and parses the reply into the user slot; it
        /// returns true only when a non-empty reply parses with no error.
        /// </summary>
        override public bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool success = false;

            IIndicatorComm ic = IndicatorComm;

            // SendRawCommand takes a string, so the packet bytes are turned into characters with
            // code page 1252; Packet.ConvertTo turns the reply back into bytes.
            string packet = System.Text.Encoding.GetEncoding(1252).GetString(BuildReadCalPacket());

            string results = ic.SendRawCommand(packet, false, true);

            if (results.Length > 0)
            {
                if (ParseReadCalPacket(Packet.ConvertTo(results)) == PacketError.None)
                { success = true; }

            }

            return success;
        }

        /// <summary>
        /// Sends the user values as a write packet and counts an ACK reply as success. On failure
        /// the callback receives a message; only if the callback returns true does this method
        /// return false, otherwise the failure is passed over and true is returned.
        /// </summary>
        override public bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            bool success = false;

            IIndicatorComm ic = IndicatorComm;

            string packet = System.Text.Encoding.GetEncoding(1252).GetString(BuildCalWritePacket());

            string results = ic.SendRawCommand(packet, false, true);
            if (results.Length > 0)
            {
                success = Packet.IsAckPacket(Packet.ConvertTo(results));
            }
            else
            {
                success = false;
            }

            if (!success && callbackFunc(ObjectName() + " failed download."))
            { return false; }

            return true;
        }

        /// <summary>
        /// These four static helpers wrap Packet's byte encoding, so callers don't handle the wire
        /// form of types and step numbers themselves.
        /// </summary>
        public static byte EncodeCalType(CalibrationType CalType)
        {
            byte encodedByte;

            Packet.EncodeByte(out encodedByte, (byte)CalType);
            return encodedByte;
        }

        public static CalibrationType DecodeCalType(byte encodedByte)
        {
            byte decodedByte;

            Packet.DecodeByte(out decodedByte, encodedByte);
            return (CalibrationType)decodedByte;
        }

        public static byte EncodeStepNumber(byte StepNumber)
        {
            byte encodedByte;

            Packet.EncodeByte(out encodedByte, StepNumber);
            return encodedByte;
        }

        public static byte DecodeStepNumber(byte encodedByte)
        {
            byte decodedByte;

            Packet.DecodeByte(out decodedByte, encodedByte);
            return decodedByte;
        }

        /// <summary>
        /// Writes only the type and the multiplier. The two early-terminate bytes stand for empty
        /// mV and weight lists, matching the layout that BuildCalWritePacket and ParseReadCalPacket
        /// use.
        /// </summary>
        public byte[] BuildCalTypePacket()
        {
            ArrayList packetList = new ArrayList(new byte[] { CALIBRATION_COMMAND, WRITE_CALIB_CONFIG, 
                                        Platform.EncodePlatformNumber(this.PlatformNumber),
                                        Calibration.EncodeCalType(this.CalibrationType),
                                        Packet.PacketEarlyTerminateToken,
                                        Packet.PacketEarlyTerminateToken});

            byte[] encodedCalMatchMultiplierFloat;
            Packet.EncodeFloat(out encodedCalMatchMultiplierFloat, this.CalMatchMultiplier);
            Packet.CopyPacketData(packetList, encodedCalMatchMultiplierFloat);

            return (Packet.WrapPacket(packetList.ToArray(typeof(byte)) as byte[]));
        }

        /// <summary>
        /// Start packets use step 0, which equals FirstCalibrationStep, so they carry a terminator
        /// instead of a weight.
        /// </summary>
        public byte[] BuildStartingCalMatchPacket()
        {
            return BuildPerformCalibrationPacket(0,0);
        }
        /// <summary>
        /// Uses step 17 whatever the current type is; the packet gets a terminator instead of a
        /// weight only when the type is CalMatch.
        /// </summary>
        public byte[] BuildEndingCalMatchPacket()
        {
            return BuildPerformCalibrationPacket(this.LastCalMatchStep, 0);
        }

        public byte[] BuildStartFactoryPacket()
        {
            return BuildPerformCalibrationPacket(0, 0);
        }

        /// <summary>
        /// Step 9 is the last step for both the Factory and SectionMatch types, so either type gets
        /// a terminator; with CalMatch selected, a zero weight is encoded instead.
        /// </summary>
        public byte[] BuildEndingFactoryPacket()
        {
            return BuildPerformCalibrationPacket(LAST_FACTORY_STEP, 0);
        }

        public byte[] BuildClearLinearTablesPacket()
        {
            return BuildPerformCalibrationPacket(CLEAR_LINEAR_TABLES, 0);
        }

        public byte[] BuildStartSectionMatchPacket()
        {
            return BuildPerformCalibrationPacket(0, 0);
        }

        public byte[] BuildEndingSectionMatchPacket()
        {
            return BuildPerformCalibrationPacket(LAST_SECTION_STEP, 0);
        }

        /// <summary>
        /// Layout is command, perform, platform, step, then either a terminator or the weight as an
        /// encoded float. The terminator is chosen when the step is 0 or the last step of the
        /// current type. For example, with the Factory type, step 9 gets a terminator, while step 4
        /// with weight 50 gets 50 encoded.
        /// </summary>
        public byte[] BuildPerformCalibrationPacket(int stepNumber, Single weight)
        {
            ArrayList packetList = new ArrayList();
            packetList.Add(CALIBRATION_COMMAND);
            packetList.Add(PERFORM_CALIB);
            packetList.Add(Platform.EncodePlatformNumber(PlatformNumber));
            packetList.Add(Calibration.EncodeStepNumber((byte)stepNumber));

            if ((stepNumber == this.FirstCalibrationStep) || (stepNumber == this.LastCalibrationStep))
            {
                packetList.Add(Packet.PacketEarlyTerminateToken);
            }
            else
            {
                byte[] encodedWeight;
                Packet.EncodeFloat(out encodedWeight, weight);
                Packet.CopyPacketData(packetList, encodedWeight);
            }

            return (Packet.WrapPacket(packetList.ToArray(typeof(byte)) as byte[]));
        }

        /// <summary>
        /// Layout is command, write, platform, type, the mV list, the weight list, then the
        /// multiplier. Each list sends values from the start up to the first value that is not
        /// above zero. For example, mV [2.1, 3.5, 0, 4.0, 0, 0, 0, 0] sends two floats and a
        /// terminator, and 4.0 is not sent.
        /// </summary>
        public byte[] BuildCalWritePacket()
        {
            byte[] encodedFloat;
            ArrayList packetList = new ArrayList();
            packetList.Add(CALIBRATION_COMMAND);
            packetList.Add(WRITE_CALIB_CONFIG);
            packetList.Add(Platform.EncodePlatformNumber(this.PlatformNumber));
            packetList.Add(Calibration.EncodeCalType(this.CalibrationType));

            int i = 0;
            for (; i < this.m_linearPointsMV[USRINDEX].GetLength(0) && m_linearPointsMV[USRINDEX][i] > 0; i++)
            {
                Packet.EncodeFloat(out encodedFloat, this.m_linearPointsMV[USRINDEX][i]);
                Packet.CopyPacketData(packetList, encodedFloat);
            }
            // The terminator goes in whenever fewer than all 8 points were sent.
            if (i < this.m_linearPointsMV[USRINDEX].GetLength(0))
            {
                packetList.Add(Packet.PacketEarlyTerminateToken);
            }

            i = 0;
            for (; i < this.m_linearPointsWt[USRINDEX].GetLength(0) && m_linearPointsWt[USRINDEX][i] > 0; i++)
            {
                Packet.EncodeFloat(out encodedFloat, this.m_linearPointsWt[USRINDEX][i]);
                Packet.CopyPacketData(packetList, encodedFloat);
            }
            if (i < this.m_linearPointsWt[USRINDEX].GetLength(0))
            {
                packetList.Add(Packet.PacketEarlyTerminateToken);
            }

            Packet.EncodeFloat(out encodedFloat, this.m_calMatchMultiplier[USRINDEX]);
            Packet.CopyPacketData(packetList, encodedFloat);

            return (Packet.WrapPacket(packetList.ToArray(typeof(byte)) as byte[]));
        }

        /// <summary>
        /// Static because it addresses a system number rather than this platform, so it needs no
        /// instance data.
        /// </summary>
        public static byte[] BuildTheorecticalPacket(int sysNumber)
        {
            return (Packet.WrapPacket
                                    (
                                        (new ArrayList(new byte[] 
                                        { 
                                            CALIBRATION_COMMAND, 
                                            THEORETICAL_CALIB,
                                            EVTADOR.Revolution.revqube.v313.QubeSystem.EncodeSystemNumber((byte)sysNumber)
                                        })
                                        .ToArray(typeof(byte)) 
                                        ) as byte[]
                                    )
                                );
        }

        /// <summary>
        /// The read request is just command, read-config and the encoded platform number.
        /// </summary>
        public byte[] BuildReadCalPacket()
        {
            return (Packet.WrapPacket
                                     (
                                         (new ArrayList(new byte[] 
                                         { 
                                             CALIBRATION_COMMAND, 
                                             READ_CALIB_CONFIG,
                                             Platform.EncodePlatformNumber(this.PlatformNumber)
                                         })
                                         .ToArray(typeof(byte)) 
                                         ) as byte[]
                                     )
                                );
        }

        /// <summary>
        /// A lone abort byte, with no calibration command and no platform number.
        /// </summary>
        public static byte[] BuildAbortCalibrationPacket()
        {
            return (Packet.WrapPacket
                                    (
                                        (new ArrayList(new byte[] 
                                        { 
                                            (byte) ABORT_CALIBRATION
                                        })
                                        .ToArray(typeof(byte)) 
                                        ) as byte[]
                                    )
                                );
        }

        /// <summary>
        /// Checks run in order: startup packet, wrapper, command byte, then sub-command. It then
        /// reads the platform, the type, up to 8 mV values, up to 8 weights and the multiplier into
        /// the user slot. Fields are set directly, so no dirty mark is made, and values read before
        /// a failure stay in place.
        /// </summary>
        public PacketError ParseReadCalPacket(byte[] rawPacket)
        {
            if (Packet.ContainsStartupPacket(rawPacket))
            {
                return PacketError.ContainedStartupPacket;
            }

            byte[] dewrappedPacket;
            PacketError retVal = Packet.DewrapPacket(out dewrappedPacket, rawPacket);
            if (retVal == PacketError.None)
            {
                try      // don't trust the indicator to send us a good well formed packet
                {
                    if (dewrappedPacket[0] == CALIBRATION_COMMAND)
                    {
                        if (dewrappedPacket[1] == READ_CALIB_CONFIG)
                        {
                            // The platform number in the reply replaces the stored one.
                            this.m_platformNumber = Platform.DecodePlatformNumber(dewrappedPacket[2]);

                            this.m_calType[USRINDEX] = DecodeCalType(dewrappedPacket[3]);

                            // Floats begin after the four header bytes; each DecodeFloat call
                            // returns how many bytes it used, and that count advances the index.
                            int decrunchIndex = 4;

                            
                            try
                            {
                                Single decodedFloat;

                                for (int i = 0; i < MAX_LINEAR_POINTS; i++)
                                {
                                    // A terminator ends the list early and is consumed. Slots
                                    // after it are zeroed.
                                    if (dewrappedPacket[decrunchIndex] == Packet.PacketEarlyTerminateToken)
                                    {
                                        Array.Clear(this.m_linearPointsMV[USRINDEX], i, MAX_LINEAR_POINTS - i);
                                        decrunchIndex++;    // move past the packet early termination byte
                                        break;
                                    }

                                    decrunchIndex += Packet.DecodeFloat(out decodedFloat, dewrappedPacket, decrunchIndex);
                                    
                                    this.m_linearPointsMV[USRINDEX][i] = decodedFloat;
                                }

                                // Weights follow the mV list and are read with the same terminator
                                // rule.
                                for (int i = 0; i < MAX_LINEAR_POINTS; i++)
                                {
                                    if (dewrappedPacket[decrunchIndex] == Packet.PacketEarlyTerminateToken)
                                    {
                                        Array.Clear(this.m_linearPointsWt[USRINDEX], i, MAX_LINEAR_POINTS - i);
                                        decrunchIndex++;    // move past the packet early termination byte
                                        break;
                                    }

                                    decrunchIndex += Packet.DecodeFloat(out decodedFloat, dewrappedPacket, decrunchIndex);
                                    this.m_linearPointsWt[USRINDEX][i] = decodedFloat;
                                }

                                // The multiplier always follows the weight list and has no
                                // terminator option.
                                decrunchIndex += Packet.DecodeFloat(out decodedFloat, dewrappedPacket, decrunchIndex);
                                this.m_calMatchMultiplier[USRINDEX] = decodedFloat;
                            }
                            catch (Exception e)
                            {
                                // Any exception while reading the lists or the multiplier, such as
                                // indexing past the end, is reported as ParameterOutOfRange;
                                // failures reading bytes 0 to 3 reach the outer handler and give
                                // MalformedPacket.
                                System.Diagnostics.Trace.WriteLine(e.ToString());
                                retVal = PacketError.ParameterOutOfRange;
                            }

                        }
                        else
                        {
                            retVal = PacketError.BadCommand;
                        }
                    }
                    else
                    {
                        retVal = PacketError.BadCommand;
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(e.ToString());
                    retVal = PacketError.MalformedPacket;
                }
            }
            return retVal;
        }
        #endregion

        #region Public Properties
        public byte PlatformNumber { get { return m_platformNumber; } }
        /// <summary>
        /// Both properties read and write only the user slot, and each setter flags its named
        /// property as dirty.
        /// </summary>
        public Single CalMatchMultiplier
        {	
            get	
            {	
                return m_calMatchMultiplier[USRINDEX];	
            }	
            set	
            {	
                m_calMatchMultiplier[USRINDEX] = value;
                MarkAsDirty("CalMatchMultiplier");
            }	
        }

        public CalibrationType CalibrationType 
		{	
			get	
			{	
				return m_calType[USRINDEX];	
			}	
			set	
			{
                m_calType[USRINDEX] = value;
				MarkAsDirty("CalibrationType");
			}	
		}

        public int LastCalMatchStep { get { return LAST_CALMATCH_STEP; } }
        /// <summary>
        /// Step 0 for every type.
        /// </summary>
        public int FirstCalibrationStep { get { return 0; } }
        /// <summary>
        /// Picks the last step from the user type: 17 for CalMatch, 9 for Factory and 9 for
        /// SectionMatch. Any other type gives 0, the same as the first step.
        /// </summary>
        public int LastCalibrationStep
        {
            get
            {
                if (this.m_calType[USRINDEX] == EVTADOR.Revolution.revqube.v313.CalibrationType.CalMatch)
                { return this.LastCalMatchStep; }
                else if (this.m_calType[USRINDEX] == EVTADOR.Revolution.revqube.v313.CalibrationType.Factory)
                { return LAST_FACTORY_STEP; }
                else if (this.m_calType[USRINDEX] == EVTADOR.Revolution.revqube.v313.CalibrationType.SectionMatch)
                { return LAST_SECTION_STEP; }
                else
                { return 0; }
            }
        }

        #endregion
    }
}
