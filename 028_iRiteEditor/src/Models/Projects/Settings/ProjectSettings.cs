using System;
using System.Collections.ObjectModel;
using iRiteEditor.Models.Projects.Settings.IndicatorTargets;
using iRiteEditor.Models.Projects.Settings.TargetVersions;

namespace iRiteEditor.Models.Projects.Settings
{
    /// <summary>
    /// What a project's programs are compiled for. A new project targets the 1280, the model whose
    /// module launches the editor.
    /// </summary>
    public class ProjectSettings : IProjectSettings
    {
        public ProjectSettings()
        {
            Indicator = Indicator.Indicator1280;
            IncludePaths = new ObservableCollection<FolderPath>();
            TargetVersion = new Version_2_0();
        }

        /// <summary>
        /// Reads the indicator model from its entry in a project file (the Indicator name).
        /// </summary>
        public Indicator GetIndicatorTargetFromFile(string fileName)
        {
            return (Indicator)Enum.Parse(typeof(Indicator), fileName.Trim(), true);
        }

        /// <summary>
        /// Reads the target version from its entry in a project file; only 2.0 is known.
        /// </summary>
        public ITargetVersion GetTargetVersionFromFile(string targetVersion)
        {
            return new Version_2_0();
        }

        public IIndicatorTarget GetTarget()
        {
            return new IndicatorTarget(Indicator);
        }

        public Indicator Indicator { get; set; }

        public ObservableCollection<FolderPath> IncludePaths { get; set; }

        public bool Preprocessor { get; set; }

        public ITargetVersion TargetVersion { get; set; }
    }
}
