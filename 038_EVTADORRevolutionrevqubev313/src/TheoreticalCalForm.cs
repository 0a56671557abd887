/*
 * Runs a theoretical calibration for one Qube system chosen from the indicator's valid systems.
 * The constructor fills the list and loads the first system. Each selection change reloads
 * m_currSystem and sets the Calibrate button from the connection state. On Calibrate, the form
 * checks the cells' factory sensitivities, sends a packet built for m_currSystem over m_comm, and
 * reads the reply as empty, ACK or NAK. A progress bar placed over the second status bar panel
 * gets a span of 1000 measured from m_startTime and is reset when the send ends.
 */
namespace EVTADOR.Revolution.revqube.v313 {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using EVTADOR.Revolution.Library;
    using EVTADOR.Revolution.Interfaces;

    public class TheoreticalCalForm : Form
    {
        #region Private fields
        private Indicator           m_indicator;
        private IIndicatorComm      m_comm;

        /// <summary>
        /// Tick count taken when a send starts; the elapsed-time update subtracts it from the
        /// current count to fill pbrSend.
        /// </summary>
        private int                 m_startTime;
        /// <summary>
        /// The system the Calibrate button acts on; LoadQubeSystem sets it, so it stays null when
        /// the list has no entries.
        /// </summary>
        private QubeSystem          m_currSystem;
        private const float         CELL_DEFAULT_FACTORY_SENSITIVITY = 3.0f;
        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Button btnCalibrate;
        private Button btnExit;
        private StatusBar statusBar1;
        private GradientLabel lblStatus;
        private StatusBarPanel statusBarPanel1;
        private StatusBarPanel statusBarPanel2;
        internal System.Windows.Forms.ProgressBar pbrSend;
        private ListView lvwSystem;
        private System.Windows.Forms.Timer sendTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Milliseconds since system start; the int difference of two readings stays correct across
        /// a wrap in unchecked arithmetic.
        /// </summary>
        // winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
        private static int timeGetTime() => Environment.TickCount;

        #endregion

        #region Constructors and destructors

