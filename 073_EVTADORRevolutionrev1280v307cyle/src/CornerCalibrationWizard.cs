/*
 * Runs a wizard that calibrates one scale on an indicator by sending text commands through
 * IIndicatorComm and reading parameters back. When the user leaves the first page, the wizard
 * snapshots the indicator's existing scale, linear and load cell values once, so Cancel can write
 * them back. Finish instead re-reads every value and copies it into the shared
 * ScaleDataCollection. In between, the pages drive the indicator in this order: test weight entry,
 * zero (or last zero), one measure per assigned load cell followed by a normalize command, then
 * span, up to five linear points and a rezero. The Next and Back handlers skip pages according to
 * the radio buttons and check boxes, while flags set by the zero and rezero buttons gate those
 * pages' validation and each successful corner step unlocks the next corner control.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using WizardWorks;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	/// <summary>
	/// Wizard that calibrates a corner matched scale.
	/// </summary>
	public class CornerCalibrationWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// These are indexes into the WizardPages order set in InitializeComponent: 0 type, 1 test
		/// weight, 2 zero, 3 corner, 4 span, 5 linear, 6 rezero, 7 finish. The zero page (2) has no
		/// constant because the handlers never jump to it; it is only reached by the default Next
		/// from the test weight page. Reordering the pages in the designer means changing these
		/// numbers too.
		/// </summary>
		private const int CALIBRATION_WEIGHT_PAGE = 1;
		private const int CALIBRATE_CORNER_PAGE = 3;
		private const int CALIBRATE_SPAN_PAGE = 4;
		private const int LINEAR_POINTS_PAGE = 5;
		private const int RE_ZERO_PAGE = 6;
		private const int FINISH_PAGE = 7;

	
		/// <summary>
		/// Set by a successful Calibrate Zero or Use Last Zero and cleared by a failed one. The
		/// zero page's validation blocks Next while it is false.
		/// </summary>
		private bool m_hasCalibratedZero;			// Indicates whether calibration has taken place.
		/// <summary>
		/// Reset to false each time Next leads into the rezero page, so a fresh successful REZERO
		/// is needed before that page validates again.
		/// </summary>
		private bool m_hasRezeroed;					// Indicates whether a rezero has been performed.
	
		// Was the existing calibration read from the indicator.?
        private bool m_gotCurrentCalibration;

		// Record the existing calibration values so the user can get out with no harm done if necessary.
		private CalibrationData m_oldCalData;
		
		// The new values the calibration routines create.
		private CalibrationData m_newCalData;

		// Record the existing linear values so the user can get out with no harm done if necessary.
		private LinearCalData m_oldLinearCalData;

		// The new linear calibration that is being created.
		private LinearCalData m_newLinearCalData;

		// Record the existing Loadcell values so the user can get out with no harm done if necessary.
		private LoadcellData m_oldLoadcellData;

		// The new Loadcell calibration that is being created.
		private LoadcellData m_newLoadcellData;


		/// <summary>
		/// Zero-based scale index. Every command adds one, so index 0 addresses SC1 and index 2
		/// addresses SC3.
		/// </summary>
		private int m_scaleNumber;
		/// <summary>
		/// Holds the step number last passed to DoCornerCalibrationStep, which equals the corner's
		/// one-based position, for example 3 for the third control.
		/// </summary>
		private int m_calStep;
		/// <summary>
		/// Holds the sixteen corner controls in display order. Position i belongs to the scale's
		/// i-th assigned load cell, and the measure handler uses IndexOf on this list for controls
		/// 9 to 16.
		/// </summary>
		private ArrayList m_cornerMatchControls;
		/// <summary>
		/// Counts corner steps that succeeded. The click that makes it equal
		/// m_numberOfCornersToCalibrate also sends the NORM command.
		/// </summary>
		private int m_cornersCalibrated;
		/// <summary>
		/// Number of assigned load cells, read once in the constructor. Controls at this index and
		/// beyond stay disabled.
		/// </summary>
		private int m_numberOfCornersToCalibrate;
		
		/// <summary>
		/// Set only when the test weight page validates. It is sent as WVAL before the first corner
		/// step and before span calibration, always formatted with the invariant culture.
		/// </summary>
		private float	m_testWeightAmount;
		private IIndicatorComm m_IndicatorComm;
        /// <summary>
        /// Shared scale settings. They supply the load cell assignment and the initial test weight
        /// text, and they receive the new calibration on Finish.
        /// </summary>
        private ScaleDataCollection m_scaleData;

        /// <summary>
        /// Name prefixes of the linear count and weight parameters; the command strings further
        /// down spell them out in full, such as WLIN.W3 and WLIN.V3.
        /// </summary>
        private const string LINCOUNTBASE = "WLIN.W";
        private const string LINWEIGHTBASE = "WLIN.V";

		private System.Windows.Forms.RadioButton uxSpanOnlyCalibration;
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
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private WizardWorks.WizardWorksPage calibrateSpanPage;
		private System.Windows.Forms.Button uxCalibrateSpan;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl1;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl2;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl3;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl4;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl5;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl6;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl7;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl8;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl9;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl10;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl11;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl12;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl13;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl14;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl15;
		private EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl cornerCalibrationControl16;
		private WizardWorks.WizardWorksPage calibrateCornerPage;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Binds the wizard to one scale, fills the corner list, and prepares only as many corner
		/// controls as the scale has assigned load cells. The list holds 16 controls, so the loops
		/// expect at most 16 assigned cells.
		/// </summary>
		public CornerCalibrationWizard(int ScaleNumber, IIndicatorComm IndicatorComm, ScaleDataCollection scaleData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_scaleNumber = ScaleNumber;
			m_IndicatorComm = IndicatorComm;
			m_scaleData = scaleData;
			// Create an array to hold the corner controls.
			m_cornerMatchControls = new ArrayList(16);
			m_cornerMatchControls.Add(cornerCalibrationControl1);
			m_cornerMatchControls.Add(cornerCalibrationControl2);
			m_cornerMatchControls.Add(cornerCalibrationControl3);
			m_cornerMatchControls.Add(cornerCalibrationControl4);
			m_cornerMatchControls.Add(cornerCalibrationControl5);
			m_cornerMatchControls.Add(cornerCalibrationControl6);
			m_cornerMatchControls.Add(cornerCalibrationControl7);
			m_cornerMatchControls.Add(cornerCalibrationControl8);
			m_cornerMatchControls.Add(cornerCalibrationControl9);
			m_cornerMatchControls.Add(cornerCalibrationControl10);
			m_cornerMatchControls.Add(cornerCalibrationControl11);
			m_cornerMatchControls.Add(cornerCalibrationControl12);
			m_cornerMatchControls.Add(cornerCalibrationControl13);
			m_cornerMatchControls.Add(cornerCalibrationControl14);
			m_cornerMatchControls.Add(cornerCalibrationControl15);
			m_cornerMatchControls.Add(cornerCalibrationControl16);

			// Get the number of corners we will need for this scale.
			int numberOfCorners = m_scaleData.Indicator.ScaleLoadcellAssignmentChild[ScaleNumber].AssignedCellCount();

			// Example: with 4 assigned cells, indexes 4 to 15 (controls 5 to 16) are disabled
			// below, controls 1 to 4 are bound to cells 0 to 3, and only control 1 can measure at
			// first.
			m_numberOfCornersToCalibrate = numberOfCorners;
			 
			// Disable the unused controls.
			for (int i=numberOfCorners;i<=(16-1);i++)
			{
				((CornerCalibrationControl)m_cornerMatchControls[i]).Enabled = false;
			}

			// keep track of how many we have calibrated.
			m_cornersCalibrated = 0;

			// Load the data for each
			for (int i=0;i<numberOfCorners;i++)
			{
				// Cell i is bound to control i, so the order of LoadCells must match the order of
				// the corner list.
				Loadcell cell = (Loadcell)m_scaleData.Indicator.ScaleLoadcellAssignmentChild[m_scaleNumber].LoadCells[i];
				CornerCalibrationControl cornerControl = (CornerCalibrationControl)m_cornerMatchControls[i];
				cornerControl.Init(cell);

				// Disable all the measure buttons.
				// For now only allow them to start with the first corner.
				if (i!=0)
				{
					// Only the first corner starts enabled. Each success in the measure handler
					// unlocks the next enabled control, which enforces the one-cell-at-a-time
					// order.
					cornerControl.EnableCornerMeasure = false;			
				}
			}

			// Prefill the test weight with the current weight value.
			uxTestWeight.Text = m_scaleData[m_scaleNumber].WeightValue.ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal; base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( CornerCalibrationWizard ) );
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
			this.calibrateCornerPage = new WizardWorks.WizardWorksPage();
			this.cornerCalibrationControl16 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl15 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl14 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl13 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl12 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl11 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl10 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl9 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl8 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl7 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl6 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl5 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl4 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl3 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl2 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.cornerCalibrationControl1 = new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.calibrateSpanPage = new WizardWorks.WizardWorksPage();
			this.uxCalibrateSpan = new System.Windows.Forms.Button();
			this.calibrateLinearPage = new WizardWorks.WizardWorksPage();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.linearCalPointControl5 = new LinearCalPointControl();
			this.linearCalPointControl4 = new LinearCalPointControl();
			this.linearCalPointControl3 = new LinearCalPointControl();
			this.linearCalPointControl2 = new LinearCalPointControl();
			this.linearCalPointControl1 = new LinearCalPointControl();
			this.calibrateRezeroPage = new WizardWorks.WizardWorksPage();
			this.uxCalibrateRezero = new System.Windows.Forms.Button();
			this.finishPage = new WizardWorks.WizardWorksPage();
			this.label2 = new System.Windows.Forms.Label();
			this.wizardWorksControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uxStatus)).BeginInit();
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
			this.wizardWorksControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.Default;
			this.wizardWorksControl1.AllowDrop = true;
			this.wizardWorksControl1.BackgroundImage = null;
			this.wizardWorksControl1.CausesValidation = true;
			this.wizardWorksControl1.Controls.Add( this.uxStatusBar );
			this.wizardWorksControl1.Controls.Add( this.calibrationTypePage );
			this.wizardWorksControl1.Controls.Add( this.testWeightPage );
			this.wizardWorksControl1.Controls.Add( this.calibrateZeroPage );
			this.wizardWorksControl1.Controls.Add( this.calibrateCornerPage );
			this.wizardWorksControl1.Controls.Add( this.calibrateSpanPage );
			this.wizardWorksControl1.Controls.Add( this.calibrateLinearPage );
			this.wizardWorksControl1.Controls.Add( this.calibrateRezeroPage );
			this.wizardWorksControl1.Controls.Add( this.finishPage );
			this.wizardWorksControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardWorksControl1.InitialPageIndex = 0;
			this.wizardWorksControl1.Location = new System.Drawing.Point( 0, 0 );
			this.wizardWorksControl1.Name = "wizardWorksControl1";
			this.wizardWorksControl1.Size = new System.Drawing.Size( 512, 613 );
			this.wizardWorksControl1.TabIndex = 0;
			this.wizardWorksControl1.WizardButtonFlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.wizardWorksControl1.WizardButtonFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.wizardWorksControl1.WizardCancelProperties.ConfirmationMessage = "Are you sure you want to cancel this wizard?";
			this.wizardWorksControl1.WizardCancelProperties.ConfirmOnCancel = false;
			this.wizardWorksControl1.WizardCancelProperties.ConfirmOnFormClose = false;
			this.wizardWorksControl1.WizardCancelProperties.ConfirmWindowTitle = "Confirm Cancel";
			this.wizardWorksControl1.WizardHeading = "Corner Match Scale Calibration";
			this.wizardWorksControl1.WizardHeadingVisible = true;
			this.wizardWorksControl1.WizardImage = ( (System.Drawing.Image)( resources.GetObject( "wizardWorksControl1.WizardImage" ) ) );
			this.wizardWorksControl1.WizardImageStyle = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.wizardWorksControl1.WizardPages.AddRange( new WizardWorks.WizardWorksPage[] {
																								 this.calibrationTypePage,
																								 this.testWeightPage,
																								 this.calibrateZeroPage,
																								 this.calibrateCornerPage,
																								 this.calibrateSpanPage,
																								 this.calibrateLinearPage,
																								 this.calibrateRezeroPage,
																								 this.finishPage} );
			this.wizardWorksControl1.NextButtonClick += new WizardWorks.WizardWorksControl.NextButtonClickEventHandler( this.wizardWorksControl1_NextButtonClick );
			this.wizardWorksControl1.BackButtonClick += new WizardWorks.WizardWorksControl.BackButtonClickEventHandler( this.wizardWorksControl1_BackButtonClick );
			this.wizardWorksControl1.CancelButtonClick += new WizardWorks.WizardWorksControl.CancelButtonClickEventHandler( this.wizardWorksControl1_CancelButtonClick );
			this.wizardWorksControl1.FinishButtonClick += new WizardWorks.WizardWorksControl.FinishButtonClickEventHandler( this.wizardWorksControl1_FinishButtonClick );
			// 
			// uxStatusBar
			// 
			this.uxStatusBar.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.uxStatusBar.Location = new System.Drawing.Point( 0, 591 );
			this.uxStatusBar.Name = "uxStatusBar";
			this.uxStatusBar.Panels.AddRange( new System.Windows.Forms.StatusBarPanel[] {
																							 this.uxStatus} );
			this.uxStatusBar.ShowPanels = true;
			this.uxStatusBar.Size = new System.Drawing.Size( 512, 22 );
			this.uxStatusBar.SizingGrip = false;
			this.uxStatusBar.TabIndex = 10;
			// 
			// uxStatus
			// 
			this.uxStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.uxStatus.Name = "uxStatus";
			this.uxStatus.Width = 512;
			// 
			// calibrationTypePage
			// 
			this.calibrationTypePage.ButtonConfig = new WizardWorks.ButtonConfiguration( this.calibrationTypePage, WizardWorks.enumConfigurationType.WithFinish, true, true, true, true, true, true, false, true, new System.Drawing.Size( 88, 24 ), WizardWorks.enumSpacingStyle.Right, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false );
			this.calibrationTypePage.Controls.Add( this.uxSpanOnlyCalibration );
			this.calibrationTypePage.Controls.Add( this.uxLinearCalibration );
			this.calibrationTypePage.Controls.Add( this.uxStandardCalibration );
			this.calibrationTypePage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrationTypePage.Location = new System.Drawing.Point( 0, 0 );
			this.calibrationTypePage.Name = "calibrationTypePage";
			this.calibrationTypePage.OverrideButtonState = false;
			this.calibrationTypePage.PageHeading = "Select the calibration type. Click \'Next\' when complete.";
			this.calibrationTypePage.PageType = WizardWorks.enumPageType.ConfigBySettings;
			this.calibrationTypePage.Size = new System.Drawing.Size( 512, 613 );
			this.calibrationTypePage.SuppressValidation = false;
			this.calibrationTypePage.TabIndex = 6;
			this.calibrationTypePage.PageExit += new WizardWorks.WizardWorksPage.PageExitEventHandler( this.calibrationTypePage_PageExit );
			// 
			// uxSpanOnlyCalibration
			// 
			this.uxSpanOnlyCalibration.Location = new System.Drawing.Point( 152, 240 );
			this.uxSpanOnlyCalibration.Name = "uxSpanOnlyCalibration";
			this.uxSpanOnlyCalibration.Size = new System.Drawing.Size( 280, 24 );
			this.uxSpanOnlyCalibration.TabIndex = 3;
			this.uxSpanOnlyCalibration.Text = "Span Only Calibration";
			// 
			// uxLinearCalibration
			// 
			this.uxLinearCalibration.Location = new System.Drawing.Point( 152, 192 );
			this.uxLinearCalibration.Name = "uxLinearCalibration";
			this.uxLinearCalibration.Size = new System.Drawing.Size( 232, 24 );
			this.uxLinearCalibration.TabIndex = 1;
			this.uxLinearCalibration.Text = "Standard Calibration with Linear Points";
			// 
			// uxStandardCalibration
			// 
			this.uxStandardCalibration.Checked = true;
			this.uxStandardCalibration.Location = new System.Drawing.Point( 152, 144 );
			this.uxStandardCalibration.Name = "uxStandardCalibration";
			this.uxStandardCalibration.Size = new System.Drawing.Size( 144, 24 );
			this.uxStandardCalibration.TabIndex = 0;
			this.uxStandardCalibration.TabStop = true;
			this.uxStandardCalibration.Text = "Standard Calibration";
			// 
			// testWeightPage
			// 
			this.testWeightPage.ButtonConfig = new WizardWorks.ButtonConfiguration( this.testWeightPage, WizardWorks.enumConfigurationType.WithFinish, true, true, true, true, true, true, false, true, new System.Drawing.Size( 88, 24 ), WizardWorks.enumSpacingStyle.Right, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false );
			this.testWeightPage.Controls.Add( this.uxCertifiedTestWeight );
			this.testWeightPage.Controls.Add( this.uxChainsOrHooks );
			this.testWeightPage.Controls.Add( this.uxTestWeight );
			this.testWeightPage.Controls.Add( this.label1 );
			this.testWeightPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.testWeightPage.Location = new System.Drawing.Point( 0, 0 );
			this.testWeightPage.Name = "testWeightPage";
			this.testWeightPage.OverrideButtonState = false;
			this.testWeightPage.PageHeading = "Enter the amount of test weight used for full scale calibration. Click \'Next\' whe" +
				"n complete.";
			this.testWeightPage.PageType = WizardWorks.enumPageType.ConfigBySettings;
			this.testWeightPage.Size = new System.Drawing.Size( 512, 613 );
			this.testWeightPage.SuppressValidation = false;
			this.testWeightPage.TabIndex = 7;
			this.testWeightPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler( this.testWeightPage_ValidatePage );
			this.testWeightPage.PageEnter += new WizardWorks.WizardWorksPage.PageEnterEventHandler( this.testWeightPage_PageEnter );
			// 
			// uxCertifiedTestWeight
			// 
			this.uxCertifiedTestWeight.Location = new System.Drawing.Point( 160, 176 );
			this.uxCertifiedTestWeight.Name = "uxCertifiedTestWeight";
			this.uxCertifiedTestWeight.Size = new System.Drawing.Size( 312, 24 );
			this.uxCertifiedTestWeight.TabIndex = 3;
			this.uxCertifiedTestWeight.Text = "Certified Test Weight used during cell normalization";
			// 
			// uxChainsOrHooks
			// 
			this.uxChainsOrHooks.Location = new System.Drawing.Point( 160, 224 );
			this.uxChainsOrHooks.Name = "uxChainsOrHooks";
			this.uxChainsOrHooks.Size = new System.Drawing.Size( 304, 24 );
			this.uxChainsOrHooks.TabIndex = 2;
			this.uxChainsOrHooks.Text = "Chains or Hooks are used during calibration.";
			// 
			// uxTestWeight
			// 
			this.uxTestWeight.Location = new System.Drawing.Point( 160, 152 );
			this.uxTestWeight.Name = "uxTestWeight";
			this.uxTestWeight.Size = new System.Drawing.Size( 152, 20 );
			this.uxTestWeight.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 160, 136 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 152, 23 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Amount of Test Weight";
			// 
			// calibrateZeroPage
			// 
			this.calibrateZeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration( this.calibrateZeroPage, WizardWorks.enumConfigurationType.WithFinish, true, true, true, true, true, true, false, true, new System.Drawing.Size( 88, 24 ), WizardWorks.enumSpacingStyle.Right, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false );
			this.calibrateZeroPage.Controls.Add( this.uxUseLastZero );
			this.calibrateZeroPage.Controls.Add( this.uxCalibrateZero );
			this.calibrateZeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrateZeroPage.Location = new System.Drawing.Point( 0, 0 );
			this.calibrateZeroPage.Name = "calibrateZeroPage";
			this.calibrateZeroPage.OverrideButtonState = false;
			this.calibrateZeroPage.PageHeading = "Remove weight from the scale.  If using chains or hooks hang them now.  Click \'Ca" +
				"librate\' to calibrate the zero point. Click \'Next\' when complete.";
			this.calibrateZeroPage.PageType = WizardWorks.enumPageType.ConfigBySettings;
			this.calibrateZeroPage.Size = new System.Drawing.Size( 512, 613 );
			this.calibrateZeroPage.SuppressValidation = false;
			this.calibrateZeroPage.TabIndex = 8;
			this.calibrateZeroPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler( this.calibrateZeroPage_ValidatePage );
			// 
			// uxUseLastZero
			// 
			this.uxUseLastZero.Location = new System.Drawing.Point( 136, 200 );
			this.uxUseLastZero.Name = "uxUseLastZero";
			this.uxUseLastZero.Size = new System.Drawing.Size( 216, 56 );
			this.uxUseLastZero.TabIndex = 1;
			this.uxUseLastZero.Text = "Use Last Acquired Zero";
			this.uxUseLastZero.Click += new System.EventHandler( this.uxUseLastZero_Click );
			// 
			// uxCalibrateZero
			// 
			this.uxCalibrateZero.Location = new System.Drawing.Point( 136, 120 );
			this.uxCalibrateZero.Name = "uxCalibrateZero";
			this.uxCalibrateZero.Size = new System.Drawing.Size( 216, 56 );
			this.uxCalibrateZero.TabIndex = 0;
			this.uxCalibrateZero.Text = "Calibrate Zero";
			this.uxCalibrateZero.Click += new System.EventHandler( this.uxCalibrateZero_Click );
			// 
			// calibrateCornerPage
			// 
			this.calibrateCornerPage.ButtonConfig = new WizardWorks.ButtonConfiguration( this.calibrateCornerPage, WizardWorks.enumConfigurationType.WithFinish, true, true, true, true, true, true, false, true, new System.Drawing.Size( 88, 24 ), WizardWorks.enumSpacingStyle.Right, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl16 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl15 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl14 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl13 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl12 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl11 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl10 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl9 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl8 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl7 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl6 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl5 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl4 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl3 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl2 );
			this.calibrateCornerPage.Controls.Add( this.cornerCalibrationControl1 );
			this.calibrateCornerPage.Controls.Add( this.label17 );
			this.calibrateCornerPage.Controls.Add( this.label18 );
			this.calibrateCornerPage.Controls.Add( this.label19 );
			this.calibrateCornerPage.Controls.Add( this.label20 );
			this.calibrateCornerPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrateCornerPage.Location = new System.Drawing.Point( 0, 0 );
			this.calibrateCornerPage.Name = "calibrateCornerPage";
			this.calibrateCornerPage.OverrideButtonState = false;
			this.calibrateCornerPage.PageHeading = "Place the weight over each load cell in turn and click \'Measure\' to calibrate. Cl" +
				"ick \'Next when all load cells are completed.";
			this.calibrateCornerPage.PageType = WizardWorks.enumPageType.ConfigBySettings;
			this.calibrateCornerPage.Size = new System.Drawing.Size( 512, 613 );
			this.calibrateCornerPage.SuppressValidation = false;
			this.calibrateCornerPage.TabIndex = 14;
			// 
			// cornerCalibrationControl16
			// 
			this.cornerCalibrationControl16.EnableCornerMeasure = true;
			this.cornerCalibrationControl16.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl16.Location = new System.Drawing.Point( 16, 488 );
			this.cornerCalibrationControl16.Name = "cornerCalibrationControl16";
			this.cornerCalibrationControl16.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl16.Status = "Status";
			this.cornerCalibrationControl16.TabIndex = 92;
			this.cornerCalibrationControl16.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl15
			// 
			this.cornerCalibrationControl15.EnableCornerMeasure = true;
			this.cornerCalibrationControl15.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl15.Location = new System.Drawing.Point( 16, 464 );
			this.cornerCalibrationControl15.Name = "cornerCalibrationControl15";
			this.cornerCalibrationControl15.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl15.Status = "Status";
			this.cornerCalibrationControl15.TabIndex = 91;
			this.cornerCalibrationControl15.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl14
			// 
			this.cornerCalibrationControl14.EnableCornerMeasure = true;
			this.cornerCalibrationControl14.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl14.Location = new System.Drawing.Point( 16, 440 );
			this.cornerCalibrationControl14.Name = "cornerCalibrationControl14";
			this.cornerCalibrationControl14.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl14.Status = "Status";
			this.cornerCalibrationControl14.TabIndex = 90;
			this.cornerCalibrationControl14.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl13
			// 
			this.cornerCalibrationControl13.EnableCornerMeasure = true;
			this.cornerCalibrationControl13.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl13.Location = new System.Drawing.Point( 16, 416 );
			this.cornerCalibrationControl13.Name = "cornerCalibrationControl13";
			this.cornerCalibrationControl13.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl13.Status = "Status";
			this.cornerCalibrationControl13.TabIndex = 89;
			this.cornerCalibrationControl13.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl12
			// 
			this.cornerCalibrationControl12.EnableCornerMeasure = true;
			this.cornerCalibrationControl12.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl12.Location = new System.Drawing.Point( 16, 392 );
			this.cornerCalibrationControl12.Name = "cornerCalibrationControl12";
			this.cornerCalibrationControl12.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl12.Status = "Status";
			this.cornerCalibrationControl12.TabIndex = 88;
			this.cornerCalibrationControl12.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl11
			// 
			this.cornerCalibrationControl11.EnableCornerMeasure = true;
			this.cornerCalibrationControl11.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl11.Location = new System.Drawing.Point( 16, 368 );
			this.cornerCalibrationControl11.Name = "cornerCalibrationControl11";
			this.cornerCalibrationControl11.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl11.Status = "Status";
			this.cornerCalibrationControl11.TabIndex = 87;
			this.cornerCalibrationControl11.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl10
			// 
			this.cornerCalibrationControl10.EnableCornerMeasure = true;
			this.cornerCalibrationControl10.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl10.Location = new System.Drawing.Point( 16, 344 );
			this.cornerCalibrationControl10.Name = "cornerCalibrationControl10";
			this.cornerCalibrationControl10.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl10.Status = "Status";
			this.cornerCalibrationControl10.TabIndex = 86;
			this.cornerCalibrationControl10.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl9
			// 
			this.cornerCalibrationControl9.EnableCornerMeasure = true;
			this.cornerCalibrationControl9.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl9.Location = new System.Drawing.Point( 16, 320 );
			this.cornerCalibrationControl9.Name = "cornerCalibrationControl9";
			this.cornerCalibrationControl9.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl9.Status = "Status";
			this.cornerCalibrationControl9.TabIndex = 85;
			this.cornerCalibrationControl9.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl8
			// 
			this.cornerCalibrationControl8.EnableCornerMeasure = true;
			this.cornerCalibrationControl8.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl8.Location = new System.Drawing.Point( 16, 296 );
			this.cornerCalibrationControl8.Name = "cornerCalibrationControl8";
			this.cornerCalibrationControl8.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl8.Status = "Status";
			this.cornerCalibrationControl8.TabIndex = 84;
			this.cornerCalibrationControl8.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl7
			// 
			this.cornerCalibrationControl7.EnableCornerMeasure = true;
			this.cornerCalibrationControl7.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl7.Location = new System.Drawing.Point( 16, 272 );
			this.cornerCalibrationControl7.Name = "cornerCalibrationControl7";
			this.cornerCalibrationControl7.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl7.Status = "Status";
			this.cornerCalibrationControl7.TabIndex = 83;
			this.cornerCalibrationControl7.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl6
			// 
			this.cornerCalibrationControl6.EnableCornerMeasure = true;
			this.cornerCalibrationControl6.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl6.Location = new System.Drawing.Point( 16, 248 );
			this.cornerCalibrationControl6.Name = "cornerCalibrationControl6";
			this.cornerCalibrationControl6.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl6.Status = "Status";
			this.cornerCalibrationControl6.TabIndex = 82;
			this.cornerCalibrationControl6.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl5
			// 
			this.cornerCalibrationControl5.EnableCornerMeasure = true;
			this.cornerCalibrationControl5.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl5.Location = new System.Drawing.Point( 16, 224 );
			this.cornerCalibrationControl5.Name = "cornerCalibrationControl5";
			this.cornerCalibrationControl5.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl5.Status = "Status";
			this.cornerCalibrationControl5.TabIndex = 81;
			this.cornerCalibrationControl5.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl4
			// 
			this.cornerCalibrationControl4.EnableCornerMeasure = true;
			this.cornerCalibrationControl4.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl4.Location = new System.Drawing.Point( 16, 200 );
			this.cornerCalibrationControl4.Name = "cornerCalibrationControl4";
			this.cornerCalibrationControl4.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl4.Status = "Status";
			this.cornerCalibrationControl4.TabIndex = 80;
			this.cornerCalibrationControl4.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl3
			// 
			this.cornerCalibrationControl3.EnableCornerMeasure = true;
			this.cornerCalibrationControl3.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl3.Location = new System.Drawing.Point( 16, 176 );
			this.cornerCalibrationControl3.Name = "cornerCalibrationControl3";
			this.cornerCalibrationControl3.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl3.Status = "Status";
			this.cornerCalibrationControl3.TabIndex = 79;
			this.cornerCalibrationControl3.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl2
			// 
			this.cornerCalibrationControl2.EnableCornerMeasure = true;
			this.cornerCalibrationControl2.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl2.Location = new System.Drawing.Point( 16, 152 );
			this.cornerCalibrationControl2.Name = "cornerCalibrationControl2";
			this.cornerCalibrationControl2.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl2.Status = "Status";
			this.cornerCalibrationControl2.TabIndex = 78;
			this.cornerCalibrationControl2.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// cornerCalibrationControl1
			// 
			this.cornerCalibrationControl1.EnableCornerMeasure = true;
			this.cornerCalibrationControl1.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cornerCalibrationControl1.Location = new System.Drawing.Point( 16, 128 );
			this.cornerCalibrationControl1.Name = "cornerCalibrationControl1";
			this.cornerCalibrationControl1.Size = new System.Drawing.Size( 480, 24 );
			this.cornerCalibrationControl1.Status = "Status";
			this.cornerCalibrationControl1.TabIndex = 77;
			this.cornerCalibrationControl1.CornerMeasurePress += new EVTADOR.Revolution.rev1280.v308.cyleDex.CornerCalibrationControl.CornerMeasurePressEventHandler( this.cornerCalibrationControl_CornerMeasurePress );
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label17.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label17.Location = new System.Drawing.Point( 352, 104 );
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size( 144, 22 );
			this.label17.TabIndex = 76;
			this.label17.Text = "Normalization Value";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label18.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label18.Location = new System.Drawing.Point( 232, 104 );
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size( 120, 22 );
			this.label18.TabIndex = 75;
			this.label18.Text = "Status";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label19.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label19.Location = new System.Drawing.Point( 16, 104 );
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size( 137, 22 );
			this.label19.TabIndex = 74;
			this.label19.Text = "Load Cell";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label20.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label20.Location = new System.Drawing.Point( 152, 104 );
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size( 81, 22 );
			this.label20.TabIndex = 73;
			this.label20.Text = "Calibrate";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// calibrateSpanPage
			// 
			this.calibrateSpanPage.ButtonConfig = new WizardWorks.ButtonConfiguration( this.calibrateSpanPage, WizardWorks.enumConfigurationType.WithFinish, true, true, true, true, true, true, false, true, new System.Drawing.Size( 88, 24 ), WizardWorks.enumSpacingStyle.Right, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false );
			this.calibrateSpanPage.Controls.Add( this.uxCalibrateSpan );
			this.calibrateSpanPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrateSpanPage.Location = new System.Drawing.Point( 0, 0 );
			this.calibrateSpanPage.Name = "calibrateSpanPage";
			this.calibrateSpanPage.OverrideButtonState = false;
			this.calibrateSpanPage.PageHeading = "Place weight on the scale and click \'Calibrate\' to calibrate the span point. Cli" +
				"ck \'Next\' when complete.";
			this.calibrateSpanPage.PageType = WizardWorks.enumPageType.ConfigBySettings;
			this.calibrateSpanPage.Size = new System.Drawing.Size( 512, 613 );
			this.calibrateSpanPage.SuppressValidation = false;
			this.calibrateSpanPage.TabIndex = 15;
			// 
			// uxCalibrateSpan
			// 
			this.uxCalibrateSpan.Location = new System.Drawing.Point( 152, 184 );
			this.uxCalibrateSpan.Name = "uxCalibrateSpan";
			this.uxCalibrateSpan.Size = new System.Drawing.Size( 216, 56 );
			this.uxCalibrateSpan.TabIndex = 2;
			this.uxCalibrateSpan.Text = "Calibrate Span";
			this.uxCalibrateSpan.Click += new System.EventHandler( this.uxCalibrateSpan_Click );
			// 
			// calibrateLinearPage
			// 
			this.calibrateLinearPage.ButtonConfig = new WizardWorks.ButtonConfiguration( this.calibrateLinearPage, WizardWorks.enumConfigurationType.WithoutPrevious, true, true, true, true, false, true, false, true, new System.Drawing.Size( 88, 24 ), WizardWorks.enumSpacingStyle.Right, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false );
			this.calibrateLinearPage.Controls.Add( this.label5 );
			this.calibrateLinearPage.Controls.Add( this.label4 );
			this.calibrateLinearPage.Controls.Add( this.label3 );
			this.calibrateLinearPage.Controls.Add( this.linearCalPointControl5 );
			this.calibrateLinearPage.Controls.Add( this.linearCalPointControl4 );
			this.calibrateLinearPage.Controls.Add( this.linearCalPointControl3 );
			this.calibrateLinearPage.Controls.Add( this.linearCalPointControl2 );
			this.calibrateLinearPage.Controls.Add( this.linearCalPointControl1 );
			this.calibrateLinearPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrateLinearPage.Location = new System.Drawing.Point( 0, 0 );
			this.calibrateLinearPage.Name = "calibrateLinearPage";
			this.calibrateLinearPage.OverrideButtonState = false;
			this.calibrateLinearPage.PageHeading = resources.GetString( "calibrateLinearPage.PageHeading" );
			this.calibrateLinearPage.PageType = WizardWorks.enumPageType.ConfigBySettings;
			this.calibrateLinearPage.Size = new System.Drawing.Size( 512, 613 );
			this.calibrateLinearPage.SuppressValidation = false;
			this.calibrateLinearPage.TabIndex = 11;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label5.Location = new System.Drawing.Point( 280, 102 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 224, 23 );
			this.label5.TabIndex = 7;
			this.label5.Text = "Status";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label4.Location = new System.Drawing.Point( 176, 102 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 104, 23 );
			this.label4.TabIndex = 6;
			this.label4.Text = "Calibrate";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label3.Location = new System.Drawing.Point( 16, 102 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 160, 23 );
			this.label3.TabIndex = 5;
			this.label3.Text = "Applied Weight";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linearCalPointControl5
			// 
			this.linearCalPointControl5.EnableEdits = true;
			this.linearCalPointControl5.EnableMeasure = false;
			this.linearCalPointControl5.Location = new System.Drawing.Point( 16, 254 );
			this.linearCalPointControl5.Name = "linearCalPointControl5";
			this.linearCalPointControl5.PreviousStepWeight = 0F;
			this.linearCalPointControl5.Size = new System.Drawing.Size( 488, 32 );
			this.linearCalPointControl5.Status = "";
			this.linearCalPointControl5.TabIndex = 4;
			this.linearCalPointControl5.Weight = 0F;
			this.linearCalPointControl5.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler( this.linearCalPointControl_MeasurePress );
			// 
			// linearCalPointControl4
			// 
			this.linearCalPointControl4.EnableEdits = true;
			this.linearCalPointControl4.EnableMeasure = false;
			this.linearCalPointControl4.Location = new System.Drawing.Point( 16, 222 );
			this.linearCalPointControl4.Name = "linearCalPointControl4";
			this.linearCalPointControl4.PreviousStepWeight = 0F;
			this.linearCalPointControl4.Size = new System.Drawing.Size( 488, 32 );
			this.linearCalPointControl4.Status = "";
			this.linearCalPointControl4.TabIndex = 3;
			this.linearCalPointControl4.Weight = 0F;
			this.linearCalPointControl4.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler( this.linearCalPointControl_MeasurePress );
			// 
			// linearCalPointControl3
			// 
			this.linearCalPointControl3.EnableEdits = true;
			this.linearCalPointControl3.EnableMeasure = false;
			this.linearCalPointControl3.Location = new System.Drawing.Point( 16, 190 );
			this.linearCalPointControl3.Name = "linearCalPointControl3";
			this.linearCalPointControl3.PreviousStepWeight = 0F;
			this.linearCalPointControl3.Size = new System.Drawing.Size( 488, 32 );
			this.linearCalPointControl3.Status = "";
			this.linearCalPointControl3.TabIndex = 2;
			this.linearCalPointControl3.Weight = 0F;
			this.linearCalPointControl3.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler( this.linearCalPointControl_MeasurePress );
			// 
			// linearCalPointControl2
			// 
			this.linearCalPointControl2.EnableEdits = true;
			this.linearCalPointControl2.EnableMeasure = false;
			this.linearCalPointControl2.Location = new System.Drawing.Point( 16, 158 );
			this.linearCalPointControl2.Name = "linearCalPointControl2";
			this.linearCalPointControl2.PreviousStepWeight = 0F;
			this.linearCalPointControl2.Size = new System.Drawing.Size( 488, 32 );
			this.linearCalPointControl2.Status = "";
			this.linearCalPointControl2.TabIndex = 1;
			this.linearCalPointControl2.Weight = 0F;
			this.linearCalPointControl2.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler( this.linearCalPointControl_MeasurePress );
			// 
			// linearCalPointControl1
			// 
			this.linearCalPointControl1.EnableEdits = true;
			this.linearCalPointControl1.EnableMeasure = false;
			this.linearCalPointControl1.Location = new System.Drawing.Point( 16, 126 );
			this.linearCalPointControl1.Name = "linearCalPointControl1";
			this.linearCalPointControl1.PreviousStepWeight = 0F;
			this.linearCalPointControl1.Size = new System.Drawing.Size( 488, 32 );
			this.linearCalPointControl1.Status = "";
			this.linearCalPointControl1.TabIndex = 0;
			this.linearCalPointControl1.Weight = 0F;
			this.linearCalPointControl1.MeasurePress += new FactoryCalibrationControlMeasurePressEventHandler( this.linearCalPointControl_MeasurePress );
			// 
			// calibrateRezeroPage
			// 
			this.calibrateRezeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration( this.calibrateRezeroPage, WizardWorks.enumConfigurationType.WithFinish, true, true, true, true, true, true, false, true, new System.Drawing.Size( 88, 24 ), WizardWorks.enumSpacingStyle.Right, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false );
			this.calibrateRezeroPage.Controls.Add( this.uxCalibrateRezero );
			this.calibrateRezeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrateRezeroPage.Location = new System.Drawing.Point( 0, 0 );
			this.calibrateRezeroPage.Name = "calibrateRezeroPage";
			this.calibrateRezeroPage.OverrideButtonState = false;
			this.calibrateRezeroPage.PageHeading = "Remove all weight from the scale including chains and hooks. Click \'Calibrate\' to" +
				" reset zero. Click \'Next\' when complete.";
			this.calibrateRezeroPage.PageType = WizardWorks.enumPageType.ConfigBySettings;
			this.calibrateRezeroPage.Size = new System.Drawing.Size( 512, 613 );
			this.calibrateRezeroPage.SuppressValidation = false;
			this.calibrateRezeroPage.TabIndex = 13;
			this.calibrateRezeroPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler( this.calibrateRezeroPage_ValidatePage );
			// 
			// uxCalibrateRezero
			// 
			this.uxCalibrateRezero.Location = new System.Drawing.Point( 152, 166 );
			this.uxCalibrateRezero.Name = "uxCalibrateRezero";
			this.uxCalibrateRezero.Size = new System.Drawing.Size( 216, 56 );
			this.uxCalibrateRezero.TabIndex = 1;
			this.uxCalibrateRezero.Text = "Rezero Calibrate";
			this.uxCalibrateRezero.Click += new System.EventHandler( this.uxCalibrateRezero_Click );
			// 
			// finishPage
			// 
			this.finishPage.ButtonConfig = new WizardWorks.ButtonConfiguration( this.finishPage, WizardWorks.enumConfigurationType.WithoutNext, true, true, true, true, true, false, true, true, new System.Drawing.Size( 88, 24 ), WizardWorks.enumSpacingStyle.Right, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false );
			this.finishPage.Controls.Add( this.label2 );
			this.finishPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.finishPage.Location = new System.Drawing.Point( 0, 0 );
			this.finishPage.Name = "finishPage";
			this.finishPage.OverrideButtonState = false;
			this.finishPage.PageHeading = "Calibration complete.";
			this.finishPage.PageType = WizardWorks.enumPageType.Closing;
			this.finishPage.Size = new System.Drawing.Size( 512, 613 );
			this.finishPage.SuppressValidation = false;
			this.finishPage.TabIndex = 12;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.label2.Location = new System.Drawing.Point( 52, 114 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 384, 112 );
			this.label2.TabIndex = 0;
			this.label2.Text = "You have successfully calibrated the scale. Press \'Finish\' to commit the calibrat" +
				"ion values, or \'Cancel\' to restore the previous calibration values.";
			// 
			// CornerCalibrationWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 512, 613 );
			this.ControlBox = false;
			this.Controls.Add( this.wizardWorksControl1 );
			this.Name = "CornerCalibrationWizard";
			this.Text = "Corner Match Scale Calibration";
			this.wizardWorksControl1.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.uxStatus ) ).EndInit();
			this.calibrationTypePage.ResumeLayout( false );
			this.testWeightPage.ResumeLayout( false );
			this.testWeightPage.PerformLayout();
			this.calibrateZeroPage.ResumeLayout( false );
			this.calibrateCornerPage.ResumeLayout( false );
			this.calibrateSpanPage.ResumeLayout( false );
			this.calibrateLinearPage.ResumeLayout( false );
			this.calibrateRezeroPage.ResumeLayout( false );
			this.finishPage.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Clears the indicator's linear points, then captures zero for this scale. The outcome
		/// decides whether the zero page will let Next through.
		/// </summary>
		private void uxCalibrateZero_Click(object sender, System.EventArgs e)
		{
			
			// Start Transmission
			SetStatusMessage("Calibrating Zero...");
			
			// Clear any previous linear cal points.
			ClearLinearPoints();

			bool cmdSuccessful;
			string indicatorCommand;

			//Execute PC Calibration Zero Command
			indicatorCommand = string.Format("SC{0}.CAL0\r", m_scaleNumber+1);
			// For scale index 0 this sends SC1.CAL0. The earlier WLIN.C0 result does not influence
			// this status or the flag.
			cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
			
			// Update Status Label
			if(cmdSuccessful)
			{
				SetStatusMessage("Zero Calibration Complete.");
			}
			else
			{
				SetStatusMessage("Calibration Error.");
			}

			// Prepopulate the zero point for the linear point step.
			linearCalPointControl1.PreviousStepWeight = 0;

			// A failed attempt clears the flag, so an earlier success does not carry Next past a
			// later failed zero.
			m_hasCalibratedZero = cmdSuccessful;
		}

		/// <summary>
		/// Sends the stored test weight as WVAL, then captures span with CALSPAN. Only the status
		/// text reflects the result; no flag gates the span page.
		/// </summary>
		private void uxCalibrateSpan_Click(object sender, System.EventArgs e)
		{
			SetStatusMessage("Calibrating Span...");

			bool cmdSuccessful;
			string indicatorCommand;

			indicatorCommand=string.Format("SC{0}.WVAL={1}\r", m_scaleNumber+1, m_testWeightAmount.ToString(System.Globalization.CultureInfo.InvariantCulture)); 
			cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

			indicatorCommand=string.Format("SC{0}.CALSPAN\r", m_scaleNumber+1); 
			// The && means CALSPAN is only sent after the indicator accepted WVAL. A failed WVAL
			// goes straight to the error status.
			cmdSuccessful = cmdSuccessful && m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

			// Update Status Label
			if (cmdSuccessful)
			{
				SetStatusMessage("Span Calibration Complete.");
			}
			else
			{
				SetStatusMessage("Calibration Error.");
			}


		}

		/// <summary>
		/// Sends WLIN.C0 for this scale. The result stays local, so a failure here changes neither
		/// the zero result nor any flag.
		/// </summary>
		private void ClearLinearPoints()
		{
			bool cmdSuccessful;
			string indicatorCommand;

			indicatorCommand=string.Format("SC{0}.WLIN.C0\r", m_scaleNumber+1); 
			cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8); 
		}

		/// <summary>
		/// All progress and error text goes to the single status bar panel, and every message
		/// replaces the previous one.
		/// </summary>
		private void SetStatusMessage(string message)
		{
			uxStatus.Text = message;
		}

		/// <summary>
		/// Reads the snapshot that Cancel restores. The guard flag makes it run once per wizard, so
		/// going back to the first page does not overwrite the original values with partly
		/// calibrated ones.
		/// </summary>
		private void GetCurrentCalibration()
		{
			int i;

			if (!m_gotCurrentCalibration)
			{
				// Each read below is a separate indicator round trip, 30 reads per call, and any
				// read that fails leaves its field as an empty string.
				SetStatusMessage("Getting Current Calibration...");

				// Get all the required values in case the user cancels
				m_oldLinearCalData = new LinearCalData();
				m_oldCalData = new CalibrationData();
				m_oldLoadcellData = new LoadcellData();

				// Scale properties;
				m_oldCalData.ZeroCounts = GetParameterValue(BuildCommandHeader()+"CD");
				m_oldCalData.SpanCounts = GetParameterValue(BuildCommandHeader()+"CW");
				m_oldCalData.WeightValue = GetParameterValue(BuildCommandHeader()+"WVAL");
				m_oldCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader()+"CALMULT");
				m_oldCalData.TemporaryZero = GetParameterValue(BuildCommandHeader()+"T.CD");

				// Linear scale properties
				m_oldLinearCalData.Counts[0] = GetParameterValue(BuildCommandHeader()+"WLIN.W1");
				m_oldLinearCalData.Counts[1] = GetParameterValue(BuildCommandHeader()+"WLIN.W2");
				m_oldLinearCalData.Counts[2] = GetParameterValue(BuildCommandHeader()+"WLIN.W3");
				m_oldLinearCalData.Counts[3] = GetParameterValue(BuildCommandHeader()+"WLIN.W4");
				m_oldLinearCalData.Counts[4] = GetParameterValue(BuildCommandHeader()+"WLIN.W5");

				m_oldLinearCalData.Weight[0] = GetParameterValue(BuildCommandHeader()+"WLIN.V1");
				m_oldLinearCalData.Weight[1] = GetParameterValue(BuildCommandHeader()+"WLIN.V2");
				m_oldLinearCalData.Weight[2] = GetParameterValue(BuildCommandHeader()+"WLIN.V3");
				m_oldLinearCalData.Weight[3] = GetParameterValue(BuildCommandHeader()+"WLIN.V4");
				m_oldLinearCalData.Weight[4] = GetParameterValue(BuildCommandHeader()+"WLIN.V5");

				// Loadcell normalization properties.
				for (i=0;i<=(16-1);i++) 
				{
					// Load cell parameters carry no scale prefix. All sixteen are read regardless
					// of how many cells this scale uses, from LC1.TRIM through LC16.ZERO.
					m_oldLoadcellData.Trim[i] = GetParameterValue("LC"+(i+1).ToString()+".TRIM");
					m_oldLoadcellData.Zero[i] = GetParameterValue("LC"+(i+1).ToString()+".ZERO");
				}

				SetStatusMessage("");
				m_gotCurrentCalibration = true;
			}

		}

		/// <summary>
		/// Reads the same parameter set as GetCurrentCalibration, but into fresh m_new objects each
		/// time it is called. Finish calls it just before WriteScaleSettings, so the copied values
		/// are whatever the indicator holds at that moment.
		/// </summary>
		private void GetNewCalibration()
		{
				int i;
				SetStatusMessage("Getting New Calibration...");

				// Get all the required values because we will need to "fill in the blanks"
				// if the user only did a partial calibration.
				m_newLinearCalData = new LinearCalData();
				m_newCalData = new CalibrationData();
				m_newLoadcellData = new LoadcellData();

				// Scale properties;
				m_newCalData.ZeroCounts = GetParameterValue(BuildCommandHeader()+"CD");
				m_newCalData.SpanCounts = GetParameterValue(BuildCommandHeader()+"CW");
				m_newCalData.WeightValue = GetParameterValue(BuildCommandHeader()+"WVAL");
				m_newCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader()+"CALMULT");
				m_newCalData.TemporaryZero = GetParameterValue(BuildCommandHeader()+"T.CD");

				// Linear scale properties
				m_newLinearCalData.Counts[0] = GetParameterValue(BuildCommandHeader()+"WLIN.W1");
				m_newLinearCalData.Counts[1] = GetParameterValue(BuildCommandHeader()+"WLIN.W2");
				m_newLinearCalData.Counts[2] = GetParameterValue(BuildCommandHeader()+"WLIN.W3");
				m_newLinearCalData.Counts[3] = GetParameterValue(BuildCommandHeader()+"WLIN.W4");
				m_newLinearCalData.Counts[4] = GetParameterValue(BuildCommandHeader()+"WLIN.W5");

				m_newLinearCalData.Weight[0] = GetParameterValue(BuildCommandHeader()+"WLIN.V1");
				m_newLinearCalData.Weight[1] = GetParameterValue(BuildCommandHeader()+"WLIN.V2");
				m_newLinearCalData.Weight[2] = GetParameterValue(BuildCommandHeader()+"WLIN.V3");
				m_newLinearCalData.Weight[3] = GetParameterValue(BuildCommandHeader()+"WLIN.V4");
				m_newLinearCalData.Weight[4] = GetParameterValue(BuildCommandHeader()+"WLIN.V5");

				// Loadcell normalization properties.
				for (i=0;i<=(16-1);i++) 
				{
					m_newLoadcellData.Trim[i] = GetParameterValue("LC"+(i+1).ToString()+".TRIM");
					m_newLoadcellData.Zero[i] = GetParameterValue("LC"+(i+1).ToString()+".ZERO");
				}

				SetStatusMessage("");

		}

		/// <summary>
		/// Called only from Cancel, and only after the snapshot was read. CALMULT and T.CD are read
		/// into the snapshot but are not among the values sent back here.
		/// </summary>
		private void RestoreOldCalibration()
		{
			// Writes back the weight value, zero counts, span counts, the five linear count and
			// weight pairs and the load cell trim and zero values, in that order. The first failed send throws, so every later value is
			// left as it stands on the indicator. A value that could not be read is held as an
			// empty string and is sent that way.
			SetStatusMessage("Restoring Old Calibration Data...");
			// Restore all the old values
			try
			{
				// Scale properties;
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WVAL="+m_oldCalData.WeightValue, 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"CD="+m_oldCalData.ZeroCounts, 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"CW="+m_oldCalData.SpanCounts, 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}

				// Linear  properties
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W1="+m_oldLinearCalData.Counts[0], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W2="+m_oldLinearCalData.Counts[1], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W3="+m_oldLinearCalData.Counts[2], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W4="+m_oldLinearCalData.Counts[3], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W5="+m_oldLinearCalData.Counts[4], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}

				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V1="+m_oldLinearCalData.Weight[0], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V2="+m_oldLinearCalData.Weight[1], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V3="+m_oldLinearCalData.Weight[2], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V4="+m_oldLinearCalData.Weight[3], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V5="+m_oldLinearCalData.Weight[4], 0, 10000, 5, System.Text.Encoding.UTF8))
				{
					throw new Exception();
				}

				// Loadcell normalization properties.
				for (int i=0;i<=(16-1);i++) 
				{
					if (!m_IndicatorComm.SendCommand("LC"+(i+1).ToString()+".TRIM="+m_oldLoadcellData.Trim[i], 0, 10000, 5, System.Text.Encoding.UTF8))
					{
						throw new Exception();
					}
					if (!m_IndicatorComm.SendCommand("LC"+(i+1).ToString()+".ZERO="+m_oldLoadcellData.Zero[i], 0, 10000, 5, System.Text.Encoding.UTF8))
					{
						throw new Exception();
					}
				}
			}
			catch
			{
				// Any failed send ends up here and shows one message; the status text is cleared
				// afterwards in both outcomes.
				MessageBox.Show("Unable to restore the old calibration values.");
			}

			SetStatusMessage("");
		}
	
		/// <summary>
		/// Get the parameter value for the current screen and number.
		/// </summary>
		/// <param name="command">Command to be executed.</param>
		/// <returns>The value received form the indicator.</returns>
		protected string GetParameterValue(string command)
		{
			// An empty string is the result for any reply that fails IsValidResponse, so callers
			// treat empty as "could not read".
			string returnString = "";
			string temp = m_IndicatorComm.GetData(command, 0, false, true, System.Text.Encoding.UTF8).Trim();
			// Remove header (received data format is command=value)
			int index = temp.IndexOf("=");
			// Example: a reply of "SC1.CD=123" keeps "123". A reply with no '=' is kept whole and
			// then checked as it stands.
			if (index != -1) 
			{
				temp = temp.Substring(index+1);
			}
			// If it is a good resonse (did not time-out, error, etc.)
			if (IsValidResponse(temp))
			{
				returnString = temp;
			}
			return returnString;
		}
		protected bool IsValidResponse(string IndicatorResponse)
		{
			// Rejects empty replies and replies starting with "??". For example, "" and "??5" fail
			// while "0" passes.
			return (IndicatorResponse.Length > 0 && !IndicatorResponse.StartsWith("??"));
		}
		/// <summary>
		/// Build the command header from the scalenumber.
		/// </summary>
		/// <returns></returns>
        private string BuildCommandHeader()
        {
            // Scale index 2 gives "SC3.". Commands built from this header carry no trailing
            // carriage return, unlike the string.Format commands in the click handlers.
            return "SC" + (m_scaleNumber + 1).ToString() + ".";
        }

		/// <summary>
		/// Public events with their own delegate types, raised through OnMeasurePress and
		/// OnCornerMeasurePress. The wizard's own handlers listen to the child controls' events
		/// instead.
		/// </summary>
		public event MeasurePressEventHandler MeasurePress;
		public event MeasurePressEventHandler CornerMeasurePress;

		protected virtual void OnMeasurePress(EventArgs e)
		{
			if (MeasurePress != null) MeasurePress(this, e);
		}

		protected virtual void OnCornerMeasurePress(EventArgs e)
		{
			if (CornerMeasurePress != null) CornerMeasurePress(this, e);
		}

		
		public delegate void MeasurePressEventHandler(object sender, EventArgs args);

		public delegate void CornerMeasurePressEventHandler(object sender, EventArgs args);
		/// <summary>
		/// Handles the Measure button of any of the five linear point controls. It disables the
		/// button during the exchange, sends the point, and passes the point's weight on as the
		/// next control's previous step.
		/// </summary>
		private void linearCalPointControl_MeasurePress(object sender, System.EventArgs e)
		{
			SetStatusMessage("Transmitting");

			bool cmdSuccessful;
			string indicatorCommand;
			LinearCalPointControl calPointControl = sender as LinearCalPointControl;
			
			if (calPointControl != null)
			{
				calPointControl.EnableMeasure = false;
				
				// Each branch matches one control by reference: point n sends WLIN.Vn with its
				// weight and then WLIN.Cn. For example, a weight of 250 on control 2 of scale
				// index 0 sends SC1.WLIN.V2=250 followed by SC1.WLIN.C2.
				if (calPointControl == this.linearCalPointControl1)
				{
					// The weight is sent with a point, whatever the current culture.
					indicatorCommand = string.Format("SC{0}.WLIN.V1={1}\r", m_scaleNumber+1, calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
					cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
						

					indicatorCommand = string.Format("SC{0}.WLIN.C1\r", m_scaleNumber+1); 
					cmdSuccessful = cmdSuccessful && m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8); 

					calPointControl.Status = cmdSuccessful ? "Success" : "Error";

					// The button comes back only after a failure, so a point can be retried but is
					// not resent after it succeeded.
					calPointControl.EnableMeasure = !cmdSuccessful;
					// Prepopulate the previous point for the next step.
					linearCalPointControl2.PreviousStepWeight = calPointControl.Weight;
				}

				if (calPointControl == this.linearCalPointControl2)
				{
					indicatorCommand = string.Format("SC{0}.WLIN.V2={1}\r", m_scaleNumber+1, calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
					cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
		
					indicatorCommand = string.Format("SC{0}.WLIN.C2\r", m_scaleNumber+1); 
					cmdSuccessful = cmdSuccessful && m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

					calPointControl.Status = cmdSuccessful ? "Success" : "Error";

					calPointControl.EnableMeasure = !cmdSuccessful;
					// Prepopulate the previous point for the next step.
					linearCalPointControl3.PreviousStepWeight = calPointControl.Weight;
				}

				if (calPointControl == this.linearCalPointControl3)
				{
					indicatorCommand = string.Format("SC{0}.WLIN.V3={1}\r", m_scaleNumber+1, calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
					cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
					
					indicatorCommand = string.Format("SC{0}.WLIN.C3\r", m_scaleNumber+1); 
					cmdSuccessful = cmdSuccessful && m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

					calPointControl.Status = cmdSuccessful ? "Success" : "Error";

					calPointControl.EnableMeasure = !cmdSuccessful;
					// Prepopulate the previous point for the next step.
					linearCalPointControl4.PreviousStepWeight = calPointControl.Weight;
				}

				if (calPointControl == this.linearCalPointControl4)
				{
					indicatorCommand = string.Format("SC{0}.WLIN.V4={1}\r", m_scaleNumber+1, calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
					cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

					indicatorCommand = string.Format("SC{0}.WLIN.C4\r", m_scaleNumber+1); 
					cmdSuccessful = cmdSuccessful && m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

					calPointControl.Status = cmdSuccessful ? "Success" : "Error";

					calPointControl.EnableMeasure = !cmdSuccessful;
					// Prepopulate the previous point for the next step.
					linearCalPointControl5.PreviousStepWeight = calPointControl.Weight;
				}

				if (calPointControl == this.linearCalPointControl5)
				{
					indicatorCommand = string.Format("SC{0}.WLIN.V5={1}\r", m_scaleNumber+1, calPointControl.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
					cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

					indicatorCommand = string.Format("SC{0}.WLIN.C5\r", m_scaleNumber+1); 
					cmdSuccessful = cmdSuccessful && m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

					calPointControl.Status = cmdSuccessful ? "Success" : "Error";

					calPointControl.EnableMeasure = !cmdSuccessful;
				}


				
			}

			SetStatusMessage("");
	
		}

		#region Calibration Navigation Methods
		/// <summary>
		/// Replaces the default forward step on four pages. The corner and span pages branch on
		/// certified weight, linear points and chains or hooks; the linear page branches on chains
		/// or hooks; the test weight page branches on span only.
		/// </summary>
		private void wizardWorksControl1_NextButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// If this is the Calibrate Corner page, need to check for dependent behavior.
			if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_CORNER_PAGE)
			{
				// If not using certified test weight then go to span calibrate page
				if (!uxCertifiedTestWeight.Checked)
				{
					wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
					// Without a certified weight, the span has to be taken on the span page.
					// CancelAction is set alongside every NavigateTo here so that only the
					// explicit jump takes effect.
					e.CancelAction = true;
				}
				else // Using certified test weight, cal points either linear calibration or finish
				
					// If doing linear calibration, move to that page
					if (uxLinearCalibration.Checked)
					{
						wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
						if (linearCalPointControl1.CanFocus)
							linearCalPointControl1.Focus();
						e.CancelAction = true;
					}
					else if (uxChainsOrHooks.Checked)
					{
						wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
						// Cleared on the way in so the rezero page's validation waits for a new
						// REZERO.
						m_hasRezeroed = false;
						e.CancelAction = true;
					}
					else
					{
						wizardWorksControl1.NavigateTo(FINISH_PAGE);
						e.CancelAction = true;
					}
				
			}

			// If not, and this is the Calibrate Span page, need to check for dependent behavior.
			else if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE)
			{
					// If doing linear calibration, move to that page
					if (uxLinearCalibration.Checked)
					{
						wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
						if (linearCalPointControl1.CanFocus)
							linearCalPointControl1.Focus();
						e.CancelAction = true;
					}
					else if (uxChainsOrHooks.Checked)
					{
						wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
						m_hasRezeroed = false;
						e.CancelAction = true;
					}
					else
					{
						wizardWorksControl1.NavigateTo(FINISH_PAGE);
						e.CancelAction = true;
					}
				
			}

			// If doing linear calibration, and this is the linear calibration page
			// go to next page
			else if (wizardWorksControl1.CurrentPageIndex == LINEAR_POINTS_PAGE)
			{
				if (uxChainsOrHooks.Checked)
				{
					// NextPage from the linear page (index 5) lands on the rezero page (index 6).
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

			// Span only calibration skips the zero and corner pages
			else if (wizardWorksControl1.CurrentPageIndex == CALIBRATION_WEIGHT_PAGE)
			{
				// Span only goes from the test weight page straight to the span page, skipping the
				// zero and corner pages. Other types fall through to the default Next into the
				// zero page.
				if( uxSpanOnlyCalibration.Checked )
				{
					wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
					e.CancelAction = true;
				}
			}
		}

		/// <summary>
		/// Reverses the jumps made by the Next handler, so Back returns to the page the user
		/// actually came from. Pages not handled here use the control's default back step.
		/// </summary>
		private void wizardWorksControl1_BackButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// If this is the finish page, need to check for dependent behavior.
			if (wizardWorksControl1.CurrentPageIndex == FINISH_PAGE)
			{
				// If chains or hooks were used go to re-zero page
				if (uxChainsOrHooks.Checked)
				{
					wizardWorksControl1.NavigateTo(RE_ZERO_PAGE);
					e.CancelAction = true;
				}
				else  // Chains or hooks were not used.
				{
					if (uxLinearCalibration.Checked)
					{
						wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
						e.CancelAction = true;
					}
					else 
					{
						// With a certified weight and neither chains nor linear points, Finish was
						// reached from the corner page, and no jump is set here.
						if (!uxCertifiedTestWeight.Checked)
						{
							wizardWorksControl1.NavigateTo(CALIBRATE_SPAN_PAGE);
							e.CancelAction = true;
						}
					}
				}
			}
			else
			{
				// If this is the rezero page, need to check for dependent behavior.
				if (wizardWorksControl1.CurrentPageIndex == RE_ZERO_PAGE)
				{
					// If doing a linear calibration page, we need to go back to that page.
					if (uxLinearCalibration.Checked)
					{
						wizardWorksControl1.NavigateTo(LINEAR_POINTS_PAGE);
						e.CancelAction = true;
					}
					else  // Standard calibration with certified test weight
					{
						// Without linear points, this branch always returns to the corner page.
						wizardWorksControl1.NavigateTo(CALIBRATE_CORNER_PAGE);
						e.CancelAction = true;
					}
				}
				else
				{
					// Span only calibration goes back to the test weight page
					if (wizardWorksControl1.CurrentPageIndex == CALIBRATE_SPAN_PAGE )
					{
						if( uxSpanOnlyCalibration.Checked)
						{
							// Mirrors the forward skip: span only came to this page from the test
							// weight page.
							wizardWorksControl1.NavigateTo(CALIBRATION_WEIGHT_PAGE);
							e.CancelAction = true;
						}
					}
				}
			}
		}

		#endregion Calibration Navigation Methods


		/// <summary>
		/// Accepts text of 1 to 8 characters that parses to a positive number, and stores it in
		/// m_testWeightAmount. Any other input keeps the wizard on this page with a prompt in the
		/// status bar.
		/// </summary>
		private void testWeightPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Validate the weight is the amount the user entered or deny moving to the next page.
			// Validate and store the test wright amount.
			if (uxTestWeight.Text.Length > 0 && uxTestWeight.Text.Length < 9)
			{
				float result = 0;
				try
				{
					// Parsed with the current culture, matching the text the constructor prefilled
					// with ToString. For example, "250" gives 250, while "0" and "-5" are refused
					// below.
					result = float.Parse(uxTestWeight.Text,
						System.Globalization.NumberStyles.Float, 
						System.Globalization.CultureInfo.CurrentCulture);
					if (result <= 0)
					{
						e.CancelAction = true;
						SetStatusMessage("Enter A Valid Test Weight Amount");
					}
					else
					{
						m_testWeightAmount = result;
						e.CancelAction = false;
						SetStatusMessage("");
					}
				}
				catch // Will fail the conversion to float.
				{
					e.CancelAction = true;
					SetStatusMessage("Enter A Valid Test Weight Amount");
				}
			}
			else // Empty
			{
				e.CancelAction = true;	// Always Cancel
				SetStatusMessage("Enter A Valid Test Weight Amount");
			}
		
		}

		/// <summary>
		/// Ties Next on the zero page to the flag set by Calibrate Zero or Use Last Zero.
		/// </summary>
		private void calibrateZeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Don't let the user continue until the zero is calibrated.
			e.CancelAction = m_hasCalibratedZero ? false : true;
		}

		/// <summary>
		/// Sends REZERO for this scale, and the result alone sets the flag that the rezero page's
		/// validation checks.
		/// </summary>
		private void uxCalibrateRezero_Click(object sender, System.EventArgs e)
		{
			// Transmit all the data.
			SetStatusMessage("Re-Zeroing...");
			
			bool cmdSuccessful;
			string indicatorCommand;

			indicatorCommand=string.Format("SC{0}.REZERO\r", m_scaleNumber+1); 
			cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
			
			// Then
			if (cmdSuccessful)
			{
				SetStatusMessage("Rezero Calibration Complete");
			}
			else
			{
				SetStatusMessage("Rezero Calibration Error");
			}

			// update calibration flag
			m_hasRezeroed = cmdSuccessful;
			
		}

		/// <summary>
		/// Ties Next on the rezero page to the last REZERO result.
		/// </summary>
		private void calibrateRezeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
		
			// Don't let the user continue until the rezero is calibrated.
			e.CancelAction = m_hasRezeroed ? false : true;
		}

		/// <summary>
		/// Takes the snapshot when the user leaves the first page, before any calibration command
		/// has been sent.
		/// </summary>
		private void calibrationTypePage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
		{
		
			if (!m_gotCurrentCalibration)
				GetCurrentCalibration();
		}

		/// <summary>
		/// Asks for confirmation. Yes restores the snapshot if one was taken; No sets CancelAction
		/// so the cancel does not go ahead.
		/// </summary>
		private void wizardWorksControl1_CancelButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// Get confirmation from the user.
			if (MessageBox.Show("Are you sure you want to cancel this wizard?", 
				"Cancel Calibration?", MessageBoxButtons.YesNo,
				MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				// Yes, restore the old calibration data if it was read.
				if (m_gotCurrentCalibration)
					RestoreOldCalibration();
			}
			else
			{
				e.CancelAction = true;
			}	
		}

		/// <summary>
		/// Sends LASTZERO in place of a new zero capture. Its result sets the same flag as
		/// Calibrate Zero, so either one satisfies the zero page.
		/// </summary>
		private void uxUseLastZero_Click(object sender, System.EventArgs e)
		{
			// Start Transmission
			SetStatusMessage("Transmitting");

			bool cmdSuccessful;
			string indicatorCommand;

			indicatorCommand=string.Format("SC{0}.LASTZERO\r", m_scaleNumber+1); 
			cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
			
			// Update Status Label
			if (cmdSuccessful)
			{
				SetStatusMessage("Last Zero Complete");
			}
			else
			{
				SetStatusMessage("Last Zero Calibration Error");
			}

			m_hasCalibratedZero = cmdSuccessful;
		}

		/// <summary>
		/// Handles the Measure button of any corner control. It disables the button, sends that
		/// corner's step, and on success unlocks the next enabled corner and counts the success.
		/// When the count reaches the number of assigned cells, it sends NORM.
		/// </summary>
		private void cornerCalibrationControl_CornerMeasurePress(object sender, System.EventArgs e)
		{
			string indicatorMessage;
			bool cmdSuccessful;

			// The event is sent by a corner control.
			CornerCalibrationControl controlSendingEvent = sender as CornerCalibrationControl;

			if (controlSendingEvent != null)
			{
				
				// First disable the measure button of this control.
				controlSendingEvent.EnableCornerMeasure = false;

				if (controlSendingEvent == cornerCalibrationControl1)
				{
					// Only the first corner sends the test weight first. The later corners rely on
					// the WVAL value already set on the indicator.
					SetStatusMessage("Sending Test Weight Value.");
					string indicatorCommand=string.Format("SC{0}.WVAL={1}\r", m_scaleNumber+1, m_testWeightAmount.ToString(System.Globalization.CultureInfo.InvariantCulture)); 
					cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

					if (cmdSuccessful)
					{
						// Transmitted test weight successfully.
						// Now do the normalization step.

						m_calStep = 1;
						// Example: with scale index 0 this sends SC1.CAL1, and a "Success" status
						// disables the button for good.
						cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

						controlSendingEvent.Status = indicatorMessage;
						controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;

						if (cmdSuccessful)
						{
							// Enable the next
							if (this.cornerCalibrationControl2.Enabled)
								this.cornerCalibrationControl2.EnableCornerMeasure = true;
							// Counted only on success, so a failed corner can be measured again
							// without being counted twice.
							m_cornersCalibrated ++ ;
						}
	
					}
					else
					{
						// Failed to set test weight.
						SetStatusMessage("Calibration Error While Setting Test Weight Value.");
						controlSendingEvent.EnableCornerMeasure = true;
					}

				}
				
				if (controlSendingEvent == cornerCalibrationControl2)
				{
					m_calStep = 2;
					cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

					controlSendingEvent.Status = indicatorMessage;
					controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;
	
					// Enable the next
					if (cmdSuccessful)
					{
						if (this.cornerCalibrationControl3.Enabled)
							this.cornerCalibrationControl3.EnableCornerMeasure = true;
						m_cornersCalibrated ++ ;
					}
				}
				if (controlSendingEvent == cornerCalibrationControl3)
				{
					m_calStep = 3;
					cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

					controlSendingEvent.Status = indicatorMessage;
					controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;
	
 					// Enable the next
					if (cmdSuccessful)
					{
						if (this.cornerCalibrationControl4.Enabled)
							this.cornerCalibrationControl4.EnableCornerMeasure = true;
						m_cornersCalibrated ++ ;
					}
				}
				if (controlSendingEvent == cornerCalibrationControl4)
				{
					m_calStep = 4;
					cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

					controlSendingEvent.Status = indicatorMessage;
					controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;
	
					// Enable the next
					if (cmdSuccessful)
					{
						if (this.cornerCalibrationControl5.Enabled)
							this.cornerCalibrationControl5.EnableCornerMeasure = true;
						m_cornersCalibrated ++ ;
					}
				}
				if (controlSendingEvent == cornerCalibrationControl5)
				{
					m_calStep = 5;
					cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

					controlSendingEvent.Status = indicatorMessage;
					controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;
	
					// Enable the next
					if (cmdSuccessful)
					{
						if (this.cornerCalibrationControl6.Enabled)
							this.cornerCalibrationControl6.EnableCornerMeasure = true;
						m_cornersCalibrated ++ ;
					}
				}

				if (controlSendingEvent == cornerCalibrationControl6)
				{
					m_calStep = 6;
					cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

					controlSendingEvent.Status = indicatorMessage;
					controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;
	
					// Enable the next
					if (cmdSuccessful)
					{
						if (this.cornerCalibrationControl7.Enabled)
							this.cornerCalibrationControl7.EnableCornerMeasure = true;
						m_cornersCalibrated ++ ;
					}
				}
				if (controlSendingEvent == cornerCalibrationControl7)
				{
					m_calStep = 7;
					cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

					controlSendingEvent.Status = indicatorMessage;
					controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;
	
					// Enable the next
					if (cmdSuccessful)
					{
						if (this.cornerCalibrationControl8.Enabled)
							this.cornerCalibrationControl8.EnableCornerMeasure = true;
						m_cornersCalibrated ++ ;
					}
				}
				if (controlSendingEvent == cornerCalibrationControl8)
				{
					m_calStep = 8;
					cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

					controlSendingEvent.Status = indicatorMessage;
					controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;
	
					if (cmdSuccessful)
					{
						if (this.cornerCalibrationControl9.Enabled)
							this.cornerCalibrationControl9.EnableCornerMeasure = true;
						m_cornersCalibrated ++ ;
					}
				}

				// Controls 1 to 8 sit at indexes 0 to 7 and are handled above. Indexes 8 and up
				// take this generic path with step index + 1, so control 12 at index 11 sends
				// CAL12.
				int cornerIndex = m_cornerMatchControls.IndexOf(controlSendingEvent);
				if (cornerIndex >= 8)
				{
					m_calStep = cornerIndex + 1;
					cmdSuccessful = DoCornerCalibrationStep(out indicatorMessage, m_calStep);

					controlSendingEvent.Status = indicatorMessage;
					controlSendingEvent.EnableCornerMeasure = !cmdSuccessful;

					// Enable the next
					if (cmdSuccessful)
					{
						// Index 15 (control 16) has no successor, so the bounds check stops at the
						// end of the list.
						if (cornerIndex + 1 < m_cornerMatchControls.Count && ((CornerCalibrationControl)m_cornerMatchControls[cornerIndex + 1]).Enabled)
							((CornerCalibrationControl)m_cornerMatchControls[cornerIndex + 1]).EnableCornerMeasure = true;
						m_cornersCalibrated ++ ;
					}
				}

				////////////////////////////////////////
				// Once all corners have been calibrated do some clean up.
				if (m_cornersCalibrated == m_numberOfCornersToCalibrate)
				{
					// Set NORM Flag when all corners are calibrate
					indicatorMessage = string.Format("SC{0}.NORM\r", m_scaleNumber+1);
					// Sent in the click that brings the count up to the total, for example the
					// fourth success with four cells. After that every corner button is disabled,
					// so a failed NORM is not retried here and the status text asks the user to
					// cancel.
					cmdSuccessful = m_IndicatorComm.SendCommand(indicatorMessage, 0, 10000, 5, System.Text.Encoding.UTF8);

					if (cmdSuccessful)
					{
						SetStatusMessage("Normalization Successful");
						// Reloads each enabled control's load cell object from the indicator after
						// normalization.
						DisplayAllNormalizations();
					}
					else
					{
						SetStatusMessage("Normalization Failed. Cancel And Restart The Calibration Process");
					}
				}

				
			}
		}

		/// <summary>
		/// Sends CAL followed by the step number, for example SC1.CAL3 for the third corner of
		/// scale index 0. Step 0 is the zero calibration, so corners use 1 to 16. The message it
		/// returns becomes the control's status text.
		/// </summary>
		private bool DoCornerCalibrationStep(out string message, int stepNumber)
		{
			string indicatorCommand=string.Format("SC{0}.CAL{1}\r", m_scaleNumber+1, stepNumber); 

			bool cmdSuccessful = m_IndicatorComm.SendCommand(indicatorCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

			if (cmdSuccessful)
			{
				message = "Success";
			
				return cmdSuccessful;
			}
			else
			{
				message = "Failure";
			
				return cmdSuccessful;
			}
		}


		/// <summary>
		/// Only the cell object is reloaded from the indicator; the control itself is not touched
		/// here.
		/// </summary>
		private void DisplayNormalization(Loadcell cellOne)
		{
			cellOne.GetFromIndicator(m_IndicatorComm);
		}


		/// <summary>
		/// Walks the page's child controls rather than m_cornerMatchControls. Disabled controls,
		/// which have no assigned cell, are skipped.
		/// </summary>
		private void DisplayAllNormalizations()
		{
			foreach (Control control in this.calibrateCornerPage.Controls)
			{
				CornerCalibrationControl cornerCalControl = control as CornerCalibrationControl;
				if (cornerCalControl != null)
					if (cornerCalControl.Enabled)
						DisplayNormalization(cornerCalControl.CellOne);
			}
		}

		/// <summary>
		/// Re-evaluated on every entry, since the calibration type can change after going back to
		/// the first page.
		/// </summary>
		private void testWeightPage_PageEnter(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Certified test weight does not apply to span only calibration.
			if (uxSpanOnlyCalibration.Checked)
			{
				uxCertifiedTestWeight.Enabled = false;
			}
			else
			{
				uxCertifiedTestWeight.Enabled = true;
			}



		}

		private void WriteScaleSettings()
		{
            // A value whose read failed (an empty string) is skipped and keeps its old value. The
            // linear values and counts are copied as strings without parsing.
            if (m_newCalData.WeightValue.Length > 0)
                m_scaleData[m_scaleNumber].WeightValue = double.Parse(m_newCalData.WeightValue, System.Globalization.CultureInfo.InvariantCulture);
			// ZeroCounts and SpanCounts are parsed as int with the current culture. A reply that
			// is not a whole number throws here, whereas WeightValue is parsed with the invariant
			// culture.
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
		/// Reads the indicator's final values and copies them into the shared scale data. It then
		/// sets DialogResult to OK, which is what the caller sees; nothing is restored on this
		/// path.
		/// </summary>
		private void wizardWorksControl1_FinishButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			GetNewCalibration();
			WriteScaleSettings();
			DialogResult = DialogResult.OK;

		}

		// Scale calibration values as read from the indicator.
		private class CalibrationData
		{
			/// <summary>
			/// An empty string marks a value that was never read or whose read failed, and
			/// WriteScaleSettings skips such values.
			/// </summary>
			public string ZeroCounts = "";
			public string WeightValue = "";
			public string SpanCounts = "";
			public string CalibrationMultiplier = "";
			public string TemporaryZero = "";

			public CalibrationData()
			{
			}
		}

		// Linear calibration points as read from the indicator.
		private class LinearCalData
		{
			/// <summary>
			/// Five slots for linear points 1 to 5, where index 0 holds WLIN.W1 and WLIN.V1.
			/// </summary>
			public string[] Counts = new string[] { "", "", "", "", "" };
			public string[] Weight = new string[] { "", "", "", "", "" };

			public LinearCalData()
			{
			}
		}

		// Load cell normalization values as read from the indicator.
		private class LoadcellData
		{
			/// <summary>
			/// Sixteen slots for load cells LC1 to LC16, filled for all cells whatever the scale's
			/// assignment.
			/// </summary>
			public string[] Trim = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
			public string[] Zero = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

			public LoadcellData()
			{
			}
		}
	}
}
