/*
 * Describes a tabs and margin settings view model. It has an integer tab size, toggles for line
 * numbers and bookmarks, and settable font, foreground and background colors for line numbers,
 * plus a bookmark background color.
 */
using EVTADOR.Windows.Wpf.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace iRiteEditor.ViewModels.ProgramSettings
{
    public interface ITabsMarginSettingsViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        int TabSize { get; set; }
        bool ShowLineNumbers { get; set; }
        IEnumerable<FontFamily> Fonts { get; }
        FontFamily SelectedLineNumberFont { get; set; }
        Color SelectedLineNumbersForeground { get; set; }
        Color SelectedLineNumbersBackground { get; set; }
        bool ShowBookmarks { get; set; }
        Color SelectedBookmarksBackground { get; set; }
    }
}
