using System.Text;

namespace EVTADOR.Revolution.Interfaces
{
  /// <summary>
  /// Communications class for accessing the COM port.
  /// </summary>
	public interface IIndicatorComm
	{
		/// <summary>
		/// Events fire during connect, send and receive; CancelGetData and the CancelSend events
		/// let a handler stop the current call.
		/// </summary>
		event AutoDetectingEventHandler AutoDetecting;
		event CancelGetDataEventHandler CancelGetData;
		event CancelSendCommandEventHandler CancelSendCommand;
		event CancelSendRawCommandEventHandler CancelSendRawCommand;
		event ConnectedEventHandler Connected;
		event DisconnectedEventHandler Disconnected;
		event IndicatorIsStreamingEventHandler IndicatorIsStreaming;
		event ReceivedResponseEventHandler ReceivedResponse;
		event ReceivingEventHandler Receiving;
		event RetryEventHandler Retry;
		event SendingEventHandler Sending;
		event SendingRawEventHandler SendingRawCommand;
		event UserCancelledCommandEventHandler UserCancelledCommand;
		event WaitingForResponseEventHandler WaitingForResponse;

		/// <summary>
		/// CommType tells which kind of link is in use, serial or Bluetooth.
		/// </summary>
		string CommType {get;}

        /// <summary>
        /// True if the port is configured as a Bluetooth port.
        /// </summary>
        bool IsBluetoothPort {get;}

		/// <summary>
	    /// Indicates whether the underlying comm port is still connected
		/// Useful if you need to check connection status outside of a connect/send/receive cycle
		/// </summary>
		bool IsConnected {get;}

		/// <summary>
		/// Determine if the indicator supports streaming.
		/// </summary>
		bool IsStreaming {get;}

		/// <summary>
		/// Disconnect and close any resources still open.
		/// </summary>
		void Disconnect();

		/// <summary>
		/// Returns a reference to any underlying communications object, for use in an extension.
		/// </summary>
		object GetCommunicationsObject();

        /// <returns>Returns the response data string or null if the connection failed</returns>
        string GetData(string command, bool suspendEvents);

        /// <returns>Returns the response data string or null if the connection failed</returns>
 		string GetData(string command, int characterDelay, bool suspendEvents);

	    /// <returns>Returns the response data string or null if the connection failed</returns>
        string GetData(string command, bool suspendEvents, bool removeEcho);

        /// <summary>
        /// Like the other GetData overloads, returns null when the connection failed, so callers
        /// must check before parsing.
        /// </summary>
        string GetData(string command, int characterDelay, bool suspendEvents, bool removeEcho);

        /// <returns>Returns the response data string or null if the connection failed</returns>
	    string GetData(string command, int characterDelay, bool suspendEvents, bool removeEcho, Encoding encoding);

	    /// <returns>Returns the response data string or null if the connection failed</returns>
        string GetData(string command, int characterDelay, int waitDelayMilliseconds, bool suspendEvents, bool removeEcho, Encoding encoding);

	    /// <returns>True if the command was accepted by the indicator, False if the command was not recognized by the indicator or if there was a timeout waiting for a response.</returns>
		bool SendCommand(string command);

        /// <returns>True if the command was accepted by the indicator, False if the command was not recognized by the indicator or if there was a timeout waiting for a response.</returns>
        bool SendCommand(string command, int characterDelay);

        /// <returns>True if the command was accepted by the indicator, False if the command was not recognized by the indicator or if there was a timeout waiting for a response.</returns>
        bool SendCommand(string command, int characterDelay, int responseTimeout, int maxRetryCount);

        /// <returns>True if the command was accepted by the indicator, False if the command was not recognized by the indicator or if there was a timeout waiting for a response.</returns>
        bool SendCommand(string command, int characterDelay, int responseTimeout, int maxRetryCount, Encoding encoding);

	    /// <returns>Returns the response data string or null if the connection failed</returns>
	    string SendRawCommand(string command, bool suspendEvents, bool removeEcho);

	    /// <returns>Returns the response data string or null if the connection failed</returns>
		string SendRawCommand(string command, bool suspendEvents, bool removeEcho, int waitDelay);

	    /// <returns>Returns the response data string or null if the connection failed</returns>
 		string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho);

	    /// <returns>Returns the response data string or null if the connection failed</returns>
 		string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho, int waitDelay);

	    /// <returns>Returns the response data string or null if the connection failed</returns>
        string SendRawCommand(string command, int characterDelay, bool suspendEvents, bool removeEcho, int waitDelay, Encoding encoding);
	}
}
