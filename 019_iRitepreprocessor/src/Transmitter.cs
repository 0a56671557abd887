/*
 * Sends the compiled .cod file to the indicator line by line through an IIndicatorCommunications
 * object. SendFileToIndicator checks that the .cod exists and opens the connection. Transmit then
 * checks setup mode, clears the current program with PCLR and sends each non-empty line, closing
 * and disposing the connection afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Communications;

namespace iRite_preprocessor
{
    internal class Transmitter
    {
        private readonly IIndicatorCommunications m_communications;

        /// <summary>
        /// Once transmission starts, Transmit closes and disposes this connection, so one instance
        /// serves a single send.
        /// </summary>
        public Transmitter(IIndicatorCommunications communications)
        {
            m_communications = communications;
        }

        public void SendFileToIndicator(string targetFilePath)
        {
            // The .cod is expected next to the source, as Compile writes it: main.iri maps to
            // main.cod.
            string codFilePath = TransformTargetFilePath(targetFilePath);

            if (!File.Exists(codFilePath))
            {
                Console.Write("\nCompiled output file not found.\n");
                return;
            }

            //Open Device
            if (!OpenDevice())
            {
                Console.Write("Unable to connect to device.\n");
                return;
            }

            //Send File
            Transmit(codFilePath);
        }

        private static string TransformTargetFilePath(string targetFilePath)
        {
            return Path.ChangeExtension(targetFilePath, ".cod");
        }

        private bool OpenDevice()
        {
            try
            {
                // A throw from Open is treated like IsOpen being false. Both print the connection
                // message, so a throw prints it twice.
                return TryOpenDevice();
            }
            catch (Exception)
            {
                Console.Write("Unable to connect to device.\n");
            }

            return false;
        }

        private bool TryOpenDevice()
        {
            m_communications.Open();
            return m_communications.IsOpen;
        }

        private void Transmit(string codFilePath)
        {
            try
            {
                TryTransmit(codFilePath);
            }
            catch (Exception)
            {
                Console.Write("Communications Error.\n");
            }
            finally
            {
                // The finally block runs even when the setup-mode check or the clear fails, so
                // every path through Transmit releases the connection.
                m_communications.Close();
                m_communications.Dispose();
            }
        }

        private void TryTransmit(string codFilePath)
        {
            if (!m_communications.IsInSetupMode)
            {
                Console.Write("Please place indicator into setup mode or check communication settings.\n");
                return;
            }

            if (!ClearProgramInDevice())
            {
                Console.Write("Unable to clear existing program from device.\n");
                return;
            }


            SendCompiledFile(codFilePath);
        }

        private void SendCompiledFile(string codFilePath)
        {
            // Any stops at the first line whose send returns false, so the remaining lines are not
            // sent and the device holds only part of the program after the earlier clear.
            if(GetProgramLines(ReadFile(codFilePath)).Where(line => !String.IsNullOrEmpty(line)).Any(line => !SendProgramLine(line)))
            {
                Console.Write("Download Error.\n");
                return;
            }

            Console.Write("Compiled output successfully sent.\n");
        }

        private static System.Collections.Generic.IEnumerable<string> GetProgramLines(string fileData)
        {
            // Splitting on Environment.NewLine (\r\n on Windows) keeps every piece. A file with
            // bare \n endings stays one piece, and the caller filters out empty pieces.
            return fileData.Split(new[] { Environment.NewLine }, Int32.MaxValue, StringSplitOptions.None);
        }

        private bool SendProgramLine(string line)
        {
            return m_communications.SendImmediateCommand(IndicatorCommunications.PrepareOutgoingCommand(line), 0, TimeSpan.FromSeconds(5), 0, Encoding.UTF8);
        }

        private bool ClearProgramInDevice()
        {
            // Its result alone decides whether program lines are sent afterwards.
            return m_communications.SendImmediateCommand(IndicatorCommunications.PrepareOutgoingCommand("PCLR"), 0, TimeSpan.FromSeconds(60000), 1, Encoding.UTF8);
        }

        private static string ReadFile(string targetFilePath)
        {
            // The file is decoded as UTF-8 with byte order mark detection turned off.
            using (FileStream fs = File.OpenRead(targetFilePath))
            using (StreamReader reader = new StreamReader(fs, Encoding.UTF8, false))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
