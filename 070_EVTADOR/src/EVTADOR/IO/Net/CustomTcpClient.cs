/*
 * Wraps an already connected Socket in a TcpClient that also implements ICustomTcpClient.
 * ConnectionAlive checks whether the peer has closed the connection without reading any data.
 */
using System;
using System.Net.Sockets;

using log4net;

namespace EVTADOR.IO.Net
{
    public class CustomTcpClient : TcpClient, ICustomTcpClient
    {
        public CustomTcpClient(Socket socket)
        {
            Client = socket;
            // Active only records that this client is connected. TcpClient otherwise sets it only
            // after its own Connect.
            base.Active = true;
        }

        public new Boolean Active
        {
            get
            {
                return base.Active;
            }
        }

        public Boolean ConnectionAlive
        {
            get
            {
                try
                {
                    // Poll waits up to 1000 microseconds. A readable socket with no bytes
                    // available means the peer closed or reset the connection, so this reports
                    // false. Any exception also reports false.
                    if (Client.Poll(1000, SelectMode.SelectRead) 
                        && (Client.Available == 0))
                    {
                        return false;
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public Socket Socket
        {
            get
            {
                return Client;
            }
        }

        Socket ICustomTcpClient.Client
        {
            get
            {
                return Client;
            }
        }

        void ICustomTcpClient.Close()
        {
            Close();
        }
    }
}
