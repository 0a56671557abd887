/*
 * Checks FlashMagicARM.Connect with the COM options built by Options. For a port path that can be
 * opened, Connect returns the configured 57600 baud. For a path that does not exist, it throws an
 * FMException whose message names the path and equals GetLastError afterwards. GetTempFileName
 * creates the file, so the first path exists, and the finally block always deletes it.
 */
using System;
using System.IO;
using ALRILIX.FlashMagic.ARM;
using ALRILIX.FlashMagic.Common;
using Xunit;

namespace FlashMagic.Tests
{
	/// <summary>
	/// 089's wrapper against the native Flash Magic stand-in (libFlashMagicARM.so), connected the
	/// way 061's FirmwareUpdateService connects.
	/// </summary>
	public class FlashMagicARMTests
	{
		private static COMOptions Options(string port)
		{
			return new COMOptions
			{
				osc = 12.0,
				port = port,
				baudrate = 57600,
				selecteddevice = Devices.LPC_1000,
				hwconfig = HardwareConfigurations.SignalToggling,
				hwt1 = 0x32,
				hwt2 = 0x64,
				maxbaudrate = 0x1c200,
				interfacetype = Interfaces.COMPort,
				protocoloptions = ProtocolOptions.BaudRateAutoDetection,
			};
		}

		[Fact]
		public void Connect_ReturnsBaudForAnOpenablePort_AndThrowsWithLastErrorForAMissingOne()
		{
			string port = Path.GetTempFileName();
			try
			{
				var device = new FlashMagicARM();
				device.SetDefaultTimeouts();
				Assert.Equal(57600, device.Connect(Options(port)));
				device.Disconnect();
				// A successful connect and disconnect leave the last error empty, so the later
				// comparison reflects only the failed call.
				Assert.Equal("", device.GetLastError());

				string missing = port + ".missing";
				var error = Assert.Throws<FMException>(() => device.Connect(Options(missing)));
				Assert.Contains(missing, error.Message);
				Assert.Equal(error.Message, device.GetLastError());
			}
			finally
			{
				File.Delete(port);
			}
		}
	}
}
