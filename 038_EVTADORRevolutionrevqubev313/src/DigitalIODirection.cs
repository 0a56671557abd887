/*
 * Byte direction code for a digital I/O line: 0 is input and 1 is output.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public enum DigitalIODirection: byte
  {
    Input = 0x00,
    Output = 0x01
  }
}
