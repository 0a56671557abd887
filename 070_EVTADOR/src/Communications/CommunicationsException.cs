/*
 * Exception the TCP send path throws when writing to the socket fails, with the original failure
 * kept as the inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace Communications
{
	[Serializable]
	public class CommunicationsException : Exception, ISerializable
	{
		public CommunicationsException()
		{
		}

		public CommunicationsException(string message) : base(message)
		{
		}

		public CommunicationsException(string message, Exception e) : base(message, e)
		{
		}

		/// <summary>
		/// Serialization constructor that restores the message and inner exception.
		/// </summary>
		protected CommunicationsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
