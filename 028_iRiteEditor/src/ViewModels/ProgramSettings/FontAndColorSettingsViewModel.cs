/*
 * Binds the Font and Colors page to the shared program settings. The font, size and display flags
 * write straight through and raise their own names. Colours are edited one text kind at a time:
 * the page keeps one selected EditorTextSetting as its only state. The colour properties read and
 * write that item's Foreground and Background. Whenever the selection or a colour changes,
 * OnColorsChanged re-announces all four colour properties, so the pickers and sample brushes
 * follow.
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
    /// The Font and Colors page of the program settings: the font, and the colours of the chosen kind
    /// of text, in the program settings the dialog saves.
    /// </summary>
    public class FontAndColorSettingsViewModel : ViewModelBase, IFontAndColorSettingsViewModel
    {
        private readonly IProgramSettings _settings;
        private EditorTextSetting _selectedEditorTextSetting;

        public FontAndColorSettingsViewModel(IProgramSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings", "settings is null.");
            _settings = settings;
            // The page starts on the first text kind. If the list is empty the selection is null:
            // the colour getters then return Transparent and the setters do nothing.
            _selectedEditorTextSetting = _settings.EditorTextSettings.FirstOrDefault();
        }

        /// <summary>
        /// Hands out the settings object itself, not a copy, so changes through it land in the same
        /// settings this page edits.
        /// </summary>
        public IProgramSettings Settings
        {
            get { return _settings; }
        }

        public bool ShowSyntaxHighlighting
        {
            get { return _settings.ShowSyntaxHighlighting; }
            set { _settings.ShowSyntaxHighlighting = value; OnPropertyChanged("ShowSyntaxHighlighting"); }
        }

        public bool ShowErrors
        {
            get { return _settings.ShowErrors; }
            set { _settings.ShowErrors = value; OnPropertyChanged("ShowErrors"); }
        }

        public IEnumerable<FontFamily> Fonts
        {
            // Builds a new list each read, ordered by the family's Source name.
            get { return System.Windows.Media.Fonts.SystemFontFamilies.OrderBy(f => f.Source); }
        }

        public FontFamily SelectedFont
        {
            get { return _settings.FontFamily; }
            set { _settings.FontFamily = value; OnPropertyChanged("SelectedFont"); }
        }

        public IEnumerable<int> Sizes
        {
            // Range(6, 25) yields 25 sizes starting at 6, that is 6 to 30.
            get { return Enumerable.Range(6, 25); }
        }

        public int SelectedSize
        {
            get { return _settings.FontSize; }
            set { _settings.FontSize = value; OnPropertyChanged("SelectedSize"); }
        }

        public IEnumerable<EditorTextSetting> EditorTextSettings
        {
            get { return _settings.EditorTextSettings; }
            // Replacing the list leaves _selectedEditorTextSetting as it was; it is not looked up
            // again in the new list.
            set { _settings.EditorTextSettings = value; OnPropertyChanged("EditorTextSettings"); }
        }

        public EditorTextSetting SelectedEditorTextSetting
        {
            get { return _selectedEditorTextSetting; }
            set
            {
                _selectedEditorTextSetting = value;
                OnPropertyChanged("SelectedEditorTextSetting");
                // All four colour properties depend on which item is selected, so they are
                // re-announced with it.
                OnColorsChanged();
            }
        }

        public Color SelectedForegroundColor
        {
            get { return _selectedEditorTextSetting == null ? Colors.Transparent : _selectedEditorTextSetting.Foreground; }
            set
            {
                // With no selected item the new colour is dropped, and no change is raised.
                if (_selectedEditorTextSetting == null) return;
                // The item is the object held in the settings list, so the change lands in the
                // settings without reassigning EditorTextSettings.
                _selectedEditorTextSetting.Foreground = value;
                OnColorsChanged();
            }
        }

        public Color SelectedBackgroundColor
        {
            get { return _selectedEditorTextSetting == null ? Colors.Transparent : _selectedEditorTextSetting.Background; }
            set
            {
                if (_selectedEditorTextSetting == null) return;
                _selectedEditorTextSetting.Background = value;
                OnColorsChanged();
            }
        }

        public SolidColorBrush SampleForegroundColor
        {
            // A new brush is made on every read. The sample only repaints because OnColorsChanged
            // raises these names.
            get { return new SolidColorBrush(SelectedForegroundColor); }
        }

        public SolidColorBrush SampleBackgroundColor
        {
            get { return new SolidColorBrush(SelectedBackgroundColor); }
        }

        /// <summary>
        /// All four names are raised together. For example, setting only the foreground to red also
        /// makes the background picker and sample re-read.
        /// </summary>
        private void OnColorsChanged()
        {
            OnPropertyChanged("SelectedForegroundColor");
            OnPropertyChanged("SelectedBackgroundColor");
            OnPropertyChanged("SampleForegroundColor");
            OnPropertyChanged("SampleBackgroundColor");
        }
    }
}
