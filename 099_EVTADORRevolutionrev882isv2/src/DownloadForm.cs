/*
 * Runs a user-chosen download of indicator configuration sections over an IIndicatorComm from a
 * fixed dialog. Clicking Begin locks the controls and calls Download. Download checks the
 * connection, then sends each selected section of the Indicator in a set order, checks an abort
 * flag between sections and stops at the first section that reports failure. Each section gets
 * DownloadErrorHandler as its per-command failure callback, so the app-wide error-handling setting
 * applies to every command. The comm's Sending, Retry and CancelSendCommand events are attached in
 * the constructor and removed in Dispose; they drive the live command and elapsed-time labels and
 * carry the Abort flag into sends already under way.
 */
using System;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

using EVTADOR.Revolution.rev882is.v2.Properties;

namespace EVTADOR.Revolution.rev882is.v2
{
	public class DownloadForm : Form
	{
        private static class NativeMethods
        {
            [DllImport("kernel32.dll", EntryPoint = "Beep")]
            private static extern bool WinBeep(int freq, int dur);

            [DllImport("winmm.dll", EntryPoint = "timeGetTime")]
            private static extern int WinTimeGetTime();

            // kernel32 and winmm exist on Windows only: elsewhere the console bell sounds and the
            // clock is Environment.TickCount, the same wrapping millisecond count.
            public static bool Beep(int freq, int dur) { try { return WinBeep(freq, dur); } catch (TypeLoadException) { Console.Write('\a'); return true; } }
            public static int timeGetTime() { try { return WinTimeGetTime(); } catch (TypeLoadException) { return Environment.TickCount; } }
        }

        private readonly bool m_audibleTone;
        private readonly IIndicatorComm m_comm;
		/// <summary>
		/// Shared with the caller. In Warn mode each failed command is pushed here, so its Count is
		/// the error count shown on the form.
		/// </summary>
		private readonly Stack m_errorStack;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Set by the Abort button and cleared at each Begin. Download reads it between sections,
        /// and OnCommCancel passes it to the comm.
        /// </summary>
        private bool m_abortDownload;
        /// <summary>
        /// The timeGetTime value taken when sending starts; OnCommSending measures elapsed time
        /// from it.
        /// </summary>
        private int m_startTime;

        internal TileLabel lblTitle;
		internal GroupBox GroupBox1;
		internal Label lblElapsed;
		internal Label lblSending;
		internal GradientLabel lblCurrentCommand;
		internal Label Label3;
		internal Label Label2;
		internal Label Label1;
		internal Button btnAbort;
		internal Button btnClose;
		internal Button btnBegin;
		internal CheckBox chkTicketFormats;
		internal CheckBox chkCalibration;
		internal CheckBox chkStandard;
		private Label lblErrorCount;
		private Label label4;
		private Container components = null;
        private OpenFileDialog openFileDialog;
        private CheckBox chkSetpoints;

        /// <summary>
        /// The three comm handlers attached here stay attached until Dispose removes them.
        /// </summary>
        public DownloadForm(IIndicatorComm comm, Indicator indicator, Stack errorStack, bool toneOnComplete)
        {
          InitializeComponent();

          var aSettings = AppSettings.Create();
          lblTitle.TileImage = aSettings.TileBackgrounds;
          lblTitle.TileImageIndex = aSettings.TileImageIndex;

          m_comm = comm;
          m_indicator = indicator;
          m_errorStack = errorStack;
          m_audibleTone = toneOnComplete;

          m_comm.Retry += OnCommRetry;
          m_comm.Sending += OnCommSending;
          m_comm.CancelSendCommand += OnCommCancel;
        }
        
        /// <summary>
        /// Called once per failed command and returns whether the download should stop. Warn with a
        /// stack records the command and returns false to continue. Ignore returns false. Abort
        /// shows an error count of 1 and returns true. Any other case, including Warn with a null
        /// stack, keeps the default true. The setting is read again on every call.
        /// </summary>
        public bool DownloadErrorHandler(string command)
        {
          var result = true;
          var aSettings = AppSettings.Create();

          if ((aSettings.DownloadErrHandling == DownloadErrorHandling.Warn) && (m_errorStack != null))
          {
              m_errorStack.Push(command);
              lblErrorCount.Text = m_errorStack.Count.ToString();
              lblErrorCount.Refresh();
              result = false;
          }
          else if (aSettings.DownloadErrHandling == DownloadErrorHandling.Ignore)
          {
              result = false;
          }
          else if (aSettings.DownloadErrHandling == DownloadErrorHandling.Abort)
          {
              lblErrorCount.Text = "1";
              lblErrorCount.Refresh();
          }
          return result;
        }

