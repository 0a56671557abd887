namespace iRiteEditor.Models.Projects.Settings.TargetVersions
{
    /// <summary>
    /// iRite language version 2.0, the one version the editor targets.
    /// </summary>
    public class Version_2_0 : ITargetVersion
    {
        public string Version
        {
            get { return "2.0"; }
        }

        public override string ToString()
        {
            return Version;
        }
    }
}
