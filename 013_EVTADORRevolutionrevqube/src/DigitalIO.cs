/*
 * Models one digital I/O point of an indicator: it holds the point's settings, sends them to the
 * device as a framed packet and reads them back, and also builds and parses the single-bit read
 * and write packets. Each setting is kept twice, a factory value loaded from the defaults XML and
 * a user value that the properties read and change. The mode picks both the layout of the config
 * packet and which extra settings count: a list of systems and platforms, an input bit mask, or an
 * event object, sub-object, operator and setpoint. Every setter calls MarkAsDirty with the
 * property name so that listeners, such as the owning collection, can react.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Globalization;

namespace EVTADOR.Revolution.revqube
{
    [Serializable]
    public class DigitalIO : DataChildBase, IChildPrint, IReloadDefaults
    {
        const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";

        /// <summary>
        /// Index into every two-slot settings array: slot DEFINDEX holds the value loaded from the
        /// defaults XML and slot USRINDEX the value the properties read, write, send and print.
        /// </summary>
        const int DEFINDEX = 0;
        const int USRINDEX = 1;

        /// <summary>
        /// First byte of every payload this class builds or accepts; the second byte is one of the
        /// four sub-commands below.
        /// </summary>
        const byte DIGITALIO_COMMAND = 0x67;

        const byte DIGITALIO_READ = 0x80;
        const byte DIGITALIO_WRITE = 0x81;
        const byte DIGITALIO_BIT_READ = 0x82;
        const byte DIGITALIO_BIT_WRITE = 0x83;

        /// <summary>
        /// State byte for a single-bit write. It is added to the payload as is, without EncodeByte.
        /// </summary>
        const byte DIGITALIO_OFF = 0x80;
        const byte DIGITALIO_ON = 0x81;

        private byte m_bitNumber;
        private DigitalIOMode[] m_mode = new DigitalIOMode[2];
        private string[] m_name = new string[2];
        private DigitalIODirection[] m_direction = new DigitalIODirection[2];

        //Input Triggers Serial
        private ArrayList m_triggerSerialSystemsList;
        /// <summary>
        /// Both serial trigger lists are created only in LoadFactoryDefaults and ReloadDefaults, so
        /// Import and the Add and Remove methods need one of those to have run first.
        /// </summary>
        private ArrayList m_triggerSerialPlatformsList;

        //Input Triggers Digital
        private byte[] m_triggerDigitalInputMask = new byte[2];

        //External Event
        private byte[] m_eventObject = new byte[2];
        private byte[] m_eventSubObject = new byte[2];
        private byte[] m_eventOperator = new byte[2];
        private float[] m_eventSetpoint = new float[2];

        private QubeSystemCollection m_systems;
        private PlatformCollection m_platforms;

        /// <summary>
        /// Longest name the Name setter accepts, and the field width passed to EncodeString and
        /// DecodeString for the name in every config packet.
        /// </summary>
        private const int MAX_NAME_LENGTH = 16;

        /// <summary>
        /// Map between the human-readable text that the Mode and Direction properties take and
        /// return and the machine-readable enum names that Enum.Parse needs.
        /// </summary>
        private TextList m_modes;
        private TextList m_directions;

        //Constructor
        public DigitalIO(XmlDocument xmlDoc, byte bitNumber, PlatformCollection platforms, QubeSystemCollection systems)
            : base(xmlDoc, DigitalIO.XPATH)
        {
            // The lists must be loaded before anything reads or sets Mode or Direction, since
            // those properties translate through them.
            this.LoadLists(xmlDoc);
            m_bitNumber = bitNumber;
            m_systems = systems;
            m_platforms = platforms;
            // Names are shown 1-based while bit numbers are 0-based: bit number 0 gives "Digital
            // IO#1". Both slots start with this name.
            m_name[DEFINDEX] = "Digital IO#" + (bitNumber + 1).ToString();
            m_name[USRINDEX] = m_name[DEFINDEX];
        }

        //Public Subroutines

        //Interface Implementation
        protected internal override string GetConfigData()
        {
            // Builds a plain-text summary of the user settings, one "Label: value" line each,
            // using the human-readable Mode and Direction text.
            StringBuilder tmpString = new StringBuilder(DataChildBase.MaxPrintLength);
            tmpString.Append("Digital I/O Point #");
            tmpString.Append((m_bitNumber + 1).ToString());
            tmpString.Append("\r\n");
            tmpString.Append("Name: ");
            tmpString.Append(this.Name);
            tmpString.Append("\r\n");
            tmpString.Append("Mode: ");
            tmpString.Append(this.Mode);
            tmpString.Append("\r\n");
            tmpString.Append("Direction: ");
            tmpString.Append(this.Direction);
            tmpString.Append("\r\n");
            // Only the two trigger modes add detail. The serial mode lists platform names and then
            // system names, each on a tab-indented line.
            if (m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output)//Input Triggers Serial
            {
                tmpString.Append("Platforms to Transmit:\r\n");
                foreach (Platform p in m_triggerSerialPlatformsList)
                {
                    tmpString.Append("\t" + p.Name + "\r\n");
                }
                tmpString.Append("\r\n");
                tmpString.Append("Systems to Transmit:\r\n");
                foreach (QubeSystem s in m_triggerSerialSystemsList)
                {
                    tmpString.Append("\t" + s.Name + "\r\n");
                }
                tmpString.Append("\r\n");
            }
            else if (m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)//Input Triggers Digital
            {
                tmpString.Append("Input Triggers:\r\n");
                // Bit n of the mask (0x1 is bit 0) means point #n+1 triggers this output. A mask
                // of 0x05, for example, lists points #1 and #3.
                if ((this.TriggerDigitalInputMask & 0x1) == 0x1)
                {
                    tmpString.Append("\tDigital I/O Point #1 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x2) == 0x2)
                {
                    tmpString.Append("\tDigital I/O Point #2 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x4) == 0x4)
                {
                    tmpString.Append("\tDigital I/O Point #3 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x8) == 0x8)
                {
                    tmpString.Append("\tDigital I/O Point #4 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x10) == 0x10)
                {
                    tmpString.Append("\tDigital I/O Point #5 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x20) == 0x20)
                {
                    tmpString.Append("\tDigital I/O Point #6 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x40) == 0x40)
                {
                    tmpString.Append("\tDigital I/O Point #7 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x80) == 0x80)
                {
                    tmpString.Append("\tDigital I/O Point #8 \r\n");
                }
                tmpString.Append("\r\n");
            }
            //Nothing else for other modes
            tmpString.Append("\r\n");
            // Every mode ends the text with a blank line. The digital-trigger mode adds one more
            // before it.
            return tmpString.ToString();
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            ;
        }

        //Name of the object we're dealing with
        protected internal override string ObjectName()
        {
            return m_name[USRINDEX];
        }


        /// <summary>
        /// Parses each default from the dataset with invariant culture, so a setpoint such as "1.5"
        /// reads the same under any regional settings.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                //put DEFAULTS away
                m_mode[DEFINDEX] = (DigitalIOMode)Enum.Parse(typeof(DigitalIOMode), GetDefaultValue("MODE"));
                m_name[DEFINDEX] = GetDefaultValue("NAME");
                m_direction[DEFINDEX] = (DigitalIODirection)Enum.Parse(typeof(DigitalIODirection), GetDefaultValue("DIRECTION"));

                // Lists start empty, with room for the maximum number of systems and platforms.
                // Their contents have no XML default.
                m_triggerSerialSystemsList = new ArrayList(Indicator.MaxSystems);
                m_triggerSerialPlatformsList = new ArrayList(Indicator.MaxPlatforms);
                m_triggerDigitalInputMask[DEFINDEX] = Byte.Parse(GetDefaultValue("DIGITALINPUTMASK"), CultureInfo.InvariantCulture);
                m_eventObject[DEFINDEX] = Byte.Parse(GetDefaultValue("EVENTOBJECT"), CultureInfo.InvariantCulture);
                m_eventSubObject[DEFINDEX] = Byte.Parse(GetDefaultValue("EVENTSUBOBJECT"), CultureInfo.InvariantCulture);
                m_eventOperator[DEFINDEX] = Byte.Parse(GetDefaultValue("EVENTOPERATOR"), CultureInfo.InvariantCulture);
                m_eventSetpoint[DEFINDEX] = float.Parse(GetDefaultValue("EVENTSETPOINT"), CultureInfo.InvariantCulture);
                // Copies the new defaults into the user slots, then clears the dirty flag that
                // ReloadDefaults sets, so a freshly loaded point counts as unchanged.
                this.ReloadDefaults();
                this.MarkAsNotDirty();
            }
            catch (Exception e)
            {
                // Any parse failure is traced and swallowed. Fields after the failing one keep
                // their earlier values, and ReloadDefaults does not run.
                Trace.WriteLine(e.ToString());
            }
        }

        private void LoadLists(XmlDocument xmlDoc)
        {
            try
            {
                // A failure here is only traced, which leaves m_directions or m_modes null. Mode
                // and Direction would then throw when used.
                m_directions = new TextList(this.GetHRValue("DIRECTION"), this.GetMRValue("DIRECTION"));
                m_modes = new TextList(this.GetHRValue("MODE"), this.GetMRValue("MODE"));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }


        /// <summary>
        /// Config write for Host_Sets_Outputs: command, write sub-command, encoded bit number,
        /// mode, direction, then the name padded or cut to 16 characters.
        /// </summary>
        private byte[] BuildHostInitPacket()
        {
            ArrayList payload = new ArrayList { DIGITALIO_COMMAND, DIGITALIO_WRITE, EncodeBitNumber(this.BitNumber) };
            byte[] encString;
            byte encByte;
            Packet.EncodeByte(out encByte, (byte)m_mode[USRINDEX]);
            payload.Add(encByte);
            Packet.EncodeByte(out encByte, (byte)m_direction[USRINDEX]);
            payload.Add(encByte);
            // CopyPacketData appends the encoded name bytes to the payload list, after the mode
            // and direction bytes.
            Packet.EncodeString(out encString, m_name[USRINDEX], MAX_NAME_LENGTH);
            Packet.CopyPacketData(payload, encString);
            // WrapPacket frames the raw payload. ParseReadConfigPacket expects the same frame and
            // undoes it with DewrapPacket.
            return Packet.WrapPacket((byte[])payload.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Config write for Input_Triggers_Serial_Output. After mode and direction come the encoded
        /// system numbers, then the platform numbers, then the name.
        /// </summary>
        private byte[] BuildTriggerSerialInitPacket()
        {
            ArrayList payload = new ArrayList();
            payload.Add(DIGITALIO_COMMAND);
            payload.Add(DIGITALIO_WRITE);
            payload.Add(EncodeBitNumber(this.BitNumber));
            byte[] encString;
            byte encByte;
            Packet.EncodeByte(out encByte, (byte)m_mode[USRINDEX]);
            payload.Add(encByte);
            Packet.EncodeByte(out encByte, (byte)m_direction[USRINDEX]);
            payload.Add(encByte);
            int i = 0;
            foreach (QubeSystem system in m_triggerSerialSystemsList)
            {
                payload.Add(QubeSystem.EncodeSystemNumber(system.SystemNumber));
                i++;
            }
            // A list shorter than its maximum ends with the early-terminate token, and a full list
            // has none. With two systems out of a larger maximum, for example, two system bytes
            // and one token are sent.
            if (i < Indicator.MaxSystems)
            {
                payload.Add(Packet.PacketEarlyTerminateToken);
            }
            i = 0;
            foreach (Platform platform in m_triggerSerialPlatformsList)
            {
                payload.Add(Platform.EncodePlatformNumber(platform.PlatformNumber));
                i++;
            }
            if (i < Indicator.MaxPlatforms)
            {
                payload.Add(Packet.PacketEarlyTerminateToken);
            }
            Packet.EncodeString(out encString, m_name[USRINDEX], MAX_NAME_LENGTH);
            Packet.CopyPacketData(payload, encString);
            return Packet.WrapPacket((byte[])payload.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Config write for Multiple_Inputs_Trigger_Digital_Output: the 8-bit input mask goes out
        /// as two 7-bit pieces before the name.
        /// </summary>
        private byte[] BuildTriggerDigitalInitPacket()
        {
            ArrayList payload = new ArrayList { DIGITALIO_COMMAND, DIGITALIO_WRITE, EncodeBitNumber(this.BitNumber) };
            byte[] encString;
            byte encByte;
            Packet.EncodeByte(out encByte, (byte)m_mode[USRINDEX]);
            payload.Add(encByte);
            Packet.EncodeByte(out encByte, (byte)m_direction[USRINDEX]);
            payload.Add(encByte);
            byte temp;
            temp = m_triggerDigitalInputMask[USRINDEX];
            // The low byte carries mask bits 0-6 and the next byte carries bit 7. For mask 0xC1
            // the bytes are 0x41 and 0x01. ParseReadConfigPacket rebuilds the mask by shifting the
            // second byte left by 7.
            Packet.EncodeByte(out encByte, (byte)(temp & 0x7F));
            payload.Add(encByte);
            temp = (byte)(temp >> 7);
            Packet.EncodeByte(out encByte, (byte)(temp & 0x7F));
            payload.Add(encByte);
            Packet.EncodeString(out encString, m_name[USRINDEX], MAX_NAME_LENGTH);
            Packet.CopyPacketData(payload, encString);
            return Packet.WrapPacket((byte[])payload.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Config write for any other mode: object, sub-object, operator, the setpoint as an
        /// encoded float, then the name.
        /// </summary>
        private byte[] BuildEventInitPacket()
        {
            ArrayList payload = new ArrayList { DIGITALIO_COMMAND, DIGITALIO_WRITE, EncodeBitNumber(this.BitNumber) };
            byte[] encString;
            byte encByte;
            Packet.EncodeByte(out encByte, (byte)m_mode[USRINDEX]);
            payload.Add(encByte);
            Packet.EncodeByte(out encByte, (byte)m_direction[USRINDEX]);
            payload.Add(encByte);
            Packet.EncodeByte(out encByte, m_eventObject[USRINDEX]);
            payload.Add(encByte);
            Packet.EncodeByte(out encByte, m_eventSubObject[USRINDEX]);
            payload.Add(encByte);
            Packet.EncodeByte(out encByte, m_eventOperator[USRINDEX]);
            payload.Add(encByte);
            // encString is reused, first for the float bytes and then for the name bytes. Each is
            // copied into the payload before the next encode overwrites it.
            Packet.EncodeFloat(out encString, m_eventSetpoint[USRINDEX]);
            Packet.CopyPacketData(payload, encString);
            Packet.EncodeString(out encString, m_name[USRINDEX], MAX_NAME_LENGTH);
            Packet.CopyPacketData(payload, encString);
            return Packet.WrapPacket((byte[])payload.ToArray(typeof(byte)));
        }

        //Convert Default to Definition.
        public void ReloadDefaults()
        {
            // Resets every user slot from its factory slot. The serial lists get new empty lists
            // rather than being cleared, so earlier copies from the list getters are not affected.
            m_mode[USRINDEX] = m_mode[DEFINDEX];
            m_name[USRINDEX] = m_name[DEFINDEX];
            m_direction[USRINDEX] = m_direction[DEFINDEX];
            m_triggerSerialSystemsList = new ArrayList(Indicator.MaxSystems);
            m_triggerSerialPlatformsList = new ArrayList(Indicator.MaxPlatforms);
            m_triggerDigitalInputMask[USRINDEX] = m_triggerDigitalInputMask[DEFINDEX];
            m_eventObject[USRINDEX] = m_eventObject[DEFINDEX];
            m_eventSubObject[USRINDEX] = m_eventSubObject[DEFINDEX];
            m_eventOperator[USRINDEX] = m_eventOperator[DEFINDEX];
            m_eventSetpoint[USRINDEX] = m_eventSetpoint[DEFINDEX];
            // Marks the point dirty, so a reset counts as a change that still needs sending.
            // LoadFactoryDefaults clears this flag right after calling here.
            MarkAsDirty();
        }

        /// <summary>
        /// Same text as GetConfigData, but each point's block starts with the print controller's
        /// element token.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder tmpString = new StringBuilder(DataChildBase.MaxPrintLength);
            tmpString.Append(pc.ElementToken);
            tmpString.Append("Digital I/O Point #");
            tmpString.Append((m_bitNumber + 1).ToString());
            tmpString.Append("\r\n");
            tmpString.Append("Name: ");
            tmpString.Append(this.Name);
            tmpString.Append("\r\n");
            tmpString.Append("Mode: ");
            tmpString.Append(this.Mode);
            tmpString.Append("\r\n");
            tmpString.Append("Direction: ");
            tmpString.Append(this.Direction);
            tmpString.Append("\r\n");
            if (m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output)//Input Triggers Serial
            {
                tmpString.Append("Platforms to Transmit:\r\n");
                foreach (Platform p in m_triggerSerialPlatformsList)
                {
                    tmpString.Append("\t" + p.Name + "\r\n");
                }
                tmpString.Append("\r\n");
                tmpString.Append("Systems to Transmit:\r\n");
                foreach (QubeSystem s in m_triggerSerialSystemsList)
                {
                    tmpString.Append("\t" + s.Name + "\r\n");
                }
                tmpString.Append("\r\n");
            }
            else if (m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)//Input Triggers Digital
            {
                tmpString.Append("Input Triggers:\r\n");
                if ((this.TriggerDigitalInputMask & 0x1) == 0x1)
                {
                    tmpString.Append("\tDigital I/O Point #1 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x2) == 0x2)
                {
                    tmpString.Append("\tDigital I/O Point #2 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x4) == 0x4)
                {
                    tmpString.Append("\tDigital I/O Point #3 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x8) == 0x8)
                {
                    tmpString.Append("\tDigital I/O Point #4 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x10) == 0x10)
                {
                    tmpString.Append("\tDigital I/O Point #5 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x20) == 0x20)
                {
                    tmpString.Append("\tDigital I/O Point #6 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x40) == 0x40)
                {
                    tmpString.Append("\tDigital I/O Point #7 \r\n");
                }
                if ((this.TriggerDigitalInputMask & 0x80) == 0x80)
                {
                    tmpString.Append("\tDigital I/O Point #8 \r\n");
                }
                tmpString.Append("\r\n");
            }

            tmpString.Append("\r\n");
            return tmpString.ToString();
        }

        /// <summary>
        /// Copies every user setting from another point through the public properties. Each
        /// property raises its own dirty mark, and setting Mode first lets the Direction setter
        /// apply that mode's forced direction.
        /// </summary>
        public void Import(DigitalIO newDigitalIO)
        {
            this.Name = newDigitalIO.Name;
            this.Mode = newDigitalIO.Mode;
            this.Direction = newDigitalIO.Direction;

            //Input Triggers Digital
            this.TriggerDigitalInputMask = newDigitalIO.TriggerDigitalInputMask;

            //Input Triggers Serial
            this.m_triggerSerialSystemsList.Clear();
            // The other point's lists arrive as copies from its getters. The list objects are new,
            // but the Platform and QubeSystem entries are shared with the other point.
            this.m_triggerSerialSystemsList.AddRange(newDigitalIO.TriggerSerialSystemsList);
            this.m_triggerSerialPlatformsList.Clear();
            this.m_triggerSerialPlatformsList.AddRange(newDigitalIO.TriggerSerialPlatformsList);

            //External Event
            this.EventObject = newDigitalIO.EventObject;
            this.EventSubObject = newDigitalIO.EventSubObject;
            this.EventOperator = newDigitalIO.EventOperator;
            this.EventSetpoint = newDigitalIO.EventSetpoint;
        }

        /// <summary>
        /// Reads this point's config from the device and copies it in. Returns false when the reply
        /// is empty or fails to parse.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool result = false;
            byte[] outpacket = BuildReadConfigPacket(this.BitNumber);
            //I really hate doing it this way.
            string command = Encoding.GetEncoding(1252).GetString(outpacket);
            // The framed bytes go through as a code page 1252 string because SendRawCommand takes
            // text. That code page maps each byte to one character, and Packet.ConvertTo turns the
            // reply text back into bytes.
            IIndicatorComm ind = IndicatorComm;
            string resp = ind.SendRawCommand(command, false, true);
            // An empty reply means nothing was read, and the current settings stay as they are.
            if (resp.Length > 0)
            {
                if (PacketError.NoError == ParseReadConfigPacket(Packet.ConvertTo(resp)))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses the packet layout from the user mode. Any mode other than the three named ones
        /// uses the event layout, which ParseReadConfigPacket also assumes for its last branch.
        /// </summary>
        public override byte[] BuildInitPacket()
        {
            if (m_mode[USRINDEX] == DigitalIOMode.Host_Sets_Outputs)
            {
                return BuildHostInitPacket();
            }
            else if (m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output)
            {
                return BuildTriggerSerialInitPacket();
            }
            else if (m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)
            {
                return BuildTriggerDigitalInitPacket();
            }
            else
            {
                return BuildEventInitPacket();
            }
        }

        //Read/Write Config Functions
        public static byte EncodeBitNumber(byte bitNumber)
        {
            // Adds PacketDataIndicator to the bit number. DecodeBitNumber keeps only the low seven
            // bits, so the pair round-trips for bit numbers below 0x80.
            return (byte)(bitNumber | Packet.PacketDataIndicator);
        }

        public static byte DecodeBitNumber(byte encodedData)
        {
            return (byte)(encodedData & 0x7F);
        }

        /// <summary>
        /// Read request: command, read sub-command and encoded bit number, framed. The reply is
        /// handled by ParseReadConfigPacket.
        /// </summary>
        public static byte[] BuildReadConfigPacket(byte bitNumber)
        {
            ArrayList payload = new ArrayList();
            payload.Add(DIGITALIO_COMMAND);
            payload.Add(DIGITALIO_READ);
            payload.Add(DigitalIO.EncodeBitNumber(bitNumber));
            return Packet.WrapPacket((byte[])payload.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a config reply and, only if it decodes fully, copies it into this point. The
        /// result is NoError, whatever DewrapPacket reported, BadCommand, ParameterOutOfRange or
        /// MalformedPacket.
        /// </summary>
        public PacketError ParseReadConfigPacket(byte[] incomingPacket)
        {
            byte[] decodedPacket;
            PacketError myerror = Packet.DewrapPacket(out decodedPacket, incomingPacket);
            if (myerror == PacketError.NoError)
            {
                try
                {
                    // An index error on these first two bytes falls to the outer catch and gives
                    // MalformedPacket. Errors after this check give ParameterOutOfRange.
                    if ((decodedPacket[0] == DIGITALIO_COMMAND) &&
                        (decodedPacket[1] == DIGITALIO_READ))
                    {
                        DigitalIO tmpIO = null;
                        try
                        {
                            byte incomingByte;
                            DigitalIOMode tmpMode;
                            string tmpSystemName;
                            string tmpPlatformName;
                            // Offset 2 skips the command and sub-command. Each Decode call returns
                            // how many bytes it used, which moves pos to the next field.
                            int pos = 2;
                            pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                            // A temporary point built from the defaults document holds the decoded
                            // values, so a failure partway through leaves this object untouched.
                            tmpIO = new DigitalIO(Indicator.getDefaultsXMLDoc(), incomingByte, m_platforms, m_systems);
                            pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                            tmpMode = (DigitalIOMode)incomingByte;
                            // The Mode property takes human-readable text, so the decoded enum
                            // goes through its name and the text list. Setting it may also force
                            // the temporary point's direction.
                            tmpIO.Mode = this.m_modes.GetHumanReadable(tmpMode.ToString());
                            pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                            tmpIO.Direction = this.m_directions.GetHumanReadable(((DigitalIODirection)incomingByte).ToString());
                            // For Host_Sets_Outputs only the name follows the direction.
                            if ((byte)tmpMode == (byte)DigitalIOMode.Host_Sets_Outputs)
                            {
                                pos += Packet.DecodeString(out tmpSystemName, decodedPacket, pos, MAX_NAME_LENGTH);
                                tmpIO.Name = tmpSystemName;
                            }
                            else if (tmpMode == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)
                            {
                                pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                                tmpIO.TriggerDigitalInputMask = incomingByte;
                                pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                                // The second mask byte carries bit 7. Shifting it left by 7 puts
                                // that bit back in place: a received 0x41 then 0x01 gives 0x41 |
                                // 0x80 = 0xC1.
                                incomingByte = (byte)(incomingByte << 7);
                                tmpIO.TriggerDigitalInputMask |= incomingByte;
                                pos += Packet.DecodeString(out tmpSystemName, decodedPacket, pos, MAX_NAME_LENGTH);
                                tmpIO.Name = tmpSystemName;
                            }
                            else if (tmpMode == DigitalIOMode.Input_Triggers_Serial_Output)
                            {
                                // Reads system numbers until the terminator or MaxSystems. The
                                // pos++ after the loop skips the terminator when the list is not
                                // full, matching the write side. GetSystem and GetPlatform receive
                                // the byte as decoded.
                                int i;
                                for (i = 0;
                                    (decodedPacket[pos] != Packet.PacketEarlyTerminateToken) && i < Indicator.MaxSystems;
                                    i++, pos++)
                                {
                                    Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                                    tmpIO.AddTriggerSerialSystem(m_systems.GetSystem(incomingByte));
                                }
                                if (i < Indicator.MaxSystems)
                                    pos++;
                                for (i = 0;
                                    (decodedPacket[pos] != Packet.PacketEarlyTerminateToken) && i < Indicator.MaxPlatforms;
                                    i++, pos++)
                                {
                                    Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                                    tmpIO.AddTriggerSerialPlatform(m_platforms.GetPlatform(incomingByte));
                                }
                                if (i < Indicator.MaxPlatforms)
                                    pos++;
                                pos += Packet.DecodeString(out tmpPlatformName, decodedPacket, pos, MAX_NAME_LENGTH);
                                tmpIO.Name = tmpPlatformName;
                            }
                            else
                            {
                                // Every other mode is an event: object, sub-object, operator,
                                // setpoint float, then name, as BuildEventInitPacket writes it.
                                float tmpSetpoint;
                                pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                                tmpIO.EventObject = incomingByte;
                                pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                                tmpIO.EventSubObject = incomingByte;
                                pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                                tmpIO.EventOperator = incomingByte;
                                pos += Packet.DecodeFloat(out tmpSetpoint, decodedPacket, pos);
                                tmpIO.EventSetpoint = tmpSetpoint;
                                pos += Packet.DecodeString(out tmpSystemName, decodedPacket, pos, MAX_NAME_LENGTH);
                                tmpIO.Name = tmpSystemName;
                            }
                            // Import runs only after every field has decoded. An exception inside
                            // Import is still caught below, though by then some fields may already
                            // be copied.
                            this.Import(tmpIO);
                        }
                        catch 
                        {
                            // Returns at once with ParameterOutOfRange. This covers a packet that
                            // ends early as well as a name over 16 characters or a list that is
                            // already full.
                            myerror = PacketError.ParameterOutOfRange;
                            return myerror;
                        }
                    }
                    else
                    {
                        myerror = PacketError.BadCommand;
                    }
                }
                catch
                {
                    myerror = PacketError.MalformedPacket;
                }
            }
            return myerror;
        }

        //Read/Write Value Functions
        public static byte[] BuildReadBitValuePacket(byte bitNumber)
        {
            ArrayList payload = new ArrayList();
            payload.Add(DIGITALIO_COMMAND);
            payload.Add(DIGITALIO_BIT_READ);
            payload.Add(DigitalIO.EncodeBitNumber(bitNumber));
            return Packet.WrapPacket((byte[])payload.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a single-bit read reply. The out values are always set, to 0 and false when
        /// parsing fails.
        /// </summary>
        public static PacketError ParseReadBitValuePacket(byte[] incomingPacket, out byte bitNumber, out bool bitValue)
        {
            byte[] decodedPacket;
            byte tmpBitNumber = 0x0;
            bool tmpBitValue = false;
            PacketError myerror = Packet.DewrapPacket(out decodedPacket, incomingPacket);
            if (myerror == PacketError.NoError)
            {
                try
                {
                    if ((decodedPacket[0] == DIGITALIO_COMMAND) &&
                        (decodedPacket[1] == DIGITALIO_BIT_READ))
                    {
                        try
                        {
                            byte incomingByte;
                            int pos = 2;
                            pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                            tmpBitNumber = incomingByte;
                            pos += Packet.DecodeByte(out incomingByte, decodedPacket[pos]);
                            // Only a decoded value of exactly 0x1 counts as on. Any other value
                            // reads as off.
                            tmpBitValue = (incomingByte == 0x1);
                        }
                        catch 
                        {
                            myerror = PacketError.ParameterOutOfRange;
                            // Out parameters must be assigned on this early return too, so the
                            // partial values decoded so far are handed back.
                            bitValue = tmpBitValue;
                            bitNumber = tmpBitNumber;
                            return myerror;
                        }
                    }
                    else
                    {
                        myerror = PacketError.BadCommand;
                    }
                }
                catch
                {
                    myerror = PacketError.MalformedPacket;
                }
            }
            bitValue = tmpBitValue;
            bitNumber = tmpBitNumber;
            return myerror;
        }

        /// <summary>
        /// Single-bit write: command, bit-write sub-command, encoded bit number, then the ON or OFF
        /// byte, framed.
        /// </summary>
        public static byte[] BuildWriteBitValuePacket(byte bitNumber, bool bitValue)
        {
            ArrayList payload = new ArrayList();
            payload.Add(DIGITALIO_COMMAND);
            payload.Add(DIGITALIO_BIT_WRITE);
            payload.Add(DigitalIO.EncodeBitNumber(bitNumber));
            payload.Add(bitValue ? DIGITALIO_ON : DIGITALIO_OFF);
            return Packet.WrapPacket((byte[])payload.ToArray(typeof(byte)));
        }

        //Accessors/Mutators
        public byte BitNumber { get { return m_bitNumber; } }

        /// <summary>
        /// Returns the raw enum, for code such as the owning collection that compares modes without
        /// going through the text list.
        /// </summary>
        internal DigitalIOMode getCurrentMode()
        {
            return m_mode[USRINDEX];
        }
        /// <summary>
        /// Get and set both use human-readable text. The setter maps it back through the list and
        /// parses the enum ignoring case, so unknown text throws.
        /// </summary>
        public string Mode
        {
            get
            {
                return m_modes.GetHumanReadable(m_mode[USRINDEX].ToString());
            }
            set
            {
                m_mode[USRINDEX] = (DigitalIOMode)Enum.Parse(typeof(DigitalIOMode), m_modes.GetMachineReadable(value), true);


                // The two trigger modes fix the direction: the digital-trigger output is always
                // Output and the serial trigger is always Input. Other modes keep the current
                // direction.
                if (m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)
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

        //Don't allow changes so now it's read only.
        public TextList Modes { get { return m_modes; } }

        /// <summary>
        /// Returns a copy, so changes to the returned list are not stored. Use the Add, Remove and
        /// Clear methods instead.
        /// </summary>
        public ArrayList TriggerSerialPlatformsList
        {
            get { return new ArrayList(m_triggerSerialPlatformsList); }
        }
        public void AddTriggerSerialPlatform(Platform platform)
        {
            // The size check comes before the duplicate check, so adding a platform already in a
            // full list still throws.
            if (m_triggerSerialPlatformsList.Count >= Indicator.MaxPlatforms)
                throw new ApplicationException("Too many platforms in the list.");
            // A duplicate is ignored and does not mark the point dirty.
            if (!m_triggerSerialPlatformsList.Contains(platform))
            {
                m_triggerSerialPlatformsList.Add(platform);
                MarkAsDirty("TriggerSerialPlatforms");
            }
        }
        public void RemoveTriggerSerialPlatform(Platform platform)
        {
            // Removing from an empty list, or removing a platform that is not in it, does nothing
            // and does not mark the point dirty.
            if (m_triggerSerialPlatformsList.Count == 0)
                return;
            if (m_triggerSerialPlatformsList.Contains(platform))
            {
                m_triggerSerialPlatformsList.Remove(platform);
                MarkAsDirty("TriggerSerialPlatforms");
            }
        }
        /// <summary>
        /// Always marks the point dirty, even when the list was already empty.
        /// </summary>
        public void ClearAllTriggerSerialPlatforms()
        {
            m_triggerSerialPlatformsList.Clear();
            MarkAsDirty("TriggerSerialPlatforms");
        }

        public ArrayList TriggerSerialSystemsList
        {
            get { return new ArrayList(m_triggerSerialSystemsList); }
        }
        /// <summary>
        /// Same rules as the platform list: throws once MaxSystems is reached, ignores duplicates,
        /// and marks dirty only on a real change.
        /// </summary>
        public void AddTriggerSerialSystem(QubeSystem system)
        {
            if (m_triggerSerialSystemsList.Count >= Indicator.MaxSystems)
                throw new ApplicationException("Too many systems in the list.");
            if (!m_triggerSerialSystemsList.Contains(system))
            {
                m_triggerSerialSystemsList.Add(system);
                MarkAsDirty("TriggerSerialSystems");
            }
        }
        public void RemoveTriggerSerialSystem(QubeSystem system)
        {
            if (m_triggerSerialSystemsList.Count == 0)
                return;
            if (m_triggerSerialSystemsList.Contains(system))
            {
                m_triggerSerialSystemsList.Remove(system);
                MarkAsDirty("TriggerSerialSystems");
            }
        }
        public void ClearAllTriggerSerialSystems()
        {
            m_triggerSerialSystemsList.Clear();
            MarkAsDirty("TriggerSerialSystems");
        }

        /// <summary>
        /// Bit n set means point n+1 is an input that triggers this output in
        /// Multiple_Inputs_Trigger_Digital_Output mode. There is no range check.
        /// </summary>
        public byte TriggerDigitalInputMask
        {
            get { return m_triggerDigitalInputMask[USRINDEX]; }
            set 
            { 
                m_triggerDigitalInputMask[USRINDEX] = value;
                MarkAsDirty("TriggerDigitalInputMask");
            }
        }

        public string Name
        {
            get { return m_name[USRINDEX]; }
            set 
            {
                // Names longer than 16 characters are rejected with a PropertyException, which
                // keeps the name inside the fixed field in the packet.
                if (value.Length > MAX_NAME_LENGTH)
                    throw new PropertyException("Name is too long.");
                m_name[USRINDEX] = value;
                MarkAsDirty("Name");
            }
        }
        internal DigitalIODirection getCurrentDirection()
        {
            return this.m_direction[USRINDEX];
        }
        /// <summary>
        /// In the two trigger modes the given value is ignored and the forced direction is stored.
        /// The point is marked dirty either way.
        /// </summary>
        public string Direction
        {
            get { return m_directions.GetHumanReadable(m_direction[USRINDEX].ToString()); }
            set 
            {
                if (m_mode[USRINDEX] == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)
                {
                    m_direction[USRINDEX] = DigitalIODirection.Output;
                }
                else if (m_mode[USRINDEX] == DigitalIOMode.Input_Triggers_Serial_Output)
                {
                    m_direction[USRINDEX] = DigitalIODirection.Input;
                }
                else
                {
                    m_direction[USRINDEX] = (DigitalIODirection)Enum.Parse(typeof(DigitalIODirection), m_directions.GetMachineReadable(value), true);
                }
                MarkAsDirty("Direction");
            }
        }

        //Don't allow changes so now it's read only.
        public TextList Directions { get { return m_directions; } }

        /// <summary>
        /// The event fields are stored and sent as given, with no range check. They go into the
        /// event-layout packet.
        /// </summary>
        public byte EventObject
        {
            get { return m_eventObject[USRINDEX]; }
            set { m_eventObject[USRINDEX] = value; MarkAsDirty("EventObject"); }
        }

        public byte EventSubObject
        {
            get { return m_eventSubObject[USRINDEX]; }
            set { m_eventSubObject[USRINDEX] = value; MarkAsDirty("EventSubObject"); }
        }

        public byte EventOperator
        {
            get { return m_eventOperator[USRINDEX]; }
            set { m_eventOperator[USRINDEX] = value; MarkAsDirty("EventOperator"); }
        }

        public float EventSetpoint
        {
            get { return m_eventSetpoint[USRINDEX]; }
            set { m_eventSetpoint[USRINDEX] = value; MarkAsDirty("EventSetpoint"); }
        }
    }//end Digital I/O Class
}
