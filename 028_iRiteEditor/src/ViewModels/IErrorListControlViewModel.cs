/*
 * Error list pane view model: a visibility flag, the syntax errors to list, and a command that
 * takes the chosen error in order to go to it.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using iRiteEditor.Models.Documents;
using System.Collections.Generic;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IErrorListControlViewModel : IViewModel, INotifyPropertyChanged, System.IDisposable, IDataErrorInfo
    {
        bool ErrorListPaneVisibility { get; set; }

        IEnumerable<SyntaxErrorInfo> ErrorList { get; }

        RelayCommand<SyntaxErrorInfo> GotoErrorCommand { get; }
    }
}
