/*
 * Five byte-sized digital I/O modes, numbered 0 through 4 starting from Host.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public enum DigitalIOMode: byte
  {
    Host = 0x00,
    Input_Triggers_Serial_Output = 0x01,
    Multiple_Inputs_Trigger_Digital_Output = 0x02,
    Event = 0x03,
    Empty = 0x04
  }
}
