// From 033_EVTADORRevolutionrev820v314/src/Scale/ScalesControl.cs, namespace renamed; without the Analog Input tab and the visibility box (the 720's scales have neither).
using System.IO;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev720.Scale
{
    public partial class ScalesControl : UserControl, Interfaces.IChildView, Interfaces.IReloadDefaults, Interfaces.IChildPrint, Interfaces.IClipboard, Interfaces.IChildSync, Interfaces.IScaleWizard, Interfaces.ICalibration
    {
        /// <summary>
        /// The scales shown in the list. The constructor sets it once, and LoadScalesList builds
        /// one list entry per item.
        /// </summary>
        private ScaleDataCollection m_scales = null;
        /// <summary>
        /// The scale whose settings fill the tabs. It starts null, and each Load...Controls method
        /// and LoadData returns immediately while it is null.
        /// </summary>
        private ScaleData m_currentScale = null;
        private RichTextBox m_rtfTextView = null;
        /// <summary>
        /// Application settings. The constructor copies the title's tile image settings from it and
        /// subscribes to SettingsChanged; Dispose removes that subscription.
        /// </summary>
        private Library.AppSettings m_Settings = null;
        /// <summary>
        /// True while the loaders write values into the controls. Each loader saves and restores
        /// it, and LoadData holds it true across the whole load.
        /// </summary>
        private bool m_isLoading = false;
        internal System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.ListBox lstOverload;
        internal System.Windows.Forms.TextBox txtGraduations;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.Label Label13;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.TabControl tabFormatting;
        internal System.Windows.Forms.TabPage TabPage4;
        /// <summary>
        /// Primary formatting lists. LoadFormattingControls fills them from the SC.PRI.* entries,
        /// and for serial scales only the units list is enabled.
        /// </summary>
        internal System.Windows.Forms.ListBox lstPriUnits;
        internal System.Windows.Forms.ListBox lstPriDspDiv;
        internal System.Windows.Forms.ListBox lstPriDecPoint;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TabPage TabPage5;
        internal System.Windows.Forms.Button btnSelectSecMultiplier;
        internal System.Windows.Forms.TextBox txtSecMultiplier;
        internal System.Windows.Forms.Label Label18;
        internal System.Windows.Forms.ListBox lstSecUnits;
        internal System.Windows.Forms.ListBox lstSecDspDiv;
        internal System.Windows.Forms.ListBox lstSecDecPoint;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label17;
        internal System.Windows.Forms.TabPage TabPage3;
        internal System.Windows.Forms.Label Label7;
        private Label label9;
        private GradientLabel lblPrimaryGrads;
        private Label label20;
        private GradientLabel lblPrimaryCapacity;
        private Button btnWizard;
        private Button btnFilteringHelp;
        private HelpProvider helpProvider1;
        private Splitter splitter1;
        /// <summary>
        /// One entry per scale in m_scales, labelled with its command suffix and type;
        /// LoadScalesList fills it and selects the first entry.
        /// </summary>
        private ListView itemsList;
        private ColumnHeader itemNameColumn;
        private Panel tabPanel;
        private TabPage tabPage6;
        private Label label8;
        private Label label10;
        private Label label22;
        private ListBox lstRocDisplayDivisions;
        private ListBox lstRocDecimal;
        private ImageList imageList1;
        private TextBox zeroTrackBand;
        private TextBox zeroRange;
        private TextBox motionBand;
        private TextBox standstillTime;
        internal System.Windows.Forms.Label label11;
        private CheckBox accumulator;
        internal ListBox tareFunctionList;
        internal Label label23;
        internal ListBox powerUpModeList;
        internal Label label24;
        private TabPage tabPage7;
        internal Label label28;
        internal Label label29;
        internal Label label30;
        internal Label label31;
        private TabPage tabPage8;
        private TabPage tabPage9;
        private Label label32;
        private Label label33;
        private Label label34;
        /// <summary>
        /// The three digital filter stages are ComboBoxes while the other filter settings are
        /// ListBoxes; LoadListControl accepts both kinds.
        /// </summary>
        private ComboBox digitalFilter1;
        private ComboBox digitalFilter2;
        private ComboBox digitalFilter3;
        internal Label label35;
        internal Label label36;
        internal Label label37;
        internal ListBox digitalFilterSensitivityList;
        internal ListBox sampleRateList;
        internal ListBox digitalFilterThresholdList;
        private CheckBox rattleTrapEnabled;
        private Label label38;
        private Label label39;
        private Label label40;
        private TextBox wZero;
        private TextBox wSpan;
        private TextBox wVal;
        private Label label41;
        private Label label42;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label label49;
        /// <summary>
        /// Linearization pairs: for load cell and cyleDex scales each linWeightN shows SC.WLIN.VN
        /// and each linCountN shows SC.WLIN.FN.
        /// </summary>
        private TextBox linWeight1;
        private TextBox linCount1;
        private TextBox linWeight2;
        private TextBox linCount2;
        private TextBox linWeight3;
        private TextBox linCount3;
        private TextBox linWeight4;
        private TextBox linCount4;
        private TextBox linWeight5;
        private TextBox linCount5;
        private SeparatorLine seperatorLine1;
        private TextBox weighmentThreshold;
        private Label label50;
        private TextBox numberOfWeighments;
        private Label label51;
        private TextBox maxWeighment;
        private Label label52;
        private TextBox dateOfMaxWeighment;
        private Label label53;
        private TextBox rocInterval;
        private TextBox rocRefresh;
        private Label label15;
        private ListBox rocUnitsList;
        private Label label57;
        internal ListBox multiRangeList;
        internal Label label58;
        internal ListBox lstTerUnits;
        internal ListBox lstTerDspDiv;
        internal ListBox lstTerDecPoint;
        internal TextBox txtTerMultiplier;
        internal Button btnSelectTerMultiplier;
        private TextBox rocMultiplier;
        private Label label59;
        internal TextBox secCustomUnits;
        internal Label label60;
        internal TextBox terCustomUnits;
        internal Label label61;
        private ContextMenu scaleListContext;
        private MenuItem configureScaleTypeMenuItem;
        private Panel linearPanel;
        internal ListBox peakHoldList;
        internal Label label62;
        internal TextBox primaryCustomUnits;
        internal Label label25;
        /// <summary>
        /// Range maximums, enabled only on load cell and cyleDex scales whose SC.SPLIT value is not
        /// "OFF".
        /// </summary>
        internal TextBox rangeOneValue;
        internal Label label63;
        internal TextBox rangeTwoValue;
        internal Label label64;
        internal TextBox rangeThreeValue;
        internal Label label65;
        private TextBox zeroReference;
        private Label label66;
        /// <summary>
        /// Container for designer-created components; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;

        public ScalesControl(ScaleDataCollection scaleCollection)
        {
            // InitializeComponent runs first so that lblTitle and itemsList exist before the lines
            // below and LoadScalesList use them.
            InitializeComponent(); 
            m_Settings = AppSettings.Create();
            // The handler delegate refers to this control, so the subscription stays in place
            // until Dispose removes it.
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
            // m_scales is assigned before LoadScalesList iterates it; a null collection would make
            // that foreach throw.
            m_scales = scaleCollection;
            LoadScalesList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a freshly built delegate works because delegates with the same target
                // and method compare equal, so SettingsChanged no longer reaches this control once
                // it is disposed.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // base.Dispose runs whether or not disposing is true, so the underlying control
            // releases its own resources on both paths.
            base.Dispose(disposing);
        }
    }
}
