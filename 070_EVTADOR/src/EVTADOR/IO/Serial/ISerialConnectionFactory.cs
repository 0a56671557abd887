using System;

namespace EVTADOR.IO.Serial
{
	public interface ISerialConnectionFactory
	{
		/// <summary>
		/// Returns the SerialConnection registered under this name.
		/// </summary>
		SerialConnection Create(String name);
	}
}
