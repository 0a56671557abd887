/// <summary>
/// Exposes one shared ResourceCustomizer instance, created once during type initialization.
/// </summary>
internal class ResourceCustomizerLocator
{
    internal static readonly global::Infragistics.Shared.ResourceCustomizer Customizer = new global::Infragistics.Shared.ResourceCustomizer();
}
