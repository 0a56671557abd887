// From 092_EVTADORRevolutionrev1280v310cyle/src/Navigation/IndicatorFeature.cs (cyleDex3's), namespace renamed.
namespace EVTADOR.Revolution.revqube3.Navigation
{
    /// <summary>
    /// Values follow declaration order, 0 for IndicatorInfo to 14 for SystemConfig; the side bar
    /// uses them as item IDs, so reordering changes those IDs.
    /// </summary>
    public enum IndicatorFeature
    {
        IndicatorInfo,
        ScalesGeneral,
        Loadcells,
        LoadcellAssignment,
        Scales,
        General,
        Communications,
	AnalogOutput,
        Fieldbus,
        DigitalIO,
        SetpointDefinition,
        Formatting,
	EthernetTCP,
        UsbCommunications,
        SystemConfig
    }
}
