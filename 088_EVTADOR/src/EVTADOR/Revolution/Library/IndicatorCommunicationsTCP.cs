namespace EVTADOR.Revolution.Library
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Diagnostics;
    using log4net;
    using EVTADOR.Revolution.Interfaces;

    /// <summary>
    /// The network link to one indicator (an Ethernet indicator or a serial-to-network adapter),
    /// with the same command rules as the RS-232 link: commands end in CR, "OK" takes, '?'
    /// refuses, an echo may come first, and Connect verifies the indicator with the verify
    /// command. The host and port are the application settings LastTCPAddress and LastTCPPort,
    /// read when connecting.
    /// </summary>
    public class IndicatorCommunicationsTCP : IndicatorCommunicationsBase
    {
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Silence that ends a reply read "until the line goes quiet"; a network adds latency a
        /// serial line does not have.
        /// </summary>
        private const int QUIET_DELAY = 400;
        /// <summary>
        /// Bytes are read as single characters, as the serial control does: in the Windows code
        /// page (1252), in which the modules also turn their binary packets into strings.
        /// </summary>
        private static readonly Encoding LINE_ENCODING = Encoding.GetEncoding(1252);

        private RevTcpClient m_client;
        private bool m_connected;

        public IndicatorCommunicationsTCP(StreamWriter commLogStream) : base(commLogStream) { }

        #region Properties

        /// <summary>The host and port of the last connection (from the settings when connecting).</summary>
        public string RemoteAddress { get; private set; } = string.Empty;
        public int RemotePort { get; private set; }

        public override bool IsConnected
        {
            get { return m_connected && m_client != null && m_client.IsConnected; }
        }

        /// <summary>
        /// True when the indicator sends data unasked: after 50 ms, anything that arrives within a
        /// second means streaming. What arrived is dropped.
        /// </summary>
        public override bool IsStreaming
        {
            get
            {
                if (m_client == null || !m_client.IsConnected)
                    return false;
                ClearInput();
                Delay(50);
                int start = NativeMethods.timeGetTime();
                do
                {
                    if (ReadInput().Length > 0)
                    {
                        ClearInput();
                        return true;
                    }
                    Delay(10);
                } while (NativeMethods.timeGetTime() - start < 1000);
                return false;
            }
        }

        #endregion

        #region Connection

        /// <summary>
        /// Opens a connection to AppSettings.LastTCPAddress : LastTCPPort (a
        /// CommunicationsNetworkException when it cannot be made). With directConnect the link is
        /// taken as it is; otherwise the indicator must answer the verify command with a reply
        /// matching the verify pattern, or the connection is closed again. bypassAutoDetect has
        /// nothing to detect on a network link.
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
                using (AppSettings settings = AppSettings.Create())
                {
                    RemoteAddress = settings.LastTCPAddress;
                    int port;
                    if (!int.TryParse(settings.LastTCPPort, out port))
                        throw new CommunicationsNetworkException("The TCP port \"" + settings.LastTCPPort + "\" is not a number.", null);
                    RemotePort = port;
                }

                CloseClient();
                OpenClient();

                if (directConnect || VerifyConnection(ignoreStreamCheck))
                {
                    SetConnected();
                    return;
                }
                CloseClient();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting Connect");
            }
        }

        /// <summary>
        /// Connects again to the host and port last used, without verifying, after monitor mode
        /// has used the indicator through its own connection.
        /// </summary>
        public void ReConnect()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
            if (m_client == null || !m_client.IsConnected)
            {
                CloseClient();
                OpenClient();
            }
            SetConnected();
        }

        public override void Disconnect()
        {
            bool wasConnected = m_connected;
            m_connected = false;
            CloseClient();
            if (wasConnected)
                OnDisconnected(EventArgs.Empty);
        }

        public override object GetCommunicationsObject()
        {
            return m_client;
        }

        /// <summary>
        /// As on a serial line: a blank line flushes the indicator's input, 250 ms later what came
        /// back is dropped, then the verify command is sent and the reply must match VerifyPattern
        /// within 500 ms. A streaming indicator fails at once (IndicatorIsStreaming) unless
        /// ignoreStreamCheck is set.
        /// </summary>
        protected virtual bool VerifyConnection(bool ignoreStreamCheck)
        {
            string command = VerifyCommand + Constants.CARRIAGE_RETURN;
            StringBuilder inputBuffer = new StringBuilder();

            if (!ignoreStreamCheck && IsStreaming)
            {
                OnIndicatorIsStreaming(EventArgs.Empty);
                return false;
            }

            SendData(" " + Constants.CARRIAGE_RETURN, null);
            Delay(250);
            ClearInput();

            if (LogComm)
                WriteCommLog(command, true);
            SendData(command, null);
            Regex verifyResponseRegex = new Regex(VerifyPattern, RegexOptions.Multiline);
            int time = NativeMethods.timeGetTime();
            try
            {
                do
                {
                    inputBuffer.Append(ReadInput());
                    if (verifyResponseRegex.IsMatch(StripEcho(command, inputBuffer.ToString())))
                        return true;
                    Delay(1);
                }
                while (NativeMethods.timeGetTime() <= time + 500);
                return false;
            }
            finally
            {
                if (LogComm)
                    WriteCommLog(inputBuffer.ToString(), false);
                ClearInput();
            }
        }

        private void OpenClient()
        {
            var client = new RevTcpClient();
            try
            {
                client.Connect(RemoteAddress, RemotePort);
            }
            catch (Exception ex)
            {
                client.Close();
                throw new CommunicationsNetworkException(string.Format("Unable to connect to {0}:{1}.", RemoteAddress, RemotePort), ex);
            }
            client.NoDelay = true;
            m_client = client;
        }

        private void CloseClient()
        {
            if (m_client != null)
            {
                m_client.Close();
                m_client = null;
            }
        }

        private void SetConnected()
        {
            m_connected = true;
            OnConnected(new ConnectedEventArgs { Settings = RemoteAddress + ":" + RemotePort });
        }

        #endregion

        #region Socket input and output

        /// <summary>
        /// Takes what has arrived so far, without waiting. A connection the indicator closed, or
        /// a socket error, is a CommunicationsNetworkException.
        /// </summary>
        private string ReadInput()
        {
            if (m_client == null)
                throw new CommunicationsNetworkException("The connection to the indicator is closed.", null);
            try
            {
                Socket socket = m_client.Socket;
                int available = socket.Available;
                if (available == 0)
                {
                    if (socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0)
                    {
                        m_connected = false;
                        throw new CommunicationsNetworkException("The remote host closed the connection.", null);
                    }
                    return string.Empty;
                }
                var buffer = new byte[available];
                int read = socket.Receive(buffer, 0, available, SocketFlags.None);
                return LINE_ENCODING.GetString(buffer, 0, read);
            }
            catch (SocketException ex)
            {
                m_connected = false;
                throw new CommunicationsNetworkException("A network error occurred while reading from the indicator.", ex);
            }
            catch (ObjectDisposedException ex)
            {
                m_connected = false;
                throw new CommunicationsNetworkException("The connection to the indicator is closed.", ex);
            }
        }

        /// <summary>Drops whatever has arrived and not been read.</summary>
        private void ClearInput()
        {
            if (m_client != null && m_client.IsConnected)
                ReadInput();
        }

        /// <summary>
        /// Writes the text; with characterDelay, one character at a time with that many ms between
        /// them. Without an encoding each character goes out as one byte.
        /// </summary>
        protected void SendData(string data, int characterDelay, Encoding encoding)
        {
            if (characterDelay <= 0)
            {
                SendData(data, encoding);
                return;
            }
            for (int i = 0; i < data.Length; i++)
            {
                SendData(data.Substring(i, 1), encoding);
                if (i + 1 < data.Length)
                    Delay(characterDelay);
            }
        }

        private void SendData(string data, Encoding encoding)
        {
            if (m_client == null)
                throw new CommunicationsNetworkException("The connection to the indicator is closed.", null);
            try
            {
                byte[] bytes = (encoding ?? LINE_ENCODING).GetBytes(data);
                m_client.Socket.Send(bytes);
            }
            catch (SocketException ex)
            {
                m_connected = false;
                throw new CommunicationsNetworkException("A network error occurred while sending to the indicator.", ex);
            }
            catch (ObjectDisposedException ex)
            {
                m_connected = false;
                throw new CommunicationsNetworkException("The connection to the indicator is closed.", ex);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Sends the command (CR-terminated) and reads until the line has been quiet for 400 ms.
        /// Returns the reply, without the echo when removeEcho is set; "" when cancelled; null
        /// when not connected.
        /// </summary>
        public override string GetData(string command, int characterDelay, bool suspendEvents, bool removeEcho)
        {
            return GetData(command, characterDelay, QUIET_DELAY, suspendEvents, removeEcho, null);
        }

        /// <summary>
        /// Sends the command (CR-terminated) and reads until the line has been quiet for
        /// waitDelayMilliseconds; new data restarts the silence timer.
        /// </summary>
        public override string GetData(string command, int characterDelay, int waitDelayMilliseconds, bool suspendEvents, bool removeEcho, Encoding encoding)
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
            if (!IsConnected)
                return null;

            string outputString = PrepareOutgoingCommand(command);
            ClearInput();
            if (LogComm)
                WriteCommLog(outputString, true);
            if (!suspendEvents)
                OnSending(new SendingEventArgs { Command = outputString.Trim() });
            SendData(outputString, characterDelay, encoding);

            string reply = ReadUntilQuiet(waitDelayMilliseconds, suspendEvents, () =>
            {
                var cda = new CancelGetDataEventArgs { Cancel = false };
                OnCancelGetData(cda);
                return cda.Cancel;
            });
            if (reply == null)
            {
                OnUserCancelledCommand(EventArgs.Empty);
                return string.Empty;
            }
            return removeEcho ? StripEcho(outputString, reply) : reply;
        }

        /// <summary>
        /// Sends the command and waits responseTimeout ms for the answer, sending it again up to
        /// maxRetryCount times (Retry after each timed-out try, WaitingForResponse at half time).
        /// True for "OK"; false for a refusal ('?') at once, a cancel, no connection, or when every
        /// try timed out. The echo is removed before the answer is read.
        /// </summary>
        public override bool SendCommand(string command, int characterDelay, int responseTimeout, int maxRetryCount, Encoding encoding)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering SendCommand");
            try
            {
                if (IsDisposed)
                    throw new ObjectDisposedException(GetType().Name);
                if (!IsConnected)
                    return false;

                string outputString = PrepareOutgoingCommand(command);
                StringBuilder inputBuffer = new StringBuilder();
                int retries = 0;
                ClearInput();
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

                        inputBuffer.Append(ReadInput());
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
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting SendCommand");
            }
        }

        /// <summary>
        /// Sends the command exactly as given (no CR is added) and reads until the line has been
        /// quiet for waitDelay ms.
        /// </summary>
        public override string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho, int waitDelay, Encoding encoding)
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
            if (!IsConnected)
                return null;

            ClearInput();
            if (LogComm)
                WriteCommLog(command, true);
            if (!suspendEvents)
                OnSendingRawCommand(new SendingRawEventArgs { Command = command });
            SendData(command, characterDelay, encoding);

            string reply = ReadUntilQuiet(waitDelay, suspendEvents, () =>
            {
                var cda = new CancelRawSendCommandEventArgs { Cancel = false };
                OnCancelSendRawCommand(cda);
                return cda.Cancel;
            });
            if (reply == null)
            {
                OnUserCancelledCommand(EventArgs.Empty);
                return string.Empty;
            }
            return removeEcho ? StripEcho(command, reply) : reply;
        }

        /// <summary>
        /// Reads until nothing has arrived for quietMilliseconds; null when cancelled.
        /// </summary>
        private string ReadUntilQuiet(int quietMilliseconds, bool suspendEvents, Func<bool> cancelled)
        {
            var inputBuffer = new StringBuilder();
            var sw = Stopwatch.StartNew();
            do
            {
                string current = ReadInput();
                if (current.Length > 0)
                {
                    inputBuffer.Append(current);
                    sw.Restart();
                    if (!suspendEvents)
                        OnReceiving(new ReceivingEventArgs { Bytes = inputBuffer.Length });
                }
                if (!suspendEvents && cancelled())
                    return null;
                Delay(5);
            } while (sw.ElapsedMilliseconds <= quietMilliseconds);

            if (LogComm)
                WriteCommLog(inputBuffer.ToString(), false);
            return inputBuffer.ToString();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                CloseClient();
        }
    }
}
