using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Options
{
    /// <summary>
    /// Tools, Options (and the monitor forms' Options): one OptionsForm lives as long as this object
    /// and is released by Dispose. While connected the communications settings are read-only.
    /// </summary>
    public class Options : IDisposable
    {
        OptionsForm m_optionsForm;
        private bool m_isDisposed;

        public Options(bool isConnected)
        {
            m_optionsForm = new OptionsForm(isConnected);
        }

        protected void Dispose(bool disposing)
        {
            if (!m_isDisposed)
            {
                if (disposing)
                {
                    m_optionsForm.Dispose();
                }
                m_isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Show(Form owner)
        {
            // ShowDialog blocks until the dialog closes; the callers dispose this object afterwards.
            m_optionsForm.ShowDialog(owner);
        }

        public void Show()
        {
            Show(null);
        }
    }
}
