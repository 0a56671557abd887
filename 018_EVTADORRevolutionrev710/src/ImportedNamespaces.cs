// Namespaces that ScalesControl (EVTADOR.Revolution.Library.Data, .Graphics) and
// ScaleFormatMultiplierForm (EVTADOR.Revolution.Configuration) import with a using directive and
// never use; no assembly declares them. An internal placeholder makes each one exist here.
namespace EVTADOR.Revolution.Library.Data
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Library.Graphics
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Configuration
{
	internal static class NamespacePlaceholder
	{
	}
}
