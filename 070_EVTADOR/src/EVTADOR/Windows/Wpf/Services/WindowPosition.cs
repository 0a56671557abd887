/*
 * Saves and restores a WPF window's Top, Left, Width and Height in an XML settings file under the
 * "FormPos" section, keyed by the window's Name or, when that is empty, its type name. It can also
 * center a window in the screen work area. Static methods take the window and file explicitly,
 * defaulting to windowpos.xml in the Windows Forms user application data folder. Instance methods
 * forward the Window and SettingsFile held by the object. Values are written and parsed with the
 * invariant culture, so a file reads back the same under any locale.
 */
using System;
using System.Windows;
using System.IO;
using EVTADOR.Settings;
using System.Globalization;

namespace EVTADOR.Windows.Wpf.Services
{
    /// <summary>
    /// WindowPosition
    /// </summary>
    public class WindowPosition
    {
        private const string DEFAULT_FILE_NAME = "windowpos.xml";

        /// <summary>
        /// Target file for the instance methods; set to the default path by the parameterless
        /// constructor unless replaced.
        /// </summary>
        private string _settingsFile;
        private Window _window;

        /// <summary>
        /// Chains to the parameterless constructor first, which sets the default path, and then
        /// overrides that path with settingsFile.
        /// </summary>
        public WindowPosition(Window window, String settingsFile) : this()
        {
            this._window = window;
            this._settingsFile = settingsFile;
        }

        /// <summary>
        /// Keeps the default settings path set by the chained constructor and stores only the
        /// window.
        /// </summary>
        public WindowPosition(Window form)
            : this()
        {
            this._window = form;
        }

        public WindowPosition()
        {
            this._window = null;
            this._settingsFile = Path.Combine(System.Windows.Forms.Application.UserAppDataPath, DEFAULT_FILE_NAME);
        }


        /// <summary>
        /// The CenterForm method.
        /// </summary>
        /// <param name="window">Window</param>
        public static void CenterForm(Window window)
        {
            if (window == null)
            {
                throw new ArgumentNullException("form", "form is null.");
            }

            // Example: a work area 1040 high starting at 0 and a window 600 high give Top = (1040
            // - 600) / 2 + 0 = 220. Adding WorkArea.Top and WorkArea.Left keeps the result correct
            // when the work area does not start at zero.
            window.Top = (SystemParameters.WorkArea.Height - window.Height) / 2 + SystemParameters.WorkArea.Top;
            window.Left = (SystemParameters.WorkArea.Width - window.Width) / 2 + SystemParameters.WorkArea.Left;
        }

        /// <summary>
        /// The CenterForm method.
        /// </summary>
        public void CenterForm()
        {
            // Throws ArgumentNullException if no Window has been assigned.
            CenterForm(_window);
        }


        /// <summary>
        /// The RestoreForm method.
        /// </summary>
        /// <returns>bool</returns>
        public bool RestoreForm()
        {
            return RestoreForm(_window, _settingsFile);
        }

        /// <summary>
        /// The RestoreForm method.
        /// </summary>
        /// <param name="form">Window</param>
        /// <returns>Boolean</returns>
        public static bool RestoreForm(Window form)
        {
            string settingsFile = Path.Combine(System.Windows.Forms.Application.UserAppDataPath, DEFAULT_FILE_NAME);
            return RestoreForm(form, settingsFile);
        }

