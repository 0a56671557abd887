/*
 * Runs a four-page wizard that calibrates one scale of a weighing indicator through IIndicatorComm
 * and then copies the resulting values into the shared ScaleDataCollection. Leaving the
 * test-weight page reads a snapshot of the indicator's current calibration, and this happens once
 * per wizard instance. The zero page clears the linear points and sends a zero command. The span
 * page sends the test weight, a span command and a zero command in that order. Finish reads the
 * calibration back and stores it in the scale data, while a confirmed Cancel writes the snapshot
 * back to the indicator. Flags set by the button handlers decide whether each page's validation
 * lets the user move on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    /// <summary>
    /// Every indicator command built here addresses the scale with the one-based prefix "SC{n}.",
    /// where n is m_scaleNumber plus one. The only exceptions are the load cell commands, which use
    /// "LC1" to "LC16" with no scale prefix.
    /// </summary>
    public class TempZeroCalibrationWizard : System.Windows.Forms.Form
    {
        #region Private Classes
        /// <summary>
        /// Keeps each value as the raw text the indicator returned. An empty string means the read
        /// got no valid reply, because GetParameterValue returns "" in that case.
        /// </summary>
        private class CalibrationData
        {
            public string ZeroCounts="";
            public string WeightValue="";
            public string SpanCounts="";
            public string CalibrationMultiplier="";
            public string TemporaryZero="";
        }

        /// <summary>
        /// Holds five linear points. Index 0 maps to WLIN.W1 and WLIN.V1, and index 4 maps to
        /// WLIN.W5 and WLIN.V5.
        /// </summary>
        private class LinearCalData
        {
            public string[] Counts = new string[] {"", "", "", "", ""};
            public string[] Weight = new string[] {"", "", "", "", ""};
        }

        /// <summary>
        /// Holds one entry for each of sixteen load cells. Index i maps to LC{i+1}, so index 0 is
        /// "LC1.TRIM" and "LC1.ZERO".
        /// </summary>
        private class LoadcellData
        {
            public string[] Trim = new string[] {"","","","","","","","","","","","","","","",""};
            public string[] Zero = new string[] {"","","","","","","","","","","","","","","",""};
        }
        #endregion

        #region Class Private Data Members
        /// <summary>
        /// Set by uxCalibrateSpan_Click and read by calibrateSpanPage_ValidatePage.
        /// calibrateZeroPage_PageExit resets it, so a span must be done again after each pass
        /// through the zero page.
        /// </summary>
        private bool m_hasCalibratedSpan;
        /// <summary>
        /// Set by uxCalibrateZero_Click from the command result. A failed retry therefore clears an
        /// earlier success.
        /// </summary>
        private bool m_hasCalibratedZero;

        /// <summary>
        /// Zero-based index into m_scaleData. The command prefix adds one, so index 0 gives "SC1.".
        /// </summary>
        private int m_scaleNumber;

        // Store calibration values from the first step - old calibration (so we can restore them if calibration is canceled.)
        private CalibrationData m_oldCalData;
        
        // Store calibration values in the last step - new calibration

        private CalibrationData m_newCalData;

        /// <summary>
        /// The old set is filled only by GetCurrentCalibration. The new set is filled by
        /// GetNewCalibration when Finish is clicked.
        /// </summary>
        private LinearCalData m_oldLinearCalData;
        private LinearCalData m_newLinearCalData;

        /// <summary>
        /// Load cell values are read and restored for the whole indicator rather than for the
        /// chosen scale.
        /// </summary>
        private LoadcellData m_oldLoadcellData;
        private LoadcellData m_newLoadcellData;

        private const string LINCOUNTBASE = "WLIN.W";
        private const string LINWEIGHTBASE = "WLIN.V";

        /// <summary>
        /// Becomes true once the snapshot has been read. It stops a second read when the
        /// test-weight page is left again, and it lets Cancel restore values only when a snapshot
        /// exists.
        /// </summary>
        private bool m_gotCurrentCalibration;

        private IIndicatorComm m_IndicatorComm;

        /// <summary>
        /// Receives the new values in WriteScaleSettings, both at the entry for m_scaleNumber and
        /// on its Indicator load cells.
        /// </summary>
        private ScaleDataCollection m_scaleData;
        #endregion

        private WizardWorks.WizardWorksControl wizardWorksControl1;
		private WizardWorks.WizardWorksPage testWeightPage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox uxTestWeight;
		private WizardWorks.WizardWorksPage calibrateZeroPage;
		private System.Windows.Forms.Button uxCalibrateZero;
		private WizardWorks.WizardWorksPage calibrateSpanPage;
		private System.Windows.Forms.StatusBar uxStatusBar;
		private System.Windows.Forms.StatusBarPanel uxStatus;
		private System.Windows.Forms.Button uxCalibrateSpan;
		private WizardWorks.WizardWorksPage finishPage;
		private System.Windows.Forms.Label label2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// The test weight box starts with the weight value already stored for this scale. This
		/// means m_scaleData must hold an entry at ScaleNumber before the form is built.
		/// </summary>
		public TempZeroCalibrationWizard(int ScaleNumber, IIndicatorComm IndicatorComm, ScaleDataCollection scaleData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_scaleNumber = ScaleNumber;
			m_IndicatorComm = IndicatorComm;
			m_scaleData = scaleData;
			uxTestWeight.Text = m_scaleData[m_scaleNumber].WeightValue.ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TempZeroCalibrationWizard));
            this.wizardWorksControl1 = new WizardWorks.WizardWorksControl();
            this.uxStatusBar = new System.Windows.Forms.StatusBar();
            this.uxStatus = new System.Windows.Forms.StatusBarPanel();
            this.testWeightPage = new WizardWorks.WizardWorksPage();
            this.uxTestWeight = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.calibrateZeroPage = new WizardWorks.WizardWorksPage();
            this.uxCalibrateZero = new System.Windows.Forms.Button();
            this.calibrateSpanPage = new WizardWorks.WizardWorksPage();
            this.uxCalibrateSpan = new System.Windows.Forms.Button();
            this.finishPage = new WizardWorks.WizardWorksPage();
            this.label2 = new System.Windows.Forms.Label();
            this.wizardWorksControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxStatus)).BeginInit();
            this.testWeightPage.SuspendLayout();
            this.calibrateZeroPage.SuspendLayout();
            this.calibrateSpanPage.SuspendLayout();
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
            this.wizardWorksControl1.Controls.Add(this.testWeightPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateZeroPage);
            this.wizardWorksControl1.Controls.Add(this.calibrateSpanPage);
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
            this.wizardWorksControl1.WizardCancelProperties.ConfirmOnCancel = false;
            this.wizardWorksControl1.WizardCancelProperties.ConfirmOnFormClose = false;
            this.wizardWorksControl1.WizardCancelProperties.ConfirmWindowTitle = "Confirm Cancel";
            this.wizardWorksControl1.WizardHeading = "Temp Zero Scale Calibration";
            this.wizardWorksControl1.WizardHeadingVisible = true;
            this.wizardWorksControl1.WizardImage = ((System.Drawing.Image)(resources.GetObject("wizardWorksControl1.WizardImage")));
            this.wizardWorksControl1.WizardImageStyle = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.wizardWorksControl1.WizardPages.AddRange(new WizardWorks.WizardWorksPage[] { this.testWeightPage,
            this.calibrateZeroPage,
            this.calibrateSpanPage,
            this.finishPage});
            this.wizardWorksControl1.BackButtonClick += new WizardWorks.WizardWorksControl.BackButtonClickEventHandler(this.wizardWorksControl1_BackButtonClick);
            this.wizardWorksControl1.CancelButtonClick += new WizardWorks.WizardWorksControl.CancelButtonClickEventHandler(this.wizardWorksControl1_CancelButtonClick);
            this.wizardWorksControl1.NextButtonClick += new WizardWorks.WizardWorksControl.NextButtonClickEventHandler(this.wizardWorksControl1_NextButtonClick);
            this.wizardWorksControl1.FinishButtonClick += new WizardWorks.WizardWorksControl.FinishButtonClickEventHandler(this.wizardWorksControl1_FinishButtonClick);
            // 
            // uxStatusBar
            // 
            this.uxStatusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // testWeightPage
            // 
            this.testWeightPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.testWeightPage, WizardWorks.enumConfigurationType.BACK_NEXT_CANCEL_HELP, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.AUTO, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.testWeightPage.Controls.Add(this.uxTestWeight);
            this.testWeightPage.Controls.Add(this.label1);
            this.testWeightPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testWeightPage.Location = new System.Drawing.Point(0, 0);
            this.testWeightPage.Name = "testWeightPage";
            this.testWeightPage.OverrideButtonState = false;
            this.testWeightPage.PageHeading = "Enter the amount of test weight used for full scale calibration. Click \'Next\' when" +
    " complete.";
            this.testWeightPage.PageType = WizardWorks.enumPageType.PAGE3;
            this.testWeightPage.Size = new System.Drawing.Size(520, 389);
            this.testWeightPage.SuppressValidation = false;
            this.testWeightPage.TabIndex = 7;
            this.testWeightPage.PageExit += new WizardWorks.WizardWorksPage.PageExitEventHandler(this.testWeightPage_PageExit);
            this.testWeightPage.ValidatePage += new WizardWorks.WizardWorksPage.ValidatePageEventHandler(this.testWeightPage_ValidatePage);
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
            this.calibrateZeroPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateZeroPage, WizardWorks.enumConfigurationType.BACK_NEXT_CANCEL_HELP, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.AUTO, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateZeroPage.Controls.Add(this.uxCalibrateZero);
            this.calibrateZeroPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateZeroPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateZeroPage.Name = "calibrateZeroPage";
            this.calibrateZeroPage.OverrideButtonState = false;
            this.calibrateZeroPage.PageHeading = "Remove weight from the scale. Click \'Calibrate\' to calibrate the zero point. Cli" +
    "ck \'Next\' when complete.";
            this.calibrateZeroPage.PageType = WizardWorks.enumPageType.PAGE3;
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
            this.calibrateSpanPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.calibrateSpanPage, WizardWorks.enumConfigurationType.BACK_NEXT_CANCEL_HELP, true, true, true, true, true, true, false, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.AUTO, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.calibrateSpanPage.Controls.Add(this.uxCalibrateSpan);
            this.calibrateSpanPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrateSpanPage.Location = new System.Drawing.Point(0, 0);
            this.calibrateSpanPage.Name = "calibrateSpanPage";
            this.calibrateSpanPage.OverrideButtonState = false;
            this.calibrateSpanPage.PageHeading = "Place weight on the scale and click \'Calibrate\' to calibrate the span point. Clic" +
    "k \'Next\' when complete.";
            this.calibrateSpanPage.PageType = WizardWorks.enumPageType.PAGE3;
            this.calibrateSpanPage.Size = new System.Drawing.Size(520, 389);
            this.calibrateSpanPage.SuppressValidation = false;
            this.calibrateSpanPage.TabIndex = 9;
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
            // finishPage
            // 
            this.finishPage.ButtonConfig = new WizardWorks.ButtonConfiguration(this.finishPage, WizardWorks.enumConfigurationType.BACK_FINISH_CANCEL_HELP, true, true, true, true, true, false, true, true, new System.Drawing.Size(88, 24), WizardWorks.enumSpacingStyle.AUTO, 2, "< Back", "Next >", "Finish", "Cancel", "Help", false);
            this.finishPage.Controls.Add(this.label2);
            this.finishPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishPage.Location = new System.Drawing.Point(0, 0);
            this.finishPage.Name = "finishPage";
            this.finishPage.OverrideButtonState = false;
            this.finishPage.PageHeading = "Calibration complete.";
            this.finishPage.PageType = WizardWorks.enumPageType.PAGE4;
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
            this.label2.Text = "You have successfully calibrated the scale. Press \'Finish\' to commit the calibrat" +
    "ion values, or \'Cancel\' to restore the previous calibration values.";
            // 
            // TempZeroCalibrationWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 389);
            this.ControlBox = false;
            this.Controls.Add(this.wizardWorksControl1);
            this.Name = "TempZeroCalibrationWizard";
            this.Text = "Temp Zero Scale Calibration";
            this.wizardWorksControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxStatus)).EndInit();
            this.testWeightPage.ResumeLayout(false);
            this.calibrateZeroPage.ResumeLayout(false);
            this.calibrateSpanPage.ResumeLayout(false);
            this.finishPage.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears the linear points before sending the zero command, and ignores the result of that
		/// clear. Only the zero command's result sets the flag.
		/// </summary>
		private void uxCalibrateZero_Click(object sender, System.EventArgs e)
		{
			SetStatusMessage("Calibrating Zero...");
			ClearLinearPoints();

			bool bSuccess;
			string szCommand;

			// For scale index 0 this gives "SC1.T.WZERO" followed by a carriage return.
			szCommand = string.Format("SC{0}.T.WZERO\r", m_scaleNumber+1);
			// Every send and read in this class passes the same timeout-style arguments and UTF-8
			// encoding.
			bSuccess = m_IndicatorComm.SendCommand(szCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

			m_hasCalibratedZero = bSuccess;
			if(m_hasCalibratedZero)
				SetStatusMessage("Zero Calibration Complete.");
			else
				SetStatusMessage("Calibration Error.");
		}

		/// <summary>
		/// Sends three commands in sequence, and each one runs only if the previous one succeeded.
		/// The status bar names the first step that failed, and bSuccess keeps that failure for the
		/// flag.
		/// </summary>
		private void uxCalibrateSpan_Click(object sender, System.EventArgs e)
		{
			SetStatusMessage("Calibrating Span...");

			string szCommand;
			bool bSuccess;

			// The test weight typed on the first page is parsed in the current culture and sent
			// with a point (text that does not parse, as typed).
			double testWeight;
			// Example: in a culture that uses a comma for decimals, "12,5" parses to 12.5 and is
			// sent as "12.5".
			string weightText = double.TryParse(uxTestWeight.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out testWeight) ? testWeight.ToString(System.Globalization.CultureInfo.InvariantCulture) : uxTestWeight.Text;
			// For scale index 1 with weight 50 this gives "SC2.T.WVAL=50" followed by a carriage
			// return.
			szCommand = string.Format("SC{0}.T.WVAL={1}\r", m_scaleNumber+1, weightText);
			bSuccess = m_IndicatorComm.SendCommand(szCommand, 0, 10000, 5, System.Text.Encoding.UTF8);

			if(bSuccess)
			{
                szCommand = string.Format("SC{0}.T.WSPAN\r", m_scaleNumber + 1);
				bSuccess = m_IndicatorComm.SendCommand(szCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
				if(bSuccess)
				{
                    szCommand = string.Format("SC{0}.T.ZERO\r", m_scaleNumber + 1);
					bSuccess = m_IndicatorComm.SendCommand(szCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
					if(bSuccess)
						SetStatusMessage("Span Calibration Complete.");
					else
						SetStatusMessage("Calibration Error - TZERO.");
				}
				else
					SetStatusMessage("Calibration Error - WSPAN.");
			}
			else
				SetStatusMessage("Calibration Error While Setting Test Weight Value.");

			// Set only after the whole sequence finishes, so it is true only when all three
			// commands succeeded.
			m_hasCalibratedSpan = bSuccess;
		}

		/// <summary>
		/// Sends "SC{n}.WLIN.C0" with a carriage return and does not check whether the send
		/// succeeded.
		/// </summary>
		private void ClearLinearPoints()
		{
			string szCommand;
			szCommand = string.Format("SC{0}.WLIN.C0\r", m_scaleNumber+1);
			m_IndicatorComm.SendCommand(szCommand, 0, 10000, 5, System.Text.Encoding.UTF8);
		}		

		/// <summary>
		/// All progress and error text goes to the single status bar panel.
		/// </summary>
		private void SetStatusMessage(string message)
		{
			uxStatus.Text = message;
		}

		/// <summary>
		/// Reads five scale values, ten linear point values and thirty-two load cell values, one
		/// request each. Any failed read is stored as "", and RestoreOldCalibration later writes it
		/// back as an empty assignment.
		/// </summary>
		private void GetCurrentCalibration()
		{
			int loadcellIndex;

			if(!m_gotCurrentCalibration)
			{
				SetStatusMessage("Getting Current Calibration...");

				m_oldLinearCalData = new LinearCalData();
				m_oldCalData = new CalibrationData();
				m_oldLoadcellData = new LoadcellData();

				m_oldCalData.ZeroCounts = GetParameterValue(BuildCommandHeader()+"CD");
				m_oldCalData.SpanCounts = GetParameterValue(BuildCommandHeader()+"CW");
				m_oldCalData.WeightValue = GetParameterValue(BuildCommandHeader()+"WVAL");
				m_oldCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader()+"CALMULT");
				m_oldCalData.TemporaryZero = GetParameterValue(BuildCommandHeader()+"T.CD");

				// Linear Data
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

				for(loadcellIndex=0; loadcellIndex<16; loadcellIndex++)
				{
					m_oldLoadcellData.Trim[loadcellIndex] = GetParameterValue("LC"+(loadcellIndex+1).ToString()+".TRIM");
					m_oldLoadcellData.Zero[loadcellIndex] = GetParameterValue("LC"+(loadcellIndex+1).ToString()+".ZERO");
				}

				SetStatusMessage("");
				m_gotCurrentCalibration = true;
			}
		}

		/// <summary>
		/// Follows the same read sequence as GetCurrentCalibration, but has no guard. Each call
		/// replaces the whole new set.
		/// </summary>
		private void GetNewCalibration()
		{
			int loadcellIndex;

			SetStatusMessage("Getting New Calibration...");

			m_newLinearCalData = new LinearCalData();
			m_newCalData = new CalibrationData();
			m_newLoadcellData = new LoadcellData();

			m_newCalData.ZeroCounts = GetParameterValue(BuildCommandHeader()+"CD");
			m_newCalData.SpanCounts = GetParameterValue(BuildCommandHeader()+"CW");
			m_newCalData.WeightValue = GetParameterValue(BuildCommandHeader()+"WVAL");
			m_newCalData.CalibrationMultiplier = GetParameterValue(BuildCommandHeader()+"CALMULT");
			m_newCalData.TemporaryZero = GetParameterValue(BuildCommandHeader()+"T.CD");

			// Linear Data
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

			for(loadcellIndex=0; loadcellIndex<16; loadcellIndex++)
			{
				m_newLoadcellData.Trim[loadcellIndex] = GetParameterValue("LC"+(loadcellIndex+1).ToString()+".TRIM");
				m_newLoadcellData.Zero[loadcellIndex] = GetParameterValue("LC"+(loadcellIndex+1).ToString()+".ZERO");
			}
			
			SetStatusMessage("");
		}

		/// <summary>
		/// Writes the snapshot back in a fixed order: WVAL, CD, CW, CALMULT, T.CD, the linear
		/// counts, the linear weights, then trim and zero for each load cell. The first failed send
		/// throws and is caught, so the remaining writes are skipped while the ones already sent
		/// stay in effect.
		/// </summary>
		private void RestoreOldCalibration()
		{
			int i;

			SetStatusMessage("Restoring Old Calibration Data...");
			
			// Restore all the calibration data.
			try
			{
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WVAL="+m_oldCalData.WeightValue, 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"CD="+m_oldCalData.ZeroCounts, 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"CW="+m_oldCalData.SpanCounts, 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"CALMULT="+m_oldCalData.CalibrationMultiplier, 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"T.CD="+m_oldCalData.TemporaryZero, 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W1="+m_oldLinearCalData.Counts[0], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W2="+m_oldLinearCalData.Counts[1], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W3="+m_oldLinearCalData.Counts[2], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W4="+m_oldLinearCalData.Counts[3], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.W5="+m_oldLinearCalData.Counts[4], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V1="+m_oldLinearCalData.Weight[0], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V2="+m_oldLinearCalData.Weight[1], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V3="+m_oldLinearCalData.Weight[2], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V4="+m_oldLinearCalData.Weight[3], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				if(m_IndicatorComm.SendCommand(BuildCommandHeader()+"WLIN.V5="+m_oldLinearCalData.Weight[4], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
					throw new Exception();
				
				for(i=0; i<16; i++)
				{
					if(m_IndicatorComm.SendCommand("LC"+(i+1).ToString()+".TRIM="+m_oldLoadcellData.Trim[i], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
						throw new Exception();
					
					if(m_IndicatorComm.SendCommand("LC"+(i+1).ToString()+".ZERO="+m_oldLoadcellData.Zero[i], 0, 10000, 5, System.Text.Encoding.UTF8) == false)
						throw new Exception();
				}					
			}
			catch
			{
				// The only failure report is a message box. The status text is cleared afterwards
				// whether or not the restore succeeded.
				System.Windows.Forms.MessageBox.Show("Unable to restore the old calibration values.");							
			}

			SetStatusMessage("");
		}

		/// <summary>
		/// Gets Parameter Value from indicator.
		/// </summary>
		/// <param name="command">non-formated command to get the paramter from the indicator.</param>
		/// <returns>"" if response is invalid (the command is invalid, the indicator responded in an invalid manner, etc), 
		/// otherwise returns valid response from the indicator.</returns>
		protected string GetParameterValue(string command)
		{
			// Example: a trimmed reply "SC1.CD=1234" becomes "1234". A reply with no "=" is
			// checked whole, and a reply starting with "??" gives "".
			string parameterValue = "";
			string responseBuffer = m_IndicatorComm.GetData(command, 0, false, true, System.Text.Encoding.UTF8).Trim();
			int replyIndex = responseBuffer.IndexOf("=");

			// If the indicator returns this string then the command has a valid instruction structure.... 
			if (replyIndex != -1)
			{
				// Only the text after the first "=" is kept. A reply "A=B=C" therefore yields
				// "B=C".
				responseBuffer = responseBuffer.Substring(replyIndex+1);
			}

			// here we check to see that the value we have is valid.
			if (IsValidResponse(responseBuffer))
			{
				parameterValue = responseBuffer;
			}

			return parameterValue;
		}

		/// <summary>
		/// Determines if the <paramref name="IndicatorResponse"/> is valid.
		/// </summary>
		/// <param name="IndicatorResponse">the indicator response</param>
		/// <returns>True a valid response, otherwise returns false.</returns>
		protected bool IsValidResponse(string IndicatorResponse)
		{
			// Empty text and any text beginning with "??" count as invalid, and everything else is
			// accepted as is.
			return IndicatorResponse.Length > 0 && !IndicatorResponse.StartsWith("??");
		}

		private string BuildCommandHeader()
		{
			// Example: m_scaleNumber 2 gives "SC3.", and callers append the parameter name, as in
			// "SC3.CALMULT".
			return "SC"+(m_scaleNumber+1).ToString()+".";
		}

		private void wizardWorksControl1_NextButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
		}

		private void wizardWorksControl1_BackButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
		}

		private void wizardWorksControl1_CancelButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			// This is the only confirmation shown, because the control's own cancel confirmation
			// is turned off in InitializeComponent. Answering No sets CancelAction, which keeps
			// the wizard open.
			if(System.Windows.Forms.MessageBox.Show("Are you sure you want to cancel this wizard?", "Cancel Calibration?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
			{
				// Without a snapshot there is nothing to restore, and the old data fields are
				// still null.
				if(m_gotCurrentCalibration)
				{
					RestoreOldCalibration();
				}
			}
			else
			{
				e.CancelAction = true;
			}
		}

		private void testWeightPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Accepts one to eight characters that parse as a number greater than zero in the
			// current culture. For example, "0" and "-5" fail the value test, "123456789" fails
			// the length test, and "abc" throws and is caught.
			if(uxTestWeight.Text.Length > 0  && uxTestWeight.Text.Length < 9)
			{
				try
				{
					if(float.Parse(uxTestWeight.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture) > 0)
					{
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

		private void calibrateZeroPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Next stays blocked on the zero page until the most recent Calibrate Zero succeeded.
			e.CancelAction = m_hasCalibratedZero?false:true;
		}

		private void calibrateZeroPage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Forces a new span calibration whenever the zero page is left, so a span done before
			// a later zero is never accepted.
			m_hasCalibratedSpan = false;			
		}

		private void calibrateSpanPage_ValidatePage(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Next stays blocked on the span page until all three span commands succeeded.
			e.CancelAction = m_hasCalibratedSpan?false:true;
		}

		private void WriteScaleSettings()
		{
			// A value whose read failed (an empty string) is skipped and keeps its old value.
			// Fractions are parsed with a point, as the indicator sends them. Linear points are
			// copied as strings and are never parsed.
			if (m_newCalData.WeightValue.Length > 0)
				m_scaleData[m_scaleNumber].WeightValue = double.Parse(m_newCalData.WeightValue, System.Globalization.CultureInfo.InvariantCulture);
			// Count values are parsed as integers. A non-empty reply that is not a whole number
			// makes int.Parse throw out of the Finish handler.
			if (m_newCalData.ZeroCounts.Length > 0)
				m_scaleData[m_scaleNumber].ZeroCounts = int.Parse(m_newCalData.ZeroCounts);
			if (m_newCalData.SpanCounts.Length > 0)
				m_scaleData[m_scaleNumber].SpanCounts = int.Parse(m_newCalData.SpanCounts);
			if (m_newCalData.CalibrationMultiplier.Length > 0)
				m_scaleData[m_scaleNumber].CalibrationMultiplier = double.Parse(m_newCalData.CalibrationMultiplier, System.Globalization.CultureInfo.InvariantCulture);

			if (m_newCalData.TemporaryZero.Length > 0)
				m_scaleData[m_scaleNumber].TempZeroCounts = int.Parse(m_newCalData.TemporaryZero);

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

			// Load cells 0 to 15 are written to the indicator's LoadcellChild list, which the
			// scales share, rather than to the scale entry.
			for(int i=0; i<16; i++)
			{
				if (m_newLoadcellData.Trim[i].Length > 0)
					m_scaleData.Indicator.LoadcellChild[i].Trim = double.Parse(m_newLoadcellData.Trim[i], System.Globalization.CultureInfo.InvariantCulture);
				if (m_newLoadcellData.Zero[i].Length > 0)
					m_scaleData.Indicator.LoadcellChild[i].Zero = int.Parse(m_newLoadcellData.Zero[i]);
			}
		}
		
		/// <summary>
		/// Reads the new calibration back from the indicator instead of reusing values from the
		/// button handlers. It then stores them and sets DialogResult to OK, which closes the form
		/// when it is shown modally.
		/// </summary>
		private void wizardWorksControl1_FinishButtonClick(object sender, WizardWorks.WizardButtonClickEventArgs e)
		{
			GetNewCalibration();

			WriteScaleSettings();

			DialogResult = DialogResult.OK;
		}

		private void testWeightPage_PageExit(object sender, WizardWorks.WizardPageEventArgs e)
		{
			// Because the snapshot is taken here, it is read before any calibration command from
			// the later pages can change the indicator.
			GetCurrentCalibration();
		}
	}
}
