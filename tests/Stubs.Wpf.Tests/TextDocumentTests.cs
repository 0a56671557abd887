using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infragistics.Controls.Editors;
using Infragistics.Documents;
using Xunit;

namespace Stubs.Wpf.Tests
{
	/// <summary>
	/// The text document model of the XamSyntaxEditor stand-in, driven the way 028's
	/// DocumentControlViewModel drives it for go-to-line, bookmarks, find, replace and comments.
	/// </summary>
	public class TextDocumentTests
	{
		private static EditorDocumentView ViewOf(string text)
		{
			var document = new TextDocument();
			document.Insert(0, text);
			return new EditorDocumentView(document);
		}

		[Fact]
		public void GoToLine_AndBookmarkJumps_PutTheCaretAtTheLineStart()
		{
			var view = ViewOf("program x;\r\nbegin\n  a := 1;\rend;");
			var changes = new List<string>();
			view.Caret.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

			// GoToLine(3): one-based 3 becomes location (2, 0).
			view.GoToTextLocation(new TextLocation(2, 0));
			Assert.Equal(2, view.Caret.TextLocation.Line);
			Assert.Equal(0, view.Caret.TextLocation.Character);
			Assert.Equal(new[] { "TextLocation" }, changes);
			Assert.Equal(18, view.Document.CurrentSnapshot.OffsetFromLocation(view.Caret.TextLocation));

			view.SelectionManager.SelectLine();
			Assert.Equal("  a := 1;", view.SelectionManager.SelectedText);
			Assert.Equal(3, view.SelectionManager.SelectionEnd.GetContainingLine().LineNumber);

			// A bookmark jump: zero-based line index to one-based line number and back.
			var snapshot = view.Document.CurrentSnapshot;
			view.GoToLineNumber(snapshot.LineFromIndex(3).LineNumber);
			Assert.Equal(3, view.Caret.TextLocation.Line);
			Assert.Equal(new TextLocation(1, 2), snapshot.LocationFromOffset(14));
			Assert.Equal(new[] { "program x;", "begin", "  a := 1;", "end;" }, snapshot.GetLines(0).Select(l => l.GetText()));
			Assert.Equal(4, snapshot.GetLines(0).Last().LineNumber);
		}

		[Fact]
		public void Find_SearchesFromTheCaretForwardOrBackward_WithWholeWordAndCase()
		{
			var view = ViewOf("Foo foo food\r\nfoo");
			var snapshot = view.Document.CurrentSnapshot;

			var anyCase = snapshot.Find(new TextSearchCriteria("foo", true, false, false), 0).Results;
			Assert.Equal(new[] { 0, 4, 14 }, anyCase.Select(r => r.SpanFound.Offset));
			Assert.Equal(1, anyCase[2].SpanFound.StartLocation.Line);
			Assert.Equal(new[] { 4, 14 }, snapshot.Find(new TextSearchCriteria("foo", true, true, false), 1).Results.Select(r => r.SpanFound.Offset));
			Assert.Equal(new[] { 4, 8, 14 }, snapshot.FindAll(new TextSearchCriteria("foo", false, true, false)).Results.Select(r => r.SpanFound.Offset));
			Assert.Empty(snapshot.Find(new TextSearchCriteria("", false, false, false), 0).Results);

			// Find next: the hit is selected, the caret sits at its end, the next search starts there.
			var hit = anyCase[1].SpanFound;
			view.SelectionManager.SelectionStart = hit.Start;
			view.SelectionManager.SelectionEnd = hit.End;
			Assert.Equal("foo", view.SelectionManager.SelectedText);
			Assert.Equal(7, snapshot.OffsetFromLocation(view.Caret.TextLocation));

			// Find previous: back one word to the hit's start, then the nearest match before it.
			view.SelectionManager.MoveToPreviousWord();
			int caret = snapshot.OffsetFromLocation(view.Caret.TextLocation);
			Assert.Equal(4, caret);
			Assert.Equal(new[] { 0 }, snapshot.Find(new TextSearchCriteria("foo", true, false, true), caret).Results.Select(r => r.SpanFound.Offset));
		}