        /// <summary>
        /// Sends a block of configuration text one command per line with the given timing. It
        /// returns false only when a command fails and the callback asks to stop; otherwise it
        /// returns true, even if some commands failed. Example: "A=1\r\nB=2\r\n" loses its \n
        /// characters and splits into "A=1", "B=2" and ""; the empty piece is skipped.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines, int characterDelay, int responseTimeout, int maxRetryCount)
        {
            configLines = configLines.Replace("\n", "");

            foreach(var cmdLine in configLines.Split('\r').Select(t => t.Trim()))
            {
                if (cmdLine.Length > 0)
                {
                    if (!indicatorComm.SendCommand(cmdLine, characterDelay, responseTimeout, maxRetryCount))
                    {
                        if (callbackFunc(cmdLine))
                        {
                            return false;
                        }
                    }
                }
                // Runs for every piece, empty or not, so pending UI messages such as an Abort
                // click or a label repaint are handled between commands.
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Same loop as the overload above, but the comm uses its own default timing and retry
        /// count.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines)
        {
            configLines = configLines.Replace("\n", "");

            foreach(var cmdLine in configLines.Split('\r').Select(t => t.Trim()))
            {
                if (cmdLine.Length > 0)
                {
                    if (!indicatorComm.SendCommand(cmdLine))
                    {
                        if (callbackFunc(cmdLine))
                        {
                            return false;
                        }
                    }
                }
                Application.DoEvents();
            }
            return true;
        }

		/// <summary>
		/// Only disables the three buttons and sets the flag; the running download stops at its
		/// next check. The finally in btnBegin_Click re-enables Begin and Close.
		/// </summary>
		private void btnAbort_Click(object sender, EventArgs e)
		{
			btnBegin.Enabled = false;
			btnAbort.Enabled = false;
			btnClose.Enabled = false;
			m_abortDownload = true;
		}

		private void btnBegin_Click(object sender, EventArgs e)
		{
            var aSettings = AppSettings.Create();

			try
			{
				// The controls stay locked for the whole synchronous Download. The finally
				// restores them whether Download returns early, completes or throws.
				btnBegin.Enabled = false;
				btnAbort.Enabled = true;
				btnClose.Enabled = false;
				chkStandard.Enabled = false;
				chkCalibration.Enabled = false;
				chkTicketFormats.Enabled = false;
                chkSetpoints.Enabled = false;

				m_abortDownload = false;
				// The error count labels are greyed out in Ignore mode because
				// DownloadErrorHandler never updates the count in that mode.
				if (aSettings.DownloadErrHandling == DownloadErrorHandling.Ignore)
				{
					label4.Enabled = false;
					lblErrorCount.Enabled = false;
				}
				else
				{
					label4.Enabled = true;
					lblErrorCount.Enabled = true;
				}
				Download();
            }
			finally
			{
				btnBegin.Enabled = true;
				btnAbort.Enabled = false;
				btnClose.Enabled = true;
				chkStandard.Enabled = true;
				chkCalibration.Enabled = true;
				chkTicketFormats.Enabled = true;
				chkSetpoints.Enabled = true;
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void Download()
        {
            // At least one of Standard, Calibration or Ticket Formats must be checked; otherwise
            // nothing is sent and no tone sounds.
            if (!chkStandard.Checked && !chkCalibration.Checked && !chkTicketFormats.Checked)
            {
                MessageBox.Show(this, Resources.DownloadForm_Download_Please_select_a_section_to_download_);
                return;
            }

            try
            {
                if (((IIndicator)m_indicator).IsInConfigMode(m_comm))
                {
                    MessageBox.Show(this, Resources.DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the mode query is logged and reported as a connection
                // problem, and the download ends before any command is sent.
                Trace.WriteLine(ex.ToString());
                MessageBox.Show(this, Resources.DownloadForm_Download_Unable_to_communicate_with_the_indicator__Check_the_connection_and_try_again_);
                return;
            }

            try
            {
                // Recorded before the first section so that OnCommSending shows time since the
                // download began.
                m_startTime = NativeMethods.timeGetTime();
                // One delegate serves every section, so all sections share the same error policy
                // and error counter.
                Func<string, bool> dlErrHnd = DownloadErrorHandler;

                if (chkStandard.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Scale_parameters;
                    lblSending.Refresh();
                    // Standard configuration sends scale, program, comm port, stream with Ethernet
                    // TCP/IP, digital I/O and analog output data, in that order. A false return
                    // from any of them ends the download and shows that section's error text.
                    if (!m_indicator.Scale.SendToIndicator(m_comm, dlErrHnd))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                        return;
                    }

                    if (m_abortDownload)
                    {
                        return;
                    }
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Program_parameters;
                    lblSending.Refresh();
                    if (!m_indicator.GeneralFeatures.SendToIndicator(m_comm, dlErrHnd))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Program_data_;
                        return;
                    }

                    if (m_abortDownload)
                    {
                        return;
                    }
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Comm_Port_parameters;
                    lblSending.Refresh();
                    if (!m_indicator.CommPorts.SendToIndicator(m_comm, dlErrHnd))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;
                        return;
                    }

                    if (m_abortDownload)
                    {
                        return;
                    }
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Stream_parameters;
                    lblSending.Refresh();
                    if (!m_indicator.StreamData.SendToIndicator(m_comm, dlErrHnd))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Stream_data_;
                        return;
                    }
                    // Ethernet data follows stream data with no status update and no abort check
                    // between the two.
                    if (!m_indicator.EthernetTCP.SendToIndicator(m_comm, dlErrHnd))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Ethernet_TCP_IP_data_;
                        return;
                    }

                    if (m_abortDownload)
                    {
                        return;
                    }
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Digital_I_O_parameters;
                    lblSending.Refresh();
                    if (!m_indicator.DigitalIo.SendToIndicator(m_comm, dlErrHnd))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Digital_I_O_data_;
                        return;
                    }

                    if (m_abortDownload)
                    {
                        return;
                    }
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Analog_Output_parameters;
                    lblSending.Refresh();
                    if (!m_indicator.AnalogOutputs.SendToIndicator(m_comm, dlErrHnd))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Analog_Output_data_;
                        return;
                    }

                    if (m_abortDownload)
                    {
                        return;
                    }
                }

                // Abort checks sit between the selected blocks, so an abort takes effect once the
                // current section finishes or is cancelled through OnCommCancel.
                if (m_abortDownload)
                {
                    return;
                }

                if (chkTicketFormats.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Ticket_Formats;
                    lblSending.Refresh();
                    if (!m_indicator.Tickets.SendToIndicator(m_comm, dlErrHnd))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Ticket_Formats_;
                        return;
                    }
                }

