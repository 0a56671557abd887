using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Communications
{
	/// <summary>
	/// WaitDelayTCPReceiveProcessor pulls data off the socket until the wait delay elapses
	/// since the last data read. Metrics data is almost continuous, so each read resets the timer
	/// until the device stops outputting data.<br></br>
	/// Generates <b>Receiving</b> events and allows the event listeners to abort the data processing.
	/// </summary>
	public class WaitDelayTCPReceiveProcessor : ReceiveProcessor
	{
		#region Fields

		private ReceiveProcessStatus _receiveProcessStatus;
		private readonly TimeSpan _waitDelay;
		private readonly TcpStreamReader _reader;

		#endregion

		#region C-Tors

		/// <summary>
		/// Incoming bytes are decoded with encoding.
		/// </summary>
		public WaitDelayTCPReceiveProcessor(TimeSpan waitDelay, NetworkStream stream, Encoding encoding)
		{
			_waitDelay = waitDelay;
			_reader = new TcpStreamReader(stream, encoding);
		}

		#endregion

		#region Methods

		public override void Receive(StringBuilder inputBuffer, string outgoingCommand)
		{
			_receiveProcessStatus = ReceiveProcessStatus.Unknown;

			var lastData = NativeMethods.timeGetTime();
			do
			{
				var readString = _reader.ReadExisting();
				if (readString.Length > 0)
				{
					inputBuffer.Append(readString);
					lastData = NativeMethods.timeGetTime();

					var e = new ReceivingEventArgs(inputBuffer.Length, false);
					OnReceiving(e);
					if (e.Cancel)
					{
						_receiveProcessStatus = ReceiveProcessStatus.Cancelled;
						return;
					}
				}
				else
				{
					Thread.Sleep(1);
				}
			} while (NativeMethods.timeGetTime() - lastData <= _waitDelay.TotalMilliseconds);

			_receiveProcessStatus = inputBuffer.Length > 0 ? ReceiveProcessStatus.Success : ReceiveProcessStatus.TimeoutElapsed;
		}

		#endregion

		#region Properties

		public override ReceiveProcessStatus ReceiveProcessStatus
		{
			get { return _receiveProcessStatus; }
		}

		#endregion
	}
}
