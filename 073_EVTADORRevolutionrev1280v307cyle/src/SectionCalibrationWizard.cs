/*
 * Runs a multi-page calibration wizard for one scale whose load cells are paired into sections,
 * sending text commands to the indicator through IIndicatorComm and parsing its replies. Leaving
 * the first page reads the indicator's existing calibration into the "old" snapshot, once per
 * wizard. Cancel writes that snapshot back, while Finish reads the resulting values into the "new"
 * snapshot and copies them into the scale's ScaleDataCollection entry. Buttons trigger the zero,
 * section, span, linear-point and rezero steps, and flags they set gate page validation. The Next
 * and Back handlers jump between page indices according to the calibration type and the
 * certified-weight and chains checkboxes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    /// <summary>
    /// Form that hosts the wizard control; DialogResult is set to OK only in the Finish handler, so
    /// Cancel and any other close leave it at its default.
    /// </summary>
    public class SectionCalibrationWizard : System.Windows.Forms.Form
    {
        #region Constants
        /// <summary>
        /// These values are indices into the order of WizardPages built in InitializeComponent: 0
        /// type, 1 test weight, 2 zero, 3 section, 4 span, 5 linear, 6 rezero, 7 finish. Pages 0
        /// and 2 have no constant because the navigation handlers never jump to them directly.
        /// Reordering the pages in the designer breaks every NavigateTo call that uses these
        /// constants.
        /// </summary>
        const int CALIBRATION_WEIGHT_PAGE = 1;
        /// <summary>
        /// Section page index; leaving it by Next is always redirected by
        /// wizardWorksControl1_NextButtonClick, so the control's own page order never decides what
        /// follows it.
        /// </summary>
        const int CALIBRATE_SECTION_PAGE = 3;
        const int CALIBRATE_SPAN_PAGE = 4;
        const int LINEAR_POINTS_PAGE = 5;
        /// <summary>
        /// Rezero page index; the linear page reaches it through NextPage rather than NavigateTo,
        /// which relies on it directly following LINEAR_POINTS_PAGE (5 then 6).
        /// </summary>
        const int RE_ZERO_PAGE = 6;
        const int FINISH_PAGE = 7;
        #endregion

        #region Member Variables
        //-----------------------------------------------------------------------------
        // Control Variables
        //-----------------------------------------------------------------------------

        private bool m_hasCalibratedZero;
        /// <summary>
        /// Set only by uxCalibrateRezero_Click, and reset to false on every Next jump into the
        /// rezero page, so a success from an earlier visit cannot let
        /// calibrateRezeroPage_ValidatePage pass. Its partner m_hasCalibratedZero does the same job
        /// for the zero page, set by either the Calibrate Zero or Use Last Zero button.
        /// </summary>
        private bool m_hasRezeroed;
        /// <summary>
        /// Zero-based index into the scale data; every indicator command adds one, so scale 0 is
        /// addressed as "SC1." and scale 2 as "SC3.".
        /// </summary>
        private int m_scaleNumber;

        //-----------------------------------------------------------------------------
        // Calibration Data Storage
        //-----------------------------------------------------------------------------
        private CalibrationData m_oldCalData;
        /// <summary>
        /// Filled only by GetNewCalibration when Finish is pressed; WriteScaleSettings reads it
        /// immediately afterwards.
        /// </summary>
        private CalibrationData m_newCalData;

        /// <summary>
        /// Snapshot of the five linear points taken by GetCurrentCalibration; RestoreOldCalibration
        /// writes these strings back verbatim, including any "" left by a failed read.
        /// </summary>
        private LinearCalData m_oldLinearCalData;
        private LinearCalData m_newLinearCalData;

        /// <summary>
        /// Trim and zero for load cells LC1 to LC16 are read and restored for all sixteen cells,
        /// whichever cells this scale is actually assigned.
        /// </summary>
        private LoadcellData m_oldLoadcellData;
        private LoadcellData m_newLoadcellData;

        /// <summary>
        /// Prefixes of the linear-point count and weight parameters; the read and restore code
        /// spells the same names out literally as WLIN.W1 to WLIN.W5 and WLIN.V1 to WLIN.V5.
        /// </summary>
        private const string LINCOUNTBASE = "WLIN.W";
        private const string LINWEIGHTBASE = "WLIN.V";

        /// <summary>
        /// Holds the section step number, 1 to 8, that the measure handler passes to
        /// DoSectionCalibrationStep.
        /// </summary>
        int m_calStep;
        /// <summary>
        /// Half the number of load cells assigned to the scale, so 6 cells give 3 sections;
        /// normalization is sent once m_sectionsCalibrated reaches this value.
        /// </summary>
        int m_numberOfSectionsToCalibrate;

        /// <summary>
        /// The eight section controls in section order, index 0 for section 1; the measure handler
        /// identifies the sender by comparing against these entries.
        /// </summary>
        ArrayList m_sectionMatchControls;
        #endregion

        /// <summary>
        /// Shared by every command and query in the wizard; all sends use the same argument pattern
        /// with UTF-8 encoding.
        /// </summary>
        private IIndicatorComm m_IndicatorComm;
        /// <summary>
        /// Also decides on Cancel whether there is a snapshot to restore, so a wizard cancelled on
        /// its first page sends nothing to the indicator.
        /// </summary>
        private bool m_gotCurrentCalibration; // Keeps track of whether the current calibration has been read

        /// <summary>
        /// Incremented once per successful section measurement; a section that fails keeps its
        /// button enabled and can be retried without being counted twice.
        /// </summary>
        private int m_sectionsCalibrated;
        /// <summary>
        /// Set only when the test weight page validates with a positive number; it is sent as WVAL
        /// when the first section is measured.
        /// </summary>
        private float m_testWeightAmount;
        private ScaleDataCollection m_scaleData;

        /// <summary>
        /// Parameter values are kept as the indicator's raw text so they can be written back
        /// unchanged; "" marks a value that could not be read.
        /// </summary>
        private class CalibrationData
        {
            public string ZeroCounts = "";
            public string WeightValue = "";
            public string SpanCounts = "";
            public string CalibrationMultiplier = "";
            public string TemporaryZero = "";
        }

        /// <summary>
        /// Five linear calibration points; array index 0 corresponds to WLIN.W1 and WLIN.V1, index
        /// 4 to WLIN.W5 and WLIN.V5.
        /// </summary>
        private class LinearCalData
        {
            public string[] Counts = new string[5] { "", "", "", "", "" };
            public string[] Weight = new string[5] { "", "", "", "", "" };
        }

        /// <summary>
        /// Sixteen entries each, matching the LC1 to LC16 loops in the read and restore methods.
        /// </summary>
        private class LoadcellData
        {
            public string[] Trim = new string[16] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            public string[] Zero = new string[16] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        }
        /// <summary>
        /// The wizard control owns the eight pages and raises the Next, Back, Cancel and Finish
        /// events handled below.
        /// </summary>
        private WizardWorks.WizardWorksControl wizardWorksControl1;
        private WizardWorks.WizardWorksPage calibrationTypePage;
        private WizardWorks.WizardWorksPage testWeightPage;
        private System.Windows.Forms.RadioButton uxStandardCalibration;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uxTestWeight;
        private System.Windows.Forms.CheckBox uxChainsOrHooks;
        private WizardWorks.WizardWorksPage calibrateZeroPage;
        private System.Windows.Forms.Button uxCalibrateZero;
        private System.Windows.Forms.StatusBar uxStatusBar;
        private System.Windows.Forms.StatusBarPanel uxStatus;
        private System.Windows.Forms.RadioButton uxLinearCalibration;
        private WizardWorks.WizardWorksPage calibrateLinearPage;
        private WizardWorks.WizardWorksPage finishPage;
        private System.Windows.Forms.Label label2;
        private LinearCalPointControl linearCalPointControl1;
        private LinearCalPointControl linearCalPointControl2;
        private LinearCalPointControl linearCalPointControl3;
        private LinearCalPointControl linearCalPointControl4;
        private LinearCalPointControl linearCalPointControl5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private WizardWorks.WizardWorksPage calibrateRezeroPage;
        private System.Windows.Forms.Button uxCalibrateRezero;
        private System.Windows.Forms.CheckBox uxCertifiedTestWeight;
        private System.Windows.Forms.Button uxUseLastZero;
        private WizardWorks.WizardWorksPage calibrateSectionPage;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Declared in reverse, but the constructor adds them to m_sectionMatchControls in
        /// ascending order, which is the order the measure handler relies on.
        /// </summary>
        private SectionCalibrationControl sectionCalibrationControl8;
        private SectionCalibrationControl sectionCalibrationControl7;
        private SectionCalibrationControl sectionCalibrationControl6;
        private SectionCalibrationControl sectionCalibrationControl5;
        private SectionCalibrationControl sectionCalibrationControl4;
        private SectionCalibrationControl sectionCalibrationControl3;
        private SectionCalibrationControl sectionCalibrationControl2;
        private SectionCalibrationControl sectionCalibrationControl1;
        private WizardWorks.WizardWorksPage calibrateSpanPage;
        private System.Windows.Forms.Button uxCalibrateSpan;
        private System.Windows.Forms.RadioButton uxSpanOnlyCalibration;
        private System.ComponentModel.Container components;

        #region Events

        #region MeasurePressEvent
        /// <summary>
        /// Signature shared by both events below.
        /// </summary>
        public delegate void MeasurePressEventHandler(
            object sender,
            System.EventArgs args
        );

        /// <summary>
        /// Custom accessors store subscribers in a private delegate field rather than a
        /// compiler-generated one.
        /// </summary>
        public event MeasurePressEventHandler MeasurePress
        {
            add { MeasurePressEventHandlerDelegate += value; }
            remove { MeasurePressEventHandlerDelegate -= value; }
        }

        private MeasurePressEventHandler MeasurePressEventHandlerDelegate;

        /// <summary>
        /// Invokes the subscribers with this form as sender; when none are attached the call does
        /// nothing.
        /// </summary>
        protected virtual void OnMeasurePress(EventArgs e)
        {
            if (MeasurePressEventHandlerDelegate != null)
                MeasurePressEventHandlerDelegate(this, e);
        }
        #endregion MeasurePressEvent

        #region SectionMeasurePressEvent
        public delegate void SectionMeasurePressEventHandler(
            object sender,
            System.EventArgs args
        );

        /// <summary>
        /// Declared with MeasurePressEventHandler, so subscribers use that delegate type rather
        /// than SectionMeasurePressEventHandler.
        /// </summary>
        public event MeasurePressEventHandler SectionMeasurePress
        {
            add { SectionMeasurePressEventHandlerDelegate += value; }
            remove { SectionMeasurePressEventHandlerDelegate -= value; }
        }

        private MeasurePressEventHandler SectionMeasurePressEventHandlerDelegate;

        /// <summary>
        /// Same pattern as OnMeasurePress, but over the section subscriber list.
        /// </summary>
        protected virtual void OnSectionMeasurePress(EventArgs e)
        {
            if (SectionMeasurePressEventHandlerDelegate != null)
                SectionMeasurePressEventHandlerDelegate(this, e);
        }
        #endregion SectionMeasurePressEvent

        #endregion

        /// <summary>
        /// Must run InitializeComponent first, because the section controls it creates are
        /// collected into m_sectionMatchControls and then initialised from the scale's load cell
        /// assignment.
        /// </summary>
        public SectionCalibrationWizard(int ScaleNumber, IIndicatorComm IndicatorComm, ScaleDataCollection scaleData)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_scaleNumber = ScaleNumber;
            m_IndicatorComm = IndicatorComm;
            m_scaleData = scaleData;
            m_sectionMatchControls = new ArrayList(8);
            m_sectionMatchControls.Add(sectionCalibrationControl1);
            m_sectionMatchControls.Add(sectionCalibrationControl2);
            m_sectionMatchControls.Add(sectionCalibrationControl3);
            m_sectionMatchControls.Add(sectionCalibrationControl4);
            m_sectionMatchControls.Add(sectionCalibrationControl5);
            m_sectionMatchControls.Add(sectionCalibrationControl6);
            m_sectionMatchControls.Add(sectionCalibrationControl7);
            m_sectionMatchControls.Add(sectionCalibrationControl8);
            // The number of cells assigned to this scale determines how many section rows are
            // usable.
            int Loadcells = m_scaleData.Indicator.ScaleLoadcellAssignmentChild[ScaleNumber].AssignedCellCount();

            // Integer division pairs the cells: 8 cells give 4 sections, 16 give 8, the number of
            // section controls available.
            m_numberOfSectionsToCalibrate = Loadcells / 2;
            // Disables the unused rows; with 3 sections, controls at indices 3 to 7 are disabled,
            // and with 8 sections the loop body never runs.
            for (int i = m_numberOfSectionsToCalibrate; i <= 7; i++)
            {
                ((SectionCalibrationControl)m_sectionMatchControls[i]).Enabled = false;
            }
            m_sectionsCalibrated = 0;
            int index = 0;
            // Cells are paired in assignment order: with 6 cells the controls receive cells (0,1),
            // (2,3) and (4,5).
            for (int i = 0; i < Loadcells; i += 2)
            {
                Loadcell CellOne = m_scaleData.Indicator.ScaleLoadcellAssignmentChild[m_scaleNumber].LoadCells[i];
                Loadcell CellTwo = m_scaleData.Indicator.ScaleLoadcellAssignmentChild[m_scaleNumber].LoadCells[i + 1];
                SectionCalibrationControl sectionControl = (SectionCalibrationControl)m_sectionMatchControls[index];
                sectionControl.Init(CellOne, CellTwo);
                // Only the first section can be measured at the start; each later one is enabled
                // by the success of the section before it.
                if (index != 0)
                    sectionControl.EnableSectionMeasure = false;
                index++;
            }

            // Pre-fills the test weight with the scale's stored weight value, so the user can
            // accept it or type a new one.
            uxTestWeight.Text = m_scaleData[m_scaleNumber].WeightValue.ToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer dispose pattern; managed components are released only when called
            // with disposing true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is used by the Windows Forms Designer.
        /// It contains all of the code to initialize and layout
        /// all of the forms controls, plus defines each of the
        /// individual pages that make up the calibration wizard.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SectionCalibrationWizard));
            this.wizardWorksControl1 = new WizardWorks.WizardWorksControl();
            this.uxStatusBar = new System.Windows.Forms.StatusBar();
            this.uxStatus = new System.Windows.Forms.StatusBarPanel();
            this.calibrationTypePage = new WizardWorks.WizardWorksPage();
            this.uxSpanOnlyCalibration = new System.Windows.Forms.RadioButton();
            this.uxLinearCalibration = new System.Windows.Forms.RadioButton();
            this.uxStandardCalibration = new System.Windows.Forms.RadioButton();
            this.testWeightPage = new WizardWorks.WizardWorksPage();
            this.uxCertifiedTestWeight = new System.Windows.Forms.CheckBox();
            this.uxChainsOrHooks = new System.Windows.Forms.CheckBox();
            this.uxTestWeight = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.calibrateZeroPage = new WizardWorks.WizardWorksPage();
            this.uxUseLastZero = new System.Windows.Forms.Button();
            this.uxCalibrateZero = new System.Windows.Forms.Button();
            this.calibrateSectionPage = new WizardWorks.WizardWorksPage();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.sectionCalibrationControl8 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
            this.sectionCalibrationControl7 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
            this.sectionCalibrationControl6 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
            this.sectionCalibrationControl5 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
            this.sectionCalibrationControl4 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
            this.sectionCalibrationControl3 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
            this.sectionCalibrationControl2 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
            this.sectionCalibrationControl1 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
            this.calibrateSpanPage = new WizardWorks.WizardWorksPage();
            this.uxCalibrateSpan = new System.Windows.Forms.Button();
            this.calibrateLinearPage = new WizardWorks.WizardWorksPage();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.linearCalPointControl5 = new EVTADOR.Revolution.rev1280.v308.cyleDex.LinearCalPointControl();
            this.linearCalPointControl4 = new EVTADOR.Revolution.rev1280.v308.cyleDex.LinearCalPointControl();
            this.linearCalPointControl3 = new EVTADOR.Revolution.rev1280.v308.cyleDex.LinearCalPointControl();
            this.linearCalPointControl2 = new EVTADOR.Revolution.rev1280.v308.cyleDex.LinearCalPointControl();
            this.linearCalPointControl1 = new EVTADOR.Revolution.rev1280.v308.cyleDex.LinearCalPointControl();
            this.calibrateRezeroPage = new WizardWorks.WizardWorksPage();
            this.uxCalibrateRezero = new System.Windows.Forms.Button();
            this.finishPage = new WizardWorks.WizardWorksPage();
            this.label2 = new System.Windows.Forms.Label();
            this.wizardWorksControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxStatus)).BeginInit();
            this.calibrationTypePage.SuspendLayout();
            this.testWeightPage.SuspendLayout();
            this.calibrateZeroPage.SuspendLayout();
            this.calibrateSectionPage.SuspendLayout();
            this.calibrateSpanPage.SuspendLayout();
            this.calibrateLinearPage.SuspendLayout();
            this.calibrateRezeroPage.SuspendLayout();
            this.finishPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardWorksControl1
            // 
            this.wizardWorksControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.Default;
            this.wizardWorksControl1.AllowDrop = true;
            this.wizardWorksControl1.BackgroundImage = null;
            this.wizardWorksControl1.CausesValidation = true;
            this.wizardWorksControl1.Controls.Add(this.uxStatusBar);
            this.wizardWorksControl1.Controls.Add(this.calibrationTypePage);
            this.wizardWorksControl1.Controls.Add(this.testWeightPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateZeroPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateSectionPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateSpanPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateLinearPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateRezeroPage);
            this.wizardWorksControl1.Controls.Add(this.finishPage);
            this.wizardWorksControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardWorksControl1.InitialPageIndex = 0;
            this.wizardWorksControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardWorksControl1.Name = "wizardWorksControl1";
            this.wizardWorksControl1.Size = new System.Drawing.Size(560, 613);
            this.wizardWorksControl1.TabIndex = 0;
            this.wizardWorksControl1.WizardButtonFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.wizardWorksControl1.WizardButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardWorksControl1.WizardCancelProperties.ConfirmationMessage = "Are you sure you want to cancel this wizard?";
            this.wizardWorksControl1.WizardCancelProperties.ConfirmOnCancel = false;
            this.wizardWorksControl1.WizardCancelProperties.ConfirmOnFormClose = false;
            this.wizardWorksControl1.WizardCancelProperties.ConfirmWindowTitle = "Confirm Cancel";
            this.wizardWorksControl1.WizardHeading = "Section Match Scale Calibration";
            this.wizardWorksControl1.WizardHeadingVisible = true;
            this.wizardWorksControl1.WizardImage = ((System.Drawing.Image)(resources.GetObject("wizardWorksControl1.WizardImage")));
            this.wizardWorksControl1.WizardImageStyle = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.wizardWorksControl1.WizardPages.AddRange(new WizardWorks.WizardWorksPage[] {
            this.calibrationTypePage,
            this.testWeightPage,
            this.calibrateZeroPage,
            this.calibrateSectionPage,
            this.calibrateSpanPage,
            this.calibrateLinearPage,
            this.calibrateRezeroPage,
            this.finishPage});
            this.wizardWorksControl1.BackButtonClick += new WizardWorks.WizardWorksControl.BackButtonClickEventHandler(this.wizardWorksControl1_BackButtonClick);
            this.wizardWorksControl1.CancelButtonClick += new WizardWorks.WizardWorksControl.CancelButtonClickEventHandler(this.wizardWorksControl1_CancelButtonClick);
            this.wizardWorksControl1.NextButtonClick += new WizardWorks.WizardWorksControl.NextButtonClickEventHandler(this.wizardWorksControl1_NextButtonClick);
            this.wizardWorksControl1.FinishButtonClick += new WizardWorks.WizardWorksControl.FinishButtonClickEventHandler(this.wizardWorksControl1_FinishButtonClick);
            // 
            // uxStatusBar
            // 
            this.uxStatusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxStatusBar.Location = new System.Drawing.Point(0, 591);
            this.uxStatusBar.Name = "uxStatusBar";
            this.uxStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.uxStatus});
            this.uxStatusBar.ShowPanels = true;
            this.uxStatusBar.Size = new System.Drawing.Size(560, 22);
            this.uxStatusBar.SizingGrip = false;
            this.uxStatusBar.TabIndex = 10;
            // 
            // uxStatus
            // 
            this.uxStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.uxStatus.Width = 560;
            // 
            // calibrationTypePage
            // 
            this.calibrationTypePage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrationTypePage, WizardWorks.enumConfigurationType.Normal, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Standard, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrationTypePage.Controls.Add(this.uxSpanOnlyCalibration);
            this.calibrationTypePage.Controls.Add(this.uxLinearCalibration);
            this.calibrationTypePage.Controls.Add(this.uxStandardCalibration);
            this.calibrationTypePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrationTypePage.Location = new System.Drawing.Point(0, 0);
            this.calibrationTypePage.Name = "calibrationTypePage";
            this.calibrationTypePage.OverrideButtonState = false;
            this.calibrationTypePage.PageHeading = "Select the calibration type. Click \'Next\' when complete.";
            this.calibrationTypePage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrationTypePage.Size = new System.Drawing.Size(560, 613);
            this.calibrationTypePage.SuppressValidation = false;
            this.calibrationTypePage.TabIndex = 6;
            this.calibrationTypePage.PageExit += new WizardWorks.WizardWorksPage.PageExitEventHandler(this.calibrationTypePage_PageExit);
            // 
            // uxSpanOnlyCalibration
            // 
            this.uxSpanOnlyCalibration.Location = new System.Drawing.Point(152, 240);
            this.uxSpanOnlyCalibration.Name = "uxSpanOnlyCalibration";
            this.uxSpanOnlyCalibration.Size = new System.Drawing.Size(280, 24);
            this.uxSpanOnlyCalibration.TabIndex = 2;
            this.uxSpanOnlyCalibration.Text = "Span Only Calibration";
            // 
            // uxLinearCalibration
            // 
            this.uxLinearCalibration.Location = new System.Drawing.Point(152, 192);
            this.uxLinearCalibration.Name = "uxLinearCalibration";
            this.uxLinearCalibration.Size = new System.Drawing.Size(232, 24);
            this.uxLinearCalibration.TabIndex = 1;
            this.uxLinearCalibration.Text = "Standard Calibration with Linear Points";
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
            this.testWeightPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.testWeightPage, WizardWorks.enumConfigurationType.Normal, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Standard, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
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
            this.testWeightPage.PageType = WizardWorks.enumPageType.Interior;
            this.testWeightPage.Size = new System.Drawing.Size(560, 613);
            this.testWeightPage.SuppressValidation = false;
            this.testWeightPage.TabIndex = 7;
            this.testWeightPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler(this.testWeightPage_ValidatePage);
            this.testWeightPage.PageEnter += new WizardWorks.WizardWorksPage.PageEnterEventHandler(this.testWeightPage_PageEnter);
            // 
            // uxCertifiedTestWeight
            // 
            this.uxCertifiedTestWeight.Location = new System.Drawing.Point(160, 176);
            this.uxCertifiedTestWeight.Name = "uxCertifiedTestWeight";
            this.uxCertifiedTestWeight.Size = new System.Drawing.Size(312, 24);
            this.uxCertifiedTestWeight.TabIndex = 3;
            this.uxCertifiedTestWeight.Text = "Certified Test Weight used during cell normalization";
            // 
            // uxChainsOrHooks
            // 
            this.uxChainsOrHooks.Location = new System.Drawing.Point(160, 224);
            this.uxChainsOrHooks.Name = "uxChainsOrHooks";
            this.uxChainsOrHooks.Size = new System.Drawing.Size(304, 24);
            this.uxChainsOrHooks.TabIndex = 2;
            this.uxChainsOrHooks.Text = "Chains or Hooks are used during calibration.";
            // 
            // uxTestWeight
            // 
            this.uxTestWeight.Location = new System.Drawing.Point(160, 152);
            this.uxTestWeight.Name = "uxTestWeight";
            this.uxTestWeight.Size = new System.Drawing.Size(152, 20);
            this.uxTestWeight.TabIndex = 1;
            this.uxTestWeight.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(160, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Amount of Test Weight";
            // 
            // calibrateZeroPage
            // 
            this.calibrateZeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateZeroPage, WizardWorks.enumConfigurationType.Normal, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Standard, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateZeroPage.Controls.Add(this.uxUseLastZero);
            this.calibrateZeroPage.Controls.Add(this.uxCalibrateZero);
            this.calibrateZeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateZeroPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateZeroPage.Name = "calibrateZeroPage";
            this.calibrateZeroPage.OverrideButtonState = false;
            this.calibrateZeroPage.PageHeading = "Remove weight from the scale.  If using chains or hooks hang them now.  Click \'Ca" +
    "librate\' to calibrate the zero point. Click \'Next\' when complete.";
            this.calibrateZeroPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateZeroPage.Size = new System.Drawing.Size(560, 613);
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
            // calibrateSectionPage
            // 
            this.calibrateSectionPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateSectionPage, WizardWorks.enumConfigurationType.Normal, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Standard, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateSectionPage.Controls.Add(this.label17);
            this.calibrateSectionPage.Controls.Add(this.label18);
            this.calibrateSectionPage.Controls.Add(this.label19);
            this.calibrateSectionPage.Controls.Add(this.label20);
            this.calibrateSectionPage.Controls.Add(this.sectionCalibrationControl8);
            this.calibrateSectionPage.Controls.Add(this.sectionCalibrationControl7);
            this.calibrateSectionPage.Controls.Add(this.sectionCalibrationControl6);
            this.calibrateSectionPage.Controls.Add(this.sectionCalibrationControl5);
            this.calibrateSectionPage.Controls.Add(this.sectionCalibrationControl4);
            this.calibrateSectionPage.Controls.Add(this.sectionCalibrationControl3);
            this.calibrateSectionPage.Controls.Add(this.sectionCalibrationControl2);
            this.calibrateSectionPage.Controls.Add(this.sectionCalibrationControl1);
            this.calibrateSectionPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateSectionPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateSectionPage.Name = "calibrateSectionPage";
            this.calibrateSectionPage.OverrideButtonState = false;
            this.calibrateSectionPage.PageHeading = "Place the weight over each section in turn and click \'Measure\' to calibrate the s" +
    "ection. Click \'Next when all sections are completed.";
            this.calibrateSectionPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateSectionPage.Size = new System.Drawing.Size(560, 613);
            this.calibrateSectionPage.SuppressValidation = false;
            this.calibrateSectionPage.TabIndex = 14;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label17.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label17.Location = new System.Drawing.Point(400, 104);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(144, 22);
            this.label17.TabIndex = 76;
            this.label17.Text = "Normalization Values";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label18.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label18.Location = new System.Drawing.Point(232, 104);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(169, 22);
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
            this.label19.Text = "Section Pairs";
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
            // sectionCalibrationControl8
            // 
            this.sectionCalibrationControl8.EnableSectionMeasure = true;
            this.sectionCalibrationControl8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl8.Location = new System.Drawing.Point(16, 464);
            this.sectionCalibrationControl8.Name = "sectionCalibrationControl8";
            this.sectionCalibrationControl8.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl8.Status = "Status";
            this.sectionCalibrationControl8.TabIndex = 72;
            this.sectionCalibrationControl8.SectionMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl.SectionMeasurePressEventHandler(this.sectionCalibrationControl_SectionMeasurePress);
            // 
            // sectionCalibrationControl7
            // 
            this.sectionCalibrationControl7.EnableSectionMeasure = true;
            this.sectionCalibrationControl7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl7.Location = new System.Drawing.Point(16, 416);
            this.sectionCalibrationControl7.Name = "sectionCalibrationControl7";
            this.sectionCalibrationControl7.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl7.Status = "Status";
            this.sectionCalibrationControl7.TabIndex = 71;
            this.sectionCalibrationControl7.SectionMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl.SectionMeasurePressEventHandler(this.sectionCalibrationControl_SectionMeasurePress);
            // 
            // sectionCalibrationControl6
            // 
            this.sectionCalibrationControl6.EnableSectionMeasure = true;
            this.sectionCalibrationControl6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl6.Location = new System.Drawing.Point(16, 368);
            this.sectionCalibrationControl6.Name = "sectionCalibrationControl6";
            this.sectionCalibrationControl6.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl6.Status = "Status";
            this.sectionCalibrationControl6.TabIndex = 70;
            this.sectionCalibrationControl6.SectionMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl.SectionMeasurePressEventHandler(this.sectionCalibrationControl_SectionMeasurePress);
            // 
            // sectionCalibrationControl5
            // 
            this.sectionCalibrationControl5.EnableSectionMeasure = true;
            this.sectionCalibrationControl5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl5.Location = new System.Drawing.Point(16, 320);
            this.sectionCalibrationControl5.Name = "sectionCalibrationControl5";
            this.sectionCalibrationControl5.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl5.Status = "Status";
            this.sectionCalibrationControl5.TabIndex = 69;
            this.sectionCalibrationControl5.SectionMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl.SectionMeasurePressEventHandler(this.sectionCalibrationControl_SectionMeasurePress);
            // 
            // sectionCalibrationControl4
            // 
            this.sectionCalibrationControl4.EnableSectionMeasure = true;
            this.sectionCalibrationControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl4.Location = new System.Drawing.Point(16, 272);
            this.sectionCalibrationControl4.Name = "sectionCalibrationControl4";
            this.sectionCalibrationControl4.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl4.Status = "Status";
            this.sectionCalibrationControl4.TabIndex = 68;
            this.sectionCalibrationControl4.SectionMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl.SectionMeasurePressEventHandler(this.sectionCalibrationControl_SectionMeasurePress);
            // 
            // sectionCalibrationControl3
            // 
            this.sectionCalibrationControl3.EnableSectionMeasure = true;
            this.sectionCalibrationControl3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl3.Location = new System.Drawing.Point(16, 224);
            this.sectionCalibrationControl3.Name = "sectionCalibrationControl3";
            this.sectionCalibrationControl3.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl3.Status = "Status";
            this.sectionCalibrationControl3.TabIndex = 67;
            this.sectionCalibrationControl3.SectionMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl.SectionMeasurePressEventHandler(this.sectionCalibrationControl_SectionMeasurePress);
            // 
            // sectionCalibrationControl2
            // 
            this.sectionCalibrationControl2.EnableSectionMeasure = true;
            this.sectionCalibrationControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl2.Location = new System.Drawing.Point(16, 176);
            this.sectionCalibrationControl2.Name = "sectionCalibrationControl2";
            this.sectionCalibrationControl2.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl2.Status = "Status";
            this.sectionCalibrationControl2.TabIndex = 66;
            this.sectionCalibrationControl2.SectionMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl.SectionMeasurePressEventHandler(this.sectionCalibrationControl_SectionMeasurePress);
            // 
            // sectionCalibrationControl1
            // 
            this.sectionCalibrationControl1.EnableSectionMeasure = true;
            this.sectionCalibrationControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl1.Location = new System.Drawing.Point(16, 128);
            this.sectionCalibrationControl1.Name = "sectionCalibrationControl1";
            this.sectionCalibrationControl1.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl1.Status = "Status";
            this.sectionCalibrationControl1.TabIndex = 65;
            this.sectionCalibrationControl1.SectionMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl.SectionMeasurePressEventHandler(this.sectionCalibrationControl_SectionMeasurePress);
            // 
            // calibrateSpanPage
            // 
            this.calibrateSpanPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateSpanPage, WizardWorks.enumConfigurationType.Normal, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Standard, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateSpanPage.Controls.Add(this.uxCalibrateSpan);
            this.calibrateSpanPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateSpanPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateSpanPage.Name = "calibrateSpanPage";
            this.calibrateSpanPage.OverrideButtonState = false;
            this.calibrateSpanPage.PageHeading = "Place weight on the scale and click \'Calibrate\' to calibrate the span point. Clic" +
    "k \'Next\' when complete.";
            this.calibrateSpanPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateSpanPage.Size = new System.Drawing.Size(560, 613);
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
            this.calibrateLinearPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateLinearPage, WizardWorks.enumConfigurationType.Interior, true, true, true, true, false, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Standard, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateLinearPage.Controls.Add(this.label5);
            this.calibrateLinearPage.Controls.Add(this.label4);
            this.calibrateLinearPage.Controls.Add(this.label3);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl5);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl4);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl3);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl2);
            this.calibrateLinearPage.Controls.Add(this.linearCalPointControl1);
            this.calibrateLinearPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateLinearPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateLinearPage.Name = "calibrateLinearPage";
            this.calibrateLinearPage.OverrideButtonState = false;
            this.calibrateLinearPage.PageHeading = "Enter the test weights for linear calibration. The applied weights must be ascend" +
    "ing, higher than zero, and less than the span weight. Click \'Measure\' to calibra" +
    "te each individual point. Click \'Next\' when complete.";
            this.calibrateLinearPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateLinearPage.Size = new System.Drawing.Size(560, 613);
            this.calibrateLinearPage.SuppressValidation = false;
            this.calibrateLinearPage.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label5.Location = new System.Drawing.Point(280, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(224, 23);
            this.label5.TabIndex = 7;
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
            this.label4.TabIndex = 6;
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
            this.label3.TabIndex = 5;
            this.label3.Text = "Applied Weight";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.linearCalPointControl5.TabIndex = 4;
            this.linearCalPointControl5.Weight = 0F;
            this.linearCalPointControl5.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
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
            this.linearCalPointControl4.TabIndex = 3;
            this.linearCalPointControl4.Weight = 0F;
            this.linearCalPointControl4.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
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
            this.linearCalPointControl3.TabIndex = 2;
            this.linearCalPointControl3.Weight = 0F;
            this.linearCalPointControl3.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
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
            this.linearCalPointControl2.TabIndex = 1;
            this.linearCalPointControl2.Weight = 0F;
            this.linearCalPointControl2.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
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
            this.linearCalPointControl1.TabIndex = 0;
            this.linearCalPointControl1.Weight = 0F;
            this.linearCalPointControl1.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.linearCalPointControl_MeasurePress);
            // 
            // calibrateRezeroPage
            // 
            this.calibrateRezeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateRezeroPage, WizardWorks.enumConfigurationType.Normal, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Standard, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateRezeroPage.Controls.Add(this.uxCalibrateRezero);
            this.calibrateRezeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateRezeroPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateRezeroPage.Name = "calibrateRezeroPage";
            this.calibrateRezeroPage.OverrideButtonState = false;
            this.calibrateRezeroPage.PageHeading = "Remove all weight from the scale including chains and hooks. Click \'Calibrate\' to" +
    " reset zero. Click \'Next\' when complete.";
            this.calibrateRezeroPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateRezeroPage.Size = new System.Drawing.Size(560, 613);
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
            this.finishPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.finishPage, WizardWorks.enumConfigurationType.Final, true, true, true, true, true, false, true, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.Standard, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.finishPage.Controls.Add(this.label2);
            this.finishPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishPage.Location = new System.Drawing.Point(0, 0);
            this.finishPage.Name = "finishPage";
            this.finishPage.OverrideButtonState = false;
            this.finishPage.PageHeading = "Calibration complete.";
            this.finishPage.PageType = WizardWorks.enumPageType.Final;
            this.finishPage.Size = new System.Drawing.Size(560, 613);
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
            // SectionCalibrationWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(560, 613);
            this.ControlBox = false;
            this.Controls.Add(this.wizardWorksControl1);
            this.Name = "SectionCalibrationWizard";
            this.Text = "Section Match Scale Calibration";
            this.wizardWorksControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxStatus)).EndInit();
            this.calibrationTypePage.ResumeLayout(false);
            this.testWeightPage.ResumeLayout(false);
            this.calibrateZeroPage.ResumeLayout(false);
            this.calibrateSectionPage.ResumeLayout(false);
            this.calibrateSpanPage.ResumeLayout(false);
            this.calibrateLinearPage.ResumeLayout(false);
            this.calibrateRezeroPage.ResumeLayout(false);
            this.finishPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Function to send the command to zero a scale.
        /// </summary>
        private void uxCalibrateZero_Click(object sender, System.EventArgs e)
        {
            // Starting zero also wipes the indicator's linear points before zeroing, so any linear
            // points measured earlier have to be taken again.
            SetStatusMessage("Calibrating Zero...");
            ClearLinearPoints();
            bool ok;
            // For scale 0 the command is "SC1.CAL0\r"; CAL0 is the zero step, while the section
            // steps use CAL1 to CAL8.
            string command = string.Format("SC{0}.CAL0\r", m_scaleNumber + 1);
            ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);

            if (ok)
                SetStatusMessage("Zero Calibration Complete.");
            else
                SetStatusMessage("Calibration Error.");

            // Zero is the baseline that the first linear point's weight is checked against.
            linearCalPointControl1.PreviousStepWeight = 0.0F;
            // Only a successful send lets calibrateZeroPage_ValidatePage allow Next; a failure
            // after an earlier success clears the flag again.
            m_hasCalibratedZero = ok;
        }

        /// <summary>
        /// Function to send the command to calibrate the span of a scale.
        /// </summary>
        private void uxCalibrateSpan_Click(object sender, System.EventArgs e)
        {
            SetStatusMessage("Calibrating Span...");
            // Span has no completion flag and the span page has no validation handler, so Next is
            // allowed whether or not this succeeded.
            string command = string.Format("SC{0}.CALSPAN\r", m_scaleNumber + 1);

            if (m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8))
                SetStatusMessage("Span Calibration Complete.");
            else
                SetStatusMessage("Calibration Error.");
        }

        /// <summary>
        /// Sends WLIN.C0 to clear the linear points; its success is not checked.
        /// </summary>
        private void ClearLinearPoints()
        {
            string command = string.Format("SC{0}.WLIN.C0\r", m_scaleNumber + 1);

            m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
        }

        /// <summary>
        /// Single place where status text reaches the status bar; an empty string clears it.
        /// </summary>
        private void SetStatusMessage(string message)
        {
            uxStatus.Text = message;
        }

        /// <summary>
        /// Gets the current calibration settings for the scale and sections.
        /// </summary>
        private void GetCurrentCalibration()
        {
            int index = 0;

            // The guard makes the snapshot happen once per wizard, so going back to the type page
            // and leaving again does not overwrite the original values with partially calibrated
            // ones.
            if (!m_gotCurrentCalibration)
            {

                SetStatusMessage("Getting Current Calibration...");

                #region Acquire old calibration

                m_oldLinearCalData = new LinearCalData();
                m_oldCalData = new CalibrationData();
                m_oldLoadcellData = new LoadcellData();

                // Each query returns "" on a missing or "??" reply, so a failed read is stored as
                // an empty value rather than raising.
                m_oldCalData.ZeroCounts = GetParameterValue(BuildCommandHeader() + "CD");
                m_oldCalData.SpanCounts = GetParameterValue(BuildCommandHeader() + "CW");
                m_oldCalData.WeightValue = GetParameterValue(BuildCommandHeader() + "WVAL");
                m_oldCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader() + "CALMULT");
                m_oldCalData.TemporaryZero = GetParameterValue(BuildCommandHeader() + "T.CD");
                m_oldLinearCalData.Counts[0] = GetParameterValue(BuildCommandHeader() + "WLIN.W1");
                m_oldLinearCalData.Counts[1] = GetParameterValue(BuildCommandHeader() + "WLIN.W2");
                m_oldLinearCalData.Counts[2] = GetParameterValue(BuildCommandHeader() + "WLIN.W3");
                m_oldLinearCalData.Counts[3] = GetParameterValue(BuildCommandHeader() + "WLIN.W4");
                m_oldLinearCalData.Counts[4] = GetParameterValue(BuildCommandHeader() + "WLIN.W5");
                m_oldLinearCalData.Weight[0] = GetParameterValue(BuildCommandHeader() + "WLIN.V1");
                m_oldLinearCalData.Weight[1] = GetParameterValue(BuildCommandHeader() + "WLIN.V2");
                m_oldLinearCalData.Weight[2] = GetParameterValue(BuildCommandHeader() + "WLIN.V3");
                m_oldLinearCalData.Weight[3] = GetParameterValue(BuildCommandHeader() + "WLIN.V4");
                m_oldLinearCalData.Weight[4] = GetParameterValue(BuildCommandHeader() + "WLIN.V5");

                // Reads the trim and zero of load cells 1 to 16 using their own "LCn." prefix, not
                // the scale header.
                for (index = 0; index <= 15; index++)
                {
                    m_oldLoadcellData.Trim[index] = GetParameterValue("LC" + (index + 1).ToString() + ".TRIM");
                    m_oldLoadcellData.Zero[index] = GetParameterValue("LC" + (index + 1).ToString() + ".ZERO");
                }
                #endregion

                SetStatusMessage("");
                // Set after all reads complete; from here on Cancel will try to restore this
                // snapshot.
                m_gotCurrentCalibration = true;
            }
        }

        /// <summary>
        /// Gets the current calibration settings for the scale and sections.
        /// </summary>
        private void GetNewCalibration()
        {
            // Always reads fresh values with no guard; it is called only from the Finish handler,
            // just before WriteScaleSettings.
            int index = 0;

            SetStatusMessage("Getting New Calibration...");

            #region Acquire new calibration

            // New instances each time, so a value that fails to read stays "" and
            // WriteScaleSettings skips it.
            m_newLinearCalData = new LinearCalData();
            m_newCalData = new CalibrationData();
            m_newLoadcellData = new LoadcellData();

            // Same parameter set and order as GetCurrentCalibration, so old and new snapshots are
            // directly comparable.
            m_newCalData.ZeroCounts = GetParameterValue(BuildCommandHeader() + "CD");
            m_newCalData.SpanCounts = GetParameterValue(BuildCommandHeader() + "CW");
            m_newCalData.WeightValue = GetParameterValue(BuildCommandHeader() + "WVAL");
            m_newCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader() + "CALMULT");
            m_newCalData.TemporaryZero = GetParameterValue(BuildCommandHeader() + "T.CD");
            // Acquire the linear calibration points.
            m_newLinearCalData.Counts[0] = GetParameterValue(BuildCommandHeader() + "WLIN.W1");
            m_newLinearCalData.Counts[1] = GetParameterValue(BuildCommandHeader() + "WLIN.W2");
            m_newLinearCalData.Counts[2] = GetParameterValue(BuildCommandHeader() + "WLIN.W3");
            m_newLinearCalData.Counts[3] = GetParameterValue(BuildCommandHeader() + "WLIN.W4");
            m_newLinearCalData.Counts[4] = GetParameterValue(BuildCommandHeader() + "WLIN.W5");
            m_newLinearCalData.Weight[0] = GetParameterValue(BuildCommandHeader() + "WLIN.V1");
            m_newLinearCalData.Weight[1] = GetParameterValue(BuildCommandHeader() + "WLIN.V2");
            m_newLinearCalData.Weight[2] = GetParameterValue(BuildCommandHeader() + "WLIN.V3");
            m_newLinearCalData.Weight[3] = GetParameterValue(BuildCommandHeader() + "WLIN.V4");
            m_newLinearCalData.Weight[4] = GetParameterValue(BuildCommandHeader() + "WLIN.V5");

            for (index = 0; index <= 15; index++)
            {
                m_newLoadcellData.Trim[index] = GetParameterValue("LC" + (index + 1).ToString() + ".TRIM");
                m_newLoadcellData.Zero[index] = GetParameterValue("LC" + (index + 1).ToString() + ".ZERO");
            }
            #endregion

            SetStatusMessage("");
        }

        /// <summary>
        /// Restores the calibration for the scale and sections.
        /// </summary>
        private void RestoreOldCalibration()
        {
            int index = 0;

            SetStatusMessage("Restoring Old Calibration Data...");

            // Any failed send throws and jumps to the catch, so the writes after the failing one
            // are not attempted and the indicator keeps a mix of old and new values.
            try
            {
                #region Restore old calibration

                // WVAL is written first, then zero and span counts, multiplier and temporary zero,
                // then the linear points and the per-cell values.
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WVAL=" + m_oldCalData.WeightValue, 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();

                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "CD=" + m_oldCalData.ZeroCounts, 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();

                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "CW=" + m_oldCalData.SpanCounts, 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();

                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "CALMULT=" + m_oldCalData.CalibrationMultiplier, 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();

                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "T.CD=" + m_oldCalData.TemporaryZero, 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();

                // Restore the linear calibration points.
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W1=" + m_oldLinearCalData.Counts[0], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W2=" + m_oldLinearCalData.Counts[1], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W3=" + m_oldLinearCalData.Counts[2], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W4=" + m_oldLinearCalData.Counts[3], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W5=" + m_oldLinearCalData.Counts[4], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V1=" + m_oldLinearCalData.Weight[0], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V2=" + m_oldLinearCalData.Weight[1], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V3=" + m_oldLinearCalData.Weight[2], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V4=" + m_oldLinearCalData.Weight[3], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();
                if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V5=" + m_oldLinearCalData.Weight[4], 0, 10000, 5, Encoding.UTF8))
                    throw new Exception();

                // Writes back trim and zero for all sixteen load cells, each pair stopping the
                // restore on the first failure.
                for (index = 0; index <= 15; index++)
                {
                    if (!m_IndicatorComm.SendCommand("LC" + (index + 1).ToString() + ".TRIM=" + m_oldLoadcellData.Trim[index], 0, 10000, 5, Encoding.UTF8))
                        throw new Exception();
                    if (!m_IndicatorComm.SendCommand("LC" + (index + 1).ToString() + ".ZERO=" + m_oldLoadcellData.Zero[index], 0, 10000, 5, Encoding.UTF8))
                        throw new Exception();
                }
                #endregion
            }
            catch
            {
                // One generic message covers every failure point; which parameter failed is not
                // reported.
                MessageBox.Show("Unable to restore the old calibration values.");
            }

            // Reached after both success and failure, so the status bar is cleared either way.
            SetStatusMessage("");
        }

        /// <summary>
        /// Gets the value of a parameter from the indicator
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        protected string GetParameterValue(string command)
        {
            string value = "";

            string response;

            // The reply is trimmed and everything up to and including the first '=' is dropped, so
            // " X=1234 " yields "1234"; a reply without '=' is kept whole after trimming.
            response = m_IndicatorComm.GetData(command, 0, false, true, Encoding.UTF8);

            response = response.Trim();

            // IndexOf finds the first '=', so any later '=' stays part of the returned value.
            int equalPosition = response.IndexOf("=");
            if (equalPosition != -1)
                response = response.Substring(equalPosition + 1);

            // Empty replies and replies starting with "??" are discarded, leaving the result as
            // "".
            if (IsValidResponse(response))
                value = response;

            return value;
        }

        /// <summary>
        /// Check if the response we got from the indicator is valid
        /// </summary>
        protected bool IsValidResponse(string IndicatorResponse)
        {
            bool valid = false;

            // Returns true only for non-empty text that does not begin with "??"; "?X" still
            // counts as valid.
            if ((IndicatorResponse.Length > 0) && !(IndicatorResponse.StartsWith("??")))
                valid = true;

            return valid;
        }

        /// <summary>
        /// Builds the command header used in all of the individual scale commands.
        /// </summary>
        /// <returns></returns>
        private string BuildCommandHeader()
        {
            // Scale 0 gives "SC1.", scale 1 gives "SC2."; parameter names are appended directly
            // after the dot.
            return "SC" + (m_scaleNumber + 1).ToString() + ".";
        }

        /// Event Handler that is called when the point measure button has been
        /// clicked on on the linearity calibration control.
        private void linearCalPointControl_MeasurePress(object sender, System.EventArgs e)
        {
            SetStatusMessage("Transmitting");
            bool ok;

            // Shared by all five point controls; the sender is compared with each field to pick
            // the point number.
            LinearCalPointControl theObject = sender as LinearCalPointControl;
            if (theObject != null)
            {
                // Disabled while sending so the same point cannot be triggered twice; it is
                // re-enabled only if the send fails.
                theObject.EnableMeasure = false;

                if (theObject == linearCalPointControl1)
                {
                    // The weight is formatted with the invariant culture, so 12.5 is always sent
                    // as "12.5" regardless of the PC's decimal separator.
                    string command = string.Format("SC{0}.WLIN.V1={1}\r", m_scaleNumber + 1, theObject.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    command = string.Format("SC{0}.WLIN.C1\r", m_scaleNumber + 1);
                    // The && short-circuits, so the measure command C1 is not sent if setting the
                    // weight V1 failed.
                    ok = ok && m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    theObject.Status = ok ? "Success" : "Error";
                    // A successful point stays locked; a failed one can be retried.
                    theObject.EnableMeasure = !ok;
                    // The next point receives this weight as its lower bound whether or not the
                    // measurement succeeded.
                    linearCalPointControl2.PreviousStepWeight = theObject.Weight;
                }
                if (theObject == linearCalPointControl2)
                {
                    string command = string.Format("SC{0}.WLIN.V2={1}\r", m_scaleNumber + 1, theObject.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    command = string.Format("SC{0}.WLIN.C2\r", m_scaleNumber + 1);
                    ok = ok && m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    theObject.Status = ok ? "Success" : "Error";
                    theObject.EnableMeasure = !ok;
                    linearCalPointControl3.PreviousStepWeight = theObject.Weight;
                }
                if (theObject == linearCalPointControl3)
                {
                    string command = string.Format("SC{0}.WLIN.V3={1}\r", m_scaleNumber + 1, theObject.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    command = string.Format("SC{0}.WLIN.C3\r", m_scaleNumber + 1);
                    ok = ok && m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    theObject.Status = ok ? "Success" : "Error";
                    theObject.EnableMeasure = !ok;
                    linearCalPointControl4.PreviousStepWeight = theObject.Weight;
                }
                if (theObject == linearCalPointControl4)
                {
                    string command = string.Format("SC{0}.WLIN.V4={1}\r", m_scaleNumber + 1, theObject.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    command = string.Format("SC{0}.WLIN.C4\r", m_scaleNumber + 1);
                    ok = ok && m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    theObject.Status = ok ? "Success" : "Error";
                    theObject.EnableMeasure = !ok;
                    linearCalPointControl5.PreviousStepWeight = theObject.Weight;
                }
                if (theObject == linearCalPointControl5)
                {
                    string command = string.Format("SC{0}.WLIN.V5={1}\r", m_scaleNumber + 1, theObject.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    command = string.Format("SC{0}.WLIN.C5\r", m_scaleNumber + 1);
                    ok = ok && m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    theObject.Status = ok ? "Success" : "Error";
                    // Point 5 is the last, so there is no following control to pass a previous
                    // weight to.
                    theObject.EnableMeasure = !ok;
                }
            }
            // Cleared at the end; each point's own Status field keeps the outcome.
            SetStatusMessage("");
        }

        // Handle certain navigation conditions
        private void wizardWorksControl1_NextButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
        {
            // if we're on the calibrate section page, check to see where we need to go next.
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SECTION_PAGE)
            {
                // Without a certified test weight, go on to calibrate the span.
                if (!uxCertifiedTestWeight.Checked)
                {
                    // Without a certified weight, span is calibrated next. Each jump sets
                    // CancelAction after NavigateTo so the control's default Next step is not
                    // applied on top of it.
                    wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
                    e.CancelAction = true;
                    return;
                }

                // If linearity set, go to linearity page
                if (uxLinearCalibration.Checked)
                {
                    // Linear points come next when that calibration type was chosen, and the first
                    // point control is focused if it can take focus.
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
                    // Give the first control the focus
                    if (linearCalPointControl1.CanFocus)
                        linearCalPointControl1.Focus();
                    e.CancelAction = true;
                    return;
                }

                // Otherwise, if re-zeroing after attaching chains, go on to that page.
                if (uxChainsOrHooks.Checked)
                {
                    // Rezero is needed when chains or hooks were hung; the flag is reset so a
                    // fresh rezero is required.
                    wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
                    m_hasRezeroed = false;
                    e.CancelAction = true;
                    return;
                }

                // Otherwise, go to the finish page.
                wizardWorksControl1.NavigateTo(FINISH_PAGE);
                e.CancelAction = true;
                return;
            }

            // if we're on the calibrate span page, check to see where we need to go next.
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE)
            {
                // If linearity set, go to linearity page
                if (uxLinearCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
                    // Give the first control the focus
                    if (linearCalPointControl1.CanFocus)
                        linearCalPointControl1.Focus();
                    e.CancelAction = true;
                    return;
                }

                // Otherwise, if re-zeroing after attaching chains, go on to that page.
                if (uxChainsOrHooks.Checked)
                {
                    wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
                    m_hasRezeroed = false;
                    e.CancelAction = true;
                    return;
                }

                // Otherwise, go to the finish page.
                wizardWorksControl1.NavigateTo(FINISH_PAGE);
                e.CancelAction = true;
                return;
            }

            // if we're on the calibrate linear page, check to see where we need to go next.
            if (wizardWorksControl1.CurrentPageIndex == LINEAR_POINTS_PAGE)
            {

                // Otherwise, if re-zeroing after attaching chains, go on to that page.
                if (uxChainsOrHooks.Checked)
                {
                    // NextPage moves from index 5 to 6, the rezero page.
                    wizardWorksControl1.NextPage();
                    m_hasRezeroed = false;
                    e.CancelAction = true;
                    return;
                }

                // Otherwise, go to the finish page.
                wizardWorksControl1.NavigateTo(FINISH_PAGE);
                e.CancelAction = true;
                return;
            }

            // From the test weight page, span-only calibration skips the zero and section pages
            // and goes straight to span; other types fall through to the default Next.
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATION_WEIGHT_PAGE)
            {
                if (uxSpanOnlyCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
                    e.CancelAction = true;
                }
            }
        }

        private void wizardWorksControl1_BackButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
        {
            // Back from Finish returns to the last step actually visited: rezero first, then
            // linear points, then span for an uncertified weight; otherwise the control's default
            // Back applies.
            if (wizardWorksControl1.CurrentPageIndex == FINISH_PAGE)
            {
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

                if (!uxCertifiedTestWeight.Checked)
                {
                    wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
                    e.CancelAction = true;
                    return;
                }
            }

            // From rezero, goes back to linear points if they were used, otherwise to the section
            // page.
            if (wizardWorksControl1.CurrentPageIndex == RE_ZERO_PAGE)
            {
                if (uxLinearCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
                    e.CancelAction = true;
                    return;
                }

                wizardWorksControl1.NavigateTo(CALIBRATE_SECTION_PAGE);
                e.CancelAction = true;
                return;
            }

            // Span-only runs reached span directly from the test weight page, so Back returns
            // there; other runs use the default Back.
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE)
            {
                if (uxSpanOnlyCalibration.Checked)
                {
                    wizardWorksControl1.NavigateTo(CALIBRATION_WEIGHT_PAGE);
                    e.CancelAction = true;
                }
            }
        }

        /// <summary>
        /// Function that is called when the test weight page is validated by the
        /// wizard user interface control.
        /// </summary>
        private void testWeightPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
        {
            // Only 1 to 8 characters are accepted: "1000" passes the length check, while "" or
            // "123456789" is rejected without parsing.
            if (uxTestWeight.Text.Length > 0 && uxTestWeight.Text.Length < 9)
            {
                float test = 0;
                try
                {
                    // Parsed with the current culture, so in a culture that uses a comma "2,5"
                    // becomes 2.5, which is later sent as "2.5".
                    test = float.Parse(uxTestWeight.Text, System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.CurrentCulture);

                    // Zero and negative values block Next; 0.5 is accepted.
                    if (test > 0)
                    {
                        m_testWeightAmount = test;
                        e.CancelAction = false;
                        SetStatusMessage("");
                    }
                    else
                    {
                        e.CancelAction = true;
                        SetStatusMessage("Enter A Valid Test Weight Amount");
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

        /// <summary>
        /// Function that is called when testing of the calibrate zero page
        /// is requested by the wizard user interface control.
        /// </summary>
        private void calibrateZeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
        {
            // Blocks Next until either Calibrate Zero or Use Last Zero has succeeded.
            if (!m_hasCalibratedZero)
            {
                e.CancelAction = true;
                return;
            }
            e.CancelAction = false;
            return;
        }

        /// <summary>
        /// Sends the command to Rezero the indicator.
        /// </summary>
        private void uxCalibrateRezero_Click(object sender, System.EventArgs e)
        {
            SetStatusMessage("Re-Zeroing...");
            bool ok;

            // For scale 0 this sends "SC1.REZERO\r".
            string command = string.Format("SC{0}.REZERO\r", m_scaleNumber + 1);
            ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);

            if (ok)
                SetStatusMessage("Rezero Calibration Complete");
            else
                SetStatusMessage("Rezero Calibration Error");

            // Drives calibrateRezeroPage_ValidatePage; a failure blocks leaving the page.
            m_hasRezeroed = ok;
        }

        /// <summary>
        /// Determines whether to allow leaving the rezero page.
        /// </summary>
        private void calibrateRezeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
        {
            // Requires a successful rezero since the last Next jump onto this page.
            if (!m_hasRezeroed)
            {
                e.CancelAction = true;
                return;
            }
            e.CancelAction = false;
            return;
        }

        /// <summary>
        /// Handles the page exit event of the calibration type page.
        /// </summary>
        private void calibrationTypePage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
        {
            // Takes the one-time snapshot before any calibration command can be sent from later
            // pages.
            GetCurrentCalibration();
        }

        /// <summary>
        /// Restores the current scale calibration if the wizard is cancelled after performing actions.
        /// </summary>
        private void wizardWorksControl1_CancelButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
        {
            // This is the only confirmation shown, since the wizard control's own cancel
            // confirmation is turned off in InitializeComponent.
            if (MessageBox.Show("Are you sure you want to cancel this wizard?", "Cancel Calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Restores only when a snapshot exists; cancelling on the first page sends
                // nothing.
                if (m_gotCurrentCalibration)
                {
                    RestoreOldCalibration();
                }
            }
            else
            {
                // Answering No keeps the wizard open on the current page.
                e.CancelAction = true;
            }
        }

        /// <summary>
        /// Function to send the command to zero a scale using the last zero point.
        /// </summary>
        private void uxUseLastZero_Click(object sender, System.EventArgs e)
        {
            SetStatusMessage("Transmitting");
            bool ok;
            // For scale 0 this sends "SC1.LASTZERO\r"; unlike Calibrate Zero it does not clear the
            // linear points first.
            string command = string.Format("SC{0}.LASTZERO\r", m_scaleNumber + 1);
            ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);

            if (ok)
                SetStatusMessage("Last Zero Complete");
            else
                SetStatusMessage("Last Zero Calibration Error");
            // Satisfies the zero page validation just as a successful Calibrate Zero does.
            m_hasCalibratedZero = ok;
        }

        private void sectionCalibrationControl_SectionMeasurePress(object sender, EventArgs e)
        {
            string message;
            string command;
            bool ok;

            // Shared by all eight section controls; the sender's position in
            // m_sectionMatchControls picks the step number.
            SectionCalibrationControl theObject = sender as SectionCalibrationControl;
            if (theObject != null)
            {
                // Locked while the command runs; each block below re-enables it only on failure.
                theObject.EnableSectionMeasure = false;
                if (theObject == (SectionCalibrationControl)m_sectionMatchControls[0])
                {
                    SetStatusMessage("Sending Test Weight Value.");
                    // The first section also sends the validated test weight as WVAL, formatted
                    // with the invariant culture, before its own CAL1 step.
                    command = string.Format("SC{0}.WVAL={1}\r", m_scaleNumber + 1, m_testWeightAmount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    // If WVAL fails, the first section stays measurable and CAL1 is not sent.
                    theObject.EnableSectionMeasure = !ok;
                    if (ok)
                    {
                        m_calStep = 1;
                        ok = DoSectionCalibrationStep(out message, m_calStep);
                        theObject.Status = message;
                        theObject.EnableSectionMeasure = !ok;
                        if (ok)
                        {
                            // The next section is enabled only if it is one of the scale's
                            // sections; disabled rows stay off, so the chain stops after the last
                            // real section.
                            if (((SectionCalibrationControl)m_sectionMatchControls[1]).Enabled)
                                ((SectionCalibrationControl)m_sectionMatchControls[1]).EnableSectionMeasure = true;
                            // Counted only after success, so the total reaches
                            // m_numberOfSectionsToCalibrate only when each section has passed
                            // once.
                            m_sectionsCalibrated++;
                        }
                    }
                    else
                        SetStatusMessage("Calibration Error While Setting Test Weight Value.");
                }
                // Independent if blocks rather than else-if; since the sender matches exactly one
                // control, only one block runs per click.
                if (theObject == (SectionCalibrationControl)m_sectionMatchControls[1])
                {
                    m_calStep = 2;
                    ok = DoSectionCalibrationStep(out message, m_calStep);
                    theObject.Status = message;
                    theObject.EnableSectionMeasure = !ok;
                    if (ok)
                    {
                        if (((SectionCalibrationControl)m_sectionMatchControls[2]).Enabled)
                            ((SectionCalibrationControl)m_sectionMatchControls[2]).EnableSectionMeasure = true;
                        m_sectionsCalibrated++;
                    }
                }
                if (theObject == (SectionCalibrationControl)m_sectionMatchControls[2])
                {
                    m_calStep = 3;
                    ok = DoSectionCalibrationStep(out message, m_calStep);
                    theObject.Status = message;
                    theObject.EnableSectionMeasure = !ok;
                    if (ok)
                    {
                        if (((SectionCalibrationControl)m_sectionMatchControls[3]).Enabled)
                            ((SectionCalibrationControl)m_sectionMatchControls[3]).EnableSectionMeasure = true;
                        m_sectionsCalibrated++;
                    }
                }
                if (theObject == (SectionCalibrationControl)m_sectionMatchControls[3])
                {
                    m_calStep = 4;
                    ok = DoSectionCalibrationStep(out message, m_calStep);
                    theObject.Status = message;
                    theObject.EnableSectionMeasure = !ok;
                    if (ok)
                    {
                        if (((SectionCalibrationControl)m_sectionMatchControls[4]).Enabled)
                            ((SectionCalibrationControl)m_sectionMatchControls[4]).EnableSectionMeasure = true;
                        m_sectionsCalibrated++;
                    }
                }
                if (theObject == (SectionCalibrationControl)m_sectionMatchControls[4])
                {
                    m_calStep = 5;
                    ok = DoSectionCalibrationStep(out message, m_calStep);
                    theObject.Status = message;
                    theObject.EnableSectionMeasure = !ok;
                    if (ok)
                    {
                        if (((SectionCalibrationControl)m_sectionMatchControls[5]).Enabled)
                            ((SectionCalibrationControl)m_sectionMatchControls[5]).EnableSectionMeasure = true;
                        m_sectionsCalibrated++;
                    }
                }
                if (theObject == (SectionCalibrationControl)m_sectionMatchControls[5])
                {
                    m_calStep = 6;
                    ok = DoSectionCalibrationStep(out message, m_calStep);
                    theObject.Status = message;
                    theObject.EnableSectionMeasure = !ok;
                    if (ok)
                    {
                        if (((SectionCalibrationControl)m_sectionMatchControls[6]).Enabled)
                            ((SectionCalibrationControl)m_sectionMatchControls[6]).EnableSectionMeasure = true;
                        m_sectionsCalibrated++;
                    }
                }
                if (theObject == (SectionCalibrationControl)m_sectionMatchControls[6])
                {
                    m_calStep = 7;
                    ok = DoSectionCalibrationStep(out message, m_calStep);
                    theObject.Status = message;
                    theObject.EnableSectionMeasure = !ok;
                    if (ok)
                    {
                        if (((SectionCalibrationControl)m_sectionMatchControls[7]).Enabled)
                            ((SectionCalibrationControl)m_sectionMatchControls[7]).EnableSectionMeasure = true;
                        m_sectionsCalibrated++;
                    }
                }
                // The eighth section is last and has no following control to enable.
                if (theObject == (SectionCalibrationControl)m_sectionMatchControls[7])
                {
                    m_calStep = 8;
                    ok = DoSectionCalibrationStep(out message, m_calStep);
                    theObject.Status = message;
                    theObject.EnableSectionMeasure = !ok;
                    if (ok)
                        m_sectionsCalibrated++;
                }
                // With 3 sections, the third successful measurement makes the count 3 and triggers
                // normalization.
                if (m_sectionsCalibrated == m_numberOfSectionsToCalibrate)
                {
                    // For scale 0 this sends "SC1.NORM\r"; on failure the only recovery offered is
                    // to cancel, which restores the snapshot.
                    command = string.Format("SC{0}.NORM\r", m_scaleNumber + 1);
                    ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);
                    if (ok)
                    {
                        SetStatusMessage("Normalization Successful");
                        // After normalization, each enabled section's two load cells are read back
                        // from the indicator.
                        DisplayAllNormalizations();
                    }
                    else
                        SetStatusMessage("Normalization Failed. Cancel And Restart The Calibration Process");
                }
            }
        }

        private bool DoSectionCalibrationStep(out string message, int stepNumber)
        {
            // Step 3 on scale 0 gives "SC1.CAL3\r".
            string command = string.Format("SC{0}.CAL{1}\r", m_scaleNumber + 1, stepNumber);
            bool ok = m_IndicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8);

            if (ok)
            {
                message = "Success";
                return ok;
            }
            // The out message ends up in the section control's Status column.
            message = "Failure";
            return ok;
        }

        /// <summary>
        /// Refreshes both Loadcell objects from the indicator; nothing is drawn in this method
        /// itself.
        /// </summary>
        private void DisplayNormalization(Loadcell cellOne, Loadcell cellTwo)
        {
            cellOne.GetFromIndicator(m_IndicatorComm);
            cellTwo.GetFromIndicator(m_IndicatorComm);
        }

        private void DisplayAllNormalizations()
        {
            // Walks the section page's controls rather than m_sectionMatchControls, so disabled
            // rows and the header labels are skipped by the type and Enabled checks.
            foreach (object oControl in calibrateSectionPage.Controls)
            {
                SectionCalibrationControl theControl = oControl as SectionCalibrationControl;
                if (theControl != null && theControl.Enabled)
                {
                    DisplayNormalization(theControl.CellOne, theControl.CellTwo);
                }
            }
        }

        private void testWeightPage_PageEnter(object sender, WizardWorks.WizardPageEventArgs e)
        {
            // For span-only calibration the certified weight option is disabled, though its
            // checked state is left as it was.
            uxCertifiedTestWeight.Enabled = !uxSpanOnlyCalibration.Checked;
        }

        private void WriteScaleSettings()
        {
            // The weight value is parsed as a double, with a point as the indicator sends it, and
            // the counts as ints. Linear values and counts are stored as the raw indicator text. A
            // value read back as "" (a failed read) is skipped and keeps its old value. CALMULT,
            // T.CD and the load cell trim and zero are read but not copied into the scale data.
            if (m_newCalData.WeightValue.Length > 0)
                m_scaleData[m_scaleNumber].WeightValue = double.Parse(m_newCalData.WeightValue, System.Globalization.CultureInfo.InvariantCulture);
            // int.Parse uses the current culture and throws on text that is not a whole number,
            // which would stop the Finish handler before DialogResult is set.
            if (m_newCalData.ZeroCounts.Length > 0)
                m_scaleData[m_scaleNumber].ZeroCounts = int.Parse(m_newCalData.ZeroCounts);
            if (m_newCalData.SpanCounts.Length > 0)
                m_scaleData[m_scaleNumber].SpanCounts = int.Parse(m_newCalData.SpanCounts);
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
        /// Reads the indicator's resulting calibration, copies it into the scale data, then closes
        /// the form with OK; the snapshot from the first page is not used on this path.
        /// </summary>
        private void wizardWorksControl1_FinishButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
        {
            // Must precede WriteScaleSettings, which reads m_newCalData and m_newLinearCalData.
            GetNewCalibration();

            WriteScaleSettings();

            // Setting DialogResult on a form shown modally closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
