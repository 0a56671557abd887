using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.SystemConfig
{
    /// <summary>
    /// A small modal window that shows what the indicator is doing while one command runs on it
    /// (the System Configuration screen's board auto assignment): once shown it sends the command,
    /// waits up to the given time for the indicator's answer, keeps it in TheResults and closes.
    /// </summary>
    public class WaitForCommResponse : Form
    {
        private readonly IParentComm m_parentComm;
        private readonly string m_command;
        private readonly int m_waitMilliseconds;

        public WaitForCommResponse(IParentComm parentComm, string message, string command, int waitMilliseconds)
        {
            m_parentComm = parentComm;
            m_command = command;
            m_waitMilliseconds = waitMilliseconds;

            Text = "Please wait...";
            ClientSize = new Size(320, 70);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        /// <summary>
        /// The indicator's answer to the command; empty when it gave none.
        /// </summary>
        public string TheResults { get; private set; } = string.Empty;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Refresh();
            IIndicatorComm indicatorComm = m_parentComm?.GetCommReference();
            if (indicatorComm != null && indicatorComm.IsConnected)
            {
                TheResults = indicatorComm.GetData(m_command, 0, m_waitMilliseconds, true, true, Encoding.UTF8) ?? string.Empty;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
