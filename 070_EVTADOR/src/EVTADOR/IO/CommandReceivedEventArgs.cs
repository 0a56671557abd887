/*
 * Event data that carries one received command string, set at construction and read-only
 * afterwards.
 */
using System;
using System.IO.Ports;
using log4net;

namespace EVTADOR.IO
{
    public class CommandReceivedEventArgs : EventArgs
    {
        public CommandReceivedEventArgs(string command)
        {
            Command = command;
        }
        public string Command { get; private set; }
    }
}
