/*
 * Holds a project's file list, split into four observable groups by extension, together with its
 * settings, and converts both to and from line-based project text. OpenProject feeds each line
 * either into Settings or through AddFile, which picks the group from the extension. SaveProject
 * writes the settings lines first and then every file path. Because the groups are observable,
 * bound views update as files are added or removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using iRiteEditor.Models.Projects.Settings;

namespace iRiteEditor.Models.Projects
{
    /// <summary>
    /// An iRite project: its files, grouped by kind (.src sources, .iri includes, .rev iRev files and
    /// others), and its compile settings. The .rpj file is plain text, one entry a line: the settings
    /// as "Indicator=", "TargetVersion=", "Preprocessor=" and "IncludePath=" lines, and every other
    /// line the full path of a file of the project.
    /// </summary>
    public class Project : IProject
    {
        private const string INDICATOR = "Indicator=";
        private const string TARGET_VERSION = "TargetVersion=";
        private const string PREPROCESSOR = "Preprocessor=";
        private const string INCLUDE_PATH = "IncludePath=";

        private readonly ObservableCollection<ProjectFile> _sourceFiles = new ObservableCollection<ProjectFile>();
        private readonly ObservableCollection<ProjectFile> _includeFiles = new ObservableCollection<ProjectFile>();
        private readonly ObservableCollection<ProjectFile> _iRevFiles = new ObservableCollection<ProjectFile>();
        private readonly ObservableCollection<ProjectFile> _otherFiles = new ObservableCollection<ProjectFile>();

        public Project(IProjectSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings", "settings is null.");
            Settings = settings;
        }

        public string FileName { get; set; }

        public IProjectSettings Settings { get; set; }

        public IEnumerable<ProjectFile> SourceFiles
        {
            get { return _sourceFiles; }
        }

        public IEnumerable<ProjectFile> IncludeFiles
        {
            get { return _includeFiles; }
        }

        public IEnumerable<ProjectFile> IRevFiles
        {
            get { return _iRevFiles; }
        }

        public IEnumerable<ProjectFile> OtherFiles
        {
            get { return _otherFiles; }
        }

        public void OpenProject(string[] file)
        {
            // Lines are trimmed and blank ones skipped. Nothing is cleared first, so loading into
            // an instance already in use appends to its files and include paths.
            foreach (var line in file.Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                // Prefixes match case-sensitively, so a line such as "indicator=X" is treated as a
                // file path. bool.Parse accepts only True or False, in any case, and otherwise
                // throws, which stops the load part-way with the earlier lines already applied.
                if (line.StartsWith(INDICATOR, StringComparison.Ordinal))
                    Settings.Indicator = Settings.GetIndicatorTargetFromFile(line.Substring(INDICATOR.Length));
                else if (line.StartsWith(TARGET_VERSION, StringComparison.Ordinal))
                    Settings.TargetVersion = Settings.GetTargetVersionFromFile(line.Substring(TARGET_VERSION.Length));
                else if (line.StartsWith(PREPROCESSOR, StringComparison.Ordinal))
                    Settings.Preprocessor = bool.Parse(line.Substring(PREPROCESSOR.Length));
                else if (line.StartsWith(INCLUDE_PATH, StringComparison.Ordinal))
                    Settings.IncludePaths.Add(new FolderPath(line.Substring(INCLUDE_PATH.Length)));
                else
                    AddFile(line);
            }
        }

        /// <summary>
        /// Writes the project and keeps fileName as its file, so a later Save writes there.
        /// </summary>
        public void SaveProject(string fileName)
        {
            // Preprocessor is written with bool's own text form, True or False, which bool.Parse
            // reads back.
            var lines = new List<string>
            {
                INDICATOR + Settings.Indicator,
                TARGET_VERSION + Settings.TargetVersion.Version,
                PREPROCESSOR + Settings.Preprocessor
            };
            lines.AddRange(Settings.IncludePaths.Select(p => INCLUDE_PATH + p.Path));
            // Files are written grouped as source, include, iRev and then other, not in the order
            // they were added.
            lines.AddRange(SourceFiles.Concat(IncludeFiles).Concat(IRevFiles).Concat(OtherFiles).Select(f => f.Path));
            File.WriteAllLines(fileName, lines);
            FileName = fileName;
        }

        public ProjectFile AddFile(string fileName)
        {
            var file = new ProjectFile(fileName);
            FilesOfKind(fileName).Add(file);
            return file;
        }

        public void RemoveFile(ProjectFile file)
        {
            // The group is found from file.Path by the same extension rule that AddFile uses.
            FilesOfKind(file.Path).Remove(file);
        }

        private ObservableCollection<ProjectFile> FilesOfKind(string fileName)
        {
            // The extension match ignores case, so "Main.SRC" goes to the sources. A name with no
            // extension, or a null one, goes to the other files.
            switch ((Path.GetExtension(fileName) ?? "").ToLowerInvariant())
            {
                case ".src":
                    return _sourceFiles;
                case ".iri":
                    return _includeFiles;
                case ".rev":
                    return _iRevFiles;
                default:
                    return _otherFiles;
            }
        }
    }
}
