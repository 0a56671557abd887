namespace Infragistics.Win.UltraWinGanttView
{
    /// <summary>
    /// Provides a place to define the customizer instance used to override localized resources.
    /// </summary>
    internal class ResourceCustomizerLocator
    {
        /// <summary>
        /// Built once when the type initializes and shared by every caller, so overrides registered
        /// on it apply library-wide.
        /// </summary>
        internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
    }
}
