/*
 * Project build settings: indicator, include folders, preprocessor flag and target version.
 * Lookups turn a string into an Indicator or an ITargetVersion, and GetTarget returns the current
 * target.
 */
using System.Collections.ObjectModel;
using iRiteEditor.Models.Projects.Settings.IndicatorTargets;
using iRiteEditor.Models.Projects.Settings.TargetVersions;

namespace iRiteEditor.Models.Projects.Settings
{
    public interface IProjectSettings
    {
        Indicator GetIndicatorTargetFromFile(string fileName);
        ITargetVersion GetTargetVersionFromFile(string targetVersion);
        IIndicatorTarget GetTarget();
        Indicator Indicator { get; set; }
        ObservableCollection<FolderPath> IncludePaths { get; set; }
        bool Preprocessor { get; set; }
        ITargetVersion TargetVersion { get; set; }
    }
}
