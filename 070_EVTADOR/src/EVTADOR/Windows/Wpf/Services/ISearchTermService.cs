/*
 * Holds a list of terms, with adding plus per-topic Save and Load.
 */
using System.Collections.Generic;

namespace EVTADOR.Windows.Wpf.Services
{
    public interface ISearchTermService
    {
        IList<string> Terms { get; }
        void Save(string topic);
        void Load(string topic);
        void AddTerm(string searchTerm);
    }
}
