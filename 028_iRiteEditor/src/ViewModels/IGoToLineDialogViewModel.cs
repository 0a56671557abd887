/*
 * Go-to-line dialog view model: an integer line number that the view edits, with OK and close
 * commands.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IGoToLineDialogViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        RelayCommand OkButtonCommand { get; }

        RelayCommand CloseButtonCommand { get; }

        int LineNumber { get; set; }
    }
}
