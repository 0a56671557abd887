/*
 * Declares the contract for a main window view model. It exposes read-only relay commands for
 * documents, line navigation, search, commenting, compiling and sending to an indicator, along
 * with change notification, IDataErrorInfo validation and disposal.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.ComponentModel;
namespace iRiteEditor.ViewModels
{
    public interface IMainWindowViewModel : IViewModel ,INotifyPropertyChanged , IDisposable, IDataErrorInfo 
    {
        RelayCommand NewDocumentCommand { get; }
        RelayCommand OpenDocumentCommand { get; }
        RelayCommand SaveDocumentCommand { get; }
        RelayCommand GoToLineCommand { get; }
        RelayCommand FindCommand { get; }
        RelayCommand FindPreviousCommand { get; }
        RelayCommand FindNextCommand { get; }
        RelayCommand FindReplaceCommand { get; }
        RelayCommand FindInFilesCommand { get; }
        RelayCommand CommentCommand { get; }
        RelayCommand CompileCommand { get; }
        RelayCommand SendToIndicatorCommand { get; }
    }
}
