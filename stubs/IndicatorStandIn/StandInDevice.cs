// The indicator stand-in (a device: plain). Real weighing indicators can't be had here; this small
// server speaks their command protocol so the program and tools can be run and tested: over TCP on
// 127.0.0.1 and over a pseudo-terminal for the RS-232 paths. Commands end in CR (CRLF tolerated);
// replies end in CR LF. NAME=VALUE -> OK (kept); NAME -> the kept value; DUMPALL -> every kept
// NAME=VALUE line; VERSION and the verify command -> the configured version; mode commands -> OK;
// anything else -> ??. A frame STX addr command CR (RS-485) is answered STX addr reply ETX CR.
// A binary packet (the cyleDex's: 0xF1, command, sub-command, data, 7-bit checksum, 0xF2) is
// unwrapped. One that begins a longer packet kept under its command and sub-command (a seed) is a
// read of it, as is one of at most a one-byte address that a write under the neighbouring
// sub-command begins with (one up for a read that names an address: a cell, platform, system...;
// one down for a read of the board's own settings): it is answered with the kept data. Any other
// packet longer than a header and a one-byte address is a write, kept and acknowledged; the rest,
// and a bad checksum, is NAKed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace IndicatorStandIn
{
    public class StandInDevice : IDisposable
    {
        private static readonly Encoding Ansi = Encoding.GetEncoding(28591);
        private readonly List<string> m_commands = new List<string>();
        private readonly List<Action> m_stops = new List<Action>();
        private readonly List<Thread> m_threads = new List<Thread>();
        private volatile bool m_stopped;

        private const char PacketStart = '\xF1', PacketEnd = '\xF2';
        private const byte PacketAck = 0x06, PacketNak = 0x15, NakBadCommand = 0x80, NakBadCrc = 0x9D;

        /// <summary>The kept packets (command, sub-command, data), oldest first.</summary>
        public List<byte[]> Packets { get; } = new List<byte[]>();

        /// <summary>The kept settings, in the order they were first set.</summary>
        public List<KeyValuePair<string, string>> Values { get; } = new List<KeyValuePair<string, string>>();
        /// <summary>The reply to VERSION and to VerifyCommand.</summary>
        public string Version { get; set; } = "1.00";
        public string VerifyCommand { get; set; } = "VERSION";
        /// <summary>Commands answered OK; a name ending in '*' matches by prefix, one starting with '*' by suffix.</summary>
        public List<string> ModeCommands { get; } = new List<string>
        {
            "KNIX", "KCOMMIT", "PCLR", "DB.DELALL", "SAVE.CFG", "WDGT.CLR", "CW.CLRALL", "UPDATE*START", "UPDATE*END",
        };
        /// <summary>Echo each answered command (and CR LF) before the reply (not in RS-485 frames).</summary>
        public bool Echo { get; set; }
        /// <summary>Answer ?? to everything.</summary>
        public bool Refuse { get; set; }
        /// <summary>Answer nothing (for timeouts).</summary>
        public bool Silent { get; set; }
        /// <summary>When set, each command received is appended to this file as a line.</summary>
        public string LogFile { get; set; }

        /// <summary>Every command received so far (without its line end; a packet as its bytes in hex), oldest first.</summary>
        public string[] Commands
        {
            get { lock (m_commands) return m_commands.ToArray(); }
        }

        /// <summary>Keeps NAME=VALUE pairs: each argument or file line holding '=' is one pair.</summary>
        public void Seed(IEnumerable<string> pairs)
        {
            foreach (string pair in pairs.Where(p => p.Contains("=")))
                Set(pair.Substring(0, pair.IndexOf('=')).Trim(), pair.Substring(pair.IndexOf('=') + 1).Trim());
        }

        /// <summary>Keeps a packet (command, sub-command, data) as if written: replaces the one kept under the same command, sub-command and first data byte.</summary>
        public void KeepPacket(byte[] packet)
        {
            lock (Packets)
            {
                Packets.RemoveAll(p => p[0] == packet[0] && p[1] == packet[1] && (p.Length > 2 ? p[2] : -1) == (packet.Length > 2 ? packet[2] : -1));
                Packets.Add(packet);
            }
        }

        public string GetValue(string name)
        {
            lock (Values)
                return Values.Where(v => v.Key == name).Select(v => v.Value).FirstOrDefault();
        }

        private void Set(string name, string value)
        {
            lock (Values)
            {
                int index = Values.FindIndex(v => v.Key == name);
                if (index < 0)
                    Values.Add(new KeyValuePair<string, string>(name, value));
                else
                    Values[index] = new KeyValuePair<string, string>(name, value);
            }
        }

        /// <summary>The reply text (with its line ends) to one command, or "" for none.</summary>
        private string Answer(string command)
        {
            lock (m_commands)
            {
                m_commands.Add(command);
                if (LogFile != null)
                    File.AppendAllText(LogFile, command + Environment.NewLine);
            }
            string name = command.Trim();
            if (Silent || name.Length == 0)
                return "";
            if (Refuse)
                return "??\r\n";
            string reply;
            int equals = name.IndexOf('=');
            if (equals > 0)
            {
                Set(name.Substring(0, equals), name.Substring(equals + 1));
                reply = "OK";
            }
            else if (name.Equals("VERSION", StringComparison.OrdinalIgnoreCase) || name == VerifyCommand)
                reply = Version;
            else if (name.Equals("DUMPALL", StringComparison.OrdinalIgnoreCase))
            {
                lock (Values)
                    return string.Concat(Values.Select(v => v.Key + "=" + v.Value + "\r\n"));
            }
            else if (ModeCommands.Any(m => IsMatch(m, name)))
                reply = "OK";
            else
                reply = GetValue(name) ?? "??";
            return reply + "\r\n";
        }

        /// <summary>The reply (a wrapped packet) to the bytes between a packet's start and end, or "" for none.</summary>
        private string AnswerPacket(string inner)
        {
            byte[] bytes = Ansi.GetBytes(inner);
            byte[] packet = bytes.Take(Math.Max(bytes.Length - 1, 0)).ToArray();
            string command = BitConverter.ToString(packet).Replace('-', ' ');
            lock (m_commands)
            {
                m_commands.Add(command);
                if (LogFile != null)
                    File.AppendAllText(LogFile, command + Environment.NewLine);
            }
            if (Silent)
                return "";
            if (bytes.Length == 0 || bytes[bytes.Length - 1] != Checksum(packet))
                return Wrap(PacketNak, NakBadCrc);
            if (Refuse || packet.Length < 2)
                return Wrap(PacketNak, NakBadCommand);
            byte[] kept;
            lock (Packets)
                kept = Packets.LastOrDefault(p => p[0] == packet[0] && p.Length > packet.Length
                    && (p[1] == packet[1] || (packet.Length <= 3 && p[1] == (packet.Length == 3 ? packet[1] + 1 : packet[1] - 1)))
                    && p.Skip(2).Take(packet.Length - 2).SequenceEqual(packet.Skip(2)));
            if (kept != null)
                return Wrap(new[] { packet[0], packet[1] }.Concat(kept.Skip(2)).ToArray());
            if (packet.Length <= 3)
                return Wrap(PacketNak, NakBadCommand);
            KeepPacket(packet);
            return Wrap(PacketAck);
        }

        private static string Wrap(params byte[] packet)
        {
            return PacketStart + Ansi.GetString(packet) + (char)Checksum(packet) + PacketEnd;
        }

        private static byte Checksum(byte[] packet)
        {
            return (byte)(packet.Sum(b => b) & 0x7F);
        }

        private static bool IsMatch(string pattern, string name)
        {
            int star = pattern.IndexOf('*');
            if (star < 0)
                return string.Equals(pattern, name, StringComparison.OrdinalIgnoreCase);
            return name.Length >= pattern.Length - 1
                && name.StartsWith(pattern.Substring(0, star), StringComparison.OrdinalIgnoreCase)
                && name.EndsWith(pattern.Substring(star + 1), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Cuts the received text into CR-ended commands and sends each reply.</summary>
        private void Receive(StringBuilder pending, string text, Action<string> send)
        {
            pending.Append(text);
            string all = pending.ToString();
            int end;
            while ((end = all.IndexOf('\r')) >= 0 || all.IndexOf(PacketStart) >= 0)
            {
                int start = all.IndexOf(PacketStart);
                if (start >= 0 && (end < 0 || start < end))
                {
                    int stop = all.IndexOf(PacketEnd, start);
                    if (stop < 0)
                        break;
                    string answer = AnswerPacket(all.Substring(start + 1, stop - start - 1));
                    all = all.Substring(stop + 1);
                    if (answer.Length > 0)
                        send(answer);
                    continue;
                }
                string line = all.Substring(0, end).TrimStart('\n');
                all = all.Substring(end + 1);
                string reply;
                if (line.Length >= 2 && line[0] == '\x02')
                {
                    reply = Answer(line.Substring(2));
                    if (reply.Length > 0)
                        reply = "\x02" + line[1] + reply.TrimEnd('\r', '\n') + "\x03\r";
                }
                else
                {
                    reply = Answer(line);
                    if (Echo && reply.Length > 0)
                        reply = line + "\r\n" + reply;
                }
                if (reply.Length > 0)
                    send(reply);
            }
            pending.Length = 0;
            pending.Append(all);
        }

        private void Start(string name, ThreadStart work)
        {
            var thread = new Thread(work) { IsBackground = true, Name = name };
            lock (m_stops)
                m_threads.Add(thread);
            thread.Start();
        }

        /// <summary>Listens on 127.0.0.1:port (0 picks a free one) and returns the port.</summary>
        public int StartTcp(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            lock (m_stops)
                m_stops.Add(listener.Stop);
            Start("StandIn TCP", () =>
            {
                try
                {
                    while (!m_stopped)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        lock (m_stops)
                            m_stops.Add(client.Close);
                        Start("StandIn TCP client", () => ServeClient(client));
                    }
                }
                catch (Exception) { }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private void ServeClient(TcpClient client)
        {
            var pending = new StringBuilder();
            var buffer = new byte[4096];
            try
            {
                NetworkStream stream = client.GetStream();
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    Receive(pending, Ansi.GetString(buffer, 0, read), reply =>
                    {
                        byte[] data = Ansi.GetBytes(reply);
                        stream.Write(data, 0, data.Length);
                    });
            }
            catch (Exception) { }
            finally
            {
                client.Close();
            }
        }

        /// <summary>
        /// Creates a pseudo-terminal in raw mode, links linkPath to its slave device (replacing an
        /// old link) and serves the protocol on it; returns the slave's name (e.g. /dev/pts/3).
        /// </summary>
        public string StartPty(string linkPath)
        {
            int master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("Cannot create a pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            string slaveName = Marshal.PtrToStringAnsi(ptsname(master));
            // The slave stays open here too, so the master reads no EOF between two users of the port.
            int slave = open(slaveName, O_RDWR | O_NOCTTY);
            var termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            unlink(linkPath);
            if (symlink(slaveName, linkPath) != 0)
                throw new IOException("Cannot link " + linkPath + ": errno " + Marshal.GetLastWin32Error());
            Start("StandIn PTY", () =>
            {
                var pending = new StringBuilder();
                var buffer = new byte[4096];
                var poll = new PollFd { fd = master, events = POLLIN };
                while (!m_stopped)
                {
                    if (Poll(ref poll, 1, 100) <= 0)
                        continue;
                    int read = Read(master, buffer, buffer.Length);
                    if (read <= 0)
                    {
                        Thread.Sleep(50);
                        continue;
                    }
                    Receive(pending, Ansi.GetString(buffer, 0, read), reply =>
                    {
                        byte[] data = Ansi.GetBytes(reply);
                        for (int done = 0; done < data.Length && !m_stopped;)
                        {
                            int written = Write(master, data.Skip(done).ToArray(), data.Length - done);
                            if (written > 0)
                                done += written;
                        }
                    });
                }
                unlink(linkPath);
                close(slave);
                close(master);
            });
            return slaveName;
        }

        public void Dispose()
        {
            m_stopped = true;
            lock (m_stops)
            {
                foreach (Action stop in m_stops)
                {
                    try { stop(); }
                    catch (Exception) { }
                }
                m_stops.Clear();
            }
            // The threads end within a poll period once stopped; waiting for them keeps none running
            // past the owner (an AppDomain unloading under a thread in native code can crash Mono).
            Thread[] threads;
            lock (m_stops)
                threads = m_threads.ToArray();
            foreach (Thread thread in threads)
                thread.Join(1000);
        }

        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string linkPath);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(string path);
        [DllImport("libc", EntryPoint = "poll", SetLastError = true)] private static extern int Poll(ref PollFd fds, int count, int timeout);
        [DllImport("libc", EntryPoint = "read", SetLastError = true)] private static extern int Read(int fd, byte[] buffer, int count);
        [DllImport("libc", EntryPoint = "write", SetLastError = true)] private static extern int Write(int fd, byte[] buffer, int count);
    }
}
