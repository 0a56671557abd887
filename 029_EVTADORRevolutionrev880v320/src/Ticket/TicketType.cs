/*
 * Lists ticket kinds; with no explicit values, Gross is 0 and None, declared last, is 19.
 */
using System;

namespace EVTADOR.Revolution.rev880.v302.Ticket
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
