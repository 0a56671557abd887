/*
 * Binds the Communications page to the shared IProgramSettings object. Every setter writes
 * straight into the settings and raises its own change notice, so this class holds no state and
 * edits wait in the settings object. The choice lists for the combo boxes are rebuilt on each
 * read. Choosing a method also re-announces ShowSerialSettings and ShowTcpipSettings. Those two
 * are derived from the method and decide which group of fields the page shows.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Communications;
using iRiteEditor.Models.Settings;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels.ProgramSettings
{
    /// <summary>
    /// The Communications page of the program settings: how the editor reaches the indicator (an
    /// RS-232 port or a TCP/IP address and port), in the program settings the dialog saves.
    /// </summary>
    public class CommunicationSettingsViewModel : ViewModelBase, ICommunicationSettingsViewModel
    {
        private readonly IProgramSettings _settings;

        public CommunicationSettingsViewModel(IProgramSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings", "settings is null.");
            _settings = settings;
        }

        public Array CommMethods
        {
            // Enum.GetValues returns a new array of every CommunicationMethods member, in declared
            // order, on each read.
            get { return Enum.GetValues(typeof(CommunicationMethods)); }
        }

        public CommunicationMethods SelectedCommMethod
        {
            get { return _settings.CommMethod; }
            set
            {
                _settings.CommMethod = value;
                // The two Show properties have no setters of their own. Without these notices the
                // page would keep showing the fields for the method chosen before.
                OnPropertyChanged("SelectedCommMethod");
                OnPropertyChanged("ShowSerialSettings");
                OnPropertyChanged("ShowTcpipSettings");
            }
        }

        public IEnumerable<string> SerialPorts
        {
            // GetPortNames asks the system on every read, so the list can be empty. The saved
            // CommPort need not appear in it.
            get { return SerialPort.GetPortNames(); }
        }

        public string SelectedSerialPort
        {
            get { return _settings.CommPort; }
            set { _settings.CommPort = value; OnPropertyChanged("SelectedSerialPort"); }
        }

        public IEnumerable<int> BaudRates
        {
            // The list is fixed. A BaudRate already in the settings that is not in it is kept as
            // it is, because the setter does no check.
            get { return new[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 }; }
        }

        public int SelectedBaudRate
        {
            get { return _settings.BaudRate; }
            set { _settings.BaudRate = value; OnPropertyChanged("SelectedBaudRate"); }
        }

        public IEnumerable<int> DataBitsList
        {
            // Only 7 and 8 data bits are offered.
            get { return new[] { 7, 8 }; }
        }

        public int SelectedDataBits
        {
            get { return _settings.DataBits; }
            set { _settings.DataBits = value; OnPropertyChanged("SelectedDataBits"); }
        }

        public Array ParityList
        {
            get { return Enum.GetValues(typeof(Parity)); }
        }

        public Parity SelectedParity
        {
            get { return _settings.Parity; }
            set { _settings.Parity = value; OnPropertyChanged("SelectedParity"); }
        }

        public Array StopBitsList
        {
            // Lists every StopBits member, None included, because nothing here filters the enum.
            get { return Enum.GetValues(typeof(StopBits)); }
        }

        public StopBits SelectedStopBits
        {
            get { return _settings.StopBits; }
            set { _settings.StopBits = value; OnPropertyChanged("SelectedStopBits"); }
        }

        public string IPAddress
        {
            get { return _settings.IpAddress; }
            // Any text is stored; the address is not parsed or checked here.
            set { _settings.IpAddress = value; OnPropertyChanged("IPAddress"); }
        }

        public int TcpPort
        {
            get { return _settings.TcpPort; }
            // Any int is stored, with no port range check.
            set { _settings.TcpPort = value; OnPropertyChanged("TcpPort"); }
        }

        public bool ShowSerialSettings
        {
            // Only the RS232 member shows the serial group and only TCPIP shows the TCP/IP group.
            // Any other CommunicationMethods member hides both.
            get { return _settings.CommMethod == CommunicationMethods.RS232; }
        }

        public bool ShowTcpipSettings
        {
            get { return _settings.CommMethod == CommunicationMethods.TCPIP; }
        }
    }
}
