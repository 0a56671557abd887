namespace EVTADOR.Revolution.rev882is.v2.Navigation 
{
    /// <summary>
    /// Used by Configuration Map to represent Features of Revolution 882 family of indicators
    /// that require additional configuration after initial loading.
    /// </summary>
    public enum IndicatorFeature 
    {
        /// <summary>
        /// Indicator related information - serial number, firmware, etc.
        /// </summary>
        IndicatorInfo = 0 ,
        /// <summary>
        /// Declarations related to scale features
        /// </summary>
        Scales,
        Calibration=2,
        General = 3,
        /// <summary>
        /// General purpose communications (COM1, COM2 and LAN)
        /// </summary>
        Communications = 4,
        AnalogOutput = 5,
        DigitalIO = 6,
        TicketInfo = 7 
    ,
        TicketEditor = 8,
        /// <summary>
        /// Unnumbered members continue from the previous value: StreamFormatting = 9 through
        /// EthernetTCP = 12. Inserting a member here shifts every later value.
        /// </summary>
        StreamFormatting,
        AuditTrail,
        Versions,
        EthernetTCP
}
}
