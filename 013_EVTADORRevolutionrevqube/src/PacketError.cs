using Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube
{
    #region Packet Error (PE) enumeration

    /// <summary>
    /// Error codes returned from cube to indicate processing fault in packet.
    /// </summary>
    public enum PacketError
    {
        /// <summary>
        /// Zero means success, so any nonzero value is one fault code, not a set of bits.
        /// </summary>
        Success = 0x00,
        BadCommand = 0x01,
        ParameterOutOfRange = 0x02,
        BadParameter = 0x03,
        BadCRC = 0x04,
        MalformedPacket = 0x05,
        ContainedStartupPacket = 0x06,
    }

    #endregion ENUMS

}
