namespace EVTADOR.Revolution.Library
{
    using System.Net.Sockets;

    /// <summary>
    /// TcpClient that shows its socket and whether it is still connected, for the network
    /// monitor's own connection and the network indicator link.
    /// </summary>
    public class RevTcpClient : TcpClient
    {
        public RevTcpClient() : base() { }

        /// <summary>The underlying socket (TcpClient.Client).</summary>
        public Socket Socket { get { return Client; } }

        /// <summary>True while the socket is connected as of its last operation.</summary>
        public bool IsConnected { get { return Client != null && Client.Connected; } }
    }
}
