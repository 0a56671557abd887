/*
 * A mail server on loopback port 25 that a background thread runs for the tests. It serves one
 * connection at a time with fixed SMTP replies and records every line the client sends, including
 * the message body. When the session ends it adds that transcript to Messages. Dispose stops the
 * listener, which makes the blocked accept throw and ends the thread through the catch. If port 25
 * cannot be bound, the constructor throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Revolution.Tests
{
    /// <summary>
    /// A mail server for the tests on 127.0.0.1:25 (the port SmtpClient uses for the host name in
    /// AppSettings.HostName): accepts every message and keeps each one's transcript.
    /// </summary>
    internal sealed class FakeSmtp : IDisposable
    {
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 25);
        private readonly Thread m_thread;
        /// <summary>
        /// The server thread adds one transcript per finished connection, under a lock on the list
        /// itself.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        public FakeSmtp()
        {
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true };
            m_thread.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // The next client is not accepted until this session ends with QUIT or a
                    // closed connection.
                    using (TcpClient client = m_listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                        var transcript = new StringBuilder();
                        writer.WriteLine("220 localhost ready");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            transcript.AppendLine(line);
                            // Commands are matched on their first four characters uppercased, so
                            // "MAIL FROM:<...>" becomes MAIL and gets "250 ok". Lines shorter than
                            // four characters are compared whole.
                            string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                            if (verb == "DATA")
                            {
                                writer.WriteLine("354 go ahead");
                                // Body lines are recorded until the lone "." line, which is not
                                // recorded; a closed connection also ends the body.
                                while ((line = reader.ReadLine()) != null && line != ".")
                                    transcript.AppendLine(line);
                                writer.WriteLine("250 queued");
                            }
                            else if (verb == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else
                                writer.WriteLine("250 ok");
                        }
                        // Recorded even when the client closes without QUIT.
                        lock (Messages)
                            Messages.Add(transcript.ToString());
                    }
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        public void Dispose()
        {
            m_listener.Stop();
        }
    }
}
