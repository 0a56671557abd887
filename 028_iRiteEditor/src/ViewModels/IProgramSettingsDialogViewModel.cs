/*
 * Describes a program settings dialog view model: a read-only sequence of settings topics with a
 * settable selected topic, OK and Close button commands, change notification, validation and
 * disposal.
 */
using GalaSoft.MvvmLight.Command;
using iRiteEditor.Models.Settings;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace iRiteEditor.ViewModels
{
    public interface IProgramSettingsDialogViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        IEnumerable<SettingsTopic> Topics { get; }
        SettingsTopic SelectedTopic { get; set; }
        RelayCommand OkButtonCommand { get; }
        RelayCommand CloseButtonCommand { get; }
    }
}
