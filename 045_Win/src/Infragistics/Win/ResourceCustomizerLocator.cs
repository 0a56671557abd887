namespace Infragistics.Win
{
	/// <summary> 
	/// Resource Customizer locator. 
	/// Holds reference to the class used for control resource customizations. Infrastructure only.  
	/// </summary>
	internal class ResourceCustomizerLocator
	{
		/// <summary>
		///  Instance of the customizer.
		/// </summary>
		internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
	}
}
