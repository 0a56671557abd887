/*
 * Event data that carries a single Command, set in the constructor and read-only afterwards.
 */
namespace EVTADOR.Windows.Forms.CommandManagement
{
    using System;
    using System.Runtime.InteropServices;

    [Serializable, ComVisible(true)]
    public class CommandExecuteEventArgs : EventArgs
    {
        public CommandExecuteEventArgs(Command command)
        {
            Command = command;
        }

        public Command Command { get; private set; }
    }
}
