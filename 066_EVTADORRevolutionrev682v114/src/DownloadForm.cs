// From 030_EVTADORRevolutionrev680v1/src/DownloadForm.cs (rev680.v1), namespace renamed; the standard configuration sends the scale without its calibration (sent with Calibration Data) and also sends the 682's USB port, fieldbus and checkweigh IDs.
// Taken from 081 rev882d.v1 (DownloadForm.cs), its namespace renamed to rev680.v1: the v1 Indicator's DownloadAll shows it and no rev680 part holds it.
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Runtime.InteropServices;
using System.Collections;

namespace EVTADOR.Revolution.rev682.v114
{
	public class DownloadForm : Form {
		#region Control Declarations

		internal TileLabel lblTitle;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label lblElapsed;
		internal System.Windows.Forms.Label lblSending;
		internal GradientLabel lblCurrentCommand;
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
		#endregion
	
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Hidden, and Download never reads it, so only the other four sections and the program
        /// file decide what is sent.
        /// </summary>
        private CheckBox chkSetpoints;
        private CheckBox chkDatabaseTables;
        private CheckBox chkProgramFile;
        private Button selectFileButton;
        private Label label5;
        private TextBox programFile;
        private OpenFileDialog openFileDialog;
		/// <summary>
		/// Set from the constructor's toneOnComplete; when true, Download's finally beeps once
		/// however the run ends: complete, failed, aborted or thrown.
		/// </summary>
		private readonly bool m_audibleTone;
		/// <summary>
		/// Raised by the Abort button and cleared when Begin starts a run. Download reads it
		/// between sections, and OnCommCancel hands it to the comm object so a send in progress can
		/// also be cancelled.
		/// </summary>
		private bool m_abortDownload = false;
		private readonly IIndicatorComm m_comm = null;
		private readonly Indicator m_indicator = null;
		/// <summary>
		/// Receives every failed command when error handling is set to Count. It may be null, and
		/// DownloadErrorHandler then treats Count as a stop.
		/// </summary>
		private readonly Stack m_errorStack = null;

		#region NativeMethods

		/// <summary>
		/// winmm and kernel32 exist on Windows only: elsewhere the millisecond clock is
		/// Environment.TickCount (the same wrapping millisecond count) and the tone is the console bell.
		/// </summary>
		private static class NativeMethods {
			private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

			[DllImport("winmm.dll", EntryPoint = "timeGetTime")]
			private static extern int WinTimeGetTime();
			[DllImport("kernel32.dll", EntryPoint = "Beep")]
			private static extern bool WinBeep(int freq, int dur);

			/// <summary>
			/// Both branches give a wrapping int count of milliseconds, so subtracting two readings
			/// still gives the right elapsed time across one wrap.
			/// </summary>
			public static int timeGetTime() {
				return IsWindows ? WinTimeGetTime() : Environment.TickCount;
			}

			/// <summary>
			/// Off Windows the frequency and duration are ignored and true is returned, since only
			/// the bell character is written.
			/// </summary>
			public static bool Beep(int freq, int dur) {
				if (IsWindows) {
					return WinBeep(freq, dur);
				}
				Console.Write('\a');
				return true;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Millisecond reading taken when a run passes its checks; OnCommSending measures the
		/// elapsed time shown from it.
		/// </summary>
		private int m_startTime = 0;
		/// <summary>
		/// Keeps the comm object, indicator and error stack for the form's life. The title takes
		/// the tile image from the application settings, and the program path box starts with the
		/// indicator's saved ProgramPath.
		/// </summary>
		public DownloadForm(IIndicatorComm comm, Indicator indicator, Stack errorStack, bool toneOnComplete) {

			InitializeComponent();
			
			AppSettings settings = AppSettings.Create();
			
			lblTitle.TileImage = settings.TileBackgrounds;
			lblTitle.TileImageIndex = settings.TileImageIndex;
			
			m_comm = comm;
			m_indicator = indicator;
			m_errorStack = errorStack;
			m_audibleTone = toneOnComplete;

			programFile.Text = indicator.ProgramPath;

			// Wire events handlers
			m_comm.Retry += OnCommRetry;
			// These three subscriptions are removed again in Dispose, pairing each += here with a
			// -= there.
			m_comm.Sending += OnCommSending;
			m_comm.CancelSendCommand += OnCommCancel;
		}
		
		/// <summary>
		/// Splits the text into one command per line and sends each with the given character delay,
		/// response timeout and retry count. It stops early only when a send fails and the callback
		/// answers true. For example "A=1\r\nB=2\r\n" loses its \n, splits into "A=1", "B=2" and
		/// "", and sends two commands.
		/// </summary>
		protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines, int characterDelay, int responseTimeout, int maxRetryCount) {
			//Protect against configLines containing CRLF
			configLines = configLines.Replace("\n", "");

			foreach (string command in from t in configLines.Split('\r') select t.Trim()){
				// Short circuit: the callback is asked only after a failed send, and its false
				// answer lets the loop go on to the next command.
				if(command.Length > 0 && (!indicatorComm.SendCommand(command, characterDelay, responseTimeout, maxRetryCount) && callbackFunc(command))){
					return false;	
				}
			
				// Pumps pending window messages between commands so the labels repaint and a click
				// on Abort can set the flag during a long transfer.
				Application.DoEvents();
			}
		
			return true;
		}

