/*
 * Lists the indicator's configurable feature areas as 23 members with implicit values 0 to 22, so
 * inserting or reordering members shifts the numbers of all those after it.
 */
namespace EVTADOR.Revolution.rev680.v1.Navigation
{
    public enum IndicatorFeature
    {
        IndicatorInfo,
        Scales,
        Calibration,
        General,
        Communications,
        AnalogOutput,
        Fieldbus,
        Diagnostics,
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
