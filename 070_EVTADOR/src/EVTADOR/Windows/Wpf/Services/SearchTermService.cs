/*
 * Keeps an in-memory list of distinct search terms and persists it per topic through
 * IPersistSettings as one tab-separated string under the "SearchTerms" section. Load appends
 * stored terms, and Save writes at most the ten most recently added ones, newest first. The two
 * reverse each other, so list order survives a round trip.
 */
using System;
using System.Collections.Generic;
using EVTADOR.Settings;

namespace EVTADOR.Windows.Wpf.Services
{

    /// <summary>
    /// SearchTermService
    /// </summary>
    public class SearchTermService : ISearchTermService
    {
        /// <summary>
        /// SearchTermService constructor.
        /// </summary>
        /// <param name="persistSettings">IPersistSettings</param>
        public SearchTermService(IPersistSettings persistSettings)
        {
            if (persistSettings == null)
            {
                throw new ArgumentNullException("persistSettings", "persistSettings is null.");
            }
            _persistSettings = persistSettings;
            _terms = new List<string>();
        }

        #region Constants, embedded Types

        #endregion

        #region Variables

        /// <summary>
        /// _terms variable
        /// </summary>
        private List<string> _terms;
        /// <summary>
        /// _persistSettings variable
        /// </summary>
        private readonly IPersistSettings _persistSettings;

        #endregion

        #region Delegates, events

        #endregion

        #region Properties

        /// <summary>
        /// Terms property
        /// </summary>
        public IList<string> Terms
        {
            get { return _terms; }
        }

        #endregion

        /// <summary>
        /// AddTerm public method.
        /// </summary>
        /// <param name="searchTerm">string</param>
        public void AddTerm(string searchTerm) {
            // Null, empty and already-present terms are skipped, so nothing added here creates a
            // duplicate. The comparison uses default case-sensitive string equality.
            if (!String.IsNullOrEmpty(searchTerm) && !_terms.Contains(searchTerm)) {
                _terms.Add(searchTerm);
            }
        }

        /// <summary>
        /// Load public method.
        /// </summary>
        /// <param name="topic">string</param>
        public void Load(string topic) {
            // A missing setting defaults to "", which splits to no entries; RemoveEmptyEntries
            // also drops the trailing tab that Save writes after every term.
            String[] terms = _persistSettings.GetSetting("SearchTerms", topic, "").Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // Walking backwards undoes Save's newest-first order: stored "c\tb\ta\t" adds a, then
            // b, then c. Terms are appended without clearing the list or checking for duplicates.
            for (int i=(terms.Length -1); i >= 0; --i) {
                _terms.Add(terms[i]);
            }

        }

        /// <summary>
        /// Save public method.
        /// </summary>
        /// <param name="topic">string</param>
        public void Save(string topic) {
            string terms = "";
            // Math.Min caps the output at ten terms taken from the end: with 12 terms t1..t12 this
            // writes t12 down to t3, each followed by a tab.
            for (int i = 0; i < Math.Min(_terms.Count, 10); ++i) {
                terms += _terms[_terms.Count - 1 - i];
                terms += "\t";
            }
            _persistSettings.SaveSetting("SearchTerms", topic, terms);
        }
    }
}
