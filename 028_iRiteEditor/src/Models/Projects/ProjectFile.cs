namespace iRiteEditor.Models.Projects
{
    /// <summary>
    /// A file that belongs to a project, by its full path.
    /// </summary>
    public class ProjectFile
    {
        public ProjectFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public override string ToString()
        {
            return System.IO.Path.GetFileName(Path);
        }
    }
}
