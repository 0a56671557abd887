/*
 * Docking host view model: exposes the open documents, a command that changes the document using
 * an untyped argument, and a command that saves layout settings.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using iRiteEditor.Models.Documents;
using System.Collections.Generic;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IDockManagerViewModel : IViewModel, INotifyPropertyChanged, System.IDisposable, IDataErrorInfo
    {
        IEnumerable<IDocument> Documents { get; }

        RelayCommand<object> ChangeDocumentCommand { get; }
        
        RelayCommand SaveLayoutSettings { get; }
    }
}
