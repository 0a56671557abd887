// Stand-in for Infragistics.Controls.Editors.XamSyntaxEditor (Infragistics WPF, not served): a plain
// control that shows its TextDocument in a TextBox and keeps the two in step (typing edits the
// document through one undo history; the view's caret and selection follow the TextBox and the other
// way round). No syntax colouring, no margins. See AssemblyInfo.cs.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Documents;

namespace Infragistics.Controls.Editors
{
	public class XamSyntaxEditor : ContentControl
	{
		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
			"Document", typeof(TextDocument), typeof(XamSyntaxEditor), new PropertyMetadata(null, (d, e) => ((XamSyntaxEditor)d).ShowDocument((TextDocument)e.NewValue)));

		private readonly TextBox _textBox;
		private bool _syncing;
		private bool _loaded;

		public XamSyntaxEditor()
		{
			CustomMargins = new ObservableCollection<MarginBase>();
			ClassificationAppearanceMap = new ClassificationAppearanceMap();
			_textBox = new TextBox
			{
				AcceptsReturn = true,
				AcceptsTab = true,
				IsUndoEnabled = false,
				IsInactiveSelectionHighlightEnabled = true,
				TextWrapping = TextWrapping.NoWrap,
				HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
				VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
			};
			_textBox.SetBinding(Control.BackgroundProperty, new Binding("Background") { Source = this });
			_textBox.TextChanged += TextBoxTextChanged;
			_textBox.SelectionChanged += TextBoxSelectionChanged;
			_textBox.PreviewKeyDown += TextBoxPreviewKeyDown;
			Content = _textBox;
			Loaded += EditorLoaded;
			ShowDocument(null);
		}

		/// <summary>
		/// Raised, once the editor is loaded, when a view of a document becomes the shown one.
		/// </summary>
		public event EventHandler<ActiveDocumentViewChangedEventArgs> ActiveDocumentViewChanged;

		/// <summary>
		/// The shown document; a new editor starts with an empty one of its own.
		/// </summary>
		public TextDocument Document
		{
			get { return (TextDocument)GetValue(DocumentProperty); }
			set { SetValue(DocumentProperty, value); }
		}

		public EditorDocumentView ActiveDocumentView { get; private set; }

		public ObservableCollection<MarginBase> CustomMargins { get; private set; }

		public ClassificationAppearanceMap ClassificationAppearanceMap { get; private set; }

		private void ShowDocument(TextDocument document)
		{
			if (document == null)
			{
				Document = new TextDocument();
				return;
			}
			var old = ActiveDocumentView;
			if (old != null)
			{
				old.Document.PropertyChanged -= DocumentChanged;
				old.SelectionChanged -= ViewSelectionChanged;
			}
			ActiveDocumentView = new EditorDocumentView(document);
			document.PropertyChanged += DocumentChanged;
			ActiveDocumentView.SelectionChanged += ViewSelectionChanged;
			ShowText();
			if (_loaded)
				ActiveDocumentViewChanged?.Invoke(this, new ActiveDocumentViewChangedEventArgs(old, ActiveDocumentView));
		}

		private void EditorLoaded(object sender, RoutedEventArgs e)
		{
			if (_loaded)
				return;
			_loaded = true;
			ActiveDocumentViewChanged?.Invoke(this, new ActiveDocumentViewChangedEventArgs(null, ActiveDocumentView));
		}

		private void DocumentChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentSnapshot" && !_syncing)
				ShowText();
		}

		private void ShowText()
		{
			_syncing = true;
			_textBox.Text = ActiveDocumentView.Document.CurrentSnapshot.GetText();
			_syncing = false;
			ViewSelectionChanged(this, EventArgs.Empty);
		}

		private void ViewSelectionChanged(object sender, EventArgs e)
		{
			if (_syncing)
				return;
			var selection = ActiveDocumentView.SelectionManager;
			_syncing = true;
			_textBox.Select(selection.SelectionStartNormalized.Offset, selection.SelectionLength);
			_syncing = false;
			// LineCount is -1 until the TextBox has been laid out.
			if (_textBox.LineCount > 0)
				_textBox.ScrollToLine(Math.Min(ActiveDocumentView.Caret.TextLocation.Line, _textBox.LineCount - 1));
		}

		/// <summary>
		/// Typing: the changed stretch between the unchanged start and end of the text becomes one
		/// edit of the document.
		/// </summary>
		private void TextBoxTextChanged(object sender, TextChangedEventArgs e)
		{
			if (_syncing)
				return;
			string before = ActiveDocumentView.Document.CurrentSnapshot.GetText();
			string after = _textBox.Text;
			int prefix = 0;
			while (prefix < before.Length && prefix < after.Length && before[prefix] == after[prefix])
				prefix++;
			int suffix = 0;
			while (suffix < before.Length - prefix && suffix < after.Length - prefix && before[before.Length - 1 - suffix] == after[after.Length - 1 - suffix])
				suffix++;
			_syncing = true;
			ActiveDocumentView.Document.Replace(new TextSpan(prefix, before.Length - prefix - suffix), after.Substring(prefix, after.Length - prefix - suffix));
			_syncing = false;
		}

		private void TextBoxSelectionChanged(object sender, RoutedEventArgs e)
		{
			if (_syncing)
				return;
			int start = _textBox.SelectionStart;
			int end = start + _textBox.SelectionLength;
			_syncing = true;
			if (_textBox.CaretIndex == start && end > start)
				ActiveDocumentView.SelectionManager.Select(end, start);
			else
				ActiveDocumentView.SelectionManager.Select(start, end);
			_syncing = false;
		}

		private void TextBoxPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (Keyboard.Modifiers != ModifierKeys.Control)
				return;
			if (e.Key == Key.Z)
				ActiveDocumentView.SelectionManager.Undo();
			else if (e.Key == Key.Y)
				ActiveDocumentView.SelectionManager.Redo();
			else
				return;
			e.Handled = true;
		}
	}
}
