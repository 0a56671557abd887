/*
 * Byte comparison operator codes 1 to 4, with None as zero.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public enum DigitalIOEventOperator: byte
  {
    None = 0x00,
    GreaterThan = 0x01,
    LessThan = 0x02,
    EqualTo = 0x03,
    NotEqualTo = 0x04
  }
}
