/*
 * Runs a factory calibration of one scale platform over an indicator link, sending a fixed
 * sequence of raw command packets in response to button and row events. The constructor fills a
 * list with the indicator's platforms. Selecting one binds m_currentPlatform and its Calibration
 * entry, and resets the eight FactoryCalibrationControl rows. Start checks cell sensitivities,
 * reads the current calibration, then sends calibration-type, clear-tables and start packets. Each
 * row's Measure sends one numbered step with its weight, and Finish sends the ending packet and
 * reads the calibration back. Every exchange is wrapped by a timer-driven progress bar in the
 * status bar, and m_isCalibrating makes closing the form send an abort packet.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
    /// <summary>
    /// Summary description for FactoryCalibrationForm.
    /// This screen is used to facilitate the factory calibration method
    /// for correcting scale platform errors quickly.
    /// </summary>
    public class FactoryCalibrationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The indicator whose Platforms fill the list and whose Calibrations are looked up by
        /// platform number.
        /// </summary>
        private Indicator m_indicator;
        /// <summary>
        /// Link used for every raw command; null is treated like a lost connection by LoadPlatform
        /// and InitializeControls, which keeps Start disabled.
        /// </summary>
        private IIndicatorComm m_comm;
        /// <summary>
        /// Platform picked in the list; a successful Start disables the list, so this stays fixed
        /// until Finish succeeds.
        /// </summary>
        private Platform m_currentPlatform;
        /// <summary>
        /// Calibration entry for m_currentPlatform, looked up again each time LoadPlatform runs;
        /// every packet except the abort is built from it.
        /// </summary>
        private Calibration m_thisCalibration;
        /// <summary>
        /// Tick count taken when a send begins; sendTimer_Elapsed subtracts it from the current
        /// tick to get elapsed milliseconds.
        /// </summary>
        private int m_startTime;
        /// <summary>
        /// Set once InitiateCalibration has read the current calibration, and cleared only when
        /// FinalizeCalibration succeeds; while set, closing the form sends an abort packet.
        /// </summary>
        private bool m_isCalibrating;
        /// <summary>
        /// Sensitivity a cell is taken to have when never edited; CheckFactorySensitivities
        /// compares each assigned cell's value with it using exact float inequality.
        /// </summary>
        private const float CELL_DEFAULT_FACTORY_SENSITIVITY = 3.0f;

        /// <summary>
        /// Row for step 1; unlike rows 2 to 8, the designer sets EnableEdits false on it and gives
        /// it a fixed Status label.
        /// </summary>
        private FactoryCalibrationControl factoryCalibrationControl1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private FactoryCalibrationControl factoryCalibrationControl2;
        private FactoryCalibrationControl factoryCalibrationControl3;
        private FactoryCalibrationControl factoryCalibrationControl4;
        private FactoryCalibrationControl factoryCalibrationControl5;
        private FactoryCalibrationControl factoryCalibrationControl6;
        private FactoryCalibrationControl factoryCalibrationControl7;
        private FactoryCalibrationControl factoryCalibrationControl8;
        internal System.Windows.Forms.ProgressBar pbrSend;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.StatusBarPanel statusBarPanel1;
        private System.Windows.Forms.StatusBarPanel statusBarPanel2;
        private System.Windows.Forms.ListView platformList;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button finishButton;
        private System.Windows.Forms.Button exitButton;
        internal Library.GradientLabel startFeedback;
        internal Library.GradientLabel finishFeedback;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Ticks every 500 ms, but only while SetupSendProgressBar has enabled it and
        /// ResetProgressBar has not yet stopped it.
        /// </summary>
        private System.Timers.Timer sendTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A static import to the Win32 API call timeGetTime. the timeGetTime()
        /// function retrieves the system time. The time is expressed in milliseconds.
        /// </summary>
        /// <returns></returns>
        // winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
        private static int timeGetTime() => Environment.TickCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public FactoryCalibrationForm(Indicator indicator, IIndicatorComm comm)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Other Initializations
            //
            statusBar1.Controls.Add(this.pbrSend);
            // Both fields must be set before InitializeControls, because it loads platforms from
            // m_indicator and checks m_comm.
            m_indicator = indicator;
            m_comm = comm;
            InitializeControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container holds imageList1, which InitializeComponent creates with it, so
                // disposing the container releases the image list.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code 
        /// <summary>
        /// The eight rows share one MeasurePress handler and are stacked 25 pixels apart from y
        /// 136. sendTimer's SynchronizingObject is the form, so Elapsed runs on the form's thread
        /// and may update pbrSend. statusBarPanel2 is owner drawn so statusBar1_DrawItem can place
        /// pbrSend over it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FactoryCalibrationForm));
            this.pbrSend = new System.Windows.Forms.ProgressBar();
            this.exitButton = new System.Windows.Forms.Button();
            this.finishButton = new System.Windows.Forms.Button();
            this.startButton = new System.Windows.Forms.Button();
            this.platformList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.factoryCalibrationControl2 = new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl();
            this.factoryCalibrationControl3 = new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl();
            this.factoryCalibrationControl4 = new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl();
            this.factoryCalibrationControl5 = new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl();
            this.factoryCalibrationControl6 = new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl();
            this.factoryCalibrationControl7 = new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl();
            this.factoryCalibrationControl8 = new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl();
            this.factoryCalibrationControl1 = new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.startFeedback = new EVTADOR.Revolution.Library.GradientLabel();
            this.finishFeedback = new EVTADOR.Revolution.Library.GradientLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.sendTimer = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // pbrSend
            // 
            this.pbrSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbrSend.Location = new System.Drawing.Point(480, 48);
            this.pbrSend.Name = "pbrSend";
            this.pbrSend.Size = new System.Drawing.Size(48, 8);
            this.pbrSend.Step = 1;
            this.pbrSend.TabIndex = 26;
            this.pbrSend.Visible = false;
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(456, 16);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(88, 24);
            this.exitButton.TabIndex = 24;
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // finishButton
            // 
            this.finishButton.Enabled = false;
            this.finishButton.Location = new System.Drawing.Point(168, 64);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(88, 24);
            this.finishButton.TabIndex = 2;
            this.finishButton.Text = "Finish";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(168, 16);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(88, 24);
            this.startButton.TabIndex = 1;
            this.startButton.Text = "Start";
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // platformList
            // 
            this.platformList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.platformList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.platformList.Location = new System.Drawing.Point(8, 8);
            this.platformList.Name = "platformList";
            this.platformList.Size = new System.Drawing.Size(152, 88);
            this.platformList.SmallImageList = this.imageList1;
            this.platformList.TabIndex = 0;
            this.platformList.View = System.Windows.Forms.View.Details;
            this.platformList.SelectedIndexChanged += new System.EventHandler(this.platformList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 145;
            // 
            // factoryCalibrationControl2
            // 
            this.factoryCalibrationControl2.EnableEdits = true;
            this.factoryCalibrationControl2.EnableMeasure = false;
            this.factoryCalibrationControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.factoryCalibrationControl2.Location = new System.Drawing.Point(16, 161);
            this.factoryCalibrationControl2.Name = "factoryCalibrationControl2";
            this.factoryCalibrationControl2.Size = new System.Drawing.Size(528, 24);
            this.factoryCalibrationControl2.Status = "";
            this.factoryCalibrationControl2.TabIndex = 15;
            this.factoryCalibrationControl2.Weight = 0F;
            this.factoryCalibrationControl2.MeasurePress += new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl.MeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // factoryCalibrationControl3
            // 
            this.factoryCalibrationControl3.EnableEdits = true;
            this.factoryCalibrationControl3.EnableMeasure = false;
            this.factoryCalibrationControl3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.factoryCalibrationControl3.Location = new System.Drawing.Point(16, 186);
            this.factoryCalibrationControl3.Name = "factoryCalibrationControl3";
            this.factoryCalibrationControl3.Size = new System.Drawing.Size(528, 24);
            this.factoryCalibrationControl3.Status = "";
            this.factoryCalibrationControl3.TabIndex = 16;
            this.factoryCalibrationControl3.Weight = 0F;
            this.factoryCalibrationControl3.MeasurePress += new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl.MeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // factoryCalibrationControl4
            // 
            this.factoryCalibrationControl4.EnableEdits = true;
            this.factoryCalibrationControl4.EnableMeasure = false;
            this.factoryCalibrationControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.factoryCalibrationControl4.Location = new System.Drawing.Point(16, 211);
            this.factoryCalibrationControl4.Name = "factoryCalibrationControl4";
            this.factoryCalibrationControl4.Size = new System.Drawing.Size(528, 24);
            this.factoryCalibrationControl4.Status = "";
            this.factoryCalibrationControl4.TabIndex = 17;
            this.factoryCalibrationControl4.Weight = 0F;
            this.factoryCalibrationControl4.MeasurePress += new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl.MeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // factoryCalibrationControl5
            // 
            this.factoryCalibrationControl5.EnableEdits = true;
            this.factoryCalibrationControl5.EnableMeasure = false;
            this.factoryCalibrationControl5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.factoryCalibrationControl5.Location = new System.Drawing.Point(16, 236);
            this.factoryCalibrationControl5.Name = "factoryCalibrationControl5";
            this.factoryCalibrationControl5.Size = new System.Drawing.Size(528, 24);
            this.factoryCalibrationControl5.Status = "";
            this.factoryCalibrationControl5.TabIndex = 18;
            this.factoryCalibrationControl5.Weight = 0F;
            this.factoryCalibrationControl5.MeasurePress += new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl.MeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // factoryCalibrationControl6
            // 
            this.factoryCalibrationControl6.EnableEdits = true;
            this.factoryCalibrationControl6.EnableMeasure = false;
            this.factoryCalibrationControl6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.factoryCalibrationControl6.Location = new System.Drawing.Point(16, 261);
            this.factoryCalibrationControl6.Name = "factoryCalibrationControl6";
            this.factoryCalibrationControl6.Size = new System.Drawing.Size(528, 24);
            this.factoryCalibrationControl6.Status = "";
            this.factoryCalibrationControl6.TabIndex = 19;
            this.factoryCalibrationControl6.Weight = 0F;
            this.factoryCalibrationControl6.MeasurePress += new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl.MeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // factoryCalibrationControl7
            // 
            this.factoryCalibrationControl7.EnableEdits = true;
            this.factoryCalibrationControl7.EnableMeasure = false;
            this.factoryCalibrationControl7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.factoryCalibrationControl7.Location = new System.Drawing.Point(16, 286);
            this.factoryCalibrationControl7.Name = "factoryCalibrationControl7";
            this.factoryCalibrationControl7.Size = new System.Drawing.Size(528, 24);
            this.factoryCalibrationControl7.Status = "";
            this.factoryCalibrationControl7.TabIndex = 20;
            this.factoryCalibrationControl7.Weight = 0F;
            this.factoryCalibrationControl7.MeasurePress += new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl.MeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // factoryCalibrationControl8
            // 
            this.factoryCalibrationControl8.EnableEdits = true;
            this.factoryCalibrationControl8.EnableMeasure = false;
            this.factoryCalibrationControl8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.factoryCalibrationControl8.Location = new System.Drawing.Point(16, 311);
            this.factoryCalibrationControl8.Name = "factoryCalibrationControl8";
            this.factoryCalibrationControl8.Size = new System.Drawing.Size(528, 24);
            this.factoryCalibrationControl8.Status = "";
            this.factoryCalibrationControl8.TabIndex = 21;
            this.factoryCalibrationControl8.Weight = 0F;
            this.factoryCalibrationControl8.MeasurePress += new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl.MeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // factoryCalibrationControl1
            // 
            this.factoryCalibrationControl1.EnableEdits = false;
            this.factoryCalibrationControl1.EnableMeasure = false;
            this.factoryCalibrationControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.factoryCalibrationControl1.Location = new System.Drawing.Point(16, 136);
            this.factoryCalibrationControl1.Name = "factoryCalibrationControl1";
            this.factoryCalibrationControl1.Size = new System.Drawing.Size(528, 24);
            this.factoryCalibrationControl1.Status = "Zero Calibration Point";
            this.factoryCalibrationControl1.TabIndex = 3;
            this.factoryCalibrationControl1.Weight = 0F;
            this.factoryCalibrationControl1.MeasurePress += new EVTADOR.Revolution.revqube.v313.FactoryCalibrationControl.MeasurePressEventHandler(this.factoryCalibrationControl_MeasurePress);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(331, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(213, 22);
            this.label3.TabIndex = 14;
            this.label3.Text = "Status";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(16, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(201, 22);
            this.label2.TabIndex = 12;
            this.label2.Text = "Applied Weight";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(216, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 22);
            this.label1.TabIndex = 11;
            this.label1.Text = "Calibrate";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.startFeedback.TabIndex = 22;
            this.startFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.finishFeedback.Location = new System.Drawing.Point(264, 67);
            this.finishFeedback.Name = "finishFeedback";
            this.finishFeedback.Size = new System.Drawing.Size(184, 18);
            this.finishFeedback.TabIndex = 23;
            this.finishFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 344);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(560, 22);
            this.statusBar1.SizingGrip = false;
            this.statusBar1.TabIndex = 25;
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
            // sendTimer
            // 
            this.sendTimer.Interval = 500;
            this.sendTimer.SynchronizingObject = this;
            this.sendTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.sendTimer_Elapsed);
            // 
            // FactoryCalibrationForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(560, 366);
            this.ControlBox = false;
            this.Controls.Add(this.pbrSend);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.finishFeedback);
            this.Controls.Add(this.startFeedback);
            this.Controls.Add(this.factoryCalibrationControl8);
            this.Controls.Add(this.factoryCalibrationControl7);
            this.Controls.Add(this.factoryCalibrationControl6);
            this.Controls.Add(this.factoryCalibrationControl5);
            this.Controls.Add(this.factoryCalibrationControl4);
            this.Controls.Add(this.factoryCalibrationControl3);
            this.Controls.Add(this.factoryCalibrationControl2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.factoryCalibrationControl1);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.platformList);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FactoryCalibrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Linear Platform Calibration";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FactoryCalibrationForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendTimer)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #region Private
        /// <summary>
        /// Called once from the constructor. The indicator must have at least one platform, since
        /// indexing Items[0] on an empty list throws ArgumentOutOfRangeException. The first
        /// platform is selected and loaded directly so the rows reflect it before the form is
        /// shown.
        /// </summary>
        private void InitializeControls()
        {
            LoadPlatformList();
            platformList.Items[0].Selected = true;
            m_currentPlatform = platformList.Items[0].Tag as Platform;
            LoadPlatform();

            // Repeats LoadPlatform's connection message, so it still shows if LoadPlatform
            // returned early on a null platform.
            if (m_comm == null || !m_comm.IsConnected)
            {
                startFeedback.Text = finishFeedback.Text = "No Connection";
            }
        }

        /// <summary>
        /// Load The ListView with the Indicator Platforms
        /// </summary>
        private void LoadPlatformList()
        {
            // Items follow the order of m_indicator.Platforms, and each keeps its Platform in Tag,
            // which platformList_SelectedIndexChanged reads back.
            foreach(Platform plat in m_indicator.Platforms)
            {
                ListViewItem item = new ListViewItem();
                item.Text = plat.Name;
                item.Tag = plat;
                // Image 0 marks platforms with cells assigned, image 1 those without.
                item.ImageIndex = (plat.CellsAssigned) ? 0 : 1;
                platformList.Items.Add(item);
            }	
        }

        private void LoadPlatform()
        {
            if (m_currentPlatform == null)
            {
                return;
            }

            // The calibration is looked up by the platform's own PlatformNumber, not by its
            // position in the list.
            m_thisCalibration = m_indicator.Calibrations[m_currentPlatform.PlatformNumber];
            // Returns every row to its idle state before a new calibration can start on this
            // platform.
            ClearAllCalibrationWeights();
            ClearAllStatusMessages();
            DisableAllMeasureButtons();

            // Start needs a connected link and at least one assigned cell; for example, a
            // connected platform with 0 cells shows "No Cells Assigned" and keeps Start disabled.
            startButton.Enabled = ((m_comm != null) && m_comm.IsConnected && m_currentPlatform.AssignedCellCount() > 0);

            if (m_comm == null || !m_comm.IsConnected)
            {
                startFeedback.Text = finishFeedback.Text = "No Connection";
            }
            else if (m_currentPlatform.AssignedCellCount() > 0)
            {
                if (m_currentPlatform.Calibrated)
                {
                    startFeedback.Text = finishFeedback.Text = "Previously Calibrated";
                }
                else
                {
                    startFeedback.Text = finishFeedback.Text = "Pending...";
                }
            }
            else
            {
                startFeedback.Text = finishFeedback.Text = "No Cells Assigned";
            }

            // Clears any NAK reason left from a previous platform.
            statusBar1.Panels[0].Text = "";
        }

        private void DisableAllMeasureButtons()
        {
            // Only direct children of the form are scanned, which covers all eight rows because
            // each is added to the form directly.
            foreach(Control ctrl in this.Controls)
            {
                FactoryCalibrationControl fcc = ctrl as FactoryCalibrationControl;
                if (fcc != null)
                {
                    fcc.EnableMeasure = false;
                }
            }
        }

        private void ClearAllCalibrationWeights()
        {
            foreach(Control ctrl in this.Controls)
            {
                FactoryCalibrationControl fcc = ctrl as FactoryCalibrationControl;
                if (fcc != null)
                {
                    fcc.Weight = 0;
                    // Every row's previous step weight starts at -1; MeasurePress later overwrites
                    // the next row's value with the weight just sent.
                    fcc.PreviousStepWeight = -1;
                }
            }
        }

        private void ClearAllStatusMessages()
        {
            foreach(Control ctrl in this.Controls)
            {
                FactoryCalibrationControl fcc = ctrl as FactoryCalibrationControl;
                if (fcc != null)
                {
                    fcc.Status = "";
                }
            }
            // Row 1 is blanked by the loop above, so its fixed label is put back afterwards.
            factoryCalibrationControl1.Status = 
                @"Zero Calibration Point";
        }

        /// <summary>
        /// This method checks all of the assigned load cells to see if they have a modified
        /// factory sensitivity value.  If they are all at default, it will ask the user to
        /// confirm that they wish to perform this calibration without entering the actual
        /// factory sensitivity. This is not recommended as the Factory Calibration method
        /// relies upon linearization tables to machine precision to create a corrected 
        /// scale platform response.
        /// </summary>
        /// <returns></returns>
        private bool CheckFactorySensitivities()
        {
            // Becomes true as soon as any assigned cell's sensitivity differs from 3.0. It stays
            // false only when every assigned cell holds the default, or when no cells are
            // assigned.
            bool allDefaults = false;

            int count = m_currentPlatform.AssignedCellCount();
            for(int i = 0; i < count; i++)
            {
                if (m_currentPlatform.GetLoadCell(i).FactorySensitivity != CELL_DEFAULT_FACTORY_SENSITIVITY)
                {
                    allDefaults = true;
                    break;
                }
            }

            // For example, cells at 3.0 and 2.85 set the flag and the method returns true without
            // asking. Cells at 3.0 and 3.0 trigger the prompt; answering No returns false, and
            // InitiateCalibration reports "User Aborted" before sending anything.
            if (!allDefaults)
            {
                if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show("The default factory sensitivities for the cells assigned to this platform have not been changed.\r\n" +
                    "These values are used in this calibration method. Do you wish to continue with the default values?", "Use Defaults?", System.Windows.Forms.MessageBoxButtons.YesNo))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Start calls this before any packet is sent, so the platform and each assigned cell read
        /// as uncalibrated even if the start sequence then fails; only FinalizeCalibration sets the
        /// platform flag back.
        /// </summary>
        private void ResetCalibratedFlags()
        {
            m_currentPlatform.Calibrated = false;
            for(int i = 0; i < m_currentPlatform.AssignedCellCount(); i++)
            {
                m_currentPlatform.GetLoadCell(i).Calibrated = false;
            }
        }

        #region SendProgessBar

        /// <summary>
        /// Sets the range and timer for the send progress bar
        /// </summary>
        /// <param name="sendDelayTime"></param>
        private void SetupSendProgressBar(int sendDelayTime)
        { 
            // Maximum is the expected wait in milliseconds, so the bar fills as elapsed time
            // approaches it; with 1000, the tick at 500 ms shows it half full.
            pbrSend.Minimum = 0;
            pbrSend.Maximum = sendDelayTime;

            // The start time is taken before the timer is enabled, so every tick measures from the
            // beginning of the send.
            m_startTime = timeGetTime();
            sendTimer.Enabled = true;
        }

        /// <summary>
        /// Resets the progress bar
        /// </summary>
        private void ResetProgressBar()
        { 
            // Called from each send's finally block, so the bar stops and empties on success, on
            // failure and on an exception.
            sendTimer.Enabled = false;
            pbrSend.Value = 0;
        }

        #endregion

        /// <summary>
        /// Runs four start exchanges in order: read the current calibration, set the type to
        /// Factory, clear the linearization tables, and start the factory calibration. Each later
        /// exchange is reached only after the previous one succeeded. The first failure ends the
        /// method with its message, and a non-ACK reply also puts the reason in the status bar. It
        /// reaches "Completed" and true only after all four.
        /// </summary>
        private bool InitiateCalibration(out string message)
        {
            bool result = false;

            if (!CheckFactorySensitivities())
            {
                message = "User Aborted";
                return false;
            }

            string serialResponse;
            byte[] packet;
            // A single-byte code page, so each packet byte becomes one character of the string
            // SendRawCommand takes.
            System.Text.Encoding iso = System.Text.Encoding.GetEncoding( 1252 );
            
            // now, get the indicator's calibration
            SetupSendProgressBar(1000);
            // The try/finally keeps the progress bar reset even when GetFromIndicator throws or
            // the method returns early.
            try
            {
                if (!m_thisCalibration.GetFromIndicator(m_comm))
                {
                    message = "Unable to Get Current Calibration.";
                    return false;
                }
            }
            finally
            {
                ResetProgressBar();
            }

            // Set only after the read succeeds; from here on, closing the form before a successful
            // Finish sends an abort packet.
            m_isCalibrating = true;

            // Set to Factory type
            SetupSendProgressBar(1000);
            try
            {
                // The type is set on the local object first so BuildCalTypePacket encodes Factory.
                m_thisCalibration.CalibrationType = CalibrationType.Factory;
                string calTypePacket = iso.GetString(m_thisCalibration.BuildCalTypePacket());
                serialResponse = m_comm.SendRawCommand(calTypePacket, false, true);
                packet = Packet.ConvertTo(serialResponse);

                // An empty reply is reported as "No Response" instead of being checked for an ACK.
                if (serialResponse.Length == 0)
                {
                    message = "No Response";
                    return result;
                }
                else
                {
                    result = Packet.IsAckPacket(packet);
                    if (!result)
                    {
                        message = "Unable to Set Calibration Type.";
                        // The NAK's reason text goes to the status bar, while the short message
                        // goes back to the caller.
                        statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(serialResponse);
                        return result;
                    }
                }
            }
            finally
            {
                ResetProgressBar();
            }

            // Clear Linearization Tables
            SetupSendProgressBar(1000);
            try
            {
                string clrTablesCmd = iso.GetString(m_thisCalibration.BuildClearLinearTablesPacket());
                serialResponse = m_comm.SendRawCommand(clrTablesCmd, false, true);
                packet = Packet.ConvertTo(serialResponse);

                if (serialResponse.Length == 0)
                {
                    message = "No Response";
                    return result;
                }
                else
                {
                    result = Packet.IsAckPacket(packet);
                    if (!result)
                    {
                        message = "Unable to Clear Linearization Tables";
                        // A startup packet in the reply is reported as a device reset instead of a
                        // NAK reason.
                        if (Packet.ContainsStartupPacket(packet))
                        {
                            statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                        }
                        else
                        {
                            statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(serialResponse);
                        }
                        return result;
                    }
                }
            }
            finally
            {
                ResetProgressBar();
            }

            // Start Calibration
            SetupSendProgressBar(1000);
            try
            {
                string startCmd = iso.GetString(m_thisCalibration.BuildStartFactoryPacket());
                serialResponse = m_comm.SendRawCommand(startCmd, false, true);
                packet = Packet.ConvertTo(serialResponse);

                if (serialResponse.Length == 0)
                {
                    message = "No Response";
                    return result;
                }
                else
                {
                    result = Packet.IsAckPacket(Packet.ConvertTo(serialResponse));
                    if (!result)
                    {
                        message = "Unable to Start Calibration.";
                        if (Packet.ContainsStartupPacket(packet))
                        {
                            statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                        }
                        else
                        {
                            statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(serialResponse);
                        }
                        return result;
                    }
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
        /// Sends one numbered step with the row's weight, where stepNumber matches the row from 1
        /// to 8. An empty reply gives "No Response" and false, an ACK gives "Completed" and true,
        /// and anything else gives "Calibration Error" with the reason in the status bar.
        /// </summary>
        private bool SendCalibrationStep(out string message, int stepNumber, float weight)
        {
            bool result = false;
 
            string serialResponse;
            byte[] packet;
            System.Text.Encoding iso = System.Text.Encoding.GetEncoding( 1252 );

            SetupSendProgressBar(1000);
            try
            {
                // For example, row 3 with weight 50 builds BuildPerformCalibrationPacket(3, 50).
                string calCmd = iso.GetString(m_thisCalibration.BuildPerformCalibrationPacket(stepNumber, weight));
                serialResponse = m_comm.SendRawCommand(calCmd, false, true);
                packet = Packet.ConvertTo(serialResponse);

                if (serialResponse.Length == 0)
                {
                    message = "No Response";
                    return result;
                }
                else
                {
                    result = Packet.IsAckPacket(packet);
                    if (!result)
                    {
                        message = "Calibration Error";
                        if (Packet.ContainsStartupPacket(packet))
                        {
                            statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                        }
                        else
                        {
                            statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(serialResponse);
                        }
                        return result;
                    }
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
        /// Ends the calibration, then reads it back; both must succeed before m_isCalibrating is
        /// cleared and the platform marked calibrated. After a failure the calibration stays open,
        /// so Finish can be pressed again, and closing the form sends the abort.
        /// </summary>
        private bool FinalizeCalibration(out string message)
        {
            bool result = false;

            string serialResponse;
            byte[] packet;
            System.Text.Encoding iso = System.Text.Encoding.GetEncoding( 1252 );

            // End Calibration
            SetupSendProgressBar(4000);
            try
            {
                string endCmd = iso.GetString(m_thisCalibration.BuildEndingFactoryPacket());
                serialResponse = m_comm.SendRawCommand(endCmd, false, true, 4000);
                packet = Packet.ConvertTo(serialResponse);
                if (serialResponse.Length == 0)
                {
                    message = "No Response";
                    return result;
                }
                else
                {
                    result = Packet.IsAckPacket(packet);
                    if (!result)
                    {
                        message = "Unable to Commit New Calibration.";
                        if (Packet.ContainsStartupPacket(packet))
                        {
                            statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                        }
                        else
                        {
                            statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(serialResponse);
                        }
                        return result;
                    }
                }
            }
            finally
            {
                ResetProgressBar();
            }

            // now, read back the new calibration from the indicator
            SetupSendProgressBar(1000);
            try
            {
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

            m_isCalibrating = false;
            m_currentPlatform.Calibrated = true;
            message = "Completed";
            return true;
        }
        #endregion


        #region Events

        /// <summary>
        /// All eight rows share this handler, and the sender decides the step number. The row's
        /// Measure is disabled first so it cannot be pressed twice during the send. Afterwards it
        /// is re-enabled only if the step failed, allowing a retry. Each send copies the row's
        /// weight into the next row's PreviousStepWeight.
        /// </summary>
        private void factoryCalibrationControl_MeasurePress(object sender, EventArgs args)
        {
            string stepResult;
            bool result;
            FactoryCalibrationControl control = sender as FactoryCalibrationControl;
            if (control != null)
            {
                // Disable ones Apply on this row
                control.EnableMeasure = false;
                if (control == factoryCalibrationControl1)
                {
                    // Step 1 never changes Finish, so at least one later step must succeed before
                    // Finish is enabled.
                    result = SendCalibrationStep(out stepResult, 1, control.Weight);
                    control.Status = stepResult;
                    control.EnableMeasure = !result;
                    factoryCalibrationControl2.PreviousStepWeight = control.Weight;
                }
                if (control == factoryCalibrationControl2)
                {
                    result = SendCalibrationStep(out stepResult, 2, control.Weight);
                    control.Status = stepResult;
                    control.EnableMeasure = !result;
                    factoryCalibrationControl3.PreviousStepWeight = control.Weight;
                    // Finish follows the latest step: a failed step 2 to 8 disables it again until
                    // another step succeeds.
                    finishButton.Enabled = result;
                }
                if (control == factoryCalibrationControl3)
                {
                    result = SendCalibrationStep(out stepResult, 3, control.Weight);
                    control.Status = stepResult;
                    control.EnableMeasure = !result;
                    factoryCalibrationControl4.PreviousStepWeight = control.Weight;
                    finishButton.Enabled = result;
                }
                if (control == factoryCalibrationControl4)
                {
                    result = SendCalibrationStep(out stepResult, 4, control.Weight);
                    control.Status = stepResult;
                    control.EnableMeasure = !result;
                    factoryCalibrationControl5.PreviousStepWeight = control.Weight;
                    finishButton.Enabled = result;
                }
                if (control == factoryCalibrationControl5)
                {
                    result = SendCalibrationStep(out stepResult, 5, control.Weight);
                    control.Status = stepResult;
                    control.EnableMeasure = !result;
                    factoryCalibrationControl6.PreviousStepWeight = control.Weight;
                    finishButton.Enabled = result;
                }
                if (control == factoryCalibrationControl6)
                {
                    result = SendCalibrationStep(out stepResult, 6, control.Weight);
                    control.Status = stepResult;
                    control.EnableMeasure = !result;
                    factoryCalibrationControl7.PreviousStepWeight = control.Weight;
                    finishButton.Enabled = result;
                }
                if (control == factoryCalibrationControl7)
                {
                    result = SendCalibrationStep(out stepResult, 7, control.Weight);
                    control.Status = stepResult;
                    control.EnableMeasure = !result;
                    factoryCalibrationControl8.PreviousStepWeight = control.Weight;
                    finishButton.Enabled = result;
                }
                // The last row has no next row to pass its weight to.
                if (control == factoryCalibrationControl8)
                {
                    result = SendCalibrationStep(out stepResult, 8, control.Weight);
                    control.Status = stepResult;
                    control.EnableMeasure = !result;
                    finishButton.Enabled = result;
                }
            }
        }

        private void statusBar1_DrawItem(object sender, StatusBarDrawItemEventArgs sbdevent)
        {
            // Index 1 is statusBarPanel2, the only owner-drawn panel. The constructor moved
            // pbrSend into statusBar1's Controls, so the panel bounds, grown by 1 pixel on each
            // side, place it over that panel. It becomes visible on the first draw.
            if (sbdevent.Index == 1)
            {
                Rectangle rect = sbdevent.Bounds;
                rect.Inflate(1,1);

                pbrSend.Bounds = rect;
                pbrSend.Visible = true;
            }
        }

        private void platformList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection leaves the previous platform loaded. The list is disabled
            // during a calibration, so this cannot switch platforms mid-run.
            if (platformList.SelectedItems.Count > 0)
            {
                Platform platform = platformList.SelectedItems[0].Tag as Platform;

                if (platform != null)
                {
                    m_currentPlatform = platform;

                    LoadPlatform();
                }
            }

        }

        private void startButton_Click(object sender, EventArgs e)
        {
            bool cmdResult = false;
            // Nothing is sent for a platform with no assigned cells.
            if (m_currentPlatform.AssignedCellCount() == 0)
            {
                return;
            }

            ResetCalibratedFlags();

            startFeedback.Text = "Transmitting ...";
            // The wait cursor is restored in finally, so an exception during the send does not
            // leave it set.
            Cursor = Cursors.WaitCursor;

            string result;
            try
            {
                cmdResult = InitiateCalibration(out result);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            startFeedback.Text = result;

            // On success the list and Start are locked so the calibration stays on this platform,
            // and only row 1 is opened for measuring.
            if (cmdResult)
            {
                startButton.Enabled = false;
                platformList.Enabled = false;
                factoryCalibrationControl1.EnableMeasure = true;
            }
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            bool cmdResult = false;
            
            finishFeedback.Text = "Transmitting ...";
            Cursor = Cursors.WaitCursor;

            string result;
            try
            {
                // Rows are locked before the ending packet so no step can be sent during or after
                // it. On failure they stay locked and only Finish can be retried.
                DisableAllMeasureButtons();
                cmdResult = FinalizeCalibration(out result);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            finishFeedback.Text = result;

            // Success returns the form to its idle state, ready for another platform or a new run.
            if (cmdResult)
            {
                startButton.Enabled = true;
                platformList.Enabled = true;
                finishButton.Enabled = false;
            }
        }

        /// <summary>
        /// Close raises Closing, which sends an abort if a calibration is still open.
        /// </summary>
        private void exitButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The sendTimer event handler will be called every 500 milliseconds.
        /// need to get the current system time in milliseconds and determine
        /// the difference between that and our startTime. If it is not greater
        /// than the maximum value of our progress bar, the progress bar is set
        /// to the value of the elapsed milliseconds.
        /// </summary>
        private void sendTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            { 
                int currTime = timeGetTime();

                int diff = currTime - m_startTime;

                // With Maximum 1000, ticks at 500 and 1000 ms set the bar to 500 and 1000. A tick
                // at 1500 exceeds Maximum and leaves the bar unchanged.
                if (diff <= pbrSend.Maximum)
                {
                    pbrSend.Value = diff;
                }
            }
            catch
            { 
                // An exception while updating the bar stops the timer instead of reaching the
                // caller.
                sendTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Closing is never cancelled: the abort is sent and its result shown, then the form closes
        /// whatever the reply.
        /// </summary>
        private void FactoryCalibrationForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If the user has started a calibration process but not completed it, we need
            // to tell cyleDex3 to cancel it.
            if (m_isCalibrating)
            {
                statusBar1.Panels[0].Text = "Aborting Calibration...";
                System.Text.Encoding iso = System.Text.Encoding.GetEncoding( 1252 );
                string cancel = iso.GetString(Calibration.BuildAbortCalibrationPacket());
                string serialResponse = m_comm.SendRawCommand(cancel, false, true);
                byte[] packet = Packet.ConvertTo(serialResponse);

                if (serialResponse.Length == 0)
                {
                    statusBar1.Panels[0].Text = "No Response";
                }
                // These checks run in turn, so a later status text overwrites an earlier one.
                if (!Packet.IsAckPacket(packet))
                {
                    if (Packet.ContainsStartupPacket(packet))
                    {
                        statusBar1.Panels[0].Text = "cyleDex error. Reset response received.";
                    }
                    else
                    {
                        statusBar1.Panels[0].Text = PacketSupport.ExtractNAKreason(serialResponse);
                    }
                }
            }
        }
        #endregion
    }
}
