// Stand-in for namespaces that parts import with a using directive and never use (no library serves
// them): TorteTia.DownloadControls (038 DigitalIOControl), Revo_Calc_Params.VBModule and
// Revo_Calc_Interfaces (093 Support), IndicatorXML (016 EthernetTCPData), Flow.Lib.Serializer and
// Flow.Lib.Helpers (015 PromptsData), EVTADOR.Revolution.Indicator (099 NavigationBuilder),
// EVTADOR.WiFi.WizardWorks (017 ILinearCalibration, DownloadErrorHandlerCallback), EVTADOR.Utility (017
// CellEmulationForm) and Revolution.Library (017 NavigationBuilder, NavigationBuilderNew). An internal
// placeholder makes each namespace exist.
namespace TorteTia.DownloadControls
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Revo_Calc_Params.VBModule
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Revo_Calc_Interfaces
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace IndicatorXML
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Flow.Lib.Serializer
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Flow.Lib.Helpers
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace EVTADOR.Revolution.Indicator
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace EVTADOR.WiFi.WizardWorks
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace EVTADOR.Utility
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Revolution.Library
{
    internal static class NamespacePlaceholder
    {
    }
}
