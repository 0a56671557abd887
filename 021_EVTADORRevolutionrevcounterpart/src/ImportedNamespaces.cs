// A namespace that GeneralData and IndustrialModeDataForm import with a using directive and never
// use (EVTADOR.Instrumentation.Library); no assembly declares it. An internal placeholder makes it
// exist here.
namespace EVTADOR.Instrumentation.Library
{
	internal static class NamespacePlaceholder
	{
	}
}
