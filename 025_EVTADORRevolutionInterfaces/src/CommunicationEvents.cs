/*
 * Event argument classes and delegate types for the communication events declared on
 * IIndicatorComm, plus the ChildViewType enum that IChildView.SetView takes. Each argument class
 * keeps its data in public fields rather than properties. A handler can therefore both read these
 * fields and assign them, which lets a subscriber pass a value such as a Cancel flag back to the
 * object that raised the event.
 */
using System;

namespace EVTADOR.Revolution.Interfaces
{
	public class ConnectedEventArgs : System.EventArgs 
	{
		public string Settings;
	}

	public class AutoDetectingEventArgs : System.EventArgs
	{
		/// <summary>
		/// Starts false, like any bool field, until a handler sets it while handling AutoDetecting.
		/// </summary>
		public bool Cancel;
		public string PortSettings;
	}

	public class SendingEventArgs : System.EventArgs 
	{
		public string Command;
	}

	public class SendingRawEventArgs : System.EventArgs
	{
		public string Command;
	}

	public class ReceivingEventArgs : System.EventArgs 
	{
		public int Bytes;
	}

	public class CancelGetDataEventArgs : System.EventArgs
	{
		public bool Cancel;
	}

	public class CancelRawSendCommandEventArgs : System.EventArgs
	{
		public bool Cancel;
	}

	public class CancelSendCommandEventArgs : System.EventArgs
	{
		public bool Cancel;
	}

	public class RetryEventArgs : System.EventArgs
	{
		public string Command;
		/// <summary>
		/// This is a plain int with no range enforced here, so zero and negative values are not
		/// rejected.
		/// </summary>
		public int RetryCount;
	}

	public delegate void AutoDetectingEventHandler(object sender, AutoDetectingEventArgs e);
	public delegate void CancelGetDataEventHandler(object sender, CancelGetDataEventArgs e);
	public delegate void CancelSendCommandEventHandler(object sender, CancelSendCommandEventArgs e);
	public delegate void CancelSendRawCommandEventHandler(object sender, CancelRawSendCommandEventArgs e);
	public delegate void ChildObjectChangeEventHandler(object sender, System.EventArgs e);
	/// <summary>
	/// Members take implicit values 0 through 3 in declaration order, so reordering them changes
	/// their numeric values.
	/// </summary>
	public enum ChildViewType
	{
		EditView,
		TextView,
		ControllerText, ControllerGraphics
	}
	public delegate void ConnectedEventHandler(object sender, ConnectedEventArgs e);
	public delegate void DisconnectedEventHandler(object sender, System.EventArgs e);
	public delegate void IndicatorIsStreamingEventHandler(object sender, System.EventArgs e);
	public delegate void ReceivedResponseEventHandler(object sender, System.EventArgs e);
	public delegate void ReceivingEventHandler(object sender, ReceivingEventArgs e);
	public delegate void RetryEventHandler(object sender, RetryEventArgs e);
	public delegate void SendingEventHandler(object sender, SendingEventArgs e);
	public delegate void SendingRawEventHandler(object sender, SendingRawEventArgs e);
	public delegate void UserCancelledCommandEventHandler(object sender, System.EventArgs e);
	public delegate void WaitingForResponseEventHandler(object sender, System.EventArgs e);
}
