/*
 * Loads a Motorola S-record firmware file, checks its header records and streams it line by line
 * over a serial port to a bootloader, with status and progress shown on the form. On load, the
 * first command-line argument (default "880CPU") picks the indicator type, which sets the
 * instruction text, the validation rules and some error wording. Browse and Update both fill the
 * shared SRecord array and the Device, Type and RunsVia fields through LoadSRecords and check them
 * with ValidateFile. Update then picks the command strings from Device and calls SendSRecord,
 * which opens the port, detects the bootloader, sends a start command, every stored line and a
 * finalize command. The Updating flag is set for the length of that call, and the handlers check
 * it before doing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace _88xFirmwareUpdater
{
    public partial class FirmwareUpdater88x : Form
    {
        // Change Version String after editing program
        private const string Version = "V1.0.0.3";

        // File to Load
        private string[] SRecord = new string[24000];
        /// <summary>
        /// Set only around SendSRecord in button_Program_Click. Browse, Update, Close and
        /// FormClosing all check it before acting.
        /// </summary>
        private bool Updating = false;
        /// <summary>
        /// Count of valid entries in SRecord, reset to 0 by LoadSRecords and used as the send loop
        /// bound. A file with more than 24000 non-empty lines overflows the array, and
        /// LoadSRecords' outer catch then reports a load failure.
        /// </summary>
        private int SRecordlines;

        // Update variables
        private string UpdateStartCommand;
        /// <summary>
        /// Prepended to each stored line before sending. This field and the start and finalize
        /// commands are set together in button_Program_Click, so they must be assigned before
        /// SendSRecord runs.
        /// </summary>
        private string UpdatePrefix;
        private string UpdateFinalizeCommand;
        /// <summary>
        /// Device, Type and RunsVia are decoded from S0 header records by LoadSRecords, cleared to
        /// "" at the start of each load, and replaced with "Error" by ValidateFile when still
        /// empty.
        /// </summary>
        private string Device;
        private string Type;
        private string RunsVia;
        /// <summary>
        /// Values other than "882D", "880Display" and "882IO" fall through to the 880 CPU branches,
        /// because the checks below compare for exact equality.
        /// </summary>
        private string IndicatorType = "880CPU";

        #region ERROR CODES

        /// <summary>
        /// Zero doubles as success: SendSRecord tests "response == NO_ERROR" between steps, and every
        /// failure code is negative.
        /// </summary>
        private const int NO_ERROR = 0;
        /// <summary>
        /// ShowResult maps each of these codes to its status text. Codes it does not list leave the
        /// status unchanged.
        /// </summary>
        private const int ERROR_UNKNOWN = -1;
        private const int ERROR_UPDATE_DID_NOT_START = -2;
        private const int ERROR_PORT_ALREADY_IN_USE = -3;
        private const int ERROR_PORT_DOES_NOT_EXIST = -4;
        private const int ERROR_UNEXPECTED_RESPONSE = -5;
        private const int ERROR_BOOTLOADER_NOT_DETECTED = -6;
        private const int ERROR_FIRMWARE_FILE_NOT_FOUND = -7;
        private const int ERROR_FIRMWARE_NOT_MEANT_FOR_BOOTLOADING = -8;
        private const int ERROR_FIRMWARE_NOT_MEANT_FOR_THIS_DEVICE = -9;
        private const int ERROR_FIRMWARE_NOT_AN_APPLICATION = -10;
        private const int ERROR_LOADING_FILE = -11;
        private const int ERROR_INCORRECT_FILE_TYPE = -12;
        private const int ERROR_FIRMWARE_NOT_MEANT_FOR_CPU = -13;
        private const int ERROR_FIRMWARE_NOT_MEANT_FOR_DISPLAY = -14;

        #endregion

        public FirmwareUpdater88x()
        {
            InitializeComponent();
        }

        private void FirmwareUpdater88x_Load(object sender, EventArgs e)
        {
            // Gives CloseSerialPort and FormClosing a closed, non-null port to test. SendSRecord
            // replaces it with a configured instance on every update.
            SerialPort = new SerialPort();

            // read command line arguments
            var mArgs = new string[2];
            // GetCommandLineArgs puts the program path at index 0, so mArgs[1] holds the first
            // user argument. The break after two items keeps writes inside the two-element array.
            // For example, "app.exe 882D extra" gives {app.exe, 882D}.
            int i = 0;
            foreach (var arg in Environment.GetCommandLineArgs())
            {
                mArgs[i] = arg;   
                i++;
                if (i > 1) break;  // ignore additional arguments
            }

            // if command line argument given then overide IndicatorType
            if (mArgs[1] != null) IndicatorType = mArgs[1];

            // The field is passed explicitly, and SetupInstructions' parameter of the same name
            // hides the field inside that method.
            SetupInstructions(IndicatorType);

            // Initialize combo box for Comm port

            Box_CommPort.Items.Clear();
            // The port list is taken once at load and is not refreshed later. The designer sets
            // Sorted, so names appear in alphabetical order.
            foreach (var port in SerialPort.GetPortNames())
            {
                Box_CommPort.Items.Add(port);
            }
            // This becomes the default text even when COM1 is not in the list. The box stays
            // editable, and SendSRecord uses whatever Text holds.
            Box_CommPort.Text = "COM1";

            PostStatusMessage("Please Select a Firmware Update File", Color.Gainsboro);

            Box_Version.Text = "Version: " + Version;
        }

        /// <summary>
        /// Sets the window caption, title, warning and step list from an exact string match on the
        /// indicator type.
        /// </summary>
        private void SetupInstructions(string IndicatorType)
        {
            this.Text = IndicatorType + " Firmware Updater";

            Box_Warning.Text = "WARNING!!  CONFIGURATION AND CALIBRATION WILL BE LOST.\r\n" +
                               "DO NOT POWER OFF INDICATOR WHILE UPDATE IS IN PROGRESS.";

            if (IndicatorType == "882D")
            {
                // 882D
                Box_Instructions.Text =
                    "1.  Connect RS232 cable to CPU RS232 port J3.  Ensure SW3 is set to 232.\r\n" +
                    "2.  Select the Comm Port the 882D is connected to.\r\n" +
                    "3.  Select the 882D CPU firmware update file (.S19).\r\n" +
                    "4.  HOLD the config switch on 882D while applying power.  Release after 5 seconds.\r\n" +
                    "5.  Click the Update button.\r\n" +
                    "6.  When the download is complete, indicator will reboot.\r\n" +
                    "7.  The update is complete.";

                Box_Title.Text = "882D Update Instructions";

            }
            else if (IndicatorType == "880Display")
            {
                // 880 - Display Board
                Box_Instructions.Text =
                    "1.  Connect RS232 cable to CPU RS232 port J3.  Ensure SW3 is set to 232.\r\n" +
                    "2.  Select the Comm Port the 880 is connected to.\r\n" +
                    "3.  Select the 880 Display firmware update file (.S19).\r\n" +
                    "4.  Apply power to the 880 and wait for it to fully boot up.\r\n" +
                    "5.  Put the 880 into Setup Mode by pressing the setup switch.\r\n" +
                    "6.  Ensure CPU RS232 Port 1 is configured for 115200 or 9600 Baud.\r\n" + 
                    "7.  Click the Update button.\r\n" +
                    "8.  When the update is complete, the display will resume.";

                // The display branch replaces the general warning, dropping the line about losing
                // configuration and calibration.
                Box_Warning.Text = "WARNING!!  DO NOT POWER OFF INDICATOR WHILE UPDATE\r\n" +
                                   "IS IN PROGRESS.";

                Box_Title.Text = "880 Display Update Instructions";
            }
            else if (IndicatorType == "882IO")
            {
                // 882 - IO Board
                Box_Instructions.Text =
                    "1.  Connect RS232 cable to 882 IO Module RS232 port J3.  Ensure SW3 is set to 232.\r\n" +
                    "2.  Select the Comm Port the 882 IO Module is connected to.\r\n" +
                    "3.  Select the 882 IO Module firmware update file (.S19).\r\n" +
                    "4.  Place a jumper on JP3 while applying power to put the IO Module into BOOT mode.\r\n" +
                    "5.  Remove the jumper from JP3.\r\n" +
                    "6.  Click the Update button.\r\n" +
                    "7.  When the download is complete, 882 IO Module will reboot.\r\n" +
                    "8.  The update is complete.";

                Box_Title.Text = "882 IO Module Update Instructions";
            }
            else
            {
                // 880
                Box_Instructions.Text =
                    "1.  Connect RS232 cable to CPU RS232 port J3.  Ensure SW3 is set to 232.\r\n" +
                    "2.  Select the Comm Port the 880 is connected to.\r\n" +
                    "3.  Select the 880 CPU firmware update file (.S19).\r\n" +
                    "4.  HOLD the config switch on 880 while applying power.  Release after 5 seconds.\r\n" +
                    "5.  Click the Update button.\r\n" +
                    "6.  When the download is complete, indicator will reboot.\r\n" +
                    "7.  The update is complete.";

                Box_Title.Text = "880 CPU Update Instructions";
            }
        }
        /// <summary>
        /// Update forces an immediate repaint. All serial work runs on the UI thread, so without it
        /// the message would not appear until the handler returned.
        /// </summary>
        private void PostStatusMessage(string msg, Color color)
        {
            Box_Status.Text = msg;
            Box_Status.BackColor = color;
            this.Update();
        }

        /// <summary>
        /// Runs at the end of SendSRecord, in button_Program_Click's finally block and on every
        /// FormClosing, so repeat calls must do nothing. The IsOpen check handles that, and any
        /// exception from Close is discarded.
        /// </summary>
        private void CloseSerialPort()
        {
            // Close the port
            try
            {
                // First make sure we can close the port to prevent the exception
                if (SerialPort != null && SerialPort.IsOpen)
                {
                    SerialPort.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the command followed by the port's NewLine ("\r" as set in SendSRecord) and reads
        /// one line. If that line is the device's echo of the command, a second line is read.
        /// Returns true when the trimmed reply starts with expectedResponse, for example an echo
        /// "UPDATECPUSTART" followed by "OK". Only a timeout is turned into false.
        /// </summary>
        private bool SendCommandAndCheckTheResponse(string command, string expectedResponse, int timeout)
        {
            bool response = false;
            try
            {
                SerialPort.ReadTimeout = timeout;

                SerialPort.WriteLine(command);
                string results = SerialPort.ReadLine();
                results = results.Trim();

                // Echo detection is a prefix test, so any reply beginning with the command text is
                // treated as the echo and skipped.
                if (results.StartsWith(command))
                {
                    results = SerialPort.ReadLine();
                    results = results.Trim();
                }

                if (results.StartsWith(expectedResponse))
                {
                    response = true;
                }
            }
            catch (TimeoutException)
            {
                // just return false for a timeout.
            }

            return response;
        }

        /// <summary>
        /// Same exchange as SendCommandAndCheckTheResponse, except the reply only has to contain
        /// expectedResponse somewhere. The bootloader checks use it so that text around the token
        /// is tolerated.
        /// </summary>
        private bool SendCommandAndDoesResponseContainThis(string command, string expectedResponse, int timeout)
        {
            bool response = false;
            try
            {
                SerialPort.ReadTimeout = timeout;

                SerialPort.WriteLine(command);
                string results = SerialPort.ReadLine();
                results = results.Trim();

                if (results.StartsWith(command))
                {
                    results = SerialPort.ReadLine();
                    results = results.Trim();
                }

                if (results.Contains(expectedResponse))
                {
                    response = true;
                }
            }
            catch (TimeoutException)
            {
                // just return false for a timeout.
            }

            return response;
        }

        /// <summary>
        /// Returns NO_ERROR when every line was acknowledged, otherwise the first negative code
        /// hit. The finalize reply does not affect the result. The port is opened here at 115200
        /// baud with "\r" line endings and closed before returning.
        /// </summary>
        private int SendSRecord()
        {
            var response = NO_ERROR;

            //Setup serial port
            SerialPort = new SerialPort
            {
                PortName = Box_CommPort.Text,
                BaudRate = 115200,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                ReadTimeout = 3000,
                NewLine = "\r"
            };

            // A newly created port is closed, so Open is attempted on every call.
            if (!SerialPort.IsOpen)
            {
                //open serial port
                try
                {
                    SerialPort.Open();
                }
                catch (UnauthorizedAccessException)
                {
                    // Open throws UnauthorizedAccessException when another process holds the port,
                    // and IOException when the named port cannot be opened.
                    response = ERROR_PORT_ALREADY_IN_USE;
                }
                catch (IOException)
                {
                    response = ERROR_PORT_DOES_NOT_EXIST;
                }
            }

            if (response == NO_ERROR)
            {
                // get initial response.
                SerialPort.WriteLine("\r");
                Thread.Sleep(500);
                SerialPort.DiscardInBuffer();

                bool bootLoaderDetected;

                // After ValidateFile, Device contains "DISPLAY" only when the indicator type is
                // "880Display". Every other type takes the VERSION branch below.
                if (Device.Contains("DISPLAY"))
                {
                    // Put Display into setup mode.
                    bootLoaderDetected = SendCommandAndDoesResponseContainThis("KNIX", "OK", 3000);

                    // BaudRate is changed while the port is closed, then the same wake-and-flush
                    // sequence is repeated before sending KNIX a second time at 9600.
                    if (!bootLoaderDetected)
                    {
                        // switch to 9600 baud and try again.
                        SerialPort.Close();
                        SerialPort.BaudRate = 9600;
                        SerialPort.Open();
                        SerialPort.WriteLine("\r");
                        Thread.Sleep(500);
                        SerialPort.DiscardInBuffer();

                        // try again now that we changed the baud rate.
                        bootLoaderDetected = SendCommandAndDoesResponseContainThis("KNIX", "OK", 3000);
                    }
                }
                else
                {
                    // verify bootloader is running on CPU or IO Board
                    bootLoaderDetected = SendCommandAndDoesResponseContainThis("VERSION", "880_BOOT", 3000);
                }

                if (bootLoaderDetected)
                {
                    PostStatusMessage("Initializing Firmware Update...", Color.Gainsboro);

                    // The start command gets two tries of up to 5000 ms each, so this step can
                    // take about 10 s before reporting ERROR_UPDATE_DID_NOT_START.
                    var updateResult = SendCommandAndCheckTheResponse(UpdateStartCommand, "OK", 5000);
                    if (!updateResult)
                    {
                        // Try a second time
                        updateResult = SendCommandAndCheckTheResponse(UpdateStartCommand, "OK", 5000);
                    }

                    if (updateResult)
                    {
                        PostStatusMessage("Sending Firmware - Please Wait...", Color.Gainsboro);

                        // Each line is sent as the prefix plus the raw record and must be answered
                        // with "OK" within 3 s. The first unacknowledged line stops the loop with
                        // ERROR_UNEXPECTED_RESPONSE.
                        for (var index = 0; index < SRecordlines; index++)
                        {
                            // send each line in the file

                            var results = SendCommandAndCheckTheResponse(UpdatePrefix + SRecord[index], "OK", 3000);
                            if (results)
                            {
                                // if worked then update progress bar
                                progressBar1.Value = (int) Math.Round(((double) index/(double) SRecordlines)*99.0);
                            }
                            else
                            {
                                // if the line was not acknowledged then exit loop
                                response = ERROR_UNEXPECTED_RESPONSE;
                                break;
                            }
                        }

                        if (response == NO_ERROR)
                        {
                            // finalize the update
                            PostStatusMessage("Finalizing Firmware Update", Color.Gainsboro);

                            // finalize
                            SendCommandAndCheckTheResponse(UpdateFinalizeCommand, "OK", 3000);
                        }
                    }
                    else
                    {
                        response = ERROR_UPDATE_DID_NOT_START;
                    }
                }
                else
                {
                    response = ERROR_BOOTLOADER_NOT_DETECTED;
                }
            }

            // Close the port
            CloseSerialPort();

            return response;
        }

        /// <summary>
        /// Stores every non-empty line in SRecord in file order and decodes header records into
        /// Device, Type and RunsVia. Returns false when opening or reading the file throws, or when
        /// the line count overflows the array.
        /// </summary>
        private bool LoadSRecords(string fileName)
        {
            bool success = true;
            Device = "";
            Type = "";
            RunsVia = "";
            SRecordlines = 0;
            
            try
            {
                using (var sr = new StreamReader(fileName))
                {
                    string Line;
                    do
                    {
                        Line = sr.ReadLine();
                        if (!string.IsNullOrEmpty(Line))
                        {
                            SRecord[SRecordlines] = Line;
                            SRecordlines++;

                            // check for Device, Type and RunsVia

                            try
                            {
                                // Any line that contains the text "S0" at any position is decoded
                                // as a header.
                                if (Line.Contains("S0"))
                                {
                                    string value = "";
                                    // Hex pairs are taken from character 8 onward, skipping the
                                    // record type, byte count and address. The loop stops before
                                    // the final two checksum characters. For a 20-character line,
                                    // pairs start at 8, 10, 12, 14 and 16, and characters 18–19
                                    // are left out.
                                    for (var index = 9; index <= Line.Length - 2; index += 2)
                                    {
                                        value += Convert.ToChar(Convert.ToInt32(Line.Substring(index - 1, 2), 16)).ToString();
                                    }

                                    // One record sets at most one field, tested in the order
                                    // DEVICE, TYPE, RUNS_VIA. A later record with the same key
                                    // overwrites the earlier value. A malformed hex pair throws
                                    // into the empty catch, so the line is still stored but sets
                                    // no field.
                                    if (value.Contains("DEVICE-"))
                                    {
                                        Device = value.Replace("DEVICE-", "");
                                    }
                                    else if (value.Contains("TYPE-"))
                                    {
                                        Type = value.Replace("TYPE-", "");
                                    }
                                    else if (value.Contains("RUNS_VIA-"))
                                    {
                                        RunsVia = value.Replace("RUNS_VIA-", "");
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    while (Line != null);
                    sr.Close();
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Does nothing while Updating is set. Loads and validates right after the dialog, so
        /// problems with the file appear before Update is clicked.
        /// </summary>
        private void button_Browse_Click(object sender, EventArgs e)
        {
            if (Updating) return;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var fileName = openFileDialog1.FileName;

                PostStatusMessage("Opening Firmware File...", Color.Gainsboro);
                // The test is a case-insensitive substring match, so a name like "fw.s19.bak"
                // passes.
                if (!fileName.ToUpper().Contains(".S19"))
                {
                    ShowResult(ERROR_INCORRECT_FILE_TYPE);
                    return;
                }

                //Now lets load the selected file
                Box_S19File.Text = fileName;
                Box_Status.BackColor = Color.Gainsboro;
                progressBar1.Value = 0;

                if (!LoadSRecords(fileName))
                {
                    ShowResult(ERROR_LOADING_FILE);
                    return;
                }

                // "Ready..." is posted before validation, and ValidateFile overwrites it with an
                // error message if a check fails.
                PostStatusMessage("Ready...", Color.Gainsboro);

                if (!ValidateFile())
                {
                    Box_S19File.Text = "";
                    return;
                }
            }
        }

        /// <summary>
        /// Checks run in order, and only the first failure is reported. A missing field becomes
        /// "Error", which fails every Contains test, so a file with no DEVICE header reports
        /// ERROR_FIRMWARE_NOT_MEANT_FOR_THIS_DEVICE. All matches are case-sensitive. For example,
        /// Device "880CPU", Type "APPLICATION" and RunsVia "BOOTLOADER" pass for the 880CPU type.
        /// </summary>
        private bool ValidateFile()
        {
            // returns false if there is an error
            var error = false;

            // validate that all data loaded in
            if (string.IsNullOrEmpty(Device)) Device = "Error";
            if (string.IsNullOrEmpty(Type)) Type = "Error";
            if (string.IsNullOrEmpty(RunsVia)) RunsVia = "Error";

            if (!Device.Contains("88"))
            {
                // the .S19 file is not for 880/880i/882D/882IO
                error = true;
                ShowResult(ERROR_FIRMWARE_NOT_MEANT_FOR_THIS_DEVICE); // '.S19 file is for a different device.
            }
            else if (!IndicatorType.Contains("880Display") && !Device.Contains("CPU") && !Device.Contains("IO"))
            {
                // The file is not meant for CPU or IO Board
                error = true;
                ShowResult(ERROR_FIRMWARE_NOT_MEANT_FOR_CPU);  // File not meant for CPU or IO board
            }
            else if (IndicatorType.Contains("880Display") && !Device.Contains("DISPLAY"))
            {
                // The file is not meant for Display Board
                error = true;
                ShowResult(ERROR_FIRMWARE_NOT_MEANT_FOR_DISPLAY);  // File not meant for Display Board
            }
            else if (!Type.Contains("APPLICATION"))
            {
                // the file is not for an application
                error = true;
                ShowResult(ERROR_FIRMWARE_NOT_AN_APPLICATION);  // File not an application.
            }
            else if (!RunsVia.Contains("BOOTLOADER"))
            {
                // the file is not for the bootloader
                error = true;
                ShowResult(ERROR_FIRMWARE_NOT_MEANT_FOR_BOOTLOADING);  // 'Not meant for Bootloading
            }

            return !error;
        }

        /// <summary>
        /// Reloads and revalidates from the text box. Box_S19File is editable, so a typed path
        /// never went through Browse, and the data sent matches the file at the time of the click.
        /// </summary>
        private void button_Program_Click(object sender, EventArgs e)
        {
            if (Updating) return;
            
            // first make sure a file is selected
            if (Box_S19File.Text == "")
            {
                PostStatusMessage("You must select a file before continuing!", Color.Gainsboro);
                return;
            }

            PostStatusMessage("Starting", Color.Gainsboro);
            progressBar1.Value = 0;

            // load the file
            if (!LoadSRecords(Box_S19File.Text))
            {
                // Show and error of could not load file
                ShowResult(ERROR_LOADING_FILE);
                return;
            }

            if (!ValidateFile())
            {
                // This checks the Device, Type and RunsVia.
                // If there is an issue, then an error is displayed
                // so just clear the file box and return
                Box_S19File.Text = "";
                return;
            }

            // set up what needs to be done
            if (Device.Contains("CPU") || Device.Contains("IO"))
            {
                UpdateStartCommand = "UPDATECPUSTART";
                UpdatePrefix = "UPDATECPUDATA=";
                UpdateFinalizeCommand = "UPDATECPUEND";
            }
            else if (Device.Contains("DISPLAY"))
            {
                UpdateStartCommand = "UPDATEDISPLAYSTART";
                UpdatePrefix = "UPDATEDISPLAYDATA=";
                UpdateFinalizeCommand = "UPDATEDISPLAYEND";
            }

            // The finally block clears Updating and closes the port even when an exception leaves
            // SendSRecord.
            Updating = true;
            try
            {
                var result = SendSRecord();
                ShowResult(result);
            }
            finally
            {
                Updating = false;
                CloseSerialPort();
            }
        }

        /// <summary>
        /// Turns a result code into status text. The default branch returns and leaves the current
        /// message and colour in place.
        /// </summary>
        private void ShowResult(int message)
        {
            // Success
            switch (message)
            {
                case NO_ERROR:
                    PostStatusMessage("Success", Color.PaleGreen);
                    break;
                case ERROR_UNKNOWN:
                    PostStatusMessage("Error - Unknown", Color.IndianRed);
                    break;
                case ERROR_UPDATE_DID_NOT_START:
                    PostStatusMessage("Fail - The Update did not start correctly", Color.IndianRed);
                    break;
                case ERROR_PORT_ALREADY_IN_USE:
                    PostStatusMessage("Fail - The Comm Port in use by another program", Color.IndianRed);
                    break;
                case ERROR_UNEXPECTED_RESPONSE:
                    PostStatusMessage("Fail - Unexpected response", Color.IndianRed);
                    break;
                case ERROR_PORT_DOES_NOT_EXIST:
                    PostStatusMessage("Fail - The Comm Port does not exist", Color.IndianRed);
                    break;
                case ERROR_BOOTLOADER_NOT_DETECTED:
                    // The wording follows the detection path SendSRecord used. A display update
                    // needs the CPU in Setup Mode, while the other types need Boot Mode.
                    if (IndicatorType == "880Display")
                    {
                        PostStatusMessage("Fail - CPU Board not detected or not in Setup Mode", Color.IndianRed);
                    }
                    else
                    {
                        PostStatusMessage("Fail - CPU Board not detected or not in Boot Mode", Color.IndianRed);
                    }
                    break;
                case ERROR_FIRMWARE_FILE_NOT_FOUND:
                    PostStatusMessage("Error - File Not Found", Color.IndianRed);
                    break;
                case ERROR_FIRMWARE_NOT_MEANT_FOR_BOOTLOADING:
                    PostStatusMessage("Error - File not meant for Bootloader", Color.IndianRed);
                    break;
                case ERROR_FIRMWARE_NOT_MEANT_FOR_THIS_DEVICE:
                    PostStatusMessage("Error - File not meant for this device", Color.IndianRed);
                    break;
                case ERROR_FIRMWARE_NOT_AN_APPLICATION:
                    PostStatusMessage("Error - File not an application", Color.IndianRed);
                    break;
                case ERROR_LOADING_FILE:
                    PostStatusMessage("Error Loading Firmware File", Color.IndianRed);
                    break;
                case ERROR_INCORRECT_FILE_TYPE:
                    PostStatusMessage("Error - File not a '.S19' file!", Color.IndianRed);
                    break;
                case ERROR_FIRMWARE_NOT_MEANT_FOR_CPU:
                    PostStatusMessage("Error - File not meant for CPU or IO Boards", Color.IndianRed);
                    break;
                case ERROR_FIRMWARE_NOT_MEANT_FOR_DISPLAY:
                    PostStatusMessage("Error - File not meant for Display Boards", Color.IndianRed);
                    break;

                default:
                    return;
            }
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            // Ignored while Updating is set, so a transfer is not ended by this button.
            if (!Updating) Close();
        }

        private void FirmwareUpdater88x_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the form open whenever Updating is set. CloseSerialPort runs on every closing
            // attempt.
            e.Cancel = Updating;
            CloseSerialPort();
        }
    }
}
