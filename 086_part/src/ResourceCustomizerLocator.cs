using Infragistics.Shared;
using System.Resources;

    /// ****************************************************************************************************
    /// <remarks>
    /// This class provides a mechanism for storing Resource strings allowing you to easily replace them
    /// with your own strings for localization.
    /// <para>Note: The propery or method name is meant to associate it to a particular message in the 
    /// string resource file (.resx) but does not necessarily have to match the string.</para>
    /// <para>For Example the GetString("NotReadOnlyProperty") returns the string according to the 
    /// Resource file that is currently loaded into the ResourceManager. If we had a file with the id NotReadOnlyProperty
    /// with value "Specified property is not Read Only" defined in our resource file then the GetString() method would 
    /// return this associated message. If you wanted to change what string would be returned you can change the content of
    /// the .resx file for the given id.</para>
    /// </remarks>
    /// ****************************************************************************************************
	internal class ResourceCustomizerLocator
	{
		/// <summary>
		/// Single static instance shared by the whole library, created when the class is first
		/// used. Strings replaced through it affect every caller that reads resources through this
		/// field, so there is one place to customize localized messages.
		/// </summary>
		internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
	}
