namespace EVTADOR.Revolution.Library
{
    /// <summary>This is what type of Communication type we are using.
    /// This is so that we can have create a method to open it and then use
    /// the appropriate object type to send and receive data through.</summary>
    public enum CommunicationsTypesEnum
    {
        /// <summary>
        /// RS232 and RS485 are serial links, TCPIP is a network link.
        /// </summary>
        RS232, RS485, TCPIP,
        /// <summary>
        /// The names the program's forms use for the same three links: the main form's
        /// Rs232/Rs485/Ethernet, the serial monitor's RS232_Network for the network link, and the
        /// network monitor's Serial/Network (the multi-drop RS-485 line)/TCP.
        /// </summary>
        Rs232 = RS232, Rs485 = RS485, Ethernet = TCPIP,
        RS232_Network = TCPIP,
        Serial = RS232, Network = RS485, TCP = TCPIP
    }
}
