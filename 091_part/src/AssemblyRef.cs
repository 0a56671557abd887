/// <summary>
/// Holds compile-time string constants that identify this assembly: its name, product and
/// description text, build configuration, the base name of its string resources, and the full
/// identity of a companion design assembly. Since they are const, referencing code copies the
/// values in at compile time.
/// </summary>
internal class AssemblyRef
{
    internal const string AssemblyPrefix = "Infragistics4";

    public const string BaseResourceName = "Infragistics.Win.UltraWinGanttView.strings";

    public const string Design = "Infragistics4.Win.v23.1.Design, Version=23.1.20231.157, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    internal const string BinderAssemblyName = "Infragistics4.Win.UltraWinGanttView.v23.1";

    internal const string AssemblyName = "Infragistics4.Win.UltraWinGanttView.v23.1";

    internal const string AssemblyProduct = "Infragistics4.Win.UltraWinGanttView";

    internal const string AssemblyDescriptionBase = "Infragistics UltraGanttView Control class library";

    internal const string Configuration = "Release";

    internal const string ProductTitleSuffix = "";
}
