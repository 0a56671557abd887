/*
 * Enumerates the indicator feature areas, one member each, from indicator information through
 * Ethernet TCP.
 */
namespace EVTADOR.Revolution.rev680.v116.Navigation
{
    public enum IndicatorFeature
    {
        IndicatorInfo,
        Scales,
        General,
        Communications,
        AnalogOutput,
        DigitalIO,
        TicketInfo,
        TicketEditor,
        SetpointDefinition,
        StreamFormatting,
        AuditTrail,
        EthernetTCP
    }
}
