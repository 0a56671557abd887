// Stand-in for the Infragistics.Documents.Parsing types 028_iRiteEditor uses (Infragistics WPF, not
// served). The grammar-driven parsing engine is not rebuilt: a language turns each snapshot into a
// syntax tree whose root node reports no diagnostics, so the editor's error list stays empty. Holds
// no WPF type. See AssemblyInfo.cs.
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// The grammar a language is built from. The stand-in keeps no rules.
	/// </summary>
	public class Grammar
	{
	}

	/// <summary>
	/// The language a TextDocument parses its text with.
	/// </summary>
	public class LanguageBase
	{
		public LanguageBase(Grammar grammar)
		{
			Grammar = grammar;
		}

		public Grammar Grammar { get; private set; }

		internal SyntaxTree Parse(TextDocumentSnapshot snapshot)
		{
			return new SyntaxTree(new SyntaxNode());
		}
	}

	public class SyntaxTree
	{
		internal SyntaxTree(SyntaxNode rootNode)
		{
			RootNode = rootNode;
		}

		public SyntaxNode RootNode { get; private set; }
	}

	public class SyntaxNode
	{
		internal SyntaxNode()
		{
		}

		/// <summary>
		/// The syntax errors inside span. Without a parsing engine there are none.
		/// </summary>
		public IEnumerable<Diagnostic> GetDiagnostics(TextSpan span)
		{
			return Enumerable.Empty<Diagnostic>();
		}
	}

	/// <summary>
	/// A syntax error a parser found, and where it is.
	/// </summary>
	public class Diagnostic
	{
		internal Diagnostic()
		{
		}

		public SnapshotSpan SnapshotSpan { get; private set; }

		public string Message { get; private set; }
	}
}
