/*
 * Keeps a form's Command items in one readonly CommandsCollection, created with the manager and
 * exposed through Commands, so callers add and remove commands on it directly.
 */
namespace EVTADOR.Windows.Forms.CommandManagement
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Holds the commands of a form.
    /// </summary>
    public class CommandManager : ICommandManager
    {
        public class CommandsCollection : Collection<Command>
        {
        }

        private readonly CommandsCollection commands = new CommandsCollection();

        public CommandsCollection Commands
        {
            get { return commands; }
        }
    }
}
