/*
 * Builds a fixed-size modal dialog in code, with a prompt label, one text box and OK and Cancel
 * buttons, and returns what the user typed. The constructor is private, so the static Show
 * overloads are the only way in. Each call creates a fresh form, shows it modally over the owner,
 * reads the text and disposes the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// A small dialog asking for one line of text, such as the name of a new stream format.
    /// </summary>
    public class InputBox : Form
    {
        private readonly Label lblPrompt;
        private readonly TextBox txtValue;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        private InputBox(string title, string prompt, string defaultValue)
        {
            lblPrompt = new Label { Location = new Point(12, 12), Size = new Size(316, 36), Text = prompt };
            // A null default becomes an empty box rather than failing.
            txtValue = new TextBox { Location = new Point(12, 52), Size = new Size(316, 20), Text = defaultValue ?? string.Empty };
            // A button with a DialogResult closes the modal dialog with that result when clicked,
            // so no click handlers are needed.
            btnOK = new Button { Location = new Point(172, 84), Size = new Size(75, 23), Text = "OK", DialogResult = DialogResult.OK };
            btnCancel = new Button { Location = new Point(253, 84), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };

            Text = title;
            ClientSize = new Size(340, 119);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // These make Enter press OK and Escape press Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblPrompt, txtValue, btnOK, btnCancel });
        }

        public static string Show(IWin32Window owner, string title, string prompt)
        {
            // Delegates with an empty default, so the box starts blank.
            return Show(owner, title, prompt, string.Empty);
        }

        /// <summary>
        /// Shows the dialog; returns the text entered (trimmed), or "" when cancelled.
        /// </summary>
        public static string Show(IWin32Window owner, string title, string prompt, string defaultValue)
        {
            using (var box = new InputBox(title, prompt, defaultValue))
            {
                // Closing the window also gives Cancel, so "" can mean a cancel or an OK with
                // blank text (OK with "   " trims to ""). The text is read before the using block
                // disposes the form.
                return box.ShowDialog(owner) == DialogResult.OK ? box.txtValue.Text.Trim() : string.Empty;
            }
        }
    }
}
