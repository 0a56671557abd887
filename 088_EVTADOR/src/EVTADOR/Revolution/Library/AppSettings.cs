/*
 * Holds every option as a string in a per-instance dictionary, filled from the settings file by
 * Load. s_defaults supplies both the keys and the fallback for any key missing from the file. The
 * typed properties read and write that dictionary through the Get and Set helpers, which parse
 * with the invariant culture and fall back to the default when the stored text does not parse.
 * Setting a property changes only this instance. Nothing reaches the file or other instances until
 * SaveSettings writes this instance's values, reloads every instance still alive and raises their
 * SettingsChanged. Instances are tracked by weak references, so one that nothing holds drops out,
 * and Dispose removes one at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// The program's options: the communications link, download behaviour, views, the monitor and
    /// ticket editor colours, printing and mail. Each Create() reads the settings file
    /// (AppSettings.xml in the user's application data folder); SaveSettings writes it and every
    /// live instance then reloads and raises SettingsChanged, so screens holding their own
    /// instance follow a change made elsewhere.
    /// </summary>
    public class AppSettings : IDisposable
    {
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The same section name goes to the XMLSettings constructor and to each get and save call.
        /// </summary>
        private const string SECTION = "AppSettings";
        private const string SETTINGS_FILE = "AppSettings.xml";

        /// <summary>The live instances, told about every save.</summary>
        private static readonly List<WeakReference> s_instances = new List<WeakReference>();
        /// <summary>Values kept for the session only, shared by all instances.</summary>
        private static readonly Dictionary<string, object> s_transientSettings = new Dictionary<string, object>();

        /// <summary>Every setting with its default, in the order written to the file.</summary>
        private static readonly Dictionary<string, string> s_defaults = new Dictionary<string, string>
        {
            { "CommunicationsType", CommunicationsTypesEnum.RS232.ToString() },
            { "CommPort", "1" },
            { "CommPortSettings", "9600,N,8,1" },
            { "AutoDetectCommunications", "False" },
            { "LogCommunications", "False" },
            { "LastTCPAddress", "" },
            { "LastTCPPort", "10001" },
            { "DownloadErrHandling", DownloadErrorHandling.Log.ToString() },
            { "AudibleDownloadNotification", "True" },
            { "ShowFirmwareSupportedDialog", "True" },
            { "ViewToolbar", "True" },
            { "ViewStatusbar", "True" },
            { "MainFormPosition", "True" },
            { "MonitorBackColor", AllowedColorsEnum.Black.ToString() },
            { "MonitorForeColor", AllowedColorsEnum.White.ToString() },
            { "TileBackgrounds", "True" },
            { "TileImageIndex", "0" },
            { "TicketBackColorVal", Color.White.ToArgb().ToString(CultureInfo.InvariantCulture) },
            { "TicketFieldColorVal", Color.LightYellow.ToArgb().ToString(CultureInfo.InvariantCulture) },
            { "TicketFieldTextColorVal", Color.Black.ToArgb().ToString(CultureInfo.InvariantCulture) },
            { "TicketGridColorVal", Color.LightGray.ToArgb().ToString(CultureInfo.InvariantCulture) },
            { "TicketTextColorVal", Color.Black.ToArgb().ToString(CultureInfo.InvariantCulture) },
            { "PrintOffSetpoints", "False" },
            { "BodyFontName", "Courier New" },
            { "BodyFontSize", "9" },
            { "HeaderFontName", "Arial" },
            { "HeaderFontSize", "10" },
            { "LeftPrintMargin", "100" },
            { "RightPrintMargin", "100" },
            { "TopPrintMargin", "100" },
            { "BottomPrintMargin", "100" },
            { "LandscapePrinting", "False" },
            { "PrintFullHeader", "True" },
            { "IncludePageFooter", "True" },
            { "CustomHeaderOne", "" },
            { "CustomHeaderTwo", "" },
            { "CustomHeaderThree", "" },
            { "HostName", "" },
            { "DefaultFromAddress", "" },
        };

        /// <summary>
        /// This instance's copy of every setting as text, keyed as in s_defaults. Reads, writes,
        /// Load and SaveSettings all lock on it, so a reload never runs at the same time as another
        /// access from another thread.
        /// </summary>
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();
        /// <summary>
        /// The entry registered in s_instances, kept so Dispose can remove exactly this one.
        /// List.Remove compares WeakReference objects by reference, not by their targets.
        /// </summary>
        private WeakReference m_self;

        public delegate void SettingsChangedEventHandler(object sender, EventArgs e);

        /// <summary>Raised on every live instance after any instance saved the settings.</summary>
        public event SettingsChangedEventHandler SettingsChanged;

        /// <summary>
        /// Colours of the monitor terminal, in console order (0 black … 15 white). The two monitor
        /// forms name them differently; names with the same number are the same colour.
        /// </summary>
        public enum AllowedColorsEnum
        {
            Black = 0, Blue = 1, Green = 2, Cyan = 3, Red = 4, Magenta = 5, Brown = 6,
            /// <summary>
            /// Names that share a number are one value. Enum.ToString returns just one of them, so
            /// a colour set as DarkWhite may be written to the file as LightGray or the other way
            /// round; both read back as 7.
            /// </summary>
            LightGray = 7, DarkWhite = 7,
            DarkGray = 8, Gray = 8,
            LightBlue = 9, DarkBlue = 9,
            LightGreen = 10, DarkGreen = 10,
            LightCyan = 11, DarkCyan = 11,
            LightRed = 12, DarkRed = 12,
            LightMegenta = 13, DarkMagenta = 13,
            Yellow = 14, DarkYellow = 14,
            White = 15
        }

        private AppSettings()
        {
            // Load runs before the instance is registered, so a save through another instance
            // cannot reach one whose values have not yet been read.
            Load();
            m_self = new WeakReference(this);
            lock (s_instances)
                s_instances.Add(m_self);
        }

        /// <summary>Reads the current settings.</summary>
        public static AppSettings Create()
        {
            // Each call makes a new instance that reads the file again and stays in s_instances
            // until it is disposed or garbage collected.
            return new AppSettings();
        }

        /// <summary>The settings file: AppSettings.xml in the user's application data folder.</summary>
        public static string SettingsFile
        {
            // Application.LocalUserAppDataPath includes the application's company, product and
            // version folders, so each version of the program reads its own file.
            get { return Path.Combine(Application.LocalUserAppDataPath, SETTINGS_FILE); }
        }

        private void Load()
        {
            // Each key in s_defaults is looked up with its default as the fallback, so after Load
            // the dictionary holds exactly those keys. Every property's GetString lookup therefore
            // finds its key.
            var xmlSettings = new XMLSettings(SECTION, SettingsFile);
            lock (m_values)
            {
                m_values.Clear();
                foreach (KeyValuePair<string, string> setting in s_defaults)
                    m_values[setting.Key] = xmlSettings.GetSettingStr(SECTION, setting.Key, setting.Value);
            }
        }

        /// <summary>
        /// Writes every setting to the file, then has each live instance (this one too) reload it
        /// and raise SettingsChanged.
        /// </summary>
        public void SaveSettings()
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveSettings");
            try
            {
                var xmlSettings = new XMLSettings(SECTION, SettingsFile);
                lock (m_values)
                {
                    // Every key is written, including those still at their default, so the file
                    // ends up holding the whole set.
                    foreach (KeyValuePair<string, string> setting in m_values)
                        xmlSettings.SaveSettingStr(SECTION, setting.Key, setting.Value);
                }

                // Live instances are gathered under the lock and handled after it is released. A
                // SettingsChanged handler can then create or dispose instances, both of which
                // change s_instances, without altering the list while it is being walked.
                List<AppSettings> live = new List<AppSettings>();
                lock (s_instances)
                {
                    // Entries whose instance has been collected are pruned here. This and Dispose
                    // are the only places the list shrinks.
                    s_instances.RemoveAll(r => !r.IsAlive);
                    foreach (WeakReference reference in s_instances)
                    {
                        AppSettings settings = reference.Target as AppSettings;
                        if (settings != null)
                            live.Add(settings);
                    }
                }
                foreach (AppSettings settings in live)
                {
                    // Each instance, this one included, rereads the file instead of copying these
                    // values. Changes made through another instance and not yet saved are replaced
                    // by what was just written.
                    settings.Load();
                    // The event's sender is the instance being notified, not the one that saved.
                    settings.SettingsChanged?.Invoke(settings, EventArgs.Empty);
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveSettings");
            }
        }

        /// <summary>Stops this instance from following later saves.</summary>
        public void Dispose()
        {
            lock (s_instances)
                s_instances.Remove(m_self);
            // Clearing the event drops every subscriber, so this instance stops referencing them.
            SettingsChanged = null;
        }

        #region Value access

        private string GetString(string key)
        {
            lock (m_values)
                return m_values[key];
        }

        private void SetString(string key, string value)
        {
            lock (m_values)
                m_values[key] = value ?? string.Empty;
        }

        private bool GetBool(string key)
        {
            bool value;
            // Text that does not parse falls back to the default, not to false. A stored "yes" for
            // ViewToolbar reads as True from s_defaults; "true" in any case parses normally.
            return bool.TryParse(GetString(key), out value) ? value : bool.Parse(s_defaults[key]);
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", the same forms s_defaults uses.
        /// </summary>
        private void SetBool(string key, bool value) { SetString(key, value.ToString()); }

        private int GetInt(string key)
        {
            int value;
            // Both directions use the invariant culture, so the file reads the same under any user
            // locale. A stored value outside the int range fails TryParse and gives the default.
            return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                ? value : int.Parse(s_defaults[key], CultureInfo.InvariantCulture);
        }

        private void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        private float GetFloat(string key)
        {
            float value;
            // NumberStyles.Float accepts a sign, a decimal point and an exponent, so "9" and "9.5"
            // both parse. "9,5" has no decimal point under the invariant culture and gives the
            // default 9 for BodyFontSize.
            return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                ? value : float.Parse(s_defaults[key], CultureInfo.InvariantCulture);
        }

        private void SetFloat(string key, float value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        /// <summary>An enum stored by name (or number); an unknown text gives the default.</summary>
        private T GetEnum<T>(string key) where T : struct
        {
            T value;
            // This Enum.TryParse overload matches names case-sensitively and also accepts a
            // number. A number parses even when no member has it, so "99" reads as that value
            // rather than the default.
            return Enum.TryParse(GetString(key), out value) ? value : (T)Enum.Parse(typeof(T), s_defaults[key]);
        }

        /// <summary>
        /// ToString writes the member name, or the number when the value has no name.
        /// </summary>
        private void SetEnum<T>(string key, T value) where T : struct { SetString(key, value.ToString()); }

        #endregion

        #region Communications

        public CommunicationsTypesEnum CommunicationsType
        {
            get { return GetEnum<CommunicationsTypesEnum>("CommunicationsType"); }
            set { SetEnum("CommunicationsType", value); }
        }

        /// <summary>Serial port: a number (COMn) or a device name or path.</summary>
        public string CommPort { get { return GetString("CommPort"); } set { SetString("CommPort", value); } }

        /// <summary>Serial settings, "baud,parity,data bits,stop bits".</summary>
        public string CommPortSettings { get { return GetString("CommPortSettings"); } set { SetString("CommPortSettings", value); } }

        public bool AutoDetectCommunications { get { return GetBool("AutoDetectCommunications"); } set { SetBool("AutoDetectCommunications", value); } }

        /// <summary>Write the traffic to commlog.txt in the program's data folder.</summary>
        public bool LogCommunications { get { return GetBool("LogCommunications"); } set { SetBool("LogCommunications", value); } }

        /// <summary>Host and port of the network link.</summary>
        public string LastTCPAddress { get { return GetString("LastTCPAddress"); } set { SetString("LastTCPAddress", value); } }
        /// <summary>
        /// The port is kept as text and is not parsed here.
        /// </summary>
        public string LastTCPPort { get { return GetString("LastTCPPort"); } set { SetString("LastTCPPort", value); } }

        #endregion

        #region Download and connect

        public DownloadErrorHandling DownloadErrHandling
        {
            get { return GetEnum<DownloadErrorHandling>("DownloadErrHandling"); }
            set { SetEnum("DownloadErrHandling", value); }
        }

        public bool AudibleDownloadNotification { get { return GetBool("AudibleDownloadNotification"); } set { SetBool("AudibleDownloadNotification", value); } }
        public bool ShowFirmwareSupportedDialog { get { return GetBool("ShowFirmwareSupportedDialog"); } set { SetBool("ShowFirmwareSupportedDialog", value); } }

        /// <summary>Values kept for this session only (not saved), shared by every instance.</summary>
        public Dictionary<string, object> TransientSettings { get { return s_transientSettings; } }

        #endregion

        #region Views and colours

        public bool ViewToolbar { get { return GetBool("ViewToolbar"); } set { SetBool("ViewToolbar", value); } }
        public bool ViewStatusbar { get { return GetBool("ViewStatusbar"); } set { SetBool("ViewStatusbar", value); } }

        /// <summary>Restore the main window where it was last closed.</summary>
        public bool MainFormPosition { get { return GetBool("MainFormPosition"); } set { SetBool("MainFormPosition", value); } }

        public AllowedColorsEnum MonitorBackColor
        {
            get { return GetEnum<AllowedColorsEnum>("MonitorBackColor"); }
            set { SetEnum("MonitorBackColor", value); }
        }

        public AllowedColorsEnum MonitorForeColor
        {
            get { return GetEnum<AllowedColorsEnum>("MonitorForeColor"); }
            set { SetEnum("MonitorForeColor", value); }
        }

        /// <summary>Screen titles (TileLabel) paint a tiled background, chosen by TileImageIndex.</summary>
        public bool TileBackgrounds { get { return GetBool("TileBackgrounds"); } set { SetBool("TileBackgrounds", value); } }
        /// <summary>
        /// Read through GetInt, so text that is not a number falls back to index 0. The index is
        /// not compared with anything here.
        /// </summary>
        public int TileImageIndex { get { return GetInt("TileImageIndex"); } set { SetInt("TileImageIndex", value); } }

        /// <summary>Ticket editor colours, as ARGB values.</summary>
        public int TicketBackColorVal { get { return GetInt("TicketBackColorVal"); } set { SetInt("TicketBackColorVal", value); } }
        /// <summary>
        /// Each colour is stored as the signed int from Color.ToArgb, which Color.FromArgb turns
        /// back into the colour.
        /// </summary>
        public int TicketFieldColorVal { get { return GetInt("TicketFieldColorVal"); } set { SetInt("TicketFieldColorVal", value); } }
        public int TicketFieldTextColorVal { get { return GetInt("TicketFieldTextColorVal"); } set { SetInt("TicketFieldTextColorVal", value); } }
        public int TicketGridColorVal { get { return GetInt("TicketGridColorVal"); } set { SetInt("TicketGridColorVal", value); } }
        public int TicketTextColorVal { get { return GetInt("TicketTextColorVal"); } set { SetInt("TicketTextColorVal", value); } }

        #endregion

        #region Printing

        /// <summary>Print setpoints whose kind is OFF too.</summary>
        public bool PrintOffSetpoints { get { return GetBool("PrintOffSetpoints"); } set { SetBool("PrintOffSetpoints", value); } }

        public string BodyFontName { get { return GetString("BodyFontName"); } set { SetString("BodyFontName", value); } }
        /// <summary>
        /// Read with GetFloat, so a size is stored with a point as the decimal separator whatever
        /// the locale.
        /// </summary>
        public float BodyFontSize { get { return GetFloat("BodyFontSize"); } set { SetFloat("BodyFontSize", value); } }
        public string HeaderFontName { get { return GetString("HeaderFontName"); } set { SetString("HeaderFontName", value); } }
        public float HeaderFontSize { get { return GetFloat("HeaderFontSize"); } set { SetFloat("HeaderFontSize", value); } }

        /// <summary>Page margins in hundredths of an inch.</summary>
        public int LeftPrintMargin { get { return GetInt("LeftPrintMargin"); } set { SetInt("LeftPrintMargin", value); } }
        public int RightPrintMargin { get { return GetInt("RightPrintMargin"); } set { SetInt("RightPrintMargin", value); } }
        public int TopPrintMargin { get { return GetInt("TopPrintMargin"); } set { SetInt("TopPrintMargin", value); } }
        public int BottomPrintMargin { get { return GetInt("BottomPrintMargin"); } set { SetInt("BottomPrintMargin", value); } }

        public bool LandscapePrinting { get { return GetBool("LandscapePrinting"); } set { SetBool("LandscapePrinting", value); } }
        public bool PrintFullHeader { get { return GetBool("PrintFullHeader"); } set { SetBool("PrintFullHeader", value); } }
        public bool IncludePageFooter { get { return GetBool("IncludePageFooter"); } set { SetBool("IncludePageFooter", value); } }
        /// <summary>
        /// The three custom headers are empty by default.
        /// </summary>
        public string CustomHeaderOne { get { return GetString("CustomHeaderOne"); } set { SetString("CustomHeaderOne", value); } }
        public string CustomHeaderTwo { get { return GetString("CustomHeaderTwo"); } set { SetString("CustomHeaderTwo", value); } }
        public string CustomHeaderThree { get { return GetString("CustomHeaderThree"); } set { SetString("CustomHeaderThree", value); } }

        #endregion

        #region Mail

        /// <summary>SMTP host the mail form sends through, and its default sender.</summary>
        public string HostName { get { return GetString("HostName"); } set { SetString("HostName", value); } }
        public string DefaultFromAddress { get { return GetString("DefaultFromAddress"); } set { SetString("DefaultFromAddress", value); } }

        #endregion
    }
}
