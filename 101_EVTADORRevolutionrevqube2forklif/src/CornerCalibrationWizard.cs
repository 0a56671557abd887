/*
 * Runs a modal wizard that calibrates one scale on a connected indicator. It sends text commands
 * through the shared IIndicatorComm and reads back the replies. The pages run from serial number
 * and calibration type, through test weight, zero, per-load-cell corner measurement, span,
 * optional linear points and re-zero, to a finish page, and the Next and Back handlers jump
 * between them according to the chosen radio buttons and check boxes. Leaving the type page takes
 * one snapshot of the indicator's calibration parameters, which Cancel writes back. Finish rereads
 * the parameters and copies them into the ScaleDataCollection. A shared measuring flag makes
 * navigation, cancel and the half-second pitch-and-roll poll return early while a measurement
 * runs.
 */
namespace EVTADOR.Revolution.revqube2
{
    using System;
    using System.Collections;
    using System.ComponentModel.Design.Serialization;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using WizardWorks;
    using EVTADOR.Revolution.Interfaces;    
    public class CornerCalibrationWizard : Form
    {
        /// <summary>
        /// These indices are the positions of the pages in the WizardPages.AddRange list in
        /// InitializeComponent, and CurrentPageIndex and NavigateTo are compared against them.
        /// Reordering the pages there means changing these constants to match.
        /// </summary>
        private const int SERIAL_NUMBER_PAGE = 0;
        private const int CALIBRATION_TYPE_PAGE = 1;
        private const int CALIBRATION_WEIGHT_PAGE = 2;
        private const int CALIBRATE_ZERO_PAGE = 3;
        private const int CALIBRATE_CORNER_PAGE = 4;
        private const int CALIBRATE_SPAN_PAGE = 5;
        private const int LINEAR_POINTS_PAGE = 6;
        private const int RE_ZERO_PAGE = 7;
        private const int FINISH_PAGE = 8;

        /// <summary>
        /// Set only by the zero-calibrate and last-zero handlers. The zero page's validation reads
        /// it and refuses to let the user leave while it is false.
        /// </summary>
        private bool m_hasCalibratedZero;
        /// <summary>
        /// Cleared each time Next routes to the re-zero page, so that page's validation waits for a
        /// REZERO that succeeds on this visit rather than accepting one from an earlier pass.
        /// </summary>
        private bool m_hasRezeroed;
        /// <summary>
        /// Makes sure the snapshot is taken only once. Cancel restores values only when this flag
        /// is true.
        /// </summary>
        private bool m_gotCurrentCalibration;
        /// <summary>
        /// Zero-based scale index. Every command adds one, so index 0 addresses the indicator as
        /// "SC1.".
        /// </summary>
        private int m_scaleNumber;
        /// <summary>
        /// Snapshot read before any calibration command is sent. RestoreOldCalibration writes it
        /// back when the user cancels.
        /// </summary>
        private CalibrationData m_oldCalData;
        /// <summary>
        /// Filled by GetNewCalibration at Finish and copied into m_scaleData by WriteScaleSettings.
        /// It stays null until Finish is pressed.
        /// </summary>
        private CalibrationData m_newCalData;
        private LinearCalData m_oldLinearCalData;
        private LinearCalData m_newLinearCalData;
        private LoadcellData m_oldLoadcellData;
        private LoadcellData m_newLoadcellData;
        /// <summary>
        /// Holds the corner step number last sent, 1 for the first corner (CAL1) or 2 for the
        /// second (CAL2).
        /// </summary>
        private int m_calStep;
        /// <summary>
        /// Holds the two corner controls in load cell order. Index i is paired with load cell i of
        /// the scale's assignment, and both the constructor loop and the corner handler rely on
        /// that order.
        /// </summary>
        private ArrayList m_cornerMatchControls;
        /// <summary>
        /// Counts successful corner measurements. When it reaches m_numberOfCornersToCalibrate, the
        /// normalize command is sent.
        /// </summary>
        private int m_cornersCalibrated;
        /// <summary>
        /// Number of load cells assigned to this scale, read once at construction.
        /// </summary>
        private int m_numberOfCornersToCalibrate;
        /// <summary>
        /// Test weight accepted by the test weight page. It is sent as WVAL with the first corner
        /// measurement, and stays 0 if that page never accepted a value.
        /// </summary>
        private float m_testWeightAmount;
        /// <summary>
        /// Shared link to the indicator. Every read and write in this form goes through it.
        /// </summary>
        private EVTADOR.Revolution.Interfaces.IIndicatorComm m_IndicatorComm;
        private ScaleDataCollection m_scaleData;
        /// <summary>
        /// Name stems for the five linear points, completed with a point number. For example,
        /// "SC1." + "WLIN.W" + "3" reads point 3's counts, and the WLIN.V stem reads its weight.
        /// </summary>
        private const string LINCOUNTBASE = "WLIN.W";
        private const string LINWEIGHTBASE = "WLIN.V";
        private WizardWorksControl wizardWorksControl1;
        private WizardWorksPage calibrationTypePage;
        private WizardWorksPage testWeightPage;
        private RadioButton uxStandardCalibration;
        private Label label1;
        private TextBox uxTestWeight;
        private CheckBox uxChainsOrHooks;
        private WizardWorksPage calibrateZeroPage;
        private Button uxCalibrateZero;
        private StatusBar uxStatusBar;
        private StatusBarPanel uxStatus;
        private WizardWorksPage finishPage;
        private Label label2;
        private WizardWorksPage calibrateRezeroPage;
        private Button uxCalibrateRezero;
        private CheckBox uxCertifiedTestWeight;
        private Button uxUseLastZero;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private WizardWorksPage calibrateSpanPage;
        private Button uxCalibrateSpan;
        private CornerCalibrationControl cornerCalibrationControl1;
        private CornerCalibrationControl cornerCalibrationControl2;
        private WizardWorksPage calibrateCornerPage;
        private RadioButton uxSpanOnlyCalibration;
        private RadioButton uxLinearCalibration;
        private WizardWorksPage calibrateLinearPage;
        private Label label5;
        private Label label4;
        private Label label3;
        private LinearCalPointControl linearCalPointControl1;
        private LinearCalPointControl linearCalPointControl5;
        private LinearCalPointControl linearCalPointControl4;
        private LinearCalPointControl linearCalPointControl3;
        private LinearCalPointControl linearCalPointControl2;
        private WizardWorksPage serialNumberPage;
        private TextBox serialNumberTextBox;
        private Label label6;
        private TextBox rollTextBox;
        private Label label8;
        private TextBox pitchTextBox;
        private Label label7;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created in the wizard control's Load handler rather than by the designer, and stopped
        /// and disposed in FormClosing.
        /// </summary>
        private System.Windows.Forms.Timer pitchAndRollTimer;
        /// <summary>
        /// Latest formatted pitch and roll text. QueryPitchAndRoll writes these fields and each
        /// timer tick copies them into the current page's boxes; they read "error" after a short
        /// reply.
        /// </summary>
        private String pitch;
        private String roll;
        private TextBox roll2TextBox;
        private Label label9;
        private TextBox pitch2TextBox;
        private Label label10;
        private TextBox calSpanRollTextBox;
        private Label label11;
        private TextBox calSpanPitchTextBox;
        private Label label12;

        /// <summary>
        /// Boolean flag used to determine if a measure or calibration is in process.
        /// </summary>
        bool measuring;

