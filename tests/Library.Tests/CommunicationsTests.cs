/*
 * Runs the same scenarios over three IIndicatorComm links (RS-232, RS-485 and TCP), each built by
 * the nested Link class against a StandInDevice seeded with GRADS and SC.CAPAC#1. A test connects
 * by sending VERSION and matching the reply against a pattern. It then changes the device's Silent
 * or Echo mode and checks SendCommand, GetData and the Connected, Retry and Receiving events. The
 * AppSettings collection keeps these tests from running in parallel with others sharing the
 * settings file, which the TCP link reads its address from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using IndicatorStandIn;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// The indicator links (RS-232 over a pseudo-terminal, RS-485 frames on it, TCP on 127.0.0.1)
    /// against the indicator stand-in, made the way the main form makes them
    /// (MainForm.CreateIndicatorComm) and connected as its connect dialog connects them. The
    /// serial cases need the pty shim preloaded (LD_PRELOAD=bin/stubs/libptyshim.so).
    /// </summary>
    [Collection("AppSettings")]
    public class CommunicationsTests
    {
        /// <summary>
        /// Matched against the device's VERSION reply; the mismatch test passes a pattern the reply
        /// does not match.
        /// </summary>
        private const string VERIFY_PATTERN = @"^1\.00";

        /// <summary>A stand-in device with the link to it; disposing both ends the test's traffic.</summary>
        private sealed class Link : IDisposable
        {
            public readonly StandInDevice Device = new StandInDevice();
            /// <summary>
            /// Held as the interface; Connect casts it back because each concrete type's Connect
            /// takes different arguments.
            /// </summary>
            public IIndicatorComm Comm;
            private readonly string m_ptyLink;

            public Link(string kind)
            {
                // These seeded values are what the later tests read back: GRADS as 10000, and both
                // lines in the DUMPALL reply.
                Device.Seed(new[] { "GRADS=10000", "SC.CAPAC#1=5000" });
                if (kind == "tcp")
                {
                    int port = Device.StartTcp(0);
                    // The TCP link takes no address arguments, so the loopback address and the
                    // port the device bound are saved to AppSettings for the link to pick up.
                    using (AppSettings settings = AppSettings.Create())
                    {
                        settings.LastTCPAddress = "127.0.0.1";
                        settings.LastTCPPort = port.ToString();
                        settings.SaveSettings();
                    }
                    Comm = new IndicatorCommunicationsTCP(null);
                }
                else
                {
                    // A random temp path at which StartPty places the device's pseudo-terminal,
                    // then opened as the serial port name.
                    m_ptyLink = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    Device.StartPty(m_ptyLink);
                    // Both serial kinds share the port and the settings string; only the class
                    // differs.
                    Comm = kind == "rs485"
                        ? new IndicatorCommunications485(m_ptyLink, "9600,N,8,1", false, 100, 50, null)
                        : new IndicatorCommunications(m_ptyLink, "9600,N,8,1", false, 100, 50, null);
                }
            }

            /// <summary>Connects as the connect dialog does; RS-485 at address '1'.</summary>
            public void Connect(string verifyPattern, bool directConnect)
            {
                if (Comm is IndicatorCommunicationsTCP)
                    ((IndicatorCommunicationsTCP)Comm).Connect("VERSION", verifyPattern, false, directConnect, false);
                else if (Comm is IndicatorCommunications485)
                    ((IndicatorCommunications485)Comm).Connect("VERSION", verifyPattern, false, directConnect, '1', false);
                else
                    ((IndicatorCommunications)Comm).Connect("VERSION", verifyPattern, false, directConnect, false);
            }

            public void Dispose()
            {
                ((IDisposable)Comm).Dispose();
                Device.Dispose();
            }
        }

        [Theory]
        [InlineData("rs232")]
        [InlineData("rs485")]
        [InlineData("tcp")]
        public void ConnectVerifiesTheIndicatorThenACommandIsAcknowledgedAndAValueRead(string kind)
        {
            using (var link = new Link(kind))
            {
                string connectedWith = null;
                // Connected passes the settings used; a non-null value shows the event fired.
                link.Comm.Connected += (s, e) => connectedWith = e.Settings;
                link.Connect(VERIFY_PATTERN, false);
                Assert.True(link.Comm.IsConnected);
                Assert.NotNull(connectedWith);

                // The device's stored value and the value read back both show the assignment took
                // effect. GetData keeps the line end, hence StartsWith.
                Assert.True(link.Comm.SendCommand("GRADS=20000", 0, 2000, 2));
                Assert.Equal("20000", link.Device.GetValue("GRADS"));
                Assert.StartsWith("20000", link.Comm.GetData("GRADS", true, true));

                link.Comm.Disconnect();
                Assert.False(link.Comm.IsConnected);
            }
        }

        [Theory]
        [InlineData("rs232")]
        [InlineData("tcp")]
        public void ConnectFailsWhenTheReplyDoesNotMatchTheVerifyPattern(string kind)
        {
            using (var link = new Link(kind))
            {
                bool connected = false;
                link.Comm.Connected += (s, e) => connected = true;
                // Although VERSION was sent, the unmatched reply leaves the link unconnected and
                // raises no Connected event, and GetData then returns null.
                link.Connect(@"^9\.99", false);
                Assert.False(link.Comm.IsConnected);
                Assert.False(connected);
                Assert.Contains("VERSION", link.Device.Commands);
                Assert.Null(link.Comm.GetData("GRADS", true, true));
            }
        }

        [Theory]
        [InlineData("rs232")]
        [InlineData("rs485")]
        [InlineData("tcp")]
        public void ARefusedCommandFailsAtOnceWithoutRetrying(string kind)
        {
            using (var link = new Link(kind))
            {
                link.Connect(VERIFY_PATTERN, true);
                int retries = 0;
                link.Comm.Retry += (s, e) => retries++;
                // The refused send fails with no Retry event and exactly one NOSUCH recorded.
                Assert.False(link.Comm.SendCommand("NOSUCH", 0, 2000, 3));
                Assert.Equal(0, retries);
                Assert.Single(link.Device.Commands, "NOSUCH");
            }
        }

        [Theory]
        [InlineData("rs232")]
        [InlineData("tcp")]
        public void ASilentIndicatorTimesOutAfterEveryRetry(string kind)
        {
            using (var link = new Link(kind))
            {
                link.Connect(VERIFY_PATTERN, true);
                // Silence is set only after connecting, so the connect itself is unaffected.
                link.Device.Silent = true;
                var retries = new List<int>();
                link.Comm.Retry += (s, e) => retries.Add(e.RetryCount);
                int start = Environment.TickCount;
                // Three sends of 200 ms each take at least 600 ms and raise Retry numbered 1, 2
                // and 3. The device records exactly three commands, so the direct connect sent
                // nothing it records, and GRADS keeps its seeded 10000.
                Assert.False(link.Comm.SendCommand("GRADS=1", 0, 200, 2));
                Assert.True(Environment.TickCount - start >= 3 * 200);
                Assert.Equal(new[] { 1, 2, 3 }, retries);
                Assert.Equal(3, link.Device.Commands.Length);
                Assert.Equal("10000", link.Device.GetValue("GRADS"));
            }
        }

        [Theory]
        [InlineData("rs232")]
        [InlineData("tcp")]
        public void TheEchoIsRemovedBeforeTheReplyIsRead(string kind)
        {
            using (var link = new Link(kind))
            {
                link.Connect(VERIFY_PATTERN, true);
                link.Device.Echo = true;
                // With Echo on, true as the last argument returns only the reply, 10000 with its
                // CRLF; false keeps the echoed GRADS line in front.
                Assert.Equal("10000\r\n", link.Comm.GetData("GRADS", true, true));
                Assert.Equal("GRADS\r\n10000\r\n", link.Comm.GetData("GRADS", true, false));
                // The echo of "BOOK" holds "OK": only the indicator's "??" may answer.
                Assert.False(link.Comm.SendCommand("BOOK", 0, 1000, 0));
            }
        }

        [Theory]
        [InlineData("rs232")]
        [InlineData("rs485")]
        [InlineData("tcp")]
        public void GetDataReadsAMultiLineReplyToTheEnd(string kind)
        {
            using (var link = new Link(kind))
            {
                link.Connect(VERIFY_PATTERN, true);
                int receiving = 0;
                link.Comm.Receiving += (s, e) => receiving++;
                // The DUMPALL reply spans one line per seeded value and GetData reads it to the
                // end. Over RS-485 the final CRLF is absent, and Receiving fires as data arrives.
                string dump = link.Comm.GetData("DUMPALL", false, true);
                Assert.Equal("GRADS=10000\r\nSC.CAPAC#1=5000" + (kind == "rs485" ? "" : "\r\n"), dump);
                Assert.True(receiving > 0);
            }
        }
    }
}
