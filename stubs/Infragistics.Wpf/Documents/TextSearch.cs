// Stand-in for the Infragistics.Documents search types (Infragistics WPF, not served): what to look
// for, and what a search found. The search itself runs in TextDocumentSnapshot. Holds no WPF type.
// See AssemblyInfo.cs.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Infragistics.Documents
{
	public class TextSearchCriteria
	{
		/// <summary>
		/// searchText is matched literally (it is what the find dialogs' text box holds); a whole
		/// word match has no letter, digit or underscore right before or after it.
		/// </summary>
		public TextSearchCriteria(string searchText, bool wholeWordOnly, bool isCaseSensitive, bool searchBackward)
		{
			RegexPattern = searchText;
			WholeWordOnly = wholeWordOnly;
			IsCaseSensitive = isCaseSensitive;
			SearchBackward = searchBackward;
		}

		/// <summary>
		/// With isRegularExpression, searchText is a .NET regular expression, matched as it is.
		/// </summary>
		public TextSearchCriteria(string searchText, bool wholeWordOnly, bool isCaseSensitive, bool searchBackward, bool isRegularExpression)
			: this(searchText, wholeWordOnly, isCaseSensitive, searchBackward)
		{
			IsRegularExpression = isRegularExpression;
		}

		/// <summary>
		/// The search text as it was given.
		/// </summary>
		public string RegexPattern { get; private set; }

		public bool WholeWordOnly { get; private set; }

		public bool IsCaseSensitive { get; private set; }

		public bool SearchBackward { get; private set; }

		public bool IsRegularExpression { get; private set; }

		/// <summary>
		/// Null for an empty search text, which matches nothing.
		/// </summary>
		internal Regex CreateRegex()
		{
			if (string.IsNullOrEmpty(RegexPattern))
				return null;
			string pattern = IsRegularExpression ? RegexPattern : Regex.Escape(RegexPattern);
			if (WholeWordOnly)
				pattern = @"(?<!\w)" + pattern + @"(?!\w)";
			return new Regex(pattern, IsCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
		}
	}

	public class TextSearchResult
	{
		internal TextSearchResult(SnapshotSpan spanFound)
		{
			SpanFound = spanFound;
		}

		public SnapshotSpan SpanFound { get; private set; }
	}

	/// <summary>
	/// What a Find or FindAll on a snapshot returns.
	/// </summary>
	public class TextSearchResults
	{
		internal TextSearchResults(IList<TextSearchResult> results)
		{
			Results = results;
		}

		public IList<TextSearchResult> Results { get; private set; }
	}
}
