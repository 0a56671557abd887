/*
 * Names the indicator's feature areas. Values follow declaration order from zero, so
 * Communications, which AnalogOutCollection casts to Int32 for its base, is 4.
 */
namespace EVTADOR.Revolution.rev880.v302.Navigation
{
  public enum IndicatorFeature
  {
    IndicatorInfo,
    Scales,
    Calibration,
    General,
    Communications,
    AnalogOutput,
    DigitalIO,
    TicketInfo,
    TicketEditor,
    SetpointDefinition,
    Prompts,
    StreamFormatting,
    MacroEditor,
    MacroOverview,
    Custom,
    DisplayEditor,
    DatabaseSchema,
    DatabaseEditor,
    AuditTrail,
    Versions,
    IDs,
    EthernetTCP
  }
}