        public TheoreticalCalForm(Indicator indicator, IIndicatorComm comm) : base()
        {
            this.InitializeComponent();
            // A control has one parent, so this moves pbrSend from the form, where
            // InitializeComponent placed it, to the status bar; the bounds set in
            // statusBar1_DrawItem are then in status bar coordinates.
            this.statusBar1.Controls.Add(this.pbrSend);

            m_indicator = indicator;
            m_comm = comm;

            this.InitializeControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component initialization

        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new EVTADOR.Revolution.Library.GradientLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.pbrSend = new System.Windows.Forms.ProgressBar();
            this.lvwSystem = new System.Windows.Forms.ListView();
            this.sendTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(22, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Status:";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblStatus.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblStatus.ColorRight = System.Drawing.SystemColors.Control;
            this.lblStatus.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblStatus.EnableColorBorder = true;
            this.lblStatus.EnableGradient = true;
            this.lblStatus.Location = new System.Drawing.Point(22, 30);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(274, 18);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(22, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "System to Calibrate:";
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Enabled = false;
            this.btnCalibrate.Location = new System.Drawing.Point(22, 214);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(72, 23);
            this.btnCalibrate.TabIndex = 12;
            this.btnCalibrate.Text = "Calibrate";
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(218, 214);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(76, 23);
            this.btnExit.TabIndex = 13;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 258);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(318, 22);
            this.statusBar1.SizingGrip = false;
            this.statusBar1.TabIndex = 14;
            this.statusBar1.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBar1_DrawItem);
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel1.Width = 168;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.statusBarPanel2.Width = 150;
            // 
            // pbrSend
            // 
            this.pbrSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbrSend.Location = new System.Drawing.Point(186, 68);
            this.pbrSend.Name = "pbrSend";
            this.pbrSend.Size = new System.Drawing.Size(48, 8);
            this.pbrSend.Step = 1;
            this.pbrSend.TabIndex = 16;
            this.pbrSend.Visible = false;
            // 
            // lvwSystem
            // 
            this.lvwSystem.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwSystem.HideSelection = false;
            this.lvwSystem.Location = new System.Drawing.Point(22, 94);
            this.lvwSystem.MultiSelect = false;
            this.lvwSystem.Name = "lvwSystem";
            this.lvwSystem.Size = new System.Drawing.Size(272, 90);
            this.lvwSystem.TabIndex = 17;
            this.lvwSystem.View = System.Windows.Forms.View.List;
            this.lvwSystem.SelectedIndexChanged += new System.EventHandler(this.lvwSystem_SelectedIndexChanged);
            // 
            // sendTimer
            // 
            this.sendTimer.Interval = 500;
            // 
            // TheoreticalCalForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(318, 280);
            this.ControlBox = false;
            this.Controls.Add(this.lvwSystem);
            this.Controls.Add(this.pbrSend);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "TheoreticalCalForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Theoretical Calibration";
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        
        #region initialization

        private void InitializeControls()
        {
            this.LoadSystemList();

            if (this.lvwSystem.Items.Count > 0)
            {
                // Loads the first listed system and marks it selected, so the form opens with a
                // current system and a button state that matches the connection.
                LoadQubeSystem(((QubeSystem)lvwSystem.Items[0].Tag).SystemNumber);
                lvwSystem.Items[0].Selected = true;
            }
            else
            {
                this.lblStatus.Text = "No systems configured - cannot calibrate";
            }
        }

        private void LoadSystemList()
        {
            this.lvwSystem.Clear();

            // Only systems with IsValid true are listed, and each item carries its QubeSystem in
            // Tag for the selection handler.
            foreach (QubeSystem sys in m_indicator.Systems)
            {
                if (sys.IsValid)
                {
                    ListViewItem lv = new ListViewItem(sys.Name);
                    lv.Tag = sys;
                    this.lvwSystem.Items.Add(lv);
                    // Clears the flag on every listed system, so "Previously Calibrated" reports
                    // only calibrations done since this form was opened.
                    sys.Calibrated = false;
                }
            }
        }
        
        private void LoadQubeSystem(int sysNumber)
        {
            // Load the  QubeSystem
            m_currSystem = m_indicator.Systems[sysNumber];

            // Calibrate is enabled only with a live connection; the status text then tells whether
            // this system was calibrated in this session.
            if (m_comm == null || m_comm.IsConnected == false)
            {
                this.lblStatus.Text = "No Connection";
                btnCalibrate.Enabled = false;
            }
            else
            {
                btnCalibrate.Enabled = true;
                if (m_currSystem.Calibrated == true)
                {
                    this.lblStatus.Text = "Previously Calibrated";
                }
                else
                {
                    this.lblStatus.Text = "Ready";
                }
            }
        }
        #endregion

        #region Utilities

        private void SetupSendProgressBar(int sendDelayTime)
        {
            this.pbrSend.Minimum = 0;
            // The bar runs from 0 to the given span, read as milliseconds against timeGetTime;
            // 1000 gives a one-second bar.
            this.pbrSend.Maximum = sendDelayTime;
            // The start time is recorded before the timer is enabled, so the first elapsed value
            // is measured from this call.
            this.m_startTime = timeGetTime();
            this.sendTimer.Enabled = true;
        }

        private void ResetProgressBar()
        {
            this.pbrSend.Value = 0;
        }

        #region Safety checks

        private bool CheckFactorySensitivities()
        {
            // Ask if they have entered their own Factory sensitivities (someone should as they would be wrong!)
            bool ok = false;
            Platform[] platforms = m_currSystem.Platforms;
            // Walks the platforms until the array ends or the first null entry; platforms after a
            // null are not checked.
            for (int pix = 0; pix < platforms.GetLength(0) && platforms[pix] != null; pix++)
            {
                Platform plt = platforms[pix];

                int cellCount = plt.AssignedCellCount();
                for (int i = 0; i < cellCount; i++)
                {
                    // They have changed the value from the Qube default ( System.Configuration::CELL_DEFAULT_FACTORY_SENSITIVITY
                    if (plt.GetLoadCell(i).FactorySensitivity != CELL_DEFAULT_FACTORY_SENSITIVITY) 
                    {
                        ok = true;
                        break;
                    }
                }
            }
            
            if (ok == false)
            {
                // When every checked cell still has the default, the user decides: Yes continues
                // with the defaults, and No returns false so the caller aborts.
                if (DialogResult.Yes == MessageBox.Show(
                        "The default factory sensitivities for the cells assigned to this platform have not been changed.\r\n" +
                        "These values are used in this calibration method. Do you wish to continue with the defalt values?",
                        "Use Defaults?",MessageBoxButtons.YesNo ) )
                {
                    ok = true;
                }
            }
            return ok;
        }
        #endregion

        #endregion
        
        #region Event handlers

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            if (this.CheckFactorySensitivities() == true)
            {
                this.lblStatus.Text = "Performing Calibration";
                // Code page 1252 turns the packet bytes into the string that SendRawCommand takes.
                System.Text.Encoding iso_8859_1 = System.Text.Encoding.GetEncoding(1252);

                SetupSendProgressBar(1000);
                this.Cursor = Cursors.WaitCursor;

                try
                {
                    // If building or sending the packet throws, the finally block still resets the
                    // bar and the cursor before the exception reaches the caller.
                    string      packet      = iso_8859_1.GetString(Calibration.BuildTheorecticalPacket(m_currSystem.SystemNumber));
                    string s = this.m_comm.SendRawCommand(packet,false,true);
                    // An empty reply means nothing came back. A reply Packet reads as an ACK marks
                    // the system calibrated, and any other reply has its NAK reason shown.
                    if (s.Length == 0)
                    {
                        this.lblStatus.Text = "No Response";
                    }
                    else if (Packet.IsAckPacket(Packet.ConvertTo(s)))
                    {
                        this.lblStatus.Text = "Calibration Completed";
                        m_currSystem.Calibrated = true;
                    }
                    else
                    {
                        this.lblStatus.Text = PacketSupport.ExtractNAKreason(s);
                    }
                }
                finally
                {
                    this.ResetProgressBar();
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                this.lblStatus.Text = "Calibration Aborted";
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lvwSystem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvwSystem.SelectedItems.Count > 0)
            {
                QubeSystem system  = lvwSystem.SelectedItems[0].Tag as QubeSystem;
                if (system != null)
                {
                    this.LoadQubeSystem(system.SystemNumber);
                }
            }
        }

        private void statusBar1_DrawItem(Object sender, StatusBarDrawItemEventArgs sbdevent)
        {
            Rectangle r;
            // The following code refers to the ProgressBar control named 
            // pbrSend instantiated in the code above. The ProgressBar
            // ctrl is used to indicate time remaining on the request
            // to the instrument.
            if (sbdevent.Index == 1)
            {
                r = sbdevent.Bounds;
                // Grows the panel rectangle by one pixel on each side so the bar covers the
                // border; index 1 is the owner-drawn statusBarPanel2.
                r.Inflate(1, 1); // Fill Border !
                this.pbrSend.Bounds = r;
                this.pbrSend.Visible = true;
            }
        }

        private void sendTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            int         elapsed;

            try
            {
                // Unchecked int subtraction keeps the difference correct across a tick count wrap.
                // Example: with Maximum 1000 and start 5000, now 5600 gives 600 and sets the bar,
                // and now 6200 gives 1200 and leaves the bar as is.
                elapsed = timeGetTime() - this.m_startTime;
                if (elapsed <= this.pbrSend.Maximum)
                {
                    this.pbrSend.Value = elapsed;
                }
            }
            catch
            {
                // Any failure, such as a negative elapsed value outside the bar range, stops the
                // timer so it does not fail again on every tick.
                this.sendTimer.Enabled = false;
            }
        }
        #endregion
    }
}
