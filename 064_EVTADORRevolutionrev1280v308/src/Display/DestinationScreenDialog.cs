/*
 * Lets the user pick a destination screen from a drop-down of "Screen 1" to "Screen maxScreens",
 * preselecting currentScreen when it is in range. SelectedScreen turns the pick back into a
 * one-based number, and the OK and Cancel buttons set the dialog result.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308.Display
{
    /// <summary>
    /// Asks the display editor's "copy screen" for the screen to copy to (1 to the number of
    /// screens, the current one offered first).
    /// </summary>
    public class DestinationScreenDialog : Form
    {
        private readonly ComboBox cboScreen = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };

        public DestinationScreenDialog(int currentScreen, int maxScreens)
        {
            Text = "Copy Screen To";
            ClientSize = new Size(260, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // Item i-1 holds "Screen i", so SelectedScreen adds one back: currentScreen 3 selects
            // index 2, which reads back as 3.
            cboScreen.Items.AddRange(Enumerable.Range(1, maxScreens).Select(i => (object)("Screen " + i)).ToArray());
            // An out-of-range currentScreen, such as 0, falls back to the first screen. If
            // maxScreens is below 1 the list is empty, and index 0 throws
            // ArgumentOutOfRangeException.
            cboScreen.SelectedIndex = currentScreen >= 1 && currentScreen <= maxScreens ? currentScreen - 1 : 0;
            cboScreen.Location = new Point(12, 12);
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(92, 52) };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(172, 52) };
            Controls.AddRange(new Control[] { cboScreen, btnOk, btnCancel });
            // Enter and Esc trigger these buttons, and their DialogResult values close a form
            // shown with ShowDialog.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The chosen screen, one-based.
        /// </summary>
        public int SelectedScreen => cboScreen.SelectedIndex + 1;
    }
}
