/*
 * A modal dialog that sends the chosen sections of an indicator's configuration (standard
 * parameters, ticket formats, calibration data for scales "#1" and "#2", and Ids) over an
 * IIndicatorComm link. Begin disables the controls and runs Download synchronously on the UI
 * thread, sending each section in a fixed order. The comm object's Sending and Retry events update
 * the status labels as commands go out. Abort only sets a shared flag, which Download checks
 * between sections and OnCommCancel passes back to the comm object. Commands the indicator rejects
 * go to DownloadErrorHandler, which decides from the application settings whether the download
 * continues.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart
{
	/// <summary>
	/// The form holds the comm subscriptions from construction until Dispose, so one instance
	/// serves one indicator and one comm object for its whole life.
	/// </summary>
	public class DownloadForm : System.Windows.Forms.Form 
	{
		private IIndicatorComm m_comm;
		private Indicator m_indicator;
		/// <summary>
		/// Tick count taken when a download starts; OnCommSending subtracts it to show the elapsed
		/// time.
		/// </summary>
		private int m_startTime;
		/// <summary>
		/// Shared by btnAbort_Click (sets it), btnBegin_Click (clears it), Download (checks it
		/// between sections) and OnCommCancel (passes it to the comm object).
		/// </summary>
		private bool m_abortDownload;
		private bool m_audibleTone;

		/// <summary>
		/// Supplied by the caller and never cleared here, so failed commands and the shown count
		/// build up across repeated downloads.
		/// </summary>
		private Stack m_errorStack;

		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label lblElapsed;
		internal System.Windows.Forms.Label lblSending;
		internal EVTADOR.Revolution.Library.GradientLabel lblCurrentCommand;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Button btnAbort;
		internal System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.Button btnBegin;
		internal System.Windows.Forms.CheckBox chkTicketFormats;
		internal System.Windows.Forms.CheckBox chkCalibration;
		internal System.Windows.Forms.CheckBox chkStandard;
		private System.Windows.Forms.Label lblErrorCount;
		private System.Windows.Forms.Label label4;
		internal System.Windows.Forms.CheckBox idCheckbox;
		private System.ComponentModel.Container components = null;

		public DownloadForm(IIndicatorComm comm, Indicator indicator, Stack errorStack, bool toneOnComplete)
		{
			InitializeComponent();

			Library.AppSettings appSettings = Library.AppSettings.Create();
			this.lblTitle.TileImage = appSettings.TileBackgrounds;
			this.lblTitle.TileImageIndex = appSettings.TileImageIndex;
			appSettings = null;

			m_comm = comm;
			m_indicator = indicator;
			m_errorStack = errorStack;
			m_audibleTone = toneOnComplete;
			// These three handlers are removed in Dispose; until then every send through m_comm,
			// including sends made by other code, updates this form.
			m_comm.Retry += new RetryEventHandler(this.OnCommRetry);
			m_comm.Sending += new SendingEventHandler(this.OnCommSending);
			m_comm.CancelSendCommand += new CancelSendCommandEventHandler(this.OnCommCancel);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout; the Ids, Ticket Formats and Standard boxes start checked and
		/// Calibration starts unchecked, so calibration data is sent only on request.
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
            this.idCheckbox = new System.Windows.Forms.CheckBox();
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
            this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.GroupBox1.Location = new System.Drawing.Point(8, 218);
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
            this.btnAbort.Location = new System.Drawing.Point(124, 169);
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
            this.btnClose.Location = new System.Drawing.Point(232, 169);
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
            this.btnBegin.Location = new System.Drawing.Point(16, 169);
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
            // idCheckbox
            // 
            this.idCheckbox.Checked = true;
            this.idCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.idCheckbox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.idCheckbox.Location = new System.Drawing.Point(32, 128);
            this.idCheckbox.Name = "idCheckbox";
            this.idCheckbox.Size = new System.Drawing.Size(240, 16);
            this.idCheckbox.TabIndex = 15;
            this.idCheckbox.Text = "&Ids";
            // 
            // DownloadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(336, 360);
            this.ControlBox = false;
            this.Controls.Add(this.idCheckbox);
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

		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose (disposing);
			// The handlers are removed after base disposal and whatever the disposing flag is, so
			// the comm object stops calling into this form once it is torn down.
			m_comm.Retry -= new RetryEventHandler(this.OnCommRetry);
			m_comm.Sending -= new SendingEventHandler(this.OnCommSending);
			m_comm.CancelSendCommand -= new CancelSendCommandEventHandler(this.OnCommCancel);
		}

		//**************************************************
		// Name: Download()
		// Desc: This function downloads configuration 
		//   data to the indicator
		// Inputs: none
		// Return: void
		//**************************************************
		private void Download()
		{
			// With nothing selected the method returns before the try block, so no tone sounds and
			// the start time is not reset.
			if(chkStandard.Checked == false && chkCalibration.Checked == false && !chkTicketFormats.Checked && !idCheckbox.Checked)
			{
				MessageBox.Show(this, "Please select a section to download.");
				return;
			}

			if(((IIndicator)m_indicator).IsInConfigMode(m_comm) == true)
			{
				MessageBox.Show(this, "Please place the indicator into configuration mode to continue.");
				return;
			}

			try
			{
				// Sets the zero point for the elapsed time before the first command is sent.
				m_startTime = NativeMethods.timeGetTime();

				// One delegate is shared by every section, so all of them follow the same error
				// policy.
				DownloadErrorHandlerCallback downloadErrorHandlerCallback = new DownloadErrorHandlerCallback(this.DownloadErrorHandler);

				if(chkStandard.Checked == true)
				{
					lblSending.Text = "Sending Scale parameters";
					lblSending.Refresh();
					// Each SendToIndicator that returns false stops the whole download, leaving
					// the section name in the label; later sections are not attempted.
					if(m_indicator.Scales.SendToIndicator(m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Scale data)";
						return;
					}
					if(m_abortDownload == true) return;

					lblSending.Text = "Sending Program parameters";
					lblSending.Refresh();
					if(m_indicator.GeneralFeatures.SendToIndicator(m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Program data)";
						return;
					}
					if(m_abortDownload == true) return;

					lblSending.Text = "Sending Comm Port parameters";
					lblSending.Refresh();
					if(m_indicator.CommPorts.SendToIndicator(m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Comm Port data)";
						return;
					}
					if(m_abortDownload == true) return;

					lblSending.Text = "Sending Ethernet parameters";
					lblSending.Refresh();
					if(m_indicator.Ethernet.SendToIndicator(m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Ethernet data)";
						return;
					}
					if(m_abortDownload == true) return;

					lblSending.Text = "Sending Stream parameters";
					lblSending.Refresh();

					lblSending.Text = "Sending Digital I/O parameters";
					lblSending.Refresh();
					if(m_indicator.DigitalIO.SendToIndicator(m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Digital I/O data)";
						return;
					}
					if(m_abortDownload == true) return;
				}
				// Re-checked after each section block, so an abort given during a section that is
				// not selected still stops before the next one.
				if(m_abortDownload == true) return;

				if(chkTicketFormats.Checked == true)
				{
					lblSending.Text = "Sending Ticket Formats";
					lblSending.Refresh();
					if(m_indicator.Tickets.SendToIndicator(m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Ticket Formats)";
						return;
					}
				}
				if(m_abortDownload == true) return;

				if(chkCalibration.Checked == true)
				{
					lblSending.Text = "Sending Calibration data";
					lblSending.Refresh();
					// Calibration is sent for scale "#1" and then "#2"; if "#1" fails, "#2" is not
					// sent.
					if(m_indicator.Scales.GetScaleData("#1").SendCalibrationDataToIndicator(m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Calibration data #1)";
						return;
					}
					if(m_indicator.Scales.GetScaleData("#2").SendCalibrationDataToIndicator(m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Calibration data #2)";
						return;
					}
				}
				if(m_abortDownload == true) return;

				if(this.idCheckbox.Checked)
				{
					lblSending.Text = "Sending Ids";
					lblSending.Refresh();
					if(this.m_indicator.Ids.SendToIndicator(this.m_comm, downloadErrorHandlerCallback) == false)
					{
						lblSending.Text = "Download Error. (Ids)";
						return;
					}

				}
				if(m_abortDownload == true) return;

				// Reached only when every selected section succeeded and no abort was seen.
				lblSending.Text = "Download Complete";
			}
			catch(Exception e)
			{
				MessageBox.Show("A critical error occurred while downloading the configuration data.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Trace.WriteLine(e.ToString());
			}
			finally
			{
				// Runs after success, after an early return on a section error or abort, and after
				// an exception, so the tone marks every ending inside the try block.
				if(m_audibleTone == true) 
				{
					NativeMethods.Beep(700, 800);
				}
				if(m_abortDownload == true)
				{
					lblSending.Text = "User Aborted";
				}
			}
		}

		//**************************************************
		// Name: TransmitParameters()
		// Desc: This function sends each line of the 
		//   configuration text to the indicator
		// Inputs: comm, error callback, config lines,
		//   character delay, response timeout, retry count
		// Return: false if the callback aborted the send
		//**************************************************
		virtual protected bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines, int characterDelay, int responseTimeout, int maxRetryCount)
		{
			// Converting '\n' to '\r' lets CR, LF and CRLF endings all split the same way;
			// "A\r\nB" becomes "A\r\rB" and splits into "A", "", "B", and the empty entry is
			// skipped below.
			char textDelimiter = '\r';
			char lineDelimiter = '\n';
			configLines = configLines.Replace(lineDelimiter, textDelimiter);
			string[] commands = configLines.Split(textDelimiter);

			for(int i = 0; i <= commands.GetUpperBound(0); i++)
			{
				string command = commands[i].Trim();
				if(command.Length > 0)
				{
					if(IndicatorComm.SendCommand(command, characterDelay, responseTimeout, maxRetryCount) == false)
					{
						// A failed command is handed to the callback; a true result stops at once
						// with false, otherwise sending goes on with the next line.
						if(callbackFunc(command) == true) return(false);
					}
				}
				// Pumps the message loop after each line so an Abort click can be handled while
				// the loop is running on the UI thread.
				Application.DoEvents();
			}
			return(true);
		}

		//**************************************************
		// Name: TransmitParameters()
		// Desc: This function sends each line of the 
		//   configuration text to the indicator
		// Inputs: comm, error callback, config lines
		// Return: false if the callback aborted the send
		//**************************************************
		virtual protected bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
		{
			// Same splitting as the overload above, but each command is sent with the comm
			// object's own delay, timeout and retry defaults.
			char textDelimiter = '\r';
			char lineDelimiter = '\n';
			configLines = configLines.Replace(lineDelimiter, textDelimiter);
			string[] commands = configLines.Split(textDelimiter);

			for(int i = 0; i <= commands.GetUpperBound(0); i++)
			{
				string command = commands[i].Trim();
				if(command.Length > 0)
				{
					if(IndicatorComm.SendCommand(command) == false)
					{
						if(callbackFunc(command) == true) return(false);
					}
				}
				Application.DoEvents();
			}
			return(true);
		}

		//**************************************************
		// Name: btnBegin_Click()
		// Desc: Event handler for the Begin button
		// Inputs: ...
		// Return: none
		//**************************************************
		private void btnBegin_Click(object sender, System.EventArgs e)
		{
			// Settings are read once per click, so a change to the error-handling mode takes
			// effect on the next Begin.
			Library.AppSettings appSettings = Library.AppSettings.Create();
			try
			{
				btnBegin.Enabled = false;
				btnAbort.Enabled = true;
				btnClose.Enabled = false;
				chkStandard.Enabled = false;
				chkCalibration.Enabled = false;
				chkTicketFormats.Enabled = false;
				idCheckbox.Enabled = false;

				// Clears any abort left over from an earlier run, so OnCommCancel and the checks
				// in Download start from false.
				m_abortDownload = false;

				if(appSettings.DownloadErrHandling == Library.DownloadErrorHandling.IgnoreErrors)
				{
					// In IgnoreErrors mode no failures are counted, so the error-count labels are
					// greyed.
					this.label4.Enabled = false;
					this.lblErrorCount.Enabled = false;
				}
				else
				{
					this.label4.Enabled = true;
					this.lblErrorCount.Enabled = true;
				}

				Download();	
			}
			finally
			{
				// The finally block restores the controls even if Download throws, including after
				// an abort that disabled Begin and Close.
				btnBegin.Enabled = true;
				btnAbort.Enabled = false;
				btnClose.Enabled = true;
				chkStandard.Enabled = true;
				chkCalibration.Enabled = true;
				chkTicketFormats.Enabled = true;
				idCheckbox.Enabled = true;
			}
		}
		//**************************************************
		// Name: btnAbort_Click()
		// Desc: Event handler for the Abort button
		// Inputs: ...
		// Return: none
		//**************************************************
		private void btnAbort_Click(object sender, System.EventArgs e)
		{
			// Begin and Close are enabled again only when the download returns. The download
			// itself stops only when control next returns to a flag check or to the cancel event.
			btnBegin.Enabled = false;
			btnAbort.Enabled = false;
			btnClose.Enabled = false;
			m_abortDownload = true;
		}

		//**************************************************
		// Name: btnClose_Click()
		// Desc: Event handler for the Close button
		// Inputs: ...
		// Return: none
		//**************************************************
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Close is disabled while a download runs, so this handler can only run between
			// downloads.
			Close();
		}

		//**************************************************
		// Name: OnCommRetry()
		// Desc: event handler for the Comm Retry Event
		// Inputs: RetryEventArgs e
		// Return: none
		//**************************************************
		private void OnCommRetry(object sender, RetryEventArgs e)
		{
			// For example, command "XYZ" on its second retry shows "XYZ  (Retry: 2)".
			lblCurrentCommand.Text = e.Command + "  (Retry: " + Convert.ToString(e.RetryCount) + ")";
			lblCurrentCommand.Refresh();
		}

		//**************************************************
		// Name: OnCommSending()
		// Desc: event handler for the Comm Sending Event
		// Inputs: SendingEventArgs e
		// Return: none
		//**************************************************
		private void OnCommSending(object sender, SendingEventArgs e)
		{
			string cr = "\r";
			// Carriage returns are removed so the command fits on the single-line label.
			lblCurrentCommand.Text = e.Command.Replace(cr, "");
			lblCurrentCommand.Refresh();
			// For example, a start at 10,000 and a current count of 85,000 give 75,000 ms.
			double ms = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);
			DateTime t = new DateTime(0);
			try
			{
				 // 75,000 ms becomes 1 minute 15 seconds after tick zero; if the constructor
				 // throws, t stays at zero.
				 t = new DateTime(TimeSpan.FromMilliseconds(ms).Ticks);
			}
			catch
			{
			}
			
			
			// Only minutes and seconds are shown, so 75,000 ms shows "01:15" and a run past an
			// hour starts again from "00".
			lblElapsed.Text = String.Format("{0:mm:ss}", t);
			lblElapsed.Refresh();
		}

		//**************************************************
		// Name: OnCommCancel()
		// Desc: event handler for the Comm Cancel Event
		// Inputs: CancelSendCommandEventArgs e
		// Return: none
		//**************************************************
		private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
		{
			// The value is set again on every raise; it is true only from an Abort click until the
			// next Begin.
			e.Cancel = m_abortDownload;
		}

		//**************************************************
		// Name: DownloadErrorHandler()
		// Desc: The error handle that the download form will
		//	 use to determine what to do when an indicator
		//	 fails to accept a command.
		// Inputs: the command that failed
		// Return: true to abort the download
		//**************************************************
		public bool DownloadErrorHandler(string command)
		{
			// Aborting is the default, so any mode that no branch below matches ends the download.
			bool bAbortDownload = true;
			Library.AppSettings appSettings = Library.AppSettings.Create();
			// SaveOnErrorQueue continues only when a stack was supplied; with a null stack no
			// branch matches and the download aborts. For example, if the stack already holds 2
			// commands, a third failure makes the label show "3".
			if(appSettings.DownloadErrHandling == Library.DownloadErrorHandling.SaveOnErrorQueue && m_errorStack != null)
			{
				m_errorStack.Push(command);
				lblErrorCount.Text = m_errorStack.Count.ToString();
				lblErrorCount.Refresh();
				bAbortDownload = false;
			}
			else if(appSettings.DownloadErrHandling == Library.DownloadErrorHandling.IgnoreErrors)
			{
				// In this mode a rejected command is not recorded anywhere, and sending carries
				// on.
				bAbortDownload = false;
			}
			else if(appSettings.DownloadErrHandling == Library.DownloadErrorHandling.AbortOnError)
			{
				// Only one failure can happen in this mode before the download stops, so the count
				// is set to 1 rather than taken from the stack.
				lblErrorCount.Text = "1";
				lblErrorCount.Refresh();
			}
			return(bAbortDownload);
		}

		#region Native Methods
		private class NativeMethods
		{
			// winmm.dll and kernel32.dll are absent under Mono; Environment.TickCount counts the same
			// milliseconds and Console.Beep sounds the tone.
			public static Int32 timeGetTime() { return Environment.TickCount; }

			/// <summary>
			/// Always returns true, so callers cannot tell from the result whether the tone
			/// sounded.
			/// </summary>
			public static bool Beep(Int32 freq, Int32 dur) { Console.Beep(freq, dur); return true; }
		}
		#endregion
	}
}
