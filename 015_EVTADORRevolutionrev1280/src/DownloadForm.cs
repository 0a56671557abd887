/*
 * Sends selected parts of an indicator's configuration to a connected device over an
 * IIndicatorComm link, and shows the progress in a dialog. Begin locks the checkboxes and calls
 * Download. Download sends each chosen section in a fixed order, stops at the first section that
 * reports failure and, if all succeed, finishes with a commit command. The comm object's Sending,
 * Retry and CancelSendCommand events are subscribed in the constructor and removed in Dispose.
 * They drive the current-command and elapsed-time labels and let the Abort flag cancel sends.
 * DownloadErrorHandler is passed to every section as the callback that uses the application
 * settings to decide whether a failed command stops the run.
 */
namespace EVTADOR.Revolution.rev1280
{
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;
    using EVTADOR.Revolution.rev1280.Properties;
    using EVTADOR.Revolution.rev1280.Scale;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Everything runs on the UI thread. Sends block inside the Begin click handler, so labels are
    /// repainted with explicit Refresh calls. An Abort click is only processed while messages are
    /// pumped, which DoEvents in TransmitParameters does.
    /// </summary>
    public class DownloadForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the Abort button and cleared at the start of each Begin. Download checks it
        /// between sections, and OnCommCancel passes it to the comm layer as the cancel answer.
        /// </summary>
        private bool m_abortDownload;
        /// <summary>
        /// When true, the finally block of Download beeps at the end of every run.
        /// </summary>
        private readonly bool m_audibleTone;
        private readonly IIndicatorComm m_comm;
        /// <summary>
        /// Receives failed commands when the setting is Continue_and_log. It may be null, in which
        /// case that setting falls through to the stop answer in DownloadErrorHandler.
        /// </summary>
        private readonly System.Collections.Stack m_errorStack;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Millisecond tick from timeGetTime, taken when a download starts. OnCommSending subtracts
        /// it from the current tick to show elapsed time.
        /// </summary>
        private int m_startTime;
        internal System.Windows.Forms.Button btnAbort;
        internal System.Windows.Forms.Button btnBegin;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.CheckBox chkCalibration;
        private System.Windows.Forms.CheckBox chkDatabaseTables;
        private System.Windows.Forms.CheckBox chkProgramFile;
        private System.Windows.Forms.CheckBox chkSetpoints;
        internal System.Windows.Forms.CheckBox chkStandard;
        internal System.Windows.Forms.CheckBox chkTicketFormats;
        private System.Windows.Forms.CheckBox chkWidgets;
        private IContainer components;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        internal GradientLabel lblCurrentCommand;
        internal System.Windows.Forms.Label lblElapsed;
        private System.Windows.Forms.Label lblErrorCount;
        internal System.Windows.Forms.Label lblSending;
        internal TileLabel lblTitle;
        private OpenFileDialog openFileDialog;
        private TextBox programFile;
        private System.Windows.Forms.Button selectFileButton;
        internal System.Windows.Forms.CheckBox networkConfigurationCheckBox;

        /// <summary>
        /// The program path box starts from indicator.ProgramPath. The three comm event
        /// subscriptions made here are removed in Dispose; without that, the comm object would keep
        /// references to this form's handlers after the form is gone.
        /// </summary>
        public DownloadForm(IIndicatorComm comm, Indicator indicator, System.Collections.Stack errorStack, bool toneOnComplete)
        {
            this.InitializeComponent();
            AppSettings settings = AppSettings.Create();
            this.lblTitle.TileImage = settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = settings.TileImageIndex;
            this.m_comm = comm;
            this.m_indicator = indicator;
            this.m_errorStack = errorStack;
            this.m_audibleTone = toneOnComplete;
            this.programFile.Text = indicator.ProgramPath;
            this.m_comm.Retry += new RetryEventHandler(this.OnCommRetry);
            this.m_comm.Sending += new SendingEventHandler(this.OnCommSending);
            this.m_comm.CancelSendCommand += new CancelSendCommandEventHandler(this.OnCommCancel);
        }

