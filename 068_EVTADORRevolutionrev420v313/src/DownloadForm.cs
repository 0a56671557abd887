// From 018_EVTADORRevolutionrev710/src/DownloadForm.cs, namespace renamed; without the Macros and Prompts sections this model has not, and its config-mode check through IIndicator.
using System;
using System.Drawing;
using System.Windows;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev420.v313
{
	/// <summary>
	/// Dialog that sends the chosen configuration sections to the indicator through the shared comm
	/// object and shows the current command, elapsed time and error count, all driven by the comm
	/// object's events.
	/// </summary>
	public class DownloadForm : System.Windows.Forms.Form
	{
        #region [ MEMBER VARIABLES ]

		/// <summary>
		/// timeGetTime returns milliseconds as an int and is used only for the elapsed time
		/// display.
		/// </summary>
		// winmm.dll and kernel32.dll are absent under Mono; Environment.TickCount counts the same
		// milliseconds and Console.Beep sounds the tone.
		private static int timeGetTime() => Environment.TickCount;
		/// <summary>
		/// Always returns true; callers ignore the result, and the tone plays only when the form
		/// was built with ToneOnComplete set.
		/// </summary>
		private static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }

        /// <summary>
        /// Supplied by the caller; the constructor subscribes to its Retry, Sending and
        /// CancelSendCommand events and Dispose removes the same handlers.
        /// </summary>
        private IIndicatorComm m_IndicatorComm;
        private Indicator m_Indicator;

        /// <summary>
        /// Tick count taken when Download starts; OnCommSending subtracts it from the current count
        /// to get the elapsed time.
        /// </summary>
        private int m_startTime;
        /// <summary>
        /// Cleared by btnBegin_Click and set by btnAbort_Click; Download checks it between sections
        /// and OnCommCancel passes it to the comm layer as the cancel request.
        /// </summary>
        private Boolean m_abortDownload;
        private Boolean m_audibleTone;
        /// <summary>
        /// Shared with the caller and may be null; each Begin clears it, and DownloadErrorHandler
        /// pushes failed commands onto it only in StackErrCmd mode.
        /// </summary>
        private Stack m_errorStack;

        #endregion

        #region [ CONTROLS ]

        internal System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.Button btnAbort;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal EVTADOR.Revolution.Library.GradientLabel lblCurrentCommand;
		internal System.Windows.Forms.Label lblElapsed;
		internal System.Windows.Forms.Label lblSending;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.CheckBox chkTicketFormats;
		internal System.Windows.Forms.Button btnBegin;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.CheckBox chkCalibration;
		internal System.Windows.Forms.CheckBox chkStandard;
		private System.Windows.Forms.CheckBox chkSetpoints;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblErrorCount;
		private System.ComponentModel.Container components = null;

        #endregion

        #region [ CONSTRUCTOR ]

        /// <summary>
        /// ErrorStack may be null, which turns off command stacking; Ind must already have its
        /// ScalesChild.Calibration, because the calibration checkbox state is read here.
        /// </summary>
        public DownloadForm(IIndicatorComm IndicatorComm, Indicator Ind, Stack ErrorStack, Boolean ToneOnComplete)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            AppSettings Settings = AppSettings.Create();
            
			lblTitle.TileImage = Settings.TileBackgrounds;
			lblTitle.TileImageIndex = Settings.TileImageIndex;

			Settings = null;

			m_IndicatorComm = IndicatorComm;
			m_Indicator = Ind;
            m_errorStack = ErrorStack;
            m_audibleTone = ToneOnComplete;

			// These handlers stay attached for the form's whole life, so the labels update
			// whichever code is using the comm object.
			m_IndicatorComm.Retry += new RetryEventHandler(OnCommRetry);
            m_IndicatorComm.Sending += new SendingEventHandler(OnCommSending);
            m_IndicatorComm.CancelSendCommand += new CancelSendCommandEventHandler(OnCommCancel);

            // Calibration can be chosen only when the calibration data is not new; btnBegin_Click
            // applies the same rule when it re-enables the checkboxes.
            chkCalibration.Enabled = !m_Indicator.ScalesChild.Calibration.IsNew;
        }

        #endregion

        #region [ DESTRUCTOR ]

        protected override void Dispose( bool disposing )
        {
			if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

			// Removing a newly built delegate works because delegates compare equal when they have
			// the same target and method.
			m_IndicatorComm.Retry -= new RetryEventHandler(OnCommRetry);
			m_IndicatorComm.Sending -= new SendingEventHandler(OnCommSending);
            m_IndicatorComm.CancelSendCommand -= new CancelSendCommandEventHandler(OnCommCancel);
        }

        #endregion

        #region [ INITIALIZE / RESIZE ]

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCurrentCommand = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblElapsed = new System.Windows.Forms.Label();
            this.lblSending = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.chkTicketFormats = new System.Windows.Forms.CheckBox();
            this.btnBegin = new System.Windows.Forms.Button();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.chkCalibration = new System.Windows.Forms.CheckBox();
            this.chkStandard = new System.Windows.Forms.CheckBox();
            this.chkSetpoints = new System.Windows.Forms.CheckBox();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(232, 219);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 32);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAbort.Enabled = false;
            this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAbort.Location = new System.Drawing.Point(124, 219);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(88, 32);
            this.btnAbort.TabIndex = 28;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.GroupBox1.Controls.Add(this.lblErrorCount);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lblCurrentCommand);
            this.GroupBox1.Controls.Add(this.lblElapsed);
            this.GroupBox1.Controls.Add(this.lblSending);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.GroupBox1.Location = new System.Drawing.Point(8, 260);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(320, 136);
            this.GroupBox1.TabIndex = 26;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Status";
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.Location = new System.Drawing.Point(248, 0);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(32, 16);
            this.lblErrorCount.TabIndex = 8;
            this.lblErrorCount.Text = "0";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(176, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Error Count:";
            // 
            // lblCurrentCommand
            // 
            this.lblCurrentCommand.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblCurrentCommand.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblCurrentCommand.ColorRight = System.Drawing.SystemColors.Control;
            this.lblCurrentCommand.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblCurrentCommand.EnableColorBorder = true;
            this.lblCurrentCommand.EnableGradient = true;
            this.lblCurrentCommand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCurrentCommand.Location = new System.Drawing.Point(16, 96);
            this.lblCurrentCommand.Name = "lblCurrentCommand";
            this.lblCurrentCommand.Size = new System.Drawing.Size(288, 24);
            this.lblCurrentCommand.TabIndex = 6;
            this.lblCurrentCommand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // chkTicketFormats
            // 
            this.chkTicketFormats.Checked = true;
            this.chkTicketFormats.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTicketFormats.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkTicketFormats.Location = new System.Drawing.Point(48, 110);
            this.chkTicketFormats.Name = "chkTicketFormats";
            this.chkTicketFormats.Size = new System.Drawing.Size(240, 16);
            this.chkTicketFormats.TabIndex = 32;
            this.chkTicketFormats.Text = "&Ticket Formats";
            // 
            // btnBegin
            // 
            this.btnBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBegin.Location = new System.Drawing.Point(16, 219);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(88, 32);
            this.btnBegin.TabIndex = 27;
            this.btnBegin.Text = "&Begin";
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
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
            this.lblTitle.Size = new System.Drawing.Size(336, 40);
            this.lblTitle.TabIndex = 34;
            this.lblTitle.Text = "Download Configuration";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.TileImage = false;
            this.lblTitle.TileImageIndex = 0;
            // 
            // chkCalibration
            // 
            this.chkCalibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCalibration.Location = new System.Drawing.Point(64, 85);
            this.chkCalibration.Name = "chkCalibration";
            this.chkCalibration.Size = new System.Drawing.Size(240, 16);
            this.chkCalibration.TabIndex = 31;
            this.chkCalibration.Text = "&Calibration Data";
            // 
            // chkStandard
            // 
            this.chkStandard.Checked = true;
            this.chkStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkStandard.Location = new System.Drawing.Point(48, 60);
            this.chkStandard.Name = "chkStandard";
            this.chkStandard.Size = new System.Drawing.Size(240, 16);
            this.chkStandard.TabIndex = 30;
            this.chkStandard.Text = "&Standard Configuration";
            // 
            // chkSetpoints
            // 
            this.chkSetpoints.Checked = true;
            this.chkSetpoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSetpoints.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSetpoints.Location = new System.Drawing.Point(48, 135);
            this.chkSetpoints.Name = "chkSetpoints";
            this.chkSetpoints.Size = new System.Drawing.Size(240, 16);
            this.chkSetpoints.TabIndex = 35;
            this.chkSetpoints.Text = "Setpoints";
            // 
            // DownloadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(336, 400);
            this.ControlBox = false;
            this.Controls.Add(this.chkSetpoints);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.chkTicketFormats);
            this.Controls.Add(this.btnBegin);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.chkCalibration);
            this.Controls.Add(this.chkStandard);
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

        #endregion

        #region [ DOWNLOAD ROUTINES ]

        /// <summary>
        /// Runs on the UI thread, so each label is refreshed by hand before its section is sent.
        /// The abort flag is checked after every send, and a failed send shows which section failed
        /// and stops the download.
        /// </summary>
        private void Download() {
			// With nothing checked there is nothing to send; this return and the one below come
			// before the try block, so neither sounds the tone.
			if (!chkStandard.Checked && !chkCalibration.Checked && !chkTicketFormats.Checked &&!chkSetpoints.Checked) {
				MessageBox.Show(this, "Please select a section to download.");
				return;
			}

            if (((IIndicator)m_Indicator).IsInConfigMode(m_IndicatorComm)) {
                MessageBox.Show(this, "Please place the indicator into configuration mode to continue.");
                return;
            }

			try {
                // Taken before the first send, so the first Sending event shows an elapsed time
                // near 00:00.
                m_startTime = timeGetTime();

				// One callback serves every section, so the settings-driven retry or ignore rule
				// is the same for all of them.
				DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(this.DownloadErrorHandler);

				#region Standard Data

				// Standard sends the scale, program, comm port, digital I/O and analog output data
				// in that order.
				if (chkStandard.Checked) {
					lblSending.Text = "Sending Scale parameters";
                    lblSending.Refresh();
					if (!m_Indicator.ScalesChild.SendToIndicator(m_IndicatorComm, callback)) {
						lblSending.Text = "Download Error. (Scale data)";
						return;
					}

					if (m_abortDownload) {
						return;
					}

					lblSending.Text = "Sending Program parameters";
                    lblSending.Refresh();
					if (!m_Indicator.GeneralChild.SendToIndicator(m_IndicatorComm, callback)) {
						lblSending.Text = "Download Error. (Program data)";
						return;
					}

					if (m_abortDownload) {
						return;
					}

					lblSending.Text = "Sending Comm Port parameters";
                    lblSending.Refresh();
					if (!m_Indicator.CommChild.SendToIndicator(m_IndicatorComm, callback)) {
						lblSending.Text = "Download Error. (Comm Port data)";
						return;
					}

					if (m_abortDownload) {
						return;
					}

					lblSending.Text = "Sending Digital I/O parameters";
                    lblSending.Refresh();
					if (!m_Indicator.DigIOChild.SendToIndicator(m_IndicatorComm, callback)) {
						lblSending.Text = "Download Error. (Digital I/O data)";
						return;
					}

					if (m_abortDownload) {
						return;
					}

					lblSending.Text = "Sending Analog Output parameters";
                    lblSending.Refresh();
					if (!m_Indicator.AnalogChild.SendToIndicator(m_IndicatorComm, callback)) {
						lblSending.Text = "Download Error. (Analog data)";
						return;
					}

					if (m_abortDownload) {
						return;
					}

				}

				#endregion

                // Checked again after the standard block so an abort still stops the download when
                // that block was skipped.
                if (m_abortDownload) {
                    return;
                }

				#region Ticket Data

				// Ticket formats go after the standard block and before setpoints.
				if (chkTicketFormats.Checked) {
					lblSending.Text = "Sending Ticket Formats";
                    lblSending.Refresh();
					if (!m_Indicator.TicketChild.SendToIndicator(m_IndicatorComm, callback)) {
						lblSending.Text = "Download Error. (Ticket Formats)";
						return;
					}
				}

				#endregion

				if (m_abortDownload) {
					return;
				}

                #region Setpoint Data

                if (chkSetpoints.Checked) {
                    lblSending.Text = "Sending Setpoints";
                    lblSending.Refresh();
                    if (!m_Indicator.Setpoints.SendToIndicator(m_IndicatorComm, callback)) {
                        lblSending.Text = "Download Error. (Setpoints)";
                        return;
                    }
                }

                #endregion

                if (m_abortDownload) {
                    return;
                }
                
                #region Calibration Data

				// Calibration is sent last, after every other checked section has gone.
				if (chkCalibration.Checked) {
					lblSending.Text = "Sending Calibration data";
                    lblSending.Refresh();
					if (!m_Indicator.ScalesChild.Calibration.SendCalibrationToIndicator(m_IndicatorComm, callback)) {
						lblSending.Text = "Download Error. (Calibration data)";
						return;
					}
				}

				#endregion

				if (m_abortDownload) {
					return;
				}

				lblSending.Text = "Download Complete";

				return;
			}
			catch (Exception err) {
				// Shown without an owner window; the full exception goes to Trace only.
				MessageBox.Show("A critical error occurred while downloading the configuration data.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Trace.WriteLine(err.ToString());
				return;
			}
			finally {
                // Check if its enabled
                if ( m_audibleTone ) {
                    // Also sounds after a failed section, an abort or an exception, because every
                    // return inside the try passes through here.
                    Beep(700, 800);	
                }

                // Overwrites the last status text, even a section error, whenever an abort was
                // requested.
                if (m_abortDownload) {
					lblSending.Text = "User Aborted";
				}
			}
		}

        #endregion
        
        #region [ EVENT HANDLERS ]

        /// <summary>
        /// Locks the buttons and checkboxes while Download runs and unlocks them in the finally
        /// block, even if Download throws.
        /// </summary>
        private void btnBegin_Click(object sender, System.EventArgs e)
		{
            AppSettings Settings = AppSettings.Create();          

			btnBegin.Enabled = false;
			btnAbort.Enabled = true;
			btnClose.Enabled = false;

			chkStandard.Enabled = false;
			chkCalibration.Enabled = false;
			chkTicketFormats.Enabled = false;
            chkSetpoints.Enabled = false;

			// Reset here so an abort from an earlier run does not stop the new download straight
			// away.
			m_abortDownload = false;

            // In SilentlyIgnore mode the error count labels are greyed out, because
            // DownloadErrorHandler never updates them in that mode.
            if ( Settings.DownloadErrHandling == DownloadErrorHandling.SilentlyIgnore ) {
                label4.Enabled = false;
                lblErrorCount.Enabled = false;
            }
            else {
                label4.Enabled = true;
                lblErrorCount.Enabled = true;
            }

            // Clearing here means the stack holds only the failed commands of the latest run.
            if ( m_errorStack != null ) {
                m_errorStack.Clear();
            }

			try {
				Download();
			}
			finally {
				btnBegin.Enabled = true;
				btnAbort.Enabled = false;
				btnClose.Enabled = true;

				chkStandard.Enabled = true;
				// Same rule as in the constructor: calibration stays locked while its data is new.
				chkCalibration.Enabled = !m_Indicator.ScalesChild.Calibration.IsNew;
				chkTicketFormats.Enabled = true;
                chkSetpoints.Enabled = true;
            }			
		}

		/// <summary>
		/// Only raises the flag; the running download stops at its next check or when the comm
		/// layer honours OnCommCancel. The buttons stay disabled until btnBegin_Click's finally
		/// block restores them.
		/// </summary>
		private void btnAbort_Click(object sender, System.EventArgs e) {
			btnBegin.Enabled = false;
			btnAbort.Enabled = false;
			btnClose.Enabled = false;

			m_abortDownload = true;
		}

		private void btnClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void OnCommRetry(object sender, RetryEventArgs e) {
			// For example, command "W1" on its second retry shows as "W1  (Retry: 2)".
			lblCurrentCommand.Text = e.Command + "  (Retry: " + Convert.ToString(e.RetryCount) + ")";
			lblCurrentCommand.Refresh();
		}

		private void OnCommSending(object sender, SendingEventArgs e) {
			string vr="\r";
			// Carriage returns are removed so a command ending in "\r" fits on the single-line
			// label.
			lblCurrentCommand.Text = e.Command.Replace(vr, "");
			lblCurrentCommand.Refresh();

            // Int subtraction before the conversion. For example, a start of 1000 and a current
            // count of 66000 give 65000 ms, which is 650,000,000 ticks and shows as "01:05".
            double elapsed = Convert.ToDouble( timeGetTime() - m_startTime );
            DateTime dt = new DateTime( 0L );
            // A negative elapsed value makes the DateTime constructor throw; the catch keeps dt at
            // tick zero, so the label shows "00:00".
            try {
                dt = new DateTime( TimeSpan.FromMilliseconds( elapsed ).Ticks );
            }
            catch (Exception) {
            }
            lblElapsed.Text = string.Format( "{0:mm:ss}", dt );
			lblElapsed.Refresh();
		}

		private void OnCommCancel(object sender, CancelSendCommandEventArgs e) {
            // Sets Cancel on every command, so once the flag is up each further command the comm
            // object raises this event for is asked to cancel.
            e.Cancel = m_abortDownload;
		}

        #endregion

		#region [ SUPPORT ROUTINES ]

		/// <summary>
		/// Defines our default behavior when send command fails
		/// </summary>
		/// <param name="Command">The command that failed.</param>
		/// <returns>True to retry, false to ignore.</returns>
		public bool DownloadErrorHandler(string Command) {
			// we return true to retry, false to ignore
			bool ret = true;
            // The setting is read on every failure, so a change made during a download takes
            // effect from the next failed command.
            AppSettings Settings = AppSettings.Create();          

            // behave as required by options selected
            if ( Settings.DownloadErrHandling == DownloadErrorHandling.StackErrCmd && m_errorStack != null ) {
                // push the current command on the stack
                m_errorStack.Push(Command);

                // Update display
                lblErrorCount.Text = m_errorStack.Count.ToString();
                lblErrorCount.Refresh();

                // In StackErrCmd mode the failed command is recorded and then ignored. For
                // example, the third failure pushes a third command and the label shows "3".
                ret = false;
            }
            else if ( Settings.DownloadErrHandling == DownloadErrorHandling.SilentlyIgnore ) {
                // Ignored with no record and no display update.
                ret = false;
            }
            else if ( Settings.DownloadErrHandling == DownloadErrorHandling.EndDownload ) {
                // Show error count
                lblErrorCount.Text = "1";
                // In EndDownload mode the count shows "1" and true is returned.
                lblErrorCount.Refresh();
            }

			// True is also returned for any other setting, and for StackErrCmd when no stack was
			// given.
			return ret;
		}

		#endregion
	}
}
