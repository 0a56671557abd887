using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace Communications
{
	/// <summary>
	/// WaitDelayReceiveProcessor reads data from the serial port until the wait delay
	/// elapses with no new incoming data, for responses that have no terminator
	/// (metrics, membrane keys, live weight display data).<br></br>
	/// Generates <b>Receiving</b> events and allows the event listeners to abort the data processing.
	/// </summary>
	public class WaitDelayReceiveProcessor : ReceiveProcessor
	{
		#region Fields

		private ReceiveProcessStatus _receiveProcessStatus;
		private readonly TimeSpan _waitDelay;
		private readonly SerialPort _serialPort;

		#endregion

		#region C-Tors

		public WaitDelayReceiveProcessor(TimeSpan waitDelay, SerialPort serialPort)
		{
			_waitDelay = waitDelay;
			_serialPort = serialPort;
		}

		#endregion

		#region Methods

		public override void Receive(StringBuilder inputBuffer, string outgoingCommand)
		{
			_receiveProcessStatus = ReceiveProcessStatus.Unknown;

			// The wait restarts each time data arrives, so a device that keeps sending is read
			// until it pauses for the whole wait delay.
			var lastData = NativeMethods.timeGetTime();
			do
			{
				var readString = _serialPort.ReadExisting();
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

			// Nothing at all within the wait delay counts as a timeout.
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
