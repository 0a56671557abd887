using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace Communications
{
	/// <summary>
	/// Summary description for IndicatorCommunications.
	/// </summary>
	public abstract class IndicatorCommunications
	{

		#region Events

		public event EventHandler<ReceivingEventArgs> Receiving;
		public event EventHandler<SendingEventArgs> Sending;

		#endregion

		#region Methods

		/// <summary>
		/// Calls Sleep(0) for a specified length of time to insure better accuracy of timing
		/// </summary>
		/// <param name="milliseconds">Delay length in ms</param>
		protected int Delay(int milliseconds)
		{
			// Busy-waits and yields every 25 polls. The returned elapsed time can exceed the
			// requested milliseconds.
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


		protected void OnReceiving(ReceivingEventArgs e)
		{
			Receiving?.Invoke(this, e);
		}

		protected void OnSending(SendingEventArgs e)
		{
			Sending?.Invoke(this, e);
		}

		/// <summary>
		/// removes the echo of the command when echo is turned on.
		/// checks to see if the incoming data starts with the command that
		/// was just issued.
		/// </summary>
		/// <param name="command"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		protected string StripEcho(string command, string data)
		{
			// Example: command "IISN\r" with data "IISN\r12.5\r" returns "12.5\r". Data that does
			// not start with the command is returned unchanged.
			if (data.StartsWith(command))
			{
				return data.Substring(command.Length);
			}
			else
			{
				return data;
			}
		}

		/// <summary>
		/// If an output stream has been specified, then write the incoming or outgoing
		/// data to the commLogStream.
		/// </summary>
		/// <param name="data">
		/// The data to be written.
		/// </param>
		/// <param name="isOutput">
		/// If True, then the data is outgoing, otherwise the data is incoming.
		/// </param>
		protected void WriteCommLog(string data, bool isOutput)
		{
		    if (CommLogStream == null) return;
		    // Control characters are spelled out so each message stays on one log line, e.g.
		    // "OK\r\n" is logged as "OK<CR><LF>".
		    var text = data.Replace("\r", "<CR>");
		    text = text.Replace("\n", "<LF>");
		    text = text.Replace("\t", "<TAB>");
		    text = text.Replace(((char)2).ToString(), "<STX>");
		    text = text.Replace(((char)3).ToString(), "<ETX>");
		    // " IN" is padded to the width of "OUT" so the columns line up.
		    CommLogStream.WriteLine("{0} [{1}] :{2}", isOutput ? "OUT" : " IN", DateTime.Now.ToLongTimeString(), text);
		    // Flushed after every line so the log is complete up to the last message even if the
		    // process stops.
		    CommLogStream.Flush();
		}

		protected abstract string WriteCommandToDevice(string command, int characterDelay, bool removeEcho,
			ReceiveProcessor receiveProcessor, Encoding encoding);

		#endregion

		#region C-Tors

		/// <summary>
		/// This constructor is used to initialize the <see cref="Encoding"/> property to ASCII.
		/// </summary>
		protected IndicatorCommunications(StreamWriter commLogStream = null)
		{
			CommLogStream = commLogStream;
			// ASCII is only the default. The convenience overloads in the derived classes pass
			// UTF8 explicitly for sending.
			Encoding = Encoding.ASCII;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Modify an outgoing command to insure proper formatting for a
		/// device. 
		/// Any carriage return/line feed (CRLF) combinations are changed to CR
		/// as this is the standard terminator for a command. 
		/// Any commands which are not CR terminated will have a CR character appended to them.
		/// </summary>
		/// <param name="command"></param>
		public static string PrepareOutgoingCommand(string command)
		{
			// remove the trailing new line if there is one.
			if (command.EndsWith("\r\n"))
			{
				// Only the LF is dropped and the CR is kept: "IISN\r\n" becomes "IISN\r", "IISN"
				// becomes "IISN\r", and an empty command becomes "\r".
				command = command.Substring(0, command.Length - 1);
			}

			// if the command does not end in a CR, then append one.
			if (!command.EndsWith("\r"))
			{
				command += "\r";
			}

			return command;
		}

		public virtual string SendData(string data, int characterDelay, Encoding encoding)
		{
			if (IsOpen == false)
			{
				throw new InvalidOperationException("Can not send data while the connection is closed.");
			}

			if (data == null)
			{
				throw new ArgumentNullException("data");
			}

			// Listeners see the trimmed text, while the untrimmed data is what gets written.
			OnSending(new SendingEventArgs(data.Trim()));

			return SendDataImpl(data, characterDelay, encoding);
		}

		protected abstract string SendDataImpl(string data, int characterDelay, Encoding encoding);

		protected static class NativeMethods
		{
			[DllImport("winmm.dll", EntryPoint = "timeGetTime")]
			public static extern int timeGetTime();
		}
		#endregion

		#region Properties

		public Encoding Encoding { get; set; }
		public abstract bool IsInSetupMode { get; }
		public abstract bool IsOpen { get; }

		protected StreamWriter CommLogStream { get; }

		#endregion
	}
}
