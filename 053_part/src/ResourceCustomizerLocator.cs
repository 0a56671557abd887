/*
 * Exposes one shared ResourceCustomizer, created during type initialization; the field is
 * readonly, so it cannot be reassigned.
 */
using Infragistics.Shared;


internal class ResourceCustomizerLocator
{ 
	internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
