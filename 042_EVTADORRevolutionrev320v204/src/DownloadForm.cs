// From 010_EVTADORRevolutionrev510/src/DownloadForm.cs, namespace renamed: the v2.04 Indicator's DownloadAll shows it and no rev320 part holds it.
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320.v204 {
	/// <summary>
	/// Dialog that sends the indicator's configuration sections through the supplied comm object,
	/// shows progress from the comm events, and lets the user abort between or during commands.
	/// </summary>
	public class DownloadForm : System.Windows.Forms.Form {
        private IIndicatorComm m_IndicatorComm;
        private Indicator m_Indicator;
        /// <summary>
        /// Millisecond tick count taken when a download starts; OnCommSending subtracts it to show
        /// the elapsed time.
        /// </summary>
        private int m_startTime;
        /// <summary>
        /// Set by Abort and cleared by Begin; Download checks it between sections and OnCommCancel
        /// passes it to the comm object so the command being sent is cancelled.
        /// </summary>
        private bool m_abortDownload;
        private bool m_audibleTone;
        /// <summary>
        /// Stack supplied by the caller that collects the text of each failed command in Log mode;
        /// it may be null, in which case failures stop the download.
        /// </summary>
        private Stack m_errorStack;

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
        private System.Windows.Forms.Label lblErrorCount;
        private System.Windows.Forms.Label label4;
        private System.ComponentModel.Container components = null;

        // winmm.dll and kernel32.dll are absent under Mono; Environment.TickCount counts the same
        // milliseconds and Console.Beep sounds the tone.
        private static int timeGetTime() => Environment.TickCount;
        private static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }

		/// <summary>
		/// Calibration can be chosen only when the calibration data is not new, and the three comm
		/// events drive the status labels while a send runs.
		/// </summary>
		public DownloadForm( IIndicatorComm IndicatorComm, Indicator Ind, Stack ErrorStack, bool ToneOnComplete ) {
			InitializeComponent();

            AppSettings settings = AppSettings.Create();
            this.lblTitle.TileImage = settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = settings.TileImageIndex;
            settings = null;

			this.m_IndicatorComm = IndicatorComm;
			this.m_Indicator = Ind;
            this.m_errorStack = ErrorStack;
            this.m_audibleTone = ToneOnComplete;

            this.m_IndicatorComm.Retry += new RetryEventHandler(OnCommRetry);
            this.m_IndicatorComm.Sending += new SendingEventHandler(OnCommSending);
            this.m_IndicatorComm.CancelSendCommand += new CancelSendCommandEventHandler(OnCommCancel);

            this.chkCalibration.Enabled = !this.m_Indicator.ScalesChild.Calibration.IsNew;
		}

		/// <summary>
		/// The comm handlers are removed here because the comm object is passed in and is not owned
		/// by the form; a new delegate with the same target and method matches the one added, so
		/// removal works.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( this.components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
            
            this.m_IndicatorComm.Retry -= new RetryEventHandler(OnCommRetry);
            this.m_IndicatorComm.Sending -= new SendingEventHandler(OnCommSending);
            this.m_IndicatorComm.CancelSendCommand -= new CancelSendCommandEventHandler(OnCommCancel);
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.lblCurrentCommand = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblElapsed = new System.Windows.Forms.Label();
            this.lblSending = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.chkTicketFormats = new System.Windows.Forms.CheckBox();
            this.btnBegin = new System.Windows.Forms.Button();
            this.chkCalibration = new System.Windows.Forms.CheckBox();
            this.chkStandard = new System.Windows.Forms.CheckBox();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(232, 171);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 32);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.Enabled = false;
            this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAbort.Location = new System.Drawing.Point(124, 171);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(88, 32);
            this.btnAbort.TabIndex = 28;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.lblErrorCount);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lblCurrentCommand);
            this.GroupBox1.Controls.Add(this.lblElapsed);
            this.GroupBox1.Controls.Add(this.lblSending);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.GroupBox1.Location = new System.Drawing.Point(8, 220);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(320, 136);
            this.GroupBox1.TabIndex = 26;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Status";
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
            this.chkTicketFormats.Location = new System.Drawing.Point(36, 108);
            this.chkTicketFormats.Name = "chkTicketFormats";
            this.chkTicketFormats.Size = new System.Drawing.Size(240, 16);
            this.chkTicketFormats.TabIndex = 32;
            this.chkTicketFormats.Text = "&Ticket Formats";
            // 
            // btnBegin
            // 
            this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBegin.Location = new System.Drawing.Point(16, 171);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(88, 32);
            this.btnBegin.TabIndex = 27;
            this.btnBegin.Text = "&Begin";
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // chkCalibration
            // 
            this.chkCalibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCalibration.Location = new System.Drawing.Point(60, 84);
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
            this.chkStandard.Location = new System.Drawing.Point(36, 60);
            this.chkStandard.Name = "chkStandard";
            this.chkStandard.Size = new System.Drawing.Size(240, 16);
            this.chkStandard.TabIndex = 30;
            this.chkStandard.Text = "&Standard Configuration";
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
            // lblErrorCount
            // 
            this.lblErrorCount.Location = new System.Drawing.Point(256, 0);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(32, 16);
            this.lblErrorCount.TabIndex = 10;
            this.lblErrorCount.Text = "0";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(184, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Error Count:";
            // 
            // DownloadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(336, 358);
            this.ControlBox = false;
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

        /// <summary>
        /// Sections are sent in a fixed order: scale, program, comm port, digital I/O and analog
        /// output (all under Standard), then ticket formats, then calibration. A false return from
        /// any send writes an error text and stops the run, and the abort flag is checked after
        /// each section.
        /// </summary>
        private void Download() {
            // This check and the next one sit before the try, so their early returns skip the tone
            // and the abort text in the finally block.
            if (!this.chkStandard.Checked && !this.chkCalibration.Checked && !this.chkTicketFormats.Checked) {
                MessageBox.Show(this, "Please select a section to download.");
                return;
            }

            if (((IIndicator)this.m_Indicator).IsInConfigMode( this.m_IndicatorComm )) {
                MessageBox.Show(this, "Please place the indicator into configuration mode to continue.");
                return;
            }

            try {
                this.m_startTime = timeGetTime();

                // Every section gets the same callback, so one error policy from AppSettings
                // governs the whole run.
                DownloadErrorHandlerCallback errorHandler = new DownloadErrorHandlerCallback( this.DownloadErrorHandler );

                if (this.chkStandard.Checked) {
                    this.lblSending.Text = "Sending Scale parameters";
                    // Refresh repaints the label at once because the send runs on the UI thread
                    // and the form would not otherwise redraw until the download ends.
                    this.lblSending.Refresh();
                    if (!this.m_Indicator.ScalesChild.SendToIndicator( this.m_IndicatorComm, errorHandler )) {
                        this.lblSending.Text = "Download Error. (Scale data)";
                        return;
                    }
                    if (this.m_abortDownload) {
                        return;
                    }

                    this.lblSending.Text = "Sending Program parameters";
                    this.lblSending.Refresh();
                    if (!this.m_Indicator.GeneralChild.SendToIndicator( this.m_IndicatorComm, errorHandler )) {
                        this.lblSending.Text = "Download Error. (Program data)";
                        return;
                    }
                    if (this.m_abortDownload) {
                        return;
                    }

                    this.lblSending.Text = "Sending Comm Port parameters";
                    this.lblSending.Refresh();
                    if (!this.m_Indicator.CommChild.SendToIndicator( this.m_IndicatorComm, errorHandler )) {
                        this.lblSending.Text = "Download Error. (Comm Port data)";
                        return;
                    }
                    if (this.m_abortDownload) {
                        return;
                    }

                    this.lblSending.Text = "Sending Digital I/O parameters";
                    this.lblSending.Refresh();
                    if (!this.m_Indicator.DigIOChild.SendToIndicator( this.m_IndicatorComm, errorHandler )) {
                        this.lblSending.Text = "Download Error. (Digital I/O data)";
                        return;
                    }
                    if (this.m_abortDownload) {
                        return;
                    }

                    this.lblSending.Text = "Sending Analog Output parameters";
                    this.lblSending.Refresh();
                    if (!this.m_Indicator.AnalogOutputs.SendToIndicator( this.m_IndicatorComm, errorHandler )) {
                        this.lblSending.Text = "Download Error. (Analog data)";
                        return;
                    }
                    if (this.m_abortDownload) {
                        return;
                    }
                }

                if (this.m_abortDownload) {
                    return;
                }

                if (this.chkTicketFormats.Checked) {
                    this.lblSending.Text = "Sending Ticket Formats";
                    this.lblSending.Refresh();
                    if (!this.m_Indicator.TicketChild.SendToIndicator( this.m_IndicatorComm, errorHandler )) {
                        this.lblSending.Text = "Download Error. (Ticket Formats)";
                        return;
                    }
                }
                if (this.m_abortDownload) {
                    return;
                }

                if (this.chkCalibration.Checked) {
                    this.lblSending.Text = "Sending Calibration data";
                    this.lblSending.Refresh();
                    if (!this.m_Indicator.ScalesChild.Calibration.SendCalibrationToIndicator( this.m_IndicatorComm, errorHandler )) {
                        this.lblSending.Text = "Download Error. (Calibration data)";
                        return;
                    }
                }
                if (this.m_abortDownload) {
                    return;
                }

                this.lblSending.Text = "Download Complete";
                return;
            }
            catch ( Exception e ) {
                MessageBox.Show("A critical error occurred while downloading the configuration data.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Trace.WriteLine( e.ToString() );
            }
            finally {
                if (this.m_audibleTone) {
                    Beep( 700, 800 );
                }
                if (this.m_abortDownload) {
                    this.lblSending.Text = "User Aborted";
                }
            }
        }

        private void btnBegin_Click(object sender, System.EventArgs e){
            AppSettings settings = AppSettings.Create();
            
            // The controls are locked while Download runs synchronously and are restored
            // afterwards, with Abort as the only enabled button.
            this.btnBegin.Enabled = false;
            this.btnAbort.Enabled = true;
            this.btnClose.Enabled = false;
            this.chkStandard.Enabled = false;
            this.chkCalibration.Enabled = false;
            this.chkTicketFormats.Enabled = false;
            // The flag is cleared so that an abort from an earlier run does not stop this one at
            // its first check.
            this.m_abortDownload = false;

            // In Ignore mode failures are never counted, so the error-count labels are greyed out.
            if (settings.DownloadErrHandling == DownloadErrorHandling.Ignore) {
                this.label4.Enabled = false;
                this.lblErrorCount.Enabled = false;
            }
            else {
                this.label4.Enabled = true;
                this.lblErrorCount.Enabled = true;
            }

            this.Download();

            this.btnBegin.Enabled = true;
            this.btnAbort.Enabled = false;
            this.btnClose.Enabled = true;
            this.chkStandard.Enabled = true;
            // The calibration checkbox is set again from the same rule as in the constructor
            // rather than simply turned on.
            this.chkCalibration.Enabled = !this.m_Indicator.ScalesChild.Calibration.IsNew;
            this.chkTicketFormats.Enabled = true;
        }

        /// <summary>
        /// All three buttons are disabled so that nothing else can start until btnBegin_Click
        /// restores them after Download returns.
        /// </summary>
        private void btnAbort_Click(object sender, System.EventArgs e){
            this.btnBegin.Enabled = false;
            this.btnAbort.Enabled = false;
            this.btnClose.Enabled = false;
            this.m_abortDownload = true;
        }

        private void btnClose_Click(object sender, System.EventArgs e){
            this.Close();
        }

        private void OnCommRetry( object sender, RetryEventArgs e ) {
            // Shows the retried command with its try count, for example "W  (Retry: 2)".
            this.lblCurrentCommand.Text = e.Command + "  (Retry: " + Convert.ToString( e.RetryCount ) + ")";
            this.lblCurrentCommand.Refresh();
        }

        private void OnCommSending( object sender, SendingEventArgs e ) {
            // Carriage returns are stripped so that the command fits on the single-line label.
            string chop = "\r";

            this.lblCurrentCommand.Text = e.Command.Replace( chop, "" );
            this.lblCurrentCommand.Refresh();

            // Example: 83,500 ms becomes a DateTime of 00:01:23.5 on the first day, which formats
            // as "01:23". Because mm holds only minutes 0–59, 3,723,000 ms shows "02:03".
            double time = Convert.ToDouble(timeGetTime() - m_startTime);
            DateTime elapsedDate = new DateTime(0);
            // A negative difference makes the DateTime constructor throw; the empty catch then
            // leaves DateTime(0), which shows "00:00".
            try {
                elapsedDate = new DateTime( TimeSpan.FromMilliseconds( time ).Ticks );
            }
            catch ( Exception ) {}

            this.lblElapsed.Text = String.Format( "{0:mm:ss}", elapsedDate );
            this.lblElapsed.Refresh();
        }
        private void OnCommCancel( object sender, CancelSendCommandEventArgs e ) {
            // The comm object reads Cancel before sending, so an abort stops the next command
            // without waiting for the end of the current section.
            e.Cancel = this.m_abortDownload;
        }

        /// <summary>
        /// Called by each section's send on a failed command; returning true stops that section,
        /// and returning false lets it carry on. Log mode with a stack pushes the command and
        /// continues, for example turning a count of 2 into 3. Ignore mode continues without
        /// recording anything. Abort mode shows 1 and stops, as does Log mode with a null stack or
        /// any other setting.
        /// </summary>
        public bool DownloadErrorHandler( string Command ) {
            // Stopping is the default, so any setting not matched below ends the download at the
            // first failure.
            bool cancel = true;

            AppSettings settings = AppSettings.Create();
            if (settings.DownloadErrHandling == DownloadErrorHandling.Log && this.m_errorStack != null) {
                this.m_errorStack.Push( Command );
                this.lblErrorCount.Text = this.m_errorStack.Count.ToString();
                this.lblErrorCount.Refresh();
                cancel = false;
            }
            else if (settings.DownloadErrHandling == DownloadErrorHandling.Ignore) { // Ignore Errors.
                cancel = false;
            }
            else if (settings.DownloadErrHandling == DownloadErrorHandling.Abort) {
                this.lblErrorCount.Text = "1";
                this.lblErrorCount.Refresh();
            }

            return cancel;
        }
    }
}
