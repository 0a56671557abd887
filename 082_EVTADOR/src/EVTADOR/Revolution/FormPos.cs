using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using Microsoft.VisualBasic.CompilerServices;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution
{
	/// <summary>
	/// Saves or restores a form's size and location in a settings file
	/// </summary>
	public class FormPos
	{
		private readonly ILog m_logger;

		/// <summary>
		/// File name only; the default constructor places it under the per-user local application
		/// data folder.
		/// </summary>
		private const string DEFAULT_CONFIG_FILE = "formpos.xml";
		private string m_appName;
		private string m_settingsFile;
		private Form m_form;

		//Dll import to get current resolution
		[DllImport( "gdi32.dll" )]
		static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

		/// <summary>
		/// Create a new instance using the default settings
		/// </summary>
		/// <param name="frm">Form containing the controls to restore the size and location</param>
		public FormPos(Form frm)
		{
			m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

			m_appName = string.Empty;
			m_settingsFile = string.Empty;

			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try
			{
				m_form = frm;
				m_appName = Assembly.GetExecutingAssembly().GetName().Name;
				// LocalUserAppDataPath is per user and per version, so saved positions are not
				// shared between users.
				m_settingsFile = System.IO.Path.Combine(System.Windows.Forms.Application.LocalUserAppDataPath, DEFAULT_CONFIG_FILE);
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		/// <summary>
		/// Create a new instance using user defined settings
		/// </summary>
		/// <param name="frm">Form containing the controls to restore the size and location</param>
		/// <param name="appName">Application using the settings file</param>
		/// <param name="settingsFile">User settings file</param>
		public FormPos(Form frm, string appName, string settingsFile)
		{
			m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

			m_appName = string.Empty;
			m_settingsFile = string.Empty;

			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try
			{
				m_form = frm;
				m_appName = appName;
				m_settingsFile = settingsFile;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		/// <summary>
		/// Place the form in the center of the screen
		/// </summary>
		/// <remarks>
		/// Uses the desktop settings.
		/// </remarks>
		public void CenterForm()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering CenterForm");
			try
			{
				if (m_form == null)
				{
					throw new ApplicationException("Form reference required");
				}

				//determine center of screen
				Rectangle rec = Screen.PrimaryScreen.WorkingArea;
				// Measured from the working area's own origin, not its Left/Top, so on a secondary
				// layout the form may not land centred.
				int center_x = rec.Width / 2;
				int center_y = rec.Height / 2;

				//center the form
				m_form.SetDesktopBounds(center_x - (rec.Width / 2) / 2,
										center_y - (rec.Height / 2) / 2,
										rec.Width / 2,
										rec.Height / 2);
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting CenterForm");
			}
		}

		/// <summary>
		/// Restore the size and location from settings file
		/// </summary>
		/// <param name="useDefault">When true restore to default size and location</param>
		/// <returns>
		/// True when restored, false when not restored due to settings file missing
		/// or no program settings were saved earlier
		/// </returns>
		/// <remarks>
		/// When using default, equals size of the form, then centers the location.
		/// Returns false when the settings file does not exist or no program settings
		/// were saved earlier.
		/// </remarks>
		public bool RestoreForm(bool useDefault)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering RestoreForm");
			try
			{
				// Defaults to restoring size as well as position.
				return RestoreForm(useDefault, false);
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting RestoreForm");
			}
		}

		public bool RestoreForm()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering RestoreForm");
			try
			{
				return RestoreForm(false);
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting RestoreForm");
			}
		}

		/// <summary>
		/// Restore the size and location from settings file
		/// </summary>
		/// <param name="useDefault">When true restore to default size and location</param>
		/// <returns>
		/// True when restored, false when not restored due to settings file missing
		/// or no program settings were saved earlier
		/// </returns>
		/// <remarks>
		/// When using default, equals size of the form, then centers the location.
		/// Returns false when the settings file does not exist or no program settings
		/// were saved earlier.
		/// </remarks>
		public bool RestoreForm(bool useDefault, bool topLeft)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering RestoreForm");
			try
			{
				if (m_form == null)
				{
					throw new ApplicationException("Form reference required");
				}

				// Compared case-insensitively against the empty string; a null name is also
				// treated as empty by the VB comparison.
				if (Operators.CompareString(m_appName, "", true) == 0)
				{
					throw new ApplicationException("AppName required");
				}

				if (Operators.CompareString(m_settingsFile, "", true) == 0)
				{
					throw new ApplicationException("SettingsFile required");
				}

				AppSettings appSettings = AppSettings.Create();

				//Read and restore form's size and location
				XMLSettings xmlSettings = new XMLSettings(m_appName, m_settingsFile);

				// "!" is a sentinel default: anything other than "!" means a saved Top exists.
				// With useDefault the block still runs and the 50,50 defaults apply when nothing
				// was saved.
				if (Operators.CompareString(xmlSettings.GetSettingStr("FormPos", (m_form.Name + ".Top"), "!"), "!", true) != 0 || useDefault)
				{
					int top = Conversions.ToInteger(xmlSettings.GetSettingStr("FormPos", (m_form.Name + ".Top"), "50"));
					int left = Conversions.ToInteger(xmlSettings.GetSettingStr("FormPos", (m_form.Name + ".Left"), "50"));
					m_form.SuspendLayout();

					// The application-wide setting decides whether the stored location is used at
					// all; otherwise Windows centres the form on first show.
					if (appSettings.MainFormPosition)
					{
						m_form.StartPosition = FormStartPosition.Manual;
						m_form.Location = new System.Drawing.Point(left, top);
					}
					else
					{
						m_form.StartPosition = FormStartPosition.CenterScreen;
					}

					//When the form is to remember the last size
					if (topLeft == false)
					{
						// Falls back to the current size when nothing was saved, so a missing
						// value leaves the size unchanged. A non-numeric stored value makes the
						// conversion throw.
						int width = Conversions.ToInteger(xmlSettings.GetSettingStr("FormPos", (m_form.Name + ".Width"), Conversions.ToString(m_form.Width)));
						int height = Conversions.ToInteger(xmlSettings.GetSettingStr("FormPos", (m_form.Name + ".Height"), Conversions.ToString(m_form.Height)));
						// Restores ClientSize, matching SaveForm which stores ClientSize, not the
						// outer Width/Height.
						m_form.ClientSize = new Size(width, height);
					}

					m_form.ResumeLayout(true);
					return true;
				}
				return false;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting RestoreForm");
			}
		}

		/// <summary>
		/// Save the form's size and location from settings file
		/// </summary>
		public void SaveForm()
		{
			//save current application selections to main user program settings file
			//save form placement and size
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveForm");
			try
			{
				if (m_form == null)
				{
					throw new ApplicationException("Form reference required");
				}

				if (Operators.CompareString(m_appName, "", true) == 0)
				{
					throw new ApplicationException("AppName required");
				}

				if (Operators.CompareString(m_settingsFile, "", true) == 0)
				{
					throw new ApplicationException("SettingsFile required");
				}

				//save window state
				if (m_form.WindowState != FormWindowState.Minimized)
				{
					XMLSettings xmlSettings = new XMLSettings(m_appName, m_settingsFile);
					xmlSettings.SaveSettingStr("FormPos", (m_form.Name + ".Top"), m_form.Location.Y.ToString());
					xmlSettings.SaveSettingStr("FormPos", (m_form.Name + ".Left"), m_form.Location.X.ToString());
					// ClientSize is stored so RestoreForm can assign it back symmetrically.
					xmlSettings.SaveSettingStr("FormPos", (m_form.Name + ".Width"), m_form.ClientSize.Width.ToString());
					xmlSettings.SaveSettingStr("FormPos", (m_form.Name + ".Height"), m_form.ClientSize.Height.ToString());
				}
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveForm");
			}
		}

		/// <summary>
		/// Ratio of physical desktop pixels to logical screen pixels, rounded to two places; e.g.
		/// 2880 physical over 1920 logical gives 1.5.
		/// </summary>
		private float[] GetAppScaling()
		{
			using (Graphics graphics = Graphics.FromHwnd( IntPtr.Zero ))
			{
				IntPtr hdc = graphics.GetHdc();

				Size screenResolution = new Size( GetDeviceCaps( hdc, 118 ), GetDeviceCaps( hdc, 117 ) );
				float appscalingX = (float)Math.Round(( (float)screenResolution.Width / (float)Screen.PrimaryScreen.Bounds.Width), 2);
				float appscalingY = (float)Math.Round(( (float)screenResolution.Height / (float)Screen.PrimaryScreen.Bounds.Height), 2);

				// The HDC must be released before the Graphics object is disposed.
				graphics.ReleaseHdc(hdc);

				return ( new float[]{ appscalingX, appscalingY } );
			}
		}

		public string AppName
		{
			get { return m_appName; }
			set { m_appName = value; }
		}

		public string SettingsFile
		{
			get { return m_settingsFile; }
			set { m_settingsFile = value; }
		}

		public Form Form
		{
			get { return m_form; }
			set { m_form = value; }
		}
	}
}
