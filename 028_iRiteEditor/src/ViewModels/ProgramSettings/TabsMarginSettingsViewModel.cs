/*
 * Binds the Tabs and Margins page to the shared program settings. Each property reads and writes
 * one field of IProgramSettings and raises its own name. The page holds no state: changes stay in
 * the settings object until the dialog saves them. Fonts supplies the sorted installed font
 * families for the line-number font picker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using iRiteEditor.Models.Settings;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels.ProgramSettings
{
    /// <summary>
    /// The Tabs and Margins page of the program settings: edits the program settings the dialog saves.
    /// </summary>
    public class TabsMarginSettingsViewModel : ViewModelBase, ITabsMarginSettingsViewModel
    {
        private readonly IProgramSettings _settings;

        public TabsMarginSettingsViewModel(IProgramSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings", "settings is null.");
            _settings = settings;
        }

        public int TabSize
        {
            get { return _settings.TabSize; }
            // No range check is made: zero or a negative tab size is stored as given.
            set { _settings.TabSize = value; OnPropertyChanged("TabSize"); }
        }

        public bool ShowLineNumbers
        {
            get { return _settings.ShowLineNumbers; }
            set { _settings.ShowLineNumbers = value; OnPropertyChanged("ShowLineNumbers"); }
        }

        public IEnumerable<FontFamily> Fonts
        {
            // Same ordering as the font page (by Source), rebuilt on each read.
            get { return System.Windows.Media.Fonts.SystemFontFamilies.OrderBy(f => f.Source); }
        }

        public FontFamily SelectedLineNumberFont
        {
            get { return _settings.LineNumberFont; }
            // The stored family is set as given; it does not have to come from the Fonts list.
            set { _settings.LineNumberFont = value; OnPropertyChanged("SelectedLineNumberFont"); }
        }

        public Color SelectedLineNumbersForeground
        {
            get { return _settings.LineNumbersForeground; }
            // The settings keep Color values, so a picker bound here exchanges plain colours, not
            // brushes.
            set { _settings.LineNumbersForeground = value; OnPropertyChanged("SelectedLineNumbersForeground"); }
        }

        public Color SelectedLineNumbersBackground
        {
            get { return _settings.LineNumbersBackground; }
            set { _settings.LineNumbersBackground = value; OnPropertyChanged("SelectedLineNumbersBackground"); }
        }

        public bool ShowBookmarks
        {
            get { return _settings.ShowBookmarks; }
            set { _settings.ShowBookmarks = value; OnPropertyChanged("ShowBookmarks"); }
        }

        public Color SelectedBookmarksBackground
        {
            get { return _settings.BookmarksBackground; }
            set { _settings.BookmarksBackground = value; OnPropertyChanged("SelectedBookmarksBackground"); }
        }
    }
}
