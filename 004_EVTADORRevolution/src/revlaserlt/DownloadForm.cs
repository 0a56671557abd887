/*
 * Runs a configuration download to an indicator and reports its progress. Begin calls Download,
 * which sends the general, communications and formatting sections in that order through the shared
 * comm object and then a save command. It stops at the first failure or when the abort flag is
 * set. The comm object's events drive the display: Sending shows the current command and elapsed
 * time, Retry shows the retry count, and CancelSendCommand passes the abort flag back. Per-command
 * failures go to DownloadErrorHandler, whose answer depends on the error-handling setting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices; // For P/Invoke

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revlaserlt
{
	//-------------------------------------------------------------------------
	public class DownloadForm : Form
	{
		//---------------------------------------------------------------------
		// Member Variables
		private bool m_abortDownload;
		/// <summary>
		/// When true, the tone sounds at the end of every download, whether it succeeded, failed or
		/// was aborted.
		/// </summary>
		private bool m_audibleTone;
		/// <summary>
		/// Comes from the caller. Failed commands are pushed here only when errors are queued and
		/// the stack is not null.
		/// </summary>
		private Stack m_errorStack;
		private Indicator m_Indicator;
		private IIndicatorComm m_IndicatorComm;
		/// <summary>
		/// Tick count in milliseconds taken when Download starts. OnCommSending subtracts it to
		/// show the elapsed time.
		/// </summary>
		private int m_startTime;

		//---------------------------------------------------------------------
		private System.Windows.Forms.Label lblErrorCount;
		private System.Windows.Forms.Label label4;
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
		private System.ComponentModel.Container components = null;

		//==========================Win32 API Calls [BEGIN]==================
		// kernel32.dll and winmm.dll are absent under Mono; Console.Beep sounds the tone and
		// Environment.TickCount counts the same milliseconds.
		static bool Beep(Int32 freq, Int32 dur) { Console.Beep(freq, dur); return true; }
		static int timeGetTime() => Environment.TickCount;
		//==========================Win32 API Calls [END]====================

		//---------------------------------------------------------------------
		public DownloadForm (IIndicatorComm IndicatorComm, Indicator Ind, Stack ErrorStack, bool ToneOnComplete)
		{
			InitializeComponent();

			AppSettings appSettings = AppSettings.Create();

			lblTitle.TileImage = appSettings.TileBackgrounds;
			lblTitle.TileImageIndex = appSettings.TileImageIndex;
			appSettings = null;

			m_IndicatorComm = IndicatorComm;
			m_Indicator = Ind;
			m_errorStack = ErrorStack;
			m_audibleTone = ToneOnComplete;

			// These handlers stay attached until Dispose removes them.
			m_IndicatorComm.Retry += new RetryEventHandler(OnCommRetry);
			m_IndicatorComm.Sending += new SendingEventHandler(OnCommSending);
			m_IndicatorComm.CancelSendCommand += new CancelSendCommandEventHandler(OnCommCancel);
		}

		//---------------------------------------------------------------------
		private void btnAbort_Click (object sender, EventArgs e)
		{
			btnBegin.Enabled = false;
			btnAbort.Enabled = false;
			btnClose.Enabled = false;

			// This only sets the flag. Download checks it between sections, and OnCommCancel hands
			// it to the comm object. All three buttons stay disabled until btnBegin_Click
			// re-enables them after Download returns.
			m_abortDownload = true;
		}

		//---------------------------------------------------------------------
		private void btnBegin_Click (object sender, EventArgs e)
		{
			AppSettings appSettings = AppSettings.Create();

			btnBegin.Enabled = false;
			btnAbort.Enabled = true;
			btnClose.Enabled = false;

			m_abortDownload = false;

			// The error count labels are greyed out when errors are ignored, because
			// DownloadErrorHandler never updates the count in that mode.
			if ( appSettings.DownloadErrHandling ==	DownloadErrorHandling.IgnoreErrors )
			{
				label4.Enabled = false;
				lblErrorCount.Enabled = false;
			}
			else
			{
				label4.Enabled = true;
				lblErrorCount.Enabled = true;
			}
			
			// Download runs synchronously inside this handler. The buttons are restored only after
			// it returns, whether it finished, failed, was aborted or threw.
			Download();

			btnBegin.Enabled = true;
			btnAbort.Enabled = false;
			btnClose.Enabled = true;
		}

		//---------------------------------------------------------------------
		private void btnClose_Click (object sender, EventArgs e)
		{
			Close();
		}
		
		//---------------------------------------------------------------------
		private void Download()
		{
			try
			{  
				m_startTime = timeGetTime();

				// One delegate is shared by all three sections, so every failed command from any
				// section reaches DownloadErrorHandler.
				DownloadErrorHandlerCallback DEHCallback = new DownloadErrorHandlerCallback(DownloadErrorHandler);

				lblSending.Text = "Sending General Parameters";
				// Refresh repaints the label at once, because the send that follows runs on the UI
				// thread before control returns to the message loop.
				lblSending.Refresh();
                if (m_Indicator.GeneralChild.SendToIndicator(m_IndicatorComm, DEHCallback) == false)
				{
					lblSending.Text = "Download Error. (General data)";
					return;
				}

				// Abort is only checked between sections. Within a section, stopping depends on
				// OnCommCancel.
				if (m_abortDownload)
					return;

				lblSending.Text = "Sending Communications Parameters";
				lblSending.Refresh();
                if (m_Indicator.CommChild.SendToIndicator(m_IndicatorComm, DEHCallback) == false)
				{
					lblSending.Text = "Download Error. (Comm Port data)";
					return;
				}

				if (m_abortDownload)
					return;

				lblSending.Text = "Sending Formatting Parameters";
				lblSending.Refresh();
                if (m_Indicator.FormattingData.SendToIndicator(m_IndicatorComm, DEHCallback) == false)
				{
					lblSending.Text = "Download Error. (Formatting)";
					return;
				}

				if (m_abortDownload)
					return;

				// The save command is sent only after all three sections report success.
				if (m_IndicatorComm.SendCommand("SAVE.CFG\r\n") == false)
				{
					lblSending.Text = "Configuration Save Error.";
					return;
				}

				lblSending.Text = "Download Complete";
			}
			catch (Exception ex)
			{
				MessageBox.Show("A critical error occurred while downloading the configuration data.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
			finally
			{
				// This runs after success, failure, an early return or an exception alike. If
				// enabled, it beeps at 700 Hz for 800 ms, and it replaces any status text with
				// User Aborted whenever the abort flag is set.
				if (m_audibleTone)
					Beep(700, 800);

				if (m_abortDownload)
					lblSending.Text = "User Aborted";
			}
		}

		//---------------------------------------------------------------------
		private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
		{
			// Setting e.Cancel to the abort flag lets the comm object stop a send once Abort has
			// been pressed.
			e.Cancel = m_abortDownload;
		}

		//---------------------------------------------------------------------
		private void OnCommRetry(object sender, RetryEventArgs e)
		{
			lblCurrentCommand.Text = @e.Command + "  (Retry: " + Convert.ToString(e.RetryCount, CultureInfo.CurrentCulture) + ")";
			lblCurrentCommand.Refresh();
		}

		//---------------------------------------------------------------------
		private void OnCommSending(object sender, SendingEventArgs e)
		{
			String strCr = "\r";

			// Only carriage returns are removed, so a command sent as SAVE.CFG\r\n is shown
			// without its \r.
			lblCurrentCommand.Text = e.Command.Replace(strCr, "");
			lblCurrentCommand.Refresh();

			// The elapsed milliseconds become ticks of a DateTime counted from zero, so 125000 ms
			// shows as 02:05 under mm:ss, and hours are not shown. If the difference is negative,
			// the constructor throws and the display stays at 00:00.
			double currtime = Convert.ToDouble(timeGetTime() - m_startTime);
			DateTime datetime = new DateTime(0);
			try
			{
				datetime = new System.DateTime(TimeSpan.FromMilliseconds(currtime).Ticks);
			}
			catch (System.Exception) {}

			lblElapsed.Text = String.Format("{0:mm:ss}", datetime);
			lblElapsed.Refresh();
		}

		//---------------------------------------------------------------------
		public bool DownloadErrorHandler(string Command)
		{
			// This returns false for QueueErrors with a stack (after pushing the command and
			// showing the stack count) and for IgnoreErrors. It returns true for StopErrors (after
			// showing a count of 1) and in every other case, including QueueErrors with a null
			// stack. What the result causes is decided by the SendToIndicator callers.
			bool bContinue = true;
			AppSettings appSettings = AppSettings.Create();

			if ( appSettings.DownloadErrHandling == DownloadErrorHandling.QueueErrors
				&& ( m_errorStack != null ) )
			{
				m_errorStack.Push(Command);
				lblErrorCount.Text = m_errorStack.Count.ToString();
				lblErrorCount.Refresh();
				bContinue = false;
			}
			else if (appSettings.DownloadErrHandling == DownloadErrorHandling.IgnoreErrors)
			{ // Don't do anything
				bContinue = false;
			}
			else if (appSettings.DownloadErrHandling == DownloadErrorHandling.StopErrors)
			{
				lblErrorCount.Text = "1";
				lblErrorCount.Refresh();
			}

			return bContinue;
		}
		
		//---------------------------------------------------------------------
		private void InitializeComponent()
		{
			lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			GroupBox1 = new System.Windows.Forms.GroupBox();
			lblErrorCount = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			lblElapsed = new System.Windows.Forms.Label();
			lblSending = new System.Windows.Forms.Label();
			lblCurrentCommand = new EVTADOR.Revolution.Library.GradientLabel();
			Label3 = new System.Windows.Forms.Label();
			Label2 = new System.Windows.Forms.Label();
			Label1 = new System.Windows.Forms.Label();
			btnAbort = new System.Windows.Forms.Button();
			btnClose = new System.Windows.Forms.Button();
			btnBegin = new System.Windows.Forms.Button();
			GroupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// lblTitle
			// 
			lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F);
			lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
			lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			lblTitle.Location = new System.Drawing.Point(0, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new System.Drawing.Size(336, 40);
			lblTitle.TabIndex = 1;
			lblTitle.Text = "Download Configuration";
			lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GroupBox1
			// 
			GroupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			GroupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
							lblErrorCount,
							this.label4,
							lblElapsed,
							lblSending,
							lblCurrentCommand,
							Label3,
							Label2,
							Label1});
			GroupBox1.Location = new System.Drawing.Point(8, 147);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new System.Drawing.Size(320, 136);
			GroupBox1.TabIndex = 8;
			GroupBox1.TabStop = false;
			GroupBox1.Text = "Status";
			// 
			// lblErrorCount
			// 
			lblErrorCount.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			lblErrorCount.Location = new System.Drawing.Point(264, 0);
			lblErrorCount.Name = "lblErrorCount";
			lblErrorCount.Size = new System.Drawing.Size(32, 16);
			lblErrorCount.TabIndex = 12;
			lblErrorCount.Text = "0";
			// 
			// label4
			// 
			this.label4.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label4.Location = new System.Drawing.Point(192, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Error Count:";
			// 
			// lblElapsed
			// 
			lblElapsed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			lblElapsed.Location = new System.Drawing.Point(104, 48);
			lblElapsed.Name = "lblElapsed";
			lblElapsed.Size = new System.Drawing.Size(192, 16);
			lblElapsed.TabIndex = 3;
			// 
			// lblSending
			// 
			lblSending.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			lblSending.Location = new System.Drawing.Point(104, 24);
			lblSending.Name = "lblSending";
			lblSending.Size = new System.Drawing.Size(192, 16);
			lblSending.TabIndex = 1;
			// 
			// lblCurrentCommand
			// 
			lblCurrentCommand.BorderColor = System.Drawing.SystemColors.Highlight;
			lblCurrentCommand.ColorLeft = System.Drawing.SystemColors.Window;
			lblCurrentCommand.ColorRight = System.Drawing.SystemColors.Control;
			lblCurrentCommand.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			lblCurrentCommand.EnableColorBorder = true;
			lblCurrentCommand.EnableGradient = true;
			lblCurrentCommand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			lblCurrentCommand.Location = new System.Drawing.Point(16, 96);
			lblCurrentCommand.Name = "lblCurrentCommand";
			lblCurrentCommand.Size = new System.Drawing.Size(288, 24);
			lblCurrentCommand.TabIndex = 5;
			lblCurrentCommand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label3
			// 
			Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			Label3.Location = new System.Drawing.Point(16, 80);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(136, 16);
			Label3.TabIndex = 4;
			Label3.Text = "Current Command";
			// 
			// Label2
			// 
			Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			Label2.Location = new System.Drawing.Point(16, 48);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(80, 16);
			Label2.TabIndex = 2;
			Label2.Text = "Elapsed Time:";
			// 
			// Label1
			// 
			Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			Label1.Location = new System.Drawing.Point(16, 24);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(80, 16);
			Label1.TabIndex = 0;
			Label1.Text = "Sending:";
			// 
			// btnAbort
			// 
			btnAbort.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			btnAbort.Enabled = false;
			btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			btnAbort.Location = new System.Drawing.Point(125, 77);
			btnAbort.Name = "btnAbort";
			btnAbort.Size = new System.Drawing.Size(88, 32);
			btnAbort.TabIndex = 10;
			btnAbort.Text = "&Abort";
			btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// btnClose
			// 
			btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			btnClose.Location = new System.Drawing.Point(233, 77);
			btnClose.Name = "btnClose";
			btnClose.Size = new System.Drawing.Size(88, 32);
			btnClose.TabIndex = 11;
			btnClose.Text = "&Close";
			btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnBegin
			// 
			btnBegin.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			btnBegin.Location = new System.Drawing.Point(17, 77);
			btnBegin.Name = "btnBegin";
			btnBegin.Size = new System.Drawing.Size(88, 32);
			btnBegin.TabIndex = 9;
			btnBegin.Text = "&Begin";
			btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
			// 
			// DownloadForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			ClientSize = new System.Drawing.Size(336, 293);
			ControlBox = false;
			Controls.AddRange(new System.Windows.Forms.Control[] {
							btnAbort,
							btnClose,
							btnBegin,
							GroupBox1,
							lblTitle});
			Font = new System.Drawing.Font("Tahoma", 8.25F);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DownloadForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Download";
			GroupBox1.ResumeLayout(false);
			ResumeLayout(false);

		}

		//---------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

			// Unregister events...
			m_IndicatorComm.Retry -= new RetryEventHandler(OnCommRetry);
			// Together with the line above, these detach the handlers added in the constructor.
			// The caller-supplied comm object then no longer calls into this disposed form.
			m_IndicatorComm.Sending -= new SendingEventHandler(OnCommSending);
			m_IndicatorComm.CancelSendCommand -= new CancelSendCommandEventHandler(OnCommCancel);
		}
	}
}
