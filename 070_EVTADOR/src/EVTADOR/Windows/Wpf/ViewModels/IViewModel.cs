/*
 * Base view model contract combining change notification, disposal and IDataErrorInfo with a
 * display name, close command, RequestClose event and Cleanup.
 */
using System;
using System.ComponentModel;

namespace EVTADOR.Windows.Wpf.ViewModels
{
    public interface IViewModel : INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        event System.Action RequestClose;

        string DisplayName { get; }
        RelayCommand CloseCommand { get; }

        void Cleanup();
    }
}
