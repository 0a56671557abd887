/*
 * Describes a theme settings view model whose one setting is the editor background color, with
 * notification and validation.
 */
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace iRiteEditor.ViewModels.ProgramSettings
{
    public interface IThemeSettingsViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        Color SelectedEditorBackground { get; set; }
    }
}