		/// <summary>
		/// Same splitting and stop rule as the overload above, but uses SendCommand's own timing
		/// and retry settings.
		/// </summary>
		protected virtual bool TransmitParameters(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc, string configLines) {
			//Protect against configLines containing CRLF
			configLines = configLines.Replace("\n", "");

			foreach (string command in from t in configLines.Split('\r') select t.Trim() ) {
				if(command.Length > 0 && (!indicatorComm.SendCommand(command) && callbackFunc(command))) {
					return false;	
				}

				Application.DoEvents();
			}
		
			return true;
		}
		
		#region Member Event Handlers
		
		/// <summary>
		/// Leaves all three buttons disabled while the run winds down. Begin and Close are enabled
		/// again by btnBegin_Click's finally once Download returns.
		/// </summary>
		private void btnAbort_Click(object sender, System.EventArgs e) {
			btnBegin.Enabled = false;
			btnAbort.Enabled = false;
			btnClose.Enabled = false;
			
			m_abortDownload = true;
		}

		/// <summary>
		/// Locks the section checkboxes and Begin and Close during the run. The finally restores
		/// them even if Download throws past its own catch.
		/// </summary>
		private void btnBegin_Click(object sender, System.EventArgs e) {

		    var settingsData = AppSettings.Create();
			try {
				btnBegin.Enabled = false;
				btnAbort.Enabled = true;
				btnClose.Enabled = false;

				chkStandard.Enabled = false;
				chkCalibration.Enabled = false;
				chkTicketFormats.Enabled = false;
				chkSetpoints.Enabled = false;
				chkDatabaseTables.Enabled = false;
                				
				m_abortDownload = false;

                // The error counter is greyed out in Ignored mode because DownloadErrorHandler
                // never updates it there.
                if (settingsData.DownloadErrHandling == DownloadErrorHandling.Ignored) {
					label4.Enabled = false;
					lblErrorCount.Enabled = false;
				} else {
					label4.Enabled = true;
					lblErrorCount.Enabled = true;
				}

				Download();
				
			} finally {
				btnBegin.Enabled = true;
				btnAbort.Enabled = false;
				btnClose.Enabled = true;

				chkStandard.Enabled = true;
				chkCalibration.Enabled = true;
				chkTicketFormats.Enabled = true;
				chkSetpoints.Enabled = true;
				chkDatabaseTables.Enabled = true;
			}
		
		}

		private void btnClose_Click(object sender, System.EventArgs e) {
			Close();
		}
	
		#endregion
	
		#region Utility Methods
		
