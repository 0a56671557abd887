using System;
using System.IO;
using System.Text;
using System.IO.Ports;

// Implemetation of TN-7 Communication Interface Multidrop Mode.

namespace Communications
{
	/// <summary>
	/// Multidrop framing. Commands are wrapped with STX and the drop address, and only replies
	/// framed for this address are returned.
	/// </summary>
	public class IndicatorCommunications485 : IndicatorCommunications232
	{
		private char m_address;

		/// <summary>
		/// Address must be between 1 and 255
		/// </summary>
		/// <param name="address"></param>
		/// <param name="portName"></param>
		/// <param name="baudRate"></param>
		/// <param name="parity"></param>
		/// <param name="dataBits"></param>
		/// <param name="stopBits"></param>
		public IndicatorCommunications485(byte address, string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, StreamWriter commLogStream) 
			: base(portName, baudRate, parity, dataBits, stopBits, commLogStream)
		{
			// A byte cannot exceed 255, so only the lower bound needs checking.
			if (address < 1)
			{
				throw new ArgumentOutOfRangeException("address", "Address must be between 1 and 255");
			}
			m_address = (char)address;
		}

        /// <summary>
		/// Address must be between 1 and 255
		/// </summary>
		/// <param name="address"></param>
		public IndicatorCommunications485(byte address)
        {
            // This constructor takes the base defaults: COM1, 9600 baud, no parity, 8 data bits,
            // one stop bit, no log.
            if (address < 1)
            {
                throw new ArgumentOutOfRangeException("address", "Address must be between 1 and 255");
            }
            m_address = (char)address;
        }

		protected string Unwrap(string incomingData)
		{
			var result = "";

			// Incoming message is unwrapped as follows:
			//
			// STX Rx ASCII Message ETX CR
			//
			//	0   1  2 - (N - 3)   N N+1
			//
			// Note that any ETX (03) characters within Message data in the frame is non-printable so this is not conflicting.
			if (incomingData.Length >= 5)
			{
				// Find the STX at index 0 or, due to the nature of RS-485 we might be seeing "ECHO" of the command we sent so scan forward from 0 to see
				// if we see STX and 'address'.

				var workIndex = incomingData.IndexOf((char)0x02);
				// Each STX is examined in turn until a frame for this address with ETX CR after
				// the STX is found; otherwise the result is an empty string.
				while (workIndex > -1)
				{
					// If the ETX preceedes the CR and address, ignore this sentence by setting the string to empty, otherwise construct the unwrapped result
					if (incomingData.IndexOf("\x03\r", workIndex, StringComparison.Ordinal) > -1 && char.Parse(incomingData.Substring(workIndex + 1, 1)) == m_address)
					{
						// Example: "\x02" + (char)1 + "12.5" + "\x03\r" is 8 characters with STX
						// at 0, so Substring(2, 4) gives "12.5", returned as "12.5\r".
						result = incomingData.Substring(workIndex + 2, Math.Max(0, incomingData.Length - workIndex - 4)) + "\r";
						break;
					}
					workIndex = incomingData.IndexOf((char)0x02, workIndex + 1);
				}
			}

			return result;
		}

		protected string Wrap(string outgoingData)
		{
			var sb = new StringBuilder();

			// Prepare outgoing data
			//
			// STX Add ASCII Message CR
			// 0   1  2
			sb.Append((char)2);
			// The address goes out as one raw character, not as decimal digits: address 65 is sent
			// as 'A'.
			sb.Append(m_address.ToString());
			sb.Append(outgoingData);
			// A command that already ends in CR does not get a second CR.
			if (!outgoingData.EndsWith("\r"))
			{
				sb.Append("\r");
			}
			return sb.ToString();
		}

		protected override string WriteCommandToDevice(string command, int characterDelay, bool removeEcho, ReceiveProcessor receiveProcessor, Encoding encoding)
		{
			// initializations
			var inputBuffer = new StringBuilder(255);
			var result = "";

			// clear any characters from serial buffer before sending new command
			CommPort.DiscardInBuffer();

			var outgoingCommand = Wrap(command);
			WriteCommLog(outgoingCommand, true);

			// send the command
			SendData(outgoingCommand, characterDelay, encoding);
			bool echoed = false;
			var lengthBefore = 0;
			do
			{
				// process the response from receiveProcessor
				lengthBefore = inputBuffer.Length;
				receiveProcessor.Receive(inputBuffer, outgoingCommand);

				var inputString = inputBuffer.ToString();
				WriteCommLog(inputString, false);

				// if echo is on, then remove the command echo from the response.
				if (removeEcho)
				{
					var strippedEcho = StripEcho(command, inputString);
					if ((strippedEcho.Length == 0) && (inputString.Length > 0))
					{
						echoed = true;
					}
					result = strippedEcho;
				}
				else
				{
					result = inputString;
					break;
				}
			} while (result.Length == 0 && echoed && inputBuffer.Length > lengthBefore);

			// Any reply that is not a complete frame for this address comes back as an empty
			// string.
			return Unwrap(result);
		}

		public byte Address
		{
			get
			{
				return (byte)m_address;
			}
			set
			{
				if (value < 1)
				{
					throw new ArgumentOutOfRangeException("value", "Address must be between 1 and 255");
				}
				m_address = (char)value;
			}
		}
	}
}
