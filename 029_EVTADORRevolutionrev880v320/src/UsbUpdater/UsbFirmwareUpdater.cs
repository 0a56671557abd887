/*
 * Sends a firmware image to an option card through an indicator on a serial port, as a chain of
 * text commands that each must be echoed back with an exact reply. Update drives the chain and
 * stops at the first failure, recording it in one status code that it reports by event and
 * returns. TransmitCommand stores the expected reply and waits on an event, which the DataReceived
 * handler sets through HandleResponse once the accumulated text equals it. These share
 * m_receivedResponse and m_expectedResponse, so exchanges run one at a time. Every exchange is
 * appended to a log file.
 */
using System;
using System.IO.Ports;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev880.v320.UsbUpdater
{
    internal class UsbFirmwareUpdater
    {

        /// <summary>
        /// Zero initial value; the per-packet CRC in Update also starts from zero, and Update's
        /// fixed self-test value is checked against this instance.
        /// </summary>
        readonly Crc16Ccitt m_crc = new Crc16Ccitt(InitialCrcValue.Zeros);
        readonly object m_expectedResponseLock = new object();
        /// <summary>
        /// Manual reset, so once HandleResponse sets it, it stays signalled until the next
        /// TransmitCommand resets it.
        /// </summary>
        readonly ManualResetEvent m_expectedResponseReceived = new ManualResetEvent(false);
        readonly string m_logFile = "communication_log.txt";
        string m_expectedResponse = "";
        /// <summary>
        /// Grows with each chunk the handler reads and is cleared by TransmitCommand; Update logs
        /// it after each command, so the log shows whatever arrived before the match or timeout.
        /// </summary>
        string m_receivedResponse = "";
        SerialPort m_indicatorConnection;

        public event EventHandler<UsbFirmwareUpdaterStatusEventArgs> StatusUpdate;

        /// <summary>
        /// Raised on the calling thread; with no subscribers nothing happens.
        /// </summary>
        protected void OnStatusUpdate(string message)
        {
            StatusUpdate?.Invoke(this, new UsbFirmwareUpdaterStatusEventArgs(message));
        }
        /// <summary>
        /// Returns NO_ERROR or one of the negative ERROR_ codes below; a fresh SerialPort is made
        /// on every call and its handler is removed before returning.
        /// </summary>
        public int Update(string updateFilename, string portName, int baudRate = 115200, byte optionCardId = 101)
        {
            int status = NO_ERROR;

            m_indicatorConnection = new SerialPort();
            m_indicatorConnection.DataReceived += m_indicatorConnection_DataReceived;

            // The three checks run in turn and the last failing one decides status; File.Exists is
            // false for null or blank names, so a blank filename ends as ERROR_FILE_NOT_FOUND.
            if (string.IsNullOrWhiteSpace(updateFilename)) status = ERROR_FILE_NOT_SPECIFIED;
            if (string.IsNullOrWhiteSpace(portName)) status = ERROR_UNABLE_TO_OPEN_PORT;
            if (!File.Exists(updateFilename)) status = ERROR_FILE_NOT_FOUND;

            if (NO_ERROR == status)
            {
                // Self-test of the CRC table: the checksum of the ASCII digits "1" to "9" must
                // equal the fixed value 12739, or the update stops before the port is opened.
                byte[] crcInitializationData = new byte[]
                {
                    49, 50, 51, 52, 53, 54, 55, 56, 57
                }; //ascii codes for characters 1 - 9
                ushort crcInitialization = m_crc.ComputeChecksum(crcInitializationData);
                if (12739 != crcInitialization) status = ERROR_CRC_INITIALIZATION;
            }

            // OpenComPort returns 0 on success, so either nonzero code (1 or 2) becomes
            // ERROR_UNABLE_TO_OPEN_PORT.
            if (status == NO_ERROR && OpenComPort(portName, baudRate) != 0)
            {
                status = ERROR_UNABLE_TO_OPEN_PORT;
            }

            if (status == NO_ERROR)
            {
                // Start of every data packet; byte 2 is replaced by the packet's data length.
                byte[] bootloaderWriteHeader = new byte[] { 0x5A, 0xA5, 0x20, 0x00 };
                byte[] fwFileBytes = File.ReadAllBytes(updateFilename);

                var bRtn = new byte[2];
                // 38 bytes = 4 header bytes + 2 CRC bytes + at most 32 data bytes.
                var tempBuffer = new byte[38];
                int totalBytesTransmitted = 0;
                string transmitString;
                string response;

                OnStatusUpdate($"{fwFileBytes.Length} bytes in update BIN file");

                if (NO_ERROR == status)
                {
                    // Each expected reply is the echoed command, then a line feed, then the reply
                    // text ending in "\r\n"; here "OK" confirms setup mode.
                    transmitString = "KNIX\r";
                    var receivedOK = TransmitCommand(transmitString, "KNIX\r\nOK\r\n");
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Indicator is in setup mode? PASS");
                    }
                    else
                    {
                        status = ERROR_INDICATOR_NOT_IN_SETUP_MODE;
                    }
                }
                if (NO_ERROR == status)
                {
                    transmitString = "UPDATEOPTPREP#0\r";
                    var receivedOK = TransmitCommand(transmitString, "UPDATEOPTPREP#0\r\nOK\r\n");
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Indicator ready to bootload? PASS");
                    }
                    else
                    {
                        status = ERROR_UNABLE_TO_PREP_INDICATOR_FOR_BOOTLOADING;
                    }
                }
                if (NO_ERROR == status)
                {
                    transmitString = "UPDATEOPTPING#0\r";
                    var receivedOK = TransmitCommand(transmitString, "UPDATEOPTPING#0\r\nOK\r\n");
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Able to ping bootloader? PASS");
                    }
                    else
                    {
                        status = ERROR_UNABLE_TO_PING_BOOTLOADER;
                    }
                }
                // When the ping fails, the card is hard-reset and, after a 600 ms pause, pinged
                // once more; success resets status to NO_ERROR so the chain goes on, while a
                // second failure leaves ERROR_UNABLE_TO_PING_BOOTLOADER.
                if (ERROR_UNABLE_TO_PING_BOOTLOADER == status)
                {
                    transmitString = "OPTHARDRESET\r";
                    var receivedOK = TransmitCommand(transmitString, "OPTHARDRESET\r\nOK\r\n");
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Hard reset option card? PASS");
                        status = NO_ERROR;
                    }
                    else
                    {
                        status = ERROR_UNABLE_TO_HARD_RESET_OPTION_CARD;
                    }

                    Thread.Sleep(600);
                    if (NO_ERROR == status)
                    {
                        transmitString = "UPDATEOPTPING#0\r";
                        receivedOK = TransmitCommand(transmitString, "UPDATEOPTPING#0\r\nOK\r\n");
                        LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                        if (receivedOK)
                        {
                            OnStatusUpdate("Able to ping bootloader? PASS");
                        }
                        else
                        {
                            status = ERROR_UNABLE_TO_PING_BOOTLOADER;
                        }
                    }
                }
                if (NO_ERROR == status)
                {
                    // Erases a fixed address range before writing; the start command below uses
                    // the same start address 0x0000a000.
                    transmitString = "UPDATEOPTERASE#0=0x0000a000,0x00030000\r";
                    var receivedOK = TransmitCommand(transmitString, "UPDATEOPTERASE#0=0x0000a000,0x00030000\r\nOK\r\n");
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Target flash memory erased? PASS");
                    }
                    else
                    {
                        status = ERROR_PROBLEM_ERASING_FLASH;
                    }
                }

                if (NO_ERROR == status)
                {
                    // Image length as eight uppercase hex digits, so a 100-byte file sends
                    // 0x00000064.
                    transmitString = "UPDATEOPTSTART#0=0x0000a000,0x" + fwFileBytes.Length.ToString("X8");
                    transmitString += "\r";
                    response = transmitString + "\n" + "OK" + "\r\n";
                    var receivedOK = TransmitCommand(transmitString, response);
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Application write command accepted? PASS");
                    }
                    else
                    {
                        status = ERROR_UNABLE_TO_START_APPLICATION_LOAD;
                    }
                }

                // Sends the image in packets of up to 32 bytes, so a 100-byte file goes out as 32,
                // 32, 32 and 4; any rejected packet ends the loop with
                // ERROR_EXPECTED_RESPONSE_NOT_RECEIVED.
                while (totalBytesTransmitted < fwFileBytes.Length && NO_ERROR == status)
                {
                    byte numberOfDataBytesInPacket = 32;


                    if (fwFileBytes.Length - totalBytesTransmitted < 32)
                    {
                        // The remainder is under 32 here, so the cast to byte cannot overflow.
                        numberOfDataBytesInPacket = (byte)(fwFileBytes.Length - totalBytesTransmitted);
                    }

                    Array.Copy(bootloaderWriteHeader, 0, tempBuffer, 0, 4);
                    tempBuffer[2] = numberOfDataBytesInPacket;
                    // Data starts at offset 6, leaving bytes 4 and 5 for the CRC; tempBuffer is
                    // reused, but only its first 6 + n bytes are hashed and sent.
                    Array.Copy(fwFileBytes, totalBytesTransmitted, tempBuffer, 6, numberOfDataBytesInPacket);

                    // need to build packet without the crc
                    //compute below should start with crc = zero.
                    ushort crc = 0;
                    // The CRC covers header bytes 0 to 3 and the data, skipping the CRC slots 4
                    // and 5 themselves.
                    for (int i = 0; i < 6 + numberOfDataBytesInPacket; i++)
                    {
                        if (i != 4 && i != 5)
                        {
                            crc = m_crc.ComputeChecksumByByte(crc, tempBuffer[i]);
                        }
                    }

                    // CRC is stored low byte first, then high byte.
                    tempBuffer[4] = (byte)(crc & 0xff);
                    tempBuffer[5] = (byte)((crc >> 8) & 0xff);

                    transmitString = "UPDATEOPTDATA#0=";

                    // Each byte becomes two uppercase hex digits, so a full packet adds 76
                    // characters after the prefix and a 4-byte final packet adds 20.
                    for (int i = 0; i < 6 + numberOfDataBytesInPacket; i++)
                    {
                        transmitString += tempBuffer[i].ToString("X2");
                    }

                    transmitString += "\r";
                    response = transmitString + "\n" + "OK" + "\r\n";
                    var receivedOK = TransmitCommand(transmitString, response);
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        // Uses the count sent before this packet, so the first packet reports 0%
                        // and a 100-byte file shows 0, 31, 63 and 95; 100% is never shown here,
                        // and the closing "Success" message marks the end.
                        int percent = (totalBytesTransmitted * 99) / fwFileBytes.Length;
                        OnStatusUpdate($"Updating {percent}%");
                    }
                    else
                        status = ERROR_EXPECTED_RESPONSE_NOT_RECEIVED;

                    // Advanced even when the packet failed, but the loop condition then stops on
                    // the error status.
                    totalBytesTransmitted += numberOfDataBytesInPacket;
                }

                if (NO_ERROR == status)
                {
                    transmitString = "UPDATEOPTEND#0\r";
                    response = transmitString + "\n" + "OK" + "\r\n";
                    var receivedOK = TransmitCommand(transmitString, response);
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (!receivedOK)
                    {
                        status = ERROR_EXPECTED_RESPONSE_NOT_RECEIVED;
                    }
                }
                // A card ID of 0 skips this check; otherwise the code waits 17 s and expects the
                // echo followed by the ID in decimal, such as "101".
                if (NO_ERROR == status && optionCardId != 0)
                {
                    transmitString = "OPTHARDWARE#0\r";
                    Thread.Sleep(17000);
                    response = transmitString + "\n" + optionCardId + "\r\n";
                    var receivedOK = TransmitCommand(transmitString, response);
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Option card application responding? PASS");
                    }
                    else
                    {
                        status = ERROR_CARD_ID_INCORRECT_OR_NOT_RECEIVED;
                    }
                }
                if (NO_ERROR == status)
                {
                    transmitString = "KEXIT\r";
                    var receivedOK = TransmitCommand(transmitString, "KEXIT\r\nOK\r\n");
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Indicator exiting setup mode? PASS");
                    }
                    else
                    {
                        status = ERROR_INDICATOR_NOT_EXITING_SETUP_MODE;
                    }
                }

                if (NO_ERROR == status)
                {
                    transmitString = "KNIX\r";
                    // Here the expected reply is "??" rather than "OK", and receiving it is what
                    // counts as the weigh-mode check passing.
                    var receivedOK = TransmitCommand(transmitString, "KNIX\r\n??\r\n");
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Indicator is in weigh mode? PASS");
                    }
                    else
                    {
                        status = ERROR_INDICATOR_DID_NOT_REENTER_WEIGH_MODE;
                    }
                }
                if (NO_ERROR == status)
                {
                    transmitString = "RS\r";
                    var receivedOK = TransmitCommand(transmitString, "RS\r\nOK\r\n");
                    LogData(CharacterToDecimal(transmitString + "|" + m_receivedResponse));
                    if (receivedOK)
                    {
                        OnStatusUpdate("Indicator is resetting? PASS");
                    }
                    else
                    {
                        status = ERROR_INDICATOR_DID_NOT_ACKNOWLEDGE_RESET_COMMAND;
                    }
                }
            }

            if (m_indicatorConnection.IsOpen)
            {
                m_indicatorConnection.Close();
            }

            // Maps the status to one message; every code defined below has its own text, and only
            // ERROR_FILE_NOT_FOUND includes the file name.
            if (ERROR_UNKNOWN == status)
                OnStatusUpdate("Unknown error");
            else if (NO_ERROR == status)
                OnStatusUpdate("Success");
            else if (ERROR_FILE_NOT_SPECIFIED == status)
                OnStatusUpdate("Filename required");
            else if (ERROR_FILE_NOT_FOUND == status)
                OnStatusUpdate("File " + updateFilename + " not found");
            else if (ERROR_UNABLE_TO_OPEN_PORT == status)
                OnStatusUpdate("Unable to open serial port");
            else if (ERROR_INDICATOR_NOT_IN_SETUP_MODE == status)
                OnStatusUpdate("Indicator is not in setup mode, wiring incorrect or wrong serial settings.");
            else if (ERROR_UNABLE_TO_PREP_INDICATOR_FOR_BOOTLOADING == status)
                OnStatusUpdate("Unable to prep Indicator for bootloading");
            else if (ERROR_BAUD_RATE == status)
                OnStatusUpdate("Baud Rate Error");
            else if (ERROR_CRC_INITIALIZATION == status)
                OnStatusUpdate("CRC Initialization Error");
            else if (ERROR_EXPECTED_RESPONSE_NOT_RECEIVED == status)
                OnStatusUpdate("Expected response not received");
            else if (ERROR_UNABLE_TO_COMMUNICATE_WITH_INDICATOR == status)
                OnStatusUpdate("Unable to communicate with indicator");
            else if (ERROR_UNABLE_TO_PING_BOOTLOADER == status)
                OnStatusUpdate("Bootloader did not respond to a ping request");
            else if (ERROR_PROBLEM_ERASING_FLASH == status)
                OnStatusUpdate("Error erasing target flash");
            else if (ERROR_UNABLE_TO_START_APPLICATION_LOAD == status)
                OnStatusUpdate("Unable to start application load");
            else if (ERROR_UNABLE_TO_HARD_RESET_OPTION_CARD == status)
                OnStatusUpdate("Unable to hard reset option card");
            else if (ERROR_APPLICATION_NOT_RESPONDING == status)
                OnStatusUpdate("The loaded application did not respond properly");
            else if (ERROR_CARD_ID_INCORRECT_OR_NOT_RECEIVED == status)
                OnStatusUpdate("The card ID was incorrect or not received");
            else if (ERROR_INDICATOR_NOT_EXITING_SETUP_MODE == status)
                OnStatusUpdate("Error exiting from setup mode");
            else if (ERROR_INDICATOR_DID_NOT_REENTER_WEIGH_MODE == status)
                OnStatusUpdate("Indicator did not return to weigh mode");
            else if (ERROR_INDICATOR_DID_NOT_ACKNOWLEDGE_RESET_COMMAND == status)
                OnStatusUpdate("Indicator did not acknowledge reset command");

            // Unhooks the handler from this call's port, since each Update makes a new one.
            m_indicatorConnection.DataReceived -= m_indicatorConnection_DataReceived;
            m_indicatorConnection.Close();
            return status;
        }

        #region constants

        /// <summary>
        /// Status codes returned by Update; zero means success and every error is negative.
        /// </summary>
        public const int NO_ERROR = 0;
        public const int ERROR_UNKNOWN = -1;
        public const int ERROR_UNABLE_TO_OPEN_PORT = -2;
        public const int ERROR_FILE_NOT_SPECIFIED = -3;
        public const int ERROR_FILE_NOT_FOUND = -4;
        public const int ERROR_BAUD_RATE = -7;
        public const int ERROR_CRC_INITIALIZATION = -8;
        public const int ERROR_EXPECTED_RESPONSE_NOT_RECEIVED = -9;
        public const int ERROR_UNABLE_TO_COMMUNICATE_WITH_INDICATOR = -10;
        public const int ERROR_UNABLE_TO_PING_BOOTLOADER = -11;
        public const int ERROR_INDICATOR_NOT_IN_SETUP_MODE = -12;
        public const int ERROR_UNABLE_TO_PREP_INDICATOR_FOR_BOOTLOADING = -13;
        public const int ERROR_PROBLEM_ERASING_FLASH = -14;
        public const int ERROR_UNABLE_TO_START_APPLICATION_LOAD = -15;
        public const int ERROR_UNABLE_TO_HARD_RESET_OPTION_CARD = -16;
        public const int ERROR_APPLICATION_NOT_RESPONDING = -17;
        public const int ERROR_CARD_ID_INCORRECT_OR_NOT_RECEIVED = -19;
        public const int ERROR_INDICATOR_NOT_EXITING_SETUP_MODE = -20;
        public const int ERROR_INDICATOR_DID_NOT_REENTER_WEIGH_MODE = -21;
        public const int ERROR_INDICATOR_DID_NOT_ACKNOWLEDGE_RESET_COMMAND = -22;
        #endregion

        #region private functions
        /// <summary>
        /// Builds a log-friendly copy: characters outside 32..126 appear as their byte value in
        /// brackets, so "KNIX\r" becomes "KNIX[13]". Encoding.ASCII turns non-ASCII characters into
        /// '?' (63), which is printable, so those keep rawString's own character.
        /// </summary>
        private string CharacterToDecimal(string rawString)
        {
            string printString;
            byte[] ascii = Encoding.ASCII.GetBytes(rawString);

            printString = "";
            for (int i = 0; i < rawString.Length; i++)
            {
                //if charactey is not within printable ascii range, then display decimal value instead.
                if ((ascii[i] < 32) || (ascii[i] > 126))
                {
                    printString += "[" + ascii[i].ToString() + "]";
                }
                else
                {
                    printString += rawString[i];
                }
            }

            return printString;
        }

        /// <summary>
        /// Compares the whole accumulated text, not just its end, by exact equality under the lock
        /// TransmitCommand uses, so a partial reply leaves the event unset and extra trailing bytes
        /// prevent a match.
        /// </summary>
        private void HandleResponse(string received)
        {
            lock (m_expectedResponseLock)
            {
                if (received == m_expectedResponse)
                {
                    m_expectedResponseReceived.Set();
                }
            }
        }

        /// <summary>
        /// Appends one line per call to a file in a fixed folder under local application data,
        /// creating the folders as needed; any exception is traced and swallowed so logging never
        /// changes the update's result.
        /// </summary>
        private void LogData(string data)
        {
            try
            {
                var path = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Contoso Scale Works"), "Revolution"), "880 Usb Firmware Updater");
                Directory.CreateDirectory(path);
                var filename = Path.Combine(path, m_logFile);
                using (StreamWriter sw = new StreamWriter(filename, true))
                {
                    sw.WriteLine(data);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }
        /// <summary>
        /// SerialPort raises this on a secondary thread; it reads whatever bytes are waiting,
        /// appends them decoded as UTF-8, and checks the whole text against the current
        /// expectation.
        /// </summary>
        private void m_indicatorConnection_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            var port = (SerialPort)sender;
            var buffer = new byte[port.BytesToRead];
            var bytesRead = port.Read(buffer, 0, buffer.Length);
            if (0 >= bytesRead)
            {
                return;
            }
            m_receivedResponse += Encoding.UTF8.GetString(buffer, 0, bytesRead);
            HandleResponse(m_receivedResponse);
        }
        /// <summary>
        /// Sets 8 data bits, no parity and one stop bit before opening; returns 0 on success or
        /// when the port is already open, 1 when access is denied, and 2 on any other failure.
        /// </summary>
        private Int32 OpenComPort(string comPortName, Int32 comBaudRate)
        {
            int status;

            if (!m_indicatorConnection.IsOpen)
            {
                m_indicatorConnection.PortName = comPortName;
                m_indicatorConnection.BaudRate = comBaudRate;
                m_indicatorConnection.DataBits = 8;
                m_indicatorConnection.Parity = Parity.None;
                m_indicatorConnection.StopBits = StopBits.One;

                try
                {
                    m_indicatorConnection.Open();
                    status = 0;
                }
                catch (UnauthorizedAccessException)
                {
                    status = 1;
                }
                catch (Exception)
                {
                    status = 2;
                }
            }
            else
            {
                return 0;
            }

            return status;
        }
        /// <summary>
        /// Clears the old reply, resets the event and sets the expectation under the lock before
        /// writing, so a fast reply is matched against this command; returns true if matched within
        /// 4000 ms, false on timeout.
        /// </summary>
        private Boolean TransmitCommand(string commandData, string tempExpectedResponse)
        {
            int timeOut = 4000;

            lock (m_expectedResponseLock)
            {
                m_receivedResponse = "";
                m_expectedResponseReceived.Reset();
                m_expectedResponse = tempExpectedResponse;
            }

            m_indicatorConnection.Write(commandData);

            return m_expectedResponseReceived.WaitOne(timeOut);
        }

        #endregion
    }
}
