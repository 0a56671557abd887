/*
 * Find dialog view model: the search text and options for whole word, case, regular expression and
 * upward direction, with OK, close and mark-all commands that take no parameter.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IFindDialogViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        string FindText { get; set; }
        
        bool MatchWord { get; set; }
        
        bool MatchCase { get; set; }
        
        bool RegularExpression { get; set; }

        bool FindUpDirection { get; set; }

        RelayCommand OkButtonCommand { get; }
        
        RelayCommand CloseButtonCommand { get; }

        RelayCommand MarkAllButtonCommand { get; }
    }
}
