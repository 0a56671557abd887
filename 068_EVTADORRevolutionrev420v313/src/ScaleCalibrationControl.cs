/*
 * Shows a scale's stored calibration values (zero counts, span counts, weight value and five
 * linear weight/count pairs) in read-only labels, and can swap its tabbed layout for a plain-text
 * view. The constructor builds the layout, follows settings changes for the title tile, and fills
 * the labels from the given ScalesData through LoadData. ICalibration.Show runs a modal
 * calibration wizard on that same ScalesData object and then reloads the labels.
 * IChildView.SetView switches between the tab control and a RichTextBox that is created on demand
 * and disposed when the tabs come back.
 */
#region Using

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Windows.Forms;

#endregion

namespace EVTADOR.Revolution.rev420.v313
{
    public class ScaleCalibrationControl : UserControl, ICalibration, IChildView
    {

        #region Private Data Members

        /// <summary>
        /// Shared with the calibration wizard, so values the wizard writes here appear after
        /// LoadData runs again.
        /// </summary>
        private readonly ScalesData m_ScalesData;
        private readonly AppSettings m_Settings;

        /// <summary>
        /// Null while the tab view is shown; SetView uses whether it is null to tell which view is
        /// active.
        /// </summary>
        private RichTextBox m_rtfTextView;

        #endregion

        #region Constructor

