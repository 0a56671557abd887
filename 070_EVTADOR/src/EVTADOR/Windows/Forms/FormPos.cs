using System;
using System.Windows.Forms;
using EVTADOR.Settings;
using System.IO;
using System.Globalization;

namespace EVTADOR.Windows.Forms
{
	/// <summary>
	/// General Form positioning tools, including default location and saved
	/// own form location for a given application
	/// </summary>
	public class FormPos
	{
		#region Private Members
		private Form m_form = null;
		private string m_settingsFile = null;
		#endregion

		#region Construction
		/// <summary>
		/// Neither argument is checked here; the instance methods reject a missing form or an empty
		/// file path when they run.
		/// </summary>
		public FormPos(Form form, string settingsFile) : this()
		{
			this.m_form = form;
			this.m_settingsFile = settingsFile;
		}
		
		
		public FormPos()
		{
			const string DEFAULT_FILE_NAME = "formpos.xml";
			this.m_form = null;
			// UserAppDataPath is per user and per application version, so each version keeps its
			// own positions.
			this.m_settingsFile = Path.Combine(Application.UserAppDataPath, DEFAULT_FILE_NAME);
		}

		public FormPos(Form form) : this()
		{
			this.m_form = form;
		}
		#endregion
	
		#region Static Methods
		/// <summary>
		/// Besides placing the form, this also resizes it to half the primary working area.
		/// </summary>
		public static void CenterForm(Form form)
		{
			if(form == null){throw new Exception("Form Reference Required");}

			int w = Screen.PrimaryScreen.WorkingArea.Width; 
			int h = Screen.PrimaryScreen.WorkingArea.Height; 

			//Center form in primary screen and set bounds;
			form.SetDesktopBounds((w/2)-((w/2)/2), 
				(h/2)-((h/2)/2), w/2, h/2);
		}

		/// <summary>
		/// With positionOnly the size is kept. For example, in a 1920x1040 working area a 400x300
		/// form moves to (760, 370).
		/// </summary>
		public void CenterForm(bool positionOnly)
		{
			if(m_form == null){throw new Exception("Form Reference Required");}

			int w = Screen.PrimaryScreen.WorkingArea.Width; 
			int h = Screen.PrimaryScreen.WorkingArea.Height; 

			if(positionOnly)
			{
				//Center form in primary screen and set bounds;
				m_form.Location = new System.Drawing.Point((w/2)-(m_form.Width/2), 
					(h/2)-(m_form.Height/2));
			}
			else
			{
				this.CenterForm();
			}
		}

		public void CenterForm()
		{
			if(m_form == null){throw new Exception("Form Reference Required");}

			int w = Screen.PrimaryScreen.WorkingArea.Width; 
			int h = Screen.PrimaryScreen.WorkingArea.Height; 

			//Center form in primary screen and set bounds;
			m_form.SetDesktopBounds((w/2)-((w/2)/2), 
				(h/2)-((h/2)/2), w/2, h/2);


		}
		/// <summary>
		/// With positionOnly the size is kept; otherwise this resizes as CenterForm(Form) does.
		/// </summary>
		public static void CenterForm(Form form, bool positionOnly)
		{
			if(form == null){throw new Exception("Form Reference Required");}

			int w = Screen.PrimaryScreen.WorkingArea.Width; 
			int h = Screen.PrimaryScreen.WorkingArea.Height; 

			if(positionOnly)
			{
				//Center form in primary screen and set bounds;
				form.Location = new System.Drawing.Point((w/2)-(form.Width/2), 
					(h/2)-(form.Height/2));
			}
			else
			{
				CenterForm(form);
			}
		}

		public static bool RestoreForm(Form form)
		{
			// Same default file that SaveForm(Form) writes to.
			string path = Path.Combine(
				Application.UserAppDataPath, 
				"formpos.xml");
			return RestoreForm(form, path);
		}


