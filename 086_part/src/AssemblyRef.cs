/*
 * Holds compile-time string constants naming assemblies, the product, its description, the build
 * configuration and the base name of the string resources, for other code to reference.
 */
using Infragistics.Shared;
using System.Resources;

internal class AssemblyRef
{

	public const string Design = "Infragistics.Win.v23.1.Design, Version=23.1.20231.157, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string BaseResourceName = "Infragistics.Win.AppStyling.RunTime." + "strings";
	private const string AssemblyPrefix = "Infragistics";

	/// <summary>
	/// AssemblyName and AssemblyProduct both start with AssemblyPrefix, so changing the prefix
	/// renames both together.
	/// </summary>
	internal const string AssemblyName = AssemblyPrefix + ".Win.AppStylistSupport.v23.1";
	internal const string AssemblyProduct = AssemblyPrefix + ".Win.AppStylistSupport";
	internal const string AssemblyDescriptionBase = "Infragistics AppStylistSupport Control class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";

	
}
