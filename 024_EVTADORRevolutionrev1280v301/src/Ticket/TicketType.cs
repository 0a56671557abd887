/*
 * Lists the ticket kinds with explicit values from 0 to 19, so each name keeps a fixed integer.
 */
namespace EVTADOR.Revolution.rev1280.v301.Ticket {
    /// <summary>
    /// Specifies the different availible tickets for RevWeb
    /// </summary>
    public enum TicketType {
        Gross = 0,
        Net = 1,
        Count = 2,
        EDP = 3,
        Setpoint = 4,
        Header = 5,
        TruckIn = 6,
        TruckOut = 7,
        Auxiliary = 8,
        Header1 = 9,
        Header2 = 10,
        Accumulator = 11,
        TruckRegister = 12,
        Alert = 13,
        Audit = 14,
        Buffer = 15,
        Pallet = 16,
        Total = 17,
        PartCount = 18,
        /// <summary>
        /// None takes the last value, 19, rather than zero.
        /// </summary>
        None = 19
    }
}
