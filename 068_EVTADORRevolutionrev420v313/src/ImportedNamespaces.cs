// Namespaces that CommControl imports with a using directive and never uses (Controls.Revolution,
// EVTADOR.Revolution.Library.Interop, EVTADOR.Revolution.Library.Revtilib); no assembly declares
// them. An internal placeholder makes each one exist here.
namespace Controls.Revolution
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Library.Interop
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Library.Revtilib
{
	internal static class NamespacePlaceholder
	{
	}
}
