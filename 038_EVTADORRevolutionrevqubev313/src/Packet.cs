using System;
using System.Collections;
using System.Text;

namespace EVTADOR.Revolution.revqube.v313
{
    /// <summary>
    /// Positions in an unwrapped packet: the command byte, its sub-command, then the body.
    /// </summary>
    public enum PacketOffset
    {
        CommandPos = 0,
        BodyStartPos = 2
    }

    /// <summary>
    /// The cyleDex packet codec. On the wire a packet is a start token, the packet bytes (command,
    /// sub-command, data), a 7-bit checksum of those bytes and an end token. Data travels in 7-bit
    /// bytes (low bits first), so a byte with its top bit set is always a command code, a
    /// selector or one of the tokens below. The cyleDex answers a write with an ACK packet and a
    /// read with the read's command and sub-command followed by the data; a NAK packet carries
    /// the reason code (PacketNakResponseCode). Packets go through SendRawCommand as code page
    /// 1252 strings, one character per byte.
    /// </summary>
    public sealed class Packet
    {
        private const byte PacketStartToken = 0xF1;
        private const byte PacketEndToken = 0xF2;
        private const byte PacketAckToken = 0x06;
        private const byte PacketNakToken = 0x15;

        /// <summary>Ends a list (or stands for an unused field) that is shorter than its maximum.</summary>
        public const byte PacketEarlyTerminateToken = 0xF3;
        /// <summary>Sent in place of a selection to clear it.</summary>
        public const byte PacketClearParameterToken = 0xF4;
        /// <summary>A cleared selection, as a read reports it: the token that cleared it.</summary>
        public const byte LIST_SELECTION_NONE = PacketClearParameterToken;
        /// <summary>The top bit, set on an object number (a digital I/O bit, an analog output).</summary>
        public const byte PacketDataIndicator = 0x80;

        private static readonly Encoding PacketEncoding = Encoding.GetEncoding(1252);

        private Packet()
        {
        }

        /// <summary>Frames the packet bytes: start token, bytes, checksum, end token.</summary>
        public static byte[] WrapPacket(byte[] packetData)
        {
            byte[] wrapped = new byte[packetData.Length + 3];
            wrapped[0] = PacketStartToken;
            packetData.CopyTo(wrapped, 1);
            wrapped[wrapped.Length - 2] = Checksum(packetData, 0, packetData.Length);
            wrapped[wrapped.Length - 1] = PacketEndToken;
            return wrapped;
        }

        /// <summary>
        /// Takes the packet bytes out of the first packet in the received bytes (anything before
        /// its start token is skipped). A second start token before the end token means the
        /// cyleDex started a packet anew (it was reset) while answering.
        /// </summary>
        public static PacketError DewrapPacket(out byte[] packetData, byte[] packet)
        {
            packetData = new byte[0];
            int start = Array.IndexOf(packet, PacketStartToken);
            if (start < 0)
                return PacketError.MalformedPacket;
            int end = Array.IndexOf(packet, PacketEndToken, start);
            int restart = Array.IndexOf(packet, PacketStartToken, start + 1);
            if (restart >= 0 && (end < 0 || restart < end))
                return PacketError.ContainedStartupPacket;
            if (end < start + 2)
                return PacketError.MalformedPacket;
            int length = end - start - 2;
            if (packet[end - 1] != Checksum(packet, start + 1, length))
                return PacketError.BadCRC;
            packetData = new byte[length];
            Array.Copy(packet, start + 1, packetData, 0, length);
            return PacketError.Success;
        }

        /// <summary>The bytes of a reply that SendRawCommand returned (empty for no reply).</summary>
        public static byte[] ConvertTo(string response)
        {
            return PacketEncoding.GetBytes(response ?? String.Empty);
        }

        public static bool IsAckPacket(byte[] packet)
        {
            byte[] packetData;
            return DewrapPacket(out packetData, packet) == PacketError.Success
                && packetData.Length == 1 && packetData[0] == PacketAckToken;
        }

