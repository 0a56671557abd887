using Infragistics.Documents;

namespace iRiteEditor.Models.Documents
{
    /// <summary>
    /// What a find or replace request looks for and what it puts in, as the find dialogs send it to
    /// the document.
    /// </summary>
    public class SearchHelper
    {
        public SearchHelper(string findText, bool matchWord, bool matchCase)
            : this(findText, matchWord, matchCase, false)
        {
        }

        /// <summary>
        /// searchUp searches backwards from the caret; with regularExpression, findText is a regular
        /// expression.
        /// </summary>
        public SearchHelper(string findText, bool matchWord, bool matchCase, bool searchUp, bool regularExpression = false)
        {
            FindText = findText;
            Criteria = new TextSearchCriteria(findText, matchWord, matchCase, searchUp, regularExpression);
        }

        /// <summary>
        /// replaceSelection limits Replace All to the selection.
        /// </summary>
        public SearchHelper(string findText, string replaceText, bool matchWord, bool matchCase, bool replaceSelection, bool regularExpression = false)
            : this(findText, matchWord, matchCase, false, regularExpression)
        {
            ReplaceText = replaceText;
            ReplaceSelection = replaceSelection;
        }

        public TextSearchCriteria Criteria { get; private set; }

        public string FindText { get; private set; }

        public string ReplaceText { get; private set; }

        public bool ReplaceSelection { get; private set; }
    }
}
