/*
 * Frames outgoing indicator commands and unframes replies so that only the device at one chosen
 * single-character address is addressed and heard. The Connect overload stores that address and
 * then hands over to the base class. Every send path passes its command through WrapString and
 * filters the accumulated input through DeWrapString. Each exchange follows the same pattern:
 * reset JalvaNia.InBufferCount, send, then poll JalvaNia.Input into a local buffer until a stop
 * condition is met, raising progress and cancel events along the way. All waits are scaled by
 * GetBaudTimeFactor, using the baud taken from PortSettings.
 */
namespace EVTADOR.Revolution.Library
{
    using System;
    using System.Text;
    using System.IO;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using log4net;
    using EVTADOR.Revolution.Interfaces;
    using System.Diagnostics;

    public class IndicatorCommunications485 : IndicatorCommunications
    {
        /// <summary>
        /// Device address written after the STX byte of every outgoing frame and required after the
        /// STX byte of any accepted reply. Only the Connect overload that takes targetAddress sets
        /// it; until then it holds the char default '\0'.
        /// </summary>
        char m_targetAddress;

        /// <summary>
        /// Both constructors only pass their arguments to the base class and leave m_targetAddress
        /// unset, so the Connect overload with an address must run before any framed exchange.
        /// </summary>
        public IndicatorCommunications485(string commPort, string portSettings, bool autoDetect, int chunkSize, int chunkDelay) : base(commPort, portSettings, autoDetect, chunkSize, chunkDelay) {}

        public IndicatorCommunications485(string commPort, string portSettings, bool autoDetect, int chunkSize, int chunkDelay, StreamWriter commLogStream) : base(commPort, portSettings, autoDetect, chunkSize, chunkDelay, commLogStream) {}

        /// <summary>
        /// Scans the whole accumulated input for the first frame addressed to this device and
        /// returns its payload, or an empty string when none is found. Callers pass the full buffer
        /// on every poll, so a reply that is still partial simply yields an empty string until its
        /// terminator arrives.
        /// </summary>
        protected virtual string DeWrapString(string incomingData)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering DeWrapString");

            try
            {
                string returnString = string.Empty;
                // Inputs shorter than five characters cannot hold a complete frame here, so they
                // return empty without scanning.
                if (incomingData.Length >= 5)
                {
                    // Each STX (char 2) is a candidate frame start; the loop moves on to the next
                    // STX whenever a candidate has no ETX+CR after it or carries another device's
                    // address.
                    int startPos = incomingData.IndexOf((char)2);
                    while (startPos > -1)
                    {
                        if (incomingData.IndexOf((char)3 + "\r", startPos, StringComparison.Ordinal) > -1)
                        {
                            if (Char.Parse(incomingData.Substring(startPos + 1, 1)) == m_targetAddress)
                            {
                                //THIS IS THE MESSAGE
                                returnString = incomingData.Substring(startPos + 2, incomingData.Length - startPos - 4);
                                break;
                            }
                        }
                        startPos = incomingData.IndexOf((char)2, startPos + 1);
                    }
                }

                return returnString;
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting DeWrapString");
            }
        }

        /// <summary>
        /// Checks that the indicator answers the verify command within a baud-scaled window. It
        /// returns false immediately when the base reports streaming, unless ignoreStreamCheck is
        /// set.
        /// </summary>
        protected override bool VerifyConnection(string baud, string settings, bool ignoreStreamCheck = false)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering VerifyConnection");

