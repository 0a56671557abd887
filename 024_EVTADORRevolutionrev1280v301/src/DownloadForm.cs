/*
 * Shows a dialog that sends selected parts of an indicator's configuration over a supplied comm
 * link and reports progress while it runs. Begin locks the controls, and Download then sends each
 * checked section in a fixed order: standard parameters, network, ticket formats, calibration,
 * setpoints, widgets, database tables and program file. It finishes with a commit command only if
 * every step succeeded. The comm object's Retry, Sending and CancelSendCommand events drive the
 * current-command and elapsed-time labels and let it see the abort flag. Failed commands go
 * through DownloadErrorHandler, whose result depends on the error-handling mode in the app
 * settings. The checkbox choices are kept in transient app settings and restored each time the
 * form loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v301
{
    public class DownloadForm : Form
    {
        /// <summary>
        /// Native calls: timeGetTime gives a millisecond tick count used to time the download, and
        /// Beep sounds the completion tone.
        /// </summary>
        private class NativeMethods
        {
            [DllImport("winmm.dll", EntryPoint = "timeGetTime")]
            public static extern int timeGetTime();

            [DllImport("kernel32.dll", EntryPoint = "Beep")]
            public static extern bool Beep(int freq, int dur);
        }

        #region Private Member Fields

        /// <summary>
        /// When set, the finally block of Download beeps after any run that reaches its try block.
        /// </summary>
        private readonly bool m_audibleTone;
        private readonly IIndicatorComm m_comm;
        /// <summary>
        /// Receives failed commands in StoreCommands mode; it may be null, and DownloadErrorHandler
        /// checks for that before pushing.
        /// </summary>
        private readonly Stack m_errorStack;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Set by Abort and cleared by Begin; Download tests it between sections, and OnCommCancel
        /// passes it to the comm layer.
        /// </summary>
        private bool m_abortDownload;
        /// <summary>
        /// Tick count taken when the download starts; OnCommSending subtracts it to show the
        /// elapsed time.
        /// </summary>
        private int m_startTime;

        #endregion

        #region Private Controls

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
        private System.ComponentModel.Container components;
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

        #endregion

        /// <summary>
        /// The comm object is passed in, and the form never disposes it. That is why the three
        /// handlers attached here are detached again in Dispose.
        /// </summary>
        public DownloadForm( IIndicatorComm comm, Indicator indicator, Stack errorStack,
                bool toneOnComplete )
        {
            InitializeComponent();

            var settings = AppSettings.Create();
            lblTitle.TileImage = settings.TileBackgrounds;
            lblTitle.TileImageIndex = settings.TileImageIndex;

            m_comm = comm;
            m_indicator = indicator;
            m_errorStack = errorStack;
            m_audibleTone = toneOnComplete;

            // Fills the path box from the indicator so a file chosen earlier is offered again.
            programFile.Text = indicator.ProgramPath;

            m_comm.Retry += OnCommRetry;
            m_comm.Sending += OnCommSending;
            m_comm.CancelSendCommand += OnCommCancel;
        }

        #region Class Methods

        /// <summary>
        /// Runs on the UI thread and returns early on the first failed section, leaving that
        /// section's error text in lblSending. The order of the blocks sets the order in which the
        /// indicator receives data.
        /// </summary>
        private void Download()
        {
            // Stops only when every box is clear and the path box is empty; a non-empty path
            // counts as a choice even if its box is unchecked.
            if( !chkStandard.Checked && !chkCalibration.Checked && !chkTicketFormats.Checked &&
                    !chkSetpoints.Checked && !chkDatabaseTables.Checked && !chkWidgets.Checked &&
                    !networkConfigurationCheckBox.Checked && programFile.Text.Length == 0 )
            {
                MessageBox.Show( this,
                                 Properties.Resources.DownloadForm_Download_Please_select_a_section_to_download_ );
                return;
            }

            if( ( (IIndicator)m_indicator ).IsInConfigMode( m_comm ) )
            {
                MessageBox.Show( this,
                                 Properties.Resources.DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_ );
                return;
            }

            // Saves the choices before sending, so they are kept even if the download fails or is
            // aborted.
            StoreCheckboxValues();

            try
            {
                m_startTime = NativeMethods.timeGetTime();

                // One delegate is shared by every section sender and by the program file
                // transmitter, so a single error policy applies throughout.
                DownloadErrorHandlerCallback downloadErrorHandler = DownloadErrorHandler;
                if( chkStandard.Checked )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Scale_parameters;
                    // Refresh forces an immediate repaint, because the UI thread stays busy until
                    // the whole download returns.
                    lblSending.Refresh();
                    // Each SendToIndicator returns false when its section fails. Checking the
                    // abort flag after each one stops the run at the next section boundary.
                    if( !m_indicator.Scales.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Scale_data_;
                        return;
                    }

                    if( m_abortDownload ) return;

                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Program_parameters;
                    lblSending.Refresh();
                    if( !m_indicator.GeneralFeatures.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___General_data_;
                        return;
                    }

                    if( m_abortDownload ) return;

                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Comm_Port_parameters;
                    lblSending.Refresh();
                    if( !m_indicator.CommPorts.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;
                        return;
                    }

                    if( m_abortDownload ) return;

                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Stream_Formats;
                    lblSending.Refresh();
                    if( !m_indicator.StreamFormats.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error__Stream_Formats_;
                        return;
                    }

                    if( m_abortDownload ) return;

                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Digital_I_O_parameters;
                    lblSending.Refresh();
                    if( !m_indicator.DigitalIo.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Digital_I_O_data_;
                        return;
                    }

                    if( m_abortDownload ) return;

                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Analog_Output_parameters;
                    lblSending.Refresh();
                    if( !m_indicator.AnalogOut.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Analog_data_;
                        return;
                    }

                    if( m_abortDownload ) return;

                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Fieldbus_parameters;
                    lblSending.Refresh();
                    if( !m_indicator.FieldBus.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Fieldbus_Data_;
                        return;
                    }

                    if( m_abortDownload ) return;

                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Diagnostic_parameters;
                    lblSending.Refresh();
                    if( !m_indicator.Diagnostics.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Diagnostic_Data_;
                        return;
                    }

                    if( m_abortDownload ) return;
                }

                // Checked again outside the standard block, so an abort still takes effect when
                // only later sections are selected.
                if( m_abortDownload ) return;

                if( networkConfigurationCheckBox.Checked )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Networking_parameters;
                    lblSending.Refresh();
                    if( !m_indicator.EthernetTcp.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Networking_data_;
                        return;
                    }

                    if( m_abortDownload ) return;
                }

                if( m_abortDownload ) return;

                if( chkTicketFormats.Checked )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Ticket_Formats;
                    lblSending.Refresh();
                    if( !m_indicator.Tickets.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Ticket_Formats_;
                        return;
                    }
                }

                if( m_abortDownload ) return;

                if( chkCalibration.Checked )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Calibration_data;
                    lblSending.Refresh();
                    // Only scales that report calibration support are sent. The first failure
                    // stops the run, and the error text names that scale's command suffix.
                    foreach( var scale in m_indicator.Scales.Where( scale => scale.ScaleSupportsCalibration ) )
                    {
                        if( !scale.SendCalibrationDataToIndicator( m_comm, downloadErrorHandler ) )
                        {
                            lblSending.Text = string.Format(
                                Properties.Resources.DownloadForm_Download_Download_Error___Calibration_data__0__,
                                scale.CommandSuffix );
                            return;
                        }
                    }
                }

                if( m_abortDownload ) return;

                if( chkSetpoints.Checked )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Setpoints;
                    lblSending.Refresh();
                    if( !m_indicator.Setpoints.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Setpoints_data_;
                        return;
                    }
                }

                if( m_abortDownload ) return;

                if( chkWidgets.Checked )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Widgets;
                    lblSending.Refresh();
                    if( !m_indicator.Widgets.SendToIndicator( m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Widgets_;
                        return;
                    }
                }

                if( m_abortDownload ) return;

                if( chkDatabaseTables.Checked )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Databases;
                    lblSending.Refresh();
                    // The table contents are cleared first, with a 10000 ms timeout and 5 retries.
                    // Because of the short-circuit &&, tables are sent only if the clear succeeds,
                    // and a failure of either step shows the same database error.
                    if( !( m_comm.SendCommand( "DB.DELALL", 0, 10000, 5, Encoding.UTF8 ) &&
                           m_indicator.Database.SendToIndicator( m_comm, downloadErrorHandler ) ) )
                    {
                        lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Database_data_;
                        return;
                    }
                }

                if( m_abortDownload ) return;

                // Both the box and a non-empty path are needed here, unlike the entry check above.
                if( chkProgramFile.Checked && programFile.Text.Length > 0 )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Program_File;
                    lblSending.Refresh();
                    if( !DownloadProgramFile( programFile.Text, m_comm, downloadErrorHandler ) )
                    {
                        lblSending.Text =
                            Properties.Resources.DownloadForm_Download_Download_Error___Program_File_;
                        return;
                    }
                }

                // Reached only when no selected section failed and no abort was seen. The result
                // of this send is not checked before Download Complete is shown.
                m_comm.SendCommand( "KCOMMIT", 0, 10000, 5, Encoding.UTF8 );
                lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Complete;
            }
            catch( Exception error )
            {
                // Exceptions are caught here and written to the trace, so they do not reach the
                // catch in btnBegin_Click.
                MessageBox.Show( Properties.Resources.DownloadForm_Download_Download_Error,
                                 Properties.Resources.DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_,
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                Trace.WriteLine( error.ToString() );
            }
            finally
            {
                // The early returns inside the try still pass through here, so the tone also
                // sounds after a failed section or an abort: 700 Hz for 800 ms.
                if( m_audibleTone )
                {
                    NativeMethods.Beep( 700, 800 );
                }

                // The User Aborted text replaces whatever status the last step left.
                if( m_abortDownload )
                {
                    lblSending.Text = Properties.Resources.DownloadForm_Download_User_Aborted;
                }
            }
        }

        /// <summary>
        /// Records each checked box as a keyword under one transient key, and RecallCheckboxValues
        /// reads the same keywords back. The database box is not recorded, so it is never restored.
        /// </summary>
        private void StoreCheckboxValues()
        {
            var storedCheckboxes = new List<string>();
            if( chkStandard.Checked ) { storedCheckboxes.Add( "standard" ); }
            if( chkCalibration.Checked ) { storedCheckboxes.Add( "calibration" ); }
            if( networkConfigurationCheckBox.Checked ) { storedCheckboxes.Add( "network" ); }
            if( chkTicketFormats.Checked ) { storedCheckboxes.Add( "tickets" ); }
            if( chkSetpoints.Checked ) { storedCheckboxes.Add( "setpoints" ); }
            if( chkWidgets.Checked ) { storedCheckboxes.Add( "widgets" ); }
            if( chkProgramFile.Checked ) { storedCheckboxes.Add( "program" ); }

            var appSettings = AppSettings.Create();
            // Removing the key first lets Add replace an existing entry instead of adding a
            // duplicate key.
            appSettings.TransientSettings.Remove( "1280download" );
            appSettings.TransientSettings.Add( "1280download", storedCheckboxes );
        }

        /// <summary>
        /// Returns false if the file does not exist or if reading or sending throws. Otherwise the
        /// result is whether every line was sent, with errors handled by callbackFunc.
        /// </summary>
        private bool DownloadProgramFile( string filename, IIndicatorComm comm,
                DownloadErrorHandlerCallback callbackFunc )
        {
            if( File.Exists( filename ) )
            {
                try
                {
                    using( var fs = File.OpenRead( filename ) )
                    using( var sr = new StreamReader( fs, Encoding.UTF8, false ) )
                    {
                        string programFileContent = sr.ReadToEnd();
                        // Clears the indicator's program first, with a 60000 ms timeout and one
                        // retry; its result is not checked before the lines are sent.
                        comm.SendCommand( "PCLR\r", 0, 60000, 1 );
                        // Program lines get a 30000 ms response timeout and up to 5 retries, with
                        // no delay between characters.
                        return TransmitParameters( comm, callbackFunc, programFileContent, 0, 30000, 5 );
                    }
                }
                catch( Exception e )
                {
                    Trace.WriteLine( e.ToString() );
                    return false;
                }
            }
            return false;
        }


        /// <summary>
        /// Sends each line of configLines as a separate command, pumping window messages between
        /// lines. It returns false only when a send fails and callbackFunc returns true for that
        /// command.
        /// </summary>
        protected virtual bool TransmitParameters( IIndicatorComm indicatorComm,
                DownloadErrorHandlerCallback callbackFunc, string configLines, int characterDelay,
                int responseTimeout, int maxRetryCount )
        {
            // Only CR separates commands, so CRLF and CR-only text split the same way; LF
            // characters are removed, not treated as separators.
            configLines = configLines.Replace( "\n", "" );
            var configLine = configLines.Split( new[] { '\r' } );

            // GetUpperBound(0) is the last index, and the empty element after a final CR is skipped
            // as blank. For "A\rB\r" the split gives "A", "B", "" and only A and B are sent.
            for( int index = 0; index <= configLine.GetUpperBound( 0 ); index++ )
            {
                string command = configLine[index].Trim();
                // Short-circuit order: a blank line is skipped, a successful send moves on, and
                // the callback is asked only after a failure. For example, if "X" fails and the
                // callback returns false, the loop goes on to the next line.
                if( command.Length > 0 &&
                    !( indicatorComm.SendCommand( command, characterDelay, responseTimeout, maxRetryCount,
                            Encoding.UTF8 ) ) && callbackFunc( command ) )
                {
                    return false;
                }

                // DoEvents lets Abort clicks and repaints be processed during a long transmit, so
                // the abort flag can change while the loop runs.
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Works the same way as the overload above, but with fixed settings: no character delay, a
        /// 10000 ms timeout and 5 retries.
        /// </summary>
        protected virtual bool TransmitParameters( IIndicatorComm indicatorComm,
                DownloadErrorHandlerCallback callbackFunc, string configLines )
        {
            configLines = configLines.Replace( "\n", "" );
            var configLine = configLines.Split( new[] { '\r' } );

            for( int index = 0; index <= configLine.GetUpperBound( 0 ); index++ )
            {
                string command = configLine[index].Trim();
                if( command.Length > 0 &&
                    !( indicatorComm.SendCommand( command, 0, 10000, 5, Encoding.UTF8 ) ) &&
                    callbackFunc( command ) )
                {
                    return false;
                }

                Application.DoEvents();
            }
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Locks every input except Abort while the download runs; the finally block unlocks them
        /// all again, whatever the outcome.
        /// </summary>
        private void btnBegin_Click( object sender, EventArgs e )
        {
            var settings = AppSettings.Create();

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

                // Cleared on each run, so an abort from an earlier run does not stop this one.
                m_abortDownload = false;

                // The error-count display is disabled in CountOnly mode and enabled in every other
                // mode.
                if( settings.DownloadErrHandling == DownloadErrorHandling.CountOnly )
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
            catch(Exception ex)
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
                programFile.Enabled = true;
                selectFileButton.Enabled = true;
                networkConfigurationCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Only sets the flag and disables the buttons; the running download reacts at its next
        /// check or through OnCommCancel. btnBegin_Click's finally re-enables the buttons.
        /// </summary>
        private void btnAbort_Click( object sender, EventArgs e )
        {
            btnBegin.Enabled = false;
            btnAbort.Enabled = false;
            btnClose.Enabled = false;
            m_abortDownload = true;
        }

        private void btnClose_Click( object sender, EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// Shows the command being retried and its retry count, refreshed at once because the UI
        /// thread is busy.
        /// </summary>
        private void OnCommRetry( object sender, RetryEventArgs e )
        {
            lblCurrentCommand.Text = string.Format( Properties.Resources.DownloadForm_OnCommRetry__0____Retry___1__, e.Command, e.RetryCount );
            lblCurrentCommand.Refresh();
        }

        /// <summary>
        /// Shows each outgoing command without its CRs, then updates the elapsed time from the tick
        /// count saved when Download started.
        /// </summary>
        private void OnCommSending( object sender, SendingEventArgs e )
        {
            lblCurrentCommand.Text = e.Command.Replace( "\r", "" );
            lblCurrentCommand.Refresh();

            // Integer subtraction of the two tick counts. For example, 1,075,000 − 1,000,000 gives
            // 75,000 ms, which displays as "01:15".
            var milliseconds = Convert.ToDouble( NativeMethods.timeGetTime() - m_startTime );
            // Zero-tick fallback: if the millisecond value gives a tick count that DateTime
            // rejects, such as a negative one, the label shows "00:00".
            var time = new DateTime( 0 );

            try
            {
                time = new DateTime( TimeSpan.FromMilliseconds( milliseconds ).Ticks );
            }
            catch( Exception error )
            {
                Trace.WriteLine( error );
            }

            // Only minutes and seconds are formatted, so the display starts again from 00:00 after
            // each hour.
            lblElapsed.Text = string.Format( "{0:mm:ss}", time );
            lblElapsed.Refresh();
        }

        /// <summary>
        /// Copies the abort flag into the event arguments each time the comm layer asks whether to
        /// cancel a send.
        /// </summary>
        private void OnCommCancel( object sender, CancelSendCommandEventArgs e )
        {
            e.Cancel = m_abortDownload;
        }

        /// <summary>
        /// A chosen file is stored on the indicator as well as in the text box, so the constructor
        /// shows it again the next time the form opens.
        /// </summary>
        private void selectFileButton_Click( object sender, EventArgs e )
        {
            openFileDialog.CheckFileExists = true;
            openFileDialog.Filter = Properties.Resources.DownloadForm_selectFileButton_Click__1280_Program_File____cod____cod;
            openFileDialog.Title = Properties.Resources.DownloadForm_selectFileButton_Click_Select_1280_Program_File;
            openFileDialog.Multiselect = false;

            if( openFileDialog.ShowDialog( this ) == DialogResult.OK )
            {
                m_indicator.ProgramPath = openFileDialog.FileName;
                programFile.Text = m_indicator.ProgramPath;
            }
        }

        /// <summary>
        /// In TransmitParameters, a true result stops the transmission and false lets it go on.
        /// StoreCommands with a stack pushes the command, updates the count and returns false.
        /// CountOnly returns false. AlertAndAsk sets the count to 1 and returns true. Any other
        /// case also returns true.
        /// </summary>
        public bool DownloadErrorHandler( string command )
        {
            bool continueDownload = true;
            var settings = AppSettings.Create();

            if( settings.DownloadErrHandling == DownloadErrorHandling.StoreCommands && m_errorStack != null )
            {
                m_errorStack.Push( command );
                lblErrorCount.Text = m_errorStack.Count.ToString();
                lblErrorCount.Refresh();
                continueDownload = false;
            }
            else if( settings.DownloadErrHandling == DownloadErrorHandling.CountOnly )
            {
                continueDownload = false;
            }
            else if( settings.DownloadErrHandling == DownloadErrorHandling.AlertAndAsk )
            {
                lblErrorCount.Text = "1";
                lblErrorCount.Refresh();
            }

            return continueDownload;
        }

        /// <summary>
        /// Enables the path box and the browse button only while this box is checked;
        /// RecallCheckboxValues triggers this as well when it sets the box.
        /// </summary>
        private void chkProgramFile_CheckedChanged( object sender, EventArgs e )
        {
            if( chkProgramFile.Checked )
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
        /// Asks for confirmation whenever the box becomes checked. Unchecking it here raises the
        /// event again, but Checked is then false, so the prompt is not shown a second time.
        /// </summary>
        private void chkDatabaseTables_CheckedChanged( object sender, EventArgs e )
        {
            if( chkDatabaseTables.Checked && MessageBox.Show( Properties.Resources.DownloadForm_chkDatabaseTables_database_overwrite_warning,
                    Properties.Resources.DownloadForm_chkDatabaseTables_CheckedChanged_Revolution___Download_Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) == DialogResult.No )
            {
                chkDatabaseTables.Checked = false;
            }
        }

        private void DownloadForm_Load( object sender, EventArgs e )
        {
            RecallCheckboxValues();
        }
        
        /// <summary>
        /// Restores the boxes saved by StoreCheckboxValues. If the key is missing or holds
        /// something other than a List&lt;string&gt;, every box keeps its designer default.
        /// </summary>
        private void RecallCheckboxValues()
        {
            var appSettings = AppSettings.Create();

            if( appSettings.TransientSettings.ContainsKey( "1280download" ) )
            {
                var storedCheckboxes = appSettings.TransientSettings["1280download"] as List<string>;
                if( storedCheckboxes != null )
                {
                    chkStandard.Checked = storedCheckboxes.Contains( "standard" );
                    chkCalibration.Checked = storedCheckboxes.Contains( "calibration" );
                    networkConfigurationCheckBox.Checked = storedCheckboxes.Contains( "network" );
                    chkTicketFormats.Checked = storedCheckboxes.Contains( "tickets" );
                    chkSetpoints.Checked = storedCheckboxes.Contains( "setpoints" );
                    chkWidgets.Checked = storedCheckboxes.Contains( "widgets" );
                    chkProgramFile.Checked = storedCheckboxes.Contains( "program" );
                }
            }
        }


        #endregion

        /// <summary>
        /// Creates and lays out the controls and wires their events. Abort, the path box and the
        /// browse button start disabled, and without a control box the Close button is the only way
        /// out of the dialog.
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
            chkTicketFormats = new CheckBox();
            chkCalibration = new CheckBox();
            chkStandard = new CheckBox();
            chkSetpoints = new CheckBox();
            programFile = new TextBox();
            label5 = new Label();
            selectFileButton = new Button();
            openFileDialog = new OpenFileDialog();
            chkWidgets = new CheckBox();
            chkDatabaseTables = new CheckBox();
            chkProgramFile = new CheckBox();
            networkConfigurationCheckBox = new CheckBox();
            GroupBox1.SuspendLayout();
            SuspendLayout();

            lblTitle.BackColor = SystemColors.ControlDark;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new System.Drawing.Font( "Tahoma", 11.25F );
            lblTitle.ForeColor = SystemColors.HighlightText;
            lblTitle.ImeMode = ImeMode.NoControl;
            lblTitle.Location = new System.Drawing.Point( 0, 0 );
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size( 336, 40 );
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Download Configuration";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            GroupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            GroupBox1.Controls.Add( lblErrorCount );
            GroupBox1.Controls.Add( label4 );
            GroupBox1.Controls.Add( lblElapsed );
            GroupBox1.Controls.Add( lblSending );
            GroupBox1.Controls.Add( lblCurrentCommand );
            GroupBox1.Controls.Add( Label3 );
            GroupBox1.Controls.Add( Label2 );
            GroupBox1.Controls.Add( Label1 );
            GroupBox1.Location = new System.Drawing.Point( 8, 359 );
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size( 320, 136 );
            GroupBox1.TabIndex = 15;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Status";

            lblErrorCount.Location = new System.Drawing.Point( 264, 0 );
            lblErrorCount.Name = "lblErrorCount";
            lblErrorCount.Size = new System.Drawing.Size( 32, 16 );
            lblErrorCount.TabIndex = 12;
            lblErrorCount.Text = "0";

            label4.Location = new System.Drawing.Point( 192, 0 );
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size( 72, 16 );
            label4.TabIndex = 11;
            label4.Text = "Error Count:";

            lblElapsed.ImeMode = ImeMode.NoControl;
            lblElapsed.Location = new System.Drawing.Point( 104, 48 );
            lblElapsed.Name = "lblElapsed";
            lblElapsed.Size = new System.Drawing.Size( 192, 16 );
            lblElapsed.TabIndex = 3;
            lblSending.ImeMode = ImeMode.NoControl;
            lblSending.Location = new System.Drawing.Point( 104, 24 );
            lblSending.Name = "lblSending";
            lblSending.Size = new System.Drawing.Size( 192, 16 );
            lblSending.TabIndex = 1;
            lblCurrentCommand.BorderColor = SystemColors.Highlight;
            lblCurrentCommand.ColorLeft = SystemColors.Window;
            lblCurrentCommand.ColorRight = SystemColors.Control;
            lblCurrentCommand.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            lblCurrentCommand.EnableColorBorder = true;
            lblCurrentCommand.EnableGradient = true;
            lblCurrentCommand.ImeMode = ImeMode.NoControl;
            lblCurrentCommand.Location = new System.Drawing.Point( 16, 96 );
            lblCurrentCommand.Name = "lblCurrentCommand";
            lblCurrentCommand.Size = new System.Drawing.Size( 288, 24 );
            lblCurrentCommand.TabIndex = 5;
            lblCurrentCommand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Label3.ImeMode = ImeMode.NoControl;
            Label3.Location = new System.Drawing.Point( 16, 80 );
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size( 136, 16 );
            Label3.TabIndex = 4;
            Label3.Text = "Current Command";
            Label2.ImeMode = ImeMode.NoControl;
            Label2.Location = new System.Drawing.Point( 16, 48 );
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size( 80, 16 );
            Label2.TabIndex = 2;
            Label2.Text = "Elapsed Time:";
            Label1.ImeMode = ImeMode.NoControl;
            Label1.Location = new System.Drawing.Point( 16, 24 );
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size( 80, 16 );
            Label1.TabIndex = 0;
            Label1.Text = "Sending:";

            btnAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAbort.Enabled = false;
            btnAbort.ImeMode = ImeMode.NoControl;
            btnAbort.Location = new System.Drawing.Point( 124, 310 );
            btnAbort.Name = "btnAbort";
            btnAbort.Size = new System.Drawing.Size( 88, 32 );
            btnAbort.TabIndex = 13;
            btnAbort.Text = "&Abort";
            btnAbort.Click += btnAbort_Click;

            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClose.ImeMode = ImeMode.NoControl;
            btnClose.Location = new System.Drawing.Point( 232, 310 );
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size( 88, 32 );
            btnClose.TabIndex = 14;
            btnClose.Text = "&Close";
            btnClose.Click += btnClose_Click;

            btnBegin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnBegin.ImeMode = ImeMode.NoControl;
            btnBegin.Location = new System.Drawing.Point( 16, 310 );
            btnBegin.Name = "btnBegin";
            btnBegin.Size = new System.Drawing.Size( 88, 32 );
            btnBegin.TabIndex = 12;
            btnBegin.Text = "&Begin";
            btnBegin.Click += btnBegin_Click;

            chkTicketFormats.ImeMode = ImeMode.NoControl;
            chkTicketFormats.Location = new System.Drawing.Point( 36, 128 );
            chkTicketFormats.Name = "chkTicketFormats";
            chkTicketFormats.Size = new System.Drawing.Size( 240, 16 );
            chkTicketFormats.TabIndex = 4;
            chkTicketFormats.Text = "&Ticket Formats";

            chkCalibration.ImeMode = ImeMode.NoControl;
            chkCalibration.Location = new System.Drawing.Point( 60, 78 );
            chkCalibration.Name = "chkCalibration";
            chkCalibration.Size = new System.Drawing.Size( 240, 16 );
            chkCalibration.TabIndex = 2;
            chkCalibration.Text = "&Calibration Data";

            chkStandard.ImeMode = ImeMode.NoControl;
            chkStandard.Location = new System.Drawing.Point( 36, 52 );
            chkStandard.Name = "chkStandard";
            chkStandard.Size = new System.Drawing.Size( 240, 18 );
            chkStandard.TabIndex = 1;
            chkStandard.Text = "&Standard Configuration";

            chkSetpoints.ImeMode = ImeMode.NoControl;
            chkSetpoints.Location = new System.Drawing.Point( 36, 152 );
            chkSetpoints.Name = "chkSetpoints";
            chkSetpoints.Size = new System.Drawing.Size( 250, 18 );
            chkSetpoints.TabIndex = 5;
            chkSetpoints.Text = "Setpoints";

            programFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            programFile.Enabled = false;
            programFile.Location = new System.Drawing.Point( 52, 274 );
            programFile.Name = "programFile";
            programFile.Size = new System.Drawing.Size( 224, 21 );
            programFile.TabIndex = 10;

            label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label5.Location = new System.Drawing.Point( 52, 258 );
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size( 168, 16 );
            label5.TabIndex = 9;
            label5.Text = "Download Program File";

            selectFileButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            selectFileButton.Enabled = false;
            selectFileButton.Location = new System.Drawing.Point( 280, 274 );
            selectFileButton.Name = "selectFileButton";
            selectFileButton.Size = new System.Drawing.Size( 36, 21 );
            selectFileButton.TabIndex = 11;
            selectFileButton.Text = "...";
            selectFileButton.Click += selectFileButton_Click;

            chkWidgets.ImeMode = ImeMode.NoControl;
            chkWidgets.Location = new System.Drawing.Point( 36, 178 );
            chkWidgets.Name = "chkWidgets";
            chkWidgets.Size = new System.Drawing.Size( 250, 18 );
            chkWidgets.TabIndex = 6;
            chkWidgets.Text = "Widgets";

            chkDatabaseTables.ImeMode = ImeMode.NoControl;
            chkDatabaseTables.Location = new System.Drawing.Point( 36, 204 );
            chkDatabaseTables.Name = "chkDatabaseTables";
            chkDatabaseTables.Size = new System.Drawing.Size( 250, 18 );
            chkDatabaseTables.TabIndex = 7;
            chkDatabaseTables.Text = "Database Tables";
            chkDatabaseTables.CheckedChanged += chkDatabaseTables_CheckedChanged;

            chkProgramFile.ImeMode = ImeMode.NoControl;
            chkProgramFile.Location = new System.Drawing.Point( 36, 230 );
            chkProgramFile.Name = "chkProgramFile";
            chkProgramFile.Size = new System.Drawing.Size( 250, 18 );
            chkProgramFile.TabIndex = 8;
            chkProgramFile.Text = "Program File";
            chkProgramFile.CheckedChanged += chkProgramFile_CheckedChanged;

            networkConfigurationCheckBox.ImeMode = ImeMode.NoControl;
            networkConfigurationCheckBox.Location = new System.Drawing.Point( 36, 102 );
            networkConfigurationCheckBox.Name = "networkConfigurationCheckBox";
            networkConfigurationCheckBox.Size = new System.Drawing.Size( 250, 18 );
            networkConfigurationCheckBox.TabIndex = 3;
            networkConfigurationCheckBox.Text = "&Network Configuration";

            AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
            ClientSize = new System.Drawing.Size( 336, 501 );
            ControlBox = false;
            Controls.Add( networkConfigurationCheckBox );
            Controls.Add( chkProgramFile );
            Controls.Add( chkDatabaseTables );
            Controls.Add( chkWidgets );
            Controls.Add( selectFileButton );
            Controls.Add( label5 );
            Controls.Add( programFile );
            Controls.Add( chkSetpoints );
            Controls.Add( chkTicketFormats );
            Controls.Add( chkCalibration );
            Controls.Add( chkStandard );
            Controls.Add( btnAbort );
            Controls.Add( btnClose );
            Controls.Add( btnBegin );
            Controls.Add( GroupBox1 );
            Controls.Add( lblTitle );
            Font = new System.Drawing.Font( "Tahoma", 8.25F );
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DownloadForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Download";
            Load += DownloadForm_Load;
            GroupBox1.ResumeLayout( false );
            ResumeLayout( false );
            PerformLayout();
        }

        /// <summary>
        /// Releases designer components, then detaches the comm event handlers so the comm object
        /// no longer calls into this form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
            m_comm.Retry -= OnCommRetry;
            m_comm.Sending -= OnCommSending;
            m_comm.CancelSendCommand -= OnCommCancel;
        }
    }
}
