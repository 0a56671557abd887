/*
 * Groups compile-time string constants for the export library: a resource base name, a fully
 * qualified design-time assembly name, and assembly name, product, description and
 * build-configuration values. The class holds no state and no methods, and const values are copied
 * into each place that uses them when that code is compiled.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid.DocumentExport;


internal class AssemblyRef
{

	public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.DocumentExport.strings";


	private const string AssemblyPrefix = "Infragistics";
	public const string Design = "Infragistics.Win.v21.2.Design, Version=21.2.20212.46, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";


	internal const string AssemblyName = "Infragistics.Win.UltraWinGrid.DocumentExport.v21.2";

	internal const string AssemblyProduct = "Infragistics.Win.UltraWinGrid.DocumentExport";

	internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Document Export class library";

	internal const string Configuration = "Release";

	internal const string ProductTitleSuffix = "";

}
