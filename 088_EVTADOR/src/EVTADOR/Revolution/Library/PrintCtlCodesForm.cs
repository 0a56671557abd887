/*
 * Shows a modal picker listing a printer model's control codes and reports the chosen entries as
 * one joined string. The constructor fills a multi-select list from the PrinterModel, if one is
 * given, and wires OK, Cancel and a double-click shortcut. After the dialog closes with OK, the
 * caller reads ControlCodes, which walks the list's current selection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// Lets the user pick control codes of the ticket's printer to insert into a ticket format.
    /// ControlCodes gives the chosen codes as one comma-separated decimal list, e.g. "27,64".
    /// </summary>
    public class PrintCtlCodesForm : Form
    {
        private readonly ListBox lstCodes;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public PrintCtlCodesForm(PrinterModel printer)
        {
            // MultiExtended allows Shift and Ctrl selection of several codes. With IntegralHeight
            // off, the list keeps exactly 160 pixels instead of snapping to whole rows.
            lstCodes = new ListBox
            {
                Location = new Point(12, 12),
                Size = new Size(296, 160),
                SelectionMode = SelectionMode.MultiExtended,
                IntegralHeight = false,
            };
            // With a null printer the list stays empty and ControlCodes returns "".
            if (printer != null)
                lstCodes.Items.AddRange(printer.ControlCodes.ToArray());
            btnOK = new Button { Location = new Point(152, 182), Size = new Size(75, 23), Text = "OK", DialogResult = DialogResult.OK };
            btnCancel = new Button { Location = new Point(233, 182), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };
            lstCodes.DoubleClick += (sender, e) =>
            {
                // A double-click confirms only when something is selected, then closes the dialog
                // as the OK button would.
                if (lstCodes.SelectedItems.Count > 0)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };

            Text = printer == null ? "Printer Control Codes" : "Printer Control Codes - " + printer.ModelName;
            ClientSize = new Size(320, 217);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lstCodes, btnOK, btnCancel });
        }

        /// <summary>The codes of the selected entries, in list order, comma-separated; "" for none.</summary>
        public string ControlCodes
        {
            get
            {
                var codes = new List<string>();
                // The items are PrinterControlCode objects, cast back here, and SelectedItems
                // follows list order, not click order. Entries with Codes "27" and "64" give
                // "27,64".
                foreach (PrinterControlCode code in lstCodes.SelectedItems)
                    codes.Add(code.Codes);
                return string.Join(",", codes.ToArray());
            }
        }
    }
}
