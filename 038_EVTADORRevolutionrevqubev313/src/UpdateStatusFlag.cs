/*
 * Byte bit flags; GeneralPacketError takes the high bit 0x80, apart from the four low bits.
 */
using System;

namespace EVTADOR.Revolution.revqube.v313
{
    [Flags()]
    public enum UpdateStatusFlag: byte
    {
        NoError = 0x00,
        UpdateError = 0x01,
        CellUnAssigned = 0x02,
        PlatformNotCalibrated = 0x04,
        SystemNotCalibrated = 0x08,
        GeneralPacketError = 0x80
    }
}
