/*
 * Download dialog view model: read-only file name and progress text for display.
 */
using EVTADOR.Windows.Wpf.ViewModels;
using iRiteEditor.Models.Documents;
using System.ComponentModel;
using System.Windows.Controls;

namespace iRiteEditor.ViewModels
{
    public interface IDownloadDialogViewModel : IViewModel, INotifyPropertyChanged, System.IDisposable, IDataErrorInfo
    {
        string FileName { get; }

        string Progress { get; }
    }
}
