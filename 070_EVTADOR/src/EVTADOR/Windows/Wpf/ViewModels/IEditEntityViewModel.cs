/*
 * View model for editing one T entity, with Save, Cancel and title text.
 */
namespace EVTADOR.Windows.Wpf.ViewModels
{
    public interface IEditEntityViewModel<T> : IViewModel
    {
        RelayCommand CancelCommand { get; }
        RelayCommand SaveCommand { get; }

        string TitleText { get; }
        T Entity { get; }
    }
}
