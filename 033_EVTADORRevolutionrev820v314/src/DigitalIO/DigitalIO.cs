// From 097_EVTADORRevolutionrev680v116/src/DigitalIO/DigitalIO.cs, namespace renamed; the 820's eight onboard points (#0) and the 24 points of the card in slot 2 (#2) that its setpoint screen reads, created once as the 820 Indicator creates its sections.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.DigitalIO
{
    /// <summary>
    /// Model for the eight onboard digital I/O points and the 24 points of the card in slot 2, each
    /// held as one list parameter under a key such as "DIO.3#0" or "DIO.17#2".
    /// </summary>
    public class DigitalIO : IndicatorChildBase, IChildPrint, IDisposable
    {
        public const string DIO_BASE_COMMAND = "DIO";
        public const int MAX_ONBOARD_IO = 8;
        public const int MAX_SLOT_IO = 24;
        /// <summary>
        /// Format with a 1-based point number; this must give the same key that LoadXMLParameters
        /// builds from the base command and suffix.
        /// </summary>
        public const string ONBOARD_DIGIO_COMMAND = "DIO.{0}#0";
        public const string SLOT_DIGIO_COMMAND = "DIO.{0}#2";
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";

        private static DigitalIO m_singletonInstance;

        // Constructor for Parent lists
        private DigitalIO(System.Xml.XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, DigitalIO.XPATH, indicator, 32)
        {
        }

        /// <summary>
        /// Only the first call builds the section; later calls return it until Dispose clears it.
        /// </summary>
        public static DigitalIO Create(System.Xml.XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new DigitalIO(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #region Parameter Loading Functions

        protected override void LoadXMLParameters()
        {
            AddPoints(MAX_ONBOARD_IO, "#0");
            AddPoints(MAX_SLOT_IO, "#2");
        }

        private void AddPoints(int count, string slot)
        {
            for (int i = 0; i < count; i++)
            {
                SerialCommandList sc = new SerialCommandList(DigitalIO.DIO_BASE_COMMAND,
                                                $".{i + 1}{slot}",
                                                this.ConfigDoc,
                                                DigitalIO.XPATH,
                                                this.Indicator);
                // Keyed by EDPCommand, which the lookups elsewhere expect to equal the
                // ONBOARD_DIGIO_COMMAND or SLOT_DIGIO_COMMAND text for that point.
                Parameters.Add(sc.EDPCommand, sc);
            }
        }

        #endregion

        #region Download/Upload

        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm,
            DownloadErrorHandlerCallback callbackFunc)
        {
            // Points go out in order, onboard first, and sending stops at the first failure, so
            // later points stay unsent.
            foreach (SerialCommandBase command in Parameters.Values)
            {
                if (!command.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }

            return true;
        }

        #endregion

        #region IChildPrint Related Functions

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            sb.Append(pc.SectionToken + "Digital I/O\r\n");

            // Add Digital I/O
            for (int i = 0; i < MAX_ONBOARD_IO; i++)
            {
                string myIndex = (i + 1).ToString(CultureInfo.CurrentCulture);
                sb.Append("Onboard Digital I/O #" + myIndex + ": " +
                    Parameters[string.Format(ONBOARD_DIGIO_COMMAND, myIndex)].ToString() +
                    "\r\n");
            }
            for (int i = 0; i < MAX_SLOT_IO; i++)
            {
                string myIndex = (i + 1).ToString(CultureInfo.CurrentCulture);
                sb.Append("Slot 2 Digital I/O #" + myIndex + ": " +
                    Parameters[string.Format(SLOT_DIGIO_COMMAND, myIndex)].ToString() +
                    "\r\n");
            }
            sb.Append("\r\n");

            return sb.ToString();
        }

        #endregion
    }
}
