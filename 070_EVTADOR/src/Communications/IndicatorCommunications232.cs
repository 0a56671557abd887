using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Communications
{
	/// <summary>
	/// IndicatorCommunications232 wraps RS232/RS422 Communications
	/// to an indicator device.
	/// </summary>
	public class IndicatorCommunications232 : IndicatorCommunications, IDisposable, IIndicatorCommunications
	{
		#region Fields

		protected SerialPort CommPort;
		private bool m_disposed;

		#endregion

		public IndicatorCommunications232() : this("COM1", 9600, Parity.None, 8, StopBits.One, null)
		{
		}

		public IndicatorCommunications232(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, StreamWriter commLogStream) : base(commLogStream)
		{
			PortName = portName;
			BaudRate = baudRate;
			Parity = parity;
			DataBits = dataBits;
			StopBits = stopBits;
			Handshake = Handshake.None;
		}

		#region Methods

		/// <summary>
		/// Dispose resources used by the Communications object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Close the port
		/// </summary>
		public void Close()
		{
			if (IsOpen)
			{
				// The port is disposed and dropped rather than only closed, so IsOpen turns false
				// and the next Open builds a fresh SerialPort.
				CommPort.Close();
				CommPort.Dispose();
				CommPort = null;
			}
		}
		/// <summary>
		/// Waits for a non-terminated data response from device [i.e. metrics, membrane key 
		/// presses, live weight display data].
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		public string GetNonTerminatedData(string command)
		{
			// Implementing class is responsible for waiting as long as necessary for
			// data to output from device.  Usually this is in the form that we don't start getting data
			// until receiving device sends a terminator [CR, CRLF, STX] or if the "command" that we send
			// to device should always out put to the same number of characters every time [ex: metrics,
			// membrane keys, etc].
			//
			// Here we use a *wait delay* to allow time for the device to respond.

			var waitTime = TimeSpan.FromMilliseconds(400);

			// wait delay of 400 ms
			return GetNonTerminatedData(command, 0, true, waitTime, Encoding.UTF8);
		}

		/// <summary>
		/// For use with sending commands to device that contain a non-terminated data response.  For example:
		/// <list type="bullet">
		///		<item> Metrics are handled by a preset command that outputs an amount of data and a 'wait delay' was pre-determined.  </item>
		///		<item> Membrane keys can be turned off, but when turned on they output to a known amount of data. </item>
		///		<item> Live weight data is a continuous stream of data that should be broken if a digit 1, 2
		///			(i.e. opto-switches are getting tied together), so in this case the device will output
		///			2 - 255 characters every interval specified with the Live displays 1-100% commands.
		///			We can simulate the live display and periodically grab all the data from the serial
		///			buffer, you do this by setting a large wait delay.
		///	</item>
		/// </list>
		/// </summary>
		/// <param name="command">The command to be sent to the device.</param>
		/// <param name="characterDelay">Amount of time to delay between characters of a command.</param>
		/// <param name="removeEcho">Whether or not the device should remove the echo.</param>
		/// <param name="waitDelay">Time to wait after any incoming data detected to give time for
		/// additional data to arrive.</param>
		/// <param name="encoding">Indicates encoding to convert data to.</param>
		/// <returns></returns>
		public string GetNonTerminatedData(string command, int characterDelay, bool removeEcho, TimeSpan waitDelay,
			Encoding encoding)
		{
			if (IsOpen == false)
			{
				throw new InvalidOperationException("Can not send while the connection is closed.");
			}

			// The work runs on a task, but Result blocks the caller until it finishes. Any
			// exception thrown inside arrives wrapped in an AggregateException.
			var task = new Task<string>(() =>
			{
				// A new processor is made per call, so no buffered state carries over between
				// commands.
				var receiveProcessor = new WaitDelayReceiveProcessor(waitDelay, CommPort);
				try
				{
					receiveProcessor.Receiving += receiveProcessor_Receiving;

					return WriteCommandToDevice(command, characterDelay, removeEcho, receiveProcessor, encoding);
				}
				finally
				{
					receiveProcessor.Receiving -= receiveProcessor_Receiving;
				}
			});
			task.Start();
			return task.Result;
		}

		/// <summary>
		/// Waits for a terminated data response from device. Actually waits for
		/// [CR or CRLF] and has timeout of 10000 ms.
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		public string GetTerminatedData(string command)
		{
			var responseTimeout = TimeSpan.FromMilliseconds(10000);
			var terminators = new List<string> { "\r\n", "\r" };

			// response timeout is 10 secs, CR & CRLF are terminators.
			return GetTerminatedData(command, 0, responseTimeout, terminators, Encoding.UTF8);
		}

		/// <summary>
		/// Used when communicating with device where the response to the command is
		/// a terminated data (ex: an indicator device) {i.e.- IISN, IGA, IGN, IIDT,
		/// etc}.
		/// </summary>
		/// <param name="command">The command to be sent to the device.</param>
		/// <param name="characterDelay">Amount of time to delay between characters of a command.</param>
		/// <param name="responseTimeout">The maximum amount of time to wait for the device to respond to a given command.</param>
		/// <param name="terminators">Terminates the message</param>
		/// <param name="encoding">Indicates encoding to convert data to.</param>
		/// <returns></returns>
		public string GetTerminatedData(string command, int characterDelay, TimeSpan responseTimeout,
			List<string> terminators, Encoding encoding)
		{
			if (IsOpen == false)
			{
				throw new InvalidOperationException("Can not send while the connection is closed.");
			}

			// Here the handler is attached before the task starts and removed only after Result
			// has returned.
			var receiveProcessor = new ResponseTimeoutReceiveProcessor(responseTimeout, terminators, CommPort);
			receiveProcessor.Receiving += receiveProcessor_Receiving;
			try
			{
				// start the task
				var task = new Task<string>(() =>
				{
					return WriteCommandToDevice(command, characterDelay, true, receiveProcessor, encoding);
				});

				task.Start();
				return task.Result;
			}
			finally
			{
				receiveProcessor.Receiving -= receiveProcessor_Receiving;
			}
		}

		/// <summary>
		/// Open the port.
		/// </summary>
		public void Open()
		{
			if (!IsOpen)
			{
				// Port settings are read only here, so changing PortName, BaudRate or Handshake
				// while the port is open has no effect until it is reopened.
				CommPort = new SerialPort(PortName, BaudRate, Parity, DataBits, StopBits) {ReadTimeout = 5000, Handshake = Handshake};
				CommPort.Open();
			}
		}

		/// <summary>
		/// Same as SendCommand, but checks for success/error response from the device, and
		/// loops through a number of retry attempts for command to complete successfully.
		/// </summary>
		/// <param name="command">The command to send to device.</param>
		/// <param name="characterDelay">Amount of time to delay between characters of a command.</param>
		/// <param name="responseTimeout">The maximum amount of time to wait for the device to respond to a given command.</param>
		/// <param name="maxRetryCount">The number of attempts loop will retry a command if it did not complete succussfully on the first try.</param>
		/// <param name="encoding">Indicates encoding to convert data to.</param>
		/// <returns>A value indicating the success or failure to send the command.  True if success/OK</returns>
		public bool SendImmediateCommand(string command, int characterDelay, TimeSpan responseTimeout, int maxRetryCount,
			Encoding encoding)
		{
			if (IsOpen == false)
			{
				throw new InvalidOperationException("Can not send while the connection is closed.");
			}

			var retryCount = 0;
			var responseValue = "";
			var terminators = new List<string> { "\r\n", "\r" };
			var receiveProcessor = new ResponseTimeoutReceiveProcessor(responseTimeout, terminators, CommPort);
			receiveProcessor.Receiving += receiveProcessor_Receiving;
			try
			{
				// The loop runs maxRetryCount + 1 times. With the default of 5 and 10-second
				// timeouts, a silent device is asked six times, about 60 seconds in all.
				do
				{
					// start the task
					var task = new Task<string>(() =>
					{
						return WriteCommandToDevice(command, characterDelay, true, receiveProcessor, encoding);
					});

					task.Start();
					responseValue = task.Result;
					// "OK\r" is checked first, so it wins if an error text also appears. A known
					// error text ends retrying at once with false.
					if (responseValue.Contains("OK\r"))
					{
						return true;
					}
					else if (responseValue.Contains("??\r") || responseValue.Contains("? Unknown Command\r") ||
					         responseValue.Contains("? Bad Parameter\r"))
					{
						return false;
					}
					// Reached on timeout, on cancel, or on any reply that is neither OK nor a
					// known error.
					retryCount += 1;
				} while (retryCount <= maxRetryCount);

				return false;
			}
			finally
			{
				receiveProcessor.Receiving -= receiveProcessor_Receiving;
			}
		}

		/// <summary>
		/// Same as SendCommand, but checks for success/error response from the device, and
		/// loops through a number of retry attempts for command to complete successfully.
		/// </summary>
		/// <param name="command">The command to send to device.</param>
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

		public override bool IsOpen => CommPort != null && CommPort.IsOpen;

		public bool IsStreaming
		{
			get
			{
				// if we are not connected, then return false.
				if (CommPort == null)
				{
					return false;
				}

				// Discard any data on the input buffer, then wait for 100ms.
				CommPort.DiscardInBuffer();
				Thread.Sleep(100);

				// If there is any data on the input buffer, then we consider
				// the device to be streaming data.
				return CommPort.BytesToRead > 0;
			}
		}
		public int BaudRate { get; set; }
		public int DataBits { get; set; }
		public Handshake Handshake { get; set; }
		public Parity Parity { get; set; }
		public string PortName { get; set; }
		public StopBits StopBits { get; set; }
		#endregion
		/// <summary>
		/// Close the serial port
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing)
				{
					Close();
					if (CommPort != null)
					{
						CommPort.Dispose();
					}
					// Reached only on explicit disposal. The finalizer path touches no managed
					// objects.
					GC.SuppressFinalize(this);
				}
			}
			m_disposed = true;
		}

		protected override string SendDataImpl(string data, int characterDelay, Encoding encoding)
		{
			if (characterDelay > 0)
			{
				// Each character is encoded and written on its own, e.g. "IISN\r" with a 10 ms
				// delay is five writes taking at least 50 ms.
				foreach (var c in data.ToCharArray())
				{
					var workBuffer = encoding.GetBytes(c.ToString());
					CommPort.Write(workBuffer, 0, workBuffer.Length);
					Thread.Sleep(characterDelay);
				}
			}
			else
			{
				var workBuffer = encoding.GetBytes(data);
				CommPort.Write(workBuffer, 0, workBuffer.Length);
			}
			return data;
		}

		/// <summary>
		/// This method sends a given command to the specified port, and then parses the incoming
		/// data to handle errors, and strip the echo (if that option is selected).
		/// </summary>
		/// <param name="command">The command to send to the device.</param>
		/// <param name="characterDelay">Amount of time to delay between characters of a command.</param>
		/// <param name="removeEcho">Whether or not the device should remove the echo.</param>
		/// <param name="receiveProcessor">Indicates the approach to determine when the sent string has been accepted by the device.</param>
		/// <param name="encoding">Indicates encoding to convert data to.</param>
		/// <returns></returns>
		protected override string WriteCommandToDevice(string command, int characterDelay, bool removeEcho, ReceiveProcessor receiveProcessor,
			Encoding encoding)
		{
			// initializations
			var inputBuffer = new StringBuilder(255);
			var result = "";

			// clear any characters from serial buffer before sending new command
			CommPort.DiscardInBuffer();

			// send the command
			var outgoingCommand = command;
			WriteCommLog(outgoingCommand, true);
			SendData(outgoingCommand, characterDelay, encoding);

			// allow processing time by the device before requesting data from device
			Thread.Sleep(50);

			var echoed = false;
			var lengthBefore = 0;
			// The buffer is never cleared inside the loop. A pass that found only the echo keeps
			// it, and the rest of the reply is appended on the next pass; a pass that brings
			// nothing new ends the loop.
			do
			{
				// process the response from receiveProcessor
				lengthBefore = inputBuffer.Length;
				receiveProcessor.Receive(inputBuffer, outgoingCommand);

				// only process the incoming data if the ReceiveProcesser completed successfully
				if (receiveProcessor.ReceiveProcessStatus == ReceiveProcessStatus.Success)
				{
					var inputString = inputBuffer.ToString();
					WriteCommLog(inputString, false);

					// if echo is on, then remove the command echo from the response.
					if (removeEcho)
					{
						var strippedEcho = StripEcho(command, inputString);
						// An echo is detected when the whole buffer equals the command. The loop
						// then waits for more data instead of returning an empty reply.
						if (strippedEcho.Length == 0 && inputString.Length > 0)
						{
							echoed = true;
						}
						result = strippedEcho;
					}
					else
					{
						// Without echo removal, the first successful read is returned as it is.
						result = inputString;
						break;
					}
				}
			} while ((result.Length == 0 && echoed && receiveProcessor.ReceiveProcessStatus == ReceiveProcessStatus.Success && inputBuffer.Length > lengthBefore) || receiveProcessor.ReceiveProcessStatus == ReceiveProcessStatus.Unknown);

			return result;
		}

		~IndicatorCommunications232()
		{
			Dispose(false);
		}

		#region Event Handlers
		/// <summary>
		/// Re-raises processor events from this object, so subscribers need not know which
		/// processor is in use.
		/// </summary>
		void receiveProcessor_Receiving(object sender, ReceivingEventArgs e)
		{
			//relay the event
			OnReceiving(e);
		}
		#endregion

		/// <summary>
		/// Read the available ports on the system.
		/// </summary>
		/// <returns></returns>
		public static string[] GetPortNames()
		{
			return SerialPort.GetPortNames();
		}
	}
}
