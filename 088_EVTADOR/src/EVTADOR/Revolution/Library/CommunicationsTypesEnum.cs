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
        RS232, RS485, TCPIP
    }
}
