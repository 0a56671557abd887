using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Mail
{
    /// <summary>
    /// The public face of the mail library (Revolution's File, Send To and Help, Email Bug
    /// Report). One EMailForm lives as long as this object and is released by Dispose.
    /// </summary>
    public class Mail : IDisposable
    {
        EMailForm m_mailForm;
        private bool m_isDisposed;

        public Mail()
        {
            m_mailForm = new EMailForm();
        }

        protected void Dispose(bool disposing)
        {
            if (!m_isDisposed)
            {
                if (disposing)
                {
                    m_mailForm.Dispose();
                }
                m_isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void AddAttachment(string filename)
        {
            m_mailForm.AddAttachment(filename);
        }

        /// <summary>
        /// Write-only, as the form's: setting it rebuilds the message as a bug report.
        /// </summary>
        public bool IsBugReport
        {
            set { m_mailForm.IsBugReport = value; }
        }

        public void Show(Form owner)
        {
            // ShowDialog blocks until the form closes; the callers dispose this object as soon as
            // Show returns.
            m_mailForm.ShowDialog(owner);
        }

        public void Show()
        {
            Show(null);
        }
    }
}
