/*
 * Binds the Themes page to the shared program settings. Its one property writes the editor
 * background colour into them and raises its change, so the value waits there until the dialog
 * saves.
 */
using System;
using System.Windows.Media;
using iRiteEditor.Models.Settings;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels.ProgramSettings
{
    /// <summary>
    /// The Themes page of the program settings: edits the program settings the dialog saves.
    /// </summary>
    public class ThemeSettingsViewModel : ViewModelBase, IThemeSettingsViewModel
    {
        private readonly IProgramSettings _settings;

        public ThemeSettingsViewModel(IProgramSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings", "settings is null.");
            _settings = settings;
        }

        public Color SelectedEditorBackground
        {
            get { return _settings.EditorBackground; }
            set
            {
                // No equality check is made: setting the same colour still raises the change
                // notice.
                _settings.EditorBackground = value;
                OnPropertyChanged("SelectedEditorBackground");
            }
        }
    }
}
