/*
 * A target version, exposed only as its version string.
 */
namespace iRiteEditor.Models.Projects.Settings.TargetVersions
{
    public interface ITargetVersion
    {
        string Version { get; }
    }
}
