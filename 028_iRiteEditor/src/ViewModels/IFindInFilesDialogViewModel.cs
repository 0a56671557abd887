/*
 * Find-in-files dialog view model. It holds the search text, a folder picked from a recent list or
 * a folder dialog, subfolder and match options, and a file type chosen from a list.
 * FileTypeEnabled is read-only, so only the implementation decides when the file type choice is
 * available.
 */
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IFindInFilesDialogViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        string FindText { get; set; }
        
        string FindInFolder { get; set; }
        
        IEnumerable<string> FindInFolderList { get; }
        
        bool IncludeSubFolders { get; set; }
        
        string FileType { get; set; }
        
        IEnumerable<string> FileTypes { get; }
        
        bool FileTypeEnabled { get; }
        
        bool MatchWord { get; set; }
        
        bool MatchCase { get; set; }

        RelayCommand CloseButtonCommand { get; }

        RelayCommand OpenFolderDialogCommand { get; }
        
        RelayCommand FindCommand { get; }
    }
}
