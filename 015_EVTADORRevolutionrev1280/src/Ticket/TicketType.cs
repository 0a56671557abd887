/*
 * Ticket kinds numbered by declaration order, Gross at 0 through None at 19; inserting members
 * shifts later numbers.
 */
namespace EVTADOR.Revolution.rev1280.Ticket
{
    public enum TicketType
    {
        Gross,
        Net,
        Count,
        EDP,
        Setpoint,
        Header,
        TruckIn,
        TruckOut,
        Auxiliary,
        Header1,
        Header2,
        Accumulator,
        TruckRegister,
        Alert,
        Audit,
        Buffer,
        Pallet,
        Total,
        PartCount,
        None
    }
}
