/*
 * Shows a dialog that sends an indicator's stored configuration to the device over an
 * IIndicatorComm link, one section at a time. The Begin click locks the controls and runs
 * Download. Download checks that at least one section is chosen and asks the indicator about
 * configuration mode. It then calls SendToIndicator on each chosen section in a fixed order and
 * stops at the first failure or at the next abort check. Events from the link update the
 * current-command and elapsed-time labels, and they pass the shared abort flag back so a send in
 * progress can be cancelled. Commands that fail go to DownloadErrorHandler, whose result depends
 * on the error-handling setting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3
{
    public class DownloadForm : Form
    {
        /// <summary>
        /// Set by the Abort button and cleared at each Begin. Download reads it between sections,
        /// and OnCommCancel reads it during a send.
        /// </summary>
        private bool m_abortDownload;
        /// <summary>
        /// When true, the finally block in Download beeps at the end of every run that gets past
        /// the mode check, whether it succeeded, failed or was aborted.
        /// </summary>
        private readonly bool m_audibleTone;
        private readonly IIndicatorComm m_comm;
        /// <summary>
        /// Supplied by the caller and may be null. DownloadErrorHandler pushes failed commands onto
        /// it only in NotifyAndPauseUser mode, so the caller can read them after the dialog closes.
        /// </summary>
        private readonly Stack m_errorStack;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Millisecond count from timeGetTime, taken when sending starts. OnCommSending subtracts
        /// it from the current count to get the elapsed time.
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
        internal CheckBox chkCalibration;
        internal CheckBox chkStandard;
        private Label lblErrorCount;
        private Label label4;
        private System.ComponentModel.Container components = null;
        private CheckBox chkSetpoints;
        private OpenFileDialog openFileDialog;
        private CheckBox chkFormats;

        /// <summary>
        /// The three comm events are subscribed here and unsubscribed in Dispose, so the form
        /// reacts to every command sent through m_comm while it exists.
        /// </summary>
        public DownloadForm(IIndicatorComm comm, Indicator indicator, Stack errorStack, bool toneOnComplete)
        {
            InitializeComponent();

            AppSettings settings = AppSettings.Create();

            lblTitle.TileImage = settings.TileBackgrounds;
            lblTitle.TileImageIndex = settings.TileImageIndex;

            m_comm = comm;
            m_indicator = indicator;
            m_errorStack = errorStack;
            m_audibleTone = toneOnComplete;

            m_comm.Retry += OnCommRetry;
            m_comm.Sending += OnCommSending;
            m_comm.CancelSendCommand += OnCommCancel;
        }

        /// <summary>
        /// Removes every LF, splits on CR, trims each piece and sends each non-blank line with the
        /// given timing and retry values. For example, "A\r\nB\r\n" becomes "A\rB\r", which splits
        /// into "A", "B" and "", and the empty piece is skipped. When a send fails, the callback
        /// runs, and a true result ends the loop with false. Calling DoEvents after each line lets
        /// clicks such as Abort be handled while the UI thread is busy.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines, int characterDelay, int responseTimeout, int maxRetryCount)
        {
            configLines = configLines.Replace("\n", "");
            foreach (string line in configLines.Split('\r').Select(t => t.Trim()))
            {
                if (line.Length > 0)
                {
                    if (!indicatorComm.SendCommand(line, characterDelay, responseTimeout, maxRetryCount))
                        if (callbackFunc(line)) return false;
                }
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Same line splitting as the overload above, but each line is sent with SendCommand's own
        /// default timing and retry values.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines)
        {
            configLines = configLines.Replace("\n", "");
            foreach (string line in configLines.Split('\r').Select(t => t.Trim()))
            {
                if (line.Length > 0)
                {
                    if (!indicatorComm.SendCommand(line))
                        if (callbackFunc(line)) return false;
                }
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Only raises the flag; sending goes on until Download reaches its next check or the comm
        /// layer asks OnCommCancel. Disabling all three buttons stops a second click, and the
        /// finally block in btnBegin_Click turns them back on when Download returns.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            btnBegin.Enabled = false;
            btnAbort.Enabled = false;
            btnClose.Enabled = false;
            m_abortDownload = true;
        }

        /// <summary>
        /// Download runs synchronously on the UI thread. The finally block restores the buttons and
        /// check boxes even if Download throws.
        /// </summary>
        private void btnBegin_Click(object sender, EventArgs e)
        {
            AppSettings settings = AppSettings.Create();
            try
            {
                btnBegin.Enabled = false;
                btnAbort.Enabled = true;
                btnClose.Enabled = false;
                chkStandard.Enabled = false;
                chkCalibration.Enabled = false;
                chkSetpoints.Enabled = false;

                m_abortDownload = false;

                // The error-count labels are greyed out in SilentlyIgnore mode, since
                // DownloadErrorHandler never updates the count in that mode.
                if (settings.DownloadErrHandling == DownloadErrorHandling.SilentlyIgnore)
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
                chkSetpoints.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Download()
        {
            // Returns before any communication when no section box is ticked.
            if (chkStandard.Checked == false && chkCalibration.Checked == false && chkFormats.Checked == false && chkSetpoints.Checked == false)
            {
                MessageBox.Show(this, Resources.DownloadForm_Download_Please_select_a_section_to_download_);
                return;
            }
            try
            {
                // Any exception while querying the indicator is traced and reported as a
                // connection problem, and nothing is sent.
                if (((IIndicator)m_indicator).IsInConfigMode(m_comm))
                {
                    MessageBox.Show(this, Resources.DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_);
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                MessageBox.Show(this, Resources.DownloadForm_Download_Unable_to_communicate_with_the_indicator__Check_the_connection_and_try_again_);
                return;
            }

            try
            {
                // Starts the clock that OnCommSending uses for the elapsed-time label.
                m_startTime = NativeMethods.timeGetTime();

                // Passed to every section's SendToIndicator, so every failed command in this run
                // goes through DownloadErrorHandler.
                Func<string, bool> callbackFunc = DownloadErrorHandler;

                // Send standard configuration
                if (chkStandard.Checked)
                {

                    // Refresh forces a repaint right away, because the UI thread stays busy
                    // sending until Download returns.
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Scale_parameters;

                    this.lblSending.Refresh();

                    // Each section is sent in order. A false result leaves an error message in
                    // lblSending and returns at once, so later sections are skipped, and the
                    // finally block still runs.
                    if (!m_indicator.SystemConfig.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___System_Config_;
                        return;
                    }
                    if (m_abortDownload) return;

                    if (!m_indicator.Loadcell.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Loadcell_data_;
                        return;
                    }
                    if (m_abortDownload) return;

                    if (!m_indicator.LoadcellAssignment.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                        return;
                    }
                    if (m_abortDownload) return;

                    if (!m_indicator.ScalesGeneral.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                        return;
                    }
                    if (m_abortDownload) return;

                    if (!m_indicator.Scales.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                        return;
                    }
                    if (m_abortDownload) return;


                    lblSending.Text = Resources.DownloadForm_Download_Sending_Program_parameters;

                    this.lblSending.Refresh();

                    if (!m_indicator.GeneralFeatures.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Program_data_;
                        return;
                    }
                    if (m_abortDownload) return;

                    lblSending.Text = Resources.DownloadForm_Download_Sending_Comm_Port_parameters;

                    this.lblSending.Refresh();

                    if (!m_indicator.CommPorts.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;
                        return;
                    }
                    if (m_abortDownload) return;

                    lblSending.Text = Resources.DownloadForm_Download_Sending_Ethernet_TCP_IP_parameters;

                    this.lblSending.Refresh();

                    if (!m_indicator.EthernetTcp.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Ethernet_TCP_IP_data_;
                        return;
                    }
                    if (m_abortDownload) return;

                    lblSending.Text = Resources.DownloadForm_Download_Sending_Digital_I_O_parameters;

                    this.lblSending.Refresh();

                    if (!m_indicator.DigitalIo.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Digital_I_O_data_;
                        return;
                    }
                    if (m_abortDownload) return;

                    lblSending.Text = Resources.DownloadForm_Download_Sending_Analog_Output_parameters;

                    this.lblSending.Refresh();

                    if (!m_indicator.AnalogOutputs.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Analog_Output_data_;
                        return;
                    }
                    if (m_abortDownload) return;

                    lblSending.Text = Resources.DownloadForm_Download_Sending_Fieldbus_parameters;

                    this.lblSending.Refresh();

                    if (!m_indicator.Fieldbus.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Fieldbus_data_;
                        return;
                    }
                    if (m_abortDownload) return;
                }
                if (m_abortDownload) return;

                // Send calibration data
                if (chkCalibration.Checked)
                {

                    lblSending.Text = Resources.DownloadForm_Download_Sending_Calibration_data;

                    this.lblSending.Refresh();

                    // Only scales that report calibration support are sent. The abort flag is not
                    // checked inside this loop, so an abort takes effect here only through
                    // OnCommCancel or after the loop ends.
                    foreach (Scale.ScaleData scale in m_indicator.Scales.Where(scale => scale.ScaleSupportsCalibration))
                    {
                        if (!scale.SendCalibrationDataToIndicator(m_comm, callbackFunc))
                        {
                            // The scale's CommandSuffix fills the placeholder in the message, so
                            // the label shows which scale failed.
                            lblSending.Text = string.Format(Resources.DownloadForm_Download_Download_Error___Calibration_data__1_, scale.CommandSuffix);
                            return;
                        }
                    }
                }
                if (m_abortDownload) return;


                if (chkFormats.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Formats;

                    this.lblSending.Refresh();

                    if (!m_indicator.Formatting.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Formats_;
                        return;
                    }
                }
                if (m_abortDownload) return;

                if (chkSetpoints.Checked)
                {
                    lblSending.Text = Resources.DownloadForm_Download_Sending_Setpoints;

                    this.lblSending.Refresh();

                    if (!m_indicator.Setpoints.SendToIndicator(m_comm, callbackFunc))
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Error___Setpoints_;
                        return;
                    }
                }
                if (m_abortDownload) return;

                // Reached only when every chosen section was sent and no abort was seen.
                lblSending.Text = Resources.DownloadForm_Download_Download_Complete;

            }
            catch (Exception err)
            {
                // An unexpected exception from any section ends the run with a message box and a
                // trace entry, not an unhandled crash.
                MessageBox.Show(Resources.DownloadForm_Download_Download_Error, Resources.DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Trace.WriteLine(err.ToString());
            }
            finally
            {
                // Plays a 700 Hz tone for 800 ms through the kernel32 Beep call.
                if (m_audibleTone)
                    NativeMethods.Beep(700, 800);
                // Runs after any return, so an abort replaces whatever status text was set last,
                // including an error message.
                if (m_abortDownload)
                {
                    lblSending.Text = Resources.DownloadForm_Download_User_Aborted;
                }
            }
        }


        /// <summary>
        /// Gives the comm layer the current abort flag, which lets Abort stop a command already
        /// being sent, not only between sections.
        /// </summary>
        private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
        {
            e.Cancel = m_abortDownload;
        }

        private void OnCommRetry(object sender, RetryEventArgs e)
        {
            // For example, the third try of "XYZ" shows "XYZ  (Retry: 2)" if the comm layer counts
            // retries from one.
            lblCurrentCommand.Text = $@"{e.Command}  (Retry: {e.RetryCount})";
            lblCurrentCommand.Refresh();
        }

        private void OnCommSending(object sender, SendingEventArgs e)
        {
            // The CR is removed so the command shows on a single line in the label.
            lblCurrentCommand.Text = e.Command.Replace("\r", string.Empty);
            lblCurrentCommand.Refresh();

            // The time is put into a DateTime only so it can be shown as mm:ss. For example,
            // 83,500 ms shows "01:23". The hour part is not shown, so 3,690,000 ms shows "01:30".
            var elapsed = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);
            DateTime time = new DateTime(0);
            try
            {
                // A negative elapsed value makes the DateTime constructor throw. The empty catch
                // then keeps the zero time, so the label shows "00:00".
                time = new DateTime(TimeSpan.FromMilliseconds(elapsed).Ticks);
            }
            catch (Exception)
            {

            }
            lblElapsed.Text = $"{time:mm:ss}";
            lblElapsed.Refresh();
        }

        /// <summary>
        /// Returns false in NotifyAndPauseUser mode (when a stack was given) and in SilentlyIgnore
        /// mode. It returns true in NotifyAndQuitDownload mode, in pause mode with a null stack,
        /// and for any other setting. With TransmitParameters, true stops the section and false
        /// lets it go on to the next line.
        /// </summary>
        public bool DownloadErrorHandler(string command)
        {
            var ret = true;
            var settings = AppSettings.Create();
            if (settings.DownloadErrHandling == DownloadErrorHandling.NotifyAndPauseUser &&
                m_errorStack != null)
            {
                // Every failed command is kept on the caller's stack, and the label shows how many
                // are stored so far.
                m_errorStack.Push(command);
                lblErrorCount.Text = m_errorStack.Count.ToString();
                lblErrorCount.Refresh();
                ret = false;
            }
            else if (settings.DownloadErrHandling == DownloadErrorHandling.SilentlyIgnore)
            {
                ret = false;
            }
            else if (settings.DownloadErrHandling == DownloadErrorHandling.NotifyAndQuitDownload)
            {
                // The count is fixed at 1 because a true result ends the download after this first
                // error.
                lblErrorCount.Text = @"1";
                lblErrorCount.Refresh();
            }

            return ret;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls. Standard Configuration is ticked by default, Abort starts disabled,
        /// and ControlBox is false, so the user can only close the form with the Close button.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new TileLabel();
            GroupBox1 = new GroupBox();
            lblErrorCount = new Label();
            label4 = new Label();
            lblElapsed = new Label();
            lblSending = new Label();
            lblCurrentCommand = new GradientLabel();
            Label3 = new Label();
            Label2 = new Label();
            Label1 = new Label();
            btnAbort = new Button();
            btnClose = new Button();
            btnBegin = new Button();
            chkCalibration = new CheckBox();
            chkStandard = new CheckBox();
            chkSetpoints = new CheckBox();
            openFileDialog = new OpenFileDialog();
            chkFormats = new CheckBox();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.BackColor = SystemColors.ControlDark;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25f);
            lblTitle.ForeColor = SystemColors.HighlightText;
            lblTitle.ImeMode = ImeMode.NoControl;
            lblTitle.Location = new System.Drawing.Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(336, 40);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "Download Configuration";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupBox1
            // 
            GroupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            GroupBox1.Controls.Add(lblErrorCount);
            GroupBox1.Controls.Add(label4);
            GroupBox1.Controls.Add(lblElapsed);
            GroupBox1.Controls.Add(lblSending);
            GroupBox1.Controls.Add(lblCurrentCommand);
            GroupBox1.Controls.Add(Label3);
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Location = new System.Drawing.Point(8, 225);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(320, 135);
            GroupBox1.TabIndex = 12;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Status";
            // 
            // lblErrorCount
            // 
            lblErrorCount.Location = new System.Drawing.Point(264, 0);
            lblErrorCount.Name = "lblErrorCount";
            lblErrorCount.Size = new System.Drawing.Size(32, 16);
            lblErrorCount.TabIndex = 12;
            lblErrorCount.Text = "0";
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(192, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(72, 16);
            label4.TabIndex = 11;
            label4.Text = "Error Count:";
            // 
            // lblElapsed
            // 
            lblElapsed.ImeMode = ImeMode.NoControl;
            lblElapsed.Location = new System.Drawing.Point(104, 48);
            lblElapsed.Name = "lblElapsed";
            lblElapsed.Size = new System.Drawing.Size(192, 16);
            lblElapsed.TabIndex = 3;
            // 
            // lblSending
            // 
            lblSending.ImeMode = ImeMode.NoControl;
            lblSending.Location = new System.Drawing.Point(104, 24);
            lblSending.Name = "lblSending";
            lblSending.Size = new System.Drawing.Size(192, 16);
            lblSending.TabIndex = 1;
            // 
            // lblCurrentCommand
            // 
            lblCurrentCommand.BorderColor = SystemColors.Highlight;
            lblCurrentCommand.ColorLeft = SystemColors.Window;
            lblCurrentCommand.ColorRight = SystemColors.Control;
            lblCurrentCommand.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            lblCurrentCommand.EnableColorBorder = true;
            lblCurrentCommand.EnableGradient = true;
            lblCurrentCommand.ImeMode = ImeMode.NoControl;
            lblCurrentCommand.Location = new System.Drawing.Point(16, 96);
            lblCurrentCommand.Name = "lblCurrentCommand";
            lblCurrentCommand.Size = new System.Drawing.Size(288, 24);
            lblCurrentCommand.TabIndex = 5;
            lblCurrentCommand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label3
            // 
            Label3.ImeMode = ImeMode.NoControl;
            Label3.Location = new System.Drawing.Point(16, 80);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(136, 16);
            Label3.TabIndex = 4;
            Label3.Text = "Current Command";
            // 
            // Label2
            // 
            Label2.ImeMode = ImeMode.NoControl;
            Label2.Location = new System.Drawing.Point(16, 48);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(80, 16);
            Label2.TabIndex = 2;
            Label2.Text = "Elapsed Time:";
            // 
            // Label1
            // 
            Label1.ImeMode = ImeMode.NoControl;
            Label1.Location = new System.Drawing.Point(16, 24);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(80, 16);
            Label1.TabIndex = 0;
            Label1.Text = "Sending:";
            // 
            // btnAbort
            // 
            btnAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAbort.Enabled = false;
            btnAbort.ImeMode = ImeMode.NoControl;
            btnAbort.Location = new System.Drawing.Point(124, 175);
            btnAbort.Name = "btnAbort";
            btnAbort.Size = new System.Drawing.Size(88, 32);
            btnAbort.TabIndex = 10;
            btnAbort.Text = "&Abort";
            btnAbort.Click += btnAbort_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClose.ImeMode = ImeMode.NoControl;
            btnClose.Location = new System.Drawing.Point(232, 175);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(88, 32);
            btnClose.TabIndex = 11;
            btnClose.Text = "&Close";
            btnClose.Click += btnClose_Click;
            // 
            // btnBegin
            // 
            btnBegin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnBegin.ImeMode = ImeMode.NoControl;
            btnBegin.Location = new System.Drawing.Point(16, 175);
            btnBegin.Name = "btnBegin";
            btnBegin.Size = new System.Drawing.Size(88, 32);
            btnBegin.TabIndex = 9;
            btnBegin.Text = "&Begin";
            btnBegin.Click += btnBegin_Click;
            // 
            // chkCalibration
            // 
            chkCalibration.ImeMode = ImeMode.NoControl;
            chkCalibration.Location = new System.Drawing.Point(60, 76);
            chkCalibration.Name = "chkCalibration";
            chkCalibration.Size = new System.Drawing.Size(240, 16);
            chkCalibration.TabIndex = 1;
            chkCalibration.Text = "&Calibration Data";
            // 
            // chkStandard
            // 
            chkStandard.Checked = true;
            chkStandard.CheckState = CheckState.Checked;
            chkStandard.ImeMode = ImeMode.NoControl;
            chkStandard.Location = new System.Drawing.Point(36, 52);
            chkStandard.Name = "chkStandard";
            chkStandard.Size = new System.Drawing.Size(240, 18);
            chkStandard.TabIndex = 0;
            chkStandard.Text = "&Standard Configuration";
            // 
            // chkSetpoints
            // 
            chkSetpoints.ImeMode = ImeMode.NoControl;
            chkSetpoints.Location = new System.Drawing.Point(36, 117);
            chkSetpoints.Name = "chkSetpoints";
            chkSetpoints.Size = new System.Drawing.Size(250, 18);
            chkSetpoints.TabIndex = 3;
            chkSetpoints.Text = "Setpoints";
            // 
            // chkFormats
            // 
            chkFormats.ImeMode = ImeMode.NoControl;
            chkFormats.Location = new System.Drawing.Point(36, 97);
            chkFormats.Name = "chkFormats";
            chkFormats.Size = new System.Drawing.Size(250, 18);
            chkFormats.TabIndex = 13;
            chkFormats.Text = "Data Formats";
            // 
            // DownloadForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(336, 366);
            ControlBox = false;
            Controls.Add(chkFormats);
            Controls.Add(chkSetpoints);
            Controls.Add(chkCalibration);
            Controls.Add(chkStandard);
            Controls.Add(btnAbort);
            Controls.Add(btnClose);
            Controls.Add(btnBegin);
            Controls.Add(GroupBox1);
            Controls.Add(lblTitle);
            Font = new System.Drawing.Font("Tahoma", 8.25f);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DownloadForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Download";
            GroupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The comm event handlers are removed on every call, including one with disposing false,
        /// so m_comm keeps no reference to this form afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);

            m_comm.Retry -= OnCommRetry;
            m_comm.Sending -= OnCommSending;
            m_comm.CancelSendCommand -= OnCommCancel;
        }

        /// <summary>
        /// timeGetTime returns milliseconds since Windows started, and Beep takes a frequency in
        /// hertz and a duration in milliseconds.
        /// </summary>
        private static class NativeMethods
        {
            [DllImport("winmm.dll")]
            public static extern int timeGetTime();

            [DllImport("kernel32")]
            public static extern bool Beep(int freq, int dur);
        }
    }
}
