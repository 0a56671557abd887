/*
 * Creates project instances without naming a concrete type.
 */
namespace iRiteEditor.Models.Projects
{
    public interface IProjectFactory
    {
        IProject CreateProject();
    }
}
