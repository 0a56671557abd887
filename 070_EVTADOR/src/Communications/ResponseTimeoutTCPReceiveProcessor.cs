using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Communications
{
	/// <summary>
	/// ResponseTimeoutTCPReceiveProcessor is the TCP counterpart of ResponseTimeoutReceiveProcessor:
	/// it reads the socket until the response holds one of the terminators (after the echo of the
	/// command, when the device echoes) or the response timeout elapses.<br></br>
	/// Generates <b>Receiving</b> events and allows the event listeners to abort the data processing.
	/// </summary>
	public class ResponseTimeoutTCPReceiveProcessor : ReceiveProcessor
	{
		#region Fields

		private ReceiveProcessStatus _receiveProcessStatus;
		private readonly TimeSpan _responseTimeout;
		private readonly List<string> _terminators;
		private readonly TcpStreamReader _reader;
		private bool _stripLinefeeds;

		#endregion

		#region C-Tors

		/// <summary>
		/// Incoming bytes are decoded with encoding. Linefeeds are stripped by default, as in the
		/// serial processor, so a CR alone ends a response.
		/// </summary>
		public ResponseTimeoutTCPReceiveProcessor(TimeSpan responseTimeout, List<string> terminators, NetworkStream stream,
			Encoding encoding)
		{
			_responseTimeout = responseTimeout;
			_terminators = terminators;
			_stripLinefeeds = true;
			_reader = new TcpStreamReader(stream, encoding);
		}

		#endregion

		#region Methods

		public override void Receive(StringBuilder inputBuffer, string outgoingCommand)
		{
			_receiveProcessStatus = ReceiveProcessStatus.Unknown;

			// The input buffer is not cleared, as in the serial processor.
			var start = NativeMethods.timeGetTime();
			do
			{
				var readString = _reader.ReadExisting();
				if (_stripLinefeeds)
				{
					readString = readString.Replace("\n", "");
				}

				if (readString.Length == 0)
				{
					Thread.Sleep(1);
				}

				inputBuffer.Append(readString);

				if (inputBuffer.Length > 0)
				{
					var e = new ReceivingEventArgs(inputBuffer.Length, false);
					OnReceiving(e);
					if (e.Cancel)
					{
						_receiveProcessStatus = ReceiveProcessStatus.Cancelled;
						return;
					}

					// An echoed command is skipped so its own CR is not taken as the end of the reply.
					var inputString = inputBuffer.ToString();
					var receiveString = inputString.Contains(outgoingCommand)
						? inputString.Substring(inputString.IndexOf(outgoingCommand, StringComparison.Ordinal) + outgoingCommand.Length)
						: inputString;

					foreach (var terminator in _terminators)
					{
						if (receiveString.Contains(terminator))
						{
							_receiveProcessStatus = ReceiveProcessStatus.Success;
							return;
						}
					}
				}
			} while (NativeMethods.timeGetTime() <= start + _responseTimeout.TotalMilliseconds);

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
