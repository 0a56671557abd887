/*
 * Describes a communication settings view model. It holds a chosen communication method, serial
 * options (port, baud rate, data bits, and System.IO.Ports Parity and StopBits) and TCP/IP options
 * (address and port). Each option is offered as a list or value with a settable selection, and two
 * read-only flags show either group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels.ProgramSettings
{
    public interface ICommunicationSettingsViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        Array CommMethods { get; }
        Communications.CommunicationMethods SelectedCommMethod { get; set; }
        IEnumerable<string> SerialPorts { get;  }
        string SelectedSerialPort { get; set; }
        IEnumerable<int> BaudRates { get; }
        int SelectedBaudRate { get; set; }
        IEnumerable<int> DataBitsList { get; }
        int SelectedDataBits { get; set; }
        Array ParityList { get; }
        Parity SelectedParity { get; set; }
        Array StopBitsList { get; }
        StopBits SelectedStopBits { get; set; }
        string IPAddress { get; set; }
        int TcpPort { get; set; }
        bool ShowSerialSettings { get;}
        bool ShowTcpipSettings { get; }
    }
}