        public ScaleCalibrationControl(ScalesData ScaleObj)
        {
            InitializeComponent();
            m_Settings = AppSettings.Create();
            // Dispose removes this exact handler, so both must keep naming the same method.
            m_Settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_ScalesData = ScaleObj;
            // LoadData reads m_ScalesData, so it has to run after the field is assigned.
            LoadData();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        internal Panel Panel1;
        internal TileLabel lblTitle;
        internal Panel Panel2;
        internal TabControl tabSections;
        private ThemedTabPage TabPage1;
        internal ThemedLabel Label13;
        internal ThemedLabel label1;
        internal ThemedLabel label2;
        private GradientLabel lblWeightValue;
        private GradientLabel lblSpanCounts;
        private GradientLabel lblZeroCounts;
        private ErrorProvider errorProvider1;
        internal ThemedGroupBox GroupBox1;
        private TextBox txtLinearMV5;
        private TextBox txtLinearMV4;
        private TextBox txtLinearMV3;
        private TextBox txtLinearMV2;
        private TextBox txtLinearMV1;
        internal ThemedLabel label16;
        private GradientLabel lblLinearCounts5;
        private GradientLabel lblLinearCounts4;
        private GradientLabel lblLinearCounts3;
        private GradientLabel lblLinearCounts2;
        private GradientLabel lblLinearCounts1;
        private GradientLabel lblLinearWeight5;
        private GradientLabel lblLinearWeight4;
        private GradientLabel lblLinearWeight3;
        private GradientLabel lblLinearWeight2;
        private GradientLabel lblLinearWeight1;
        internal ThemedLabel label10;
        internal ThemedLabel label9;
        internal ThemedLabel label8;
        internal ThemedLabel label7;
        internal ThemedLabel label6;
        internal ThemedLabel label5;
        internal ThemedLabel label4;
        internal ThemedLabel label3;
        private IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleCalibrationControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.GroupBox1 = new EVTADOR.Windows.Forms.ThemedGroupBox();
            this.txtLinearMV5 = new System.Windows.Forms.TextBox();
            this.txtLinearMV4 = new System.Windows.Forms.TextBox();
            this.txtLinearMV3 = new System.Windows.Forms.TextBox();
            this.txtLinearMV2 = new System.Windows.Forms.TextBox();
            this.txtLinearMV1 = new System.Windows.Forms.TextBox();
            this.label16 = new EVTADOR.Windows.Forms.ThemedLabel();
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
            this.label10 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label9 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label8 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label7 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label6 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label5 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label4 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label3 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lblWeightValue = new EVTADOR.Revolution.Library.GradientLabel();
            this.label2 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lblSpanCounts = new EVTADOR.Revolution.Library.GradientLabel();
            this.label1 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label13 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lblZeroCounts = new EVTADOR.Revolution.Library.GradientLabel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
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
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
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
            this.GroupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.GroupBox1.Location = new System.Drawing.Point(16, 152);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(440, 224);
            this.GroupBox1.TabIndex = 25;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Linear Calibration";
            // 
            // txtLinearMV5
            // 
            this.txtLinearMV5.Location = new System.Drawing.Point(320, 184);
            this.txtLinearMV5.Name = "txtLinearMV5";
            this.txtLinearMV5.Size = new System.Drawing.Size(88, 21);
            this.txtLinearMV5.TabIndex = 43;
            this.txtLinearMV5.Visible = false;
            // 
            // txtLinearMV4
            // 
            this.txtLinearMV4.Location = new System.Drawing.Point(320, 152);
            this.txtLinearMV4.Name = "txtLinearMV4";
            this.txtLinearMV4.Size = new System.Drawing.Size(88, 21);
            this.txtLinearMV4.TabIndex = 42;
            this.txtLinearMV4.Visible = false;
            // 
            // txtLinearMV3
            // 
            this.txtLinearMV3.Location = new System.Drawing.Point(320, 120);
            this.txtLinearMV3.Name = "txtLinearMV3";
            this.txtLinearMV3.Size = new System.Drawing.Size(88, 21);
            this.txtLinearMV3.TabIndex = 41;
            this.txtLinearMV3.Visible = false;
            // 
            // txtLinearMV2
            // 
            this.txtLinearMV2.Location = new System.Drawing.Point(320, 88);
            this.txtLinearMV2.Name = "txtLinearMV2";
            this.txtLinearMV2.Size = new System.Drawing.Size(88, 21);
            this.txtLinearMV2.TabIndex = 40;
            this.txtLinearMV2.Visible = false;
            // 
            // txtLinearMV1
            // 
            this.txtLinearMV1.Location = new System.Drawing.Point(320, 56);
            this.txtLinearMV1.Name = "txtLinearMV1";
            this.txtLinearMV1.Size = new System.Drawing.Size(88, 21);
            this.txtLinearMV1.TabIndex = 39;
            this.txtLinearMV1.Visible = false;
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
            this.label16.Visible = false;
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
            this.lblWeightValue.Location = new System.Drawing.Point(32, 104);
            this.lblWeightValue.Name = "lblWeightValue";
            this.lblWeightValue.Size = new System.Drawing.Size(184, 21);
            this.lblWeightValue.TabIndex = 23;
            this.lblWeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(32, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 16);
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
            this.lblSpanCounts.Location = new System.Drawing.Point(264, 40);
            this.lblSpanCounts.Name = "lblSpanCounts";
            this.lblSpanCounts.Size = new System.Drawing.Size(184, 21);
            this.lblSpanCounts.TabIndex = 21;
            this.lblSpanCounts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(264, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 16);
            this.label1.TabIndex = 20;
            this.label1.Text = "Span Counts";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(32, 24);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(184, 16);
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
            this.lblZeroCounts.Location = new System.Drawing.Point(32, 40);
            this.lblZeroCounts.Name = "lblZeroCounts";
            this.lblZeroCounts.Size = new System.Drawing.Size(184, 21);
            this.lblZeroCounts.TabIndex = 17;
            this.lblZeroCounts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.DataMember = "";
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
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies the calibration strings into the labels as they are, with no parsing or
        /// formatting; the mV text boxes are not filled here.
        /// </summary>
        private void LoadData()
        {
            lblZeroCounts.Text = m_ScalesData.Calibration.ZeroCounts;
            lblSpanCounts.Text = m_ScalesData.Calibration.SpanCounts;
            lblWeightValue.Text = m_ScalesData.Calibration.WeightValue;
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
        }

        void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        #endregion

        #region ICalibration Members

        /// <summary>
        /// A null indicatorComm does nothing: no wizard opens and the labels are not reloaded.
        /// </summary>
        void ICalibration.Show(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null)
            {
                using (CalibrationWizardForm f = new CalibrationWizardForm(indicatorComm, m_ScalesData))
                {
                    f.ShowDialog( this);
                }

                // Runs after the dialog has closed and been disposed, so the labels show whatever
                // the wizard left in the shared ScalesData.
                LoadData();
            }
        }

        #endregion

        #region IChildView Members

        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that hiding the tabs and adding or removing the text box are
            // laid out once, at ResumeLayout.
            SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                // If the tab view is already active this skips cleanup and only makes the tabs
                // visible again.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;

                    // The text box is taken out of Panel2 before it is disposed, then the field is
                    // reset to null so the next text request builds a new one.
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // A repeated request for the text view keeps the existing box, so its text is not
                // refreshed.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);

                    // The calibration text is read once, when the box is created; later changes
                    // show only after switching back to graphics and then to text again.
                    string text = m_ScalesData.Calibration.GetCalibrationData();
                    m_rtfTextView.Text = text;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion

    }
}
