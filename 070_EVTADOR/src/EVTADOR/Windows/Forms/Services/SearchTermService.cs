/*
 * Keeps a history of search terms in WinForms combo boxes and persists it through IPersistSettings
 * under the key "SearchTerms" in a section named by the caller, with identical overloads for
 * ComboBox and ToolStripComboBox. AddTerm appends the current text, Save writes at most the last
 * ten items in reverse order as one tab-separated string, and Load reads that string back and
 * appends the items in their original order. Each public method logs entry and exit at Info level,
 * with the exit logged in finally so it appears even when the body throws.
 */
namespace EVTADOR.Windows.Forms.Services
{
    using System;
    using System.Windows.Forms;
    using log4net;
    using Settings;

    public class SearchTermService : ISearchTermService
    {
        private readonly ILog m_logger;
        private readonly IPersistSettings m_persistSettings;

        /// <summary>
        /// Both dependencies are required; a null argument throws ArgumentNullException at
        /// construction rather than on first use.
        /// </summary>
        public SearchTermService(ILog logger, IPersistSettings peristSettings)
        {
            if (logger == null) throw new ArgumentNullException("logger", "logger is null.");
            if (peristSettings == null) throw new ArgumentNullException("peristSettings", "peristSettings is null.");

            m_logger = logger;
            m_persistSettings = peristSettings;
        }

        public void AddTerm(ToolStripComboBox comboBox)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering AddTerm");

            try
            {
                // Empty text is skipped, and Items.Contains needs an exact, case-sensitive match,
                // so a term already anywhere in the list is not added again; new terms go to the
                // end, which is where Save takes its ten items from.
                string text = comboBox.Text;

                // Add it if it doesn't conflict with another search term.
                if (text.Length > 0 && !comboBox.Items.Contains(text))
                    comboBox.Items.Add(text);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting AddTerm");
            }
        }

        /// <summary>
        /// Same logic as the ToolStripComboBox overload above.
        /// </summary>
        public void AddTerm(ComboBox comboBox)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering AddTerm");

            try
            {
                string text = comboBox.Text;

                // Add it if it doesn't conflict with another search term.
                if (text.Length > 0 && !comboBox.Items.Contains(text))
                    comboBox.Items.Add(text);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting AddTerm");
            }
        }

        public void Load(ComboBox comboBox, string configSectionName)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering Load");

            try
            {
                // Load undoes the reversal done by Save: a stored value "c\tb\ta\t" splits into
                // [c, b, a], with the trailing empty entry dropped, and the loop walks it
                // backwards to append a, b, c.
                string[] terms = m_persistSettings.GetSetting("SearchTerms", configSectionName, "").Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);

                // Terms are appended to whatever the combo box already holds; the list is not
                // cleared first.
                for (int idx = terms.Length - 1; idx >= 0; idx--)
                    comboBox.Items.Add(terms[idx]);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Load");
            }
        }

        /// <summary>
        /// Same parsing and ordering as the ComboBox overload above.
        /// </summary>
        public void Load(ToolStripComboBox comboBox, string configSectionName)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering Load");

            try
            {
                string[] terms = m_persistSettings.GetSetting("SearchTerms", configSectionName, "").Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);

                for (int idx = terms.Length - 1; idx >= 0; idx--)
                    comboBox.Items.Add(terms[idx]);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Load");
            }
        }

        /// <summary>
        /// The caller must pass the same section name to Load later for the history to come back.
        /// </summary>
        public void Save(ComboBox comboBox, string configSectionName)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering Save");

            try
            {
                string tmp = "";

                // Only the last ten items are kept, in reverse: with items i0..i11, idx 0..9 reads
                // indexes 11 down to 2, giving "i11\ti10\t...\ti2\t", so i0 and i1 are dropped.
                for (int idx = 0; idx < Math.Min(comboBox.Items.Count, 10); idx++)
                {
                    tmp += comboBox.Items[comboBox.Items.Count - 1 - idx];
                    // Every term, including the last, is followed by a tab; Load's
                    // RemoveEmptyEntries discards the empty piece this leaves at the end.
                    tmp += '\t';
                }

                // The setting is overwritten whole, so saving an empty combo box also wipes the
                // earlier history.
                m_persistSettings.SaveSetting("SearchTerms", configSectionName, tmp);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Save");
            }
        }

        /// <summary>
        /// Same ten-item, reverse-order format as the ComboBox overload, so either overload's
        /// output can be loaded by either Load.
        /// </summary>
        public void Save(ToolStripComboBox comboBox, string configSectionName)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering Save");

            try
            {
                string tmp = "";

                for (int idx = 0; idx < Math.Min(comboBox.Items.Count, 10); idx++)
                {
                    tmp += comboBox.Items[comboBox.Items.Count - 1 - idx];
                    tmp += '\t';
                }

                m_persistSettings.SaveSetting("SearchTerms", configSectionName, tmp);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Save");
            }
        }
    }
}