        public static bool IsNakPacket(out PacketNakResponseCode nakCode, byte[] packet)
        {
            byte[] packetData;
            nakCode = PacketNakResponseCode.NoError;
            if (DewrapPacket(out packetData, packet) != PacketError.Success
                || packetData.Length != 2 || packetData[0] != PacketNakToken)
                return false;
            nakCode = (PacketNakResponseCode)packetData[1];
            return true;
        }

        /// <summary>True when a packet start runs on into another one (the cyleDex was reset).</summary>
        public static bool ContainsStartupPacket(byte[] packet)
        {
            byte[] packetData;
            return DewrapPacket(out packetData, packet) == PacketError.ContainedStartupPacket;
        }

        /// <summary>Appends the encoded bytes to a packet under construction.</summary>
        public static void CopyPacketData(ArrayList packetContents, byte[] data)
        {
            foreach (byte b in data)
                packetContents.Add(b);
        }

        /// <summary>A value of 0 to 127 in one data byte.</summary>
        public static void EncodeByte(out byte encoded, byte value)
        {
            encoded = (byte)(value & 0x7F);
        }

        /// <summary>Reads one data byte; returns the bytes used (1).</summary>
        public static int DecodeByte(out byte value, byte encoded)
        {
            value = (byte)(encoded & 0x7F);
            return 1;
        }

        public static void Encode14Bits(out byte[] encoded, short value)
        {
            EncodeBits(out encoded, value, 2);
        }

        public static int Decode14Bits(out short value, byte[] packet, int position)
        {
            value = (short)DecodeBits(packet, position, 2);
            return 2;
        }

        public static void Encode16Bits(out byte[] encoded, short value)
        {
            EncodeBits(out encoded, (ushort)value, 3);
        }

        public static int Decode16Bits(out short value, byte[] packet, int position)
        {
            value = (short)DecodeBits(packet, position, 3);
            return 3;
        }

        public static void Encode32Bits(out byte[] encoded, int value)
        {
            EncodeBits(out encoded, (uint)value, 5);
        }

        public static int Decode32Bits(out int value, byte[] packet, int position)
        {
            value = (int)DecodeBits(packet, position, 5);
            return 5;
        }

        /// <summary>A float as the 32 bits of its IEEE form.</summary>
        public static void EncodeFloat(out byte[] encoded, float value)
        {
            Encode32Bits(out encoded, BitConverter.ToInt32(BitConverter.GetBytes(value), 0));
        }

        public static int DecodeFloat(out float value, byte[] packet, int position)
        {
            int bits;
            int used = Decode32Bits(out bits, packet, position);
            value = BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
            return used;
        }

        /// <summary>
        /// A text field of a fixed width: its characters (7-bit), cut to the width, and zero bytes
        /// after a shorter text.
        /// </summary>
        public static void EncodeString(out byte[] encoded, string value, int length)
        {
            encoded = new byte[length];
            for (int i = 0; i < length && i < value.Length; i++)
                encoded[i] = (byte)(value[i] & 0x7F);
        }

        /// <summary>Reads a fixed-width text field; returns its width.</summary>
        public static int DecodeString(out string value, byte[] packet, int position, int length)
        {
            StringBuilder sb = new StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                byte b = packet[position + i];
                if (b == 0)
                    break;
                sb.Append((char)(b & 0x7F));
            }
            value = sb.ToString();
            return length;
        }

        private static void EncodeBits(out byte[] encoded, long value, int count)
        {
            encoded = new byte[count];
            for (int i = 0; i < count; i++)
                encoded[i] = (byte)((value >> (7 * i)) & 0x7F);
        }

        private static long DecodeBits(byte[] packet, int position, int count)
        {
            long value = 0;
            for (int i = 0; i < count; i++)
                value |= (long)(packet[position + i] & 0x7F) << (7 * i);
            return value;
        }

        private static byte Checksum(byte[] bytes, int start, int length)
        {
            int sum = 0;
            for (int i = start; i < start + length; i++)
                sum += bytes[i];
            return (byte)(sum & 0x7F);
        }
    }
}
