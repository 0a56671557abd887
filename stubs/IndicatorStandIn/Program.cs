// Command line of the indicator stand-in (see StandInDevice.cs): serves until it is stopped.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace IndicatorStandIn
{
    public static class Program
    {
        private const string Usage =
            "IndicatorStandIn [--tcp PORT] [--pty LINK] [--version TEXT] [--verify CMD] [--ok CMD]...\n" +
            "                 [--seed FILE] [--packet HEX]... [--echo] [--refuse] [--silent] [--log FILE] [NAME=VALUE]...";

        public static int Main(string[] args)
        {
            var device = new StandInDevice();
            int tcpPort = -1;
            string ptyLink = null;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--tcp": tcpPort = int.Parse(value); i++; break;
                    case "--pty": ptyLink = value; i++; break;
                    case "--version": device.Version = value; i++; break;
                    case "--verify": device.VerifyCommand = value; i++; break;
                    case "--ok": device.ModeCommands.Add(value); i++; break;
                    case "--seed": device.Seed(File.ReadAllLines(value)); i++; break;
                    case "--log": device.LogFile = value; i++; break;
                    case "--packet": device.KeepPacket(Enumerable.Range(0, value.Length / 2).Select(b => Convert.ToByte(value.Substring(2 * b, 2), 16)).ToArray()); i++; break;
                    case "--echo": device.Echo = true; break;
                    case "--refuse": device.Refuse = true; break;
                    case "--silent": device.Silent = true; break;
                    default:
                        if (!args[i].Contains("="))
                        {
                            Console.Error.WriteLine(Usage);
                            return 2;
                        }
                        device.Seed(new[] { args[i] });
                        break;
                }
            }
            if (tcpPort < 0 && ptyLink == null)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            if (tcpPort >= 0)
                Console.WriteLine("TCP 127.0.0.1:" + device.StartTcp(tcpPort));
            if (ptyLink != null)
                Console.WriteLine("PTY " + ptyLink + " -> " + device.StartPty(ptyLink));
            Console.CancelKeyPress += (sender, e) => device.Dispose();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
