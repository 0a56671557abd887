namespace EVTADOR.Revolution.Library
{
    using System;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Diagnostics;
    using log4net;
    using EVTADOR.Revolution.Interfaces;

    /// <summary>
    /// The RS-232 link to one indicator, through the JalvaNia serial control. Commands end in CR;
    /// the indicator answers "OK" to a command it takes and a text holding '?' to one it refuses,
    /// may echo the command first, and is verified on connect by sending VerifyCommand and matching
    /// the reply against VerifyPattern. IndicatorCommunications485 wraps the same traffic in
    /// address frames.
    /// </summary>
    public class IndicatorCommunications : IndicatorCommunicationsBase
    {
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>Baud rates tried, after the given settings, when auto-detect is on.</summary>
        private static readonly string[] AUTO_DETECT_BAUDS = { "9600", "19200", "38400", "57600", "115200", "4800", "2400", "1200" };

        private readonly string m_commPort;
        private readonly bool m_autoDetect;
        private readonly int m_chunkSize;
        private readonly int m_chunkDelay;
        private bool m_connected;

        public IndicatorCommunications(string commPort, string portSettings, bool autoDetect, int chunkSize, int chunkDelay)
            : this(commPort, portSettings, autoDetect, chunkSize, chunkDelay, null) { }

        /// <summary>
        /// commPort is a port number (COMn) or a device name or path; portSettings is
        /// "baud,parity,data bits,stop bits", e.g. "9600,N,8,1". With autoDetect, Connect tries
        /// other baud rates when the given settings do not verify. Outgoing text is written in
        /// chunks of chunkSize characters with chunkDelay ms between them.
        /// </summary>
        public IndicatorCommunications(string commPort, string portSettings, bool autoDetect, int chunkSize, int chunkDelay, StreamWriter commLogStream)
            : base(commLogStream)
        {
            m_commPort = commPort;
            PortSettings = portSettings;
            m_autoDetect = autoDetect;
            m_chunkSize = chunkSize;
            m_chunkDelay = chunkDelay;
            JalvaNia = new ObdeRex.JalvaNiaClass();
        }

        #region Properties

        /// <summary>The serial control the link runs through.</summary>
        protected ObdeRex.JalvaNiaClass JalvaNia { get; private set; }

        /// <summary>The port settings in use, "baud,parity,data bits,stop bits".</summary>
        public string PortSettings { get; protected set; }

        public string CommPort { get { return m_commPort; } }

        public override bool IsConnected { get { return m_connected && JalvaNia.PortOpen; } }

        /// <summary>
        /// True when the indicator sends data unasked: the input is cleared, and anything that
        /// arrives within 100 ms (times the baud factor) means streaming.
        /// </summary>
        public override bool IsStreaming
        {
            get
            {
                if (!JalvaNia.PortOpen)
                    return false;
                JalvaNia.InBufferCount = 0;
                Delay((int)(100f * GetBaudTimeFactor(Baud(PortSettings))));
                return JalvaNia.InBufferCount > 0;
            }
        }

        #endregion

        #region Connection

        /// <summary>
        /// Opens the port (an exception if it cannot be opened). With directConnect the link is
        /// taken as it is; otherwise the indicator must answer the verify command with a reply
        /// matching the verify pattern, first at the given settings, then, when auto-detect is on
        /// and not bypassed, at the other baud rates (AutoDetecting is raised before each, and may
        /// cancel). Connected is raised with the settings that worked; if none did, the port is
        /// closed again and IsConnected stays false.
        /// </summary>
        public void Connect(string verifyCommand, string verifyPattern, bool bypassAutoDetect, bool directConnect, bool ignoreStreamCheck = false)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering Connect");
            try
            {
                if (IsDisposed)
                    throw new ObjectDisposedException(GetType().Name);

                VerifyCommand = verifyCommand ?? string.Empty;
                VerifyPattern = verifyPattern ?? string.Empty;
                ResetStreamingSeen();
                ClosePort();
                OpenPort(PortSettings);

                if (directConnect || VerifyConnection(Baud(PortSettings), PortSettings, ignoreStreamCheck))
                {
                    SetConnected();
                    return;
                }

                if (m_autoDetect && !bypassAutoDetect && !StreamingSeen)
                {
                    string framing = PortSettings.Substring(PortSettings.IndexOf(',') + 1);
                    foreach (string baud in AUTO_DETECT_BAUDS)
                    {
                        string settings = baud + "," + framing;
                        if (string.Compare(settings, PortSettings, StringComparison.OrdinalIgnoreCase) == 0)
                            continue;
                        var e = new AutoDetectingEventArgs { Cancel = false, PortSettings = settings };
                        OnAutoDetecting(e);
                        if (e.Cancel)
                            break;
                        ClosePort();
                        OpenPort(settings);
                        if (VerifyConnection(baud, settings, ignoreStreamCheck))
                        {
                            PortSettings = settings;
                            SetConnected();
                            return;
                        }
                        if (StreamingSeen)
                            break;
                    }
                }

                ClosePort();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting Connect");
            }
        }

        /// <summary>
        /// Opens the port again with the settings last used, without verifying, after another
        /// user of the port (monitor mode, a firmware update) has closed it.
        /// </summary>
        public void ReConnect()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
            if (!JalvaNia.PortOpen)
                OpenPort(PortSettings);
            SetConnected();
        }

        public override void Disconnect()
        {
            bool wasConnected = m_connected;
            m_connected = false;
            ClosePort();
            if (wasConnected)
                OnDisconnected(EventArgs.Empty);
        }

        public override object GetCommunicationsObject()
        {
            return JalvaNia;
        }

        /// <summary>
        /// Sends a blank line to flush the indicator's input, waits 250 ms (times the baud factor)
        /// and clears what came back, then sends the verify command and polls for 500 ms (times the
        /// baud factor) for a reply matching VerifyPattern. A streaming indicator fails at once,
        /// raising IndicatorIsStreaming, unless ignoreStreamCheck is set.
        /// </summary>
        protected virtual bool VerifyConnection(string baud, string settings, bool ignoreStreamCheck = false)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering VerifyConnection");
            try
            {
                string command = VerifyCommand + Constants.CARRIAGE_RETURN;
                StringBuilder inputBuffer = new StringBuilder(5000);

                if (!ignoreStreamCheck && IsStreaming)
                {
                    OnIndicatorIsStreaming(EventArgs.Empty);
                    return false;
                }

                SendData(" " + Constants.CARRIAGE_RETURN, 0);
                Delay((int)(250f * GetBaudTimeFactor(baud)));
                JalvaNia.InBufferCount = 0;

                if (LogComm)
                    WriteCommLog(command, true);

                SendData(command, 0);
                Regex verifyResponseRegex = new Regex(VerifyPattern, RegexOptions.Multiline);

                int time = NativeMethods.timeGetTime();
                try
                {
                    do
                    {
                        inputBuffer.Append(JalvaNia.Input);
                        if (verifyResponseRegex.IsMatch(StripEcho(command, inputBuffer.ToString())))
                            return true;
                        Delay(1);
                    }
                    while (NativeMethods.timeGetTime() <= time + (500f * GetBaudTimeFactor(baud)));
                    return false;
                }
                finally
                {
                    if (LogComm)
                        WriteCommLog(inputBuffer.ToString(), false);
                    JalvaNia.InBufferCount = 0;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting VerifyConnection");
            }
        }

        private void OpenPort(string settings)
        {
            JalvaNia.Settings = settings;
            JalvaNia.CommPort = m_commPort;
            JalvaNia.AutoReceive = false;
            JalvaNia.AutoSend = false;
            JalvaNia.RThreshold = 0;
            JalvaNia.CommEcho = false;
            JalvaNia.InputEcho = false;
            JalvaNia.InputLen = 0;
            JalvaNia.InTimeOut = 0;
            JalvaNia.InBufferSize = 64000;
            JalvaNia.InputMode = ObdeRex.CommInputMode.comInputModeText;
            JalvaNia.Handshaking = ObdeRex.Handshaking.comHandshakingNone;
            JalvaNia.PortOpen = true;
        }

        private void ClosePort()
        {
            if (JalvaNia.PortOpen)
                JalvaNia.PortOpen = false;
        }

        private void SetConnected()
        {
            m_connected = true;
            OnConnected(new ConnectedEventArgs { Settings = PortSettings });
        }

        /// <summary>The baud rate, the settings text before the first comma.</summary>
        protected static string Baud(string portSettings)
        {
            int comma = portSettings.IndexOf(',');
            return comma < 0 ? portSettings : portSettings.Substring(0, comma);
        }

        #endregion

        #region Sending

        protected void SendData(string data, int characterDelay)
        {
            SendData(data, characterDelay, null);
        }

        /// <summary>
        /// Writes the text to the port: one character at a time with characterDelay ms between
        /// them when characterDelay is set, otherwise in chunks of the chunk size with the chunk
        /// delay between them. Without an encoding each character goes out as one byte.
        /// </summary>
        protected void SendData(string data, int characterDelay, Encoding encoding)
        {
            int size = characterDelay > 0 ? 1 : (m_chunkSize > 0 ? m_chunkSize : data.Length);
            int pause = characterDelay > 0 ? characterDelay : m_chunkDelay;
            for (int start = 0; start < data.Length; start += size)
            {
                string part = data.Substring(start, Math.Min(size, data.Length - start));
                if (encoding == null)
                    JalvaNia.Output = part;
                else
                    JalvaNia.Output = encoding.GetBytes(part);
                if (start + size < data.Length)
                    Delay(pause);
            }
        }

        /// <summary>
        /// Sends the command (CR-terminated) and reads until the port goes quiet: after each wait
        /// of 100 ms (times the baud factor) the read ends when no bytes are waiting. Returns the
        /// reply, without the echo when removeEcho is set; "" when cancelled through
        /// CancelGetData; null when the link is not open.
        /// </summary>
        public override string GetData(string command, int characterDelay, bool suspendEvents, bool removeEcho)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering GetData");
            try
            {
                if (IsDisposed)
                    throw new ObjectDisposedException(GetType().Name);
                if (!JalvaNia.PortOpen)
                    return null;

                int numberOfTimesReceived = 0;
                StringBuilder inputBuffer = new StringBuilder(10000);
                string baud = Baud(PortSettings);

                JalvaNia.InBufferCount = 0;

                string outputString = PrepareOutgoingCommand(command);
                if (LogComm)
                    WriteCommLog(outputString, true);

                if (!suspendEvents)
                    OnSending(new SendingEventArgs { Command = outputString.Trim() });

                SendData(outputString, characterDelay);
                do
                {
                    inputBuffer.Append(JalvaNia.Input);
                    Delay((int)(100f * GetBaudTimeFactor(baud)));
                    if (!suspendEvents)
                    {
                        if ((numberOfTimesReceived % 5) == 0)
                        {
                            OnReceiving(new ReceivingEventArgs { Bytes = inputBuffer.Length });
                            numberOfTimesReceived = 0;
                        }
                        numberOfTimesReceived++;
                        var cda = new CancelGetDataEventArgs { Cancel = false };
                        OnCancelGetData(cda);
                        if (cda.Cancel)
                        {
                            OnUserCancelledCommand(EventArgs.Empty);
                            return String.Empty;
                        }
                    }
                }
                while (JalvaNia.InBufferCount != 0);

                if (LogComm)
                    WriteCommLog(inputBuffer.ToString(), false);

                return removeEcho ? StripEcho(outputString, inputBuffer.ToString()) : inputBuffer.ToString();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting GetData");
            }
        }

        /// <summary>
        /// Reads until the line has been silent for waitDelayMilliseconds (times the baud factor);
        /// new data restarts the silence timer, so a long steady reply is read in full.
        /// </summary>
        public override string GetData(string command, int characterDelay, int waitDelayMilliseconds, bool suspendEvents, bool removeEcho, Encoding encoding)
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
            if (!JalvaNia.PortOpen)
                return null;

            StringBuilder inputBuffer = new StringBuilder(10000);
            TimeSpan waitDelay = TimeSpan.FromMilliseconds(waitDelayMilliseconds * GetBaudTimeFactor(Baud(PortSettings)));

            JalvaNia.InBufferCount = 0;

            string outputString = PrepareOutgoingCommand(command);
            if (LogComm)
                WriteCommLog(outputString, true);

            if (!suspendEvents)
                OnSending(new SendingEventArgs { Command = outputString.Trim() });

            SendData(outputString, characterDelay, encoding);

            var sw = Stopwatch.StartNew();
            int received = 0;
            do
            {
                string currentContents = JalvaNia.Input.ToString();
                inputBuffer.Append(currentContents);

                if (!suspendEvents)
                {
                    if (inputBuffer.Length != received)
                    {
                        received = inputBuffer.Length;
                        OnReceiving(new ReceivingEventArgs { Bytes = received });
                    }
                    var cda = new CancelGetDataEventArgs { Cancel = false };
                    OnCancelGetData(cda);
                    if (cda.Cancel)
                    {
                        OnUserCancelledCommand(EventArgs.Empty);
                        return String.Empty;
                    }
                }

                if (!string.IsNullOrEmpty(currentContents))
                    sw.Restart();
                Delay(1);
            } while (sw.Elapsed <= waitDelay);

            if (LogComm)
                WriteCommLog(inputBuffer.ToString(), false);

            return removeEcho ? StripEcho(outputString, inputBuffer.ToString()) : inputBuffer.ToString();
        }

        /// <summary>
        /// Sends the command and waits responseTimeout ms for the indicator's answer, sending it
        /// again up to maxRetryCount times (Retry is raised after each try that timed out,
        /// WaitingForResponse at half time). True for "OK"; false for a refusal ('?'), at once
        /// without retrying, for a cancel, a closed port, or when every try timed out. The echo is
        /// removed before the answer is read.
        /// </summary>
        public override bool SendCommand(string command, int characterDelay, int responseTimeout, int maxRetryCount, Encoding encoding)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering SendCommand");
            try
            {
                if (IsDisposed)
                    throw new ObjectDisposedException(GetType().Name);
                if (!JalvaNia.PortOpen)
                    return false;

                int retries = 0;
                StringBuilder inputBuffer = new StringBuilder(10000);
                JalvaNia.InBufferCount = 0;

                string outputString = PrepareOutgoingCommand(command);
                try
                {
                    OnSending(new SendingEventArgs { Command = outputString.Trim() });
                    do
                    {
                        if (LogComm)
                            WriteCommLog(outputString, true);

                        SendData(outputString, characterDelay, encoding);
                        int maxTime = NativeMethods.timeGetTime();
                        bool waitingRaised = false;
                        do
                        {
                            var cda = new CancelSendCommandEventArgs { Cancel = false };
                            OnCancelSendCommand(cda);
                            if (cda.Cancel)
                                return false;

                            if (!waitingRaised && NativeMethods.timeGetTime() >= maxTime + (responseTimeout / 2))
                            {
                                waitingRaised = true;
                                OnWaitingForResponse(EventArgs.Empty);
                            }

                            inputBuffer.Append(JalvaNia.Input);
                            bool? answer = ReadAcknowledgement(StripEcho(outputString, inputBuffer.ToString()));
                            if (answer.HasValue)
                            {
                                if (LogComm)
                                    WriteCommLog(inputBuffer.ToString(), false);
                                if (answer.Value)
                                    OnReceivedResponse(EventArgs.Empty);
                                return answer.Value;
                            }
                            Delay(1);
                        } while (NativeMethods.timeGetTime() <= maxTime + responseTimeout);

                        if (LogComm)
                            WriteCommLog(inputBuffer.ToString(), false);
                        inputBuffer.Length = 0;

                        retries++;
                        OnRetry(new RetryEventArgs { Command = outputString.Trim(), RetryCount = retries });
                    }
                    while (retries <= maxRetryCount);
                    return false;
                }
                finally
                {
                    JalvaNia.InBufferCount = 0;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting SendCommand");
            }
        }

        /// <summary>
        /// Sends the command exactly as given (no CR is added) and reads until no bytes are
        /// waiting after a wait of waitDelay ms (times the baud factor).
        /// </summary>
        public override string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho, int waitDelay, Encoding encoding)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering SendRawCommand");
            try
            {
                if (IsDisposed)
                    throw new ObjectDisposedException(GetType().Name);
                if (!JalvaNia.PortOpen)
                    return null;

                int numberOfTimesReceived = 0;
                StringBuilder inputBuffer = new StringBuilder(10000);
                string baud = Baud(PortSettings);

                JalvaNia.InBufferCount = 0;
                if (LogComm)
                    WriteCommLog(command, true);

                if (!suspendEvents)
                    OnSendingRawCommand(new SendingRawEventArgs { Command = command });

                SendData(command, characterDelay, encoding);
                do
                {
                    inputBuffer.Append(JalvaNia.Input);
                    Delay((int)(waitDelay * GetBaudTimeFactor(baud)));
                    if (!suspendEvents)
                    {
                        if ((numberOfTimesReceived % 5) == 0)
                        {
                            OnReceiving(new ReceivingEventArgs { Bytes = inputBuffer.Length });
                            numberOfTimesReceived = 0;
                        }
                        numberOfTimesReceived++;
                        var cda = new CancelRawSendCommandEventArgs { Cancel = false };
                        OnCancelSendRawCommand(cda);
                        if (cda.Cancel)
                        {
                            OnUserCancelledCommand(EventArgs.Empty);
                            return String.Empty;
                        }
                    }
                }
                while (JalvaNia.InBufferCount != 0);

                if (LogComm)
                    WriteCommLog(inputBuffer.ToString(), false);

                return removeEcho ? StripEcho(command, inputBuffer.ToString()) : inputBuffer.ToString();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting SendRawCommand");
            }
        }

        #endregion
    }
}
