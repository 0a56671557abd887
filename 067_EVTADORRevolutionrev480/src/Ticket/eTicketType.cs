/*
 * Enumerates ticket kinds with explicit values 0 to 19, so each name maps to a fixed integer.
 */
namespace EVTADOR.Revolution.rev480.v311.Ticket
{
    /// <summary>
    /// Ticket types
    /// </summary>
    public enum eTicketType
    {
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
        /// None takes the highest value, 19, rather than zero, so default(eTicketType) is Gross.
        /// </summary>
        None = 19
    }
}
