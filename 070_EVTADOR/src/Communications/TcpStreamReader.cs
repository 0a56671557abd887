using System.Net.Sockets;
using System.Text;

namespace Communications
{
	/// <summary>
	/// Reads what the socket holds without blocking and decodes it; a character split across two
	/// reads is kept by the decoder until its last byte arrives. Shared by the TCP receive processors.
	/// </summary>
	internal sealed class TcpStreamReader
	{
		private readonly NetworkStream _stream;
		private readonly Decoder _decoder;
		private readonly byte[] _buffer = new byte[1024];

		public TcpStreamReader(NetworkStream stream, Encoding encoding)
		{
			_stream = stream;
			_decoder = encoding.GetDecoder();
		}

		/// <summary>
		/// Returns the text received so far, or an empty string when nothing is waiting.
		/// </summary>
		public string ReadExisting()
		{
			var sb = new StringBuilder();
			while (_stream.DataAvailable)
			{
				var count = _stream.Read(_buffer, 0, _buffer.Length);
				if (count <= 0)
				{
					break;
				}

				var chars = new char[_decoder.GetCharCount(_buffer, 0, count)];
				_decoder.GetChars(_buffer, 0, count, chars, 0);
				sb.Append(chars);
			}

			return sb.ToString();
		}
	}
}
