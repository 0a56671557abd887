/*
 * Event data that ResponseTimeoutReceiveProcessor raises on each receive pass; a handler that sets
 * Cancel to true ends that receive with Cancelled status.
 */
using System;

namespace Communications
{
	/// <summary>
	/// Summary description for IndicatorReceivingEventArgs.
	/// </summary>
	public class ReceivingEventArgs : EventArgs
	{
		#region Fields

		private int _bytesReceived;
		private bool _cancel;

		#endregion

		#region C-Tors

		public ReceivingEventArgs(int bytesReceived, bool cancel)
		{
			_bytesReceived = bytesReceived;
			_cancel = cancel;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Filled from the whole input buffer's length, so this counts characters collected so far,
		/// earlier passes included, not the bytes of the latest read.
		/// </summary>
		public int BytesReceived
		{
			get { return _bytesReceived; }
		}

		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}

		#endregion
	}
}
