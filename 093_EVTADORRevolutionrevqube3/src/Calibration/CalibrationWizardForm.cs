// From 066_EVTADORRevolutionrev682v114/src/Calibration/CalibrationWizardForm.cs (rev682 v1.14's copy of 097_EVTADORRevolutionrev680v116's), namespace renamed; the qube3's scale keeps no zero reference counts (SC.LC.CZ), and the wizard is opened for a scale's assigned load cells.
namespace EVTADOR.Revolution.revqube3.Calibration
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.revqube3.Scale;

    /// <summary>
    /// A step-by-step dialog that drives the indicator's zero, span, optional linear-point and
    /// re-zero commands for one scale. Every command carries the scale's CommandSuffix. The current
    /// calibration is read once before the first calibration command so Cancel can write it back.
    /// On Finish, the values read from the indicator are copied into the ScaleData settings.
    /// </summary>
    public class CalibrationWizardForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblStepCaption;
        private System.Windows.Forms.Panel pnlMethod;
        private System.Windows.Forms.Panel pnlTestWeightAmount;
        private System.Windows.Forms.Panel pnlRemoveWeight;
        private System.Windows.Forms.Panel pnlAddWeight;
        private System.Windows.Forms.Panel pnlReZero;
        private System.Windows.Forms.Panel pnlLinear;
        private System.Windows.Forms.Panel pnlSummary;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlIntro;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton optStandardCal;
        private System.Windows.Forms.RadioButton optLinearCal;
        private System.Windows.Forms.TextBox txtTestWeight;
        private System.Windows.Forms.CheckBox chkUsingChains;
        private System.Windows.Forms.Button btnCalZero;
        private System.Windows.Forms.Button btnCalSpan;
        private System.Windows.Forms.Button btnReZero;
        /// <summary>
        /// The step whose panel is shown. Only btnNext_Click and btnBack_Click change it, and
        /// SetCurrentPanel then shows the matching panel.
        /// </summary>
        private WizardStep m_currentStep;
        /// <summary>
        /// The navigation flags, read by SetButtonStates. The initial values (forward allowed,
        /// backward not) fit the Intro step.
        /// </summary>
        private bool m_canMoveForward = true;
        private bool m_canMoveBackward;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts1;
        private System.Windows.Forms.TextBox txtLinearWeight1;
        private System.Windows.Forms.TextBox txtLinearWeight2;
        private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts2;
        private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts3;
        private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts4;
        private System.Windows.Forms.TextBox txtLinearWeight3;
        private System.Windows.Forms.TextBox txtLinearWeight4;
        private System.Windows.Forms.Button btnLinearCal1;
        private System.Windows.Forms.Button btnLinearCal2;
        private System.Windows.Forms.Button btnLinearCal3;
        private System.Windows.Forms.Button btnLinearCal4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblZeroCalStatus;
        private EVTADOR.Revolution.Library.GradientLabel lblOldSpan;
        private EVTADOR.Revolution.Library.GradientLabel lblOldValue;
        private EVTADOR.Revolution.Library.GradientLabel lblOldZero;
        private EVTADOR.Revolution.Library.GradientLabel lblNewSpan;
        private EVTADOR.Revolution.Library.GradientLabel lblNewValue;
        private EVTADOR.Revolution.Library.GradientLabel lblNewZero;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblTestWeightStatus;
        private System.Windows.Forms.Label lblRezeroStatus;
        private System.Windows.Forms.Label lblSpanStatus;
        private System.Windows.Forms.Label lblLinearStatus;
        private System.Windows.Forms.Label lblSummaryStatus;
        /// <summary>
        /// Set only by SetCurrentPanel when the Summary panel is shown. It turns Next into an
        /// always-enabled Finish button.
        /// </summary>
        private bool m_atFinish;
        /// <summary>
        /// Set by every calibration button, even when the command then fails. It makes Cancel
        /// restore the old values and stops GetCurrentCalibration from running again, so the
        /// snapshot still holds the values from before any change.
        /// </summary>
        private bool m_haveDoneCalibration;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Snapshot taken before calibration. It is used for restoring on Cancel and for the Old
        /// column of the summary.
        /// </summary>
        private CalibrationData m_oldCalData;
        /// <summary>
        /// Read fresh each time the Summary step is shown. It is the source for the summary and for
        /// WriteScaleSettings.
        /// </summary>
        private CalibrationData m_newCalData;
        private LinearCalData m_oldLinearCalData;
        private LinearCalData m_newLinearCalData;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Mirrors the linear option button. It adds the Linear step after the span step.
        /// </summary>
        private bool m_doingLinear;
        /// <summary>
        /// Mirrors the chains check box. It adds the ReZero step before the summary.
        /// </summary>
        private bool m_usingChains;
        /// <summary>
        /// Set to true in the constructor and not changed elsewhere in this form. Reads, restores
        /// and writes therefore always include the four linear points.
        /// </summary>
        private bool m_indicatorSupportsLinear;
        private IIndicatorComm m_IndicatorComm;
        /// <summary>
        /// Supplies the CommandSuffix appended to every command and receives the final values
        /// through its indexer.
        /// </summary>
        private ScaleData m_scaleData;

        public CalibrationWizardForm(IIndicatorComm IndicatorComm, Indicator indicator, ScaleData scaleData, string loadCells)
        {
            //
            // Required for Windows Form Designer support
            InitializeComponent();
            // The scale's load cells (its SC.NCELLS assignment) are named in the title.
            this.Text = string.Format("{0} - Scale {1} (Load Cells {2})", this.Text, scaleData.CommandSuffix, loadCells);
            //
            m_IndicatorComm = IndicatorComm;
            m_scaleData = scaleData;
            m_indicatorSupportsLinear = true;
            // Replaces the large design-time client size with a dialog size that fits one step
            // panel beside the picture.
            this.Size = new System.Drawing.Size(485, 336);
            // All panels are stacked at one spot, so the visible step is decided only by
            // BringToFront.
            PlacePanels();
            m_currentStep = WizardStep.Intro;
            SetCurrentPanel();
        }

        /// <summary>
        /// Reverses the forward path. Intro stays on Intro, and ReZero and Summary go back to
        /// whichever optional step the forward path took.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            switch (m_currentStep)
            {
                case WizardStep.Intro:
                    m_currentStep = WizardStep.Intro;
                    m_canMoveForward = true;
                    m_canMoveBackward = false;
                    break;
                case WizardStep.GetCalibrationMethod:
                    m_currentStep = WizardStep.Intro;
                    m_canMoveForward = true;
                    m_canMoveBackward = false;
                    break;
                case WizardStep.GetSpanWeightValue:
                    m_currentStep = WizardStep.GetCalibrationMethod;
                    m_canMoveForward = true;
                    m_canMoveBackward = true;
                    break;
                case WizardStep.RemoveWeightAndCalibrateZero:
                    m_currentStep = WizardStep.GetSpanWeightValue;
                    m_canMoveForward = true;
                    m_canMoveBackward = true;
                    break;
                case WizardStep.AddWeightAndCalibrateSpan:
                    m_currentStep = WizardStep.RemoveWeightAndCalibrateZero;
                    m_canMoveForward = true;
                    m_canMoveBackward = true;
                    break;
                case WizardStep.Linear:
                    m_currentStep = WizardStep.AddWeightAndCalibrateSpan;
                    m_canMoveForward = true;
                    m_canMoveBackward = true;
                    break;
                case WizardStep.ReZero:
                    if (m_doingLinear)
                    {
                        m_currentStep = WizardStep.Linear;
                    }
                    else
                    {
                        m_currentStep = WizardStep.AddWeightAndCalibrateSpan;
                    }
                    m_canMoveForward = true;
                    m_canMoveBackward = true;
                    break;
                // Checks chains first because ReZero is the last step before the summary on the
                // forward path, and Linear comes before it.
                case WizardStep.Summary:
                    if (m_usingChains)
                    {
                        m_currentStep = WizardStep.ReZero;
                    }
                    else if (m_doingLinear)
                    {
                        m_currentStep = WizardStep.Linear;
                    }
                    else
                    {
                        m_currentStep = WizardStep.AddWeightAndCalibrateSpan;
                    }
                    m_canMoveForward = true;
                    m_canMoveBackward = true;
                    break;
            }
            // Shows the panel for the new step and refreshes the buttons.
            SetCurrentPanel();
        }

        private void btnCalSpan_Click(object sender, System.EventArgs e)
        {
            // The flag is set before the command runs, so even a failed span attempt makes Cancel
            // restore the old calibration.
            m_haveDoneCalibration = true;
            DoSpanCalibration();
            SetButtonStates();
        }

        private void btnCalZero_Click(object sender, System.EventArgs e)
        {
            m_haveDoneCalibration = true;
            DoZeroCalibration();
            SetButtonStates();
        }

        /// <summary>
        /// Writes the snapshot back only when a calibration command was attempted. Setting
        /// DialogResult closes the modal dialog.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (m_haveDoneCalibration)
            {
                RestoreOldCalibration();
            }
            DialogResult = DialogResult.Cancel;
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            switch (m_currentStep)
            {
                case WizardStep.Intro:
                    m_currentStep = WizardStep.GetCalibrationMethod;
                    m_canMoveForward = true;
                    m_canMoveBackward = true;
                    break;
                case WizardStep.GetCalibrationMethod:
                    m_currentStep = WizardStep.GetSpanWeightValue;
                    // Next is enabled only if a test weight was typed. txtTestWeight_TextChanged
                    // refines this as the text changes.
                    m_canMoveForward = (txtTestWeight.Text.Length > 0);
                    m_canMoveBackward = true;
                    break;
                case WizardStep.GetSpanWeightValue:
                    m_currentStep = WizardStep.RemoveWeightAndCalibrateZero;
                    // Forward stays disabled until DoZeroCalibration succeeds and sets
                    // m_canMoveForward.
                    m_canMoveForward = false;
                    m_canMoveBackward = true;
                    // The snapshot is taken only before the first calibration. Going back and
                    // forward again does not overwrite it with values that were already changed.
                    if (!m_haveDoneCalibration)
                    {
                        GetCurrentCalibration();
                    }
                    break;
                case WizardStep.RemoveWeightAndCalibrateZero:
                    m_currentStep = WizardStep.AddWeightAndCalibrateSpan;
                    // The span command must succeed before the wizard can move past this step.
                    m_canMoveForward = false;
                    m_canMoveBackward = true;
                    break;
                case WizardStep.AddWeightAndCalibrateSpan:
                    // Linear comes before the chains re-zero, matching the order btnBack_Click
                    // undoes.
                    if (m_doingLinear)
                    {
                        m_currentStep = WizardStep.Linear;
                        // Forward is enabled at once because no linear point has to be calibrated.
                        m_canMoveForward = true;
                        m_canMoveBackward = true;
                    }
                    else if (m_usingChains)
                    {
                        m_currentStep = WizardStep.ReZero;
                        m_canMoveForward = false;
                        m_canMoveBackward = true;
                    }
                    else
                    {
                        m_currentStep = WizardStep.Summary;
                        m_canMoveForward = false;
                        m_canMoveBackward = true;
                    }
                    break;
                case WizardStep.Linear:
                    if (m_usingChains)
                    {
                        m_currentStep = WizardStep.ReZero;
                        m_canMoveForward = false;
                        m_canMoveBackward = true;
                    }
                    else
                    {
                        m_currentStep = WizardStep.Summary;
                        m_canMoveForward = false;
                        m_canMoveBackward = true;
                    }
                    break;
                case WizardStep.ReZero:
                    m_currentStep = WizardStep.Summary;
                    m_canMoveForward = false;
                    m_canMoveBackward = true;
                    break;
                // Finish copies the new values into the settings and closes the dialog. The return
                // skips SetCurrentPanel, so the summary is not read again.
                case WizardStep.Summary:
                    //exit calibration
                    WriteScaleSettings();
                    DialogResult = DialogResult.OK;
                    return;
            }
            SetCurrentPanel();
        }

        private void btnReZero_Click(object sender, System.EventArgs e)
        {
            m_haveDoneCalibration = true;
            DoReZeroCalibration();
            SetButtonStates();
        }

        /// <summary>
        /// Only records the choice. It takes effect when Next leaves the span step.
        /// </summary>
        private void chkUsingChains_CheckedChanged(object sender, System.EventArgs e)
        {
            m_usingChains = chkUsingChains.Checked;
        }

        /// <summary>
        /// Sends the re-zero command for this scale: with a suffix of "1" the command is
        /// "SC.REZERO1". Success lets the wizard move on, and failure keeps Next disabled.
        /// </summary>
        private void DoReZeroCalibration()
        {
            lblRezeroStatus.Text = "Re-Zeroing...";
            if (m_IndicatorComm.SendCommand(string.Format("SC.REZERO{0}", m_scaleData.CommandSuffix)))
            {
                lblRezeroStatus.Text = "Re-Zeroing Complete.";
                m_canMoveForward = true;
                SetButtonStates();
                return;
            }
            lblRezeroStatus.Text = "Re-Zero Error.";
            m_canMoveForward = false;
            SetButtonStates();
        }

        private void DoSpanCalibration()
        {
            lblSpanStatus.Text = "Calibrating Span...";
            // The test weight is sent in invariant format (text that does not parse, as typed),
            // before the span command. If writing the value fails, the span command is not sent.
            double testWeight;
            // The weight is parsed in the current culture and resent in invariant form: "1.500,5"
            // under a German culture or "1,500.5" under US English becomes "1500.5". Text that
            // does not parse is sent as typed.
            string weightText = double.TryParse(txtTestWeight.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out testWeight) ? testWeight.ToString(CultureInfo.InvariantCulture) : txtTestWeight.Text;
            // Writes the test weight first. The span command that follows then works against this
            // value.
            if (m_IndicatorComm.SendCommand(string.Format("SC.WVAL{0}={1}", m_scaleData.CommandSuffix, weightText)))
            {
                if (m_IndicatorComm.SendCommand(string.Format("SC.WSPAN{0}", m_scaleData.CommandSuffix)))
                {
                    lblSpanStatus.Text = "Span Calibration Complete.";
                    m_canMoveForward = true;
                    SetButtonStates();
                    return;
                }
                lblSpanStatus.Text = "Calibration Error.";
                m_canMoveForward = false;
                SetButtonStates();
                return;
            }
            lblSpanStatus.Text = "Calibration Error.";
            m_canMoveForward = false;
            SetButtonStates();
        }

        /// <summary>
        /// A single zero command for this scale. Its result decides whether Next is enabled on the
        /// zero step.
        /// </summary>
        private void DoZeroCalibration()
        {
            lblZeroCalStatus.Text = "Calibrating Zero...";
            if (m_IndicatorComm.SendCommand(string.Format("SC.WZERO{0}", m_scaleData.CommandSuffix)))
            {
                lblZeroCalStatus.Text = "Zero Calibration Complete.";
                m_canMoveForward = true;
                SetButtonStates();
                return;
            }
            lblZeroCalStatus.Text = "Calibration Error.";
            m_canMoveForward = false;
            SetButtonStates();
        }

        /// <summary>
        /// Reads the current zero counts, span counts, test weight and linear points into the
        /// snapshot. The buttons are disabled during the reads, and the finally block restores them
        /// from the navigation flags even if a read throws.
        /// </summary>
        private void GetCurrentCalibration()
        {
            lblTestWeightStatus.Text = "Getting Current Calibration...";
            try
            {
                btnNext.Enabled = false;
                btnBack.Enabled = false;
                btnCancel.Enabled = false;
                m_oldLinearCalData = new LinearCalData();
                m_oldCalData = new CalibrationData();
                // Replies are kept exactly as returned, so a restore sends the same text back.
                m_oldCalData.ZeroCounts = m_IndicatorComm.GetData(string.Format("SC.LC.CD{0}", m_scaleData.CommandSuffix), true, true);
                m_oldCalData.SpanCounts = m_IndicatorComm.GetData(string.Format("SC.LC.CW{0}", m_scaleData.CommandSuffix), true, true);
                m_oldCalData.WeightValue = m_IndicatorComm.GetData(string.Format("SC.WVAL{0}", m_scaleData.CommandSuffix), true, true);
                if (m_indicatorSupportsLinear)
                {
                    // Points 1 to 4 go to indices 0 to 3, and index 4 is left empty.
                    m_oldLinearCalData.Counts[0] = m_IndicatorComm.GetData(string.Format("SC.WLIN.F1{0}", m_scaleData.CommandSuffix), true, true);
                    m_oldLinearCalData.Counts[1] = m_IndicatorComm.GetData(string.Format("SC.WLIN.F2{0}", m_scaleData.CommandSuffix), true, true);
                    m_oldLinearCalData.Counts[2] = m_IndicatorComm.GetData(string.Format("SC.WLIN.F3{0}", m_scaleData.CommandSuffix), true, true);
                    m_oldLinearCalData.Counts[3] = m_IndicatorComm.GetData(string.Format("SC.WLIN.F4{0}", m_scaleData.CommandSuffix), true, true);
                    m_oldLinearCalData.Weight[0] = m_IndicatorComm.GetData(string.Format("SC.WLIN.V1{0}", m_scaleData.CommandSuffix), true, true);
                    m_oldLinearCalData.Weight[1] = m_IndicatorComm.GetData(string.Format("SC.WLIN.V2{0}", m_scaleData.CommandSuffix), true, true);
                    m_oldLinearCalData.Weight[2] = m_IndicatorComm.GetData(string.Format("SC.WLIN.V3{0}", m_scaleData.CommandSuffix), true, true);
                    m_oldLinearCalData.Weight[3] = m_IndicatorComm.GetData(string.Format("SC.WLIN.V4{0}", m_scaleData.CommandSuffix), true, true);
                }
                // The status text is cleared only when every read completed.
                lblTestWeightStatus.Text = string.Empty;
            }
            finally
            {
                SetButtonStates();
            }
        }

        /// <summary>
        /// Repeats the reads of GetCurrentCalibration into the new snapshot once the Summary step
        /// is shown. It runs on every entry to Summary, so going back and calibrating again is
        /// reflected.
        /// </summary>
        private void GetNewCalibration()
        {
            lblSummaryStatus.Text = "Getting New Calibration...";
            try
            {
                btnNext.Enabled = false;
                btnBack.Enabled = false;
                btnCancel.Enabled = false;
                m_newLinearCalData = new LinearCalData();
                m_newCalData = new CalibrationData();
                m_newCalData.ZeroCounts = m_IndicatorComm.GetData(string.Format("SC.LC.CD{0}", m_scaleData.CommandSuffix), true, true);
                m_newCalData.SpanCounts = m_IndicatorComm.GetData(string.Format("SC.LC.CW{0}", m_scaleData.CommandSuffix), true, true);
                m_newCalData.WeightValue = m_IndicatorComm.GetData(string.Format("SC.WVAL{0}", m_scaleData.CommandSuffix), true, true);
                if (m_indicatorSupportsLinear)
                {
                    m_newLinearCalData.Counts[0] = m_IndicatorComm.GetData(string.Format("SC.WLIN.F1{0}", m_scaleData.CommandSuffix), true, true);
                    m_newLinearCalData.Counts[1] = m_IndicatorComm.GetData(string.Format("SC.WLIN.F2{0}", m_scaleData.CommandSuffix), true, true);
                    m_newLinearCalData.Counts[2] = m_IndicatorComm.GetData(string.Format("SC.WLIN.F3{0}", m_scaleData.CommandSuffix), true, true);
                    m_newLinearCalData.Counts[3] = m_IndicatorComm.GetData(string.Format("SC.WLIN.F4{0}", m_scaleData.CommandSuffix), true, true);
                    m_newLinearCalData.Weight[0] = m_IndicatorComm.GetData(string.Format("SC.WLIN.V1{0}", m_scaleData.CommandSuffix), true, true);
                    m_newLinearCalData.Weight[1] = m_IndicatorComm.GetData(string.Format("SC.WLIN.V2{0}", m_scaleData.CommandSuffix), true, true);
                    m_newLinearCalData.Weight[2] = m_IndicatorComm.GetData(string.Format("SC.WLIN.V3{0}", m_scaleData.CommandSuffix), true, true);
                    m_newLinearCalData.Weight[3] = m_IndicatorComm.GetData(string.Format("SC.WLIN.V4{0}", m_scaleData.CommandSuffix), true, true);
                }
                lblSummaryStatus.Text = string.Empty;
            }
            finally
            {
                SetButtonStates();
            }
        }

        /// <summary>
        /// The clicked Go button decides the point. Each point writes its weight and then its
        /// calibrate command. The &amp;&amp; stops the calibrate command when the weight write
        /// fails, and the counts are read back only after both succeed. The button is disabled
        /// while the commands run.
        /// </summary>
        private void LinearCalGo_Click(object sender, System.EventArgs e)
        {
            m_haveDoneCalibration = true;
            Button b = (Button)sender;
            lblLinearStatus.Text = "Calibrating Linear Point...";
            b.Enabled = false;

            if (b == btnLinearCal1)
            {
                // The linear weight is sent as typed, without the invariant conversion applied to
                // the span weight.
                if (m_IndicatorComm.SendCommand(string.Format("SC.WLIN.V1{0}={1}", m_scaleData.CommandSuffix, txtLinearWeight1.Text))
                    && m_IndicatorComm.SendCommand(string.Format("SC.WLIN.C1{0}", m_scaleData.CommandSuffix)))
                {
                    lblLinearCounts1.Text = m_IndicatorComm.GetData(string.Format("SC.WLIN.F1{0}", m_scaleData.CommandSuffix), true, true);
                }
                else
                {
                    lblLinearCounts1.Text = "Error";
                }
            }
            else if (b == btnLinearCal2)
            {
                if (m_IndicatorComm.SendCommand(string.Format("SC.WLIN.V2{0}={1}", m_scaleData.CommandSuffix, txtLinearWeight2.Text))
                    && m_IndicatorComm.SendCommand(string.Format("SC.WLIN.C2{0}", m_scaleData.CommandSuffix)))
                {
                    lblLinearCounts2.Text = m_IndicatorComm.GetData(string.Format("SC.WLIN.F2{0}", m_scaleData.CommandSuffix), true, true);
                }
                else
                {
                    lblLinearCounts2.Text = "Error";
                }
            }
            else if (b == btnLinearCal3)
            {
                if (m_IndicatorComm.SendCommand(string.Format("SC.WLIN.V3{0}={1}", m_scaleData.CommandSuffix, txtLinearWeight3.Text))
                    && m_IndicatorComm.SendCommand(string.Format("SC.WLIN.C3{0}", m_scaleData.CommandSuffix)))
                {
                    lblLinearCounts3.Text = m_IndicatorComm.GetData(string.Format("SC.WLIN.F3{0}", m_scaleData.CommandSuffix), true, true);
                }
                else
                {
                    lblLinearCounts3.Text = "Error";
                }
            }
            else
            {
                if (m_IndicatorComm.SendCommand(string.Format("SC.WLIN.V4{0}={1}", m_scaleData.CommandSuffix, txtLinearWeight4.Text))
                    && m_IndicatorComm.SendCommand(string.Format("SC.WLIN.C4{0}", m_scaleData.CommandSuffix)))
                {
                    lblLinearCounts4.Text = m_IndicatorComm.GetData(string.Format("SC.WLIN.F4{0}", m_scaleData.CommandSuffix), true, true);
                }
                else
                {
                    lblLinearCounts4.Text = "Error";
                }
            }
            // The button is enabled again and the status cleared whether the point succeeded or
            // showed "Error".
            b.Enabled = true;
            lblLinearStatus.Text = string.Empty;
        }

        /// <summary>
        /// Enables a point's Go button only when its weight parses as a positive number no larger
        /// than the test weight. With a test weight of 100, "50" enables the button, "0" selects
        /// the entry and "150" selects the test weight text. Empty text leaves the button disabled.
        /// </summary>
        private void LinearValue_TextChange(object sender, System.EventArgs e)
        {
            Button b = null;

            TextBox w = (TextBox)sender;
            if (w == txtLinearWeight1)
            {
                b = btnLinearCal1;
            }
            else if (w == txtLinearWeight2)
            {
                b = btnLinearCal2;
            }
            else if (w == txtLinearWeight3)
            {
                b = btnLinearCal3;
            }
            else
            {
                b = btnLinearCal4;
            }
            // Disabled first, so any path other than the final else leaves the button off.
            b.Enabled = false;

            try
            {
                if (w.Text.Length > 0)
                {
                    float enteredWeight = float.Parse(w.Text, System.Globalization.CultureInfo.CurrentCulture);
                    if (enteredWeight <= 0)
                    {
                        w.SelectAll();
                    }
                    else if (enteredWeight > float.Parse(txtTestWeight.Text, System.Globalization.CultureInfo.CurrentCulture))
                    {
                        txtTestWeight.SelectAll();
                    }
                    else
                    {
                        b.Enabled = true;
                    }
                }
            }
            catch
            {
                // A parse failure, including an unreadable test weight, selects the linear entry.
                w.SelectAll();
            }
        }

        private void optLinearCal_CheckedChanged(object sender, System.EventArgs e)
        {
            m_doingLinear = optLinearCal.Checked;
        }

        /// <summary>
        /// Draws an etched separator along the top edge of the button strip: a dark line at y 0 and
        /// a light line at y 1.
        /// </summary>
        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, panel1.Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, panel1.Width, 1);
        }

        /// <summary>
        /// Every step panel gets the same location so they overlap exactly. The scattered designer
        /// positions are only for editing.
        /// </summary>
        private void PlacePanels()
        {
            Point panelLocation = new Point(160, 40);
            pnlIntro.Location = panelLocation;
            pnlMethod.Location = panelLocation;
            pnlTestWeightAmount.Location = panelLocation;
            pnlRemoveWeight.Location = panelLocation;
            pnlAddWeight.Location = panelLocation;
            pnlReZero.Location = panelLocation;
            pnlLinear.Location = panelLocation;
            pnlSummary.Location = panelLocation;
        }

        /// <summary>
        /// Writes the snapshot back in order: test weight, zero counts, span counts, then linear
        /// counts and weights. The first failed send throws into the catch, so the remaining values
        /// are not sent and a message is shown. The status labels are cleared in both cases.
        /// </summary>
        private void RestoreOldCalibration()
        {
            lblSummaryStatus.Text = "Restoring Old Calibration Data...";
            lblLinearStatus.Text = "Restoring Old Calibration Data...";
            lblRezeroStatus.Text = "Restoring Old Calibration Data...";
            lblSpanStatus.Text = "Restoring Old Calibration Data...";
            lblTestWeightStatus.Text = "Restoring Old Calibration Data...";
            lblZeroCalStatus.Text = "Restoring Old Calibration Data...";
            try
            {
                // The old values are the raw reply strings read by GetCurrentCalibration, sent
                // back inside NAME=value commands.
                if (!m_IndicatorComm.SendCommand(string.Format("SC.WVAL{0}={1}", m_scaleData.CommandSuffix, m_oldCalData.WeightValue)))
                {
                    throw new Exception();
                }
                if (!m_IndicatorComm.SendCommand(string.Format("SC.LC.CD{0}={1}", m_scaleData.CommandSuffix, m_oldCalData.ZeroCounts)))
                {
                    throw new Exception();
                }
                if (!m_IndicatorComm.SendCommand(string.Format("SC.LC.CW{0}={1}", m_scaleData.CommandSuffix, m_oldCalData.SpanCounts)))
                {
                    throw new Exception();
                }
                if (m_indicatorSupportsLinear)
                {
                    if (!m_IndicatorComm.SendCommand(string.Format("SC.WLIN.F1{0}={1}", m_scaleData.CommandSuffix, m_oldLinearCalData.Counts[0])))
                    {
                        throw new Exception();
                    }
                    if (!m_IndicatorComm.SendCommand(string.Format("SC.WLIN.F2{0}={1}", m_scaleData.CommandSuffix, m_oldLinearCalData.Counts[1])))
                    {
                        throw new Exception();
                    }
                    if (!m_IndicatorComm.SendCommand(string.Format("SC.WLIN.F3{0}={1}", m_scaleData.CommandSuffix, m_oldLinearCalData.Counts[2])))
                    {
                        throw new Exception();
                    }
                    if (!m_IndicatorComm.SendCommand(string.Format("SC.WLIN.F4{0}={1}", m_scaleData.CommandSuffix, m_oldLinearCalData.Counts[3])))
                    {
                        throw new Exception();
                    }
                    if (!m_IndicatorComm.SendCommand(string.Format("SC.WLIN.V1{0}={1}", m_scaleData.CommandSuffix, m_oldLinearCalData.Weight[0])))
                    {
                        throw new Exception();
                    }
                    if (!m_IndicatorComm.SendCommand(string.Format("SC.WLIN.V2{0}={1}", m_scaleData.CommandSuffix, m_oldLinearCalData.Weight[1])))
                    {
                        throw new Exception();
                    }
                    if (!m_IndicatorComm.SendCommand(string.Format("SC.WLIN.V3{0}={1}", m_scaleData.CommandSuffix, m_oldLinearCalData.Weight[2])))
                    {
                        throw new Exception();
                    }
                    if (!m_IndicatorComm.SendCommand(string.Format("SC.WLIN.V4{0}={1}", m_scaleData.CommandSuffix, m_oldLinearCalData.Weight[3])))
                    {
                        throw new Exception();
                    }
                }
            }
            catch
            {
                MessageBox.Show("Unable to restore the old calibration values.");
            }
            lblSummaryStatus.Text = string.Empty;
            lblLinearStatus.Text = string.Empty;
            lblRezeroStatus.Text = string.Empty;
            lblSpanStatus.Text = string.Empty;
            lblTestWeightStatus.Text = string.Empty;
            lblZeroCalStatus.Text = string.Empty;
        }

        /// <summary>
        /// Before the last step, Next follows m_canMoveForward. On the Summary step it becomes
        /// Finish and is always enabled. Cancel is enabled in both cases.
        /// </summary>
        private void SetButtonStates()
        {
            if (!m_atFinish)
            {
                btnNext.Text = "&Next >";
                btnNext.Enabled = m_canMoveForward;
                btnBack.Enabled = m_canMoveBackward;
                btnCancel.Enabled = true;
                return;
            }
            btnNext.Text = "&Finish";
            btnNext.Enabled = true;
            btnBack.Enabled = m_canMoveBackward;
            btnCancel.Enabled = true;
        }

        /// <summary>
        /// Picks the panel for m_currentStep and sets its caption. Any value not listed, which
        /// includes Summary, falls to the summary panel. Only the chosen panel is enabled and
        /// brought to the front, so the hidden panels underneath cannot take input.
        /// </summary>
        private void SetCurrentPanel()
        {
            m_atFinish = false;
            Panel currentPanel;
            switch (m_currentStep)
            {
                case WizardStep.Intro:
                    currentPanel = pnlIntro;
                    lblStepCaption.Text = string.Empty;
                    break;
                case WizardStep.GetCalibrationMethod:
                    currentPanel = pnlMethod;
                    // The linear option follows m_indicatorSupportsLinear, which the constructor
                    // sets to true.
                    if (m_indicatorSupportsLinear)
                    {
                        optLinearCal.Enabled = true;
                    }
                    else
                    {
                        optLinearCal.Enabled = false;
                    }
                    lblStepCaption.Text = "Select the desired calibration method.";
                    break;
                case WizardStep.GetSpanWeightValue:
                    currentPanel = pnlTestWeightAmount;
                    lblStepCaption.Text = "Enter the Test Weight Value and select if Chains or Hooks will be used to hang weights from the scale.";
                    break;
                case WizardStep.RemoveWeightAndCalibrateZero:
                    currentPanel = pnlRemoveWeight;
                    lblStepCaption.Text = "Remove all weight from the scale. If you are using chains or hook, they should be placed on the scale.";
                    // Only the zero status is cleared on entry. The other status labels keep their
                    // last text when the user comes back.
                    lblZeroCalStatus.Text = string.Empty;
                    break;
                case WizardStep.AddWeightAndCalibrateSpan:
                    currentPanel = pnlAddWeight;
                    lblStepCaption.Text = "Add your test weights to the scale.";
                    break;
                case WizardStep.ReZero:
                    currentPanel = pnlReZero;
                    lblStepCaption.Text = "Remove all weight from the scale, including chains and hooks.";
                    break;
                case WizardStep.Linear:
                    currentPanel = pnlLinear;
                    lblStepCaption.Text = "Enter the test weights for linear calibration. The weights must be accending, higher than zero and less than the span weight.";
                    break;
                default:
                    currentPanel = pnlSummary;
                    lblStepCaption.Text = "Review the new calibration values and click 'Finish' to close the wizard and save the changes. Click 'Cancel' to restore the old calibration values.";
                    // Marks the last step, so SetButtonStates shows Finish and the new calibration
                    // is read below.
                    m_atFinish = true;
                    break;
            }
            pnlIntro.Enabled = false;
            pnlMethod.Enabled = false;
            pnlTestWeightAmount.Enabled = false;
            pnlRemoveWeight.Enabled = false;
            pnlAddWeight.Enabled = false;
            pnlReZero.Enabled = false;
            pnlLinear.Enabled = false;
            pnlSummary.Enabled = false;
            currentPanel.Enabled = true;
            currentPanel.BringToFront();
            // The buttons are set before the summary reads. GetNewCalibration disables them during
            // the reads and sets them again in its finally block.
            SetButtonStates();
            if (m_atFinish)
            {
                GetNewCalibration();
                ShowSummary();
            }
        }

        /// <summary>
        /// Shows new and old zero counts, test weight and span counts side by side. The linear
        /// points are not shown.
        /// </summary>
        private void ShowSummary()
        {
            lblNewZero.Text = m_newCalData.ZeroCounts;
            lblNewValue.Text = m_newCalData.WeightValue;
            lblNewSpan.Text = m_newCalData.SpanCounts;
            lblOldZero.Text = m_oldCalData.ZeroCounts;
            lblOldValue.Text = m_oldCalData.WeightValue;
            lblOldSpan.Text = m_oldCalData.SpanCounts;
        }

        /// <summary>
        /// Validates the test weight as typed. m_canMoveForward is cleared first, so any failure
        /// leaves Next disabled. The upper limit is 100000 * 1000 = 100,000,000: "250" passes, "0"
        /// or "-5" is flagged, and empty text throws inside float.Parse and is flagged by the
        /// catch.
        /// </summary>
        private void txtTestWeight_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                m_canMoveForward = false;
                float enteredWeight = float.Parse(txtTestWeight.Text, System.Globalization.CultureInfo.CurrentCulture);
                if (enteredWeight <= 0)
                {
                    txtTestWeight.SelectAll();
                    errorProvider1.SetError(this.txtTestWeight, "Enter a valid weight value.");
                }
                else if (enteredWeight > 100000 * 1000)
                {
                    txtTestWeight.SelectAll();
                    errorProvider1.SetError(this.txtTestWeight, "Enter a valid weight value.");
                }
                else
                {
                    // An empty string clears the error icon that ErrorProvider shows beside the
                    // box.
                    errorProvider1.SetError(this.txtTestWeight, string.Empty);
                    m_canMoveForward = true;
                }
            }
            catch
            {
                txtTestWeight.SelectAll();
                errorProvider1.SetError(this.txtTestWeight, "Enter a valid weight value.");
            }
            SetButtonStates();
        }

        /// <summary>
        /// Shared paint handler for the step panels. It draws the same two-line separator across
        /// the top of the panel that raised the event.
        /// </summary>
        private void WizardPanels_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, ((Panel)sender).Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, ((Panel)sender).Width, 1);
        }

        /// <summary>
        /// Copies the summary values into the scale's settings through their Value setters, which
        /// may reject a value outside a setting's limits. Linear weights are parsed as invariant
        /// doubles and linear counts as invariant ints. An empty or non-numeric reply throws
        /// FormatException out of the Finish click before DialogResult is set.
        /// </summary>
        private void WriteScaleSettings()
        {
            // The three basic values are handed over as the reply text, and the setting's own
            // Value setter converts them.
            m_scaleData["SC.WVAL"].Value = m_newCalData.WeightValue;
            m_scaleData["SC.LC.CD"].Value = m_newCalData.ZeroCounts;
            m_scaleData["SC.LC.CW"].Value = m_newCalData.SpanCounts;
            if (m_indicatorSupportsLinear)
            {
                m_scaleData["SC.WLIN.V1"].Value = double.Parse(m_newLinearCalData.Weight[0], System.Globalization.CultureInfo.InvariantCulture);
                m_scaleData["SC.WLIN.V2"].Value = double.Parse(m_newLinearCalData.Weight[1], System.Globalization.CultureInfo.InvariantCulture);
                m_scaleData["SC.WLIN.V3"].Value = double.Parse(m_newLinearCalData.Weight[2], System.Globalization.CultureInfo.InvariantCulture);
                m_scaleData["SC.WLIN.V4"].Value = double.Parse(m_newLinearCalData.Weight[3], System.Globalization.CultureInfo.InvariantCulture);
                m_scaleData["SC.WLIN.F1"].Value = int.Parse(m_newLinearCalData.Counts[0], System.Globalization.CultureInfo.InvariantCulture);
                m_scaleData["SC.WLIN.F2"].Value = int.Parse(m_newLinearCalData.Counts[1], System.Globalization.CultureInfo.InvariantCulture);
                m_scaleData["SC.WLIN.F3"].Value = int.Parse(m_newLinearCalData.Counts[2], System.Globalization.CultureInfo.InvariantCulture);
                m_scaleData["SC.WLIN.F4"].Value = int.Parse(m_newLinearCalData.Counts[3], System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the ErrorProvider, before the base form
        /// cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationWizardForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblStepCaption = new System.Windows.Forms.Label();
            this.pnlMethod = new System.Windows.Forms.Panel();
            this.optLinearCal = new System.Windows.Forms.RadioButton();
            this.optStandardCal = new System.Windows.Forms.RadioButton();
            this.pnlTestWeightAmount = new System.Windows.Forms.Panel();
            this.lblTestWeightStatus = new System.Windows.Forms.Label();
            this.chkUsingChains = new System.Windows.Forms.CheckBox();
            this.txtTestWeight = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlRemoveWeight = new System.Windows.Forms.Panel();
            this.lblZeroCalStatus = new System.Windows.Forms.Label();
            this.btnCalZero = new System.Windows.Forms.Button();
            this.pnlAddWeight = new System.Windows.Forms.Panel();
            this.lblSpanStatus = new System.Windows.Forms.Label();
            this.btnCalSpan = new System.Windows.Forms.Button();
            this.pnlReZero = new System.Windows.Forms.Panel();
            this.lblRezeroStatus = new System.Windows.Forms.Label();
            this.btnReZero = new System.Windows.Forms.Button();
            this.pnlLinear = new System.Windows.Forms.Panel();
            this.lblLinearStatus = new System.Windows.Forms.Label();
            this.btnLinearCal4 = new System.Windows.Forms.Button();
            this.btnLinearCal3 = new System.Windows.Forms.Button();
            this.btnLinearCal2 = new System.Windows.Forms.Button();
            this.lblLinearCounts4 = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblLinearCounts3 = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblLinearCounts2 = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblLinearCounts1 = new EVTADOR.Revolution.Library.GradientLabel();
            this.btnLinearCal1 = new System.Windows.Forms.Button();
            this.txtLinearWeight4 = new System.Windows.Forms.TextBox();
            this.txtLinearWeight3 = new System.Windows.Forms.TextBox();
            this.txtLinearWeight2 = new System.Windows.Forms.TextBox();
            this.txtLinearWeight1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.lblSummaryStatus = new System.Windows.Forms.Label();
            this.lblOldSpan = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblOldValue = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblOldZero = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblNewSpan = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblNewValue = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblNewZero = new EVTADOR.Revolution.Library.GradientLabel();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlIntro = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlMethod.SuspendLayout();
            this.pnlTestWeightAmount.SuspendLayout();
            this.pnlRemoveWeight.SuspendLayout();
            this.pnlAddWeight.SuspendLayout();
            this.pnlReZero.SuspendLayout();
            this.pnlLinear.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            this.pnlIntro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(160, 662);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 662);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(912, 40);
            this.panel1.TabIndex = 5;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(816, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Location = new System.Drawing.Point(636, 8);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 24);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "< &Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(720, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "&Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblStepCaption);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(160, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(752, 40);
            this.panel2.TabIndex = 7;
            // 
            // lblStepCaption
            // 
            this.lblStepCaption.BackColor = System.Drawing.Color.White;
            this.lblStepCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStepCaption.Location = new System.Drawing.Point(0, 0);
            this.lblStepCaption.Name = "lblStepCaption";
            this.lblStepCaption.Size = new System.Drawing.Size(752, 40);
            this.lblStepCaption.TabIndex = 0;
            this.lblStepCaption.Text = "Wizard Step Caption";
            this.lblStepCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMethod
            // 
            this.pnlMethod.Controls.Add(this.optLinearCal);
            this.pnlMethod.Controls.Add(this.optStandardCal);
            this.pnlMethod.Location = new System.Drawing.Point(192, 80);
            this.pnlMethod.Name = "pnlMethod";
            this.pnlMethod.Size = new System.Drawing.Size(320, 224);
            this.pnlMethod.TabIndex = 8;
            this.pnlMethod.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // optLinearCal
            // 
            this.optLinearCal.Location = new System.Drawing.Point(56, 96);
            this.optLinearCal.Name = "optLinearCal";
            this.optLinearCal.Size = new System.Drawing.Size(224, 24);
            this.optLinearCal.TabIndex = 1;
            this.optLinearCal.Text = "Standard with Multi-Point Linearization";
            this.optLinearCal.CheckedChanged += new System.EventHandler(this.optLinearCal_CheckedChanged);
            // 
            // optStandardCal
            // 
            this.optStandardCal.Checked = true;
            this.optStandardCal.Location = new System.Drawing.Point(56, 56);
            this.optStandardCal.Name = "optStandardCal";
            this.optStandardCal.Size = new System.Drawing.Size(216, 24);
            this.optStandardCal.TabIndex = 0;
            this.optStandardCal.TabStop = true;
            this.optStandardCal.Text = "Standard Calibration";
            // 
            // pnlTestWeightAmount
            // 
            this.pnlTestWeightAmount.Controls.Add(this.lblTestWeightStatus);
            this.pnlTestWeightAmount.Controls.Add(this.chkUsingChains);
            this.pnlTestWeightAmount.Controls.Add(this.txtTestWeight);
            this.pnlTestWeightAmount.Controls.Add(this.label2);
            this.pnlTestWeightAmount.Location = new System.Drawing.Point(520, 48);
            this.pnlTestWeightAmount.Name = "pnlTestWeightAmount";
            this.pnlTestWeightAmount.Size = new System.Drawing.Size(320, 224);
            this.pnlTestWeightAmount.TabIndex = 9;
            this.pnlTestWeightAmount.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // lblTestWeightStatus
            // 
            this.lblTestWeightStatus.Location = new System.Drawing.Point(8, 184);
            this.lblTestWeightStatus.Name = "lblTestWeightStatus";
            this.lblTestWeightStatus.Size = new System.Drawing.Size(304, 32);
            this.lblTestWeightStatus.TabIndex = 3;
            this.lblTestWeightStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkUsingChains
            // 
            this.chkUsingChains.Location = new System.Drawing.Point(56, 96);
            this.chkUsingChains.Name = "chkUsingChains";
            this.chkUsingChains.Size = new System.Drawing.Size(208, 40);
            this.chkUsingChains.TabIndex = 2;
            this.chkUsingChains.Text = "Chains or Hooks are used during calibration.";
            this.chkUsingChains.CheckedChanged += new System.EventHandler(this.chkUsingChains_CheckedChanged);
            // 
            // txtTestWeight
            // 
            this.txtTestWeight.Location = new System.Drawing.Point(56, 64);
            this.txtTestWeight.Name = "txtTestWeight";
            this.txtTestWeight.Size = new System.Drawing.Size(208, 21);
            this.txtTestWeight.TabIndex = 1;
            this.txtTestWeight.TextChanged += new System.EventHandler(this.txtTestWeight_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(56, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(208, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Amount of Test Weight";
            // 
            // pnlRemoveWeight
            // 
            this.pnlRemoveWeight.Controls.Add(this.lblZeroCalStatus);
            this.pnlRemoveWeight.Controls.Add(this.btnCalZero);
            this.pnlRemoveWeight.Location = new System.Drawing.Point(560, 80);
            this.pnlRemoveWeight.Name = "pnlRemoveWeight";
            this.pnlRemoveWeight.Size = new System.Drawing.Size(320, 224);
            this.pnlRemoveWeight.TabIndex = 10;
            this.pnlRemoveWeight.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // lblZeroCalStatus
            // 
            this.lblZeroCalStatus.Location = new System.Drawing.Point(8, 184);
            this.lblZeroCalStatus.Name = "lblZeroCalStatus";
            this.lblZeroCalStatus.Size = new System.Drawing.Size(304, 32);
            this.lblZeroCalStatus.TabIndex = 1;
            this.lblZeroCalStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCalZero
            // 
            this.btnCalZero.Location = new System.Drawing.Point(48, 56);
            this.btnCalZero.Name = "btnCalZero";
            this.btnCalZero.Size = new System.Drawing.Size(224, 48);
            this.btnCalZero.TabIndex = 0;
            this.btnCalZero.Text = "Click to Calibrate Zero";
            this.btnCalZero.Click += new System.EventHandler(this.btnCalZero_Click);
            // 
            // pnlAddWeight
            // 
            this.pnlAddWeight.Controls.Add(this.lblSpanStatus);
            this.pnlAddWeight.Controls.Add(this.btnCalSpan);
            this.pnlAddWeight.Location = new System.Drawing.Point(176, 336);
            this.pnlAddWeight.Name = "pnlAddWeight";
            this.pnlAddWeight.Size = new System.Drawing.Size(320, 224);
            this.pnlAddWeight.TabIndex = 11;
            this.pnlAddWeight.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // lblSpanStatus
            // 
            this.lblSpanStatus.Location = new System.Drawing.Point(8, 184);
            this.lblSpanStatus.Name = "lblSpanStatus";
            this.lblSpanStatus.Size = new System.Drawing.Size(304, 32);
            this.lblSpanStatus.TabIndex = 5;
            this.lblSpanStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCalSpan
            // 
            this.btnCalSpan.Location = new System.Drawing.Point(48, 56);
            this.btnCalSpan.Name = "btnCalSpan";
            this.btnCalSpan.Size = new System.Drawing.Size(224, 48);
            this.btnCalSpan.TabIndex = 1;
            this.btnCalSpan.Text = "Click to Calibrate Span";
            this.btnCalSpan.Click += new System.EventHandler(this.btnCalSpan_Click);
            // 
            // pnlReZero
            // 
            this.pnlReZero.Controls.Add(this.lblRezeroStatus);
            this.pnlReZero.Controls.Add(this.btnReZero);
            this.pnlReZero.Location = new System.Drawing.Point(208, 384);
            this.pnlReZero.Name = "pnlReZero";
            this.pnlReZero.Size = new System.Drawing.Size(320, 224);
            this.pnlReZero.TabIndex = 12;
            this.pnlReZero.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // lblRezeroStatus
            // 
            this.lblRezeroStatus.Location = new System.Drawing.Point(8, 184);
            this.lblRezeroStatus.Name = "lblRezeroStatus";
            this.lblRezeroStatus.Size = new System.Drawing.Size(304, 32);
            this.lblRezeroStatus.TabIndex = 4;
            this.lblRezeroStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReZero
            // 
            this.btnReZero.Location = new System.Drawing.Point(48, 56);
            this.btnReZero.Name = "btnReZero";
            this.btnReZero.Size = new System.Drawing.Size(224, 48);
            this.btnReZero.TabIndex = 1;
            this.btnReZero.Text = "Click to Re-Zero";
            this.btnReZero.Click += new System.EventHandler(this.btnReZero_Click);
            // 
            // pnlLinear
            // 
            this.pnlLinear.Controls.Add(this.lblLinearStatus);
            this.pnlLinear.Controls.Add(this.btnLinearCal4);
            this.pnlLinear.Controls.Add(this.btnLinearCal3);
            this.pnlLinear.Controls.Add(this.btnLinearCal2);
            this.pnlLinear.Controls.Add(this.lblLinearCounts4);
            this.pnlLinear.Controls.Add(this.lblLinearCounts3);
            this.pnlLinear.Controls.Add(this.lblLinearCounts2);
            this.pnlLinear.Controls.Add(this.lblLinearCounts1);
            this.pnlLinear.Controls.Add(this.btnLinearCal1);
            this.pnlLinear.Controls.Add(this.txtLinearWeight4);
            this.pnlLinear.Controls.Add(this.txtLinearWeight3);
            this.pnlLinear.Controls.Add(this.txtLinearWeight2);
            this.pnlLinear.Controls.Add(this.txtLinearWeight1);
            this.pnlLinear.Controls.Add(this.label12);
            this.pnlLinear.Controls.Add(this.label11);
            this.pnlLinear.Controls.Add(this.label5);
            this.pnlLinear.Controls.Add(this.label4);
            this.pnlLinear.Controls.Add(this.label3);
            this.pnlLinear.Controls.Add(this.label1);
            this.pnlLinear.Location = new System.Drawing.Point(536, 328);
            this.pnlLinear.Name = "pnlLinear";
            this.pnlLinear.Size = new System.Drawing.Size(320, 224);
            this.pnlLinear.TabIndex = 13;
            this.pnlLinear.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // lblLinearStatus
            // 
            this.lblLinearStatus.Location = new System.Drawing.Point(8, 184);
            this.lblLinearStatus.Name = "lblLinearStatus";
            this.lblLinearStatus.Size = new System.Drawing.Size(304, 32);
            this.lblLinearStatus.TabIndex = 25;
            this.lblLinearStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLinearCal4
            // 
            this.btnLinearCal4.Enabled = false;
            this.btnLinearCal4.Location = new System.Drawing.Point(272, 120);
            this.btnLinearCal4.Name = "btnLinearCal4";
            this.btnLinearCal4.Size = new System.Drawing.Size(40, 21);
            this.btnLinearCal4.TabIndex = 23;
            this.btnLinearCal4.Text = "Go";
            this.btnLinearCal4.Click += new System.EventHandler(this.LinearCalGo_Click);
            // 
            // btnLinearCal3
            // 
            this.btnLinearCal3.Enabled = false;
            this.btnLinearCal3.Location = new System.Drawing.Point(272, 88);
            this.btnLinearCal3.Name = "btnLinearCal3";
            this.btnLinearCal3.Size = new System.Drawing.Size(40, 21);
            this.btnLinearCal3.TabIndex = 22;
            this.btnLinearCal3.Text = "Go";
            this.btnLinearCal3.Click += new System.EventHandler(this.LinearCalGo_Click);
            // 
            // btnLinearCal2
            // 
            this.btnLinearCal2.Enabled = false;
            this.btnLinearCal2.Location = new System.Drawing.Point(272, 56);
            this.btnLinearCal2.Name = "btnLinearCal2";
            this.btnLinearCal2.Size = new System.Drawing.Size(40, 21);
            this.btnLinearCal2.TabIndex = 21;
            this.btnLinearCal2.Text = "Go";
            this.btnLinearCal2.Click += new System.EventHandler(this.LinearCalGo_Click);
            // 
            // lblLinearCounts4
            // 
            this.lblLinearCounts4.BackColor = System.Drawing.SystemColors.Window;
            this.lblLinearCounts4.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblLinearCounts4.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblLinearCounts4.ColorRight = System.Drawing.SystemColors.Control;
            this.lblLinearCounts4.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblLinearCounts4.EnableColorBorder = true;
            this.lblLinearCounts4.EnableGradient = true;
            this.lblLinearCounts4.Location = new System.Drawing.Point(184, 120);
            this.lblLinearCounts4.Name = "lblLinearCounts4";
            this.lblLinearCounts4.Size = new System.Drawing.Size(80, 21);
            this.lblLinearCounts4.TabIndex = 19;
            this.lblLinearCounts4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLinearCounts3
            // 
            this.lblLinearCounts3.BackColor = System.Drawing.SystemColors.Window;
            this.lblLinearCounts3.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblLinearCounts3.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblLinearCounts3.ColorRight = System.Drawing.SystemColors.Control;
            this.lblLinearCounts3.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblLinearCounts3.EnableColorBorder = true;
            this.lblLinearCounts3.EnableGradient = true;
            this.lblLinearCounts3.Location = new System.Drawing.Point(184, 88);
            this.lblLinearCounts3.Name = "lblLinearCounts3";
            this.lblLinearCounts3.Size = new System.Drawing.Size(80, 21);
            this.lblLinearCounts3.TabIndex = 18;
            this.lblLinearCounts3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLinearCounts2
            // 
            this.lblLinearCounts2.BackColor = System.Drawing.SystemColors.Window;
            this.lblLinearCounts2.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblLinearCounts2.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblLinearCounts2.ColorRight = System.Drawing.SystemColors.Control;
            this.lblLinearCounts2.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblLinearCounts2.EnableColorBorder = true;
            this.lblLinearCounts2.EnableGradient = true;
            this.lblLinearCounts2.Location = new System.Drawing.Point(184, 56);
            this.lblLinearCounts2.Name = "lblLinearCounts2";
            this.lblLinearCounts2.Size = new System.Drawing.Size(80, 21);
            this.lblLinearCounts2.TabIndex = 17;
            this.lblLinearCounts2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLinearCounts1
            // 
            this.lblLinearCounts1.BackColor = System.Drawing.SystemColors.Window;
            this.lblLinearCounts1.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblLinearCounts1.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblLinearCounts1.ColorRight = System.Drawing.SystemColors.Control;
            this.lblLinearCounts1.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblLinearCounts1.EnableColorBorder = true;
            this.lblLinearCounts1.EnableGradient = true;
            this.lblLinearCounts1.Location = new System.Drawing.Point(184, 24);
            this.lblLinearCounts1.Name = "lblLinearCounts1";
            this.lblLinearCounts1.Size = new System.Drawing.Size(80, 21);
            this.lblLinearCounts1.TabIndex = 16;
            this.lblLinearCounts1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLinearCal1
            // 
            this.btnLinearCal1.Enabled = false;
            this.btnLinearCal1.Location = new System.Drawing.Point(272, 24);
            this.btnLinearCal1.Name = "btnLinearCal1";
            this.btnLinearCal1.Size = new System.Drawing.Size(40, 21);
            this.btnLinearCal1.TabIndex = 13;
            this.btnLinearCal1.Text = "Go";
            this.btnLinearCal1.Click += new System.EventHandler(this.LinearCalGo_Click);
            // 
            // txtLinearWeight4
            // 
            this.txtLinearWeight4.Location = new System.Drawing.Point(96, 120);
            this.txtLinearWeight4.Name = "txtLinearWeight4";
            this.txtLinearWeight4.Size = new System.Drawing.Size(80, 21);
            this.txtLinearWeight4.TabIndex = 10;
            this.txtLinearWeight4.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
            // 
            // txtLinearWeight3
            // 
            this.txtLinearWeight3.Location = new System.Drawing.Point(96, 88);
            this.txtLinearWeight3.Name = "txtLinearWeight3";
            this.txtLinearWeight3.Size = new System.Drawing.Size(80, 21);
            this.txtLinearWeight3.TabIndex = 9;
            this.txtLinearWeight3.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
            // 
            // txtLinearWeight2
            // 
            this.txtLinearWeight2.Location = new System.Drawing.Point(96, 56);
            this.txtLinearWeight2.Name = "txtLinearWeight2";
            this.txtLinearWeight2.Size = new System.Drawing.Size(80, 21);
            this.txtLinearWeight2.TabIndex = 8;
            this.txtLinearWeight2.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
            // 
            // txtLinearWeight1
            // 
            this.txtLinearWeight1.Location = new System.Drawing.Point(96, 24);
            this.txtLinearWeight1.Name = "txtLinearWeight1";
            this.txtLinearWeight1.Size = new System.Drawing.Size(80, 21);
            this.txtLinearWeight1.TabIndex = 7;
            this.txtLinearWeight1.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(184, 8);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 16);
            this.label12.TabIndex = 6;
            this.label12.Text = "Counts";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(96, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 16);
            this.label11.TabIndex = 5;
            this.label11.Text = "Weight Value";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.TabIndex = 3;
            this.label5.Text = "Linear Point #4";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "Linear Point #3";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Linear Point #2";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Linear Point #1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.lblSummaryStatus);
            this.pnlSummary.Controls.Add(this.lblOldSpan);
            this.pnlSummary.Controls.Add(this.lblOldValue);
            this.pnlSummary.Controls.Add(this.lblOldZero);
            this.pnlSummary.Controls.Add(this.lblNewSpan);
            this.pnlSummary.Controls.Add(this.lblNewValue);
            this.pnlSummary.Controls.Add(this.lblNewZero);
            this.pnlSummary.Controls.Add(this.label16);
            this.pnlSummary.Controls.Add(this.label15);
            this.pnlSummary.Controls.Add(this.label14);
            this.pnlSummary.Controls.Add(this.label13);
            this.pnlSummary.Controls.Add(this.label7);
            this.pnlSummary.Location = new System.Drawing.Point(560, 384);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(320, 224);
            this.pnlSummary.TabIndex = 14;
            this.pnlSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // lblSummaryStatus
            // 
            this.lblSummaryStatus.Location = new System.Drawing.Point(8, 184);
            this.lblSummaryStatus.Name = "lblSummaryStatus";
            this.lblSummaryStatus.Size = new System.Drawing.Size(304, 32);
            this.lblSummaryStatus.TabIndex = 26;
            this.lblSummaryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOldSpan
            // 
            this.lblOldSpan.BackColor = System.Drawing.SystemColors.Window;
            this.lblOldSpan.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblOldSpan.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblOldSpan.ColorRight = System.Drawing.SystemColors.Control;
            this.lblOldSpan.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblOldSpan.EnableColorBorder = true;
            this.lblOldSpan.EnableGradient = true;
            this.lblOldSpan.Location = new System.Drawing.Point(208, 136);
            this.lblOldSpan.Name = "lblOldSpan";
            this.lblOldSpan.Size = new System.Drawing.Size(88, 21);
            this.lblOldSpan.TabIndex = 22;
            this.lblOldSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOldValue
            // 
            this.lblOldValue.BackColor = System.Drawing.SystemColors.Window;
            this.lblOldValue.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblOldValue.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblOldValue.ColorRight = System.Drawing.SystemColors.Control;
            this.lblOldValue.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblOldValue.EnableColorBorder = true;
            this.lblOldValue.EnableGradient = true;
            this.lblOldValue.Location = new System.Drawing.Point(208, 96);
            this.lblOldValue.Name = "lblOldValue";
            this.lblOldValue.Size = new System.Drawing.Size(88, 21);
            this.lblOldValue.TabIndex = 21;
            this.lblOldValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOldZero
            // 
            this.lblOldZero.BackColor = System.Drawing.SystemColors.Window;
            this.lblOldZero.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblOldZero.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblOldZero.ColorRight = System.Drawing.SystemColors.Control;
            this.lblOldZero.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblOldZero.EnableColorBorder = true;
            this.lblOldZero.EnableGradient = true;
            this.lblOldZero.Location = new System.Drawing.Point(208, 56);
            this.lblOldZero.Name = "lblOldZero";
            this.lblOldZero.Size = new System.Drawing.Size(88, 21);
            this.lblOldZero.TabIndex = 20;
            this.lblOldZero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewSpan
            // 
            this.lblNewSpan.BackColor = System.Drawing.SystemColors.Window;
            this.lblNewSpan.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblNewSpan.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblNewSpan.ColorRight = System.Drawing.SystemColors.Control;
            this.lblNewSpan.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblNewSpan.EnableColorBorder = true;
            this.lblNewSpan.EnableGradient = true;
            this.lblNewSpan.Location = new System.Drawing.Point(104, 136);
            this.lblNewSpan.Name = "lblNewSpan";
            this.lblNewSpan.Size = new System.Drawing.Size(88, 21);
            this.lblNewSpan.TabIndex = 19;
            this.lblNewSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewValue
            // 
            this.lblNewValue.BackColor = System.Drawing.SystemColors.Window;
            this.lblNewValue.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblNewValue.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblNewValue.ColorRight = System.Drawing.SystemColors.Control;
            this.lblNewValue.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblNewValue.EnableColorBorder = true;
            this.lblNewValue.EnableGradient = true;
            this.lblNewValue.Location = new System.Drawing.Point(104, 96);
            this.lblNewValue.Name = "lblNewValue";
            this.lblNewValue.Size = new System.Drawing.Size(88, 21);
            this.lblNewValue.TabIndex = 18;
            this.lblNewValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewZero
            // 
            this.lblNewZero.BackColor = System.Drawing.SystemColors.Window;
            this.lblNewZero.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblNewZero.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblNewZero.ColorRight = System.Drawing.SystemColors.Control;
            this.lblNewZero.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblNewZero.EnableColorBorder = true;
            this.lblNewZero.EnableGradient = true;
            this.lblNewZero.Location = new System.Drawing.Point(104, 56);
            this.lblNewZero.Name = "lblNewZero";
            this.lblNewZero.Size = new System.Drawing.Size(88, 21);
            this.lblNewZero.TabIndex = 17;
            this.lblNewZero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(208, 32);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(88, 16);
            this.label16.TabIndex = 5;
            this.label16.Text = "Current/Old";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(104, 32);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(88, 16);
            this.label15.TabIndex = 4;
            this.label15.Text = "New";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 138);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 16);
            this.label14.TabIndex = 3;
            this.label14.Text = "Span Counts";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 98);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(88, 16);
            this.label13.TabIndex = 2;
            this.label13.Text = "Value";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 16);
            this.label7.TabIndex = 1;
            this.label7.Text = "Zero Counts";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlIntro
            // 
            this.pnlIntro.BackColor = System.Drawing.Color.White;
            this.pnlIntro.Controls.Add(this.label10);
            this.pnlIntro.Controls.Add(this.label9);
            this.pnlIntro.Controls.Add(this.label8);
            this.pnlIntro.Location = new System.Drawing.Point(160, 40);
            this.pnlIntro.Name = "pnlIntro";
            this.pnlIntro.Size = new System.Drawing.Size(320, 224);
            this.pnlIntro.TabIndex = 15;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(304, 72);
            this.label10.TabIndex = 5;
            this.label10.Text = "This wizard will help you quickly and easily calibrate your weight indicator.";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label9.Location = new System.Drawing.Point(8, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(280, 56);
            this.label9.TabIndex = 4;
            this.label9.Text = "Welcome to the Calibration Wizard.";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 192);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(192, 16);
            this.label8.TabIndex = 3;
            this.label8.Text = "To continue, click \'Next\'.";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // CalibrationWizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(912, 702);
            this.ControlBox = false;
            this.Controls.Add(this.pnlRemoveWeight);
            this.Controls.Add(this.pnlLinear);
            this.Controls.Add(this.pnlSummary);
            this.Controls.Add(this.pnlAddWeight);
            this.Controls.Add(this.pnlTestWeightAmount);
            this.Controls.Add(this.pnlReZero);
            this.Controls.Add(this.pnlMethod);
            this.Controls.Add(this.pnlIntro);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationWizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlMethod.ResumeLayout(false);
            this.pnlTestWeightAmount.ResumeLayout(false);
            this.pnlTestWeightAmount.PerformLayout();
            this.pnlRemoveWeight.ResumeLayout(false);
            this.pnlAddWeight.ResumeLayout(false);
            this.pnlReZero.ResumeLayout(false);
            this.pnlLinear.ResumeLayout(false);
            this.pnlLinear.PerformLayout();
            this.pnlSummary.ResumeLayout(false);
            this.pnlIntro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The steps in forward order. Navigation switches on these names and does no arithmetic on
        /// the numbers.
        /// </summary>
        private enum WizardStep
        {
            Intro = 0,
            GetCalibrationMethod = 1,
            GetSpanWeightValue = 2,
            RemoveWeightAndCalibrateZero = 3,
            AddWeightAndCalibrateSpan = 4,
            Linear = 5,
            ReZero = 6,
            Summary = 7,
        }

        /// <summary>
        /// Calibration values held as the indicator's reply text, not as numbers, so they can be
        /// sent back unchanged.
        /// </summary>
        private class CalibrationData
        {
            public string ZeroCounts = string.Empty;
            public string WeightValue = string.Empty;
            public string SpanCounts = string.Empty;
        }

        private class LinearCalData
        {
            /// <summary>
            /// Five slots each, of which the form uses indices 0 to 3 for linear points 1 to 4.
            /// </summary>
            public string[] Counts = new string[5] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            public string[] Weight = new string[5] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        }
    }

}