                if (m_abortDownload)
                {
                    return;
                }

                if (chkCalibration.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Calibration_data;
                    lblSending.Refresh();
                    // If the scale lacks calibration support, this step is skipped without a
                    // message and the download still reports complete.
                    if (m_indicator.Scale.ScaleSupportsCalibration)
                    {
                        if (!m_indicator.Scale.SendCalibrationDataToIndicator(m_comm, dlErrHnd))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Calibration_data__1_;
                            return;
                        }
                    }
                }

                if (m_abortDownload)
                {
                    return;
                }

                // Reached only when every selected section succeeded and no abort was requested.
                lblSending.Text = Resources.DownloadForm_Download_Download_Complete;
            }
            catch (Exception ex)
            {
                // An unexpected exception is shown to the user and logged, not rethrown.
                MessageBox.Show(Resources.DownloadForm_Download_Download_Error, Resources.DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                // Runs after success, section failure, abort or exception alike, but only once the
                // connection check has passed.
                if (m_audibleTone)
                {
                    // Beep takes hertz and milliseconds, so this plays a 700 Hz tone for 0x320
                    // (800) ms.
                    NativeMethods.Beep(700, 0x320);
                }
                // An abort replaces whatever status text the last step wrote.
                if (m_abortDownload)
                {
                    lblSending.Text = Resources.DownloadForm_Download_User_Aborted;
                }
            }
        }

        private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
        {
            // Passes the abort flag to the comm each time it asks whether to cancel a send.
            e.Cancel = m_abortDownload;
        }

		private void OnCommRetry(object sender, RetryEventArgs e)
		{
			// Shows the command with its retry count, for example "W=5  (Retry: 2)".
			lblCurrentCommand.Text = string.Format("{0}  (Retry: {1})", e.Command, e.RetryCount);
			lblCurrentCommand.Refresh();
		}

		private void OnCommSending(object sender, SendingEventArgs e)
		{
			// Carriage returns are stripped so the command fits on the single-line label.
			lblCurrentCommand.Text = e.Command.Replace("\r", string.Empty);
			lblCurrentCommand.Refresh();

            // Integer subtraction on the wrapping millisecond clock gives the right span across a
            // wraparound. For example, a start of 1000 and a current value of 76000 give 75000 ms.
            var elapsedMs = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);
            
            var dateTime = new DateTime(0);

            try
            {
                // A negative span makes the DateTime constructor throw, which leaves tick 0 so the
                // label reads 00:00.
                dateTime = new DateTime(TimeSpan.FromMilliseconds(elapsedMs).Ticks);
            }
            catch (Exception) { }
            
            // Only minutes and seconds are shown. 75000 ms reads 01:15, and minutes start again
            // from 00 after an hour.
            lblElapsed.Text = string.Format("{0:mm:ss}", dateTime);
			lblElapsed.Refresh();
		}

		#region Windows Generated Code
		/// <summary>
		/// Designer layout: Standard starts checked, Abort starts disabled and the Setpoints box is
		/// hidden.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblElapsed = new System.Windows.Forms.Label();
            this.lblSending = new System.Windows.Forms.Label();
            this.lblCurrentCommand = new EVTADOR.Revolution.Library.GradientLabel();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnBegin = new System.Windows.Forms.Button();
            this.chkTicketFormats = new System.Windows.Forms.CheckBox();
            this.chkCalibration = new System.Windows.Forms.CheckBox();
            this.chkStandard = new System.Windows.Forms.CheckBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.chkSetpoints = new System.Windows.Forms.CheckBox();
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
            this.lblTitle.Size = new System.Drawing.Size(336, 40);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Download Configuration";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.GroupBox1.Controls.Add(this.lblErrorCount);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lblElapsed);
            this.GroupBox1.Controls.Add(this.lblSending);
            this.GroupBox1.Controls.Add(this.lblCurrentCommand);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Location = new System.Drawing.Point(8, 194);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(320, 136);
            this.GroupBox1.TabIndex = 12;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Status";
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.Location = new System.Drawing.Point(264, 0);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(32, 16);
            this.lblErrorCount.TabIndex = 12;
            this.lblErrorCount.Text = "0";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(192, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Error Count:";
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
            this.lblCurrentCommand.EnableGradient = true;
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
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAbort.Enabled = false;
            this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAbort.Location = new System.Drawing.Point(124, 145);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(88, 32);
            this.btnAbort.TabIndex = 10;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(232, 145);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 32);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnBegin
            // 
            this.btnBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBegin.Location = new System.Drawing.Point(16, 145);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(88, 32);
            this.btnBegin.TabIndex = 9;
            this.btnBegin.Text = "&Begin";
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // chkTicketFormats
            // 
            this.chkTicketFormats.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkTicketFormats.Location = new System.Drawing.Point(36, 98);
            this.chkTicketFormats.Name = "chkTicketFormats";
            this.chkTicketFormats.Size = new System.Drawing.Size(240, 16);
            this.chkTicketFormats.TabIndex = 2;
            this.chkTicketFormats.Text = "&Ticket Formats";
            // 
            // chkCalibration
            // 
            this.chkCalibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCalibration.Location = new System.Drawing.Point(60, 76);
            this.chkCalibration.Name = "chkCalibration";
            this.chkCalibration.Size = new System.Drawing.Size(240, 16);
            this.chkCalibration.TabIndex = 1;
            this.chkCalibration.Text = "&Calibration Data";
            // 
            // chkStandard
            // 
            this.chkStandard.Checked = true;
            this.chkStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkStandard.Location = new System.Drawing.Point(36, 52);
            this.chkStandard.Name = "chkStandard";
            this.chkStandard.Size = new System.Drawing.Size(240, 18);
            this.chkStandard.TabIndex = 0;
            this.chkStandard.Text = "&Standard Configuration";
            // 
            // chkSetpoints
            // 
            this.chkSetpoints.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSetpoints.Location = new System.Drawing.Point(36, 119);
            this.chkSetpoints.Name = "chkSetpoints";
            this.chkSetpoints.Size = new System.Drawing.Size(250, 18);
            this.chkSetpoints.TabIndex = 13;
            this.chkSetpoints.Text = "Setpoints";
            this.chkSetpoints.Visible = false;
            // 
            // DownloadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(336, 336);
            this.ControlBox = false;
            this.Controls.Add(this.chkSetpoints);
            this.Controls.Add(this.chkTicketFormats);
            this.Controls.Add(this.chkCalibration);
            this.Controls.Add(this.chkStandard);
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
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
            
			base.Dispose(disposing);
            // Removing the handlers means the comm no longer calls into this form's labels once
            // the form is disposed.
            m_comm.Retry -= OnCommRetry;
            m_comm.Sending -= OnCommSending;
            m_comm.CancelSendCommand -= OnCommCancel;
		}
	}
}
