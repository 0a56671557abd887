/*
 * A dialog that lets the user choose configuration sections and send them to an indicator over an
 * IIndicatorComm link while showing live progress. The constructor subscribes to the link's Retry,
 * Sending and CancelSendCommand events, and Dispose removes those handlers. Begin locks the
 * controls, runs Download on the calling thread, then unlocks them. During a send, the event
 * handlers update the status labels, and OnCommCancel passes the abort flag back to the link.
 * Download also checks that flag between sections. Every section shares DownloadErrorHandler,
 * which reads AppSettings to decide whether to count failures on the caller's stack.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120plus {
  public class DownloadForm : System.Windows.Forms.Form {
    // winmm.dll and kernel32.dll are absent under Mono; Environment.TickCount counts the same
    // milliseconds and Console.Beep sounds the tone.
    static int timeGetTime() => Environment.TickCount;
    static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }

    private IIndicatorComm            m_IndicatorComm;
    private Indicator                 m_Indicator;
    /// <summary>
    /// Set when Download starts and read by OnCommSending, so the elapsed display counts from the
    /// current run.
    /// </summary>
    private int                       m_startTime;
    /// <summary>
    /// Cleared by Begin and set by Abort. Download reads it between sections, and OnCommCancel
    /// reads it for each command.
    /// </summary>
    private bool                      m_abortDownload;
    private bool                      m_audibleTone;
    private Label lblErrorCount;
    private Label label4;
    /// <summary>
    /// Supplied by the caller and may be null. Only DownloadErrorHandler pushes to it, and only in
    /// KeepGoing mode.
    /// </summary>
    private Stack                     m_errorStack;
    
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
    
    private System.ComponentModel.Container components = null;

    public DownloadForm(IIndicatorComm IndicatorComm, Indicator Ind, Stack ErrorStack, bool ToneOnComplete) {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      AppSettings appSettings = AppSettings.Create();
      lblTitle.TileImage      = appSettings.TileBackgrounds;
      lblTitle.TileImageIndex = appSettings.TileImageIndex;
      appSettings             = null;
      m_IndicatorComm         = IndicatorComm;
      m_Indicator             = Ind;
      m_errorStack            = ErrorStack;
      m_audibleTone           = ToneOnComplete;
      m_IndicatorComm.Retry          += new RetryEventHandler(OnCommRetry);
      m_IndicatorComm.Sending        += new SendingEventHandler(OnCommSending);
      m_IndicatorComm.CancelSendCommand += new CancelSendCommandEventHandler(OnCommCancel);

      // Calibration cannot be chosen when the calibration object reports IsNew.
      chkCalibration.Enabled = !m_Indicator.ScalesChild.Calibration.IsNew;
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);

      // Removing a newly created delegate still detaches the one added in the constructor, because
      // delegate equality compares target and method.
      m_IndicatorComm.Retry          -= new RetryEventHandler(OnCommRetry);
      m_IndicatorComm.Sending        -= new SendingEventHandler(OnCommSending);
      m_IndicatorComm.CancelSendCommand -= new CancelSendCommandEventHandler(OnCommCancel);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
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
      this.chkTicketFormats = new System.Windows.Forms.CheckBox();
      this.chkCalibration = new System.Windows.Forms.CheckBox();
      this.chkStandard = new System.Windows.Forms.CheckBox();
      this.lblErrorCount = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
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
      this.lblTitle.TileImage = false;
      this.lblTitle.TileImageIndex = 0;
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
      this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
      this.GroupBox1.Location = new System.Drawing.Point(8, 212);
      this.GroupBox1.Name = "GroupBox1";
      this.GroupBox1.Size = new System.Drawing.Size(320, 136);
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
      this.btnAbort.Location = new System.Drawing.Point(124, 163);
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.Size = new System.Drawing.Size(88, 32);
      this.btnAbort.TabIndex = 10;
      this.btnAbort.Text = "&Abort";
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // btnClose
      // 
      this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnClose.Location = new System.Drawing.Point(232, 163);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(88, 32);
      this.btnClose.TabIndex = 11;
      this.btnClose.Text = "&Close";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnBegin
      // 
      this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnBegin.Location = new System.Drawing.Point(16, 163);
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
      // lblErrorCount
      // 
      this.lblErrorCount.Location = new System.Drawing.Point(256, 0);
      this.lblErrorCount.Name = "lblErrorCount";
      this.lblErrorCount.Size = new System.Drawing.Size(32, 16);
      this.lblErrorCount.TabIndex = 12;
      this.lblErrorCount.Text = "0";
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(184, 0);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(72, 16);
      this.label4.TabIndex = 11;
      this.label4.Text = "Error Count:";
      // 
      // DownloadForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(336, 358);
      this.ControlBox = false;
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
    /// Sends the selected sections in a fixed order: scale, program, comm port and setpoints (together under
    /// Standard), then ticket formats, then calibration. The first section that fails stops the run
    /// and names itself in lblSending.
    /// </summary>
    private void Download() {
      // With no section ticked there is nothing to send, so the method returns before the timer
      // starts and without a tone.
      if (!this.chkStandard.Checked &&
          !this.chkCalibration.Checked &&
          !this.chkTicketFormats.Checked) {
        MessageBox.Show(this, "Please select a section to download.");
        return;
      }
      if (((IIndicator)m_Indicator).IsInConfigMode(m_IndicatorComm)) {
        MessageBox.Show(this, "Please place the indicator into configuration mode to continue.");
        return;
      }

      try {
        // Resetting the start here makes the Elapsed label restart at 00:00 on each Begin.
        m_startTime = timeGetTime();
        // A single callback instance is passed to every section, so all failures go through the
        // same policy.
        DownloadErrorHandlerCallback errorHandler = new DownloadErrorHandlerCallback(this.DownloadErrorHandler);

        if (this.chkStandard.Checked) {
          this.lblSending.Text = "Sending Scale parameters";
          // Refresh repaints at once, so the new text shows while the send below is still running.
          this.lblSending.Refresh();
          if (!m_Indicator.ScalesChild.SendToIndicator(m_IndicatorComm, errorHandler)) {
            this.lblSending.Text = "Download Error. (Scale data)";
            return;
          }
          // A section can return true after being cancelled partway through, so the flag is
          // checked after each section before the next one starts.
          if (this.m_abortDownload) {
            return;
          }

          this.lblSending.Text = "Sending Program parameters";
          this.lblSending.Refresh();
          if (!m_Indicator.GeneralChild.SendToIndicator(m_IndicatorComm, errorHandler)) {
            this.lblSending.Text = "Download Error. (Program data)";
            return;
          }
          if (this.m_abortDownload) {
            return;
          }

          this.lblSending.Text = "Sending Comm Port parameters";
          this.lblSending.Refresh();
          if (!m_Indicator.CommChild.SendToIndicator(m_IndicatorComm, errorHandler)) {
            this.lblSending.Text = "Download Error. (Comm Port data)";
            return;
          }
          if (this.m_abortDownload) {
            return;
          }

          this.lblSending.Text = "Sending Setpoint parameters";
          this.lblSending.Refresh();
          if (!m_Indicator.Setpoints.SendToIndicator(m_IndicatorComm, errorHandler)) {
            this.lblSending.Text = "Download Error. (Setpoint data)";
            return;
          }
          if (this.m_abortDownload) {
            return;
          }
        }

        if (this.chkTicketFormats.Checked) {
          this.lblSending.Text = "Sending Ticket Format";
          this.lblSending.Refresh();
          if (!this.m_Indicator.TicketChild.SendToIndicator(m_IndicatorComm, errorHandler)) {
            this.lblSending.Text = "Download Error. (Ticket Formats)";
            return;
          }
        }
        // This check sits outside the ticket block, so it also runs when ticket formats were not
        // selected.
        if (this.m_abortDownload) {
          return;
        }


        if (this.chkCalibration.Checked) {
          this.lblSending.Text = "Sending Calibration data";
          this.lblSending.Refresh();
          if (!this.m_Indicator.ScalesChild.Calibration.SendCalibrationToIndicator(this.m_IndicatorComm, errorHandler)) {
            this.lblSending.Text = "Download Error. (Calibration data)";
            return;
          }
        }
        if (this.m_abortDownload) {
          return;
        }

        this.lblSending.Text = "Download Complete";
      }
      catch(Exception err) {
        // Details go only to Trace. lblSending keeps its last "Sending ..." text.
        MessageBox.Show("A critical error occurred while downloading the configuration data.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        Trace.WriteLine(err.ToString());
      }
      finally {
        // The finally block runs on success, on a section error, on abort and after an exception,
        // so the tone marks any end of a run that passed the checks above.
        if (m_audibleTone) {
          Beep(700, 800);
        }
        if (this.m_abortDownload) {
          // This replaces whatever status was set last, including a "Download Error" message.
          this.lblSending.Text = "User Aborted";
        }
      }
    }

    private void btnBegin_Click(object sender, System.EventArgs e) {
      AppSettings appSettings = AppSettings.Create();

      this.btnBegin.Enabled = false;
      this.btnAbort.Enabled = true;
      this.btnClose.Enabled = false;
      this.chkStandard.Enabled = false;
      this.chkCalibration.Enabled = false;
      this.chkTicketFormats.Enabled = false;
      this.m_abortDownload = false;

      // In Skip mode failures are never counted, so the error count labels are greyed out.
      if (appSettings.DownloadErrHandling == DownloadErrorHandling.Skip) {
        this.label4.Enabled = false;
        this.lblErrorCount.Enabled = false;
      }
      else {
        this.label4.Enabled = true;
        this.lblErrorCount.Enabled = true;
      }

      // Download runs to completion before the controls below are re-enabled.
      this.Download();

      this.btnBegin.Enabled = true;
      this.btnAbort.Enabled = false;
      this.btnClose.Enabled = true;
      this.chkStandard.Enabled = true;
      this.chkCalibration.Enabled = true;
      this.chkTicketFormats.Enabled = true;
    }

    /// <summary>
    /// Only sets the flag; Begin and Close stay disabled until the download returns.
    /// The running section stops at its next cancel check or section boundary.
    /// </summary>
    private void btnAbort_Click(object sender, System.EventArgs e) {
      this.btnBegin.Enabled = false;
      this.btnAbort.Enabled = false;
      this.btnClose.Enabled = false;
      this.m_abortDownload = true;
    }

    private void btnClose_Click(object sender, System.EventArgs e) {
      Close();
    }
    private void OnCommRetry(object sender, RetryEventArgs e) {
      // For example, command "W1" on its second retry shows "W1  (Retry: 2)".
      this.lblCurrentCommand.Text = e.Command + "  (Retry: " + Convert.ToString(e.RetryCount, CultureInfo.CurrentCulture) + ")";
      this.lblCurrentCommand.Refresh();
    }

    private void OnCommSending(object sender, SendingEventArgs e) {
      // Carriage returns (0x0D) are stripped so the command text fits on the one-line label.
      string cr = Convert.ToChar(0xD).ToString();

      this.lblCurrentCommand.Text = e.Command.Replace(cr, "");
      this.lblCurrentCommand.Refresh();

      // For example, 75,000 ms becomes a DateTime 75 seconds after zero, which displays as
      // "01:15".
      double lapsed = Convert.ToDouble(timeGetTime() - m_startTime);
      DateTime dt = new DateTime(0);
      try {
        // Negative ticks make the DateTime constructor throw, and the catch then leaves dt at
        // zero, so the label shows 00:00.
        dt = new DateTime(TimeSpan.FromMilliseconds(lapsed).Ticks);
      }
      catch(Exception) {}

      // mm is the minute-of-hour part, so the display wraps after an hour: 3,725,000 ms shows
      // "02:05".
      this.lblElapsed.Text = String.Format("{0:mm:ss}", dt);
      this.lblElapsed.Refresh();
      return;
    }

    private void OnCommCancel(object sender, CancelSendCommandEventArgs e) {
      // The link asks this before sending a command, and an abort cancels that send.
      e.Cancel = this.m_abortDownload;
    }

    /// <summary>
    /// Returns false in KeepGoing mode when a stack is present, and in Skip mode. It returns true
    /// in Stop mode and in KeepGoing mode when the stack is null.
    /// </summary>
    public bool DownloadErrorHandler(string Command) {
      bool r = true;

      AppSettings appSettings = AppSettings.Create();
      if ((appSettings.DownloadErrHandling == DownloadErrorHandling.KeepGoing) &&
          (this.m_errorStack != null)) {
        // Each failed command is pushed once, so the displayed count equals the stack size,
        // including any entries pushed before this dialog opened.
        this.m_errorStack.Push(Command);
        this.lblErrorCount.Text = this.m_errorStack.Count.ToString();
        this.lblErrorCount.Refresh();
        r = false;
      }
      else if (appSettings.DownloadErrHandling == DownloadErrorHandling.Skip) {
        r = false;
      }
      else if (appSettings.DownloadErrHandling == DownloadErrorHandling.Stop) {
        // Stop mode shows a fixed count of 1 and stores nothing.
        this.lblErrorCount.Text = "1";
        this.lblErrorCount.Refresh();
      }
      return r;
    }
  }
}