		public static bool RestoreForm(Form form, string settingsFile)
		{
			if(form == null){throw new Exception("Form Reference Required");}
			if(settingsFile.Length == 0){throw new Exception("SettingsFile required");}

			XmlSettings settings = new XmlSettings("", settingsFile);

			int top,left,width,height;
			bool restored;
			//check the value of "not found value to determin if it exists
			//see XmlSettings::GetSetting(string, stringm string) for details
			if(settings.GetSetting("FormPos", form.Name + ".Top", "!") != "!")
			{
				// "!" only tests whether a Top key exists. Once it does, a missing Left, Width or
				// Height falls back to 50, 50 or the form's current size.
				try
				{ 
					top = Convert.ToInt32(settings.GetSetting("FormPos", 
						form.Name + ".Top", 50.ToString(CultureInfo.InvariantCulture)), 10);
					left = Convert.ToInt32(settings.GetSetting("FormPos", 
						form.Name + ".Left", 50.ToString(CultureInfo.InvariantCulture)), 10);
					width = Convert.ToInt32(settings.GetSetting("FormPos", 
						form.Name + ".Width", form.Width.ToString(CultureInfo.InvariantCulture)), 10);
					height = Convert.ToInt32(settings.GetSetting("FormPos", 
						form.Name + ".Height", form.Height.ToString(CultureInfo.InvariantCulture)), 10);

					// The Top key holds X and the Left key holds Y, matching what SaveForm writes.
					// Change both sides together or the round trip breaks.
					form.Location = new System.Drawing.Point(top,left);
					// Size is restored only for forms with a maximize box, and as client size,
					// because SaveForm stores ClientSize.
					if(form.MaximizeBox){form.ClientSize = new System.Drawing.Size(width,height);}
				
					restored = true;
				}
				catch
				{
					// Any parse or setter failure returns false so that callers can fall back, for
					// example to centering.
					restored = false;
				}
			}
			else
			{
				return false;
			}
			return restored;
		}

		/// <summary>
		/// Same steps as the static overload, using this object's form and file.
		/// </summary>
		public bool RestoreForm()
		{
			if(m_form == null){throw new Exception("Form Reference Required");}
			if(m_settingsFile.Length == 0){throw new Exception("SettingsFile required");}

			XmlSettings settings = new XmlSettings("", m_settingsFile);

			int top, left, width, height;
			bool restored;
			//check the value of "not found value to determin if it exists
			//see XmlSettings::GetSetting(string, stringm string) for details
			if(settings.GetSetting("FormPos", m_form.Name + ".Top", "!") != "!")
			{
				try
				{ 
					top = Convert.ToInt32(settings.GetSetting("FormPos", 
						m_form.Name + ".Top", 50.ToString(CultureInfo.InvariantCulture)), 10);
					left = Convert.ToInt32(settings.GetSetting("FormPos", 
						m_form.Name + ".Left", 50.ToString(CultureInfo.InvariantCulture)), 10);
					width = Convert.ToInt32(settings.GetSetting("FormPos", 
						m_form.Name + ".Width", m_form.Width.ToString(CultureInfo.InvariantCulture)), 10);
					height = Convert.ToInt32(settings.GetSetting("FormPos", 
						m_form.Name + ".Height", m_form.Height.ToString(CultureInfo.InvariantCulture)), 10);

					m_form.Location = new System.Drawing.Point(top, left);
					if(m_form.MaximizeBox){m_form.ClientSize = new System.Drawing.Size(width,height);}
					restored = true;
				}
				catch
				{
					restored = false;
				}
			}
			else
			{
				return false;
			}
			return restored;
		}
		public bool RestoreForm(bool useDefault)
		{
			if(m_form == null){throw new Exception("Form Reference Required");}
			if(m_settingsFile.Length == 0){throw new Exception("SettingsFile required");}

			XmlSettings settings = new XmlSettings("", m_settingsFile);

			int top, left, width, height;
			bool restored;
			//check the value of "not found value to determin if it exists
			//see XmlSettings::GetSetting(string, stringm string) for details
			if(settings.GetSetting("FormPos", m_form.Name + ".Top", "!") != "!" | useDefault)
			{
				// When useDefault is set, a form with no saved entry is still restored, which
				// moves it to (50, 50).
				try
				{ 
					top = Convert.ToInt32(settings.GetSetting("FormPos", 
						m_form.Name + ".Top", 50.ToString(CultureInfo.InvariantCulture)), 10);
					left = Convert.ToInt32(settings.GetSetting("FormPos", 
						m_form.Name + ".Left", 50.ToString(CultureInfo.InvariantCulture)), 10);
					width = Convert.ToInt32(settings.GetSetting("FormPos", 
						m_form.Name + ".Width", m_form.Width.ToString(CultureInfo.InvariantCulture)), 10);
					height = Convert.ToInt32(settings.GetSetting("FormPos", 
						m_form.Name + ".Height", m_form.Height.ToString(CultureInfo.InvariantCulture)), 10);

					m_form.Location = new System.Drawing.Point(top, left);
					if(m_form.MaximizeBox){m_form.ClientSize = new System.Drawing.Size(width,height);}
					restored = true;
				}
				catch
				{
					restored = false;
				}
			}
			else
			{
				return false;
			}
			return restored;
		}

