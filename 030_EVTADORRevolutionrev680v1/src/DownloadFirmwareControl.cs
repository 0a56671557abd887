/*
 * Updates indicator firmware by running two command-line tools from the Updaters/680 folder under
 * the application's startup path, in eight steps with a fixed order. Each private step starts its
 * tool with redirected output and succeeds only when one exact expected line appears. On failure,
 * a step writes its own number into Status and FailingSection. DownloadFirmware runs the whole
 * chain and stops at the first failure, while ExecuteStep lets a caller run one step at a time and
 * report progress with GetStepLabel and GetStepErrorMessage. Steps 1 to 3 use sdphost.exe and
 * steps 4 to 8 use blhost.exe; the last step writes the image file passed to the constructor.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev680.v1
{
	/// <summary>
	/// Implements a firmware updating class.
	/// </summary>
	public class DownloadFirmwareControl
	{
		/// <summary>
		/// Indexed by step number: entry 0 is the success text, and entries 1 to 8 match the
		/// numbers the failing steps store, so this order must stay in step with those numbers.
		/// </summary>
		private readonly string[] m_stepErrorMessages = new string[]
			{
				"CPU firmware update completed successfully.",
				"Error occurred attempting to connect (step 1).\n\nPlease try again and if the problem continues, contact technical support for assistance.",
				"Error occurred trying to write the flashloader (step 2).\n\nPlease try again and if the problem continues, contact technical support for assistance.",
				"Error occurred trying to start the flashloader (step 3).\n\nPlease try again and if the problem continues, contact technical support for assistance.",
				"Error occurred trying to verify the flash connection (step 4).\n\nPlease power cycle the indicator and try again. If the problem continues, contact technical support for assistance.",
				"Error occurred trying to fill flash memory (step 5).\n\nPlease power cycle the indicator and try again. If the problem continues, contact technical support for assistance.",
				"Error occurred trying to configure flash memory (step 6).\n\nPlease power cycle the indicator and try again. If the problem continues, contact technical support for assistance.",
				"Error occurred trying to erase flash memory (step 7).\n\nPlease power cycle the indicator and try again. If the problem continues, contact technical support for assistance.",
				"Error occurred trying to flash firmware (step 8).\n\nPlease power cycle the indicator and try again. If the problem continues, contact technical support for assistance."
			};

		/// <summary>
		/// Entry 0 is never returned, because GetStepLabel accepts only steps 1 to NumSteps.
		/// </summary>
		private readonly string[] m_stepLabels = new string[]
			{
				"Start",
				"Attempting Connection",
				"Writing Flashloader",
				"Starting Flashloader",
				"Flash Connection Verification",
				"Filling Memory",
				"Configuring Memory",
				"Erasing Flash Region",
				"Flashing Firmware"
			};

		private const string SDPHOST_APP = "sdphost.exe";
		private const string BLHOST_APP = "blhost.exe";
		private const string UPDATERS_FOLDER = "Updaters";
		private const string FOLDER_680 = "680";

		private const string FLASHLOADER_FILENAME = "flashloader_1052.bin";

		private readonly string m_bootImageFilename;

		/// <summary>
		/// Upper bound accepted by GetStepErrorMessage and GetStepLabel; both arrays have nine
		/// entries, indexes 0 to 8.
		/// </summary>
		public int NumSteps { get; set; } = 8;

		/// <summary>
		/// Status and FailingSection start at 0, so GetDownloadResultMessage returns the success
		/// text until a step fails.
		/// </summary>
		public DownloadFirmwareControl(string filename)
		{
			m_bootImageFilename = filename;
			this.FailingSection = 0;
			this.Status = 0;
		}

		/// <summary>
		/// Each later step runs only while Status is still 0, so the first failure ends the chain
		/// and leaves its number in Status and FailingSection. For example, if WriteFlashLoader
		/// fails, Status becomes 2 and steps 3 to 8 are skipped. Nothing is returned, so callers
		/// read the properties afterwards.
		/// </summary>
		public void DownloadFirmware()
		{
			AttemptConnect();
			if (Status == 0)
				WriteFlashLoader();
			if (Status == 0)
				SetJumpAddress();
			if (Status == 0)
				GetProperty();
			if (Status == 0)
				FillMemory();
			if (Status == 0)
				ConfigureMemory();
			if (Status == 0)
				EraseFlashMemory();
			if (Status == 0)
				WriteFirmwareToMemory();
		}

		/// <summary>
		/// Unlike DownloadFirmware, this does not check Status before running, so a caller that
		/// loops over steps must stop on a false return itself. Steps outside 1 to 8 do nothing and
		/// return true.
		/// </summary>
		public bool ExecuteStep(int step)
		{
			bool retVal = true;

			switch (step)
			{
				case 1:
					retVal = AttemptConnect();
					break;
				case 2:
					retVal = WriteFlashLoader();
					break;
				case 3:
					retVal = SetJumpAddress();
					break;
				case 4:
					retVal = GetProperty();
					break;
				case 5:
					retVal = FillMemory();
					break;
				case 6:
					retVal = ConfigureMemory();
					break;
				case 7:
					retVal = EraseFlashMemory();
					break;
				case 8:
					retVal = WriteFirmwareToMemory();
					break;
				default:
					break;
			}

			return retVal;
		}

		public string GetDownloadResultMessage()
		{
			// FailingSection is set only on failure and is never cleared by a later success, so
			// after any failure this keeps returning that step's message.
			return m_stepErrorMessages[FailingSection];
		}

		public string GetStepErrorMessage(int step)
		{
			// Step 0 and out-of-range steps give an empty string rather than the success text at
			// index 0.
			if (step > 0 && step <= this.NumSteps)
				return m_stepErrorMessages[step];
			return "";
		}

		public string GetStepLabel(int step)
		{
			if (step > 0 && step <= this.NumSteps)
				return m_stepLabels[step];
			return "";
		}

		#region Sdphost.exe Calls

		/// <summary>
		/// Success requires the tool to print exactly the expected line; if the output ends without
		/// it, the step fails as step 1. With UseShellExecute false, a missing tool makes
		/// Process.Start throw, and that exception is not caught here.
		/// </summary>
		private bool AttemptConnect()
		{
			string path = Path.Combine(GetUpdaterFolderPath(), SDPHOST_APP);

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.CreateNoWindow = true;
			processInfo.UseShellExecute = false;
			processInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processInfo.FileName = path;
			processInfo.Arguments = "-u 0x1fc9,0x0130 -- error-status";
			processInfo.RedirectStandardOutput = true;

			using (Process process = Process.Start(processInfo))
			{
				// Reading stops at the first matching line, and returning from inside the using
				// block disposes the Process object without a WaitForExit call.
				while (process != null && !process.StandardOutput.EndOfStream)
				{
					string line = process.StandardOutput.ReadLine();
					if (line != null && line.Equals("Reponse Status = 4042322160 (0xf0f0f0f0) HAB Success."))
					{
						this.Status = 0;
						// Pauses one second after success before the next step. Most steps do the
						// same; SetJumpAddress waits five seconds, and EraseFlashMemory and
						// WriteFirmwareToMemory do not wait.
						System.Threading.Thread.Sleep(1000);
						return true;
					}
				}
			}

			Status = 1;
			FailingSection = 1;
			return false;
		}

		private bool SetJumpAddress()
		{
			string path = Path.Combine(GetUpdaterFolderPath(), SDPHOST_APP);

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.CreateNoWindow = true;
			processInfo.UseShellExecute = false;
			processInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processInfo.FileName = path;
			processInfo.Arguments = "-u 0x1fc9,0x0130 -- jump-address 0x20208200";
			processInfo.RedirectStandardOutput = true;

			using (Process process = Process.Start(processInfo))
			{
				while (process != null && !process.StandardOutput.EndOfStream)
				{
					string line = process.StandardOutput.ReadLine();
					if (line != null && line.Equals("Status (HAB mode) = 1450735702 (0x56787856) HAB disabled."))
					{
						this.Status = 0;
						// Five-second pause after success, the longest of all the steps, before
						// the next step runs.
						System.Threading.Thread.Sleep(5000);
						return true;
					}
				}
			}

			Status = 3;
			FailingSection = 3;
			return false;
		}

		private bool WriteFlashLoader()
		{
			string path = Path.Combine(GetUpdaterFolderPath(), SDPHOST_APP);
			// The flashloader binary comes from the same updater folder as the tool and is quoted
			// in the arguments, so a path with spaces stays one argument.
			string flashFile = Path.Combine(GetUpdaterFolderPath(), FLASHLOADER_FILENAME);

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.CreateNoWindow = true;
			processInfo.UseShellExecute = false;
			processInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processInfo.FileName = path;
			processInfo.Arguments = "-u 0x1fc9,0x0130 -- write-file 0x20208200 \"" + flashFile + "\"";
			processInfo.RedirectStandardOutput = true;

			using (Process process = Process.Start(processInfo))
			{
				while (process != null && !process.StandardOutput.EndOfStream)
				{
					string line = process.StandardOutput.ReadLine();
					if (line != null && line.Equals("Reponse Status = 2290649224 (0x88888888) Write File complete."))
					{
						Status = 0;
						System.Threading.Thread.Sleep(1000);
						return true;
					}
				}
			}

			Status = 2;
			FailingSection = 2;
			return false;
		}

		#endregion

		#region Blhost.exe calls

		private bool ConfigureMemory()
		{
			string path = Path.Combine(GetUpdaterFolderPath(), BLHOST_APP);

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.CreateNoWindow = true;
			processInfo.UseShellExecute = false;
			processInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processInfo.FileName = path;
			processInfo.Arguments = "-u 0x15a2,0x0073 -- configure-memory 0x9 0x2000";
			processInfo.RedirectStandardOutput = true;

			using (Process process = Process.Start(processInfo))
			{
				while (process != null && !process.StandardOutput.EndOfStream)
				{
					string line = process.StandardOutput.ReadLine();
					if (line != null && line.Equals("Response status = 0 (0x0) Success."))
					{
						Status = 0;
						System.Threading.Thread.Sleep(1000);
						return true;
					}
				}
			}

			Status = 6;
			FailingSection = 6;
			return false;
		}

		private bool EraseFlashMemory()
		{
			string path = Path.Combine(GetUpdaterFolderPath(), BLHOST_APP);

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.CreateNoWindow = true;
			processInfo.UseShellExecute = false;
			processInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processInfo.FileName = path;
			processInfo.Arguments = "-u 0x15a2,0x0073 -t 50000 -- flash-erase-all 0x9";
			processInfo.RedirectStandardOutput = true;

			using (Process process = Process.Start(processInfo))
			{
				while (process != null && !process.StandardOutput.EndOfStream)
				{
					string line = process.StandardOutput.ReadLine();
					if (line != null && line.Equals("Response status = 0 (0x0) Success."))
					{
						Status = 0;
						return true;
					}
				}
			}

			Status = 7;
			FailingSection = 7;
			return false;
		}

		private bool FillMemory()
		{
			string path = Path.Combine(GetUpdaterFolderPath(), BLHOST_APP);

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.CreateNoWindow = true;
			processInfo.UseShellExecute = false;
			processInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processInfo.FileName = path;
			processInfo.Arguments = "-u 0x15a2,0x0073 -- fill-memory 0x2000 4 0xc0000006";
			processInfo.RedirectStandardOutput = true;

			using (Process process = Process.Start(processInfo))
			{
				while (process != null && !process.StandardOutput.EndOfStream)
				{
					string line = process.StandardOutput.ReadLine();
					if (line != null && line.Equals("Response status = 0 (0x0) Success."))
					{
						Status = 0;
						System.Threading.Thread.Sleep(1000);
						return true;
					}
				}
			}

			Status = 5;
			FailingSection = 5;
			return false;
		}

		private bool GetProperty()
		{
			string path = Path.Combine(GetUpdaterFolderPath(), BLHOST_APP);

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.CreateNoWindow = true;
			processInfo.UseShellExecute = false;
			processInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processInfo.FileName = path;
			processInfo.Arguments = "-u 0x15a2,0x0073 -- get-property 1";
			processInfo.RedirectStandardOutput = true;

			using (Process process = Process.Start(processInfo))
			{
				while (process != null && !process.StandardOutput.EndOfStream)
				{
					string line = process.StandardOutput.ReadLine();
					if (line != null && line.Equals("Response status = 0 (0x0) Success."))
					{
						Status = 0;
						System.Threading.Thread.Sleep(1000);
						return true;
					}
				}
			}

			Status = 4;
			FailingSection = 4;
			return false;
		}

		private bool WriteFirmwareToMemory()
		{
			string path = Path.Combine(GetUpdaterFolderPath(), BLHOST_APP);

			ProcessStartInfo processInfo = new ProcessStartInfo();
			processInfo.CreateNoWindow = true;
			processInfo.UseShellExecute = false;
			processInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processInfo.FileName = path;
			// The constructor's file name is quoted into the arguments, so a path with spaces
			// reaches blhost as one argument.
			processInfo.Arguments = "-u 0x15a2,0x0073 -- write-memory 0x60000000 \"" + m_bootImageFilename + "\"";
			processInfo.RedirectStandardOutput = true;

			using (Process process = Process.Start(processInfo))
			{
				while (process != null && !process.StandardOutput.EndOfStream)
				{
					string line = process.StandardOutput.ReadLine();
					if (line != null && line.Equals("Response status = 0 (0x0) Success."))
					{
						Status = 0;
						return true;
					}
				}
			}

			Status = 8;
			FailingSection = 8;
			return false;
		}

		#endregion

		#region Utility

		private string GetUpdaterFolderPath()
		{
			// Built from Application.StartupPath, so the tools and the flashloader must sit in
			// Updaters/680 beside the executable, whatever the current directory is.
			return Path.Combine(Path.Combine(Application.StartupPath, UPDATERS_FOLDER), FOLDER_680);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Only the step methods change these. 0 means no failure so far; any other value is the
		/// number of the failing step.
		/// </summary>
		public int FailingSection { get; private set; }
		public int Status { get; private set; }

		#endregion
	}
}
