/*
 * Describes the view model behind a project pane: the current project, a sequence of projects, and
 * flags for whether a project is present. It also offers commands that add files or remove or open
 * a given ProjectFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalaSoft.MvvmLight.Command;
using iRiteEditor.Models.Projects;
using EVTADOR.Windows.Wpf.ViewModels;
using System.Windows;

namespace iRiteEditor.ViewModels
{
    public interface IProjectControlViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        IProject Project { get; }
        IEnumerable<IProject> Projects { get; }
        bool IsProject { get; }
        /// <summary>
        /// Typed as WPF Visibility rather than bool, so it can be bound where a Visibility value is
        /// expected.
        /// </summary>
        Visibility ProjectReady { get; }
        bool ProjectPaneVisibility { get; set; }
        RelayCommand AddToProjectCommand { get; }
        RelayCommand<ProjectFile> RemoveFromProjectCommand { get; }
        RelayCommand<ProjectFile> OpenDocumentFromProjectCommand { get; }
    }
}
