/*
 * Find and replace dialog view model: find and replace texts, match options, scope flags, and
 * commands for find next, replace, replace all and close.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IFindReplaceDialogViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        string FindText { get; set; }

        string ReplaceText { get; set; }

        bool MatchWord { get; set; }

        bool MatchCase { get; set; }

        bool RegularExpression { get; set; }

        /// <summary>
        /// Read-only, unlike EntireBuffer and SelectionEnabled, so the view cannot set it directly.
        /// </summary>
        bool SelectionSelected { get; }

        bool EntireBuffer { get; set; }

        bool SelectionEnabled { get; set; }

        RelayCommand FindNextButtonCommand { get; }

        RelayCommand CloseButtonCommand { get; }

        RelayCommand ReplaceButtonCommand { get; }

        RelayCommand ReplaceAllButtonCommand { get; }
    }
}
