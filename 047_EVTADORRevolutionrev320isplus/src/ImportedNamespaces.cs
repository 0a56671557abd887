// Namespaces that TicketData imports with a using directive and never uses
// (EVTADOR.Revolution.Data, EVTADOR.Revolution.Indicators); no assembly declares them. An internal
// placeholder makes each one exist here.
namespace EVTADOR.Revolution.Data
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Indicators
{
	internal static class NamespacePlaceholder
	{
	}
}
