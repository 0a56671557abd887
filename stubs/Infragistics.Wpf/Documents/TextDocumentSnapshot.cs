// Stand-in for Infragistics.Documents.TextDocumentSnapshot and its position types (Infragistics WPF,
// not served): one immutable state of a TextDocument's text, with its lines, offset/location
// conversions and search. Line indexes and TextLocation lines count from 0, line numbers from 1.
// Works on the text for real; holds no WPF type. See AssemblyInfo.cs.
using System;
using System.Collections.Generic;

namespace Infragistics.Documents
{
	public class TextDocumentSnapshot
	{
		private readonly string _text;
		// Offset of the first character of each line, and the line's length without its line break
		// ("\r\n", "\n" or "\r").
		private readonly List<int> _lineStarts = new List<int>();
		private readonly List<int> _lineLengths = new List<int>();

		internal TextDocumentSnapshot(TextDocument document, string text)
		{
			Document = document;
			_text = text ?? string.Empty;
			int start = 0;
			for (int i = 0; i < _text.Length; i++)
			{
				if (_text[i] != '\r' && _text[i] != '\n')
					continue;
				_lineStarts.Add(start);
				_lineLengths.Add(i - start);
				if (_text[i] == '\r' && i + 1 < _text.Length && _text[i + 1] == '\n')
					i++;
				start = i + 1;
			}
			_lineStarts.Add(start);
			_lineLengths.Add(_text.Length - start);
		}

		public TextDocument Document { get; private set; }

		public int Length
		{
			get { return _text.Length; }
		}

		public string GetText()
		{
			return _text;
		}

		/// <summary>
		/// The line with the given zero-based index; an index past either end gives the first or
		/// last line.
		/// </summary>
		public SnapshotLineInfo LineFromIndex(int lineIndex)
		{
			int index = Math.Max(0, Math.Min(lineIndex, _lineStarts.Count - 1));
			return new SnapshotLineInfo(this, index, _lineStarts[index], _lineLengths[index]);
		}

		/// <summary>
		/// The lines from the given zero-based index to the end.
		/// </summary>
		public IEnumerable<SnapshotLineInfo> GetLines(int startLineIndex)
		{
			for (int i = Math.Max(0, startLineIndex); i < _lineStarts.Count; i++)
				yield return new SnapshotLineInfo(this, i, _lineStarts[i], _lineLengths[i]);
		}

		/// <summary>
		/// The offset of a line and column; both are clamped to the text.
		/// </summary>
		public int OffsetFromLocation(TextLocation location)
		{
			var line = LineFromIndex(location.Line);
			return line.Start + Math.Max(0, Math.Min(location.Character, line.Length));
		}

		public TextLocation LocationFromOffset(int offset)
		{
			var line = LineFromOffset(offset);
			return new TextLocation(line.LineIndex, Math.Min(ClampOffset(offset) - line.Start, line.Length));
		}

		/// <summary>
		/// Matches at or after startOffset, nearest first; for a backward search, matches that end at
		/// or before startOffset, nearest first.
		/// </summary>
		public TextSearchResults Find(TextSearchCriteria criteria, int startOffset)
		{
			var all = Search(criteria, new TextSpan(0, _text.Length));
			var found = new List<TextSearchResult>();
			if (criteria.SearchBackward)
			{
				for (int i = all.Count - 1; i >= 0; i--)
				{
					if (all[i].SpanFound.End.Offset <= startOffset)
						found.Add(all[i]);
				}
			}
			else
			{
				found.AddRange(all.FindAll(match => match.SpanFound.Offset >= startOffset));
			}
			return new TextSearchResults(found);
		}

		public TextSearchResults FindAll(TextSearchCriteria criteria)
		{
			return new TextSearchResults(Search(criteria, new TextSpan(0, _text.Length)));
		}

		/// <summary>
		/// Every match that lies wholly inside span, in text order.
		/// </summary>
		internal List<TextSearchResult> Search(TextSearchCriteria criteria, TextSpan span)
		{
			var results = new List<TextSearchResult>();
			var regex = criteria.CreateRegex();
			if (regex == null)
				return results;
			int start = ClampOffset(span.Start);
			int end = ClampOffset(span.Start + span.Length);
			for (var match = regex.Match(_text, start); match.Success && match.Index + match.Length <= end; match = match.NextMatch())
			{
				if (match.Length > 0)
					results.Add(new TextSearchResult(new SnapshotSpan(this, match.Index, match.Length)));
			}
			return results;
		}

		internal SnapshotLineInfo LineFromOffset(int offset)
		{
			int position = ClampOffset(offset);
			int index = _lineStarts.BinarySearch(position);
			if (index < 0)
				index = ~index - 1;
			return LineFromIndex(index);
		}

		internal int ClampOffset(int offset)
		{
			return Math.Max(0, Math.Min(offset, _text.Length));
		}
	}

	/// <summary>
	/// One line of a snapshot, without its line break.
	/// </summary>
	public class SnapshotLineInfo
	{
		internal SnapshotLineInfo(TextDocumentSnapshot snapshot, int lineIndex, int start, int length)
		{
			Snapshot = snapshot;
			LineIndex = lineIndex;
			Start = start;
			Length = length;
		}

		internal TextDocumentSnapshot Snapshot { get; private set; }

		/// <summary>Zero-based.</summary>
		public int LineIndex { get; private set; }

		/// <summary>One-based.</summary>
		public int LineNumber
		{
			get { return LineIndex + 1; }
		}

		public int Start { get; private set; }

		public int Length { get; private set; }

		public string GetText()
		{
			return Snapshot.GetText().Substring(Start, Length);
		}
	}

	/// <summary>
	/// A position in a snapshot.
	/// </summary>
	public struct SnapshotPoint
	{
		public SnapshotPoint(TextDocumentSnapshot snapshot, int offset)
		{
			Snapshot = snapshot;
			Offset = offset;
		}

		public TextDocumentSnapshot Snapshot { get; private set; }

		public int Offset { get; private set; }

		public SnapshotLineInfo GetContainingLine()
		{
			return Snapshot.LineFromOffset(Offset);
		}
	}

	/// <summary>
	/// A range of text in a snapshot.
	/// </summary>
	public class SnapshotSpan
	{
		public SnapshotSpan(TextDocumentSnapshot snapshot, int offset, int length)
		{
			Snapshot = snapshot;
			Offset = offset;
			Length = length;
		}

		public TextDocumentSnapshot Snapshot { get; private set; }

		public int Offset { get; private set; }

		public int Length { get; private set; }

		public SnapshotPoint Start
		{
			get { return new SnapshotPoint(Snapshot, Offset); }
		}

		public SnapshotPoint End
		{
			get { return new SnapshotPoint(Snapshot, Offset + Length); }
		}

		public TextLocation StartLocation
		{
			get { return Snapshot.LocationFromOffset(Offset); }
		}
	}

	/// <summary>
	/// A range of offsets, not tied to a snapshot.
	/// </summary>
	public struct TextSpan
	{
		public TextSpan(int start, int length)
		{
			Start = start;
			Length = length;
		}

		public int Start { get; private set; }

		public int Length { get; private set; }
	}

	/// <summary>
	/// A zero-based line and column.
	/// </summary>
	public struct TextLocation
	{
		public TextLocation(int line, int character)
		{
			Line = line;
			Character = character;
		}

		public int Line { get; private set; }

		public int Character { get; private set; }
	}
}
