/*
 * Owns one updates dialog for its whole lifetime. Show opens it modally, UpdatesDownloaded reads
 * its result afterward, and Dispose releases it once.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Updates
{
    public class Updates : IDisposable
    {
        UpdatesForm m_updatesForm;
        private bool m_isDisposed;

        public Updates()
        {
            m_updatesForm = new UpdatesForm();
        }

        protected void Dispose(bool disposing)
        {
            if (!m_isDisposed)
            {
                if (disposing)
                {
                    // Runs only on explicit disposal. The flag makes repeated Dispose calls do
                    // nothing.
                    m_updatesForm.Dispose();
                }
                m_isDisposed = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(ByVal disposing As Boolean) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Show(Form owner)
        {
            // Blocks until the dialog closes. A null owner, as passed by Show(), shows it without
            // an owner.
            m_updatesForm.ShowDialog(owner);
        }

        public void Show()
        {
            Show(null);
        }

        public bool UpdatesDownloaded
        {
            get { return m_updatesForm.UpdatesDownloaded; }
        }
    }
}
