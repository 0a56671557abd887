/*
 * Int-backed packet error codes from 1 to 6; Success, None and NoError are aliases that share the
 * value 0.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public enum PacketError: int
  {
    Success = 0,
    None = Success,
    NoError = Success,
    BadCommand = 1,
    ParameterOutOfRange = 2,
    BadParameter = 3,
    BadCRC = 4,
    MalformedPacket = 5,
    ContainedStartupPacket = 6
  }
}
