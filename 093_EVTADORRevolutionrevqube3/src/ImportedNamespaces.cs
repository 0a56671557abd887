// Namespaces that the qube3's screens and data import with a using directive and never use
// (EVTADOR.Revolution.revqube3.Data, .Extensions, .Helpers, .Interface, .Metler, .RScript and
// EVTADOR.Revolution.Library.Stream); no assembly declares them. An internal placeholder makes
// each one exist here.
namespace EVTADOR.Revolution.revqube3.Data
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.revqube3.Extensions
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.revqube3.Helpers
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.revqube3.Interface
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.revqube3.Metler
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.revqube3.RScript
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace EVTADOR.Revolution.Library.Stream
{
	internal static class NamespacePlaceholder
	{
	}
}
