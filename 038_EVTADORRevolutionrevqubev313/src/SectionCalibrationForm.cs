/*
 * Runs a section-match calibration of a platform's load cells from a dialog. Selecting a platform
 * in the list lays its assigned cells out in pairs over up to eight SectionCalibrationControl
 * rows. Start sends the calibration type and start packets to the indicator. Each row's Measure
 * sends one numbered step with the entered weight, and Finish commits the calibration and reads it
 * back. Every exchange is a blocking request over m_comm that must be answered by an ACK; failures
 * show on the feedback labels and the status bar. m_currentPlatform, m_thisCalibration and
 * m_calStep carry the run's state between handlers, and the rows unlock strictly one after
 * another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace EVTADOR.Revolution.revqube.v313
{
    /// <summary>
    /// Summary description for SectionCalibrationForm.
    /// </summary>
    public class SectionCalibrationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// timeGetTime returns milliseconds since Windows started. The progress bar subtracts two
        /// readings to get the elapsed time of the current wait, so the absolute value is never
        /// used.
        /// </summary>
        // winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
        private static int timeGetTime() => Environment.TickCount;
        /// <summary>
        /// Source of the platform list and of the Calibration objects, which are looked up by
        /// platform number.
        /// </summary>
        private Indicator m_indicator;
        /// <summary>
        /// Link to the indicator; every state method checks it for null or not connected before
        /// enabling Start.
        /// </summary>
        private EVTADOR.Revolution.Interfaces.IIndicatorComm m_comm;
        /// <summary>
        /// Platform chosen in platformList, set only by platformList_SelectedIndexChanged; stays
        /// null until something is selected, and LoadPlatform returns early while it is null.
        /// </summary>
        private Platform m_currentPlatform;
        /// <summary>
        /// Calibration for m_currentPlatform, taken from m_indicator.Calibrations[PlatformNumber]
        /// in LoadPlatform; it builds every packet sent during a run.
        /// </summary>
        private Calibration m_thisCalibration;
        /// <summary>
        /// Progress of the current run: 0 before any run, 1 to 8 while rows are measured, and
        /// LastCalibrationStep once Finish has been pressed; exitButton_Click reads it to decide
        /// whether to ask before closing.
        /// </summary>
        private int m_calStep;
        /// <summary>
        /// Tick count taken when a wait starts; sendTimer_Elapsed subtracts it from the current
        /// tick count to get the elapsed milliseconds.
        /// </summary>
        private int m_startTime;

        /// <summary>
        /// Progress bar for the current indicator wait; its Maximum is the wait time in
        /// milliseconds, set in SetupSendProgressBar.
        /// </summary>
        internal System.Windows.Forms.ProgressBar pbrSend;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.StatusBarPanel statusBarPanel1;
        private System.Windows.Forms.StatusBarPanel statusBarPanel2;
        private System.Windows.Forms.Button exitButton;
        internal EVTADOR.Revolution.Library.GradientLabel finishFeedback;
        internal EVTADOR.Revolution.Library.GradientLabel startFeedback;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button finishButton;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.ListView platformList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Row for cell pair 1 and calibration step 1; rows 2 to 8 follow the same pattern, and all
        /// eight raise MeasurePress.
        /// </summary>
        private SectionCalibrationControl sectionCalibrationControl1;
        private SectionCalibrationControl sectionCalibrationControl2;
        private SectionCalibrationControl sectionCalibrationControl3;
        private SectionCalibrationControl sectionCalibrationControl4;
        private SectionCalibrationControl sectionCalibrationControl5;
        private SectionCalibrationControl sectionCalibrationControl6;
        private SectionCalibrationControl sectionCalibrationControl7;
        private SectionCalibrationControl sectionCalibrationControl8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox weightValue;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Fires every 500 ms while a wait is running; SynchronizingObject is the form, so Elapsed
        /// is marshalled onto the UI thread.
        /// </summary>
        private System.Timers.Timer sendTimer;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// SectionCalibrationForm constructor
        /// </summary>
        public SectionCalibrationForm(Indicator indicator, EVTADOR.Revolution.Interfaces.IIndicatorComm comm)
        {
            // Must run first, because it creates pbrSend and statusBar1, which the next line uses.
            InitializeComponent();

            // Manually add the progress bar to the statusbar panel after initialization
            statusBar1.Controls.Add(this.pbrSend);
            // InitializeControls reads m_indicator, so both fields are stored before it is called.
            m_indicator = indicator;
            m_comm = comm;
            // Loads the list and selects the first platform, which goes through
            // platformList_SelectedIndexChanged to LoadPlatform.
            InitializeControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit Dispose call releases the designer container, which holds
            // imageList1.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SectionCalibrationForm));
            this.pbrSend = new System.Windows.Forms.ProgressBar();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.exitButton = new System.Windows.Forms.Button();
            this.finishFeedback = new EVTADOR.Revolution.Library.GradientLabel();
            this.startFeedback = new EVTADOR.Revolution.Library.GradientLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.finishButton = new System.Windows.Forms.Button();
            this.startButton = new System.Windows.Forms.Button();
            this.platformList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sectionCalibrationControl1 = new SectionCalibrationControl();
            this.sectionCalibrationControl2 = new SectionCalibrationControl();
            this.sectionCalibrationControl3 = new SectionCalibrationControl();
            this.sectionCalibrationControl4 = new SectionCalibrationControl();
            this.sectionCalibrationControl5 = new SectionCalibrationControl();
            this.sectionCalibrationControl6 = new SectionCalibrationControl();
            this.sectionCalibrationControl7 = new SectionCalibrationControl();
            this.sectionCalibrationControl8 = new SectionCalibrationControl();
            this.label4 = new System.Windows.Forms.Label();
            this.weightValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.sendTimer = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // pbrSend
            // 
            this.pbrSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbrSend.Location = new System.Drawing.Point(56, 120);
            this.pbrSend.Name = "pbrSend";
            this.pbrSend.Size = new System.Drawing.Size(48, 8);
            this.pbrSend.Step = 1;
            this.pbrSend.TabIndex = 37;
            this.pbrSend.Visible = false;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 549);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(560, 22);
            this.statusBar1.SizingGrip = false;
            this.statusBar1.TabIndex = 36;
            this.statusBar1.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBar1_DrawItem);
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel1.Width = 410;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.statusBarPanel2.Width = 150;
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(472, 16);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(72, 24);
            this.exitButton.TabIndex = 12;
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // finishFeedback
            // 
            this.finishFeedback.BackColor = System.Drawing.Color.Transparent;
            this.finishFeedback.BorderColor = System.Drawing.SystemColors.Highlight;
            this.finishFeedback.ColorLeft = System.Drawing.SystemColors.Window;
            this.finishFeedback.ColorRight = System.Drawing.SystemColors.Control;
            this.finishFeedback.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.finishFeedback.EnableColorBorder = true;
            this.finishFeedback.EnableGradient = true;
            this.finishFeedback.Location = new System.Drawing.Point(264, 91);
            this.finishFeedback.Name = "finishFeedback";
            this.finishFeedback.Size = new System.Drawing.Size(184, 18);
            this.finishFeedback.TabIndex = 34;
            this.finishFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // startFeedback
            // 
            this.startFeedback.BackColor = System.Drawing.Color.Transparent;
            this.startFeedback.BorderColor = System.Drawing.SystemColors.Highlight;
            this.startFeedback.ColorLeft = System.Drawing.SystemColors.Window;
            this.startFeedback.ColorRight = System.Drawing.SystemColors.Control;
            this.startFeedback.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.startFeedback.EnableColorBorder = true;
            this.startFeedback.EnableGradient = true;
            this.startFeedback.Location = new System.Drawing.Point(264, 19);
            this.startFeedback.Name = "startFeedback";
            this.startFeedback.Size = new System.Drawing.Size(184, 18);
            this.startFeedback.TabIndex = 33;
            this.startFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(232, 136);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(169, 22);
            this.label3.TabIndex = 32;
            this.label3.Text = "Status";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(16, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 22);
            this.label2.TabIndex = 31;
            this.label2.Text = "Section Pairs";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(152, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 22);
            this.label1.TabIndex = 30;
            this.label1.Text = "Calibrate";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // finishButton
            // 
            this.finishButton.Enabled = false;
            this.finishButton.Location = new System.Drawing.Point(176, 88);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(72, 24);
            this.finishButton.TabIndex = 11;
            this.finishButton.Text = "Finish";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(176, 16);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(72, 24);
            this.startButton.TabIndex = 1;
            this.startButton.Text = "No Load";
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // platformList
            // 
            this.platformList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.platformList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.platformList.Location = new System.Drawing.Point(16, 8);
            this.platformList.Name = "platformList";
            this.platformList.Size = new System.Drawing.Size(152, 108);
            this.platformList.SmallImageList = this.imageList1;
            this.platformList.TabIndex = 0;
            this.platformList.View = System.Windows.Forms.View.Details;
            this.platformList.SelectedIndexChanged += new System.EventHandler(this.platformList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 145;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // sectionCalibrationControl1
            // 
            this.sectionCalibrationControl1.EnableMeasure = true;
            this.sectionCalibrationControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl1.Location = new System.Drawing.Point(16, 160);
            this.sectionCalibrationControl1.Name = "sectionCalibrationControl1";
            this.sectionCalibrationControl1.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl1.Status = "";
            this.sectionCalibrationControl1.TabIndex = 3;
            this.sectionCalibrationControl1.MeasurePress += new SectionCalibrationControl.MeasurePressEventHandler(this.MeasurePress);
            // 
            // sectionCalibrationControl2
            // 
            this.sectionCalibrationControl2.EnableMeasure = true;
            this.sectionCalibrationControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl2.Location = new System.Drawing.Point(16, 208);
            this.sectionCalibrationControl2.Name = "sectionCalibrationControl2";
            this.sectionCalibrationControl2.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl2.Status = "";
            this.sectionCalibrationControl2.TabIndex = 4;
            this.sectionCalibrationControl2.MeasurePress += new SectionCalibrationControl.MeasurePressEventHandler(this.MeasurePress);
            // 
            // sectionCalibrationControl3
            // 
            this.sectionCalibrationControl3.EnableMeasure = true;
            this.sectionCalibrationControl3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl3.Location = new System.Drawing.Point(16, 256);
            this.sectionCalibrationControl3.Name = "sectionCalibrationControl3";
            this.sectionCalibrationControl3.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl3.Status = "";
            this.sectionCalibrationControl3.TabIndex = 5;
            this.sectionCalibrationControl3.MeasurePress += new SectionCalibrationControl.MeasurePressEventHandler(this.MeasurePress);
            // 
            // sectionCalibrationControl4
            // 
            this.sectionCalibrationControl4.EnableMeasure = true;
            this.sectionCalibrationControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl4.Location = new System.Drawing.Point(16, 304);
            this.sectionCalibrationControl4.Name = "sectionCalibrationControl4";
            this.sectionCalibrationControl4.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl4.Status = "";
            this.sectionCalibrationControl4.TabIndex = 6;
            this.sectionCalibrationControl4.MeasurePress += new SectionCalibrationControl.MeasurePressEventHandler(this.MeasurePress);
            // 
            // sectionCalibrationControl5
            // 
            this.sectionCalibrationControl5.EnableMeasure = true;
            this.sectionCalibrationControl5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl5.Location = new System.Drawing.Point(16, 352);
            this.sectionCalibrationControl5.Name = "sectionCalibrationControl5";
            this.sectionCalibrationControl5.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl5.Status = "";
            this.sectionCalibrationControl5.TabIndex = 7;
            this.sectionCalibrationControl5.MeasurePress += new SectionCalibrationControl.MeasurePressEventHandler(this.MeasurePress);
            // 
            // sectionCalibrationControl6
            // 
            this.sectionCalibrationControl6.EnableMeasure = true;
            this.sectionCalibrationControl6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl6.Location = new System.Drawing.Point(16, 400);
            this.sectionCalibrationControl6.Name = "sectionCalibrationControl6";
            this.sectionCalibrationControl6.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl6.Status = "";
            this.sectionCalibrationControl6.TabIndex = 8;
            this.sectionCalibrationControl6.MeasurePress += new SectionCalibrationControl.MeasurePressEventHandler(this.MeasurePress);
            // 
            // sectionCalibrationControl7
            // 
            this.sectionCalibrationControl7.EnableMeasure = true;
            this.sectionCalibrationControl7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl7.Location = new System.Drawing.Point(16, 448);
            this.sectionCalibrationControl7.Name = "sectionCalibrationControl7";
            this.sectionCalibrationControl7.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl7.Status = "";
            this.sectionCalibrationControl7.TabIndex = 9;
            this.sectionCalibrationControl7.MeasurePress += new SectionCalibrationControl.MeasurePressEventHandler(this.MeasurePress);
            // 
            // sectionCalibrationControl8
            // 
            this.sectionCalibrationControl8.EnableMeasure = true;
            this.sectionCalibrationControl8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCalibrationControl8.Location = new System.Drawing.Point(16, 496);
            this.sectionCalibrationControl8.Name = "sectionCalibrationControl8";
            this.sectionCalibrationControl8.Size = new System.Drawing.Size(528, 45);
            this.sectionCalibrationControl8.Status = "";
            this.sectionCalibrationControl8.TabIndex = 10;
            this.sectionCalibrationControl8.MeasurePress += new SectionCalibrationControl.MeasurePressEventHandler(this.MeasurePress);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(184, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 46;
            this.label4.Text = "Weight:";
            // 
            // weightValue
            // 
            this.weightValue.Location = new System.Drawing.Point(264, 54);
            this.weightValue.Name = "weightValue";
            this.weightValue.Size = new System.Drawing.Size(184, 21);
            this.weightValue.TabIndex = 2;
            this.weightValue.Text = "";
            this.weightValue.TextChanged += new System.EventHandler(this.weightValue_TextChanged);
            this.weightValue.Leave += new System.EventHandler(this.weightValue_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Location = new System.Drawing.Point(400, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 22);
            this.label5.TabIndex = 48;
            this.label5.Text = "Normalization Values";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.DataMember = "";
            // 
            // sendTimer
            // 
            this.sendTimer.Interval = 500;
            this.sendTimer.SynchronizingObject = this;
            this.sendTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.sendTimer_Elapsed);
            // 
            // SectionCalibrationForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(560, 571);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.weightValue);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.sectionCalibrationControl7);
            this.Controls.Add(this.sectionCalibrationControl8);
            this.Controls.Add(this.sectionCalibrationControl5);
            this.Controls.Add(this.sectionCalibrationControl6);
            this.Controls.Add(this.sectionCalibrationControl3);
            this.Controls.Add(this.sectionCalibrationControl4);
            this.Controls.Add(this.sectionCalibrationControl2);
            this.Controls.Add(this.sectionCalibrationControl1);
            this.Controls.Add(this.pbrSend);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.finishFeedback);
            this.Controls.Add(this.startFeedback);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.platformList);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SectionCalibrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load Cell Matching - Platform Section Match";
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendTimer)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Fills the platform list and selects its first entry so that a platform is already loaded
        /// when the dialog opens.
        /// </summary>
        private void InitializeControls()
        {
            LoadPlatformList();
            // Assumes m_indicator.Platforms has at least one entry; with none, Items[0] does not
            // exist.
            platformList.Items[0].Selected = true;
        }

        /// <summary>
        /// Rebuilds platformList with one item per platform, keeping the Platform object in Tag so
        /// the selection handler can recover it.
        /// </summary>
        private void LoadPlatformList()
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the list redraws once rather than
            // once per item.
            platformList.BeginUpdate();
            platformList.Items.Clear();
            foreach (Platform p in m_indicator.Platforms)
            {
                ListViewItem platformItem = new ListViewItem();
                platformItem.Text = p.Name;
                platformItem.Tag = p;
                // Image 0 of imageList1 marks platforms that have cells assigned, and image 1
                // marks those that do not.
                platformItem.ImageIndex = p.CellsAssigned ? 0 : 1;
                platformList.Items.Add(platformItem);
            }
            platformList.EndUpdate();
        }

        /// <summary>
        /// Sets up the rows and buttons for m_currentPlatform. Only a paired platform with assigned
        /// cells gets enabled rows. Any other platform leaves every row disabled and the buttons as
        /// they were, and startButton_Click then returns at once because row 1 is disabled.
        /// </summary>
        private void LoadPlatform()
        {
            if (m_currentPlatform == null)
            {
                return;
            }
            // The calibration is chosen by PlatformNumber rather than by list position, so this
            // index must exist in m_indicator.Calibrations.
            m_thisCalibration = m_indicator.Calibrations[m_currentPlatform.PlatformNumber];
            // Clears every row first, so rows left over from a platform with more cells do not
            // stay active.
            DisableAllSectionControls();

            if (m_currentPlatform.CellsAssigned && m_currentPlatform.getSectionType() == PlatformSectionType.Paired)
            {
                // A count of 2k enables rows 1 to k, and row i gets cells 2i-2 and 2i-1. For
                // example, 6 cells enable rows 1 to 3 with pairs (0,1), (2,3) and (4,5). Odd
                // counts and counts above 16 match no case, so all rows stay disabled.
                switch (m_currentPlatform.AssignedCellCount())
                {
                    case 2:
                        sectionCalibrationControl1.Enabled = true;
                        sectionCalibrationControl1.Init(m_currentPlatform.GetLoadCell(0), m_currentPlatform.GetLoadCell(1));
                        break;
                    case 4:
                        sectionCalibrationControl1.Enabled = true;
                        sectionCalibrationControl1.Init(m_currentPlatform.GetLoadCell(0), m_currentPlatform.GetLoadCell(1));
                        sectionCalibrationControl2.Enabled = true;
                        sectionCalibrationControl2.Init(m_currentPlatform.GetLoadCell(2), m_currentPlatform.GetLoadCell(3));
                        break;
                    case 6:
                        sectionCalibrationControl1.Enabled = true;
                        sectionCalibrationControl1.Init(m_currentPlatform.GetLoadCell(0), m_currentPlatform.GetLoadCell(1));
                        sectionCalibrationControl2.Enabled = true;
                        sectionCalibrationControl2.Init(m_currentPlatform.GetLoadCell(2), m_currentPlatform.GetLoadCell(3));
                        sectionCalibrationControl3.Enabled = true;
                        sectionCalibrationControl3.Init(m_currentPlatform.GetLoadCell(4), m_currentPlatform.GetLoadCell(5));
                        break;
                    case 8:
                        sectionCalibrationControl1.Enabled = true;
                        sectionCalibrationControl1.Init(m_currentPlatform.GetLoadCell(0), m_currentPlatform.GetLoadCell(1));
                        sectionCalibrationControl2.Enabled = true;
                        sectionCalibrationControl2.Init(m_currentPlatform.GetLoadCell(2), m_currentPlatform.GetLoadCell(3));
                        sectionCalibrationControl3.Enabled = true;
                        sectionCalibrationControl3.Init(m_currentPlatform.GetLoadCell(4), m_currentPlatform.GetLoadCell(5));
                        sectionCalibrationControl4.Enabled = true;
                        sectionCalibrationControl4.Init(m_currentPlatform.GetLoadCell(6), m_currentPlatform.GetLoadCell(7));
                        break;
                    case 10:
                        sectionCalibrationControl1.Enabled = true;
                        sectionCalibrationControl1.Init(m_currentPlatform.GetLoadCell(0), m_currentPlatform.GetLoadCell(1));
                        sectionCalibrationControl2.Enabled = true;
                        sectionCalibrationControl2.Init(m_currentPlatform.GetLoadCell(2), m_currentPlatform.GetLoadCell(3));
                        sectionCalibrationControl3.Enabled = true;
                        sectionCalibrationControl3.Init(m_currentPlatform.GetLoadCell(4), m_currentPlatform.GetLoadCell(5));
                        sectionCalibrationControl4.Enabled = true;
                        sectionCalibrationControl4.Init(m_currentPlatform.GetLoadCell(6), m_currentPlatform.GetLoadCell(7));
                        sectionCalibrationControl5.Enabled = true;
                        sectionCalibrationControl5.Init(m_currentPlatform.GetLoadCell(8), m_currentPlatform.GetLoadCell(9));
                        break;
                    case 12:
                        sectionCalibrationControl1.Enabled = true;
                        sectionCalibrationControl1.Init(m_currentPlatform.GetLoadCell(0), m_currentPlatform.GetLoadCell(1));
                        sectionCalibrationControl2.Enabled = true;
                        sectionCalibrationControl2.Init(m_currentPlatform.GetLoadCell(2), m_currentPlatform.GetLoadCell(3));
                        sectionCalibrationControl3.Enabled = true;
                        sectionCalibrationControl3.Init(m_currentPlatform.GetLoadCell(4), m_currentPlatform.GetLoadCell(5));
                        sectionCalibrationControl4.Enabled = true;
                        sectionCalibrationControl4.Init(m_currentPlatform.GetLoadCell(6), m_currentPlatform.GetLoadCell(7));
                        sectionCalibrationControl5.Enabled = true;
                        sectionCalibrationControl5.Init(m_currentPlatform.GetLoadCell(8), m_currentPlatform.GetLoadCell(9));
                        sectionCalibrationControl6.Enabled = true;
                        sectionCalibrationControl6.Init(m_currentPlatform.GetLoadCell(10), m_currentPlatform.GetLoadCell(11));
                        break;
                    case 14:
                        sectionCalibrationControl1.Enabled = true;
                        sectionCalibrationControl1.Init(m_currentPlatform.GetLoadCell(0), m_currentPlatform.GetLoadCell(1));
                        sectionCalibrationControl2.Enabled = true;
                        sectionCalibrationControl2.Init(m_currentPlatform.GetLoadCell(2), m_currentPlatform.GetLoadCell(3));
                        sectionCalibrationControl3.Enabled = true;
                        sectionCalibrationControl3.Init(m_currentPlatform.GetLoadCell(4), m_currentPlatform.GetLoadCell(5));
                        sectionCalibrationControl4.Enabled = true;
                        sectionCalibrationControl4.Init(m_currentPlatform.GetLoadCell(6), m_currentPlatform.GetLoadCell(7));
                        sectionCalibrationControl5.Enabled = true;
                        sectionCalibrationControl5.Init(m_currentPlatform.GetLoadCell(8), m_currentPlatform.GetLoadCell(9));
                        sectionCalibrationControl6.Enabled = true;
                        sectionCalibrationControl6.Init(m_currentPlatform.GetLoadCell(10), m_currentPlatform.GetLoadCell(11));
                        sectionCalibrationControl7.Enabled = true;
                        sectionCalibrationControl7.Init(m_currentPlatform.GetLoadCell(12), m_currentPlatform.GetLoadCell(13));
                        break;
                    case 16:
                        sectionCalibrationControl1.Enabled = true;
                        sectionCalibrationControl1.Init(m_currentPlatform.GetLoadCell(0), m_currentPlatform.GetLoadCell(1));
                        sectionCalibrationControl2.Enabled = true;
                        sectionCalibrationControl2.Init(m_currentPlatform.GetLoadCell(2), m_currentPlatform.GetLoadCell(3));
                        sectionCalibrationControl3.Enabled = true;
                        sectionCalibrationControl3.Init(m_currentPlatform.GetLoadCell(4), m_currentPlatform.GetLoadCell(5));
                        sectionCalibrationControl4.Enabled = true;
                        sectionCalibrationControl4.Init(m_currentPlatform.GetLoadCell(6), m_currentPlatform.GetLoadCell(7));
                        sectionCalibrationControl5.Enabled = true;
                        sectionCalibrationControl5.Init(m_currentPlatform.GetLoadCell(8), m_currentPlatform.GetLoadCell(9));
                        sectionCalibrationControl6.Enabled = true;
                        sectionCalibrationControl6.Init(m_currentPlatform.GetLoadCell(10), m_currentPlatform.GetLoadCell(11));
                        sectionCalibrationControl7.Enabled = true;
                        sectionCalibrationControl7.Init(m_currentPlatform.GetLoadCell(12), m_currentPlatform.GetLoadCell(13));
                        sectionCalibrationControl8.Enabled = true;
                        sectionCalibrationControl8.Init(m_currentPlatform.GetLoadCell(14), m_currentPlatform.GetLoadCell(15));
                        break;
                }
                // Initialize the calibration controls.
                if (!m_currentPlatform.Calibrated)
                {
                    // A platform not yet calibrated shows "Pending" when a connection exists.
                    InitializeStartupState();
                }
                else
                {
                    // Same buttons as the startup state; only the feedback text differs, so a
                    // recalibration can still be started.
                    InitializePreviouslyCalibratedState();
                }
            }
        }

        /// <summary>
        /// Disables all eight rows and detaches their cells by calling Init with nulls, so no row
        /// keeps cells from the previous platform.
        /// </summary>
        private void DisableAllSectionControls()
        {
            sectionCalibrationControl1.Enabled = false;
            sectionCalibrationControl2.Enabled = false;
            sectionCalibrationControl3.Enabled = false;
            sectionCalibrationControl4.Enabled = false;
            sectionCalibrationControl5.Enabled = false;
            sectionCalibrationControl6.Enabled = false;
            sectionCalibrationControl7.Enabled = false;
            sectionCalibrationControl8.Enabled = false;
            sectionCalibrationControl1.Init(null, null);
            sectionCalibrationControl2.Init(null, null);
            sectionCalibrationControl3.Init(null, null);
            sectionCalibrationControl4.Init(null, null);
            sectionCalibrationControl5.Init(null, null);
            sectionCalibrationControl6.Init(null, null);
            sectionCalibrationControl7.Init(null, null);
            sectionCalibrationControl8.Init(null, null);
        }

        /// <summary>
        /// Used by Finish so that no further step can be sent while, or after, the calibration is
        /// committed.
        /// </summary>
        private void DisableAllMeasureButtons()
        {
            sectionCalibrationControl1.EnableMeasure = false;
            sectionCalibrationControl2.EnableMeasure = false;
            sectionCalibrationControl3.EnableMeasure = false;
            sectionCalibrationControl4.EnableMeasure = false;
            sectionCalibrationControl5.EnableMeasure = false;
            sectionCalibrationControl6.EnableMeasure = false;
            sectionCalibrationControl7.EnableMeasure = false;
            sectionCalibrationControl8.EnableMeasure = false;
        }

        /// <summary>
        /// Called by LoadPlatform for uncalibrated platforms; without a live connection it falls
        /// back to the no-communication state with both buttons disabled.
        /// </summary>
        private void InitializeStartupState()
        {
            // This state applies when we have either not communicated with the indicator
            // or it is a platform we have not calibrated, or it is a platform for which
            // there is no calibration.
            if ((m_comm == null) || (!m_comm.IsConnected))
            {
                InitializeNoCommState();
            }
            else
            {
                startButton.Enabled = true;
                finishButton.Enabled = false;
                // The chained assignment puts "Pending" on both feedback labels.
                startFeedback.Text = finishFeedback.Text = "Pending";
            }
            // Clears any NAK reason or reset message left in the status bar by a previous
            // platform.
            statusBar1.Panels[0].Text = "";
        }

        /// <summary>
        /// Like InitializeStartupState but labels the platform as previously calibrated; Start
        /// stays enabled so a recalibration can be run.
        /// </summary>
        private void InitializePreviouslyCalibratedState()
        {
            if ((m_comm == null) || (!m_comm.IsConnected))
            {
                InitializeNoCommState();
            }
            else
            {
                startButton.Enabled = true;
                finishButton.Enabled = false;
                startFeedback.Text = finishFeedback.Text = "Previously Calibrated";
            }
            statusBar1.Panels[0].Text = "";
        }

        /// <summary>
        /// Disables both Start and Finish, so no packet can be sent while m_comm is null or
        /// disconnected.
        /// </summary>
        private void InitializeNoCommState()
        {
            startButton.Enabled = false;
            finishButton.Enabled = false;
            startFeedback.Text = "No Connection";
            finishFeedback.Text = "No Connection";
        }

        /// <summary>
        /// Opens a run in two exchanges: it sets the calibration type, then sends the start packet.
        /// It returns true only if both are ACKed, and message always carries the text for
        /// startFeedback. A NAK also writes the reason, or the reset notice, to the status bar.
        /// </summary>
        private bool InitiateCalibration(out string message)
        {
            string response;
            byte[] bin;
            System.Text.Encoding enc =
                        System.Text.Encoding.GetEncoding(1252); // 1252 - Western European, ANSI
            m_thisCalibration.CalibrationType = CalibrationType.SectionMatch;
            // startButton_Click later sets m_calStep to 1 once this method succeeds.
            m_calStep = m_thisCalibration.FirstCalibrationStep;
            // The bar spans 1000 ms here because this send passes no timeout.
            SetupSendProgressBar(1000);    // this is the default indicator wait time before sending an ACK/NACK
            try
            {
                string cmd = enc.GetString(m_thisCalibration.BuildCalTypePacket());
                response = m_comm.SendRawCommand(cmd, false, true);
                // The response is converted before the empty check; Packet.ConvertTo is called on
                // an empty string as well.
                bin = Packet.ConvertTo(response);
                if (response.Length == 0)
                {
                    message = "No Response (1)";
                    return false;
                }
                if (!Packet.IsAckPacket(bin))
                {
                    message = "Unable to Set Cal Type";
                    // A startup packet in the reply means the indicator answered with its reset
                    // response rather than a NAK, so it gets its own message instead of a NAK
                    // reason.
                    if (Packet.ContainsStartupPacket(bin))
                    {
                        statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                    }
                    else
                    {
                        statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(response);
                    }
                    return false;
                }
            }
            finally
            {
                // The finally stops the timer and zeroes the bar on every path, including the
                // early returns and any exception from SendRawCommand.
                ResetProgressBar();
            }

            // another delay is required after entering into the cal type, so we might
            // as well cause the indicator to do its zero adjust here while we wait...
            SetupSendProgressBar(30000);
            try
            {
                string cmd = enc.GetString(m_thisCalibration.BuildStartSectionMatchPacket());
                // This send passes a 30000 ms timeout to match the bar set just above, covering
                // the indicator's settle and zero adjust.
                response = m_comm.SendRawCommand(cmd, false, true, 30000);
                bin = Packet.ConvertTo(response);
                if (response.Length == 0)
                {
                    message = "No Response (2)";
                    return false;
                }
                if (!Packet.IsAckPacket(bin))
                {
                    message = "Unable to Initiate Calibration";
                    if (Packet.ContainsStartupPacket(bin))
                    {
                        statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                    }
                    else
                    {
                        statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(response);
                    }
                    return false;
                }
            }
            finally
            {
                ResetProgressBar();
            }
            message = "Completed";
            return true;
        }

        /// <summary>
        /// Sends one measurement step with the entered weight and returns whether the indicator
        /// ACKed it. The message "Completed", "Calibration Error" or "No Response (n)" is shown on
        /// the row that sent it.
        /// </summary>
        private bool SendCalibrationStep(out string message, int stepNumber, float weight)
        {
            bool iAck = false;
            string response;
            byte[] bin;
            System.Text.Encoding enc =
                        System.Text.Encoding.GetEncoding(1252); // 1252 - Western European, ANSI

            // The bar and the send timeout both use 10000 ms.
            SetupSendProgressBar(10000);
            try
            {
                string cmd = enc.GetString(m_thisCalibration.BuildPerformCalibrationPacket(stepNumber, weight));
                response = m_comm.SendRawCommand(cmd, false, true, 10000);
                bin = Packet.ConvertTo(response);
                if (response.Length == 0)
                {
                    // The step number is placed in the text, so a timeout on step 3 reads "No
                    // Response (3)".
                    message = "No Response (" + stepNumber + ")";
                    return iAck;
                }
                iAck = Packet.IsAckPacket(bin);
                if (!iAck)
                {
                    message = "Calibration Error";
                    if (Packet.ContainsStartupPacket(bin))
                    {
                        statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                    }
                    else
                    {
                        statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(response);
                    }
                    return iAck;
                }
            }
            finally
            {
                ResetProgressBar();
            }
            message = "Completed";
            return true;
        }

        /// <summary>
        /// Commits the run in two stages. It sends the ending packet and needs an ACK, then
        /// refreshes each enabled row's cells and reads the whole calibration back. The platform is
        /// marked Calibrated only after the read-back succeeds.
        /// </summary>
        private bool FinalizeCalibration(out string message)
        {
            bool iAck = false;
            // Setting m_calStep to the last step here means that from now on Exit closes without
            // asking, whether or not the commit succeeds.
            m_calStep = m_thisCalibration.LastCalibrationStep;
            string response;
            byte[] bin;
            System.Text.Encoding enc =
                        System.Text.Encoding.GetEncoding(1252); // 1252 - Western European, ANSI
            int waitTime = 10000;
            // Platforms with more than 8 cells get 40000 ms instead of 10000. For example, 10
            // cells wait up to 40000 ms, while 8 cells wait 10000 ms.
            if (m_currentPlatform.AssignedCellCount() > 8)
            {
                waitTime = 40000;
            }
            SetupSendProgressBar(waitTime);
            try
            {
                string cmd = enc.GetString(m_thisCalibration.BuildEndingSectionMatchPacket());
                response = m_comm.SendRawCommand(cmd, false, true, waitTime);
                bin = Packet.ConvertTo(response);
                if (response.Length == 0)
                {
                    message = "No Response";
                    return iAck;
                }
                iAck = Packet.IsAckPacket(bin);
                if (!iAck)
                {
                    message = "Unable to Commit New Calibration.";
                    if (Packet.ContainsStartupPacket(bin))
                    {
                        statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                    }
                    else
                    {
                        statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(response);
                    }
                    return iAck;
                }
            }
            finally
            {
                ResetProgressBar();
            }

            //  Once the response is acknowledged, read back the new configuration
            //  from the indicator and store in the object.
            SetupSendProgressBar(1000);
            try
            {
                finishFeedback.Text = "Getting Values...";
                // The cells are refreshed before the calibration itself is read, and their results
                // are not checked; only GetFromIndicator decides success.
                DisplayAllNormalizations();
                if (!m_thisCalibration.GetFromIndicator(m_comm))
                {
                    message = "Unable to Get New Calibration.";
                    return false;
                }
            }
            finally
            {
                ResetProgressBar();
            }
            m_currentPlatform.Calibrated = true;
            message = "Completed";
            return true;
        }
        /// <summary>
        /// Refreshes both cells of one pair from the indicator. The return values of
        /// GetFromIndicator are ignored here.
        /// </summary>
        private void DisplayNormalization(Cell cellOne, Cell cellTwo)
        {
            cellOne.GetFromIndicator(m_comm);
            cellTwo.GetFromIndicator(m_comm);
        }

        /// <summary>
        /// Walks the form's direct child controls and refreshes the cells of each enabled
        /// SectionCalibrationControl; disabled rows, which have null cells, are skipped.
        /// </summary>
        private void DisplayAllNormalizations()
        {
            foreach (Control ctrl in this.Controls)
            {
                SectionCalibrationControl sectionCalCtrl = ctrl as SectionCalibrationControl;
                if (sectionCalCtrl != null && sectionCalCtrl.Enabled)
                {
                    DisplayNormalization(sectionCalCtrl.CellOne, sectionCalCtrl.CellTwo);
                }
            }
        }

        // this method sets up the pbrSend progress bar before starting an operation
        // that takes the given amount of time.
        private void SetupSendProgressBar(int sendDelayTime)
        {
            // Maximum is set to the wait in milliseconds, so the bar's Value can be the elapsed
            // milliseconds directly.
            pbrSend.Minimum = 0;
            pbrSend.Maximum = sendDelayTime;
            // The start tick must be stored before the timer is enabled, or the first Elapsed
            // would measure from a stale start.
            m_startTime = timeGetTime();
            sendTimer.Enabled = true;
        }

        // this method resets the send progress bar to zero and stops the updating timer.
        private void ResetProgressBar()
        {
            // The timer is stopped before the value is zeroed, so a pending tick cannot set the
            // bar again.
            sendTimer.Enabled = false;
            pbrSend.Value = 0;
        }

        /// <summary>
        /// Cleared when a run starts, so a run that is abandoned or fails to commit does not leave
        /// the platform marked Calibrated; FinalizeCalibration sets it back to true.
        /// </summary>
        private void ResetCalibratedFlags()
        {
            m_currentPlatform.Calibrated = false;
        }

        /// <summary>
        /// Parses the weight box with the current culture. On success it clears the error icon and
        /// returns true. On any parse failure, including an empty box, it sets weight to 0, shows
        /// the exception message beside the box and returns false.
        /// </summary>
        private bool ParseWeight(out float weight)
        {
            try
            {
                // With the current culture, "12,5" parses as 12.5 where the decimal separator is a
                // comma, but as 125 where the comma is a group separator.
                weight = float.Parse(weightValue.Text, System.Globalization.CultureInfo.CurrentCulture);
                errorProvider1.SetError(weightValue, "");
                return true;
            }
            catch (Exception exception)
            {
                weight = 0;
                errorProvider1.SetError(weightValue, exception.Message);
                return false;
            }
        }


        #region Control Event Handlers
        /// <summary>
        /// Ignores the event when the selection becomes empty, which happens while the selection
        /// moves from one item to another, so LoadPlatform runs only for the newly selected item.
        /// </summary>
        private void platformList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (platformList.SelectedItems.Count > 0)
            {
                m_currentPlatform = platformList.SelectedItems[0].Tag as Platform;
                LoadPlatform();
            }
        }


        /// <summary>
        /// Handles Measure on any row. The row's position gives the step number, so row 3 sends
        /// step 3. On an ACK the row's own button stays off and the next row's button turns on if
        /// that row is enabled, otherwise Finish is enabled. On a failure the same row's button is
        /// re-enabled for a retry.
        /// </summary>
        private void MeasurePress(object sender, EventArgs e)
        {
            float weight;
            // An invalid weight stops the step before anything is sent; the error icon set by
            // ParseWeight is the only feedback.
            if (!ParseWeight(out weight))
            {
                return;
            }

            string message;
            SectionCalibrationControl control = sender as SectionCalibrationControl;
            if (control != null)
            {
                // Disabled during the blocking send, so the same step cannot be started twice.
                control.EnableMeasure = false;
                if (control == sectionCalibrationControl1)
                {
                    m_calStep = 1;
                    
                    bool iAck = SendCalibrationStep(out message, m_calStep, weight);
                    
                    control.Status = message;
                    // After an ACK the row stays locked, so each step is sent once per run unless
                    // Start is pressed again.
                    control.EnableMeasure = !iAck;
                    if (iAck)
                    {
                        // For a platform with 2 cells, row 2 is disabled, so an ACK on row 1
                        // enables Finish.
                        if (sectionCalibrationControl2.Enabled)
                        {
                            sectionCalibrationControl2.EnableMeasure = true;
                        }
                        else
                        {
                            finishButton.Enabled = true;
                        }
                    }
                }
                if (control == sectionCalibrationControl2)
                {
                    m_calStep = 2;
                    
                    bool iAck = SendCalibrationStep(out message, m_calStep, weight);
                    
                    control.Status = message;
                    control.EnableMeasure = !iAck;
                    if (iAck)
                    {
                        if (sectionCalibrationControl3.Enabled)
                        {
                            sectionCalibrationControl3.EnableMeasure = true;
                        }
                        else
                        {
                            finishButton.Enabled = true;
                        }
                    }
                }
                if (control == sectionCalibrationControl3)
                {
                    m_calStep = 3;
                    
                    bool iAck = SendCalibrationStep(out message, m_calStep, weight);
                    
                    control.Status = message;
                    control.EnableMeasure = !iAck;
                    if (iAck)
                    {
                        if (sectionCalibrationControl4.Enabled)
                        {
                            sectionCalibrationControl4.EnableMeasure = true;
                        }
                        else
                        {
                            finishButton.Enabled = true;
                        }
                    }
                }
                if (control == sectionCalibrationControl4)
                {
                    m_calStep = 4;
                    
                    bool iAck = SendCalibrationStep(out message, m_calStep, weight);
                    
                    control.Status = message;
                    control.EnableMeasure = !iAck;
                    if (iAck)
                    {
                        if (sectionCalibrationControl5.Enabled)
                        {
                            sectionCalibrationControl5.EnableMeasure = true;
                        }
                        else
                        {
                            finishButton.Enabled = true;
                        }
                    }
                }
                if (control == sectionCalibrationControl5)
                {
                    m_calStep = 5;
                    
                    bool iAck = SendCalibrationStep(out message, m_calStep, weight);
                    
                    control.Status = message;
                    control.EnableMeasure = !iAck;
                    if (iAck)
                    {
                        if (sectionCalibrationControl6.Enabled)
                        {
                            sectionCalibrationControl6.EnableMeasure = true;
                        }
                        else
                        {
                            finishButton.Enabled = true;
                        }
                    }
                }
                if (control == sectionCalibrationControl6)
                {
                    m_calStep = 6;
                    
                    bool iAck = SendCalibrationStep(out message, m_calStep, weight);
                    
                    control.Status = message;
                    control.EnableMeasure = !iAck;
                    if (iAck)
                    {
                        if (sectionCalibrationControl7.Enabled)
                        {
                            sectionCalibrationControl7.EnableMeasure = true;
                        }
                        else
                        {
                            finishButton.Enabled = true;
                        }
                    }
                }

                if (control == sectionCalibrationControl7)
                {
                    m_calStep = 7;
                    
                    bool iAck = SendCalibrationStep(out message, m_calStep, weight);
                    
                    control.Status = message;
                    control.EnableMeasure = !iAck;
                    if (iAck)
                    {
                        if (sectionCalibrationControl8.Enabled)
                        {
                            sectionCalibrationControl8.EnableMeasure = true;
                        }
                        else
                        {
                            finishButton.Enabled = true;
                        }
                    }
                }

                if (control == sectionCalibrationControl8)
                {
                    m_calStep = 8;
                    
                    bool iAck = SendCalibrationStep(out message, m_calStep, weight);
                    
                    control.Status = message;
                    control.EnableMeasure = !iAck;
                    if (iAck)
                    {
                        // Row 8 has no following row, so its ACK always enables Finish.
                        finishButton.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a run. It clears the Calibrated flag and sends the opening packets with a wait
        /// cursor. On success it locks the platform list so the platform cannot change mid-run, and
        /// it unlocks only row 1.
        /// </summary>
        private void startButton_Click(object sender, System.EventArgs e)
        {
            bool success = false;
            // A platform without cells or without enabled rows has nothing to measure, so Start
            // does nothing.
            if (m_currentPlatform.AssignedCellCount() == 0 || !sectionCalibrationControl1.Enabled)
            {
                return;
            }
            ResetCalibratedFlags();
            startFeedback.Text = "Transmitting ...";
            this.Cursor = Cursors.WaitCursor;
            string message;
            try
            {
                success = InitiateCalibration(out message);
            }
            finally
            {
                // The cursor is restored in finally so an exception from the send does not leave
                // the wait cursor showing.
                this.Cursor = Cursors.Default;
            }
            startFeedback.Text = message;
            if (success)
            {
                startButton.Enabled = false;
                platformList.Enabled = false;
                m_calStep = 1;
                sectionCalibrationControl1.EnableMeasure = true;
                // Moves focus to the weight box because every Measure press reads its value.
                weightValue.Focus();
            }
        }

        /// <summary>
        /// Commits the run. All Measure buttons are disabled first, then FinalizeCalibration runs.
        /// Only a successful commit unlocks Start and the platform list; after a failure they stay
        /// locked, Finish stays enabled, and a retry is possible.
        /// </summary>
        private void finishButton_Click(object sender, System.EventArgs e)
        {
            bool success = false;
            finishFeedback.Text = "Transmitting ...";
            this.Cursor = Cursors.WaitCursor;
            string message;
            try
            {
                DisableAllMeasureButtons();
                success = FinalizeCalibration(out message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            finishFeedback.Text = message;
            if (success)
            {
                startButton.Enabled = true;
                platformList.Enabled = true;
            }
        }

        /// <summary>
        /// Validates on every keystroke so the error icon tracks the box's contents; the parsed
        /// value itself is discarded here.
        /// </summary>
        private void weightValue_TextChanged(object sender, System.EventArgs e)
        {
            float weight;
            ParseWeight(out weight);
        }

        /// <summary>
        /// Asks for confirmation only while a run is between its first and last step. Before any
        /// run m_calStep is 0, and after Finish it equals LastCalibrationStep, so the dialog closes
        /// directly in those cases.
        /// </summary>
        private void exitButton_Click(object sender, System.EventArgs e)
        {
            // m_thisCalibration is read here, so a platform must have been loaded for the
            // comparison to run.
            if ((m_calStep > 0) && (m_calStep < m_thisCalibration.LastCalibrationStep))
            {
                if (MessageBox.Show("Calibration not complete. Exit Anyway?", "Exit Calibration",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Close();
                }
            }
            else
            {
                Close();
            }
        }

        // StatusBar DrawItem - used to size and position the progress bar
        private void statusBar1_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
        {
            // Index 1 is statusBarPanel2, the owner-draw panel. Each redraw places pbrSend over
            // it, so the bar follows the panel's position.
            if (sbdevent.Index == 1)
            {
                System.Drawing.Rectangle r = sbdevent.Bounds;
                // Inflating by 1 pixel on every side makes the bar cover the panel's border as
                // well as its interior.
                r.Inflate(1, 1);
                pbrSend.Bounds = r;
                // pbrSend starts hidden and becomes visible the first time the panel is drawn.
                pbrSend.Visible = true;
            }
        }

        // a timer event to update the progress bar on the indicator communications line...
        private void sendTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The subtraction is unchecked int arithmetic, so the difference stays correct
                // even if the tick count wraps between the two readings. For example, 1500 ms into
                // a 30000 ms wait gives Value 1500, which is 5 percent of the bar.
                int dT = timeGetTime() - m_startTime;
                // A Value above Maximum would throw, so once the wait overruns, the bar stays at
                // its last value until ResetProgressBar runs.
                if (dT <= pbrSend.Maximum)
                {
                    pbrSend.Value = dT;
                }
            }
            catch
            {
                // Any exception stops the timer instead of letting it fail again every 500 ms.
                sendTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Validates again when focus leaves the box, so the error icon is current even if the text
        /// was never edited.
        /// </summary>
        private void weightValue_Leave(object sender, EventArgs e)
        {
            float weight;
            ParseWeight(out weight);
        }
        #endregion
    }
}