        /// <summary>
        /// Builds the pages, pairs each assigned load cell with a corner control, shows the serial
        /// number read from the indicator and preloads the stored test weight. ScaleNumber is
        /// zero-based and indexes both the load cell assignment and scaleData.
        /// </summary>
        public CornerCalibrationWizard(int ScaleNumber, EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm, ScaleDataCollection scaleData)
        {
            InitializeComponent();
            m_scaleNumber = ScaleNumber;
            m_IndicatorComm = IndicatorComm;
            m_scaleData = scaleData;
            // The insertion order matters, because the loop below indexes this list by load cell
            // position.
            m_cornerMatchControls = new ArrayList(2);
            m_cornerMatchControls.Add(cornerCalibrationControl1);
            m_cornerMatchControls.Add(cornerCalibrationControl2);
            //
            // Gather information about number of load cells and only allow
            // measuring the first corner at the start
            //
            int numLoadcellsAssigned = scaleData.Indicator.ScaleLoadcellAssignmentChild[ScaleNumber].AssignedCellCount();
            // Kept so the corner handler knows how many successful measurements complete the set.
            // With two cells, both controls must succeed before normalizing.
            m_numberOfCornersToCalibrate = numLoadcellsAssigned;
            m_cornersCalibrated = 0;
            for (int i = 0; i < numLoadcellsAssigned; i++)
            {
                Loadcell cellOne = m_scaleData.Indicator.ScaleLoadcellAssignmentChild[m_scaleNumber].LoadCells[i];
                CornerCalibrationControl cornerControl = (CornerCalibrationControl) m_cornerMatchControls[i];
                cornerControl.Init( cellOne );
                // At the start only the first corner can be measured. The corner handler enables
                // the second one after the first succeeds.
                if (i != 0)
                {
                    cornerControl.EnableCornerMeasure = false;
                }
            }
            //
            // Get The Currently Programmed Serial Number
            //
            string value = m_IndicatorComm.GetData("SC1.S\r", false, true);

            // Strips the echoed parameter name, so the offsets below count from the start of the
            // value.
            value = value.Replace("SC1.S=", "");
            // Replies shorter than 55 characters leave the box empty. Otherwise the six characters
            // starting at offset 49 are shown, which matches the six-character check made when
            // Next is pressed.
            if( ( !String.IsNullOrEmpty( value ) ) && ( value.Length >= 55 ) )
            {
                serialNumberTextBox.Text = value.Substring( 49, 6 );                
            }
            //
            // Show the stored test weight amount
            //
            uxTestWeight.Text = m_scaleData[m_scaleNumber].WeightValue.ToString();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. The poll timer is stopped and disposed
            // in the FormClosing handler instead.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-generated layout. Besides placing controls, it sets the page order that the
        /// page-index constants depend on and subscribes the navigation, validation, page-enter,
        /// page-exit and button handlers below. The WizardWorks cancel confirmation is switched
        /// off, so the prompt in the Cancel handler is the only one shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCalibrationWizard));
            this.wizardWorksControl1 = new WizardWorks.WizardWorksControl();
            this.uxStatusBar = new System.Windows.Forms.StatusBar();
            this.uxStatus = new System.Windows.Forms.StatusBarPanel();
            this.serialNumberPage = new WizardWorks.WizardWorksPage();
            this.serialNumberTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.calibrationTypePage = new WizardWorks.WizardWorksPage();
            this.uxLinearCalibration = new System.Windows.Forms.RadioButton();
            this.uxSpanOnlyCalibration = new System.Windows.Forms.RadioButton();
            this.uxStandardCalibration = new System.Windows.Forms.RadioButton();
            this.testWeightPage = new WizardWorks.WizardWorksPage();
            this.uxCertifiedTestWeight = new System.Windows.Forms.CheckBox();
            this.uxChainsOrHooks = new System.Windows.Forms.CheckBox();
            this.uxTestWeight = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.calibrateZeroPage = new WizardWorks.WizardWorksPage();
            this.uxUseLastZero = new System.Windows.Forms.Button();
            this.uxCalibrateZero = new System.Windows.Forms.Button();
            this.calibrateCornerPage = new WizardWorks.WizardWorksPage();
            this.rollTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pitchTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cornerCalibrationControl2 = new CornerCalibrationControl();
            this.cornerCalibrationControl1 = new CornerCalibrationControl();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.calibrateSpanPage = new WizardWorks.WizardWorksPage();
            this.uxCalibrateSpan = new System.Windows.Forms.Button();
            this.calibrateLinearPage = new WizardWorks.WizardWorksPage();
            this.roll2TextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pitch2TextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.linearCalPointControl5 = new LinearCalPointControl();
            this.linearCalPointControl4 = new LinearCalPointControl();
            this.linearCalPointControl3 = new LinearCalPointControl();
            this.linearCalPointControl2 = new LinearCalPointControl();
            this.linearCalPointControl1 = new LinearCalPointControl();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.calibrateRezeroPage = new WizardWorks.WizardWorksPage();
            this.uxCalibrateRezero = new System.Windows.Forms.Button();
            this.finishPage = new WizardWorks.WizardWorksPage();
            this.label2 = new System.Windows.Forms.Label();
            this.calSpanRollTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.calSpanPitchTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.wizardWorksControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxStatus)).BeginInit();
            this.serialNumberPage.SuspendLayout();
            this.calibrationTypePage.SuspendLayout();
            this.testWeightPage.SuspendLayout();
            this.calibrateZeroPage.SuspendLayout();
            this.calibrateCornerPage.SuspendLayout();
            this.calibrateSpanPage.SuspendLayout();
            this.calibrateLinearPage.SuspendLayout();
            this.calibrateRezeroPage.SuspendLayout();
            this.finishPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardWorksControl1
            // 
            this.wizardWorksControl1.AccessibleRole = ((int)(System.Windows.Forms.AccessibleRole.None));
            this.wizardWorksControl1.AllowDrop = true;
            this.wizardWorksControl1.BackgroundImage = null;
            this.wizardWorksControl1.CausesValidation = true;
            this.wizardWorksControl1.Controls.Add(this.uxStatusBar);
            this.wizardWorksControl1.Controls.Add(this.serialNumberPage);
            this.wizardWorksControl1.Controls.Add(this.calibrationTypePage);
            this.wizardWorksControl1.Controls.Add(this.testWeightPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateZeroPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateCornerPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateSpanPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateLinearPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateRezeroPage);
            this.wizardWorksControl1.Controls.Add(this.finishPage);
            this.wizardWorksControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardWorksControl1.InitialPageIndex = 0;
            this.wizardWorksControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardWorksControl1.Name = "wizardWorksControl1";
            this.wizardWorksControl1.Size = new System.Drawing.Size(512, 613);
            this.wizardWorksControl1.TabIndex = 0;
            this.wizardWorksControl1.WizardButtonFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.wizardWorksControl1.WizardButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardWorksControl1.WizardCancelProperties.ConfirmationMessage = "Are you sure you want to cancel this wizard?";
            this.wizardWorksControl1.WizardCancelProperties.ConfirmOnCancel = false;
            this.wizardWorksControl1.WizardCancelProperties.ConfirmOnFormClose = false;
            this.wizardWorksControl1.WizardCancelProperties.ConfirmWindowTitle = "Confirm Cancel";
            this.wizardWorksControl1.WizardHeading = "Corner Match Scale Calibration";
            this.wizardWorksControl1.WizardHeadingVisible = true;
            this.wizardWorksControl1.WizardImage = ((System.Drawing.Image)(resources.GetObject("wizardWorksControl1.WizardImage")));
            this.wizardWorksControl1.WizardImageStyle = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.wizardWorksControl1.WizardPages.AddRange(new WizardWorks.WizardWorksPage[] {
            this.serialNumberPage,
            this.calibrationTypePage,
            this.testWeightPage,
            this.calibrateZeroPage,
            this.calibrateCornerPage,
            this.calibrateSpanPage,
            this.calibrateLinearPage,
            this.calibrateRezeroPage,
            this.finishPage});
            this.wizardWorksControl1.NextButtonClick += new WizardWorks.WizardWorksControl.NextButtonClickEventHandler(this.wizardWorksControl1_NextButtonClick);
            this.wizardWorksControl1.BackButtonClick += new WizardWorks.WizardWorksControl.BackButtonClickEventHandler(this.wizardWorksControl1_BackButtonClick);
            this.wizardWorksControl1.CancelButtonClick += new WizardWorks.WizardWorksControl.CancelButtonClickEventHandler(this.wizardWorksControl1_CancelButtonClick);
            this.wizardWorksControl1.FinishButtonClick += new WizardWorks.WizardWorksControl.FinishButtonClickEventHandler(this.wizardWorksControl1_FinishButtonClick);
            this.wizardWorksControl1.Load += new System.EventHandler(this.wizardWorksControl1_Load);
            // 
            // uxStatusBar
            // 
            this.uxStatusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxStatusBar.Location = new System.Drawing.Point(0, 591);
            this.uxStatusBar.Name = "uxStatusBar";
            this.uxStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.uxStatus});
            this.uxStatusBar.ShowPanels = true;
            this.uxStatusBar.Size = new System.Drawing.Size(512, 22);
            this.uxStatusBar.SizingGrip = false;
            this.uxStatusBar.TabIndex = 10;
            // 
            // uxStatus
            // 
            this.uxStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.uxStatus.Name = "uxStatus";
            this.uxStatus.Width = 512;
            // 
            // serialNumberPage
            // 
            this.serialNumberPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.serialNumberPage, WizardWorks.enumConfigurationType.Back_Next_Cancel, true, true, true, true, false, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.serialNumberPage.Controls.Add(this.serialNumberTextBox);
            this.serialNumberPage.Controls.Add(this.label6);
            this.serialNumberPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serialNumberPage.Location = new System.Drawing.Point(0, 0);
            this.serialNumberPage.Name = "serialNumberPage";
            this.serialNumberPage.OverrideButtonState = false;
            this.serialNumberPage.PageHeading = "Enter the serial number. Click \'Next\' when complete.";
            this.serialNumberPage.PageType = WizardWorks.enumPageType.Standard;
            this.serialNumberPage.Size = new System.Drawing.Size(512, 613);
            this.serialNumberPage.SuppressValidation = false;
            this.serialNumberPage.TabIndex = 17;
            // 
            // serialNumberTextBox
            // 
            this.serialNumberTextBox.Location = new System.Drawing.Point(247, 202);
            this.serialNumberTextBox.MaxLength = 10;
            this.serialNumberTextBox.Name = "serialNumberTextBox";
            this.serialNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.serialNumberTextBox.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(165, 205);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Serial Number:";
            // 
            // calibrationTypePage
            // 
            this.calibrationTypePage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrationTypePage, WizardWorks.enumConfigurationType.Next_Back_Prev_Cancel_Help, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrationTypePage.Controls.Add(this.uxLinearCalibration);
            this.calibrationTypePage.Controls.Add(this.uxSpanOnlyCalibration);
            this.calibrationTypePage.Controls.Add(this.uxStandardCalibration);
            this.calibrationTypePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrationTypePage.Location = new System.Drawing.Point(0, 0);
            this.calibrationTypePage.Name = "calibrationTypePage";
            this.calibrationTypePage.OverrideButtonState = false;
            this.calibrationTypePage.PageHeading = "Select the calibration type. Click \'Next\' when complete.";
            this.calibrationTypePage.PageType = WizardWorks.enumPageType.Question;
            this.calibrationTypePage.Size = new System.Drawing.Size(512, 613);
            this.calibrationTypePage.SuppressValidation = false;
            this.calibrationTypePage.TabIndex = 6;
            this.calibrationTypePage.PageExit += new WizardWorks.WizardWorksPage.PageExitEventHandler(this.calibrationTypePage_PageExit);
            // 
            // uxLinearCalibration
            // 
            this.uxLinearCalibration.Location = new System.Drawing.Point(152, 174);
            this.uxLinearCalibration.Name = "uxLinearCalibration";
            this.uxLinearCalibration.Size = new System.Drawing.Size(232, 24);
            this.uxLinearCalibration.TabIndex = 1;
            this.uxLinearCalibration.Text = "Standard Calibration with Linear Points";
            // 
            // uxSpanOnlyCalibration
            // 
            this.uxSpanOnlyCalibration.Location = new System.Drawing.Point(152, 204);
            this.uxSpanOnlyCalibration.Name = "uxSpanOnlyCalibration";
            this.uxSpanOnlyCalibration.Size = new System.Drawing.Size(280, 24);
            this.uxSpanOnlyCalibration.TabIndex = 2;
            this.uxSpanOnlyCalibration.Text = "Span Only Calibration";
            this.uxSpanOnlyCalibration.Visible = false;
            // 
            // uxStandardCalibration
            // 
            this.uxStandardCalibration.Checked = true;
            this.uxStandardCalibration.Location = new System.Drawing.Point(152, 144);
            this.uxStandardCalibration.Name = "uxStandardCalibration";
            this.uxStandardCalibration.Size = new System.Drawing.Size(144, 24);
            this.uxStandardCalibration.TabIndex = 0;
            this.uxStandardCalibration.TabStop = true;
            this.uxStandardCalibration.Text = "Standard Calibration";
            // 
            // testWeightPage
            // 
            this.testWeightPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.testWeightPage, WizardWorks.enumConfigurationType.Next_Back_Prev_Cancel_Help, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.testWeightPage.Controls.Add(this.uxCertifiedTestWeight);
            this.testWeightPage.Controls.Add(this.uxChainsOrHooks);
            this.testWeightPage.Controls.Add(this.uxTestWeight);
            this.testWeightPage.Controls.Add(this.label1);
            this.testWeightPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testWeightPage.Location = new System.Drawing.Point(0, 0);
            this.testWeightPage.Name = "testWeightPage";
            this.testWeightPage.OverrideButtonState = false;
            this.testWeightPage.PageHeading = "Enter the amount of test weight used for full scale calibration. Click \'Next\' when" +
    " complete.";
            this.testWeightPage.PageType = WizardWorks.enumPageType.Question;
            this.testWeightPage.Size = new System.Drawing.Size(512, 613);
            this.testWeightPage.SuppressValidation = false;
            this.testWeightPage.TabIndex = 7;
            this.testWeightPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler(this.testWeightPage_ValidatePage);
            this.testWeightPage.PageEnter += new WizardWorks.WizardWorksPage.PageEnterEventHandler(this.testWeightPage_PageEnter);
            // 
            // uxCertifiedTestWeight
            // 
            this.uxCertifiedTestWeight.Location = new System.Drawing.Point(117, 140);
            this.uxCertifiedTestWeight.Name = "uxCertifiedTestWeight";
            this.uxCertifiedTestWeight.Size = new System.Drawing.Size(312, 24);
            this.uxCertifiedTestWeight.TabIndex = 3;
            this.uxCertifiedTestWeight.Text = "Certified Test Weight used during cell normalization";
            this.uxCertifiedTestWeight.CheckedChanged += new System.EventHandler(this.uxCertifiedTestWeight_CheckedChanged);
            // 
            // uxChainsOrHooks
            // 
            this.uxChainsOrHooks.Location = new System.Drawing.Point(117, 237);
            this.uxChainsOrHooks.Name = "uxChainsOrHooks";
            this.uxChainsOrHooks.Size = new System.Drawing.Size(304, 24);
            this.uxChainsOrHooks.TabIndex = 2;
            this.uxChainsOrHooks.Text = "Chains or Hooks are used during calibration.";
            // 
            // uxTestWeight
            // 
            this.uxTestWeight.Enabled = false;
            this.uxTestWeight.Location = new System.Drawing.Point(161, 186);
            this.uxTestWeight.Name = "uxTestWeight";
            this.uxTestWeight.Size = new System.Drawing.Size(152, 20);
            this.uxTestWeight.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(161, 170);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Amount of Test Weight";
            // 
            // calibrateZeroPage
            // 
            this.calibrateZeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateZeroPage, WizardWorks.enumConfigurationType.Next_Back_Prev_Cancel_Help, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateZeroPage.Controls.Add(this.uxUseLastZero);
            this.calibrateZeroPage.Controls.Add(this.uxCalibrateZero);
            this.calibrateZeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateZeroPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateZeroPage.Name = "calibrateZeroPage";
            this.calibrateZeroPage.OverrideButtonState = false;
            this.calibrateZeroPage.PageHeading = "Remove weight from the scale. " +
                " If using chains or hooks hang them now.  Click \'Calibrate\' to calibrate the z" +
    "ero point. Click \'Next\' when complete.";
            this.calibrateZeroPage.PageType = WizardWorks.enumPageType.Question;
            this.calibrateZeroPage.Size = new System.Drawing.Size(512, 613);
            this.calibrateZeroPage.SuppressValidation = false;
            this.calibrateZeroPage.TabIndex = 8;
            this.calibrateZeroPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler(this.calibrateZeroPage_ValidatePage);
            // 
            // uxUseLastZero
            // 
            this.uxUseLastZero.Location = new System.Drawing.Point(136, 200);
            this.uxUseLastZero.Name = "uxUseLastZero";
            this.uxUseLastZero.Size = new System.Drawing.Size(216, 56);
            this.uxUseLastZero.TabIndex = 1;
            this.uxUseLastZero.Text = "Use Last Acquired Zero";
            this.uxUseLastZero.Visible = false;
            this.uxUseLastZero.Click += new System.EventHandler(this.uxUseLastZero_Click);
            // 
            // uxCalibrateZero
            // 
            this.uxCalibrateZero.Location = new System.Drawing.Point(136, 120);
            this.uxCalibrateZero.Name = "uxCalibrateZero";
            this.uxCalibrateZero.Size = new System.Drawing.Size(216, 56);
            this.uxCalibrateZero.TabIndex = 0;
            this.uxCalibrateZero.Text = "Calibrate Zero";
            this.uxCalibrateZero.Click += new System.EventHandler(this.uxCalibrateZero_Click);
            // 
            // calibrateCornerPage
            // 
            this.calibrateCornerPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateCornerPage, WizardWorks.enumConfigurationType.Next_Back_Prev_Cancel_Help, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateCornerPage.Controls.Add(this.rollTextBox);
            this.calibrateCornerPage.Controls.Add(this.label8);
            this.calibrateCornerPage.Controls.Add(this.pitchTextBox);
            this.calibrateCornerPage.Controls.Add(this.label7);
            this.calibrateCornerPage.Controls.Add(this.cornerCalibrationControl2);
            this.calibrateCornerPage.Controls.Add(this.cornerCalibrationControl1);
            this.calibrateCornerPage.Controls.Add(this.label17);
            this.calibrateCornerPage.Controls.Add(this.label18);
            this.calibrateCornerPage.Controls.Add(this.label19);
            this.calibrateCornerPage.Controls.Add(this.label20);
            this.calibrateCornerPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateCornerPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateCornerPage.Name = "calibrateCornerPage";
            this.calibrateCornerPage.OverrideButtonState = false;
            this.calibrateCornerPage.PageHeading = "Place the weight over each load cell in turn and click \'Measure\' to calibrate. Cl" +
    "ick \'Next when all load cells are completed.";
            this.calibrateCornerPage.PageType = WizardWorks.enumPageType.Question;
            this.calibrateCornerPage.Size = new System.Drawing.Size(512, 613);
            this.calibrateCornerPage.SuppressValidation = false;
            this.calibrateCornerPage.TabIndex = 14;
            // 
            // rollTextBox
            // 
            this.rollTextBox.Location = new System.Drawing.Point(53, 489);
            this.rollTextBox.Name = "rollTextBox";
            this.rollTextBox.ReadOnly = true;
            this.rollTextBox.Size = new System.Drawing.Size(63, 20);
            this.rollTextBox.TabIndex = 82;
            this.rollTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 492);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 13);
            this.label8.TabIndex = 81;
            this.label8.Text = "Roll:";
            // 
            // pitchTextBox
            // 
            this.pitchTextBox.Location = new System.Drawing.Point(53, 463);
            this.pitchTextBox.Name = "pitchTextBox";
            this.pitchTextBox.ReadOnly = true;
            this.pitchTextBox.Size = new System.Drawing.Size(63, 20);
            this.pitchTextBox.TabIndex = 80;
            this.pitchTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 466);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 79;
            this.label7.Text = "Pitch:";
            // 
            // cornerCalibrationControl2
            // 
            this.cornerCalibrationControl2.EnableCornerMeasure = true;
            this.cornerCalibrationControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cornerCalibrationControl2.Location = new System.Drawing.Point(16, 152);
            this.cornerCalibrationControl2.Name = "cornerCalibrationControl2";
            this.cornerCalibrationControl2.Size = new System.Drawing.Size(480, 24);
            this.cornerCalibrationControl2.Status = "Status";
            this.cornerCalibrationControl2.TabIndex = 78;
            this.cornerCalibrationControl2.CornerMeasurePress += new CornerCalibrationControl.CornerMeasurePressEventHandler(this.cornerCalibrationControl_CornerMeasurePress);
            // 
            // cornerCalibrationControl1
            // 
            this.cornerCalibrationControl1.EnableCornerMeasure = true;
            this.cornerCalibrationControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cornerCalibrationControl1.Location = new System.Drawing.Point(16, 128);
            this.cornerCalibrationControl1.Name = "cornerCalibrationControl1";
            this.cornerCalibrationControl1.Size = new System.Drawing.Size(480, 24);
            this.cornerCalibrationControl1.Status = "Status";
            this.cornerCalibrationControl1.TabIndex = 77;
            this.cornerCalibrationControl1.CornerMeasurePress += new CornerCalibrationControl.CornerMeasurePressEventHandler(this.cornerCalibrationControl_CornerMeasurePress);
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label17.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label17.Location = new System.Drawing.Point(352, 104);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(144, 22);
            this.label17.TabIndex = 76;
            this.label17.Text = "Normalization Value";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label18.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label18.Location = new System.Drawing.Point(232, 104);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(120, 22);
            this.label18.TabIndex = 75;
            this.label18.Text = "Status";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label19.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label19.Location = new System.Drawing.Point(16, 104);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(137, 22);
            this.label19.TabIndex = 74;
            this.label19.Text = "Load Cell";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label20.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label20.Location = new System.Drawing.Point(152, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(81, 22);
            this.label20.TabIndex = 73;
            this.label20.Text = "Calibrate";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calibrateSpanPage
            // 
            this.calibrateSpanPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateSpanPage, WizardWorks.enumConfigurationType.Next_Back_Prev_Cancel_Help, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateSpanPage.Controls.Add(this.calSpanRollTextBox);
            this.calibrateSpanPage.Controls.Add(this.label11);
            this.calibrateSpanPage.Controls.Add(this.calSpanPitchTextBox);
            this.calibrateSpanPage.Controls.Add(this.label12);
            this.calibrateSpanPage.Controls.Add(this.uxCalibrateSpan);
            this.calibrateSpanPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateSpanPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateSpanPage.Name = "calibrateSpanPage";
            this.calibrateSpanPage.OverrideButtonState = false;
            this.calibrateSpanPage.PageHeading = "Place weight on the scale and click \'Calibrate\' to calibrate the span point. Cl" +
    "ick \'Next\' when complete.";
            this.calibrateSpanPage.PageType = WizardWorks.enumPageType.Question;
            this.calibrateSpanPage.Size = new System.Drawing.Size(512, 613);
            this.calibrateSpanPage.SuppressValidation = false;
            this.calibrateSpanPage.TabIndex = 15;
            // 
            // uxCalibrateSpan
            // 
            this.uxCalibrateSpan.Location = new System.Drawing.Point(152, 184);
            this.uxCalibrateSpan.Name = "uxCalibrateSpan";
            this.uxCalibrateSpan.Size = new System.Drawing.Size(216, 56);
            this.uxCalibrateSpan.TabIndex = 2;
            this.uxCalibrateSpan.Text = "Calibrate Span";
            this.uxCalibrateSpan.Click += new System.EventHandler(this.uxCalibrateSpan_Click);
            // 
            // calibrateLinearPage
            // 
            this.calibrateLinearPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateLinearPage, WizardWorks.enumConfigurationType.Back_Next_Cancel, true, true, true, true, false, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateLinearPage.Controls.Add(this.roll2TextBox);
            this.calibrateLinearPage.Controls.Add(this.label9);
            this.calibrateLinearPage.Controls.Add(this.pitch2TextBox);
            this.calibrateLinearPage.Controls.Add(this.label10);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl5);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl4);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl3);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl2);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl1);
            this.calibrateLinearPage.Controls.Add(this.label5);
            this.calibrateLinearPage.Controls.Add(this.label4);
            this.calibrateLinearPage.Controls.Add(this.label3);
            this.calibrateLinearPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateLinearPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateLinearPage.Name = "calibrateLinearPage";
            this.calibrateLinearPage.OverrideButtonState = false;
            this.calibrateLinearPage.PageHeading = resources.GetString("calibrateLinearPage.PageHeading");
            this.calibrateLinearPage.PageType = WizardWorks.enumPageType.Standard;
            this.calibrateLinearPage.Size = new System.Drawing.Size(512, 613);
            this.calibrateLinearPage.SuppressValidation = false;
            this.calibrateLinearPage.TabIndex = 16;
            // 
            // roll2TextBox
            // 
            this.roll2TextBox.Location = new System.Drawing.Point(52, 494);
            this.roll2TextBox.Name = "roll2TextBox";
            this.roll2TextBox.ReadOnly = true;
            this.roll2TextBox.Size = new System.Drawing.Size(63, 20);
            this.roll2TextBox.TabIndex = 86;
            this.roll2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 497);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 13);
            this.label9.TabIndex = 85;
            this.label9.Text = "Roll:";
            // 
            // pitch2TextBox
            // 
            this.pitch2TextBox.Location = new System.Drawing.Point(52, 468);
            this.pitch2TextBox.Name = "pitch2TextBox";
            this.pitch2TextBox.ReadOnly = true;
            this.pitch2TextBox.Size = new System.Drawing.Size(63, 20);
            this.pitch2TextBox.TabIndex = 84;
            this.pitch2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 471);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 13);
            this.label10.TabIndex = 83;
            this.label10.Text = "Pitch:";
            // 
            // linearCalPointControl5
            // 
            this.linearCalPointControl5.EnableEdits = true;
            this.linearCalPointControl5.EnableMeasure = false;
            this.linearCalPointControl5.Location = new System.Drawing.Point(16, 254);
            this.linearCalPointControl5.Name = "linearCalPointControl5";
            this.linearCalPointControl5.PreviousStepWeight = 0F;
            this.linearCalPointControl5.Size = new System.Drawing.Size(488, 32);
            this.linearCalPointControl5.Status = "";
            this.linearCalPointControl5.TabIndex = 15;
            this.linearCalPointControl5.Weight = 0F;
            this.linearCalPointControl5.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
            // 
            // linearCalPointControl4
            // 
            this.linearCalPointControl4.EnableEdits = true;
            this.linearCalPointControl4.EnableMeasure = false;
            this.linearCalPointControl4.Location = new System.Drawing.Point(16, 222);
            this.linearCalPointControl4.Name = "linearCalPointControl4";
            this.linearCalPointControl4.PreviousStepWeight = 0F;
            this.linearCalPointControl4.Size = new System.Drawing.Size(488, 32);
            this.linearCalPointControl4.Status = "";
            this.linearCalPointControl4.TabIndex = 14;
            this.linearCalPointControl4.Weight = 0F;
            this.linearCalPointControl4.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
            // 
            // linearCalPointControl3
            // 
            this.linearCalPointControl3.EnableEdits = true;
            this.linearCalPointControl3.EnableMeasure = false;
            this.linearCalPointControl3.Location = new System.Drawing.Point(16, 190);
            this.linearCalPointControl3.Name = "linearCalPointControl3";
            this.linearCalPointControl3.PreviousStepWeight = 0F;
            this.linearCalPointControl3.Size = new System.Drawing.Size(488, 32);
            this.linearCalPointControl3.Status = "";
            this.linearCalPointControl3.TabIndex = 13;
            this.linearCalPointControl3.Weight = 0F;
            this.linearCalPointControl3.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
            // 
            // linearCalPointControl2
            // 
            this.linearCalPointControl2.EnableEdits = true;
            this.linearCalPointControl2.EnableMeasure = false;
            this.linearCalPointControl2.Location = new System.Drawing.Point(16, 158);
            this.linearCalPointControl2.Name = "linearCalPointControl2";
            this.linearCalPointControl2.PreviousStepWeight = 0F;
            this.linearCalPointControl2.Size = new System.Drawing.Size(488, 32);
            this.linearCalPointControl2.Status = "";
            this.linearCalPointControl2.TabIndex = 12;
            this.linearCalPointControl2.Weight = 0F;
            this.linearCalPointControl2.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
            // 
            // linearCalPointControl1
            // 
            this.linearCalPointControl1.EnableEdits = true;
            this.linearCalPointControl1.EnableMeasure = false;
            this.linearCalPointControl1.Location = new System.Drawing.Point(16, 126);
            this.linearCalPointControl1.Name = "linearCalPointControl1";
            this.linearCalPointControl1.PreviousStepWeight = 0F;
            this.linearCalPointControl1.Size = new System.Drawing.Size(488, 32);
            this.linearCalPointControl1.Status = "";
            this.linearCalPointControl1.TabIndex = 11;
            this.linearCalPointControl1.Weight = 0F;
            this.linearCalPointControl1.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label5.Location = new System.Drawing.Point(280, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(224, 23);
            this.label5.TabIndex = 10;
            this.label5.Text = "Status";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label4.Location = new System.Drawing.Point(176, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 23);
            this.label4.TabIndex = 9;
            this.label4.Text = "Calibrate";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label3.Location = new System.Drawing.Point(16, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 23);
            this.label3.TabIndex = 8;
            this.label3.Text = "Applied Weight";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calibrateRezeroPage
            // 
            this.calibrateRezeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateRezeroPage, WizardWorks.enumConfigurationType.Next_Back_Prev_Cancel_Help, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateRezeroPage.Controls.Add(this.uxCalibrateRezero);
            this.calibrateRezeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateRezeroPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateRezeroPage.Name = "calibrateRezeroPage";
            this.calibrateRezeroPage.OverrideButtonState = false;
            this.calibrateRezeroPage.PageHeading = "Remove all weight from the scale including chains and hooks. Click \'Calibrate\' to" +
    " reset zero. Click \'Next\' when complete.";
            this.calibrateRezeroPage.PageType = WizardWorks.enumPageType.Question;
            this.calibrateRezeroPage.Size = new System.Drawing.Size(512, 613);
            this.calibrateRezeroPage.SuppressValidation = false;
            this.calibrateRezeroPage.TabIndex = 13;
            this.calibrateRezeroPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler(this.calibrateRezeroPage_ValidatePage);
            // 
            // uxCalibrateRezero
            // 
            this.uxCalibrateRezero.Location = new System.Drawing.Point(152, 166);
            this.uxCalibrateRezero.Name = "uxCalibrateRezero";
            this.uxCalibrateRezero.Size = new System.Drawing.Size(216, 56);
            this.uxCalibrateRezero.TabIndex = 1;
            this.uxCalibrateRezero.Text = "Rezero Calibrate";
            this.uxCalibrateRezero.Click += new System.EventHandler(this.uxCalibrateRezero_Click);
            // 
            // finishPage
            // 
            this.finishPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.finishPage, WizardWorks.enumConfigurationType.Next_Back_Prev_Finish_Cancel_Help, true, true, true, true, true, false, true, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Packed, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.finishPage.Controls.Add(this.label2);
            this.finishPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishPage.Location = new System.Drawing.Point(0, 0);
            this.finishPage.Name = "finishPage";
            this.finishPage.OverrideButtonState = false;
            this.finishPage.PageHeading = "Calibration complete.";
            this.finishPage.PageType = WizardWorks.enumPageType.Finish;
            this.finishPage.Size = new System.Drawing.Size(512, 613);
            this.finishPage.SuppressValidation = false;
            this.finishPage.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(52, 114);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(384, 112);
            this.label2.TabIndex = 0;
            this.label2.Text = "You have successfully calibrated the scale. Press \'Finish\' to commit the calibrat" +
    "ion values, or \'Cancel\' to restore the previous calibration values.";
            // 
            // calSpanRollTextBox
            // 
            this.calSpanRollTextBox.Location = new System.Drawing.Point(55, 491);
            this.calSpanRollTextBox.Name = "calSpanRollTextBox";
            this.calSpanRollTextBox.ReadOnly = true;
            this.calSpanRollTextBox.Size = new System.Drawing.Size(63, 20);
            this.calSpanRollTextBox.TabIndex = 86;
            this.calSpanRollTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 494);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 13);
            this.label11.TabIndex = 85;
            this.label11.Text = "Roll:";
            // 
            // calSpanPitchTextBox
            // 
            this.calSpanPitchTextBox.Location = new System.Drawing.Point(55, 465);
            this.calSpanPitchTextBox.Name = "calSpanPitchTextBox";
            this.calSpanPitchTextBox.ReadOnly = true;
            this.calSpanPitchTextBox.Size = new System.Drawing.Size(63, 20);
            this.calSpanPitchTextBox.TabIndex = 84;
            this.calSpanPitchTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 468);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 13);
            this.label12.TabIndex = 83;
            this.label12.Text = "Pitch:";
            // 
            // CornerCalibrationWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(512, 613);
            this.ControlBox = false;
            this.Controls.Add(this.wizardWorksControl1);
            this.Name = "CornerCalibrationWizard";
            this.Text = "Corner Match Scale Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CornerCalibrationWizard_FormClosing);
            this.Load += new System.EventHandler(this.CornerCalibrationWizard_Load);
            this.wizardWorksControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxStatus)).EndInit();
            this.serialNumberPage.ResumeLayout(false);
            this.serialNumberPage.PerformLayout();
            this.calibrationTypePage.ResumeLayout(false);
            this.testWeightPage.ResumeLayout(false);
            this.testWeightPage.PerformLayout();
            this.calibrateZeroPage.ResumeLayout(false);
            this.calibrateCornerPage.ResumeLayout(false);
            this.calibrateCornerPage.PerformLayout();
            this.calibrateSpanPage.ResumeLayout(false);
            this.calibrateSpanPage.PerformLayout();
            this.calibrateLinearPage.ResumeLayout(false);
            this.calibrateLinearPage.PerformLayout();
            this.calibrateRezeroPage.ResumeLayout(false);
            this.finishPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// Sends CAL0 for this scale; for example, scale index 0 gives "SC1.CAL0\r". The send
        /// result overwrites m_hasCalibratedZero, so a failed retry after a success locks the zero
        /// page again until a later attempt succeeds.
        /// </summary>
        private void uxCalibrateZero_Click(object sender, EventArgs e)
        {
            SetStatusMessage("Calibrating Zero...");
            bool succeeded;
            string command = string.Format("SC{0}.CAL0\r", m_scaleNumber + 1);
            succeeded = m_IndicatorComm.SendCommand(command);            
            if (succeeded)
            {
                SetStatusMessage("Zero Calibration Complete.");
            }
            else
            {
                SetStatusMessage("Calibration Error.");
            }
            m_hasCalibratedZero = succeeded;
        }

		/// <summary>
		/// Sends CALSPAN for this scale and reports the result in the status bar. No flag records
		/// the outcome, so the span page can be left whether or not the command succeeded.
		/// </summary>
		private void uxCalibrateSpan_Click(object sender, EventArgs e)
		{
            // Set around the send so the navigation, cancel and poll handlers return early if they
            // run during it.
            measuring = true;
			SetStatusMessage("Calibrating Span...");
			string command = string.Format("SC{0}.CALSPAN\r", m_scaleNumber + 1);
			bool result = m_IndicatorComm.SendCommand(command);
			measuring = false;
			if (result)
				SetStatusMessage("Span Calibration Complete.");
			else
				SetStatusMessage("Calibration Error.");
		}
 
        /// <summary>
        /// Sends WLIN.C0 for this scale. The send result is not checked.
        /// </summary>
        private void ClearLinearPoints()
        {

			string command = string.Format("SC{0}.WLIN.C0\r", m_scaleNumber + 1);
			m_IndicatorComm.SendCommand(command);

        }

        /// <summary>
        /// All progress and error text goes to the single status bar panel. Each new message
        /// replaces the previous one.
        /// </summary>
        private void SetStatusMessage(string message)
        {
            uxStatus.Text=message;
        }

        /// <summary>
        /// Reads the scale's calibration, linear and per-cell parameters once into the old-data
        /// objects. Each value is stored as the raw string GetParameterValue returns, so an
        /// unreadable parameter becomes an empty string rather than an error.
        /// </summary>
        private void GetCurrentCalibration()
        {
            int ctr = 0;

            // Later calls do nothing. This keeps the first snapshot as the one Cancel restores,
            // even after calibration commands have changed the indicator.
            if (!m_gotCurrentCalibration)
            {
                SetStatusMessage("Getting Current Calibration...");

                m_oldLinearCalData = new LinearCalData();
                m_oldCalData = new CalibrationData();
                m_oldLoadcellData = new LoadcellData();

                // Each name is built from the scale header, for example "SC1.CD", "SC1.CW",
                // "SC1.WVAL" and "SC1.CALMULT".
                m_oldCalData.ZeroCounts = GetParameterValue(BuildCommandHeader() + "CD");
                m_oldCalData.SpanCounts = GetParameterValue(BuildCommandHeader() + "CW");
                m_oldCalData.WeightValue = GetParameterValue(BuildCommandHeader() + "WVAL");
                m_oldCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader() + "CALMULT");
                m_oldLinearCalData.Counts[0] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "1");
                m_oldLinearCalData.Counts[1] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "2");
                m_oldLinearCalData.Counts[2] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "3");
                m_oldLinearCalData.Counts[3] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "4");
                m_oldLinearCalData.Counts[4] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "5");
                m_oldLinearCalData.Weight[0] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "1");
                m_oldLinearCalData.Weight[1] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "2");
                m_oldLinearCalData.Weight[2] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "3");
                m_oldLinearCalData.Weight[3] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "4");
                m_oldLinearCalData.Weight[4] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "5");
                // One slot of the 16-slot arrays per load cell. Load cell parameters take no scale
                // prefix, for example "LC1.TRIM".
                for (ctr = 0; ctr < Indicator.MaxCellsPerScale; ctr++)
                {
                    m_oldLoadcellData.Trim[ctr] = GetParameterValue("LC" + (ctr + 1).ToString() + ".TRIM");
                    m_oldLoadcellData.Zero[ctr] = GetParameterValue("LC" + (ctr + 1).ToString() + ".ZERO");
                }
                SetStatusMessage("");
                m_gotCurrentCalibration = true;
            }
        }

        /// <summary>
        /// Rereads the same parameters as GetCurrentCalibration into fresh objects. It has no
        /// once-only guard, so each call reflects whatever the indicator holds at that moment.
        /// </summary>
        private void GetNewCalibration()
        {
            int ctr = 0;
            SetStatusMessage("Getting New Calibration...");
            m_newLinearCalData = new LinearCalData();
            m_newCalData = new CalibrationData();
            m_newLoadcellData = new LoadcellData();
            m_newCalData.ZeroCounts = GetParameterValue(BuildCommandHeader() + "CD");
            m_newCalData.SpanCounts = GetParameterValue(BuildCommandHeader() + "CW");
            m_newCalData.WeightValue = GetParameterValue(BuildCommandHeader() + "WVAL");
            m_newCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader() + "CALMULT");
            m_newLinearCalData.Counts[0] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "1");
            m_newLinearCalData.Counts[1] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "2");
            m_newLinearCalData.Counts[2] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "3");
            m_newLinearCalData.Counts[3] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "4");
            m_newLinearCalData.Counts[4] = GetParameterValue(BuildCommandHeader() + LINCOUNTBASE + "5");
            m_newLinearCalData.Weight[0] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "1");
            m_newLinearCalData.Weight[1] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "2");
            m_newLinearCalData.Weight[2] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "3");
            m_newLinearCalData.Weight[3] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "4");
            m_newLinearCalData.Weight[4] = GetParameterValue(BuildCommandHeader() + LINWEIGHTBASE + "5");
            // Uses the same per-cell names as the snapshot, for example "LC2.TRIM" and "LC2.ZERO"
            // for the second slot.
            for (ctr = 0; ctr < Indicator.MaxCellsPerScale; ctr++)
            {
                m_newLoadcellData.Trim[ctr] = GetParameterValue("LC" + (ctr + 1).ToString() + ".TRIM");
                m_newLoadcellData.Zero[ctr] = GetParameterValue("LC" + (ctr + 1).ToString() + ".ZERO");
            }
            SetStatusMessage("");
        }

        /// <summary>
        /// Values are written back in a fixed order: weight value, zero counts, span counts,
        /// multiplier, the five linear counts and five linear weights, then each load cell's trim
        /// and zero. The first failed send
        /// stops the sequence, so the indicator can be left with only the earlier values restored.
        /// </summary>
        private void RestoreOldCalibration()
        {
            SetStatusMessage("Restoring Old Calibration Data...");
            try
            {
                bool success;
                // A failed send is turned into an exception, so the single catch below handles a
                // failure at any step the same way.
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + "WVAL=" + m_oldCalData.WeightValue);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + "CD=" + m_oldCalData.ZeroCounts);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + "CW=" + m_oldCalData.SpanCounts);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + "CALMULT=" + m_oldCalData.CalibrationMultiplier);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINCOUNTBASE + "1" + "=" + m_oldLinearCalData.Counts[0]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINCOUNTBASE + "2" + "=" + m_oldLinearCalData.Counts[1]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINCOUNTBASE + "3" + "=" + m_oldLinearCalData.Counts[2]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINCOUNTBASE + "4" + "=" + m_oldLinearCalData.Counts[3]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINCOUNTBASE + "5" + "=" + m_oldLinearCalData.Counts[4]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINWEIGHTBASE + "1" + "=" + m_oldLinearCalData.Weight[0]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINWEIGHTBASE + "2" + "=" + m_oldLinearCalData.Weight[1]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINWEIGHTBASE + "3" + "=" + m_oldLinearCalData.Weight[2]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINWEIGHTBASE + "4" + "=" + m_oldLinearCalData.Weight[3]);
                if (success == false)
                    throw (new Exception());
                success = m_IndicatorComm.SendCommand(BuildCommandHeader() + LINWEIGHTBASE + "5" + "=" + m_oldLinearCalData.Weight[4]);
                if (success == false)
                    throw (new Exception());
                for (int ctr = 0; ctr < Indicator.MaxCellsPerScale; ctr++)
                {
                    // Trim and zero are sent only when the snapshot holds a non-empty string. A
                    // cell whose read returned nothing or a "??" reply is left untouched.
                    if (m_oldLoadcellData.Trim[ctr].Length > 0)
                    {
                        success = m_IndicatorComm.SendCommand("LC" + (ctr + 1).ToString() + ".TRIM=" + m_oldLoadcellData.Trim[ctr]);
                        if (success == false)
                            throw (new Exception());
                    }
                    if (m_oldLoadcellData.Zero[ctr].Length > 0)
                    {
                        success = m_IndicatorComm.SendCommand("LC" + (ctr + 1).ToString() + ".ZERO=" + m_oldLoadcellData.Zero[ctr]);
                        if (success == false)
                            throw (new Exception());
                    }
                }
            }
            catch
            {
                // Any failed send ends the restore here with a message box. The status bar is
                // still cleared afterwards.
                MessageBox.Show("Unable to restore the old calibration values.");
            }
            SetStatusMessage("");
        }

        /// <summary>
        /// Sends a read command and keeps the text after the first '=' in the trimmed reply; for
        /// example, "SC1.CD=123456" gives "123456". A reply with no '=' is used whole. Returns an
        /// empty string when that text is empty or starts with "??", so callers treat the empty
        /// string as the only failure value.
        /// </summary>
        protected string GetParameterValue(string command)
        {
            string retValue = "";
            string data = m_IndicatorComm.GetData(command, false, true).Trim();
            int location = data.IndexOf("="); //find the position of the = character.
            if (location != -1)
                data = data.Substring(location + 1);
            //
            // Make sure the response is valid, and put it
            // in a string.
            //
            if (IsValidResponse(data))
                retValue = data;
            return retValue;
        }

        /// <summary>
        /// Accepts any non-empty reply that does not start with "??".
        /// </summary>
        protected bool IsValidResponse(string IndicatorResponse)
        {
            return (IndicatorResponse.Length > 0) && (!IndicatorResponse.StartsWith("??"));
        }

        /// <summary>
        /// Converts the zero-based scale index to the indicator's one-based prefix; for example,
        /// index 1 gives "SC2.".
        /// </summary>
        private string BuildCommandHeader()
        {
            return "SC" + (m_scaleNumber + 1).ToString() + ".";
        }

		/// <summary>
		/// These public events are raised through the protected On methods below. Each On method
		/// does nothing when no handler is attached.
		/// </summary>
		public delegate void MeasurePressEventHandler(object sender, System.EventArgs args);
		public event MeasurePressEventHandler MeasurePress;

		protected virtual void OnMeasurePress(EventArgs e)
		{
			if (MeasurePress != null)
				MeasurePress(this, e);
		}

		public delegate void CornerMeasurePressEventHandler(object sender,System.EventArgs args);
        public event MeasurePressEventHandler CornerMeasurePress;
        /// <summary>
        /// Sets measuring before raising the event, so the navigation and poll handlers treat a
        /// measurement as running from this call on.
        /// </summary>
        protected virtual void OnCornerMeasurePress(EventArgs e)
        {
            // bubble the event up
            measuring = true;
            if (CornerMeasurePress != null)
                CornerMeasurePress(this, e);
        }

        /// <summary>
        /// Writes one linear point. It sends the entered weight as WLIN.V{n} and then, only if that
        /// send succeeded, the WLIN.C{n} command for the same point. For example, point 2 with
        /// weight 250.5 on scale index 0 sends "SC1.WLIN.V2=250.5\r" and then "SC1.WLIN.C2\r". The
        /// weight is formatted with the invariant culture, so it always goes out with a point as
        /// the decimal mark.
        /// </summary>
        private void linearCalPointControl_MeasurePress(object sender, System.EventArgs e)
        {
            SetStatusMessage("Transmitting");
            bool bSucceeded;
            LinearCalPointControl controlOne = sender as LinearCalPointControl;
            if (controlOne != null)
            {
                // Measure is disabled during the send and re-enabled only on failure. A successful
                // point cannot be measured again, but a failed one can be retried.
                controlOne.EnableMeasure = false;
                if (controlOne == linearCalPointControl1)
                {
                    string command = string.Format("SC{0}.WLIN.V1={1}\r", m_scaleNumber + 1, controlOne.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    bSucceeded = m_IndicatorComm.SendCommand(command);
                    command = string.Format("SC{0}.WLIN.C1\r", m_scaleNumber + 1);
                    bSucceeded = bSucceeded && m_IndicatorComm.SendCommand(command);
                    controlOne.Status = bSucceeded ? "Success" : "Error";
                    controlOne.EnableMeasure = !bSucceeded;
                    // Passes this point's weight to the next control as its previous step weight,
                    // whether or not the sends succeeded. The fifth point has no next control.
                    linearCalPointControl2.PreviousStepWeight = controlOne.Weight;
                }
                if (controlOne == linearCalPointControl2)
                {
                    string command = string.Format("SC{0}.WLIN.V2={1}\r", m_scaleNumber + 1, controlOne.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    bSucceeded = m_IndicatorComm.SendCommand(command);
                    command = string.Format("SC{0}.WLIN.C2\r", m_scaleNumber+1);
                    bSucceeded = bSucceeded && m_IndicatorComm.SendCommand(command);
                    controlOne.Status = bSucceeded ? "Success" : "Error";
                    controlOne.EnableMeasure = !bSucceeded;
                    linearCalPointControl3.PreviousStepWeight = controlOne.Weight;
                }
                if (controlOne == linearCalPointControl3)
                {
                    string command = string.Format("SC{0}.WLIN.V3={1}\r", m_scaleNumber + 1, controlOne.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    bSucceeded = m_IndicatorComm.SendCommand(command);
                    command = string.Format("SC{0}.WLIN.C3\r", m_scaleNumber + 1);
                    bSucceeded = bSucceeded && m_IndicatorComm.SendCommand(command);
                    controlOne.Status = bSucceeded ? "Success" : "Error";
                    controlOne.EnableMeasure = !bSucceeded;
                    linearCalPointControl4.PreviousStepWeight = controlOne.Weight;
                }
                if (controlOne == linearCalPointControl4)
                {
                    string command = string.Format("SC{0}.WLIN.V4={1}\r", m_scaleNumber + 1, controlOne.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    bSucceeded = m_IndicatorComm.SendCommand(command);
                    command = string.Format("SC{0}.WLIN.C4\r", m_scaleNumber + 1);
                    bSucceeded = bSucceeded && m_IndicatorComm.SendCommand(command);
                    controlOne.Status = bSucceeded ? "Success" : "Error";
                    controlOne.EnableMeasure = !bSucceeded;
                    linearCalPointControl5.PreviousStepWeight = controlOne.Weight;
                }
                if (controlOne == linearCalPointControl5)
                {
                    string command = string.Format("SC{0}.WLIN.V5={1}\r", m_scaleNumber + 1, controlOne.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    bSucceeded = m_IndicatorComm.SendCommand(command);
                    command = string.Format("SC{0}.WLIN.C5\r", m_scaleNumber + 1);
                    bSucceeded = bSucceeded && m_IndicatorComm.SendCommand(command);
                    controlOne.Status = bSucceeded ? "Success" : "Error";
                    controlOne.EnableMeasure = !bSucceeded;
                }
            }
            SetStatusMessage("");
            // Clears the shared flag so the navigation handlers and the poll run normally again.
            measuring = false;
        }

        /// <summary>
        /// Routes Next according to the current page and the chosen options. Each jump calls
        /// NavigateTo and then sets CancelAction = true, which stops the wizard's own advance from
        /// moving a second page. Pages not handled here advance by one, for example calibration
        /// type to test weight and zero to corner.
        /// </summary>
        private void wizardWorksControl1_NextButtonClick(object sender, WizardButtonClickEventArgs e)
        {
            // Next is ignored while a measurement or calibration command is running.
            if (measuring == true)
            {
                e.CancelAction = true;
                return;
            }

            // Serial Number Page
            if (wizardWorksControl1.CurrentPageIndex == SERIAL_NUMBER_PAGE)
            {
                // The serial number must be exactly six characters that Int32.TryParse accepts.
                // For example, "12345" and "12A456" are both refused with the same message.
                if (serialNumberTextBox.Text.Length != 6)
                {
                    MessageBox.Show("Please enter the 6 digit serial number.", "Serial Number", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.CancelAction = true;
                    return;
                }
                else
                {
                    int temp;

                    if( Int32.TryParse(serialNumberTextBox.Text,out temp) == false )
                    {
                        MessageBox.Show("Please enter the 6 digit serial number.", "Serial Number", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.CancelAction = true;
                        return;
                    }

                    // The serial number command has no scale prefix, unlike the calibration
                    // commands.
                    if ( m_IndicatorComm.SendCommand("SERIAL_NUMBER=" + serialNumberTextBox.Text + "\r") == false)
                    {
                        MessageBox.Show("Error setting serial number.", "Serial Number", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        // After a successful send, the handler navigates directly and cancels the
                        // default advance.
                        wizardWorksControl1.NavigateTo(CALIBRATION_TYPE_PAGE);
                        e.CancelAction = true;    
                        return;
                    }
                }
            }

            //
            // On the calibration type page, the certified test weight option
            // is only available for a standard calibration
            //
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATION_TYPE_PAGE)
            {
                 // The test weight page's PageEnter sets this option again. Here the default
                 // advance to the test weight page goes ahead after the return.
                 uxCertifiedTestWeight.Enabled = uxStandardCalibration.Checked;
                return;
            }

            //
            // Corner Match Calibration Page
            //
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_CORNER_PAGE )
            {
                //
                // Without certified test weight, move on to the span page.
                //
                if (uxStandardCalibration.Checked && !uxCertifiedTestWeight.Checked)        
                {
                    // A standard calibration without a certified weight continues at the span
                    // page.
                    wizardWorksControl1.NavigateTo( CALIBRATE_SPAN_PAGE );
                    e.CancelAction = true;
                    return;
                }

                // Reached for a standard calibration with a certified weight, for linear and for
                // span only. Linear points come next if chosen, then re-zero if chains or hooks
                // were used, otherwise finish.
                if (uxLinearCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
                    if (linearCalPointControl1.CanFocus)
                    {
                        linearCalPointControl1.Focus();
                    }
                    e.CancelAction = true;
                    return;
                }
                else if (uxChainsOrHooks.Checked)
                {
                    wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
                    // Resets the re-zero flag, so the re-zero page's validation needs a REZERO
                    // performed on this visit.
                    m_hasRezeroed = false;
                    e.CancelAction = true;
                    return;
                }
                else
                {
                    wizardWorksControl1.NavigateTo(FINISH_PAGE);
                    e.CancelAction = true;
                    return;
                }
            }

            // Calibrate Span Page
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE)
            {
                // Makes the same choice as when leaving the corner page: linear points first, then
                // re-zero, then finish.
                if( uxLinearCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE );
                    if ( linearCalPointControl1.CanFocus)
                    {
                        linearCalPointControl1.Focus();
                    }
                    e.CancelAction = true;
                    return;
                }
                else if (uxChainsOrHooks.Checked)
                {
                    wizardWorksControl1.NavigateTo( RE_ZERO_PAGE );
                    m_hasRezeroed = false;
                    e.CancelAction = true;
                    return;
                }
                else
                {
                    wizardWorksControl1.NavigateTo( FINISH_PAGE );
                    e.CancelAction = true;
                    return;
                }
            }

            //
            // Linear Calibration Page
            //
            if (wizardWorksControl1.CurrentPageIndex == LINEAR_POINTS_PAGE)
            {
                if (uxChainsOrHooks.Checked)
                {
                    // NextPage from the linear page lands on index 7, the re-zero page, because it
                    // directly follows in the page order.
                    wizardWorksControl1.NextPage();
                    m_hasRezeroed = false;
                    e.CancelAction = true;
                    return;
                }
                else
                {
                    wizardWorksControl1.NavigateTo(FINISH_PAGE);
                    e.CancelAction = true;
                    return;
                }
            }

            //
            // If this is a span only calibration, skip the zero
            // and corners pages.
            //
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATION_WEIGHT_PAGE)
            {
                 //
                 // If this is a span only calibration, skip forward
                 // and move to the span page.
                 //
                if (uxSpanOnlyCalibration.Checked )  
                {
                    // Span only jumps from the test weight page to the span page, skipping the
                    // zero and corner pages. Other types fall through to the default advance to
                    // the zero page.
                    wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
                    e.CancelAction = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Back mirrors the Next routing, so the user returns to the page they actually came from.
        /// Pages without a case here step back one page by default, and nothing runs while a
        /// measurement is in progress.
        /// </summary>
        private void wizardWorksControl1_BackButtonClick(object sender, WizardButtonClickEventArgs e)
        {
            if (measuring == true)
            {
                e.CancelAction = true;
                return;
            }


            // Finish Page
            if (wizardWorksControl1.CurrentPageIndex == FINISH_PAGE)
            {
                // The checks follow the forward path in reverse: re-zero if chains or hooks were
                // used, then linear points, then span or corner depending on the certified weight.
                if (uxChainsOrHooks.Checked)
                {
                    wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
                    e.CancelAction = true;
                    return;
                }

                if (uxLinearCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
                    e.CancelAction = true;
                    return;
                }

                if (uxStandardCalibration.Checked && !uxCertifiedTestWeight.Checked)
                {
                    wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
                    e.CancelAction = true;
                    return;
                }

                // A standard calibration with a certified weight skipped the span page going
                // forward, so Back returns to the corner page.
                if (uxStandardCalibration.Checked && uxCertifiedTestWeight.Checked)
                {
                    wizardWorksControl1.NavigateTo(CALIBRATE_CORNER_PAGE);
                    e.CancelAction = true;
                    return;
                }
            }
            // Calibrate Re-zero Page
            else if (wizardWorksControl1.CurrentPageIndex == RE_ZERO_PAGE)
            {
                // From re-zero, the previous page is linear points, span or corner, chosen as on
                // the finish page but without the chains check.
                if (uxLinearCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo( LINEAR_POINTS_PAGE );
                    e.CancelAction = true;
                    return;
                }

                if (uxStandardCalibration.Checked && !uxCertifiedTestWeight.Checked)
                {
                    wizardWorksControl1.NavigateTo( CALIBRATE_SPAN_PAGE );
                    e.CancelAction = true;
                    return;
                }

                if (uxStandardCalibration.Checked && uxCertifiedTestWeight.Checked)
                {
                    wizardWorksControl1.NavigateTo( CALIBRATE_CORNER_PAGE );
                    e.CancelAction = true;
                    return;
                }
            }     
            else if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE)
            {
                // Span only reached this page straight from the test weight page, so Back returns
                // there. Otherwise the default step goes back to the corner page.
                if (uxSpanOnlyCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo(CALIBRATION_WEIGHT_PAGE);
                    e.CancelAction = true;
                    return;             
                }
            }
            else if (wizardWorksControl1.CurrentPageIndex == CALIBRATION_TYPE_PAGE)
            {
                // Returns to the serial number page by index. The serial number is sent again when
                // Next is pressed there.
                wizardWorksControl1.NavigateTo(SERIAL_NUMBER_PAGE);
                e.CancelAction = true;
                return;
            }
        }

        /// <summary>
        /// Validates the test weight only for standard calibration. Other types leave the page
        /// without checks and keep the previous m_testWeightAmount. The text must be 1 to 8
        /// characters and parse as a float greater than zero in the current culture. For example,
        /// "500" stores 500, while "0", "-5" or "abc" keep the user on the page with a status
        /// message.
        /// </summary>
        private void testWeightPage_ValidatePage(object sender, WizardPageEventArgs e)
        {
            if( uxStandardCalibration.Checked )
            {
                if ((uxTestWeight.Text.Length > 0) && (uxTestWeight.Text.Length < 9))
                {
                    float value = 0;
                    try
                    {
                        // A parse error lands in the catch and refuses the page, in the same way
                        // as a value of zero or less.
                        value = float.Parse(uxTestWeight.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
                        if (value <= 0)
                        {
                            e.CancelAction = true;
                            SetStatusMessage("Enter A Valid Test Weight Amount");
                        }
                        else
                        {
                            m_testWeightAmount = value;
                            e.CancelAction = false;
                            SetStatusMessage("");
                        }
                    }
                    catch
                    {
                        e.CancelAction = true;
                        SetStatusMessage("Enter A Valid Test Weight Amount");
                    }
                }
                else
                {
                    e.CancelAction = true;
                    SetStatusMessage("Enter A Valid Test Weight Amount");
                }
            }
        }

        /// <summary>
        /// Blocks leaving the zero page until either the zero calibration or the last-zero command
        /// has succeeded.
        /// </summary>
        private void calibrateZeroPage_ValidatePage(object sender, WizardPageEventArgs e)
        {
            e.CancelAction = !m_hasCalibratedZero;
        }

        /// <summary>
        /// Sends REZERO for this scale. The result decides whether the re-zero page can be left.
        /// </summary>
        private void uxCalibrateRezero_Click(object sender, System.EventArgs e)
        {
            SetStatusMessage("Re-Zeroing...");
            bool succeeded;
            string command = string.Format("SC{0}.REZERO\r", m_scaleNumber + 1);
            succeeded = m_IndicatorComm.SendCommand(command);
            if (succeeded)
                SetStatusMessage("Rezero Calibration Complete");
            else
                SetStatusMessage("Rezero Calibration Error");
            m_hasRezeroed = succeeded;
        }

        /// <summary>
        /// Blocks leaving the re-zero page until a REZERO has succeeded since Next last routed
        /// here.
        /// </summary>
        private void calibrateRezeroPage_ValidatePage(object sender, WizardPageEventArgs e)
        {
            e.CancelAction = !m_hasRezeroed;
        }

        /// <summary>
        /// The snapshot is taken on leaving the type page, before any zero, corner, span or linear
        /// command is sent. Only the serial number has already been written by then.
        /// </summary>
        private void calibrationTypePage_PageExit(object sender, WizardPageEventArgs e)
        {
            if (!m_gotCurrentCalibration)
            {
                GetCurrentCalibration();
            }
        }

        /// <summary>
        /// Asks for confirmation itself, because the wizard's own prompt is off. Yes restores the
        /// snapshot if one was taken and lets the cancel proceed; No cancels the cancel. The button
        /// is ignored while measuring.
        /// </summary>
        private void wizardWorksControl1_CancelButtonClick(object sender, WizardButtonClickEventArgs e)
        {
            if (measuring == true)
            {
                e.CancelAction = true;
                return;
            }

            if (MessageBox.Show("Are you sure you want to cancel this wizard?", "Cancel Calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (m_gotCurrentCalibration)
                {
                    RestoreOldCalibration();
                }
                
            }
            else
            {
                e.CancelAction = true;
            }
        }

        /// <summary>
        /// Alternative to calibrating zero. It sends LASTZERO and sets the same flag, so either
        /// button satisfies the zero page. The button starts hidden.
        /// </summary>
        private void uxUseLastZero_Click(object sender, EventArgs e)
        {
            SetStatusMessage("Transmitting");
            bool succeeded;
			string command = string.Format("SC{0}.LASTZERO\r", m_scaleNumber + 1);
			succeeded = m_IndicatorComm.SendCommand(command);
            if (succeeded)
            {
                SetStatusMessage("Last Zero Complete");
            }
            else
            {
                SetStatusMessage("Last Zero Calibration Error");
            }
            m_hasCalibratedZero = succeeded;
        }

        /// <summary>
        /// Handles Measure for a corner. For the first corner in a standard calibration, it first
        /// sends the test weight as WVAL (for example, 500 gives "SC1.WVAL=500\r") and then CAL1;
        /// the second corner sends CAL2. Each successful step adds one to m_cornersCalibrated. When
        /// that count reaches the number of assigned cells, NORM is sent.
        /// </summary>
        private void cornerCalibrationControl_CornerMeasurePress(object sender, EventArgs e)
        {
            measuring = true;
            string done, command;
            bool success;
            CornerCalibrationControl cornerOne = sender as CornerCalibrationControl;
            if (cornerOne != null)
            {
                // Disabled during the send, re-enabled on failure for a retry, and left disabled
                // after a success.
                cornerOne.EnableCornerMeasure = false;
                if (cornerOne == cornerCalibrationControl1)
                {
                    if (uxStandardCalibration.Checked)
                    {
                        SetStatusMessage("Sending Test Weight Value.");
                        command = string.Format("SC{0}.WVAL={1}\r", m_scaleNumber + 1, m_testWeightAmount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        success = m_IndicatorComm.SendCommand(command);
                    }
                    else
                        success = true;
                    if (success == true)
                    {
                        m_calStep = 1;
                        success = DoCornerCalibrationStep(out done, m_calStep);
                        cornerOne.Status = done;
                        cornerOne.EnableCornerMeasure = !success;
                        if (success == true)
                        {
                            // Unlocks the second corner only after the first succeeds, and only if
                            // that control is enabled.
                            if (cornerCalibrationControl2.Enabled)
                                cornerCalibrationControl2.EnableCornerMeasure = true;
                            m_cornersCalibrated++;
                        }
                    }
                    else
                    {
                        // A failed WVAL send skips CAL1 entirely and re-enables the first corner
                        // so the whole step can be repeated.
                        SetStatusMessage("Calibration Error While Setting Test Weight Value.");
                        cornerOne.EnableCornerMeasure = true;
                    }
                }
                if (cornerOne == cornerCalibrationControl2)
                {
                    m_calStep = 2;
                    success = DoCornerCalibrationStep(out done, m_calStep);
                    cornerOne.Status = done;
                    cornerOne.EnableCornerMeasure = !success;
                    if (success == true)
                    {
                        m_cornersCalibrated++;
                    }
                }
                // With one assigned cell, NORM follows the first success; with two, it follows the
                // second. On success, the load cell of each enabled corner control is refreshed
                // from the indicator.
                if (m_cornersCalibrated == m_numberOfCornersToCalibrate)
                {
                    SetStatusMessage("Normalizing...");
                    command = string.Format("SC{0}.NORM\r", m_scaleNumber + 1);
                    success = m_IndicatorComm.SendCommand(command);
                    if (success)
                    {
                        SetStatusMessage("Normalization Successful");
                        DisplayAllNormalizations();
                    }
                    else
                    {
                        SetStatusMessage("Normalization Failed. Cancel And Restart The Calibration Process");
                    }
                }
                // Cleared after the sends so navigation, cancel and the poll run normally again.
                measuring = false;
            }
        }

        /// <summary>
        /// Sends CAL{stepNumber} for this scale and returns the send result; for example, step 2 on
        /// scale index 0 gives "SC1.CAL2\r". The message is "Success" or "Failure" and is shown in
        /// the corner control's status column.
        /// </summary>
        private bool DoCornerCalibrationStep(out string message, int stepNumber)
        {
            string command = string.Format("SC{0}.CAL{1}\r", m_scaleNumber + 1, stepNumber);
            bool success = m_IndicatorComm.SendCommand(command);
            if (success)
            {
                message = "Success";
                return success;
            }
            else
            {
                message = "Failure";
                return success;
            }
        }

        /// <summary>
        /// Passes the shared indicator link to the load cell's GetFromIndicator.
        /// </summary>
        private void DisplayNormalization(Loadcell cellOne)
        {
            cellOne.GetFromIndicator(m_IndicatorComm);
        }

        /// <summary>
        /// Walks the corner page's child controls and refreshes the load cell of each enabled
        /// corner control. The as-cast skips labels and text boxes.
        /// </summary>
        private void DisplayAllNormalizations()
        {
            foreach (object ctrl in calibrateCornerPage.Controls)
            {
                CornerCalibrationControl cctrl = ctrl as CornerCalibrationControl;
                if (cctrl != null)
                {
                    if (cctrl.Enabled == true)
                    {
                        DisplayNormalization(cctrl.CellOne);
                    }
                }
            }
        }

        private void testWeightPage_PageEnter(object sender, WizardPageEventArgs e)
        {
            //
            // Only enable the certified test weight option if we are doing a
            // full scale calibration
            //
            uxCertifiedTestWeight.Enabled = !uxSpanOnlyCalibration.Checked;

        }

        /// <summary>
        /// Copies the new snapshot into the stored scale data. Each numeric field is parsed in its
        /// own try, so an empty or unparsable value leaves that stored field unchanged without
        /// stopping the others; for example, a WeightValue of "" keeps the old stored weight.
        /// Weight value and multiplier parse with the invariant culture, and the counts with the
        /// current culture. GetNewCalibration must run first, because this method reads the
        /// new-data objects.
        /// </summary>
        private void WriteScaleSettings()
        {
            try
            {
                m_scaleData[m_scaleNumber].WeightValue = Double.Parse(m_newCalData.WeightValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            try
            {
                m_scaleData[m_scaleNumber].ZeroCounts = Int32.Parse(m_newCalData.ZeroCounts);
            }
            catch (Exception)
            {
            }
            try
            {
                m_scaleData[m_scaleNumber].SpanCounts = Int32.Parse(m_newCalData.SpanCounts);
            }
            catch (Exception)
            {
            }
            try
            {
                m_scaleData[m_scaleNumber].CalibrationMultiplier = double.Parse(m_newCalData.CalibrationMultiplier, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            //
            // Set the Locally stored linear values.
            //
            if (m_newLinearCalData.Weight[0].Length > 0)
                m_scaleData[m_scaleNumber].LinearValue1 = m_newLinearCalData.Weight[0];
            if (m_newLinearCalData.Weight[1].Length > 0)
                m_scaleData[m_scaleNumber].LinearValue2 = m_newLinearCalData.Weight[1];
            if (m_newLinearCalData.Weight[2].Length > 0)
                m_scaleData[m_scaleNumber].LinearValue3 = m_newLinearCalData.Weight[2];
            if (m_newLinearCalData.Weight[3].Length > 0)
                m_scaleData[m_scaleNumber].LinearValue4 = m_newLinearCalData.Weight[3];
            if (m_newLinearCalData.Weight[4].Length > 0)
                m_scaleData[m_scaleNumber].LinearValue5 = m_newLinearCalData.Weight[4];
            // Counts follow the same non-empty rule as the weights above. A point that read empty
            // or "??" keeps its stored value.
            if (m_newLinearCalData.Counts[0].Length > 0)
                m_scaleData[m_scaleNumber].LinearCounts1 = m_newLinearCalData.Counts[0];
            if (m_newLinearCalData.Counts[1].Length > 0)
                m_scaleData[m_scaleNumber].LinearCounts2 = m_newLinearCalData.Counts[1];
            if (m_newLinearCalData.Counts[2].Length > 0)
                m_scaleData[m_scaleNumber].LinearCounts3 = m_newLinearCalData.Counts[2];
            if (m_newLinearCalData.Counts[3].Length > 0)
                m_scaleData[m_scaleNumber].LinearCounts4 = m_newLinearCalData.Counts[3];
            if (m_newLinearCalData.Counts[4].Length > 0)
                m_scaleData[m_scaleNumber].LinearCounts5 = m_newLinearCalData.Counts[4];
        }

        /// <summary>
        /// Rereads the indicator before copying, because WriteScaleSettings works from
        /// m_newCalData. Setting DialogResult to OK closes the modal form with the new values kept;
        /// nothing is restored on this path.
        /// </summary>
        private void wizardWorksControl1_FinishButtonClick(object sender, WizardButtonClickEventArgs e)
        {
            GetNewCalibration();
            WriteScaleSettings();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The linear option is enabled only when the link is connected and its WHOAMI reply
        /// matches the fixed pattern; otherwise it is disabled. The type page still starts with
        /// standard calibration selected.
        /// </summary>
        private void CornerCalibrationWizard_Load(object sender, EventArgs e)
        {
            if ((m_IndicatorComm != null) && (m_IndicatorComm.IsConnected==true))
            {
                if( Regex.IsMatch( m_IndicatorComm.GetData( "WHOAMI\r", 0, true, true ), "CLS II.*V2.0[2-9].*" ) )
                {
                    uxLinearCalibration.Enabled=true;
                }
                else
                {
                    uxLinearCalibration.Enabled=false;
                }
            }
            else
            {
                uxLinearCalibration.Enabled=false;
            }
        }

        /// <summary>
        /// The test weight box is editable only while the certified option is checked. Otherwise
        /// the prefilled stored value is what the page validates.
        /// </summary>
        private void uxCertifiedTestWeight_CheckedChanged(object sender, EventArgs e)
        {
            uxTestWeight.Enabled = uxCertifiedTestWeight.Checked;
        }

        /// <summary>
        /// Starts a 500 ms poll when the wizard control loads. A Windows Forms timer raises Tick on
        /// the UI thread.
        /// </summary>
        private void wizardWorksControl1_Load(object sender, EventArgs e)
        {
            pitchAndRollTimer = new System.Windows.Forms.Timer();
            pitchAndRollTimer.Interval = 500;
            pitchAndRollTimer.Tick += new EventHandler(pitchAndRollTimer_Tick);
            pitchAndRollTimer.Start();
            
        }

        /// <summary>
        /// Skips the whole tick while measuring, so no status query is sent during a measurement.
        /// Otherwise it refreshes pitch and roll and copies them into the boxes of whichever of the
        /// three pages is showing.
        /// </summary>
        private void pitchAndRollTimer_Tick(object sender, EventArgs e)
        {
            if (measuring == true)
            {
                return;
            }

            QueryPitchAndRoll();

            // Invoke runs the text box updates on the form's thread.
            this.Invoke( (MethodInvoker)delegate
            {
                if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_CORNER_PAGE)
                {
                    lock (pitchTextBox)
                    {
                        pitchTextBox.Text = pitch;
                        rollTextBox.Text = roll;
                    }
                }
                else if (wizardWorksControl1.CurrentPageIndex == LINEAR_POINTS_PAGE)
                {
                    pitch2TextBox.Text = pitch;
                    roll2TextBox.Text = roll;
                }
                else if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE)
                {
                    calSpanPitchTextBox.Text = pitch;
                    calSpanRollTextBox.Text = roll;
                }
            });
            
        }

        /// <summary>
        /// Stops and disposes the poll as the form closes. The timer exists only once the wizard
        /// control's Load has run.
        /// </summary>
        private void CornerCalibrationWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            pitchAndRollTimer.Stop();
            pitchAndRollTimer.Dispose();
        }

        /// <summary>
        /// Polls only on the corner, linear and span pages. It reads "SC1.S", strips the echoed
        /// name and, for replies longer than 35 characters, parses six-character fields at offsets
        /// 21 and 29 and divides each by 14. For example, a field of "   140" shows as 10.0 with
        /// one decimal. An unparsable field shows 0.0, a short reply shows "error", and a null link
        /// leaves both values unchanged.
        /// </summary>
        private void QueryPitchAndRoll()
        {
            if ((wizardWorksControl1.CurrentPageIndex != CALIBRATE_CORNER_PAGE) &&
                (wizardWorksControl1.CurrentPageIndex != LINEAR_POINTS_PAGE) &&
                (wizardWorksControl1.CurrentPageIndex != CALIBRATE_SPAN_PAGE))
            {
                return;

            }

            var comm = m_IndicatorComm;
            if (comm != null)
            {
                var response = comm.GetData("SC1.S\r", false, true);
                response = response.Replace("SC1.S=", "");

                if (response.Length > 35)
                {
                    string pitchValue = response.Substring(21, 6);
                    string rollValue = response.Substring(29, 6);
                    
                    double pitchCounts, rollCounts;
                    if (!Double.TryParse(pitchValue, out pitchCounts)) pitchCounts = 0;
                    if (!Double.TryParse(rollValue, out rollCounts)) rollCounts = 0;

                    double realPitch = pitchCounts / 14;
                    double realRoll = rollCounts / 14;

                    // The tick takes the same lock object while copying the strings into the
                    // corner page's boxes.
                    lock (pitchTextBox)
                    {
                        pitch = realPitch.ToString("N1", System.Globalization.CultureInfo.CurrentCulture);
                        roll = realRoll.ToString("N1", System.Globalization.CultureInfo.CurrentCulture);
                    }
                }
                else
                {
                    lock (pitchTextBox)
                    {
                        pitch = "error";
                        roll = "error";
                    }
                }
            }
        }

		/// <summary>
		/// Scale calibration values kept as the raw reply strings. An empty string means the read
		/// failed or returned "??".
		/// </summary>
		private class CalibrationData
		{
			public string ZeroCounts = "";
			public string WeightValue = "";
			public string SpanCounts = "";
			public string CalibrationMultiplier = "";
		}
	
		/// <summary>
		/// Index i holds linear point i+1, matching the "1" to "5" suffixes on the WLIN names.
		/// </summary>
		private class LinearCalData
		{
			public string[] Counts = { "", "", "", "", "" };
			public string[] Weight = { "", "", "", "", "" };
		}

		/// <summary>
		/// Sixteen slots, indexed by load cell number minus one. An empty slot is skipped when
		/// restoring.
		/// </summary>
		private class LoadcellData
		{
			public string[] Trim = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
			public string[] Zero = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
		}
	}
}
