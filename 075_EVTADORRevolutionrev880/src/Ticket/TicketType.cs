/*
 * Declares one enumeration and holds no logic.
 */
namespace EVTADOR.Revolution.rev880.Ticket
{
   public enum TicketType
   {
      /// <summary>
      /// Values are implicit, so Gross is 0 and None is 19.
      /// </summary>
      Gross, Net, Count, EDP, Setpoint, Header, TruckIn, TruckOut, Auxiliary, Header1, Header2, Accumulator, TruckRegister, Alert, Audit, Buffer, Pallet, Total, PartCount, None
   }
}
