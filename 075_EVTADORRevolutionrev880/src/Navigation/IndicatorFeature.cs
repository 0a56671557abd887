/*
 * Declares a single enumeration of feature values and holds no logic.
 */
namespace EVTADOR.Revolution.rev880.Navigation
{
   public enum IndicatorFeature
   {
      /// <summary>
      /// Values are implicit and follow declaration order, from 0 here to 20 at EthernetTCP, so
      /// reordering members shifts them.
      /// </summary>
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
      IDs,
      EthernetTCP
   }
}
