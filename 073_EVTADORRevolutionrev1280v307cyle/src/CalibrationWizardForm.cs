/*
 * Runs a step-by-step calibration dialog for one scale on a connected indicator. The constructor
 * reads the scale's calibration type and whether its data object implements ILinearCalibration. It
 * then stacks the step panels in one spot and shows the intro step. btnNext_Click and
 * btnBack_Click move m_currentStep along paths chosen by the method radio buttons, the chains
 * checkbox and the calibration type; SetCurrentPanel shows the matching panel and SetButtonStates
 * enables navigation from the two move flags. The calibration buttons send scale-prefixed commands
 * through IIndicatorComm, Cancel writes the snapshot taken in m_oldCalData back, and Finish copies
 * the values read at the summary into the ScaleDataCollection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Globalization;
using System.Text;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
public class CalibrationWizardForm : Form
{
	/// <summary>
	/// Starts true so Next works on the intro step. Every step change and every calibration result
	/// resets it, and SetButtonStates copies it to btnNext on every step except the summary.
	/// </summary>
	private bool	m_canMoveForward = true;
	/// <summary>
	/// Starts false, so Back stays disabled until Next has left the intro step.
	/// </summary>
	private bool	m_canMoveBackward;
	/// <summary>
	/// Set only by SetCurrentPanel, and only when it chooses the summary panel; while true,
	/// SetButtonStates turns Next into an always-enabled Finish button.
	/// </summary>
	private bool	m_atFinish;
    /// <summary>
    /// Set by each calibration button before its command is sent, so a failed attempt also counts.
    /// Once set, the old calibration is not read again, and Cancel writes it back.
    /// </summary>
    private bool    m_haveDoneCalibration;
    /// <summary>
    /// Read once from the indicator's loadcell assignment for this scale. Only the exact value
    /// "Section Match" changes anything: it enlarges the form and routes the WeightValue step to
    /// SectionMatch.
    /// </summary>
    private string  m_calibrationType;

	/// <summary>
	/// Decides whether the five linear points are read, restored and saved, and whether the linear
	/// method can be selected.
	/// </summary>
	private bool	m_indicatorSupportsLinear;
	/// <summary>
	/// These three flags mirror optLinearCal, optTheoreticalCal and chkUsingChains through their
	/// CheckedChanged handlers; navigation reads the flags, not the controls. With both method
	/// flags false, the standard path is taken.
	/// </summary>
	private bool	m_doingLinear;
	private bool	m_usingChains;
	private bool	m_doingTheoretical;

	/// <summary>
	/// Transitions between steps are hand-coded in btnNext_Click and btnBack_Click, not derived
	/// from this declared order. SetCurrentPanel maps Summary through its final else branch.
	/// </summary>
	enum WizardStep
	{
		Intro,
		Method,
		Theoretical,
        SectionMatch,
		WeightValue,
		RemoveWeight,
		AddWeight,
		ReZero,
		Linear,
		Summary
	}

	/// <summary>
	/// Starts at Intro in the constructor; only the two navigation handlers change it, and each
	/// then calls SetCurrentPanel.
	/// </summary>
	WizardStep m_currentStep;
	
	/// <summary>
	/// Filled by GetCurrentCalibration before the first calibration command; RestoreOldCalibration
	/// and ShowSummary read it.
	/// </summary>
	CalibrationData m_oldCalData;
	/// <summary>
	/// Filled by GetNewCalibration each time the summary is shown; WriteScaleSettings copies it on
	/// Finish.
	/// </summary>
	CalibrationData m_newCalData;

	/// <summary>
	/// Linear counterparts of the two snapshots above; they stay at their empty defaults when the
	/// indicator does not support linear calibration.
	/// </summary>
	LinearCalData m_oldLinearCalData;
	LinearCalData m_newLinearCalData;

	private IIndicatorComm			m_IndicatorComm;
    private ScaleDataCollection		m_scaleData;
    /// <summary>
    /// Zero-based index into m_scaleData and the loadcell assignments; BuildCommandHeader adds one
    /// for the command prefix.
    /// </summary>
    private int						m_scaleNumber;
	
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
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label label11;
	private System.Windows.Forms.Label label12;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts1;
	private System.Windows.Forms.TextBox txtLinearWeight1;
	private System.Windows.Forms.TextBox txtLinearWeight2;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts2;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts3;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts4;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts5;
	private System.Windows.Forms.TextBox txtLinearWeight3;
	private System.Windows.Forms.TextBox txtLinearWeight4;
	private System.Windows.Forms.TextBox txtLinearWeight5;
	private System.Windows.Forms.Button btnLinearCal1;
	private System.Windows.Forms.Button btnLinearCal2;
	private System.Windows.Forms.Button btnLinearCal3;
	private System.Windows.Forms.Button btnLinearCal4;
	private System.Windows.Forms.Button btnLinearCal5;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.Label label14;
	private System.Windows.Forms.Label label15;
	private System.Windows.Forms.Label label16;
	private EVTADOR.Revolution.Library.GradientLabel lblOldSpan;
	private EVTADOR.Revolution.Library.GradientLabel lblOldValue;
	private EVTADOR.Revolution.Library.GradientLabel lblOldZero;
	private EVTADOR.Revolution.Library.GradientLabel lblNewSpan;
	private EVTADOR.Revolution.Library.GradientLabel lblNewValue;
	private EVTADOR.Revolution.Library.GradientLabel lblNewZero;
	private System.Windows.Forms.ErrorProvider errorProvider1;
	private System.Windows.Forms.RadioButton optTheoreticalCal;
	private System.Windows.Forms.Panel pnlTheoretical;
	private System.Windows.Forms.Button btnCalTheoretical;
	private System.Windows.Forms.StatusBar uxStatusBar;
	private System.Windows.Forms.StatusBarPanel uxCurrentStatus;
	private System.Windows.Forms.Panel pnlSection;
	private SectionCalibrationControl sectionCalibrationControl1;
	private SectionCalibrationControl sectionCalibrationControl2;
	private SectionCalibrationControl sectionCalibrationControl3;
	private SectionCalibrationControl sectionCalibrationControl4;
	private SectionCalibrationControl sectionCalibrationControl5;
	private SectionCalibrationControl sectionCalibrationControl6;
	private SectionCalibrationControl sectionCalibrationControl7;
	private SectionCalibrationControl sectionCalibrationControl8;
	private System.Windows.Forms.Label label17;
	private System.Windows.Forms.Label label18;
	private System.Windows.Forms.Label label19;
	private System.Windows.Forms.Label label20;
    private System.ComponentModel.Container components = null;

    public CalibrationWizardForm(int ScaleNumber, IIndicatorComm IndicatorComm, ScaleDataCollection scaleData)
    {
        InitializeComponent();
        m_scaleNumber = ScaleNumber;
        m_IndicatorComm = IndicatorComm;
        m_scaleData = scaleData;
        // The same ScaleNumber indexes both the loadcell assignment list and scaleData, so it must
        // be a valid index into each.
        m_calibrationType = m_scaleData.Indicator.ScaleLoadcellAssignmentChild[ScaleNumber].CalibrationType;

        
        // The check is by interface name on the runtime type of this scale's data object; any
        // implemented interface with that simple name enables linear support.
        if (scaleData[m_scaleNumber].GetType().GetInterface("ILinearCalibration") != null)
        {
        
            // 
            // Indicator supports Standard type Add-on Linear Calibration.
            //
            m_indicatorSupportsLinear = true;
        }
        else
        {
        
            // 
            // Indicator does not support Linear calibration.
            //
            m_indicatorSupportsLinear = false;
        }

        // Section Match gets the taller form because its panel holds eight section rows.
        if (m_calibrationType == "Section Match")
        {
            this.Size = new System.Drawing.Size(485, 485);
        }
        else
        {
            this.Size = new System.Drawing.Size(485, 375);
        }
        
        // Stacks the panels before the first SetCurrentPanel call, which then docks whichever
        // panel is shown so that it fills the form.
        PlacePanels();

        m_currentStep = WizardStep.Intro;
        // Shows the intro panel and sets the initial button states: Next enabled, Back disabled.
        SetCurrentPanel();
        this.Text = "Calibration Wizard - " + m_calibrationType;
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
        this.panel1 = new System.Windows.Forms.Panel();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnBack = new System.Windows.Forms.Button();
        this.btnNext = new System.Windows.Forms.Button();
        this.uxStatusBar = new System.Windows.Forms.StatusBar();
        this.uxCurrentStatus = new System.Windows.Forms.StatusBarPanel();
        this.panel2 = new System.Windows.Forms.Panel();
        this.lblStepCaption = new System.Windows.Forms.Label();
        this.pnlMethod = new System.Windows.Forms.Panel();
        this.optTheoreticalCal = new System.Windows.Forms.RadioButton();
        this.optLinearCal = new System.Windows.Forms.RadioButton();
        this.optStandardCal = new System.Windows.Forms.RadioButton();
        this.pnlTestWeightAmount = new System.Windows.Forms.Panel();
        this.chkUsingChains = new System.Windows.Forms.CheckBox();
        this.txtTestWeight = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.pnlRemoveWeight = new System.Windows.Forms.Panel();
        this.btnCalZero = new System.Windows.Forms.Button();
        this.pnlAddWeight = new System.Windows.Forms.Panel();
        this.btnCalSpan = new System.Windows.Forms.Button();
        this.pnlReZero = new System.Windows.Forms.Panel();
        this.btnReZero = new System.Windows.Forms.Button();
        this.pnlLinear = new System.Windows.Forms.Panel();
        this.btnLinearCal5 = new System.Windows.Forms.Button();
        this.btnLinearCal4 = new System.Windows.Forms.Button();
        this.btnLinearCal3 = new System.Windows.Forms.Button();
        this.btnLinearCal2 = new System.Windows.Forms.Button();
        this.lblLinearCounts5 = new EVTADOR.Revolution.Library.GradientLabel();
        this.lblLinearCounts4 = new EVTADOR.Revolution.Library.GradientLabel();
        this.lblLinearCounts3 = new EVTADOR.Revolution.Library.GradientLabel();
        this.lblLinearCounts2 = new EVTADOR.Revolution.Library.GradientLabel();
        this.lblLinearCounts1 = new EVTADOR.Revolution.Library.GradientLabel();
        this.btnLinearCal1 = new System.Windows.Forms.Button();
        this.txtLinearWeight5 = new System.Windows.Forms.TextBox();
        this.txtLinearWeight4 = new System.Windows.Forms.TextBox();
        this.txtLinearWeight3 = new System.Windows.Forms.TextBox();
        this.txtLinearWeight2 = new System.Windows.Forms.TextBox();
        this.txtLinearWeight1 = new System.Windows.Forms.TextBox();
        this.label12 = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.pnlSummary = new System.Windows.Forms.Panel();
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
        this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
        this.pnlTheoretical = new System.Windows.Forms.Panel();
        this.btnCalTheoretical = new System.Windows.Forms.Button();
        this.pnlSection = new System.Windows.Forms.Panel();
        this.sectionCalibrationControl1 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
        this.sectionCalibrationControl2 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
        this.sectionCalibrationControl3 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
        this.sectionCalibrationControl4 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
        this.sectionCalibrationControl5 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
        this.sectionCalibrationControl6 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
        this.sectionCalibrationControl7 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
        this.sectionCalibrationControl8 = new EVTADOR.Revolution.rev1280.v308.cyleDex.SectionCalibrationControl();
        this.label17 = new System.Windows.Forms.Label();
        this.label18 = new System.Windows.Forms.Label();
        this.label19 = new System.Windows.Forms.Label();
        this.label20 = new System.Windows.Forms.Label();
        this.panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.uxCurrentStatus)).BeginInit();
        this.panel2.SuspendLayout();
        this.pnlMethod.SuspendLayout();
        this.pnlTestWeightAmount.SuspendLayout();
        this.pnlRemoveWeight.SuspendLayout();
        this.pnlAddWeight.SuspendLayout();
        this.pnlReZero.SuspendLayout();
        this.pnlLinear.SuspendLayout();
        this.pnlSummary.SuspendLayout();
        this.pnlIntro.SuspendLayout();
        this.pnlTheoretical.SuspendLayout();
        this.pnlSection.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.SystemColors.Control;
        this.panel1.Controls.Add(this.btnCancel);
        this.panel1.Controls.Add(this.btnBack);
        this.panel1.Controls.Add(this.btnNext);
        this.panel1.Controls.Add(this.uxStatusBar);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel1.DockPadding.All = 2;
        this.panel1.Location = new System.Drawing.Point(0, 638);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(912, 64);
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
        // uxStatusBar
        // 
        this.uxStatusBar.Location = new System.Drawing.Point(2, 40);
        this.uxStatusBar.Name = "uxStatusBar";
        this.uxStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						this.uxCurrentStatus});
        this.uxStatusBar.ShowPanels = true;
        this.uxStatusBar.Size = new System.Drawing.Size(908, 22);
        this.uxStatusBar.SizingGrip = false;
        this.uxStatusBar.TabIndex = 17;
        this.uxStatusBar.Text = "statusBar1";
        // 
        // uxCurrentStatus
        // 
        this.uxCurrentStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
        this.uxCurrentStatus.Width = 908;
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.lblStepCaption);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel2.Location = new System.Drawing.Point(0, 0);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(912, 40);
        this.panel2.TabIndex = 7;
        // 
        // lblStepCaption
        // 
        this.lblStepCaption.BackColor = System.Drawing.Color.White;
        this.lblStepCaption.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblStepCaption.Location = new System.Drawing.Point(0, 0);
        this.lblStepCaption.Name = "lblStepCaption";
        this.lblStepCaption.Size = new System.Drawing.Size(912, 40);
        this.lblStepCaption.TabIndex = 0;
        this.lblStepCaption.Text = "Wizard Step Caption";
        this.lblStepCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // pnlMethod
        // 
        this.pnlMethod.Controls.Add(this.optTheoreticalCal);
        this.pnlMethod.Controls.Add(this.optLinearCal);
        this.pnlMethod.Controls.Add(this.optStandardCal);
        this.pnlMethod.Location = new System.Drawing.Point(320, -112);
        this.pnlMethod.Name = "pnlMethod";
        this.pnlMethod.Size = new System.Drawing.Size(320, 224);
        this.pnlMethod.TabIndex = 8;
        this.pnlMethod.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
        // 
        // optTheoreticalCal
        // 
        this.optTheoreticalCal.Location = new System.Drawing.Point(56, 136);
        this.optTheoreticalCal.Name = "optTheoreticalCal";
        this.optTheoreticalCal.Size = new System.Drawing.Size(224, 24);
        this.optTheoreticalCal.TabIndex = 2;
        this.optTheoreticalCal.Text = "Theoretical Calibration";
        this.optTheoreticalCal.CheckedChanged += new System.EventHandler(this.optTheoreticalCal_CheckedChanged);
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
        this.pnlTestWeightAmount.Controls.Add(this.chkUsingChains);
        this.pnlTestWeightAmount.Controls.Add(this.txtTestWeight);
        this.pnlTestWeightAmount.Controls.Add(this.label2);
        this.pnlTestWeightAmount.Location = new System.Drawing.Point(544, -104);
        this.pnlTestWeightAmount.Name = "pnlTestWeightAmount";
        this.pnlTestWeightAmount.Size = new System.Drawing.Size(320, 224);
        this.pnlTestWeightAmount.TabIndex = 9;
        this.pnlTestWeightAmount.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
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
        this.txtTestWeight.Text = "";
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
        this.pnlRemoveWeight.Controls.Add(this.btnCalZero);
        this.pnlRemoveWeight.Location = new System.Drawing.Point(808, 88);
        this.pnlRemoveWeight.Name = "pnlRemoveWeight";
        this.pnlRemoveWeight.Size = new System.Drawing.Size(320, 224);
        this.pnlRemoveWeight.TabIndex = 10;
        this.pnlRemoveWeight.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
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
        this.pnlAddWeight.Controls.Add(this.btnCalSpan);
        this.pnlAddWeight.Location = new System.Drawing.Point(-216, 600);
        this.pnlAddWeight.Name = "pnlAddWeight";
        this.pnlAddWeight.Size = new System.Drawing.Size(320, 224);
        this.pnlAddWeight.TabIndex = 11;
        this.pnlAddWeight.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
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
        this.pnlReZero.Controls.Add(this.btnReZero);
        this.pnlReZero.Location = new System.Drawing.Point(-256, 280);
        this.pnlReZero.Name = "pnlReZero";
        this.pnlReZero.Size = new System.Drawing.Size(320, 224);
        this.pnlReZero.TabIndex = 12;
        this.pnlReZero.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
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
        this.pnlLinear.Controls.Add(this.btnLinearCal5);
        this.pnlLinear.Controls.Add(this.btnLinearCal4);
        this.pnlLinear.Controls.Add(this.btnLinearCal3);
        this.pnlLinear.Controls.Add(this.btnLinearCal2);
        this.pnlLinear.Controls.Add(this.lblLinearCounts5);
        this.pnlLinear.Controls.Add(this.lblLinearCounts4);
        this.pnlLinear.Controls.Add(this.lblLinearCounts3);
        this.pnlLinear.Controls.Add(this.lblLinearCounts2);
        this.pnlLinear.Controls.Add(this.lblLinearCounts1);
        this.pnlLinear.Controls.Add(this.btnLinearCal1);
        this.pnlLinear.Controls.Add(this.txtLinearWeight5);
        this.pnlLinear.Controls.Add(this.txtLinearWeight4);
        this.pnlLinear.Controls.Add(this.txtLinearWeight3);
        this.pnlLinear.Controls.Add(this.txtLinearWeight2);
        this.pnlLinear.Controls.Add(this.txtLinearWeight1);
        this.pnlLinear.Controls.Add(this.label12);
        this.pnlLinear.Controls.Add(this.label11);
        this.pnlLinear.Controls.Add(this.label6);
        this.pnlLinear.Controls.Add(this.label5);
        this.pnlLinear.Controls.Add(this.label4);
        this.pnlLinear.Controls.Add(this.label3);
        this.pnlLinear.Controls.Add(this.label1);
        this.pnlLinear.Location = new System.Drawing.Point(840, 320);
        this.pnlLinear.Name = "pnlLinear";
        this.pnlLinear.Size = new System.Drawing.Size(320, 224);
        this.pnlLinear.TabIndex = 13;
        this.pnlLinear.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
        // 
        // btnLinearCal5
        // 
        this.btnLinearCal5.Enabled = false;
        this.btnLinearCal5.Location = new System.Drawing.Point(272, 152);
        this.btnLinearCal5.Name = "btnLinearCal5";
        this.btnLinearCal5.Size = new System.Drawing.Size(40, 21);
        this.btnLinearCal5.TabIndex = 24;
        this.btnLinearCal5.Text = "Go";
        this.btnLinearCal5.Click += new System.EventHandler(this.LinearCalGo_Click);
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
        // lblLinearCounts5
        // 
        this.lblLinearCounts5.BackColor = System.Drawing.SystemColors.Window;
        this.lblLinearCounts5.BorderColor = System.Drawing.SystemColors.Highlight;
        this.lblLinearCounts5.ColorLeft = System.Drawing.SystemColors.Window;
        this.lblLinearCounts5.ColorRight = System.Drawing.SystemColors.Control;
        this.lblLinearCounts5.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
        this.lblLinearCounts5.EnableColorBorder = true;
        this.lblLinearCounts5.EnableGradient = true;
        this.lblLinearCounts5.Location = new System.Drawing.Point(184, 152);
        this.lblLinearCounts5.Name = "lblLinearCounts5";
        this.lblLinearCounts5.Size = new System.Drawing.Size(80, 21);
        this.lblLinearCounts5.TabIndex = 20;
        this.lblLinearCounts5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
        // txtLinearWeight5
        // 
        this.txtLinearWeight5.Location = new System.Drawing.Point(96, 152);
        this.txtLinearWeight5.Name = "txtLinearWeight5";
        this.txtLinearWeight5.Size = new System.Drawing.Size(80, 21);
        this.txtLinearWeight5.TabIndex = 11;
        this.txtLinearWeight5.Text = "";
        this.txtLinearWeight5.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
        // 
        // txtLinearWeight4
        // 
        this.txtLinearWeight4.Location = new System.Drawing.Point(96, 120);
        this.txtLinearWeight4.Name = "txtLinearWeight4";
        this.txtLinearWeight4.Size = new System.Drawing.Size(80, 21);
        this.txtLinearWeight4.TabIndex = 10;
        this.txtLinearWeight4.Text = "";
        this.txtLinearWeight4.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
        // 
        // txtLinearWeight3
        // 
        this.txtLinearWeight3.Location = new System.Drawing.Point(96, 88);
        this.txtLinearWeight3.Name = "txtLinearWeight3";
        this.txtLinearWeight3.Size = new System.Drawing.Size(80, 21);
        this.txtLinearWeight3.TabIndex = 9;
        this.txtLinearWeight3.Text = "";
        this.txtLinearWeight3.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
        // 
        // txtLinearWeight2
        // 
        this.txtLinearWeight2.Location = new System.Drawing.Point(96, 56);
        this.txtLinearWeight2.Name = "txtLinearWeight2";
        this.txtLinearWeight2.Size = new System.Drawing.Size(80, 21);
        this.txtLinearWeight2.TabIndex = 8;
        this.txtLinearWeight2.Text = "";
        this.txtLinearWeight2.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
        // 
        // txtLinearWeight1
        // 
        this.txtLinearWeight1.Location = new System.Drawing.Point(96, 24);
        this.txtLinearWeight1.Name = "txtLinearWeight1";
        this.txtLinearWeight1.Size = new System.Drawing.Size(80, 21);
        this.txtLinearWeight1.TabIndex = 7;
        this.txtLinearWeight1.Text = "";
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
        // label6
        // 
        this.label6.Location = new System.Drawing.Point(8, 154);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(88, 16);
        this.label6.TabIndex = 4;
        this.label6.Text = "Linear Point #5";
        this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
        this.pnlSummary.Location = new System.Drawing.Point(832, 584);
        this.pnlSummary.Name = "pnlSummary";
        this.pnlSummary.Size = new System.Drawing.Size(320, 224);
        this.pnlSummary.TabIndex = 14;
        this.pnlSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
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
        this.pnlIntro.Location = new System.Drawing.Point(8, 48);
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
        // pnlTheoretical
        // 
        this.pnlTheoretical.Controls.Add(this.btnCalTheoretical);
        this.pnlTheoretical.Location = new System.Drawing.Point(-224, 360);
        this.pnlTheoretical.Name = "pnlTheoretical";
        this.pnlTheoretical.Size = new System.Drawing.Size(320, 224);
        this.pnlTheoretical.TabIndex = 16;
        // 
        // btnCalTheoretical
        // 
        this.btnCalTheoretical.Location = new System.Drawing.Point(48, 56);
        this.btnCalTheoretical.Name = "btnCalTheoretical";
        this.btnCalTheoretical.Size = new System.Drawing.Size(224, 48);
        this.btnCalTheoretical.TabIndex = 1;
        this.btnCalTheoretical.Text = "Click to Perform Theoretical Calibration";
        this.btnCalTheoretical.Click += new System.EventHandler(this.btnCalTheoretical_Click);
        // 
        // pnlSection
        // 
        this.pnlSection.Controls.Add(this.label17);
        this.pnlSection.Controls.Add(this.label18);
        this.pnlSection.Controls.Add(this.label19);
        this.pnlSection.Controls.Add(this.label20);
        this.pnlSection.Controls.Add(this.sectionCalibrationControl8);
        this.pnlSection.Controls.Add(this.sectionCalibrationControl7);
        this.pnlSection.Controls.Add(this.sectionCalibrationControl6);
        this.pnlSection.Controls.Add(this.sectionCalibrationControl5);
        this.pnlSection.Controls.Add(this.sectionCalibrationControl4);
        this.pnlSection.Controls.Add(this.sectionCalibrationControl3);
        this.pnlSection.Controls.Add(this.sectionCalibrationControl2);
        this.pnlSection.Controls.Add(this.sectionCalibrationControl1);
        this.pnlSection.Location = new System.Drawing.Point(120, 136);
        this.pnlSection.Name = "pnlSection";
        this.pnlSection.Size = new System.Drawing.Size(560, 440);
        this.pnlSection.TabIndex = 17;
        // 
        // sectionCalibrationControl1
        // 
        this.sectionCalibrationControl1.EnableSectionMeasure = true;
        this.sectionCalibrationControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.sectionCalibrationControl1.Location = new System.Drawing.Point(16, 40);
        this.sectionCalibrationControl1.Name = "sectionCalibrationControl1";
        this.sectionCalibrationControl1.Size = new System.Drawing.Size(528, 45);
        this.sectionCalibrationControl1.Status = "Status";
        this.sectionCalibrationControl1.TabIndex = 53;
        // 
        // sectionCalibrationControl2
        // 
        this.sectionCalibrationControl2.EnableSectionMeasure = true;
        this.sectionCalibrationControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.sectionCalibrationControl2.Location = new System.Drawing.Point(16, 88);
        this.sectionCalibrationControl2.Name = "sectionCalibrationControl2";
        this.sectionCalibrationControl2.Size = new System.Drawing.Size(528, 45);
        this.sectionCalibrationControl2.Status = "Status";
        this.sectionCalibrationControl2.TabIndex = 54;
        // 
        // sectionCalibrationControl3
        // 
        this.sectionCalibrationControl3.EnableSectionMeasure = true;
        this.sectionCalibrationControl3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.sectionCalibrationControl3.Location = new System.Drawing.Point(16, 136);
        this.sectionCalibrationControl3.Name = "sectionCalibrationControl3";
        this.sectionCalibrationControl3.Size = new System.Drawing.Size(528, 45);
        this.sectionCalibrationControl3.Status = "Status";
        this.sectionCalibrationControl3.TabIndex = 55;
        // 
        // sectionCalibrationControl4
        // 
        this.sectionCalibrationControl4.EnableSectionMeasure = true;
        this.sectionCalibrationControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.sectionCalibrationControl4.Location = new System.Drawing.Point(16, 184);
        this.sectionCalibrationControl4.Name = "sectionCalibrationControl4";
        this.sectionCalibrationControl4.Size = new System.Drawing.Size(528, 45);
        this.sectionCalibrationControl4.Status = "Status";
        this.sectionCalibrationControl4.TabIndex = 56;
        // 
        // sectionCalibrationControl5
        // 
        this.sectionCalibrationControl5.EnableSectionMeasure = true;
        this.sectionCalibrationControl5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.sectionCalibrationControl5.Location = new System.Drawing.Point(16, 232);
        this.sectionCalibrationControl5.Name = "sectionCalibrationControl5";
        this.sectionCalibrationControl5.Size = new System.Drawing.Size(528, 45);
        this.sectionCalibrationControl5.Status = "Status";
        this.sectionCalibrationControl5.TabIndex = 57;
        // 
        // sectionCalibrationControl6
        // 
        this.sectionCalibrationControl6.EnableSectionMeasure = true;
        this.sectionCalibrationControl6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.sectionCalibrationControl6.Location = new System.Drawing.Point(16, 280);
        this.sectionCalibrationControl6.Name = "sectionCalibrationControl6";
        this.sectionCalibrationControl6.Size = new System.Drawing.Size(528, 45);
        this.sectionCalibrationControl6.Status = "Status";
        this.sectionCalibrationControl6.TabIndex = 58;
        // 
        // sectionCalibrationControl7
        // 
        this.sectionCalibrationControl7.EnableSectionMeasure = true;
        this.sectionCalibrationControl7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.sectionCalibrationControl7.Location = new System.Drawing.Point(16, 328);
        this.sectionCalibrationControl7.Name = "sectionCalibrationControl7";
        this.sectionCalibrationControl7.Size = new System.Drawing.Size(528, 45);
        this.sectionCalibrationControl7.Status = "Status";
        this.sectionCalibrationControl7.TabIndex = 59;
        // 
        // sectionCalibrationControl8
        // 
        this.sectionCalibrationControl8.EnableSectionMeasure = true;
        this.sectionCalibrationControl8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.sectionCalibrationControl8.Location = new System.Drawing.Point(16, 376);
        this.sectionCalibrationControl8.Name = "sectionCalibrationControl8";
        this.sectionCalibrationControl8.Size = new System.Drawing.Size(528, 45);
        this.sectionCalibrationControl8.Status = "Status";
        this.sectionCalibrationControl8.TabIndex = 60;
        // 
        // label17
        // 
        this.label17.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label17.Location = new System.Drawing.Point(400, 16);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(144, 22);
        this.label17.TabIndex = 64;
        this.label17.Text = "Normalization Values";
        this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label18
        // 
        this.label18.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label18.Location = new System.Drawing.Point(232, 16);
        this.label18.Name = "label18";
        this.label18.Size = new System.Drawing.Size(169, 22);
        this.label18.TabIndex = 63;
        this.label18.Text = "Status";
        this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label19
        // 
        this.label19.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label19.Location = new System.Drawing.Point(16, 16);
        this.label19.Name = "label19";
        this.label19.Size = new System.Drawing.Size(137, 22);
        this.label19.TabIndex = 62;
        this.label19.Text = "Section Pairs";
        this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label20
        // 
        this.label20.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.label20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label20.Location = new System.Drawing.Point(152, 16);
        this.label20.Name = "label20";
        this.label20.Size = new System.Drawing.Size(81, 22);
        this.label20.TabIndex = 61;
        this.label20.Text = "Calibrate";
        this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // CalibrationWizardForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
        this.ClientSize = new System.Drawing.Size(912, 702);
        this.ControlBox = false;
        this.Controls.Add(this.pnlSection);
        this.Controls.Add(this.pnlTheoretical);
        this.Controls.Add(this.pnlLinear);
        this.Controls.Add(this.pnlSummary);
        this.Controls.Add(this.pnlAddWeight);
        this.Controls.Add(this.pnlTestWeightAmount);
        this.Controls.Add(this.pnlRemoveWeight);
        this.Controls.Add(this.pnlReZero);
        this.Controls.Add(this.pnlMethod);
        this.Controls.Add(this.pnlIntro);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel1);
        this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CalibrationWizardForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Calibration Wizard";
        this.panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.uxCurrentStatus)).EndInit();
        this.panel2.ResumeLayout(false);
        this.pnlMethod.ResumeLayout(false);
        this.pnlTestWeightAmount.ResumeLayout(false);
        this.pnlRemoveWeight.ResumeLayout(false);
        this.pnlAddWeight.ResumeLayout(false);
        this.pnlReZero.ResumeLayout(false);
        this.pnlLinear.ResumeLayout(false);
        this.pnlSummary.ResumeLayout(false);
        this.pnlIntro.ResumeLayout(false);
        this.pnlTheoretical.ResumeLayout(false);
        this.pnlSection.ResumeLayout(false);
        this.ResumeLayout(false);

    }
	#endregion

	/// <summary>
	/// Calibration values kept as the strings the indicator returned; an empty string means the
	/// read was rejected or never made.
	/// </summary>
	class CalibrationData
	{
		public string ZeroCounts = "";
		public string WeightValue = "";
		public string SpanCounts = "";
	}

	/// <summary>
	/// Index 0 to 4 holds linear point 1 to 5: Counts for the WLIN.W parameters, Weight for WLIN.V.
	/// </summary>
	class LinearCalData
	{
		public string[] Counts = {"", "", "", "", ""};
		public string[] Weight = {"", "", "", "", ""};
	}
	
	/// <summary>
	/// Sends the zero command for this scale; success enables Next and failure disables it. Every
	/// command in this file passes the same timing arguments to SendCommand.
	/// </summary>
	private void DoZeroCalibration()
	{
		uxCurrentStatus.Text = "Calibrating Zero...";
		if( m_IndicatorComm.SendCommand( BuildCommandHeader() + "WZERO" ,0 , 10000, 5, Encoding.UTF8) )
		{
			uxCurrentStatus.Text = "Zero Calibration Complete.";
			m_canMoveForward = true;
			SetButtonStates();
		}
		else
		{
			uxCurrentStatus.Text = "Calibration Error.";
			m_canMoveForward = false;
			SetButtonStates();
						
		}
	}
	
	/// <summary>
	/// Writes the test weight first and sends the span command only if that write succeeded. For
	/// scale index 0 and a weight of 500 it sends "SC1.WVAL=500" and then "SC1.WSPAN". A failure at
	/// either step shows an error and leaves Next disabled.
	/// </summary>
	private void DoSpanCalibration()
	{
		uxCurrentStatus.Text = "Calibrating Span...";
		// txtTestWeight.Text is sent as typed; Next could only be reached through
		// txtTestWeight_TextChanged, which accepts whole numbers from 1 to 99999999.
		if( m_IndicatorComm.SendCommand( BuildCommandHeader() + "WVAL=" + txtTestWeight.Text ,0 , 10000, 5, Encoding.UTF8))
		{
			if( m_IndicatorComm.SendCommand( BuildCommandHeader() + "WSPAN" ,0 , 10000, 5, Encoding.UTF8) )
			{
				uxCurrentStatus.Text = "Span Calibration Complete.";
				m_canMoveForward = true;
				SetButtonStates();
			}
			else
			{
				uxCurrentStatus.Text = "Calibration Error.";
				m_canMoveForward = false;
				SetButtonStates();

			}
		}
		else
		{
			uxCurrentStatus.Text = "Calibration Error.";
			m_canMoveForward = false;
			SetButtonStates();
		}
	}
	
	/// <summary>
	/// Same pattern as zero calibration, with the re-zero command; this is the step used when
	/// chains or hooks were on the scale during calibration.
	/// </summary>
	private void DoReZeroCalibration()
	{
		uxCurrentStatus.Text = "Re-Zeroing...";
        if (m_IndicatorComm.SendCommand(BuildCommandHeader() + "REZERO", 0, 10000, 5, Encoding.UTF8))
		{
			uxCurrentStatus.Text = "Re-Zeroing Complete.";
			m_canMoveForward = true;
			SetButtonStates();
		}
		else
		{
			uxCurrentStatus.Text = "Re-Zero Error.";
			m_canMoveForward = false;
			SetButtonStates();
		}
	}

	/// <summary>
	/// Single-command calibration path that needs no test weight; success enables Next toward the
	/// summary.
	/// </summary>
	private void DoTheoreticalCalibration()
	{
		uxCurrentStatus.Text = "Performing Theoretical Calibration...";
        if (m_IndicatorComm.SendCommand(BuildCommandHeader() + "THEORETIC", 0, 10000, 5, Encoding.UTF8))
		{
			uxCurrentStatus.Text = "Theoretical Calibration Complete.";
			m_canMoveForward = true;
			SetButtonStates();
		}
		else
		{
			uxCurrentStatus.Text = "Calibration Error.";
			m_canMoveForward = false;
			SetButtonStates();
		}
	}

	/// <summary>
	/// Takes the snapshot that Cancel restores. Navigation and Cancel are disabled while the reads
	/// run one after another.
	/// </summary>
	private void GetCurrentCalibration()
	{
		uxCurrentStatus.Text = "Getting Current Calibration...";
		try
		{
			btnNext.Enabled = false;
			btnBack.Enabled = false;
			btnCancel.Enabled = false;
			m_oldLinearCalData = new LinearCalData();
			m_oldCalData = new CalibrationData();
			// CD, CW and WVAL fill the zero counts, span counts and weight value; a rejected read
			// leaves an empty string.
			m_oldCalData.ZeroCounts = GetParameterValue(BuildCommandHeader() + "CD");
			m_oldCalData.SpanCounts = GetParameterValue(BuildCommandHeader() + "CW");
			m_oldCalData.WeightValue = GetParameterValue(BuildCommandHeader() + "WVAL");
			if (m_indicatorSupportsLinear)
			{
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
			}
			// Clears the status only when every read completed; if a read throws, the finally
			// block still runs and the exception propagates.
			uxCurrentStatus.Text = "";
		}
		finally
		{
			// Next and Back come back from the move flags rather than their earlier state, and
			// Cancel is always re-enabled.
			btnCancel.Enabled = true;
			SetButtonStates();
		}

	}

	/// <summary>
	/// Repeats the reads of GetCurrentCalibration into the new snapshot; it is called each time the
	/// summary step is entered, so going back and returning refreshes the values.
	/// </summary>
	private void GetNewCalibration()
	{
		uxCurrentStatus.Text = "Getting New Calibration...";
		try
		{
			btnNext.Enabled = false;
			btnBack.Enabled = false;
			btnCancel.Enabled = false;
			m_newLinearCalData = new LinearCalData();
			m_newCalData = new CalibrationData();
			m_newCalData.ZeroCounts = GetParameterValue(BuildCommandHeader() + "CD");
			m_newCalData.SpanCounts = GetParameterValue(BuildCommandHeader() + "CW");
			m_newCalData.WeightValue = GetParameterValue(BuildCommandHeader() + "WVAL");
			if (m_indicatorSupportsLinear)
			{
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
			}
			uxCurrentStatus.Text = "";
		}
		finally
		{
			btnCancel.Enabled = true;
			SetButtonStates();
		}
	}
	/// <summary>
	/// Builds the one-based scale prefix, for example "SC3." for m_scaleNumber 2.
	/// </summary>
	private string BuildCommandHeader()
	{
		return "SC" + (m_scaleNumber + 1).ToString() + ".";
	}

	/// <summary>
	/// Reads one parameter, trims the reply and drops everything up to and including the first '='.
	/// The reply "SC1.CD=12345" gives "12345"; a reply with no '=' is kept whole. An empty reply or
	/// one starting with "??" gives "".
	/// </summary>
	protected string GetParameterValue(string command)
	{
		string returnValue = "";
		string IndicatorResponse = m_IndicatorComm.GetData( command, 0, false, true, Encoding.UTF8 ).Trim();
		int Pos = IndicatorResponse.IndexOf("=");
		if( Pos != -1)
		{
			IndicatorResponse = IndicatorResponse.Substring( Pos + 1 );
		}
		if( IsValidResponse(IndicatorResponse) )
		{
			returnValue = IndicatorResponse;
		}
		return returnValue;
	}
	
	/// <summary>
	/// Empty text or a leading "??" counts as rejected; any other text is accepted unchanged.
	/// </summary>
	protected bool IsValidResponse(string IndicatorResponse)
	{
		return IndicatorResponse.Length > 0 && !IndicatorResponse.StartsWith("??");
	}
	
	const string LINCOUNTBASE = "WLIN.W";
	const string LINWEIGHTBASE = "WLIN.V";
	
	/// <summary>
	/// Moves the nine standard step panels to one point so they overlap; pnlSection keeps its
	/// designer position until SetCurrentPanel docks it.
	/// </summary>
	private void PlacePanels()
	{
		Point loc = new Point(160, 40);
		pnlIntro.Location = loc;
		pnlMethod.Location = loc;
		pnlTestWeightAmount.Location = loc;
		pnlRemoveWeight.Location = loc;
		pnlAddWeight.Location = loc;
		pnlReZero.Location = loc;
		pnlLinear.Location = loc;
		pnlSummary.Location = loc;
		pnlTheoretical.Location = loc;
	}

	/// <summary>
	/// Writes WVAL, CD and CW, then linear W1 to W5 and V1 to V5 if supported, in that order. The
	/// first failed send throws, which skips the remaining writes, so the indicator can be left
	/// with some values restored. A single message box reports the failure, and the status is
	/// cleared either way.
	/// </summary>
	private void RestoreOldCalibration()
	{
		uxCurrentStatus.Text = "Restoring Old Calibration Data...";
		try
		{
			if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WVAL=" + m_oldCalData.WeightValue, 0, 10000, 5, Encoding.UTF8))
			{
				throw (new Exception());
			}
			if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "CD=" + m_oldCalData.ZeroCounts, 0, 10000, 5, Encoding.UTF8))
			{
				throw (new Exception());
			}
			if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "CW=" + m_oldCalData.SpanCounts, 0, 10000, 5, Encoding.UTF8))
			{
				throw (new Exception());
			}
			if (m_indicatorSupportsLinear)
			{
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W1=" + m_oldLinearCalData.Counts[0], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W2=" + m_oldLinearCalData.Counts[1], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W3=" + m_oldLinearCalData.Counts[2], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W4=" + m_oldLinearCalData.Counts[3], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.W5=" + m_oldLinearCalData.Counts[4], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V1=" + m_oldLinearCalData.Weight[0], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V2=" + m_oldLinearCalData.Weight[1], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V3=" + m_oldLinearCalData.Weight[2], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V4=" + m_oldLinearCalData.Weight[3], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
				if (!m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V5=" + m_oldLinearCalData.Weight[4], 0, 10000, 5, Encoding.UTF8))
				{
					throw (new Exception());
				}
			}		
		}
		catch
		{
			MessageBox.Show("Unable to restore the old calibration values.");
		}
		uxCurrentStatus.Text = "";
	}

	/// <summary>
	/// Picks the panel and caption for m_currentStep, then disables and hides all ten panels and
	/// shows only the chosen one. At the summary it also reads and displays the new calibration.
	/// </summary>
	private void SetCurrentPanel()
	{
		m_atFinish = false;
		Panel pnl;
		if (m_currentStep == WizardStep.Intro)
		{
			pnl = pnlIntro;
			lblStepCaption.Text = "";
		}
		else if (m_currentStep == WizardStep.Theoretical)
		{
			pnl = pnlTheoretical;
			lblStepCaption.Text = "This will perform a theoretical calibration on the cyleDex2.";
			uxCurrentStatus.Text = "";
		}
		else if (m_currentStep == WizardStep.Method)
		{
			pnl = pnlMethod;

			// Linear calibration can be chosen only when the scale data object implements the
			// linear interface.
			if (m_indicatorSupportsLinear)
			{
				optLinearCal.Enabled = true;
			}
			else
			{
				optLinearCal.Enabled = false;
			}
			lblStepCaption.Text = "Select the desired calibration method.";
		}
		else if (m_currentStep == WizardStep.WeightValue)
		{
			pnl = pnlTestWeightAmount;
			lblStepCaption.Text = "Enter the Test Weight Value and select if Chains or Hooks will be used to hang weights from the scale.";
		}
		else if (m_currentStep == WizardStep.SectionMatch)
		{
			pnl = pnlSection;
			lblStepCaption.Text = "section match message...";
		}
		else if (m_currentStep == WizardStep.RemoveWeight)
		{
			pnl = pnlRemoveWeight;
			lblStepCaption.Text = "Remove all weight from the scale. If you are using chains or hooks, they should be placed on the scale.";
			uxCurrentStatus.Text = "";
		}
		else if (m_currentStep == WizardStep.AddWeight)
		{
			pnl = pnlAddWeight;
			lblStepCaption.Text = "Add your test weights to the scale.";
		}
		else if (m_currentStep == WizardStep.ReZero)
		{
			pnl = pnlReZero;
			lblStepCaption.Text = "Remove all weight from the scale, including chains and hooks.";
		}
		else if (m_currentStep == WizardStep.Linear)
		{
			pnl = pnlLinear;
			lblStepCaption.Text = "Enter the test weights for linear calibration. The weights must be ascending, higher than zero and less than the span weight.";
		}
		else
		{
			// Reached only for Summary; m_atFinish must be set before SetButtonStates so that Next
			// becomes Finish.
			pnl = pnlSummary;
			lblStepCaption.Text = "Review the new calibration values and click 'Finish' to close the wizard and save the changes. Click 'Cancel' to restore the old calibration values.";
			m_atFinish = true;
		}
		pnlIntro.Enabled = false;
		pnlMethod.Enabled = false;
		pnlTestWeightAmount.Enabled = false;
		pnlRemoveWeight.Enabled = false;
		pnlAddWeight.Enabled = false;
		pnlReZero.Enabled = false;
		pnlLinear.Enabled = false;
		pnlSummary.Enabled = false;
		pnlTheoretical.Enabled = false;
		pnlSection.Enabled = false;
		
		pnlIntro.Visible = false;
		pnlMethod.Visible = false;
		pnlTestWeightAmount.Visible = false;
		pnlRemoveWeight.Visible = false;
		pnlAddWeight.Visible = false;
		pnlReZero.Visible = false;
		pnlLinear.Visible = false;
		pnlSummary.Visible = false;
		pnlTheoretical.Visible = false;
		pnlSection.Visible = false;
		
		// Only the chosen panel is enabled, visible and on top; docking it to Fill gives it the
		// whole form area between the caption and the button bar.
		pnl.Enabled = true;
		pnl.Visible = true;
		pnl.BringToFront();
		pnl.Dock = DockStyle.Fill;
		SetButtonStates();
		// GetNewCalibration's finally block calls SetButtonStates again, so Finish is enabled once
		// the reads finish.
		if (m_atFinish)
		{
            GetNewCalibration();
			ShowSummary();
		}
	}
	
	/// <summary>
	/// Finish is always enabled; Back follows m_canMoveBackward in both modes.
	/// </summary>
	private void SetButtonStates()
	{
		if (!m_atFinish)
		{
			btnNext.Text = "&Next >";
			btnNext.Enabled = m_canMoveForward;
			btnBack.Enabled = m_canMoveBackward;
		}
		else
		{
			btnNext.Text = "&Finish";
			btnNext.Enabled = true;
			btnBack.Enabled = m_canMoveBackward;
		}
	}

	
	/// <summary>
	/// Copies the new and old zero counts, weight value and span counts into the summary labels; it
	/// needs both snapshots filled.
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
	/// Called only from Finish. It updates the in-memory scale data; nothing is sent to the
	/// indicator here.
	/// </summary>
	private void WriteScaleSettings()
	{
		// The weight value is parsed with a point, as the indicator sends it. A rejected read
		// (GetParameterValue's "") is skipped and keeps its old value.
		if (m_newCalData.WeightValue.Length > 0)
			m_scaleData[m_scaleNumber].WeightValue	= Double.Parse(m_newCalData.WeightValue, CultureInfo.InvariantCulture);
		// Int32.Parse here uses the current culture; a value that is not an integer throws out of
		// the Finish click.
		if (m_newCalData.ZeroCounts.Length > 0)
			m_scaleData[m_scaleNumber].ZeroCounts	= Int32.Parse(m_newCalData.ZeroCounts);
		if (m_newCalData.SpanCounts.Length > 0)
			m_scaleData[m_scaleNumber].SpanCounts	= Int32.Parse(m_newCalData.SpanCounts);

		// Linear values are stored as the raw indicator strings, without parsing; a rejected read
		// is skipped.
		if (m_indicatorSupportsLinear)
		{
			if (m_newLinearCalData.Weight[0].Length > 0)
				m_scaleData[m_scaleNumber].LinearValue1	= m_newLinearCalData.Weight[0];	
			if (m_newLinearCalData.Weight[1].Length > 0)
				m_scaleData[m_scaleNumber].LinearValue2	= m_newLinearCalData.Weight[1];	
			if (m_newLinearCalData.Weight[2].Length > 0)
				m_scaleData[m_scaleNumber].LinearValue3	= m_newLinearCalData.Weight[2];	
			if (m_newLinearCalData.Weight[3].Length > 0)
				m_scaleData[m_scaleNumber].LinearValue4	= m_newLinearCalData.Weight[3];	
			if (m_newLinearCalData.Weight[4].Length > 0)
				m_scaleData[m_scaleNumber].LinearValue5	= m_newLinearCalData.Weight[4];	

			if (m_newLinearCalData.Counts[0].Length > 0)
				m_scaleData[m_scaleNumber].LinearCounts1= m_newLinearCalData.Counts[0];
			if (m_newLinearCalData.Counts[1].Length > 0)
				m_scaleData[m_scaleNumber].LinearCounts2= m_newLinearCalData.Counts[1];
			if (m_newLinearCalData.Counts[2].Length > 0)
				m_scaleData[m_scaleNumber].LinearCounts3= m_newLinearCalData.Counts[2];
			if (m_newLinearCalData.Counts[3].Length > 0)
				m_scaleData[m_scaleNumber].LinearCounts4= m_newLinearCalData.Counts[3];
			if (m_newLinearCalData.Counts[4].Length > 0)
				m_scaleData[m_scaleNumber].LinearCounts5= m_newLinearCalData.Counts[4];
		}
		
	}

	/// <summary>
	/// Draws a dark line and a light line just below it along the top edge, giving an etched
	/// separator.
	/// </summary>
	private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		e.Graphics.DrawLine( SystemPens.ControlDark, 0,0, panel1.Width, 0);
		e.Graphics.DrawLine( SystemPens.ControlLightLight, 0,1, panel1.Width, 1);
	}

	/// <summary>
	/// Shared by the step panels that subscribe to Paint; the sender must be a Panel, because its
	/// width sets the line length.
	/// </summary>
	private void WizardPanels_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		e.Graphics.DrawLine( SystemPens.ControlDark, 0,0, ((Panel) sender).Width, 0);
		e.Graphics.DrawLine( SystemPens.ControlLightLight, 0,1, ((Panel) sender).Width, 1);
	}

	/// <summary>
	/// Writes the old values back only if some calibration command was sent. Setting DialogResult
	/// closes the form when it is shown as a dialog.
	/// </summary>
	private void btnCancel_Click(object sender, System.EventArgs e)
	{
		if (m_haveDoneCalibration)
		{
			RestoreOldCalibration();
		}
		this.DialogResult = DialogResult.Cancel;
	}

	/// <summary>
	/// Moves forward through one of these paths: Intro, Method, WeightValue, RemoveWeight,
	/// AddWeight, Summary for standard; ReZero is inserted after AddWeight when chains are used,
	/// and Linear is inserted before Summary for linear. Theoretical goes Intro, Method,
	/// Theoretical, Summary.
	/// </summary>
	private void btnNext_Click(object sender, System.EventArgs e)
	{
		if (m_currentStep == WizardStep.Intro)
		{
			m_currentStep = WizardStep.Method;
			m_canMoveForward = true;
			m_canMoveBackward = true;
		}
		else if (m_currentStep == WizardStep.Method)
		{
			if (m_doingTheoretical)
			{
				m_currentStep = WizardStep.Theoretical;
				m_canMoveForward = false;
				m_canMoveBackward = true;
                // The snapshot is taken only once, so returning to this step after calibrating
                // keeps the pre-calibration values for Cancel.
                if (!this.m_haveDoneCalibration)
                {
                    GetCurrentCalibration();
                }
			}
			else
			{
				m_currentStep = WizardStep.WeightValue;
				// Next is enabled here as soon as the box has any text; typing is what runs the
				// full validation.
				m_canMoveForward = (txtTestWeight.Text.Length > 0);
				m_canMoveBackward = true;
			}
		}
		else if (m_currentStep == WizardStep.Theoretical)
		{
			m_currentStep = WizardStep.Summary;
			m_canMoveForward = false;
			m_canMoveBackward = true;
		}
		else if (m_currentStep == WizardStep.WeightValue)
		{
			// The Section Match branch goes to its own panel and does not take the old-calibration
			// snapshot.
			if (m_calibrationType == "Section Match")
			{
				m_currentStep = WizardStep.SectionMatch;
				m_canMoveForward = false;
				m_canMoveBackward = true;
			}
			else
			{
				m_currentStep = WizardStep.RemoveWeight;
				m_canMoveForward = false;
				m_canMoveBackward = true;
                if (!this.m_haveDoneCalibration)
                {
				    GetCurrentCalibration();
                }
			}
		}
		else if (m_currentStep == WizardStep.RemoveWeight)
		{
			m_currentStep = WizardStep.AddWeight;
			m_canMoveForward = false;
			m_canMoveBackward = true;
		}
		else if (m_currentStep == WizardStep.AddWeight)
		{
			// Chains take precedence: with chains and linear both chosen, ReZero comes first and
			// then Linear.
			if (m_usingChains)
			{
				m_currentStep = WizardStep.ReZero;
				m_canMoveForward = false;
				m_canMoveBackward = true;
			}
			else if (m_doingLinear)
			{
				m_currentStep = WizardStep.Linear;
				// Linear points are optional, so Next is enabled on arrival.
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else
			{
				m_currentStep = WizardStep.Summary;
				m_canMoveForward = false;
				m_canMoveBackward = true;
			}
		}
		else if (m_currentStep == WizardStep.ReZero)
		{
			if (m_doingLinear)
			{
				m_currentStep = WizardStep.Linear;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else
			{
				m_currentStep = WizardStep.Summary;
				m_canMoveForward = false;
				m_canMoveBackward = true;
			}
		}
		else if (m_currentStep == WizardStep.Linear)
		{
			m_currentStep = WizardStep.Summary;
			m_canMoveForward = false;
			m_canMoveBackward = true;
		}
		else
		{
			// At the summary, Next acts as Finish: it saves and closes, returning before
			// SetCurrentPanel.
			WriteScaleSettings();
			this.DialogResult = DialogResult.OK;
			return;
		}
		SetCurrentPanel();
	}

	/// <summary>
	/// Reverses btnNext_Click. Each backward move enables Next, so a step already passed can be
	/// left again without repeating its calibration.
	/// </summary>
	private void btnBack_Click(object sender, System.EventArgs e)
	{
		// Intro has no earlier step; the state is simply reset.
		if (m_currentStep == WizardStep.Intro)
		{
			m_currentStep = WizardStep.Intro;
			m_canMoveForward = true;
			m_canMoveBackward = false;
		}
		else if (m_currentStep == WizardStep.Method)
		{
			m_currentStep = WizardStep.Intro;
			m_canMoveForward = true;
			m_canMoveBackward = false;
		}
		else if (m_currentStep == WizardStep.Theoretical)
		{
			m_currentStep = WizardStep.Method;
			m_canMoveForward = true;
			m_canMoveBackward = true;
		}
		else if (m_currentStep == WizardStep.WeightValue)
		{
			m_currentStep = WizardStep.Method;
			m_canMoveForward = true;
			m_canMoveBackward = true;
		}
		else if (m_currentStep == WizardStep.RemoveWeight)
		{
			m_currentStep = WizardStep.WeightValue;
			m_canMoveForward = true;
			m_canMoveBackward = true;
		}
		else if (m_currentStep == WizardStep.AddWeight)
		{
			m_currentStep = WizardStep.RemoveWeight;
			m_canMoveForward = true;
			m_canMoveBackward = true;
		}
		else if (m_currentStep == WizardStep.ReZero)
		{
			m_currentStep = WizardStep.AddWeight;
			m_canMoveForward = true;
			m_canMoveBackward = true;
		}
		else if (m_currentStep == WizardStep.Linear)
		{
			if (m_usingChains)
			{
				m_currentStep = WizardStep.ReZero;
			}
			else
			{
				m_currentStep = WizardStep.AddWeight;
			}
			m_canMoveForward = true;
			m_canMoveBackward = true;
		}
		else
		{
			// From the summary the previous step is found by checking linear, then theoretical,
			// then chains.
			if (m_doingLinear)
			{
				m_currentStep = WizardStep.Linear;
			}
			else if (m_doingTheoretical)
			{
				m_currentStep = WizardStep.Theoretical;
			}
			else if (m_usingChains)
			{
				m_currentStep = WizardStep.ReZero;
			}
			else
			{
				m_currentStep = WizardStep.AddWeight;
			}
			m_canMoveForward = true;
			m_canMoveBackward = true;
		}
		SetCurrentPanel();
	}

	/// <summary>
	/// These three handlers keep the navigation flags in step with the method options and the
	/// chains checkbox.
	/// </summary>
	private void optLinearCal_CheckedChanged(object sender, System.EventArgs e)
	{
		m_doingLinear = optLinearCal.Checked;
	}

	private void optTheoreticalCal_CheckedChanged(object sender, System.EventArgs e)
	{
		m_doingTheoretical = optTheoreticalCal.Checked;
	}

	private void chkUsingChains_CheckedChanged(object sender, System.EventArgs e)
	{
		m_usingChains = chkUsingChains.Checked;
	}

	/// <summary>
	/// Accepts only whole numbers from 1 to 99999999, parsed in the current culture. "2500" clears
	/// the error and enables Next. "0" fails the range check, while "12.5" or an empty box make
	/// Parse throw; each of these shows the error and leaves Next disabled.
	/// </summary>
	private void txtTestWeight_TextChanged(object sender, System.EventArgs e)
	{
		try
		{
			m_canMoveForward = false;
			int val = System.Int32.Parse(txtTestWeight.Text, CultureInfo.CurrentCulture);
			if (val <= 0)
			{
				txtTestWeight.SelectAll();
				errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
			}
			else if (val > 99999999)
			{
				txtTestWeight.SelectAll();
				errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
			}
			else
			{
				errorProvider1.SetError(txtTestWeight, "");
				m_canMoveForward = true;
			}
		}
		catch
		{
			txtTestWeight.SelectAll();
			errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
		}
		SetButtonStates();
	}

	/// <summary>
	/// The flag is set before the command, so even a failed attempt makes Cancel restore the old
	/// values.
	/// </summary>
	private void btnCalZero_Click(object sender, System.EventArgs e)
	{
		this.m_haveDoneCalibration = true;
		DoZeroCalibration();
		SetButtonStates();
	}

	private void btnCalSpan_Click(object sender, System.EventArgs e)
	{
		this.m_haveDoneCalibration = true;
		DoSpanCalibration();
		SetButtonStates();
	}

	private void btnReZero_Click(object sender, System.EventArgs e)
	{
		this.m_haveDoneCalibration = true;
		DoReZeroCalibration();
		SetButtonStates();
	}

	private void btnCalTheoretical_Click(object sender, System.EventArgs e)
	{
		this.m_haveDoneCalibration = true;
		DoTheoreticalCalibration();
		SetButtonStates();
	}

	/// <summary>
	/// Writes the point's weight value, then sends the point's capture command and shows the counts
	/// read back. For point 2 on scale index 0 it sends "SC1.WLIN.V2=100", then "SC1.WLIN.C2", then
	/// reads "SC1.WLIN.W2". The &amp;&amp; skips the capture when the write fails, and the label
	/// then shows "Error".
	/// </summary>
	private void LinearCalGo_Click(object sender, System.EventArgs e)
	{
		this.m_haveDoneCalibration = true;
		Button btn = (Button)sender;
		uxCurrentStatus.Text = "Calibrating Linear Point...";
		// The button is disabled while the commands run and re-enabled afterward, whatever the
		// result.
		btn.Enabled = false;
		if (btn == btnLinearCal1)
		{
            if (m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V1=" + txtLinearWeight1.Text, 0, 10000, 5, Encoding.UTF8) && m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.C1", 0, 10000, 5, Encoding.UTF8))
			{
				lblLinearCounts1.Text = GetParameterValue(BuildCommandHeader() + "WLIN.W1");
			}
			else
			{
				lblLinearCounts1.Text = "Error";
			}
		}
		else if (btn == btnLinearCal2)
		{
            if (m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V2=" + txtLinearWeight2.Text, 0, 10000, 5, Encoding.UTF8) && m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.C2", 0, 10000, 5, Encoding.UTF8))
			{
				lblLinearCounts2.Text = GetParameterValue(BuildCommandHeader() + "WLIN.W2");
			}
			else
			{
				lblLinearCounts2.Text = "Error";
			}
		}
		else if (btn == btnLinearCal3)
		{
            if (m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V3=" + txtLinearWeight3.Text, 0, 10000, 5, Encoding.UTF8) && m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.C3", 0, 10000, 5, Encoding.UTF8))
			{
				lblLinearCounts3.Text = GetParameterValue(BuildCommandHeader() + "WLIN.W3");
			}
			else
			{
				lblLinearCounts3.Text = "Error";
			}
		}
		else if (btn == btnLinearCal4)
		{
            if (m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V4=" + txtLinearWeight4.Text, 0, 10000, 5, Encoding.UTF8) && m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.C4", 0, 10000, 5, Encoding.UTF8))
			{
				lblLinearCounts4.Text = GetParameterValue(BuildCommandHeader() + "WLIN.W4");
			}
			else
			{
				lblLinearCounts4.Text = "Error";
			}
		}
		else
		{
            if (m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.V5=" + txtLinearWeight5.Text, 0, 10000, 5, Encoding.UTF8) && m_IndicatorComm.SendCommand(BuildCommandHeader() + "WLIN.C5", 0, 10000, 5, Encoding.UTF8))
			{
				lblLinearCounts5.Text = GetParameterValue(BuildCommandHeader() + "WLIN.W5");
			}
			else
			{
				lblLinearCounts5.Text = "Error";
			}
		}
		btn.Enabled = true;
		uxCurrentStatus.Text = "";
	}

	/// <summary>
	/// Enables a point's Go button only for a whole number from 1 up to the test weight. With a
	/// test weight of 1000, "500" enables it, while "1500" leaves it disabled and selects the test
	/// weight text. Empty text leaves it disabled; text that does not parse, including an
	/// unparsable test weight, is caught and selected.
	/// </summary>
	private void LinearValue_TextChange(object sender, System.EventArgs e)
	{
		TextBox txt = (TextBox)sender;
		Button btn = null;
		if (txt == txtLinearWeight1)
			btn = btnLinearCal1;
		else if (txt == txtLinearWeight2)
			btn = btnLinearCal2;
		else if (txt == txtLinearWeight3)
			btn = btnLinearCal3;
		else if (txt == txtLinearWeight4)
			btn = btnLinearCal4;
		else
			btn = btnLinearCal5;
		// The button is disabled first, so every rejected case leaves it off.
		btn.Enabled = false;
		try
		{
			if (txt.Text.Length > 0)
			{
				int val = System.Int32.Parse(txt.Text, CultureInfo.CurrentCulture);
				if (val <= 0)
				{
					txt.SelectAll();
				}
				else if (val > System.Int32.Parse(txtTestWeight.Text, CultureInfo.CurrentCulture))
				{
					txtTestWeight.SelectAll();
				}
				else
				{
					btn.Enabled = true;
				}
			}
		}
		catch
		{
			txt.SelectAll();
		}
	}
}
}
