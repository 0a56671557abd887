/*
 * Names the indicator feature areas; the members carry implicit values from 0 to 23 in declaration
 * order.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Analog;
using EVTADOR.Revolution.rev882d.v1.Properties;
using EVTADOR.Revolution.rev882d.v1.Stream;
using EVTADOR.Revolution.rev882d.v1.Ticket;
using EVTADOR.Revolution.rev882d.v1.Database;
using EVTADOR.Revolution.rev882d.v1.Hardware;

namespace EVTADOR.Revolution.rev882d.v1.Navigation
{
    /// <summary>
    /// Inserting or reordering members shifts the numeric values of every later member. That
    /// matters wherever those values are stored or compared.
    /// </summary>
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
        EthernetTCP,
        Fieldbus,
        Hardware
    }
}
