/*
 * Bridges a serial port to a text protocol. Characters read from the port go to IProtocol.Receive,
 * and the protocol raises CommandReceived when it has a command. The handler passes that command
 * to IProtocolHandler and writes the response back to the port. Nothing is read until Open
 * succeeds, because DataReceived is only subscribed then. Close unsubscribes first and then closes
 * and disposes the port on a thread-pool thread. SerialPort raises DataReceived on its own thread,
 * so protocol parsing and command execution run there, not on the caller's thread.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using EVTADOR.IO.Net;
using log4net;

namespace EVTADOR.IO.Serial
{
    /// <summary>
    /// Defines a serial connection
    /// </summary>
    public class SerialConnection
    {
        private readonly ILog _logger;
        private readonly IProtocol _protocol;
        private readonly IProtocolHandler _protocolHandler;
        private SerialPort _serialPort;
        private StringBuilder _receiveBuffer = new StringBuilder();
        

        public SerialConnection(ILog logger, string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits, 
            IProtocol protocol, IProtocolHandler protocolHandler)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "logger is null.");
            }

            if (String.IsNullOrEmpty(portName))
            {
                throw new ArgumentException("portName is null or empty.", "portName");
            }

            if (protocol == null)
            {
                throw new ArgumentNullException("protocol", "protocol is null.");
            }

            if (protocolHandler == null)
            {
                throw new ArgumentNullException("protocolHandler", "protocolHandler is null.");
            }

            _logger = logger;
            _protocol = protocol;
            // Subscribed once per instance, here in the constructor rather than in Open, so
            // repeated Open calls do not add duplicate handlers.
            _protocol.CommandReceived += _protocol_CommandReceived;
            _protocolHandler = protocolHandler;

            // The guard skips formatting the settings string when debug logging is off.
            if (_logger.IsDebugEnabled)
            {
                _logger.DebugFormat("Serial Port Settings: {0},{1},{2},{3},{4}", portName, baudRate, dataBits, parity, stopBits);
            }
            
            _serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
            // With no handshake there is no hardware or software flow control, so writes do not
            // wait on the other side.
            _serialPort.Handshake = Handshake.None;
            // A threshold of 1 raises DataReceived as soon as any byte is buffered.
            _serialPort.ReceivedBytesThreshold = 1;
        }

        /// <summary>
        /// Takes object to fit the thread-pool WaitCallback signature. The port is closed and
        /// disposed only if it is still open; otherwise nothing is done beyond logging.
        /// </summary>
        private void CloseSerialPortImpl(object serialPort)
        {
            try
            {
                var sp = serialPort as SerialPort;

                if (sp != null && sp.IsOpen)
                {
                    sp.Close();
                    sp.Dispose();
                }

                if (_logger.IsDebugEnabled)
                {
                    _logger.DebugFormat("Port Closed");
                }

            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// If ExecuteCommand or SendData throws ProtocolException, the port is closed. Any other
        /// exception propagates back through the protocol into the DataReceived callback.
        /// </summary>
        private void _protocol_CommandReceived(object sender, CommandReceivedEventArgs args)
        {
            try
            {
                string responseCommand = _protocolHandler.ExecuteCommand(args.Command);
                SendData(responseCommand);
            }
            catch (ProtocolException)
            {
                Close();
            }
        }

        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only character data is forwarded; an end-of-file event is ignored.
            if (e.EventType == SerialData.Chars)
            {
                // ReadExisting returns whatever is currently buffered, decoded with the port's
                // Encoding. A single command may therefore arrive split across several calls.
                _protocol.Receive(_serialPort.ReadExisting());
            }
        }


        public void Close()
        {
            // A port that is null or already closed is left alone, so calling this twice is
            // harmless.
            if (_serialPort != null && _serialPort.IsOpen)
            {
                try
                {
                    // Unsubscribing before the queued close stops further bytes reaching the
                    // protocol while the close is pending.
                    _serialPort.DataReceived -= _serialPort_DataReceived;
                    ThreadPool.QueueUserWorkItem(CloseSerialPortImpl, _serialPort);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Returns true if the port is open afterwards, including when it was already open. Returns
        /// false if there is no port or if opening threw, for example because the port is missing
        /// or in use.
        /// </summary>
        public bool Open()
        {
            if (_serialPort != null)
            {
                if (!_serialPort.IsOpen)
                {
                    try
                    {
                        _serialPort.Open();
                        // The handler is attached only after Open succeeds, so a failed open
                        // leaves no subscription behind.
                        _serialPort.DataReceived += _serialPort_DataReceived;

                        if (_logger.IsDebugEnabled)
                        {
                            _logger.DebugFormat("{0} open", _serialPort.PortName);
                        }

                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public void SendData(string data)
        {
            // Data sent while the port is closed is silently dropped.
            if (_serialPort != null && _serialPort.IsOpen)
            {
                _serialPort.Write(data);
            }
        }

    }
}
