/*
 * Saves and restores a form's location and client size in an XML settings file. Values go under a
 * "FormPos" section, keyed by the form's Name plus .Top, .Left, .Width or .Height. A constructor
 * records the form, an application name and a settings path. Each RestoreForm overload funnels
 * into the two-flag version, and SaveForm writes the same four keys back. Both open a fresh
 * XMLSettings on every call, so nothing is cached between a save and a later restore. CenterForm
 * is the alternative placement when nothing suitable has been saved.
 */
using System;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using log4net;

namespace EVTADOR.Revolution.Updates
{
    public class FormPos
    {

        #region Constants

        /// <summary>
        /// File name appended to the common application data folder by the single-argument
        /// constructor.
        /// </summary>
        private const string DEFAULT_CONFIG_FILE = "formpos.xml";

        #endregion

        #region Module-level Variables

        private string m_AppName = "";
        private string m_SettingsFile = "";
        private Form m_Form;

        /// <summary>
        /// Logs entry and exit of each method at Info level, with FormPos as the logger name.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Private Methods

        /// <summary>
        /// Appends a backslash unless Path already ends with one. For example, C:\Data becomes
        /// C:\Data\, while C:\Data\ is returned unchanged. A null Path throws.
        /// </summary>
        private string AddFinalSlash(string Path)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering AddFinalSlash"); }
            try
            {
                if (!Path.EndsWith("\\"))
                {
                    return (Path + "\\");
                }
                else 
                {
                    return Path;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting AddFinalSlash"); }
            }
        }
        #endregion

        #region Public Constructors

        public FormPos(Form frm)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering New"); }
            try
            {
                m_Form = frm;
                // Takes its defaults from the executing assembly's name and the shared application
                // data folder. Every form built with this constructor therefore shares one file,
                // with entries kept apart by form Name.
                m_AppName = Assembly.GetExecutingAssembly().GetName().Name;
                m_SettingsFile = this.AddFinalSlash(Application.CommonAppDataPath) + DEFAULT_CONFIG_FILE;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting New"); }
            }
        }

        /// <summary>
        /// Nothing is validated here. Empty or null values are only rejected when RestoreForm or
        /// SaveForm runs.
        /// </summary>
        public FormPos(Form frm, string appName, string settingsFile)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering New"); }
            try
            {
                m_Form = frm;
                m_AppName = appName;
                m_SettingsFile = settingsFile;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting New"); }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sizes the form to half of the primary screen's working area and centers it there. The
        /// form's current size plays no part.
        /// </summary>
        public void CenterForm()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering CenterForm"); }
            try
            {
                if (m_Form == null)
                {
                    throw new ApplicationException("Form reference required");
                }

                Rectangle workingArea;
                workingArea = Screen.PrimaryScreen.WorkingArea;

                // The offsets use the new size, which is half the working area.
                // Example: working area 1920x1040 and form 300x300 give location 480,260 and size
                // 960x520.
                m_Form.SetDesktopBounds(workingArea.Width / 2 - (workingArea.Width / 2) / 2, workingArea.Height / 2 - (workingArea.Height / 2) / 2, workingArea.Width / 2, workingArea.Height / 2);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting CenterForm"); }
            }
        }

