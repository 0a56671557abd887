/*
 * Binds ToolStripButton items to commands: registering a button subscribes to its Click event, and
 * the handler looks up the sender's command and executes it.
 */
namespace EVTADOR.Windows.Forms.CommandManagement
{
    using System;
    using System.Windows.Forms;

    public class ToolStripButtonCommandExecutor : CommandExecutor
    {
        public override void InstanceAdded(object item, Command cmd)
        {
            ((ToolStripButton)item).Click += new EventHandler(button_Click);
            base.InstanceAdded(item, cmd);
        }

        private void button_Click(object sender, EventArgs e)
        {
            this.GetCommandForInstance(sender).Execute();
        }

        /// <summary>
        /// Enable and Check set the button's own Enabled and Checked properties; a
        /// non-ToolStripButton item throws InvalidCastException.
        /// </summary>
        public override void Enable(object item, bool bEnable)
        {
            ((ToolStripButton)item).Enabled = bEnable;
        }

        public override void Check(object item, bool bCheck)
        {
            ((ToolStripButton)item).Checked = bCheck;
        }
    }
}
