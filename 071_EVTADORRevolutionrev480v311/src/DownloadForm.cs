// From 033_EVTADORRevolutionrev820v314/src/DownloadForm.cs, namespace renamed; the 480's sections (Ethernet where the 820 has its junction boxes), no program file, and the Windows clock and tone only on Windows.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev480.v311
{
	/// <summary>
	/// A dialog that sends the checked sections of the Indicator to the device over the given
	/// IIndicatorComm. It shows the current command and the elapsed time from the comm events, and
	/// lets the user abort while the download runs.
	/// </summary>
	public class DownloadForm : Form
	{
		private IIndicatorComm m_comm;
		private Indicator m_indicator;
		/// <summary>
		/// Millisecond count taken from NativeMethods.timeGetTime when a download starts; the
		/// sending handlers subtract it to show the elapsed time.
		/// </summary>
		private int m_startTime;
		/// <summary>
		/// Set by Abort and cleared by Begin. Download reads it between sections, and the cancel
		/// handlers pass it to the comm layer as e.Cancel.
		/// </summary>
		private bool m_abortDownload;
		private bool m_audibleTone;
		/// <summary>
		/// Collects the command lines the indicator refused when the error handling setting is
		/// UserChoice; it comes from the caller and may be null.
		/// </summary>
		private Stack m_errorStack;



		/// <summary>
		/// winmm and kernel32 exist on Windows only: elsewhere the millisecond clock is
		/// Environment.TickCount (the same wrapping millisecond count) and the tone is the console bell.
		/// </summary>
		private class NativeMethods 
		{
			/// <summary>
			/// Read once; every call below picks its branch from it.
			/// </summary>
			private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

			[DllImport("winmm.dll", EntryPoint = "timeGetTime")]
				private static extern int WinTimeGetTime();
			[DllImport("kernel32.dll", EntryPoint = "Beep")]
				private static extern bool WinBeep(int freq, int dur);

			public static int timeGetTime()
			{
				// Only differences of two readings are used, so the two clocks need only count
				// milliseconds, not share a starting point.
				return IsWindows ? WinTimeGetTime() : Environment.TickCount;
			}

			public static bool Beep(int freq, int dur)
			{
				if (IsWindows)
					return WinBeep(freq, dur);
				// The bell character has no pitch or length, so both arguments are ignored off
				// Windows.
				Console.Write('\a');
				return true;
			}
		}





		#region " Windows Form Designer generated code "

		public DownloadForm(IIndicatorComm comm, Indicator indicator, Stack errorStack, bool toneOnComplete)
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

            
            // The tile settings are read once here for the title banner; the settings object is
            // not kept.
            AppSettings appSettings;
            appSettings = EVTADOR.Revolution.Library.AppSettings.Create();
			lblTitle.TileImage = appSettings.TileBackgrounds;
			lblTitle.TileImageIndex = appSettings.TileImageIndex;
            appSettings = null;

			m_comm			 = comm;
			m_indicator		 = indicator;
			m_errorStack	 = errorStack;
			m_audibleTone	 = toneOnComplete;

			// These events feed the status labels and let an abort cancel the command the comm
			// layer is about to send.
			m_comm.Retry += new RetryEventHandler(OnCommRetry);
			m_comm.Sending += new SendingEventHandler(OnCommSending);
			m_comm.CancelSendCommand += new CancelSendCommandEventHandler(OnCommCancel);
			m_comm.SendingRawCommand += new SendingRawEventHandler(m_comm_SendingRawCommand);
			m_comm.CancelSendRawCommand += new CancelSendRawCommandEventHandler(m_comm_CancelSendRawCommand);
		}



		//Form overrides dispose to clean up the component list.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

			// Detached so the comm object no longer calls this form's handlers after the form is
			// disposed.
			m_comm.Retry -= new RetryEventHandler(OnCommRetry);
			m_comm.Sending -= new SendingEventHandler(OnCommSending);
			m_comm.CancelSendCommand -= new CancelSendCommandEventHandler(OnCommCancel);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;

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
		private CheckBox chkSetpoints;

		private Label lblErrorCount;
		private Label label4;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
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
			this.GroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.GroupBox1.Controls.Add(this.lblErrorCount);
			this.GroupBox1.Controls.Add(this.label4);
			this.GroupBox1.Controls.Add(this.lblElapsed);
			this.GroupBox1.Controls.Add(this.lblSending);
			this.GroupBox1.Controls.Add(this.lblCurrentCommand);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.Label2);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.GroupBox1.Location = new System.Drawing.Point(8, 260);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(320, 136);
			this.GroupBox1.TabIndex = 8;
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
			this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnAbort.Enabled = false;
			this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAbort.Location = new System.Drawing.Point(124, 211);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(88, 32);
			this.btnAbort.TabIndex = 10;
			this.btnAbort.Text = "&Abort";
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClose.Location = new System.Drawing.Point(232, 211);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 32);
			this.btnClose.TabIndex = 11;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnBegin
			// 
			this.btnBegin.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnBegin.Location = new System.Drawing.Point(16, 211);
			this.btnBegin.Name = "btnBegin";
			this.btnBegin.Size = new System.Drawing.Size(88, 32);
			this.btnBegin.TabIndex = 9;
			this.btnBegin.Text = "&Begin";
			this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
			// 
			// chkTicketFormats
			// 
			this.chkTicketFormats.Checked = true;
			this.chkTicketFormats.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTicketFormats.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkTicketFormats.Location = new System.Drawing.Point(36, 100);
			this.chkTicketFormats.Name = "chkTicketFormats";
			this.chkTicketFormats.Size = new System.Drawing.Size(240, 16);
			this.chkTicketFormats.TabIndex = 14;
			this.chkTicketFormats.Text = "&Ticket Formats";
			// 
			// chkCalibration
			// 
			this.chkCalibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkCalibration.Location = new System.Drawing.Point(60, 76);
			this.chkCalibration.Name = "chkCalibration";
			this.chkCalibration.Size = new System.Drawing.Size(240, 16);
			this.chkCalibration.TabIndex = 13;
			this.chkCalibration.Text = "&Calibration Data";
			// 
			// chkStandard
			// 
			this.chkStandard.Checked = true;
			this.chkStandard.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkStandard.Location = new System.Drawing.Point(36, 52);
			this.chkStandard.Name = "chkStandard";
			this.chkStandard.Size = new System.Drawing.Size(240, 16);
			this.chkStandard.TabIndex = 12;
			this.chkStandard.Text = "&Standard Configuration";
			// 
			// chkSetpoints
			// 
			this.chkSetpoints.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkSetpoints.Location = new System.Drawing.Point(36, 128);
			this.chkSetpoints.Name = "chkSetpoints";
			this.chkSetpoints.Size = new System.Drawing.Size(250, 18);
			this.chkSetpoints.TabIndex = 15;
			this.chkSetpoints.Text = "Setpoints";
			// 
			// DownloadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(336, 402);
			this.ControlBox = false;
			this.Controls.Add(this.chkTicketFormats);
			this.Controls.Add(this.chkStandard);
			this.Controls.Add(this.chkSetpoints);
			this.Controls.Add(this.chkCalibration);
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

		#endregion //" Windows Form Designer generated code "

		#region " Methods "

		/// <summary>
		/// Sends the checked sections in a fixed order: the standard group (scales, program, comm
		/// ports, Ethernet, digital I/O, analog outputs), then tickets, calibration and setpoints.
		/// A section's SendToIndicator returns false when the error callback chooses to stop. The
		/// status then names that section and every later section stays unsent.
		/// </summary>
		private void Download()
		{
			// With nothing checked there is nothing to send, so neither the clock nor the tone is
			// started.
			if (!this.chkStandard.Checked && !this.chkCalibration.Checked && !this.chkTicketFormats.Checked && !this.chkSetpoints.Checked)
			{
				MessageBox.Show(this, "Please select a section to download.");
				return;
			}

			// This check comes before the try block, so returning here skips the finally block and
			// its tone.
			if (((IIndicator)m_indicator).IsInConfigMode(m_comm))
			{
				MessageBox.Show(this, "Please place the indicator into configuration mode to continue.");
				return;
			}

			try
			{
				// The start of the elapsed time that the sending handlers show.
				m_startTime = NativeMethods.timeGetTime();
                
                // One delegate serves all sections; its return value decides whether a refused
                // command ends a section's send.
                DownloadErrorHandlerCallback callbackFunc = new DownloadErrorHandlerCallback(DownloadErrorHandler);

				if (this.chkStandard.Checked)
				{
					// Scales
					lblSending.Text = "Sending Scale parameters";
					lblSending.Refresh();
					// A false here means the callback chose to stop, so the status names the
					// section and the rest of the download is skipped.
					if (!m_indicator.Scales.SendToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Scale data)";
						return;
					}
				
					// btnAbort_Click can run during a send because each command send calls
					// Application.DoEvents. The flag it sets is checked here after each section.
					if (m_abortDownload)
						return;

					// General Features
					lblSending.Text = "Sending Program parameters";
					lblSending.Refresh();
					if (!m_indicator.GeneralFeatures.SendToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Program data)";
						return;
					}
				
					if (m_abortDownload)
						return;

					// Comm Ports
					lblSending.Text = "Sending Comm Port parameters";
					lblSending.Refresh();
					if (!m_indicator.CommPorts.SendToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Comm Port data)";
						return;
					}
				
					if (m_abortDownload)
						return;

					// Ethernet
					lblSending.Text = "Sending Ethernet TCP/IP parameters";
					lblSending.Refresh();
					if (!m_indicator.EthernetTCP.SendToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Ethernet TCP/IP data)";
						return;
					}
				
					if (m_abortDownload)
						return;

					// Digital IO
					lblSending.Text = "Sending Digital I/O parameters";
					lblSending.Refresh();
					if (!m_indicator.DigitalIO.SendToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Digital I/O data)";
						return;
					}
				
					if (m_abortDownload)
						return;

					// Analog Outputs
					lblSending.Text = "Sending Analog Output parameters";
					lblSending.Refresh();
					if (!m_indicator.AnalogOut.SendToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Analog data)";
						return;
					}
				
					if (m_abortDownload)
						return;
				}

				if (m_abortDownload)
					return;

				if (this.chkTicketFormats.Checked)
				{
					lblSending.Text = "Sending Ticket Formats";
					lblSending.Refresh();
					if (!m_indicator.Tickets.SendToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Ticket Formats)";
						return;
					}
				}

				if (m_abortDownload)
					return;

				if (this.chkCalibration.Checked)
				{
					lblSending.Text = "Sending Calibration data";
					lblSending.Refresh();

					// Only the calibration of the scale with suffix "#1" is sent.
					if (!m_indicator.Scales.GetScaleData("#1").SendCalibrationDataToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Calibration data)";
						return;
					}
				}
				if (m_abortDownload)
					return;

				if (this.chkSetpoints.Checked)
				{					
					lblSending.Text = "Sending Setpoints";
					lblSending.Refresh();
					if (!m_indicator.Setpoints.SendToIndicator(m_comm, callbackFunc))
					{
						lblSending.Text = "Download Error. (Setpoints data)";
						return;
					}
				}
				
				if (m_abortDownload)
					return;

				lblSending.Text = "Download Complete";
			}
			catch (Exception ex)
			{
				// An exception from any section ends the whole download; the trace gets the
				// details.
				MessageBox.Show("A critical error occurred while downloading the configuration data.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
			finally
			{
				// The finally block runs on every exit from the try block, including the early
				// returns on errors and aborts. The tone therefore sounds at each such end, and an
				// abort replaces whatever status text was shown.
				if (m_audibleTone)
					NativeMethods.Beep(700, 800);	

				if(m_abortDownload)
					lblSending.Text = "User Aborted";
			}
		}

		#endregion //" Methods "

		#region " Events "
		
		/// <summary>
		/// Download runs synchronously on the UI thread. The controls are locked first so only
		/// Abort stays usable, and they are unlocked again once Download returns, whatever the
		/// outcome.
		/// </summary>
		private void btnBegin_Click(object sender, EventArgs e)
		{
			AppSettings appSettings;
            appSettings = EVTADOR.Revolution.Library.AppSettings.Create();

			btnBegin.Enabled = false;
			btnAbort.Enabled = true;
			btnClose.Enabled = false;

			chkStandard.Enabled = false;
			chkCalibration.Enabled = false;
			chkTicketFormats.Enabled = false;
			chkSetpoints.Enabled = false;

			// Cleared for each run so that an abort of an earlier run does not stop this one.
			m_abortDownload = false;

			// With NoErrorChecking, DownloadErrorHandler never counts errors, so the count is
			// greyed out.
			if (appSettings.DownloadErrHandling == DownloadErrorHandling.NoErrorChecking)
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

			btnBegin.Enabled = true;
			btnAbort.Enabled = false;
			btnClose.Enabled = true;

			chkStandard.Enabled = true;
			chkCalibration.Enabled = true;
			chkTicketFormats.Enabled = true;
			chkSetpoints.Enabled = true;
		}


		private void btnAbort_Click(object sender, EventArgs e)
		{
			// Begin and Close stay disabled until Download returns; btnBegin_Click then enables
			// them again.
			btnBegin.Enabled = false;
			btnAbort.Enabled = false;
			btnClose.Enabled = false;

			m_abortDownload = true;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void OnCommRetry(object sender, RetryEventArgs e)
		{
			lblCurrentCommand.Text = e.Command + "  (Retry: " + Convert.ToString(e.RetryCount) + ")";
			lblCurrentCommand.Refresh();
		}

		private void OnCommSending(object sender, SendingEventArgs e)
		{
			const string CR = "\r";
			const string LF = "\n";

			lblCurrentCommand.Text = e.Command.Replace(CR,"").Replace(LF,"");
			lblCurrentCommand.Refresh();

			// Example: 75,000 ms becomes a DateTime of 1 min 15 s, shown as "01:15". After an hour
			// the minutes start again, because only mm:ss is formatted. A negative difference
			// makes the DateTime constructor throw, and the catch leaves DateTime(0), shown as
			// "00:00".
			double tmpElapsed = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);
			DateTime elapsed = new DateTime(0);
            try
            {
                elapsed = new DateTime(TimeSpan.FromMilliseconds(tmpElapsed).Ticks);
            }
            catch (Exception) { }
			lblElapsed.Text	= string.Format("{0:mm:ss}", elapsed);
			lblElapsed.Refresh();		
		}

		private void m_comm_SendingRawCommand(object sender, SendingRawEventArgs e)
		{
			const string CR = "\r";
			const string LF = "\n";

			lblCurrentCommand.Text = e.Command.Replace(CR,"").Replace(LF,"");
			lblCurrentCommand.Refresh();

			double tmpElapsed = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);
			DateTime elapsed = new DateTime(TimeSpan.FromMilliseconds(tmpElapsed).Ticks);
			lblElapsed.Text	= string.Format("{0:mm:ss}", elapsed);
			lblElapsed.Refresh();
		}


		private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
		{
			// Handing the abort flag to the comm layer lets an abort take effect inside a section,
			// not only between sections.
			e.Cancel = m_abortDownload;
		}


		private void m_comm_CancelSendRawCommand(object sender, CancelRawSendCommandEventArgs e)
		{
			e.Cancel = m_abortDownload;
		}

		/// <summary>
		/// The error callback for every section's SendToIndicator: true stops that section, and
		/// false lets it go on with the next command. UserChoice with a stack records the command
		/// and goes on, and NoErrorChecking also goes on. StopOnFirstError stops, and so does
		/// UserChoice without a stack or any other setting.
		/// </summary>
		public bool DownloadErrorHandler(string command)
		{
			bool returnStatus = true;
			AppSettings appSettings;
			appSettings = AppSettings.Create();

			if (appSettings.DownloadErrHandling == DownloadErrorHandling.UserChoice && m_errorStack != null)
			{
				m_errorStack.Push(command);
				lblErrorCount.Text = m_errorStack.Count.ToString();
				lblErrorCount.Refresh();
				returnStatus = false;	// continue
			}
			else if (appSettings.DownloadErrHandling == DownloadErrorHandling.NoErrorChecking)
			{
                returnStatus = false;	// continue
			}
			else if (appSettings.DownloadErrHandling == DownloadErrorHandling.StopOnFirstError)
			{
				// With this setting the send stops at the first refused command, so the count can
				// only be one.
				lblErrorCount.Text = "1";
				lblErrorCount.Refresh();
			}

			return returnStatus;
		}



		#endregion //" Events "
	}
}
