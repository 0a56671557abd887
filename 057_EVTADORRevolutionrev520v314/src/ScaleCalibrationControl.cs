/*
 * Shows one scale's calibration record (zero and span counts, weight value, five linear points,
 * millivolt values and gravity-compensation settings) and writes user edits straight back into
 * that same record. The constructor stores the ScalesData and calls LoadData, which fills the
 * controls while m_isLoading is set so the change handlers do not echo the values back. Each
 * editable text box has a TextChanged handler that pushes its text into the record and flags an
 * error on failure, plus a Leave handler that refills the box from the record. ICalibration.Show
 * runs a wizard dialog and reloads afterwards, and IChildView.SetView swaps the tabs for a plain
 * text listing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;


using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev520.v314
{
  /// <summary>
  ///		Summary description for ScaleCalibrationControl.
  /// </summary>
  public class ScaleCalibrationControl : UserControl, ICalibration, IChildView
  {
    #region Constructors
      public ScaleCalibrationControl(ScalesData ScaleObj)
      {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        // The settings object drives the title bar's tile image; subscribing here lets later
        // settings changes repaint the title, and Dispose unsubscribes.
        m_Settings = AppSettings.Create();
        m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

        // Set the Title Bar Image and color focus.
        lblTitle.TileImage = m_Settings.TileBackgrounds;
        // The tile image is applied once at construction; SettingsChanged repeats these two
        // assignments whenever the settings change.
        lblTitle.TileImageIndex = m_Settings.TileImageIndex;

        // The record must be assigned before LoadData, which reads m_ScalesData.Calibration
        // directly; a null ScaleObj would throw there.
        m_ScalesData = ScaleObj;
        LoadData();
      }

      protected override void Dispose( bool disposing )
      {
          if (disposing)
          {
              // A new delegate with the same target and method compares equal, so this removes the
              // handler added in the constructor; without it the settings object would keep a
              // reference to this control and keep calling SettingsChanged after disposal.
              m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
              if (components != null) components.Dispose();
          }

        base.Dispose(disposing);
      }
    #endregion

    #region Variables.
        /// <summary>
        /// Shared record: LoadData reads it, every change handler writes into its Calibration, and
        /// the wizard and text view are given the same object.
        /// </summary>
        private ScalesData m_ScalesData;
        private AppSettings m_Settings;
        /// <summary>
        /// Non-null only while the text view is shown; SetView creates and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView = null;

        /// <summary>
        /// True only inside LoadData, so programmatic Text and Checked assignments are not treated
        /// as user edits.
        /// </summary>
        private bool m_isLoading = false;
    #endregion

    #region OnShow
    /// <summary>
    /// A null indicatorComm does nothing. The dialog is modal with this control as owner, and the
    /// using block disposes the form once it closes.
    /// </summary>
    void ICalibration.Show(IIndicatorComm indicatorComm)
    {
        if (indicatorComm != null)
        {
            using (CalibrationWizardForm frm = new CalibrationWizardForm(indicatorComm, m_ScalesData))
            {
                frm.ShowDialog(this);
            }
            // The wizard was handed m_ScalesData itself, so reloading afterwards shows whatever it
            // changed in the record.
            LoadData();
        }
    }
    #endregion

    #region Windows Form Designer generated code
	internal System.Windows.Forms.Panel Panel1;
	internal EVTADOR.Revolution.Library.TileLabel lblTitle;
	internal System.Windows.Forms.Panel Panel2;
    internal System.Windows.Forms.TabControl tabSections;
	private System.Windows.Forms.TabPage TabPage1;
	private System.Windows.Forms.TabPage tabPage2;
	internal System.Windows.Forms.Label Label13;
	internal System.Windows.Forms.Label label1;
	internal System.Windows.Forms.Label label2;
	internal System.Windows.Forms.GroupBox GroupBox1;
	internal System.Windows.Forms.Label label3;
	internal System.Windows.Forms.Label label4;
	internal System.Windows.Forms.Label label5;
	internal System.Windows.Forms.Label label6;
	internal System.Windows.Forms.Label label7;
	internal System.Windows.Forms.Label label8;
	internal System.Windows.Forms.Label label9;
	internal System.Windows.Forms.Label label10;

	private EVTADOR.Revolution.Library.GradientLabel lblLinearWeight2;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearWeight1;
    private EVTADOR.Revolution.Library.GradientLabel lblWeightValue;
    private EVTADOR.Revolution.Library.GradientLabel lblSpanCounts;
	private EVTADOR.Revolution.Library.GradientLabel lblZeroCounts;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts5;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts4;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts3;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts2;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts1;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearWeight5;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearWeight4;
	private EVTADOR.Revolution.Library.GradientLabel lblLinearWeight3;

	private System.Windows.Forms.CheckBox chkGravityComp;
	internal System.Windows.Forms.Label label11;
	internal System.Windows.Forms.Label label12;
	private System.Windows.Forms.TextBox txtLatitude;
	private System.Windows.Forms.TextBox txtElevation;
	private System.Windows.Forms.ErrorProvider errorProvider1;
	internal System.Windows.Forms.Label label14;
	internal System.Windows.Forms.Label label15;
	private System.Windows.Forms.TextBox txtZeroVolts;
	private System.Windows.Forms.TextBox txtSpanVolts;
	internal System.Windows.Forms.Label label16;
	private System.Windows.Forms.TextBox txtLinearMV1;
	private System.Windows.Forms.TextBox txtLinearMV2;
	private System.Windows.Forms.TextBox txtLinearMV3;
	private System.Windows.Forms.TextBox txtLinearMV4;
	private System.Windows.Forms.TextBox txtLinearMV5;

	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleCalibrationControl));
		this.Panel1 = new System.Windows.Forms.Panel();
		this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
		this.Panel2 = new System.Windows.Forms.Panel();
		this.tabSections = new System.Windows.Forms.TabControl();
		this.TabPage1 = new System.Windows.Forms.TabPage();
		this.txtSpanVolts = new System.Windows.Forms.TextBox();
		this.txtZeroVolts = new System.Windows.Forms.TextBox();
		this.label14 = new System.Windows.Forms.Label();
		this.label15 = new System.Windows.Forms.Label();
		this.GroupBox1 = new System.Windows.Forms.GroupBox();
		this.txtLinearMV5 = new System.Windows.Forms.TextBox();
		this.txtLinearMV4 = new System.Windows.Forms.TextBox();
		this.txtLinearMV3 = new System.Windows.Forms.TextBox();
		this.txtLinearMV2 = new System.Windows.Forms.TextBox();
		this.txtLinearMV1 = new System.Windows.Forms.TextBox();
		this.label16 = new System.Windows.Forms.Label();
		this.lblLinearCounts5 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearCounts4 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearCounts3 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearCounts2 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearCounts1 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearWeight5 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearWeight4 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearWeight3 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearWeight2 = new EVTADOR.Revolution.Library.GradientLabel();
		this.lblLinearWeight1 = new EVTADOR.Revolution.Library.GradientLabel();
		this.label10 = new System.Windows.Forms.Label();
		this.label9 = new System.Windows.Forms.Label();
		this.label8 = new System.Windows.Forms.Label();
		this.label7 = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.lblWeightValue = new EVTADOR.Revolution.Library.GradientLabel();
		this.label2 = new System.Windows.Forms.Label();
		this.lblSpanCounts = new EVTADOR.Revolution.Library.GradientLabel();
		this.label1 = new System.Windows.Forms.Label();
		this.Label13 = new System.Windows.Forms.Label();
		this.lblZeroCounts = new EVTADOR.Revolution.Library.GradientLabel();
		this.tabPage2 = new System.Windows.Forms.TabPage();
		this.txtElevation = new System.Windows.Forms.TextBox();
		this.txtLatitude = new System.Windows.Forms.TextBox();
		this.label11 = new System.Windows.Forms.Label();
		this.label12 = new System.Windows.Forms.Label();
		this.chkGravityComp = new System.Windows.Forms.CheckBox();
		this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
		this.Panel1.SuspendLayout();
		this.Panel2.SuspendLayout();
		this.tabSections.SuspendLayout();
		this.TabPage1.SuspendLayout();
		this.GroupBox1.SuspendLayout();
		this.tabPage2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
		this.SuspendLayout();
		// 
		// Panel1
		// 
		this.Panel1.BackColor = System.Drawing.SystemColors.Control;
		this.Panel1.Controls.Add(this.lblTitle);
		this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
		this.Panel1.Location = new System.Drawing.Point(0, 0);
		this.Panel1.Name = "Panel1";
		this.Panel1.Size = new System.Drawing.Size(512, 36);
		this.Panel1.TabIndex = 1;
		// 
		// lblTitle
		// 
		this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
		this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
		this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.lblTitle.Location = new System.Drawing.Point(0, 0);
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new System.Drawing.Size(512, 32);
		this.lblTitle.TabIndex = 0;
		this.lblTitle.Text = " Calibration";
		this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// Panel2
		// 
		this.Panel2.AutoScroll = true;
		this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.Panel2.Controls.Add(this.tabSections);
		this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.Panel2.Location = new System.Drawing.Point(0, 36);
		this.Panel2.Name = "Panel2";
		this.Panel2.Size = new System.Drawing.Size(512, 452);
		this.Panel2.TabIndex = 2;
		// 
		// tabSections
		// 
		this.tabSections.Controls.Add(this.TabPage1);
		this.tabSections.Controls.Add(this.tabPage2);
		this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
		this.tabSections.Location = new System.Drawing.Point(4, 4);
		this.tabSections.Name = "tabSections";
		this.tabSections.SelectedIndex = 0;
		this.tabSections.Size = new System.Drawing.Size(484, 420);
		this.tabSections.TabIndex = 0;
		// 
		// TabPage1
		// 
		this.TabPage1.Controls.Add(this.txtSpanVolts);
		this.TabPage1.Controls.Add(this.txtZeroVolts);
		this.TabPage1.Controls.Add(this.label14);
		this.TabPage1.Controls.Add(this.label15);
		this.TabPage1.Controls.Add(this.GroupBox1);
		this.TabPage1.Controls.Add(this.lblWeightValue);
		this.TabPage1.Controls.Add(this.label2);
		this.TabPage1.Controls.Add(this.lblSpanCounts);
		this.TabPage1.Controls.Add(this.label1);
		this.TabPage1.Controls.Add(this.Label13);
		this.TabPage1.Controls.Add(this.lblZeroCounts);
		this.TabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.TabPage1.Location = new System.Drawing.Point(4, 22);
		this.TabPage1.Name = "TabPage1";
		this.TabPage1.Size = new System.Drawing.Size(476, 394);
		this.TabPage1.TabIndex = 0;
		this.TabPage1.Text = "Calibration";
		this.TabPage1.UseVisualStyleBackColor = true;
		// 
		// txtSpanVolts
		// 
		this.txtSpanVolts.Location = new System.Drawing.Point(328, 96);
		this.txtSpanVolts.Name = "txtSpanVolts";
		this.txtSpanVolts.Size = new System.Drawing.Size(120, 21);
		this.txtSpanVolts.TabIndex = 28;
		this.txtSpanVolts.TextChanged += new System.EventHandler(this.txtSpanVolts_TextChanged);
		this.txtSpanVolts.Leave += new System.EventHandler(this.txtSpanVolts_Leave);
		// 
		// txtZeroVolts
		// 
		this.txtZeroVolts.Location = new System.Drawing.Point(328, 40);
		this.txtZeroVolts.Name = "txtZeroVolts";
		this.txtZeroVolts.Size = new System.Drawing.Size(120, 21);
		this.txtZeroVolts.TabIndex = 27;
		this.txtZeroVolts.TextChanged += new System.EventHandler(this.txtZeroVolts_TextChanged);
		this.txtZeroVolts.Leave += new System.EventHandler(this.txtZeroVolts_Leave);
		// 
		// label14
		// 
		this.label14.BackColor = System.Drawing.Color.Transparent;
		this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label14.Location = new System.Drawing.Point(328, 24);
		this.label14.Name = "label14";
		this.label14.Size = new System.Drawing.Size(120, 16);
		this.label14.TabIndex = 26;
		this.label14.Text = "Zero mV Value";
		// 
		// label15
		// 
		this.label15.BackColor = System.Drawing.Color.Transparent;
		this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label15.Location = new System.Drawing.Point(328, 80);
		this.label15.Name = "label15";
		this.label15.Size = new System.Drawing.Size(120, 16);
		this.label15.TabIndex = 25;
		this.label15.Text = "Span mV Value";
		// 
		// GroupBox1
		// 
		this.GroupBox1.Controls.Add(this.txtLinearMV5);
		this.GroupBox1.Controls.Add(this.txtLinearMV4);
		this.GroupBox1.Controls.Add(this.txtLinearMV3);
		this.GroupBox1.Controls.Add(this.txtLinearMV2);
		this.GroupBox1.Controls.Add(this.txtLinearMV1);
		this.GroupBox1.Controls.Add(this.label16);
		this.GroupBox1.Controls.Add(this.lblLinearCounts5);
		this.GroupBox1.Controls.Add(this.lblLinearCounts4);
		this.GroupBox1.Controls.Add(this.lblLinearCounts3);
		this.GroupBox1.Controls.Add(this.lblLinearCounts2);
		this.GroupBox1.Controls.Add(this.lblLinearCounts1);
		this.GroupBox1.Controls.Add(this.lblLinearWeight5);
		this.GroupBox1.Controls.Add(this.lblLinearWeight4);
		this.GroupBox1.Controls.Add(this.lblLinearWeight3);
		this.GroupBox1.Controls.Add(this.lblLinearWeight2);
		this.GroupBox1.Controls.Add(this.lblLinearWeight1);
		this.GroupBox1.Controls.Add(this.label10);
		this.GroupBox1.Controls.Add(this.label9);
		this.GroupBox1.Controls.Add(this.label8);
		this.GroupBox1.Controls.Add(this.label7);
		this.GroupBox1.Controls.Add(this.label6);
		this.GroupBox1.Controls.Add(this.label5);
		this.GroupBox1.Controls.Add(this.label4);
		this.GroupBox1.Controls.Add(this.label3);
		this.GroupBox1.Location = new System.Drawing.Point(16, 152);
		this.GroupBox1.Name = "GroupBox1";
		this.GroupBox1.Size = new System.Drawing.Size(440, 224);
		this.GroupBox1.TabIndex = 24;
		this.GroupBox1.TabStop = false;
		this.GroupBox1.Text = "Linear Calibration";
		// 
		// txtLinearMV5
		// 
		this.txtLinearMV5.Location = new System.Drawing.Point(320, 184);
		this.txtLinearMV5.Name = "txtLinearMV5";
		this.txtLinearMV5.Size = new System.Drawing.Size(88, 21);
		this.txtLinearMV5.TabIndex = 43;
		this.txtLinearMV5.TextChanged += new System.EventHandler(this.txtLinearMV5_TextChanged);
		this.txtLinearMV5.Leave += new System.EventHandler(this.txtLinearMV5_Leave);
		// 
		// txtLinearMV4
		// 
		this.txtLinearMV4.Location = new System.Drawing.Point(320, 152);
		this.txtLinearMV4.Name = "txtLinearMV4";
		this.txtLinearMV4.Size = new System.Drawing.Size(88, 21);
		this.txtLinearMV4.TabIndex = 42;
		this.txtLinearMV4.TextChanged += new System.EventHandler(this.txtLinearMV4_TextChanged);
		this.txtLinearMV4.Leave += new System.EventHandler(this.txtLinearMV4_Leave);
		// 
		// txtLinearMV3
		// 
		this.txtLinearMV3.Location = new System.Drawing.Point(320, 120);
		this.txtLinearMV3.Name = "txtLinearMV3";
		this.txtLinearMV3.Size = new System.Drawing.Size(88, 21);
		this.txtLinearMV3.TabIndex = 41;
		this.txtLinearMV3.TextChanged += new System.EventHandler(this.txtLinearMV3_TextChanged);
		this.txtLinearMV3.Leave += new System.EventHandler(this.txtLinearMV3_Leave);
		// 
		// txtLinearMV2
		// 
		this.txtLinearMV2.Location = new System.Drawing.Point(320, 88);
		this.txtLinearMV2.Name = "txtLinearMV2";
		this.txtLinearMV2.Size = new System.Drawing.Size(88, 21);
		this.txtLinearMV2.TabIndex = 40;
		this.txtLinearMV2.TextChanged += new System.EventHandler(this.txtLinearMV2_TextChanged);
		this.txtLinearMV2.Leave += new System.EventHandler(this.txtLinearMV2_Leave);
		// 
		// txtLinearMV1
		// 
		this.txtLinearMV1.Location = new System.Drawing.Point(320, 56);
		this.txtLinearMV1.Name = "txtLinearMV1";
		this.txtLinearMV1.Size = new System.Drawing.Size(88, 21);
		this.txtLinearMV1.TabIndex = 39;
		this.txtLinearMV1.TextChanged += new System.EventHandler(this.txtLinearMV1_TextChanged);
		this.txtLinearMV1.Leave += new System.EventHandler(this.txtLinearMV1_Leave);
		// 
		// label16
		// 
		this.label16.BackColor = System.Drawing.Color.Transparent;
		this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label16.Location = new System.Drawing.Point(320, 32);
		this.label16.Name = "label16";
		this.label16.Size = new System.Drawing.Size(88, 16);
		this.label16.TabIndex = 38;
		this.label16.Text = "mV Values";
		this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
		this.lblLinearCounts5.Location = new System.Drawing.Point(216, 184);
		this.lblLinearCounts5.Name = "lblLinearCounts5";
		this.lblLinearCounts5.Size = new System.Drawing.Size(88, 21);
		this.lblLinearCounts5.TabIndex = 37;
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
		this.lblLinearCounts4.Location = new System.Drawing.Point(216, 152);
		this.lblLinearCounts4.Name = "lblLinearCounts4";
		this.lblLinearCounts4.Size = new System.Drawing.Size(88, 21);
		this.lblLinearCounts4.TabIndex = 36;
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
		this.lblLinearCounts3.Location = new System.Drawing.Point(216, 120);
		this.lblLinearCounts3.Name = "lblLinearCounts3";
		this.lblLinearCounts3.Size = new System.Drawing.Size(88, 21);
		this.lblLinearCounts3.TabIndex = 35;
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
		this.lblLinearCounts2.Location = new System.Drawing.Point(216, 88);
		this.lblLinearCounts2.Name = "lblLinearCounts2";
		this.lblLinearCounts2.Size = new System.Drawing.Size(88, 21);
		this.lblLinearCounts2.TabIndex = 34;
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
		this.lblLinearCounts1.Location = new System.Drawing.Point(216, 56);
		this.lblLinearCounts1.Name = "lblLinearCounts1";
		this.lblLinearCounts1.Size = new System.Drawing.Size(88, 21);
		this.lblLinearCounts1.TabIndex = 33;
		this.lblLinearCounts1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// lblLinearWeight5
		// 
		this.lblLinearWeight5.BackColor = System.Drawing.SystemColors.Window;
		this.lblLinearWeight5.BorderColor = System.Drawing.SystemColors.Highlight;
		this.lblLinearWeight5.ColorLeft = System.Drawing.SystemColors.Window;
		this.lblLinearWeight5.ColorRight = System.Drawing.SystemColors.Control;
		this.lblLinearWeight5.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		this.lblLinearWeight5.EnableColorBorder = true;
		this.lblLinearWeight5.EnableGradient = true;
		this.lblLinearWeight5.Location = new System.Drawing.Point(112, 184);
		this.lblLinearWeight5.Name = "lblLinearWeight5";
		this.lblLinearWeight5.Size = new System.Drawing.Size(88, 21);
		this.lblLinearWeight5.TabIndex = 32;
		this.lblLinearWeight5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// lblLinearWeight4
		// 
		this.lblLinearWeight4.BackColor = System.Drawing.SystemColors.Window;
		this.lblLinearWeight4.BorderColor = System.Drawing.SystemColors.Highlight;
		this.lblLinearWeight4.ColorLeft = System.Drawing.SystemColors.Window;
		this.lblLinearWeight4.ColorRight = System.Drawing.SystemColors.Control;
		this.lblLinearWeight4.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		this.lblLinearWeight4.EnableColorBorder = true;
		this.lblLinearWeight4.EnableGradient = true;
		this.lblLinearWeight4.Location = new System.Drawing.Point(112, 152);
		this.lblLinearWeight4.Name = "lblLinearWeight4";
		this.lblLinearWeight4.Size = new System.Drawing.Size(88, 21);
		this.lblLinearWeight4.TabIndex = 31;
		this.lblLinearWeight4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// lblLinearWeight3
		// 
		this.lblLinearWeight3.BackColor = System.Drawing.SystemColors.Window;
		this.lblLinearWeight3.BorderColor = System.Drawing.SystemColors.Highlight;
		this.lblLinearWeight3.ColorLeft = System.Drawing.SystemColors.Window;
		this.lblLinearWeight3.ColorRight = System.Drawing.SystemColors.Control;
		this.lblLinearWeight3.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		this.lblLinearWeight3.EnableColorBorder = true;
		this.lblLinearWeight3.EnableGradient = true;
		this.lblLinearWeight3.Location = new System.Drawing.Point(112, 120);
		this.lblLinearWeight3.Name = "lblLinearWeight3";
		this.lblLinearWeight3.Size = new System.Drawing.Size(88, 21);
		this.lblLinearWeight3.TabIndex = 30;
		this.lblLinearWeight3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// lblLinearWeight2
		// 
		this.lblLinearWeight2.BackColor = System.Drawing.SystemColors.Window;
		this.lblLinearWeight2.BorderColor = System.Drawing.SystemColors.Highlight;
		this.lblLinearWeight2.ColorLeft = System.Drawing.SystemColors.Window;
		this.lblLinearWeight2.ColorRight = System.Drawing.SystemColors.Control;
		this.lblLinearWeight2.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		this.lblLinearWeight2.EnableColorBorder = true;
		this.lblLinearWeight2.EnableGradient = true;
		this.lblLinearWeight2.Location = new System.Drawing.Point(112, 88);
		this.lblLinearWeight2.Name = "lblLinearWeight2";
		this.lblLinearWeight2.Size = new System.Drawing.Size(88, 21);
		this.lblLinearWeight2.TabIndex = 29;
		this.lblLinearWeight2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// lblLinearWeight1
		// 
		this.lblLinearWeight1.BackColor = System.Drawing.SystemColors.Window;
		this.lblLinearWeight1.BorderColor = System.Drawing.SystemColors.Highlight;
		this.lblLinearWeight1.ColorLeft = System.Drawing.SystemColors.Window;
		this.lblLinearWeight1.ColorRight = System.Drawing.SystemColors.Control;
		this.lblLinearWeight1.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		this.lblLinearWeight1.EnableColorBorder = true;
		this.lblLinearWeight1.EnableGradient = true;
		this.lblLinearWeight1.Location = new System.Drawing.Point(112, 56);
		this.lblLinearWeight1.Name = "lblLinearWeight1";
		this.lblLinearWeight1.Size = new System.Drawing.Size(88, 21);
		this.lblLinearWeight1.TabIndex = 28;
		this.lblLinearWeight1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label10
		// 
		this.label10.BackColor = System.Drawing.Color.Transparent;
		this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label10.Location = new System.Drawing.Point(16, 184);
		this.label10.Name = "label10";
		this.label10.Size = new System.Drawing.Size(88, 16);
		this.label10.TabIndex = 27;
		this.label10.Text = "5";
		this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// label9
		// 
		this.label9.BackColor = System.Drawing.Color.Transparent;
		this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label9.Location = new System.Drawing.Point(16, 152);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(88, 16);
		this.label9.TabIndex = 26;
		this.label9.Text = "4";
		this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// label8
		// 
		this.label8.BackColor = System.Drawing.Color.Transparent;
		this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label8.Location = new System.Drawing.Point(16, 120);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(88, 16);
		this.label8.TabIndex = 25;
		this.label8.Text = "3";
		this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// label7
		// 
		this.label7.BackColor = System.Drawing.Color.Transparent;
		this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label7.Location = new System.Drawing.Point(16, 88);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(88, 16);
		this.label7.TabIndex = 24;
		this.label7.Text = "2";
		this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// label6
		// 
		this.label6.BackColor = System.Drawing.Color.Transparent;
		this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label6.Location = new System.Drawing.Point(16, 56);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(88, 16);
		this.label6.TabIndex = 23;
		this.label6.Text = "1";
		this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// label5
		// 
		this.label5.BackColor = System.Drawing.Color.Transparent;
		this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label5.Location = new System.Drawing.Point(216, 32);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(88, 16);
		this.label5.TabIndex = 22;
		this.label5.Text = "Counts";
		this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label4
		// 
		this.label4.BackColor = System.Drawing.Color.Transparent;
		this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label4.Location = new System.Drawing.Point(112, 32);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(88, 16);
		this.label4.TabIndex = 21;
		this.label4.Text = "Weight";
		this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label3
		// 
		this.label3.BackColor = System.Drawing.Color.Transparent;
		this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label3.Location = new System.Drawing.Point(16, 32);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(88, 16);
		this.label3.TabIndex = 20;
		this.label3.Text = "Points";
		this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// lblWeightValue
		// 
		this.lblWeightValue.BackColor = System.Drawing.SystemColors.Window;
		this.lblWeightValue.BorderColor = System.Drawing.SystemColors.Highlight;
		this.lblWeightValue.ColorLeft = System.Drawing.SystemColors.Window;
		this.lblWeightValue.ColorRight = System.Drawing.SystemColors.Control;
		this.lblWeightValue.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		this.lblWeightValue.EnableColorBorder = true;
		this.lblWeightValue.EnableGradient = true;
		this.lblWeightValue.Location = new System.Drawing.Point(32, 40);
		this.lblWeightValue.Name = "lblWeightValue";
		this.lblWeightValue.Size = new System.Drawing.Size(120, 21);
		this.lblWeightValue.TabIndex = 23;
		this.lblWeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label2
		// 
		this.label2.BackColor = System.Drawing.Color.Transparent;
		this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label2.Location = new System.Drawing.Point(32, 24);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(120, 16);
		this.label2.TabIndex = 22;
		this.label2.Text = "Weight Value";
		// 
		// lblSpanCounts
		// 
		this.lblSpanCounts.BackColor = System.Drawing.SystemColors.Window;
		this.lblSpanCounts.BorderColor = System.Drawing.SystemColors.Highlight;
		this.lblSpanCounts.ColorLeft = System.Drawing.SystemColors.Window;
		this.lblSpanCounts.ColorRight = System.Drawing.SystemColors.Control;
		this.lblSpanCounts.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		this.lblSpanCounts.EnableColorBorder = true;
		this.lblSpanCounts.EnableGradient = true;
		this.lblSpanCounts.Location = new System.Drawing.Point(176, 96);
		this.lblSpanCounts.Name = "lblSpanCounts";
		this.lblSpanCounts.Size = new System.Drawing.Size(120, 21);
		this.lblSpanCounts.TabIndex = 21;
		this.lblSpanCounts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label1
		// 
		this.label1.BackColor = System.Drawing.Color.Transparent;
		this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label1.Location = new System.Drawing.Point(176, 80);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(120, 16);
		this.label1.TabIndex = 20;
		this.label1.Text = "Span Counts";
		// 
		// Label13
		// 
		this.Label13.BackColor = System.Drawing.Color.Transparent;
		this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.Label13.Location = new System.Drawing.Point(176, 24);
		this.Label13.Name = "Label13";
		this.Label13.Size = new System.Drawing.Size(120, 16);
		this.Label13.TabIndex = 19;
		this.Label13.Text = "Zero Counts";
		// 
		// lblZeroCounts
		// 
		this.lblZeroCounts.BackColor = System.Drawing.SystemColors.Window;
		this.lblZeroCounts.BorderColor = System.Drawing.SystemColors.Highlight;
		this.lblZeroCounts.ColorLeft = System.Drawing.SystemColors.Window;
		this.lblZeroCounts.ColorRight = System.Drawing.SystemColors.Control;
		this.lblZeroCounts.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		this.lblZeroCounts.EnableColorBorder = true;
		this.lblZeroCounts.EnableGradient = true;
		this.lblZeroCounts.Location = new System.Drawing.Point(176, 40);
		this.lblZeroCounts.Name = "lblZeroCounts";
		this.lblZeroCounts.Size = new System.Drawing.Size(120, 21);
		this.lblZeroCounts.TabIndex = 17;
		this.lblZeroCounts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// tabPage2
		// 
		this.tabPage2.Controls.Add(this.txtElevation);
		this.tabPage2.Controls.Add(this.txtLatitude);
		this.tabPage2.Controls.Add(this.label11);
		this.tabPage2.Controls.Add(this.label12);
		this.tabPage2.Controls.Add(this.chkGravityComp);
		this.tabPage2.Location = new System.Drawing.Point(4, 22);
		this.tabPage2.Name = "tabPage2";
		this.tabPage2.Size = new System.Drawing.Size(476, 394);
		this.tabPage2.TabIndex = 1;
		this.tabPage2.Text = "Gravity Adjustment";
		this.tabPage2.UseVisualStyleBackColor = true;
		// 
		// txtElevation
		// 
		this.txtElevation.Location = new System.Drawing.Point(32, 160);
		this.txtElevation.Name = "txtElevation";
		this.txtElevation.Size = new System.Drawing.Size(184, 21);
		this.txtElevation.TabIndex = 24;
		this.txtElevation.TextChanged += new System.EventHandler(this.txtElevation_TextChanged);
		this.txtElevation.Leave += new System.EventHandler(this.txtElevation_Leave);
		// 
		// txtLatitude
		// 
		this.txtLatitude.Location = new System.Drawing.Point(32, 96);
		this.txtLatitude.Name = "txtLatitude";
		this.txtLatitude.Size = new System.Drawing.Size(184, 21);
		this.txtLatitude.TabIndex = 23;
		this.txtLatitude.TextChanged += new System.EventHandler(this.txtLatitude_TextChanged);
		this.txtLatitude.Leave += new System.EventHandler(this.txtLatitude_Leave);
		// 
		// label11
		// 
		this.label11.BackColor = System.Drawing.Color.Transparent;
		this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label11.Location = new System.Drawing.Point(32, 144);
		this.label11.Name = "label11";
		this.label11.Size = new System.Drawing.Size(184, 16);
		this.label11.TabIndex = 22;
		this.label11.Text = "Elevation";
		// 
		// label12
		// 
		this.label12.BackColor = System.Drawing.Color.Transparent;
		this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label12.Location = new System.Drawing.Point(32, 80);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(184, 16);
		this.label12.TabIndex = 21;
		this.label12.Text = "Latitude";
		// 
		// chkGravityComp
		// 
		this.chkGravityComp.BackColor = System.Drawing.Color.Transparent;
		this.chkGravityComp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.chkGravityComp.Location = new System.Drawing.Point(32, 40);
		this.chkGravityComp.Name = "chkGravityComp";
		this.chkGravityComp.Size = new System.Drawing.Size(182, 16);
		this.chkGravityComp.TabIndex = 6;
		this.chkGravityComp.Text = "Gravity Compensation";
		this.chkGravityComp.UseVisualStyleBackColor = false;
		this.chkGravityComp.CheckedChanged += new System.EventHandler(this.chkGravityComp_CheckedChanged);
		// 
		// errorProvider1
		// 
		this.errorProvider1.ContainerControl = this;
		// 
		// ScaleCalibrationControl
		// 
		this.Controls.Add(this.Panel2);
		this.Controls.Add(this.Panel1);
		this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.Name = "ScaleCalibrationControl";
		this.Size = new System.Drawing.Size(512, 488);
		this.Panel1.ResumeLayout(false);
		this.Panel2.ResumeLayout(false);
		this.tabSections.ResumeLayout(false);
		this.TabPage1.ResumeLayout(false);
		this.TabPage1.PerformLayout();
		this.GroupBox1.ResumeLayout(false);
		this.GroupBox1.PerformLayout();
		this.tabPage2.ResumeLayout(false);
		this.tabPage2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
		this.ResumeLayout(false);
	}
    #endregion

    #region Private Methods
	void LoadData()
	{
		// Must be set before any assignment below, because each Text change raises TextChanged and
		// a Checked change raises CheckedChanged; without the flag every loaded value would be
		// written straight back into the record.
		m_isLoading = true;

		// Calibration.
		lblZeroCounts.Text = m_ScalesData.Calibration.ZeroCounts; 
		lblSpanCounts.Text = m_ScalesData.Calibration.SpanCounts; 
		lblWeightValue.Text = m_ScalesData.Calibration.WeightValue; 
		txtSpanVolts.Text = m_ScalesData.Calibration.MVSpan;
		txtZeroVolts.Text = m_ScalesData.Calibration.MVZero;
		lblLinearWeight1.Text = m_ScalesData.Calibration.LinearValue1; 
		lblLinearWeight2.Text = m_ScalesData.Calibration.LinearValue2; 
		lblLinearWeight3.Text = m_ScalesData.Calibration.LinearValue3; 
		lblLinearWeight4.Text = m_ScalesData.Calibration.LinearValue4; 
		lblLinearWeight5.Text = m_ScalesData.Calibration.LinearValue5; 
		lblLinearCounts1.Text = m_ScalesData.Calibration.LinearCounts1; 
		lblLinearCounts2.Text = m_ScalesData.Calibration.LinearCounts2; 
		lblLinearCounts3.Text = m_ScalesData.Calibration.LinearCounts3; 
		lblLinearCounts4.Text = m_ScalesData.Calibration.LinearCounts4; 
		lblLinearCounts5.Text = m_ScalesData.Calibration.LinearCounts5; 
		txtLinearMV1.Text = m_ScalesData.Calibration.LinearVolts1;
		txtLinearMV2.Text = m_ScalesData.Calibration.LinearVolts2;
		txtLinearMV3.Text = m_ScalesData.Calibration.LinearVolts3;
		txtLinearMV4.Text = m_ScalesData.Calibration.LinearVolts4;
		txtLinearMV5.Text = m_ScalesData.Calibration.LinearVolts5;

		// Gravity Adjustment.
		chkGravityComp.Checked = m_ScalesData.Calibration.GravityCompensation; 
		txtLatitude.Text = m_ScalesData.Calibration.Latitude.ToString();
		txtElevation.Text = m_ScalesData.Calibration.Elevation.ToString();
		// Set here as well because CheckedChanged fires only when Checked actually changes, e.g.
		// loading false into an unchecked box would skip the handler and leave the enabled state
		// untouched.
		txtElevation.Enabled = chkGravityComp.Checked;
		txtLatitude.Enabled = chkGravityComp.Checked;

		m_isLoading = false;
	}

    /// <summary>
    /// Reapplies the same two properties the constructor set, so the title follows the current
    /// settings.
    /// </summary>
    void SettingsChanged(object sender, EventArgs e)
    {
        lblTitle.TileImage = m_Settings.TileBackgrounds;
        lblTitle.TileImageIndex = m_Settings.TileImageIndex;
    }
    #endregion

    #region Event Handlers
	/// <summary>
	/// The text is parsed as an int with the current culture; on success it is stored and the error
	/// cleared. Any exception, e.g. "" or "12a" (FormatException) or a value beyond Int32
	/// (OverflowException), shows the error and leaves the stored value unchanged. int.Parse itself
	/// accepts any Int32, so "12000" parses here.
	/// </summary>
	private void txtElevation_TextChanged(object sender, EventArgs e)
	{
		if(!m_isLoading)
		{
			try 
			{
				int iValue = int.Parse(txtElevation.Text, System.Globalization.CultureInfo.CurrentCulture);

				m_ScalesData.Calibration.Elevation = iValue;
				errorProvider1.SetError(this.txtElevation, "");
			
			}
			catch
			{
				errorProvider1.SetError(this.txtElevation, "Enter a value between -9999 and 9999.");
			}
		}
	}

	/// <summary>
	/// Refills the box from the stored value. Because m_isLoading is false, this assignment raises
	/// TextChanged again; the stored value parses cleanly, so typing "abc" and tabbing away shows
	/// the last good value and clears the error.
	/// </summary>
	private void txtElevation_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtElevation.Text = m_ScalesData.Calibration.Elevation.ToString();
	}

	/// <summary>
	/// Same pattern as elevation: "45" stores 45, while "45.5" fails int parsing and leaves the
	/// previous latitude in the record.
	/// </summary>
	private void txtLatitude_TextChanged(object sender, EventArgs e)
	{
		if(!m_isLoading)
		{
			try 
			{
				int iValue = int.Parse(txtLatitude.Text, System.Globalization.CultureInfo.CurrentCulture);

				m_ScalesData.Calibration.Latitude = iValue;
				errorProvider1.SetError(this.txtLatitude, "");
			
			}
			catch
			{
				errorProvider1.SetError(this.txtLatitude, "Enter a value between 0 and 90.");
			}
		}
	}

	private void txtLatitude_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtLatitude.Text = m_ScalesData.Calibration.Latitude.ToString();
	}

	/// <summary>
	/// The record is written only for user clicks, but the enable/disable below runs even during
	/// LoadData so the two boxes always follow the checkbox.
	/// </summary>
	private void chkGravityComp_CheckedChanged(object sender, EventArgs e)
	{
		if(!m_isLoading)
			m_ScalesData.Calibration.GravityCompensation = chkGravityComp.Checked; 

		txtElevation.Enabled = chkGravityComp.Checked;
		txtLatitude.Enabled = chkGravityComp.Checked;
	}

	/// <summary>
	/// The text is stored as-is with no parsing here; the only path into the catch is an exception
	/// thrown by the MVZero setter, which is then shown as an error on this box.
	/// </summary>
	private void txtZeroVolts_TextChanged(object sender, EventArgs e)
	{
		if(!m_isLoading)
		{
			try 
			{
				m_ScalesData.Calibration.MVZero = txtZeroVolts.Text;
			
				errorProvider1.SetError(this.txtZeroVolts, "");
			}
			catch
			{
				errorProvider1.SetError(this.txtZeroVolts, "Value out of range.");
			}
		}
	}


	/// <summary>
	/// Writing the stored text back raises TextChanged, which passes that text to the setter again.
	/// </summary>
	private void txtZeroVolts_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtZeroVolts.Text = m_ScalesData.Calibration.MVZero;
	}


	private void txtSpanVolts_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtSpanVolts.Text = m_ScalesData.Calibration.MVSpan;
	}

	/// <summary>
	/// Same handling as the zero value, written with an early return instead of a nested block.
	/// </summary>
	private void txtSpanVolts_TextChanged(object sender, EventArgs e)
	{
		if(m_isLoading)
			return;

		try 
		{
			m_ScalesData.Calibration.MVSpan = txtSpanVolts.Text;
			
			errorProvider1.SetError(this.txtSpanVolts, "");
		}
		catch
		{
			errorProvider1.SetError(this.txtSpanVolts, "Value out of range.");
		}
	}

	/// <summary>
	/// The five linear millivolt handlers are identical apart from the index; each box maps only to
	/// its matching LinearVolts property.
	/// </summary>
	private void txtLinearMV1_TextChanged(object sender, EventArgs e)
	{
		if(m_isLoading)
			return;

		try 
		{
			m_ScalesData.Calibration.LinearVolts1 = txtLinearMV1.Text;
			
			errorProvider1.SetError(this.txtLinearMV1, "");
		}
		catch
		{
			errorProvider1.SetError(this.txtLinearMV1, "Value out of range.");
		}
	}

	private void txtLinearMV2_TextChanged(object sender, EventArgs e)
	{
		if(m_isLoading)
			return;

		try 
		{
			m_ScalesData.Calibration.LinearVolts2 = txtLinearMV2.Text;
			
			errorProvider1.SetError(this.txtLinearMV2, "");
		}
		catch
		{
			errorProvider1.SetError(this.txtLinearMV2, "Value out of range.");
		}
	}

	private void txtLinearMV3_TextChanged(object sender, EventArgs e)
	{
		if(m_isLoading)
			return;

		try 
		{
			m_ScalesData.Calibration.LinearVolts3 = txtLinearMV3.Text;
			
			errorProvider1.SetError(this.txtLinearMV3, "");
		}
		catch
		{
			errorProvider1.SetError(this.txtLinearMV3, "Value out of range.");
		}
	}

	private void txtLinearMV4_TextChanged(object sender, EventArgs e)
	{
		if(m_isLoading)
			return;

		try 
		{
			m_ScalesData.Calibration.LinearVolts4 = txtLinearMV4.Text;
			
			errorProvider1.SetError(this.txtLinearMV4, "");
		}
		catch
		{
			errorProvider1.SetError(this.txtLinearMV4, "Value out of range.");
		}
	}

	private void txtLinearMV5_TextChanged(object sender, EventArgs e)
	{
		if(m_isLoading)
			return;

		try 
		{
			m_ScalesData.Calibration.LinearVolts5 = txtLinearMV5.Text;
			
			errorProvider1.SetError(this.txtLinearMV5, "");
		}
		catch
		{
			errorProvider1.SetError(this.txtLinearMV5, "Value out of range.");
		}
	}

	/// <summary>
	/// As with the other Leave handlers, refilling the box re-raises TextChanged and sends the
	/// stored value through the setter again.
	/// </summary>
	private void txtLinearMV1_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtLinearMV1.Text = m_ScalesData.Calibration.LinearVolts1;
	}

	private void txtLinearMV2_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtLinearMV2.Text = m_ScalesData.Calibration.LinearVolts2;
	}

	private void txtLinearMV3_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtLinearMV3.Text = m_ScalesData.Calibration.LinearVolts3;
	}

	private void txtLinearMV4_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtLinearMV4.Text = m_ScalesData.Calibration.LinearVolts4;
	}

	private void txtLinearMV5_Leave(object sender, EventArgs e)
	{
		// Reset display just incase user entered incorrect value.
		if(m_ScalesData.Calibration != null)
			txtLinearMV5.Text = m_ScalesData.Calibration.LinearVolts5;
	}
    #endregion

    #region IView
    void IChildView.SetView(ChildViewType newView)
    {
        // Layout is suspended so that adding or removing the text box and toggling the tabs are
        // laid out once, at ResumeLayout(true).
        this.SuspendLayout();

        if (newView == ChildViewType.ControllerGraphics)
        {
            // Remove text based view if visible.
            if (m_rtfTextView != null)
            {
                m_rtfTextView.Visible = false;
                // Removed from Panel2 before disposal so the panel holds no disposed child.
                // Setting the field to null lets a later TextView request build a fresh box.
                this.Panel2.Controls.Remove(m_rtfTextView);
                m_rtfTextView.Dispose();
                m_rtfTextView = null;
            }
            tabSections.Visible = true;
        }
        else // TextView
        {
            // The text box is built only once. A repeated TextView call keeps the existing box and
            // its text, so it shows the record as it was when first created until the view is
            // switched to graphics and back.
            if (m_rtfTextView == null)
            {
                tabSections.Visible = false;
                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;

                this.Panel2.Controls.Add(m_rtfTextView);

                // The listing comes from the calibration record itself, so it reflects edits made
                // in the tabs up to this moment.
                string s = m_ScalesData.Calibration.GetCalibrationData(true);
                m_rtfTextView.Text = s;
                m_rtfTextView.BackColor = SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
        }

        this.ResumeLayout(true);
    }
    #endregion
  }
}
