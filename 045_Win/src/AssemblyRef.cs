/*
 * Holds compile-time string constants for this library's assembly name, product, description,
 * build configuration, strings resource base name and a fully qualified design-time assembly
 * reference.
 */
using System;
using Infragistics.Shared;

internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.WordWriter.strings";
	internal const string AssemblyPrefix = "Infragistics";
	internal const string DesignAssemblyPrefix = "Infragistics";
	/// <summary>
	/// Uses the standard assembly display-name form: simple name, version, culture and public key
	/// token, separated by commas.
	/// </summary>
	public const string Design = "Infragistics.Win.v23.1.Design, Version=23.1.20231.157, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	

	internal const string AssemblyName = "Infragistics.Win.UltraWinGrid.WordWriter.v23.1";
	internal const string AssemblyProduct = "Infragistics.Win.UltraWinGrid.WordWriter";
	internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Word Writer class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
	
}
