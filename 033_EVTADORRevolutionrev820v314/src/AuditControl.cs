// From 064_EVTADORRevolutionrev1280v308/src/AuditControl.cs, namespace renamed.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev820.v314
{
    /// <summary>
    /// The "Audit Trail Info" screen: reads the connected indicator's audit trail (DUMPAUDIT) and
    /// shows it. Nothing of it is part of the setup.
    /// </summary>
    public class AuditControl : TitledControl
    {
        private readonly IParentComm m_parentComm;
        private readonly Button btnGetAudit = new Button();
        private readonly RichTextBox rtfAudit = new RichTextBox();

        public AuditControl(IParentComm parentComm, IParentToolbar parentToolbar)
            : base("Audit Trail Information")
        {
            m_parentComm = parentComm;

            SuspendLayout();
            btnGetAudit.Text = "Get Audit Trail";
            btnGetAudit.Dock = DockStyle.Top;
            btnGetAudit.Height = 28;
            // The click handler ignores its arguments; GetAuditTrail is public, so other code can
            // also start a read without a click.
            btnGetAudit.Click += (s, e) => GetAuditTrail();
            rtfAudit.Dock = DockStyle.Fill;
            rtfAudit.ReadOnly = true;
            rtfAudit.BackColor = SystemColors.Window;
            // rtfAudit goes in first so that its Fill takes only the space the two top bars leave;
            // the button, added before lblTitle, sits just under the title.
            Controls.Add(rtfAudit);
            Controls.Add(btnGetAudit);
            Controls.Add(lblTitle);
            Size = new Size(744, 468);
            ResumeLayout(false);
        }

        /// <summary>
        /// Without a connection the text says so.
        /// </summary>
        public void GetAuditTrail()
        {
            // A missing parent comm gives null here, and the screen treats that the same as a
            // closed connection.
            IIndicatorComm comm = m_parentComm?.GetCommReference();
            if (comm == null || !comm.IsConnected)
            {
                rtfAudit.Text = "Connect to the indicator to read its audit trail.";
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // Both CRLF and lone CR become LF, so each break shows once: "A\r\nB\rC" becomes
                // "A\nB\nC".
                rtfAudit.Text = comm.GetData("DUMPAUDIT", 0, 500, true, true, Encoding.UTF8).Replace("\r\n", "\n").Replace('\r', '\n');
            }
            finally
            {
                // This runs even when GetData throws, so the cursor comes back before the
                // exception reaches the caller.
                Cursor = Cursors.Default;
            }
        }
    }
}
