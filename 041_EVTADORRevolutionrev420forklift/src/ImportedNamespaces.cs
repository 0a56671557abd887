// A namespace that CommControl imports with a using directive and never uses
// (EVTADOR.Revolution.Library.EventArguments); no assembly declares it. An internal placeholder
// makes it exist here.
namespace EVTADOR.Revolution.Library.EventArguments
{
	internal static class NamespacePlaceholder
	{
	}
}
