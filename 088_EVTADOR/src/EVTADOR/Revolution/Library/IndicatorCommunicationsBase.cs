namespace EVTADOR.Revolution.Library
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;
    using log4net;
    using EVTADOR.Revolution.Interfaces;

    /// <summary>
    /// What the RS-232/485 link (IndicatorCommunications) and the network link
    /// (IndicatorCommunicationsTCP) share: the IIndicatorComm events and their raisers, the
    /// shorter IIndicatorComm overloads with their defaults, the comm log, command preparation,
    /// echo removal and the reading of an indicator's acknowledgement.
    /// </summary>
    public abstract class IndicatorCommunicationsBase : IIndicatorComm, IDisposable
    {
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Defaults of the short overloads: no delay between characters, 2 s for each answer to a
        /// command and two retries after the first try, 100 ms of silence ending a raw reply.
        /// </summary>
        protected const int DEFAULT_CHARACTER_DELAY = 0;
        protected const int DEFAULT_RESPONSE_TIMEOUT = 2000;
        protected const int DEFAULT_MAX_RETRY_COUNT = 2;
        protected const int DEFAULT_WAIT_DELAY = 100;

        private readonly StreamWriter m_commLogStream;
        private bool m_streamingSeen;

        protected IndicatorCommunicationsBase(StreamWriter commLogStream)
        {
            m_commLogStream = commLogStream;
        }

        #region Events

        public event AutoDetectingEventHandler AutoDetecting;
        public event CancelGetDataEventHandler CancelGetData;
        public event CancelSendCommandEventHandler CancelSendCommand;
        public event CancelSendRawCommandEventHandler CancelSendRawCommand;
        public event ConnectedEventHandler Connected;
        public event DisconnectedEventHandler Disconnected;
        public event IndicatorIsStreamingEventHandler IndicatorIsStreaming;
        public event ReceivedResponseEventHandler ReceivedResponse;
        public event ReceivingEventHandler Receiving;
        public event RetryEventHandler Retry;
        public event SendingEventHandler Sending;
        public event SendingRawEventHandler SendingRawCommand;
        public event UserCancelledCommandEventHandler UserCancelledCommand;
        public event WaitingForResponseEventHandler WaitingForResponse;

        protected virtual void OnAutoDetecting(AutoDetectingEventArgs e) { AutoDetecting?.Invoke(this, e); }
        protected virtual void OnCancelGetData(CancelGetDataEventArgs e) { CancelGetData?.Invoke(this, e); }
        protected virtual void OnCancelSendCommand(CancelSendCommandEventArgs e) { CancelSendCommand?.Invoke(this, e); }
        protected virtual void OnCancelSendRawCommand(CancelRawSendCommandEventArgs e) { CancelSendRawCommand?.Invoke(this, e); }
        protected virtual void OnConnected(ConnectedEventArgs e) { Connected?.Invoke(this, e); }
        protected virtual void OnDisconnected(EventArgs e) { Disconnected?.Invoke(this, e); }
        protected virtual void OnReceivedResponse(EventArgs e) { ReceivedResponse?.Invoke(this, e); }
        protected virtual void OnReceiving(ReceivingEventArgs e) { Receiving?.Invoke(this, e); }
        protected virtual void OnRetry(RetryEventArgs e) { Retry?.Invoke(this, e); }
        protected virtual void OnSending(SendingEventArgs e) { Sending?.Invoke(this, e); }
        protected virtual void OnSendingRawCommand(SendingRawEventArgs e) { SendingRawCommand?.Invoke(this, e); }
        protected virtual void OnUserCancelledCommand(EventArgs e) { UserCancelledCommand?.Invoke(this, e); }
        protected virtual void OnWaitingForResponse(EventArgs e) { WaitingForResponse?.Invoke(this, e); }

        /// <summary>
        /// Also notes that streaming was seen, so Connect stops trying other settings.
        /// </summary>
        protected virtual void OnIndicatorIsStreaming(EventArgs e)
        {
            m_streamingSeen = true;
            IndicatorIsStreaming?.Invoke(this, e);
        }

        /// <summary>True when IndicatorIsStreaming was raised since the last ResetStreamingSeen.</summary>
        protected bool StreamingSeen { get { return m_streamingSeen; } }
        protected void ResetStreamingSeen() { m_streamingSeen = false; }

        #endregion

        #region Properties

        /// <summary>
        /// The class name; modules test it against "IndicatorCommunicationsTCP".
        /// </summary>
        public virtual string CommType { get { return GetType().Name; } }

        public virtual bool IsBluetoothPort { get { return false; } }

        public abstract bool IsConnected { get; }

        public abstract bool IsStreaming { get; }

        /// <summary>The command sent, and the pattern its reply must match, when a connection is verified.</summary>
        public string VerifyCommand { get; protected set; } = string.Empty;
        public string VerifyPattern { get; protected set; } = string.Empty;

        protected bool IsDisposed { get; private set; }

        /// <summary>True when a comm log stream was given.</summary>
        protected bool LogComm { get { return m_commLogStream != null; } }

        #endregion

        #region IIndicatorComm

        public abstract void Disconnect();

        public abstract object GetCommunicationsObject();

        public string GetData(string command, bool suspendEvents)
        {
            return GetData(command, DEFAULT_CHARACTER_DELAY, suspendEvents, true);
        }

        public string GetData(string command, int characterDelay, bool suspendEvents)
        {
            return GetData(command, characterDelay, suspendEvents, true);
        }

        public string GetData(string command, bool suspendEvents, bool removeEcho)
        {
            return GetData(command, DEFAULT_CHARACTER_DELAY, suspendEvents, removeEcho);
        }

        public abstract string GetData(string command, int characterDelay, bool suspendEvents, bool removeEcho);

        public virtual string GetData(string command, int characterDelay, bool suspendEvents, bool removeEcho, Encoding encoding)
        {
            return GetData(command, characterDelay, suspendEvents, removeEcho);
        }

        public abstract string GetData(string command, int characterDelay, int waitDelayMilliseconds, bool suspendEvents, bool removeEcho, Encoding encoding);

        public bool SendCommand(string command)
        {
            return SendCommand(command, DEFAULT_CHARACTER_DELAY);
        }

        public bool SendCommand(string command, int characterDelay)
        {
            return SendCommand(command, characterDelay, DEFAULT_RESPONSE_TIMEOUT, DEFAULT_MAX_RETRY_COUNT);
        }

        public bool SendCommand(string command, int characterDelay, int responseTimeout, int maxRetryCount)
        {
            return SendCommand(command, characterDelay, responseTimeout, maxRetryCount, null);
        }

        public abstract bool SendCommand(string command, int characterDelay, int responseTimeout, int maxRetryCount, Encoding encoding);

        public string SendRawCommand(string command, bool suspendEvents, bool removeEcho)
        {
            return SendRawCommand(command, DEFAULT_CHARACTER_DELAY, suspendEvents, removeEcho, DEFAULT_WAIT_DELAY, null);
        }

        public string SendRawCommand(string command, bool suspendEvents, bool removeEcho, int waitDelay)
        {
            return SendRawCommand(command, DEFAULT_CHARACTER_DELAY, suspendEvents, removeEcho, waitDelay, null);
        }

        public string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho)
        {
            return SendRawCommand(command, characterDelay, suspendEvents, removeEcho, DEFAULT_WAIT_DELAY, null);
        }

        public string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho, int waitDelay)
        {
            return SendRawCommand(command, characterDelay, suspendEvents, removeEcho, waitDelay, null);
        }

        public abstract string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho, int waitDelay, Encoding encoding);

        #endregion

        #region Helpers

        /// <summary>
        /// A trailing CR LF becomes CR, and a CR is appended when missing: "GRADS" and "GRADS\r\n"
        /// both go out as "GRADS\r".
        /// </summary>
        protected string PrepareOutgoingCommand(string command)
        {
            if (command.EndsWith("\r\n"))
                command = command.Substring(0, command.Length - 1);
            if (!command.EndsWith(Constants.CARRIAGE_RETURN))
                command += Constants.CARRIAGE_RETURN;
            return command;
        }

        /// <summary>
        /// Removes the indicator's echo of the command sent: a leading copy of the command, and
        /// the line feed that may follow it. Data that does not start with the command is returned
        /// unchanged.
        /// </summary>
        protected string StripEcho(string command, string data)
        {
            if (command.Length == 0 || !data.StartsWith(command, StringComparison.Ordinal))
                return data;
            data = data.Substring(command.Length);
            return data.StartsWith("\n") ? data.Substring(1) : data;
        }

        /// <summary>
        /// The indicator's answer to a command: true for "OK" anywhere in the reply (ignoring
        /// case), false for a refusal (any reply holding '?', such as "??" or "? Bad Parameter"),
        /// null while neither has arrived. "OK" is tested first, so a reply holding both is taken.
        /// </summary>
        protected static bool? ReadAcknowledgement(string reply)
        {
            if (reply.IndexOf("OK", StringComparison.InvariantCultureIgnoreCase) != -1)
                return true;
            if (reply.IndexOf("?", StringComparison.Ordinal) != -1)
                return false;
            return null;
        }

        /// <summary>
        /// Writes the data to the comm log, if one was given: "OUT"/" IN", the time and the text
        /// with control characters spelled out (&lt;CR&gt;, &lt;LF&gt;, &lt;STX&gt;, &lt;ETX&gt;).
        /// </summary>
        protected void WriteCommLog(string data, bool isOutput)
        {
            if (m_commLogStream == null)
                return;
            try
            {
                string text = data.Replace("\r", "<CR>").Replace("\n", "<LF>").Replace("\t", "<TAB>")
                    .Replace(((char)2).ToString(), "<STX>").Replace(((char)3).ToString(), "<ETX>");
                lock (m_commLogStream)
                {
                    m_commLogStream.WriteLine("{0} [{1}] :{2}", isOutput ? "OUT" : " IN", DateTime.Now.ToLongTimeString(), text);
                    m_commLogStream.Flush();
                }
            }
            catch (ObjectDisposedException ex)
            {
                // The log was closed by its owner while this link was still in use.
                m_logger.Error(ex);
            }
        }

        /// <summary>Waits the given number of milliseconds.</summary>
        protected int Delay(int milliseconds)
        {
            int start = NativeMethods.timeGetTime();
            if (milliseconds > 0)
                Thread.Sleep(milliseconds);
            return NativeMethods.timeGetTime() - start;
        }

        /// <summary>
        /// How much longer than at 9600 baud a transfer takes: 9600 / baud, at least 1. A baud
        /// text that is not a number gives 1.
        /// </summary>
        protected float GetBaudTimeFactor(string baud)
        {
            float rate;
            if (!float.TryParse(baud, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rate) || rate <= 0)
                return 1f;
            return Math.Max(1f, 9600f / rate);
        }

        /// <summary>
        /// Millisecond clock for the polling loops. winmm's timeGetTime on Windows; the system
        /// tick count serves the same purpose everywhere.
        /// </summary>
        protected static class NativeMethods
        {
            public static int timeGetTime()
            {
                return Environment.TickCount;
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;
            if (disposing)
            {
                try
                {
                    Disconnect();
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                }
            }
            IsDisposed = true;
        }

        #endregion
    }
}
