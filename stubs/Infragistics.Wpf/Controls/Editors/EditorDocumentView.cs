// Stand-in for the Infragistics.Controls.Editors view types of XamSyntaxEditor (Infragistics WPF, not
// served): a document's view with its caret and selection, which go-to-line, find, replace, comment
// and bookmarks move and edit. Works on the text for real; only Cut, Copy and Paste touch WPF (the
// clipboard). XamSyntaxEditor shows the view in a TextBox. See AssemblyInfo.cs.
using System;
using System.ComponentModel;
using Infragistics.Documents;

namespace Infragistics.Controls.Editors
{
	public class EditorDocumentView
	{
		public EditorDocumentView(TextDocument document)
		{
			Document = document;
			Caret = new Caret();
			SelectionManager = new ViewSelectionManager(this);
			Document.PropertyChanged += DocumentChanged;
		}

		public TextDocument Document { get; private set; }

		public ViewSelectionManager SelectionManager { get; private set; }

		public Caret Caret { get; private set; }

		/// <summary>
		/// Moves the caret to the start of a one-based line.
		/// </summary>
		public void GoToLineNumber(int lineNumber)
		{
			GoToTextLocation(new TextLocation(lineNumber - 1, 0));
		}

		public void GoToOffset(int offset)
		{
			SelectionManager.Select(offset, offset);
		}

		public void GoToTextLocation(TextLocation location)
		{
			GoToOffset(Document.CurrentSnapshot.OffsetFromLocation(location));
		}

		/// <summary>
		/// Raised after the caret or the selection moved.
		/// </summary>
		internal event EventHandler SelectionChanged;

		internal void OnSelectionChanged()
		{
			Caret.MoveTo(Document.CurrentSnapshot.LocationFromOffset(SelectionManager.SelectionEnd.Offset));
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		private void DocumentChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentSnapshot")
				SelectionManager.Select(SelectionManager.SelectionStart.Offset, SelectionManager.SelectionEnd.Offset);
		}
	}

	/// <summary>
	/// The selection runs from SelectionStart (where it was anchored) to SelectionEnd (where the
	/// caret is); either may come first. An edit keeps both offsets, clamped to the new text.
	/// </summary>
	public class ViewSelectionManager
	{
		private readonly EditorDocumentView _view;
		private int _anchor;
		private int _active;

		internal ViewSelectionManager(EditorDocumentView view)
		{
			_view = view;
		}

		public SnapshotPoint SelectionStart
		{
			get { return Point(_anchor); }
			set { Select(value.Offset, _active); }
		}

		public SnapshotPoint SelectionEnd
		{
			get { return Point(_active); }
			set { Select(_anchor, value.Offset); }
		}

		public SnapshotPoint SelectionStartNormalized
		{
			get { return Point(Math.Min(_anchor, _active)); }
		}

		public SnapshotPoint SelectionEndNormalized
		{
			get { return Point(Math.Max(_anchor, _active)); }
		}

		public int SelectionLength
		{
			get { return Math.Abs(_active - _anchor); }
		}

		/// <summary>
		/// Setting it replaces the selected text; the new text is then selected.
		/// </summary>
		public string SelectedText
		{
			get { return Snapshot.GetText().Substring(Math.Min(_anchor, _active), SelectionLength); }
			set
			{
				int start = Math.Min(_anchor, _active);
				_view.Document.Replace(new TextSpan(start, SelectionLength), value);
				Select(start, start + (value ?? string.Empty).Length);
			}
		}

		/// <summary>
		/// Selects the caret's line, without its line break.
		/// </summary>
		public void SelectLine()
		{
			var line = Snapshot.LineFromOffset(_active);
			Select(line.Start, line.Start + line.Length);
		}

		public void SelectToEndOfDocument()
		{
			Select(_anchor, Snapshot.Length);
		}

		/// <summary>
		/// Moves the caret to the start of the word before it (skipping the blanks and punctuation in
		/// between) and drops the selection.
		/// </summary>
		public void MoveToPreviousWord()
		{
			string text = Snapshot.GetText();
			int offset = _active;
			while (offset > 0 && !IsWordCharacter(text[offset - 1]))
				offset--;
			while (offset > 0 && IsWordCharacter(text[offset - 1]))
				offset--;
			Select(offset, offset);
		}

		public void Copy()
		{
			if (SelectionLength > 0)
				System.Windows.Clipboard.SetText(SelectedText);
		}

		public void Cut()
		{
			if (SelectionLength == 0)
				return;
			Copy();
			SelectedText = string.Empty;
		}

		public void Paste()
		{
			if (!System.Windows.Clipboard.ContainsText())
				return;
			SelectedText = System.Windows.Clipboard.GetText();
			Select(_active, _active);
		}

		public void Undo()
		{
			_view.Document.Undo();
		}

		public void Redo()
		{
			_view.Document.Redo();
		}

		internal void Select(int anchor, int active)
		{
			_anchor = Snapshot.ClampOffset(anchor);
			_active = Snapshot.ClampOffset(active);
			_view.OnSelectionChanged();
		}

		private TextDocumentSnapshot Snapshot
		{
			get { return _view.Document.CurrentSnapshot; }
		}

		private SnapshotPoint Point(int offset)
		{
			return new SnapshotPoint(Snapshot, Snapshot.ClampOffset(offset));
		}

		private static bool IsWordCharacter(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}
	}

	/// <summary>
	/// Where the caret is; it follows the selection's SelectionEnd.
	/// </summary>
	public class Caret : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public TextLocation TextLocation { get; private set; }

		internal void MoveTo(TextLocation location)
		{
			if (location.Line == TextLocation.Line && location.Character == TextLocation.Character)
				return;
			TextLocation = location;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TextLocation"));
		}
	}

	public class ActiveDocumentViewChangedEventArgs : EventArgs
	{
		public ActiveDocumentViewChangedEventArgs(EditorDocumentView oldValue, EditorDocumentView newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public EditorDocumentView OldValue { get; private set; }

		public EditorDocumentView NewValue { get; private set; }
	}

	/// <summary>
	/// Base of the custom margins an editor can hold beside its text (028's bookmark margin). The
	/// stand-in editor does not draw margins.
	/// </summary>
	public abstract class MarginBase
	{
	}

	public enum SyntaxErrorDisplayMode
	{
		Disabled,
		EnabledWithTooltips,
	}
}
