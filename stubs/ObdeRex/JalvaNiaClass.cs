// Stand-in for the ObdeRex "JalvaNia" serial-communications ActiveX (third-party, not served, no COM
// here). A small working replacement over System.IO.Ports.SerialPort with only the members the
// program's parts call (082 SerialMonitorModeForm, the Library's RS-232/485 communications, the
// rev590/rev120 CommData baud and bits switching). Joined with 077's interop fragment (the event
// interface and its delegates) into one ObdeRex assembly.
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace ObdeRex
{
    public enum CommInputMode
    {
        comInputModeText = 0,
    }

    public enum Handshaking
    {
        comHandshakingNone = 0,
    }

    public enum CommCommand
    {
    }

    /// <summary>
    /// An MSComm-like serial port: Settings "baud,parity,data,stop" (e.g. "9600,N,8,1"), CommPort a
    /// port number or a device name or path, PortOpen opens and closes it, Output writes, received
    /// text collects in a buffer that Input takes and InBufferCount counts or (set) clears, and
    /// Receive is raised once the buffer holds RThreshold characters or more (RThreshold 0: never).
    /// </summary>
    public class JalvaNiaClass
    {
        /// <summary>Strings go out and come in as the control's Windows code page (1252) bytes.</summary>
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);
        private readonly StringBuilder m_inBuffer = new StringBuilder();
        private SerialPort m_port;
        private Thread m_reader;
        private volatile bool m_closing;

        public event _IJalvaNiaEvents_ReceiveEventHandler Receive;

        public string Settings { get; set; } = "9600,N,8,1";
        public object CommPort { get; set; } = 1;
        public string SerialNumber { get; set; }
        public bool AutoReceive { get; set; }
        public bool AutoSend { get; set; }
        public bool CommEcho { get; set; }
        public bool InputEcho { get; set; }
        public int RThreshold { get; set; }
        /// <summary>Characters Input takes at most; 0 takes the whole buffer.</summary>
        public int InputLen { get; set; }
        public int InTimeOut { get; set; }
        public int InBufferSize { get; set; } = 1024;
        public CommInputMode InputMode { get; set; }
        public Handshaking Handshaking { get; set; }

        public bool PortOpen
        {
            get { return m_port != null && m_port.IsOpen; }
            set
            {
                if (value == PortOpen)
                    return;
                if (value)
                    Open();
                else
                    Close();
            }
        }

        /// <summary>Takes the received text (InputLen characters, or all) out of the buffer.</summary>
        public object Input
        {
            get
            {
                lock (m_inBuffer)
                {
                    int count = InputLen > 0 ? Math.Min(InputLen, m_inBuffer.Length) : m_inBuffer.Length;
                    string text = m_inBuffer.ToString(0, count);
                    m_inBuffer.Remove(0, count);
                    return text;
                }
            }
        }

        /// <summary>Writes a string (or a byte array) to the port.</summary>
        public object Output
        {
            set
            {
                if (!PortOpen)
                    throw new InvalidOperationException("Port is not open.");
                byte[] data = value as byte[] ?? Ansi.GetBytes(Convert.ToString(value));
                m_port.Write(data, 0, data.Length);
            }
        }

        /// <summary>Characters waiting in the receive buffer; setting it empties the buffer.</summary>
        public int InBufferCount
        {
            get { lock (m_inBuffer) return m_inBuffer.Length; }
            set
            {
                lock (m_inBuffer)
                {
                    if (PortOpen)
                        m_port.DiscardInBuffer();
                    m_inBuffer.Length = 0;
                }
            }
        }

        /// <summary>A number names COMn (on Linux /dev/ttyS(n-1)); any other text is the device name or path.</summary>
        private string PortName
        {
            get
            {
                string port = Convert.ToString(CommPort).Trim();
                int number;
                if (!int.TryParse(port, out number))
                    return port;
                return Environment.OSVersion.Platform == PlatformID.Unix ? "/dev/ttyS" + (number - 1) : "COM" + number;
            }
        }

        private void Open()
        {
            string[] fields = Settings.Split(',');
            var port = new SerialPort(PortName, int.Parse(fields[0].Trim()));
            switch (char.ToUpperInvariant(fields[1].Trim()[0]))
            {
                case 'E': port.Parity = Parity.Even; break;
                case 'O': port.Parity = Parity.Odd; break;
                case 'M': port.Parity = Parity.Mark; break;
                case 'S': port.Parity = Parity.Space; break;
                default: port.Parity = Parity.None; break;
            }
            port.DataBits = int.Parse(fields[2].Trim());
            string stop = fields.Length > 3 ? fields[3].Trim() : "1";
            port.StopBits = stop == "2" ? StopBits.Two : stop == "1.5" ? StopBits.OnePointFive : StopBits.One;
            port.Handshake = Handshake.None;
            port.ReadTimeout = 50;
            port.Open();

            m_port = port;
            m_closing = false;
            lock (m_inBuffer)
                m_inBuffer.Length = 0;
            m_reader = new Thread(ReadLoop) { IsBackground = true, Name = "JalvaNia " + port.PortName };
            m_reader.Start(port);
        }

        private void Close()
        {
            m_closing = true;
            if (m_reader != Thread.CurrentThread)
                m_reader?.Join(1000);
            m_reader = null;
            m_port.Close();
            m_port = null;
        }

        /// <summary>Moves what arrives into the receive buffer and raises Receive at RThreshold.</summary>
        private void ReadLoop(object state)
        {
            var port = (SerialPort)state;
            var chunk = new byte[4096];
            while (!m_closing)
            {
                int read;
                try
                {
                    read = port.BaseStream.Read(chunk, 0, chunk.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception)
                {
                    return;
                }
                if (read <= 0)
                    continue;
                int count;
                lock (m_inBuffer)
                {
                    m_inBuffer.Append(Ansi.GetString(chunk, 0, read));
                    count = m_inBuffer.Length;
                }
                if (RThreshold > 0 && count >= RThreshold)
                    Receive?.Invoke();
            }
        }
    }
}
