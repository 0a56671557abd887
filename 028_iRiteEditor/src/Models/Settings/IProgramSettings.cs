/*
 * Program-wide settings contract that combines base settings, validity checks and communication
 * settings with editor appearance, pane visibility and recent lists. Saving is split into three
 * calls, for UI settings, recent files and recent folders, each returning a bool.
 */
using iRiteEditor.Models.Projects.Settings;
using Communications;
using EVTADOR.Data.Entities.Base;
using EVTADOR.Settings;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace iRiteEditor.Models.Settings
{
    public interface IProgramSettings : ISettingsBase, IIsValid, ICommunicationsSettings
    {
        bool SaveUISettings();

        bool SaveRecentFiles();

        bool SaveRecentFolders();

        Color EditorBackground { get; set; }

        bool ShowSyntaxHighlighting { get; set; } //display color classifications

        bool ShowErrors { get; set; } //display parsing errors

        FontFamily FontFamily { get; set; }

        /// <summary>
        /// This is a whole number here, whereas IDocumentControlViewModel exposes FontSize as a
        /// double.
        /// </summary>
        int FontSize { get; set; }

        IEnumerable<EditorTextSetting> EditorTextSettings { get; set; }
        
        int TabSize { get; set; }
        
        bool ShowLineNumbers { get; set; }

        FontFamily LineNumberFont { get; set; }

        Color LineNumbersForeground { get; set; }

        Color LineNumbersBackground { get; set; }
        
        bool ShowBookmarks { get; set; }

        Color BookmarksBackground { get; set; }

        bool ProjectPaneVisibility { get; set; }

        bool OutputPaneVisibility { get; set; }

        bool ResultsPaneVisibility { get; set; }

        bool ErrorListPaneVisibility { get; set; }

        /// <summary>
        /// Get-only, so callers change the list in place and observers see the additions and
        /// removals.
        /// </summary>
        ObservableCollection<string> RecentFiles { get; }

        ObservableCollection<string> FindInFilesRecentFolders { get; }
    }
}
