/*
 * Describes a font and color settings view model over an IProgramSettings instance. It offers
 * toggles for syntax highlighting and error display, font and size choices, a selectable editor
 * text setting, and settable foreground and background colors.
 */
using iRiteEditor.Models.Settings;
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace iRiteEditor.ViewModels.ProgramSettings
{
    public interface IFontAndColorSettingsViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        IProgramSettings Settings { get; }
        bool ShowSyntaxHighlighting { get; set; }
        bool ShowErrors { get; set; }
        IEnumerable<FontFamily> Fonts { get; }
        FontFamily SelectedFont { get; set; }
        IEnumerable<int> Sizes { get; }
        int SelectedSize { get; set; }
        /// <summary>
        /// Unlike the read-only Fonts and Sizes lists, this sequence has a setter.
        /// </summary>
        IEnumerable<EditorTextSetting> EditorTextSettings { get; set; }
        EditorTextSetting SelectedEditorTextSetting { get; set; }
        Color SelectedForegroundColor { get; set; }
        Color SelectedBackgroundColor { get; set; }
        /// <summary>
        /// Read-only WPF brushes, unlike the settable Color values above, so they can be bound
        /// wherever a Brush is expected.
        /// </summary>
        SolidColorBrush SampleForegroundColor { get;}
        SolidColorBrush SampleBackgroundColor { get;}
    }
}
