using System.IO;
using System.Threading;
using IndicatorStandIn;
using ObdeRex;
using Xunit;

namespace Serial.Tests
{
    public class JalvaNiaTests
    {
        [Fact]
        public void OutputReachesTheDeviceAndTheReplyIsReceivedAsInput()
        {
            var link = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (var device = new StandInDevice())
            {
                device.Seed(new[] { "GRADS=10000" });
                device.StartPty(link);
                var port = new JalvaNiaClass { Settings = "9600,N,8,1", CommPort = link, RThreshold = 1 };
                var received = new ManualResetEventSlim();
                port.Receive += received.Set;
                port.PortOpen = true;
                try
                {
                    port.Output = "GRADS\r";
                    Assert.True(received.Wait(2000));
                    var input = "";
                    for (int i = 0; i < 20 && !input.EndsWith("\r\n"); i++, Thread.Sleep(50))
                        input += port.Input;
                    Assert.Equal("10000\r\n", input);
                    Assert.Equal(new[] { "GRADS" }, device.Commands);
                    Assert.Equal(0, port.InBufferCount);
                }
                finally
                {
                    port.PortOpen = false;
                }
                Assert.False(port.PortOpen);
            }
        }
    }
}
