/*
 * Find-in-files results pane view model: a visibility flag, the result list, and a command that
 * receives one result to go to its file and line.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IFindInFileResultsControlViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        bool ResultsPaneVisibility { get; set; }
        
        RelayCommand<Models.FindInFilesResults> GoToFileAndLine { get; }

        IEnumerable<Models.FindInFilesResults> FindInFilesResults { get; }
    }
}
