/*
 * Byte code for the object an event applies to; None is zero, and the others start at 0x10.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public enum DigitalIOEventObject: byte
  {
    None = 0x00,
    System = 0x10,
    Platform = 0x11
  }
}
