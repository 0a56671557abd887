/*
 * Drives a CPU firmware update over a dedicated serial connection. FirmwareUpdater wraps a
 * FirmwareComm and turns each step into one command: Initialize takes over communications, then
 * Start, one WriteLine per data line and Finish send the UPDATECPU commands. UpdateComplete or
 * CleanUp then releases the link. FirmwareComm disconnects the parent's live connection if it has
 * one and opens its own at 115200 baud. On CleanUp it closes its own connection before
 * reconnecting the parent's.
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev882is.v2
{
    class FirmwareUpdater
    {
        private FirmwareComm m_firmwareComm;

        public FirmwareUpdater(IParentComm parentComm, Indicator indicator, AppSettings aSettings)
        {
            m_firmwareComm = new FirmwareComm(parentComm, indicator, aSettings);
        }

        public bool Initialize()
        {
            return m_firmwareComm.Initialize();
        }

        /// <summary>
        /// Start and Finish allow 30000 ms for a reply and 2 retries. Each data line gets 3500 ms
        /// and 5 retries. No command uses a delay between characters.
        /// </summary>
        public bool Start()
        {
            return m_firmwareComm.SendCommand("UPDATECPUSTART\r", 0, 30000, 2);
        }

        public bool WriteLine(string line)
        {
            // The line is sent unchanged after the = prefix; the carriage return that ends each
            // command is added here.
            return m_firmwareComm.SendCommand("UPDATECPUDATA=" + line + "\r", 0, 3500, 5);
        }

        public bool Finish()
        {
            return m_firmwareComm.SendCommand("UPDATECPUEND\r", 0, 30000, 2);
        }

        public void UpdateComplete()
        {
            // Does the same as CleanUp.
            m_firmwareComm.CleanUp();
        }

        public void CleanUp()
        {
            m_firmwareComm.CleanUp();
        }
    }

    public class FirmwareComm
    {
        private IndicatorCommunications m_myComm;
        private IndicatorCommunications m_indicatorComm;
        private bool m_reconnect;
        private IParentComm m_parentComm;
        private Indicator m_indicator;
        private AppSettings m_settings;

        /// <summary>
        /// Leaves every reference null. Initialize and SendCommand need the constructor that
        /// supplies the parent, indicator and settings.
        /// </summary>
        public FirmwareComm()
        {
            m_myComm = null;
            m_indicatorComm = null;
            m_reconnect = false;
            m_parentComm = null;
            m_indicator = null;
            m_settings = null;
        }

        public FirmwareComm(IParentComm parentComm, Indicator indicator, AppSettings aSettings)
        {
            m_indicatorComm = null;
            m_myComm = null;
            m_reconnect = false;
            m_parentComm = parentComm;
            m_indicator = indicator;
            m_settings = aSettings;
        }

        public bool Initialize()
        {
            var result = true;
            
            //
            // Get the current indicator communication and, if connected, disconnect it so we can take over communications. Flag for reconnect.
            //
            m_indicatorComm = (IndicatorCommunications)m_parentComm.GetCommReference();
            // Only a connected parent link is disconnected and flagged, so CleanUp later
            // reconnects exactly what was taken down.
            if (IsIndicatorCommValid() && (m_indicatorComm.IsConnected))
            {
                m_indicatorComm.Disconnect();
                m_reconnect = true;
            }

            // The port and the auto-detect flag come from the settings, but the line format is
            // fixed at 115200 baud, no parity, 8 data bits and 1 stop bit.
            m_myComm = new IndicatorCommunications(m_settings.CommPort, "115200,n,8,1", 
                                m_settings.AutoDetectCommunications, 
                                100, 50, null);
            try
            {
                m_myComm.Connect(m_indicator.CommVerifyCommand, m_indicator.CommVerifyPattern, false, false, false);
            }
            catch (Exception)
            {
                // A failed connect returns false, but m_myComm stays set, so CleanUp still
                // disposes it and reconnects the parent.
                result = false;
            }
            return result;
        }

        public bool SendCommand(string cmd, int charDelay, int respTimeout, int maxRetry)
        {
            return m_myComm.SendCommand(cmd, charDelay, respTimeout, maxRetry);
        }

        public void CleanUp()
        {
            // Closes this class's own connection first, then restores the parent's if Initialize
            // disconnected it.
            CleanUpMyComm();
            CleanUpIndicatorComm(); 
        }

        private void CleanUpIndicatorComm()
        {
            //
            // If we disconnected our indicator communications, re-connect now.
            //
            if (m_reconnect)
            {
                m_indicatorComm.ReConnect();
            }
        }

        private void CleanUpMyComm()
        {
            if (IsMyCommValid())
            {
                try
                {
                    if (m_myComm.IsConnected)
                    {
                        m_myComm.Disconnect();
                    }
                }
                finally
                {
                    // Dispose runs even if Disconnect throws.
                    m_myComm.Dispose();
                }
            }
        }

        private bool IsIndicatorCommValid()
        {
            return (m_indicatorComm != null);
        }

        private bool IsMyCommValid()
        {
            return (m_myComm != null);
        }
    }
}
