/*
 * A dialog that sends the checked parts of an Indicator's configuration over an IIndicatorComm
 * link. Begin locks the inputs and calls Download, which sends each checked section in a fixed
 * order and passes DownloadErrorHandler as the callback for failed commands. The comm link raises
 * Sending, Retry and CancelSendCommand events, which the form uses to show the current command and
 * elapsed time, and to cancel once Abort has set m_abortDownload. The constructor subscribes to
 * those events and Dispose unsubscribes from them.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    /// <summary>
    /// Sends the selected configuration sections to the indicator.
    /// </summary>
    public class DownloadForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplied by the caller and used for every send; its events drive the status labels.
        /// </summary>
        private IIndicatorComm m_IndicatorComm;
        /// <summary>
        /// Holds the section objects (general, load cell, scales and so on) whose SendToIndicator
        /// methods do the actual transfer.
        /// </summary>
        private Indicator m_Indicator;
        /// <summary>
        /// Millisecond count from timeGetTime taken when a download starts; OnCommSending subtracts
        /// it to show the elapsed time.
        /// </summary>
        private int m_startTime;
        /// <summary>
        /// Set by btnAbort_Click and cleared by btnBegin_Click; Download checks it between sections
        /// and OnCommCancel hands it to the comm layer.
        /// </summary>
        private bool m_abortDownload;
        private bool m_audibleTone;
        private Label lblErrorCount;
        private Label label4;
        private CheckBox uxIncludeLinearCalibration;
        /// <summary>
        /// Supplied by the caller and may be null; in Automatic error handling each failed command
        /// is pushed onto it.
        /// </summary>
        private System.Collections.Stack m_errorStack;
        internal TileLabel lblTitle;
        internal GroupBox GroupBox1;
        internal System.Windows.Forms.Label lblElapsed;
        internal System.Windows.Forms.Label lblSending;
        internal GradientLabel lblCurrentCommand;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Button btnAbort;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.Button btnBegin;
        internal CheckBox chkTicketFormats;
        internal CheckBox chkCalibration;
        internal CheckBox chkStandard;
        private CheckBox chkSetpoints;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// timeGetTime returns milliseconds since the system started, used here only as a
        /// difference between two readings.
        /// </summary>
        [DllImport("winmm.dll")]
        static extern int timeGetTime();

        [DllImport("kernel32.dll")]
        static extern bool Beep(int freq, int dur);
        
        public DownloadForm(IIndicatorComm IndicatorComm, Indicator Ind, System.Collections.Stack ErrorStack, bool ToneOnComplete)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            AppSettings appSettings = AppSettings.Create();

            lblTitle.TileImage = appSettings.TileBackgrounds;
            lblTitle.TileImageIndex = appSettings.TileImageIndex;
            appSettings = null;

            this.m_IndicatorComm = IndicatorComm;
            this.m_Indicator = Ind;
            this.m_errorStack = ErrorStack;
            this.m_audibleTone = ToneOnComplete;
            // These handlers are removed in Dispose, so the form stops receiving comm events after
            // it is disposed.
            this.m_IndicatorComm.Retry += new RetryEventHandler(this.OnCommRetry);
            this.m_IndicatorComm.Sending += new SendingEventHandler(this.OnCommSending);
            this.m_IndicatorComm.CancelSendCommand += new CancelSendCommandEventHandler(this.OnCommCancel);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            this.m_IndicatorComm.Retry -= new RetryEventHandler(this.OnCommRetry);
            this.m_IndicatorComm.Sending -= new SendingEventHandler(this.OnCommSending);
            this.m_IndicatorComm.CancelSendCommand -= new CancelSendCommandEventHandler(this.OnCommCancel);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.chkSetpoints = new System.Windows.Forms.CheckBox();
            this.uxIncludeLinearCalibration = new System.Windows.Forms.CheckBox();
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
            this.GroupBox1.Controls.Add(this.lblErrorCount);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lblElapsed);
            this.GroupBox1.Controls.Add(this.lblSending);
            this.GroupBox1.Controls.Add(this.lblCurrentCommand);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.GroupBox1.Location = new System.Drawing.Point(8, 224);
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
            this.btnAbort.Enabled = false;
            this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAbort.Location = new System.Drawing.Point(128, 176);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(88, 32);
            this.btnAbort.TabIndex = 10;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnClose
            // 
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(232, 176);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 32);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnBegin
            // 
            this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBegin.Location = new System.Drawing.Point(16, 176);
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
            this.chkTicketFormats.Location = new System.Drawing.Point(40, 128);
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
            this.chkSetpoints.Location = new System.Drawing.Point(40, 152);
            this.chkSetpoints.Name = "chkSetpoints";
            this.chkSetpoints.Size = new System.Drawing.Size(250, 18);
            this.chkSetpoints.TabIndex = 15;
            this.chkSetpoints.Text = "Setpoints";
            // 
            // uxIncludeLinearCalibration
            // 
            this.uxIncludeLinearCalibration.Location = new System.Drawing.Point(88, 104);
            this.uxIncludeLinearCalibration.Name = "uxIncludeLinearCalibration";
            this.uxIncludeLinearCalibration.Size = new System.Drawing.Size(216, 16);
            this.uxIncludeLinearCalibration.TabIndex = 16;
            this.uxIncludeLinearCalibration.Text = "Linear Calibration Data";
            // 
            // DownloadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(336, 367);
            this.ControlBox = false;
            this.Controls.Add(this.uxIncludeLinearCalibration);
            this.Controls.Add(this.chkSetpoints);
            this.Controls.Add(this.chkTicketFormats);
            this.Controls.Add(this.chkStandard);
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
        #endregion

        /// <summary>
        /// Sends each selected configuration section to the indicator, stopping
        /// on the first failed section or when the user aborts.
        /// </summary>
        private void Download()
        {
            // No section checked means nothing to send, so the user is told and no timer, beep or
            // status change happens.
            if (!chkStandard.Checked && !chkCalibration.Checked && !chkTicketFormats.Checked && !chkSetpoints.Checked)
            {
                MessageBox.Show(this, "Please select a section to download.");
                return;
            }


            //Verify the connected indicator's setup mode.

            if (m_Indicator.IsInConfigMode(m_IndicatorComm))
            {
                MessageBox.Show(this, "Please place the cyleDex2 into setup mode to continue.");
                return;
            }

            try
            {
                // The start time is taken inside the try, so the elapsed display counts from the
                // first section sent.
                m_startTime = timeGetTime();

                // Intialize the callback method that is invoked when downloading errors are encoutered.
                DownloadErrorHandlerCallback errorHandlerCallback = new DownloadErrorHandlerCallback(this.DownloadErrorHandler);

                // Standard configuration goes in a fixed order: primary/secondary, general, load
                // cell, load cell assignments, scales, comm ports, digital I/O, diagnostics. A
                // failed section shows its error text and returns, so later sections are not sent.
                if (chkStandard.Checked)
                {
                    //Send the configuration data

                    lblSending.Text = "Sending Primary Secondary data";
                    lblSending.Refresh();
                    if (!m_Indicator.MasterSlaveChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Primary Secondary data)";
                        return;
                    }
                    // The abort flag is checked after each section, so a section that has started
                    // is finished before the download stops.
                    if (m_abortDownload)
                        return;

                    //----------------------------------
                    lblSending.Text = "Sending General data";
                    lblSending.Refresh();
                    if (!m_Indicator.GeneralChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (General data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                    //----------------------------------
                    lblSending.Text = "Sending Load Cell data";
                    lblSending.Refresh();
                    if (!m_Indicator.LoadcellChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Load Cell data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                    //------------------------------------
                    lblSending.Text = "Sending Load Cell Assignments";
                    lblSending.Refresh();
                    if (!m_Indicator.ScaleLoadcellAssignmentChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Load Cell Assignment data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                    //-------------------------------------
                    lblSending.Text = "Sending Scale data";
                    lblSending.Refresh();
                    if (!m_Indicator.ScalesChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Scale data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                    //----------------------------------
                    lblSending.Text = "Sending Comm Port data";
                    lblSending.Refresh();
                    if (!m_Indicator.CommChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Comm Port data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                    //---------------------------------
                    lblSending.Text = "Sending Digital I/O";
                    lblSending.Refresh();
                    if (!m_Indicator.DigIoChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Digital I/O data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                    //--------------------------------
                    lblSending.Text = "Sending Diagnostic Configuration";
                    lblSending.Refresh();
                    if (!m_Indicator.DiagnosticsChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Diagnostic Configuration data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                }

                if (m_abortDownload)
                    return;

                // Ticket formats are sent only after the whole standard block has succeeded or was
                // not checked.
                if (chkTicketFormats.Checked)
                {

                    lblSending.Text = "Sending Ticket Formats";
                    lblSending.Refresh();
                    if (!m_Indicator.TicketChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Ticket Formats)";
                        return;
                    }
                }
                //-----------------------------
                if (m_abortDownload)
                    return;
               
                // Calibration sends load cell calibration first and scale calibration second, each
                // through its own SendCalibrationToIndicator method rather than SendToIndicator.
                if (chkCalibration.Checked)
                {

                    lblSending.Text = "Sending Cell Calibration";
                    lblSending.Refresh();

                    if (!m_Indicator.LoadcellChild.SendCalibrationToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Cell Calibration data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                    //---------------------------------
                    lblSending.Text = "Sending Scale Calibration";
                    lblSending.Refresh();
                    if (!m_Indicator.ScalesChild.SendCalibrationToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Scale Calibration data)";
                        return;
                    }
                    if (m_abortDownload)
                        return;

                }

                if (m_abortDownload)
                    return;

                // Setpoints are the last section; reaching the status text below means every
                // checked section returned true and no abort was seen.
                if (chkSetpoints.Checked)
                {

                    lblSending.Text = "Sending Setpoints";
                    lblSending.Refresh();
                    if (!m_Indicator.SetpointChild.SendToIndicator(m_IndicatorComm, errorHandlerCallback))
                    {
                        lblSending.Text = "Download Error. (Setpoints data)";
                        return;
                    }
                }

                if (m_abortDownload)
                    return;

                //------------------------------

                lblSending.Text = "Download Complete";
            }
            catch (Exception ex)
            {
                // Any exception from a send ends the download here; the details go only to the
                // trace output, not to the dialog.
                MessageBox.Show("A critical error occurred while downloading the configuration data.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                // The finally block runs for every return inside the try, so the tone sounds after
                // success, a failed section, an abort or an exception, but not after the two early
                // returns above it.
                if (m_audibleTone)
                    Beep(700, 800);                 // emits 700hZ tone for 800 milliseconds

                // This overwrites any error or progress text, so an aborted run always ends
                // showing "User Aborted".
                if (m_abortDownload)
                    lblSending.Text = "User Aborted";
            }
        }

        /// <summary>
        /// Locks every input while Download runs and unlocks them after it returns, whatever the
        /// outcome.
        /// </summary>
        private void btnBegin_Click(object sender, System.EventArgs e)
        {
            AppSettings appSettings = AppSettings.Create();

            this.btnBegin.Enabled = false;
            this.btnAbort.Enabled = true;
            this.btnClose.Enabled = false;
            this.chkStandard.Enabled = false;
            this.chkCalibration.Enabled = false;
            this.uxIncludeLinearCalibration.Enabled = false;
            this.chkTicketFormats.Enabled = false;
            this.chkSetpoints.Enabled = false;

            // Clearing the flag here lets a new download start after an earlier one was aborted.
            this.m_abortDownload = false;

            // The error count is greyed out in Ignore mode, since DownloadErrorHandler never
            // updates it in that mode.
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

            // Download runs synchronously in this handler, so the re-enabling lines below run only
            // after it has returned.
            Download();

            btnBegin.Enabled = true;
            btnAbort.Enabled = false;
            btnClose.Enabled = true;
            chkStandard.Enabled = true;
            chkCalibration.Enabled = true;
            this.uxIncludeLinearCalibration.Enabled = true;
            this.chkTicketFormats.Enabled = true;
            this.chkSetpoints.Enabled = true;
        }

        /// <summary>
        /// Ends a running download by setting the flag that Download and OnCommCancel read.
        /// </summary>
        private void btnAbort_Click(object sender, System.EventArgs e)
        {
            // Begin and Close stay disabled until Download returns. Abort is disabled so the flag is
            // set only once.
            this.btnBegin.Enabled = false;
            this.btnAbort.Enabled = false;
            this.btnClose.Enabled = false;

            this.m_abortDownload = true;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shown while the comm layer repeats a command, e.g. a third attempt shows the command
        /// followed by "(Retry: 3)" if RetryCount is 3.
        /// </summary>
        private void OnCommRetry(object sender, RetryEventArgs e)
        {
            this.lblCurrentCommand.Text = e.Command + "  (Retry: " + Convert.ToString(e.RetryCount) + ")";
            this.lblCurrentCommand.Refresh();
        }

        private void OnCommSending(object sender, SendingEventArgs e)
        {
            string strNewLine = "\r";

            // Carriage returns are removed so a command ending in "\r" shows on one line in the
            // label.
            this.lblCurrentCommand.Text = e.Command.Replace(strNewLine, "");
            this.lblCurrentCommand.Refresh();

            // Elapsed milliseconds since m_startTime; for example 75,500 ms becomes a DateTime of
            // 1 minute 15.5 seconds and is shown as "01:15".
            double dblWaitTime = Convert.ToDouble(timeGetTime() - m_startTime);

            // display the wait time
            DateTime dtWaitTime = new DateTime(TimeSpan.FromMilliseconds(dblWaitTime).Ticks);

            // The format shows minutes and seconds only, so hours are not displayed.
            this.lblElapsed.Text = string.Format("{0:mm:ss}", dtWaitTime);
            this.lblElapsed.Refresh();
        }

        /// <summary>
        /// Asked by the comm layer before or during a send; once Abort is clicked every request is
        /// cancelled, so the current section stops early.
        /// </summary>
        private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
        {
            e.Cancel = m_abortDownload;
        }

        /// <summary>
        /// Called by the section senders when a command fails; the return value tells them whether
        /// to retry it. The answer depends on the error-handling setting read fresh on each call.
        /// </summary>
        public bool DownloadErrorHandler(string Command)
        {
            bool Retry = true;
            AppSettings appSettings = AppSettings.Create();

            // Push to the error stack
            if (appSettings.DownloadErrHandling == DownloadErrorHandling.Automatic && m_errorStack != null)
            {
                m_errorStack.Push(Command);
                lblErrorCount.Text = Convert.ToString(m_errorStack.Count);
                lblErrorCount.Refresh();

                Retry = false;
            }
            else if (appSettings.DownloadErrHandling == DownloadErrorHandling.Ignore)
            {
                // Ignore mode skips the failed command without recording it.
                Retry = false;
            }
            else if (appSettings.DownloadErrHandling == DownloadErrorHandling.Manual)
            {
                // Manual mode retries, marking the count as "1" rather than a running total. Any
                // other setting also leaves Retry true.
                lblErrorCount.Text = "1";
                lblErrorCount.Refresh();
            }

            return Retry;
        }
    }
}