		public static void SaveForm(Form form)
		{
			string path = Path.Combine(
				Application.UserAppDataPath, 
				"formpos.xml");

			SaveForm(form, path);
		}

		public void SaveForm()
		{
			if(m_form == null){throw new Exception("Form Reference Required");}
			if(m_settingsFile.Length == 0){throw new Exception("SettingsFile required");}
			
			//if the form's window state is minimized, do not try saving it.
			if(m_form.WindowState != FormWindowState.Minimized)
			{
				// Keys are the form's Name plus .Top, .Left, .Width and .Height under FormPos, so
				// forms sharing a Name overwrite each other's entry.
				XmlSettings settings = new XmlSettings("", m_settingsFile);
				settings.SaveSetting("FormPos", 
					m_form.Name + ".Top", 
					m_form.Location.X.ToString(CultureInfo.InvariantCulture));

				settings.SaveSetting("FormPos", 
					m_form.Name + ".Left", 
					m_form.Location.Y.ToString(CultureInfo.InvariantCulture));

				// A maximized form is saved with its maximized location and client size.
				settings.SaveSetting("FormPos", 
					m_form.Name + ".Width", 
					m_form.ClientSize.Width.ToString(CultureInfo.InvariantCulture));

				settings.SaveSetting("FormPos", 
					m_form.Name + ".Height", 
					m_form.ClientSize.Height.ToString(CultureInfo.InvariantCulture));


			}
		}


		public static void SaveForm(Form form, string settingsFile)
		{
			if(form == null){throw new Exception("Form Reference Required");}
			if(settingsFile.Length == 0){throw new Exception("SettingsFile required");}
			
			//if the form's window state is minimized, do not try saving it.
			if(form.WindowState != FormWindowState.Minimized)
			{
				XmlSettings settings = new XmlSettings("", settingsFile);
				settings.SaveSetting("FormPos", 
					form.Name + ".Top", 
					form.Location.X.ToString(CultureInfo.InvariantCulture));

				settings.SaveSetting("FormPos", 
					form.Name + ".Left", 
					form.Location.Y.ToString(CultureInfo.InvariantCulture));

				settings.SaveSetting("FormPos", 
					form.Name + ".Width", 
					form.ClientSize.Width.ToString(CultureInfo.InvariantCulture));

				settings.SaveSetting("FormPos", 
					form.Name + ".Height", 
					form.ClientSize.Height.ToString(CultureInfo.InvariantCulture));


			}
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The window this FormPos object is associated with
		/// </summary>
		/// <remarks>
		/// Use this in place of the form reference a form described static methods
		/// implement. Setting this property is the same as creating a new instance of FormPos
		/// and passing it a form reference, then saving it, which means you can use this object
		/// to handle multiple forms.
		/// 
		/// It is important to note that setting this property will only change the 
		/// form that this object will save and restore, it will not re-read the settings
		/// file.  If you need that functionality, then a new instance of a FormPos object is 
		/// recommended
		/// </remarks>
		public Form Form
		{
			get{return this.m_form;}
			// Changing the form leaves SettingsFile as it is.
			set{this.m_form = value;}
		}

		/// <summary>
		/// the location of the XML file FormPos uses to store and read Form state
		/// </summary>
		/// <remarks>
		/// The default constructor sets the default file path to a file named 
		/// "formpos.xml" located in the application's user data path. That path
		/// is generally C:\Documents and Settings\{user_name}\Application Data\{companyName}\{applicationName}{version}.
		/// It will be created if it doesn't exist.  This is the exact same default
		/// that the static methods use
		/// </remarks>
		public string SettingsFile
		{
			get{return this.m_settingsFile;}
			set{this.m_settingsFile = value;}
		}

		#endregion
	}
}
