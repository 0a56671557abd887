using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Communications
{
	/// <summary>
	/// IndicatorCommunicationsTCP wraps TCP Communications.
	/// </summary>
	public class IndicatorCommunicationsTCP : IndicatorCommunications, IIndicatorCommunications, IDisposable
	{
		#region Fields

		private bool m_disposed;
		private readonly IPEndPoint m_remoteEndpoint;
		private Socket m_socket;

		#endregion

		#region Constructors

		public IndicatorCommunicationsTCP(IPEndPoint remoteEndpoint, StreamWriter commLogStream) : base(commLogStream)
		{
			if (remoteEndpoint == null)
			{
				throw new ArgumentNullException("remoteEndpoint", "remoteEndpoint can not be null");
			}

			m_remoteEndpoint = remoteEndpoint;
			// Creates an unconnected socket. Nothing connects until Open is called.
			InitializeSocket();
		}

		public IndicatorCommunicationsTCP(IPAddress ipAddress, int port, StreamWriter commLogStream) : base(commLogStream)
		{
			if (ipAddress == null)
			{
				throw new ArgumentNullException("ipAddress", "ipAddress can not be null");
			}

			// The range 0 to 65535 matches what IPEndPoint accepts.
			if (port < 0 || port > 65535)
			{
				throw new ArgumentOutOfRangeException("port", "port is out of range.");
			}

			m_remoteEndpoint = new IPEndPoint(ipAddress, port);
			InitializeSocket();
		}

		public IndicatorCommunicationsTCP(string ipAddress, int port, StreamWriter commLogStream) : base(commLogStream)
		{
			if (ipAddress == null)
			{
				throw new ArgumentNullException("ipAddress", "ipAddress can not be null");
			}

			if (ipAddress == string.Empty)
			{
				throw new ArgumentOutOfRangeException("ipAddress", "ipAddress can not be an empty string");
			}

			if (port < 0 || port > 65535)
			{
				throw new ArgumentOutOfRangeException("port", "port is out of range.");
			}


			// IPAddress.Parse accepts only literal addresses and throws FormatException otherwise.
			// Host names are not resolved.
			m_remoteEndpoint = new IPEndPoint(IPAddress.Parse(ipAddress), port);
			InitializeSocket();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Close the connection.
		/// </summary>
		public void Close()
		{
			if (IsOpen)
			{
				// Shutdown stops both directions before the handle is released. The socket is then
				// dropped, because a closed Socket cannot be reopened.
				m_socket.Shutdown(SocketShutdown.Both);
				m_socket.Close();
				m_socket = null;
			}
		}

		/// <summary>
		/// Dispose resources used by the Communications object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Waits for data from device with the connection response and
		/// has a wait delay of 400ms.
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		public string GetNonTerminatedData(string command)
		{
			var waitTime = TimeSpan.FromMilliseconds(400);
			return GetNonTerminatedData(command, 0, true, waitTime, Encoding.UTF8);
		}

		/// <summary>
		/// Waits for terminated data from device with the connection response and
		/// has a timeout of 10secs.
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		public string GetTerminatedData(string command)
		{
			var responseTimeout = TimeSpan.FromMilliseconds(10000);
			var terminators = new List<string> { "\r\n", "\r" };

			return GetTerminatedData(command, 0, responseTimeout, terminators, Encoding.UTF8);
		}

		/// <summary>
		/// Initialize the <see cref="m_socket"/>.
		/// </summary>
		private void InitializeSocket()
		{
			// InterNetwork limits the channel to IPv4 endpoints.
			m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
		}

		/// <summary>
		/// Open the connection.
		/// </summary>
		public void Open()
		{
			if (!IsOpen)
			{
				// A new socket is made on every Open, because a closed or failed socket cannot
				// connect again.
				InitializeSocket();
				m_socket.Connect(m_remoteEndpoint);
			}
		}

		/// <summary>
		/// A special instance of SendCommand used in methods like ModeSetupRun,
		/// RestoreProperty, etc where the response from device is actually a
		/// confirmation of the command or error codes {ex- "OK\r", "??\r"}.
		/// </summary>
		/// <param name="command">The command to send to the device.</param>
		/// <returns>A value indicating the success or failure to send the command.  True if success/OK</returns>
		public bool SendImmediateCommand(string command)
		{
			var responseTimeout = TimeSpan.FromMilliseconds(10000);
			return SendImmediateCommand(command, 0, responseTimeout, 5, Encoding.UTF8);
		}

		#endregion

		#region Properties

		public override bool IsInSetupMode
		{
			get
			{
				// If not open, return false.
				if (!IsOpen)
				{
					return false;
				}

				// KNIX command will return ?? if device is not in setup mode.
				return SendImmediateCommand(PrepareOutgoingCommand("KNIX"));
			}
		}

		/// <summary>
		/// Indicates whether the connection to the device is open or not.
		/// </summary>
		public override bool IsOpen
		{
			get
			{
				// Mono answers the zero-byte probe below with success on a socket that never connected,
				// so a socket that is not connected counts as closed first.
				if (m_socket == null || !m_socket.Connected)
				{
					return false;
				}

				// The caller's blocking mode is saved here and restored in finally, whatever the
				// probe outcome.
				var block = m_socket.Blocking;

				try
				{
					var probeBuffer = new byte[1];

					m_socket.Blocking = false;
					// A zero-byte non-blocking send probes the connection without putting data on
					// the wire. Success or WSAEWOULDBLOCK means still connected; any other error
					// means closed.
					m_socket.Send(probeBuffer, 0, SocketFlags.None);

					return true;
				}
				catch (SocketException e)
				{
					// 10035 == WSAEWOULDBLOCK
					return e.NativeErrorCode.Equals((int)SocketError.WouldBlock);
				}
				catch (Exception)
				{
					return false;
				}
				finally
				{
					m_socket.Blocking = block;
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the device is currently "streaming" metric data.
		/// </summary>
		public bool IsStreaming
		{
			get
			{
				int c;

				// Is TCP still open at this point?
				if (IsOpen)
				{
					c = -1;
					// Waits at most one second for a byte. A timeout surfaces as IOException and
					// leaves c at -1.
					m_socket.ReceiveTimeout = 1000;
					// ownsSocket is false, so disposing the stream leaves the socket open.
					using (var newStream = new NetworkStream(m_socket, false))
					{
						var reader = new StreamReader(newStream);

						// Give the device a chance to react in case it is ABOUT to send data.
						Thread.Sleep(50);
						try
						{
							// Any byte read here is consumed, and the StreamReader may pull in
							// more than one, so that data is lost to later reads.
							c = reader.Read();
						}
						catch (IOException)
						{
						}
						finally
						{
							// Clear timeout.
							m_socket.ReceiveTimeout = 0;
						}
					}

					// A value of -1 means the read timed out or the remote side closed the
					// connection.
					return c != -1;
				}
				return false;
			}
		}
		#endregion

		
		/// <summary>
		/// Used internally when Dispose is required.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing)
				{
					Close();
					GC.SuppressFinalize(this);
				}
			}
			m_disposed = true;
		}

		protected override string SendDataImpl(string data, int characterDelay, Encoding encoding)
		{
			try
			{
				// An empty string sends nothing, and characterDelay has no effect over TCP.
				if (data != string.Empty)
				{
					var buffer = encoding.GetBytes(data);

					using (var newStream = new NetworkStream(m_socket, false))
					{
						newStream.Write(buffer, 0, buffer.Length);
						newStream.Flush();
					}
				}

				return data;
			}
			catch (Exception e)
			{
				// Every failure, including a closed socket, reaches the caller as
				// CommunicationsException with the cause as InnerException.
				throw new CommunicationsException("There was a problem sending data to the remote device.", e);
			}
		}

		/// <summary>
		/// This method sends a given command to the specified port, and then parses the incoming
		/// data to strip the echo (if that option is selected).
		/// </summary>
		/// <param name="command">The command to send to the device.</param>
		/// <param name="characterDelay">Amount of time to delay between characters of a command.</param>
		/// <param name="removeEcho">Whether or not the device should remove the echo.</param>
		/// <param name="receiveProcessor">Indicates the approach to determine when the sent string has been accepted by the device.</param>
		/// <param name="encoding">Indicates encoding to convert data to.</param>
		/// <returns></returns>
		protected override string WriteCommandToDevice(string command, int characterDelay, bool removeEcho, ReceiveProcessor receiveProcessor, Encoding encoding)
		{
			// initializations
			var inputBuffer = new StringBuilder(255);
			var result = "";

			// send the command
			var outgoingCommand = command;
			WriteCommLog(outgoingCommand, true);
			SendData(outgoingCommand, characterDelay, encoding);

			// allow processing time by the device before requesting data from device
			Thread.Sleep(50);

			var echoed = false;
			var lengthBefore = 0;
			// ReceiveProcessStatus is not consulted, so whatever the processor left in inputBuffer
			// is used, complete or not. A pass that brings nothing new ends the loop.
			do
			{
				// process the response from receiveProcessor
				lengthBefore = inputBuffer.Length;
				receiveProcessor.Receive(inputBuffer, outgoingCommand);

				var inputString = inputBuffer.ToString();
				WriteCommLog(inputString, false);

				// if echo is on, then remove the command echo from the response.
				if (removeEcho)
				{
					var strippedEcho = StripEcho(command, inputString);
					if (strippedEcho.Length == 0 && inputString.Length > 0)
					{
						echoed = true;
					}
					result = strippedEcho;
				}
				else
				{
					result = inputString;
					break;
				}
			} while (result.Length == 0 && echoed && inputBuffer.Length > lengthBefore);

			return result;
		}

		~IndicatorCommunicationsTCP()
		{
			Dispose(false);
		}

		public string GetNonTerminatedData(string command, int characterDelay, bool removeEcho, TimeSpan waitDelay, Encoding encoding)
		{
			if (IsOpen == false)
			{
				throw new InvalidOperationException("Can not send while the connection is closed.");
			}

			// Use a 'wait delay' as a receive processor. The wait delay processor continues to pull data off of the socket until the
			// timeout has elapsed since the last data read. Since metrics data is almost continuous, each time we read data, we reset the timer, until the device stops outputting data.
			using (var newStream = new NetworkStream(m_socket, false))
			{
				// Incoming bytes are decoded with the Encoding property (ASCII by default). The
				// encoding parameter applies only to what is sent.
				var receiveProcessor = new WaitDelayTCPReceiveProcessor(waitDelay, newStream, Encoding);
				receiveProcessor.Receiving += (sender, e) => OnReceiving(e);

				// Start the task
				var task = new Task<string>(() =>
				{
					return WriteCommandToDevice(command, characterDelay, removeEcho, receiveProcessor, encoding);
				});
				// Result is awaited inside the using block so the stream outlives the task.
				task.Start();
				return task.Result;
			}
		}

		public string GetTerminatedData(string command, int characterDelay, TimeSpan responseTimeout, List<string> terminators, Encoding encoding)
		{
			if (IsOpen == false)
			{
				throw new InvalidOperationException("Can not send while the connection is closed.");
			}

			using (var newStream = new NetworkStream(m_socket, false))
			{
				var receiveProcessor = new ResponseTimeoutTCPReceiveProcessor(responseTimeout, terminators, newStream, Encoding);
				receiveProcessor.Receiving += (sender, e) => OnReceiving(e);
				var task = new Task<string>(() =>
				{
						return WriteCommandToDevice(command, characterDelay, true, receiveProcessor, encoding);
				});

				task.Start();
				return task.Result;
			}
		}

		public bool SendImmediateCommand(string command, int characterDelay, TimeSpan responseTimeout, int maxRetryCount, Encoding encoding)
		{
			if (IsOpen == false)
			{
				throw new InvalidOperationException("Can not send while the connection is closed.");
			}

			var retryCount = 0;
			var terminators = new List<string> { "\r\n", "\r" };
			using (var newstream = new NetworkStream(m_socket, false))
			{
				var receiveProcessor = new ResponseTimeoutTCPReceiveProcessor(responseTimeout, terminators, newstream, Encoding);
				receiveProcessor.Receiving += (sender, e) => OnReceiving(e);
				// Same retry rule as the serial version: maxRetryCount + 1 attempts, stopping
				// early on OK or on a known error reply.
				do
				{
					// start the task
					var task = new Task<string>(() =>
					{
						return WriteCommandToDevice(command, characterDelay, true, receiveProcessor, encoding);
					});
					task.Start();

					var responseValue = task.Result;
					if (responseValue.Contains("OK\r"))
					{
						return true;
					}
					if (responseValue.Contains("??\r") || 
						responseValue.Contains("? Unknown Command\r") ||
						responseValue.Contains("? Bad Parameter\r"))
					{
						return false; // stop retrying, and return failure
					}
					retryCount += 1;
				} while (retryCount <= maxRetryCount);
				return false;
			}
		}
	}
}
