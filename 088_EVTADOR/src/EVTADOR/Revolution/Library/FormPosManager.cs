/*
 * Keeps one lazily created manager that tracks open forms and places them on screen. Registering a
 * form sets manual start positioning, hooks its Closing event, adds it to a shared list and asks
 * FormPos.RestoreForm to place it, falling back to FormPos.CenterForm when that returns false.
 * When the form closes, the handler passes it to FormPos.SaveForm, drops it from the list and
 * unhooks itself. GetInstance must run before RegisterForm can be reached, since the list is
 * created by the private constructor.
 */
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Collections;

namespace EVTADOR.Revolution.Library
{
    public class FormPosManager
    {
        private static readonly log4net.ILog m_logger = 
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created once inside GetInstance while _mutex is held; null until the first call.
        /// </summary>
        private static FormPosManager _instance;
        static Mutex _mutex = new Mutex();
        /// <summary>
        /// Static list of registered forms, assigned only by the constructor, so it is null until
        /// GetInstance first runs.
        /// </summary>
        static ArrayList _forms;

        private FormPosManager()
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering FormPosManager");
            try
            {
                _forms = new ArrayList();
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting FormPosManager");
            }
        }

        /// <summary>
        /// Return the FormPosManager instance for the system.
        /// </summary>
        /// <returns>The FormPosManager instance for the system.</returns>
        public static FormPosManager GetInstance()
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering GetInstance");
            try
            {
                // Serializes the null check and the creation so that threads calling at the same
                // time all receive one instance.
                _mutex.WaitOne();

                if (_instance == null)
                {
                    _instance = new FormPosManager();
                }

                _mutex.ReleaseMutex();

                return _instance;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting GetInstance");
            }
        }

        private void form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering form_Closing");
            try
            {
                // A sender that is not a Form is ignored, so nothing is saved or removed for it.
                Form form = (sender as Form);
                if (null != form)
                {
                    FormPos.SaveForm(sender as Form);
                    _forms.Remove(form);
                    // Detaches the handler that RegisterForm attached.
                    form.Closing -= new System.ComponentModel.CancelEventHandler(form_Closing);
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting form_Closing");
            }
        }

        /// <summary>
        /// Registers a form with the FormPosManager for load and save FormPos positioning
        /// </summary>
        /// <param name="form">Form to register</param>
        public void RegisterForm(Form form)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering RegisterForm");
            try
            {
                // With Manual, the form opens at the Location set below rather than at a position
                // Windows Forms picks.
                form.StartPosition = FormStartPosition.Manual;
                form.Closing += new System.ComponentModel.CancelEventHandler(form_Closing);
                _forms.Add(form);

                // Centring happens only when RestoreForm reports false.
                if (false == FormPos.RestoreForm(form))
                {
                    FormPos.CenterForm(form, true);
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting RegisterForm");
            }
        }
    }
}
