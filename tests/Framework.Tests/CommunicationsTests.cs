/*
 * Exercises IndicatorCommunicationsTCP and the static PrepareOutgoingCommand against a
 * StandInDevice listening on loopback TCP. Each test sets the device's Echo, Refuse or Silent
 * mode, opens the link, and checks what SendImmediateCommand returned, how long it took and which
 * commands the device recorded. xUnit builds a fresh instance per test, so every test gets its own
 * device, port and connection. Two tests make their own endpoint instead: a bare echoing
 * TcpListener, and a CommunicationsFactory driven by a settings object.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Communications;
using EVTADOR.Settings;
using IndicatorStandIn;
using Xunit;

namespace Framework.Tests
{
    /// <summary>
    /// The rules of 070's Communications classes that the iRite preprocessor's deploy rests on, against
    /// the indicator stand-in over TCP.
    /// </summary>
    public class CommunicationsTests : IDisposable
    {
        private readonly StandInDevice m_device = new StandInDevice();
        private readonly int m_port;
        private readonly IndicatorCommunicationsTCP m_comm;

        public CommunicationsTests()
        {
            // Port 0 lets the system choose a free port; the returned port is the one both the
            // link and the factory test connect to.
            m_port = m_device.StartTcp(0);
            // The constructor does not open the link; each test calls Open itself, which lets the
            // setup-mode test see no traffic before Open.
            m_comm = new IndicatorCommunicationsTCP("127.0.0.1", m_port, null);
        }

        public void Dispose()
        {
            m_comm.Dispose();
            m_device.Dispose();
        }

        /// <summary>
        /// Every command passes through PrepareOutgoingCommand, so it ends in one carriage return.
        /// maxRetry counts resends: 2 gives three sends, as SilenceIsRetriedThenFails records. The
        /// result is true only when the command is acknowledged.
        /// </summary>
        private bool Send(string command, int timeoutMs, int maxRetry) =>
            m_comm.SendImmediateCommand(IndicatorCommunications.PrepareOutgoingCommand(command), 0,
                TimeSpan.FromMilliseconds(timeoutMs), maxRetry, Encoding.UTF8);

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AcknowledgedCommandSucceedsWithOrWithoutEcho(bool echo)
        {
            m_device.Echo = echo;
            m_comm.Open();

            // The device records commands without their carriage return and applies assignments,
            // so GROSS then reads 100 whether or not it echoed.
            Assert.True(Send("GROSS=100", 5000, 0));
            Assert.True(Send("PCLR", 5000, 0));
            Assert.Equal(new[] { "GROSS=100", "PCLR" }, m_device.Commands);
            Assert.Equal("100", m_device.GetValue("GROSS"));
        }

        [Fact]
        public void RefusalFailsAtOnceWithoutRetry()
        {
            m_device.Refuse = true;
            m_comm.Open();
            var watch = Stopwatch.StartNew();

            // The single recorded PCLR shows the refusal was not resent, and the 4000 ms bound
            // shows the call did not wait out its 5000 ms timeout.
            Assert.False(Send("PCLR", 5000, 3));
            Assert.True(watch.ElapsedMilliseconds < 4000);
            Assert.Equal(new[] { "PCLR" }, m_device.Commands);
        }

        [Fact]
        public void SilenceIsRetriedThenFails()
        {
            m_device.Silent = true;
            m_comm.Open();

            // One first send plus two retries gives three PCLR, each left unanswered for 200 ms.
            Assert.False(Send("PCLR", 200, 2));
            Assert.Equal(new[] { "PCLR", "PCLR", "PCLR" }, m_device.Commands);
        }

        [Fact]
        public void AnEchoWithoutAReplyTimesOut()
        {
            // An indicator that echoes each command but never answers it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The server writes back every byte it reads until the client closes, so the link's
            // only input is its own echoed command.
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var buffer = new byte[256];
                    int read;
                    while ((read = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                        client.GetStream().Write(buffer, 0, read);
                }
            });
            using (var comm = new IndicatorCommunicationsTCP("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, null))
            {
                comm.Open();
                // Running the send on a task lets Wait(5000) bound the test. A false result shows
                // the echo alone was not taken as an acknowledgement.
                var send = Task.Run(() => comm.SendImmediateCommand(IndicatorCommunications.PrepareOutgoingCommand("PCLR"), 0,
                    TimeSpan.FromMilliseconds(200), 0, Encoding.UTF8));

                Assert.True(send.Wait(5000));
                Assert.False(send.Result);
            }
            // Disposing comm has closed the connection, which ends the server's read loop; Stop
            // then releases the listening port.
            listener.Stop();
        }

        [Fact]
        public void SetupModeIsAskedWithKnixOnlyWhenOpen()
        {
            // Before Open the property answers false without sending anything, as the empty
            // command list confirms.
            Assert.False(m_comm.IsInSetupMode);
            Assert.Empty(m_device.Commands);

            m_comm.Open();
            Assert.True(m_comm.IsOpen);
            // Each read of IsInSetupMode on an open link sends KNIX. The accepted query gives true
            // and, once Refuse is set, the refused one gives false, so two KNIX are recorded.
            Assert.True(m_comm.IsInSetupMode);
            m_device.Refuse = true;
            Assert.False(m_comm.IsInSetupMode);
            Assert.Equal(new[] { "KNIX", "KNIX" }, m_device.Commands);

            m_comm.Close();
            Assert.False(m_comm.IsOpen);
        }

        [Theory]
        [InlineData("PCLR", "PCLR\r")]
        [InlineData("PCLR\r", "PCLR\r")]
        [InlineData("PCLR\r\n", "PCLR\r")]
        [InlineData("", "\r")]
        public void OutgoingCommandEndsInOneCarriageReturn(string command, string expected)
        {
            // As the cases show, a trailing CR or CRLF collapses to a single CR, and an empty
            // command becomes a lone CR.
            Assert.Equal(expected, IndicatorCommunications.PrepareOutgoingCommand(command));
        }

        [Fact]
        public void FactoryBuildsTheChannelTheReloadedSettingsSelect()
        {
            // CommMethod changes only inside FakeSettings.Load. So the channel type that each
            // GetCommunications returns after StoredMethod changes shows the factory reloads its
            // settings on every call.
            var settings = new FakeSettings { IpAddress = "127.0.0.1", StoredPort = m_port };
            var factory = new CommunicationsFactory(log4net.LogManager.GetLogger(GetType()), settings);

            settings.StoredMethod = CommunicationMethods.TCPIP;
            using (var comm = factory.GetCommunications(null))
            {
                Assert.IsType<IndicatorCommunicationsTCP>(comm);
                comm.Open();
                Assert.True(comm.IsInSetupMode);
            }

            settings.StoredMethod = CommunicationMethods.RS232;
            Assert.IsType<IndicatorCommunications232>(factory.GetCommunications(null));
            settings.StoredMethod = CommunicationMethods.Usb;
            // A USB method yields no channel at all.
            Assert.Null(factory.GetCommunications(null));
        }

        /// <summary>Settings whose Load takes the stored method and port, as a settings file would give them.</summary>
        private sealed class FakeSettings : ICommunicationsSettings
        {
            /// <summary>
            /// Read only by Load, which copies them into CommMethod and TcpPort; the serial
            /// properties keep fixed defaults.
            /// </summary>
            public CommunicationMethods StoredMethod;
            public int StoredPort;

            public bool Load()
            {
                CommMethod = StoredMethod;
                TcpPort = StoredPort;
                return true;
            }

            public bool Save() => true;
            public void LoadDefaults() { }
            public CommunicationMethods CommMethod { get; set; }
            public string CommPort { get; set; } = "COM1";
            public int BaudRate { get; set; } = 9600;
            public Parity Parity { get; set; }
            public int DataBits { get; set; } = 8;
            public StopBits StopBits { get; set; } = StopBits.One;
            public string IpAddress { get; set; }
            public int TcpPort { get; set; }
        }
    }
}