            try
            {
                string command = VerifyCommand + Constants.CARRIAGE_RETURN;
                StringBuilder inputBuffer = new StringBuilder(5000);

                // A streaming indicator would flood the input and make the pattern check
                // meaningless, so listeners are told and verification fails.
                if (!ignoreStreamCheck && IsStreaming)
                {
                    OnIndicatorIsStreaming(EventArgs.Empty);
                    return false;
                }

                //    Sending empty characters to flush through a semaphore issue on the PC side
                SendData(" " + Constants.CARRIAGE_RETURN, 0);
                //    *********************************************************************************
                Delay((int)(250f * GetBaudTimeFactor(baud)));
                // Discards whatever the flush line provoked, so that only the reply to the verify
                // command is matched.
                JalvaNia.InBufferCount = 0;

                if (LogComm)
                {
                    WriteCommLog(command, true);
                }

                SendData(WrapString(command), 0);
                // Multiline lets ^ and $ in VerifyPattern match at line breaks inside the unframed
                // payload.
                Regex verifyResponseRegex = new Regex(VerifyPattern, RegexOptions.Multiline);

                // The poll runs for up to 500 ms times the baud factor. For example, a factor of 2
                // gives about a 1000 ms window measured with timeGetTime.
                double time = NativeMethods.timeGetTime();
                try
                {
                    do
                    {
                        inputBuffer.Append(JalvaNia.Input);
                        // The whole buffer is unframed on each pass, so the match succeeds as soon
                        // as a complete frame for this address whose payload matches VerifyPattern
                        // has arrived.
                        if (verifyResponseRegex.IsMatch(DeWrapString(inputBuffer.ToString())))
                        {
                            return true;
                        }
                        Delay(1);
                    }
                    while (NativeMethods.timeGetTime() <= time + (500f * GetBaudTimeFactor(baud)));
                    return false;
                }
                finally
                {
                    if (LogComm)
                    {
                        WriteCommLog(inputBuffer.ToString(), true);
                    }
                    // Runs on both success and timeout, so leftover reply bytes are not seen by
                    // the next exchange.
                    JalvaNia.InBufferCount = 0;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting VerifyConnection");
            }
        }

        protected virtual string WrapString(string outgoingData)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering WrapString");

