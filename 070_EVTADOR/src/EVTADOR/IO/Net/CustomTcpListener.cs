/*
 * Listens on an address and port and hands each accepted socket to the client factory, which
 * returns it as an ICustomTcpClient. The explicit interface members forward to TcpListener, so
 * callers can Start, poll Pending and Accept through the interface.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace EVTADOR.IO.Net
{
    public class CustomTcpListener : TcpListener, ICustomTcpListener
    {
        private readonly ICustomTcpClientFactory _clientFactory;

        public CustomTcpListener(ICustomTcpClientFactory clientFactory, IPAddress address, Int32 port)
            : base(address, port)
        {
            if (clientFactory == null)
            {
                throw new ArgumentNullException("clientFactory", "clientFactory is null.");
            }

            _clientFactory = clientFactory;
        }

        public ICustomTcpClient Accept()
        {
            // AcceptSocket blocks until a connection arrives. TcpListener throws if Start has not
            // been called first.
            return _clientFactory.Create(AcceptSocket());
        }

        void ICustomTcpListener.Stop()
        {
            Stop();
        }

        void ICustomTcpListener.Start()
        {
            Start();
        }

        Boolean ICustomTcpListener.Pending()
        {
            return Pending();
        }

        TcpClient ICustomTcpListener.AcceptTcpClient()
        {
            return AcceptTcpClient();
        }
    }
}
