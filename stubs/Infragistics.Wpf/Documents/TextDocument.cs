// Stand-in for Infragistics.Documents.TextDocument (Infragistics WPF, not served): the text behind a
// XamSyntaxEditor. Each edit makes a new immutable snapshot; edits can be undone and redone. Works on
// the text for real; holds no WPF type. See AssemblyInfo.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Infragistics.Documents.Parsing;

namespace Infragistics.Documents
{
	public class TextDocument : INotifyPropertyChanged
	{
		private readonly Stack<TextDocumentSnapshot> _undo = new Stack<TextDocumentSnapshot>();
		private readonly Stack<TextDocumentSnapshot> _redo = new Stack<TextDocumentSnapshot>();
		private TextDocumentSnapshot _snapshot;
		private LanguageBase _language;

		public TextDocument()
		{
			_snapshot = new TextDocumentSnapshot(this, string.Empty);
			TabExtent = 4;
		}

		/// <summary>
		/// Raised with "CurrentSnapshot" after every change of the text, "FileName" after Load and
		/// Save, and "SyntaxTree" after the text has been parsed again.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public TextDocumentSnapshot CurrentSnapshot
		{
			get { return _snapshot; }
		}

		public string FileName { get; private set; }

		public int TabExtent { get; set; }

		public LanguageBase Language
		{
			get { return _language; }
			set
			{
				_language = value;
				Parse();
			}
		}

		public SyntaxTree SyntaxTree { get; private set; }

		/// <summary>
		/// Replaces the whole text with the file's; the loaded text starts a new undo history.
		/// </summary>
		public void Load(string path)
		{
			string text = File.ReadAllText(path);
			_undo.Clear();
			_redo.Clear();
			SetSnapshot(new TextDocumentSnapshot(this, text));
			FileName = path;
			OnPropertyChanged("FileName");
		}

		public void Save(string path)
		{
			File.WriteAllText(path, _snapshot.GetText(), new UTF8Encoding(false));
			FileName = path;
			OnPropertyChanged("FileName");
		}

		public void Insert(int offset, string text)
		{
			Replace(new TextSpan(offset, 0), text);
		}

		/// <summary>
		/// Replaces the first match inside span, searching from startOffset (in the criteria's
		/// direction); with wrap, the search goes on from the other end of the span. Returns the
		/// match that was replaced, or null.
		/// </summary>
		public TextSearchResult FindReplace(string replacementText, TextSearchCriteria criteria, TextSpan span, int startOffset, bool wrap)
		{
			var matches = _snapshot.Search(criteria, span);
			TextSearchResult found = null;
			foreach (var match in matches)
			{
				bool ahead = criteria.SearchBackward ? match.SpanFound.End.Offset <= startOffset : match.SpanFound.Offset >= startOffset;
				if (ahead && (found == null || criteria.SearchBackward))
					found = match;
			}
			if (found == null && wrap && matches.Count > 0)
				found = criteria.SearchBackward ? matches[matches.Count - 1] : matches[0];
			if (found != null)
				Replace(new TextSpan(found.SpanFound.Offset, found.SpanFound.Length), replacementText);
			return found;
		}

		/// <summary>
		/// Replaces every match in the document as one edit; returns how many were replaced.
		/// </summary>
		public int FindReplaceAll(TextSearchCriteria criteria, string replacementText)
		{
			return FindReplaceAll(criteria, replacementText, new TextSpan(0, _snapshot.Length));
		}

		/// <summary>
		/// Replaces every match that lies inside span as one edit; returns how many were replaced.
		/// </summary>
		public int FindReplaceAll(TextSearchCriteria criteria, string replacementText, TextSpan span)
		{
			var matches = _snapshot.Search(criteria, span);
			if (matches.Count == 0)
				return 0;
			string text = _snapshot.GetText();
			var result = new StringBuilder(text.Length);
			int copied = 0;
			foreach (var match in matches)
			{
				result.Append(text, copied, match.SpanFound.Offset - copied).Append(replacementText);
				copied = match.SpanFound.Offset + match.SpanFound.Length;
			}
			result.Append(text, copied, text.Length - copied);
			Edit(new TextDocumentSnapshot(this, result.ToString()));
			return matches.Count;
		}

		/// <summary>
		/// Replaces the text in span (clamped to the document) with text, as one undoable edit.
		/// </summary>
		internal void Replace(TextSpan span, string text)
		{
			string current = _snapshot.GetText();
			int start = Math.Max(0, Math.Min(span.Start, current.Length));
			int end = Math.Max(start, Math.Min(span.Start + span.Length, current.Length));
			Edit(new TextDocumentSnapshot(this, current.Substring(0, start) + (text ?? string.Empty) + current.Substring(end)));
		}

		internal bool Undo()
		{
			if (_undo.Count == 0)
				return false;
			_redo.Push(_snapshot);
			SetSnapshot(_undo.Pop());
			return true;
		}

		internal bool Redo()
		{
			if (_redo.Count == 0)
				return false;
			_undo.Push(_snapshot);
			SetSnapshot(_redo.Pop());
			return true;
		}

		private void Edit(TextDocumentSnapshot snapshot)
		{
			_undo.Push(_snapshot);
			_redo.Clear();
			SetSnapshot(snapshot);
		}

		private void SetSnapshot(TextDocumentSnapshot snapshot)
		{
			_snapshot = snapshot;
			OnPropertyChanged("CurrentSnapshot");
			Parse();
		}

		private void Parse()
		{
			if (_language == null)
				return;
			SyntaxTree = _language.Parse(_snapshot);
			OnPropertyChanged("SyntaxTree");
		}

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
