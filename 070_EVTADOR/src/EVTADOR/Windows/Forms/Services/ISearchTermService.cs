/*
 * Declares search-term history operations, each overloaded for ToolStripComboBox and ComboBox;
 * Load and Save also take a configuration section name.
 */
using System.Windows.Forms;

namespace EVTADOR.Windows.Forms.Services
{
    public interface ISearchTermService
    {
        void AddTerm(ToolStripComboBox comboBox);
        void AddTerm(ComboBox comboBox);

        void Load(ToolStripComboBox comboBox, string configSectionName);
        void Load(ComboBox comboBox, string configSectionName);

        void Save(ToolStripComboBox comboBox, string configSectionName);
        void Save(ComboBox comboBox, string configSectionName);
    }
}
