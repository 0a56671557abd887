/*
 * Runs a dialog that sends an in-memory indicator configuration to a device over an IIndicatorComm
 * link, one section for each ticked checkbox. Begin locks the inputs and calls Download, which
 * sends the chosen sections in a fixed order. Download stops at the first failure or once the
 * abort flag is set, and after the selection and mode checks it always sends KCOMMIT from a
 * finally block. The comm object's Retry, Sending and CancelSendCommand events are wired in the
 * constructor and unwired in Dispose; they update the status labels and let Abort cancel a command
 * in flight. Failed commands go to DownloadErrorHandler, whose answer under the current
 * AppSettings decides whether a transfer goes on, and the ticked boxes are kept in
 * AppSettings.TransientSettings between openings of the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Communications;
using EVTADOR.Revolution.rev1280.v308.Communications.JunctionBox;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.rev1280.v308.Scale;

namespace EVTADOR.Revolution.rev1280.v308
{
    /// <summary>
    /// Modal download dialog. The comm link, the indicator model and the error stack all come from
    /// the caller, and the form listens to the comm events for as long as it lives.
    /// </summary>
    public class DownloadForm : Form
    {
        /// <summary>
        /// When true, the outer finally of Download plays a beep after each download that gets past
        /// the selection and mode checks.
        /// </summary>
        private readonly bool m_audibleTone;
        private readonly IIndicatorComm m_comm;
        /// <summary>
        /// Receives the failed command strings under Record handling. It may be null, in which case
        /// DownloadErrorHandler asks for the transfer to stop.
        /// </summary>
        private readonly Stack m_errorStack;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Raised by Abort and cleared by Begin. Download reads it between sections, and
        /// OnCommCancel hands it to the comm layer during a send.
        /// </summary>
        private bool m_abortDownload;
        /// <summary>
        /// Millisecond tick count taken when Download starts. OnCommSending subtracts it from the
        /// current count to show the elapsed time.
        /// </summary>
        private int m_startTime;
        internal Button btnAbort;
        internal Button btnBegin;
        internal Button btnClose;
        internal CheckBox chkCalibration;
        private CheckBox chkDatabaseTables;
        private CheckBox chkProgramFile;
        private CheckBox chkSetpoints;
        internal CheckBox chkStandard;
        internal CheckBox chkTicketFormats;
        private CheckBox chkWidgets;
        private IContainer components;
        internal GroupBox GroupBox1;
        internal Label Label1;
        internal Label Label2;
        internal Label Label3;
        private Label label4;
        private Label label5;
        internal GradientLabel lblCurrentCommand;
        internal Label lblElapsed;
        private Label lblErrorCount;
        internal Label lblSending;
        internal TileLabel lblTitle;
        private OpenFileDialog openFileDialog;
        private TextBox programFile;
        private Button selectFileButton;
        internal CheckBox networkConfigurationCheckBox;
        private Label widgetCountLabel;

        /// <summary>
        /// The comm handlers attached at the end of the constructor are removed only in Dispose, so
        /// each form must be disposed before it stops reacting to comm events.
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

            // ProgramPath is written back by selectFileButton_Click, so the last chosen file
            // reappears when the form is opened again.
            programFile.Text = m_indicator.ProgramPath;

            // A count above 1000 only colours the label yellow and does not block the widget
            // download. For example, 1200 widgets show "1200 of 1000 - Over Maximum", while
            // exactly 1000 keeps the normal colours.
            if (m_indicator.Widgets.Count() > 1000)
            {
                widgetCountLabel.Text = string.Format("{0} of {1} - Over Maximum", m_indicator.Widgets.Count(), 1000);
                widgetCountLabel.BackColor = Color.Yellow;
                widgetCountLabel.ForeColor = Color.Black;
            }
            else
            {
                widgetCountLabel.Text = string.Format("{0} of {1}", m_indicator.Widgets.Count(), 1000);
                widgetCountLabel.BackColor = SystemColors.Control;
                widgetCountLabel.ForeColor = SystemColors.ControlText;
            }

            // Sending and Retry drive the Current Command and Elapsed labels. CancelSendCommand is
            // the path by which the abort flag reaches a send in progress.
            m_comm.Retry += OnCommRetry;
            m_comm.Sending += OnCommSending;
            m_comm.CancelSendCommand += OnCommCancel;
        }

        /// <summary>
        /// The sections go in a fixed order: the standard groups, networking, tickets, calibration,
        /// setpoints, widgets, database, the program file, and then the cyleDex reset. Each failure
        /// writes its message to lblSending and returns, so every later section is skipped.
        /// </summary>
        private void Download()
        {
            // Text in the program path counts as a selection here even when its checkbox is
            // unticked. The program file section itself still needs the box ticked.
            if (!chkStandard.Checked && !chkCalibration.Checked && !chkTicketFormats.Checked && !chkSetpoints.Checked &&
                !chkDatabaseTables.Checked && !chkWidgets.Checked && !networkConfigurationCheckBox.Checked && programFile.Text.Length == 0)
            {
                //No chekboxs are checked, notify user and stop execution of files
                var msg = Resources.DownloadForm_Download_Please_select_a_section_to_download_;
                MessageBox.Show(this, msg);
                return;
            }

            if (((IIndicator)m_indicator).IsInConfigMode(m_comm))
            {
                var msg = Resources.DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_;
                MessageBox.Show(this, msg);
                return;
            }

            // The selection is saved before anything is sent, so it is kept even when the download
            // then fails or is aborted.
            StoreCheckboxValues();

            try
            {
                // Records that lblSending already holds a failure message, so the inner finally
                // does not replace it with Download Complete.
                bool downloadError = false;
                m_startTime = NativeMethods.timeGetTime();

                // Passed to every section sender. A true return from DownloadErrorHandler tells
                // the sender to stop.
                DownloadErrorHandlerCallback callbackFunc = DownloadErrorHandler;

                // Every return inside this block runs the finally below, including the abort
                // returns, so KCOMMIT is also sent after a partial download.
                try
                {
                    if (chkStandard.Checked)
                    {
                        //Scale
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Scale_parameters;
                        // Refresh repaints the label at once, because the UI thread stays busy
                        // sending until Download returns.
                        lblSending.Refresh();
                        // Scale parameters lead the standard groups. A false result means the
                        // scale sender stopped, either after the callback returned true or for its
                        // own reasons.
                        if (!m_indicator.Scales.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Scale_data_;
                            downloadError = true;
                            return;
                        }
                        // A raised abort flag ends the download before the next group starts; the
                        // group already being sent is left to the comm cancel path.
                        if (m_abortDownload) return;

                        //General Data
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Program_parameters;
                        lblSending.Refresh();
                        if (!m_indicator.GeneralFeatures.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___General_data_;
                            downloadError = true;
                            return;
                        }
                        if (m_abortDownload) return;

                        //Comm Ports
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Comm_Port_parameters;
                        lblSending.Refresh();
                        if (!m_indicator.CommPorts.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;
                            downloadError = true;
                            return;
                        }
                        if (m_abortDownload) return;

                        //Stream Formats
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Stream_Formats;
                        lblSending.Refresh();
                        if (!m_indicator.StreamFormats.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error__Stream_Formats_;
                            downloadError = true;
                            return;
                        }
                        if (m_abortDownload) return;

                        //cyleDex Data
                        lblSending.Text = "Sending cyleDex parameters";
                        lblSending.Refresh();
                        // cyleDex settings are part of the standard configuration, while their
                        // calibration goes only with the Calibration box further down.
                        if (!m_indicator.JunctionBoxes.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = "Download Error. (cyleDex data)";
                            downloadError = true;
                            return;
                        }

                        if (m_abortDownload) return;

                        //Digital I/O
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Digital_I_O_parameters;
                        lblSending.Refresh();
                        if (!m_indicator.DigitalIo.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Digital_I_O_data_;
                            downloadError = true;
                            return;
                        }
                        if (m_abortDownload) return;

                        //Analog Output
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Analog_Output_parameters;
                        lblSending.Refresh();
                        if (!m_indicator.AnalogOut.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Analog_data_;
                            downloadError = true;
                            return;
                        }
                        if (m_abortDownload) return;

                        //FieldBus
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Fieldbus_parameters;
                        lblSending.Refresh();
                        if (!m_indicator.FieldBus.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Fieldbus_Data_;
                            downloadError = true;
                            return;
                        }
                        if (m_abortDownload) return;

                        // System settings are the last standard group, so they follow the scale,
                        // port, I/O and fieldbus settings.
                        lblSending.Text = Resources.DownloadForm_Download_Sending_SystemSettings_parameters;
                        lblSending.Refresh();
                        if (!m_indicator.SysSettings.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___SystemSettings_Data_;
                            downloadError = true;
                            return;
                        }
                        if (m_abortDownload) return;
                    }

                    if (m_abortDownload) return;

                    if (networkConfigurationCheckBox.Checked)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Networking_parameters;
                        lblSending.Refresh();
                        // Networking goes after the standard groups and before the calibration
                        // step, which reads the TCPC input settings held in the same EthernetTcp
                        // list.
                        if (!m_indicator.EthernetTcp.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Networking_data_;
                            downloadError = true;
                            return;
                        }
                        if (m_abortDownload) return;
                    }

                    if (m_abortDownload) return;

                    //Ticket format
                    if (chkTicketFormats.Checked)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Ticket_Formats;
                        lblSending.Refresh();
                        // Ticket formats are sent only when their box is ticked, independent of
                        // the standard groups.
                        if (!m_indicator.Tickets.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Ticket_Formats_;
                            downloadError = true;
                            return;
                        }
                    }

                    if (m_abortDownload) return;

                    //Calibration data
                    if (chkCalibration.Checked)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Calibration_data;
                        lblSending.Refresh();

                        // Only scales that report calibration support are sent. The first failure
                        // stops the loop and names that scale's CommandSuffix in the message.
                        foreach (ScaleData scale in m_indicator.Scales.Where(scale => scale.ScaleSupportsCalibration))
                        {
                            if (!scale.SendCalibrationDataToIndicator(m_comm, callbackFunc))
                            {
                                lblSending.Text = string.Format(Resources.DownloadForm_Download_Download_Error___Calibration_data__0__, scale.CommandSuffix);
                                downloadError = true;
                                return;
                            }
                        }

                        // Calibration is sent only to cyleDex2 devices. A serial device is matched
                        // to its comm port by removing "PORT" from its suffix, and a missing port
                        // is skipped. TCP devices are checked against the TCPC1 to TCPC3 input
                        // settings.
                        foreach (JunctionBoxData cyleDex in m_indicator.JunctionBoxes)
                        {
                            // The branches are tested in order and the first match wins. A suffix
                            // that contains none of PORT, TCPC1, TCPC2 or TCPC3 gets no
                            // calibration data.
                            if (cyleDex.CommandSuffix.Contains("PORT"))
                            {
                                string port = cyleDex.CommandSuffix.Replace("PORT", "");
                                // A null result means no comm port matches this suffix, and the
                                // device is then skipped without an error.
                                CommPort commPortData = m_indicator.CommPorts.GetCommPort(port);
                                //only send cyleDex2 calibration data
                                if (commPortData != null && ((SerialCommandList)commPortData["EDP.INPUT"]).MachineValue == "CYLEDEX2")
                                {
                                    if (!cyleDex.SendCalibrationDataToIndicator(m_comm, callbackFunc))
                                    {
                                        lblSending.Text = "Download Error. (cyleDex " + port + " Calibration)";
                                        downloadError = true;
                                        return;
                                    }
                                }
                            }
                            else if (cyleDex.CommandSuffix.Contains("TCPC1"))
                            {
                                //only send cyleDex2 calibration data
                                if (((SerialCommandList)m_indicator.EthernetTcp["TCPC1.INPUT"]).MachineValue == "CYLEDEX2")
                                {
                                    if (!cyleDex.SendCalibrationDataToIndicator(m_comm, callbackFunc))
                                    {
                                        lblSending.Text = "Download Error. (cyleDex (TCPC1) Calibration)";
                                        downloadError = true;
                                        return;
                                    }
                                }
                            }
                            else if (cyleDex.CommandSuffix.Contains("TCPC2"))
                            {
                                //only send cyleDex2 calibration data
                                if (((SerialCommandList)m_indicator.EthernetTcp["TCPC2.INPUT"]).MachineValue == "CYLEDEX2")
                                {
                                    if (!cyleDex.SendCalibrationDataToIndicator(m_comm, callbackFunc))
                                    {
                                        lblSending.Text = "Download Error. (cyleDex (TCPC2) Calibration)";
                                        downloadError = true;
                                        return;
                                    }
                                }
                            }
                            else if (cyleDex.CommandSuffix.Contains("TCPC3"))
                            {
                                //only send cyleDex2 calibration data
                                if (((SerialCommandList)m_indicator.EthernetTcp["TCPC3.INPUT"]).MachineValue == "CYLEDEX2")
                                {
                                    if (!cyleDex.SendCalibrationDataToIndicator(m_comm, callbackFunc))
                                    {
                                        lblSending.Text = "Download Error. (cyleDex (TCPC3) Calibration)";
                                        downloadError = true;
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    if (m_abortDownload) return;

                    //Setpoints
                    if (chkSetpoints.Checked)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Setpoints;
                        lblSending.Refresh();
                        // Setpoints run after calibration, and their failure stops the download
                        // before the widgets, the database and the program file.
                        if (!m_indicator.Setpoints.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Setpoints_data_;
                            downloadError = true;
                            return;
                        }
                    }

                    if (m_abortDownload) return;

                    //Widgets
                    if (chkWidgets.Checked)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Widgets;
                        lblSending.Refresh();

                        var widgetResult = m_indicator.Widgets.SendToIndicator(m_comm, callbackFunc);
                        // The && operator sends the softkeys setting only after the widgets went
                        // through. It is sent with a null callback, so a failure there fails this
                        // section directly.
                        var softkeysResult = widgetResult && m_indicator.GeneralFeatures["DISPLAY.SOFTKEYS"].SendToIndicator(m_comm, null);

                        if (!widgetResult || !softkeysResult)
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Widgets_;
                            downloadError = true;
                            return;
                        }
                    }


                    if (m_abortDownload) return;

                    //Database Tables
                    if (chkDatabaseTables.Checked)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Databases;
                        lblSending.Refresh();
                        //delete before sending
                        if (!m_comm.SendCommand("DB.DELALL", 0, 10000, 5, Encoding.UTF8) ||
                            !m_indicator.Database.SendToIndicator(m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Database_data_;
                            downloadError = true;
                            return;
                        }
                    }

                    if (m_abortDownload) return;

                    //Program file
                    if (chkProgramFile.Checked && programFile.Text.Length > 0)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Sending_Program_File;
                        lblSending.Refresh();
                        if (!DownloadProgramFile(programFile.Text, m_comm, callbackFunc))
                        {
                            lblSending.Text = Resources.DownloadForm_Download_Download_Error___Program_File_;
                            downloadError = true;
                            return;
                        }
                    }

                    // The reset runs after every other section, so the cyleDex devices receive
                    // settings that are already in place. Either Standard or Calibration alone is
                    // enough to trigger it.
                    if (chkStandard.Checked || chkCalibration.Checked)
                    {
                        //cyleDex Reset
                        if (!SendCyleDexReset())
                        {
                            lblSending.Text = "Download Error. (cyleDex Reset)";
                            downloadError = true;
                            return;
                        }
                    }
                }
                finally
                {
                    //Send KCOMMIT.
                    if (!m_comm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8))
                    {
                        // A failed KCOMMIT marks the download as failed even when every section
                        // succeeded, and its message replaces any earlier section error in
                        // lblSending.
                        lblSending.Text = "Download Error. (KCOMMIT failed)";
                        downloadError = true;
                    }

                    // After an abort return, downloadError is still false, so Download Complete is
                    // written here and then replaced by User Aborted in the outer finally.
                    if (!downloadError)
                    {
                        lblSending.Text = Resources.DownloadForm_Download_Download_Complete;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any sender, and from the KCOMMIT send, arrive here after the
                // inner finally has run. The user sees a generic message, and the details go to
                // Trace.
                MessageBox.Show(Resources.DownloadForm_Download_Download_Error, Resources.DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                if (m_audibleTone)
                {
                    // The tone marks the end of the attempt whether it succeeded, failed or was
                    // aborted.
                    NativeMethods.Beep(700, 800);
                }
                if (m_abortDownload)
                    lblSending.Text = Resources.DownloadForm_Download_User_Aborted;
            }
        }

        /// <summary>
        /// Saves the ticked boxes as a list of keywords under "1280download". Database Tables is
        /// not in the list, so it is never restored, and its overwrite prompt appears each time it
        /// is ticked.
        /// </summary>
        private void StoreCheckboxValues()
        {
            List<string> selectedBoxes = new List<string>();
            if (chkStandard.Checked) { selectedBoxes.Add("standard"); }
            if (chkCalibration.Checked) { selectedBoxes.Add("calibration"); }
            if (networkConfigurationCheckBox.Checked) { selectedBoxes.Add("network"); }
            if (chkTicketFormats.Checked) { selectedBoxes.Add("tickets"); }
            if (chkSetpoints.Checked) { selectedBoxes.Add("setpoints"); }
            if (chkWidgets.Checked) { selectedBoxes.Add("widgets"); }
            if (chkProgramFile.Checked) { selectedBoxes.Add("program"); }

            var appSettings = AppSettings.Create();
            // Removing the key first lets the new list replace any list stored by an earlier
            // download.
            appSettings.TransientSettings.Remove("1280download");
            appSettings.TransientSettings.Add("1280download", selectedBoxes);
        }

        /// <summary>
        /// For each serial port and each of TCPC1 to TCPC3 whose input is CYLEDEX2, sends a
        /// SENDTODEVICE command: ALL when Calibration is ticked, otherwise CONFIG. Each command
        /// waits up to 60 s with 5 retries, and the first failure returns false with its message in
        /// lblSending.
        /// </summary>
        private bool SendCyleDexReset()
        {
            //serial cyleDex2
            foreach (CommPort commPortData in m_indicator.CommPorts)
            {
                if (((SerialCommandList)commPortData["EDP.INPUT"]).MachineValue == "CYLEDEX2")
                {
                    lblSending.Text = "Sending cyleDex Reset " + commPortData.CommandSuffix;
                    lblSending.Refresh();
                    // A suffix of "#1" becomes "#PORT1", giving "SJ#PORT1.SENDTODEVICE.CONFIG"
                    // followed by CR LF, or ".ALL" instead of ".CONFIG" when Calibration is
                    // ticked.
                    var port = "#PORT" + commPortData.CommandSuffix.Replace("#", "");
                    var command = chkCalibration.Checked ? "SJ" + port + ".SENDTODEVICE.ALL\r\n" : "SJ" + port + ".SENDTODEVICE.CONFIG\r\n";
                    if (!m_comm.SendCommand(command, 0, 60000, 5, Encoding.UTF8))
                    {
                        lblSending.Text = "Download Error. (cyleDex Reset " + commPortData.CommandSuffix + ")";
                        return false;
                    }
                }
            }
            //tcp/ip cyleDex2
            if (((SerialCommandList)m_indicator.EthernetTcp["TCPC1.INPUT"]).MachineValue == "CYLEDEX2")
            {
                lblSending.Text = "Sending cyleDex Reset (TCPC1)";
                lblSending.Refresh();
                var command = chkCalibration.Checked ? "SJ#TCPC1.SENDTODEVICE.ALL\r\n" : "SJ#TCPC1.SENDTODEVICE.CONFIG\r\n";
                if (!m_comm.SendCommand(command, 0, 60000, 5, Encoding.UTF8))
                {
                    lblSending.Text = "Download Error. (cyleDex Reset (TCPC1))";
                    return false;
                }
            }
            if (((SerialCommandList)m_indicator.EthernetTcp["TCPC2.INPUT"]).MachineValue == "CYLEDEX2")
            {
                lblSending.Text = "Sending cyleDex Reset (TCPC2)";
                lblSending.Refresh();
                var command = chkCalibration.Checked ? "SJ#TCPC2.SENDTODEVICE.ALL\r\n" : "SJ#TCPC2.SENDTODEVICE.CONFIG\r\n";
                if (!m_comm.SendCommand(command, 0, 60000, 5, Encoding.UTF8))
                {
                    lblSending.Text = "Download Error. (cyleDex Reset (TCPC2))";
                    return false;
                }
            }
            if (((SerialCommandList)m_indicator.EthernetTcp["TCPC3.INPUT"]).MachineValue == "CYLEDEX2")
            {
                lblSending.Text = "Sending cyleDex Reset (TCPC3)";
                lblSending.Refresh();
                var command = chkCalibration.Checked ? "SJ#TCPC3.SENDTODEVICE.ALL\r\n" : "SJ#TCPC3.SENDTODEVICE.CONFIG\r\n";
                if (!m_comm.SendCommand(command, 0, 60000, 5, Encoding.UTF8))
                {
                    lblSending.Text = "Download Error. (cyleDex Reset (TCPC3))";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false without sending anything when the file does not exist. Otherwise it reads
        /// the whole file as UTF-8 without byte-order-mark detection, sends PCLR, and then sends
        /// the file line by line with 30 s timeouts and 5 retries.
        /// </summary>
        private bool DownloadProgramFile(string filename, IIndicatorComm comm, DownloadErrorHandlerCallback callbackFunc)
        {
            if (File.Exists(filename))
            {
                try
                {
                    using (FileStream stream = File.OpenRead(filename))
                    using (var reader = new StreamReader(stream, Encoding.UTF8, false))
                    {
                        string configData = reader.ReadToEnd();
                        // PCLR gets one try and a 60 s timeout. The transmit that follows decides
                        // the return value.
                        comm.SendCommand("PCLR\r", 0, 60000, 1);
                        return TransmitParameters(comm, callbackFunc, configData, 0, 30000, 5);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends each non-blank line of configLines as one command. A failed command goes to
        /// callbackFunc: true ends the transfer with false, and false moves on, so under Record or
        /// Ignore handling the method still returns true after failures.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines, int characterDelay, int responseTimeout, int maxRetryCount)
        {
            // Line feeds are removed and carriage returns split the commands, so "A\r\nB" and
            // "A\rB" both send A and then B. Lines that are empty after Trim are skipped.
            configLines = configLines.Replace("\n", "");
            var configArray = configLines.Split('\r');

            // The loop runs to the upper bound, so text after the last carriage return is sent
            // too. For example, "A\rB\rC" splits into three items and A, B and C are sent.
            for (int i = 0; i <= configArray.GetUpperBound(0); i++)
            {
                string command = configArray[i].Trim();
                if (command.Length > 0)
                {
                    if (!indicatorComm.SendCommand(command, characterDelay, responseTimeout, maxRetryCount, Encoding.UTF8))
                    {
                        if (callbackFunc(command))
                        {
                            return false;
                        }
                    }
                }
                // Pumps window messages between lines so that label repaints and an Abort click
                // are handled during a long transfer.
                Application.DoEvents();
            }

            return true;
        }

        /// <summary>
        /// Works like the other overload, with fixed values: no character delay, a 10 s response
        /// timeout and 5 retries.
        /// </summary>
        protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
        {
            configLines = configLines.Replace("\n", "");
            var configArray = configLines.Split('\r');

            for (int i = 0; i <= configArray.GetUpperBound(0); i++)
            {
                string command = configArray[i].Trim();
                if (command.Length > 0)
                {
                    if (!indicatorComm.SendCommand(command, 0, 10000, 5, Encoding.UTF8))
                    {
                        if (callbackFunc(command))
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
        /// Locks every input while Download runs on the UI thread and unlocks them in finally,
        /// whatever the outcome. Abort stays the only usable button during the run.
        /// </summary>
        private void btnBegin_Click(object sender, EventArgs e)
        {
            var appSettings = AppSettings.Create();

            try
            {
                btnBegin.Enabled = false;
                btnAbort.Enabled = true;
                btnClose.Enabled = false;
                chkStandard.Enabled = false;
                chkCalibration.Enabled = false;
                chkTicketFormats.Enabled = false;
                chkSetpoints.Enabled = false;
                chkWidgets.Enabled = false;
                chkDatabaseTables.Enabled = false;
                chkProgramFile.Enabled = false;
                programFile.Enabled = false;
                selectFileButton.Enabled = false;
                networkConfigurationCheckBox.Enabled = false;

                // Cleared before each run so that an abort from an earlier download does not stop
                // this one.
                m_abortDownload = false;

                // Under Ignore handling, failures are never counted, so the error count label is
                // greyed out.
                switch (appSettings.DownloadErrHandling)
                {
                    case DownloadErrorHandling.Ignore:
                        label4.Enabled = false;
                        lblErrorCount.Enabled = false;
                        break;
                    default:
                        label4.Enabled = true;
                        lblErrorCount.Enabled = true;
                        break;
                }

                this.Download();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                MessageBox.Show(this, "An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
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
                chkWidgets.Enabled = true;
                chkDatabaseTables.Enabled = true;
                chkProgramFile.Enabled = true;
                // The path box and the browse button follow the Program File box, as they do in
                // chkProgramFile_CheckedChanged.
                if (chkProgramFile.Checked)
                {
                    programFile.Enabled = true;
                    selectFileButton.Enabled = true;
                }
                networkConfigurationCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Only raises the flag, which Download and OnCommCancel act on. All three buttons stay
        /// disabled until the finally in btnBegin_Click enables them again.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            btnBegin.Enabled = false;
            btnAbort.Enabled = false;
            btnClose.Enabled = false;
            m_abortDownload = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OnCommRetry(object sender, RetryEventArgs e)
        {
            // Shows the command being retried with its retry count, replacing the plain command
            // text that OnCommSending wrote.
            lblCurrentCommand.Text = string.Format(Resources.DownloadForm_OnCommRetry__0____Retry___1__, e.Command, e.RetryCount);
            lblCurrentCommand.Refresh();
        }

        /// <summary>
        /// Shows each outgoing command with its carriage returns removed, together with the time
        /// since Download started.
        /// </summary>
        private void OnCommSending(object sender, SendingEventArgs e)
        {
            lblCurrentCommand.Text = e.Command.Replace("\r", "");
            lblCurrentCommand.Refresh();

            var timespan = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);
            // Elapsed milliseconds become DateTime ticks so that mm:ss formatting can be used:
            // 75000 ms shows 01:15. Only minutes and seconds are shown, so 3725000 ms shows 02:05.
            // A negative difference makes the DateTime constructor throw, which is logged, and the
            // time stays at 00:00.
            var time = new DateTime(0);
            try
            {
                time = new DateTime(TimeSpan.FromMilliseconds(timespan).Ticks);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }

            lblElapsed.Text = string.Format("{0:mm:ss}", time);
            lblElapsed.Refresh();
        }

        /// <summary>
        /// Called by the comm layer during a send. Passing the abort flag back lets Abort cancel
        /// the command being sent.
        /// </summary>
        private void OnCommCancel(object sender, CancelSendCommandEventArgs e)
        {
            e.Cancel = m_abortDownload;
        }

        /// <summary>
        /// The chosen path is stored in the indicator's ProgramPath as well as in the text box, so
        /// it survives closing the form.
        /// </summary>
        private void selectFileButton_Click(object sender, EventArgs e)
        {
            openFileDialog.CheckFileExists = true;
            openFileDialog.Filter = Resources.DownloadForm_selectFileButton_Click__1280_Program_File____cod____cod;
            openFileDialog.Title = Resources.DownloadForm_selectFileButton_Click_Select_1280_Program_File;
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                m_indicator.ProgramPath = openFileDialog.FileName;
                programFile.Text = m_indicator.ProgramPath;
            }
        }

        /// <summary>
        /// Returns true to stop the transfer and false to continue. Record pushes the command onto
        /// m_errorStack and shows the stack size, Ignore simply continues, and Stop shows a count
        /// of 1 and stops. Record without a stack, and any other setting, also stop.
        /// </summary>
        public bool DownloadErrorHandler(string command)
        {
            bool returnValue = true;

            var appSettings = AppSettings.Create();

            switch (appSettings.DownloadErrHandling)
            {
                case DownloadErrorHandling.Record:
                    if (m_errorStack != null)
                    {
                        m_errorStack.Push(command);
                        lblErrorCount.Text = m_errorStack.Count.ToString();
                        lblErrorCount.Refresh();
                        returnValue = false;
                    }
                    break;
                case DownloadErrorHandling.Ignore:
                    returnValue = false;
                    break;
                case DownloadErrorHandling.Stop:
                    lblErrorCount.Text = "1";
                    lblErrorCount.Refresh();
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Keeps the path box and the browse button usable only while Program File is ticked,
        /// including when RecallCheckboxValues ticks it.
        /// </summary>
        private void chkProgramFile_CheckedChanged(object sender, EventArgs e)
        {
            if (chkProgramFile.Checked)
            {
                programFile.Enabled = true;
                selectFileButton.Enabled = true;
            }
            else
            {
                programFile.Enabled = false;
                selectFileButton.Enabled = false;
            }
        }

        /// <summary>
        /// Answering No unticks the box, which fires this handler again with Checked false, so the
        /// prompt is not shown a second time.
        /// </summary>
        private void chkDatabaseTables_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDatabaseTables.Checked)
            {
                if (MessageBox.Show(Resources.DownloadForm_chkDatabaseTables_database_overwrite_warning, Resources.DownloadForm_chkDatabaseTables_CheckedChanged_Revolution___Download_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    chkDatabaseTables.Checked = false;
                }
            }
        }

        /// <summary>
        /// Load runs after the constructor, so the recalled boxes override the designer defaults.
        /// </summary>
        private void DownloadForm_Load(object sender, EventArgs e)
        {
            RecallCheckboxValues();
        }

        /// <summary>
        /// Setting chkProgramFile.Checked here fires its CheckedChanged handler, which enables the
        /// path box and the button. A missing key, or a value that is not a List&lt;string&gt;,
        /// leaves every box as designed.
        /// </summary>
        private void RecallCheckboxValues()
        {
            var appSettings = AppSettings.Create();
            if (appSettings.TransientSettings.ContainsKey("1280download"))
            {
                var boxes = appSettings.TransientSettings["1280download"] as List<string>;
                if (boxes != null)
                {
                    chkStandard.Checked = boxes.Contains("standard");
                    chkCalibration.Checked = boxes.Contains("calibration");
                    networkConfigurationCheckBox.Checked = boxes.Contains("network");
                    chkTicketFormats.Checked = boxes.Contains("tickets");
                    chkSetpoints.Checked = boxes.Contains("setpoints");
                    chkWidgets.Checked = boxes.Contains("widgets");
                    chkProgramFile.Checked = boxes.Contains("program");
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout and attaches the Click, CheckedChanged and Load handlers used above.
        /// The path box, the browse button and Abort start disabled.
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
            this.widgetCountLabel = new Label();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 11.25F);
            this.lblTitle.ForeColor = SystemColors.HighlightText;
            this.lblTitle.ImeMode = ImeMode.NoControl;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(340, 40);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Download Configuration";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.GroupBox1.Controls.Add(this.lblErrorCount);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lblElapsed);
            this.GroupBox1.Controls.Add(this.lblSending);
            this.GroupBox1.Controls.Add(this.lblCurrentCommand);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Location = new Point(8, 358);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(320, 136);
            this.GroupBox1.TabIndex = 15;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Status";
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.Location = new Point(264, 0);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new Size(32, 16);
            this.lblErrorCount.TabIndex = 12;
            this.lblErrorCount.Text = "0";
            // 
            // label4
            // 
            this.label4.Location = new Point(192, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(72, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Error Count:";
            // 
            // lblElapsed
            // 
            this.lblElapsed.ImeMode = ImeMode.NoControl;
            this.lblElapsed.Location = new Point(104, 48);
            this.lblElapsed.Name = "lblElapsed";
            this.lblElapsed.Size = new Size(192, 16);
            this.lblElapsed.TabIndex = 3;
            // 
            // lblSending
            // 
            this.lblSending.ImeMode = ImeMode.NoControl;
            this.lblSending.Location = new Point(104, 24);
            this.lblSending.Name = "lblSending";
            this.lblSending.Size = new Size(192, 16);
            this.lblSending.TabIndex = 1;
            // 
            // lblCurrentCommand
            // 
            this.lblCurrentCommand.BorderColor = SystemColors.Highlight;
            this.lblCurrentCommand.ColorLeft = SystemColors.Window;
            this.lblCurrentCommand.ColorRight = SystemColors.Control;
            this.lblCurrentCommand.Direction = LinearGradientMode.Horizontal;
            this.lblCurrentCommand.EnableColorBorder = true;
            this.lblCurrentCommand.EnableGradient = true;
            this.lblCurrentCommand.ImeMode = ImeMode.NoControl;
            this.lblCurrentCommand.Location = new Point(16, 96);
            this.lblCurrentCommand.Name = "lblCurrentCommand";
            this.lblCurrentCommand.Size = new Size(288, 24);
            this.lblCurrentCommand.TabIndex = 5;
            this.lblCurrentCommand.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Label3
            // 
            this.Label3.ImeMode = ImeMode.NoControl;
            this.Label3.Location = new Point(16, 80);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(136, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "Current Command";
            // 
            // Label2
            // 
            this.Label2.ImeMode = ImeMode.NoControl;
            this.Label2.Location = new Point(16, 48);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(80, 16);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Elapsed Time:";
            // 
            // Label1
            // 
            this.Label1.ImeMode = ImeMode.NoControl;
            this.Label1.Location = new Point(16, 24);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(80, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Sending:";
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAbort.Enabled = false;
            this.btnAbort.ImeMode = ImeMode.NoControl;
            this.btnAbort.Location = new Point(124, 309);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new Size(88, 32);
            this.btnAbort.TabIndex = 13;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClose.ImeMode = ImeMode.NoControl;
            this.btnClose.Location = new Point(232, 309);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(88, 32);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnBegin
            // 
            this.btnBegin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnBegin.ImeMode = ImeMode.NoControl;
            this.btnBegin.Location = new Point(16, 309);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new Size(88, 32);
            this.btnBegin.TabIndex = 12;
            this.btnBegin.Text = "&Begin";
            this.btnBegin.Click += new EventHandler(this.btnBegin_Click);
            // 
            // chkTicketFormats
            // 
            this.chkTicketFormats.ImeMode = ImeMode.NoControl;
            this.chkTicketFormats.Location = new Point(36, 126);
            this.chkTicketFormats.Name = "chkTicketFormats";
            this.chkTicketFormats.Size = new Size(240, 16);
            this.chkTicketFormats.TabIndex = 4;
            this.chkTicketFormats.Text = "&Ticket Formats";
            // 
            // chkCalibration
            // 
            this.chkCalibration.ImeMode = ImeMode.NoControl;
            this.chkCalibration.Location = new Point(60, 78);
            this.chkCalibration.Name = "chkCalibration";
            this.chkCalibration.Size = new Size(240, 16);
            this.chkCalibration.TabIndex = 2;
            this.chkCalibration.Text = "&Calibration Data";
            // 
            // chkStandard
            // 
            this.chkStandard.ImeMode = ImeMode.NoControl;
            this.chkStandard.Location = new Point(36, 52);
            this.chkStandard.Name = "chkStandard";
            this.chkStandard.Size = new Size(240, 18);
            this.chkStandard.TabIndex = 1;
            this.chkStandard.Text = "&Standard Configuration";
            // 
            // chkSetpoints
            // 
            this.chkSetpoints.ImeMode = ImeMode.NoControl;
            this.chkSetpoints.Location = new Point(36, 150);
            this.chkSetpoints.Name = "chkSetpoints";
            this.chkSetpoints.Size = new Size(250, 18);
            this.chkSetpoints.TabIndex = 5;
            this.chkSetpoints.Text = "Setpoints";
            // 
            // programFile
            // 
            this.programFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.programFile.Enabled = false;
            this.programFile.Location = new Point(52, 273);
            this.programFile.Name = "programFile";
            this.programFile.Size = new Size(224, 21);
            this.programFile.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label5.Location = new Point(52, 257);
            this.label5.Name = "label5";
            this.label5.Size = new Size(168, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "Download Program File";
            // 
            // selectFileButton
            // 
            this.selectFileButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.selectFileButton.Enabled = false;
            this.selectFileButton.Location = new Point(280, 273);
            this.selectFileButton.Name = "selectFileButton";
            this.selectFileButton.Size = new Size(36, 21);
            this.selectFileButton.TabIndex = 11;
            this.selectFileButton.Text = "...";
            this.selectFileButton.Click += new EventHandler(this.selectFileButton_Click);
            // 
            // chkWidgets
            // 
            this.chkWidgets.ImeMode = ImeMode.NoControl;
            this.chkWidgets.Location = new Point(36, 176);
            this.chkWidgets.Name = "chkWidgets";
            this.chkWidgets.Size = new Size(78, 18);
            this.chkWidgets.TabIndex = 6;
            this.chkWidgets.Text = "Widgets";
            // 
            // chkDatabaseTables
            // 
            this.chkDatabaseTables.ImeMode = ImeMode.NoControl;
            this.chkDatabaseTables.Location = new Point(36, 202);
            this.chkDatabaseTables.Name = "chkDatabaseTables";
            this.chkDatabaseTables.Size = new Size(250, 18);
            this.chkDatabaseTables.TabIndex = 7;
            this.chkDatabaseTables.Text = "Database Tables";
            this.chkDatabaseTables.CheckedChanged += new EventHandler(this.chkDatabaseTables_CheckedChanged);
            // 
            // chkProgramFile
            // 
            this.chkProgramFile.ImeMode = ImeMode.NoControl;
            this.chkProgramFile.Location = new Point(36, 228);
            this.chkProgramFile.Name = "chkProgramFile";
            this.chkProgramFile.Size = new Size(250, 18);
            this.chkProgramFile.TabIndex = 8;
            this.chkProgramFile.Text = "Program File";
            this.chkProgramFile.CheckedChanged += new EventHandler(this.chkProgramFile_CheckedChanged);
            // 
            // networkConfigurationCheckBox
            // 
            this.networkConfigurationCheckBox.ImeMode = ImeMode.NoControl;
            this.networkConfigurationCheckBox.Location = new Point(36, 102);
            this.networkConfigurationCheckBox.Name = "networkConfigurationCheckBox";
            this.networkConfigurationCheckBox.Size = new Size(250, 18);
            this.networkConfigurationCheckBox.TabIndex = 3;
            this.networkConfigurationCheckBox.Text = "&Network Configuration";
            // 
            // widgetCountLabel
            // 
            this.widgetCountLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.widgetCountLabel.AutoSize = true;
            this.widgetCountLabel.Location = new Point(120, 178);
            this.widgetCountLabel.Name = "widgetCountLabel";
            this.widgetCountLabel.Size = new Size(53, 13);
            this.widgetCountLabel.TabIndex = 16;
            this.widgetCountLabel.Text = "0 of 1000";
            // 
            // DownloadForm
            // 
            this.AutoScaleBaseSize = new Size(5, 14);
            this.ClientSize = new Size(340, 500);
            this.ControlBox = false;
            this.Controls.Add(this.widgetCountLabel);
            this.Controls.Add(this.networkConfigurationCheckBox);
            this.Controls.Add(this.chkProgramFile);
            this.Controls.Add(this.chkDatabaseTables);
            this.Controls.Add(this.chkWidgets);
            this.Controls.Add(this.selectFileButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.programFile);
            this.Controls.Add(this.chkSetpoints);
            this.Controls.Add(this.chkTicketFormats);
            this.Controls.Add(this.chkCalibration);
            this.Controls.Add(this.chkStandard);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnBegin);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.lblTitle);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Download";
            this.Load += new EventHandler(this.DownloadForm_Load);
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Releases the designer components, then detaches the three comm handlers added in the
        /// constructor so that the comm object no longer calls into this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

            m_comm.Retry -= OnCommRetry;
            m_comm.Sending -= OnCommSending;
            m_comm.CancelSendCommand -= OnCommCancel;
        }

        #region " Windows API declarations "

        private sealed class NativeMethods
        {
            // winmm's timeGetTime and kernel32's Beep, which Mono on Linux does not have: the same
            // millisecond tick count, and the system beep.
            public static int timeGetTime() => Environment.TickCount;
            /// <summary>
            /// Always returns true and ignores freq and dur, so every tone sounds the same.
            /// </summary>
            public static bool Beep(int freq, int dur) { System.Media.SystemSounds.Beep.Play(); return true; }
        }

        #endregion " Windows API declarations "
    }
}
