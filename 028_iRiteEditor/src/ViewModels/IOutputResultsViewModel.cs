/*
 * Describes an output pane view model: a settable visibility flag, read-only compile result lines,
 * and a command that takes a string to reach a compile error.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IOutputResultsViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        bool OutputPaneVisibility { get; set; }
        IEnumerable<string> CompileResults {get;}
        RelayCommand<string> GoToCompileErrorCommand { get;}
    }
}
