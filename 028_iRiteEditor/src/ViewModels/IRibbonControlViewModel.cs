/*
 * Describes the ribbon's view model as read-only commands for file, clipboard, undo, search,
 * project, compile and indicator, comment, bookmark and pane-view actions, plus a recent items
 * list. Every member sits in one Commands region, and the interface also brings in change
 * notification, validation, disposal and IViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalaSoft.MvvmLight.Command;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
    public interface IRibbonControlViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        #region Commands
        /// <summary>
        /// Several of these commands, such as NewDocumentCommand, FindCommand and CompileCommand,
        /// share names with members of IMainWindowViewModel, but this interface does not inherit
        /// from it.
        /// </summary>
        RelayCommand NewDocumentCommand { get; }
        RelayCommand OpenDocumentCommand { get; }
        RelayCommand CloseDocumentCommand { get; }
        RelayCommand SaveDocumentCommand { get; }
        RelayCommand SaveDocumentAsCommand { get; }
        RelayCommand CloseApplicationCommand { get; }
        RelayCommand ProgramSettingsCommand { get; }
        RelayCommand AboutBoxCommand { get; }
        /// <summary>
        /// Takes a string parameter, unlike the parameterless commands around it.
        /// </summary>
        RelayCommand<string> OpenFileFromRecentFiles { get; }
        /// <summary>
        /// The one member here that is not a command, though it sits inside the Commands region.
        /// </summary>
        IEnumerable<string> RecentItems { get; }
        RelayCommand PasteCommand { get; }
        RelayCommand CopyCommand { get; }
        RelayCommand CutCommand { get; }
        RelayCommand SelectAllCommand { get; }
        RelayCommand UndoCommand { get; }
        RelayCommand RedoCommand { get; }
        RelayCommand GoToLineCommand { get; }
        RelayCommand FindCommand { get; }
        RelayCommand FindPreviousCommand { get; }
        RelayCommand FindNextCommand { get; }
        RelayCommand FindReplaceCommand { get; }
        RelayCommand FindInFilesCommand { get; }
        RelayCommand NewProjectCommand { get; }
        RelayCommand OpenProjectCommand { get; }
        RelayCommand CloseProjectCommand { get; }
        RelayCommand SaveProjectCommand { get; }
        RelayCommand SaveProjectAsCommand { get; }
        RelayCommand ProjectSettingsCommand { get; }
        RelayCommand CompileCommand { get; }
        RelayCommand SendToIndicatorCommand { get; }
        RelayCommand CommentCommand { get; }
        RelayCommand UncommentCommand { get; }
        RelayCommand BookmarkCommand { get; }
        RelayCommand NextBookmarkCommand { get; }
        RelayCommand PreviousBookmarkCommand { get; }
        RelayCommand ClearBookmarksCommand { get; }
        RelayCommand ProjectViewCommand { get; }
        RelayCommand OutputViewCommand { get; }
        RelayCommand ResultsViewCommand { get; }
        RelayCommand ErrorListViewCommand { get; }
        #endregion
    }
}
