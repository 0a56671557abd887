/*
 * Names the ticket kinds; most take implicit sequential values, and the print formats take
 * explicit ones.
 */
namespace EVTADOR.Revolution.rev882d.v1.Ticket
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
        None,
        /// <summary>
        /// None is implicitly 19, and no member has the value 20 or 21.
        /// </summary>
        PrintFormat1 = 22,
        PrintFormat2 = 23,
        PrintFormat3 = 24,
        PrintFormat4 = 25
    }
}
