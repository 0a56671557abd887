// Namespaces that the 820 files import with a using directive and never use; no assembly
// declares them: EVTADOR.Revolution.Data (SoftKeyData, PromptsData, PromptsControl), the Library's
// Hooking, Propagator and API and this module's Visitors (ScalesControl), UI (SoftKeyData) and
// StatusManager (Setpoint). An internal placeholder makes each one exist here.
namespace EVTADOR.Revolution.Data
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Library.Hooking
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Library.Propagator
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Library.API
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.rev820.v314.Visitors
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.rev820.v314.UI
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.rev820.v314.StatusManager
{
	internal static class NamespacePlaceholder
	{
	}
}
