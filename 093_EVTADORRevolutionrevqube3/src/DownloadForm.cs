/*
 * Lets the user pick which configuration sections to send to a connected indicator and then sends
 * them one after another over the shared comm object, showing progress as it goes. Begin disables
 * the controls and calls Download. Download checks the connection, then sends each checked section
 * through the indicator model's SendToIndicator calls. It stops at the first section that reports
 * failure or whenever the abort flag is set. Events from the comm object update the
 * current-command and elapsed-time labels and let the comm layer ask whether to cancel. A single
 * handler decides, per failed command, whether the download stops, based on the application's
 * error-handling setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revqube3.LoadcellAssignment;
using EVTADOR.Revolution.revqube3.Scale;
using EVTADOR.Revolution.revqube3.Properties;

namespace EVTADOR.Revolution.revqube3
{
	/// <summary>
	/// Modal download dialog. It holds no configuration of its own: all data comes from the
	/// Indicator passed in, and all traffic goes through the IIndicatorComm passed in.
	/// </summary>
	public class DownloadForm : Form
	{
		/// <summary>
		/// Set by the Abort button and cleared by Begin. Download reads it between sections and
		/// OnCommCancel passes it to the comm layer, so an abort only takes effect at those points.
		/// </summary>
		private bool m_abortDownload;
		/// <summary>
		/// When true, Download beeps once at the end of every run, including failed and aborted
		/// ones.
		/// </summary>
		private readonly bool m_audibleTone;
		private readonly IIndicatorComm m_comm;
		/// <summary>
		/// Owned by the caller and may be null. Only the Ask error mode pushes failed commands onto
		/// it, and it is never cleared here, so the count shown includes entries from earlier runs.
		/// </summary>
		private readonly Stack m_errorStack;
		private readonly Indicator m_indicator;
		/// <summary>
		/// Millisecond clock value taken just before the first section is sent; OnCommSending
		/// subtracts it from the current clock value to show elapsed time.
		/// </summary>
		private int m_startTime;
		/// <summary>
		/// Thin wrappers over the Windows millisecond clock and speaker beep, with fallbacks when
		/// those libraries cannot be loaded.
		/// </summary>
		private static class NativeMethods
		{
			[DllImport("winmm.dll", EntryPoint = "timeGetTime")]
			private static extern int WinTimeGetTime();
			[DllImport("kernel32.dll", EntryPoint = "Beep")]
			private static extern bool WinBeep(int freq, int dur);

			// winmm and kernel32 exist on Windows only: elsewhere the clock is Environment.TickCount,
			// the same wrapping millisecond count, and the console bell sounds.
			public static int timeGetTime() { try { return WinTimeGetTime(); } catch (TypeLoadException) { return Environment.TickCount; } }
			public static bool Beep(int freq, int dur) { try { return WinBeep(freq, dur); } catch (TypeLoadException) { Console.Write('\a'); return true; } }
		}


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
        internal CheckBox chkCalibration;
        internal CheckBox chkScale;
        private Label lblErrorCount;
        private Label label4;

        // Required by the Windows Form Designer
		private Container components;
		private CheckBox chkSetpoints;
        private OpenFileDialog openFileDialog;
		private CheckBox chkFormats;
		private CheckBox chkNetwork;
		private CheckBox chkBase;
		internal CheckBox chkSystem;

	    /// <summary>
	    /// Subscribes to the comm object's events so that progress and cancel requests reach this
	    /// form; Dispose removes the same three handlers. The title tile image comes from
	    /// application settings.
	    /// </summary>
	    public DownloadForm(IIndicatorComm comm, Indicator indicator, Stack errorStack, bool toneOnComplete)
		{
			InitializeComponent();
			var appSettings = AppSettings.Create();
			lblTitle.TileImage = appSettings.TileBackgrounds;
			lblTitle.TileImageIndex = appSettings.TileImageIndex;

			m_comm = comm;
			m_indicator = indicator;
			m_errorStack = errorStack;
            this.m_audibleTone = toneOnComplete;

			m_comm.Retry += OnCommRetry;
			m_comm.Sending += OnCommSending;
			m_comm.CancelSendCommand += OnCommCancel;
		}

		/// <summary>
		/// Sends a block of configuration text one line at a time. Line feeds are removed and the
		/// text is split on carriage returns, then trimmed, so "A=1\r\nB=2\r\n" becomes "A=1",
		/// "B=2" and a trailing empty entry, which is skipped. A failed line is passed to
		/// callbackFunc; if it returns true the method returns false at once, otherwise the
		/// remaining lines are still sent.
		/// </summary>
		protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines, int characterDelay, int responseTimeout, int maxRetryCount)
		{
			configLines = configLines.Replace("\n", "");
			var lines = configLines.Split('\r').Select(t => t.Trim());
			foreach (var line in lines)
			{
				if (line.Length > 0)
				{
					if (!indicatorComm.SendCommand(line, characterDelay, responseTimeout, maxRetryCount))
					{
						var abortOnError = callbackFunc(line);
						if (abortOnError)
						{
							return false;
						}
					}
				}
                // Pumps the message queue after each line so the labels repaint and an Abort click
                // can be handled while the send loop is running.
                Application.DoEvents();
			}
		    return true;
		}

		/// <summary>
		/// Same line splitting and error callback as the overload above, but each line is sent with
		/// the comm object's default timing and retry settings.
		/// </summary>
		protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines)
		{
			configLines = configLines.Replace("\n", "");
			var lines = configLines.Split('\r').Select(t => t.Trim());
			foreach (var line in lines)
			{
				if (line.Length > 0)
				{
					if (!indicatorComm.SendCommand(line))
					{
						var abortOnError = callbackFunc(line);
						if (abortOnError)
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
		/// Only raises the flag and greys out the buttons; the command in progress continues until
		/// the comm layer asks via CancelSendCommand or Download reaches its next check.
		/// btnBegin_Click's finally block turns the buttons back on.
		/// </summary>
		private void btnAbort_Click(object sender, EventArgs e)
		{
			btnBegin.Enabled = false;
			btnAbort.Enabled = false;
			btnClose.Enabled = false;
			m_abortDownload = true;
		}

		/// <summary>
		/// Runs the whole download synchronously on the UI thread. The finally block restores every
		/// control, whether Download returned early, finished, or threw.
		/// </summary>
		private void btnBegin_Click(object sender, EventArgs e)
		{
			var appSettings = AppSettings.Create();
            try
            {
                btnBegin.Enabled = false;
                btnAbort.Enabled = true;
                btnClose.Enabled = false;
                chkScale.Enabled = false;
                chkSystem.Enabled = false;
                chkCalibration.Enabled = false;
                chkBase.Enabled = false;
                chkNetwork.Enabled = false;
                chkFormats.Enabled = false;
                chkSetpoints.Enabled = false;
                m_abortDownload = false;
				// In Ignore mode failures are never counted, so the error-count labels are greyed
				// out.
				if (appSettings.DownloadErrHandling == DownloadErrorHandling.Ignore)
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
                chkScale.Enabled = true;
                chkSystem.Enabled = true;
                chkCalibration.Enabled = true;
                chkBase.Enabled = true;
                chkNetwork.Enabled = true;
                chkFormats.Enabled = true;
                chkSetpoints.Enabled = true;
            }
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void Download()
        {
            // With no section checked nothing is sent and the start time is not reset.
            if (!chkScale.Checked && !chkSystem.Checked && !chkCalibration.Checked && !chkBase.Checked && !chkNetwork.Checked && !chkFormats.Checked && !chkSetpoints.Checked)
            {
                MessageBox.Show(this, Resources.DownloadForm_Download_Please_select_a_section_to_download_);
                return;
            }

            try
            {
                // Any exception from this check is traced and reported as a connection problem,
                // and nothing is sent.
                if (((IIndicator)m_indicator).IsInConfigMode(m_comm))
                {
                    MessageBox.Show(this, Resources.DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_);
                    return;
                }
            }
            catch (Exception exc)
            {
				Trace.WriteLine(exc.ToString());
                MessageBox.Show(this, Resources.DownloadForm_Download_Unable_to_communicate_with_the_indicator__Check_the_connection_and_try_again_);
                return;
            }
            try
            {
                // Starts the elapsed-time clock that OnCommSending reads.
                m_startTime = NativeMethods.timeGetTime();

                bool isSuccessful;

	            // The same handler is passed to every section, so the error-handling setting
	            // applies to each failed command in any section.
	            var downloadErrorFunc = new Func<string, bool>(DownloadErrorHandler);

                // System Board Configuration
                if (chkSystem.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_System_Parameters;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.SystemConfig.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___System_Config_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }
                }

                if (chkScale.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Scale_parameters;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.Loadcell.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Loadcell_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }
                    // The current assignment settings are cleared before the new assignment is
                    // sent. If clearing fails the assignment is not sent, and the failure is shown
                    // as a scale data error.
                    var success = LoadcellAssignmentData.ClearCurrentNCELLSettings(m_comm);
                    if (success)
                    {
                        success = m_indicator.LoadcellAssignment.SendToIndicator(m_comm, downloadErrorFunc);
                    }

                    if (!success)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }

                    isSuccessful = m_indicator.ScalesGeneral.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }
                    isSuccessful = m_indicator.Scales.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }
                }

                if (m_abortDownload)
                {
                    return;
                }

                // Calibration
                if (chkCalibration.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Calibration_data;
                    lblSending.Refresh();
                    // Send calibration data for all the scales.
                    foreach (var scale in m_indicator.Scales.Where(scale => scale.ScaleSupportsCalibration))
                    {
                        isSuccessful = scale.SendCalibrationDataToIndicator(m_comm, downloadErrorFunc);
                        if (!isSuccessful)
                        {
                            lblSending.Text = string.Format(Resources.DownloadForm_Download_Download_Error___Calibration_data__1_, scale.CommandSuffix );
                            return;
                        }
                    }
                }

                if (m_abortDownload)
                {
                    return;
                }

                // Base Configuration
                if (chkBase.Checked)
                {
                    // Base configuration is sent as six sub-sections in a fixed order: general
                    // features, comm ports, USB port, digital I/O, analog outputs and fieldbus.
                    // Each one has its own status text and error message.
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Program_parameters;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.GeneralFeatures.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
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
                    isSuccessful = m_indicator.CommPorts.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }

                    lblSending.Text = Resources.DownloadForm_Download_Sending_USB_Port_parameters;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.UsbPort.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___USB_Port_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }

                    lblSending.Text = Resources.DownloadForm_Download_Sending_Digital_I_O_parameters;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.DigitalIo.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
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
                    isSuccessful = m_indicator.AnalogOutputs.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Analog_Output_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }

                    lblSending.Text = Resources.DownloadForm_Download_Sending_Fieldbus_parameters;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.Fieldbus.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Fieldbus_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }
                }

                if (m_abortDownload)
                {
                    return;
                }

                // Network Configuration
                if (chkNetwork.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Ethernet_TCP_IP_parameters;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.EthernetTcp.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Ethernet_TCP_IP_data_;
                        return;
                    }
                    if (m_abortDownload)
                    {
                        return;
                    }
                }

                if (m_abortDownload)
                {
                    return;
                }

                // Data Formats
                if (chkFormats.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Formats;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.Formatting.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Formats_;
                        return;
                    }
                }

                if (m_abortDownload)
                {
                    return;
                }

                // Setpoints
                if (chkSetpoints.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Setpoints;
                    lblSending.Refresh();
                    isSuccessful = m_indicator.Setpoints.SendToIndicator(m_comm, downloadErrorFunc);
                    if (!isSuccessful)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Setpoints_;
                        return;
                    }
                }

                if (m_abortDownload)
                {
                    return;
                }

                // Reached only when every checked section succeeded and no abort was requested.
                lblSending.Text = Resources.DownloadForm_Download_Download_Complete;
            }
            catch (Exception exc)
            {
                // An exception from any section ends the download. It is shown and traced, and
                // lblSending keeps the last "Sending" text.
                MessageBox.Show(Resources.DownloadForm_Download_Download_Error, Resources.DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Trace.WriteLine(exc.ToString());
            }
            finally
            {
                // The finally block runs after early returns from this try as well, so the tone
                // sounds on success, on a section error and on an abort. The abort text replaces
                // any error text set earlier.
                if (m_audibleTone)
                {
                    NativeMethods.Beep(700, 800);
                }
                if (m_abortDownload)
                {
                    lblSending.Text = Resources.DownloadForm_Download_User_Aborted;
                }
            }
        }

        /// <summary>
        /// Polled by the comm layer during a send; returning the abort flag lets a running command
        /// stop as soon as Abort is clicked.
        /// </summary>
        private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
        {
            e.Cancel = m_abortDownload;
        }

		private void OnCommRetry(object sender, RetryEventArgs e)
		{
			// Shows the command with its retry number, for example command ABC on its second retry
			// reads "ABC  (Retry: 2)".
			lblCurrentCommand.Text = string.Format("{0}  (Retry: {1})", e.Command, e.RetryCount);
			lblCurrentCommand.Refresh();
		}

		private void OnCommSending(object sender, SendingEventArgs e)
		{
			// The carriage return is stripped so the command shows on one line.
			lblCurrentCommand.Text = e.Command.Replace("\r", string.Empty);
			lblCurrentCommand.Refresh();

			// The subtraction is on int values, so the result is still correct after the
			// millisecond clock wraps, as long as less than about 24.8 days have passed.
			double elapsedTicks = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);
            DateTime elapsedTime = new DateTime(0);
            try
            {
                // A negative span would make the DateTime constructor throw; the catch keeps the
                // zero value, so the label shows 00:00. Only minutes and seconds are shown:
                // 3,725,000 ms (1 h 2 min 5 s) displays as 02:05.
                elapsedTime = new DateTime(TimeSpan.FromMilliseconds(elapsedTicks).Ticks); // Elapsed time since download started.
            }
            catch (Exception)
            {
                
            }
			lblElapsed.Text = string.Format("{0:mm:ss}", elapsedTime);
			lblElapsed.Refresh();
		}

		/// <summary>
		/// Returns true to stop the current section and false to skip the failed command and carry
		/// on. Ask mode with a stack records the command and continues, and Ignore continues. Abort
		/// shows a count of 1 and stops. Ask with a null stack matches none of the branches and
		/// also stops, without updating the count.
		/// </summary>
		public bool DownloadErrorHandler(string command)
		{
			bool abortOnError = true;

			var appSettings = AppSettings.Create();
			if(appSettings.DownloadErrHandling == DownloadErrorHandling.Ask && m_errorStack != null)
			{
				m_errorStack.Push(command);
				lblErrorCount.Text = m_errorStack.Count.ToString();
				lblErrorCount.Refresh();
				abortOnError = false;
			}
			else if(appSettings.DownloadErrHandling == DownloadErrorHandling.Ignore)
			{
				abortOnError = false;
			}
			else if(appSettings.DownloadErrHandling == DownloadErrorHandling.Abort)
			{
				lblErrorCount.Text = "1";
				lblErrorCount.Refresh();
			}

			return abortOnError;
		}

		/// <summary>
		/// Designer layout. Scale Configuration is the only section checked by default, and Abort
		/// starts disabled. With ControlBox off the form closes only through the Close button or
		/// code, and the minimum and maximum sizes pin it to 355 by 450.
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
            this.chkCalibration = new System.Windows.Forms.CheckBox();
            this.chkScale = new System.Windows.Forms.CheckBox();
            this.chkSetpoints = new System.Windows.Forms.CheckBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.chkFormats = new System.Windows.Forms.CheckBox();
            this.chkNetwork = new System.Windows.Forms.CheckBox();
            this.chkBase = new System.Windows.Forms.CheckBox();
            this.chkSystem = new System.Windows.Forms.CheckBox();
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
            this.lblTitle.Size = new System.Drawing.Size(339, 40);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Download Configuration";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.lblErrorCount);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lblElapsed);
            this.GroupBox1.Controls.Add(this.lblSending);
            this.GroupBox1.Controls.Add(this.lblCurrentCommand);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Location = new System.Drawing.Point(9, 266);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(320, 135);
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
            this.btnAbort.Enabled = false;
            this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAbort.Location = new System.Drawing.Point(125, 216);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(88, 32);
            this.btnAbort.TabIndex = 10;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnClose
            // 
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(233, 216);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 32);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnBegin
            // 
            this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBegin.Location = new System.Drawing.Point(17, 216);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(88, 32);
            this.btnBegin.TabIndex = 9;
            this.btnBegin.Text = "&Begin";
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // chkCalibration
            // 
            this.chkCalibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCalibration.Location = new System.Drawing.Point(60, 97);
            this.chkCalibration.Name = "chkCalibration";
            this.chkCalibration.Size = new System.Drawing.Size(240, 16);
            this.chkCalibration.TabIndex = 1;
            this.chkCalibration.Text = "Calibration Data";
            // 
            // chkScale
            // 
            this.chkScale.Checked = true;
            this.chkScale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkScale.Location = new System.Drawing.Point(36, 52);
            this.chkScale.Name = "chkScale";
            this.chkScale.Size = new System.Drawing.Size(240, 18);
            this.chkScale.TabIndex = 0;
            this.chkScale.Text = "Scale Configuration";
            // 
            // chkSetpoints
            // 
            this.chkSetpoints.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSetpoints.Location = new System.Drawing.Point(36, 185);
            this.chkSetpoints.Name = "chkSetpoints";
            this.chkSetpoints.Size = new System.Drawing.Size(250, 18);
            this.chkSetpoints.TabIndex = 3;
            this.chkSetpoints.Text = "Setpoints";
            // 
            // chkFormats
            // 
            this.chkFormats.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkFormats.Location = new System.Drawing.Point(36, 164);
            this.chkFormats.Name = "chkFormats";
            this.chkFormats.Size = new System.Drawing.Size(250, 18);
            this.chkFormats.TabIndex = 13;
            this.chkFormats.Text = "Data Formats";
            // 
            // chkNetwork
            // 
            this.chkNetwork.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkNetwork.Location = new System.Drawing.Point(36, 143);
            this.chkNetwork.Name = "chkNetwork";
            this.chkNetwork.Size = new System.Drawing.Size(250, 18);
            this.chkNetwork.TabIndex = 14;
            this.chkNetwork.Text = "Network Configuration";
            // 
            // chkBase
            // 
            this.chkBase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkBase.Location = new System.Drawing.Point(36, 122);
            this.chkBase.Name = "chkBase";
            this.chkBase.Size = new System.Drawing.Size(250, 18);
            this.chkBase.TabIndex = 15;
            this.chkBase.Text = "Base Configuration";
            // 
            // chkSystem
            // 
            this.chkSystem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSystem.Location = new System.Drawing.Point(60, 75);
            this.chkSystem.Name = "chkSystem";
            this.chkSystem.Size = new System.Drawing.Size(240, 16);
            this.chkSystem.TabIndex = 16;
            this.chkSystem.Text = "System Board Configuration";
            // 
            // DownloadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(339, 411);
            this.ControlBox = false;
            this.Controls.Add(this.chkSystem);
            this.Controls.Add(this.chkBase);
            this.Controls.Add(this.chkNetwork);
            this.Controls.Add(this.chkFormats);
            this.Controls.Add(this.chkSetpoints);
            this.Controls.Add(this.chkCalibration);
            this.Controls.Add(this.chkScale);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnBegin);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(355, 450);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(355, 450);
            this.Name = "DownloadForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download";
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Frees the designer components, then detaches from the comm object, which the caller
        /// passed in, so that its events no longer reach this form's labels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);

            m_comm.Retry -= OnCommRetry;
            m_comm.Sending -= OnCommSending;
            m_comm.CancelSendCommand -= OnCommCancel;
        }
	}
}
