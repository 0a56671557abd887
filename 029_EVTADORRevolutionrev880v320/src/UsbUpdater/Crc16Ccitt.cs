/*
 * Computes 16-bit CRCs from a 256-entry table that the constructor builds once. ComputeChecksum
 * runs a whole array from the chosen initial value, while ComputeChecksumByByte advances a running
 * value by one byte so callers can skip bytes. The event-args class carries one status text.
 */
using System;

namespace EVTADOR.Revolution.rev880.v320.UsbUpdater
{
    public enum InitialCrcValue { NonZero1 = 0xffff, NonZero2 = 0x1D0F, Zeros = 0x0000 }

    internal class Crc16Ccitt
    {
        private readonly ushort m_initialValue;
        private readonly ushort[] m_table = new ushort[256];
        private const ushort POLY = 4129;

        public ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = m_initialValue;
            for (int i = 0; i < bytes.Length; ++i)
            {
                // (crc >> 8) never exceeds 255, so the index stays inside the table; an empty
                // array returns the initial value unchanged.
                crc = (ushort)((crc << 8) ^ m_table[((crc >> 8) ^ (0xff & bytes[i]))]);
            }
            return crc;
        }

        public ushort ComputeChecksumByByte(ushort crcPrevious, Byte dataByte)
        {
            crcPrevious = (ushort)((crcPrevious << 8) ^ m_table[((crcPrevious >> 8) ^ (0xff & dataByte))]);
            return crcPrevious;
        }
        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            return (BitConverter.GetBytes(ComputeChecksum(bytes)));
        }
        public Crc16Ccitt(InitialCrcValue initialValue)
        {
            m_initialValue = (ushort)initialValue;

            // Entry i is the CRC of byte i from a zero register: i sits in the high byte and POLY
            // is XORed in whenever a set top bit shifts out.
            for (int i = 0; i < m_table.Length; ++i)
            {
                ushort temp = 0;
                var a = (ushort)(i << 8);
                for (int j = 0; j < 8; ++j)
                {
                    if (((temp ^ a) & 0x8000) != 0)
                    {
                        temp = (ushort)((temp << 1) ^ POLY);
                    }
                    else
                    {
                        temp <<= 1;
                    }
                    a <<= 1;
                }
                m_table[i] = temp;
            }
        }
    }

    internal class UsbFirmwareUpdaterStatusEventArgs : EventArgs
    {
        public string Message { get; }
        public UsbFirmwareUpdaterStatusEventArgs(string message)
        {
            Message = message;
        }
    }
}
