/*
 * Presents one scale's settings as a tabbed user control and writes each edit straight into the
 * keyed entries of a ScaleData object. The constructor stores the scale and calls LoadData, whose
 * four loaders fill text boxes, list boxes and combo boxes from entries such as "SC.GRADS" while
 * m_isLoading is set, so the change handlers raised by those assignments return without writing
 * anything back. After loading, each TextChanged handler parses its text and stores it, marking
 * the box through ErrorProvider1 when parsing or storing throws, and the matching Leave handler
 * rewrites the box from the stored value; list handlers store the selected display text. The
 * interface members switch to a rich text view, reload defaults, print, exchange data with an
 * indicator, route clipboard commands to the active text box and run a calibration wizard,
 * reloading controls whenever the scale's values may have changed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcw90.v313.Base;
using EVTADOR.Revolution.revcw90.v313.Calibration;

namespace EVTADOR.Revolution.revcw90.v313.Scale
{
    /// <summary>
    /// Summary description for ScalesControl.
    /// </summary>
    public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, ICalibration
    {
        /// <summary>
        /// Shows the "Value out of range" mark beside a text box whose last edit could not be
        /// parsed or stored; each TextChanged handler sets it on failure and clears it on success,
        /// and each Leave handler clears it after restoring the stored text.
        /// </summary>
        internal ErrorProvider ErrorProvider1;

        /// <summary>
        /// The scale being edited; every loader and every change handler returns early while it is
        /// null, and edits go into its keyed entries immediately rather than being held in the
        /// controls until a save.
        /// </summary>
        private ScaleData m_currentScale = null;
        /// <summary>
        /// Non-null only while IChildView.SetView shows a view other than the controller graphics;
        /// it is disposed and set back to null when the graphics view returns, so null means the
        /// tabbed editor is what is shown.
        /// </summary>
        private RichTextBox m_rtfTextView = null;
        private AppSettings m_Settings = null;
        /// <summary>
        /// True while controls are being filled from the scale; programmatic Text, SelectedIndex
        /// and Checked assignments raise the same change events as user edits, and the handlers
        /// test this flag so loading never writes the shown values back or recalculates capacity
        /// midway.
        /// </summary>
        private bool m_isLoading = false;

        /// <summary>
        /// Builds the designer layout, applies the title settings and loads every tab from the
        /// given scale; with a null scale the controls keep their designer values.
        /// </summary>
        public ScalesControl(ScaleData scaleData)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //Get the settings object
            m_Settings = AppSettings.Create();
            // The handler keeps the title's tile image in step with later settings changes;
            // Dispose removes it again so the settings object stops calling into a disposed
            // control.
            m_Settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            // The scale must be assigned before LoadData, which does nothing when the field is
            // null.
            m_currentScale = scaleData;
            LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // their target and method match, so this undoes the constructor's subscription.
                m_Settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }



        #region DECLARATIONS
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;

        internal System.Windows.Forms.ListBox lstOverload;
        internal System.Windows.Forms.TextBox txtGraduations;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.Label Label13;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.TabControl tabFormatting;
        internal System.Windows.Forms.TabPage TabPage4;

        internal System.Windows.Forms.ListBox lstPriUnits;
        internal System.Windows.Forms.ListBox lstPriDspDiv;
        internal System.Windows.Forms.ListBox lstPriDecPoint;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TabPage TabPage5;
        internal System.Windows.Forms.TabPage TabPage3;

        internal System.Windows.Forms.Label Label7;
        private System.Windows.Forms.Label label9;
        private EVTADOR.Revolution.Library.GradientLabel lblPrimaryGrads;
        private System.Windows.Forms.Label label20;
        private EVTADOR.Revolution.Library.GradientLabel lblPrimaryCapacity;
        private System.Windows.Forms.Button btnFilteringHelp;
        private System.Windows.Forms.Panel tabPanel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox zeroTrackBand;
        private System.Windows.Forms.TextBox zeroRange;
        private System.Windows.Forms.TextBox motionBand;
        private System.Windows.Forms.TextBox standstillTime;
        internal System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox accumulator;
        internal System.Windows.Forms.ListBox tareFunctionList;
        internal System.Windows.Forms.Label label23;
        internal System.Windows.Forms.ListBox powerUpModeList;
        internal System.Windows.Forms.Label label24;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox digitalFilter1;
        internal System.Windows.Forms.Label label35;
        internal System.Windows.Forms.Label label36;
        internal System.Windows.Forms.Label label37;
        internal System.Windows.Forms.ListBox digitalFilterSensitivityList;
        internal System.Windows.Forms.ListBox sampleRateList;
        internal System.Windows.Forms.ListBox digitalFilterThresholdList;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox wZero;
        private System.Windows.Forms.TextBox wSpan;
        private System.Windows.Forms.TextBox wVal;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox linWeight1;
        private System.Windows.Forms.TextBox linCount1;
        private System.Windows.Forms.TextBox linWeight2;
        private System.Windows.Forms.TextBox linCount2;
        private System.Windows.Forms.TextBox linWeight3;
        private System.Windows.Forms.TextBox linCount3;
        private System.Windows.Forms.TextBox linWeight4;
        private System.Windows.Forms.TextBox linCount4;
        private System.Windows.Forms.TextBox linWeight5;
        private System.Windows.Forms.TextBox linCount5;
        private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
        private System.Windows.Forms.Panel linearPanel;
        private System.Windows.Forms.TextBox zeroReference;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox visibleCheckBox;
        private System.Windows.Forms.ComboBox altTwoList;
        private System.Windows.Forms.ComboBox altOneList;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox digitalFilter2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox digitalFilter3;
        internal System.Windows.Forms.TextBox zeroThresholdTextBox;
        internal System.Windows.Forms.Label label8;
        #endregion

        /// <summary>
        /// Designer layout: the outer tab control holds General, Filtering, Formatting and
        /// Calibration pages in that order, Formatting nests Primary and Additional Units pages,
        /// and each editable control is wired here to its handler below. The calibration and
        /// linearization text boxes are read-only, so their text changes only when the code sets
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.zeroThresholdTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.visibleCheckBox = new System.Windows.Forms.CheckBox();
            this.powerUpModeList = new System.Windows.Forms.ListBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tareFunctionList = new System.Windows.Forms.ListBox();
            this.label23 = new System.Windows.Forms.Label();
            this.accumulator = new System.Windows.Forms.CheckBox();
            this.standstillTime = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.motionBand = new System.Windows.Forms.TextBox();
            this.zeroRange = new System.Windows.Forms.TextBox();
            this.zeroTrackBand = new System.Windows.Forms.TextBox();
            this.lstOverload = new System.Windows.Forms.ListBox();
            this.txtGraduations = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.digitalFilter3 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.digitalFilter2 = new System.Windows.Forms.ComboBox();
            this.digitalFilterThresholdList = new System.Windows.Forms.ListBox();
            this.label37 = new System.Windows.Forms.Label();
            this.sampleRateList = new System.Windows.Forms.ListBox();
            this.label36 = new System.Windows.Forms.Label();
            this.digitalFilterSensitivityList = new System.Windows.Forms.ListBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.digitalFilter1 = new System.Windows.Forms.ComboBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.btnFilteringHelp = new System.Windows.Forms.Button();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.tabFormatting = new System.Windows.Forms.TabControl();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.lblPrimaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.lblPrimaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
            this.lstPriUnits = new System.Windows.Forms.ListBox();
            this.lstPriDspDiv = new System.Windows.Forms.ListBox();
            this.lstPriDecPoint = new System.Windows.Forms.ListBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TabPage5 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.altTwoList = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.altOneList = new System.Windows.Forms.ComboBox();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.zeroReference = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.linearPanel = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
            this.linWeight5 = new System.Windows.Forms.TextBox();
            this.linCount5 = new System.Windows.Forms.TextBox();
            this.linWeight4 = new System.Windows.Forms.TextBox();
            this.linCount4 = new System.Windows.Forms.TextBox();
            this.linWeight3 = new System.Windows.Forms.TextBox();
            this.linCount3 = new System.Windows.Forms.TextBox();
            this.linWeight2 = new System.Windows.Forms.TextBox();
            this.linCount2 = new System.Windows.Forms.TextBox();
            this.linCount1 = new System.Windows.Forms.TextBox();
            this.linWeight1 = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.wVal = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.wSpan = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.wZero = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.tabFormatting.SuspendLayout();
            this.TabPage4.SuspendLayout();
            this.TabPage5.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.linearPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(656, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(656, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Scale";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(656, 444);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(4, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(644, 432);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.tabPage8);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 4;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.zeroThresholdTextBox);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.visibleCheckBox);
            this.TabPage1.Controls.Add(this.powerUpModeList);
            this.TabPage1.Controls.Add(this.label24);
            this.TabPage1.Controls.Add(this.tareFunctionList);
            this.TabPage1.Controls.Add(this.label23);
            this.TabPage1.Controls.Add(this.accumulator);
            this.TabPage1.Controls.Add(this.standstillTime);
            this.TabPage1.Controls.Add(this.label11);
            this.TabPage1.Controls.Add(this.motionBand);
            this.TabPage1.Controls.Add(this.zeroRange);
            this.TabPage1.Controls.Add(this.zeroTrackBand);
            this.TabPage1.Controls.Add(this.lstOverload);
            this.TabPage1.Controls.Add(this.txtGraduations);
            this.TabPage1.Controls.Add(this.Label4);
            this.TabPage1.Controls.Add(this.Label12);
            this.TabPage1.Controls.Add(this.Label13);
            this.TabPage1.Controls.Add(this.Label14);
            this.TabPage1.Controls.Add(this.Label16);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // zeroThresholdTextBox
            // 
            this.zeroThresholdTextBox.Location = new System.Drawing.Point(264, 224);
            this.zeroThresholdTextBox.MaxLength = 7;
            this.zeroThresholdTextBox.Name = "zeroThresholdTextBox";
            this.zeroThresholdTextBox.Size = new System.Drawing.Size(184, 21);
            this.zeroThresholdTextBox.TabIndex = 37;
            this.zeroThresholdTextBox.TextChanged += new System.EventHandler(this.zeroThresholdTextBox_TextChanged);
            this.zeroThresholdTextBox.Leave += new System.EventHandler(this.zeroThresholdTextBox_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(264, 208);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 16);
            this.label8.TabIndex = 36;
            this.label8.Text = "Zero Threshold";
            // 
            // visibleCheckBox
            // 
            this.visibleCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.visibleCheckBox.Location = new System.Drawing.Point(24, 280);
            this.visibleCheckBox.Name = "visibleCheckBox";
            this.visibleCheckBox.Size = new System.Drawing.Size(184, 16);
            this.visibleCheckBox.TabIndex = 35;
            this.visibleCheckBox.Text = "Visible";
            this.visibleCheckBox.UseVisualStyleBackColor = false;
            this.visibleCheckBox.CheckedChanged += new System.EventHandler(this.visibleCheckBox_CheckedChanged);
            // 
            // powerUpModeList
            // 
            this.powerUpModeList.IntegralHeight = false;
            this.powerUpModeList.Location = new System.Drawing.Point(264, 160);
            this.powerUpModeList.Name = "powerUpModeList";
            this.powerUpModeList.Size = new System.Drawing.Size(184, 40);
            this.powerUpModeList.TabIndex = 34;
            this.powerUpModeList.SelectedIndexChanged += new System.EventHandler(this.powerUpModeList_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(264, 144);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(184, 16);
            this.label24.TabIndex = 33;
            this.label24.Text = "Power Up Mode";
            // 
            // tareFunctionList
            // 
            this.tareFunctionList.IntegralHeight = false;
            this.tareFunctionList.Location = new System.Drawing.Point(264, 96);
            this.tareFunctionList.Name = "tareFunctionList";
            this.tareFunctionList.Size = new System.Drawing.Size(184, 40);
            this.tareFunctionList.TabIndex = 32;
            this.tareFunctionList.SelectedIndexChanged += new System.EventHandler(this.tareFunctionList_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(264, 80);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(184, 16);
            this.label23.TabIndex = 31;
            this.label23.Text = "Tare Function";
            // 
            // accumulator
            // 
            this.accumulator.BackColor = System.Drawing.Color.Transparent;
            this.accumulator.Location = new System.Drawing.Point(24, 256);
            this.accumulator.Name = "accumulator";
            this.accumulator.Size = new System.Drawing.Size(184, 16);
            this.accumulator.TabIndex = 29;
            this.accumulator.Text = "Accumulator";
            this.accumulator.UseVisualStyleBackColor = false;
            this.accumulator.CheckedChanged += new System.EventHandler(this.accumulator_CheckedChanged);
            // 
            // standstillTime
            // 
            this.standstillTime.Location = new System.Drawing.Point(24, 224);
            this.standstillTime.Name = "standstillTime";
            this.standstillTime.Size = new System.Drawing.Size(184, 21);
            this.standstillTime.TabIndex = 28;
            this.standstillTime.TextChanged += new System.EventHandler(this.standstillTime_TextChanged);
            this.standstillTime.Leave += new System.EventHandler(this.standstillTime_Leave);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(24, 208);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 27;
            this.label11.Text = "Standstill Time";
            // 
            // motionBand
            // 
            this.motionBand.Location = new System.Drawing.Point(24, 176);
            this.motionBand.Name = "motionBand";
            this.motionBand.Size = new System.Drawing.Size(184, 21);
            this.motionBand.TabIndex = 26;
            this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
            this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
            // 
            // zeroRange
            // 
            this.zeroRange.Location = new System.Drawing.Point(24, 128);
            this.zeroRange.Name = "zeroRange";
            this.zeroRange.Size = new System.Drawing.Size(184, 21);
            this.zeroRange.TabIndex = 25;
            this.zeroRange.TextChanged += new System.EventHandler(this.zeroRange_TextChanged);
            this.zeroRange.Leave += new System.EventHandler(this.zeroRange_Leave);
            // 
            // zeroTrackBand
            // 
            this.zeroTrackBand.Location = new System.Drawing.Point(24, 80);
            this.zeroTrackBand.Name = "zeroTrackBand";
            this.zeroTrackBand.Size = new System.Drawing.Size(184, 21);
            this.zeroTrackBand.TabIndex = 24;
            this.zeroTrackBand.TextChanged += new System.EventHandler(this.zeroTrackBand_TextChanged);
            this.zeroTrackBand.Leave += new System.EventHandler(this.zeroTrackBand_Leave);
            // 
            // lstOverload
            // 
            this.lstOverload.IntegralHeight = false;
            this.lstOverload.Location = new System.Drawing.Point(264, 32);
            this.lstOverload.Name = "lstOverload";
            this.lstOverload.Size = new System.Drawing.Size(184, 40);
            this.lstOverload.TabIndex = 18;
            this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
            // 
            // txtGraduations
            // 
            this.txtGraduations.Location = new System.Drawing.Point(24, 32);
            this.txtGraduations.MaxLength = 7;
            this.txtGraduations.Name = "txtGraduations";
            this.txtGraduations.Size = new System.Drawing.Size(184, 21);
            this.txtGraduations.TabIndex = 5;
            this.txtGraduations.TextChanged += new System.EventHandler(this.txtGraduations_TextChanged);
            this.txtGraduations.Leave += new System.EventHandler(this.txtGraduations_Leave);
            // 
            // Label4
            // 
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label4.Location = new System.Drawing.Point(264, 16);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(184, 16);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "&Overload Range";
            // 
            // Label12
            // 
            this.Label12.BackColor = System.Drawing.Color.Transparent;
            this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label12.Location = new System.Drawing.Point(24, 112);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(184, 16);
            this.Label12.TabIndex = 4;
            this.Label12.Text = "&Zero Range";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(24, 16);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(184, 16);
            this.Label13.TabIndex = 0;
            this.Label13.Text = "&Graduations";
            // 
            // Label14
            // 
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(24, 160);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(184, 16);
            this.Label14.TabIndex = 10;
            this.Label14.Text = "&Motion Band";
            // 
            // Label16
            // 
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label16.Location = new System.Drawing.Point(24, 64);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(184, 16);
            this.Label16.TabIndex = 2;
            this.Label16.Text = "Zero Track &Band";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.label15);
            this.TabPage3.Controls.Add(this.digitalFilter3);
            this.TabPage3.Controls.Add(this.label10);
            this.TabPage3.Controls.Add(this.digitalFilter2);
            this.TabPage3.Controls.Add(this.digitalFilterThresholdList);
            this.TabPage3.Controls.Add(this.label37);
            this.TabPage3.Controls.Add(this.sampleRateList);
            this.TabPage3.Controls.Add(this.label36);
            this.TabPage3.Controls.Add(this.digitalFilterSensitivityList);
            this.TabPage3.Controls.Add(this.label35);
            this.TabPage3.Controls.Add(this.label32);
            this.TabPage3.Controls.Add(this.digitalFilter1);
            this.TabPage3.Controls.Add(this.Label7);
            this.TabPage3.Controls.Add(this.btnFilteringHelp);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(476, 394);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Filtering";
            this.TabPage3.UseVisualStyleBackColor = true;
            this.TabPage3.Visible = false;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(280, 40);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(96, 16);
            this.label15.TabIndex = 5;
            this.label15.Text = "Stage Three";
            // 
            // digitalFilter3
            // 
            this.digitalFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter3.Location = new System.Drawing.Point(280, 56);
            this.digitalFilter3.Name = "digitalFilter3";
            this.digitalFilter3.Size = new System.Drawing.Size(120, 21);
            this.digitalFilter3.TabIndex = 6;
            this.digitalFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(152, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(96, 16);
            this.label10.TabIndex = 3;
            this.label10.Text = "Stage Two";
            // 
            // digitalFilter2
            // 
            this.digitalFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter2.Location = new System.Drawing.Point(152, 56);
            this.digitalFilter2.Name = "digitalFilter2";
            this.digitalFilter2.Size = new System.Drawing.Size(120, 21);
            this.digitalFilter2.TabIndex = 4;
            this.digitalFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // digitalFilterThresholdList
            // 
            this.digitalFilterThresholdList.IntegralHeight = false;
            this.digitalFilterThresholdList.Location = new System.Drawing.Point(24, 224);
            this.digitalFilterThresholdList.Name = "digitalFilterThresholdList";
            this.digitalFilterThresholdList.Size = new System.Drawing.Size(184, 48);
            this.digitalFilterThresholdList.TabIndex = 11;
            this.digitalFilterThresholdList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterThresholdList_SelectedIndexChanged);
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label37.Location = new System.Drawing.Point(24, 208);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(184, 16);
            this.label37.TabIndex = 10;
            this.label37.Text = "Digital Filter Threshold";
            // 
            // sampleRateList
            // 
            this.sampleRateList.IntegralHeight = false;
            this.sampleRateList.Location = new System.Drawing.Point(264, 152);
            this.sampleRateList.Name = "sampleRateList";
            this.sampleRateList.Size = new System.Drawing.Size(184, 120);
            this.sampleRateList.TabIndex = 13;
            this.sampleRateList.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label36.Location = new System.Drawing.Point(264, 136);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(184, 16);
            this.label36.TabIndex = 12;
            this.label36.Text = "Sample Rate";
            // 
            // digitalFilterSensitivityList
            // 
            this.digitalFilterSensitivityList.IntegralHeight = false;
            this.digitalFilterSensitivityList.Location = new System.Drawing.Point(24, 152);
            this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
            this.digitalFilterSensitivityList.Size = new System.Drawing.Size(184, 48);
            this.digitalFilterSensitivityList.TabIndex = 9;
            this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label35.Location = new System.Drawing.Point(24, 136);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(184, 16);
            this.label35.TabIndex = 8;
            this.label35.Text = "Digital Filter Sensitivity";
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(24, 40);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(96, 16);
            this.label32.TabIndex = 1;
            this.label32.Text = "Stage One";
            // 
            // digitalFilter1
            // 
            this.digitalFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter1.Location = new System.Drawing.Point(24, 56);
            this.digitalFilter1.Name = "digitalFilter1";
            this.digitalFilter1.Size = new System.Drawing.Size(120, 21);
            this.digitalFilter1.TabIndex = 2;
            this.digitalFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // Label7
            // 
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label7.Location = new System.Drawing.Point(24, 16);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(184, 16);
            this.Label7.TabIndex = 0;
            this.Label7.Text = "Digital Filters";
            // 
            // btnFilteringHelp
            // 
            this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFilteringHelp.Location = new System.Drawing.Point(352, 88);
            this.btnFilteringHelp.Name = "btnFilteringHelp";
            this.btnFilteringHelp.Size = new System.Drawing.Size(88, 24);
            this.btnFilteringHelp.TabIndex = 7;
            this.btnFilteringHelp.Text = "Filtering Help";
            this.btnFilteringHelp.Visible = false;
            this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = System.Drawing.Color.Transparent;
            this.TabPage2.Controls.Add(this.tabFormatting);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(476, 394);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Formatting";
            this.TabPage2.UseVisualStyleBackColor = true;
            this.TabPage2.Visible = false;
            // 
            // tabFormatting
            // 
            this.tabFormatting.Controls.Add(this.TabPage4);
            this.tabFormatting.Controls.Add(this.TabPage5);
            this.tabFormatting.ItemSize = new System.Drawing.Size(48, 18);
            this.tabFormatting.Location = new System.Drawing.Point(32, 24);
            this.tabFormatting.Name = "tabFormatting";
            this.tabFormatting.SelectedIndex = 0;
            this.tabFormatting.Size = new System.Drawing.Size(416, 344);
            this.tabFormatting.TabIndex = 0;
            // 
            // TabPage4
            // 
            this.TabPage4.BackColor = System.Drawing.Color.Transparent;
            this.TabPage4.Controls.Add(this.label20);
            this.TabPage4.Controls.Add(this.lblPrimaryGrads);
            this.TabPage4.Controls.Add(this.label9);
            this.TabPage4.Controls.Add(this.lblPrimaryCapacity);
            this.TabPage4.Controls.Add(this.lstPriUnits);
            this.TabPage4.Controls.Add(this.lstPriDspDiv);
            this.TabPage4.Controls.Add(this.lstPriDecPoint);
            this.TabPage4.Controls.Add(this.Label3);
            this.TabPage4.Controls.Add(this.Label2);
            this.TabPage4.Controls.Add(this.Label1);
            this.TabPage4.Location = new System.Drawing.Point(4, 22);
            this.TabPage4.Name = "TabPage4";
            this.TabPage4.Size = new System.Drawing.Size(408, 318);
            this.TabPage4.TabIndex = 0;
            this.TabPage4.Text = "Primary";
            this.TabPage4.UseVisualStyleBackColor = true;
            this.TabPage4.Paint += new System.Windows.Forms.PaintEventHandler(this.PrimaryTab_Paint);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(224, 24);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(54, 16);
            this.label20.TabIndex = 8;
            this.label20.Text = "Capacity:";
            // 
            // lblPrimaryGrads
            // 
            this.lblPrimaryGrads.BackColor = System.Drawing.Color.Transparent;
            this.lblPrimaryGrads.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblPrimaryGrads.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblPrimaryGrads.ColorRight = System.Drawing.SystemColors.Control;
            this.lblPrimaryGrads.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblPrimaryGrads.EnableColorBorder = true;
            this.lblPrimaryGrads.EnableGradient = true;
            this.lblPrimaryGrads.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrimaryGrads.Location = new System.Drawing.Point(104, 20);
            this.lblPrimaryGrads.Name = "lblPrimaryGrads";
            this.lblPrimaryGrads.Size = new System.Drawing.Size(80, 21);
            this.lblPrimaryGrads.TabIndex = 7;
            this.lblPrimaryGrads.Text = "10000";
            this.lblPrimaryGrads.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(32, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 16);
            this.label9.TabIndex = 6;
            this.label9.Text = "Graduations:";
            // 
            // lblPrimaryCapacity
            // 
            this.lblPrimaryCapacity.BackColor = System.Drawing.Color.Transparent;
            this.lblPrimaryCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblPrimaryCapacity.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblPrimaryCapacity.ColorRight = System.Drawing.SystemColors.Control;
            this.lblPrimaryCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblPrimaryCapacity.EnableColorBorder = true;
            this.lblPrimaryCapacity.EnableGradient = true;
            this.lblPrimaryCapacity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrimaryCapacity.Location = new System.Drawing.Point(284, 20);
            this.lblPrimaryCapacity.Name = "lblPrimaryCapacity";
            this.lblPrimaryCapacity.Size = new System.Drawing.Size(92, 21);
            this.lblPrimaryCapacity.TabIndex = 9;
            this.lblPrimaryCapacity.Text = "10000";
            this.lblPrimaryCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstPriUnits
            // 
            this.lstPriUnits.IntegralHeight = false;
            this.lstPriUnits.Location = new System.Drawing.Point(224, 72);
            this.lstPriUnits.Name = "lstPriUnits";
            this.lstPriUnits.Size = new System.Drawing.Size(152, 80);
            this.lstPriUnits.TabIndex = 15;
            this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
            // 
            // lstPriDspDiv
            // 
            this.lstPriDspDiv.IntegralHeight = false;
            this.lstPriDspDiv.Location = new System.Drawing.Point(32, 200);
            this.lstPriDspDiv.Name = "lstPriDspDiv";
            this.lstPriDspDiv.Size = new System.Drawing.Size(152, 64);
            this.lstPriDspDiv.TabIndex = 7;
            this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
            // 
            // lstPriDecPoint
            // 
            this.lstPriDecPoint.IntegralHeight = false;
            this.lstPriDecPoint.Location = new System.Drawing.Point(32, 72);
            this.lstPriDecPoint.Name = "lstPriDecPoint";
            this.lstPriDecPoint.Size = new System.Drawing.Size(152, 104);
            this.lstPriDecPoint.TabIndex = 2;
            this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(224, 56);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(152, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Units";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(32, 184);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(152, 16);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Display Division";
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(32, 56);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(152, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Decimal &Point";
            // 
            // TabPage5
            // 
            this.TabPage5.BackColor = System.Drawing.Color.Transparent;
            this.TabPage5.Controls.Add(this.label6);
            this.TabPage5.Controls.Add(this.altTwoList);
            this.TabPage5.Controls.Add(this.label5);
            this.TabPage5.Controls.Add(this.altOneList);
            this.TabPage5.Location = new System.Drawing.Point(4, 22);
            this.TabPage5.Name = "TabPage5";
            this.TabPage5.Size = new System.Drawing.Size(408, 318);
            this.TabPage5.TabIndex = 1;
            this.TabPage5.Text = "Additional Units";
            this.TabPage5.UseVisualStyleBackColor = true;
            this.TabPage5.Visible = false;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(40, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 16);
            this.label6.TabIndex = 19;
            this.label6.Text = "Tertiary";
            // 
            // altTwoList
            // 
            this.altTwoList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.altTwoList.Location = new System.Drawing.Point(40, 96);
            this.altTwoList.Name = "altTwoList";
            this.altTwoList.Size = new System.Drawing.Size(152, 21);
            this.altTwoList.TabIndex = 18;
            this.altTwoList.SelectedIndexChanged += new System.EventHandler(this.altTwoList_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(40, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 16);
            this.label5.TabIndex = 17;
            this.label5.Text = "Secondary";
            // 
            // altOneList
            // 
            this.altOneList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.altOneList.Location = new System.Drawing.Point(40, 40);
            this.altOneList.Name = "altOneList";
            this.altOneList.Size = new System.Drawing.Size(152, 21);
            this.altOneList.TabIndex = 16;
            this.altOneList.SelectedIndexChanged += new System.EventHandler(this.altOneList_SelectedIndexChanged);
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.zeroReference);
            this.tabPage8.Controls.Add(this.label66);
            this.tabPage8.Controls.Add(this.linearPanel);
            this.tabPage8.Controls.Add(this.wVal);
            this.tabPage8.Controls.Add(this.label40);
            this.tabPage8.Controls.Add(this.wSpan);
            this.tabPage8.Controls.Add(this.label39);
            this.tabPage8.Controls.Add(this.wZero);
            this.tabPage8.Controls.Add(this.label38);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(476, 394);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "Calibration";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // zeroReference
            // 
            this.zeroReference.Location = new System.Drawing.Point(264, 80);
            this.zeroReference.Name = "zeroReference";
            this.zeroReference.ReadOnly = true;
            this.zeroReference.Size = new System.Drawing.Size(184, 21);
            this.zeroReference.TabIndex = 52;
            this.zeroReference.TextChanged += new System.EventHandler(this.zeroReference_TextChanged);
            this.zeroReference.Leave += new System.EventHandler(this.zeroReference_Leave);
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.Transparent;
            this.label66.Location = new System.Drawing.Point(264, 64);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(184, 16);
            this.label66.TabIndex = 51;
            this.label66.Text = "Zero Reference";
            // 
            // linearPanel
            // 
            this.linearPanel.BackColor = System.Drawing.Color.Transparent;
            this.linearPanel.Controls.Add(this.label42);
            this.linearPanel.Controls.Add(this.label41);
            this.linearPanel.Controls.Add(this.seperatorLine1);
            this.linearPanel.Controls.Add(this.linWeight5);
            this.linearPanel.Controls.Add(this.linCount5);
            this.linearPanel.Controls.Add(this.linWeight4);
            this.linearPanel.Controls.Add(this.linCount4);
            this.linearPanel.Controls.Add(this.linWeight3);
            this.linearPanel.Controls.Add(this.linCount3);
            this.linearPanel.Controls.Add(this.linWeight2);
            this.linearPanel.Controls.Add(this.linCount2);
            this.linearPanel.Controls.Add(this.linCount1);
            this.linearPanel.Controls.Add(this.linWeight1);
            this.linearPanel.Controls.Add(this.label49);
            this.linearPanel.Controls.Add(this.label48);
            this.linearPanel.Controls.Add(this.label47);
            this.linearPanel.Controls.Add(this.label46);
            this.linearPanel.Controls.Add(this.label45);
            this.linearPanel.Controls.Add(this.label44);
            this.linearPanel.Controls.Add(this.label43);
            this.linearPanel.Location = new System.Drawing.Point(8, 128);
            this.linearPanel.Name = "linearPanel";
            this.linearPanel.Size = new System.Drawing.Size(456, 216);
            this.linearPanel.TabIndex = 50;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(24, 40);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(48, 16);
            this.label42.TabIndex = 31;
            this.label42.Text = "Points";
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Location = new System.Drawing.Point(16, 8);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(112, 16);
            this.label41.TabIndex = 30;
            this.label41.Text = "Linear Calibration";
            // 
            // seperatorLine1
            // 
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.Location = new System.Drawing.Point(152, 16);
            this.seperatorLine1.Name = "seperatorLine1";
            this.seperatorLine1.Size = new System.Drawing.Size(296, 8);
            this.seperatorLine1.TabIndex = 49;
            // 
            // linWeight5
            // 
            this.linWeight5.Location = new System.Drawing.Point(136, 168);
            this.linWeight5.Name = "linWeight5";
            this.linWeight5.ReadOnly = true;
            this.linWeight5.Size = new System.Drawing.Size(96, 21);
            this.linWeight5.TabIndex = 48;
            // 
            // linCount5
            // 
            this.linCount5.Location = new System.Drawing.Point(248, 168);
            this.linCount5.Name = "linCount5";
            this.linCount5.ReadOnly = true;
            this.linCount5.Size = new System.Drawing.Size(96, 21);
            this.linCount5.TabIndex = 47;
            // 
            // linWeight4
            // 
            this.linWeight4.Location = new System.Drawing.Point(136, 144);
            this.linWeight4.Name = "linWeight4";
            this.linWeight4.ReadOnly = true;
            this.linWeight4.Size = new System.Drawing.Size(96, 21);
            this.linWeight4.TabIndex = 46;
            // 
            // linCount4
            // 
            this.linCount4.Location = new System.Drawing.Point(248, 144);
            this.linCount4.Name = "linCount4";
            this.linCount4.ReadOnly = true;
            this.linCount4.Size = new System.Drawing.Size(96, 21);
            this.linCount4.TabIndex = 45;
            // 
            // linWeight3
            // 
            this.linWeight3.Location = new System.Drawing.Point(136, 120);
            this.linWeight3.Name = "linWeight3";
            this.linWeight3.ReadOnly = true;
            this.linWeight3.Size = new System.Drawing.Size(96, 21);
            this.linWeight3.TabIndex = 44;
            // 
            // linCount3
            // 
            this.linCount3.Location = new System.Drawing.Point(248, 120);
            this.linCount3.Name = "linCount3";
            this.linCount3.ReadOnly = true;
            this.linCount3.Size = new System.Drawing.Size(96, 21);
            this.linCount3.TabIndex = 43;
            // 
            // linWeight2
            // 
            this.linWeight2.Location = new System.Drawing.Point(136, 96);
            this.linWeight2.Name = "linWeight2";
            this.linWeight2.ReadOnly = true;
            this.linWeight2.Size = new System.Drawing.Size(96, 21);
            this.linWeight2.TabIndex = 42;
            // 
            // linCount2
            // 
            this.linCount2.Location = new System.Drawing.Point(248, 96);
            this.linCount2.Name = "linCount2";
            this.linCount2.ReadOnly = true;
            this.linCount2.Size = new System.Drawing.Size(96, 21);
            this.linCount2.TabIndex = 41;
            // 
            // linCount1
            // 
            this.linCount1.Location = new System.Drawing.Point(248, 72);
            this.linCount1.Name = "linCount1";
            this.linCount1.ReadOnly = true;
            this.linCount1.Size = new System.Drawing.Size(96, 21);
            this.linCount1.TabIndex = 40;
            // 
            // linWeight1
            // 
            this.linWeight1.Location = new System.Drawing.Point(136, 72);
            this.linWeight1.Name = "linWeight1";
            this.linWeight1.ReadOnly = true;
            this.linWeight1.Size = new System.Drawing.Size(96, 21);
            this.linWeight1.TabIndex = 39;
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(24, 168);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(48, 16);
            this.label49.TabIndex = 38;
            this.label49.Text = "5";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(24, 144);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(48, 16);
            this.label48.TabIndex = 37;
            this.label48.Text = "4";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(24, 120);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(48, 16);
            this.label47.TabIndex = 36;
            this.label47.Text = "3";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(24, 96);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(48, 16);
            this.label46.TabIndex = 35;
            this.label46.Text = "2";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(24, 72);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(48, 16);
            this.label45.TabIndex = 34;
            this.label45.Text = "1";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(248, 40);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(48, 16);
            this.label44.TabIndex = 33;
            this.label44.Text = "Count";
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(136, 40);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(48, 16);
            this.label43.TabIndex = 32;
            this.label43.Text = "Weight";
            // 
            // wVal
            // 
            this.wVal.Location = new System.Drawing.Point(24, 80);
            this.wVal.Name = "wVal";
            this.wVal.ReadOnly = true;
            this.wVal.Size = new System.Drawing.Size(184, 21);
            this.wVal.TabIndex = 29;
            this.wVal.TextChanged += new System.EventHandler(this.wVal_TextChanged);
            this.wVal.Leave += new System.EventHandler(this.wVal_Leave);
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(24, 64);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(184, 16);
            this.label40.TabIndex = 28;
            this.label40.Text = "Weight Value";
            // 
            // wSpan
            // 
            this.wSpan.Location = new System.Drawing.Point(264, 32);
            this.wSpan.Name = "wSpan";
            this.wSpan.ReadOnly = true;
            this.wSpan.Size = new System.Drawing.Size(184, 21);
            this.wSpan.TabIndex = 27;
            this.wSpan.TextChanged += new System.EventHandler(this.wSpan_TextChanged);
            this.wSpan.Leave += new System.EventHandler(this.wSpan_Leave);
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(264, 16);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(184, 16);
            this.label39.TabIndex = 26;
            this.label39.Text = "Weight Span";
            // 
            // wZero
            // 
            this.wZero.Location = new System.Drawing.Point(24, 32);
            this.wZero.Name = "wZero";
            this.wZero.ReadOnly = true;
            this.wZero.Size = new System.Drawing.Size(184, 21);
            this.wZero.TabIndex = 25;
            this.wZero.TextChanged += new System.EventHandler(this.wZero_TextChanged);
            this.wZero.Leave += new System.EventHandler(this.wZero_Leave);
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(24, 16);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(184, 16);
            this.label38.TabIndex = 0;
            this.label38.Text = "Weight Zero";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // ScalesControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ScalesControl";
            this.Size = new System.Drawing.Size(656, 480);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.TabPage2.ResumeLayout(false);
            this.tabFormatting.ResumeLayout(false);
            this.TabPage4.ResumeLayout(false);
            this.TabPage5.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.linearPanel.ResumeLayout(false);
            this.linearPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Replaces the items of a list box or combo box with the human-readable choices of a
        /// list-type scale entry; callers then select the entry's current value by exact text
        /// match. BeginUpdate and EndUpdate keep the control from repainting once per item, and
        /// clearing the items also drops the previous selection. A ListControl that is neither a
        /// ListBox nor a ComboBox raises an ApplicationException.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            if (listControl as ListBox != null)
            {
                ListBox lbox = listControl as ListBox;
                lbox.BeginUpdate();
                lbox.Items.Clear();
                lbox.Items.AddRange(command.ParameterList.HumanReadableArray);
                lbox.EndUpdate();
            }
            else if (listControl as ComboBox != null)
            {
                ComboBox cbox = listControl as ComboBox;
                cbox.BeginUpdate();
                cbox.Items.Clear();
                cbox.Items.AddRange(command.ParameterList.HumanReadableArray);
                cbox.EndUpdate();
            }
            else
            {
                throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Fills the primary decimal point, display division and units lists and the secondary and
        /// tertiary unit combos. The loading flag is saved and restored rather than cleared, so
        /// under LoadData it stays set for the loaders that follow, and a direct call leaves it as
        /// it found it.
        /// </summary>
        private void LoadFormattingControls()
        {
            if (this.m_currentScale == null)
                return;

            bool previousLoading = m_isLoading;
            m_isLoading = true;

            #region PRIMARY

            LoadListControl(lstPriDecPoint, (SerialCommandList)this.m_currentScale["SC.PRI.DECPNT"]);
            // FindStringExact returns -1 when the entry's current text is not among the choices,
            // and assigning -1 leaves nothing selected; the assignment raises
            // SelectedIndexChanged, which the loading flag turns into a no-op.
            lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_currentScale["SC.PRI.DECPNT"].ToString());

            LoadListControl(lstPriDspDiv, (SerialCommandList)this.m_currentScale["SC.PRI.DSPDIV"]);
            lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(m_currentScale["SC.PRI.DSPDIV"].ToString());

            LoadListControl(lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
            lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());

            #endregion

            #region SECONDARY and TERTIARY

            LoadListControl(altOneList, (SerialCommandList)this.m_currentScale["SC.SEC"]);
            // The secondary and tertiary entries use combo boxes, which LoadListControl fills
            // through its ComboBox branch.
            altOneList.SelectedIndex = altOneList.FindStringExact(m_currentScale["SC.SEC"].ToString());

            LoadListControl(altTwoList, (SerialCommandList)this.m_currentScale["SC.TER"]);
            altTwoList.SelectedIndex = altTwoList.FindStringExact(m_currentScale["SC.TER"].ToString());

            #endregion


            m_isLoading = previousLoading;
        }

        /// <summary>
        /// Fills the General tab and enables each control; numeric entries are formatted with the
        /// current culture so the TextChanged handlers can parse them back with the same culture,
        /// and list entries are loaded and then selected by their displayed text.
        /// </summary>
        private void LoadGeneralControls()
        {
            if (this.m_currentScale == null)
                return;

            bool previousLoading = m_isLoading;
            m_isLoading = true;

            #region GENERAL

            txtGraduations.Enabled = true;
            txtGraduations.Text = m_currentScale["SC.GRADS"].ToString(CultureInfo.CurrentCulture);

            zeroThresholdTextBox.Enabled = true;
            zeroThresholdTextBox.Text = m_currentScale["SC.THRESH"].ToString(CultureInfo.CurrentCulture);

            zeroTrackBand.Enabled = true;
            zeroTrackBand.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);

            zeroRange.Enabled = true;
            zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);

            motionBand.Enabled = true;
            motionBand.Text = this.m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);

            lstOverload.Enabled = true;
            LoadListControl(lstOverload, (SerialCommandList)this.m_currentScale["SC.OVRLOAD"]);
            lstOverload.SelectedIndex = lstOverload.FindStringExact(m_currentScale["SC.OVRLOAD"].ToString());

            standstillTime.Enabled = true;
            standstillTime.Text = this.m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);

            accumulator.Enabled = true;
            // The check state comes from the entry's machine value compared with "ON" ignoring
            // case, so "on" or "On" also checks the box, while accumulator_CheckedChanged writes
            // the human-readable form of "ON" or "OFF" into Value.
            accumulator.Checked = (String.Compare(((SerialCommandList)this.m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0);

            visibleCheckBox.Enabled = true;
            visibleCheckBox.Checked = (String.Compare(((SerialCommandList)this.m_currentScale["SC.VISIBLE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0);

            tareFunctionList.Enabled = true;
            LoadListControl(tareFunctionList, (SerialCommandList)this.m_currentScale["SC.TAREFN"]);
            tareFunctionList.SelectedIndex = tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());

            powerUpModeList.Enabled = true;
            LoadListControl(powerUpModeList, (SerialCommandList)this.m_currentScale["SC.PWRUPMD"]);
            powerUpModeList.SelectedIndex = powerUpModeList.FindStringExact(m_currentScale["SC.PWRUPMD"].ToString());

            #endregion

            m_isLoading = previousLoading;
        }

        /// <summary>
        /// Loads the three filter stage combo boxes and the sensitivity, threshold and sample rate
        /// lists with the same load-then-select pattern, enabling each control first.
        /// </summary>
        private void LoadFilteringControls()
        {
            if (this.m_currentScale == null)
                return;

            bool previousLoading = m_isLoading;
            m_isLoading = true;

            #region FILTERING

            digitalFilter1.Enabled = true;
            LoadListControl(digitalFilter1, (SerialCommandList)this.m_currentScale["SC.DIGFLTR1"]);
            digitalFilter1.SelectedIndex = digitalFilter1.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());

            digitalFilter2.Enabled = true;
            LoadListControl(digitalFilter2, (SerialCommandList)this.m_currentScale["SC.DIGFLTR2"]);
            digitalFilter2.SelectedIndex = digitalFilter2.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());

            digitalFilter3.Enabled = true;
            LoadListControl(digitalFilter3, (SerialCommandList)this.m_currentScale["SC.DIGFLTR3"]);
            digitalFilter3.SelectedIndex = digitalFilter3.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());

            digitalFilterSensitivityList.Enabled = true;
            LoadListControl(digitalFilterSensitivityList, (SerialCommandList)this.m_currentScale["SC.DFSENS"]);
            digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());

            digitalFilterThresholdList.Enabled = true;
            LoadListControl(digitalFilterThresholdList, (SerialCommandList)this.m_currentScale["SC.DFTHRH"]);
            digitalFilterThresholdList.SelectedIndex = digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());

            sampleRateList.Enabled = true;
            LoadListControl(sampleRateList, (SerialCommandList)this.m_currentScale["SC.SMPRAT"]);
            sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());

            #endregion

            m_isLoading = previousLoading;
        }

        /// <summary>
        /// Fills the Calibration tab; Show also calls it alone after the calibration wizard closes,
        /// so only these values are refreshed then. The five weight and five count boxes are
        /// display-only and have no handlers that write them back.
        /// </summary>
        private void LoadCalibrationControls()
        {
            if (this.m_currentScale == null)
                return;

            bool previousLoading = m_isLoading;
            m_isLoading = true;

            #region CALIBRATION

            wZero.Enabled = true;
            wZero.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);

            wSpan.Enabled = true;
            wSpan.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);

            wVal.Enabled = true;
            wVal.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);

            zeroReference.Enabled = true;
            zeroReference.Text = m_currentScale["SC.LC.CZ"].ToString(CultureInfo.CurrentCulture);

            // The linearization panel is made visible on every load; its boxes are read-only.
            linearPanel.Visible = true;

            linWeight1.Text = m_currentScale["SC.WLIN.V1"].ToString(CultureInfo.CurrentCulture);
            linWeight2.Text = m_currentScale["SC.WLIN.V2"].ToString(CultureInfo.CurrentCulture);
            linWeight3.Text = m_currentScale["SC.WLIN.V3"].ToString(CultureInfo.CurrentCulture);
            linWeight4.Text = m_currentScale["SC.WLIN.V4"].ToString(CultureInfo.CurrentCulture);
            linWeight5.Text = m_currentScale["SC.WLIN.V5"].ToString(CultureInfo.CurrentCulture);

            linCount1.Text = m_currentScale["SC.WLIN.F1"].ToString(CultureInfo.CurrentCulture);
            linCount2.Text = m_currentScale["SC.WLIN.F2"].ToString(CultureInfo.CurrentCulture);
            linCount3.Text = m_currentScale["SC.WLIN.F3"].ToString(CultureInfo.CurrentCulture);
            linCount4.Text = m_currentScale["SC.WLIN.F4"].ToString(CultureInfo.CurrentCulture);
            linCount5.Text = m_currentScale["SC.WLIN.F5"].ToString(CultureInfo.CurrentCulture);

            #endregion

            m_isLoading = previousLoading;
        }


        /// <summary>
        /// Runs the four loaders under the loading flag and then clears it; it is used at
        /// construction, after defaults are reloaded and after a read from the indicator. The
        /// capacity label is not computed here because CalculateCapacities skips while loading;
        /// PrimaryTab_Paint refreshes it when the Primary tab is drawn.
        /// </summary>
        private void LoadData()
        {
            if (this.m_currentScale == null)
                return;

            m_isLoading = true;

            LoadGeneralControls();
            LoadFormattingControls();
            LoadFilteringControls();
            LoadCalibrationControls();

            m_isLoading = false;
        }

        /// <summary>
        /// Callback handed to the scale's SendToIndicator; it returns false for every command it is
        /// given.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        /// <summary>
        /// Computes primary capacity as graduations times display division times the decimal
        /// multiplier, formatted with the precision the decimal point choice implies. For example
        /// 10000 graduations, display division 5 and a decimal point choice "0.00" give multiplier
        /// 0.01 and precision 2, so 10000 * 5 * 0.01 = 500, shown through N2 as 500.00 where the
        /// culture uses a period. Nothing happens while loading.
        /// </summary>
        private void CalculateCapacities()
        {
            if (!m_isLoading)
            {
                double dec = 1;
                string prec = "";
                double cap = 0;
                ParseDecimalPointInfo(lstPriDecPoint.Text, ref prec, ref dec);

                try
                {
                    // Any parse failure, such as empty graduations text or no display division
                    // selected, lands in the catch and blanks the label instead of leaving a stale
                    // capacity.
                    cap = int.Parse(txtGraduations.Text, CultureInfo.CurrentCulture) * int.Parse(lstPriDspDiv.Text, CultureInfo.CurrentCulture) * dec;
                    lblPrimaryCapacity.Text = string.Format("{0:N" + prec + "}", cap);
                }
                catch
                {
                    lblPrimaryCapacity.Text = "";
                }
            }
        }

        /// <summary>
        /// Derives display precision and a multiplier from the decimal point choice text. With a
        /// period, precision is the count of characters after it and the multiplier is 10 to the
        /// minus that count: "0.000" has its period at index 1 of 5 characters, so 5 - 1 - 1 = 3
        /// and 0.001. Without a period precision is "0" and trailing zeros scale up: text ending
        /// "00" gives 100, ending "0" gives 10, otherwise 1.
        /// </summary>
        private void ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
        {
            int decPosition = decimalPointSelection.IndexOf(".", 0);
            if (decPosition == -1)
            {
                //no decimal point selected for display
                displayedPrecision = "0";
                // The "00" test must come first, since any text ending in "00" also ends in "0"
                // and would otherwise get 10; empty text matches neither and gets 1.
                if (decimalPointSelection.EndsWith("00"))
                    decimalMultiplier = 100;
                else if (decimalPointSelection.EndsWith("0"))
                    decimalMultiplier = 10;
                else
                    decimalMultiplier = 1;
            }
            else
            {
                int prec = decimalPointSelection.Length - decPosition - 1;
                displayedPrecision = prec.ToString();
                decimalMultiplier = Math.Pow(10, (-prec));
            }
        }

        /// <summary>
        /// Raised by the settings object after a change; reapplies the same two title settings the
        /// constructor applied.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        // EVENT HANDLERS
        #region General Tab UI

        private void txtGraduations_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every keystroke; text that int.Parse rejects, or a value the entry throws
            // on, leaves the stored graduations unchanged and marks the box. On success the
            // Primary tab's graduation label and capacity update at once.
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    this.m_currentScale["SC.GRADS"].Value = int.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                    lblPrimaryGrads.Text = txtGraduations.Text;
                    CalculateCapacities();
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }

        }

        /// <summary>
        /// On leaving, the box is rewritten from the stored value, so unparsable text is replaced
        /// by the last accepted value and the mark is cleared. Setting Text here raises
        /// TextChanged, which parses the formatted text and stores the same value again.
        /// </summary>
        private void txtGraduations_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = this.m_currentScale["SC.GRADS"].ToString(CultureInfo.CurrentCulture);
                lblPrimaryGrads.Text = control.Text;
                CalculateCapacities();
                ErrorProvider1.SetError(control, "");
            }
        }

        /// <summary>
        /// Same parse-and-store pattern as graduations, parsed as an integer; the box accepts at
        /// most seven characters and has no label or capacity to update.
        /// </summary>
        private void zeroThresholdTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    this.m_currentScale["SC.THRESH"].Value = int.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void zeroThresholdTextBox_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = this.m_currentScale["SC.THRESH"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        /// <summary>
        /// Stores the selected choice's display text, the same form LoadListControl filled and
        /// FindStringExact matches on the next load.
        /// </summary>
        private void lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            this.m_currentScale["SC.OVRLOAD"].Value = lstOverload.Text;
        }

        /// <summary>
        /// Each of the decimal point, display division and units handlers recomputes the capacity
        /// label after storing its selection.
        /// </summary>
        private void lstPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            this.m_currentScale["SC.PRI.DECPNT"].Value = lstPriDecPoint.Text;
            CalculateCapacities();
        }

        private void lstPriDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            this.m_currentScale["SC.PRI.DSPDIV"].Value = lstPriDspDiv.Text;
            CalculateCapacities();
        }

        private void lstPriUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            this.m_currentScale["SC.PRI.UNITS"].Value = lstPriUnits.Text;
            CalculateCapacities();
        }

        /// <summary>
        /// Shared by all three filter stage combo boxes; the sender's identity picks which stage
        /// entry receives the selected text, and any other sender is ignored.
        /// </summary>
        private void lstDigFilters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender == digitalFilter1)
            {
                this.m_currentScale["SC.DIGFLTR1"].Value = ((ListControl)sender).Text;
            }
            else if (sender == digitalFilter2)
            {
                this.m_currentScale["SC.DIGFLTR2"].Value = ((ListControl)sender).Text;
            }
            else if (sender == digitalFilter3)
            {
                this.m_currentScale["SC.DIGFLTR3"].Value = ((ListControl)sender).Text;
            }
        }

        /// <summary>
        /// Recomputes the graduation and capacity labels each time the Primary tab paints; this is
        /// where capacity first appears after a load, because CalculateCapacities is skipped while
        /// m_isLoading is set.
        /// </summary>
        private void PrimaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            lblPrimaryGrads.Text = txtGraduations.Text;
            CalculateCapacities();
        }

        /// <summary>
        /// The button starts hidden in the designer layout. Any exception while opening the help
        /// topic is written to the trace output instead of propagating to the caller.
        /// </summary>
        private void btnFilteringHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Help.ShowHelp(this, m_currentScale.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }


        }

        #endregion

        // General 2
        #region General Tab UI's 2

        private void zeroTrackBand_TextChanged(object sender, System.EventArgs e)
        {
            // Zero track band and zero range are parsed as double, unlike the integer entries
            // around them, so decimal input in the current culture's format is accepted.
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    this.m_currentScale["SC.ZTRKBND"].Value = double.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void zeroTrackBand_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = this.m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        private void zeroRange_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    this.m_currentScale["SC.ZRANGE"].Value = double.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void zeroRange_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;


            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = this.m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        /// <summary>
        /// Motion band and standstill time are parsed as integers, so an entry such as 1.5 throws,
        /// is marked out of range and is replaced by the stored value when focus leaves.
        /// </summary>
        private void motionBand_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    this.m_currentScale["SC.MOTBAND"].Value = int.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void motionBand_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = this.m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        private void standstillTime_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    this.m_currentScale["SC.SSTIME"].Value = int.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void standstillTime_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = this.m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        /// <summary>
        /// Stores the human-readable form of "ON" or "OFF" taken from the entry's parameter list,
        /// the same form the list controls store, rather than the machine value LoadGeneralControls
        /// reads.
        /// </summary>
        private void accumulator_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;
            SerialCommandList command = (SerialCommandList)this.m_currentScale["SC.ACCUM"];
            if (accumulator.Checked)
                command.Value = command.ParameterList.GetHumanReadable("ON");
            else
                command.Value = command.ParameterList.GetHumanReadable("OFF");
        }

        /// <summary>
        /// Same pattern as the accumulator, applied to the visible entry.
        /// </summary>
        private void visibleCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;
            SerialCommandList command = (SerialCommandList)this.m_currentScale["SC.VISIBLE"];
            if (visibleCheckBox.Checked)
                command.Value = command.ParameterList.GetHumanReadable("ON");
            else
                command.Value = command.ParameterList.GetHumanReadable("OFF");
        }

        /// <summary>
        /// The sender check ignores calls from anything but a ListBox; the sensitivity, threshold
        /// and sample rate handlers use the same guard.
        /// </summary>
        private void tareFunctionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as ListBox != null)
            {
                ListBox control = sender as ListBox;
                this.m_currentScale["SC.TAREFN"].Value = control.Text;
            }
        }

        private void powerUpModeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as ListBox != null)
            {
                ListBox control = sender as ListBox;
                this.m_currentScale["SC.PWRUPMD"].Value = control.Text;
            }
        }

        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as ListBox != null)
            {
                ListBox control = sender as ListBox;
                this.m_currentScale["SC.DFSENS"].Value = control.Text;
            }
        }

        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as ListBox != null)
            {
                ListBox control = sender as ListBox;
                this.m_currentScale["SC.DFTHRH"].Value = control.Text;
            }
        }

        private void sampleRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as ListBox != null)
            {
                ListBox control = sender as ListBox;
                this.m_currentScale["SC.SMPRAT"].Value = control.Text;
            }
        }

        #endregion

        // CALIBRATION
        #region Calibration Tab UI

        private void wZero_TextChanged(object sender, System.EventArgs e)
        {
            // The calibration boxes are read-only, so outside loading this fires only when
            // wZero_Leave rewrites the text from the stored value, which is parsed back to an
            // integer and stored again.
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    this.m_currentScale["SC.LC.CD"].Value = int.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void wZero_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        private void wSpan_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    this.m_currentScale["SC.LC.CW"].Value = int.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void wSpan_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        private void wVal_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    // The weight value is parsed as a double while the other calibration entries
                    // are integers.
                    this.m_currentScale["SC.WVAL"].Value = double.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void wVal_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = this.m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        private void zeroReference_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                try
                {
                    // Zero reference follows the same read-only, integer-parsing pattern as weight
                    // zero and weight span.
                    this.m_currentScale["SC.LC.CZ"].Value = int.Parse(control.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(control, "");
                }
                catch
                {
                    ErrorProvider1.SetError(control, "Value out of range");
                }
            }
        }

        private void zeroReference_Leave(object sender, System.EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            if (sender as TextBox != null)
            {
                TextBox control = sender as TextBox;
                control.Text = m_currentScale["SC.LC.CZ"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(control, "");
            }
        }

        #endregion

        /// <summary>
        /// Secondary and tertiary unit choices store the combo's displayed text; unlike the primary
        /// lists, no capacity recalculation follows.
        /// </summary>
        private void altOneList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            this.m_currentScale["SC.SEC"].Value = altOneList.Text;

        }

        private void altTwoList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || this.m_currentScale == null)
                return;

            this.m_currentScale["SC.TER"].Value = altTwoList.Text;

        }

        #region IChildView Members

        /// <summary>
        /// Switches between the tabbed editor and a rich text box docked into the same panel. The
        /// graphics view disposes the text box and shows the tabs; any other view creates the box
        /// only when none exists and fills it once from GetTextViewData, so requesting a text view
        /// again while one is shown keeps the old text.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so hiding the tabs and docking the new box settle in one layout
            // pass at ResumeLayout.
            SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else if (m_rtfTextView == null)
            {
                tabSections.Visible = false;

                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                tabPanel.Controls.Add(m_rtfTextView);

                string TextViewData;
                TextViewData = m_currentScale.GetTextViewData();

                m_rtfTextView.Text = TextViewData;
                m_rtfTextView.BackColor = SystemColors.Window;
                m_rtfTextView.Visible = true;
            }

            ResumeLayout(true);
        }



        #endregion



        #region IReloadDefaults Members

        /// <summary>
        /// The scale resets its own values first, then every tab is refilled so the controls show
        /// the defaults.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)this.m_currentScale).ReloadDefaults();
            LoadData();
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Returns the scale's print text when its runtime type implements an interface named
        /// IChildPrint, found by a case-insensitive reflection lookup; otherwise the result is an
        /// empty string.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string output = "";
            if (m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
            {
                output = ((IChildPrint)m_currentScale).GetPrintData(pc);
            }
            return output;
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Sends the scale's values with DownloadScreenErrHandler as the error callback and returns
        /// whatever the scale's send reports.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            DownloadErrorHandlerCallback DownloadErrHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_currentScale.SendToIndicator(indicatorComm, DownloadErrHandler);
        }

        /// <summary>
        /// Reloads all tabs after the read and reports the result of the scale's read.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool result = m_currentScale.GetFromIndicator(indicatorComm, true);
            // Controls are reloaded whether or not the read succeeded.
            LoadData();

            return result;
        }

        #endregion

        #region IClipboard Members

        /// <summary>
        /// Clipboard commands act only when ActiveControl is a TextBoxBase; the rich text view is
        /// one too, so its text can be cut or copied. Cut and Copy also need a non-empty selection,
        /// matching CanCut and CanCopy.
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txt = (TextBoxBase)this.ActiveControl;

                if (txt.SelectionLength > 0)
                    txt.Cut();
            }
        }

        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txt = (TextBoxBase)this.ActiveControl;
                if (txt.SelectionLength > 0)
                    txt.Copy();
            }
        }

        /// <summary>
        /// Pasting needs both a TextBoxBase as ActiveControl and text on the clipboard.
        /// </summary>
        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase &&
                Clipboard.ContainsText())
            {
                ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        /// <summary>
        /// Undo runs only when the active text box reports it can undo, the same test CanUndo
        /// exposes.
        /// </summary>
        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txt = (TextBoxBase)this.ActiveControl;
                if (txt.CanUndo)
                    txt.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return (this.ActiveControl is TextBoxBase &&
                    ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return (this.ActiveControl is TextBoxBase &&
                    ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }

        /// <summary>
        /// Reports only whether the clipboard holds text, without checking ActiveControl, so Paste
        /// can do nothing while this returns true.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);
            }
        }

        #endregion

        #region ICalibration Members

        /// <summary>
        /// Opens the calibration wizard modally for the current scale over the given connection and
        /// disposes it when closed, then refreshes only the Calibration tab from the scale; with no
        /// scale nothing happens.
        /// </summary>
        public void Show(IIndicatorComm indicatorComm)
        {
            if (m_currentScale != null)
            {
                using (CalibrationWizardForm wizard = new CalibrationWizardForm(indicatorComm, m_currentScale))
                {
                    wizard.ShowDialog(this);
                }

                LoadCalibrationControls();
            }
        }

        #endregion

    }
}
