// Stand-in for the WizardWorks sub-namespaces GeminiComm and G2000TextDialog (WizardWorks library, not
// served): 017 and 087 only import them, so an internal placeholder makes each namespace exist.
namespace WizardWorks.GeminiComm
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace WizardWorks.G2000TextDialog
{
    internal static class NamespacePlaceholder
    {
    }
}
