/*
 * Runs either a build or a deploy using the settings file in the target source folder. A build
 * runs the external compiler on the source. A deploy sends the compiled .cod file to the indicator
 * over TCP or RS-232, whichever the settings choose.
 */
using System;
using System.IO;
using Communications;

namespace iRite_preprocessor
{
    internal class Coordinator
    {
        private readonly Settings m_settings;

        public Coordinator(string targetFolderPath)
        {
            m_settings = new Settings(targetFolderPath);
        }

        public void Build(string compilerPath, string targetFilePath)
        {
            // The indicator setting picks the compiler subfolder: with compilerPath C:\tools and
            // indicator 1280 this gives C:\tools\1280Compiler\compile.exe. The boolean that
            // Compile returns is not used here.
            string fullCompilerPath = Path.Combine(compilerPath, m_settings.Indicator + "Compiler\\compile.exe");
            Console.Write("Using Compiler at:\n" + fullCompilerPath + "\n");
            Console.Write("Using File at:\n" + targetFilePath + "\n");

            //Execute
            var compiler = new Preprocessor();
            compiler.Compile(targetFilePath, fullCompilerPath); 
        }

        public void Deploy(string filePath)
        {
            var transmitter = new Transmitter(CreateIndicatorCommunications());
            transmitter.SendFileToIndicator(filePath);
        }

        private IIndicatorCommunications CreateIndicatorCommunications()
        {
            // Only the exact, case-sensitive value TCP selects TCP. Any other method, including a
            // missing one left null, falls through to the serial port settings.
            if (m_settings.CommunicationsMethod == "TCP")
            {
                return new IndicatorCommunicationsTCP(m_settings.IpAddress, m_settings.TcpPort, null);
            }

            return new IndicatorCommunications232(m_settings.SerialPort, m_settings.BaudRate, m_settings.Parity,
                                                              m_settings.DataBits, m_settings.StopBits, null);
        }
    }
}
