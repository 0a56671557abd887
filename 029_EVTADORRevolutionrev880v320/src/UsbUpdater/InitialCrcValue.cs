namespace EVTADOR.Revolution.rev880.v320.UsbUpdater
{
  /// <summary>
  /// Zeros is implicitly zero; the other start values are given explicitly.
  /// </summary>
  public enum InitialCrcValue
  {
    Zeros,
    NonZero1 = 0xFFFF,
    NonZero2 = 0x1D0F
  }
}
