/*
 * Project contract: a file name, settings, and project files split into source, include, IRev and
 * other lists. These lists are read-only here and change through AddFile and RemoveFile.
 */
using iRiteEditor.Models.Projects.Settings;
using System.Collections.Generic;

namespace iRiteEditor.Models.Projects
{
    public interface IProject
    {
        string FileName { get; set; }

        IProjectSettings Settings { get; set; }

        IEnumerable<ProjectFile> SourceFiles { get; }

        IEnumerable<ProjectFile> IncludeFiles { get; }

        IEnumerable<ProjectFile> IRevFiles { get; }

        IEnumerable<ProjectFile> OtherFiles { get; }

        void OpenProject(string[] file);

        void SaveProject(string fileName);

        ProjectFile AddFile(string fileName);

        void RemoveFile(ProjectFile file);
    }
}