        /// <summary>
        /// Restores both location and size: the same as RestoreForm(UseDefault, false).
        /// </summary>
        public bool RestoreForm(bool UseDefault)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering RestoreForm"); }
            try
            {
                return this.RestoreForm(UseDefault, false);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting RestoreForm"); }
            }
        }
        /// <summary>
        /// Restores only when an entry was saved earlier. Otherwise it returns false and leaves the
        /// form as it is.
        /// </summary>
        public bool RestoreForm()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering RestoreForm"); }
            try
            {
                return this.RestoreForm(false);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting RestoreForm"); }
            }
        }

        public bool RestoreForm(bool UseDefault, bool TopLeft)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering RestoreForm"); }
            try
            {
                if (m_Form == null)
                {
                    throw new ApplicationException("Form reference required");
                }
                // CompareString treats null like an empty string, so a null or empty value fails
                // this check. The same holds for the settings file check below.
                if (Operators.CompareString(m_AppName, "", false) == 0)
                {
                    throw new ApplicationException("AppName required");
                }
                if (Operators.CompareString(m_SettingsFile, "", false) == 0)
                {
                    throw new ApplicationException("SettingsFile required");
                }

                // Create the settings file in memory.
                XMLSettings Settings = new XMLSettings(m_AppName, m_SettingsFile);

                // Restore the main form settings.
                if (Operators.CompareString(Settings.GetSettingStr("FormPos", m_Form.Name + ".Top", "!"), "!", false) != 0 || UseDefault)
                {
                    // Reached when a Top entry exists (the "!" default marks it as absent) or when
                    // UseDefault is set. Missing Top and Left then fall back to 50, so a first run
                    // with UseDefault places the form at 50,50. A non-numeric stored value makes
                    // the conversion throw.
                    int Top = Conversions.ToInteger(Settings.GetSettingStr("FormPos", m_Form.Name + ".Top", "50"));
                    int Left = Conversions.ToInteger(Settings.GetSettingStr("FormPos", m_Form.Name + ".Left", "50"));

                    // Layout is suspended so child layout runs once after both the move and the
                    // resize, rather than after each.
                    m_Form.SuspendLayout();

                    m_Form.Location = new Point(Left, Top);

                    // With TopLeft set, only the location is restored and the current size is
                    // kept. Missing Width or Height default to the form's current Width and
                    // Height. The pair is applied as client size, matching what SaveForm stores.
                    if (TopLeft == false)
                    {
                        int W = Conversions.ToInteger(Settings.GetSettingStr("FormPos", m_Form.Name + ".Width", Conversions.ToString(m_Form.Width)));
                        int H = Conversions.ToInteger(Settings.GetSettingStr("FormPos", m_Form.Name + ".Height", Conversions.ToString(m_Form.Height)));

                        m_Form.ClientSize = new Size(W, H);
                    }

                    m_Form.ResumeLayout(true);
                    return true;
                }
                else
                {
                    // There is no saved Top and UseDefault is off, so the form is untouched and
                    // the caller picks a fallback such as CenterForm.
                    return false;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting RestoreForm"); }
            }
        }

        public void SaveForm()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering SaveForm"); }
            try
            {
                if (m_Form == null)
                {
                    throw new ApplicationException("Form reference required");
                }
                if (Operators.CompareString(m_AppName, "", false) == 0)
                {
                    throw new ApplicationException("AppName required");
                }
                if (Operators.CompareString(m_SettingsFile, "", false) == 0)
                {
                    throw new ApplicationException("SettingsFile required");
                }

                // Save only if the form is not minimized.
                if (m_Form.WindowState != FormWindowState.Minimized)
                {
                    // Each key is written separately. Location comes from Location and size from
                    // ClientSize, the same pair that RestoreForm sets.
                    XMLSettings Settings = new XMLSettings(m_AppName, m_SettingsFile);

                    Settings.SaveSettingStr("FormPos", m_Form.Name + ".Top", m_Form.Location.Y.ToString());
                    Settings.SaveSettingStr("FormPos", m_Form.Name + ".Left", m_Form.Location.X.ToString());
                    Settings.SaveSettingStr("FormPos", m_Form.Name + ".Width", m_Form.ClientSize.Width.ToString());
                    Settings.SaveSettingStr("FormPos", m_Form.Name + ".Height", m_Form.ClientSize.Height.ToString());
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting SaveForm"); }
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Can be changed after construction. The change takes effect on the next RestoreForm or
        /// SaveForm, since those read the fields on each call.
        /// </summary>
        public string AppName
        {
            get
            {
                return m_AppName;
            }

            set
            {
                m_AppName = value;
            }
        }

        public string SettingsFile
        {
            get
            {
                return m_SettingsFile;
            }

            set
            {
                m_SettingsFile = value;
            }
        }

        public Form Form
        {
            get
            {
                return m_Form;
            }

            set
            {
                m_Form = value;
            }
        }


        #endregion
    }
}
