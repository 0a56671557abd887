/*
 * Sends the checked parts of an in-memory indicator configuration to a connected device over an
 * IIndicatorComm link, from a modal form. The constructor subscribes to the link's Retry, Sending
 * and CancelSendCommand events, which update the status labels and let the Abort button cancel a
 * send in progress. Dispose unsubscribes them. Begin locks the inputs and calls Download, which
 * sends each checked section in a fixed order and checks the shared m_abortDownload flag between
 * sections. Per-command failures go through DownloadErrorHandler, whose answer decides whether a
 * section stops. The checkbox choices are saved to and restored from the app's transient settings
 * under one key.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v310
{
	public class DownloadForm : Form
	{
		/// <summary>
		/// When true, Download beeps at 700 Hz for 800 ms in its outer finally, whether the
		/// download succeeded, failed or was aborted.
		/// </summary>
		private readonly bool m_audibleTone;
		private readonly Interfaces.IIndicatorComm m_comm;
		/// <summary>
		/// May be null. Failed commands are pushed here only in Errors mode, and its Count is what
		/// lblErrorCount shows.
		/// </summary>
		private readonly Stack m_errorStack;
		private readonly Indicator m_indicator;
		/// <summary>
		/// Cleared at each Begin and set by the Abort button. Download reads it between sections,
		/// and OnCommCancel hands it to the link so the send in progress can be cancelled.
		/// </summary>
		private bool m_abortDownload;
		/// <summary>
		/// timeGetTime milliseconds taken when sending starts. OnCommSending subtracts it to show
		/// the elapsed time.
		/// </summary>
		private int m_startTime;
		/// <summary>
		/// Reset to false before the junction-box send and set true once the first list is sent.
		/// The final reset step runs only when it is true.
		/// </summary>
		private bool cyleDexDownloaded;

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
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		internal Library.GradientLabel lblCurrentCommand;
		internal System.Windows.Forms.Label lblElapsed;
		private System.Windows.Forms.Label lblErrorCount;
		internal System.Windows.Forms.Label lblSending;
		internal Library.TileLabel lblTitle;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.TextBox programFile;
		private System.Windows.Forms.Button selectFileButton;
		internal System.Windows.Forms.CheckBox networkConfigurationCheckBox;
		private System.Windows.Forms.Label widgetCountLabel;
		internal System.Windows.Forms.CheckBox chkiQubeConfig;

		/// <summary>
		/// P/Invoke wrappers: timeGetTime gives a millisecond count used for elapsed time, and Beep
		/// sounds the completion tone.
		/// </summary>
		private class NativeMethods
		{
			[System.Runtime.InteropServices.DllImport("winmm.dll")]
			public static extern int timeGetTime();

			[System.Runtime.InteropServices.DllImport("kernel32.dll")]
			public static extern bool Beep(int freq, int dur);
		}

		public DownloadForm(Interfaces.IIndicatorComm comm, Indicator indicator, Stack errorStack, bool toneOnComplete)
		{
			InitializeComponent();

			var appSettings = Library.AppSettings.Create();
			lblTitle.TileImage = appSettings.TileBackgrounds;
			lblTitle.TileImageIndex = appSettings.TileImageIndex;

			m_comm = comm;
			m_indicator = indicator;
			m_errorStack = errorStack;
			m_audibleTone = toneOnComplete;
			programFile.Text = indicator.ProgramPath;

			// The count is compared to 1000. For example, 1200 widgets gives "1200 of 1000 - Over
			// Maximum" in yellow, while exactly 1000 is still shown in normal colours.
			if (indicator.Widgets.Count() > 1000)
			{
				widgetCountLabel.Text = string.Format("{0} of {1} - Over Maximum", indicator.Widgets.Count(), 1000);
				widgetCountLabel.BackColor = System.Drawing.Color.Yellow;
				widgetCountLabel.ForeColor = System.Drawing.Color.Black;
			}
			else
			{
				widgetCountLabel.Text = string.Format("{0} of {1}", indicator.Widgets.Count(), 1000);
				widgetCountLabel.BackColor = SystemColors.Control;
				widgetCountLabel.ForeColor = SystemColors.ControlText;
			}


			// These handlers write to this form's controls, so Dispose must remove them again. The
			// link is passed in and can outlive the form.
			m_comm.Retry += OnCommRetry;
			m_comm.Sending += OnCommSending;
			m_comm.CancelSendCommand += OnCommCancel;
		}

		/// <summary>
		/// Sends the standard set, then junction boxes, network, tickets, calibration, setpoints,
		/// widgets, databases, the program file and the junction-box reset, each only if checked.
		/// The first failing section stops everything after it.
		/// </summary>
		private void Download()
		{
			// A non-empty program path alone passes this check, even with the program checkbox
			// cleared.
			if (!chkStandard.Checked && !chkiQubeConfig.Checked && !chkCalibration.Checked && !chkTicketFormats.Checked && !chkSetpoints.Checked &&
				!chkDatabaseTables.Checked && !chkWidgets.Checked && !networkConfigurationCheckBox.Checked && programFile.Text.Length == 0)
			{
				MessageBox.Show(this, Properties.Resources.DownloadForm_Download_Please_select_a_section_to_download_);
				return;
			}

			if (((Interfaces.IIndicator)m_indicator).IsInConfigMode(m_comm))
			{
				MessageBox.Show(this, Properties.Resources.DownloadForm_Download_Please_place_the_indicator_into_configuration_mode_to_continue_);
				return;
			}

			// Choices are saved before anything is sent, so they are remembered even if the
			// download fails.
			StoreCheckboxValues();
			DownloadErrorHandlerCallback callbackFunction = DownloadErrorHandler;
			try
			{
				// Set on any section failure so the inner finally does not overwrite the error
				// text with the completion text.
				var downloadFailed = false;
				m_startTime = NativeMethods.timeGetTime();
				// Every early return in this block, whether from an abort or a failed section,
				// still runs the finally below, so KCOMMIT is sent on each exit once sending has
				// begun.
				try
				{
					// Scales, general features, comm ports, stream formats, digital I/O, analog
					// out, fieldbus and system settings are sent in this order. The abort flag is
					// checked after each one.
					if (chkStandard.Checked)
					{
						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Scale_parameters;
						// The sends run on the UI thread inside the Begin click, so Refresh paints
						// the new text at once instead of after the method returns.
						lblSending.Refresh();
						if (!m_indicator.Scales.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Scale_data_;
							downloadFailed = true;
							return;
						}
						if (m_abortDownload)
							return;

						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Program_parameters;
						lblSending.Refresh();
						if (!m_indicator.GeneralFeatures.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___General_data_;
							downloadFailed = true;
							return;
						}
						if (m_abortDownload)
							return;

						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Comm_Port_parameters;
						lblSending.Refresh();
						if (!m_indicator.CommPorts.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Comm_Port_data_;
							downloadFailed = true;
							return;
						}
						if (m_abortDownload)
							return;

						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Stream_Formats;
						lblSending.Refresh();
						if (!m_indicator.StreamFormats.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error__Stream_Formats_;
							downloadFailed = true;
							return;
						}
						if (m_abortDownload)
							return;

						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Digital_I_O_parameters;
						lblSending.Refresh();
						if (!m_indicator.DigitalIo.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Digital_I_O_data_;
							downloadFailed = true;
							return;
						}
						if (m_abortDownload)
							return;

						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Analog_Output_parameters;
						lblSending.Refresh();
						if (!m_indicator.AnalogOut.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Analog_data_;
							downloadFailed = true;
							return;
						}
						if (m_abortDownload)
							return;

						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Fieldbus_parameters;
						lblSending.Refresh();
						if (!m_indicator.FieldBus.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Fieldbus_Data_;
							downloadFailed = true;
							return;
						}

						if (m_abortDownload)
							return;

						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_SystemSettings_parameters;
						lblSending.Refresh();
						if (!m_indicator.SysSettings.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___SystemSettings_Data_;
							downloadFailed = true;
							return;
						}
						if (m_abortDownload)
							return;
					}

					if (m_abortDownload)
						return;

					// JunctionBoxes is sent before JunctionBoxes3. cyleDexDownloaded becomes true
					// as soon as the first list succeeds, so an abort after it still allows the
					// reset later.
					if (chkiQubeConfig.Checked)
					{
						lblSending.Text = "Sending cyleDex parameters";
						lblSending.Refresh();

						cyleDexDownloaded = false;
						if (!m_indicator.JunctionBoxes.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = "Download Error. (cyleDex data)";
							downloadFailed = true;
							return;
						}
						cyleDexDownloaded = true;
						if (m_abortDownload)
							return;

						if (!m_indicator.JunctionBoxes3.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = "Download Error. (cyleDex data)";
							downloadFailed = true;
							return;
						}
						cyleDexDownloaded = true;
						if (m_abortDownload)
							return;
					}

					if (networkConfigurationCheckBox.Checked)
					{
						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Networking_parameters;
						lblSending.Refresh();
						if (!m_indicator.EthernetTcp.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Networking_data_;
							downloadFailed = true;
							return;
						}
						if (m_abortDownload)
							return;
					}

					if (m_abortDownload)
						return;

					if (chkTicketFormats.Checked)
					{
						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Ticket_Formats;
						lblSending.Refresh();

						if (!m_indicator.Tickets.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Ticket_Formats_;
							downloadFailed = true;
							return;
						}
					}

					if (m_abortDownload)
						return;

					if (chkCalibration.Checked)
					{
						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Calibration_data;
						lblSending.Refresh();
						// Only scales reporting ScaleSupportsCalibration are sent. The error text
						// names the failing scale by its CommandSuffix.
						foreach (var calibrateScale in m_indicator.Scales.Where(scale => scale.ScaleSupportsCalibration))
						{
							if (!calibrateScale.SendCalibrationDataToIndicator(m_comm, callbackFunction))
							{
								lblSending.Text = string.Format(Properties.Resources.DownloadForm_Download_Download_Error___Calibration_data__0__, calibrateScale.CommandSuffix);
								downloadFailed = true;
								return;
							}
						}
						// Junction-box calibration is sent only when both calibration and
						// junction-box configuration are selected. It is sent only for boxes whose
						// port or TCP client input is set to the matching model, CYLEDEX2 here and
						// CYLEDEX3 below.
						if (chkiQubeConfig.Checked)
						{
							foreach (var cyleDex2 in m_indicator.JunctionBoxes)
							{
								// Suffixes are tested for PORT, then TCPC1, TCPC2 and TCPC3, and a
								// suffix matching none is skipped. Stripping "PORT" gives the
								// comm-port key, so "#PORT1" would look up "#1". A port that
								// GetCommPort cannot find is skipped without error.
								if (cyleDex2.CommandSuffix.Contains("PORT"))
								{
									string cs = cyleDex2.CommandSuffix.Replace("PORT", "");
									var port = m_indicator.CommPorts.GetCommPort(cs);
									if (port != null)
									{
										if (((Base.SerialCommandList)port["EDP.INPUT"]).MachineValue == "CYLEDEX2")
										{
											if (!cyleDex2.SendCalibrationDataToIndicator(m_comm, callbackFunction))
											{
												lblSending.Text = "Download Error. (cyleDex " + cs + " Calibration)";
												downloadFailed = true;
												return;
											}
										}
									}
								}
								else if (cyleDex2.CommandSuffix.Contains("TCPC1"))
								{
									if (((Base.SerialCommandList)m_indicator.EthernetTcp["TCPC1.INPUT"]).MachineValue == "CYLEDEX2")
									{
										if (!cyleDex2.SendCalibrationDataToIndicator(m_comm, callbackFunction))
										{
											lblSending.Text = "Download Error. (cyleDex (TCPC1) Calibration)";
											downloadFailed = true;
											return;
										}
									}
								}
								else if (cyleDex2.CommandSuffix.Contains("TCPC2"))
								{
									if (((Base.SerialCommandList)m_indicator.EthernetTcp["TCPC2.INPUT"]).MachineValue == "CYLEDEX2")
									{
										if (!cyleDex2.SendCalibrationDataToIndicator(m_comm, callbackFunction))
										{
											lblSending.Text = "Download Error. (cyleDex (TCPC2) Calibration)";
											downloadFailed = true;
											return;
										}
									}
								}
								else if (cyleDex2.CommandSuffix.Contains("TCPC3"))
								{
									if (((Base.SerialCommandList)m_indicator.EthernetTcp["TCPC3.INPUT"]).MachineValue == "CYLEDEX2")
									{
										if (!cyleDex2.SendCalibrationDataToIndicator(m_comm, callbackFunction))
										{
											lblSending.Text = "Download Error. (cyleDex (TCPC3) Calibration)";
											downloadFailed = true;
											return;
										}
									}
								}
							}

							// Same selection as the loop above, but for the JunctionBoxes3 list
							// and the CYLEDEX3 input value.
							foreach (var cyleDex3 in m_indicator.JunctionBoxes3)
							{
								if (cyleDex3.CommandSuffix.Contains("PORT"))
								{
									string cs = cyleDex3.CommandSuffix.Replace("PORT", "");
									var port = m_indicator.CommPorts.GetCommPort(cs);
									if (port != null)
									{
										if (((Base.SerialCommandList)port["EDP.INPUT"]).MachineValue == "CYLEDEX3")
										{
											if (!cyleDex3.SendCalibrationDataToIndicator(m_comm, callbackFunction))
											{
												lblSending.Text = "Download Error. (cyleDex " + cs + " Calibration)";
												downloadFailed = true;
												return;
											}
										}
									}
								}
								else if (cyleDex3.CommandSuffix.Contains("TCPC1"))
								{
									if (((Base.SerialCommandList)m_indicator.EthernetTcp["TCPC1.INPUT"]).MachineValue == "CYLEDEX3")
									{
										if (!cyleDex3.SendCalibrationDataToIndicator(m_comm, callbackFunction))
										{
											lblSending.Text = "Download Error. (cyleDex (TCPC1) Calibration)";
											downloadFailed = true;
											return;
										}
									}
								}
								else if (cyleDex3.CommandSuffix.Contains("TCPC2"))
								{
									if (((Base.SerialCommandList)m_indicator.EthernetTcp["TCPC2.INPUT"]).MachineValue == "CYLEDEX3")
									{
										if (!cyleDex3.SendCalibrationDataToIndicator(m_comm, callbackFunction))
										{
											lblSending.Text = "Download Error. (cyleDex (TCPC2) Calibration)";
											downloadFailed = true;
											return;
										}
									}
								}
								else if (cyleDex3.CommandSuffix.Contains("TCPC3"))
								{
									if (((Base.SerialCommandList)m_indicator.EthernetTcp["TCPC3.INPUT"]).MachineValue == "CYLEDEX3")
									{
										if (!cyleDex3.SendCalibrationDataToIndicator(m_comm, callbackFunction))
										{
											lblSending.Text = "Download Error. (cyleDex (TCPC3) Calibration)";
											downloadFailed = true;
											return;
										}
									}
								}
							}
						}
					}

					if (m_abortDownload)
						return;

					if (chkSetpoints.Checked)
					{
						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Setpoints;
						lblSending.Refresh();
						if (!m_indicator.Setpoints.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Setpoints_data_;
							downloadFailed = true;
							return;
						}
					}

					if (m_abortDownload)
						return;

					if (chkWidgets.Checked)
					{
						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Widgets;
						lblSending.Refresh();
						// The widgets list is sent first. Because || short-circuits,
						// DISPLAY.SOFTKEYS is sent only if the widgets succeed, and either failure
						// reports the widget error.
						if (!m_indicator.Widgets.SendToIndicator(m_comm, callbackFunction) ||
							!m_indicator.GeneralFeatures["DISPLAY.SOFTKEYS"].SendToIndicator(m_comm, null))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Widgets_;
							downloadFailed = true;
							return;
						}
					}

					if (m_abortDownload)
						return;

					if (chkDatabaseTables.Checked)
					{
						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Databases;
						lblSending.Refresh();
						// Arguments follow the order TransmitParameters uses: character delay 0,
						// response timeout 10000, retry count 5. The database send runs only if
						// this command succeeds.
						if (!m_comm.SendCommand("DB.DELALL", 0, 10000, 5, Encoding.UTF8) ||
							!m_indicator.Database.SendToIndicator(m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Database_data_;
							downloadFailed = true;
							return;
						}
					}

					if (m_abortDownload)
						return;

					// Needs both the checkbox and a non-empty path. A path that does not exist
					// makes DownloadProgramFile return false, which is reported as a program-file
					// error.
					if (chkProgramFile.Checked && programFile.Text.Length > 0)
					{
						lblSending.Text = Properties.Resources.DownloadForm_Download_Sending_Program_File;
						lblSending.Refresh();
						if (!DownloadProgramFile(programFile.Text, m_comm, callbackFunction))
						{
							lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Error___Program_File_;
							downloadFailed = true;
							return;
						}
					}



					// Runs last, after every other section, and only when junction boxes were
					// selected and at least their first list was sent.
					if (chkiQubeConfig.Checked && cyleDexDownloaded == true)
					{
						//SEND RESET TO EACH cyleDex
						if (!SendCyleDexReset())
						{
							lblSending.Text = "Download Error. (cyleDex Reset)";
							downloadFailed = true;
							return;
						}
					}
				}
				finally
				{
					// Runs on every exit from the inner try, including aborts, section failures
					// and exceptions (before the catch below). A failure here replaces the status
					// text and marks the download as failed.
					if (!m_comm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8))
					{
						lblSending.Text = "Download Error. (KCOMMIT failed)";
						downloadFailed = true;
					}

					// If the user aborted without a failure, this shows the completion text, and
					// the outer finally then replaces it with the aborted text.
					if (!downloadFailed)
						lblSending.Text = Properties.Resources.DownloadForm_Download_Download_Complete;
				}
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					Properties.Resources.DownloadForm_Download_Download_Error,
					Properties.Resources.DownloadForm_Download_A_critical_error_occurred_while_downloading_the_configuration_data_,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				Trace.WriteLine(ex.ToString());
			}
			finally
			{
				if (m_audibleTone)
					NativeMethods.Beep(700, 800);

				if (m_abortDownload)
				{
					lblSending.Text = Properties.Resources.DownloadForm_Download_User_Aborted;
				}
			}
		}

		/// <summary>
		/// Records the checked sections as text tokens under "1280download". Remove then Add
		/// replaces any earlier list. Database tables are not recorded, so that box is never
		/// restored by RecallCheckboxValues.
		/// </summary>
		private void StoreCheckboxValues()
		{
			var downloadSelections = new List<string>();
			if (chkStandard.Checked)
				downloadSelections.Add("standard");
			if (chkiQubeConfig.Checked)
				downloadSelections.Add("cyledex");
			if (chkCalibration.Checked)
				downloadSelections.Add("calibration");
			if (networkConfigurationCheckBox.Checked)
				downloadSelections.Add("network");
			if (chkTicketFormats.Checked)
				downloadSelections.Add("tickets");
			if (chkSetpoints.Checked)
				downloadSelections.Add("setpoints");
			if (chkWidgets.Checked)
				downloadSelections.Add("widgets");
			if (chkProgramFile.Checked)
				downloadSelections.Add("program");

			Library.AppSettings settings = Library.AppSettings.Create();
			settings.TransientSettings.Remove("1280download");
			settings.TransientSettings.Add("1280download", downloadSelections);
		}

		/// <summary>
		/// Sends a reset to every comm port and TCP client whose input is set to CYLEDEX2 or CYLEDEX3.
		/// Stops at the first failure and leaves its text in the status label.
		/// </summary>
		private bool SendCyleDexReset()
		{
			//COMMPORT cyleDex RESET COMMANDS
			foreach (var port in m_indicator.CommPorts)
			{
				// Every comm port is checked by its EDP.INPUT value, whether or not a junction box
				// was sent for it.
				var coms = (Base.SerialCommandList)port["EDP.INPUT"];
				if (coms.MachineValue == "CYLEDEX2" || coms.MachineValue == "CYLEDEX3")
				{
					lblSending.Text = "Sending cyleDex Reset " + port.CommandSuffix;
					lblSending.Refresh();

					// For a port suffix "#1", pString is "#PORT1". The command becomes
					// "SJ#PORT1.SENDTODEVICE.ALL\r\n" when calibration is checked and
					// "...SENDTODEVICE.CONFIG\r\n" otherwise, sent with a 60000 timeout.
					string pString = "#PORT" + port.CommandSuffix.Replace("#", "");
					string sendString = chkCalibration.Checked ? "SJ" + pString + ".SENDTODEVICE.ALL\r\n" : "SJ" + pString + ".SENDTODEVICE.CONFIG\r\n";
					if (!m_comm.SendCommand(sendString, 0, 60000, 5, Encoding.UTF8))
					{
						lblSending.Text = "Download Error. (cyleDex Reset " + port.CommandSuffix + ")";
						return false;
					}
				}
			}


			//TCPC1 cyleDex RESET COMMANDS
			Base.SerialCommandList coms_TCPC1 = (Base.SerialCommandList)m_indicator.EthernetTcp["TCPC1.INPUT"];
			// Each TCP client is checked by its own input setting, independently of the comm ports
			// above. A match sends the same ALL or CONFIG choice.
			if (coms_TCPC1.MachineValue == "CYLEDEX2" || coms_TCPC1.MachineValue == "CYLEDEX3")
			{
				lblSending.Text = "Sending cyleDex Reset (TCPC1)";
				lblSending.Refresh();

				string sendString = chkCalibration.Checked ? "SJ#TCPC1.SENDTODEVICE.ALL\r\n" : "SJ#TCPC1.SENDTODEVICE.CONFIG\r\n";
				if (!m_comm.SendCommand(sendString, 0, 60000, 5, Encoding.UTF8))
				{
					lblSending.Text = "Download Error. (cyleDex Reset (TCPC1))";
					return false;
				}
			}

			//TCPC2 cyleDex RESET COMMANDS
			Base.SerialCommandList coms_TCPC2 = (Base.SerialCommandList)m_indicator.EthernetTcp["TCPC2.INPUT"];
			if (coms_TCPC2.MachineValue == "CYLEDEX2" || coms_TCPC2.MachineValue == "CYLEDEX3")
			{
				lblSending.Text = "Sending cyleDex Reset (TCPC2)";
				lblSending.Refresh();

				string sendString = chkCalibration.Checked ? "SJ#TCPC2.SENDTODEVICE.ALL\r\n" : "SJ#TCPC2.SENDTODEVICE.CONFIG\r\n";
				if (!m_comm.SendCommand(sendString, 0, 60000, 5, Encoding.UTF8))
				{
					lblSending.Text = "Download Error. (cyleDex Reset (TCPC2))";
					return false;
				}
			}

			//TCPC3 COMMANDS
			Base.SerialCommandList coms_TCPC3 = (Base.SerialCommandList)m_indicator.EthernetTcp["TCPC3.INPUT"];
			if (coms_TCPC3.MachineValue == "CYLEDEX2" || coms_TCPC3.MachineValue == "CYLEDEX3")
			{
				lblSending.Text = "Sending cyleDex Reset (TCPC3)";
				lblSending.Refresh();

				string sendString = chkCalibration.Checked ? "SJ#TCPC3.SENDTODEVICE.ALL\r\n" : "SJ#TCPC3.SENDTODEVICE.CONFIG\r\n";
				if (!m_comm.SendCommand(sendString, 0, 60000, 5, Encoding.UTF8))
				{
					lblSending.Text = "Download Error. (cyleDex Reset (TCPC3))";
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns false when the file does not exist or when reading or sending throws. Otherwise
		/// the result comes from TransmitParameters.
		/// </summary>
		private bool DownloadProgramFile(string filename, Interfaces.IIndicatorComm comm, DownloadErrorHandlerCallback callbackFunc)
		{
			if (File.Exists(filename))
			{
				try
				{
					using (var file = File.OpenRead(filename))
					{
						using (var sr = new StreamReader(file, Encoding.UTF8, false))
						{
							string program = sr.ReadToEnd();
							// Sent with a 60000 timeout and a retry count of 1. Its result is not
							// part of the return value.
							comm.SendCommand("PCLR\r", 0, 60000, 1); // Clear the program first
							// Each line of the file is sent with a 30000 ms timeout and up to 5
							// retries.
							return TransmitParameters(comm, callbackFunc, program, 0, 30000, 5);
						}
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
		/// Sends each line of configLines as one command. A failed command is passed to
		/// callbackFunc, and only a true answer stops the loop and returns false. Otherwise the
		/// method returns true even after failures.
		/// </summary>
		protected virtual bool TransmitParameters(Interfaces.IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc,
			string configLines, int characterDelay, int responseTimeout, int maxRetryCount)
		{
			// Removing LF first lets CRLF and bare-CR text split the same way on CR.
			configLines = configLines.Replace("\n", "");
			string[] lines = configLines.Split('\r');
			// The loop runs to the last element, so text after the last carriage return is sent
			// too. For "A\rB\rC", the split gives {"A","B","C"} and A, B and C are sent.
			for (int i = 0; i <= lines.GetUpperBound(0); i++)
			{
				// Blank lines are skipped. "A\r\n\r\nB" becomes "A\r\rB", splits into
				// {"A","","B"}, and sends only A and B.
				string TerminatedCommand = lines[i].Trim();
				if (TerminatedCommand.Length > 0)
				{
					if (!indicatorComm.SendCommand(TerminatedCommand, characterDelay, responseTimeout, maxRetryCount, Encoding.UTF8))
					{
						if (callbackFunc(TerminatedCommand))
						{
							return false;
						}
					}
				}
				// Pumps window messages after every line, so an Abort click and label repaints are
				// handled while the loop runs on the UI thread.
				Application.DoEvents();
			}
			return true;
		}

		/// <summary>
		/// Same loop as the overload above, with a fixed character delay of 0, a 10000 ms timeout
		/// and 5 retries.
		/// </summary>
		protected virtual bool TransmitParameters(Interfaces.IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
		{
			configLines = configLines.Replace("\n", "");
			string[] lines = configLines.Split('\r');
			for (int i = 0; i <= lines.GetUpperBound(0); i++)
			{
				string TerminatedCommand = lines[i].Trim();
				if (TerminatedCommand.Length > 0)
				{
					if (!indicatorComm.SendCommand(TerminatedCommand, 0, 10000, 5, Encoding.UTF8))
					{
						if (callbackFunc(TerminatedCommand))
						{
							return false;
						}
					}
				}
				Application.DoEvents();
			}
			return true;
		}

		#region Event Handlers, etc.
		/// <summary>
		/// Locks every input except Abort, clears the abort flag, and enables the error-count
		/// labels unless the handling mode is Silent. The finally unlocks everything, whatever
		/// Download does.
		/// </summary>
		private void btnBegin_Click(object sender, EventArgs e)
		{
			var settings = Library.AppSettings.Create();
			try
			{
				btnBegin.Enabled = false;
				btnAbort.Enabled = true;
				btnClose.Enabled = false;
				chkStandard.Enabled = false;
				chkiQubeConfig.Enabled = false;
				chkCalibration.Enabled = false;
				chkTicketFormats.Enabled = false;
				chkSetpoints.Enabled = false;
				chkWidgets.Enabled = false;
				chkDatabaseTables.Enabled = false;
				chkProgramFile.Enabled = false;
				programFile.Enabled = false;
				selectFileButton.Enabled = false;
				networkConfigurationCheckBox.Enabled = false;
				m_abortDownload = false;
				if (settings.DownloadErrHandling == Library.DownloadErrorHandling.Silent)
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
			catch (Exception ex)
			{
				// Download catches exceptions from its sends itself, so this catches those raised
				// before its try, such as from the configuration-mode query or
				// StoreCheckboxValues.
				Trace.WriteLine(ex);
				MessageBox.Show(this, "An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
			}
			finally
			{
				btnBegin.Enabled = true;
				btnAbort.Enabled = false;
				btnClose.Enabled = true;
				chkStandard.Enabled = true;
				chkiQubeConfig.Enabled = true;
				chkCalibration.Enabled = true;
				chkTicketFormats.Enabled = true;
				chkSetpoints.Enabled = true;
				chkWidgets.Enabled = true;
				chkDatabaseTables.Enabled = true;
				chkProgramFile.Enabled = true;
				// The path box and browse button are re-enabled only with the program checkbox
				// checked, which keeps them matching chkProgramFile_CheckedChanged.
				if (chkProgramFile.Checked)
				{
					programFile.Enabled = true;
					selectFileButton.Enabled = true;
				}
				networkConfigurationCheckBox.Enabled = true;
			}
		}

		/// <summary>
		/// Only sets the flag. The running Download sees it at its next check, and OnCommCancel
		/// passes it to the link. btnBegin_Click's finally re-enables these buttons when Download
		/// returns.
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

		private void OnCommRetry(object sender, Interfaces.RetryEventArgs e)
		{
			// Shows the command being retried and the retry count from the link's event.
			lblCurrentCommand.Text = string.Format(Properties.Resources.DownloadForm_OnCommRetry__0____Retry___1__, e.Command, e.RetryCount);
			lblCurrentCommand.Refresh();
		}

		private void OnCommSending(object sender, Interfaces.SendingEventArgs e)
		{
			lblCurrentCommand.Text = e.Command.Replace("\r", "");
			lblCurrentCommand.Refresh();

			// Elapsed milliseconds are shown as minutes and seconds. For example, 75300 ms gives
			// "01:15". Past an hour the minutes wrap, so 3661000 ms shows "01:01".
			double tick = Convert.ToDouble(NativeMethods.timeGetTime() - m_startTime);
			var date = new DateTime(0);
			try
			{
				// A negative difference gives negative ticks, which makes DateTime throw. The
				// catch then leaves 00:00 on the label.
				date = new DateTime(TimeSpan.FromMilliseconds(tick).Ticks);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
			lblElapsed.Text = string.Format("{0:mm:ss}", date);
			lblElapsed.Refresh();
		}

		private void OnCommCancel(object sender, Interfaces.CancelSendCommandEventArgs e)
		{
			// The link asks before or while sending whether to cancel, and the answer is simply
			// whether Abort was pressed.
			e.Cancel = m_abortDownload;
		}

		private void selectFileButton_Click(object sender, EventArgs e)
		{
			openFileDialog.CheckFileExists = true;
			openFileDialog.Filter = Properties.Resources.DownloadForm_selectFileButton_Click__1280_Program_File____cod____cod;
			openFileDialog.Title = Properties.Resources.DownloadForm_selectFileButton_Click_Select_1280_Program_File;
			openFileDialog.Multiselect = false;
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The path is stored on the indicator, so the constructor shows it the next time
				// this form opens.
				m_indicator.ProgramPath = openFileDialog.FileName;
				programFile.Text = m_indicator.ProgramPath;
			}
		}

		/// <summary>
		/// Returns true to stop the current section and false to continue. Errors mode with a stack
		/// pushes the command, shows the count and continues. Errors mode with a null stack matches
		/// none of the branches and stops. Silent continues. NotSilent shows "1" and stops. Any
		/// other mode stops.
		/// </summary>
		public bool DownloadErrorHandler(string command)
		{
			bool error = true;
			Library.AppSettings settings = Library.AppSettings.Create();
			if (settings.DownloadErrHandling == Library.DownloadErrorHandling.Errors && m_errorStack != null)
			{
				m_errorStack.Push(command);
				lblErrorCount.Text = m_errorStack.Count.ToString();
				lblErrorCount.Refresh();
				error = false;
			}
			else if (settings.DownloadErrHandling == Library.DownloadErrorHandling.Silent)
			{
				error = false; //ignore the Errors
			}
			else if (settings.DownloadErrHandling == Library.DownloadErrorHandling.NotSilent)
			{
				lblErrorCount.Text = "1";
				lblErrorCount.Refresh();
			}
			return error;
		}
		#endregion

		private void chkProgramFile_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the path box and browse button usable only while the program file is selected.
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

		private void chkDatabaseTables_CheckedChanged(object sender, System.EventArgs e)
		{
			// Setting Checked to false on No raises this event again. With Checked false there is
			// no second prompt.
			if (chkDatabaseTables.Checked)
			{
				DialogResult result = MessageBox.Show(Properties.Resources.DownloadForm_chkDatabaseTables_database_overwrite_warning, Properties.Resources.DownloadForm_chkDatabaseTables_CheckedChanged_Revolution___Download_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (result == DialogResult.No)
					chkDatabaseTables.Checked = false;
			}
		}

		private void DownloadForm_Load(object sender, System.EventArgs e)
		{
			// Restores the last choices before the form is first shown.
			RecallCheckboxValues();
		}

		/// <summary>
		/// If the key is missing or its value is not a List&lt;string&gt;, the designer defaults
		/// stay. Otherwise each restored box is set checked or cleared from the list.
		/// </summary>
		private void RecallCheckboxValues()
		{
			Library.AppSettings settings = Library.AppSettings.Create();
			if (settings.TransientSettings.ContainsKey("1280download"))
			{
				var previousDownloadSelections = settings.TransientSettings["1280download"] as List<string>;
				if (previousDownloadSelections != null)
				{
					chkStandard.Checked = previousDownloadSelections.Contains("standard");
					chkiQubeConfig.Checked = previousDownloadSelections.Contains("cyledex");
					chkCalibration.Checked = previousDownloadSelections.Contains("calibration");
					networkConfigurationCheckBox.Checked = previousDownloadSelections.Contains("network");
					chkTicketFormats.Checked = previousDownloadSelections.Contains("tickets");
					chkSetpoints.Checked = previousDownloadSelections.Contains("setpoints");
					chkWidgets.Checked = previousDownloadSelections.Contains("widgets");
					chkProgramFile.Checked = previousDownloadSelections.Contains("program");
				}
			}
		}

		/// <summary>
		/// The link's handlers are removed even after the base dispose, so later sends on the same
		/// link no longer touch this form's disposed controls.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The form has no control box, so the Close button is the only way to
		/// close it. Abort starts disabled. The path box and browse button start disabled until the
		/// program checkbox enables them.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Library.TileLabel();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.lblErrorCount = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblElapsed = new System.Windows.Forms.Label();
			this.lblSending = new System.Windows.Forms.Label();
			this.lblCurrentCommand = new Library.GradientLabel();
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
			this.programFile = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.selectFileButton = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.chkWidgets = new System.Windows.Forms.CheckBox();
			this.chkDatabaseTables = new System.Windows.Forms.CheckBox();
			this.chkProgramFile = new System.Windows.Forms.CheckBox();
			this.networkConfigurationCheckBox = new System.Windows.Forms.CheckBox();
			this.widgetCountLabel = new System.Windows.Forms.Label();
			this.chkiQubeConfig = new System.Windows.Forms.CheckBox();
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
			this.lblTitle.Size = new System.Drawing.Size(340, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Download Configuration";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GroupBox1
			// 
			this.GroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.GroupBox1.Controls.Add(this.lblErrorCount);
			this.GroupBox1.Controls.Add(this.label4);
			this.GroupBox1.Controls.Add(this.lblElapsed);
			this.GroupBox1.Controls.Add(this.lblSending);
			this.GroupBox1.Controls.Add(this.lblCurrentCommand);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.Label2);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Location = new System.Drawing.Point(8, 377);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(320, 136);
			this.GroupBox1.TabIndex = 15;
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
			this.btnAbort.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnAbort.Enabled = false;
			this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAbort.Location = new System.Drawing.Point(124, 328);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(88, 32);
			this.btnAbort.TabIndex = 13;
			this.btnAbort.Text = "&Abort";
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClose.Location = new System.Drawing.Point(232, 328);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 32);
			this.btnClose.TabIndex = 14;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnBegin
			// 
			this.btnBegin.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnBegin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnBegin.Location = new System.Drawing.Point(16, 328);
			this.btnBegin.Name = "btnBegin";
			this.btnBegin.Size = new System.Drawing.Size(88, 32);
			this.btnBegin.TabIndex = 12;
			this.btnBegin.Text = "&Begin";
			this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
			// 
			// chkTicketFormats
			// 
			this.chkTicketFormats.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkTicketFormats.Location = new System.Drawing.Point(36, 148);
			this.chkTicketFormats.Name = "chkTicketFormats";
			this.chkTicketFormats.Size = new System.Drawing.Size(240, 16);
			this.chkTicketFormats.TabIndex = 4;
			this.chkTicketFormats.Text = "&Ticket Formats";
			// 
			// chkCalibration
			// 
			this.chkCalibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkCalibration.Location = new System.Drawing.Point(65, 77);
			this.chkCalibration.Name = "chkCalibration";
			this.chkCalibration.Size = new System.Drawing.Size(240, 16);
			this.chkCalibration.TabIndex = 2;
			this.chkCalibration.Text = "&Calibration Data";
			// 
			// chkStandard
			// 
			this.chkStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkStandard.Location = new System.Drawing.Point(36, 52);
			this.chkStandard.Name = "chkStandard";
			this.chkStandard.Size = new System.Drawing.Size(240, 18);
			this.chkStandard.TabIndex = 1;
			this.chkStandard.Text = "&Standard Configuration";
			// 
			// chkSetpoints
			// 
			this.chkSetpoints.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkSetpoints.Location = new System.Drawing.Point(36, 171);
			this.chkSetpoints.Name = "chkSetpoints";
			this.chkSetpoints.Size = new System.Drawing.Size(250, 18);
			this.chkSetpoints.TabIndex = 5;
			this.chkSetpoints.Text = "Setpoints";
			// 
			// programFile
			// 
			this.programFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.programFile.Enabled = false;
			this.programFile.Location = new System.Drawing.Point(52, 292);
			this.programFile.Name = "programFile";
			this.programFile.Size = new System.Drawing.Size(224, 21);
			this.programFile.TabIndex = 10;
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label5.Location = new System.Drawing.Point(52, 276);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Download Program File";
			// 
			// selectFileButton
			// 
			this.selectFileButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.selectFileButton.Enabled = false;
			this.selectFileButton.Location = new System.Drawing.Point(280, 292);
			this.selectFileButton.Name = "selectFileButton";
			this.selectFileButton.Size = new System.Drawing.Size(36, 21);
			this.selectFileButton.TabIndex = 11;
			this.selectFileButton.Text = "...";
			this.selectFileButton.Click += new System.EventHandler(this.selectFileButton_Click);
			// 
			// chkWidgets
			// 
			this.chkWidgets.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkWidgets.Location = new System.Drawing.Point(36, 196);
			this.chkWidgets.Name = "chkWidgets";
			this.chkWidgets.Size = new System.Drawing.Size(78, 18);
			this.chkWidgets.TabIndex = 6;
			this.chkWidgets.Text = "Widgets";
			// 
			// chkDatabaseTables
			// 
			this.chkDatabaseTables.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkDatabaseTables.Location = new System.Drawing.Point(36, 221);
			this.chkDatabaseTables.Name = "chkDatabaseTables";
			this.chkDatabaseTables.Size = new System.Drawing.Size(250, 18);
			this.chkDatabaseTables.TabIndex = 7;
			this.chkDatabaseTables.Text = "Database Tables";
			this.chkDatabaseTables.CheckedChanged += new System.EventHandler(this.chkDatabaseTables_CheckedChanged);
			// 
			// chkProgramFile
			// 
			this.chkProgramFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkProgramFile.Location = new System.Drawing.Point(36, 246);
			this.chkProgramFile.Name = "chkProgramFile";
			this.chkProgramFile.Size = new System.Drawing.Size(250, 18);
			this.chkProgramFile.TabIndex = 8;
			this.chkProgramFile.Text = "Program File";
			this.chkProgramFile.CheckedChanged += new System.EventHandler(this.chkProgramFile_CheckedChanged);
			// 
			// networkConfigurationCheckBox
			// 
			this.networkConfigurationCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.networkConfigurationCheckBox.Location = new System.Drawing.Point(36, 123);
			this.networkConfigurationCheckBox.Name = "networkConfigurationCheckBox";
			this.networkConfigurationCheckBox.Size = new System.Drawing.Size(250, 18);
			this.networkConfigurationCheckBox.TabIndex = 3;
			this.networkConfigurationCheckBox.Text = "&Network Configuration";
			// 
			// widgetCountLabel
			// 
			this.widgetCountLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.widgetCountLabel.AutoSize = true;
			this.widgetCountLabel.Location = new System.Drawing.Point(116, 198);
			this.widgetCountLabel.Name = "widgetCountLabel";
			this.widgetCountLabel.Size = new System.Drawing.Size(53, 13);
			this.widgetCountLabel.TabIndex = 16;
			this.widgetCountLabel.Text = "0 of 1000";
			// 
			// chkiQubeConfig
			// 
			this.chkiQubeConfig.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkiQubeConfig.Location = new System.Drawing.Point(36, 100);
			this.chkiQubeConfig.Name = "chkiQubeConfig";
			this.chkiQubeConfig.Size = new System.Drawing.Size(240, 16);
			this.chkiQubeConfig.TabIndex = 17;
			this.chkiQubeConfig.Text = "cyleDex Configuration";
			// 
			// DownloadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(340, 519);
			this.ControlBox = false;
			this.Controls.Add(this.widgetCountLabel);
			this.Controls.Add(this.chkiQubeConfig);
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
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Download";
			this.Load += new System.EventHandler(this.DownloadForm_Load);
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
