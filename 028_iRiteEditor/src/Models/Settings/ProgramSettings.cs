/*
 * Holds the editor's theme, font, margin, communication, pane and recent-list settings as
 * properties stored through the base class's GetValue/SetValue calls, with defaults taken from the
 * constants below. The constructor fills every property with defaults; LoadSettings then reads
 * each value from IPersistSettings by section and key, passing the current default as the
 * fallback, and parses it back into its type. SaveSettings writes the same keys in the same string
 * forms, so the two methods must stay in step. The recent files and folders are saved only by
 * SaveRecentFiles and SaveRecentFolders into numbered slots, and SaveUISettings writes just the
 * pane flags. Each load and save method catches exceptions, logs them and returns false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO.Ports;
using System.Net;
using Communications;
using Infragistics.Documents;
using Microsoft.Practices.ObjectBuilder2;
using EVTADOR.Data.Entities.Base;
using EVTADOR.Settings;
using System.Windows.Media;
using System.ComponentModel.DataAnnotations;
using EnumerableExtensions = Microsoft.Practices.ObjectBuilder2.EnumerableExtensions;
using log4net;

namespace iRiteEditor.Models.Settings {
    /// <summary>
    /// Sealed, so the LoadDefaults call made from the constructor always runs this class's override
    /// and no subclass can see a half-built object.
    /// </summary>
    public sealed class ProgramSettings : SettingsBase, IProgramSettings {

        #region -> Private Constants

        /// <summary>
        /// Section names passed as the first argument of every GetSetting and SaveSetting call;
        /// changing one means values saved under the old name are no longer looked up.
        /// </summary>
        private const string THEME_SECTION = "THEME_SECTION";
        private const string FONT_SECTION = "FONT_SECTION";
        private const string TABS_MARGIN_SECTION = "TABS_MARGIN_SECTION";
        private const string COMMUNICATION_SECTION = "COMMUNICATION_SECTION";
        private const string PANES_SECTION = "PANES_SECTION";
        /// <summary>
        /// The constant's name and its stored value differ; the stored section name is the string
        /// value, and that is what both the save and load of recent folders use.
        /// </summary>
        private const string FIND_IN_FILES_FOLDERS = "RECENT_FOLDERS_SECTION";
        private const string RECENT_FILES = "RECENT_FILES";

        /// <summary>
        /// Default colors are written with Color.FromArgb, whose first argument is alpha, so 0xff
        /// makes them fully opaque; their ToString form is also the fallback text that LoadSettings
        /// passes when a key is absent.
        /// </summary>
        private static readonly Color DEFAULT_EDITOR_BACKGROUND = Color.FromArgb(0xff, 0x0d, 0x1f, 0x36);

        private static readonly FontFamily DEFAULT_FONT = new FontFamily("Consolas");

        private static readonly Color DEFAULT_INDENTIFIER_FOREGROUND = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
        private static readonly Color DEFAULT_INDENTIFIER_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_OPERATOR_FOREGROUND = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
        private static readonly Color DEFAULT_OPERATOR_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_PUNCTUATION_FOREGROUND = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
        private static readonly Color DEFAULT_PUNCTUATION_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_COMMENT_TEXT_FOREGROUND = Color.FromArgb(0xFF, 0x71, 0x8C, 0x39);
        private static readonly Color DEFAULT_COMMENT_TEXT_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_KEYWORD_TEXT_FOREGROUND = Color.FromArgb(0xFF, 0x4B, 0xAC, 0xC6);
        private static readonly Color DEFAULT_KEYWORD_TEXT_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_NUMERIC_TEXT_FOREGROUND = Color.FromArgb(0xFF, 0xEE, 0x82, 0xEE);
        private static readonly Color DEFAULT_NUMERIC_TEXT_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_STRING_TEXT_FOREGROUND = Color.FromArgb(0xFF, 0xAA, 0x3F, 0x3C);
        private static readonly Color DEFAULT_STRING_TEXT_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_BUILTIN_FUNC_TEXT_FOREGROUND = Color.FromArgb(0xFF, 0x80, 0x64, 0xA2);
        private static readonly Color DEFAULT_BUILTIN_FUNC_TEXT_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_BUILTIN_ENUM_TEXT_FOREGROUND = Color.FromArgb(0xFF, 0xB6, 0xB6, 0xB6);
        private static readonly Color DEFAULT_BUILTIN_ENUM_TEXT_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_INCLUDE_TEXT_FOREGROUND = Color.FromArgb(0xFF, 0x8B, 0x00, 0x00);
        private static readonly Color DEFAULT_INCLUDE_TEXT_BACKGROUND = Colors.Transparent;
        private static readonly Color DEFAULT_PLAIN_TEXT_FOREGROUND = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
        private static readonly Color DEFAULT_PLAIN_TEXT_BACKGROUND = Colors.Transparent;

        private static readonly FontFamily DEFAULT_LINE_NUMBER_FONT = new FontFamily("Consolas");
        private static readonly Color DEFAULT_LINE_NUMBERS_BACKGROUND = Color.FromArgb(0xFF, 0x20, 0x2c, 0x4f);
        private static readonly Color DEFAULT_LINE_NUMBERS_FOREGROUND = Color.FromArgb(0xFF, 0xd6, 0xd1, 0xb7);
        private static readonly Color DEFAULT_BOOKMARKS_BACKGROUND = Color.FromArgb(0xFF, 0x1f, 0x49, 0x7d);
        private static readonly IPAddress DEFAULT_SCALE_ONE_IPADDRESS = IPAddress.None;

        private const bool DEFAULT_SHOW_SYNTAX_HIGHLIGHTING = true;
        private const bool DEFAULT_SHOW_ERRORS = false;
        private const int DEFAULT_FONT_SIZE = 12;

        private const int DEFAULT_TAB_SIZE = 2;
        private const bool DEFAULT_SHOW_LINE_NUMBERS = true;

        private const bool DEFAULT_SHOW_BOOKMARKS = true;

        /// <summary>
        /// Serial and network defaults, written to COMMUNICATION_SECTION as strings and parsed back
        /// by LoadSettings with int.Parse or Enum.Parse.
        /// </summary>
        private const int DEFAULT_BAUD_RATE = 115200;
        private const CommunicationMethods DEFAULT_COMM_METHOD = CommunicationMethods.Usb;
        private const int DEFAULT_DATA_BITS = 8;
        private const Parity DEFAULT_PARITY = Parity.None;
        private const string DEFAULT_COMM_PORT = "COM1";
        private const StopBits DEFAULT_STOP_BITS = StopBits.One;
        private const int DEFAULT_TCP_PORT = 10001;

        private const bool DEFAULT_PROJECT_PANE_VISIBILITY = false;
        private const bool DEFAULT_OUTPUT_PANE = true;
        private const bool DEFAULT_RESULTS_PANE = true;
        private const bool DEFAULT_ERROR_LIST_PANE = false;

        #endregion

        #region -> Private Variables

        /// <summary>
        /// Set once in the constructor and never null afterwards; every method uses it for
        /// entry/exit info messages and for error logging.
        /// </summary>
        private readonly ILog m_logger;

        #endregion

        #region -> Constructors

        /// <summary>
        /// Throws ArgumentNullException for a null logger before any other work, because
        /// LoadDefaults below logs through m_logger.
        /// </summary>
        public ProgramSettings(ILog logger, IPersistSettings persistSettings) : base(persistSettings) {
            if (logger == null) throw new ArgumentNullException("logger", "logger is null");
            m_logger = logger;

            // Called last so the logger is already assigned; it also creates the collections and
            // the EditorTextSettings entries that LoadSettings later fills in place.
            LoadDefaults();
        }

        #endregion

        #region -> Public Methods

        /// <summary>
        /// Resets every property to its constant default. Unlike the load and save methods it has
        /// no catch block, so an exception from a setter propagates to the caller after the exit
        /// message is logged.
        /// </summary>
        public override void LoadDefaults() {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering LoadDefaults");

            try {

                EditorBackground = DEFAULT_EDITOR_BACKGROUND;

                ShowSyntaxHighlighting = DEFAULT_SHOW_SYNTAX_HIGHLIGHTING;
                ShowErrors = DEFAULT_SHOW_ERRORS;
                FontFamily = DEFAULT_FONT;
                FontSize = DEFAULT_FONT_SIZE;
                // A fresh list of new entries is assigned on each call, so colors changed on the
                // previous entries are dropped rather than reset.
                EditorTextSettings = DefaultEditorTextSettings();

                TabSize = DEFAULT_TAB_SIZE;
                ShowLineNumbers = DEFAULT_SHOW_LINE_NUMBERS;
                LineNumberFont = DEFAULT_LINE_NUMBER_FONT;
                LineNumbersForeground = DEFAULT_LINE_NUMBERS_FOREGROUND;
                LineNumbersBackground = DEFAULT_LINE_NUMBERS_BACKGROUND;
                ShowBookmarks = DEFAULT_SHOW_BOOKMARKS;
                BookmarksBackground = DEFAULT_BOOKMARKS_BACKGROUND;

                CommMethod = DEFAULT_COMM_METHOD;
                BaudRate = DEFAULT_BAUD_RATE;
                DataBits = DEFAULT_DATA_BITS;
                Parity = DEFAULT_PARITY;
                StopBits = DEFAULT_STOP_BITS;
                CommPort = DEFAULT_COMM_PORT;
                // Stored as text because IpAddress is a string property validated by its regular
                // expression.
                IpAddress = DEFAULT_SCALE_ONE_IPADDRESS.ToString();
                TcpPort = DEFAULT_TCP_PORT;

                ProjectPaneVisibility = DEFAULT_PROJECT_PANE_VISIBILITY;
                OutputPaneVisibility = DEFAULT_OUTPUT_PANE;
                ResultsPaneVisibility = DEFAULT_RESULTS_PANE;
                ErrorListPaneVisibility = DEFAULT_ERROR_LIST_PANE;

                // The only place these collections are created, since their setters are private;
                // LoadSettings appends to the instances made here instead of replacing them.
                RecentFiles = new ObservableCollection<string>();
                FindInFilesRecentFolders = new ObservableCollection<string>();

            } finally {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting LoadDefaults");
            }
        }

        /// <summary>
        /// Writes only the four pane flags under PANES_SECTION, using the same keys and
        /// "True"/"False" strings as SaveSettings. Returns false after logging if any write throws;
        /// writes made before the failure are not undone.
        /// </summary>
        public bool SaveUISettings() {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveSettings");

            try {

                PersistSettings.SaveSetting(PANES_SECTION, "ProjectPaneVisibility", ProjectPaneVisibility.ToString());
                PersistSettings.SaveSetting(PANES_SECTION, "OutputPaneVisibility", OutputPaneVisibility.ToString());
                PersistSettings.SaveSetting(PANES_SECTION, "ResultsPaneVisibility", ResultsPaneVisibility.ToString());
                PersistSettings.SaveSetting(PANES_SECTION, "ErrorListPaneVisibility", ErrorListPaneVisibility.ToString());

                return true;
            } catch (Exception e) {
                m_logger.Error("Failed To Save Program Settings", e);
                return false;
            } finally {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveSettings");
            }
        }

        /// <summary>
        /// Returns true once every slot is written. On an exception it logs and returns false,
        /// leaving any slots already written in place.
        /// </summary>
        public bool SaveRecentFiles() {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveRecentFiles");
            try {

                // The key number is the entry's position plus one, so the third file is saved as
                // "RecentFile3". This matches the names LoadSettings reads. Slots past the end of
                // the list, up to the ten that LoadSettings reads, are written empty.
                RecentFiles.ForEach(f=> PersistSettings.SaveSetting(RECENT_FILES, String.Format("RecentFile{0}", RecentFiles.IndexOf(f) + 1).ToString(CultureInfo.InvariantCulture),f));
                // With three files this writes RecentFile4 through RecentFile10 as empty strings;
                // with ten or more files the loop body does not run.
                for (var i = RecentFiles.Count + 1; i <= 10; i++) PersistSettings.SaveSetting(RECENT_FILES, String.Format(CultureInfo.InvariantCulture, "RecentFile{0}", i), "");

                return true;
            } catch (Exception e) {
                m_logger.Error("Failed To Save Recent Files", e);
                return false;
            } finally {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveRecentFiles");
            }
        }

        /// <summary>
        /// Same scheme as SaveRecentFiles with five slots named RecentFolderN. For example, two
        /// folders are written to RecentFolder1 and RecentFolder2, then RecentFolder3 to
        /// RecentFolder5 are written empty, matching the five keys LoadSettings reads.
        /// </summary>
        public bool SaveRecentFolders() {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveRecentFolders");
            try {

                FindInFilesRecentFolders.ForEach(f => PersistSettings.SaveSetting(FIND_IN_FILES_FOLDERS, String.Format("RecentFolder{0}", FindInFilesRecentFolders.IndexOf(f) + 1).ToString(CultureInfo.InvariantCulture), f));
                for (var i = FindInFilesRecentFolders.Count + 1; i <= 5; i++) PersistSettings.SaveSetting(FIND_IN_FILES_FOLDERS, String.Format(CultureInfo.InvariantCulture, "RecentFolder{0}", i), "");

                return true;
            } catch (Exception e) {
                m_logger.Error("Failed To Save Recent Folders", e);
                return false;
            } finally {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveRecentFolders");
            }
        }
        #endregion

        #region -> Properties

        /// <summary>
        /// Each property reads and writes the base class's value store through a lambda that names
        /// the property itself.
        /// </summary>
        public Color EditorBackground {
            get { return GetValue(() => EditorBackground); }
            set { SetValue(() => EditorBackground, value); }
        }

        public bool ShowSyntaxHighlighting {
            get { return GetValue(() => ShowSyntaxHighlighting); }
            set { SetValue(() => ShowSyntaxHighlighting, value); }
        }

        public bool ShowErrors {
            get { return GetValue(() => ShowErrors); }
            set { SetValue(() => ShowErrors, value); }
        }

        public FontFamily FontFamily {
            get { return GetValue(() => FontFamily); }
            set { SetValue(() => FontFamily, value); }
        }

        public int FontSize {
            get { return GetValue(() => FontSize); }
            set { SetValue(() => FontSize, value); }
        }

        /// <summary>
        /// One entry per text classification. LoadSettings and SaveSettings both walk this sequence
        /// and build keys from each entry's Type.Key plus "Foreground" or "Background", so the keys
        /// depend on which entries it holds.
        /// </summary>
        public IEnumerable<EditorTextSetting> EditorTextSettings {
            get { return GetValue(() => EditorTextSettings); }
            set { SetValue(() => EditorTextSettings, value); }
        }

        public int TabSize {
            get { return GetValue(() => TabSize); }
            set { SetValue(() => TabSize, value); }
        }

        public bool ShowLineNumbers {
            get { return GetValue(() => ShowLineNumbers); }
            set { SetValue(() => ShowLineNumbers, value); }
        }

        public FontFamily LineNumberFont {
            get { return GetValue(() => LineNumberFont); }
            set { SetValue(() => LineNumberFont, value); }
        }

        public Color LineNumbersForeground {
            get { return GetValue(() => LineNumbersForeground); }
            set { SetValue(() => LineNumbersForeground, value); }
        }

        public Color LineNumbersBackground {
            get { return GetValue(() => LineNumbersBackground); }
            set { SetValue(() => LineNumbersBackground, value); }
        }

        public bool ShowBookmarks {
            get { return GetValue(() => ShowBookmarks); }
            set { SetValue(() => ShowBookmarks, value); }
        }

        public Color BookmarksBackground {
            get { return GetValue(() => BookmarksBackground); }
            set { SetValue(() => BookmarksBackground, value); }
        }
        
        public CommunicationMethods CommMethod {
            get { return GetValue(() => CommMethod); }
            set { SetValue(() => CommMethod, value); }
        }

        public int BaudRate {
            get { return GetValue(() => BaudRate); }
            set { SetValue(() => BaudRate, value); }
        }

        public int DataBits {
            get { return GetValue(() => DataBits); }
            set { SetValue(() => DataBits, value); }
        }

        public Parity Parity {
            get { return GetValue(() => Parity); }
            set { SetValue(() => Parity, value); }
        }

        public StopBits StopBits {
            get { return GetValue(() => StopBits); }
            set { SetValue(() => StopBits, value); }
        }

        public string CommPort {
            get { return GetValue(() => CommPort); }
            set { SetValue(() => CommPort, value); }
        }

        /// <summary>
        /// Accepts four dot-separated decimal numbers from 0 to 255, allowing a leading 0 or 1 such
        /// as "010"; the Required attribute rejects an empty string.
        /// </summary>
        [RegularExpression(@"^(([01]?\d\d?|2[0-4]\d|25[0-5])\.){3}([01]?\d\d?|25[0-5]|2[0-4]\d)$", ErrorMessage = "Invalid address.")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "IP Address is required.")]
        public string IpAddress {
            get { return GetValue(() => IpAddress); }
            set { SetValue(() => IpAddress, value); }
        }

        /// <summary>
        /// Declares the valid range as 1 to 65535, the upper bound being ushort.MaxValue.
        /// </summary>
        [Range(1, ushort.MaxValue, ErrorMessage = "Tcp Port must be between 1 and 65535.")]
        public int TcpPort {
            get { return GetValue(() => TcpPort); }
            set { SetValue(() => TcpPort, value); }
        }

        public bool ProjectPaneVisibility {
            get { return GetValue(() => ProjectPaneVisibility); }
            set { SetValue(() => ProjectPaneVisibility, value); }
        }

        public bool OutputPaneVisibility {
            get { return GetValue(() => OutputPaneVisibility); }
            set { SetValue(() => OutputPaneVisibility, value); }
        }

        public bool ResultsPaneVisibility {
            get { return GetValue(() => ResultsPaneVisibility); }
            set { SetValue(() => ResultsPaneVisibility, value); }
        }

        public bool ErrorListPaneVisibility {
            get { return GetValue(() => ErrorListPaneVisibility); }
            set { SetValue(() => ErrorListPaneVisibility, value); }
        }

        /// <summary>
        /// Callers add to and remove from this collection; only LoadDefaults can replace it through
        /// the private setter.
        /// </summary>
        public ObservableCollection<string> RecentFiles {
            get { return GetValue(() => RecentFiles); }
            private set { SetValue(() => RecentFiles, value); }
        }

        /// <summary>
        /// Filled by LoadSettings from five numbered slots and written back only by
        /// SaveRecentFolders.
        /// </summary>
        public ObservableCollection<string> FindInFilesRecentFolders {
            get { return GetValue(() => FindInFilesRecentFolders); }
            private set { SetValue(() => FindInFilesRecentFolders, value); }
        }

        #endregion

        #region -> Private Methods

        /// <summary>
        /// For each property, reads the stored string with the default, formatted as SaveSettings
        /// would write it, as the fallback, then parses it. If any parse or cast throws, the catch
        /// logs and returns false: properties assigned before that point keep their loaded values
        /// and later ones keep whatever they held before.
        /// </summary>
        protected override bool LoadSettings() {

            if (m_logger.IsInfoEnabled) m_logger.Info("Entering LoadDefaults");

            try {

                // ColorConverter returns a boxed object; the null check avoids unboxing null here.
                // The other color reads below cast directly, so a null result there throws and
                // ends the load through the catch.
                var editorBackground = ColorConverter.ConvertFromString(PersistSettings.GetSetting(THEME_SECTION, "EditorBackground", DEFAULT_EDITOR_BACKGROUND.ToString()));
                if (editorBackground != null) EditorBackground = (Color)editorBackground;

                // Boolean.ToString writes "True" or "False", and bool.Parse reads either back
                // regardless of case.
                ShowSyntaxHighlighting = bool.Parse(PersistSettings.GetSetting(FONT_SECTION, "ShowSyntaxHighlighting", DEFAULT_SHOW_SYNTAX_HIGHLIGHTING.ToString()));
                ShowErrors = bool.Parse(PersistSettings.GetSetting(FONT_SECTION, "ShowErrors", DEFAULT_SHOW_ERRORS.ToString()));
                // The text saved from FontFamily.ToString is passed straight back into the
                // FontFamily constructor.
                FontFamily = new FontFamily(PersistSettings.GetSetting(FONT_SECTION, "FontFamily", DEFAULT_FONT.ToString()));
                // Both this parse and the matching write in SaveSettings use the invariant
                // culture, so the stored number does not depend on the user's regional format.
                FontSize = int.Parse(PersistSettings.GetSetting(FONT_SECTION, "FontSize", DEFAULT_FONT_SIZE.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);

                // Relies on EditorTextSettings already holding entries from LoadDefaults: only
                // existing entries are updated, in place, and each entry's current color serves as
                // the fallback text when its key is absent.
                EditorTextSettings.ForEach(x => x.Foreground = (Color)ColorConverter.ConvertFromString(PersistSettings.GetSetting(FONT_SECTION, String.Format("{0}Foreground", x.Type.Key), x.Foreground.ToString())));
                EditorTextSettings.ForEach(x => x.Background = (Color)ColorConverter.ConvertFromString(PersistSettings.GetSetting(FONT_SECTION, String.Format("{0}Background", x.Type.Key), x.Background.ToString())));

                TabSize = int.Parse(PersistSettings.GetSetting(TABS_MARGIN_SECTION, "TabSize", DEFAULT_TAB_SIZE.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
                ShowLineNumbers = bool.Parse(PersistSettings.GetSetting(TABS_MARGIN_SECTION, "ShowLineNumbers", DEFAULT_SHOW_LINE_NUMBERS.ToString()));
                LineNumberFont = new FontFamily(PersistSettings.GetSetting(TABS_MARGIN_SECTION, "LineNumberFont", DEFAULT_LINE_NUMBER_FONT.ToString()));
                LineNumbersForeground = (Color)ColorConverter.ConvertFromString(PersistSettings.GetSetting(TABS_MARGIN_SECTION, "LineNumbersForeground", DEFAULT_LINE_NUMBERS_FOREGROUND.ToString()));
                LineNumbersBackground = (Color)ColorConverter.ConvertFromString(PersistSettings.GetSetting(TABS_MARGIN_SECTION, "LineNumbersBackground", DEFAULT_LINE_NUMBERS_BACKGROUND.ToString()));
                ShowBookmarks = bool.Parse(PersistSettings.GetSetting(TABS_MARGIN_SECTION, "ShowBookmarks", DEFAULT_SHOW_BOOKMARKS.ToString()));
                BookmarksBackground = (Color)ColorConverter.ConvertFromString(PersistSettings.GetSetting(TABS_MARGIN_SECTION, "BookmarksBackground", DEFAULT_BOOKMARKS_BACKGROUND.ToString()));

                // Enum.ToString writes the member name, for example "Usb", which Enum.Parse reads
                // back; Enum.Parse is case-sensitive here and also accepts a numeric string.
                CommMethod = (CommunicationMethods)Enum.Parse(typeof(CommunicationMethods), PersistSettings.GetSetting(COMMUNICATION_SECTION, "CommMethod", DEFAULT_COMM_METHOD.ToString()));
                BaudRate = int.Parse(PersistSettings.GetSetting(COMMUNICATION_SECTION, "Baud", DEFAULT_BAUD_RATE.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
                DataBits = int.Parse(PersistSettings.GetSetting(COMMUNICATION_SECTION, "DataBits", DEFAULT_DATA_BITS.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
                Parity = (Parity)Enum.Parse(typeof(Parity), PersistSettings.GetSetting(COMMUNICATION_SECTION, "Parity", DEFAULT_PARITY.ToString()));
                StopBits = (StopBits)Enum.Parse(typeof(StopBits), PersistSettings.GetSetting(COMMUNICATION_SECTION, "StopBits", DEFAULT_STOP_BITS.ToString()));
                // CommPort and IpAddress are taken as stored text with no parsing, so nothing in
                // this method checks their format.
                CommPort = PersistSettings.GetSetting(COMMUNICATION_SECTION, "CommPort", DEFAULT_COMM_PORT);
                IpAddress = PersistSettings.GetSetting(COMMUNICATION_SECTION, "IPAddress", DEFAULT_SCALE_ONE_IPADDRESS.ToString());
                TcpPort = int.Parse(PersistSettings.GetSetting(COMMUNICATION_SECTION, "TcpPort", DEFAULT_TCP_PORT.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);

                ProjectPaneVisibility = bool.Parse(PersistSettings.GetSetting(PANES_SECTION, "ProjectPaneVisibility", DEFAULT_PROJECT_PANE_VISIBILITY.ToString()));
                OutputPaneVisibility = bool.Parse(PersistSettings.GetSetting(PANES_SECTION, "OutputPaneVisibility", DEFAULT_OUTPUT_PANE.ToString()));
                ResultsPaneVisibility = bool.Parse(PersistSettings.GetSetting(PANES_SECTION, "ResultsPaneVisibility", DEFAULT_RESULTS_PANE.ToString()));
                ErrorListPaneVisibility = bool.Parse(PersistSettings.GetSetting(PANES_SECTION, "ErrorListPaneVisibility", DEFAULT_ERROR_LIST_PANE.ToString()));

                // The ten fixed keys match the ten slots SaveRecentFiles writes; an absent key
                // yields an empty string.
                var recentFiles = new List<string>() { PersistSettings.GetSetting(RECENT_FILES, "RecentFile1", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile2", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile3", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile4", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile5", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile6", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile7", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile8", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile9", ""),
                                                       PersistSettings.GetSetting(RECENT_FILES, "RecentFile10", "")};
                // Skips empty slots and any path already in the collection, appending in slot
                // order to whatever RecentFiles holds. For example, slots "a", "", "a", "b" on an
                // empty collection leave it as "a", "b".
                recentFiles.ForEach(rf => { if(rf.Length > 0 && !RecentFiles.Contains(rf)) RecentFiles.Add(rf); });

                // The five fixed keys match the five slots SaveRecentFolders writes.
                var recentFolders = new List<string>() { PersistSettings.GetSetting(FIND_IN_FILES_FOLDERS, "RecentFolder1", ""),
                                                         PersistSettings.GetSetting(FIND_IN_FILES_FOLDERS, "RecentFolder2", ""),
                                                         PersistSettings.GetSetting(FIND_IN_FILES_FOLDERS, "RecentFolder3", ""),
                                                         PersistSettings.GetSetting(FIND_IN_FILES_FOLDERS, "RecentFolder4", ""),
                                                         PersistSettings.GetSetting(FIND_IN_FILES_FOLDERS, "RecentFolder5", "")};
                // Same filtering as the recent files: empty slots and repeats are skipped and the
                // rest are appended in slot order.
                recentFolders.ForEach(rf => { if(rf.Length > 0 && !FindInFilesRecentFolders.Contains(rf)) FindInFilesRecentFolders.Add(rf); });
                
                return true;

            } catch (Exception e) {
                m_logger.Error("Failed to load settings.", e);
                return false;
            } finally {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting LoadDefaults");
            }

        }

        /// <summary>
        /// Writes every setting except the recent files and folders, which are written only by
        /// SaveRecentFiles and SaveRecentFolders. Returns false after logging if any write throws,
        /// with earlier writes left in place.
        /// </summary>
        protected override bool SaveSettings() {
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveSettings");

            try {

                // Color.ToString gives the "#AARRGGBB" form, which
                // ColorConverter.ConvertFromString in LoadSettings parses back.
                PersistSettings.SaveSetting(THEME_SECTION, "EditorBackground", EditorBackground.ToString());

                PersistSettings.SaveSetting(FONT_SECTION, "ShowSyntaxHighlighting", ShowSyntaxHighlighting.ToString());
                PersistSettings.SaveSetting(FONT_SECTION, "ShowErrors", ShowErrors.ToString());
                PersistSettings.SaveSetting(FONT_SECTION, "FontFamily", FontFamily.ToString());
                PersistSettings.SaveSetting(FONT_SECTION, "FontSize", FontSize.ToString(CultureInfo.InvariantCulture));

                // Keys must be built exactly as in LoadSettings, Type.Key followed by "Foreground"
                // or "Background", or saved colors will not be read back.
                EditorTextSettings.ForEach(x => PersistSettings.SaveSetting(FONT_SECTION, String.Format("{0}Foreground", x.Type.Key), x.Foreground.ToString()));
                EditorTextSettings.ForEach(x => PersistSettings.SaveSetting(FONT_SECTION, String.Format("{0}Background", x.Type.Key), x.Background.ToString()));

                PersistSettings.SaveSetting(TABS_MARGIN_SECTION, "TabSize", TabSize.ToString(CultureInfo.InvariantCulture));
                PersistSettings.SaveSetting(TABS_MARGIN_SECTION, "ShowLineNumbers", ShowLineNumbers.ToString());
                PersistSettings.SaveSetting(TABS_MARGIN_SECTION, "LineNumberFont", LineNumberFont.ToString());
                PersistSettings.SaveSetting(TABS_MARGIN_SECTION, "LineNumbersForeground", LineNumbersForeground.ToString());
                PersistSettings.SaveSetting(TABS_MARGIN_SECTION, "LineNumbersBackground", LineNumbersBackground.ToString());
                PersistSettings.SaveSetting(TABS_MARGIN_SECTION, "ShowBookmarks", ShowBookmarks.ToString());
                PersistSettings.SaveSetting(TABS_MARGIN_SECTION, "BookmarksBackground", BookmarksBackground.ToString());

                
                // Enum values are saved by member name so that Enum.Parse in LoadSettings can read
                // them.
                PersistSettings.SaveSetting(COMMUNICATION_SECTION, "CommMethod", CommMethod.ToString());
                PersistSettings.SaveSetting(COMMUNICATION_SECTION, "Baud", BaudRate.ToString(CultureInfo.InvariantCulture));
                PersistSettings.SaveSetting(COMMUNICATION_SECTION, "DataBits", DataBits.ToString(CultureInfo.InvariantCulture));
                PersistSettings.SaveSetting(COMMUNICATION_SECTION, "Parity", Parity.ToString());
                PersistSettings.SaveSetting(COMMUNICATION_SECTION, "StopBits", StopBits.ToString());
                // Saved as raw text, the same form LoadSettings reads without parsing.
                PersistSettings.SaveSetting(COMMUNICATION_SECTION, "CommPort", CommPort);
                PersistSettings.SaveSetting(COMMUNICATION_SECTION, "IPAddress", IpAddress);
                PersistSettings.SaveSetting(COMMUNICATION_SECTION, "TcpPort", TcpPort.ToString(CultureInfo.InvariantCulture));

                // These four writes repeat what SaveUISettings does, so both methods produce the
                // same keys and values for the panes.
                PersistSettings.SaveSetting(PANES_SECTION, "ProjectPaneVisibility", ProjectPaneVisibility.ToString());
                PersistSettings.SaveSetting(PANES_SECTION, "OutputPaneVisibility", OutputPaneVisibility.ToString());
                PersistSettings.SaveSetting(PANES_SECTION, "ResultsPaneVisibility", ResultsPaneVisibility.ToString());
                PersistSettings.SaveSetting(PANES_SECTION, "ErrorListPaneVisibility", ErrorListPaneVisibility.ToString());

                return true;
            } catch (Exception e) {
                m_logger.Error("Failed To Save Program Settings", e);
                return false;
            } finally {
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveSettings");
            }
        }

        /// <summary>
        /// Builds fourteen new entries, one per classification, each with a foreground and
        /// background color. Their order sets the order in which SaveSettings writes the color
        /// keys, and only classifications listed here are loaded or saved.
        /// </summary>
        private IEnumerable<EditorTextSetting> DefaultEditorTextSettings() {

            var settings = new ObservableCollection<EditorTextSetting>();

            settings.Add(new EditorTextSetting { Type = ClassificationType.Identifier, Foreground = DEFAULT_INDENTIFIER_FOREGROUND, Background = DEFAULT_INDENTIFIER_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = ClassificationType.Operator, Foreground = DEFAULT_OPERATOR_FOREGROUND, Background = DEFAULT_OPERATOR_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = ClassificationType.Punctuation, Foreground = DEFAULT_PUNCTUATION_FOREGROUND, Background = DEFAULT_PUNCTUATION_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = ClassificationType.Comment, Foreground = DEFAULT_COMMENT_TEXT_FOREGROUND, Background = DEFAULT_COMMENT_TEXT_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = ClassificationType.Keyword, Foreground = DEFAULT_KEYWORD_TEXT_FOREGROUND, Background = DEFAULT_KEYWORD_TEXT_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = ClassificationType.NumericLiteral, Foreground = DEFAULT_NUMERIC_TEXT_FOREGROUND, Background = DEFAULT_NUMERIC_TEXT_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = ClassificationType.StringLiteral, Foreground = DEFAULT_STRING_TEXT_FOREGROUND, Background = DEFAULT_STRING_TEXT_BACKGROUND });
            // Unrecognized and Undefined take their colors from literals given here rather than
            // from the named constants.
            settings.Add(new EditorTextSetting { Type = ClassificationType.Unrecognized, Foreground = Color.FromArgb(0xFF, 0xFF, 0x14, 0x93), Background = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF) });
            settings.Add(new EditorTextSetting { Type = ClassificationType.Undefined, Foreground = Color.FromArgb(0xFF, 0x4B, 0x00, 0x82), Background = Color.FromArgb(0xFF, 0xFF, 0xFF, 0x00) });
            // Five classifications beyond the predefined ClassificationType members are created
            // here as new instances on each call; Built In Type reuses the built-in function
            // colors.
            settings.Add(new EditorTextSetting { Type = new ClassificationType("BuiltIn", "Built In", "Built In Functions"), Foreground = DEFAULT_BUILTIN_FUNC_TEXT_FOREGROUND, Background = DEFAULT_BUILTIN_FUNC_TEXT_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = new ClassificationType("BuiltInType", "Built In Type", "Built In Types"), Foreground = DEFAULT_BUILTIN_FUNC_TEXT_FOREGROUND, Background = DEFAULT_BUILTIN_FUNC_TEXT_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = new ClassificationType("Enum", "Enumeration", "Enumerations"), Foreground = DEFAULT_BUILTIN_ENUM_TEXT_FOREGROUND, Background = DEFAULT_BUILTIN_ENUM_TEXT_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = new ClassificationType("Include", "Include", "Includes - .iri Files"), Foreground = DEFAULT_INCLUDE_TEXT_FOREGROUND, Background = DEFAULT_INCLUDE_TEXT_BACKGROUND });
            settings.Add(new EditorTextSetting { Type = new ClassificationType("PlainText", "Plain Text", "Plain Text"), Foreground = DEFAULT_PLAIN_TEXT_FOREGROUND, Background = DEFAULT_PLAIN_TEXT_BACKGROUND });

            return settings;
        }

        #endregion

    }

}
