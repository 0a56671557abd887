/*
 * Answers layout questions for the editor's screen, such as title bar, status bar, client area,
 * softkey and scale widget sizes, for either a 7-inch or a 12-inch display. The Display property
 * picks which set of constants the getters and GetScaleWidgetSize return. The shared instance from
 * GetInstance starts on Display7Inch, so whoever changes Display changes the answers for every
 * caller, including the snap guide drawing that reads title bar, client height and screen width.
 */
using System.Drawing;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display
{
    public class DisplayRepository
    {
        #region Member Variables
        private static readonly object m_instanceLock = new object();
        private static volatile DisplayRepository m_instance;

        #endregion

        #region Constants

        // 7 Inch Display Constants
        public const int SCREEN_WIDTH_7IN = 800;
        private const int SCREEN_HEIGHT_7IN = 479;
        public const int TITLE_BAR_HEIGHT_7IN = 42;
        private const int STATUS_BAR_HEIGHT_7IN = 50;
        /// <summary>
        /// Usable client height is the screen height minus the title bar, the status bar and a
        /// small fixed offset: 479 - 42 - 50 - 3 = 384. The offset constant is declared further
        /// down, which is allowed for C# constants.
        /// </summary>
        public const int CLIENT_AREA_HEIGHT_7IN = SCREEN_HEIGHT_7IN - TITLE_BAR_HEIGHT_7IN - STATUS_BAR_HEIGHT_7IN - BROWSER_USERSPACE_ERROR_OFFSET;
        private const int SOFTKEY_VERTICAL_ORIENTATION_HEIGHT_7IN = 290;
        private const int SOFTKEY_VERTICAL_ORIENTATION_WIDTH_7IN = 171;
        private const int DEFAULT_SOFTKEY_TOP_7IN = 358;
        private const int SOFTKEY_AREA_HEIGHT_7IN = 70;
        private const int SOFTKEY_WIDTH_7IN = 141;
        private const int SOFTKEY_HEIGHT_7IN = 40;
        private const int SOFTKEY_PADDING_TOP_7IN = 14;
        private const int SOFTKEY_GAP_7IN = 14;
        private const int BROWSER_USERSPACE_ERROR_OFFSET = 3;

        // 12 Inch Display Constants
        public const int SCREEN_WIDTH_12IN = 1280;
        private const int SCREEN_HEIGHT_12IN = 799;
        private const int TITLE_BAR_HEIGHT_12IN = 42;
        private const int STATUS_BAR_HEIGHT_12IN = 50;
        /// <summary>
        /// Same formula for the larger panel: 799 - 42 - 50 - 3 = 704.
        /// </summary>
        public const int CLIENT_AREA_HEIGHT_12IN = SCREEN_HEIGHT_12IN - TITLE_BAR_HEIGHT_12IN - STATUS_BAR_HEIGHT_12IN - BROWSER_USERSPACE_ERROR_OFFSET;
        private const int SOFTKEY_VERTICAL_ORIENTATION_HEIGHT_12IN = 484;
        private const int SOFTKEY_VERTICAL_ORIENTATION_WIDTH_12IN = 274;
        private const int DEFAULT_SOFTKEY_TOP_12IN = 642;
        private const int SOFTKEY_AREA_HEIGHT_12IN = 70;
        private const int SOFTKEY_WIDTH_12IN = 191;
        private const int SOFTKEY_HEIGHT_12IN = 52;
        private const int SOFTKEY_PADDING_TOP_12IN = 8;
        private const int SOFTKEY_GAP_12IN = 52;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:EVTADOR.Revolution.rev1280.v308.Display.DisplayRepository"/> class.
        /// </summary>
        protected DisplayRepository()
        {
            Display = DisplaySize.Display7Inch;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Lazily creates the single shared instance under a lock, checking twice so that
        /// concurrent first callers still get one object.
        /// </summary>
        public static DisplayRepository GetInstance()
        {
            if (m_instance == null)
            {
                lock (m_instanceLock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new DisplayRepository();
                    }
                }
            }
            return m_instance;
        }

        #endregion

        #region Properties

        public int TitleBarHeight
        {
            get
            {
                // Every size getter below uses the same test: only Display7Inch selects the 7-inch
                // value, and any other DisplaySize, including a value cast from an undefined
                // integer, falls through to the 12-inch value.
                return Display == DisplaySize.Display7Inch ? TITLE_BAR_HEIGHT_7IN : TITLE_BAR_HEIGHT_12IN;
            }
        }

        public int ClientAreaHeight
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? CLIENT_AREA_HEIGHT_7IN : CLIENT_AREA_HEIGHT_12IN;
            }
        }

        public int ScreenWidth
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SCREEN_WIDTH_7IN : SCREEN_WIDTH_12IN;
            }
        }

        public int ScreenHeight
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SCREEN_HEIGHT_7IN : SCREEN_HEIGHT_12IN;
            }
        }

        public int StatusBarHeight
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? STATUS_BAR_HEIGHT_7IN : STATUS_BAR_HEIGHT_12IN;
            }
        }

        public int DefaultSoftkeyTop
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? DEFAULT_SOFTKEY_TOP_7IN : DEFAULT_SOFTKEY_TOP_12IN;
            }
        }

        public int SoftkeyAreaWidth
        {
            get
            {
                // The softkey area spans the full screen width, so this returns the screen width
                // constant rather than a softkey constant of its own.
                return Display == DisplaySize.Display7Inch ? SCREEN_WIDTH_7IN : SCREEN_WIDTH_12IN;
            }
        }

        public int SoftkeyAreaHeight
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SOFTKEY_AREA_HEIGHT_7IN : SOFTKEY_AREA_HEIGHT_12IN;
            }
        }

        public int SoftkeyWidth
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SOFTKEY_WIDTH_7IN : SOFTKEY_WIDTH_12IN;
            }
        }

        public int SoftkeyHeight
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SOFTKEY_HEIGHT_7IN : SOFTKEY_HEIGHT_12IN;
            }
        }

        public int SoftKeyVerticalOrientationHeight
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SOFTKEY_VERTICAL_ORIENTATION_HEIGHT_7IN : SOFTKEY_VERTICAL_ORIENTATION_HEIGHT_12IN;
            }
        }

        public int SoftKeyVerticalOrientationWidth
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SOFTKEY_VERTICAL_ORIENTATION_WIDTH_7IN : SOFTKEY_VERTICAL_ORIENTATION_WIDTH_12IN;
            }
        }

        public int SoftkeyPaddingTop
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SOFTKEY_PADDING_TOP_7IN : SOFTKEY_PADDING_TOP_12IN;
            }
        }

        public int SoftkeyGap
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SOFTKEY_GAP_7IN : SOFTKEY_GAP_12IN;
            }
        }

        public Color SoftkeyBackground
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? DisplayConstants.EditorBackground : DisplayConstants.EditorBackground;
            }
        }

        public Size SymbolSize
        {
            get
            {
                return Display == DisplaySize.Display7Inch ? SYMBOL_SIZE_7IN : SYMBOL_SIZE_12IN;
            }
        }

        /// <summary>
        /// Settable at any time; the getters read it on every call, so there is no cached layout to
        /// refresh after a change.
        /// </summary>
        public DisplaySize Display { get; set; }

        #endregion

        #region ScaleWidget Constants
        /// <summary>
        /// Instance fields hold the symbol size and seven scale widget sizes for each display. The
        /// 7-inch and 12-inch tables currently hold equal values, so both branches give the same
        /// Size.
        /// </summary>
        Size SYMBOL_SIZE_7IN = new Size(32, 32);
        Size SCALE_1_7IN = new Size(260, 65);
        Size SCALE_2_7IN = new Size(270 , 73);
        Size SCALE_3_7IN = new Size(340, 84);
        Size SCALE_4_7IN = new Size(400, 98);
        Size SCALE_5_7IN = new Size(470, 105);
        Size SCALE_6_7IN = new Size(560, 119);
        Size SCALE_7_7IN = new Size(700, 143);

        Size SYMBOL_SIZE_12IN = new Size(32, 32);
        Size SCALE_1_12IN = new Size(260, 65);
        Size SCALE_2_12IN = new Size(270 , 73);
        Size SCALE_3_12IN = new Size(340, 84);
        Size SCALE_4_12IN = new Size(400, 98);
        Size SCALE_5_12IN = new Size(470, 105);
        Size SCALE_6_12IN = new Size(560, 119);
        Size SCALE_7_12IN = new Size(700, 143);

        #endregion

        #region ScaleWidget Methods

        /// <summary>
        /// Maps a scale level from 1 to 7 to a pixel size for the current display. Levels above 7
        /// are clamped to level 7, so 9 gives 700x143. Levels of zero or below give the level 1
        /// size of 260x65, read from the 7-inch table whatever the display.
        /// </summary>
        public Size GetScaleWidgetSize(int size)
        {
            switch (size)
            {
                case 1:
                    {
                        return Display == DisplaySize.Display7Inch ? SCALE_1_7IN : SCALE_1_12IN;
                    }
                case 2:
                    {
                        return Display == DisplaySize.Display7Inch ? SCALE_2_7IN : SCALE_2_12IN;
                    }
                case 3:
                    {
                        return Display == DisplaySize.Display7Inch ? SCALE_3_7IN : SCALE_3_12IN;
                    }
                case 4:
                    {
                        return Display == DisplaySize.Display7Inch ? SCALE_4_7IN : SCALE_4_12IN;
                    }

                case 5:
                    {
                        return Display == DisplaySize.Display7Inch ? SCALE_5_7IN : SCALE_5_12IN;
                    }
                case 6:
                    {
                        return Display == DisplaySize.Display7Inch ? SCALE_6_7IN : SCALE_6_12IN;
                    }
                case 7:
                    {
                        return Display == DisplaySize.Display7Inch ? SCALE_7_7IN : SCALE_7_12IN;
                    }

                default:
                    {
                        if (size >= 1)
                        {
                            return Display == DisplaySize.Display7Inch ? SCALE_7_7IN : SCALE_7_12IN;
                        }
                        else
                        {
                            return SCALE_1_7IN;
                        }
                    }
            }
        }

        #endregion

        #region Enums

        /// <summary>
        /// The numeric values 0 and 1 are explicit, so code that stores or casts this enum as an
        /// integer keeps the same meaning.
        /// </summary>
        public enum DisplaySize
        {
            Display7Inch = 0,
            Display12Inch = 1
        }

        #endregion
    }
}
