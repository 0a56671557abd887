// Written for rev682.v114: no part holds its IndicatorFeature; these are the members its navigation, Go To and InterfaceHandler name (rev680's has no UsbCommunications or Ids).
namespace EVTADOR.Revolution.rev682.v114.Navigation
{
    /// <summary>
    /// The screens of the 682 configuration. The value is the navigation item's ID and the Go To
    /// node's tag, so no member may be negative.
    /// </summary>
    public enum IndicatorFeature
    {
        IndicatorInfo,
        AuditTrail,
        Scales,
        General,
        Communications,
        UsbCommunications,
        EthernetTCP,
        DigitalIO,
        AnalogOutput,
        Fieldbus,
        Ids,
        StreamFormatting,
        TicketInfo,
        TicketEditor,
        SetpointDefinition
    }
}
