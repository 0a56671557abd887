// Stand-in for Infragistics.Documents.TextDocumentAppearance and ClassificationAppearanceMap
// (Infragistics WPF, not served): how each kind of text is to look. The map keeps the entries; the
// stand-in editor colours no text (there is no syntax engine to classify it). See AssemblyInfo.cs.
using System.Collections.Generic;
using System.Windows.Media;

namespace Infragistics.Documents
{
	public class TextDocumentAppearance
	{
		public Brush Foreground { get; set; }

		public Brush Background { get; set; }

		public double FontSize { get; set; }

		public FontFamily FontFamily { get; set; }
	}

	public class ClassificationAppearanceMap
	{
		private readonly Dictionary<ClassificationType, TextDocumentAppearance> _entries = new Dictionary<ClassificationType, TextDocumentAppearance>();

		/// <summary>
		/// Maps type to appearance; an existing entry for type is replaced only with replaceExisting.
		/// </summary>
		public void AddMapEntry(ClassificationType type, TextDocumentAppearance appearance, bool replaceExisting)
		{
			if (replaceExisting || !_entries.ContainsKey(type))
				_entries[type] = appearance;
		}
	}
}
