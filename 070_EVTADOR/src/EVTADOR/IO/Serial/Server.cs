/*
 * Manages a fixed set of serial connections. There is one per entry in the settings array, each
 * resolved by that entry's name through the factory. Start opens them, Broadcast writes the same
 * text to each, and Close or Dispose closes all of them.
 */
using System;
using System.Collections.Generic;

using EVTADOR.IO.Net;
using log4net;

namespace EVTADOR.IO.Serial
{
    public class Server : IServer, IDisposable
    {
        private readonly ISerialConnectionFactory m_connectionFactory;
        private List<SerialConnection> m_connections;
        private readonly ILog m_logger;

        public Server(ILog logger, ISerialConnectionFactory connectionFactory, String[] serialSettings)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "logger is null.");
            }

            if (connectionFactory == null)
            {
                throw new ArgumentNullException("connectionFactory", "connectionFactory is null.");
            }

            // At least one setting is required, so the server always holds at least one
            // connection.
            if (serialSettings == null || serialSettings.Length == 0)
            {
                throw new ArgumentException("serialSettings is null or empty.", "serialSettings");
            }
    

            m_logger = logger;
            m_connectionFactory = connectionFactory;
            m_connections = new List<SerialConnection>();

            // If the factory throws for any entry, construction fails and no server is returned.
            Array.ForEach(serialSettings, str => 
            {
                m_connections.Add(m_connectionFactory.Create(str));
            });
        }

        public void Broadcast(string message)
        {
            // Connections that are not open skip the write silently, so a broadcast only reaches
            // open ports.
            m_connections.ForEach(conn => conn.SendData(message));
        }

        public void Close()
        {
            m_connections.ForEach(conn => conn.Close());
        }

        /// <summary>
        /// Disposing only closes the connections, and each one closes its port on a thread-pool
        /// thread, so the ports may still be open when this returns.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        public void Start()
        {
            // Each open is wrapped separately so one failing port does not stop the rest from
            // opening.
            foreach(var connection in m_connections)
            {
                try
                {
                   connection.Open();
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                }
            }
        }
    }
}
