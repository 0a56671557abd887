/*
 * Loads communication and compiler settings from iRite.settings.json in the target folder. If the
 * file is missing, it writes an indented default file and ends the process so the user can edit
 * it. Otherwise it parses the JSON into read-only properties. The TCP and RS-232 values are both
 * read whatever Method says, and Indicator comes from the TCP section.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace iRite_preprocessor
{
    internal class Settings
    {
        public Settings(string targetFolderPath)
        {
            // Order matters: WriteDefaultValues exits the process when it creates the file, so
            // LoadSettings only ever reads a file that already existed.
            WriteDefaultValues(targetFolderPath);
            LoadSettings(targetFolderPath);
        }


        /// <summary>
        /// If loading fails, the failure is only printed, so properties not yet assigned keep null
        /// or zero.
        /// </summary>
        public string CommunicationsMethod { get; private set; }
        public string Indicator { get; private set; }
        public string IpAddress { get; private set; }
        public int TcpPort { get; private set; }

        public string SerialPort { get; private set; }
        public int BaudRate { get; private set; }
        public int DataBits { get; private set; }
        public Parity Parity { get; private set; }
        public StopBits StopBits { get; private set; }

        private static JObject GetDefaultValues()
        {

            // Every value, numbers included, is stored as a string, which matches the string casts
            // and int.Parse calls in TryParseSettings.
            return new JObject(
                new JProperty("Method", "TCP"),
                new JProperty("TCP", new JObject(
                                         new JProperty("indicator", "1280"),
                                         new JProperty("ipaddress", "10.10.10.10"),
                                         new JProperty("tcpport", "10001"))),
                new JProperty("RS232", new JObject(
                                           new JProperty("comport", "COM1"),
                                           new JProperty("baudrate", "9600"),
                                           new JProperty("databits", "8"),
                                           new JProperty("parity", "None"),
                                           new JProperty("stopbits", "One"))));
        }

        private static void WriteDefaultValues(string folderPath)
        {
            string filePath = GetSettingsFileFullPath(folderPath);

            if (!File.Exists(filePath))
            {
                using (StreamWriter file = File.CreateText(filePath))
                using (var writer = new JsonTextWriter(file))
                {
                    writer.Formatting = Formatting.Indented;
                    GetDefaultValues().WriteTo(writer);
                    Console.Write("Created deployment settings file in directory. Please edit the defaults.\n");
                    Console.Write("Stopping Operation.\n");
                }
                // Exit code 0 ends the whole program right after the file is written, before any
                // build or deploy runs.
                Environment.Exit(0);
            }
        }

        private void LoadSettings(string targetFolderPath)
        {
            TryLoadSettings(targetFolderPath);
        }

        private void TryLoadSettings(string targetFolderPath)
        {
            // Any read, JSON or parse error is caught here and only printed, so construction still
            // succeeds; the rethrow in ParseSettings ends up in this handler.
            try
            {
                string filepath = GetSettingsFileFullPath(targetFolderPath);
                var json = File.ReadAllText(filepath);
                var settings = JObject.Parse(json);
                ParseSettings(settings);
            }
            catch (Exception)
            {
                Console.WriteLine("Unable to load settings from file.\n");
            }
        }

        private void ParseSettings(JObject settings)
        {
            try
            {
                TryParseSettings(settings);

            }
            catch (Exception)
            {
                Console.WriteLine("Unable to parse settings from file.\n");
                throw;
            }
        }

        private void TryParseSettings(JObject settings)
        {
            // If a section is missing, the indexer yields null and the next index throws;
            // int.Parse throws on non-numeric text. Either way, properties assigned before the
            // failure keep their values and the rest stay at defaults.
            CommunicationsMethod = (string) settings["Method"];

            Indicator = (string) settings["TCP"]["indicator"];
            IpAddress = (string) settings["TCP"]["ipaddress"];
            TcpPort = int.Parse((string) settings["TCP"]["tcpport"]);

            SerialPort = (string) settings["RS232"]["comport"];
            BaudRate = int.Parse((string) settings["RS232"]["baudrate"]);
            DataBits = int.Parse((string) settings["RS232"]["databits"]);
            // Enum.Parse is case-sensitive here, so the first letter is raised to match the member
            // names: none becomes None. The rest of the text must already match.
            Parity = (Parity) Enum.Parse(typeof (Parity), FirstCharToUpper((string) settings["RS232"]["parity"]));
            StopBits = (StopBits) Enum.Parse(typeof (StopBits), FirstCharToUpper((string) settings["RS232"]["stopbits"]));
        }

        private static string GetSettingsFileFullPath(string folderPath)
        {
            // A forward slash joins folder and file name, and Windows accepts it as a path
            // separator.
            return folderPath + "/iRite.settings.json";
        }

        public static string FirstCharToUpper(string input)
        {
            // Null or empty input throws ArgumentException, which the load handler catches like
            // any other parse error.
            if (string.IsNullOrEmpty(input))
                throw new ArgumentException("ARGH!");
            return input.First().ToString().ToUpper() + input.Substring(1);
        }
    }
}
