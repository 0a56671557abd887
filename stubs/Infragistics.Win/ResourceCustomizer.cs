// Stand-in for Infragistics.Shared.ResourceCustomizer (Infragistics Windows Forms, not served).
// Only its parameterless constructor is called (by the vendor pieces' ResourceCustomizerLocator).
namespace Infragistics.Shared
{
    /// <summary>
    /// Holder of resource string overrides; the callers only create one.
    /// </summary>
    public class ResourceCustomizer
    {
        public ResourceCustomizer()
        {
        }
    }
}
