/*
 * Searchable list view model over T, with observable entities and search terms, settable search
 * text, busy and status text, and create, edit, delete and search commands.
 */
using System.Collections.ObjectModel;

namespace EVTADOR.Windows.Wpf.ViewModels
{
    /// <summary>
    /// The class constraint excludes structs, and new() requires T to have a public parameterless
    /// constructor.
    /// </summary>
    public interface ISearchableEntityListViewModel<T> : IViewModel where T:class, new()
    {
        RelayCommand CreateNewCommand { get; }
        RelayCommand DeleteCommand { get; }
        RelayCommand EditCommand { get; }
        ObservableCollection<T> Entities { get; }
        bool IsBusy { get; }
        RelayCommand SearchCommand { get; }
        ObservableCollection<string> SearchTerms { get; }
        string SearchText { get; set; }
        string StatusText { get; }
        string TitleText { get; }
    }
}
