/*
 * Gives callers the nested CommandManager.CommandsCollection held by a command manager.
 */
namespace EVTADOR.Windows.Forms.CommandManagement
{
    public interface ICommandManager
    {
        CommandManager.CommandsCollection Commands { get; }
    }
}
