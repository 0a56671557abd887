/*
 * Runs a seven-page Windows Forms wizard that calibrates one scale by sending text commands
 * through IIndicatorComm, each prefixed with "SC" and the one-based scale number. The Next and
 * Back handlers use the calibration type radio buttons and the chains-or-hooks box to skip or
 * reach the linear points and rezero pages. Each ValidatePage handler holds the wizard on its step
 * until the matching button's command succeeds and sets a flag. The first time the type page is
 * left, the indicator's current values are read into a snapshot. Cancel writes that snapshot back
 * to the indicator.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using WizardWorks;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	public class SingleCellCalibrationWizard : Form
	{
		#region ===== Fields ==================
		/// <summary>
		/// These indexes follow the order of the WizardPages.AddRange array, and both NavigateTo
		/// and the CurrentPageIndex checks depend on it; reordering the pages means changing these
		/// values.
		/// </summary>
		private const int CALIBRATION_TYPE_PAGE = 0;
		private const int CALIBRATION_WEIGHT_PAGE = 1;
		private const int CALIBRATE_ZERO_PAGE = 2;
		private const int CALIBRATE_SPAN_PAGE = 3;
		private const int LINEAR_POINTS_PAGE = 4;
		private const int RE_ZERO_PAGE = 5;
		private const int FINISH_PAGE = 6;
		

		/// <summary>
		/// Step flags read by the ValidatePage handlers; each is set from the result of its
		/// button's last command, and leaving an earlier page resets the span and rezero flags.
		/// </summary>
		private bool m_hasCalibratedSpan;
		private bool m_hasCalibratedZero;
		private bool m_hasRezeroed;
		/// <summary>
		/// Zero-based; commands use m_scaleNumber + 1, so index 0 addresses "SC1.".
		/// </summary>
		private int m_scaleNumber;
		/// <summary>
		/// Stays null until the type page is first left; its being non-null is what makes Cancel
		/// write the old values back.
		/// </summary>
		private CalibrationData m_oldCalData;
		private LinearCalData m_oldLinearCalData;
		private float m_testWeightAmount;
        private IIndicatorComm m_IndicatorComm;
        private ScaleDataCollection m_scaleData;

		private const string LINCOUNTBASE = "WLIN.W";
		private const string LINWEIGHTBASE = "WLIN.V";

		private WizardWorksControl wizardWorksControl1;
		private WizardWorksPage calibrationTypePage;
		private WizardWorksPage testWeightPage;
		private System.Windows.Forms.RadioButton uxStandardCalibration;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox uxTestWeight;
		private System.Windows.Forms.CheckBox uxChainsOrHooks;
		private WizardWorksPage calibrateZeroPage;
		private System.Windows.Forms.Button uxCalibrateZero;
		private WizardWorksPage calibrateSpanPage;
		private StatusBar uxStatusBar;
		private StatusBarPanel uxStatus;
		private System.Windows.Forms.Button uxCalibrateSpan;
		private System.Windows.Forms.RadioButton uxLinearCalibration;
		private WizardWorksPage calibrateLinearPage;
		private WizardWorksPage finishPage;
        private System.Windows.Forms.Label label2;
        private LinearCalPointControl linearCalPointControl1;
        private LinearCalPointControl linearCalPointControl2;
        private LinearCalPointControl linearCalPointControl3;
        private LinearCalPointControl linearCalPointControl4;
        private LinearCalPointControl linearCalPointControl5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private WizardWorksPage calibrateRezeroPage;
        private System.Windows.Forms.Button uxCalibrateRezero;
        private RadioButton uxSpanOnlyCalibration;
		private System.ComponentModel.Container components = null;

        #endregion

        #region ======== Construction =================
		public SingleCellCalibrationWizard(int ScaleNumber, IIndicatorComm IndicatorComm, ScaleDataCollection scaleData)
		{
            // Must run before the text box below is filled, because it creates the controls.
            InitializeComponent();
			m_scaleNumber = ScaleNumber;
            m_IndicatorComm = IndicatorComm;
            m_scaleData = scaleData;
            // Prefills the test weight from the stored value for this scale. The span step parses
            // this box's text in the current culture and sends it with a point.
            uxTestWeight.Text = m_scaleData[m_scaleNumber].WeightValue.ToString();
		}
		
        #region Dispose
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

        #endregion

        /// <summary>
        /// Builds the layout and wires every handler: Next, Back and Cancel on the wizard control,
        /// PageExit and ValidatePage on the pages, Click on the three calibrate buttons, and one
        /// shared MeasurePress handler on all five linear point controls; the linear page shows no
        /// Finish button, and the finish page has Back, Finish and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleCellCalibrationWizard));
            this.wizardWorksControl1 = new WizardWorks.WizardWorksControl();
            this.uxStatusBar = new System.Windows.Forms.StatusBar();
            this.uxStatus = new System.Windows.Forms.StatusBarPanel();
            this.calibrationTypePage = new WizardWorks.WizardWorksPage();
            this.uxLinearCalibration = new System.Windows.Forms.RadioButton();
            this.uxStandardCalibration = new System.Windows.Forms.RadioButton();
            this.testWeightPage = new WizardWorks.WizardWorksPage();
            this.uxChainsOrHooks = new System.Windows.Forms.CheckBox();
            this.uxTestWeight = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.calibrateZeroPage = new WizardWorks.WizardWorksPage();
            this.uxCalibrateZero = new System.Windows.Forms.Button();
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
            this.uxSpanOnlyCalibration = new System.Windows.Forms.RadioButton();
            this.wizardWorksControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxStatus)).BeginInit();
            this.calibrationTypePage.SuspendLayout();
            this.testWeightPage.SuspendLayout();
            this.calibrateZeroPage.SuspendLayout();
            this.calibrateSpanPage.SuspendLayout();
            this.calibrateLinearPage.SuspendLayout();
            this.calibrateRezeroPage.SuspendLayout();
            this.finishPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardWorksControl1
            // 
            this.wizardWorksControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.wizardWorksControl1.AllowDrop = true;
            this.wizardWorksControl1.BackgroundImage = null;
            this.wizardWorksControl1.CausesValidation = true;
            this.wizardWorksControl1.Controls.Add(this.uxStatusBar);
            this.wizardWorksControl1.Controls.Add(this.calibrationTypePage);
            this.wizardWorksControl1.Controls.Add(this.testWeightPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateZeroPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateSpanPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateLinearPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateRezeroPage);
            this.wizardWorksControl1.Controls.Add(this.finishPage);
            this.wizardWorksControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardWorksControl1.InitialPageIndex = 0;
            this.wizardWorksControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardWorksControl1.Name = "wizardWorksControl1";
            this.wizardWorksControl1.Size = new System.Drawing.Size(520, 389);
            this.wizardWorksControl1.TabIndex = 0;
            this.wizardWorksControl1.WizardButtonFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.wizardWorksControl1.WizardButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardWorksControl1.WizardCancelProperties.ConfirmationMessage = "Are you sure you want to cancel this wizard?";
            this.wizardWorksControl1.WizardCancelProperties.ConfirmOnCancel = true;
            this.wizardWorksControl1.WizardCancelProperties.ConfirmOnFormClose = true;
            this.wizardWorksControl1.WizardCancelProperties.ConfirmWindowTitle = "Confirm Cancel";
            this.wizardWorksControl1.WizardHeading = "Single Cell Scale Calibration";
            this.wizardWorksControl1.WizardHeadingVisible = true;
            this.wizardWorksControl1.WizardImage = ((System.Drawing.Image)(resources.GetObject("wizardWorksControl1.WizardImage")));
            this.wizardWorksControl1.WizardImageStyle = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.wizardWorksControl1.WizardPages.AddRange(new WizardWorks.WizardWorksPage[] {
            this.calibrationTypePage,
            this.testWeightPage,
            this.calibrateZeroPage,
            this.calibrateSpanPage,
            this.calibrateLinearPage,
            this.calibrateRezeroPage,
            this.finishPage});
            this.wizardWorksControl1.BackButtonClick += new WizardWorks.WizardWorksControl.BackButtonClickEventHandler(this.wizardWorksControl1_BackButtonClick);
            this.wizardWorksControl1.CancelButtonClick += new WizardWorks.WizardWorksControl.CancelButtonClickEventHandler(this.wizardWorksControl1_CancelButtonClick);
            this.wizardWorksControl1.NextButtonClick += new WizardWorks.WizardWorksControl.NextButtonClickEventHandler(this.wizardWorksControl1_NextButtonClick);
            // 
            // uxStatusBar
            // 
            this.uxStatusBar.Location = new System.Drawing.Point(0, 367);
            this.uxStatusBar.Name = "uxStatusBar";
            this.uxStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.uxStatus});
            this.uxStatusBar.ShowPanels = true;
            this.uxStatusBar.Size = new System.Drawing.Size(520, 22);
            this.uxStatusBar.SizingGrip = false;
            this.uxStatusBar.TabIndex = 10;
            // 
            // uxStatus
            // 
            this.uxStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.uxStatus.Width = 520;
            // 
            // calibrationTypePage
            // 
            this.calibrationTypePage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrationTypePage, WizardWorks.enumConfigurationType.DisplayBackAndNextAndFinishAndCancelButtons, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.SpaceBetweenControls, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrationTypePage.Controls.Add(this.uxSpanOnlyCalibration);
            this.calibrationTypePage.Controls.Add(this.uxLinearCalibration);
            this.calibrationTypePage.Controls.Add(this.uxStandardCalibration);
            this.calibrationTypePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrationTypePage.Location = new System.Drawing.Point(0, 0);
            this.calibrationTypePage.Name = "calibrationTypePage";
            this.calibrationTypePage.OverrideButtonState = false;
            this.calibrationTypePage.PageHeading = "Select the calibration type. Click \'Next\' when complete.";
            this.calibrationTypePage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrationTypePage.Size = new System.Drawing.Size(520, 389);
            this.calibrationTypePage.SuppressValidation = false;
            this.calibrationTypePage.TabIndex = 6;
            this.calibrationTypePage.PageExit += new WizardWorks.WizardWorksPage.PageExitEventHandler(this.calibrationTypePage_PageExit);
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
            this.testWeightPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.testWeightPage, WizardWorks.enumConfigurationType.DisplayBackAndNextAndFinishAndCancelButtons, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.SpaceBetweenControls, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.testWeightPage.Controls.Add(this.uxChainsOrHooks);
            this.testWeightPage.Controls.Add(this.uxTestWeight);
            this.testWeightPage.Controls.Add(this.label1);
            this.testWeightPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testWeightPage.Location = new System.Drawing.Point(0, 0);
            this.testWeightPage.Name = "testWeightPage";
            this.testWeightPage.OverrideButtonState = false;
            this.testWeightPage.PageHeading = "Enter the amount of test weight used for full scale calibration. Click \'Next\' whe" +
    "n complete.";
            this.testWeightPage.PageType = WizardWorks.enumPageType.Interior;
            this.testWeightPage.Size = new System.Drawing.Size(520, 389);
            this.testWeightPage.SuppressValidation = false;
            this.testWeightPage.TabIndex = 7;
            this.testWeightPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler(this.testWeightPage_ValidatePage);
            // 
            // uxChainsOrHooks
            // 
            this.uxChainsOrHooks.Location = new System.Drawing.Point(160, 192);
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
            this.calibrateZeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateZeroPage, WizardWorks.enumConfigurationType.DisplayBackAndNextAndFinishAndCancelButtons, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.SpaceBetweenControls, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateZeroPage.Controls.Add(this.uxCalibrateZero);
            this.calibrateZeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateZeroPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateZeroPage.Name = "calibrateZeroPage";
            this.calibrateZeroPage.OverrideButtonState = false;
            this.calibrateZeroPage.PageHeading = "Remove weight from the scale and click \'Calibrate\' to calibrate the zero point. " +
    "Click \'Next\' when complete.";
            this.calibrateZeroPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateZeroPage.Size = new System.Drawing.Size(520, 389);
            this.calibrateZeroPage.SuppressValidation = false;
            this.calibrateZeroPage.TabIndex = 8;
            this.calibrateZeroPage.PageExit += new WizardWorks.WizardWorksPage.PageExitEventHandler(this.calibrateZeroPage_PageExit);
            this.calibrateZeroPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler(this.calibrateZeroPage_ValidatePage);
            // 
            // uxCalibrateZero
            // 
            this.uxCalibrateZero.Location = new System.Drawing.Point(136, 152);
            this.uxCalibrateZero.Name = "uxCalibrateZero";
            this.uxCalibrateZero.Size = new System.Drawing.Size(216, 56);
            this.uxCalibrateZero.TabIndex = 0;
            this.uxCalibrateZero.Text = "Calibrate Zero";
            this.uxCalibrateZero.Click += new System.EventHandler(this.uxCalibrateZero_Click);
            // 
            // calibrateSpanPage
            // 
            this.calibrateSpanPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateSpanPage, WizardWorks.enumConfigurationType.DisplayBackAndNextAndFinishAndCancelButtons, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.SpaceBetweenControls, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateSpanPage.Controls.Add(this.uxCalibrateSpan);
            this.calibrateSpanPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateSpanPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateSpanPage.Name = "calibrateSpanPage";
            this.calibrateSpanPage.OverrideButtonState = false;
            this.calibrateSpanPage.PageHeading = "Place weight on the scale and click \'Calibrate\' to calibrate the span point. Cli" +
    "ck \'Next\' when complete.";
            this.calibrateSpanPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateSpanPage.Size = new System.Drawing.Size(520, 389);
            this.calibrateSpanPage.SuppressValidation = false;
            this.calibrateSpanPage.TabIndex = 9;
            this.calibrateSpanPage.PageExit += new WizardWorks.WizardWorksPage.PageExitEventHandler(this.calibrateSpanPage_PageExit);
            this.calibrateSpanPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler(this.calibrateSpanPage_ValidatePage);
            // 
            // uxCalibrateSpan
            // 
            this.uxCalibrateSpan.Location = new System.Drawing.Point(136, 152);
            this.uxCalibrateSpan.Name = "uxCalibrateSpan";
            this.uxCalibrateSpan.Size = new System.Drawing.Size(216, 56);
            this.uxCalibrateSpan.TabIndex = 0;
            this.uxCalibrateSpan.Text = "Calibrate Span";
            this.uxCalibrateSpan.Click += new System.EventHandler(this.uxCalibrateSpan_Click);
            // 
            // calibrateLinearPage
            // 
            this.calibrateLinearPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateLinearPage, WizardWorks.enumConfigurationType.DisplayBackAndNextAndCancelButtons, true, true, true, true, false, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.SpaceBetweenControls, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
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
    "ing, higher than zero, and less than the span weight. Click \'Measure\' to calibrat" +
    "e each individual point. Click \'Next\' when complete.";
            this.calibrateLinearPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateLinearPage.Size = new System.Drawing.Size(520, 389);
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
            this.linearCalPointControl5.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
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
            this.linearCalPointControl4.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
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
            this.linearCalPointControl3.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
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
            this.linearCalPointControl2.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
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
            this.linearCalPointControl1.MeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // calibrateRezeroPage
            // 
            this.calibrateRezeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateRezeroPage, WizardWorks.enumConfigurationType.DisplayBackAndNextAndFinishAndCancelButtons, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.SpaceBetweenControls, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateRezeroPage.Controls.Add(this.uxCalibrateRezero);
            this.calibrateRezeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateRezeroPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateRezeroPage.Name = "calibrateRezeroPage";
            this.calibrateRezeroPage.OverrideButtonState = false;
            this.calibrateRezeroPage.PageHeading = "Remove all weight from the scale including chains and hooks. Click \'Calibrate\' t" +
    "o reset zero. Click \'Next\' when complete.";
            this.calibrateRezeroPage.PageType = WizardWorks.enumPageType.Interior;
            this.calibrateRezeroPage.Size = new System.Drawing.Size(520, 389);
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
            this.finishPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.finishPage, WizardWorks.enumConfigurationType.DisplayBackAndFinishAndCancelButtons, true, true, true, true, true, false, true, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.SpaceBetweenControls, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.finishPage.Controls.Add(this.label2);
            this.finishPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishPage.Location = new System.Drawing.Point(0, 0);
            this.finishPage.Name = "finishPage";
            this.finishPage.OverrideButtonState = false;
            this.finishPage.PageHeading = "Calibration complete.";
            this.finishPage.PageType = WizardWorks.enumPageType.Exterior;
            this.finishPage.Size = new System.Drawing.Size(520, 389);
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
            this.label2.Text = "You have successfully calibrated the scale. Press \'Finish\' to commit the calibrati" +
    "on values, or \'Cancel\' to restore the previous calibration values.";
            // 
            // uxSpanOnlyCalibration
            // 
            this.uxSpanOnlyCalibration.Location = new System.Drawing.Point(152, 240);
            this.uxSpanOnlyCalibration.Name = "uxSpanOnlyCalibration";
            this.uxSpanOnlyCalibration.Size = new System.Drawing.Size(280, 24);
            this.uxSpanOnlyCalibration.TabIndex = 3;
            this.uxSpanOnlyCalibration.Text = "Span Only Calibration";
            // 
            // SingleCellCalibrationWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 389);
            this.ControlBox = false;
            this.Controls.Add(this.wizardWorksControl1);
            this.Name = "SingleCellCalibrationWizard";
            this.Text = "Single Cell Scale Calibration";
            this.wizardWorksControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxStatus)).EndInit();
            this.calibrationTypePage.ResumeLayout(false);
            this.testWeightPage.ResumeLayout(false);
            this.calibrateZeroPage.ResumeLayout(false);
            this.calibrateSpanPage.ResumeLayout(false);
            this.calibrateLinearPage.ResumeLayout(false);
            this.calibrateRezeroPage.ResumeLayout(false);
            this.finishPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#region ===== Calibration ==================

		#region Zero and span calibration
		//Apply Zero
		private void uxCalibrateZero_Click(object sender, System.EventArgs e)
		{
			// Sends two commands in order: a WLIN.C0 that clears the linear points, with its
			// result ignored, then WZERO, whose result alone decides success.
			SetStatusMessage("Calibrating Zero...");

			ClearLinearPoints();

			bool success;

            //wrote to indicator
            string Command = string.Format("SC{0}.WZERO\r", (m_scaleNumber + 1));

            // This result becomes m_hasCalibratedZero, which calibrateZeroPage_ValidatePage uses
            // to allow or block moving on.
            success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

			if(success) SetStatusMessage("Zero Calibration Complete.");
			else SetStatusMessage("Calibration Error.");
			
			// This runs whether or not the zero succeeded; each later point control gets its
			// reference from the previous point in factoryCalibrationControl_MeasurePress.
			linearCalPointControl1.PreviousStepWeight = 0;

			//Save Information
			m_hasCalibratedZero = success;

		}

		/// <summary>
		/// Sends WVAL with the test weight and then WSPAN. WSPAN goes out only if WVAL was
		/// accepted, so a failure at either step leaves m_hasCalibratedSpan false and keeps the
		/// span page from advancing.
		/// </summary>
		private void uxCalibrateSpan_Click(object sender, System.EventArgs e)
		{
			SetStatusMessage("Calibrating Span...");

			bool success;

            //wrote to indicator
            double testWeight;
            // Converts the user's number to the invariant form the command needs. For example, in
            // a culture that uses a decimal comma, "12,5" is sent as "12.5". Text that does not
            // parse is sent exactly as typed.
            string weightText = double.TryParse(uxTestWeight.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out testWeight) ? testWeight.ToString(System.Globalization.CultureInfo.InvariantCulture) : uxTestWeight.Text;
            string Command = string.Format("SC{0}.WVAL={1}\r", (m_scaleNumber + 1), weightText);

            success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

			if(success == true)
			{
                // From here on, success reflects only this second command.
                Command = string.Format("SC{0}.WSPAN\r", (m_scaleNumber + 1));
                success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

				if(success) SetStatusMessage("Span Calibration Complete.");
				else SetStatusMessage("Calibration Error.");
			}
			else
			{
				SetStatusMessage("Calibration Error While Setting Test Weight Value.");
			}

			//Save Information
			m_hasCalibratedSpan = success;

		}

		/// <summary>
		/// Sends WLIN.C0 for this scale and does not report its result.
		/// </summary>
		private void ClearLinearPoints()
		{
            // "SC1.WLIN.C0<CR> "
            string Command = string.Format("SC{0}.WLIN.C0\r", (m_scaleNumber + 1));

            m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);
        }

		#endregion
		
		#region Helpers
		
		/// <summary>
		/// There is a single status panel, and an empty string clears it.
		/// </summary>
		private void SetStatusMessage(string message)
		{
			uxStatus.Text = message;
		}

		/// <summary>
		/// Reads 13 parameters (CD, CW, WVAL, WLIN.W1 to W5 and WLIN.V1 to V5), each as "SCn." plus
		/// the name, and keeps them as raw reply strings. A reply that is empty or starts with "??"
		/// is stored as "".
		/// </summary>
		private void GetCurrentCalibration()
		{
			SetStatusMessage("Getting Current Calibration...");

			//Create CalibrationData
			m_oldLinearCalData = new LinearCalData();
			m_oldCalData = new CalibrationData();

			m_oldCalData.ZeroCounts = GetParameterValue(this.BuildCommandHeader() + "CD");
			m_oldCalData.SpanCounts = GetParameterValue(this.BuildCommandHeader() + "CW");
			m_oldCalData.WeightValue = GetParameterValue(this.BuildCommandHeader() + "WVAL");

			// Counts[i] holds WLIN.W(i+1) and Weight[i] holds WLIN.V(i+1).
			m_oldLinearCalData.Counts[0] = GetParameterValue(this.BuildCommandHeader() + "WLIN.W1");
			m_oldLinearCalData.Counts[1] = GetParameterValue(this.BuildCommandHeader() + "WLIN.W2");
			m_oldLinearCalData.Counts[2] = GetParameterValue(this.BuildCommandHeader() + "WLIN.W3");
			m_oldLinearCalData.Counts[3] = GetParameterValue(this.BuildCommandHeader() + "WLIN.W4");
			m_oldLinearCalData.Counts[4] = GetParameterValue(this.BuildCommandHeader() + "WLIN.W5");

			m_oldLinearCalData.Weight[0] = GetParameterValue(this.BuildCommandHeader() + "WLIN.V1");
			m_oldLinearCalData.Weight[1] = GetParameterValue(this.BuildCommandHeader() + "WLIN.V2");
			m_oldLinearCalData.Weight[2] = GetParameterValue(this.BuildCommandHeader() + "WLIN.V3");
			m_oldLinearCalData.Weight[3] = GetParameterValue(this.BuildCommandHeader() + "WLIN.V4");
			m_oldLinearCalData.Weight[4] = GetParameterValue(this.BuildCommandHeader() + "WLIN.V5");

			SetStatusMessage("");
		}

		/// <summary>
		/// Writes the snapshot back in a fixed order: WVAL, CD, CW, then W1 to W5, then V1 to V5.
		/// The first send that fails stops the sequence, so later values are not written, and a
		/// message box reports the failure.
		/// </summary>
		private void RestoreOldCalibration()
		{
			SetStatusMessage("Restoring Old Calibration Data...");

			try
			{
                // Each throw exists only to jump to the catch below, and that catch also handles
                // any exception thrown by SendCommand itself.
                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WVAL=" + m_oldCalData.WeightValue, 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "CD=" + m_oldCalData.ZeroCounts, 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "CW=" + m_oldCalData.SpanCounts, 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.W1=" + m_oldLinearCalData.Counts[0], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.W2=" + m_oldLinearCalData.Counts[1], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.W3=" + m_oldLinearCalData.Counts[2], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.W4=" + m_oldLinearCalData.Counts[3], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.W5=" + m_oldLinearCalData.Counts[4], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.V1=" + m_oldLinearCalData.Weight[0], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.V2=" + m_oldLinearCalData.Weight[1], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.V3=" + m_oldLinearCalData.Weight[2], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.V4=" + m_oldLinearCalData.Weight[3], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());

                if (m_IndicatorComm.SendCommand(this.BuildCommandHeader() + "WLIN.V5=" + m_oldLinearCalData.Weight[4], 0, 10000, 5, Encoding.UTF8) == false)
					throw (new Exception());
			}
			catch
			{
				MessageBox.Show("Unable to restore the old calibration values.");
			}

			//SetStatusMessage
			SetStatusMessage("");
		}

		/// <summary>
		/// Returns the text after the first "=" of the trimmed reply, or "" when that text is
		/// invalid. For example, a reply "SC1.CD=12345 " becomes "12345", and a reply with no "="
		/// is kept whole.
		/// </summary>
		protected string GetParameterValue(string command)
		{
			string returnValue = "";

			// sends the command to the indicator.
            string indicatorResponse = m_IndicatorComm.GetData(command, 0, false, true, Encoding.UTF8).Trim();

			int i = indicatorResponse.IndexOf("=");

			if(i != -1)
			{
				indicatorResponse = indicatorResponse.Substring(i + 1);
			}

			if(IsValidResponse(indicatorResponse)) returnValue = indicatorResponse;

			// returns the new value.
			return returnValue;
		}

		/// <summary>
		/// Rejects an empty reply and any reply that starts with "??".
		/// </summary>
		protected bool IsValidResponse(string IndicatorResponse)
		{
			return ( (IndicatorResponse.Length > 0) && (!IndicatorResponse.StartsWith("??")) );
		}

		/// <summary>
		/// For m_scaleNumber 0 this returns "SC1.". It has no carriage return; callers append the
		/// parameter name after it.
		/// </summary>
		private string BuildCommandHeader()
		{
			return("SC" + (m_scaleNumber + 1).ToString() + ".");
		}
		#endregion
		
		#region Linear points
		
        /// <summary>
        /// One handler serves all five point controls and finds the sender by reference. For point
        /// k it sends WLIN.Vk with the weight, then WLIN.Ck. Senders that are not point controls
        /// only change the status text.
        /// </summary>
        private void factoryCalibrationControl_MeasurePress(object sender, EventArgs e)
		{
			SetStatusMessage("Transmitting");

			bool success;

			LinearCalPointControl factoryControl = sender as LinearCalPointControl;
			if(factoryControl != null)
			{
				// Measure is turned off before sending and turned back on only after a failure, so
				// a point that succeeded cannot be measured again from this control.
				factoryControl.EnableMeasure = false;

				if(factoryControl == linearCalPointControl1)
				{
                    //"SC1.WLIN.V1=5.0<CR>"
                    string Command = string.Format("SC{0}.WLIN.V1={1}\r", (m_scaleNumber + 1), factoryControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //"SC1.WLIN.C1<CR>"
                    success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);
                            
                    // The capture command for point 1, which follows the V1 value sent above.
                    Command = string.Format("SC{0}.WLIN.C1\r", (m_scaleNumber + 1));

                    // Because && short-circuits, C1 is not sent when V1 failed.
                    success = success &&  m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

					if (success == true)
					{
						factoryControl.Status = "Success";
					}
					else
					{
						factoryControl.Status = "Error";
						factoryControl.EnableMeasure = true;
					}

					// The next control's reference weight is passed on even when this point
					// failed.
					linearCalPointControl2.PreviousStepWeight = factoryControl.Weight;
				}
				// These are separate if blocks, but a sender equals only one control, so only one
				// block runs.
				if(factoryControl == linearCalPointControl2)
				{
                    //"SC1.WLIN.V2=10.0<CR>"
                    string Command = string.Format("SC{0}.WLIN.V2={1}\r", (m_scaleNumber + 1), factoryControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //"SC1.WLIN.C2<CR>"
                    success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

                    Command = string.Format("SC{0}.WLIN.C2\r", (m_scaleNumber + 1));

                    success = success && m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

					if (success == true)
					{
						factoryControl.Status = "Success";
					}
					else
					{
						factoryControl.Status = "Error";
						factoryControl.EnableMeasure = true;
					}

					linearCalPointControl3.PreviousStepWeight = factoryControl.Weight;
				}
				if(factoryControl == linearCalPointControl3)
				{
                    //"SC1.WLIN.V3=15.0<CR>"
                    string Command = string.Format("SC{0}.WLIN.V3={1}\r", (m_scaleNumber + 1), factoryControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //"SC1.WLIN.C3<CR>"
                    success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

                    Command = string.Format("SC{0}.WLIN.C3\r", (m_scaleNumber + 1));

                    success = success && m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

					if (success == true)
					{
						factoryControl.Status = "Success";
					}
					else
					{
						factoryControl.Status = "Error";
						factoryControl.EnableMeasure = true;
					}
					
					linearCalPointControl4.PreviousStepWeight = factoryControl.Weight;
				}
				if(factoryControl == linearCalPointControl4)
				{
                    //"SC1.WLIN.V4=15.0<CR>"
                    string Command = string.Format("SC{0}.WLIN.V4={1}\r", (m_scaleNumber + 1), factoryControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //"SC1.WLIN.C4<CR>"
                    success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

                    Command = string.Format("SC{0}.WLIN.C4\r", (m_scaleNumber + 1));

                    success = success && m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

					if (success == true)
					{
						factoryControl.Status = "Success";
					}
					else
					{
						factoryControl.Status = "Error";
						factoryControl.EnableMeasure = true;
					}
					
					linearCalPointControl5.PreviousStepWeight = factoryControl.Weight;
				}
				// The last point has no next control, so it passes on no reference weight.
				if(factoryControl == linearCalPointControl5)
				{
                    //"SC1.WLIN.V5=20.0<CR>"
                    string Command = string.Format("SC{0}.WLIN.V5={1}\r", (m_scaleNumber + 1), factoryControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //"SC1.WLIN.C5<CR>"
                    success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

                    Command = string.Format("SC{0}.WLIN.C5\r", (m_scaleNumber + 1));

                    success = success && m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

					if (success == true)
					{
						factoryControl.Status = "Success";
					}
					else
					{
						factoryControl.Status = "Error";
						factoryControl.EnableMeasure = true;
					}
				}
				
			}

			//SetStatusMessage
			SetStatusMessage("");
		}
		#endregion
		
		#region Wizard navigation
		/// <summary>
		/// Routes Next away from the default order. From the span page it goes to the linear page,
		/// or to rezero when chains or hooks are used, otherwise to finish. From the linear page it
		/// goes to rezero or to finish. In span-only mode the weight page goes straight to span,
		/// skipping zero. CancelAction is set after each NavigateTo so the control does not also
		/// take its own step.
		/// </summary>
		private void wizardWorksControl1_NextButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
        {
            //Linear Calibration
            if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE)
            {
                if (uxLinearCalibration.Checked == true)
                {
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
                    // Puts the cursor on the first point row when the linear page opens.
                    if (linearCalPointControl1.CanFocus == true) linearCalPointControl1.Focus();
                    e.CancelAction = true;
                }
                else
                {
                    if (uxChainsOrHooks.Checked == true)
                    {
                        wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
                        // Clearing the flag forces a fresh rezero click before that page will pass
                        // validation.
                        m_hasRezeroed = false;
                        e.CancelAction = true;
                    }
                    else
                    {
                        wizardWorksControl1.NavigateTo(FINISH_PAGE);
                        e.CancelAction = true;
                    }
                }
            }
            else if (wizardWorksControl1.CurrentPageIndex == LINEAR_POINTS_PAGE)
            {
                if (uxChainsOrHooks.Checked == true)
                {
                    // NextPage from index 4 lands on RE_ZERO_PAGE at index 5 because of the page
                    // order.
                    wizardWorksControl1.NextPage();
                    m_hasRezeroed = false;
                    e.CancelAction = true;
                }
                else
                {
                    wizardWorksControl1.NavigateTo(FINISH_PAGE);
                    e.CancelAction = true;
                }
            }
            else if ((wizardWorksControl1.CurrentPageIndex == CALIBRATION_WEIGHT_PAGE)
                && (uxSpanOnlyCalibration.Checked == true))
            {
                wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
                e.CancelAction = true;
            }
        }

		/// <summary>
		/// Mirrors the Next routing. From finish, Back goes to rezero if chains or hooks are used,
		/// else to the linear page, else to span, so a linear run with chains returns to rezero
		/// first. From rezero it goes to linear or span. In span-only mode span goes back to the
		/// weight page.
		/// </summary>
		private void wizardWorksControl1_BackButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
            if (wizardWorksControl1.CurrentPageIndex == FINISH_PAGE)
			{
				if(uxChainsOrHooks.Checked == true)
				{
                    wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
					e.CancelAction = true;				
				}
				else  if(uxLinearCalibration.Checked == true)
				{
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
					e.CancelAction = true;
				}
                else
                {
                    wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
					e.CancelAction = true;
                }
			}
            else if (wizardWorksControl1.CurrentPageIndex == RE_ZERO_PAGE)
			{
				if(uxLinearCalibration.Checked == true)
				{
                    wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
					e.CancelAction = true;
				}
                else
                {
                    wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
					e.CancelAction = true;
                }
			}
            else if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE && uxSpanOnlyCalibration.Checked)
            {
                wizardWorksControl1.NavigateTo(CALIBRATION_WEIGHT_PAGE);
                e.CancelAction = true;
            }

		}

		/// <summary>
		/// Accepts text 1 to 8 characters long that parses in the current culture to a positive
		/// float. For example, "0" fails the &gt; 0 check, "123456789" fails the length check, and
		/// "abc" throws and is caught.
		/// </summary>
		private void testWeightPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			if (uxTestWeight.Text.Length > 0 && uxTestWeight.Text.Length < 9)
			{
				float weight = 0;
				try
				{
					weight = float.Parse(uxTestWeight.Text, System.Globalization.NumberStyles.Float,
						System.Globalization.CultureInfo.CurrentCulture);

					if (weight > 0)
					{
						// The stored float is kept here, while the span step reads the text box
						// again when it builds its command.
						m_testWeightAmount = weight;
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
		/// The zero page stays put until a zero calibration has succeeded.
		/// </summary>
		private void calibrateZeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			e.CancelAction = ! m_hasCalibratedZero;
		}

		/// <summary>
		/// Leaving the zero page invalidates any earlier span, so span must be redone after a new
		/// zero.
		/// </summary>
		private void calibrateZeroPage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
		{
			m_hasCalibratedSpan = false;
		}

		/// <summary>
		/// The span page stays put until both span commands have succeeded.
		/// </summary>
		private void calibrateSpanPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			e.CancelAction = ! m_hasCalibratedSpan;
		}

		/// <summary>
		/// Leaving span resets the rezero flag, so the rezero page needs a new click after any span
		/// change.
		/// </summary>
		private void calibrateSpanPage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
		{
			m_hasRezeroed = false;
		}

		/// <summary>
		/// Sends REZERO, and its result alone decides whether the rezero page may advance.
		/// </summary>
		private void uxCalibrateRezero_Click(object sender, System.EventArgs e)
		{
			SetStatusMessage("Re-Zeroing...");

			bool success;

            //wrote to indicator
            // "SC1.REZERO<CR> "
            string Command = string.Format("SC{0}.REZERO\r", (m_scaleNumber + 1));

            success = m_IndicatorComm.SendCommand(Command, 0, 10000, 5, Encoding.UTF8);

			if(success) SetStatusMessage("Rezero Calibration Complete");
			else SetStatusMessage("Rezero Calibration Error");

			//Save Information
			m_hasRezeroed = success;
		}
		
		private void calibrateRezeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			e.CancelAction = ! m_hasRezeroed;
		}

        private void calibrationTypePage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
        {
            // The current indicator values are captured the first time the type page is left,
            // before any calibration command is sent, so Cancel has something to write back.
            if (m_oldCalData == null) GetCurrentCalibration();
        }

		/// <summary>
		/// Because the snapshot is taken on leaving the type page, the restore runs even if no
		/// calibration command was sent.
		/// </summary>
		private void wizardWorksControl1_CancelButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// The old values are written back whenever they were captured in this run.
			if(m_oldCalData != null)
			{
				this.RestoreOldCalibration();
			}
		}
		#endregion

		#endregion

		#region ======== Calibration data =========

		/// <summary>
		/// Holds raw reply strings; any field that was not read keeps its "" default.
		/// </summary>
		private class CalibrationData
		{
			#region // Fields
			public string ZeroCounts = "";
			public string WeightValue = "";
			public string SpanCounts = "";
			#endregion
		}

		/// <summary>
		/// Both arrays have exactly five slots, matching the five point controls and the WLIN.W1 to
		/// W5 and V1 to V5 parameters.
		/// </summary>
		private class LinearCalData
		{
			#region // Fields
			public string[] Counts = new string[] { "", "", "", "", "" };
			public string[] Weight = new string[] { "","", "","", "" };
			#endregion
		}
		#endregion
	}
}
