/*
 * Four byte tare types numbered in sequence from 0x80.
 */
namespace EVTADOR.Revolution.revqube.v313
{
    public enum QubeSystemTareType : byte
    {
        Manual_Tare = 0x80,
        Forced_Net_Weight = 0x81,
        Snap_To_Zero = 0x82,
        Zero_Tracking = 0x83
    }
}
