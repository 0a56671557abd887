/*
 * Contract that builds an ICustomTcpListener for a given IP address and port.
 */
using System;
using System.Net;

namespace EVTADOR.IO.Net
{
	public interface ICustomTcpListenerFactory
	{
		ICustomTcpListener Create(IPAddress address, Int32 port);
	}
}
