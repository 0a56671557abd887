/*
 * Runs a five-step modal wizard that rewrites an indicator's setpoint table for a batching
 * sequence. PlacePanels stacks all step panels at one spot. SetCurrentPanel brings the panel for
 * m_currentStep to the front, sets the caption and, through SetButtonStates, sets Back and Next
 * from the m_can* flags. btnNext_Click and btnBack_Click set those flags before calling it.
 * Leaving the batch-type step fixes the trackbar's maximum and the Net/Gross choice, and the
 * summary step copies the controls into read-only labels. Finish calls WriteSettings, which picks
 * one Build method to reload defaults and write setpoint 1, the ingredient setpoints and
 * optionally setpoint 8, then closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320isplus.Setpoints
{
  public class BatchingWizardForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// ShowSummary writes LBL_ON into a summary check label when its checkbox is checked and
    /// LBL_OFF otherwise; those labels are drawn in the Marlett font.
    /// </summary>
    private const string LBL_ON = "b";
    private const string LBL_OFF = "";
    private Indicator m_Indicator;
    /// <summary>
    /// Taken from the indicator in the constructor; every Build method writes into this object,
    /// never into a copy held by the form.
    /// </summary>
    private SetpointsData m_setpointsData;

    #region Windows Designer Declarations

    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnBack;
    private System.Windows.Forms.Button btnNext;
    private System.Windows.Forms.Panel panel2;
    /// <summary>
    /// The declaration order is the order the Next button walks through. SetCurrentPanel treats any
    /// step not matched earlier as Summary, so a new step needs its own branch there and in both
    /// button handlers.
    /// </summary>
    private enum WizardStep
    {
      Intro,
      BatchType,
      NumberOfIngredients,
      Options,
      Summary
    }
    /// <summary>
    /// Starts at Intro in the constructor and is changed only by the Next and Back handlers.
    /// </summary>
    private WizardStep m_currentStep;
    private System.Windows.Forms.Label lblStepCaption;
    private System.Windows.Forms.Panel pnlIntro;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Panel pnlBatchType;
    private System.Windows.Forms.Panel pnlIngredients;
    private System.Windows.Forms.Panel pnlOptions;
    private System.Windows.Forms.Panel pnlSummary;
    private System.Windows.Forms.TrackBar trkIngredients;
    /// <summary>
    /// Starts false, so Back is disabled on the intro page.
    /// </summary>
    private bool m_canMoveBackward;
    /// <summary>
    /// Read only while not at the summary; on the summary, Next becomes Finish and is enabled
    /// regardless.
    /// </summary>
    private bool m_canMoveForward = true;
    private System.Windows.Forms.Label label1;
    private EVTADOR.Revolution.Library.GradientLabel lblIngredients;
    private System.Windows.Forms.CheckBox chkAccumulate;
    private System.Windows.Forms.CheckBox chkPrint;
    private System.Windows.Forms.CheckBox chkShowTotal;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton optModeGross;
    private System.Windows.Forms.RadioButton optModeNet;
    private System.Windows.Forms.ComboBox cboPreact;
    /// <summary>
    /// Recomputed by SetCurrentPanel on every step change; true only on the Summary step.
    /// </summary>
    private bool m_atFinish;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.RadioButton optLossInWeight;
    private System.Windows.Forms.RadioButton optSingleRelative;
    private System.Windows.Forms.RadioButton optDualSpeed;
    private System.Windows.Forms.RadioButton optSingleSpeed;
    private EVTADOR.Revolution.Library.GradientLabel lblShowBatchTotal;
    private EVTADOR.Revolution.Library.GradientLabel lblPrintSetpoint;
    private EVTADOR.Revolution.Library.GradientLabel lblAccumulate;
    private EVTADOR.Revolution.Library.GradientLabel lblPreactType;
    private EVTADOR.Revolution.Library.GradientLabel lblBatchMode;
    private EVTADOR.Revolution.Library.GradientLabel lblNumberIngredients;
    private EVTADOR.Revolution.Library.GradientLabel lblBatchType;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;
    #endregion

    public BatchingWizardForm( Indicator indicator )
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      m_Indicator = indicator;
      // Every Build method writes through m_setpointsData, so the indicator must be supplied
      // before the wizard can finish.
      m_setpointsData = m_Indicator.Setpoints;

      // fill in list of actions (preact types to be specific) for this indicator.
      cboPreact.BeginUpdate();
        cboPreact.Items.Clear();
        // The preact choices are filled from PreactList.HumanReadableArray. The Build methods
        // later store cboPreact.Text as the Preact value, so the combo items and the values
        // written share one text form.
        cboPreact.Items.AddRange( m_setpointsData.PreactList.HumanReadableArray );
        if( cboPreact.Items.Count > 0 )
          cboPreact.SelectedIndex = 0;
      // The Begin/EndUpdate pair keeps the combo from redrawing once per added item.
      cboPreact.EndUpdate();

      // Start at the beginning ...
      this.Size = new Size ( 485, 336 );
      PlacePanels();
      m_currentStep = WizardStep.Intro;
      SetCurrentPanel();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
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
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BatchingWizardForm));
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnBack = new System.Windows.Forms.Button();
      this.btnNext = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lblStepCaption = new System.Windows.Forms.Label();
      this.pnlIntro = new System.Windows.Forms.Panel();
      this.label10 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.pnlBatchType = new System.Windows.Forms.Panel();
      this.optLossInWeight = new System.Windows.Forms.RadioButton();
      this.optSingleRelative = new System.Windows.Forms.RadioButton();
      this.optDualSpeed = new System.Windows.Forms.RadioButton();
      this.optSingleSpeed = new System.Windows.Forms.RadioButton();
      this.pnlIngredients = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.lblIngredients = new EVTADOR.Revolution.Library.GradientLabel();
      this.trkIngredients = new System.Windows.Forms.TrackBar();
      this.pnlOptions = new System.Windows.Forms.Panel();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.cboPreact = new System.Windows.Forms.ComboBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.optModeNet = new System.Windows.Forms.RadioButton();
      this.optModeGross = new System.Windows.Forms.RadioButton();
      this.chkShowTotal = new System.Windows.Forms.CheckBox();
      this.chkPrint = new System.Windows.Forms.CheckBox();
      this.chkAccumulate = new System.Windows.Forms.CheckBox();
      this.pnlSummary = new System.Windows.Forms.Panel();
      this.lblShowBatchTotal = new EVTADOR.Revolution.Library.GradientLabel();
      this.lblPrintSetpoint = new EVTADOR.Revolution.Library.GradientLabel();
      this.lblAccumulate = new EVTADOR.Revolution.Library.GradientLabel();
      this.lblPreactType = new EVTADOR.Revolution.Library.GradientLabel();
      this.lblBatchMode = new EVTADOR.Revolution.Library.GradientLabel();
      this.lblNumberIngredients = new EVTADOR.Revolution.Library.GradientLabel();
      this.lblBatchType = new EVTADOR.Revolution.Library.GradientLabel();
      this.label11 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.pnlIntro.SuspendLayout();
      this.pnlBatchType.SuspendLayout();
      this.pnlIngredients.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trkIngredients)).BeginInit();
      this.pnlOptions.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.pnlSummary.SuspendLayout();
      this.SuspendLayout();
      // 
      // pictureBox1
      // 
      this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(0, 0);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(160, 648);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 8;
      this.pictureBox1.TabStop = false;
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.SystemColors.Control;
      this.panel1.Controls.Add(this.btnCancel);
      this.panel1.Controls.Add(this.btnBack);
      this.panel1.Controls.Add(this.btnNext);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.DockPadding.All = 2;
      this.panel1.Location = new System.Drawing.Point(0, 648);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(914, 40);
      this.panel1.TabIndex = 7;
      this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.Location = new System.Drawing.Point(818, 8);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 24);
      this.btnCancel.TabIndex = 0;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnBack
      // 
      this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnBack.Location = new System.Drawing.Point(638, 8);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(80, 24);
      this.btnBack.TabIndex = 2;
      this.btnBack.Text = "< &Back";
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // btnNext
      // 
      this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnNext.Location = new System.Drawing.Point(722, 8);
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
      this.panel2.Size = new System.Drawing.Size(754, 40);
      this.panel2.TabIndex = 9;
      // 
      // lblStepCaption
      // 
      this.lblStepCaption.BackColor = System.Drawing.Color.White;
      this.lblStepCaption.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblStepCaption.Location = new System.Drawing.Point(0, 0);
      this.lblStepCaption.Name = "lblStepCaption";
      this.lblStepCaption.Size = new System.Drawing.Size(754, 40);
      this.lblStepCaption.TabIndex = 0;
      this.lblStepCaption.Text = "Wizard Step Caption";
      this.lblStepCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
      this.pnlIntro.TabIndex = 16;
      this.pnlIntro.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(8, 72);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(304, 72);
      this.label10.TabIndex = 5;
      this.label10.Text = "This wizard will help you quickly and easily configure a batching sequence in you" +
        "r weight indicator.";
      // 
      // label9
      // 
      this.label9.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label9.Location = new System.Drawing.Point(8, 0);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(280, 56);
      this.label9.TabIndex = 4;
      this.label9.Text = "Welcome to the Batching Wizard.";
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(8, 192);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(192, 16);
      this.label8.TabIndex = 3;
      this.label8.Text = "To continue, click \'Next\'.";
      // 
      // pnlBatchType
      // 
      this.pnlBatchType.Controls.Add(this.optLossInWeight);
      this.pnlBatchType.Controls.Add(this.optSingleRelative);
      this.pnlBatchType.Controls.Add(this.optDualSpeed);
      this.pnlBatchType.Controls.Add(this.optSingleSpeed);
      this.pnlBatchType.Location = new System.Drawing.Point(224, 152);
      this.pnlBatchType.Name = "pnlBatchType";
      this.pnlBatchType.Size = new System.Drawing.Size(320, 224);
      this.pnlBatchType.TabIndex = 18;
      this.pnlBatchType.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
      // 
      // optLossInWeight
      // 
      this.optLossInWeight.Location = new System.Drawing.Point(40, 128);
      this.optLossInWeight.Name = "optLossInWeight";
      this.optLossInWeight.Size = new System.Drawing.Size(240, 16);
      this.optLossInWeight.TabIndex = 4;
      this.optLossInWeight.Text = "Single Speed Loss-in-Weight";
      // 
      // optSingleRelative
      // 
      this.optSingleRelative.Location = new System.Drawing.Point(40, 96);
      this.optSingleRelative.Name = "optSingleRelative";
      this.optSingleRelative.Size = new System.Drawing.Size(240, 16);
      this.optSingleRelative.TabIndex = 2;
      this.optSingleRelative.Text = "Single Speed Fill using Relative Target";
      // 
      // optDualSpeed
      // 
      this.optDualSpeed.Location = new System.Drawing.Point(40, 64);
      this.optDualSpeed.Name = "optDualSpeed";
      this.optDualSpeed.Size = new System.Drawing.Size(240, 16);
      this.optDualSpeed.TabIndex = 1;
      this.optDualSpeed.Text = "Dual Speed Fill";
      // 
      // optSingleSpeed
      // 
      this.optSingleSpeed.Checked = true;
      this.optSingleSpeed.Location = new System.Drawing.Point(40, 32);
      this.optSingleSpeed.Name = "optSingleSpeed";
      this.optSingleSpeed.Size = new System.Drawing.Size(240, 16);
      this.optSingleSpeed.TabIndex = 0;
      this.optSingleSpeed.TabStop = true;
      this.optSingleSpeed.Text = "Single Speed Fill";
      // 
      // pnlIngredients
      // 
      this.pnlIngredients.Controls.Add(this.label1);
      this.pnlIngredients.Controls.Add(this.lblIngredients);
      this.pnlIngredients.Controls.Add(this.trkIngredients);
      this.pnlIngredients.Location = new System.Drawing.Point(280, 208);
      this.pnlIngredients.Name = "pnlIngredients";
      this.pnlIngredients.Size = new System.Drawing.Size(320, 224);
      this.pnlIngredients.TabIndex = 19;
      this.pnlIngredients.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(56, 56);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(208, 16);
      this.label1.TabIndex = 19;
      this.label1.Text = "Number of Ingredients";
      // 
      // lblIngredients
      // 
      this.lblIngredients.BackColor = System.Drawing.SystemColors.Window;
      this.lblIngredients.BorderColor = System.Drawing.SystemColors.Highlight;
      this.lblIngredients.ColorLeft = System.Drawing.SystemColors.Window;
      this.lblIngredients.ColorRight = System.Drawing.SystemColors.Control;
      this.lblIngredients.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.lblIngredients.EnableColorBorder = true;
      this.lblIngredients.EnableGradient = true;
      this.lblIngredients.Location = new System.Drawing.Point(56, 80);
      this.lblIngredients.Name = "lblIngredients";
      this.lblIngredients.Size = new System.Drawing.Size(48, 21);
      this.lblIngredients.TabIndex = 18;
      this.lblIngredients.Text = "1";
      this.lblIngredients.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // trkIngredients
      // 
      this.trkIngredients.LargeChange = 1;
      this.trkIngredients.Location = new System.Drawing.Point(112, 80);
      this.trkIngredients.Maximum = 8;
      this.trkIngredients.Minimum = 1;
      this.trkIngredients.Name = "trkIngredients";
      this.trkIngredients.Size = new System.Drawing.Size(152, 45);
      this.trkIngredients.TabIndex = 0;
      this.trkIngredients.Value = 1;
      this.trkIngredients.Scroll += new System.EventHandler(this.trkIngredients_Scroll);
      // 
      // pnlOptions
      // 
      this.pnlOptions.Controls.Add(this.groupBox2);
      this.pnlOptions.Controls.Add(this.groupBox1);
      this.pnlOptions.Controls.Add(this.chkShowTotal);
      this.pnlOptions.Controls.Add(this.chkPrint);
      this.pnlOptions.Controls.Add(this.chkAccumulate);
      this.pnlOptions.Location = new System.Drawing.Point(456, 328);
      this.pnlOptions.Name = "pnlOptions";
      this.pnlOptions.Size = new System.Drawing.Size(320, 224);
      this.pnlOptions.TabIndex = 20;
      this.pnlOptions.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.cboPreact);
      this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
      this.groupBox2.Location = new System.Drawing.Point(168, 136);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(144, 80);
      this.groupBox2.TabIndex = 5;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "PreactList";
      // 
      // cboPreact
      // 
      this.cboPreact.Location = new System.Drawing.Point(16, 32);
      this.cboPreact.Name = "cboPreact";
      this.cboPreact.Size = new System.Drawing.Size(112, 21);
      this.cboPreact.TabIndex = 0;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.optModeNet);
      this.groupBox1.Controls.Add(this.optModeGross);
      this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
      this.groupBox1.Location = new System.Drawing.Point(8, 136);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(144, 80);
      this.groupBox1.TabIndex = 4;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Mode";
      // 
      // optModeNet
      // 
      this.optModeNet.Checked = true;
      this.optModeNet.Location = new System.Drawing.Point(16, 48);
      this.optModeNet.Name = "optModeNet";
      this.optModeNet.Size = new System.Drawing.Size(112, 16);
      this.optModeNet.TabIndex = 1;
      this.optModeNet.TabStop = true;
      this.optModeNet.Text = "Net";
      // 
      // optModeGross
      // 
      this.optModeGross.Location = new System.Drawing.Point(16, 24);
      this.optModeGross.Name = "optModeGross";
      this.optModeGross.Size = new System.Drawing.Size(112, 16);
      this.optModeGross.TabIndex = 0;
      this.optModeGross.Text = "Gross";
      // 
      // chkShowTotal
      // 
      this.chkShowTotal.Location = new System.Drawing.Point(48, 72);
      this.chkShowTotal.Name = "chkShowTotal";
      this.chkShowTotal.Size = new System.Drawing.Size(224, 16);
      this.chkShowTotal.TabIndex = 2;
      this.chkShowTotal.Text = "Show total weight when complete";
      // 
      // chkPrint
      // 
      this.chkPrint.Location = new System.Drawing.Point(48, 48);
      this.chkPrint.Name = "chkPrint";
      this.chkPrint.Size = new System.Drawing.Size(224, 16);
      this.chkPrint.TabIndex = 1;
      this.chkPrint.Text = "Print after each setpoint";
      // 
      // chkAccumulate
      // 
      this.chkAccumulate.Location = new System.Drawing.Point(48, 24);
      this.chkAccumulate.Name = "chkAccumulate";
      this.chkAccumulate.Size = new System.Drawing.Size(224, 16);
      this.chkAccumulate.TabIndex = 0;
      this.chkAccumulate.Text = "Accumulate total batch weight";
      // 
      // pnlSummary
      // 
      this.pnlSummary.Controls.Add(this.lblShowBatchTotal);
      this.pnlSummary.Controls.Add(this.lblPrintSetpoint);
      this.pnlSummary.Controls.Add(this.lblAccumulate);
      this.pnlSummary.Controls.Add(this.lblPreactType);
      this.pnlSummary.Controls.Add(this.lblBatchMode);
      this.pnlSummary.Controls.Add(this.lblNumberIngredients);
      this.pnlSummary.Controls.Add(this.lblBatchType);
      this.pnlSummary.Controls.Add(this.label11);
      this.pnlSummary.Controls.Add(this.label7);
      this.pnlSummary.Controls.Add(this.label6);
      this.pnlSummary.Controls.Add(this.label5);
      this.pnlSummary.Controls.Add(this.label4);
      this.pnlSummary.Controls.Add(this.label3);
      this.pnlSummary.Controls.Add(this.label2);
      this.pnlSummary.Location = new System.Drawing.Point(600, 408);
      this.pnlSummary.Name = "pnlSummary";
      this.pnlSummary.Size = new System.Drawing.Size(320, 224);
      this.pnlSummary.TabIndex = 21;
      this.pnlSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
      // 
      // lblShowBatchTotal
      // 
      this.lblShowBatchTotal.BackColor = System.Drawing.SystemColors.Window;
      this.lblShowBatchTotal.BorderColor = System.Drawing.SystemColors.Highlight;
      this.lblShowBatchTotal.ColorLeft = System.Drawing.SystemColors.Window;
      this.lblShowBatchTotal.ColorRight = System.Drawing.SystemColors.Control;
      this.lblShowBatchTotal.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.lblShowBatchTotal.EnableColorBorder = true;
      this.lblShowBatchTotal.EnableGradient = true;
      this.lblShowBatchTotal.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
      this.lblShowBatchTotal.Location = new System.Drawing.Point(120, 114);
      this.lblShowBatchTotal.Name = "lblShowBatchTotal";
      this.lblShowBatchTotal.Size = new System.Drawing.Size(24, 21);
      this.lblShowBatchTotal.TabIndex = 28;
      this.lblShowBatchTotal.Text = "b";
      this.lblShowBatchTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblPrintSetpoint
      // 
      this.lblPrintSetpoint.BackColor = System.Drawing.SystemColors.Window;
      this.lblPrintSetpoint.BorderColor = System.Drawing.SystemColors.Highlight;
      this.lblPrintSetpoint.ColorLeft = System.Drawing.SystemColors.Window;
      this.lblPrintSetpoint.ColorRight = System.Drawing.SystemColors.Control;
      this.lblPrintSetpoint.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.lblPrintSetpoint.EnableColorBorder = true;
      this.lblPrintSetpoint.EnableGradient = true;
      this.lblPrintSetpoint.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
      this.lblPrintSetpoint.Location = new System.Drawing.Point(120, 89);
      this.lblPrintSetpoint.Name = "lblPrintSetpoint";
      this.lblPrintSetpoint.Size = new System.Drawing.Size(24, 21);
      this.lblPrintSetpoint.TabIndex = 27;
      this.lblPrintSetpoint.Text = "b";
      this.lblPrintSetpoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblAccumulate
      // 
      this.lblAccumulate.BackColor = System.Drawing.SystemColors.Window;
      this.lblAccumulate.BorderColor = System.Drawing.SystemColors.Highlight;
      this.lblAccumulate.ColorLeft = System.Drawing.SystemColors.Window;
      this.lblAccumulate.ColorRight = System.Drawing.SystemColors.Control;
      this.lblAccumulate.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.lblAccumulate.EnableColorBorder = true;
      this.lblAccumulate.EnableGradient = true;
      this.lblAccumulate.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
      this.lblAccumulate.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblAccumulate.Location = new System.Drawing.Point(120, 64);
      this.lblAccumulate.Name = "lblAccumulate";
      this.lblAccumulate.Size = new System.Drawing.Size(24, 21);
      this.lblAccumulate.TabIndex = 26;
      this.lblAccumulate.Text = "b";
      this.lblAccumulate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblPreactType
      // 
      this.lblPreactType.BackColor = System.Drawing.SystemColors.Window;
      this.lblPreactType.BorderColor = System.Drawing.SystemColors.Highlight;
      this.lblPreactType.ColorLeft = System.Drawing.SystemColors.Window;
      this.lblPreactType.ColorRight = System.Drawing.SystemColors.Control;
      this.lblPreactType.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.lblPreactType.EnableColorBorder = true;
      this.lblPreactType.EnableGradient = true;
      this.lblPreactType.Location = new System.Drawing.Point(120, 164);
      this.lblPreactType.Name = "lblPreactType";
      this.lblPreactType.Size = new System.Drawing.Size(192, 21);
      this.lblPreactType.TabIndex = 24;
      this.lblPreactType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblBatchMode
      // 
      this.lblBatchMode.BackColor = System.Drawing.SystemColors.Window;
      this.lblBatchMode.BorderColor = System.Drawing.SystemColors.Highlight;
      this.lblBatchMode.ColorLeft = System.Drawing.SystemColors.Window;
      this.lblBatchMode.ColorRight = System.Drawing.SystemColors.Control;
      this.lblBatchMode.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.lblBatchMode.EnableColorBorder = true;
      this.lblBatchMode.EnableGradient = true;
      this.lblBatchMode.Location = new System.Drawing.Point(120, 139);
      this.lblBatchMode.Name = "lblBatchMode";
      this.lblBatchMode.Size = new System.Drawing.Size(192, 21);
      this.lblBatchMode.TabIndex = 23;
      this.lblBatchMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblNumberIngredients
      // 
      this.lblNumberIngredients.BackColor = System.Drawing.SystemColors.Window;
      this.lblNumberIngredients.BorderColor = System.Drawing.SystemColors.Highlight;
      this.lblNumberIngredients.ColorLeft = System.Drawing.SystemColors.Window;
      this.lblNumberIngredients.ColorRight = System.Drawing.SystemColors.Control;
      this.lblNumberIngredients.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.lblNumberIngredients.EnableColorBorder = true;
      this.lblNumberIngredients.EnableGradient = true;
      this.lblNumberIngredients.Location = new System.Drawing.Point(120, 39);
      this.lblNumberIngredients.Name = "lblNumberIngredients";
      this.lblNumberIngredients.Size = new System.Drawing.Size(192, 21);
      this.lblNumberIngredients.TabIndex = 19;
      this.lblNumberIngredients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblBatchType
      // 
      this.lblBatchType.BackColor = System.Drawing.SystemColors.Window;
      this.lblBatchType.BorderColor = System.Drawing.SystemColors.Highlight;
      this.lblBatchType.ColorLeft = System.Drawing.SystemColors.Window;
      this.lblBatchType.ColorRight = System.Drawing.SystemColors.Control;
      this.lblBatchType.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.lblBatchType.EnableColorBorder = true;
      this.lblBatchType.EnableGradient = true;
      this.lblBatchType.Location = new System.Drawing.Point(120, 14);
      this.lblBatchType.Name = "lblBatchType";
      this.lblBatchType.Size = new System.Drawing.Size(192, 21);
      this.lblBatchType.TabIndex = 18;
      this.lblBatchType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(8, 166);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(112, 16);
      this.label11.TabIndex = 6;
      this.label11.Text = "Preact Type";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(8, 141);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(112, 16);
      this.label7.TabIndex = 5;
      this.label7.Text = "Mode";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(8, 116);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(112, 16);
      this.label6.TabIndex = 4;
      this.label6.Text = "Show Batch Total";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(8, 91);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(112, 16);
      this.label5.TabIndex = 3;
      this.label5.Text = "Print Setpoint";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(8, 66);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(112, 16);
      this.label4.TabIndex = 2;
      this.label4.Text = "Accumulate";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(8, 41);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(112, 16);
      this.label3.TabIndex = 1;
      this.label3.Text = "Ingredients";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(8, 16);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(112, 16);
      this.label2.TabIndex = 0;
      this.label2.Text = "Batch Type";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // BatchingWizardForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(914, 688);
      this.ControlBox = false;
      this.Controls.Add(this.pnlSummary);
      this.Controls.Add(this.pnlOptions);
      this.Controls.Add(this.pnlIngredients);
      this.Controls.Add(this.pnlBatchType);
      this.Controls.Add(this.pnlIntro);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.panel1);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BatchingWizardForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Batching Wizard";
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.pnlIntro.ResumeLayout(false);
      this.pnlBatchType.ResumeLayout(false);
      this.pnlIngredients.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.trkIngredients)).EndInit();
      this.pnlOptions.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.pnlSummary.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Moves every step panel to the same point, just right of the 160-pixel side picture and below
    /// the 40-pixel caption strip. They then overlap, and only the one brought to front is seen.
    /// </summary>
    private void PlacePanels()
    {
      Point p = new Point( 160, 40 );
      this.pnlIntro.Location = p;
      this.pnlBatchType.Location = p;
      this.pnlIngredients.Location = p;
      this.pnlOptions.Location = p;
      this.pnlSummary.Location = p;
    }

    /// <summary>
    /// Picks the panel and caption for m_currentStep, raises it above the others, and refreshes the
    /// buttons. On Summary it also fills the summary labels, so the summary always reflects the
    /// controls as they are when the step is reached.
    /// </summary>
    private void SetCurrentPanel()
    {
      Panel current = null;
      // Reset first so that only the Summary branch leaves it true.
      m_atFinish = false;
      if( m_currentStep == WizardStep.Intro)
      {
        current = pnlIntro;
        this.lblStepCaption.Text = "";
      }
      else if( m_currentStep == WizardStep.BatchType )
      {
        current = pnlBatchType;
        this.lblStepCaption.Text = "Select the desired batching type.";
      }
      else if( m_currentStep == WizardStep.NumberOfIngredients)
      {
        current = pnlIngredients;
        this.lblStepCaption.Text = "Select the number of ingredients that comprise this batch sequence.";
      }
      else if( m_currentStep == WizardStep.Options )
      {
        current = pnlOptions;
        this.lblStepCaption.Text = "Select which options you would like this sequence to perform.";
      }
      else
      {
        current = pnlSummary;
        this.lblStepCaption.Text = "Review your selections and click 'Finish' to close the wizard and save the changes.";
        m_atFinish = true;
      }
      // The intro panel is disabled before the chosen panel is enabled. When the intro itself is
      // current, the next line re-enables it.
      this.pnlIntro.Enabled = false;
      current.Enabled = true;
      current.BringToFront();
      // Must follow the m_atFinish update above, since SetButtonStates reads it to choose between
      // Next and Finish.
      SetButtonStates();
      if( m_atFinish )
        ShowSummary();
    }

    /// <summary>
    /// On the summary the forward button always becomes an enabled Finish, ignoring
    /// m_canMoveForward (which btnNext_Click sets false there). On other steps both buttons follow
    /// the two flags.
    /// </summary>
    private void SetButtonStates()
    {
      if( m_atFinish )
      {
        this.btnNext.Text = "&Finish";
        this.btnNext.Enabled = true;
        this.btnBack.Enabled = m_canMoveBackward;
      }
      else
      {
        this.btnNext.Text = "&Next >";
        this.btnNext.Enabled = m_canMoveForward;
        this.btnBack.Enabled = m_canMoveBackward;
      }
    }

    /// <summary>
    /// Caps the ingredient count for each batch type so the Build method's setpoints stay within
    /// setpoint 7. Dual speed uses 2 per ingredient, so 3 reach setpoint 7. Single relative starts
    /// at setpoint 3, so 5 reach 7. Single and loss-in-weight start at 2, so 6 reach 7. TrackBar
    /// clamps its Value when Maximum drops below it.
    /// </summary>
    private void SetMaxIngredients()
    {
      if( optSingleSpeed.Checked )
        this.trkIngredients.Maximum = 6;
      else if( this.optDualSpeed.Checked )
        this.trkIngredients.Maximum = 3;
      else if( this.optSingleRelative.Checked )
        this.trkIngredients.Maximum = 5;
      else
        this.trkIngredients.Maximum = 6;
    }

    /// <summary>
    /// Copies the user's choices into the summary labels. Batch type and mode show the text of the
    /// checked radio button, and the ingredient count shows the trackbar value.
    /// </summary>
    private void ShowSummary()
    {
      // Batch Type
      if( this.optSingleSpeed.Checked )
        this.lblBatchType.Text = this.optSingleSpeed.Text;
      else if( this.optDualSpeed.Checked )
        this.lblBatchType.Text = this.optDualSpeed.Text;
      else if( this.optSingleRelative.Checked )
        this.lblBatchType.Text = this.optSingleRelative.Text;
      else
        this.lblBatchType.Text = this.optLossInWeight.Text;

      // Ingredients
      this.lblNumberIngredients.Text = this.trkIngredients.Value.ToString();

      // Batch Options
      this.lblAccumulate.Text = (this.chkAccumulate.Checked ? LBL_ON : LBL_OFF );
      this.lblPrintSetpoint.Text = (this.chkPrint.Checked ? LBL_ON : LBL_OFF);
      this.lblShowBatchTotal.Text = (this.chkShowTotal.Checked ? LBL_ON : LBL_OFF);

      // Net or Gross
      if( this.optModeGross.Checked )
        this.lblBatchMode.Text = this.optModeGross.Text;
      else
        this.lblBatchMode.Text = this.optModeNet.Text;

      // Action
      this.lblPreactType.Text = this.cboPreact.Text;
    }

    /// <summary>
    /// The radio buttons form one group, so exactly one Build method runs. Loss-in-weight is the
    /// fallback when none of the other three is checked.
    /// </summary>
    private void WriteSettings()
    {
      if( this.optSingleSpeed.Checked )
        BuildSingle();
      else if( this.optDualSpeed.Checked )
        BuildDual();
      else if( this.optSingleRelative.Checked )
        BuildSingleRelative();
      else
        BuildLossInWeight();
    }

    /// <summary>
    /// Layout for single speed: setpoint 1 is a gross start step, and ingredient i goes to setpoint
    /// 2+i, so 3 ingredients use setpoints 2, 3 and 4. Setpoint 8 is added only in net mode with
    /// the total option checked.
    /// </summary>
    private void BuildSingle()
    {
      // Reloading defaults first means setpoints not written below keep default settings rather
      // than values from an earlier configuration.
      this.m_setpointsData.ReloadDefaults();

      // Each block calls ActivateSetpoint and then assigns the kind and properties. Keep that
      // order, because the property writes carry no setpoint number of their own.
      this.m_setpointsData.ActivateSetpoint(1);
      this.m_setpointsData.ChangeKind(SetpointKind.Gross);
      this.m_setpointsData.Value = 0.0f;
      this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
      this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
      this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
      this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
      this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("OFF");
      // In net mode the start setpoint also pushes a tare.
      if( this.optModeNet.Checked )
        this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("ON");

      for( int i=0; i<this.trkIngredients.Value; i++ )
      {
        this.m_setpointsData.ActivateSetpoint( 2+i );
        if( this.optModeNet.Checked )
        {
          this.m_setpointsData.ChangeKind(SetpointKind.Net);
          this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("ON");
        }
        else
        {
          this.m_setpointsData.ChangeKind(SetpointKind.Gross);
          this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("OFF");
        }
        // Accumulate and print options apply only to the ingredient setpoints; setpoint 1 and
        // setpoint 8 keep them OFF.
        if( this.chkAccumulate.Checked )
          this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("ONQUIET");
        else
          this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        if( this.chkPrint.Checked )
          this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("WAITSS");
        else
          this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");          
        this.m_setpointsData.Preact = this.cboPreact.Text;
        this.m_setpointsData.Value = 0.0f;
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("ON");
      }
      // Setpoint 8 is a gross, zero-value step with tare, print and accumulate off; it is written
      // only when both conditions hold.
      if( this.optModeNet.Checked && this.chkShowTotal.Checked )
      {
        this.m_setpointsData.ActivateSetpoint( 8 );
        this.m_setpointsData.ChangeKind(SetpointKind.Gross);
        this.m_setpointsData.Value = 0.0f;
        this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
        this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("OFF");
      }
    }

    /// <summary>
    /// Each ingredient takes a pair of setpoints: i=0 uses 2 and 3, i=1 uses 4 and 5, i=2 uses 6
    /// and 7. The first of each pair has tare, accumulate, print and preact OFF. The second carries
    /// the ingredient's options, preact and, in net mode, the tare push.
    /// </summary>
    private void BuildDual()
    {
      this.m_setpointsData.ReloadDefaults();

      this.m_setpointsData.ActivateSetpoint(1);
      this.m_setpointsData.ChangeKind(SetpointKind.Gross);
      this.m_setpointsData.Value = 0.0f;
      this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
      this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
      this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
      this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
      this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("OFF");
      if( this.optModeNet.Checked )
        this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("ON");

      for( int i=0; i<this.trkIngredients.Value; i++ )
      {
        // With the maximum of 3 set by SetMaxIngredients, sp1 is at most 6 and sp2 at most 7,
        // leaving setpoint 8 free for the total.
        int sp1 = 2 + (i*2);
        this.m_setpointsData.ActivateSetpoint( sp1 );
        if( this.optModeNet.Checked )
        {
          this.m_setpointsData.ChangeKind(SetpointKind.Net);
        }
        else
        {
          this.m_setpointsData.ChangeKind(SetpointKind.Gross);
        }
        this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("OFF");
        this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
        this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("ON");

        int sp2 = sp1 + 1;
        this.m_setpointsData.ActivateSetpoint( sp2 );
        if( this.optModeNet.Checked )
        {
          this.m_setpointsData.ChangeKind(SetpointKind.Net);
          this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("ON");
        }
        else
        {
          this.m_setpointsData.ChangeKind(SetpointKind.Gross);
          this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("OFF");
        }
        if( this.chkAccumulate.Checked )
          this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("ONQUIET");
        else
          this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        if( this.chkPrint.Checked )
          this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("WAITSS");
        else
          this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");          
        this.m_setpointsData.Preact = this.cboPreact.Text;
        this.m_setpointsData.Value = 0.0f;
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("ON");
      }
      if( this.optModeNet.Checked && this.chkShowTotal.Checked )
      {
        this.m_setpointsData.ActivateSetpoint( 8 );
        this.m_setpointsData.ChangeKind(SetpointKind.Gross);
        this.m_setpointsData.Value = 0.0f;
        this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
        this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("OFF");
      }
    }

    /// <summary>
    /// Setpoint 1 is a gross step that pushes a tare, and setpoint 2 is a net step with Batch OFF.
    /// Ingredients go to setpoints 3 onward as PercentRelative steps whose RelativeNumber names
    /// setpoint 2. The Net radio is forced on for this type, so setpoint 8 depends only on the
    /// show-total box.
    /// </summary>
    private void BuildSingleRelative()
    {
      this.m_setpointsData.ReloadDefaults();

      this.m_setpointsData.ActivateSetpoint(1);
      this.m_setpointsData.ChangeKind(SetpointKind.Gross);
      this.m_setpointsData.Value = 0.0f;
      this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
      this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
      this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
      this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
      this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("OFF");
      this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("ON");

      this.m_setpointsData.ActivateSetpoint(2);
      this.m_setpointsData.ChangeKind(SetpointKind.Net);
      this.m_setpointsData.Value = 0.0f;
      this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
      this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
      this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
      this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("OFF");
      this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("ON");

      for( int i=0; i<this.trkIngredients.Value; i++ )
      {
        this.m_setpointsData.ActivateSetpoint( 3+i );
        this.m_setpointsData.ChangeKind(SetpointKind.PercentRelative);
        this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("ON");
        if( this.chkAccumulate.Checked )
          this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("ONQUIET");
        else
          this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        if( this.chkPrint.Checked )
          this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("WAITSS");
        else
          this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");          
        // Links each ingredient to setpoint 2, the net step written above.
        this.m_setpointsData.RelativeNumber = "2";
        this.m_setpointsData.Preact = this.cboPreact.Text;
        // The hundred percent is split evenly: 4 ingredients give 100/4 = 25.0 each, and 3 give
        // about 33.33. The trackbar minimum of 1 keeps the divisor from being zero.
        this.m_setpointsData.Value = 100.0f / this.trkIngredients.Value;
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("HIDE");
      }
      if( this.optModeNet.Checked && this.chkShowTotal.Checked )
      {
        this.m_setpointsData.ActivateSetpoint( 8 );
        this.m_setpointsData.ChangeKind(SetpointKind.Gross);
        this.m_setpointsData.Value = 0.0f;
        this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
        this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("OFF");
      }
    }

    /// <summary>
    /// Setpoint 1 is a gross step that pushes a tare, and ingredient i goes to setpoint 2+i as a
    /// NegativeNet step with value 100.0 and a tare push. The Net radio is forced on for this type,
    /// so setpoint 8 depends only on the show-total box.
    /// </summary>
    private void BuildLossInWeight()
    {
      this.m_setpointsData.ReloadDefaults();

      this.m_setpointsData.ActivateSetpoint(1);
      this.m_setpointsData.ChangeKind(SetpointKind.Gross);
      this.m_setpointsData.Value = 0.0f;
      this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
      this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
      this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
      this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
      this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("OFF");
      this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("ON");

      for( int i=0; i<this.trkIngredients.Value; i++ )
      {
        this.m_setpointsData.ActivateSetpoint( 2+i );
        this.m_setpointsData.ChangeKind(SetpointKind.NegativeNet);
        this.m_setpointsData.PushTare = this.m_setpointsData.PushTareList.GetHumanReadable("ON");
        if( this.chkAccumulate.Checked )
          this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("ONQUIET");
        else
          this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        if( this.chkPrint.Checked )
          this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("WAITSS");
        else
          this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");          
        this.m_setpointsData.Preact = this.cboPreact.Text;
        this.m_setpointsData.Value = 100.0f;
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("ON");
      }
      if( this.optModeNet.Checked && this.chkShowTotal.Checked )
      {
        this.m_setpointsData.ActivateSetpoint( 8 );
        this.m_setpointsData.ChangeKind(SetpointKind.Gross);
        this.m_setpointsData.Value = 0.0f;
        this.m_setpointsData.PushAccum = this.m_setpointsData.PushAccumList.GetHumanReadable("OFF");
        this.m_setpointsData.PushPrint = this.m_setpointsData.PushPrintList.GetHumanReadable("OFF");
        this.m_setpointsData.Preact = this.m_setpointsData.PreactList.GetHumanReadable("OFF");
        this.m_setpointsData.Batch = this.m_setpointsData.BatchList.GetHumanReadable("ON");
        this.m_setpointsData.Access = this.m_setpointsData.AccessList.GetHumanReadable("OFF");
      }
    }

    /// <summary>
    /// Draws a dark line over a light line along the top two pixel rows, giving an etched separator
    /// above the button strip.
    /// </summary>
    private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      e.Graphics.DrawLine( System.Drawing.SystemPens.ControlDark, 0, 0, this.panel1.Width, 0 );
      e.Graphics.DrawLine( System.Drawing.SystemPens.ControlLightLight, 0, 1, this.panel1.Width, 1 );
    }

    /// <summary>
    /// Shared by all five step panels; sender is cast to Panel to take the width of whichever panel
    /// is painting.
    /// </summary>
    private void WizardPanels_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      e.Graphics.DrawLine( SystemPens.ControlDark, 0, 0, ((Panel)sender).Width, 0 );
      e.Graphics.DrawLine( SystemPens.ControlLightLight, 0, 1, ((Panel)sender).Width, 1 );
    }

    #region Button Handlers
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      // Setting DialogResult on a modal form closes it. No settings are written on this path,
      // because only the Finish branch of btnNext_Click calls WriteSettings.
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Advances one step, sets the flags that SetButtonStates will read, then redraws through
    /// SetCurrentPanel. On the summary it writes the settings and closes instead.
    /// </summary>
    private void btnNext_Click(object sender, System.EventArgs e)
    {
      if( m_currentStep == WizardStep.Intro )
      {
        m_currentStep = WizardStep.BatchType;
        m_canMoveForward = true;
        m_canMoveBackward = true;
      }
      else if( m_currentStep == WizardStep.BatchType )
      {
        // Turn net and gross buttons off if working in a Blend or LossInWeight mode, since it requires netting
        if( this.optSingleRelative.Checked || this.optLossInWeight.Checked )
        {
          // Relative and loss-in-weight batches are built with net steps regardless of mode, so
          // the mode choice is locked to Net.
          this.optModeNet.Enabled = false;
          this.optModeGross.Enabled = false;
          this.optModeNet.Checked = true;
        }
        else
        {
          this.optModeNet.Enabled = true;
          this.optModeGross.Enabled = true;
          // Net is re-checked on every pass through this step, so an earlier Gross choice is reset
          // whenever the user comes back to the batch type and moves on.
          this.optModeNet.Checked = true;
        }

        // Runs before the ingredients step is shown, so the trackbar range already matches the
        // chosen type.
        SetMaxIngredients();

        m_currentStep = WizardStep.NumberOfIngredients;
        m_canMoveForward = true;
        m_canMoveBackward = true;
      }
      else if( m_currentStep == WizardStep.NumberOfIngredients )
      {
        m_currentStep = WizardStep.Options;
        m_canMoveForward = true;
        m_canMoveBackward = true;
      }
      else if( m_currentStep == WizardStep.Options )
      {
        m_currentStep = WizardStep.Summary;
        m_canMoveForward = false;
        m_canMoveBackward = true;
      }
      else
      {
        WriteSettings();
        DialogResult = DialogResult.OK;
        // Returns before SetCurrentPanel, since the form is closing and the step does not change.
        return;
      }
      SetCurrentPanel();
    }

    /// <summary>
    /// Moves one step back and sets the flags for the step reached. On the intro it stays put, and
    /// Back is disabled there anyway because m_canMoveBackward is false.
    /// </summary>
    private void btnBack_Click(object sender, System.EventArgs e)
    {
      if( m_currentStep == WizardStep.Intro )
      {
        m_currentStep = WizardStep.Intro;
        m_canMoveForward = true;
        m_canMoveBackward = false;
      }
      else if( m_currentStep == WizardStep.BatchType )
      {
        m_currentStep = WizardStep.Intro;
        m_canMoveForward = true;
        m_canMoveBackward = false;
      }
      else if( m_currentStep == WizardStep.NumberOfIngredients )
      {
        m_currentStep = WizardStep.BatchType;
        m_canMoveForward = true;
        m_canMoveBackward = true;
      }
      else if( m_currentStep == WizardStep.Options )
      {
        m_currentStep = WizardStep.NumberOfIngredients;
        m_canMoveForward = true;
        m_canMoveBackward = true;
      }
      else
      {
        m_currentStep = WizardStep.Options;
        m_canMoveForward = true;
        m_canMoveBackward = true;
      }
      SetCurrentPanel();	
    }
    #endregion

    private void trkIngredients_Scroll(object sender, System.EventArgs e)
    {
      // Scroll fires for user moves of the thumb, keeping the count label in step with the
      // trackbar value.
      this.lblIngredients.Text = this.trkIngredients.Value.ToString();
    }
  }

}