        /// <summary>
        /// The RestoreForm method.
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="settingsFile">string</param>
        /// <returns>Boolean</returns>
        public static bool RestoreForm(Window window, string settingsFile)
        {
            if (window == null)
            {
                throw new ArgumentNullException("form", "form is null.");
            }

            if (String.IsNullOrEmpty(settingsFile))
            {
                throw new ArgumentException("settingsFile is null or empty.", "settingsFile");
            }

            var xmlSettings = new XmlSettings("", settingsFile);

            // Because the key falls back to the type name, two unnamed windows of the same type
            // share one set of keys.
            var name = window.Name;
            if (String.IsNullOrEmpty(name))
            {
                name = window.GetType().Name;
            }

            // "!" is a sentinel default: the window counts as saved only when a Top entry exists.
            // Otherwise the method returns false and changes nothing.
            if (xmlSettings.GetSetting("FormPos", name + ".Top", "!") != "!")
            {
                try
                {
                    // A missing Top or Left falls back to 50, and a missing Width or Height falls
                    // back to the window's current size, so a partial entry still restores.
                    double windowTop = Convert.ToDouble(xmlSettings.GetSetting("FormPos", name + ".Top", 50.ToString(CultureInfo.InvariantCulture)),
                                                   CultureInfo.InvariantCulture);

                    double windowLeft = Convert.ToDouble(xmlSettings.GetSetting("FormPos", name + ".Left", 50.ToString(CultureInfo.InvariantCulture)),
                                                   CultureInfo.InvariantCulture);

                    double windowWidth = Convert.ToDouble(xmlSettings.GetSetting("FormPos", name + ".Width", window.Width.ToString(CultureInfo.InvariantCulture)),
                                                   CultureInfo.InvariantCulture);

                    double windowHeight = Convert.ToDouble(xmlSettings.GetSetting("FormPos", name + ".Height", window.Height.ToString(CultureInfo.InvariantCulture)),
                                                   CultureInfo.InvariantCulture);

                    // All four values are parsed before any is assigned, so a malformed value
                    // leaves the window untouched.
                    window.Top = windowTop;
                    window.Left = windowLeft;
                    window.Width = windowWidth;
                    window.Height = windowHeight;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The SaveForm method.
        /// </summary>
        /// <param name="window">The window</param>
        /// <param name="settingsFile">string</param>
        public static void SaveForm(Window window, string settingsFile)
        {
            if (window == null)
            {
                throw new ArgumentNullException("form", "form is null.");
            }

            if (String.IsNullOrEmpty(settingsFile))
            {
                throw new ArgumentException("settingsFile is null or empty.", "settingsFile");
            }

            var name = window.Name;
            if (String.IsNullOrEmpty(name))
            {
                name = window.GetType().Name;
            }

            // A minimized window is not written, so the last position saved while it was normal or
            // maximized stays in the file.
            if (window.WindowState != WindowState.Minimized)
            {
                // Each value is saved separately under FormPos with a key built from the name, for
                // example "MainWindow.Top".
                var xmlSettings = new XmlSettings("", settingsFile);
                xmlSettings.SaveSetting("FormPos", name + ".Top", window.Top.ToString(CultureInfo.InvariantCulture));
                xmlSettings.SaveSetting("FormPos", name + ".Left", window.Left.ToString(CultureInfo.InvariantCulture));
                xmlSettings.SaveSetting("FormPos", name + ".Width", window.Width.ToString(CultureInfo.InvariantCulture));
                xmlSettings.SaveSetting("FormPos", name + ".Height", window.Height.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// The SaveForm method.
        /// </summary>
        /// <param name="form">The window</param>
        public static void SaveForm(Window form)
        {
            // Uses the same default path as the parameterless constructor and RestoreForm(Window),
            // so these static overloads read and write one shared file.
            string settingsFile = Path.Combine(System.Windows.Forms.Application.UserAppDataPath, DEFAULT_FILE_NAME);
            SaveForm(form, settingsFile);
        }

        /// <summary>
        /// The SaveForm method.
        /// </summary>
        public void SaveForm()
        {
            // Throws if Window is null or if SettingsFile is null or empty, the same checks the
            // static overload makes.
            SaveForm(_window, _settingsFile);
        }

        /// <summary>
        /// Window property
        /// </summary>
        public Window Window {
            get { return _window; }
            set { _window = value; }
        }

        /// <summary>
        /// SettingsFile property
        /// </summary>
        public String SettingsFile {
            get { return _settingsFile; }
            set { _settingsFile = value; }
        }

    }
}
