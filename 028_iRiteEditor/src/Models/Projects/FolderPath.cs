namespace iRiteEditor.Models.Projects
{
    /// <summary>
    /// An include folder of a project.
    /// </summary>
    public class FolderPath
    {
        public FolderPath(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public override string ToString()
        {
            return Path;
        }
    }
}
