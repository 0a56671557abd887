// Stand-in for the Infragistics.Win.UltraWinDataSource namespace (Infragistics Windows Forms, not served):
// 095 only imports it, so an internal placeholder makes the namespace exist.
namespace Infragistics.Win.UltraWinDataSource
{
    internal static class NamespacePlaceholder
    {
    }
}
