using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;

namespace Communications
{
	/// <summary>
	/// ReceiveProcessor is the abstract base class for any ReceiveProcessor objects.<br></br>
	/// A ReceiveProcessor is used to read data from the spcified port looking for 
	/// a response from the specfied device.<br></br>
	/// The way ReceiveProcessors work everything is a descendant of this base class.
	/// </summary>
	/// <remarks>
	/// A series of ReceiveProcessor subclasses will be implemented:<br></br>
	/// ResponseTimeout - used to wait for a response terminator like (\r).<br></br>
	/// Fixed Length - used to wait for a fixed length response (like 40 for met count<br></br>
	/// Wait Delay - reads data until some period of time elapses with no incoming data
	/// </remarks>
	public abstract class ReceiveProcessor
	{
		#region Events

		/// <summary>
		/// Receive appends to the caller's buffer and leaves the outcome in ReceiveProcessStatus.
		/// The serial channel keeps looping while the status stays Unknown.
		/// </summary>
		public event EventHandler<ReceivingEventArgs> Receiving;

		#endregion

		#region C-Tors

		protected ReceiveProcessor()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Calls Sleep(0) for a specified length of time to insure better accuracy of timing
		/// </summary>
		/// <param name="milliseconds">Delay length in ms</param>
		protected int Delay(int milliseconds)
		{
			// Same busy-wait as IndicatorCommunications.Delay: yields every 25 polls and returns
			// the actual elapsed milliseconds.
			int start = NativeMethods.timeGetTime();
			// calc timeout expiration
			int end = start + milliseconds;
			int now = 0;
			int cnt = 0;
			while (now < end)
			{
				if (cnt % 25 == 0)	// call Sleep(0) after every n calls
				{
					Thread.Sleep(0);
					cnt = 0;
				}
				cnt++;
				now = NativeMethods.timeGetTime();
			}

			return now - start;
		}


		/// <summary>
		/// Call any managed wrappers for the incoming data event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected void OnReceiving(ReceivingEventArgs e)
		{
			if (Receiving != null)
			{
				// Handlers run synchronously on the reading thread and may set Cancel to stop the
				// receive.
				Receiving(this, e);
			}
		}

		/// <summary>
		/// Implementations append to inputBuffer without clearing it. outgoingCommand is the exact
		/// text sent, including any framing.
		/// </summary>
		public abstract void Receive(StringBuilder inputBuffer, string outgoingCommand);

		#endregion

		#region Properties

		public abstract ReceiveProcessStatus ReceiveProcessStatus { get; }

		#endregion

		protected static class NativeMethods
		{
			// winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
			public static int timeGetTime() => Environment.TickCount;
		}
	}
}