            try
            {
                StringBuilder outputString = new StringBuilder();
                outputString.Append((char)2);
                outputString.Append(m_targetAddress.ToString());
                outputString.Append(outgoingData);
                if (!outgoingData.EndsWith(Constants.CARRIAGE_RETURN))
                    outputString.Append(Constants.CARRIAGE_RETURN);
                return outputString.ToString();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting WrapString");
            }
        }

        /// <summary>
        /// Stores the target address before the base Connect runs, because the base connection
        /// check can call VerifyConnection, which frames and filters by that address.
        /// </summary>
        public void Connect(String verifyCommand, String verifyPattern, Boolean bypassAutoDetect, Boolean directConnect, char targetAddress, bool ignoreStreamCheck = false)
        {
            if (@m_logger.IsInfoEnabled)
                @m_logger.Info("Entering Connect");

            try
            {
                m_targetAddress = targetAddress;
                base.Connect(verifyCommand, verifyPattern, bypassAutoDetect, directConnect, ignoreStreamCheck);
            }
            finally
            {
                if (@m_logger.IsInfoEnabled)
                    @m_logger.Info("Exiting Connect");
            }
        }

        /// <summary>
        /// Sends a prepared, framed command and collects input until a pass ends with
        /// JalvaNia.InBufferCount at 0. It returns the unframed payload, or an empty string if the
        /// user cancels or no frame for this address arrived.
        /// </summary>
        public override string GetData(string command, int characterDelay, bool suspendEvents, bool removeEcho)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering GetData");

            try
            {
                if (IsDisposed)
                    throw new ObjectDisposedException(GetType().Name);

                int numberOfTimesReceived = 0;
                StringBuilder inputBuffer = new StringBuilder(10000);
                // The baud is the text before the first comma of PortSettings; for example
                // "9600,N,8,1" gives "9600". Settings with no comma make Substring(0, -1) throw
                // ArgumentOutOfRangeException.
                string baud = PortSettings.Substring(0, PortSettings.IndexOf(",", StringComparison.InvariantCulture));

                JalvaNia.InBufferCount = 0;

                string outputString = WrapString(PrepareOutgoingCommand(command));
                if (LogComm)
                {
                    WriteCommLog("GetData() outputCommand - " + outputString, true);
                }

                OnSending(new SendingEventArgs { Command = outputString });

                SendData(outputString, characterDelay);
                do
                {
                    inputBuffer.Append(JalvaNia.Input);
                    // Each pass waits 100 ms times the baud factor, so slower links get more time
                    // to refill the input between checks.
                    Delay((int)(100f * GetBaudTimeFactor(baud)));
                    if (!suspendEvents)
                    {
                        // The counter is set back to 0 whenever it is 0, so with this test
                        // OnReceiving is raised on every pass.
                        if ((numberOfTimesReceived % 5) == 0)
                        {
                            OnReceiving(new ReceivingEventArgs { Bytes = inputBuffer.Length });
                            numberOfTimesReceived = 0;
                        }
                        else
                        {
                            numberOfTimesReceived++;
                        }
                        // Cancellation is polled once per pass; a cancel returns an empty string
                        // after raising OnUserCancelledCommand.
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
                {
                    WriteCommLog("GetData() inputBuffer - " + inputBuffer, false);
                }
                // StripEcho runs on the raw buffer before unframing, so the echoed outgoing frame
                // is removed first and cannot be mistaken for the reply.
                return removeEcho ? DeWrapString(StripEcho(outputString, inputBuffer.ToString())) : DeWrapString(inputBuffer.ToString());
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting GetData");
            }
        }

        /// <summary>
        /// The encoding argument is not passed on; this overload behaves exactly like the
        /// four-argument GetData.
        /// </summary>
        public override string GetData(string command, int characterDelay, bool suspendEvents, bool removeEcho, Encoding encoding)
        {
            return GetData(command, characterDelay, suspendEvents, removeEcho);
        }

        /// <summary>
        /// Unlike the other GetData, this overload stops only after a quiet period: the loop ends
        /// once no new input has arrived for waitDelayMilliseconds times the baud factor.
        /// </summary>
        public override string GetData(string command, int characterDelay, int waitDelayMilliseconds, bool suspendEvents, bool removeEcho, Encoding encoding)
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);

            int numberOfTimesReceived = 0;
            StringBuilder inputBuffer = new StringBuilder(10000);
            string baud = PortSettings.Substring(0, PortSettings.IndexOf(",", StringComparison.InvariantCultureIgnoreCase));
            TimeSpan waitDelay = TimeSpan.FromMilliseconds(waitDelayMilliseconds * GetBaudTimeFactor(baud));

            JalvaNia.InBufferCount = 0;

            string outputString = WrapString(PrepareOutgoingCommand(command));
            if (LogComm)
            {
                WriteCommLog(outputString, true);
            }

            if (!suspendEvents)
            {
                // This overload raises the raw-command sending event with the unframed command,
                // while the other GetData raises OnSending with the framed string.
                OnSendingRawCommand(new SendingRawEventArgs { Command = command });
            }

            SendData(outputString, characterDelay, encoding);

            var sw = new Stopwatch();
            sw.Start();

            do
            {
                var currentContents = JalvaNia.Input.ToString();
                inputBuffer.Append(currentContents);

                if (!suspendEvents)
                {
                    // Starting from 0, the first pass only increments the counter and the second
                    // raises OnReceiving and resets it, so progress is reported on every other
                    // pass.
                    if ((numberOfTimesReceived % 5) != 0)
                    {
                        OnReceiving(new ReceivingEventArgs { Bytes = inputBuffer.Length });
                        numberOfTimesReceived = 0;
                    }
                    else
                    {
                        numberOfTimesReceived++;
                    }
                    var cda = new CancelRawSendCommandEventArgs { Cancel = false };
                    OnCancelSendRawCommand(cda);
                    if (cda.Cancel)
                    {
                        OnUserCancelledCommand(EventArgs.Empty);
                        return String.Empty;
                    }
                }

                // Pumps the Windows message queue so the UI and any cancel handler stay
                // responsive, because this loop has no Delay call.
                Application.DoEvents();

                // Any non-empty read restarts the stopwatch. For example, with a 300 ms window,
                // data arriving every 200 ms keeps the loop running until a 300 ms gap occurs.
                if (!string.IsNullOrEmpty(currentContents))
                {
                    sw.Restart();
                }
            } while (sw.Elapsed <= waitDelay);

            if (LogComm)
            {
                WriteCommLog(inputBuffer.ToString(), false);
            }

            return removeEcho ? DeWrapString(StripEcho(outputString, inputBuffer.ToString())) : DeWrapString(inputBuffer.ToString());
        }

        /// <summary>
        /// Sends a command and waits for an acknowledgement, resending until the retry budget runs
        /// out. It returns true on an "OK" reply and false on an error reply, a cancel, a closed
        /// port or exhausted retries.
        /// </summary>
        public override bool SendCommand(string command, int characterDelay, int responseTimeout, int maxRetryCount, Encoding encoding)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering SendCommand");

            try
            {
                if (IsDisposed)
                    throw new ObjectDisposedException(GetType().Name);

                int numberOfTimesReceived = 0;
                StringBuilder inputBuffer = new StringBuilder(10000);

                JalvaNia.InBufferCount = 0;

                string outputString = WrapString(PrepareOutgoingCommand(command));
                try
                {
                    // A closed port returns false without sending anything and without raising any
                    // event.
                    if (JalvaNia.PortOpen)
                    {
                        OnSending(new SendingEventArgs { Command = outputString.Trim() });
                        do
                        {
                            if (LogComm)
                            {
                                WriteCommLog(outputString, true);
                            }

                            SendData(outputString, characterDelay, encoding);
                            // Each attempt gets its own window of responseTimeout milliseconds,
                            // measured from just after that send.
                            int maxTime = NativeMethods.timeGetTime();
                            do
                            {
                                CancelSendCommandEventArgs cda = new CancelSendCommandEventArgs { Cancel = false };

                                // A cancel here returns false directly, without raising
                                // OnUserCancelledCommand as the other methods do.
                                OnCancelSendCommand(cda);
                                if (cda.Cancel)
                                    return false;

                                //		Maybe Waiting
                                if (NativeMethods.timeGetTime() >= maxTime + (responseTimeout / 2))
                                {
                                    // Once half the timeout has passed, this event is raised on
                                    // every following poll of that attempt, not just once.
                                    OnWaitingForResponse(EventArgs.Empty);
                                }

                                // The buffer is not cleared between attempts, so a reply to an
                                // earlier send can still satisfy a later attempt's check.
                                inputBuffer.Append(JalvaNia.Input);
                                if (inputBuffer.Length > 0)
                                {
                                    string returnString = DeWrapString(inputBuffer.ToString());
                                    // Success is a case-insensitive "OK" anywhere in the unframed
                                    // payload, and it is tested before any error text.
                                    if (returnString.IndexOf("OK", 0, StringComparison.InvariantCultureIgnoreCase) != -1)
                                    {
                                        OnReceivedResponse(EventArgs.Empty);
                                        return true;
                                    }

                                    // The plain "?" test matches any payload containing a question
                                    // mark, so every later alternative can only add cases that
                                    // this test already covers.
                                    if (returnString.IndexOf("??", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("? Unknown Command", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("? Bad Parameter", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("?? Privs Error!", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("?? Not Found!", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("?? Range Error!", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("?? InUse Error!", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("?? Wrong Type!", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("?", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || returnString.IndexOf("?? Invalid Command", 0, StringComparison.InvariantCultureIgnoreCase) != -1
                                        || (returnString.IndexOf(outputString, 0, StringComparison.InvariantCultureIgnoreCase) != -1 && returnString.IndexOf("?? S[", 0, StringComparison.InvariantCultureIgnoreCase) != -1)
                                        || (returnString.IndexOf(outputString, 0, StringComparison.InvariantCultureIgnoreCase) != -1 && returnString.IndexOf("?? E[", 0, StringComparison.InvariantCultureIgnoreCase) != -1)
                                        || (returnString.IndexOf(outputString, 0, StringComparison.InvariantCultureIgnoreCase) != -1 && returnString.IndexOf("?? I[", 0, StringComparison.InvariantCultureIgnoreCase) != -1)
                                        || (returnString.IndexOf(outputString, 0, StringComparison.InvariantCultureIgnoreCase) != -1 && returnString.IndexOf("?? F[", 0, StringComparison.InvariantCultureIgnoreCase) != -1)
                                        )
                                    {
                                        return false;
                                    }
                                }

                                Delay(1);
                            } while (NativeMethods.timeGetTime() <= maxTime + responseTimeout);

                            if (LogComm)
                            {
                                WriteCommLog(inputBuffer.ToString(), false);
                            }

                            numberOfTimesReceived++;
                            // The counter starts at 0 and the loop runs while it is at most
                            // maxRetryCount, so the command is sent maxRetryCount + 1 times. For
                            // example, maxRetryCount 2 gives three sends and OnRetry with counts
                            // 1, 2 and 3.
                            OnRetry(new RetryEventArgs { Command = outputString.Trim(), RetryCount = numberOfTimesReceived });
                        }
                        while (numberOfTimesReceived <= maxRetryCount);

                        if (numberOfTimesReceived > maxRetryCount)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                finally
                {
                    // Clears the input count on every exit path, including success, so stray bytes
                    // do not reach the next command.
                    JalvaNia.InBufferCount = 0;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting SendCommand");
            }
            return false;
        }

        /// <summary>
        /// Like GetData, but the command is framed without PrepareOutgoingCommand, and the
        /// caller-supplied waitDelay, scaled by the baud factor, sets the pause between polls.
        /// </summary>
        public override string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho, int waitDelay, Encoding encoding)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering SendRawCommand");

            try
            {
                if (IsDisposed)
                    throw new ObjectDisposedException(GetType().Name);

                int numberOfTimesReceived = 0;
                StringBuilder inputBuffer = new StringBuilder(10000);
                string baud = PortSettings.Substring(0, PortSettings.IndexOf(','));

                JalvaNia.InBufferCount = 0;

                // Only WrapString is applied, so the address framing and the carriage-return rule
                // still hold for raw commands.
                string outputString = WrapString(command);
                if (LogComm)
                {
                    WriteCommLog(outputString, true);
                }

                if (!suspendEvents)
                {
                    OnSendingRawCommand(new SendingRawEventArgs { Command = command });
                }

                SendData(outputString, characterDelay, encoding);
                do
                {
                    inputBuffer.Append(JalvaNia.Input);

                    Delay((int)(waitDelay * GetBaudTimeFactor(baud)));
                    if (!suspendEvents)
                    {
                        // Same every-other-pass reporting as the quiet-period GetData: the counter
                        // goes 0 to 1 without an event, then 1 raises OnReceiving and resets it to
                        // 0.
                        if ((numberOfTimesReceived % 5) != 0)
                        {
                            OnReceiving(new ReceivingEventArgs { Bytes = inputBuffer.Length });
                            numberOfTimesReceived = 0;
                        }
                        else
                        {
                            numberOfTimesReceived++;
                        }
                        CancelRawSendCommandEventArgs cda = new CancelRawSendCommandEventArgs { Cancel = false };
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
                {
                    WriteCommLog(inputBuffer.ToString(), false);
                }

                // With removeEcho false the whole buffer is unframed as received; either way only
                // the payload of the first frame for this address is returned.
                return DeWrapString(removeEcho ? StripEcho(outputString, inputBuffer.ToString()) : inputBuffer.ToString());
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting SendRawCommand");
            }
        }

        /// <summary>
        /// Uses the runtime type, so a subclass reports its own class name without overriding this
        /// property.
        /// </summary>
        public override string CommType { get { return GetType().Name; } }
        /// <summary>
        /// The logger is named after this declaring class, and it is shared by all instances and by
        /// all methods here that log entry and exit.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