		[Fact]
		public void Replace_AndReplaceAll_EditTheText_AndUndoRedoStepBack()
		{
			var view = ViewOf("a.b a.b axb\na.b");
			var document = view.Document;
			var criteria = new TextSearchCriteria("a.b", false, false, false);

			// Replace: the selected match is replaced and the new text selected.
			view.SelectionManager.SelectionStart = new SnapshotPoint(document.CurrentSnapshot, 0);
			view.SelectionManager.SelectionEnd = new SnapshotPoint(document.CurrentSnapshot, 3);
			view.SelectionManager.SelectedText = "c";
			Assert.Equal("c a.b axb\na.b", document.CurrentSnapshot.GetText());
			Assert.Equal(1, view.SelectionManager.SelectionLength);

			// Replace all inside a selection span only, then everywhere; "." is not a wildcard.
			Assert.Equal(1, document.FindReplaceAll(criteria, "d", new TextSpan(0, 9)));
			Assert.Equal("c d axb\na.b", document.CurrentSnapshot.GetText());
			Assert.Equal(1, document.FindReplaceAll(criteria, "d"));
			Assert.Equal("c d axb\nd", document.CurrentSnapshot.GetText());

			view.SelectionManager.Undo();
			Assert.Equal("c d axb\na.b", document.CurrentSnapshot.GetText());
			view.SelectionManager.Undo();
			view.SelectionManager.Undo();
			Assert.Equal("a.b a.b axb\na.b", document.CurrentSnapshot.GetText());
			view.SelectionManager.Redo();
			Assert.Equal("c a.b axb\na.b", document.CurrentSnapshot.GetText());
		}

		[Fact]
		public void CommentAndUncomment_InsertAndRemoveMarkersAtLineStarts()
		{
			var view = ViewOf("x := 1;\n  -- note\ny := 2;");
			var document = view.Document;
			var snapshotEvents = 0;
			document.PropertyChanged += (s, e) => { if (e.PropertyName == "CurrentSnapshot") snapshotEvents++; };

			for (int line = 0; line < 3; line++)
				document.Insert(document.CurrentSnapshot.OffsetFromLocation(new TextLocation(line, 0)), "--");
			Assert.Equal("--x := 1;\n--  -- note\n--y := 2;", document.CurrentSnapshot.GetText());
			Assert.Equal(3, snapshotEvents);

			for (int line = 0; line < 3; line++)
			{
				int offset = document.CurrentSnapshot.OffsetFromLocation(new TextLocation(line, 0));
				document.FindReplace("", new TextSearchCriteria("--", false, false, false), new TextSpan(offset, 2), offset, false);
			}
			Assert.Equal("x := 1;\n  -- note\ny := 2;", document.CurrentSnapshot.GetText());

			// A second uncomment leaves the indented marker alone.
			int second = document.CurrentSnapshot.OffsetFromLocation(new TextLocation(1, 0));
			Assert.Null(document.FindReplace("", new TextSearchCriteria("--", false, false, false), new TextSpan(second, 2), second, false));
		}

		[Fact]
		public void LoadAndSave_RaiseSnapshotThenFileName_AndKeepTheText()
		{
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllText(path, "begin\r\n  x := 1;\r\nend;\r\n");
				var document = new TextDocument();
				var events = new List<string>();
				document.PropertyChanged += (s, e) => events.Add(e.PropertyName);

				document.Load(path);
				Assert.Equal(new[] { "CurrentSnapshot", "FileName" }, events);
				Assert.Equal(4, document.CurrentSnapshot.GetLines(0).Count());
				Assert.Equal("  x := 1;", document.CurrentSnapshot.LineFromIndex(1).GetText());

				document.Insert(0, "--");
				document.Save(path);
				Assert.Equal("--begin\r\n  x := 1;\r\nend;\r\n", File.ReadAllText(path));
				Assert.Equal("FileName", events.Last());
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
