/*
 * Byte codes 0x81 to 0x83 that select raw millivolt, corrected millivolt or weight readings.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public enum PlatformStatusFormat: byte
  {
    RawMilliVoltReading = 0x81,
    CorrectedMilliVoltReading = 0x82,
    WeightReading = 0x83
  }
}
