/*
 * Two byte section layouts: Paired at 0x80 and Circular at 0x81.
 */
namespace EVTADOR.Revolution.revqube.v313
{
    public enum PlatformSectionType : byte
    {
        Paired = 0x80,
        Circular = 0x81
    }
}
