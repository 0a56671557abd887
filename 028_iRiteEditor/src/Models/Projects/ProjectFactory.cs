using System;

namespace iRiteEditor.Models.Projects
{
    /// <summary>
    /// Creates projects through the container, so each comes with its own settings.
    /// </summary>
    public class ProjectFactory : IProjectFactory
    {
        private readonly Func<IProject> _projectFactory;

        public ProjectFactory(Func<IProject> projectFactory)
        {
            if (projectFactory == null)
                throw new ArgumentNullException("projectFactory", "projectFactory is null.");
            _projectFactory = projectFactory;
        }

        public IProject CreateProject()
        {
            return _projectFactory();
        }
    }
}
