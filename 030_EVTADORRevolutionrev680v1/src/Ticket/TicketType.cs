/*
 * Names the ticket kinds as 20 members numbered 0 to 19 by position; Gross is the default value,
 * and None is last at 19.
 */
using System;
using Revolution.Library.Attributes;
using Revolution.Library.Enums;

namespace EVTADOR.Revolution.rev680.v1.Ticket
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
