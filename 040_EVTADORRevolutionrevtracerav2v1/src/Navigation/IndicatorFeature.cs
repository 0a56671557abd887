// From 030_EVTADORRevolutionrev680v1/src/Navigation/IndicatorFeature.cs, namespace renamed: the tracer's InterfaceHandler, navigation and Go To name its features and no tracer part holds it.
namespace EVTADOR.Revolution.revtracerav2.v1.Navigation
{
    /// <summary>
    /// The configurable feature areas of the indicator. Code that stores or compares these by
    /// numeric value depends on the member order, so new members belong at the end.
    /// </summary>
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
