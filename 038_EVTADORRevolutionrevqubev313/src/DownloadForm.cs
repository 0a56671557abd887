/*
 * A dialog that sends the chosen sections of an indicator's configuration over a comm link, one
 * section after another, then sends a reset packet to all boards. Begin locks the checkboxes and
 * runs Download directly in the click handler. Download passes DownloadErrorHandler to each
 * section's SendToIndicator as its error callback and stops at the first section that returns
 * false. The abort flag is state shared by three members: the Abort button sets it, Download
 * checks it between sections, and OnCommCancel hands it to the comm object through its cancel
 * event. Depending on the app's error-handling setting, failed commands may be pushed onto the
 * caller's stack and counted on screen.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using RF = EVTADOR.Revolution.revqube.v313;

namespace EVTADOR.Revolution.revqube.v313
{
	public class DownloadForm : Form
    {

        private IIndicatorComm m_IndicatorComm;
        private Indicator m_Indicator;
        /// <summary>
        /// Tick count taken when Download starts; the elapsed timer subtracts it from the current
        /// count.
        /// </summary>
        private int m_startTime;
        /// <summary>
        /// Set only by the Abort button and cleared at each Begin; read between sections and by the
        /// comm cancel event.
        /// </summary>
        private bool m_abortDownload;
        private bool m_audibleTone;

        /// <summary>
        /// Supplied by the caller and may be null; DownloadErrorHandler pushes onto it only when it
        /// is not null.
        /// </summary>
        private Stack m_errorStack;

		#region Fields
		// winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
		private static int timeGetTime() => Environment.TickCount;
		
		// kernel32.dll is absent under Mono; Console.Beep sounds the tone.
		private static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }
		
		internal CheckBox cellsCheck;
		internal CheckBox platformsCheck;
		internal CheckBox systemsCheck;
		internal CheckBox coreCheck;
		private System.Windows.Forms.Timer elapsedTimer;
		private CheckBox standardConfigCheck;
		private CheckBox outputConfigCheck;
		private CheckBox analogCheck;
		private CheckBox digitalIOCheck;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal GroupBox GroupBox1;
		internal Label lblElapsed;
		internal Label lblSending;
		internal EVTADOR.Revolution.Library.GradientLabel lblCurrentCommand;
		internal Label Label3;
		internal Label Label2;
		internal Label Label1;
		internal Button btnAbort;
		internal Button btnClose;
		internal Button btnBegin;
		private CheckBox diagSetupCheck;
		private CheckBox calibrationCheck;
		private Label label4;
		private Label errorCount;
		private System.ComponentModel.IContainer components;

		#endregion
		
		#region Constructors
		
		public DownloadForm(IIndicatorComm IndicatorComm, Indicator Ind,
                            Stack ErrorStack, bool ToneOnComplete)
        {
			InitializeComponent();

            AppSettings set = AppSettings.Create();
            lblTitle.TileImage = set.TileBackgrounds;
            lblTitle.TileImageIndex = set.TileImageIndex;
            set = null;

			// Replaces the designer's placeholder text so the count starts at zero.
			errorCount.Text = "0";

			m_IndicatorComm   = IndicatorComm;
			m_Indicator       = Ind;
			m_errorStack      = ErrorStack;
            m_audibleTone     = ToneOnComplete;

			// The comm object asks this form whether to cancel a raw send; Dispose removes this
			// handler again.
			m_IndicatorComm.CancelSendRawCommand += this.OnCommCancel;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Unsubscribing drops the comm object's reference to this form, so it no longer
				// calls into a disposed form.
				m_IndicatorComm.CancelSendRawCommand -= this.OnCommCancel;
                if (components != null)
                {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.lblElapsed = new System.Windows.Forms.Label();
			this.lblSending = new System.Windows.Forms.Label();
			this.lblCurrentCommand = new EVTADOR.Revolution.Library.GradientLabel();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.btnAbort = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnBegin = new System.Windows.Forms.Button();
			this.cellsCheck = new System.Windows.Forms.CheckBox();
			this.platformsCheck = new System.Windows.Forms.CheckBox();
			this.systemsCheck = new System.Windows.Forms.CheckBox();
			this.coreCheck = new System.Windows.Forms.CheckBox();
			this.elapsedTimer = new System.Windows.Forms.Timer(this.components);
			this.standardConfigCheck = new System.Windows.Forms.CheckBox();
			this.outputConfigCheck = new System.Windows.Forms.CheckBox();
			this.analogCheck = new System.Windows.Forms.CheckBox();
			this.digitalIOCheck = new System.Windows.Forms.CheckBox();
			this.diagSetupCheck = new System.Windows.Forms.CheckBox();
			this.calibrationCheck = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.errorCount = new System.Windows.Forms.Label();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(338, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Download Configuration";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// GroupBox1
			// 
			this.GroupBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom
						| System.Windows.Forms.AnchorStyles.Left) ) );
			this.GroupBox1.Controls.Add(this.lblElapsed);
			this.GroupBox1.Controls.Add(this.lblSending);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.Label2);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.GroupBox1.Location = new System.Drawing.Point(8, 291);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(320, 76);
			this.GroupBox1.TabIndex = 8;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Status";
			// 
			// lblElapsed
			// 
			this.lblElapsed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblElapsed.Location = new System.Drawing.Point(104, 48);
			this.lblElapsed.Name = "lblElapsed";
			this.lblElapsed.Size = new System.Drawing.Size(192, 16);
			this.lblElapsed.TabIndex = 3;
			// 
			// lblSending
			// 
			this.lblSending.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSending.Location = new System.Drawing.Point(104, 24);
			this.lblSending.Name = "lblSending";
			this.lblSending.Size = new System.Drawing.Size(192, 16);
			this.lblSending.TabIndex = 1;
			// 
			// lblCurrentCommand
			// 
			this.lblCurrentCommand.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblCurrentCommand.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblCurrentCommand.ColorRight = System.Drawing.SystemColors.Control;
			this.lblCurrentCommand.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblCurrentCommand.EnableColorBorder = true;
			this.lblCurrentCommand.EnableGradient = false;
			this.lblCurrentCommand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCurrentCommand.Location = new System.Drawing.Point(16, 96);
			this.lblCurrentCommand.Name = "lblCurrentCommand";
			this.lblCurrentCommand.Size = new System.Drawing.Size(288, 24);
			this.lblCurrentCommand.TabIndex = 5;
			this.lblCurrentCommand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label3
			// 
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(16, 80);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(136, 16);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "Current Command";
			// 
			// Label2
			// 
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(16, 48);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(80, 16);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "Elapsed Time:";
			// 
			// Label1
			// 
			this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label1.Location = new System.Drawing.Point(16, 24);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(80, 16);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Sending:";
			// 
			// btnAbort
			// 
			this.btnAbort.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom
						| System.Windows.Forms.AnchorStyles.Left) ) );
			this.btnAbort.Enabled = false;
			this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAbort.Location = new System.Drawing.Point(124, 243);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(88, 32);
			this.btnAbort.TabIndex = 11;
			this.btnAbort.Text = "&Abort";
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom
						| System.Windows.Forms.AnchorStyles.Left) ) );
			this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClose.Location = new System.Drawing.Point(232, 243);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 32);
			this.btnClose.TabIndex = 12;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnBegin
			// 
			this.btnBegin.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom
						| System.Windows.Forms.AnchorStyles.Left) ) );
			this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnBegin.Location = new System.Drawing.Point(16, 243);
			this.btnBegin.Name = "btnBegin";
			this.btnBegin.Size = new System.Drawing.Size(88, 32);
			this.btnBegin.TabIndex = 10;
			this.btnBegin.Text = "&Begin";
			this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
			// 
			// cellsCheck
			// 
			this.cellsCheck.Checked = true;
			this.cellsCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cellsCheck.Enabled = false;
			this.cellsCheck.Location = new System.Drawing.Point(64, 96);
			this.cellsCheck.Name = "cellsCheck";
			this.cellsCheck.Size = new System.Drawing.Size(112, 16);
			this.cellsCheck.TabIndex = 2;
			this.cellsCheck.Text = "Ce&lls";
			// 
			// platformsCheck
			// 
			this.platformsCheck.Checked = true;
			this.platformsCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.platformsCheck.Enabled = false;
			this.platformsCheck.Location = new System.Drawing.Point(184, 80);
			this.platformsCheck.Name = "platformsCheck";
			this.platformsCheck.Size = new System.Drawing.Size(112, 16);
			this.platformsCheck.TabIndex = 3;
			this.platformsCheck.Text = "&Platforms";
			// 
			// systemsCheck
			// 
			this.systemsCheck.Checked = true;
			this.systemsCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.systemsCheck.Enabled = false;
			this.systemsCheck.Location = new System.Drawing.Point(184, 96);
			this.systemsCheck.Name = "systemsCheck";
			this.systemsCheck.Size = new System.Drawing.Size(112, 16);
			this.systemsCheck.TabIndex = 4;
			this.systemsCheck.Text = "&Systems";
			// 
			// coreCheck
			// 
			this.coreCheck.Checked = true;
			this.coreCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.coreCheck.Enabled = false;
			this.coreCheck.Location = new System.Drawing.Point(64, 80);
			this.coreCheck.Name = "coreCheck";
			this.coreCheck.Size = new System.Drawing.Size(112, 16);
			this.coreCheck.TabIndex = 1;
			this.coreCheck.Text = "&Core";
			// 
			// elapsedTimer
			// 
			this.elapsedTimer.Interval = 750;
			this.elapsedTimer.Tick += new System.EventHandler(this.elapsedTimer_Tick);
			// 
			// standardConfigCheck
			// 
			this.standardConfigCheck.Checked = true;
			this.standardConfigCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.standardConfigCheck.Location = new System.Drawing.Point(32, 56);
			this.standardConfigCheck.Name = "standardConfigCheck";
			this.standardConfigCheck.Size = new System.Drawing.Size(280, 16);
			this.standardConfigCheck.TabIndex = 0;
			this.standardConfigCheck.Text = "Standard Configuration";
			this.standardConfigCheck.CheckedChanged += new System.EventHandler(this.standardConfigCheck_CheckedChanged);
			// 
			// outputConfigCheck
			// 
			this.outputConfigCheck.Location = new System.Drawing.Point(32, 128);
			this.outputConfigCheck.Name = "outputConfigCheck";
			this.outputConfigCheck.Size = new System.Drawing.Size(280, 16);
			this.outputConfigCheck.TabIndex = 5;
			this.outputConfigCheck.Text = "Output Configuration";
			this.outputConfigCheck.CheckedChanged += new System.EventHandler(this.outputConfigCheck_CheckedChanged);
			// 
			// analogCheck
			// 
			this.analogCheck.Checked = true;
			this.analogCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.analogCheck.Location = new System.Drawing.Point(64, 152);
			this.analogCheck.Name = "analogCheck";
			this.analogCheck.Size = new System.Drawing.Size(112, 16);
			this.analogCheck.TabIndex = 6;
			this.analogCheck.Text = "Analog Output";
			// 
			// digitalIOCheck
			// 
			this.digitalIOCheck.Location = new System.Drawing.Point(184, 152);
			this.digitalIOCheck.Name = "digitalIOCheck";
			this.digitalIOCheck.Size = new System.Drawing.Size(112, 16);
			this.digitalIOCheck.TabIndex = 7;
			this.digitalIOCheck.Text = "Digital I/O";
			// 
			// diagSetupCheck
			// 
			this.diagSetupCheck.Checked = true;
			this.diagSetupCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.diagSetupCheck.Location = new System.Drawing.Point(32, 184);
			this.diagSetupCheck.Name = "diagSetupCheck";
			this.diagSetupCheck.Size = new System.Drawing.Size(280, 16);
			this.diagSetupCheck.TabIndex = 8;
			this.diagSetupCheck.Text = "Diagnostic Setup";
			// 
			// calibrationCheck
			// 
			this.calibrationCheck.Location = new System.Drawing.Point(32, 208);
			this.calibrationCheck.Name = "calibrationCheck";
			this.calibrationCheck.Size = new System.Drawing.Size(280, 16);
			this.calibrationCheck.TabIndex = 9;
			this.calibrationCheck.Text = "Calibration";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(200, 290);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "Error Count:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// errorCount
			// 
			this.errorCount.BackColor = System.Drawing.Color.Transparent;
			this.errorCount.Location = new System.Drawing.Point(272, 290);
			this.errorCount.Name = "errorCount";
			this.errorCount.Size = new System.Drawing.Size(24, 16);
			this.errorCount.TabIndex = 5;
			this.errorCount.Text = "123";
			this.errorCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DownloadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(338, 376);
			this.ControlBox = false;
			this.Controls.Add(this.label4);
			this.Controls.Add(this.errorCount);
			this.Controls.Add(this.calibrationCheck);
			this.Controls.Add(this.diagSetupCheck);
			this.Controls.Add(this.digitalIOCheck);
			this.Controls.Add(this.analogCheck);
			this.Controls.Add(this.outputConfigCheck);
			this.Controls.Add(this.standardConfigCheck);
			this.Controls.Add(this.coreCheck);
			this.Controls.Add(this.systemsCheck);
			this.Controls.Add(this.platformsCheck);
			this.Controls.Add(this.cellsCheck);
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnBegin);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Download";
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private void Download()
		{

            // All eight boxes must be tested, because the two group boxes only tick and lock their
            // members and are not checked here themselves.
            if (coreCheck.Checked == false && cellsCheck.Checked == false
                && platformsCheck.Checked == false && systemsCheck.Checked == false
                && analogCheck.Checked == false && digitalIOCheck.Checked == false
                && diagSetupCheck.Checked == false && calibrationCheck.Checked == false)
            {
                MessageBox.Show(this, "Please select a section to download.");
                return;
            }

			if (((IIndicator)m_Indicator).IsInConfigMode(m_IndicatorComm) == true)
            {
                MessageBox.Show(this, "Please place the indicator into configuration mode to continue.");
                return;
			}

            try
            {
                // Start time and timer begin before the first section, and the finally block below
                // stops the timer on every exit path.
                m_startTime = timeGetTime();
                elapsedTimer.Enabled = true;

                // Setup the error handler
                DownloadErrorHandlerCallback DownloadHandler =
                    new DownloadErrorHandlerCallback(DownloadErrorHandler);

                if (coreCheck.Checked == true)
                {
                    lblSending.Text = "Sending Core parameters";
                    lblSending.Refresh();
                    if (m_Indicator.Core.SendToIndicator(m_IndicatorComm, DownloadHandler) == false)
                    {
                        lblSending.Text = "Download Error. (Core)";
                        return;
                    }
                    // Each section returns early on failure or abort, and the finally block still
                    // runs on those returns.
                    if (m_abortDownload == true) return;
                }

                if (m_abortDownload == true) return;
                if (cellsCheck.Checked == true)
                {
                    lblSending.Text = "Sending Cell(s) parameters";
                    lblSending.Refresh();
                    if (m_Indicator.Cells.SendToIndicator(m_IndicatorComm, DownloadHandler) == false)
                    {
                        lblSending.Text = "Download Error. (Cells)";
                        return;
                    }
                    if (m_abortDownload == true) return;
                }

                if (m_abortDownload == true) return;
                if (platformsCheck.Checked == true)
                {
                    lblSending.Text = "Sending Platform(s) parameters";
                    lblSending.Refresh();
                    if (m_Indicator.Platforms.SendToIndicator(m_IndicatorComm, DownloadHandler) == false)
                    {
                        lblSending.Text = "Download Error. (Platforms)";
                        return;
                    }
                    if (m_abortDownload == true) return;
                }

                if (m_abortDownload == true) return;
                if (systemsCheck.Checked == true)
                {
                    lblSending.Text = "Sending System(s) parameters";
                    lblSending.Refresh();
                    if (m_Indicator.Systems.SendToIndicator(m_IndicatorComm, DownloadHandler) == false)
                    {
                        lblSending.Text = "Download Error. (Systems)";
                        return;
                    }
                    if (m_abortDownload == true) return;
                }

                if (m_abortDownload == true) return;
                if (analogCheck.Checked == true)
                {
                    lblSending.Text = "Sending Analog Output parameters";
                    lblSending.Refresh();
                    if (m_Indicator.AnalogOutputs.SendToIndicator(m_IndicatorComm, DownloadHandler) == false)
                    {
                        lblSending.Text = "Download Error. (Analog Output)";
                        return;
                    }
                    if (m_abortDownload == true) return;
                }

                if (m_abortDownload == true) return;
                if (digitalIOCheck.Checked == true)
                {
                    lblSending.Text = "Sending Digital I/O parameters";
                    lblSending.Refresh();
                    if (m_Indicator.DigitalIOs.SendToIndicator(m_IndicatorComm, DownloadHandler) == false)
                    {
                        lblSending.Text = "Download Error. (Digital I/O)";
                        return;
                    }
                    if (m_abortDownload == true) return;
                }

                if (m_abortDownload == true) return;
                if (diagSetupCheck.Checked == true)
                {
                    lblSending.Text = "Sending Diagnostic Setup parameters";
                    lblSending.Refresh();
                    if (m_Indicator.Algorithm.SendToIndicator(m_IndicatorComm, DownloadHandler) == false)
                    {
                        lblSending.Text = "Download Error. (Diagnostic Setup)";
                        return;
                    }
                    if (m_abortDownload == true) return;
                }

                if (m_abortDownload == true) return;
                if (calibrationCheck.Checked == true)
                {
                    lblSending.Text = "Sending Calibration";
                    lblSending.Refresh();
                    if (m_Indicator.Calibrations.SendToIndicator(m_IndicatorComm, DownloadHandler) == false)
                    {
                        lblSending.Text = "Download Error. (Calibration)";
                        return;
                    }
                    if (m_abortDownload == true) return;
                }

                if (m_abortDownload == true) return;
                // The reset runs only after every chosen section has succeeded without an abort.
                lblSending.Text = "Sending cyleDex Reset";
                lblSending.Refresh();
                byte[] resetPacket = Core.BuildResetPacket(RF.CoreBoardResetSelector.AllBoards);
                // SendRawCommand takes a string, so the packet bytes are decoded with code page
                // 1252 before sending.
                string readStr = System.Text.Encoding.GetEncoding(1252).GetString(resetPacket);
                // The converted reply is not kept; the status text moves to complete unless an
                // exception is thrown.
                Packet.ConvertTo(m_IndicatorComm.SendRawCommand(readStr, false, true, 4000));

                lblSending.Text = "Download Complete";

                return;
            }
            catch (Exception ex)
            {
                // Any exception from a section or the reset ends the download here, and the
                // details go only to the trace output.
                MessageBox.Show("A critical error occurred while downloading the configuration data.",
                                "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // log error
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return;
            }
            finally
            {
                elapsedTimer.Enabled = false;
                if (m_audibleTone == true)
                {
                    // sound a beep at 700 Hz for 800 milliseconds
                    Beep(700, 800);
                }
                // Runs after the beep, so "User Aborted" replaces whatever status a section or the
                // reset left behind.
                if (m_abortDownload == true)
                {
                    lblSending.Text = "User Aborted";
                }
			}
		}
		
		private void btnBegin_Click(object sender, EventArgs e)
		{
            // The setting is read once per click and decides whether the error count label is
            // active for this run.
            AppSettings configSet = AppSettings.Create();
            btnBegin.Enabled = false;
            btnAbort.Enabled = true;
            btnClose.Enabled = false;


            standardConfigCheck.Enabled = false;
            coreCheck.Enabled = false;
            cellsCheck.Enabled = false;
            platformsCheck.Enabled = false;
            systemsCheck.Enabled = false;
            outputConfigCheck.Enabled = false;
            analogCheck.Enabled = false;
            digitalIOCheck.Enabled = false;
            diagSetupCheck.Enabled = false;
            calibrationCheck.Enabled = false;

            m_abortDownload = false;

            if (configSet.DownloadErrHandling == DownloadErrorHandling.IgnoreAll)
            {
                label4.Enabled = false;
                errorCount.Enabled = false;
            }
            else
            {
                label4.Enabled = true;
                errorCount.Enabled = true;
            }

            // Download runs synchronously in this handler, so the controls stay locked until it
            // returns or throws.
            try
            {
                Download();
            }
            finally
            {
                btnBegin.Enabled = true;
                btnAbort.Enabled = false; ;
                btnClose.Enabled = true;

                standardConfigCheck.Enabled = true;
                // Member boxes are enabled again only when their group box is clear, the same rule
                // the CheckedChanged handlers apply.
                coreCheck.Enabled = !standardConfigCheck.Checked;
                cellsCheck.Enabled = !standardConfigCheck.Checked;
                platformsCheck.Enabled = !standardConfigCheck.Checked;
                systemsCheck.Enabled = !standardConfigCheck.Checked;
                outputConfigCheck.Enabled = true;
                analogCheck.Enabled = !outputConfigCheck.Checked;
                digitalIOCheck.Enabled = !outputConfigCheck.Checked;
                diagSetupCheck.Enabled = true;
                calibrationCheck.Enabled = true;

            }
		}
		
		private void btnAbort_Click(object sender, EventArgs e)
		{
			btnBegin.Enabled = true;
			btnAbort.Enabled = false;;
			btnClose.Enabled = true;
			// Download does not stop at once; it sees the flag at its next check between sections,
			// and OnCommCancel hands it to the comm object.
			m_abortDownload = true;
		}
		
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		private void OnCommCancel(object sender, CancelRawSendCommandEventArgs e)
		{
			// Returns the abort flag as the cancel answer, so a send is cancelled only after Abort
			// has been pressed.
			e.Cancel = m_abortDownload;
		}
		
		private void elapsedTimer_Tick(object sender, System.EventArgs e)
		{
			// Difference of two millisecond tick counts, for example 75000 after one minute and
			// fifteen seconds.
			Double ms = Convert.ToDouble(timeGetTime() - m_startTime);

            // Turns the milliseconds into a DateTime whose time of day is the elapsed span, so
            // that a time format string can be used.
            DateTime elapsedTime = new DateTime(TimeSpan.FromMilliseconds(ms).Ticks);
            
            // Shows minutes and seconds only, so 75000 ms appears as "01:15".
            lblElapsed.Text = string.Format("{0:mm:ss}", elapsedTime);
            
            lblElapsed.Refresh();
		}
		
		private void standardConfigCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (standardConfigCheck.Checked)
			{
				// Ticking the group ticks all four core sections and locks them, so they cannot be
				// cleared one by one.
				coreCheck.Checked = true;
				cellsCheck.Checked = true;
				platformsCheck.Checked = true;
				systemsCheck.Checked = true;
				coreCheck.Enabled = false;
				cellsCheck.Enabled = false;
				platformsCheck.Enabled = false;
				systemsCheck.Enabled = false;
			}
			else
			{
				coreCheck.Enabled = true;
                cellsCheck.Enabled = true;
                platformsCheck.Enabled = true;
                systemsCheck.Enabled = true;
			}
		}
		
		private void outputConfigCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (outputConfigCheck.Checked)
			{
				// Ticking the group ticks both output sections and locks them; clearing the group
				// unlocks them but leaves them ticked.
				analogCheck.Checked = true;
				digitalIOCheck.Checked = true;
				analogCheck.Enabled = false;
				digitalIOCheck.Enabled = false;
			}
			else
			{
				analogCheck.Enabled = true;
				digitalIOCheck.Enabled = true;
			}
		}

        public bool DownloadErrorHandler(string Command)
        {
            // Stays true only under AbortOnError, or under Ask when no error stack was given.
            bool result = true;
            AppSettings configSet = AppSettings.Create();
            // Under Ask each failed command is pushed onto the caller's stack and the label shows
            // the stack size, so three failures show "3".
            if (configSet.DownloadErrHandling == DownloadErrorHandling.Ask && m_errorStack != null)
            {
                m_errorStack.Push(Command);
                errorCount.Text = m_errorStack.Count.ToString();
                result = false;
            }
            else if (configSet.DownloadErrHandling == DownloadErrorHandling.IgnoreAll)
            {
                // IgnoreAll returns false without recording the command or changing the count.
                result = false;
            }
            else if (configSet.DownloadErrHandling == DownloadErrorHandling.AbortOnError)
            {
                // AbortOnError leaves the result true and shows a count of 1, and Refresh repaints
                // the label while the download is still running.
                errorCount.Text = "1";
                errorCount.Refresh();
            }
            // Unknown settings fall through all three branches and return true with nothing
            // recorded.
            return result;
        }
	}
}