        /// <summary>
        /// Nothing is sent if no section is chosen, or if IsInConfigMode returns true. Otherwise
        /// sections go in this order: the Standard group (scales, general features, comm ports,
        /// stream formats, digital I/O, analog out, fieldbus, diagnostics), then network, tickets,
        /// calibration, setpoints, widgets, databases and the program file. A failing section
        /// leaves its error text in lblSending and returns, so later sections and the commit are
        /// skipped.
        /// </summary>
        private void Download()
        {
            // The prompt appears only when every section box is clear and the program path box is
            // also empty.
            if (!this.chkStandard.Checked && !this.chkCalibration.Checked && !this.chkTicketFormats.Checked && !this.chkSetpoints.Checked && (!this.chkDatabaseTables.Checked && !this.chkWidgets.Checked) && (!this.networkConfigurationCheckBox.Checked && (this.programFile.Text.Length == 0)))
            {
                MessageBox.Show(this, Resources.DownloadForm_Download_Please_select_a_section_to_download_);
            }
            else if (((IIndicator)this.m_indicator).IsInConfigMode(this.m_comm))
            {
                MessageBox.Show(this, Resources.DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_);
            }
            else
            {
                IIndicatorComm indicatorComm = this.m_comm;
                try
                {
                    // Stamped before the first send, so OnCommSending, which fires for each
                    // command, measures elapsed time from here.
                    this.m_startTime = NativeMethods.timeGetTime();
                    // One delegate is shared by every section, so all of them follow the same
                    // error policy. TransmitParameters shows the contract: after a failed send, a
                    // true answer stops the transfer and makes it return false.
                    DownloadErrorHandlerCallback callbackFunc = new DownloadErrorHandlerCallback(this.DownloadErrorHandler);
                    if (this.chkStandard.Checked)
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Scale_parameters;
                        // Refresh paints the label now, because the blocking send that follows
                        // keeps the UI thread from repainting until it returns.
                        this.lblSending.Refresh();
                        if (!this.m_indicator.Scales.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                            return;
                        }
                        // The flag is checked only after each section returns. While a section is
                        // running, the flag reaches the comm layer through OnCommCancel.
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Program_parameters;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.GeneralFeatures.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___General_data_;
                            return;
                        }
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Comm_Port_parameters;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.CommPorts.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;
                            return;
                        }
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Stream_Formats;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.StreamFormats.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error__Stream_Formats_;
                            return;
                        }
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Digital_I_O_parameters;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.DigitalIo.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Digital_I_O_data_;
                            return;
                        }
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Analog_Output_parameters;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.AnalogOut.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Analog_data_;
                            return;
                        }
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Fieldbus_parameters;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.FieldBus.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Fieldbus_Data_;
                            return;
                        }
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Diagnostic_parameters;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.Diagnostics.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Diagnostic_Data_;
                            return;
                        }
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                    }
                    if (this.m_abortDownload)
                    {
                        return;
                    }
                    // Network settings are sent after the whole Standard group and before tickets,
                    // and they go out even when Standard is unchecked.
                    if (this.networkConfigurationCheckBox.Checked)
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Networking_parameters;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.EthernetTcp.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Networking_data_;
                            return;
                        }
                        if (this.m_abortDownload)
                        {
                            return;
                        }
                    }
                    if (this.m_abortDownload)
                    {
                        return;
                    }
                    if (this.chkTicketFormats.Checked)
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Ticket_Formats;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.Tickets.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Ticket_Formats_;
                            return;
                        }
                    }
                    if (this.m_abortDownload)
                    {
                        return;
                    }
                    if (this.chkCalibration.Checked)
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Calibration_data;
                        this.lblSending.Refresh();
                        // Only scales whose ScaleSupportsCalibration is true are sent. The first
                        // failing scale stops the run and its CommandSuffix goes into the error
                        // text. No abort check runs between scales.
                        using (IEnumerator<ScaleData> enumerator = (from scale in this.m_indicator.Scales where scale.ScaleSupportsCalibration select scale).GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                ScaleData scaleData = enumerator.Current;
                                if (!scaleData.SendCalibrationDataToIndicator(indicatorComm, callbackFunc))
                                {
                                    this.lblSending.Text = string.Format(Resources.DownloadForm_Download_Download_Error___Calibration_data__0__, scaleData.CommandSuffix);
                                    return;
                                }
                            }
                        }
                    }
                    if (this.m_abortDownload)
                    {
                        return;
                    }
                    if (this.chkSetpoints.Checked)
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Setpoints;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.Setpoints.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Setpoints_data_;
                            return;
                        }
                    }
                    if (this.m_abortDownload)
                    {
                        return;
                    }
                    if (this.chkWidgets.Checked)
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Widgets;
                        this.lblSending.Refresh();
                        if (!this.m_indicator.Widgets.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Widgets_;
                            return;
                        }
                    }
                    if (this.m_abortDownload)
                    {
                        return;
                    }
                    if (this.chkDatabaseTables.Checked)
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Databases;
                        this.lblSending.Refresh();
                        // DB.DELALL is sent first, with a 0x2710 (10000) response timeout and 5
                        // retries. If it fails, the || short-circuit skips the table upload and
                        // the run stops without consulting the error callback. Deleting first
                        // matches the overwrite warning shown when the box is checked.
                        if (!indicatorComm.SendCommand("DB.DELALL", 0, 0x2710, 5, Encoding.UTF8) || !this.m_indicator.Database.SendToIndicator(indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Database_data_;
                            return;
                        }
                    }
                    if (this.m_abortDownload)
                    {
                        return;
                    }
                    // The file is sent only when the box is checked and a path is present. With
                    // the box unchecked, any path left in the text box is ignored.
                    if (this.chkProgramFile.Checked && (this.programFile.Text.Length > 0))
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_Sending_Program_File;
                        this.lblSending.Refresh();
                        if (!this.DownloadProgramFile(this.programFile.Text, indicatorComm, callbackFunc))
                        {
                            this.lblSending.Text = Resources.DownloadForm_Download_Download_Error___Program_File_;
                            return;
                        }
                    }
                    // Reached only when every selected section succeeded and no abort was seen at
                    // the checks above. The commit's own result is not checked, so the complete
                    // message follows either way.
                    indicatorComm.SendCommand("KCOMMIT", 0, 0x2710, 5, Encoding.UTF8);
                    this.lblSending.Text = Resources.DownloadForm_Download_Download_Complete;
                }
                catch (Exception exception)
                {
                    // Any exception from a section lands here, and the finally block still runs
                    // afterwards. The exception text goes only to trace output.
                    MessageBox.Show(Resources.DownloadForm_Download_Download_Error, Resources.DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    System.Diagnostics.Trace.WriteLine(exception.ToString());
                }
                finally
                {
                    // The finally block also runs for each early return above, so the tone sounds
                    // after failures and aborts as well as after success. An abort replaces
                    // whatever status text was left with the aborted message.
                    if (this.m_audibleTone)
                    {
                        NativeMethods.Beep(700, 800);
                    }
                    if (this.m_abortDownload)
                    {
                        this.lblSending.Text = Resources.DownloadForm_Download_User_Aborted;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for a missing file or for any exception while reading or sending;
        /// otherwise it returns the result of TransmitParameters. The whole file is read as UTF-8
        /// and sent with no character delay, a 0x7530 (30000) response timeout and 5 retries. That
        /// timeout is three times the 0x2710 (10000) used for the other sections.
        /// </summary>
        private bool DownloadProgramFile(string filename, IIndicatorComm comm, DownloadErrorHandlerCallback callbackFunc)
        {
            if (File.Exists(filename))
            {
                try
                {
                    using (FileStream stream = File.OpenRead(filename))
                    {
                        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, false))
                        {
                            string configLines = reader.ReadToEnd();
                            return this.TransmitParameters(comm, callbackFunc, configLines, 0, 0x7530, 5);
                        }
                    }
                }
                catch (Exception exception)
                {
                    System.Diagnostics.Trace.WriteLine(exception.ToString());
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends a block of text as one command per line. Line feeds are removed, the text is split
        /// on carriage returns, each piece is trimmed, and empty pieces are skipped. For
        /// "A\r\nB\r\n" the pieces are "A", "B" and "", so two commands go out. Text with only line
        /// feeds has no split points and goes out as one joined command. DoEvents after each line
        /// keeps the dialog painting and lets an Abort click run.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines, int characterDelay, int responseTimeout, int maxRetryCount)
        {
            configLines = configLines.Replace("\n", "");
            string[] strArray = configLines.Split(new char[] { '\r' });
            // GetUpperBound(0) is Length - 1, so the loop covers every piece, including the
            // trailing one.
            for (int i = 0; i <= strArray.GetUpperBound(0); i++)
            {
                string command = strArray[i].Trim();
                // The && order runs the callback only after a failed send, and the method returns
                // false only if that callback asks to stop. Otherwise the failed line is skipped
                // and the next one is sent.
                if ((command.Length > 0) && (!indicatorComm.SendCommand(command, characterDelay, responseTimeout, maxRetryCount, Encoding.UTF8) && callbackFunc(command)))
                {
                    return false;
                }
                System.Windows.Forms.Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Uses the same line splitting and stop rule as the overload above, fixed at no character
        /// delay, a 0x2710 (10000) response timeout and 5 retries.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
        {
            configLines = configLines.Replace("\n", "");
            string[] strArray = configLines.Split(new char[] { '\r' });
            for (int i = 0; i <= strArray.GetUpperBound(0); i++)
            {
                string command = strArray[i].Trim();
                if ((command.Length > 0) && (!indicatorComm.SendCommand(command, 0, 0x2710, 5, Encoding.UTF8) && callbackFunc(command)))
                {
                    return false;
                }
                System.Windows.Forms.Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Locks every selection control and the Close button for the run and enables Abort. The
        /// finally block restores them whether Download returned normally or threw. The abort flag
        /// is cleared first so that an earlier abort cannot stop this run at its first check.
        /// </summary>
        private void btnBegin_Click(object sender, EventArgs e)
        {
            AppSettings settings = AppSettings.Create();
            try
            {
                this.btnBegin.Enabled = false;
                this.btnAbort.Enabled = true;
                this.btnClose.Enabled = false;
                this.chkStandard.Enabled = false;
                this.chkCalibration.Enabled = false;
                this.chkTicketFormats.Enabled = false;
                this.chkSetpoints.Enabled = false;
                this.chkWidgets.Enabled = false;
                this.chkDatabaseTables.Enabled = false;
                this.chkProgramFile.Enabled = false;
                this.programFile.Enabled = false;
                this.selectFileButton.Enabled = false;
                this.networkConfigurationCheckBox.Enabled = false;
                this.m_abortDownload = false;
                // The error count label is greyed out under Abort_and_ignore, because
                // DownloadErrorHandler never updates it in that mode.
                if (settings.DownloadErrHandling == DownloadErrorHandling.Abort_and_ignore)
                {
                    this.label4.Enabled = false;
                    this.lblErrorCount.Enabled = false;
                }
                else
                {
                    this.label4.Enabled = true;
                    this.lblErrorCount.Enabled = true;
                }
                this.Download();
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine(exception);
                MessageBox.Show(this, "An error occurred when attempting to communicate with the device. Check the connection and try again.", System.Windows.Forms.Application.ProductName);
            }
            finally
            {
                this.btnBegin.Enabled = true;
                this.btnAbort.Enabled = false;
                this.btnClose.Enabled = true;
                this.chkStandard.Enabled = true;
                this.chkCalibration.Enabled = true;
                this.chkTicketFormats.Enabled = true;
                this.chkSetpoints.Enabled = true;
                this.chkWidgets.Enabled = true;
                this.chkDatabaseTables.Enabled = true;
                this.chkProgramFile.Enabled = true;
                this.programFile.Enabled = true;
                this.selectFileButton.Enabled = true;
                this.networkConfigurationCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Only sets the flag. The running download stops at its next check between sections, or
        /// sooner if the comm layer asks OnCommCancel. Begin's finally block re-enables the
        /// controls once Download returns.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            this.btnBegin.Enabled = false;
            this.btnAbort.Enabled = false;
            this.btnClose.Enabled = true;
            this.m_abortDownload = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the command being retried and its retry count from the comm layer's Retry event.
        /// It is repainted at once because the UI thread is busy sending.
        /// </summary>
        private void OnCommRetry(object sender, RetryEventArgs e)
        {
            this.lblCurrentCommand.Text = string.Format(Resources.DownloadForm_OnCommRetry__0____Retry___1__, e.Command, e.RetryCount);
            this.lblCurrentCommand.Refresh();
        }

        private void OnCommSending(object sender, SendingEventArgs e)
        {
            this.lblCurrentCommand.Text = e.Command.Replace("\r", "");
            this.lblCurrentCommand.Refresh();
            // Elapsed milliseconds are the current tick minus m_startTime. For example, 75000 ms
            // becomes a DateTime of 00:01:15 and is shown as "01:15". Hours are not shown, so
            // 3700000 ms shows "01:40". A negative span makes the DateTime constructor throw; that
            // is caught and leaves the 00:00 default.
            double d = Convert.ToDouble((int)(NativeMethods.timeGetTime() - this.m_startTime));
            DateTime time = new DateTime(0L);
            try
            {
                time = new DateTime(TimeSpan.FromMilliseconds(d).Ticks);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine(exception);
            }
            this.lblElapsed.Text = string.Format("{0:mm:ss}", time);
            this.lblElapsed.Refresh();
        }

        private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
        {
            // The comm layer raises this event to ask whether to cancel a send. Answering with the
            // abort flag lets Abort take effect in the middle of a section.
            e.Cancel = this.m_abortDownload;
        }

        /// <summary>
        /// A chosen file is stored on the indicator as well as in the text box, so the constructor
        /// shows it the next time the form opens for the same indicator. Cancelling the dialog
        /// changes neither.
        /// </summary>
        private void selectFileButton_Click(object sender, EventArgs e)
        {
            this.openFileDialog.CheckFileExists = true;
            this.openFileDialog.Filter = Resources.DownloadForm_selectFileButton_Click__1280_Program_File____cod____cod;
            this.openFileDialog.Title = Resources.DownloadForm_selectFileButton_Click_Select_1280_Program_File;
            this.openFileDialog.Multiselect = false;
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.m_indicator.ProgramPath = this.openFileDialog.FileName;
                this.programFile.Text = this.m_indicator.ProgramPath;
            }
        }

        /// <summary>
        /// Returns true to stop the transfer, or false to skip the failed command and carry on.
        /// Continue_and_log with a stack pushes the command, shows the stack size and continues.
        /// Abort_and_ignore continues without logging. Abort_and_display sets the count to 1 and
        /// stops. Any other setting, including Continue_and_log with a null stack, also stops.
        /// </summary>
        public bool DownloadErrorHandler(string command)
        {
            bool returnValue = true;
            AppSettings settings = AppSettings.Create();
            if ((settings.DownloadErrHandling == DownloadErrorHandling.Continue_and_log) && (this.m_errorStack != null))
            {
                this.m_errorStack.Push(command);
                // The count is the size of the whole stack, so it includes commands pushed by
                // earlier runs on the same stack.
                this.lblErrorCount.Text = this.m_errorStack.Count.ToString();
                this.lblErrorCount.Refresh();
                return false;
            }
            if (settings.DownloadErrHandling == DownloadErrorHandling.Abort_and_ignore)
            {
                return false;
            }
            if (settings.DownloadErrHandling == DownloadErrorHandling.Abort_and_display)
            {
                this.lblErrorCount.Text = "1";
                this.lblErrorCount.Refresh();
            }
            return returnValue;
        }

        /// <summary>
        /// Keeps the path box and browse button usable only while the program file box is checked.
        /// They start disabled in InitializeComponent to match the box's unchecked default.
        /// </summary>
        private void chkProgramFile_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkProgramFile.Checked)
            {
                this.programFile.Enabled = true;
                this.selectFileButton.Enabled = true;
            }
            else
            {
                this.programFile.Enabled = false;
                this.selectFileButton.Enabled = false;
            }
        }

        /// <summary>
        /// Asks for confirmation when the box becomes checked. Answering No clears it, which raises
        /// this handler again with Checked false, so no second prompt appears.
        /// </summary>
        private void chkDatabaseTables_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkDatabaseTables.Checked && (MessageBox.Show(Resources.DownloadForm_chkDatabaseTables_database_overwrite_warning, Resources.DownloadForm_chkDatabaseTables_CheckedChanged_Revolution___Download_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
            {
                this.chkDatabaseTables.Checked = false;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkWidgets_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkSetpoints_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkTicketFormats_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkCalibration_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Designer layout. Abort, the path box and the browse button start disabled. The form has
        /// no control box, so the title bar offers no close button. The network box is wired to
        /// checkBox1_CheckedChanged, and the Standard box has no handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new TileLabel();
            this.GroupBox1 = new GroupBox();
            this.lblErrorCount = new Label();
            this.label4 = new Label();
            this.lblElapsed = new Label();
            this.lblSending = new Label();
            this.lblCurrentCommand = new GradientLabel();
            this.Label3 = new Label();
            this.Label2 = new Label();
            this.Label1 = new Label();
            this.btnAbort = new Button();
            this.btnClose = new Button();
            this.btnBegin = new Button();
            this.chkTicketFormats = new CheckBox();
            this.chkCalibration = new CheckBox();
            this.chkStandard = new CheckBox();
            this.chkSetpoints = new CheckBox();
            this.programFile = new TextBox();
            this.label5 = new Label();
            this.selectFileButton = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.chkWidgets = new CheckBox();
            this.chkDatabaseTables = new CheckBox();
            this.chkProgramFile = new CheckBox();
            this.networkConfigurationCheckBox = new CheckBox();
            this.GroupBox1.SuspendLayout();
            base.SuspendLayout();
            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 11.25f);
            this.lblTitle.ForeColor = SystemColors.HighlightText;
            this.lblTitle.ImeMode = ImeMode.NoControl;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0x150, 40);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Download Configuration";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.GroupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.GroupBox1.Controls.Add(this.lblErrorCount);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lblElapsed);
            this.GroupBox1.Controls.Add(this.lblSending);
            this.GroupBox1.Controls.Add(this.lblCurrentCommand);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Location = new Point(8, 0x16f);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(320, 0x88);
            this.GroupBox1.TabIndex = 15;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Status";
            this.lblErrorCount.Location = new Point(0x108, 0);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new Size(0x20, 0x10);
            this.lblErrorCount.TabIndex = 12;
            this.lblErrorCount.Text = "0";
            this.label4.Location = new Point(0xc0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x48, 0x10);
            this.label4.TabIndex = 11;
            this.label4.Text = "Error Count:";
            this.lblElapsed.ImeMode = ImeMode.NoControl;
            this.lblElapsed.Location = new Point(0x68, 0x30);
            this.lblElapsed.Name = "lblElapsed";
            this.lblElapsed.Size = new Size(0xc0, 0x10);
            this.lblElapsed.TabIndex = 3;
            this.lblSending.ImeMode = ImeMode.NoControl;
            this.lblSending.Location = new Point(0x68, 0x18);
            this.lblSending.Name = "lblSending";
            this.lblSending.Size = new Size(0xc0, 0x10);
            this.lblSending.TabIndex = 1;
            this.lblCurrentCommand.BorderColor = SystemColors.Highlight;
            this.lblCurrentCommand.ColorLeft = SystemColors.Window;
            this.lblCurrentCommand.ColorRight = SystemColors.Control;
            this.lblCurrentCommand.Direction = LinearGradientMode.Horizontal;
            this.lblCurrentCommand.EnableColorBorder = true;
            this.lblCurrentCommand.EnableGradient = true;
            this.lblCurrentCommand.ImeMode = ImeMode.NoControl;
            this.lblCurrentCommand.Location = new Point(0x10, 0x60);
            this.lblCurrentCommand.Name = "lblCurrentCommand";
            this.lblCurrentCommand.Size = new Size(0x120, 0x18);
            this.lblCurrentCommand.TabIndex = 5;
            this.lblCurrentCommand.TextAlign = ContentAlignment.MiddleLeft;
            this.Label3.ImeMode = ImeMode.NoControl;
            this.Label3.Location = new Point(0x10, 0x50);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(0x88, 0x10);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "Current Command";
            this.Label2.ImeMode = ImeMode.NoControl;
            this.Label2.Location = new Point(0x10, 0x30);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(80, 0x10);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Elapsed Time:";
            this.Label1.ImeMode = ImeMode.NoControl;
            this.Label1.Location = new Point(0x10, 0x18);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(80, 0x10);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Sending:";
            this.btnAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAbort.Enabled = false;
            this.btnAbort.ImeMode = ImeMode.NoControl;
            this.btnAbort.Location = new Point(0x7c, 0x13e);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new Size(0x58, 0x20);
            this.btnAbort.TabIndex = 13;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClose.ImeMode = ImeMode.NoControl;
            this.btnClose.Location = new Point(0xe8, 0x13e);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x58, 0x20);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnBegin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnBegin.ImeMode = ImeMode.NoControl;
            this.btnBegin.Location = new Point(0x10, 0x13e);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new Size(0x58, 0x20);
            this.btnBegin.TabIndex = 12;
            this.btnBegin.Text = "&Begin";
            this.btnBegin.Click += new EventHandler(this.btnBegin_Click);
            this.chkTicketFormats.ImeMode = ImeMode.NoControl;
            this.chkTicketFormats.Location = new Point(0x20, 0x85);
            this.chkTicketFormats.Name = "chkTicketFormats";
            this.chkTicketFormats.Size = new Size(250, 0x12);
            this.chkTicketFormats.TabIndex = 4;
            this.chkTicketFormats.Text = "&Ticket Formats";
            this.chkTicketFormats.CheckedChanged += new EventHandler(this.chkTicketFormats_CheckedChanged);
            this.chkCalibration.ImeMode = ImeMode.NoControl;
            this.chkCalibration.Location = new Point(0x37, 0x4f);
            this.chkCalibration.Name = "chkCalibration";
            this.chkCalibration.Size = new Size(250, 0x12);
            this.chkCalibration.TabIndex = 2;
            this.chkCalibration.Text = "&Calibration Data";
            this.chkCalibration.CheckedChanged += new EventHandler(this.chkCalibration_CheckedChanged);
            this.chkStandard.ImeMode = ImeMode.NoControl;
            this.chkStandard.Location = new Point(0x20, 0x34);
            this.chkStandard.Name = "chkStandard";
            this.chkStandard.Size = new Size(250, 0x12);
            this.chkStandard.TabIndex = 1;
            this.chkStandard.Text = "&Standard Configuration";
            this.chkSetpoints.ImeMode = ImeMode.NoControl;
            this.chkSetpoints.Location = new Point(0x20, 160);
            this.chkSetpoints.Name = "chkSetpoints";
            this.chkSetpoints.Size = new Size(250, 0x12);
            this.chkSetpoints.TabIndex = 5;
            this.chkSetpoints.Text = "Setpoints";
            this.chkSetpoints.CheckedChanged += new EventHandler(this.chkSetpoints_CheckedChanged);
            this.programFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.programFile.Enabled = false;
            this.programFile.Location = new Point(0x34, 0x11a);
            this.programFile.Name = "programFile";
            this.programFile.Size = new Size(0xe0, 0x15);
            this.programFile.TabIndex = 10;
            this.label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label5.Location = new Point(0x34, 0x10a);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0xa8, 0x10);
            this.label5.TabIndex = 9;
            this.label5.Text = "Download Program File";
            this.selectFileButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.selectFileButton.Enabled = false;
            this.selectFileButton.Location = new Point(280, 0x11a);
            this.selectFileButton.Name = "selectFileButton";
            this.selectFileButton.Size = new Size(0x24, 0x15);
            this.selectFileButton.TabIndex = 11;
            this.selectFileButton.Text = "...";
            this.selectFileButton.Click += new EventHandler(this.selectFileButton_Click);
            this.chkWidgets.ImeMode = ImeMode.NoControl;
            this.chkWidgets.Location = new Point(0x20, 0xbb);
            this.chkWidgets.Name = "chkWidgets";
            this.chkWidgets.Size = new Size(250, 0x12);
            this.chkWidgets.TabIndex = 6;
            this.chkWidgets.Text = "Widgets";
            this.chkWidgets.CheckedChanged += new EventHandler(this.chkWidgets_CheckedChanged);
            this.chkDatabaseTables.ImeMode = ImeMode.NoControl;
            this.chkDatabaseTables.Location = new Point(0x20, 0xd6);
            this.chkDatabaseTables.Name = "chkDatabaseTables";
            this.chkDatabaseTables.Size = new Size(250, 0x12);
            this.chkDatabaseTables.TabIndex = 7;
            this.chkDatabaseTables.Text = "Database Tables";
            this.chkDatabaseTables.CheckedChanged += new EventHandler(this.chkDatabaseTables_CheckedChanged);
            this.chkProgramFile.ImeMode = ImeMode.NoControl;
            this.chkProgramFile.Location = new Point(0x20, 0xf1);
            this.chkProgramFile.Name = "chkProgramFile";
            this.chkProgramFile.Size = new Size(250, 0x12);
            this.chkProgramFile.TabIndex = 8;
            this.chkProgramFile.Text = "Program File";
            this.chkProgramFile.CheckedChanged += new EventHandler(this.chkProgramFile_CheckedChanged);
            this.networkConfigurationCheckBox.ImeMode = ImeMode.NoControl;
            this.networkConfigurationCheckBox.Location = new Point(0x20, 0x6a);
            this.networkConfigurationCheckBox.Name = "networkConfigurationCheckBox";
            this.networkConfigurationCheckBox.Size = new Size(250, 0x12);
            this.networkConfigurationCheckBox.TabIndex = 3;
            this.networkConfigurationCheckBox.Text = "&Network Configuration";
            this.networkConfigurationCheckBox.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            base.AutoScaleBaseSize = new Size(5, 14);
            base.ClientSize = new Size(0x150, 0x1fd);
            base.ControlBox = false;
            base.Controls.Add(this.networkConfigurationCheckBox);
            base.Controls.Add(this.chkProgramFile);
            base.Controls.Add(this.chkDatabaseTables);
            base.Controls.Add(this.chkWidgets);
            base.Controls.Add(this.selectFileButton);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.programFile);
            base.Controls.Add(this.chkSetpoints);
            base.Controls.Add(this.chkTicketFormats);
            base.Controls.Add(this.chkCalibration);
            base.Controls.Add(this.chkStandard);
            base.Controls.Add(this.btnAbort);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnBegin);
            base.Controls.Add(this.GroupBox1);
            base.Controls.Add(this.lblTitle);
            base.Font = new Font("Tahoma", 8.25f);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DownloadForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Download";
            this.GroupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Unsubscribes the handlers the constructor added. Removing them with new delegate
        /// instances works because delegates compare equal by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
            this.m_comm.Retry -= new RetryEventHandler(this.OnCommRetry);
            this.m_comm.Sending -= new SendingEventHandler(this.OnCommSending);
            this.m_comm.CancelSendCommand -= new CancelSendCommandEventHandler(this.OnCommCancel);
        }

        /// <summary>
        /// Win32 imports. timeGetTime returns milliseconds since Windows started and is declared
        /// here as int. Beep plays a tone at the given frequency in hertz for the given number of
        /// milliseconds, so the call in Download gives 700 Hz for 800 ms.
        /// </summary>
        private static class NativeMethods
        {
            [DllImport("winmm.dll", EntryPoint="timeGetTime")]
            public static extern int timeGetTime();
            [DllImport("kernel32.dll", EntryPoint="Beep")]
            public static extern bool Beep(int freq, int dur);
        }
    }
}