		/// <summary>
		/// Sends the checked sections in a fixed order: standard configuration, ticket formats,
		/// calibration, setpoints, then the program file. The first section that fails names itself
		/// in lblSending and ends the run. The abort flag is checked between sections.
		/// </summary>
		private void Download() {
			//Don't try and download if someone unchecks everything
			if(!chkStandard.Checked && !chkCalibration.Checked && !chkSetpoints.Checked && !chkTicketFormats.Checked && !chkDatabaseTables.Checked && (!chkProgramFile.Checked || programFile.Text.Length == 0)) {
				MessageBox.Show(this, Properties.Resources.DownloadForm_Download_Please_select_a_section_to_download_);
				return;
			}

			try {
				// This check comes before any sending. An exception here is taken to mean the
				// indicator cannot be reached, so the run ends with a connection message instead
				// of the critical error box.
				if(((IIndicator)m_indicator).IsInConfigMode(m_comm)) {
					MessageBox.Show(this, Properties.Resources.DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_);
					return;
				}
			} catch (Exception ex) {
				Trace.WriteLine(ex.ToString());
				MessageBox.Show(this, Properties.Resources.DownloadForm_Download_Unable_to_communicate_with_the_indicator__Check_the_connection_and_try_again_);
				return;
			}
			try {
				// Elapsed time counts from here, so the checks above are not included.
				m_startTime = NativeMethods.timeGetTime();
				
				// One handler serves every section, so the Count, Ignored or Stop setting applies
				// to every command sent in this run.
				Func<string,bool> errorHandler = DownloadErrorHandler;

				if(chkStandard.Checked) {
					#region Standard Configuration

					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Scale_parameters;
					lblSending.Refresh();
					if(!m_indicator.Scale.SendScaleDataToIndicator(m_comm, errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Scale_data_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}

					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Program_parameters;
					lblSending.Refresh();
					if(!m_indicator.GeneralFeatures.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Program_data_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}

					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Comm_Port_parameters;
					lblSending.Refresh();
					// The serial ports and the USB port go under one heading and share one error
					// text, so a failure in either shows the same message.
					if(!m_indicator.CommPorts.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;	
						return;
					}
					if(!m_indicator.UsbPort.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Stream_parameters;
					lblSending.Refresh();
					if(!m_indicator.StreamFormats.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Stream_data_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}
					
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Ethernet_TCP_IP_parameters;
					lblSending.Refresh();
					if(!m_indicator.EthernetTcp.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Ethernet_TCP_IP_data_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Digital_I_O_parameters;
					lblSending.Refresh();
					if(!m_indicator.DigitalIo.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Digital_I_O_data_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Analog_Output_parameters;
					lblSending.Refresh();
					if(!m_indicator.AnalogOutputs.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Analog_Output_data_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Fieldbus_parameters;
					lblSending.Refresh();
					if(!m_indicator.Fieldbus.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Fieldbus_data_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_IDs_parameters;
					lblSending.Refresh();
					if(!m_indicator.Ids.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___IDs_;	
						return;
					}
					if (m_abortDownload) {
						return;
					}
					#endregion
				}
				
				if (m_abortDownload) {
					return;
				}
				if(chkTicketFormats.Checked) {
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Ticket_Formats;
					lblSending.Refresh();
					if(!m_indicator.Tickets.SendToIndicator(m_comm, errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Ticket_Formats_;	
						return;
					}
				}
				if (m_abortDownload) {
					return;
				}

				if(chkCalibration.Checked) {
					#region Calibration Data
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Calibration_data;
					lblSending.Refresh();
                    
					// When the scale does not support calibration, the section is skipped and
					// counts as a success.
					if(m_indicator.Scale.ScaleSupportsCalibration && !m_indicator.Scale.SendCalibrationDataToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Calibration_data__1_;	
						return;
					}

					#endregion
				}

				if (m_abortDownload) {
					return;
				}
				if(chkSetpoints.Checked) {
					#region Setpoints
					lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Setpoints;
					lblSending.Refresh();
					if(!m_indicator.Setpoints.SendToIndicator(m_comm,errorHandler)) { 
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Setpoints_;	
						return;
					}
					#endregion
				}
				
				if (m_abortDownload) {
					return;
				}

				// The program file, when one is sent, overwrites this text with its own status.
				lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Complete;

                if (chkProgramFile.Checked && programFile.Text.Length > 0) {                
                    lblSending.Text = "Sending iRite Program File";
                    lblSending.Refresh();
                    if (!DownloadProgramFile(programFile.Text, m_comm, errorHandler)) {
                        lblSending.Text = "Download Error. (Program File)";
                    }
                }
				
			} catch(Exception ex) {
					// Any unexpected exception from a section ends the run with this box and a
					// trace of the exception. The finally still runs.
					MessageBox.Show(Properties.Resources.DownloadForm_Download_Download_Error, 
                        Properties.Resources.DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_, 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Trace.WriteLine(ex.ToString());
			} finally {
				if (m_audibleTone) {
					NativeMethods.Beep(700, 800);
				}
				
				// Goes last so an aborted run shows the abort message in place of any section's
				// status.
				if (m_abortDownload) {
					lblSending.Text = Properties.Resources.DownloadForm_Download_User_Aborted;
				}
			}
		}

        /// <summary>
        /// Returns false without sending if the file is missing. Otherwise it reads the whole file
        /// as UTF-8 with no byte-order-mark detection and sends PCLR first. Each line is then sent
        /// with no character delay, a 60000 ms response timeout and up to five retries.
        /// </summary>
        private bool DownloadProgramFile(string filename, IIndicatorComm comm, Func<string, bool> callbackFunc) {
            if (File.Exists(filename)) {
                try {
                    using (FileStream fs = File.OpenRead(filename)) {
                        using (StreamReader stream = new StreamReader(fs, Encoding.UTF8, false)) {
                            string lines = stream.ReadToEnd();

                            comm.SendCommand("PCLR\r", 0, 60000, 1);

                            return TransmitParameters(comm, callbackFunc, lines, 0, 60000, 5);
                        }
                    }
                } catch (Exception e) {
                    // Read or send exceptions are traced and reported as a failed transfer, not
                    // passed to Download's catch.
                    Trace.WriteLine(e.ToString());
                    return false;
                }
            } else {
                return false;
            }
        }

		/// <summary>
		/// The comm object raises this while sending; setting Cancel from the abort flag lets Abort
		/// stop a command that is being sent, not only between sections.
		/// </summary>
		private void OnCommCancel(object sender, CancelSendCommandEventArgs e) {
			e.Cancel = m_abortDownload;
		}
		
		/// <summary>
		/// Shows the command with its retry count, for example "CMD  (Retry: 2)" for a command
		/// named CMD on its second retry.
		/// </summary>
		private void OnCommRetry(object sender, RetryEventArgs e) {
			lblCurrentCommand.Text = string.Format("{0}  (Retry: {1})", e.Command, e.RetryCount);
			lblCurrentCommand.Refresh();
		}
		
		/// <summary>
		/// Carriage returns are removed so the label shows the bare command. Elapsed milliseconds
		/// become a DateTime shown as mm:ss, so 75500 ms shows as 01:15. A negative difference
		/// makes the DateTime constructor throw, and the label then shows 00:00.
		/// </summary>
		private void OnCommSending(object sender, SendingEventArgs e) {
            lblCurrentCommand.Text = e.Command.Replace("\r", string.Empty);
			lblCurrentCommand.Refresh();
			
			double elapsedMs = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);

			var time = new DateTime(0);
			try {
                time = new DateTime(TimeSpan.FromMilliseconds(elapsedMs).Ticks);
			} catch (Exception) {}

			lblElapsed.Text = string.Format("{0:mm:ss}", time);
			lblElapsed.Refresh();
		}
		
		/// <summary>
		/// A true result tells TransmitParameters to stop. Count pushes the command, shows the new
		/// total and continues. Ignored continues. Stop shows 1 and stops. Any other setting, or
		/// Count with no stack, keeps the default and stops.
		/// </summary>
		public bool DownloadErrorHandler(string command) {
            var result = true;
            var settingsData = AppSettings.Create();
            if (settingsData.DownloadErrHandling == DownloadErrorHandling.Count && m_errorStack != null) {
				// Add failed command to stack
				m_errorStack.Push(command);
				
				// Update count on downloadform
				lblErrorCount.Text = m_errorStack.Count.ToString();
				lblErrorCount.Refresh();
				
                result = false;
            } else if (settingsData.DownloadErrHandling == DownloadErrorHandling.Ignored) {
				result = false;
            } else if (settingsData.DownloadErrHandling == DownloadErrorHandling.Stop) {
				lblErrorCount.Text = "1";
				lblErrorCount.Refresh();
				
			}
			return result;
		}
		
		#endregion

	


        /// <summary>
        /// Only .cod files that exist can be picked. The choice is stored on the indicator's
        /// ProgramPath as well as in the box; cancelling leaves both as they were.
        /// </summary>
        private void selectFileButton_Click(object sender, EventArgs e) {
            openFileDialog.CheckFileExists = true;
            openFileDialog.Filter = @"iRite Program File (*.cod)|*.cod";
            openFileDialog.Title = @"Select iRite Program File";
            openFileDialog.Multiselect = false;

            if ( openFileDialog.ShowDialog(this) == DialogResult.OK ) {
                m_indicator.ProgramPath = openFileDialog.FileName;
                programFile.Text = m_indicator.ProgramPath;
            }
        }
	
	    /// <summary>
	    /// Builds the form's controls. Standard Configuration and Ticket Formats start checked, the
	    /// program path box cannot be typed into, and the database tables box is hidden.
	    /// </summary>
	    private void InitializeComponent() {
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
            this.chkDatabaseTables = new System.Windows.Forms.CheckBox();
            this.chkProgramFile = new System.Windows.Forms.CheckBox();
            this.selectFileButton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.programFile = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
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
            this.GroupBox1.Location = new System.Drawing.Point(8, 306);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(320, 136);
            this.GroupBox1.TabIndex = 12;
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
            this.btnAbort.Location = new System.Drawing.Point(124, 257);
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
            this.btnClose.Location = new System.Drawing.Point(232, 257);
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
            this.btnBegin.Location = new System.Drawing.Point(16, 257);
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
            this.chkTicketFormats.Location = new System.Drawing.Point(36, 98);
            this.chkTicketFormats.Name = "chkTicketFormats";
            this.chkTicketFormats.Size = new System.Drawing.Size(240, 16);
            this.chkTicketFormats.TabIndex = 2;
            this.chkTicketFormats.Text = "&Ticket Formats";
            // 
            // chkCalibration
            // 
            this.chkCalibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCalibration.Location = new System.Drawing.Point(60, 76);
            this.chkCalibration.Name = "chkCalibration";
            this.chkCalibration.Size = new System.Drawing.Size(240, 16);
            this.chkCalibration.TabIndex = 1;
            this.chkCalibration.Text = "&Calibration Data";
            // 
            // chkStandard
            // 
            this.chkStandard.Checked = true;
            this.chkStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkStandard.Location = new System.Drawing.Point(36, 52);
            this.chkStandard.Name = "chkStandard";
            this.chkStandard.Size = new System.Drawing.Size(240, 18);
            this.chkStandard.TabIndex = 0;
            this.chkStandard.Text = "&Standard Configuration";
            // 
            // chkSetpoints
            // 
            this.chkSetpoints.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSetpoints.Location = new System.Drawing.Point(36, 120);
            this.chkSetpoints.Name = "chkSetpoints";
            this.chkSetpoints.Size = new System.Drawing.Size(250, 18);
            this.chkSetpoints.TabIndex = 3;
            this.chkSetpoints.Text = "Setpoints";
            // 
            // chkDatabaseTables
            // 
            this.chkDatabaseTables.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDatabaseTables.Location = new System.Drawing.Point(36, 144);
            this.chkDatabaseTables.Name = "chkDatabaseTables";
            this.chkDatabaseTables.Size = new System.Drawing.Size(250, 18);
            this.chkDatabaseTables.TabIndex = 4;
            this.chkDatabaseTables.Text = "Database Tables";
            // The 680 has no database tables to send.
            this.chkDatabaseTables.Visible = false;
                        // 
            // chkProgramFile
            // 
            this.chkProgramFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkProgramFile.Location = new System.Drawing.Point(36, 168);
            this.chkProgramFile.Name = "chkProgramFile";
            this.chkProgramFile.Size = new System.Drawing.Size(250, 18);
            this.chkProgramFile.TabIndex = 5;
            this.chkProgramFile.Text = "Program File";
            // 
            // selectFileButton
            // 
            this.selectFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.selectFileButton.Location = new System.Drawing.Point(280, 208);
            this.selectFileButton.Name = "selectFileButton";
            this.selectFileButton.Size = new System.Drawing.Size(36, 21);
            this.selectFileButton.TabIndex = 8;
            this.selectFileButton.Text = "...";
            this.selectFileButton.Click += new System.EventHandler(this.selectFileButton_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.Location = new System.Drawing.Point(52, 192);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(168, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "Download Program File";
            // 
            // programFile
            // 
            this.programFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.programFile.Enabled = false;
            this.programFile.Location = new System.Drawing.Point(52, 208);
            this.programFile.Name = "programFile";
            this.programFile.Size = new System.Drawing.Size(224, 21);
            this.programFile.TabIndex = 7;
            // 
            // DownloadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(336, 448);
            this.ControlBox = false;
            this.Controls.Add(this.chkProgramFile);
            this.Controls.Add(this.selectFileButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.programFile);
            this.Controls.Add(this.chkDatabaseTables);
            this.Controls.Add(this.chkSetpoints);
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
            this.PerformLayout();

		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);

			// Unhooks the handlers added in the constructor, so the comm object no longer calls
			// into this disposed form or keeps it reachable through its events.
			m_comm.Retry -= OnCommRetry;
			m_comm.Sending -= OnCommSending;
			m_comm.CancelSendCommand -= OnCommCancel;
		}

	}
}
