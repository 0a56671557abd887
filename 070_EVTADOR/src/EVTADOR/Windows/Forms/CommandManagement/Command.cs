namespace EVTADOR.Windows.Forms.CommandManagement
{
    using System;

    /// <summary>
    /// A user command that menu items and tool buttons share; their executors call Execute on a
    /// click, which raises ExecuteHandler.
    /// </summary>
    public class Command
    {
        public event EventHandler<CommandExecuteEventArgs> ExecuteHandler;

        public void Execute()
        {
            ExecuteHandler?.Invoke(this, new CommandExecuteEventArgs(this));
        }
    }
}
