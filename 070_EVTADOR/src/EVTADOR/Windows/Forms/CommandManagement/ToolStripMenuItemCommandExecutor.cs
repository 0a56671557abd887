/*
 * Binds ToolStripMenuItem items to commands: registering an item subscribes to its Click event,
 * and the handler looks up the sender's command and executes it.
 */
namespace EVTADOR.Windows.Forms.CommandManagement
{
    using System;
    using System.Windows.Forms;

    public class ToolStripMenuItemCommandExecutor : CommandExecutor
    {
        public override void InstanceAdded(object item, Command cmd)
        {
            ((ToolStripMenuItem)item).Click += new EventHandler(menuItem_Click);
            base.InstanceAdded(item, cmd);
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            this.GetCommandForInstance(sender).Execute();
        }

        /// <summary>
        /// Enable and Check map directly onto the menu item's Enabled and Checked properties; any
        /// other item type throws InvalidCastException.
        /// </summary>
        public override void Enable(object item, bool bEnable)
        {
            ((ToolStripMenuItem)item).Enabled = bEnable;
        }

        public override void Check(object item, bool bCheck)
        {
            ((ToolStripMenuItem)item).Checked = bCheck;
        }
    }
}
