/*
 * Byte format codes 0x81 to 0x84, where weight splits into net and gross forms.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public enum QubeSystemStatusFormat: byte
  {
    RawMilliVoltReading = 0x81,
    CorrectedMilliVoltReading = 0x82,
    NetWeightReading = 0x83,
    GrossWeightReading = 0x84
  }
}
