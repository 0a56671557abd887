/*
 * Describes a project settings dialog view model. It holds include folder paths with a settable
 * selected path, indicator targets and target versions with settable choices, and a preprocessor
 * flag. Commands add and remove paths, and OK and Close button commands finish the dialog.
 */
using GalaSoft.MvvmLight.Command;
using iRiteEditor.Models.Projects;
using iRiteEditor.Models.Projects.Settings.IndicatorTargets;
using iRiteEditor.Models.Projects.Settings.TargetVersions;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IProjectSettingsDialogViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        IEnumerable<FolderPath> IncludesPaths { get; }
        Array IndicatorTargets { get; }
        IEnumerable<ITargetVersion> TargetVersions { get; }
        Indicator IndicatorTarget { get; set; }
        FolderPath SelectedIncludePath { get; set; }
        bool PreProcessorChecked { get; set; }
        ITargetVersion SelectedTargetVersion { get; set; }
        RelayCommand AddPathCommand { get; }
        RelayCommand RemovePathCommand { get; }
        RelayCommand OkButtonCommand { get; }
        RelayCommand CloseButtonCommand { get; }
    }
}
