// From 073_EVTADORRevolutionrev1280v307cyle/src/MultiCalibrationWizard.cs, namespace renamed.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Summary description for MultiCalibrationWizard.
	/// </summary>
	public class MultiCalibrationWizard : System.Windows.Forms.Form
	{
		#region Form controls
		/// <summary>
		/// Hosts the seven pages. Their order in WizardPages fixes the index constants used by the
		/// Next and Back handlers, so reordering pages means changing those constants too.
		/// </summary>
		private WizardWorks.WizardWorksControl wizardWorksControl1;
		private WizardWorks.WizardWorksPage calibrationTypePage;
		private WizardWorks.WizardWorksPage testWeightPage;
		/// <summary>
		/// Checked by default. When neither the linear nor the span-only button is checked, the
		/// Next and Back handlers follow the standard path: type, test weight, zero, span, then
		/// rezero or finish.
		/// </summary>
		private System.Windows.Forms.RadioButton uxStandardCalibration;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The span step sends this text and the test weight page validates it. The constructor
		/// prefills it, so span-only mode still has a value to send.
		/// </summary>
		private System.Windows.Forms.TextBox uxTestWeight;
		/// <summary>
		/// Read in both directions. It decides whether the rezero page follows the span or linear
		/// page going forward, and whether Back from finish returns to rezero.
		/// </summary>
		private System.Windows.Forms.CheckBox uxChainsOrHooks;
		private WizardWorks.WizardWorksPage calibrateZeroPage;
		private System.Windows.Forms.Button uxCalibrateZero;
		private WizardWorks.WizardWorksPage calibrateSpanPage;
		private System.Windows.Forms.StatusBar uxStatusBar;
		private System.Windows.Forms.StatusBarPanel uxStatus;
		private System.Windows.Forms.Button uxCalibrateSpan;
		/// <summary>
		/// When checked, the span page's Next goes to the linear points page instead of rezero or
		/// finish. Back from finish or rezero then returns to that page.
		/// </summary>
		private System.Windows.Forms.RadioButton uxLinearCalibration;
		private WizardWorks.WizardWorksPage calibrateLinearPage;
		private WizardWorks.WizardWorksPage finishPage;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The five point rows all use one MeasurePress handler. After a measure, each of the first
		/// four passes its Weight to the next row as PreviousStepWeight.
		/// </summary>
		private EVTADOR.Revolution.revqube2.LinearCalPointControl linearCalPointControl1;
		private EVTADOR.Revolution.revqube2.LinearCalPointControl linearCalPointControl2;
		private EVTADOR.Revolution.revqube2.LinearCalPointControl linearCalPointControl3;
		private EVTADOR.Revolution.revqube2.LinearCalPointControl linearCalPointControl4;
		private EVTADOR.Revolution.revqube2.LinearCalPointControl linearCalPointControl5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private WizardWorks.WizardWorksPage calibrateRezeroPage;
		private System.Windows.Forms.Button uxCalibrateRezero;
        /// <summary>
        /// When checked, Next on the type page jumps straight to the span page. The test weight and
        /// zero pages are never shown, so no WZERO is sent in this mode.
        /// </summary>
        private System.Windows.Forms.RadioButton uxSpanOnlyCalibration;
		private System.ComponentModel.Container components = null;

		#endregion
		#region Constructors and Destructors
		/// <summary>
		/// ScaleNumber is a zero-based index into scaleData, and scaleData[ScaleNumber] must exist
		/// because its WeightValue is read here. Nothing is sent to the indicator until the user
		/// acts on a page.
		/// </summary>
		public MultiCalibrationWizard(int ScaleNumber, IIndicatorComm IndicatorComm, ScaleDataCollection scaleData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_scaleNumber = ScaleNumber;
			m_IndicatorComm = IndicatorComm;
			m_scaleData = scaleData;
			// Prefills the test weight from the scale's current WeightValue. Span-only mode
			// depends on this because it never shows the test weight page.
			uxTestWeight.Text = m_scaleData[m_scaleNumber].WeightValue.ToString();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless the designer adds container components, so the
				// check avoids disposing nothing.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MultiCalibrationWizard));
			this.wizardWorksControl1 = new WizardWorks.WizardWorksControl();
			this.uxStatusBar = new System.Windows.Forms.StatusBar();
			this.uxStatus = new System.Windows.Forms.StatusBarPanel();
			this.calibrationTypePage = new WizardWorks.WizardWorksPage();
            this.uxSpanOnlyCalibration = new System.Windows.Forms.RadioButton();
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
			this.linearCalPointControl5 = new EVTADOR.Revolution.revqube2.LinearCalPointControl();
			this.linearCalPointControl4 = new EVTADOR.Revolution.revqube2.LinearCalPointControl();
			this.linearCalPointControl3 = new EVTADOR.Revolution.revqube2.LinearCalPointControl();
			this.linearCalPointControl2 = new EVTADOR.Revolution.revqube2.LinearCalPointControl();
			this.linearCalPointControl1 = new EVTADOR.Revolution.revqube2.LinearCalPointControl();
			this.calibrateRezeroPage = new WizardWorks.WizardWorksPage();
			this.uxCalibrateRezero = new System.Windows.Forms.Button();
			this.finishPage = new WizardWorks.WizardWorksPage();
			this.label2 = new System.Windows.Forms.Label();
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
			this.wizardWorksControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.Default;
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
			this.wizardWorksControl1.WizardButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wizardWorksControl1.WizardCancelProperties.ConfirmationMessage = "Are you sure you want to cancel this wizard?";
			this.wizardWorksControl1.WizardCancelProperties.ConfirmOnCancel = false;
			this.wizardWorksControl1.WizardCancelProperties.ConfirmOnFormClose = false;
			this.wizardWorksControl1.WizardCancelProperties.ConfirmWindowTitle = "Confirm Cancel";
			this.wizardWorksControl1.WizardHeading = "2-Point Scale Calibration";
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
			this.wizardWorksControl1.CancelButtonClick += new WizardWorks.WizardWorksControl.CancelButtonClickEventHandler(this.wizardWorksControl1_CancelButtonClick);
			this.wizardWorksControl1.BackButtonClick += new WizardWorks.WizardWorksControl.BackButtonClickEventHandler(this.wizardWorksControl1_BackButtonClick);
			this.wizardWorksControl1.NextButtonClick += new WizardWorks.WizardWorksControl.NextButtonClickEventHandler(this.wizardWorksControl1_NextButtonClick);
			this.wizardWorksControl1.FinishButtonClick += new WizardWorks.WizardWorksControl.FinishButtonClickEventHandler(this.wizardWorksControl1_FinishButtonClick);
			// 
			// uxStatusBar
			// 
			this.uxStatusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.calibrationTypePage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrationTypePage, WizardWorks.enumConfigurationType.DEFAULT_CONFIGURATION, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.NORMAL_BUTTONS, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrationTypePage.Controls.Add(this.uxSpanOnlyCalibration);
			this.calibrationTypePage.Controls.Add(this.uxLinearCalibration);
			this.calibrationTypePage.Controls.Add(this.uxStandardCalibration);
			this.calibrationTypePage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrationTypePage.Location = new System.Drawing.Point(0, 0);
			this.calibrationTypePage.Name = "calibrationTypePage";
			this.calibrationTypePage.OverrideButtonState = false;
			this.calibrationTypePage.PageHeading = "Select the calibration type. Click \'Next\' when complete.";
			this.calibrationTypePage.PageType = WizardWorks.enumPageType.MiddlePage;
			this.calibrationTypePage.Size = new System.Drawing.Size(520, 389);
            this.calibrationTypePage.SuppressValidation = false;
			this.calibrationTypePage.TabIndex = 6;
			this.calibrationTypePage.PageExit += new WizardWorks.WizardWorksPage.PageExitEventHandler(this.calibrationTypePage_PageExit);
			// 
			// uxSpanOnlyCalibration
			// 
            this.uxSpanOnlyCalibration.Location = new System.Drawing.Point(152, 240);
            this.uxSpanOnlyCalibration.Name = "uxSpanOnlyCalibration";
            this.uxSpanOnlyCalibration.Size = new System.Drawing.Size(280, 24);
            this.uxSpanOnlyCalibration.TabIndex = 3;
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
			this.testWeightPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.testWeightPage, WizardWorks.enumConfigurationType.DEFAULT_CONFIGURATION, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.NORMAL_BUTTONS, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
			this.testWeightPage.Controls.Add(this.uxChainsOrHooks);
			this.testWeightPage.Controls.Add(this.uxTestWeight);
			this.testWeightPage.Controls.Add(this.label1);
			this.testWeightPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.testWeightPage.Location = new System.Drawing.Point(0, 0);
			this.testWeightPage.Name = "testWeightPage";
			this.testWeightPage.OverrideButtonState = false;
			this.testWeightPage.PageHeading = "Enter the amount of test weight used for full scale calibration. Click \'Next\' whe" +
				"n complete.";
			this.testWeightPage.PageType = WizardWorks.enumPageType.MiddlePage;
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
			this.calibrateZeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateZeroPage, WizardWorks.enumConfigurationType.DEFAULT_CONFIGURATION, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.NORMAL_BUTTONS, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
			this.calibrateZeroPage.Controls.Add(this.uxCalibrateZero);
			this.calibrateZeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrateZeroPage.Location = new System.Drawing.Point(0, 0);
			this.calibrateZeroPage.Name = "calibrateZeroPage";
			this.calibrateZeroPage.OverrideButtonState = false;
			this.calibrateZeroPage.PageHeading = "Remove weight from the scale.  If using chains or hooks hang them now.  Click \'Ca" +
				"librate\' to calibrate the zero point. Click \'Next\' when complete.";
			this.calibrateZeroPage.PageType = WizardWorks.enumPageType.MiddlePage;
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
			this.calibrateSpanPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateSpanPage, WizardWorks.enumConfigurationType.DEFAULT_CONFIGURATION, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.NORMAL_BUTTONS, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
			this.calibrateSpanPage.Controls.Add(this.uxCalibrateSpan);
			this.calibrateSpanPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrateSpanPage.Location = new System.Drawing.Point(0, 0);
			this.calibrateSpanPage.Name = "calibrateSpanPage";
			this.calibrateSpanPage.OverrideButtonState = false;
			this.calibrateSpanPage.PageHeading = "Place weight on the scale and click \'Calibrate\' to calibrate the span point. Cli" +
				"ck \'Next\' when complete.";
			this.calibrateSpanPage.PageType = WizardWorks.enumPageType.MiddlePage;
			this.calibrateSpanPage.Size = new System.Drawing.Size(520, 389);
			this.calibrateSpanPage.SuppressValidation = false;
			this.calibrateSpanPage.TabIndex = 9;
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
			this.calibrateLinearPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateLinearPage, WizardWorks.enumConfigurationType.NEXT_ONLY_CONFIGURATION, true, true, true, true, false, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.NORMAL_BUTTONS, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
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
				"ing, higher than zero, and less than the span weight. Click \'Measure\' to calibr" +
				"ate each individual point. Click \'Next\' when complete.";
			this.calibrateLinearPage.PageType = WizardWorks.enumPageType.MiddlePage;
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
			this.linearCalPointControl5.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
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
			this.linearCalPointControl4.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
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
			this.linearCalPointControl3.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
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
			this.linearCalPointControl2.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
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
			this.linearCalPointControl1.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
			// 
			// calibrateRezeroPage
			// 
			this.calibrateRezeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateRezeroPage, WizardWorks.enumConfigurationType.DEFAULT_CONFIGURATION, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.NORMAL_BUTTONS, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
			this.calibrateRezeroPage.Controls.Add(this.uxCalibrateRezero);
			this.calibrateRezeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrateRezeroPage.Location = new System.Drawing.Point(0, 0);
			this.calibrateRezeroPage.Name = "calibrateRezeroPage";
			this.calibrateRezeroPage.OverrideButtonState = false;
			this.calibrateRezeroPage.PageHeading = "Remove all weight from the scale including chains and hooks. Click \'Calibrate\' to" +
				" reset zero. Click \'Next\' when complete.";
			this.calibrateRezeroPage.PageType = WizardWorks.enumPageType.MiddlePage;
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
			this.finishPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.finishPage, WizardWorks.enumConfigurationType.CLOSE_ONLY_CONFIGURATION, true, true, true, true, true, false, true, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.NORMAL_BUTTONS, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
			this.finishPage.Controls.Add(this.label2);
			this.finishPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.finishPage.Location = new System.Drawing.Point(0, 0);
			this.finishPage.Name = "finishPage";
			this.finishPage.OverrideButtonState = false;
			this.finishPage.PageHeading = "Calibration complete.";
			this.finishPage.PageType = WizardWorks.enumPageType.FinishPage;
			this.finishPage.Size = new System.Drawing.Size(520, 389);
			this.finishPage.SuppressValidation = false;
			this.finishPage.TabIndex = 12;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(52, 114);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(384, 112);
			this.label2.TabIndex = 0;
			this.label2.Text = "You have successfully calibrated the scale. Press \'Finish\' to commit the calibrat" +
				"ion values, or \'Cancel\' to restore the previous calibration values.";
			// 
			// MultiCalibrationWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 389);
			this.ControlBox = false;
			this.Controls.Add(this.wizardWorksControl1);
			this.Name = "MultiCalibrationWizard";
			this.Text = "2-Point Scale Calibration";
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
		#endregion

		/// <summary>
		/// Zeroing first clears every stored linear point and resets the first point's previous
		/// weight to 0. A re-zero after points were measured therefore means measuring them again.
		/// </summary>
		private void uxCalibrateZero_Click(object sender, System.EventArgs e)
		{
			// The status text stays until one of the result messages below replaces it.
			SetStatusMessage("Calibrating Zero...");

			// Clear out any stored points
			ClearLinearPoints();

            // With scale index 0 this gives "SC1.WZERO" followed by a carriage return. Every
            // command built in the click handlers ends in that character.
            string command = (string.Format("SC{0}.WZERO\r", (m_scaleNumber + 1)));
            
            bool result = true;

            // The result of the clear command is ignored; the status and m_hasCalibratedZero
            // reflect only WZERO.
            result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);
			
			// calibrateZeroPage_ValidatePage reads this flag. A later failed zero sets it back to
			// false, and Next on the zero page is blocked again.
			m_hasCalibratedZero = result;
			
			// Reset first point
			this.linearCalPointControl1.PreviousStepWeight = 0F;

			// Only the WZERO result picks the message.
			if (m_hasCalibratedZero)
				SetStatusMessage("Zero Calibration Complete.");
			else
				SetStatusMessage("Calibration Error.");
		}

		/// <summary>
		/// Sends two commands: WVAL sets the test weight from the text box (parsed in the current
		/// culture and sent with a point; text that does not parse, as typed), then WSPAN
		/// captures the span. WSPAN is never sent if WVAL fails. m_hasCalibratedSpan keeps the
		/// result of the last command sent.
		/// </summary>
		private void uxCalibrateSpan_Click(object sender, System.EventArgs e)
		{
			SetStatusMessage("Calibrating Span...");
            string command;
            bool result = true;
            
            double testWeight;
            // The text is parsed in the current culture and re-emitted with a point. In a culture
            // using a comma, "12,5" becomes "12.5". Text that fails to parse, such as "abc", goes
            // out unchanged.
            string weightText = double.TryParse(uxTestWeight.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out testWeight) ? testWeight.ToString(System.Globalization.CultureInfo.InvariantCulture) : uxTestWeight.Text;
            // Scale index 0 with weight 100 gives "SC1.WVAL=100" plus a carriage return.
            command = string.Format("SC{0}.WVAL={1}\r", (m_scaleNumber + 1), weightText);
            result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);
            if (result)
            {
                command = string.Format("SC{0}.WSPAN\r", (m_scaleNumber + 1));

                // result now holds the WSPAN outcome, and that is the value stored in
                // m_hasCalibratedSpan below.
                result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);


                if (result)
                    SetStatusMessage("Span Calibration Complete.");
                else
                    SetStatusMessage("Calibration Error.");
            }
            else
            {
                // result is false here, so the flag below is cleared and Next stays on the span
                // page.
                SetStatusMessage("Calibration Error While Setting Test Weight Value.");
            }
			
			// wizardWorksControl1_NextButtonClick reads this flag on the span page.
			// calibrateZeroPage_PageExit clears it.
			m_hasCalibratedSpan = result;
		}

		/// <summary>
		/// Clears out any stored linear calibration points
		/// </summary>
		private void ClearLinearPoints()
		{
            // Called only from uxCalibrateZero_Click, before WZERO is sent.
            string command = string.Format("SC{0}.WLIN.C0\r", (m_scaleNumber + 1));
            m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);
		}

		private void SetStatusMessage(string message)
		{
			// The status bar has a single panel, and passing "" blanks it.
			uxStatus.Text = message;
		}

		/// <summary>
		/// Takes the snapshot that RestoreOldCalibration writes back. It reads five calibration
		/// fields, ten linear fields and thirty-two loadcell fields, forty-seven reads in all, each
		/// through GetParameterValue.
		/// </summary>
		private void GetCurrentCalibration()
		{
			int i = 0;

			// The snapshot is read once per wizard. Going back to the type page after calibration
			// commands must not replace it with values that are already changed.
			if (!m_gotCurrentCalibration)
			{
				SetStatusMessage("Getting Current Calibration...");
				
				// Each field stays "" if its read fails, because GetParameterValue returns "" for
				// an empty or "??" reply.
				m_oldLinearCalData = new LinearCalData();
				m_oldCalData = new CalibrationData();
				m_oldLoadcellData = new LoadcellData();

				// Get current calibration values
				// Calibration counts and multipliers
				m_oldCalData.ZeroCounts = GetParameterValue(BuildCommandHeader() + "CD");
				m_oldCalData.SpanCounts = GetParameterValue(BuildCommandHeader() + "CW");
				m_oldCalData.WeightValue = GetParameterValue(BuildCommandHeader() + "WVAL");
				m_oldCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader() + "CALMULT");
				m_oldCalData.TemporaryZero = GetParameterValue(BuildCommandHeader() + "T.CD");
				
				// Linear Cal values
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
				
				// Retrieve loadcell trims and zeros
				for (i = 0; i <= 15; i++)
				{
					// Loadcell parameters LC1 to LC16 are addressed without the scale header. The
					// LoadcellData arrays hold exactly 16 entries to match the loop.
					m_oldLoadcellData.Trim[i] = GetParameterValue("LC" + (i + 1).ToString() + ".TRIM");
					m_oldLoadcellData.Zero[i] = GetParameterValue("LC" + (i + 1).ToString() + ".ZERO");
				}
				SetStatusMessage("");
				// Set only after all reads finish. wizardWorksControl1_CancelButtonClick tests
				// this flag before restoring anything.
				m_gotCurrentCalibration = true;
			}
		}

		/// <summary>
		/// Reads the same forty-seven values as GetCurrentCalibration into the m_new holders. It
		/// has no once-only guard, so each Finish reads them again. WriteScaleSettings depends on
		/// these holders, so this must run first.
		/// </summary>
		private void GetNewCalibration()
		{
			int i = 0;
			SetStatusMessage("Getting New Calibration...");
			
			m_newLinearCalData = new LinearCalData();
			m_newCalData = new CalibrationData();
			m_newLoadcellData = new LoadcellData();

			// Get new calibration values
			// Calibration counts and multipliers
			m_newCalData.ZeroCounts = GetParameterValue(BuildCommandHeader() + "CD");
			m_newCalData.SpanCounts = GetParameterValue(BuildCommandHeader() + "CW");
			m_newCalData.WeightValue = GetParameterValue(BuildCommandHeader() + "WVAL");
			m_newCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader() + "CALMULT");
			m_newCalData.TemporaryZero = GetParameterValue(BuildCommandHeader() + "T.CD");
			
			// Linear Cal values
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
			
			// Retrieve loadcell trims and zeros
			for (i = 0; i <= 15; i++)
			{
				m_newLoadcellData.Trim[i] = GetParameterValue("LC" + (i + 1).ToString() + ".TRIM");
				m_newLoadcellData.Zero[i] = GetParameterValue("LC" + (i + 1).ToString() + ".ZERO");
			}
			SetStatusMessage("");
		}

		/// <summary>
		/// Writes back the snapshot taken by GetCurrentCalibration, with WVAL first. The first
		/// failed command aborts the rest, so every value after it keeps what the calibration left.
		/// The user sees a single message box whichever command failed.
		/// </summary>
		private void RestoreOldCalibration()
		{
			int i = 0;
			SetStatusMessage("Restoring Old Calibration Data...");
			try
			{
				// The whole run is forty-seven writes: five calibration fields, ten linear fields,
				// then TRIM and ZERO for each of sixteen loadcells.
				if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WVAL=" + m_oldCalData.WeightValue), 0, 10000, 5, System.Text.Encoding.UTF8))
					throw(new System.Exception());

                // Each write has the form header, name, "=", value. For example, scale 0 with a
                // stored value 1234 gives "SC1.CD=1234".
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "CD=" + m_oldCalData.ZeroCounts), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());
				
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "CW=" + m_oldCalData.SpanCounts), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());
				
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "CALMULT=" + m_oldCalData.CalibrationMultiplier), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());

                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "T.CD=" + m_oldCalData.TemporaryZero), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());


								
				// Linear Cal values
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.W1=" + m_oldLinearCalData.Counts[0]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());
               
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.W2=" + m_oldLinearCalData.Counts[1]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());

                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.W3=" + m_oldLinearCalData.Counts[2]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());
                
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.W4=" + m_oldLinearCalData.Counts[3]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());
                
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.W5=" + m_oldLinearCalData.Counts[4]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());

                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.V1=" + m_oldLinearCalData.Weight[0]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());
                
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.V2=" + m_oldLinearCalData.Weight[1]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());

                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.V3=" + m_oldLinearCalData.Weight[2]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());
                
                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.V4=" + m_oldLinearCalData.Weight[3]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());

                if (!m_IndicatorComm.SendCommand((BuildCommandHeader() + "WLIN.V5=" + m_oldLinearCalData.Weight[4]), 0, 10000, 5, System.Text.Encoding.UTF8))
                    throw (new System.Exception());

				// Restore loadcell trims and zeros
				for (i = 0; i <= 15; i++)
				{
                    // Loadcell writes carry no scale header, matching how they were read. At i = 0
                    // this sends "LC1.TRIM=" followed by the stored trim.
                    if (!m_IndicatorComm.SendCommand(string.Format("LC{0}.TRIM={1}", (i + 1), m_oldLoadcellData.Trim[i]), 0, 10000, 5, System.Text.Encoding.UTF8))
                        throw (new System.Exception());
                    
                    if (!m_IndicatorComm.SendCommand(string.Format("LC{0}.ZERO={1}", (i + 1), m_oldLoadcellData.Zero[i]), 0, 10000, 5, System.Text.Encoding.UTF8))
                        throw (new System.Exception());
				}
			}
			catch
			{
				// This handler catches the exceptions thrown above and anything SendCommand itself
				// throws. The status line is cleared afterwards in both cases.
				MessageBox.Show("Unable to restore the old calibration values.");
			}
			SetStatusMessage("");
		}

		/// <summary>
		/// Strips an echoed "name=" prefix, so the reply "SC1.CD=1234" gives "1234". A reply with
		/// no "=" is used whole. Returns "" for an empty reply or one starting with "??".
		/// </summary>
		protected string GetParameterValue(string command)
		{
			string Response = "";
			// Trim strips surrounding whitespace, including a trailing carriage return or line
			// feed, before the "=" search.
			string param = m_IndicatorComm.GetData(command,0,false,true,System.Text.Encoding.UTF8).Trim();
			// IndexOf finds the first "=", so a reply of "A=B=C" yields "B=C".
			int index = param.IndexOf("=");

			if (index != -1)
				param = param.Substring(index + 1);
			// The check runs after stripping. A reply "SC1.CD=??" leaves "??", which is rejected
			// and gives "".
			if (IsValidResponse(param))
				Response = param;
			return Response;
		}

		protected bool IsValidResponse(string IndicatorResponse)
		{
			// Rejects an empty string and any text beginning with two question marks. Any other
			// text, numeric or not, counts as valid.
			return (IndicatorResponse.Length > 0 && !IndicatorResponse.StartsWith("??"));
		}
	
		private string BuildCommandHeader()
		{
			// m_scaleNumber is zero-based while the indicator numbers scales from 1, so scale 0
			// gives "SC1.".
			return "SC" + (m_scaleNumber + 1).ToString() + ".";
		}

		/// <summary>
		/// Values are kept as the indicator's reply strings; "" means the read failed.
		/// </summary>
		private class CalibrationData
		{
			/// <summary>
			/// Every field starts as "", so a holder read with no successful replies restores or
			/// writes only empty values.
			/// </summary>
			public string ZeroCounts = "";
			public string WeightValue = "";
			public string SpanCounts = "";
			public string CalibrationMultiplier = "";
			public string TemporaryZero = "";
		}

		/// <summary>
		/// Five linear points, with index 0 holding point 1.
		/// </summary>
		private class LinearCalData
		{
			public string[] Counts = {"", "", "", "", ""};
			public string[] Weight = {"", "", "", "", ""};
		}
		/// <summary>
		/// Sixteen loadcells, with index i holding LC(i+1). GetCurrentCalibration,
		/// GetNewCalibration, RestoreOldCalibration and WriteScaleSettings all loop over indices 0
		/// to 15.
		/// </summary>
		private class LoadcellData
		{
			/// <summary>
			/// Index 0 holds LC1.
			/// </summary>
			public string[] Trim = {"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""};
			public string[] Zero = {"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""};
		}

		#region Form event handlers

		/// <summary>
		/// One handler serves all five rows. Each row sends WLIN.Vn with its weight, then WLIN.Cn,
		/// and skips the second command when the first fails.
		/// </summary>
		private void factoryCalibrationControl_MeasurePress(object sender, System.EventArgs e)
		{
			// This status shows for every press, even when the sender is not a point row.
			SetStatusMessage("Transmitting");

            bool result;
            // If the sender is not a LinearCalPointControl, the cast gives null and nothing is
            // sent.
            LinearCalPointControl calPointControl = sender as LinearCalPointControl;

            if (calPointControl != null)
            {
                // Measure is disabled during the send and re-enabled only on failure, so it stays
                // disabled after a success.
                calPointControl.EnableMeasure = false;

                // Each block compares by reference, so exactly one block runs for a given row. Row
                // 2 with weight 50 on scale 0 sends "SC1.WLIN.V2=50" and then "SC1.WLIN.C2".
                if (calPointControl == linearCalPointControl1)
                {
                    // The invariant culture makes a weight of 12.5 go out as "12.5" in every
                    // locale.
                    string command = string.Format("SC{0}.WLIN.V1={1}\r", (m_scaleNumber + 1), calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    command = string.Format("SC{0}.WLIN.C1\r", (m_scaleNumber + 1));
                    // The && short-circuits, so WLIN.C1 is sent only when WLIN.V1 succeeded.
                    result = result && m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    calPointControl.Status = result ? "Success" : "Error";
                    // A failed row can be measured again. A row that succeeded cannot, until its
                    // control re-enables it.
                    calPointControl.EnableMeasure = !result;

                    // Update next point
                    linearCalPointControl2.PreviousStepWeight = calPointControl.Weight;
                }

                if (calPointControl == linearCalPointControl2)
                {
                    string command = string.Format("SC{0}.WLIN.V2={1}\r", (m_scaleNumber + 1), calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    command = string.Format("SC{0}.WLIN.C2\r", (m_scaleNumber + 1));
                    result = result && m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    calPointControl.Status = result ? "Success" : "Error";
                    calPointControl.EnableMeasure = !result;

                    // Update next point
                    linearCalPointControl3.PreviousStepWeight = calPointControl.Weight;
                }

                if (calPointControl == linearCalPointControl3)
                {
                    string command = string.Format("SC{0}.WLIN.V3={1}\r", (m_scaleNumber + 1), calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    command = string.Format("SC{0}.WLIN.C3\r", (m_scaleNumber + 1));
                    result = result && m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    calPointControl.Status = result ? "Success" : "Error";
                    calPointControl.EnableMeasure = !result;

                    // Update next point
                    linearCalPointControl4.PreviousStepWeight = calPointControl.Weight;
                }

                if (calPointControl == linearCalPointControl4)
                {
                    string command = string.Format("SC{0}.WLIN.V4={1}\r", (m_scaleNumber + 1), calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    command = string.Format("SC{0}.WLIN.C4\r", (m_scaleNumber + 1));
                    result = result && m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    calPointControl.Status = result ? "Success" : "Error";
                    calPointControl.EnableMeasure = !result;

                    // Update next point
                    linearCalPointControl5.PreviousStepWeight = calPointControl.Weight;
                }

                // The last row has no following row, so no PreviousStepWeight is passed on.
                if (calPointControl == linearCalPointControl5)
                {
                    string command = string.Format("SC{0}.WLIN.V5={1}\r", (m_scaleNumber + 1), calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    command = string.Format("SC{0}.WLIN.C5\r", (m_scaleNumber + 1));
                    result = result && m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);

                    calPointControl.Status = result ? "Success" : "Error";
                    calPointControl.EnableMeasure = !result;
                }
            }
   			// Clears the status whatever the result. The row's own Status field carries the
   			// outcome.
   			SetStatusMessage("");
		}

		/// <summary>
		/// Page indices are positions in WizardPages: 0 type, 1 test weight, 2 zero, 3 span, 4
		/// linear points, 5 rezero, 6 finish. Every branch that jumps also sets CancelAction, so
		/// the default Next step is ignored in favour of the jump.
		/// </summary>
		private void wizardWorksControl1_NextButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// Check to see if we've calibrated span. If so move forward.
			if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE)
			{	// calibrateSpanPage
				// Next stays on the span page until a span calibration has succeeded since the
				// zero page was last left.
				if (m_hasCalibratedSpan == false)
				{ // ignore selection
					// Without a successful WSPAN since the zero page was last left, Next does
					// nothing.
					e.CancelAction = true;
				}				
				else
				{
                    // Linear mode is tested before the chains-or-hooks box, so linear mode always
                    // reaches the point page first.
                    if (uxLinearCalibration.Checked)
                    {
                        // Linear mode goes to the point page. The other modes skip it and go to
                        // rezero when chains or hooks are used, or straight to finish otherwise.
                        wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
                        // Focus is attempted only when the control can take it, which is after
                        // NavigateTo has shown the page.
                        if (linearCalPointControl1.CanFocus)
                            linearCalPointControl1.Focus();
                        
						// Ignore selection
						e.CancelAction = true;
					}
					else
					{
						if (uxChainsOrHooks.Checked)
						{
							// Go to re-zero screen.
							wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
							// Cleared on every entry to the rezero page, so an earlier rezero
							// cannot satisfy that page's validation.
							m_hasRezeroed = false;

							// Ignore selection
							e.CancelAction = true;
						}
						else
						{
							// Finish is page 6. With no chains or hooks, the rezero page is
							// skipped entirely.
							wizardWorksControl1.NavigateTo(FINISH_PAGE);
							// Ignore selection
							e.CancelAction = true;
						}
					}
				}
			}
			else
			{
				// Leaving the linear page follows the same chains-or-hooks rule. NextPage lands on
				// 5 because the rezero page follows the linear page.
				if (wizardWorksControl1.CurrentPageIndex == LINEAR_POINTS_PAGE)
				{
					// Same rule as on the span page: checked goes to rezero, unchecked goes to
					// finish.
					if (uxChainsOrHooks.Checked)
					{
						// Go to re-zero screen.
						wizardWorksControl1.NextPage();
						m_hasRezeroed = false;

						// Ignore selection
						e.CancelAction = true;
					}
					else
					{
						// Jumping over page 5 skips the rezero step and its validation.
						wizardWorksControl1.NavigateTo(FINISH_PAGE);
						// Ignore selection
						e.CancelAction = true;
					}
				}
				else
				{
					// Skip the current page and then move forward.
					if (wizardWorksControl1.CurrentPageIndex == CALIBRATION_TYPE_PAGE && uxSpanOnlyCalibration.Checked)
					{
						// Span-only goes from the type page straight to span, skipping the test
						// weight and zero pages. The span step then sends whatever uxTestWeight
						// holds from the constructor, without the test weight page's validation.
						wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);

						// Ignore selection
						e.CancelAction = true;
					}
				}
			}
		}

		/// <summary>
		/// Mirrors the Next routing so Back returns through the pages the forward path used. Finish
		/// goes back to rezero, linear or span; rezero to linear or span; span to test weight in
		/// span-only mode.
		/// </summary>
		private void wizardWorksControl1_BackButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// Back from finish checks chains-or-hooks before linear mode, the reverse of the Next
			// test order. This matches the order the pages were visited.
			if (wizardWorksControl1.CurrentPageIndex == FINISH_PAGE)
			{
				// The rezero page was shown on the way forward whenever this box is checked, in
				// any mode.
				if (uxChainsOrHooks.Checked)
				{
					wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
					e.CancelAction = true;
				}
				else
				{
					if (uxLinearCalibration.Checked)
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
			}
			else
			{
				// Back from rezero returns to the page the forward path left from: linear in
				// linear mode, span otherwise.
				if (wizardWorksControl1.CurrentPageIndex == RE_ZERO_PAGE)
				{
					if (uxLinearCalibration.Checked)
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
				else
				{
					// Skip the current page and then move backward.
					if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE && uxSpanOnlyCalibration.Checked)
					{
						// From page 1, the default Back step leads to the type page.
						wizardWorksControl1.NavigateTo(CALIBRATION_WEIGHT_PAGE);
						e.CancelAction = true;
					}
				}
			}
		}

		/// <summary>
		/// Restores only when the snapshot exists, so cancelling before leaving the type page
		/// writes nothing. Answering No keeps the wizard open.
		/// </summary>
		private void wizardWorksControl1_CancelButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// The wizard's own cancel confirmation is switched off in its properties, so this box
			// is the only prompt.
			if (MessageBox.Show("Are you sure you want to cancel this wizard?", "Cancel Calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				// If the type page was never left, no snapshot exists and no calibration command
				// has been sent, so nothing is written.
				if (m_gotCurrentCalibration)
				{
					// Restore the old calibration.
					RestoreOldCalibration();
				}
			}
			else
			{
				e.CancelAction = true;
			}
		}

		/// <summary>
		/// Accepts 1 to 8 characters that parse in the current culture to a number above zero; a
		/// parse exception counts as invalid. The parsed value is discarded, and the span step
		/// parses the text again and sends it with a point.
		/// </summary>
		private void testWeightPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Make sure we have valid test weight
			if (uxTestWeight.Text.Length > 0 && uxTestWeight.Text.Length < 9)
			{
				try
				{
					// The Float style permits a sign and exponent. "-5" and "0" parse but fail the
					// greater-than-zero test. "1e3" is accepted as 1000. A nine-character entry is
					// rejected by the length test before any parse.
					if (float.Parse(uxTestWeight.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture) > 0)
					{
						// Set explicitly so an earlier rejection on this page does not persist.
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
		/// Only uxCalibrateZero_Click writes the flag this handler reads. One successful zero keeps
		/// Next open until a later zero attempt fails.
		/// </summary>
		private void calibrateZeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// If we haven't done a calibration, don't allow the move.
			if (m_hasCalibratedZero == false)
				e.CancelAction = true;
			else
				e.CancelAction = false;	
		}

		/// <summary>
		/// Runs on any exit from the zero page, whether by Next or Back.
		/// </summary>
		private void calibrateZeroPage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Any exit from the zero page clears the span flag, so a new zero always needs a new
			// span before Next leaves the span page.
			m_hasCalibratedSpan = false;	// Invalidate any previous span calibration.
		}

		private void uxCalibrateRezero_Click(object sender, System.EventArgs e)
		{
			SetStatusMessage("Re-Zeroing...");
	
            // Scale index 0 gives "SC1.REZERO" plus a carriage return.
            string command = (string.Format("SC{0}.REZERO\r", (m_scaleNumber + 1)));

            bool result = true;

            // Each press sends the command again; there is no limit on retries.
            result = m_IndicatorComm.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8);
			
			if (result)
				SetStatusMessage("Rezero Calibration Complete");
			else
				SetStatusMessage("Rezero Calibration Error");
			// The rezero page's validation reads this flag, so Next stays blocked until a rezero
			// succeeds.
			m_hasRezeroed = result;
		}

		/// <summary>
		/// m_hasRezeroed is cleared by the Next handler each time this page is entered. Only a
		/// successful rezero during the current visit lets Next pass.
		/// </summary>
		private void calibrateRezeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// If we haven't done a re-zero, don't allow the move.
			if (m_hasRezeroed == false)
				e.CancelAction = true;
			else
				e.CancelAction = false;	
		}

		/// <summary>
		/// The snapshot is taken on leaving the type page, before any zero, span or linear command
		/// has run.
		/// </summary>
		private void calibrationTypePage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Get current calibration info for restoration if user aborts.
			GetCurrentCalibration();
		}

		/// <summary>
		/// Copies the values read by GetNewCalibration into the shared scale data. Numeric fields
		/// go through Parse, fractions with a point as the indicator sends them; a field read back as "" (a failed
		/// read) is skipped and keeps its old value. The linear values and counts are stored as the reply strings
		/// unchanged, and an empty one is skipped the same way.
		/// </summary>
		private void WriteScaleSettings()
		{
			int i = 0;

			// Doubles are parsed with the invariant culture. The int fields use int.Parse, which
			// uses the current culture, so a reply of "1234" becomes 1234.
			if (m_newCalData.WeightValue.Length > 0)
				m_scaleData[m_scaleNumber].WeightValue = double.Parse(m_newCalData.WeightValue, System.Globalization.CultureInfo.InvariantCulture);
			if (m_newCalData.ZeroCounts.Length > 0)
				m_scaleData[m_scaleNumber].ZeroCounts = int.Parse(m_newCalData.ZeroCounts);
			if (m_newCalData.SpanCounts.Length > 0)
				m_scaleData[m_scaleNumber].SpanCounts = int.Parse(m_newCalData.SpanCounts);
			if (m_newCalData.CalibrationMultiplier.Length > 0)
				m_scaleData[m_scaleNumber].CalibrationMultiplier = double.Parse(m_newCalData.CalibrationMultiplier, System.Globalization.CultureInfo.InvariantCulture);
			if (m_newCalData.TemporaryZero.Length > 0)
				m_scaleData[m_scaleNumber].TempZeroCounts = int.Parse(m_newCalData.TemporaryZero);
			
			// Linear values and counts are copied as the raw reply strings; nothing is parsed.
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
			
			// Writes to LoadcellChild indices 0 to 15, but only where the matching reply was
			// non-empty.
			for (i = 0; i <= 15; i ++)
			{
				if (m_newLoadcellData.Trim[i].Length > 0)
					m_scaleData.Indicator.LoadcellChild[i].Trim = double.Parse(m_newLoadcellData.Trim[i], System.Globalization.CultureInfo.InvariantCulture);
				if (m_newLoadcellData.Zero[i].Length > 0)
					m_scaleData.Indicator.LoadcellChild[i].Zero = int.Parse(m_newLoadcellData.Zero[i]);
			}
		}

		/// <summary>
		/// Order matters: the new values must be read back from the indicator before
		/// WriteScaleSettings uses m_newCalData. Setting DialogResult closes the form when it is
		/// shown modally.
		/// </summary>
		private void wizardWorksControl1_FinishButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// Nothing guards against a second Finish; each one reads the indicator and writes the
			// settings again.
			GetNewCalibration();
			WriteScaleSettings();
            // The wizard never writes scale data anywhere else. Cancel restores the indicator but
            // leaves m_scaleData untouched.
            DialogResult = DialogResult.OK;
		}

		#endregion
		
		#region Private Data
		/// <summary>
		/// Index 2, the zero page, has no constant because it is reached only by the default Next
		/// and Back steps.
		/// </summary>
		private const int CALIBRATION_TYPE_PAGE = 0;
		private const int CALIBRATION_WEIGHT_PAGE = 1;
		private const int CALIBRATE_SPAN_PAGE = 3;
		private const int LINEAR_POINTS_PAGE = 4;
		private const int RE_ZERO_PAGE = 5;
		private const int FINISH_PAGE = 6;
	
		/// <summary>
		/// Cleared each time the zero page is exited. Set only by the span handler.
		/// </summary>
		private bool m_hasCalibratedSpan = false;
		/// <summary>
		/// Set only by the zero handler and never cleared by navigation.
		/// </summary>
		private bool m_hasCalibratedZero = false;
		/// <summary>
		/// Cleared each time the rezero page is entered from span or linear. Set by the rezero
		/// handler.
		/// </summary>
		private bool m_hasRezeroed = false;
		/// <summary>
		/// Zero-based. Every command adds 1 to it, so the stored value and the indicator's scale
		/// number differ by one.
		/// </summary>
		private int m_scaleNumber;

		/// <summary>
		/// Filled once per wizard on leaving the type page, and read only by RestoreOldCalibration.
		/// </summary>
		private CalibrationData m_oldCalData;
		/// <summary>
		/// Filled on each Finish by GetNewCalibration, and read only by WriteScaleSettings.
		/// </summary>
		private CalibrationData m_newCalData;

		private LinearCalData m_oldLinearCalData;
		private LinearCalData m_newLinearCalData;

		private LoadcellData m_oldLoadcellData;
		private LoadcellData m_newLoadcellData;

		/// <summary>
		/// Guards both the single snapshot in GetCurrentCalibration and the restore on Cancel.
		/// </summary>
		private bool m_gotCurrentCalibration = false;	// Did we get old calibration data for bail out purposes?

		/// <summary>
		/// All commands and reads go through this one interface. The dialog does not create or
		/// dispose it.
		/// </summary>
		private IIndicatorComm m_IndicatorComm;
		/// <summary>
		/// Indexed by m_scaleNumber for calibration fields. Its Indicator supplies the loadcell
		/// children that WriteScaleSettings updates.
		/// </summary>
		private ScaleDataCollection m_scaleData;

		// Linear cal command bases
		private const string LINCOUNTBASE = "WLIN.W";
		private const string LINWEIGHTBASE = "WLIN.V";
		#endregion
	}
}
