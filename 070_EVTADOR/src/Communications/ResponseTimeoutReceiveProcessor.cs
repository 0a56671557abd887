using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace Communications
{
	/// <summary>
	/// ResponseTimeoutReceiveProcessor monitors incoming data from the
	/// serial port.<br></br>
	/// Checks to see if a message has timed out or is complete.<br></br>
	/// Also generates <b>Receiving</b>
	/// events and allows the event listeners to abort the data processing.
	/// </summary>
	/// <remarks>
	/// ResponseTimeoutReceiveProcessor tries to read as much data as possible
	/// out of the serial port as possible in every iteration.<br></br>
	/// It keeps a track of the amount of time elapsed while receiving the data.<br></br>
	/// If the terminated character/s have been received by the ResponseTimeoutReceiveProcessor
	/// then it indicates a successful response receieved from the device.<br></br>
	/// If the terminated characters have not been received during the maximum 
	/// time allowed, then a <b>TimeoutElapsed</b> status will be returned.
	/// For commands where the response is expected to change, 
	/// you would specifiy the maximum amount of time expected for 
	/// the command to respond. If all commands respond within 
	/// the same time, then
	/// this would be a global setting.
	/// </remarks>
	public class ResponseTimeoutReceiveProcessor : ReceiveProcessor
	{

		#region Fields

		private ReceiveProcessStatus _receiveProcessStatus;
		private TimeSpan _responseTimeout;
		private SerialPort _serialPort;
		private bool _stripLinefeeds;
		private List<string> _terminators;

		#endregion

		#region C-Tors

		public ResponseTimeoutReceiveProcessor(TimeSpan responseTimeout, List<string> terminators, SerialPort serialPort)
		{
			_responseTimeout = responseTimeout;
			_terminators = terminators;
			// Linefeeds are stripped by default, so a "\r\n" terminator never matches and a CR
			// alone ends a response.
			_stripLinefeeds = true;
			_serialPort = serialPort;
		}

		#endregion

		#region Methods

		public override void Receive(StringBuilder inputBuffer, string outgoingCommand)
		{
			int start;
			// The status is Unknown only while receiving. Every exit sets Success, Cancelled or
			// TimeoutElapsed.
			_receiveProcessStatus = ReceiveProcessStatus.Unknown;


			// Note that the input buffer is not cleared.
			// If the port is the middle of receiving a response and you call this 
			// subroutine you will get a combination response from the last receive
			// and the new receive.

			start = NativeMethods.timeGetTime();

			// process the incoming data inside of the loop until timeout has been reached
			do
			{
				// read the bytes in the serial port and convert to a string
				var readString = _serialPort.ReadExisting();

				// if we are removing the linefeeds, then do so
				if (_stripLinefeeds)
				{
					// Remove all instances of a linefeed (\n)
					readString = readString.Replace("\n", "");
				}

				// add the new incoming data to our input buffer
				inputBuffer.Append(readString);

				// if there were any new characters received from the device
				if (inputBuffer.Length > 0)
				{
					// Create the ReceivingEventArgs and call OnReceiving
					var e = new ReceivingEventArgs(inputBuffer.Length, false);
					// Fired on every pass once the buffer holds data, even when nothing new has
					// arrived.
					OnReceiving(e);

					// if an event listener has change cancel to true, then 
					// cancel the receive process and return the ReceiveProcessStatus.Cancelled status.
					if (e.Cancel)
					{
						_receiveProcessStatus = ReceiveProcessStatus.Cancelled;
						return;
					}

					// check the input buffer for a terminated response.
					var inputString = inputBuffer.ToString();
					if (inputString.Contains(outgoingCommand))
					{
						// Skips the echoed command so its own CR is not taken as the end of the
						// reply. Example: after sending "IISN\r", a buffer of "IISN\r" keeps
						// waiting, while "IISN\r12.5\r" leaves "12.5\r" and succeeds.
						var receiveString = inputString.Substring(outgoingCommand.Length);

						// the first characters match the outgoing command, find 
						// the terminator within the
						// substring that is the response.
						foreach (var terminator in _terminators)
						{
							if (receiveString.Contains(terminator))
							{
								_receiveProcessStatus = ReceiveProcessStatus.Success;
								return;
							}
						}
					}
					else
					{
						// When the command is not in the buffer, any terminator anywhere in it
						// completes the response.
						foreach (var terminator in _terminators)
						{
							if (inputString.Contains(terminator))
							{
								_receiveProcessStatus = ReceiveProcessStatus.Success;
								return;
							}
						}
					}
				}
			} while (NativeMethods.timeGetTime() <= start + _responseTimeout.TotalMilliseconds);
			// Reached after about responseTimeout of polling with no sleep between reads, e.g.
			// 10000 ms keeps the thread busy for about 10 seconds.
			_receiveProcessStatus = ReceiveProcessStatus.TimeoutElapsed;
		}

		#endregion

		#region Properties

		public override ReceiveProcessStatus ReceiveProcessStatus
		{
			get { return _receiveProcessStatus; }
		}
		public bool StripLinefeeds
		{
			get { return _stripLinefeeds; }
			set { _stripLinefeeds = value; }
		}

		#endregion
	}
}
