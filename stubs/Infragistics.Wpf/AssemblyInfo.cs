// Stand-in for the Infragistics WPF controls used by 028_iRiteEditor (Infragistics is not served).
// Plain controls: the dock manager (Infragistics.Windows.DockManager), XamTextEditor
// (Infragistics.Windows.Editors) and XamSyntaxEditor (Infragistics.Controls.Editors, a TextBox over
// its document). The text document model the editor's jobs run on (Infragistics.Documents: document,
// snapshots, lines, offsets, search and replace; and the editor's view, selection and caret) does its
// real work and holds no WPF type, so it also runs under Mono. There is no syntax engine: a language
// gives a syntax tree without diagnostics and no text is coloured.
// The XML namespaces below are the ones 028's XAML uses.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Editors")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Documents")]
[assembly: XmlnsDefinition("http://infragistics.com/DockManager", "Infragistics.Windows.DockManager")]
[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]
