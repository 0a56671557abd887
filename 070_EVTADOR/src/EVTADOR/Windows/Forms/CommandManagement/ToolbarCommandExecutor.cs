/*
 * Binds ToolBarButton items to commands through their parent ToolBar's ButtonClick event, because
 * the button itself raises no Click event; the handler looks up the command by the clicked button.
 */
namespace EVTADOR.Windows.Forms.CommandManagement
{
    using System.Windows.Forms;

    public class ToolbarCommandExecutor : CommandExecutor
    {
        public override void InstanceAdded(object item, Command cmd)
        {
            var btn = (ToolBarButton)item;
            ToolBarButtonClickEventHandler e = toolbar_ButtonClick;
            // Removing before adding keeps a single subscription per toolbar when several of its
            // buttons are registered, so a click runs its command once; Parent must already be
            // set.
            btn.Parent.ButtonClick -= e;
            btn.Parent.ButtonClick += e;
            base.InstanceAdded(item, cmd);
        }

        private void toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            this.GetCommandForInstance(e.Button).Execute();
        }

        public override void Enable(object item, bool bEnable)
        {
            ((ToolBarButton)item).Enabled = bEnable;
        }

        public override void Check(object item, bool bCheck)
        {
            var btn = (ToolBarButton)item;
            // Pushed shows as a pressed state only on toggle buttons, so the style is switched
            // first.
            btn.Style = ToolBarButtonStyle.ToggleButton;
            btn.Pushed = bCheck;
        }
    }
}
